/*
 * Speaks the version 2.0 wire protocol for a server connection by overriding the base protocol's
 * framing, start-up, authentication, row description, row fetch, error, notification, ping and
 * function-call steps. Outgoing messages are written to the shared FNet writer and sent by Flush.
 * Replies are read from the same FNet, either directly or through the base class's
 * ProcessMessageQueue. ReadFieldDescs must fill the statement's field count before FetchRow reads
 * rows, because the size of the null bitmap comes from that count. The prepared-statement entry
 * points are not used with this version and report an assertion failure.
 */
namespace Devart.PgDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.PgDac.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    /// <summary>
    /// Version 2.0 of the protocol: messages carry no length, the start-up packet has fixed-width
    /// fields, rows come as text with a null bitmap, and there is only the simple query.
    /// </summary>
    [TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol20 : TPgSQLProtocol
    {
        private const string AssertFileName = "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgSQLProtocol.pas";

        static TPgSQLProtocol20()
        {
            // Runs the protocol unit's static setup first, so it has completed before any member
            // of this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(PgSQLProtocolUni).TypeHandle);
        }

        /// <summary>
        /// Left empty because a message has no length field, so nothing has to be written back
        /// after its body.
        /// </summary>
        protected internal override void PutMsgEnd()
        {
        }

        protected internal override int GetSize()
        {
            // A size of 0 matches framing where no message length is sent or counted.
            return 0;
        }

        protected internal override bool ProcessMessage(AnsiChar Response)
        {
            // Only two message codes get extra handling here. Every other code goes straight to
            // the base class.
            switch ((char)Response)
            {
                case PgSQLProtocolUni.PG_MSG_CURSOR_RESPONSE:
                    // The cursor response carries a name string. Reading that string consumes the
                    // whole message, so returning true keeps the base class from reading it again.
                    FNet.ReadString();
                    return true;
                case PgSQLProtocolUni.PG_MSG_EMPTY_QUERY_RESPONSE:
                    // The empty query response carries a string that must be read off the stream.
                    // The break then falls through, so the base handling for this code still runs.
                    FNet.ReadString();
                    break;
            }
            return base.ProcessMessage(Response);
        }

        protected internal override void ReadFieldDescs(TPgSQLStatement Stmt)
        {
            // The row description is a 16-bit field count followed by one entry per field: name,
            // type OID (32 bits), type size (16 bits) and type modifier (32 bits), read in exactly
            // that order.
            int Count = FNet.ReadInt16();
            TPgSQLItemDesc[] Fields = new TPgSQLItemDesc[Count];
            for (int i = 0; i < Count; i++)
            {
                Fields[i].FieldName = FNet.ReadString();
                Fields[i].TypeOid = FNet.ReadInt32();
                Fields[i].TypeSize = FNet.ReadInt16();
                Fields[i].TypeModifier = FNet.ReadInt32();
            }
            // With a null statement the descriptions are still read in full, which keeps the
            // stream in step, but they are then dropped.
            if (Stmt != null)
            {
                Stmt.FFieldsCount = Count;
                Stmt.FFields = Fields;
            }
        }

        protected internal override EPgError ReadError(bool IsError)
        {
            // An error or notice is one string, so severity has to be recovered from its text.
            AnsiString Message = FNet.ReadString();
            TPgSeverity Severity = TPgSeverity.sError;
            // SplitErrorMsg can rewrite both the message and the severity through ref. If it
            // leaves the severity alone, sError is kept.
            PgSQLProtocolUni.SplitErrorMsg(ref Message, ref Severity);
            // Only real errors move the protocol into the error state. A notice (IsError false)
            // returns its EPgError and leaves the state unchanged.
            if (IsError)
                SetProtocolState(TPgProtocolState.psError, null);
            return new EPgError(Severity, DelphiSystem.AnsiBytesToString(Message.Data));
        }

        protected internal override void SendStartUpMsg([In] AnsiString Database, [In] AnsiString Username, [In] AnsiString ApplicationName)
        {
            AnsiString Empty = default(AnsiString);
            // The packet length: 4 for this length, 4 for the version, then 64 + 32 + 64 + 64 + 64
            // for the five fixed fields, giving 296.
            FNet.WriteInt32(296);
            // The protocol version, with major 2 in the high 16 bits and minor 0 in the low 16
            // bits.
            FNet.WriteInt32(0x20000);
            // Each string is written into its fixed width (64 bytes for the database, 32 for the
            // user), so the total always matches the 296 sent above. ApplicationName has no field
            // in this packet and is not sent.
            FNet.WriteString(Database, 64);
            FNet.WriteString(Username, 32);
            // The three remaining 64-byte fields are sent blank.
            FNet.WriteString(Empty, 64);
            FNet.WriteString(Empty, 64);
            FNet.WriteString(Empty, 64);
            Flush();
        }

        private void SendPassword([In] AnsiString Password)
        {
            // The size block puts the packet's length ahead of the password string.
            FNet.EnterSizeBlock();
            FNet.WriteString(Password);
            FNet.LeaveSizeBlock(true);
            Flush();
        }

        protected internal override void AuthenticateClearText([In] AnsiString Password)
        {
            SendPassword(Password);
        }

        protected internal override void AuthenticateCrypt([In] AnsiString Password)
        {
            byte[] Buf = new byte[2];
            // Crypt authentication sends a 2-byte salt right after the request. It must be read
            // before the reply, or the next read would start inside it.
            FNet.ReadBytes(ref Buf, 0, 2);
            AnsiString Salt;
            Salt.Data = Buf;
            SendPassword(TUnixCrypt.Crypt(TUnixCrypt.UnixCryptFactory.Instance, Salt, Password));
        }

        protected internal override void AuthenticateMD5([In] AnsiString UserName, [In] AnsiString Password)
        {
            byte[] Buf = new byte[4];
            // MD5 authentication sends a 4-byte salt. The hash is computed from the user name, the
            // password and that salt.
            FNet.ReadBytes(ref Buf, 0, 4);
            SendPassword(CalMD5PasswordHash(UserName, Password, Buf));
        }

        protected internal override void ReadNotifications()
        {
            // A notification is the sender's process ID and the channel name, with no payload. The
            // handler therefore receives an empty AnsiString as its payload.
            int PID = FNet.ReadInt32();
            AnsiString Name = FNet.ReadString();
            // With no handler set, the message is still read, so the stream stays aligned.
            if (FOnNotification != null)
                FOnNotification(Name, PID, default(AnsiString));
        }

        /// <summary>
        /// A bitmap of the non-null fields, then each non-null value with a length that counts
        /// its own four bytes.
        /// </summary>
        protected internal override void FetchRow(TPgSQLStatement Stmt, int RowNo, nint FetchBlock, TFetchFieldProc FetchFieldProc)
        {
            int Count = Stmt.FFieldsCount;
            // One bit per field, rounded up to whole bytes. For example, 10 fields need (10 + 7) /
            // 8 = 2 bytes.
            byte[] Bitmap = new byte[(Count + 7) / 8];
            FNet.ReadBytes(ref Bitmap, 0, Bitmap.Length);
            for (int i = 0; i < Count; i++)
            {
                // Bits run from the high bit down. For field 9 the test reads byte 9 / 8 = 1 with
                // mask 0x80 >> 1 = 0x40. A set bit means the field has a value.
                if ((Bitmap[i / 8] & (0x80 >> (i % 8))) != 0)
                    FetchFieldProc.Invoke(FNet, FNet.ReadInt32() - 4, FetchBlock, RowNo, i);
                else
                    FetchFieldProc.Invoke(FNet, -1, FetchBlock, RowNo, i);
            }
        }

        // Version 2.0 has no prepared statements: commands use the simple query on it.
        public override void PrepareStmt(TPgSQLStatement Stmt, [In] AnsiString SQL, TParsedStmtType ParsedSQLType, [In] int[] ParamTypes)
        {
            // Reaching this means a caller asked this version for a prepared statement.
            DelphiSystem.AssertionFailed("Assertion failure", AssertFileName, 0);
        }

        public override void UnPrepareStmt(TPgSQLStatement Stmt)
        {
            // Nothing was prepared on the server, so clearing the flag is all that is needed.
            Stmt.FPrepared = false;
        }

        public override void BindPreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc)
        {
            DelphiSystem.AssertionFailed("Assertion failure", AssertFileName, 0);
        }

        public override void ExecutePreparedStmt(TPgSQLStatement Stmt)
        {
            DelphiSystem.AssertionFailed("Assertion failure", AssertFileName, 0);
        }

        public override void BindExecutePreparedStmt(TPgSQLStatement Stmt, TBindParamProc BindParamProc)
        {
            DelphiSystem.AssertionFailed("Assertion failure", AssertFileName, 0);
        }

        /// <summary>
        /// An empty query: the server answers with an empty query response and ReadyForQuery.
        /// </summary>
        public override void Ping([DefaultParameterValue(true)] bool ProcessResponse)
        {
            // A query message whose text is empty.
            PutMsgStart((AnsiChar)PgSQLProtocolUni.PG_MSG_QUERY);
            FNet.WriteString(default(AnsiString));
            Flush();
            // With ProcessResponse false, the replies stay unread and the caller must take them
            // off the stream before the next exchange.
            if (ProcessResponse)
                ProcessMessageQueue((AnsiChar)0, false, false);
        }

        /// <summary>
        /// The call, then 'V', the result ('G' with its length and bytes) or none, '0', and
        /// ReadyForQuery.
        /// </summary>
        public override void CallServerFunc(int FuncOID, TPgSQLFuncParam[] InParams, ref TPgSQLFuncParam OutParam)
        {
            // The state is set before anything is sent, so replies read during the call are
            // handled as part of a function call.
            SetProtocolState(TPgProtocolState.psFunctionExecuting, null);
            // A null InParams array is treated as a call with no arguments.
            int Count = InParams != null ? InParams.Length : 0;
            PutMsgStart((AnsiChar)PgSQLProtocolUni.PG_MSG_FUNCTION_CALL);
            // An empty string goes ahead of the function OID in this message.
            FNet.WriteString(default(AnsiString));
            FNet.WriteInt32(FuncOID);
            FNet.WriteInt32(Count);
            for (int i = 0; i < Count; i++)
            {
                // Integers are sent as a length of 4 followed by the value. Every other type is
                // sent as its Size followed by that many bytes from VPointer.
                if (InParams[i].DataType == TPgSQLFuncDataType.fdtInteger)
                {
                    FNet.WriteInt32(4);
                    FNet.WriteInt32(InParams[i].VInteger);
                }
                else
                {
                    FNet.WriteInt32(InParams[i].Size);
                    FNet.WriteBytes(InParams[i].VPointer, 0, InParams[i].Size);
                }
            }
            Flush();
            // Reads queued messages until the function result response arrives.
            ProcessMessageQueue((AnsiChar)PgSQLProtocolUni.PG_MSG_FUNCTION_RESULT_RESPONSE, false, false);
            // The next character tells a returned value from an empty result. When it is not the
            // value marker, reading it has already consumed the empty-result code.
            if (FNet.ReadChar() == (AnsiChar)PgSQLProtocolUni.PG_MSG_FUNCTION_RESULT_NONEMPTY_RESPONSE)
            {
                // Size is overwritten with the length the server sent. For non-integers, VPointer
                // must have room for that many bytes.
                OutParam.Size = FNet.ReadInt32();
                // Integer results read 4 bytes whatever Size says.
                if (OutParam.DataType == TPgSQLFuncDataType.fdtInteger)
                    OutParam.VInteger = FNet.ReadInt32();
                else
                    FNet.ReadBytes(OutParam.VPointer, 0, OutParam.Size);
                // Consumes the closing code that follows a returned value.
                FNet.ReadChar();
            }
            // Reads the remaining messages through to the end of the exchange.
            ProcessMessageQueue((AnsiChar)0, false, false);
        }
    }
}
