/*
 * Drives one server-side prepared statement over the session's network object. Prepare sends the
 * query text and reads back the statement id and the field and parameter counts. It discards the
 * parameter metadata, turns the field metadata into ffields and builds an empty result set from
 * it. Execute writes the id, a null bitmap, the parameter types (only when they differ from the
 * last ones sent) and the non-null values, then reads the reply and may replace the result set.
 * Fetch reads rows from that result set, and Close sends the close command and resets all counts.
 * Prepare must therefore precede BindResult and Execute, and Fetch needs a result set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;
namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MySqlStmtUni")]
	public partial class TMySqlStmt : IDisposable
	{
		protected internal uint Ferrno;
		protected internal AnsiString Ferror;
		protected internal TMySqlSession fsession;
		protected internal TMySqlResultSet fresult;
		protected internal int fstmtId;
		/// <summary>
		/// psUnknown means no statement exists on the server; Close sends the close command only in
		/// other states.
		/// </summary>
		protected internal TPrepStmtState fstate;
		protected internal int fparamCount;
		protected internal int ffieldCount;
		protected internal TMySqlFieldInfo[] ffields;
		protected internal long faffectedRows;
		/// <summary>
		/// Types sent by the last Execute; the next Execute compares against them to skip resending
		/// an unchanged type block.
		/// </summary>
		protected internal TMySqlFieldType[] FSendedTypes;
		protected internal bool Disposed_;
		/// <summary>
		/// The statement owns its result set: assigning a new one frees the previous one first.
		/// </summary>
		protected internal void SetResult(TMySqlResultSet Value)
		{
			if (fresult != null) {
				fresult.Free();
			}
			fresult = Value;
		}
		
		/// <summary>
		/// Does not contact the server; the statement stays psUnknown until Prepare succeeds.
		/// </summary>
		public TMySqlStmt(TMySqlSession session)
		{
			fsession = session;
			fstate = TPrepStmtState.psUnknown;
		}
		
		/// <summary>
		/// Detaches the bind from the result set before the Result setter frees it, then closes.
		/// Disposed_ makes a second call do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_) {
				if (Result != null) {
					Result.ResultBind = null;
					Result = null;
				}
				this.Close();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// FreeQuery runs first so any pending session result is discarded before a new command is
		/// written. The close command is the command code plus the 4-byte statement id, and only
		/// Send is called, with no reply read.
		/// </summary>
		public void Close()
		{
			Session.FreeQuery();
			if (fstate != TPrepStmtState.psUnknown) {
				Session.WriteCommand(TServerCommand.scCloseStmt);
				TMySqlNet net = this.Session.net;
				net.WriteInt32(fstmtId);
				net.Send();
				fstate = TPrepStmtState.psUnknown;
				fstmtId = 0;
			}
			ffieldCount = 0;
			fparamCount = 0;
			if (Result != null) {
				Result.Clear();
				fresult.Free();
				Result = null;
			}
			ffields = null;
		}
		
		/// <summary>
		/// Unlike Close, this leaves fstate and fstmtId untouched, so the statement remains
		/// prepared for another Execute.
		/// </summary>
		public void FreeResult()
		{
			if (Session != null) {
				Session.FreeQuery();
			}
			if (Result != null) {
				Result.Clear();
				Result = null;
			}
		}
		
		/// <summary>
		/// The caller passes the byte length separately, so the buffer may be longer than the
		/// query.
		/// </summary>
		public void Prepare(byte[] query, int length)
		{
			TMySqlNet net;
			TMySqlResultSet rs;
			Session.SimpleCommand(TServerCommand.scPrepare, query, length, true);
			net = Session.net;
			net.Receive();
			// A reply whose first byte is 0xFF makes Prepare throw EMySqlException(2013) before
			// any state changes.
			if (net.ReadByte() == 0xFF) {
				throw new EMySqlException(2013);
			}
			// Reads a 4-byte id, then two 2-byte counts, in that order.
			fstmtId = net.ReadInt32();
			ffieldCount = net.ReadInt16();
			fparamCount = net.ReadInt16();
			Result = null;
			// The parameter metadata rows are read into a temporary result set only to consume
			// them from the stream; they are not kept.
			if (ParamCount > 0) {
				rs = new TMySqlResultSet(Session, null, 5, null);
				try {
					rs.ReadRows(false);
				}
				finally {
					rs.Free();
				}
			}
			if (ffieldCount != 0) {
				if ((Session.serverStatus & 2) == 0) {
					Session.serverStatus = (byte)(Session.serverStatus & 0x1);
				}
				// extraInfo is read only if bytes remain unread in the current packet.
				if (net.Length > net.Position) {
					Session.extraInfo = net.ReadFieldLength();
				}
				// The metadata row layout depends on the protocol version: seven columns when
				// protocol41 is set, otherwise five.
				if (Session.protocol41) {
					rs = new TMySqlResultSet(Session, null, 7, null);
				}
				else {
					rs = new TMySqlResultSet(Session, null, 5, null);
				}
				try {
					rs.ReadRows(false);
					ffields = rs.ReadFieldsInfo(ffieldCount);
					Result = new TMySqlResultSet(Session, ffields, ffieldCount, null);
				}
				finally {
					rs.Free();
				}
			}
			// The state only becomes psPrepare after all metadata has been read, so an exception
			// earlier leaves it unchanged.
			fstate = TPrepStmtState.psPrepare;
		}
		
		/// <summary>
		/// Requires a prepared statement that returns columns; the binds are stored on the result
		/// set, which Fetch then fills.
		/// </summary>
		public void BindResult(TMySqlBinds bind)
		{
			if (fstate == TPrepStmtState.psUnknown) {
				throw new EMySqlException(2029);
			}
			if (ffieldCount == 0) {
				throw new EMySqlException(2000);
			}
			fresult.ResultBind = bind;
		}
		
		public void Execute(TParamDescs Params, [In] bool Unicode)
		{
			NetState state = default(NetState);
			state.Unicode = Unicode;
			int i, j;
			int definedOffset;
			int nullMapStart;
			bool types_changed;
			TMySqlFieldType[] types;
			
			// A leading pdResult parameter is not sent to the server, so server parameter i maps
			// to Params[i + j].
			if (Params.Count > 0 && Params[0].GetParamType() == TParamDirection.pdResult) {
				j = 1;
			}
			else {
				j = 0;
			}
			Session.WriteCommand(TServerCommand.scExecute);
			state.net = Session.net;
			state.net.WriteInt32(fstmtId);
			// The header is the statement id, a flags byte of 0 and an iteration count of 1.
			state.net.WriteByte(0);
			state.net.WriteInt32(1);
			// Values are sent only when the caller's parameter count, minus any result parameter,
			// equals the prepared count exactly; otherwise the packet carries just the header.
			if (fparamCount > 0 && fparamCount == Params.Count - j) {
				// The null bitmap has one bit per parameter, rounded up to whole bytes. For 10
				// parameters it is (10+7)/8 = 2 bytes, and a null parameter 9 sets bit 1 of the
				// second byte.
				definedOffset = (fparamCount + 7) / 8;
				nullMapStart = state.net.Position;
				state.net.Fill(0, definedOffset);
				
				for (i = 0; i != fparamCount; i++) {
					if (Params[i + j].GetNull()) {
						state.net.Buffer[nullMapStart + i / 8] = (byte)(state.net.Buffer[nullMapStart + i / 8] | (1 << (i & 0x7)));
					}
				}
				types = new TMySqlFieldType[fparamCount];
				for (i = 0; i != fparamCount; i++) {
					types[i] = MySqlApiUni.ConvertInternalTypeMySQLFormat(Params[i + j].GetDataType());
				}
				
				if (types.Length != (FSendedTypes != null ? FSendedTypes.Length : 0)) {
					types_changed = true;
				}
				else {
					types_changed = false;
					for (i = 0; i != fparamCount; i++) {
						if (types[i] != FSendedTypes[i]) {
							types_changed = true;
							break;
						}
					}
				}
				// The flag tells the server whether a type list follows. FSendedTypes changes only
				// when a list is sent, so a repeat execute with the same types sends just a false
				// flag.
				state.net.WriteBool(types_changed);
				if (types_changed) {
					for (i = 0; i != fparamCount; i++) {
						state.net.WriteInt16((byte)types[i]);
					}
					FSendedTypes = types;
				}
				// Null parameters are marked only in the bitmap and contribute no value bytes.
				for (i = 0; i != fparamCount; i++) {
					if (!Params[i + j].GetNull()) {
						WriteParamValue(ref state, Params[i + j]);
					}
				}
			}
			state.net.Send();
			Session.ReadQueryResult();
			// If the reply described columns, the statement takes the session's field list and
			// resets the session's copy, then builds a fresh result set from it.
			if (Session.fieldCount != 0 && Session.fields != null) {
				ffields = Session.fields;
				ffieldCount = Session.fieldCount;
				Session.fieldCount = 0;
				Session.fields = new TMySqlFieldInfo[0];
				Result = new TMySqlResultSet(Session, ffields, ffieldCount, null);
			}
			// Any field count marks the session as streaming a result, so rows must be fetched or
			// freed before the next command.
			if (ffieldCount > 0) {
				Session.status = TMySqlStatus.msUseResult;
			}
			faffectedRows = Session.affectedRows;
		}
		
		/// <summary>
		/// Returns 0 when a row was read into bind, or NoData when rows are exhausted. In the
		/// NoData case, if SkipPacket is set and server status bit value 8 is on, one more packet
		/// is received and SkipPacket is cleared. fresult must exist.
		/// </summary>
		public int Fetch(ref TMySqlBinds bind)
		{
			int fetchStatus = 0;
			bind = null;
			if (fresult.Read(ref bind)) {
				fetchStatus = 0;
			}
			else {
				fetchStatus = MySqlStmtUni.NoData;
				if (Session.SkipPacket && (Session.serverStatus & 8) != 0) {
					Session.net.Receive();
					Session.SkipPacket = false;
				}
			}
			
			return fetchStatus;
		}
		
		[Browsable(false)]
		public uint errno {
			get {
				uint Result = Ferrno;
				return Result;
			}
			set {
				Ferrno = value;
			}
		}
		
		[Browsable(false)]
		public AnsiString error {
			get {
				AnsiString Result = Ferror;
				return Result;
			}
			set {
				Ferror = value;
			}
		}
		
		[Browsable(false)]
		public long AffectedRows {
			get {
				long Result = faffectedRows;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TMySqlSession Session {
			get {
				TMySqlSession Result = fsession;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TMySqlResultSet Result {
			get {
				TMySqlResultSet resultSet = fresult;
				return resultSet;
			}
			set {
				SetResult(value);
			}
		}
		
		[Browsable(false)]
		public int ParamCount {
			get {
				int Result = fparamCount;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int FieldCount {
			get {
				int Result = ffieldCount;
				return Result;
			}
		}
		
		// Methods
		public void Free()
		{
			// Release, like the class-level members below, is forwarded to TObjectHelper.
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// These members give the type TObject-style class information; each static one receives
		/// the class reference as Self and forwards it.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			ClassReference Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		[TMethod(4u)]
		public static string ClassName(TMySqlStmt.StmtClassRef Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TMySqlStmt.StmtClassRef Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TMySqlStmt.StmtClassRef Self)
		{
			ClassReference Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TMySqlStmt.StmtClassRef Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TMySqlStmt.StmtClassRef Self, ClassReference AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TMySqlStmt.StmtClassRef Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethod(4u)]
		public static string MethodName(TMySqlStmt.StmtClassRef Self, System.Reflection.MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public object FieldAddress([In] string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Encodes one non-null value in binary form, chosen by its internal data type code.
		/// Variable-size types are preceded by WriteFieldLength; numeric types are written at fixed
		/// width.
		/// </summary>
		private static unsafe void WriteParamValue([In] ref NetState state, Devart.Dac.TParamDesc ParamDesc)
		{
			ushort wYear = default(ushort), wMonth = default(ushort), wDay = default(ushort), wHour = default(ushort), wMinute = default(ushort), wSecond = default(ushort), wMilliseconds = default(ushort);
			int len;
			byte[] buf;
			ushort curtype;
			string s;
			TBlob blob;
			
			curtype = ParamDesc.GetDataType();
			switch (curtype) {
				case 1:
				case 13:
				case 14:
				case 21:
				case 22:
				case 25:
				case 30:
					// When the variant type code is 8209 the value is a byte array, sent as the
					// count from its low to high bound followed by that many bytes.
					if (Variants.VarType(ParamDesc.Value) == 8209) {
						len = Variants.VarArrayHighBound(ParamDesc.Value, 1) - Variants.VarArrayLowBound(ParamDesc.Value, 1) + 1;
						state.net.WriteFieldLength(len);
						state.net.WriteBytes((byte[])ParamDesc.Value, 0, len);
					}
					else if (ParamDesc.Value is TBlob) {
						if (ParamDesc.Value == null) {
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlStmt.pas", 297);
						}
						// The length prefix is the blob's total size. Each piece is then written
						// from just past its header, using only its Used bytes.
						blob = (TBlob)ParamDesc.Value;
						len = (int)blob.Size;
						state.net.WriteFieldLength(len);
						PPieceHeader piece = blob.FirstPiece();
						while ((IntPtr)piece != IntPtr.Zero) {
							state.net.WriteBytes(MemUtils.PtrOffset((IntPtr)piece, sizeof(TPieceHeader)), 0, piece.Used);
							piece = piece.Next;
						}
					}
					else if (state.Unicode && (ParamDesc.GetDataType() == 1 || ParamDesc.GetDataType() == 14 || ParamDesc.GetDataType() == 30 || ParamDesc.GetDataType() == 25)) {
						s = (string)ParamDesc.Value;
						buf = Encoding.UTF8.GetBytes(s);
						if (buf == null) {
							len = 0;
						}
						else {
							len = buf.Length;
						}
						state.net.WriteFieldLength(len);
						state.net.WriteBytes(buf);
					}
					else {
						s = (string)ParamDesc.Value;
						if (ParamDesc.GetDataType() == 1 || ParamDesc.GetDataType() == 14 || ParamDesc.GetDataType() == 30 || ParamDesc.GetDataType() == 25) {
							if (s == null) {
								len = 0;
							}
							else {
								len = Encoding.Default.GetByteCount(s);
							}
						}
						else {
							len = Encoding.Default.GetByteCount(s);
						}
						state.net.WriteFieldLength(len);
						buf = Encoding.Default.GetBytes(s);
						state.net.WriteBytes(buf);
					}
					break;
				case 2:
					state.net.WriteByte((byte)Convert.ToInt32(ParamDesc.Value));
					break;
				case 3:
					state.net.WriteInt16((short)Convert.ToInt32(ParamDesc.Value));
					break;
				case 4:
					state.net.WriteInt32(Convert.ToInt32(ParamDesc.Value));
					break;
				case 5:
					// The double's raw 8-byte bit pattern is sent, not a rounded integer.
					state.net.WriteInt64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(ParamDesc.Value)));
					break;
				case 6:
					// Length 4: a 2-byte year, then one byte each for month and day.
					state.net.WriteFieldLength(4);
					SysUtils.DecodeDate(Convert.ToDouble(ParamDesc.Value), ref wYear, ref wMonth, ref wDay);
					state.net.WriteInt16(wYear);
					state.net.WriteByte((byte)(wMonth));
					state.net.WriteByte((byte)(wDay));
					break;
				case 7:
					// Length 12: a zero sign byte and a zero 4-byte day count, one byte each for
					// hour, minute and second, then microseconds as milliseconds × 1000, so 250 ms
					// is sent as 250000.
					state.net.WriteFieldLength(12);
					SysUtils.DecodeTime(Convert.ToDouble(ParamDesc.Value), ref wHour, ref wMinute, ref wSecond, ref wMilliseconds);
					state.net.WriteByte(0);
					state.net.WriteInt32(0);
					state.net.WriteByte((byte)(wHour));
					state.net.WriteByte((byte)(wMinute));
					state.net.WriteByte((byte)(wSecond));
					state.net.WriteInt32(wMilliseconds * 1000);
					break;
				case 8:
					// Length 11: a 2-byte year, five 1-byte fields (month through second), then 4
					// bytes of microseconds.
					state.net.WriteFieldLength(11);
					DateUtils.DecodeDateTime(Convert.ToDouble(ParamDesc.Value), out wYear, out wMonth, out wDay, out wHour, out wMinute, out wSecond, out wMilliseconds);
					state.net.WriteInt16(wYear);
					state.net.WriteByte((byte)(wMonth));
					state.net.WriteByte((byte)(wDay));
					state.net.WriteByte((byte)(wHour));
					state.net.WriteByte((byte)(wMinute));
					state.net.WriteByte((byte)(wSecond));
					state.net.WriteInt32(wMilliseconds * 1000);
					break;
				case 9:
					// The ushort cast keeps only the low 16 bits before the 4-byte write, so 70000
					// is sent as 4464.
					state.net.WriteInt32((ushort)Convert.ToInt32(ParamDesc.Value));
					break;
				case 10:
					// True is sent as 1 and false as 0.
					state.net.WriteByte(((Byte)(Convert.ToBoolean(ParamDesc.Value) != false ? 1 : 0)));
					break;
				case 11:
					long lng = Convert.ToInt64(ParamDesc.Value);
					state.net.WriteInt64(lng);
					break;
				case 24:
					state.net.WriteInt32(Convert.ToInt32(ParamDesc.Value));
					break;
				case 27:
				case 28:
					// The decimal is sent as text; the length prefix is the string's character
					// count, taken as 0 when the string is null.
					s = MySqlApiUni.BCDParamDescToStr(ParamDesc);
					if (s == null) {
						len = 0;
					}
					else {
						len = s.Length;
					}
					state.net.WriteFieldLength(len);
					buf = Encoding.Default.GetBytes(s);
					state.net.WriteBytes(buf);
					break;
				default:
					// An unlisted type code triggers an assertion whose message gives the code in
					// hex and decimal, and nothing is written.
					Elrevia.Delphi.Units.System.Assert(SysUtils.Format("Invalid internal field type $%X (%d)", new object[] { curtype, curtype }), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlStmt.pas", 439);
					break;
			}
		}
		
		/// <summary>
		/// Runs the MySqlStmtUni unit's class constructor first, so values such as NoData are set
		/// up before this type is used.
		/// </summary>
		static TMySqlStmt()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlStmtUni).TypeHandle);
		}
		
	}
}
