/*
 * Turns a TCRCommand into a SQLite statement runner. Prepare compiles the SQL through
 * sqlite3_prepare_v2 into the native handle FStmt, and Unprepare finalizes it. Execute resets that
 * handle, binds every parameter by its data type and steps it once. When Execute had to prepare
 * the statement itself, it finalizes it again afterwards, so an unprepared command is compiled
 * once per run. ParseSQL builds the parameter list from :name markers, and date and time
 * parameters are bound as text using formats that InitFormatSettings copies from the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;
using unilite = Devart.SQLiteDac.Units.LiteCallUni;

namespace Devart.SQLiteDac {
	public partial class TSQLiteCommand : TCRCommand {
		internal TSQLiteConnection FConnection;
		/// <summary>
		/// Native statement handle from sqlite3_prepare_v2; IntPtr.Zero means unprepared, which is
		/// what GetPrepared tests.
		/// </summary>
		internal IntPtr FStmt;
		internal TCursorState FCursorState;
		/// <summary>
		/// Raw sqlite3_step code of the last Execute; 100 (SQLITE_ROW) and 101 (SQLITE_DONE) are
		/// accepted without going through Check.
		/// </summary>
		internal int FExecResult;
		internal int FRowsAffected;
		/// <summary>
		/// When true, Execute raises FAfterExecute neither on success nor on failure.
		/// </summary>
		internal bool FLockAfterExecute;

		// Format Settings
		internal char FDateSeparator;
		/// <summary>
		/// The formats hold the default separator ('-' or ':') in place of the real one, which is
		/// kept in FDateSeparator/FTimeSeparator and swapped back in when binding.
		/// </summary>
		internal string FShortDateFormat;
		internal char FTimeSeparator;
		internal string FShortTimeFormat;

		internal void BindParams() {
			unchecked {
				TParamDesc param;
				int num;
				int stop;
				int ErrorCode;
				int count;
				int idx;
				AnsiString data;
				long ivalue;
				double dvalue;
				// The statement's placeholder count must equal Params.Count, because parameters
				// are bound by position (index + 1, since SQLite numbers placeholders from 1); a
				// mismatch throws before anything is bound.
				ErrorCode = unilite.sqlite3_bind_parameter_count.Invoke(FStmt);
				if (ErrorCode != Params.Count)
					throw new Exception(SysUtils.Format(LiteConstsUni.SIncorrectParamCount, new object[] { ErrorCode, Params.Count }));
				num = 0;
				// After the increment, stop equals the count, so the do-while runs num from 0 to
				// count - 1; with zero placeholders the guard skips the loop.
				stop = ErrorCode - 1;
				if(stop >= num) { 
				  stop++;
				  do {
					count = num;
					param = this.Params[count];
					// Null values bind as SQL NULL whatever their data type.
					if (param.GetNull())
						Check(unilite.sqlite3_bind_null.Invoke(FStmt, count + 1));
					else {
						idx = param.GetDataType();
						// These type codes bind as 64-bit integers through Convert.ToInt64, which
						// throws on values it cannot convert.
						if (((((((idx == 2) || (idx == 3)) || (idx == 4)) || (idx == 9)) || (idx == 10)) || (idx == 11)) || (idx == 24)) {
							ivalue = Convert.ToInt64(param.Value);
							Check(unilite.sqlite3_bind_int64.Invoke(FStmt, count + 1, ivalue));
						}
						else if (((((idx == 5) || (idx == 12)) || (idx == 27)) || (idx == 28))) {
							dvalue = Convert.ToDouble(param.Value);
							Check(unilite.sqlite3_bind_double.Invoke(FStmt, count + 1, dvalue));
						}
						else if ((idx == 6)) {
							// Dates become text once the stored format gets its real separator
							// back: a connection format 'dd/mm/yyyy' is stored as 'dd-mm-yyyy' and
							// restored here. SQLITE_TRANSIENT makes SQLite copy the text, so the
							// buffer need not outlive the call.
							data.Data = StringToAnsi(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortDateFormat, "-", FDateSeparator.ToString(), TReplaceFlags.rfReplaceAll), Convert.ToDateTime(param.Value)));
							Check(unilite.sqlite3_bind_text.Invoke(FStmt, count + 1, AnsiToString(data.Data), data.Data?.Length ?? 0, unilite.SQLITE_TRANSIENT));
						}
						else if ((idx == 7)) {
							// Times use the time format with ':' replaced by the real time
							// separator.
							data.Data = StringToAnsi(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortTimeFormat, ":", FTimeSeparator.ToString(), TReplaceFlags.rfReplaceAll), Convert.ToDateTime(param.Value)));
							Check(unilite.sqlite3_bind_text.Invoke(FStmt, count + 1, AnsiToString(data.Data), data.Data?.Length ?? 0, unilite.SQLITE_TRANSIENT));
						}
						else if (((idx == 8) || (idx == 31)))
						{
							// Date-time values join the date and time formats with one space,
							// which gives 'yyyy-mm-dd hh:nn:ss' with the defaults.
							data.Data = StringToAnsi(SysUtils.FormatDateTime(SysUtils.StringReplace(FShortDateFormat, "-", FDateSeparator.ToString(), TReplaceFlags.rfReplaceAll) + " " + SysUtils.StringReplace(FShortTimeFormat, ":", FTimeSeparator.ToString(), TReplaceFlags.rfReplaceAll), Convert.ToDateTime(param.Value)));
							Check(unilite.sqlite3_bind_text.Invoke(FStmt, count + 1, AnsiToString(data.Data), data.Data?.Length ?? 0, unilite.SQLITE_TRANSIENT));
						}
						else if ((((idx == 13) || (idx == 21)) || (idx == 22))) {
							// These three codes go through BindBlob; every other code is bound as
							// text by BindMemo.
							BindBlob(count, param.Value);
						}
						else {
							BindMemo(count, param.Value);
						}
					}
					num = num + 1;
				  } while(num != stop);  
				}
			}
		}

		internal unsafe void BindBlob(int Index, [In] [Variant] object Value) {
			unchecked {
				TBlob blob;
				object obj;
				AnsiString s;
				IntPtr data;
				PPieceHeader piece;				
				if (Variants.VarType(Value) == 12) {
					obj = Value;
					if (!(obj is TBlob))
						throw new Exception(Devart.Dac.Units.DAConsts.SCannotConvertType);
					blob = obj as TBlob;
					// Only the first piece is read after Defrag, so the whole content is expected
					// in that piece; the data starts right after its TPieceHeader, and piece.Used
					// gives the length.
					blob.Defrag();
					data = MemUtils.PtrOffset((IntPtr)blob.FirstPiece(), sizeof(TPieceHeader));					
					piece = blob.FirstPiece();
					// With SQLITE_STATIC, SQLite keeps using this memory instead of copying it, so
					// the blob must stay alive and unchanged until the statement is reset or
					// finalized.
					Check(unilite.sqlite3_bind_blob.Invoke(FStmt, Index + 1, data, piece.Used, unilite.SQLITE_STATIC));
				}
				else {				
					s.Data = StringToAnsi(Variants.VarToStr(Value));
					// Other values are copied into unmanaged memory; SQLITE_TRANSIENT makes SQLite
					// take its own copy, which is why the buffer can be freed in finally.
					data = Marshal.AllocHGlobal(s.Data?.Length ?? 0);
					Marshal.Copy(s.Data, 0, data, s.Data?.Length ?? 0);
					try {
						Check(unilite.sqlite3_bind_blob.Invoke(FStmt, Index + 1, data, s.Data?.Length ?? 0, unilite.SQLITE_TRANSIENT));
					}
					finally {
						Marshal.FreeHGlobal(data);
					}				
				}
			}
		}
		
		/// <summary>
		/// Binds text. A TBlob is read as its wide string and other values go through VarToWideStr;
		/// a value of VarType 12 that is not a TBlob throws. The connection encodes the string
		/// before it is bound.
		/// </summary>
		internal void BindMemo(int Index, [In] [Variant] object Value) {
			unchecked {
				object obj;
				TBlob blob;
				string s;
				AnsiString buf;
				if (Variants.VarType(Value) == 12) {
					obj = Value;
					if (!(obj is TBlob))
						throw new Exception(Devart.Dac.Units.DAConsts.SCannotConvertType);
					blob = obj as TBlob;
					s = blob.AsWideString;
				}
				else
					s = Variants.VarToWideStr(Value);
				buf = FConnection.EncodeString(s);
				Check(unilite.sqlite3_bind_text.Invoke(FStmt, Index + 1, AnsiToString(buf.Data), buf.Data?.Length ?? 0, unilite.SQLITE_TRANSIENT));
			}
		}

		/// <summary>
		/// Uses the system default code page; null or empty input gives an empty array.
		/// </summary>
		private static byte[] StringToAnsi(string Value) {
			if (string.IsNullOrEmpty(Value))
				return new byte[0];
			return Encoding.Default.GetBytes(Value);
		}

		private static string AnsiToString(byte[] Value) {
			if (Value == null)
				return string.Empty;
			return Encoding.Default.GetString(Value);
		}

		protected internal void Check(int ErrorCode) {
			FConnection.Check(ErrorCode);
		}

		protected internal bool EnableBCD {
			get { 
				bool result = default(bool);
				result = base.EnableBCD;
				return result;
			}
			
			set { 
				unchecked {
					base.EnableBCD = value;
				}
			}
			
		}
		
		protected internal bool EnableFMTBCD {
			get { 
				bool result = default(bool);
				result = base.EnableFMTBCD;
				return result;
			}
			
			set { 
				unchecked {
					base.EnableFMTBCD = value;
				}
			}
			
		}

		/// <summary>
		/// Resetting first makes a connection with no date or time format fall back to the defaults
		/// instead of keeping earlier values. A format that is set is stored with its separator
		/// normalized by ExtractSeparator.
		/// </summary>
		protected internal void InitFormatSettings() {
			unchecked {
				ResetFormatSettings();
				if (FConnection != null)
				  {
					if (!string.IsNullOrEmpty(FConnection.FDateFormat))
					  {
						FShortDateFormat = FConnection.FDateFormat;
						FDateSeparator = ExtractSeparator(ref FShortDateFormat, '-');
					  }
					if (!string.IsNullOrEmpty(FConnection.FTimeFormat))
					  {
						FShortTimeFormat = FConnection.FTimeFormat;
						FTimeSeparator = ExtractSeparator(ref FShortTimeFormat, ':');
					  }
				  }
			}
		}

		protected internal void ResetFormatSettings() {
			unchecked {
				FDateSeparator = '-';
				FShortDateFormat = "yyyy-mm-dd";
				FTimeSeparator = ':';
				FShortTimeFormat = "hh:nn:ss";
			}
		}

		/// <summary>
		/// Defaults are set here so BindParams has formats even if InitFormatSettings is never
		/// called.
		/// </summary>
		public TSQLiteCommand()
		{
			unchecked {
				ResetFormatSettings();
			}
		}
		
		/// <summary>
		/// Disposed_ makes base.Dispose run once, however often Dispose is called.
		/// </summary>
		public override void Dispose() {
			unchecked {			
				if (!Disposed_) {
					base.Dispose();
					Disposed_ = true;
				}
			}
		}

		public override bool SetProp(int Prop, [In] [Variant] object Value) {
			bool result = default(bool);
			unchecked {
				result = base.SetProp(Prop, Value);
				return result;
			}
		}

		/// <summary>
		/// Prop 13 is answered from FRowsAffected of the last Execute; every other prop goes to the
		/// base class.
		/// </summary>
		public override bool GetProp(int Prop, [Variant] ref object Value) {
			unchecked {
				bool result;
				
				result = true;
				if (Prop == 13)
				  Value = FRowsAffected;
				else
				  result = base.GetProp(Prop, ref Value);
				return result;
			}
		}

		/// <summary>
		/// The base class is told only of real changes; a connection that is not a
		/// TSQLiteConnection leaves FConnection null.
		/// </summary>
		public override void SetConnection(TCRConnection Value) {
			unchecked {
				if (!object.Equals(Value, FConnection))
				{
					base.SetConnection(Value);
					FConnection = Value as TSQLiteConnection;
				}
			}
		}

		/// <summary>
		/// Does nothing when already prepared. Otherwise it needs a connection and non-blank SQL,
		/// encodes the SQL with the connection's encoding and marks the cursor prepared.
		/// </summary>
		public override void Prepare() {
			unchecked {
				AnsiString islocal;
				if (FStmt == IntPtr.Zero) {
					if (FConnection == null)
						throw new Exception(Devart.Dac.Units.DAConsts.SConnectionNotDefined);
					if (string.IsNullOrEmpty(SysUtils.Trim(FSQL)))
						throw new Exception(Devart.Dac.Units.DAConsts.SEmptySQLStatement);
					islocal = (FConnection.EncodeString(FSQL));
					Check(unilite.sqlite3_prepare_v2.Invoke(FConnection.FSQLite, AnsiToString(islocal.Data), islocal.Data?.Length ?? 0, out FStmt, IntPtr.Zero));
					FCursorState = TCursorState.csPrepared;
				}
			}
		}
		
		public override void Unprepare() {
			unchecked {
				if (FStmt != IntPtr.Zero) {
					// The finalize result is not checked; the handle is cleared and the cursor
					// made inactive.
					unilite.sqlite3_finalize.Invoke(FStmt);
					FStmt = IntPtr.Zero;
					FCursorState = TCursorState.csInactive;
				}
			}
		}

		public override bool GetPrepared() {
			bool result = default(bool);
			unchecked {
				result = !(FStmt == IntPtr.Zero);
				return result;
			}
		}

		public override void Execute([DefaultParameterValue(1)] int Iters)
		{
			unchecked {
				bool needprepare;
				// Cursor states above 3 skip execution entirely.
				if (((byte)(GetCursorState()) <= 3)) {
					try {
						needprepare = (!GetPrepared());
						if (needprepare)
							Prepare();
						try {
							// Reset rewinds a statement stepped by an earlier Execute so that it
							// can be bound and stepped again.
							unilite.sqlite3_reset.Invoke(FStmt); // shouldn't be checked
							BindParams();
							FExecResult = unilite.sqlite3_step.Invoke(FStmt);
							if ((FExecResult != 100) && (FExecResult != 101))
								Check(FExecResult);
							// The last insert id and the change count are read from the connection
							// right after the step.
							FConnection.FLastInsertId = unilite.sqlite3_last_insert_rowid.Invoke(FConnection.FSQLite);
							FRowsAffected = unilite.sqlite3_changes.Invoke(FConnection.FSQLite);
						}
						finally {
							// A statement prepared only for this call is finalized again, whether
							// the step succeeded or not.
							if (needprepare)
								Unprepare();
						}
					}
					catch (Exception) {
						// FAfterExecute receives false when anything above throws and true on
						// success; the exception is then rethrown.
						if (!FLockAfterExecute && FAfterExecute != null)
							FAfterExecute.Invoke(false);
						throw;
					}
					if (!FLockAfterExecute && FAfterExecute != null)
						FAfterExecute.Invoke(true);
				}
			}
		}

		/// <summary>
		/// When FScanParams is set, rebuilds Params from :name markers; the SQL is always returned
		/// unchanged.
		/// </summary>
		public override string ParseSQL([In] string SQL, TParamDescs Params, [DefaultParameterValue(true)] bool ReplaceAll, [In] [DefaultParameterValue("")] string RenamePrefix) {
			unchecked {
				string result = default(string);
				int lexem;
				TLiteParser sql;
				string name;
				TStringList names;
				TParamDesc desc;
				result = SQL;
				if (FScanParams) {
					if (Params == null)
						throw new Exception("Assertion failure");
					Params.Clear();
					// Blanks and comments are skipped, so markers inside comments do not become
					// parameters.
					sql = new TLiteParser(SQL);
					sql.DecSeparator = '.';
					sql.OmitBlank = true;
					sql.OmitComment = true;
					names = new TStringList();
					names.Sorted = true;
					try {
						sql.ToBegin();
						do {
							lexem = sql.GetNext(out name);
							// Skips tokens until a ':' or the end of input (lexem 0).
							while ((lexem != 0) && !(object.Equals(name, ":")))
								lexem = sql.GetNext(out name);
							if (object.Equals(name, ":")) {
								lexem = sql.GetNext(out name);
								// Only these token kinds after ':' are taken as a name; the rest
								// are dropped.
								if (((lexem == -103) || (lexem == -105)) || (lexem >= 100)) {
									// A quoted name loses its quotes, so :"my id" gives the name
									// my id.
									if (name[0] == '"') {									  
										name = name.Remove(0, 1);
										if (name[(name?.Length ?? 0) - 1 ] == '"') {
										  int newLength = (name?.Length ?? 0) - 1;
										  
										  var trimmed = name;
                                          if ((trimmed == null)) trimmed = string.Empty;

                                          if (newLength > trimmed.Length)
											trimmed = name.PadRight(newLength);
										  
										  else
											trimmed = name.Substring(0, (newLength));

										  name = trimmed;
										}
									}
									// The sorted names list keeps each name once, so :a used twice
									// yields one parameter.
									if (names.IndexOf(name) < 0) {
										desc = new TParamDesc();
										desc.SetName(name);
										Params.Add(desc);
										names.Add(name);
									}
								}
							}
						} while (lexem != 0);
					} 
					finally {
						names.Free();
						sql.Free();
					}
				}
				return result;
			}
		}

		public void InitProcParams([In] string Name, int Overload) {
			throw new Exception(LiteConstsUni.SStoredProcNotSupported);
		}

		public override string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery) {
			throw new Exception(LiteConstsUni.SStoredProcNotSupported);
		}

		public override TCursorState GetCursorState() {
			TCursorState result = default(TCursorState);
			unchecked {
				result = FCursorState;
				return result;
			}
		}

		public override void SetCursorState(TCursorState Value) {
			FCursorState = Value;
		}

		/// <summary>
		/// Forces the static constructor of LiteClassesUni to run before this class is used.
		/// </summary>
		static TSQLiteCommand() {
			unchecked {
				RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
			}
		}
		
		/// <summary>
		/// Returns the first separator character found in Format and replaces every occurrence of
		/// it with DefaultSeparator, leaving other separators as they are. For example,
		/// 'dd/mm/yyyy' with '-' becomes 'dd-mm-yyyy' and '/' is returned; a format with no
		/// separator returns DefaultSeparator.
		/// </summary>
		private static char ExtractSeparator(ref string Format, char DefaultSeparator) {
			char result = default(char);
			int i;
			int Token;
			char Separator;
			
			Separator = '\x0';
			Token = 1;
			var stop = Format?.Length ?? 0;
			for(i = Token; i <= stop; i++) {
				switch (Format[i - 1]) {
					case '-':
					case '.':
					case '/':
					case ':':
					case char s when s == '\\':
						if (Separator == '\x0')
							Separator = Format[i - 1];
						if (Format[i - 1] == Separator)
							Format = Format.Substring(0, i - 1) + DefaultSeparator + Format.Substring(i);
						break;
				}
			}
			if (Separator != '\x0')
				result = Separator;
			else
				result = DefaultSeparator;
			return result;
		}
	}

	public partial class TSQLiteTableInfo : TCRTableInfo {
		/// <summary>
		/// Full table name, stored and returned exactly as given.
		/// </summary>
		protected internal string FTableNameFull;
		
		protected internal override string GetTableNameFull() {
			string result = default(string);
			unchecked {
				result = FTableNameFull;
				return result;
			}
		}

		protected internal override void SetTableNameFull([In] string Value) {
			FTableNameFull = Value;
		}
		
		public TSQLiteTableInfo(TCRTablesInfo Owner) : base(Owner) {
		}

		static TSQLiteTableInfo() {
			unchecked {
				RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
			}
		}
	}
}
