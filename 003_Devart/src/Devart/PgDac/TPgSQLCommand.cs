/*
 * Implements a PostgreSQL command object that turns SQL with :name parameters into $n
 * placeholders, prepares and runs it through a connection's protocol object, and copies returned
 * values back into output parameters. ParseSQL or CreateProcCall fill FSQL and the placeholder
 * list. Prepare then picks the connection and splits parameters into input and output sets; on the
 * extended protocol it also prepares the statement on the server and describes its fields and
 * parameters. Execute either inlines parameter values as text (simple protocol) or binds them
 * through CallbackBindParamValue. The cursor state on FCursorRef decides which steps run, and
 * SetCursor can point the command at an external ref cursor instead of its own statement.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Devart.PgDac {

	[Elrevia.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
	public partial class TPgSQLCommand : TCRCommand {

		/// <summary>
		/// Connection assigned through SetConnection. FUsedConnection is the one that talks to the
		/// server, and it can be this connection's separate fetch connection for unbuffered SELECTs
		/// (see GetUsedConnection).
		/// </summary>
		internal TPgSQLConnection FConnection;
		
		internal TPgSQLConnection FUsedConnection;
		
		/// <summary>
		/// Record set that owns this command, or null for a standalone command. Its fetch-all and
		/// hold-cursor settings change the protocol and connection choice. A null value makes
		/// InternalExecute close the portal and makes Execute fire FAfterExecute.
		/// </summary>
		internal TPgSQLRecordSet FRecordSet;
		
		internal int FCommandTimeout;
		
		/// <summary>
		/// Passed to type detection so OID-typed values are treated as integers.
		/// </summary>
		internal bool FOIDAsInt;
		
		/// <summary>
		/// When set, GetFormatCode gives text format to every result column.
		/// </summary>
		internal bool FFieldsAsText;
		
		/// <summary>
		/// When set, Prepare sends the OIDs of the input parameters' declared types instead of
		/// letting the server infer them.
		/// </summary>
		internal bool FUseParamTypes;
		
		/// <summary>
		/// Positions of the $n markers in FSQL, as a 1-based start and an end just past the marker,
		/// filled by ParseSQL or CreateProcCall. Only the first FPlaceHoldersCount entries are
		/// valid.
		/// </summary>
		internal TParamPlaceHolder[] FPlaceHolders;
		
		internal int FPlaceHoldersCount;
		
		/// <summary>
		/// The command's own cursor, created in the constructor and freed in Dispose. FCursorRef
		/// points to it unless SetCursor installed an external cursor, and NativeCursor compares
		/// the two.
		/// </summary>
		internal TPgCursor FCursor;
		
		internal TPgCursor FCursorRef;
		
		/// <summary>
		/// Second ref cursor found by GetFirstCursor, handed out by the next GetNextCursor call.
		/// </summary>
		internal TPgCursor FNextCursorRef;
		
		/// <summary>
		/// Set by SetCursor when the external cursor was not yet prepared, so Unprepare still tears
		/// it down even though it is not the command's own cursor.
		/// </summary>
		internal bool FNativePreparation;
		
		/// <summary>
		/// Statement kind found by ParseSQL from the first token, or stSelect after CreateProcCall.
		/// GetParsedStmtType reports stCursor instead for external cursors.
		/// </summary>
		internal TParsedStmtType FParsedStmtType;
		
		internal bool FForceSimpleProtocol;
		
		internal long FLastInsertOID;
		
		internal int FRowsAffected;
		
		internal int FInParamsCount;
		
		/// <summary>
		/// Input parameters (unknown, input and in-out directions) in Params order, built by
		/// SplitParams only for the extended protocol. Entry n is the value CallbackBindParamValue
		/// writes for marker $n+1.
		/// </summary>
		internal TPgSQLParamDesc[] FInParamRefs;
		
		internal int FOutParamsCount;

		/// <summary>
		/// Property identifiers handled by SetProp and GetProp here or passed to helper record
		/// sets. Any other identifier goes to the base class.
		/// </summary>
		private const int enRowsAffected = 13;
		private const int enLongStrings = 21;
		private const int enTrimFixedChar = 27;
		private const int enLastInsertOID = 49;
		private const int enForceSimpleProtocol = 1009;
		private const int enOIDAsInt = 1010;
		private const int enCommandTimeout = 1013;
		private const int enFetchAll = 1014;
		private const int enUseParamTypes = 1027;

		/// <summary>
		/// Internal data type codes compared against the type map and parameter descriptors. Each
		/// First/Last pair bounds an inclusive range.
		/// </summary>
		private const ushort enString = 1;
		private const ushort enBlob = 13;
		private const ushort enText = 14;
		private const ushort enRow = 15;
		private const ushort enArray = 20;
		private const ushort enWideString = 25;
		private const ushort enNestedTable = 26;
		private const ushort enNText = 30;
		private const ushort enRefCursor = 32;
		private const ushort enLargeObject = 108;
		private const ushort enTimeStampFirst = 109;
		private const ushort enTimeStampLast = 111;
		private const ushort enInterval = 112;
		private const ushort enGeometricFirst = 115;
		private const ushort enGeometricLast = 120;

		/// <summary>
		/// Compared with a function's return type OID in InitProcParams to decide whether a result
		/// parameter is added.
		/// </summary>
		private const int VoidTypeOID = 2278;

		/// <summary>
		/// Token codes from TPgParser.GetNext that ParseSQL checks. Codes at or above
		/// lxFirstKeyword are keywords.
		/// </summary>
		private const int lcEnd = 0;
		private const int lcColon = 3;
		private const int lcIdent = -103;
		private const int lcNumber = -105;
		private const int lcBlank = -107;
		private const int lcComment = -108;
		private const int lxFirstKeyword = 100;
		private const int lxSELECT = 138;

		private const string AssertFileName = "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas";
		
		/// <summary>
		/// Chooses the PostgreSQL wire format code, 0 for text and 1 for binary, for a result
		/// column (IsField) or a parameter of the given type OID. The simple protocol always gets
		/// text, fields get text when FFieldsAsText is set, and a few internal type codes are
		/// always text. Composite, interval and geometric types follow connection flags, and every
		/// other type is binary. Example: an interval with FIntervalAsString set gives 0.
		/// </summary>
		internal int GetFormatCode(int TypeOID, bool IsField) {
			int result;
			if ((IsField && FFieldsAsText) || UseSimpleProtocol())
				result = Convert.ToInt32((sbyte)0);
			else {
				ushort InternalType = FUsedConnection.FTypes.GetInternalType(TypeOID);
				if ((InternalType < 2) || (InternalType == 29) || ((InternalType >= 100) && (InternalType <= 102)))
					result = Convert.ToInt32((sbyte)0);
				else if (InternalType == enRow)
					result = FUsedConnection.FEnableComposites ? (int)1 : (int)0;
				else if (InternalType == enInterval)
					result = FUsedConnection.FIntervalAsString ? (int)0 : (int)1;
				else if ((InternalType >= enGeometricFirst) && (InternalType <= enGeometricLast))
					result = FUsedConnection.FEnableGeometrics ? (int)1 : (int)0;
				else
					result = Convert.ToInt32((sbyte)1);
			}
			return result;
		}

		/// <summary>
		/// The simple protocol sends SQL with values inlined and skips server-side preparation. It
		/// applies when forced by property, when the connection speaks protocol 2.0, or when the
		/// record set keeps a hold cursor without fetching all rows.
		/// </summary>
		internal bool UseSimpleProtocol() {
			bool result = Convert.ToBoolean(FForceSimpleProtocol || ((FUsedConnection != null) && (FUsedConnection.FProtocolVersion == TProtocolVersion.pv20)) || ((FRecordSet != null) && FRecordSet.FCursorWithHold && !FRecordSet.IsFetchAll) ? 1 : 0);
			return result;
		}

		/// <summary>
		/// An unbuffered SELECT (record set present, not fetch-all, no hold cursor) outside a
		/// transaction moves to the connection's separate fetch connection. Everything else,
		/// including external cursors, which report stCursor, uses FConnection.
		/// </summary>
		internal TPgSQLConnection GetUsedConnection() {
			TPgSQLConnection result;
			if ((GetParsedStmtType() == TParsedStmtType.stSelect) && ((FRecordSet != null) && (!FRecordSet.IsFetchAll && !FRecordSet.FCursorWithHold && !FConnection.GetInTransaction()))) {
				FConnection.PrepareFetchConnection();
				result = FConnection.FFetchConnection;
			}
			else
				result = FConnection;
			return result;
		}

		/// <summary>
		/// Guard used by Prepare, OutParamsReturn and RowsReturn before they touch the protocol.
		/// </summary>
		internal void CheckConnection() {
			if (FUsedConnection == null)
				throw new Exception(DelphiSystem.GetResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
		}

		/// <summary>
		/// For an external ref cursor, the statement text is the cursor's normalized name rather
		/// than FSQL.
		/// </summary>
		internal string GetFinalSQL() {
			string result;
			if (!NativeCursor() && (FCursorRef is TPgRefCursor))
				result = PgClassesUni.PgSQLInfo.NormalizeName(((TPgRefCursor)FCursorRef).CursorName, true, false);
			else
				result = FSQL;
			return result;
		}

		/// <summary>
		/// Appends one parameter described by a catalog type OID and a direction letter: i for
		/// input, o for output, b for in-out, r for result. Any other letter fails an assertion.
		/// The data and sub-data types come from the connection's type map.
		/// </summary>
		internal void MakeSPParam([In] string Name, int Oid, char Direction) {
			TParamDesc LParam;
			LParam = AddParam();
			LParam.SetName(Name);
			switch (Direction) {
				case 'i': LParam.SetParamType(TParamDirection.pdInput); break;
				case 'o': LParam.SetParamType(TParamDirection.pdOutput); break;
				case 'b': LParam.SetParamType(TParamDirection.pdInputOutput); break;
				case 'r': LParam.SetParamType(TParamDirection.pdResult); break;
				default: DelphiSystem.Assert("Assertion failure", AssertFileName, 5427); break;
			}
			ushort DataType = default(ushort );
			ushort SubDataType = default(ushort );
			int Scale = default(int );
			int Precision = default(int );
			int Size = default(int );
			bool IsBlob = default(bool );
			TObjectType OType = default(TObjectType );
			FUsedConnection.FTypes.DetectDataType(Oid, -1, ref DataType, ref SubDataType, ref Scale, ref Precision, ref Size, ref IsBlob, ref OType, true, true, FOIDAsInt, EnableBCD, EnableFMTBCD, false, true, false);
			LParam.SetDataType(DataType);
			LParam.SetSubDataType(SubDataType);
		}

		/// <summary>
		/// Reads one pg_proc row for function Name in Schema and fills ParamsInfo. Overload is
		/// 1-based and becomes the query OFFSET, so overload 2 skips one row. When no row is found,
		/// the stored-procedure-not-found error is raised.
		/// </summary>
		internal void GetProcParamsInfo([In] string Schema, [In] string Name, int Overload, ref TProcParamsInfo ParamsInfo) {
			TPgSQLRecordSet Q;
			int I;
			IntPtr LRec = IntPtr.Zero;
			object V = null;
			string S;
			string[] Items;
			Q = new TPgSQLRecordSet();
			try {
				Q.SetProp(enOIDAsInt, true);
				Q.SetConnection(FUsedConnection);
				Q.SetProp(enOIDAsInt, true);
				// Schema and Name are embedded as quoted literals after EscapeLiteral doubles
				// their single quotes.
				Q.SetSQL(CRFunctions._Format("SELECT p.prorettype, p.proretset, p.proargtypes, p.proallargtypes, p.proargmodes, p.proargnames FROM pg_proc p   INNER JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = '%s' AND p.proname = '%s' OFFSET %d LIMIT 1", new object[] { EscapeLiteral(Schema), EscapeLiteral(Name), Overload - 1 }));
				Q.Open();
				Q.AllocRecBuf(ref LRec);
				try {
					Q.GetNextRecord(LRec);
					if (Q.Eof)
						throw ExceptionHelper.CreateFmt(DelphiSystem.GetClassReference(typeof(Exception).TypeHandle), DelphiSystem.GetResourceString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SStoredProcNotFound"), new object[] { Schema, Name });
					// Field numbers follow the SELECT list from 1: return type, set flag, argument
					// types, all argument types, modes, names.
					Q.GetFieldAsVariant(1, LRec, ref V);
					ParamsInfo.RetTypeOID = Convert.ToInt32(V);
					Q.GetFieldAsVariant(2, LRec, ref V);
					ParamsInfo.IsReturnSet = Convert.ToBoolean(V);
					// proallargtypes comes back as a braced text array such as {10,20}. Copy from
					// position 2 with length minus 2 strips the braces before splitting on commas.
					// When the column is null, proargtypes is used instead as a space-separated
					// list such as 10 20.
					if (!Q.GetNull(4, LRec)) {
						Q.GetFieldAsVariant(4, LRec, ref V);
						S = Convert.ToString(V);
						S = DelphiSystem.Copy(S, 2, ((S != null) ? S.Length : 0) - 2);
						Items = SplitString(S, ',');
					}
					else {
						Q.GetFieldAsVariant(3, LRec, ref V);
						S = Convert.ToString(V);
						Items = SplitString(S, ' ');
					}
					// Each item goes through StrToInt, so every entry must be numeric.
					ParamsInfo.TypeOIDs = new int[Items.Length];
					for (I = 0; I <= Items.Length - 1; I++)
						ParamsInfo.TypeOIDs[I] = SysUtils.StrToInt(Items[I]);
					// Modes and names get the same brace stripping. Each stays unset when its
					// column is null, and InitProcParams then falls back to input direction and
					// numbered names.
					if (!Q.GetNull(5, LRec)) {
						Q.GetFieldAsVariant(5, LRec, ref V);
						S = Convert.ToString(V);
						S = DelphiSystem.Copy(S, 2, ((S != null) ? S.Length : 0) - 2);
						ParamsInfo.Modes = SplitString(S, ',');
					}
					if (!Q.GetNull(6, LRec)) {
						Q.GetFieldAsVariant(6, LRec, ref V);
						S = Convert.ToString(V);
						S = DelphiSystem.Copy(S, 2, ((S != null) ? S.Length : 0) - 2);
						ParamsInfo.Names = SplitString(S, ',');
					}
				}
				finally {
					Q.FreeRecBuf(LRec);
				}
			}
			finally {
				Q.Free();
			}
		}

		/// <summary>
		/// True while FCursorRef is the command's own cursor; false after SetCursor installs an
		/// external one.
		/// </summary>
		internal bool NativeCursor() {
			bool result;
			result = Object.Equals(FCursor, FCursorRef);
			return result;
		}

		/// <summary>
		/// True when the executed statement's row is meant for output parameters rather than a
		/// record set. That needs a prepared own cursor and a statement that returns rows. It also
		/// needs one of: output parameters, a void function, no record set, or a record set with
		/// FDescribeExecute. An unprepared command returns false.
		/// </summary>
		internal bool OutParamsReturn() {
			bool result;
			CheckConnection();
			result = Convert.ToBoolean(false);
			if (GetPrepared())
				if (NativeCursor() && FUsedConnection.FProtocol.RowsReturn(FCursorRef.FStmtHandle) && ((FOutParamsCount > 0) || FUsedConnection.FProtocol.IsVoidFunc(FCursorRef.FStmtHandle) || (FRecordSet == null) || FRecordSet.FDescribeExecute))
					result = Convert.ToBoolean((sbyte)1);
				else
					result = Convert.ToBoolean((sbyte)0);
			return result;
		}

		/// <summary>
		/// Rows go to the record set when the statement returns rows and either FDescribeExecute is
		/// set or OutParamsReturn does not claim them.
		/// </summary>
		internal bool RowsReturn() {
			bool result;
			CheckConnection();
			result = Convert.ToBoolean(false);
			if (GetPrepared())
				if (FUsedConnection.FProtocol.RowsReturn(FCursorRef.FStmtHandle) && (((FRecordSet != null) && FRecordSet.FDescribeExecute) || !OutParamsReturn()))
					result = Convert.ToBoolean((sbyte)1);
				else
					result = Convert.ToBoolean((sbyte)0);
			return result;
		}

		/// <summary>
		/// External cursors always report stCursor, whatever ParseSQL found.
		/// </summary>
		internal TParsedStmtType GetParsedStmtType() {
			TParsedStmtType result;
			if (!NativeCursor())
				result = TParsedStmtType.stCursor;
			else
				result = FParsedStmtType;
			return result;
		}

		/// <summary>
		/// Builds the byte string sent to the server. Values are inlined only on the simple
		/// protocol, on the own cursor, with at least one placeholder. In that case text between
		/// markers is copied, each $n becomes the parameter's text literal or null, and the tail is
		/// appended. Otherwise the final SQL is only encoded, as UTF-8 when the connection uses
		/// Unicode.
		/// </summary>
		protected internal Elrevia.Delphi.AnsiString GetFinalSQLWithParamValues() {
			Elrevia.Delphi.AnsiString result = default(Elrevia.Delphi.AnsiString );
			string S;
			TPgSQLParamDesc PDesc;
			int I;
			int LeftOffset;
			StringBuilder Res;
			S = GetFinalSQL();
			if (UseSimpleProtocol() && NativeCursor() && (FPlaceHoldersCount > 0)) {
				// Capacity of four times the SQL length leaves room for the inlined values.
				Res = new StringBuilder(((S != null) ? S.Length : 0) << 2);
				try {
					// Offsets are 1-based to match Copy and the stored placeholder positions.
					LeftOffset = 0 + 1;
					string LeftPart;
					Elrevia.Delphi.AnsiString LeftPartBuf = default(Elrevia.Delphi.AnsiString );
					int EndPos;
					for (I = 0; I <= FPlaceHoldersCount - 1; I++) {
						EndPos = FPlaceHolders[I].Position;
						PDesc = FPlaceHolders[I].ParamRef;
						// A placeholder without a descriptor came from a name not found in Params.
						// Its value is then taken by position, which the assertion ties to one
						// placeholder per input parameter.
						if (PDesc == null) {
							if (FPlaceHoldersCount != FInParamsCount)
								DelphiSystem.Assert("Assertion failure", AssertFileName, 6002);
							PDesc = Params[I] as TPgSQLParamDesc;
						}
						// Example: in 'SELECT * FROM t WHERE a = $1' the marker has Position 27
						// and EndPosition 29. Copy(S, 1, 26) takes the text before $1, the value
						// is appended, and LeftOffset moves to 29, past the marker.
						LeftPart = DelphiSystem.Copy(S, LeftOffset, EndPos - LeftOffset);
						// Each literal segment is encoded with the connection's character set,
						// UTF-8 when Unicode is on, before it is added.
						if (FUsedConnection.FUseUnicode)
							LeftPartBuf = CRFunctions.Utf8Encode(LeftPart);
						else
							LeftPartBuf.Data = DelphiSystem.AnsiEncode(LeftPart);
						Res.Append(DelphiSystem.AnsiDecode(LeftPartBuf.Data));
						// Null parameters and ref cursor parameters are sent as the keyword null.
						if (PDesc.GetNull() || (PDesc.GetDataType() == enRefCursor))
							Res.Append("null");
						else
							Res.Append(DelphiSystem.AnsiDecode(TPgTextConverter.ValueToText(TPgTextConverter.ConverterKind.Instance, PDesc.Value, PDesc.GetDataType(), FUsedConnection.FUseUnicode, true, false).Data));
						LeftOffset = FPlaceHolders[I].EndPosition;
					}
					// Copies the rest of the SQL after the last marker.
					LeftPart = DelphiSystem.Copy(S, LeftOffset, int.MaxValue);
					if (FUsedConnection.FUseUnicode)
						LeftPartBuf = CRFunctions.Utf8Encode(LeftPart);
					else
						LeftPartBuf.Data = DelphiSystem.AnsiEncode(LeftPart);
					Res.Append(DelphiSystem.AnsiDecode(LeftPartBuf.Data));
					result.Data = DelphiSystem.AnsiEncode(Res.ToString());
				}
				finally {
					Elrevia.Delphi.TObjectHelper.Free(Res);
				}
			}
			else
				if (FUsedConnection.FUseUnicode)
					result = CRFunctions.Utf8Encode(S);
				else
					result.Data = DelphiSystem.AnsiEncode(S);

			return result;
		}

		/// <summary>
		/// Callback the protocol invokes for each input value during bind; ParamNo indexes
		/// FInParamRefs. The binary encoding follows the type OID and modifier the server
		/// described, not the parameter's own data type. A null parameter writes a null value.
		/// </summary>
		protected internal void CallbackBindParamValue(TPgSQLNet Dest, int ParamNo, [In] TPgSQLItemDesc ItemDesc) {
			TPgSQLParamDesc PDesc;
			PDesc = FInParamRefs[ParamNo];
			if (PDesc == null)
				DelphiSystem.Assert("Assertion failure", AssertFileName, 6049);
			ushort DataType = default(ushort );
			ushort SubDataType = default(ushort );
			int Scale = default(int );
			int Precision = default(int );
			int Size = default(int );
			bool IsBlob = default(bool );
			TObjectType OType = default(TObjectType );
			if (PDesc.GetNull())
				TPgBinaryConverter.WriteValue(TPgBinaryConverter.ConverterContext.Instance, Elrevia.Vcl.Units.Variants.Null(), Dest, 0, 0, null, FUsedConnection);
			else {
				FUsedConnection.FTypes.DetectDataType(ItemDesc.TypeOid, ItemDesc.TypeModifier, ref DataType, ref SubDataType, ref Scale, ref Precision, ref Size, ref IsBlob, ref OType, true, true, true, false, false, false, true, false);
				TPgBinaryConverter.WriteValue(TPgBinaryConverter.ConverterContext.Instance, PDesc.Value, Dest, DataType, SubDataType, OType, FUsedConnection);
			}
		}

		protected internal void PerformPrepare([In] Elrevia.Delphi.AnsiString SQL, TParsedStmtType ParsedSQLType, [In] int[] ParamTypes) {
			FUsedConnection.FProtocol.PrepareStmt(FCursorRef.FStmtHandle, SQL, ParsedSQLType, ParamTypes);
		}

		protected internal void PerformUnprepare() {
			FUsedConnection.FProtocol.UnPrepareStmt(FCursorRef.FStmtHandle);
		}

		protected internal void PerformBindExecute() {
			// Passes CallbackBindParamValue so the protocol pulls each input value while binding
			// and executing.
			FUsedConnection.FProtocol.BindExecutePreparedStmt(FCursorRef.FStmtHandle, new TBindParamProc(CallbackBindParamValue));
		}

		/// <summary>
		/// Closes the server portal only after execution (any state above csPrepared) and drops
		/// back to csPrepared so the statement can run again.
		/// </summary>
		protected internal void PerformClosePortal() {
			if (GetCursorState() > TCursorState.csPrepared) {
				FUsedConnection.FProtocol.CloseStmt(FCursorRef.FStmtHandle);
				SetCursorState(TCursorState.csPrepared);
			}
		}

		/// <summary>
		/// Runs the statement once. An unprepared command is prepared just for this call and
		/// unprepared at the end. A prepared one is prepared again when its handle's server
		/// preparation no longer matches UseSimpleProtocol, for example a statement prepared for
		/// the extended protocol after the simple protocol became required.
		/// </summary>
		protected internal void InternalExecute() {
			TPgSQLParamDesc PDesc;
			int I;
			TPgSQLLargeObject Obj;
			bool PrepareOnTheFly;
			TCursorState LOldCursorState;
			PrepareOnTheFly = !GetPrepared();
			if (PrepareOnTheFly)
				Prepare();
			else {
				if (!FCursorRef.FStmtHandle.Prepared && !UseSimpleProtocol()) {
					Unprepare();
					Prepare();
				}
				if (FCursorRef.FStmtHandle.Prepared && UseSimpleProtocol()) {
					Unprepare();
					Prepare();
				}
			}
			LOldCursorState = GetCursorState();
			try {
				// Cached large object parameters are written first so their OIDs exist before the
				// values are sent.
				for (I = 0; I <= FParams.Count - 1; I++) {
					PDesc = FParams[I] as TPgSQLParamDesc;
					if (PDesc.GetDataType() == enLargeObject) {
						Obj = (TPgSQLLargeObject)PDesc.GetObject();
						if (Obj.Cached) {
							Obj.Connection = FUsedConnection;
							Obj.WriteBlob();
						}
					}
				}
				FUsedConnection.FProtocol.SetTimeout(FCommandTimeout);
				if (UseSimpleProtocol())
					FUsedConnection.FProtocol.ExecuteStmt(FCursorRef.FStmtHandle, GetFinalSQLWithParamValues(), GetParsedStmtType());
				else
					PerformBindExecute();
				// The state becomes executed before output parameters are read. A standalone
				// command then has its portal closed, while a record set keeps it open to fetch
				// rows.
				SetCursorState(TCursorState.csExecuted);
				if (OutParamsReturn())
					ReadOutParams();
				if (FRecordSet == null)
					PerformClosePortal();
				// Last insert OID and row count come from the statement handle and are exposed
				// through GetProp.
				FLastInsertOID = FUsedConnection.FProtocol.LastInsertOID(FCursorRef.FStmtHandle);
				FRowsAffected = FUsedConnection.FProtocol.RowsAffected(FCursorRef.FStmtHandle);
			}
			catch (Exception E) {
				SetCursorState(LOldCursorState);
				FRowsAffected = 0;
				if (E is EPgError)
					FUsedConnection.ProcessInternalException(E as EPgError, Component);
				else
					throw;
			}
			if (PrepareOnTheFly)
				Unprepare();
		}

		/// <summary>
		/// Asks the protocol for the result column descriptions and stamps each with its field
		/// format code, so FFieldsAsText applies.
		/// </summary>
		protected internal void DescribeFields() {
			int I;
			TPgSQLItemDesc[] Items = null;
			FUsedConnection.FProtocol.DescribeFields(FCursorRef.FStmtHandle, ref Items);
			for (I = 0; I <= ((Items != null) ? Items.Length : 0) - 1; I++)
				Items[I].FormatCode = (short)GetFormatCode(Items[I].TypeOid, true);
		}

		/// <summary>
		/// For the own cursor, checks that the server expects exactly as many parameters as
		/// SplitParams counted as input, raising the invalid-params error otherwise. It then sets
		/// each parameter's format code. External cursors are skipped.
		/// </summary>
		protected internal void DescribeParams() {
			int I;
			TPgSQLItemDesc[] Items = null;
			if (NativeCursor()) {
				FUsedConnection.FProtocol.DescribeParams(FCursorRef.FStmtHandle, ref Items);
				if (((Items != null) ? Items.Length : 0) != FInParamsCount)
					throw new Exception(DelphiSystem.GetResourceString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SInvalidParams"));
				for (I = 0; I <= ((Items != null) ? Items.Length : 0) - 1; I++)
					Items[I].FormatCode = (short)GetFormatCode(Items[I].TypeOid, false);
			}
		}

		/// <summary>
		/// Reads the single result row of the executed own cursor into output, in-out and result
		/// parameters. A temporary record set is attached to FCursor with fetch-all and OIDs as
		/// integers. An empty result leaves the parameters untouched. Parameters are matched to
		/// top-level columns in order, and parameters beyond the column count keep their values.
		/// </summary>
		protected internal void ReadOutParams() {
			IntPtr LRec = IntPtr.Zero;
			TFieldDesc FieldDesc;
			int LFieldNo;
			int I;
			TPgSQLParamDesc PDesc;
			TSharedObject ObjField;
			TBlob Obj;
			object V = null;
			TPgSQLRecordSet LRecordSet;
			LRecordSet = new TPgSQLRecordSet();
			try {
				LRecordSet.SetProp(enLongStrings, (sbyte)1);
				LRecordSet.SetProp(enTrimFixedChar, false);
				LRecordSet.SetProp(enOIDAsInt, true);
				LRecordSet.SetProp(enFetchAll, true);
				LRecordSet.SetConnection(FUsedConnection);
				LRecordSet.GetCommand().SetCursor(FCursor);
				LRecordSet.Open();
				LRecordSet.AllocRecBuf(ref LRec);
				try {
					LRecordSet.GetNextRecord(LRec);
					if (LRecordSet.Eof)
						return;
					LFieldNo = 0;
					for (I = 0; I <= FParams.Count - 1; I++) {
						PDesc = FParams[I] as TPgSQLParamDesc;
						TParamDirection ParamType = PDesc.GetParamType();
						if ((ParamType == TParamDirection.pdResult) || (ParamType == TParamDirection.pdOutput) || (ParamType == TParamDirection.pdInputOutput)) {
							if (LFieldNo >= LRecordSet.FieldCount)
								break;
							// Takes the next column and skips child columns (those with a
							// ParentField), so each parameter maps to a top-level column.
							do {
								FieldDesc = LRecordSet.Fields[LFieldNo];
								LFieldNo++;
							}
							while (!(FieldDesc.ParentField == null));
							// A column type that does not correspond to the parameter's declared
							// type raises an error naming the parameter.
							if (!PgClassesUni.CheckTypeCorrespondence(PDesc.GetDataType(), FieldDesc.DataType))
								throw ExceptionHelper.CreateFmt(DelphiSystem.GetClassReference(typeof(Exception).TypeHandle), DelphiSystem.GetResourceString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SInvalidOutParamDataType"), new object[] { PDesc.GetName() });
							if (LRecordSet.GetNull(FieldDesc.ActualFieldNo, LRec))
								PDesc.SetNull(true);
							else {
								PDesc.SetNull(false);
								// Object-backed columns other than arrays and nested tables are
								// copied into the parameter's own object. A text or blob column
								// bound to a string or wide string parameter is stored as a plain
								// value instead.
								if ((DelphiSystem.ClassOf(LRecordSet) as TPgSQLRecordSet.RecordSetFactory).IsComplexFieldType(FieldDesc.DataType) && (FieldDesc.DataType != enArray) && (FieldDesc.DataType != enNestedTable)) {
									ObjField = LRecordSet.InternalGetObject(FieldDesc.ActualFieldNo, LRec);
									ushort FieldType = FieldDesc.DataType;
									if ((FieldType == enBlob) || (FieldType == enText) || (FieldType == enNText)) {
										if (PDesc.GetDataType() == enString)
											PDesc.Value = VariantHelper.op_Implicit(((TBlob)ObjField).AsAnsiString);
										else if (PDesc.GetDataType() == enWideString)
											PDesc.Value = VariantHelper.op_Implicit(((TBlob)ObjField).AsWideString);
										else {
											Obj = (TBlob)PDesc.GetObject();
											Obj.Assign(ObjField as TBlob);
										}
									}
									else if ((FieldType >= enTimeStampFirst) && (FieldType <= enTimeStampLast))
										(PDesc.GetObject() as TCustomPgTimeStamp).Assign(ObjField as TCustomPgTimeStamp);
									else if (FieldType == enInterval)
										(PDesc.GetObject() as TPgInterval).Assign(ObjField as TPgInterval);
									else if ((FieldType >= enGeometricFirst) && (FieldType <= enGeometricLast))
										(PDesc.GetObject() as TPgGeometric).Assign(ObjField as TPgGeometric);
									else if (FieldType == enRow) {
										(PDesc.GetObject() as TPgRow).RowType = (ObjField as TPgRow).RowType;
										(PDesc.GetObject() as TPgRow).Assign(ObjField as TPgRow);
									}
								}
								else {
									// Scalar, array and nested-table columns are read as variants.
									// A large object parameter takes the value as its OID, and a
									// ref cursor parameter takes it as a cursor name on this
									// connection.
									LRecordSet.GetFieldAsVariant(FieldDesc.ActualFieldNo, LRec, ref V);
									switch (PDesc.GetDataType()) {
										case enLargeObject:
											(PDesc.GetObject() as TPgSQLLargeObject).OID = Convert.ToInt32(V);
											break;
										case enRefCursor:
											(PDesc.GetObject() as TPgRefCursor).Assign(FUsedConnection, Convert.ToString(V));
											break;
										default: PDesc.Value = V; break;
									}
								}
							}
						}
					}
				}
				finally {
					// Runs on the early return for an empty result too, so the buffer is freed and
					// the record set closed.
					Marshal.FreeHGlobal(LRec);
					LRecordSet.Close();
				}
			}
			finally {
				LRecordSet.Free();
			}
		}

		/// <summary>
		/// Passes through to the base class value; MakeSPParam feeds it to DetectDataType.
		/// </summary>
		protected internal bool EnableBCD {
			get {
				bool result;
				result = base.EnableBCD;
				return result;
			}
			set {
				base.EnableBCD = value;
			}
		}

		protected internal bool EnableFMTBCD {
			get {
				bool result;
				result = base.EnableFMTBCD;
				return result;
			}
			set {
				base.EnableFMTBCD = value;
			}
		}

		/// <summary>
		/// Counts input and output parameters; in-out ones count in both, and pdUnknown counts as
		/// input. Example: result, a input, b in-out and c output give 2 inputs (a, b) and 3
		/// outputs (result, b, c). FInParamRefs is built only for the extended protocol and would
		/// then hold a and b in order.
		/// </summary>
		protected internal void SplitParams() {
			int Ind;
			int I;
			FInParamsCount = 0;
			FOutParamsCount = 0;
			for (I = 0; I <= FParams.Count - 1; I++) {
				switch (FParams[I].GetParamType()) {
					case TParamDirection.pdUnknown:
					case TParamDirection.pdInput:
					case TParamDirection.pdInputOutput:
						FInParamsCount++;
						break;
				}
				switch (FParams[I].GetParamType()) {
					case TParamDirection.pdOutput:
					case TParamDirection.pdInputOutput:
					case TParamDirection.pdResult:
						FOutParamsCount++;
						break;
				}
			}
			if (!UseSimpleProtocol()) {
				Array.Resize(ref FInParamRefs, FInParamsCount);
				Ind = 0;
				for (I = 0; I <= FParams.Count - 1; I++) {
					switch (FParams[I].GetParamType()) {
						case TParamDirection.pdUnknown:
						case TParamDirection.pdInput:
						case TParamDirection.pdInputOutput:
							FInParamRefs[Ind] = FParams[I] as TPgSQLParamDesc;
							Ind++;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Called by Unprepare, so counts and references are rebuilt by the next Prepare.
		/// </summary>
		protected internal void ResetParams() {
			FInParamsCount = 0;
			FOutParamsCount = 0;
			FInParamRefs = new TPgSQLParamDesc[0];
		}

		/// <summary>
		/// FCursorRef starts at the own cursor, so NativeCursor is true until SetCursor changes it.
		/// </summary>
		public TPgSQLCommand() {
			FCursor = new TPgCursor();
			FCursorRef = FCursor;
		}

		public override void Dispose() {
			// Disposed_ keeps the own cursor from being freed twice.
			if (!Disposed_) {
				FCursor.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Makes every parameter created by AddParam a TPgSQLParamDesc.
		/// </summary>
		public override TParamDesc.ParamDescFactory GetParamDescType() {
			TParamDesc.ParamDescFactory result;
			result = TPgSQLParamDesc.PgSQLParamDescFactory.Instance;
			return result;
		}

		/// <summary>
		/// Keeps the array and resets only the count.
		/// </summary>
		public void ClearPlaceHolders() {
			FPlaceHoldersCount = 0;
		}

		/// <summary>
		/// Stores one $n marker; when the array is full, it grows by 25 slots.
		/// </summary>
		public void AddPlaceHolder(int Position, int EndPosition, TPgSQLParamDesc ParamRef) {
			if (FPlaceHoldersCount >= ((FPlaceHolders != null) ? FPlaceHolders.Length : 0))
				Array.Resize(ref FPlaceHolders, ((FPlaceHolders != null) ? FPlaceHolders.Length : 0) + 25);
			FPlaceHolders[FPlaceHoldersCount].Position = Position;
			FPlaceHolders[FPlaceHoldersCount].EndPosition = EndPosition;
			FPlaceHolders[FPlaceHoldersCount].ParamRef = ParamRef;
			FPlaceHoldersCount++;
		}

		public override TParamDesc AddParam() {
			TParamDesc result;
			result = GetParamDescType().CreateInstance() as TParamDesc;
			FParams.Add(result);
			return result;
		}

		public TPgSQLParamDesc GetParam(int Index) {
			TPgSQLParamDesc result;
			result = Params[Index] as TPgSQLParamDesc;
			return result;
		}

		/// <summary>
		/// Rewrites :name parameters into $n markers and records each one with AddPlaceHolder.
		/// Comments are dropped, and a colon not followed by an identifier, number or keyword is
		/// copied back unchanged. With FScanParams, the parameter list is cleared and rebuilt from
		/// the names found, and a repeated name reuses its index. Example: 'WHERE a = :x OR b = :x'
		/// becomes 'WHERE a = $1 OR b = $1'.
		/// </summary>
		public override string ParseSQL([In] string SQL, TParamDescs Params, bool ReplaceAll = true, [In] string RenamePrefix = "") {
			string result;
			PgParamDescsHolder ParamsHolder = new PgParamDescsHolder();
			ParamsHolder.Params = Params;
			if (ParamsHolder.Params == null)
				DelphiSystem.Assert("Assertion failure", AssertFileName, 5321);
			ClearPlaceHolders();
			FParsedStmtType = TParsedStmtType.stUnknown;
			if (FScanParams)
				ParamsHolder.Params.Clear();
			int V;
			bool ParamFound;
			TPgParser Parser;
			string S;
			StringBuilder Result = new StringBuilder(((SQL != null) ? SQL.Length : 0) + ((SQL != null) ? SQL.Length : 0) / 2);
			try {
				Parser = new TPgParser(SQL);
				try {
					Parser.OmitBlank = false;
					Parser.OmitComment = true;
					Parser.QuotedString = true;
					Parser.DecSeparator = '.';
					Parser.ToBegin();
					int LOldPosition;
					string Token;
					int p;
					string PName;
					int PInd;
					int CurInd;
					TPgSQLParamDesc Param;
					char LeftQuote = '"';
					char RightQuote = '"';
					CurInd = 0;
					bool First = true;
					do {
						ParamFound = false;
						do {
							V = Parser.GetNext(out S);
							// Only the first token other than whitespace and comments decides
							// whether the statement is a SELECT.
							if (First) {
								if (V == lxSELECT)
									FParsedStmtType = TParsedStmtType.stSelect;
								if ((V != lcBlank) && (V != lcComment))
									First = false;
							}
							// When a name follows the colon, it stays in S and the inner loop
							// stops so a marker is emitted.
							if (V == lcColon) {
								Token = S;
								V = Parser.GetNext(out S);
								if ((V == lcIdent) || (V == lcNumber) || (V >= lxFirstKeyword))
									ParamFound = true;
								else
									S = Token + S;
							}
							if (!ParamFound)
								Result.Append(S);
						}
						while (!((V == lcEnd) || ParamFound));
						if (ParamFound) {
							PName = S;
							p = ((PName != null) ? PName.Length : 0);
							// Double-quoted names lose their quotes, so :"My Param" looks up My
							// Param.
							if ((PName[0] == LeftQuote) && (PName[p - 1] == RightQuote))
								PName = DelphiSystem.Copy(PName, 2, p - 2);
							PInd = FindParamIndex(ref ParamsHolder, PName);
							Param = null;
							if (PInd > -1)
								Param = GetParam(PInd);
							// New parameters are added only while scanning.
							if (FScanParams && (PInd == -1)) {
								Param = new TPgSQLParamDesc();
								Param.SetName(PName);
								PInd = ParamsHolder.Params.Add(Param);
							}
							// With ReplaceAll, unknown names also become markers, numbered by
							// CurInd (the count of markers already written) and registered without
							// a descriptor. Otherwise an unknown name stays as :name.
							if (ReplaceAll || (PInd >= 0)) {
								// Marker offsets are 1-based: with 10 characters already written,
								// $1 gets Position 11 and EndPosition 13.
								LOldPosition = Result.Length + 1;
								if (PInd == -1)
									PInd = CurInd;
								Result.Append("$" + SysUtils.IntToStr(PInd + 1));
								AddPlaceHolder(LOldPosition, Result.Length + 1, Param);
								CurInd++;
							}
							else
								Result.Append(":" + S);
						}
					}
					while (!(V == lcEnd));
				}
				finally {
					Parser.Free();
				}
				result = Result.ToString();
			}
			finally {
				Elrevia.Delphi.TObjectHelper.Free(Result);
			}
			return result;
		}

		/// <summary>
		/// Rebuilds Params from the catalog for function Name, which may be schema-qualified;
		/// without a schema, the connection's cached schema is used. A function that does not
		/// return a set, and whose return type OID differs from VoidTypeOID, gets a result
		/// parameter first. That happens only if every mode is i.
		/// </summary>
		public void InitProcParams([In] string Name, int Overload) {
			TExtTableInfo TableInfo = default(TExtTableInfo );
			string Schema;
			string Table;
			TProcParamsInfo ParamsInfo = default(TProcParamsInfo );
			int I;
			string Direction;
			string Ident;
			int p;
			char Dir;
			bool HasOutParams;
			PgClassesUni.PgSQLInfo.SplitObjectName(Name, ref TableInfo);
			if (!string.IsNullOrEmpty(TableInfo.Schema))
				Schema = PgClassesUni.PgSQLInfo.NormalizeName(TableInfo.Schema, false, true);
			else
				Schema = FUsedConnection.GetCachedSchema();
			Table = PgClassesUni.PgSQLInfo.NormalizeName(TableInfo.Table, false, true);
			GetProcParamsInfo(Schema, Table, Overload, ref ParamsInfo);
			FParams.Clear();
			if (!ParamsInfo.IsReturnSet && (ParamsInfo.RetTypeOID != VoidTypeOID)) {
				HasOutParams = false;
				for (I = 0; I <= ((ParamsInfo.Modes != null) ? ParamsInfo.Modes.Length : 0) - 1; I++) {
					if (ParamsInfo.Modes[I] != "i") {
						HasOutParams = true;
						break;
					}
				}
				if (!HasOutParams)
					MakeSPParam("result", ParamsInfo.RetTypeOID, 'r');
			}
			for (I = 0; I <= ((ParamsInfo.TypeOIDs != null) ? ParamsInfo.TypeOIDs.Length : 0) - 1; I++) {
				// Names are unquoted and spaces become underscores. A missing or empty name
				// becomes the 1-based position, so an unnamed third argument is named 3.
				if (I < ((ParamsInfo.Names != null) ? ParamsInfo.Names.Length : 0)) {
					Ident = ParamsInfo.Names[I];
					Ident = PgClassesUni.PgSQLInfo.UnQuote(Ident);
					if (!string.IsNullOrEmpty(Ident))
						Ident = SysUtils.StringReplace(Ident, " ", "_", TReplaceFlags.rfReplaceAll);
					else
						Ident = SysUtils.IntToStr(I + 1);
				}
				else
					Ident = SysUtils.IntToStr(I + 1);
				// Duplicates get a numeric suffix: a second x becomes x_1, a third x_2.
				if (FParams.FindParam(Ident) != null) {
					p = 1;
					while (FParams.FindParam(Ident + "_" + SysUtils.IntToStr(p)) != null)
						p++;
					Ident = Ident + "_" + SysUtils.IntToStr(p);
				}
				// A missing mode list, entry or empty mode means input.
				if (I < ((ParamsInfo.Modes != null) ? ParamsInfo.Modes.Length : 0)) {
					Direction = ParamsInfo.Modes[I];
					if (!string.IsNullOrEmpty(Direction))
						Dir = Direction[0];
					else
						Dir = 'i';
				}
				else
					Dir = 'i';
				// For set-returning functions, in-out becomes input and only input arguments are
				// added.
				if (ParamsInfo.IsReturnSet && (Dir == 'b'))
					Dir = 'i';
				if (!ParamsInfo.IsReturnSet || (Dir == 'i'))
					MakeSPParam(Ident, ParamsInfo.TypeOIDs[I], Dir);
			}
		}

		/// <summary>
		/// Builds the SQL that calls a function. A name like f:2 selects the second overload. A
		/// suffix that is not a number is ignored and the whole name is used, and 0 becomes 1. With
		/// NeedDescribe, the parameters are first loaded from the catalog.
		/// </summary>
		public override string CreateProcCall([In] string Name, bool NeedDescribe, bool IsQuery) {
			int i;
			int j;
			int p;
			string result;
			string SQL;
			string UserSQL;
			int Ind;
			bool ParamFound;
			string ProcName;
			int O;
			O = 1;
			ProcName = Name;
			p = DelphiSystem.Pos(":", Name);
			if (p > 0)
				try {
					O = SysUtils.StrToInt(SysUtils.Trim(DelphiSystem.Copy(Name, p + 1, (Name != null) ? Name.Length : 0)));
					ProcName = DelphiSystem.Copy(Name, 1, p - 1);
				}
				catch (Exception) {
				}
			if (O == 0)
				O = 1;
			if (NeedDescribe)
				InitProcParams(ProcName, O);
			// Counts parameters with a direction past pdInput, stopping at 2. Exactly one gives
			// SELECT f(...); none or several give SELECT * FROM f(...).
			Ind = 0;
			for (i = 0; i <= FParams.Count - 1; i++)
				if (FParams[i].GetParamType() > TParamDirection.pdInput) {
					Ind++;
					if (Ind > 1)
						break;
				}
			if (Ind == 1)
				UserSQL = "SELECT ";
			else
				UserSQL = "SELECT * FROM ";
			UserSQL = UserSQL + ProcName + "(";
			SQL = UserSQL;
			ParamFound = false;
			Ind = 1;
			ClearPlaceHolders();
			// Each input and in-out parameter becomes an argument in both texts: FUserSQL shows
			// :name, and FSQL uses $n with a placeholder. Example: one result parameter and inputs
			// a and b give FUserSQL 'SELECT f(:a, :b)' and FSQL 'SELECT f($1, $2)'. There $1 has
			// Position 10 and EndPosition 12.
			for (i = 0; i <= FParams.Count - 1; i++) {
				switch (FParams[i].GetParamType()) {
					case TParamDirection.pdInput:
					case TParamDirection.pdInputOutput:
						if (ParamFound) {
							UserSQL = UserSQL + ", ";
							SQL = SQL + ", ";
						}
						UserSQL = UserSQL + ":" + FParams[i].GetName();
						j = SQL.Length + 1;
						SQL = SQL + "$" + SysUtils.IntToStr(Ind);
						AddPlaceHolder(j, SQL.Length + 1, FParams[i] as TPgSQLParamDesc);
						Ind++;
						ParamFound = true;
						break;
				}
			}
			UserSQL = UserSQL + ")";
			SQL = SQL + ")";
			FSQL = SQL;
			FUserSQL = UserSQL;
			// Marked as SELECT, so GetUsedConnection may choose the fetch connection.
			FParsedStmtType = TParsedStmtType.stSelect;
			result = UserSQL;
			return result;
		}

		/// <summary>
		/// Any state from csPrepared upward counts as prepared, including executed.
		/// </summary>
		public override bool GetPrepared() {
			bool result;
			result = GetCursorState() >= TCursorState.csPrepared;
			return result;
		}

		/// <summary>
		/// Runs only when the state is at most csPrepared and the cursor is inactive, has no
		/// handle, or has a handle not prepared on the server. It resolves FUsedConnection, rejects
		/// empty SQL and ref cursors outside a transaction, splits parameters and creates the
		/// statement. Under the simple protocol nothing is sent and only the state changes;
		/// otherwise the SQL is prepared and parameters and fields are described. Any failure
		/// unprepares on the server when possible, frees the statement and rethrows.
		/// </summary>
		public override void Prepare() {
			Elrevia.Delphi.AnsiString SQLBuf = default(Elrevia.Delphi.AnsiString );
			int[] ParamTypes = null;
			int I;
			if (GetCursorState() <= TCursorState.csPrepared) {
				if (!(GetCursorState() > TCursorState.csInactive) || (FCursorRef.FStmtHandle == null) || !FCursorRef.FStmtHandle.Prepared) {
					FUsedConnection = GetUsedConnection();
					CheckConnection();
					if (NativeCursor() && string.IsNullOrEmpty(SysUtils.Trim(FSQL)))
						throw new Exception(DelphiSystem.GetResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SEmptySQLStatement"));
					if (!NativeCursor() && !FUsedConnection.GetInTransaction())
						throw new Exception(DelphiSystem.GetResourceString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SRefCursorNeedTransaction"));
					SplitParams();
					FCursorRef.CreateStatement();
					try {
						if (!((UseSimpleProtocol()))) {
							if (FUsedConnection.FUseUnicode)
								SQLBuf = CRFunctions.Utf8Encode(GetFinalSQL());
							else
								SQLBuf.Data = DelphiSystem.AnsiEncode(GetFinalSQL());
							// Types are sent only with FUseParamTypes on the own cursor, one OID
							// per input parameter in FInParamRefs order. Otherwise null lets the
							// server infer them.
							if (FUseParamTypes && NativeCursor()) {
								Array.Resize(ref ParamTypes, FInParamsCount);
								for (I = 0; I <= FInParamsCount - 1; I++)
									ParamTypes[I] = FUsedConnection.FTypes.DataTypeToOID(FInParamRefs[I].GetDataType(), FInParamRefs[I].GetSubDataType());
							}
							else
								ParamTypes = null;
							try {
								PerformPrepare(SQLBuf, GetParsedStmtType(), ParamTypes);
							}
							catch (EPgError E1) {
								// A failure on the fetch connection switches back to the main
								// connection and releases the fetch one before the error is
								// handled.
								if (Object.Equals(FUsedConnection, FConnection.FFetchConnection)) {
									FUsedConnection = FConnection;
									FConnection.ReleaseFetchConnection();
								}
								FUsedConnection.ProcessInternalException(E1, Component);
							}
							DescribeParams();
							DescribeFields();
						}
						SetCursorState(TCursorState.csPrepared);
					}
					catch (Exception) {
						if ((FUsedConnection.FProtocol != null) && !UseSimpleProtocol())
							PerformUnprepare();
						FCursorRef.FreeStatement();
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Acts on the own cursor, or on an external one that this command prepared, and resets the
		/// parameter counts. A prepared statement has its portal closed and is unprepared on the
		/// server except over protocol 2.0. Its handle is then freed and a borrowed fetch
		/// connection is returned. The state ends as csInactive in every case.
		/// </summary>
		public override void Unprepare() {
			if (NativeCursor() || FNativePreparation)
				try {
					ResetParams();
					if (GetPrepared()) {
						PerformClosePortal();
						if (FUsedConnection.FProtocolVersion != TProtocolVersion.pv20)
							PerformUnprepare();
						FCursorRef.FreeStatement();
						if (Object.Equals(FUsedConnection, FConnection.FFetchConnection)) {
							FUsedConnection = FConnection;
							FConnection.ReleaseFetchConnection();
						}
					}
				}
				finally {
					SetCursorState(TCursorState.csInactive);
				}
		}

		/// <summary>
		/// Runs only when the state is not past csPrepared. FAfterExecute is called only for
		/// commands without a record set: with false on failure, before the exception is rethrown,
		/// and with true on success.
		/// </summary>
		public override void Execute(int Iters = 1) {
			if (GetCursorState() <= TCursorState.csPrepared) {
				try {
					InternalExecute();
				}
				catch (Exception) {
					if ((FRecordSet == null) && (FAfterExecute != null))
						FAfterExecute(false);
					throw;
				}
				if ((FRecordSet == null) && (FAfterExecute != null))
					FAfterExecute(true);
			}
		}

		/// <summary>
		/// Switching connection also resets FUsedConnection; Prepare resolves the actual one again.
		/// </summary>
		public override void SetConnection(TCRConnection Value) {
			if (!Object.Equals(Value, FConnection)) {
				base.SetConnection(Value);
				FConnection = Value as TPgSQLConnection;
				FUsedConnection = FConnection;
			}
		}

		/// <summary>
		/// The state lives on the current cursor, so it follows whichever cursor SetCursor
		/// installed.
		/// </summary>
		public override TCursorState GetCursorState() {
			TCursorState result;
			result = FCursorRef.State;
			return result;
		}

		public override void SetCursorState(TCursorState Value) {
			FCursorRef.State = Value;
		}

		public override TCRCursor GetCursor() {
			TCRCursor result;
			result = FCursorRef;
			return result;
		}

		/// <summary>
		/// Releases a previous external cursor and takes a reference on the new one; null returns
		/// to the own cursor. FNativePreparation records whether the new cursor still needs
		/// preparing.
		/// </summary>
		public override void SetCursor(TCRCursor Value) {
			if (!Object.Equals(FCursorRef, Value)) {
				if (!Object.Equals(FCursorRef, FCursor))
					FCursorRef.Release();
				if (Value != null) {
					FCursorRef = Value as TPgCursor;
					FCursorRef.AddRef();
					FNativePreparation = FCursorRef.State < TCursorState.csPrepared;
				}
				else
					FCursorRef = FCursor;
			}
		}

		/// <summary>
		/// Returns the first output or result parameter of ref cursor type and remembers the second
		/// in FNextCursorRef. Returns null when there is none.
		/// </summary>
		public TPgCursor GetFirstCursor() {
			int I;
			TPgCursor result;
			result = null;
			for (I = 0; I <= Params.Count - 1; I++)
				if ((Params[I].GetParamType() >= TParamDirection.pdOutput) && (Params[I].GetDataType() == enRefCursor)) {
					if (result == null) {
						result = (Params[I] as TPgSQLParamDesc).GetAsCursor();
					}
					else {
						FNextCursorRef = (Params[I] as TPgSQLParamDesc).GetAsCursor();
						return result;
					}
				}
			FNextCursorRef = null;
			return result;
		}

		/// <summary>
		/// Returns the cursor saved earlier, then looks past it for the next ref cursor output
		/// parameter that CanFetch and stores that one or null. Example: with cursors c1, c2 and
		/// c3, GetFirstCursor gives c1, then this gives c2, then c3 if c3 can fetch, then null.
		/// </summary>
		public TPgCursor GetNextCursor() {
			int I;
			TPgSQLParamDesc Param;
			TPgCursor result;
			result = FNextCursorRef;
			if (result != null) {
				TPgCursor Next;
				bool Found;
				Found = false;
				for (I = 0; I <= FParams.Count - 1; I++) {
					Param = FParams[I] as TPgSQLParamDesc;
					if ((Params[I].GetParamType() >= TParamDirection.pdOutput) && (Param.GetDataType() == enRefCursor)) {
						Next = Param.GetAsCursor();
						if (!Found) {
							if (Object.Equals(Next, FNextCursorRef))
								Found = true;
						}
						else if (Next.CanFetch()) {
							FNextCursorRef = Next;
							return result;
						}
					}
				}
			}
			FNextCursorRef = null;
			return result;
		}

		/// <summary>
		/// Handles the command-level options and passes any other identifier to the base class,
		/// whose result is returned.
		/// </summary>
		public override bool SetProp(int Prop, [In, Elrevia.Vcl.Variant] object Value) {
			bool result;
			result = true;
			switch (Prop) {
				case enForceSimpleProtocol:
					FForceSimpleProtocol = Convert.ToBoolean(Value);
					break;
				case enOIDAsInt:
					FOIDAsInt = Convert.ToBoolean(Value);
					break;
				case enCommandTimeout:
					FCommandTimeout = Convert.ToInt32(Value);
					break;
				case enUseParamTypes:
					FUseParamTypes = Convert.ToBoolean(Value);
					break;
				default:
					result = base.SetProp(Prop, Value);
					break;
			}
			return result;
		}

		/// <summary>
		/// Exposes the last execution's row count and insert OID, plus the timeout and
		/// parameter-type option.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value) {
			bool result;
			result = true;
			switch (Prop) {
				case enRowsAffected:
					Value = FRowsAffected;
					break;
				case enLastInsertOID:
					Value = FLastInsertOID;
					break;
				case enCommandTimeout:
					Value = FCommandTimeout;
					break;
				case enUseParamTypes:
					Value = FUseParamTypes;
					break;
				default:
					result = base.GetProp(Prop, ref Value);
					break;
			}
			return result;
		}

		/// <summary>
		/// Only forwards the break while a statement is active and a connection is set.
		/// </summary>
		public override void BreakExec() {
			if ((GetCursorState() != TCursorState.csInactive) && (FUsedConnection != null))
				FUsedConnection.BreakExec();
		}

		/// <summary>
		/// Forces PgClassesUni's static constructor to run first, so its static members such as
		/// PgSQLInfo are ready.
		/// </summary>
		static TPgSQLCommand() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
		}

		/// <summary>
		/// Returns the index of the first non-null parameter whose name matches, or -1.
		/// </summary>
		private static int FindParamIndex([In] ref PgParamDescsHolder ParamsHolder, string Name) {
			int result;
			int I;
			result = -1;
			for (I = 0; I <= ParamsHolder.Params.Count - 1; I++) {
				if ((ParamsHolder.Params[I] != null) && CRFunctions._SameText(ParamsHolder.Params[I].GetName(), Name)) {
					result = I;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Splits on a single delimiter and keeps empty items, so 'a,,b' gives a, an empty item and
		/// b. The array is allocated at the string's length and trimmed to the item count. A null
		/// or empty string gives an empty array.
		/// </summary>
		private static string[] SplitString([In] string s, char delim) {
			string[] result;
			int I;
			int Start;
			int Ind;
			int Length = (s != null) ? s.Length : 0;
			result = new string[Length];
			if (Length != 0) {
				Ind = 0;
				Start = 1;
				for (I = 1; I <= Length; I++)
					if (s[I - 1] == delim) {
						result[Ind] = DelphiSystem.Copy(s, Start, I - Start);
						Ind++;
						Start = I + 1;
					}
				result[Ind] = DelphiSystem.Copy(s, Start, int.MaxValue);
				Ind++;
				Array.Resize(ref result, Ind);
			}
			return result;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, turning it's into
		/// it''s; null is returned as null.
		/// </summary>
		private static string EscapeLiteral(string Value) {
			return (Value != null) ? Value.Replace("'", "''") : Value;
		}

	}

}
