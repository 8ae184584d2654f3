/*
 * Runs one SQL statement or stored procedure call through an ODBC statement handle for an ODBC
 * connection. Prepare allocates the handle (FStmt) on the connection and prepares the SQL, and
 * Unprepare frees it. Execute prepares on demand, then InternalExecute binds every parameter, runs
 * the statement, streams data-at-execution values, reads the row count and copies output values
 * back into the parameters. DetectDataType turns ODBC column types into the internal data type
 * codes, and GetCDataType and GetSQLDataType turn those codes back into ODBC binding types.
 * InitProcParams and CreateProcCall build the parameter list and the call text for a stored
 * procedure from catalog metadata.
 */
namespace Devart.ODBCDac
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.ODBCDac;
	using Devart.ODBCDac.Units;
	
	[TUnitNameAttribute("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCCommand : TCRCommand
	{
		
		/// <summary>
		/// Statement handle. IntPtr.Zero means unprepared, and GetPrepared, Prepare and Unprepare
		/// all rely on that.
		/// </summary>
		internal IntPtr FStmt;
		
		/// <summary>
		/// Cursor state that Execute checks before running. SetCursorState closes the ODBC cursor
		/// when the state leaves csFetching.
		/// </summary>
		internal TCursorState FCursorState;
		
		/// <summary>
		/// Rows affected by the last InternalExecute. It is 0 when execution returned SQL_NO_DATA,
		/// and GetProp returns it for property 13.
		/// </summary>
		internal int FRowsAffected;
		
		/// <summary>
		/// When true, Execute neither closes the cursor after a caller-prepared run nor calls
		/// FAfterExecute, so a record set can fetch from the handle.
		/// </summary>
		internal bool FRecordSetExec;
		
		/// <summary>
		/// Query timeout set through SetProp 1003. Prepare applies it to the handle only when it is
		/// nonzero.
		/// </summary>
		internal int FCommandTimeout;
		
		/// <summary>
		/// Typed copy of the connection. SetConnection keeps it null unless an ODBC connection is
		/// assigned, and most methods dereference it without a check.
		/// </summary>
		protected internal TODBCConnection FConnection;
		
		private const short SQL_SUCCESS = 0;
		private const short SQL_NEED_DATA = 99;
		private const short SQL_NO_DATA = 100;
		
		private const int SQL_ATTR_QUERY_TIMEOUT = 0;
		
		private const short SQL_PARAM_INPUT = 1;
		private const short SQL_PARAM_INPUT_OUTPUT = 2;
		private const short SQL_PARAM_OUTPUT = 4;
		
		private const short SQL_C_CHAR = 1;
		private const short SQL_C_WCHAR = -8;
		private const short SQL_C_BINARY = -2;
		private const short SQL_C_UTINYINT = -28;
		private const short SQL_C_USHORT = -17;
		private const short SQL_C_SSHORT = -15;
		private const short SQL_C_SLONG = -16;
		private const short SQL_C_SBIGINT = -25;
		private const short SQL_C_DOUBLE = 8;
		private const short SQL_C_TYPE_DATE = 91;
		private const short SQL_C_TYPE_TIME = 92;
		private const short SQL_C_TYPE_TIMESTAMP = 93;
		
		private const short SQL_CHAR = 1;
		private const short SQL_NUMERIC = 2;
		private const short SQL_DECIMAL = 3;
		private const short SQL_INTEGER = 4;
		private const short SQL_SMALLINT = 5;
		private const short SQL_FLOAT = 6;
		private const short SQL_REAL = 7;
		private const short SQL_DOUBLE = 8;
		private const short SQL_DATE = 9;
		private const short SQL_TIME = 10;
		private const short SQL_TIMESTAMP = 11;
		private const short SQL_VARCHAR = 12;
		private const short SQL_TYPE_DATE = 91;
		private const short SQL_TYPE_TIME = 92;
		private const short SQL_TYPE_TIMESTAMP = 93;
		private const short SQL_LONGVARCHAR = -1;
		private const short SQL_BINARY = -2;
		private const short SQL_VARBINARY = -3;
		private const short SQL_LONGVARBINARY = -4;
		private const short SQL_BIGINT = -5;
		private const short SQL_TINYINT = -6;
		private const short SQL_BIT = -7;
		private const short SQL_WCHAR = -8;
		private const short SQL_WVARCHAR = -9;
		private const short SQL_WLONGVARCHAR = -10;
		private const short SQL_GUID = -11;
		private const short SQL_GRAPHIC = -95;
		private const short SQL_VARGRAPHIC = -96;
		private const short SQL_LONGVARGRAPHIC = -97;
		private const short SQL_BLOB = -98;
		private const short SQL_CLOB = -99;
		private const short SQL_DBCLOB = -350;
		
		/// <summary>
		/// Returns the ODBC call interface owned by the connection. Every ODBC call here goes
		/// through it, so FConnection must be set first.
		/// </summary>
		internal TODBCCli Cli() 
		{
			TODBCCli Result = default(TODBCCli);
			Result = FConnection.FCli;
			return Result;
		}
		
		internal unsafe void BindParams() 
		{
			int Size = 0;
			int Scale = 0;
			bool FakeBuffer = false;
			int I = 0;
			TODBCParamDesc Param;
			ushort DataType = 0;
			int SQLLength = 0;
			int SQLScale = 0;
			int BufferSize = 0;
			IntPtr P;
			TBlob Blob;
			PPieceHeader Piece;
			
			// Parameters are bound in list order, so ODBC parameter number I + 1 matches
			// Params[I].
			for (I = 0; I < Params.Count; I ++)
			{
				Param = (TODBCParamDesc)Params[I];
				Param.AllocBuffer();
				// Only parameters that carry an input value fill their buffer. WriteBuffer may
				// request data-at-execution through FakeBuffer and reports the actual size and
				// scale for code 28.
				if (Param.ParamType == TParamDirection.pdUnknown || Param.ParamType == TParamDirection.pdInput || Param.ParamType == TParamDirection.pdInputOutput)
					Param.WriteBuffer(Param.ParamType == TParamDirection.pdInput, FConnection.IsEmptyStringAllowed(), ref FakeBuffer, ref Size, ref Scale);
				else
				{
					FakeBuffer = false;
					Size = 0;
					Scale = 0;
				}
				
				DataType = Param.DataType;
				SQLLength = Param.Size;
				SQLScale = 0;
				switch (Param.DataType)
				{
					case 13 : 
					case 14 : 
					case 30 : 
						// Codes 13, 14 and 30 are the codes DetectDataType assigns to long binary,
						// long ANSI and long wide columns. They are bound with the maximal column
						// size.
						SQLLength = int.MaxValue; break;
						
					case 27 : 
						// Code 27 is always bound as precision 18, scale 4. This matches the
						// largest value DetectDataType gives it: 14 integer digits plus scale 4.
						SQLLength = 18; SQLScale = 4; break;
						
					case 28 : 
						SQLLength = Size; SQLScale = Scale; break;
				}
				// Virtual hook that lets a subclass adjust precision and scale. The base version
				// leaves them unchanged.
				SetSpecificParamPrec(Param, ref SQLLength, ref SQLScale);
				
				BufferSize = Param.FBufferSize;
				if (FakeBuffer)
					P = (IntPtr) I;
				else
					P = Param.FBuffer;
				if (DataType >= 13 && (DataType < 15 || DataType == 30))
				{
					Blob = Param.GetBlob();
					if (Blob != null)
						if (DataType == 14 || DataType == 30)
						{
							if (Blob.IsUnicode)
								DataType = 30;
							else
								DataType = 14;
						}
					if (!FakeBuffer)
					{
						if (Param.ParamType == TParamDirection.pdInput)
						{
							if (Blob != null)
							{
								// Input blobs are defragmented so the whole value sits in the
								// first piece, which is then bound directly past its header.
								Blob.Defrag();
								Piece = Blob.FirstPiece();
								if ((IntPtr) Piece != IntPtr.Zero)
								{
									BufferSize = Piece.Size;
									P = MemUtils.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader));
								}
							}
						}
						else
						{
							if (Blob == null)
								throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                            // Output blobs need a writable piece: the declared size, or 8000 when
                            // none is given. For code 30 the size is doubled for two-byte
                            // characters, so size 0 gives 16000 bytes.
                            if (Param.Size != 0)
								BufferSize = Param.Size;
							else
								BufferSize = 8000;
							if (DataType == 30)
								BufferSize <<= 1;
							Blob.Defrag();
							Piece = Blob.FirstPiece();
							if ((IntPtr) Piece == IntPtr.Zero)
							{
								TBlob.AllocPiece((TBlob.BlobFactory) Elrevia.Delphi.Units.System.GetMetaFromObject(Blob), ref Piece, BufferSize);
								Blob.AppendPiece(Piece);
							}
							else
								if (Piece.Size < BufferSize)
									Blob.ReallocPiece(ref Piece, BufferSize);
							P = MemUtils.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader));
						}
					}
				}
				
				Check(Cli().SQLBindParameter(FStmt, (ushort) (I + 1), GetODBCParamType(Param.ParamType), GetCDataType(DataType, Param.SubDataType), GetSQLDataType(DataType, Param.SubDataType), (uint) SQLLength, (short) SQLScale, P, BufferSize, Param.FIndicator));
			}
		}
		
		/// <summary>
		/// Copies values back from the bound buffers after execution for every parameter that is
		/// not pure input.
		/// </summary>
		internal void ReadOutParams() 
		{
			int I = 0;
			TODBCParamDesc Param;
			
			for (I = 0; I < Params.Count; I ++)
			{
				Param = (TODBCParamDesc)Params[I];
				if (Param.ParamType != TParamDirection.pdInput)
					Param.ReadBuffer();
			}
		}
		
		/// <summary>
		/// Answers each SQL_NEED_DATA from SQLParamData by sending the value of the parameter whose
		/// index was bound as its token in BindParams. Any other result is checked and ends the
		/// loop.
		/// </summary>
		internal void WriteBlobs() 
		{
			int SQLResult = 0;
			int ParamID = 0;
			TODBCParamDesc Param;
			IntPtr P = IntPtr.Zero;
			for (;;)
			{
				SQLResult = Cli().SQLParamData(FStmt, ref P);
				if (SQLResult != SQL_NEED_DATA)
				{
					Check((short) SQLResult);
					break;
				}
				ParamID = (int) P;
				Param = (TODBCParamDesc)Params[ParamID];
				WriteBlob(Param.Value);
			}
		}
		
		internal unsafe void WriteBlob(object Value) 
		{
			object V;
			TBlob Blob;
			AnsiString Str;
			PPieceHeader Piece;
            IntPtr P;
			// A value with variant type code 12 must hold a TBlob. Its pieces are sent in order,
			// Used bytes each, so a fragmented blob needs no copying.
			if (Elrevia.Vcl.Units.Variants.VarType(Value) == 12)
			{
				V = Value;
				if (!(V is TBlob))
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
				Blob = V as TBlob;
				for (Piece = Blob.FirstPiece(); (IntPtr) Piece != IntPtr.Zero; Piece = Piece.Next)
				{
					P = MemUtils.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader));
                    Check(Cli().SQLPutData(FStmt, P, Piece.Used));
				}
			}
			else
			{
				// Any other value is converted to an ANSI string and sent in one SQLPutData call
				// from a temporary unmanaged copy, which the finally block frees.
				Str.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.Units.Variants.VarToStr(Value));
				P = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(Str.Data));
				try {
					Check(Cli().SQLPutData(FStmt, P, ((Str.Data) != null?(Str.Data).Length:0)));
				}
				finally {
					MemUtils.FreeString(P);
				}
			}
		}
		
		/// <summary>
		/// Reads one long column with repeated SQLGetData calls into blob pieces and appends each
		/// piece to Blob. Returns false when the first call reports NULL (-1) or a zero length.
		/// SharedPiece is a reusable buffer from the caller: it is cleared when the blob takes it
		/// over, and kept when its data was copied out.
		/// </summary>
		internal unsafe bool ReadBlob(TBlob Blob, int FieldNo, ushort DataType, ref PPieceHeader SharedPiece) 
		{
			bool Result = false;
			PPieceHeader Piece = default(PPieceHeader);
			int RetLength = 0;
			PPieceHeader Unused = default(PPieceHeader);
			short SQLResult = 0;
			uint Terminator = 0;
			
			// Terminator is the null-terminator width the driver adds for character targets: 2
			// bytes for wide, 1 for ANSI, 0 for binary. It is subtracted from a completely filled
			// piece.
			switch (GetCDataType(DataType, 0))
			{
				case SQL_C_WCHAR : 
					Terminator = 2; break;
				case SQL_C_CHAR : 
					Terminator = 1; break;
				
				default: 
					Terminator = 0; break;
			}
			
			if ((IntPtr) SharedPiece == IntPtr.Zero)
				TBlob.AllocPiece((TBlob.BlobFactory) Elrevia.Delphi.Units.System.GetMetaFromObject(Blob), ref Piece, Blob.PieceSize);
			else
				Piece = SharedPiece;
			Result = true;
			for (;;) {
                SQLResult = Cli().SQLGetData(FStmt, (ushort)FieldNo, GetCDataType(DataType, 0), MemUtils.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader)), Blob.PieceSize, ref RetLength);
				// SQL_NO_DATA means nothing more remains. The current, unused piece is freed
				// unless it is the caller's shared one.
				if (SQLResult == SQL_NO_DATA)
				{
					if ((IntPtr) Piece != (IntPtr) SharedPiece)
						Marshal.FreeHGlobal((IntPtr) Piece);
					break;
				}
				if (ODBCCallUni.IsODBCError(SQLResult))
				{
					if ((IntPtr) Piece != (IntPtr) SharedPiece)
						Marshal.FreeHGlobal((IntPtr) Piece);
					Check(SQLResult);
				}
				
				if ((RetLength == - 1) || (RetLength == 0))
				{
					if ((IntPtr) Piece != (IntPtr) SharedPiece)
						Marshal.FreeHGlobal((IntPtr) Piece);
					Result = false;
					break;
				}
				else
					if (RetLength >= Piece.Size)
						Piece.Used = Piece.Size - (int) Terminator;
					else
						Piece.Used = RetLength;
				
				// A shared piece less than half filled is copied into an exactly sized piece, so
				// the shared buffer can be reused. Otherwise the blob keeps it and SharedPiece is
				// cleared so the caller does not reuse it.
				if (Piece == SharedPiece)
					if (Piece.Used < (Piece.Size / 2))
					{
						TBlob.AllocPiece((TBlob.BlobFactory) Elrevia.Delphi.Units.System.GetMetaFromObject(Blob), ref Unused, Piece.Used);
						MemUtils.CopyBuffer(MemUtils.PtrOffset((IntPtr) Piece, sizeof(TPieceHeader)), MemUtils.PtrOffset((IntPtr) Unused, sizeof(TPieceHeader)), Piece.Used);
						Unused.Used = Piece.Used;
						Piece = Unused;
					}
					else
						SharedPiece = (PPieceHeader) IntPtr.Zero;
				else
					if (Piece.Used < (Piece.Size / 2))
						Blob.CompressPiece(ref Piece);
				Blob.AppendPiece(Piece);
				
				// SQL_SUCCESS means the last chunk arrived. A with-info result means more data is
				// pending, so a fresh piece is allocated for the next call.
				if (SQLResult == SQL_SUCCESS)
					break;
				TBlob.AllocPiece((TBlob.BlobFactory) Elrevia.Delphi.Units.System.GetMetaFromObject(Blob), ref Piece, Blob.PieceSize);
			}
			
			return Result;
		}
		
		/// <summary>
		/// Rebuilds the SQL from parser tokens with blanks kept and comments dropped. Because
		/// quoted strings are whole tokens, comment markers inside literals survive.
		/// </summary>
		internal string RemoveComments(string Value) 
		{
			string Result = "";
			TSQLParser Parser = (TSQLParser)((TODBCCommand.IParserProvider)Elrevia.Delphi.Units.System.GetMetaFromObject(this)).GetParserClass().CreateInstance(Value);
			string Token;
			try {
				Parser.OmitBlank = false;
				Parser.OmitComment = true;
				Parser.Uppered = false;
				Parser.QuotedString = true;
				Result = "";
				while (Parser.GetNext(out Token) != 0) {
					Result = Result + Token;
				}
			}
			finally {
				Parser.Free();
			}
			
			return Result;
		}
		
		/// <summary>
		/// Passes only codes that IsODBCError flags to the connection, with handle type 3
		/// (statement in ODBC) and this handle. Other codes return quietly.
		/// </summary>
		protected internal void Check(short ErrorCode) 
		{
			if (ODBCCallUni.IsODBCError(ErrorCode))
				FConnection.ProcessError(3, FStmt, ErrorCode, Component);
		}
		
		protected internal virtual void InternalPrepare() 
		{
			// SQL that is empty or only whitespace is rejected before any ODBC call.
			if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim(FSQL), "") == 0)
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SEmptySQLStatement"));
			
			string Stmt;
			if (!FConnection.IsCommentAllowed())
				Stmt = RemoveComments(FSQL);
			else
				Stmt = FSQL;
			Check(Cli().SQLPrepare(FStmt, Stmt, (Stmt != null?Stmt.Length:0)));
		}
		
		protected internal virtual void InternalExecute() 
		{
			BindParams();
			// Parameters are rebound before every execution, because buffer contents and blob
			// pieces may have changed since the last run.
			short ODBCResult = Cli().SQLExecute(FStmt);
			if (ODBCResult == SQL_NEED_DATA)
			{
				// SQL_NEED_DATA means some parameters were bound for data-at-execution. WriteBlobs
				// supplies them and checks the final result.
				WriteBlobs();
			}
			else
            {
                // SQL_NO_DATA, for example a searched update that matched nothing, counts as zero
                // rows and is not treated as an error.
                if (ODBCResult == SQL_NO_DATA)
				{
					FRowsAffected = 0;
				}
				else
				    Check(ODBCResult);
            }
            int Count = 0;
            if (ODBCResult != SQL_NO_DATA)
            {
                Check(Cli().SQLRowCount(FStmt, ref Count));
                FRowsAffected = Count;
            }
			ReadOutParams();
		}
		
		/// <summary>
		/// Unknown direction is bound as input, and result is bound as output.
		/// </summary>
		protected internal short GetODBCParamType(TParamDirection ParamType) 
		{
            short Result = 0;
			switch (ParamType)
			{
				case TParamDirection.pdUnknown: 
				case TParamDirection.pdInput:  Result = SQL_PARAM_INPUT; break;
				case TParamDirection.pdInputOutput:  Result = SQL_PARAM_INPUT_OUTPUT; break;
				case TParamDirection.pdOutput: 
				case TParamDirection.pdResult:  Result = SQL_PARAM_OUTPUT; break;
				
				default: 
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\ODBC\\Source\\ODBCClasses.pas", 1917); Result = 0; break;
			}
			return Result;
		}
		
		/// <summary>
		/// Maps an internal data type code to the ODBC C buffer type. Codes 27, 28 and 29 travel as
		/// character text. Unknown codes trigger an assertion and yield 0.
		/// </summary>
		protected internal virtual short GetCDataType(ushort DataType, ushort SubDataType) 
		{
            short Result = 0;
			switch (DataType)
			{
				case 1 : 
				case 14 : 
				case 20 : 
					Result = SQL_C_CHAR; break;
				
				case 25 : 
				case 26 : 
				case 30 : 
					Result = SQL_C_WCHAR; break;
				
				case 13 : 
				case 21 : 
				case 22 : 
				case 23 : 
					Result = SQL_C_BINARY; break;
				
				case 2 : 
					Result = SQL_C_UTINYINT; break;
				
				case 9 : 
					Result = SQL_C_USHORT; break;
				
				case 3 : 
					Result = SQL_C_SSHORT; break;
				
				case 4 : 
					Result = SQL_C_SLONG; break;
				
				case 11 : 
					Result = SQL_C_SBIGINT; break;
				
				case 5 : 
				case 12 : 
					Result = SQL_C_DOUBLE; break;
				
				case 10 : 
					Result = SQL_C_SSHORT; break;
				
				case 6 : 
					Result = SQL_C_TYPE_DATE; break;
				
				case 7 : 
					Result = SQL_C_TYPE_TIME; break;
				
				case 8 : 
					Result = SQL_C_TYPE_TIMESTAMP; break;
				
				case 27 : 
				case 28 : 
					Result = SQL_C_CHAR; break;
				
				case 29 : 
					Result = SQL_C_CHAR; break;
				
				default: 
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\ODBC\\Source\\ODBCClasses.pas", 1956); Result = 0; break;
			}
			return Result;
		}
		
		/// <summary>
		/// Maps an internal code to the ODBC SQL type declared when binding. Codes 27 and 28 are
		/// declared NUMERIC, and 29 is declared GUID.
		/// </summary>
		protected internal virtual short GetSQLDataType(ushort DataType, ushort SubDataType) 
		{
            short Result = 0;
			
			switch (DataType)
			{
				case 1 : 
				case 20 : 
					Result = SQL_VARCHAR; break;
				
				case 14 : 
					Result = SQL_LONGVARCHAR; break;
				
				case 25 : 
				case 26 : 
					Result = SQL_WVARCHAR; break;
				
				case 30 : 
					Result = SQL_WLONGVARCHAR; break;
				
				case 21 : 
				case 22 : 
				case 23 : 
					Result = SQL_VARBINARY; break;
				
				case 13 : 
					Result = SQL_LONGVARBINARY; break;
				
				case 2 : 
				case 9 : 
					Result = SQL_TINYINT; break;
				
				case 3 : 
					Result = SQL_SMALLINT; break;
				
				case 4 : 
					Result = SQL_INTEGER; break;
				
				case 11 : 
					Result = SQL_BIGINT; break;
				
				case 5 : 
				case 12 : 
					Result = SQL_DOUBLE; break;
				
				case 10 : 
					Result = SQL_BIT; break;
				
				case 6 : 
					Result = SQL_TYPE_DATE; break;
				
				case 7 : 
					Result = SQL_TYPE_TIME; break;
				
				case 8 : 
					Result = SQL_TYPE_TIMESTAMP; break;
				
				case 27 : 
				case 28 : 
					Result = SQL_NUMERIC; break;
				
				case 29 : 
					Result = SQL_GUID; break;
				
				default: 
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\ODBC\\Source\\ODBCClasses.pas", 1999); Result = 0; break;
			}
			return Result;
		}
		
		protected internal virtual void SetSpecificParamPrec(TODBCParamDesc Param, ref int Prec, ref int Scale) 
		{
		}
		
		/// <summary>
		/// A reported length of int.MaxValue is treated as unknown and gives 0. Any other length is
		/// used as is.
		/// </summary>
		protected internal virtual int GetBlobSize(uint SQLLength) 
		{
			int Result = 0;
			if (SQLLength == 2147483647)
				Result = 0;
			else
				Result = (int) SQLLength;
			return Result;
		}
		
		/// <summary>
		/// Chooses the internal type code, length, scale and fixed flag for an ODBC column or
		/// parameter type. Outputs are reset first, so cases that set no length report 0.
		/// Unsupported SQL types throw.
		/// </summary>
		protected internal void DetectDataType(short SQLDataType, uint SQLLength, short SQLScale, ref ushort DataType, ref ushort SubDataType, 
			ref int Length, ref int Scale, ref bool Fixed, bool LongStrings, bool FlatBuffers, bool FieldsAsString) 
		{
			Fixed = false;
			Length = 0;
			Scale = 0;
			SubDataType = 0;
			// With FieldsAsString, every non-text type is read as VARCHAR(255).
			if (FieldsAsString)
			{
				switch (SQLDataType)
				{
					case SQL_DBCLOB : 
					case SQL_CLOB : 
					case SQL_LONGVARGRAPHIC : 
					case SQL_VARGRAPHIC : 
					case SQL_GRAPHIC : 
					case SQL_WLONGVARCHAR : 
					case SQL_WVARCHAR : 
					case SQL_WCHAR : 
					case SQL_LONGVARCHAR : 
					case SQL_CHAR : 
					case SQL_VARCHAR : 
						break;
					
					default: 
						SQLDataType = SQL_VARCHAR;
						SQLLength = 255; break;
				}
			}
			
			switch (SQLDataType)
			{
				case SQL_CHAR : 
				case SQL_VARCHAR : 
					// Character data under 255, or up to 4095 with LongStrings, stays a string. It
					// is 20 from 32 characters up without FlatBuffers, otherwise 1, and longer
					// data becomes 14. For example, VARCHAR(100) without FlatBuffers gives 20, and
					// VARCHAR(1000) without LongStrings gives 14.
					if (SQLLength < 255 || (LongStrings && SQLLength <= 4095))
					{
						if (SQLLength >= 32 && !FlatBuffers)
							DataType = 20;
						else
							DataType = 1;
					}
					else
						DataType = 14;
					Fixed = SQLDataType == SQL_CHAR;
					Length = (int) SQLLength; break;
				
				case SQL_LONGVARCHAR : 
					DataType = 14; break;
				
				case SQL_WCHAR : 
				case SQL_WVARCHAR : 
				case SQL_GRAPHIC : 
				case SQL_VARGRAPHIC : 
					if (SQLLength < 255 || (LongStrings && SQLLength <= 4095))
					{
						if (SQLLength >= 32 && !FlatBuffers)
							DataType = 26;
						else
							DataType = 25;
					}
					else
						DataType = 30;
					Fixed = (SQLDataType == SQL_WCHAR || SQLDataType == SQL_GRAPHIC)?true:false;
					Length = (int) SQLLength; break;
				
				case SQL_WLONGVARCHAR : 
				case SQL_LONGVARGRAPHIC : 
					DataType = 30; break;
				
				case SQL_DBCLOB : 
					DataType = 30; SubDataType = 102; break;
				
				case SQL_CLOB : 
					DataType = 14; SubDataType = 101; break;
				
				case SQL_BLOB : 
					DataType = 13; SubDataType = 100; break;
				
				case SQL_NUMERIC : 
				case SQL_DECIMAL : 
					if (EnableFMTBCD || FConnection.EnableFMTBCD)
					{
						DataType = 28;
						// For code 28 the precision is capped to 1 to 32, and a length of 0 or
						// less becomes 32. The scale may not exceed the length.
						if (SQLLength > 32 || SQLLength <= 0)
							Length = 32;
						else
							Length = (int) SQLLength;
						if ((ushort) SQLScale > Length)
							Scale = Length;
						else
							Scale = SQLScale;
					}
					else
					if (EnableBCD || FConnection.EnableBCD)
					{
						DataType = 27;
						// For code 27 the scale is capped at 4 and the integer digits at 14. For
						// example, NUMERIC(20,6) gives Scale 4, P 14 and Length 18.
						if (SQLScale > 4)
							Scale = 4;
						else
							Scale = SQLScale;
						int P = (int) SQLLength - SQLScale;
						if (P > 14)
							Length = 14 + Scale;
						else
							Length = P + Scale;
					}
					else
						DataType = 5;
					break;
				
				case SQL_SMALLINT : 
					DataType = 3; break;
				
				case SQL_INTEGER : 
					DataType = 4; break;
				
				case SQL_FLOAT : 
				case SQL_REAL : 
				case SQL_DOUBLE : 
					DataType = 5; break;
				
				case SQL_BIT : 
					DataType = 10; break;
				
				case SQL_TINYINT : 
					DataType = 9; break;
				
				case SQL_BIGINT : 
					DataType = 11; break;
				
				case SQL_BINARY : 
					DataType = 21; Length = (int) SQLLength; break;
				
				case SQL_LONGVARBINARY : 
				case SQL_VARBINARY : 
					// Binary data up to 4095 bytes stays inline as 22 or 23, using the same
					// 32-byte threshold as strings. Larger data becomes 13.
					if (SQLLength <= 4095)
					{
						if (SQLLength >= 32 && !FlatBuffers)
							DataType = 23;
						else
							DataType = 22;
					}
					else
						DataType = 13;
					if (SQLDataType == SQL_LONGVARBINARY)
						Length = GetBlobSize(SQLLength);
					else
						Length = (int) SQLLength;
					break;
				
				case SQL_DATE : 
				case SQL_TYPE_DATE : 
					DataType = 6; break;
				
				case SQL_TIME : 
				case SQL_TYPE_TIME : 
					DataType = 7; break;
				
				case SQL_TIMESTAMP : 
				case SQL_TYPE_TIMESTAMP : 
					DataType = 8; break;
				
				case SQL_GUID : 
					DataType = 29; Length = 38; break;
				
				default: 
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SDataTypeNotSupported"));
			}
			
			// On a Unicode connection the ANSI string codes 1, 20 and 14 are swapped for their
			// wide counterparts 25, 26 and 30.
			if (FConnection.FUseUnicode)
				switch (DataType)
				{
					case 1:  DataType = 25; break;
					case 20:  DataType = 26; break;
					case 14:  DataType = 30; break;
				}
		}
		
		protected internal bool EnableBCD {
			get {
				bool Result = base.EnableBCD;
				return Result;
			}
			
			set {
				base.EnableBCD = value;
			}
		}
		
		
		protected internal bool EnableFMTBCD {
			get {
				bool Result = base.EnableFMTBCD;
				return Result;
			}
			
			set {
				base.EnableFMTBCD = value;
			}
		}
		
		public TODBCCommand()
		{
		}
		
		/// <summary>
		/// The Disposed_ flag makes repeated Dispose calls run the base disposal only once.
		/// </summary>
		public override void Dispose() 
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public override bool SetProp(int Prop, object Value) 
		{
			bool Result = true;
			if (Prop == 1003)
				FCommandTimeout = Convert.ToInt32(Value);
			else
				Result = base.SetProp(Prop, Value);
			return Result;
		}
		
		public override bool GetProp(int Prop, ref object Value) 
		{
			bool Result = true;
			switch (Prop)
			{
				case 13 : 
					Value = FRowsAffected; break;
				
				case 1003 : 
					Value = FCommandTimeout; break;
				
				default: 
					Result = base.GetProp(Prop, ref Value); break;
			}
			return Result;
		}
		
		/// <summary>
		/// Acts only when the connection actually changes.
		/// </summary>
		public override void SetConnection(TCRConnection Value) 
		{
			if (!object.Equals(Value, FConnection))
			{
				base.SetConnection(Value);
				if (Value is TODBCConnection)
					FConnection = (TODBCConnection) Value;
				else
					FConnection = null;
			}
		}
		
		/// <summary>
		/// Makes the parameter list create TODBCParamDesc items, which BindParams and ReadOutParams
		/// cast to.
		/// </summary>
		public override TParamDesc.ParamDescFactory GetParamDescType() 
		{
			TParamDesc.ParamDescFactory Result = TODBCParamDesc.ODBCParamDescFactory.Instance;
			return Result;
		}
		
		/// <summary>
		/// Does nothing when a handle already exists. If setting the timeout or preparing fails,
		/// the new handle is freed and FStmt is reset, so GetPrepared stays false.
		/// </summary>
		public override void Prepare() 
		{
			if (FStmt == IntPtr.Zero)
			{
				if (FConnection == null)
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
				
				Check(Cli().SQLAllocHandle(3, FConnection.FSQLHDbc, ref FStmt));
				try
				{
					if (FCommandTimeout != 0)
						Check(Cli().SQLSetStmtAttrInt(FStmt, SQL_ATTR_QUERY_TIMEOUT, FCommandTimeout, 0));
					InternalPrepare();
				}
				catch (Exception)
				{
					Cli().SQLFreeHandle(3, FStmt);
					FStmt = IntPtr.Zero;
					throw;
				}
				
				FCursorState = TCursorState.csPrepared;
			}
		}
		
		public override void Unprepare() 
		{
			if (FStmt != IntPtr.Zero)
			{
				Cli().SQLFreeHandle(3, FStmt);
				FStmt = IntPtr.Zero;
				FCursorState = TCursorState.csInactive;
			}
		}
		
		public override bool GetPrepared() 
		{
			bool Result = !(FStmt == IntPtr.Zero);
			return Result;
		}
		
		public override void Execute(int Iters = 1) 
		{
			// Runs only when the cursor is at most csPrepared. An open or fetching cursor makes
			// the call a no-op.
			if (GetCursorState() <= TCursorState.csPrepared)
			{
				bool InternalPrepared = false;
				try
				{
					// A command that was not prepared is prepared here and unprepared afterwards,
					// even if execution fails.
					InternalPrepared = !GetPrepared();
					if (InternalPrepared)
						Prepare();
					try
					{
						InternalExecute();
					}
					finally
					{
						if (InternalPrepared)
							Unprepare();
					}
					// The cursor is closed only for a caller-prepared, non-record-set run. An
					// internally prepared handle has already been freed above.
					if (!FRecordSetExec && !InternalPrepared)
						Cli().SQLCloseCursor(FStmt);
				}
				catch (Exception)
				{
					// The after-execute callback reports failure before rethrowing, and success
					// after a clean run.
					if (!FRecordSetExec && FAfterExecute != null)
						FAfterExecute(false);
					throw;
				}
				
				if (!FRecordSetExec && FAfterExecute != null)
					FAfterExecute(true);
			}
		}
		
		/// <summary>
		/// Fills Params from the procedure-column metadata for Name. Schema and catalog fall back
		/// to the connection's cached values when they are not given.
		/// </summary>
		public void InitProcParams(string Name) 
		{
            TODBCMetaDataRecordSet DS;
			TParamDesc Param;
			short Position = 0;
			ushort DataType = 0;
			short SQLDataType = 0;
			short SQLScale = 0;
			ushort SubDataType = 0;
			int Length = 0;
			int Scale = 0;
			bool Fixed = false;
            TODBCMetaDataCommand cmd;
			
			TExtTableInfo Table = new TExtTableInfo(); SQLInfo.SplitObjectName(Name, ref Table);
			Table.Table = SQLInfo.NormalizeName(Table.Table, false, true);
			Table.Schema = SQLInfo.NormalizeName(Table.Schema, false, true);
			if (Elrevia.Delphi.Units.System.CompareStr(Table.Schema, "") == 0)
				Table.Schema = FConnection.GetCachedSchema();
			Table.Catalog = SQLInfo.NormalizeName(Table.Catalog, false, true);
			if (Elrevia.Delphi.Units.System.CompareStr(Table.Catalog, "") == 0)
				Table.Catalog = FConnection.GetCachedCatalog();
			
			DS = new TODBCMetaDataRecordSet();
			IntPtr Buffer = default(IntPtr);
            object TempVar = default(object);
            string LocalSchemaName = default(string);
			try
			{
				DS.SetConnection(FConnection);
                cmd = (TODBCMetaDataCommand)(DS.GetCommand());
                cmd.FMetaDataKind = TODBCMetaDataKind.mkProcedureColumns;
                var cmd1 = cmd.FMetaDataArgs;
				cmd1.CatalogName = Table.Catalog;
				cmd1.SchemaName = Table.Schema;
				cmd1.ObjectName = Table.Table;
				cmd1.ColumnName = "%";
				DS.Open();
                DS.AllocRecBuf(ref Buffer);
				try
				{
					FParams.Clear();
					for (;;)
					{
						DS.GetNextRecord(Buffer);
						if (DS.Eof)
							break;
                        DS.GetFieldAsVariant(5, Buffer, ref TempVar);
                        Position = (short)Convert.ToInt32(TempVar);
						// Column type 3 rows are skipped, and type 5 rows are skipped too when the
						// connection does not allow return values. Type 4 becomes in/out on
						// connections whose OutParamIsInOut is true.
						if (Position == 3 || (Position == 5 && !FConnection.IsReturnValueAllowed()))
							continue;
						Param = AddParam();
						switch (Position)
						{
							case 0 : 
								Param.SetParamType(TParamDirection.pdUnknown); break;
							case 1 : 
								Param.SetParamType(TParamDirection.pdInput); break;
							case 2 : 
								Param.SetParamType(TParamDirection.pdInputOutput); break;
							case 4 : 
								if (FConnection.OutParamIsInOut())
									Param.SetParamType(TParamDirection.pdInputOutput);
								else
									Param.SetParamType(TParamDirection.pdOutput);
								break;
							case 5 : 
								Param.SetParamType(TParamDirection.pdResult); break;
						}
                        DS.GetFieldAsVariant(4, Buffer, ref TempVar);
                        LocalSchemaName = Devart.Dac.Units.CRFunctions._VarToStr(TempVar);
						// A leading '@' is stripped from the parameter name.
						if (Elrevia.Delphi.Units.System.CompareStr(LocalSchemaName, "") != 0 && LocalSchemaName[0] == '@')
							Elrevia.Delphi.Units.System.Delete(ref LocalSchemaName, 1, 1);
						Param.SetName(LocalSchemaName);

                        DS.GetFieldAsVariant(6, Buffer, ref TempVar);
                        SQLDataType = (short)Convert.ToInt32(TempVar);
                        DS.GetFieldAsVariant(8, Buffer, ref TempVar);
                        Length = Convert.ToInt32(TempVar);
                        DS.GetFieldAsVariant(10, Buffer, ref TempVar);
						if (Elrevia.Vcl.Units.Variants.VarIsNull(TempVar))
							SQLScale = 0;
						else
                            SQLScale = (short)Convert.ToInt32(TempVar);
						
						// Parameters use DetectDataType with LongStrings and FlatBuffers on and
						// FieldsAsString off.
						DetectDataType(SQLDataType, (uint) Length, SQLScale, ref DataType, ref SubDataType, ref Length, ref Scale, ref Fixed, true, true, false);
						Param.SetDataType(DataType);
						Param.SetSubDataType(SubDataType);
						Param.SetSize(Length);
					}
				}
				finally
				{
					Marshal.FreeHGlobal(Buffer);
				}
				
				DS.Close();
			}
			finally
			{
				DS.Free();
			}
		}
		
		/// <summary>
		/// Builds the ODBC escape call. For parameters R (result), A and B, FSQL becomes "{call ? =
		/// P(?, ?)}", while FUserSQL and the return value become "{call :R = P(:A, :B)}". With no
		/// parameters the result is "{call P()}".
		/// </summary>
		public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery) 
		{
			int I = 0;
			int St = 0;
			string UserTmp;
			string Tmp;
			if (NeedDescribe)
				InitProcParams(Name);
			
			// Only a result parameter in first position becomes the "? =" return slot, and the
			// argument list then starts at index 1.
			if (FParams.Count > 0 && FParams[0].GetParamType() == TParamDirection.pdResult)
			{
				St = 1;
				UserTmp = "{call :" + FParams[0].GetName() + " = " + Name + "(";
				Tmp = "{call ? = " + Name + "(";
			}
			else
			{
				St = 0;
				UserTmp = "{call " + Name + "(";
				Tmp = UserTmp;
			}
			
			I = St;
			int __end1 = FParams.Count - 1;
			if (__end1 >= I)
			{
				__end1++;
				do 
				{
					if (I > St)
					{
						UserTmp = UserTmp + ", ";
						Tmp = Tmp + ", ";
					}
					UserTmp = UserTmp + ":" + FParams[I].GetName();
					Tmp = Tmp + "?";
					I++;
				}
				while (I != __end1);
			}
			
			UserTmp = UserTmp + ")}";
			Tmp = Tmp + ")}";
			FSQL = Tmp;
			FUserSQL = UserTmp;
			
			string Result = UserTmp;
			return Result;
		}
		
		public override TCursorState GetCursorState() 
		{
			TCursorState Result = FCursorState;
			return Result;
		}
		
		/// <summary>
		/// Leaving csFetching closes the ODBC cursor so the handle can be reused.
		/// </summary>
		public override void SetCursorState(TCursorState Value) 
		{
			if (Value != FCursorState)
			{
				if (FCursorState == TCursorState.csFetching)
					Cli().SQLCloseCursor(FStmt);
				FCursorState = Value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public IntPtr SQLHStmt {
			get {
				IntPtr Result = FStmt;
				return Result;
			}
			
		}
		/// <summary>
		/// Factory for TODBCCommand instances, chained to the base command factory. RemoveComments
		/// reaches it through the command's metaclass to get its parser class.
		/// </summary>
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class IParserProvider : TCRCommand.CommandFactory
		{
			public static new IParserProvider Instance;
			public IParserProvider()
			{
				FInstanceTypeHandle = typeof(TODBCCommand).TypeHandle;
				FClassParent = TCRCommand.CommandFactory.Instance;
			}
			/// <summary>
			/// Creates the shared Instance and forces TODBCCommand's static initialization to run.
			/// </summary>
			static IParserProvider()
			{
				Instance = new IParserProvider();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCCommand).TypeHandle);
			}
			public override object CreateInstance() { return new TODBCCommand(); }
		}
	}
}
