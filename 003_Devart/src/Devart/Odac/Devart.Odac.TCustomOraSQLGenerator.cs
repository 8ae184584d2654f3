/*
 * Builds Oracle SQL text for a dataset's insert, update, refresh, lock and table-select statements
 * on top of the generic generator's string builders. When temporary LOB update is off, fields with
 * type codes 102, 103 and 123 are written as EMPTY_BLOB() or EMPTY_CLOB() instead of parameters.
 * The generated INSERT or UPDATE then gets a RETURNING ... INTO clause that binds those columns,
 * and in DML-refresh mode other columns too, back to parameters. For a null key in smPost sequence
 * mode, GenerateInsertSQL does one of two things. It either puts NEXTVAL straight into the VALUES
 * list and returns it, or it wraps the insert in a PL/SQL block that first selects NEXTVAL into
 * the key parameter. FSeqReturning and FSeqFieldDesc hold this choice only while GenerateInsertSQL
 * runs. AddFieldToInsertSQL and FieldIsNull read them during the base call, and the finally block
 * clears them.
 */
namespace Devart.Odac {
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraServicesUni")]
	public class TCustomOraSQLGenerator : Devart.Dac.TDASQLGenerator {
		protected internal TCustomOraDataSetService FDataSetService;
		protected internal bool FSeqReturning;
		protected internal Devart.Dac.TCRFieldDesc FSeqFieldDesc;
		protected internal System.Text.StringBuilder FReturnSB;
		protected internal System.Text.StringBuilder FIntoSB;
		/// <summary>
		/// Returns true for codes 13, 14, 30, 102, 103 and 123 only. For example, 14 gives true and
		/// 15 gives false.
		/// </summary>
		protected internal override bool IsBlobDataType(ushort DataType) {
			int IsBlob;
			if (((DataType < 13) || (DataType > 14)) && ((DataType != 30) && ((DataType < 102) || (DataType > 103)) && (DataType != 
                123))) {
				IsBlob = 0;
			}
			else {
				IsBlob = 1;
			}
			bool Result = IsBlob != 0;
			return Result;
		}
		
		protected internal override bool IsObjectDataType(ushort DataType) {
			int IsObject;
			// Adds code 18 to the object types the base class already recognizes.
			if (!base.IsObjectDataType(DataType) && (DataType != 18)) {
				IsObject = 0;
			}
			else {
				IsObject = 1;
			}
			bool Result = IsObject != 0;
			return Result;
		}
		
		protected internal override bool FieldIsNull(Devart.Dac.TCRFieldDesc FieldDesc, bool OldValue, Devart.Dac.TData Data, 
            nint OldRecBuf, nint NewRecBuf) {
			bool Result = default;
			// The sequence key field is null in the record when GenerateInsertSQL chooses the
			// sequence path. This override keeps it from being treated as null, so the base
			// generator still emits its column.
			if (object.Equals(FieldDesc, FSeqFieldDesc)) {
				Result = false;
			}
			else {
				Result = base.FieldIsNull(FieldDesc, OldValue, Data, OldRecBuf, NewRecBuf);
			}
			return Result;
		}
		
		protected internal override string GenerateIndexName(string Name) {
			// Quotes the name with a leading underscore. For example, ID becomes "_ID" including
			// the double quotes.
			string Result = "\"_" + Name + "\"";
			return Result;
		}
		
		protected internal override int MaxIdentLength() {
			int Result = 30;
			return Result;
		}
		
		protected internal override bool IsSubstituteParamName() {
			bool Result = false;
			return Result;
		}
		
		protected internal override void AddParam(System.Text.StringBuilder SB, Devart.Dac.TFieldDesc FieldDesc, 
            [System.Runtime.InteropServices.In] Devart.Dac.TStatementType StatementType, 
            [System.Runtime.InteropServices.In] Elrevia.Vcl.TParamType ParamType, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index, 
            [System.Runtime.InteropServices.DefaultParameterValue(false)] bool Old) {
			// The identity field is always bound as its old-value parameter, whatever the caller
			// passed for Old.
			if (object.Equals(FieldDesc, FDataSetService.IdentityField)) {
				Old = true;
			}
			base.AddParam(SB, FieldDesc, StatementType, ParamType, Index, Old);
		}
		
		protected internal override void AddFieldToInsertSQL(Devart.Dac.TCRFieldDesc FieldDesc, 
            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			// The branch order matters: LOB codes are checked before the sequence field, so a
			// LOB-typed key would get an empty LOB rather than NEXTVAL.
			if ((FieldDesc.DataType == 102) && !FDataSetService.GetTemporaryLobUpdate()) {
				AppendFieldSeparator(this);
				FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
				FFldParamSB.Append("EMPTY_BLOB()");
			}
			else if (((FieldDesc.DataType == 103) || (FieldDesc.DataType == 123)) && !FDataSetService.GetTemporaryLobUpdate()) {
				AppendFieldSeparator(this);
				FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
				FFldParamSB.Append("EMPTY_CLOB()");
			}
			else if (FSeqReturning && object.Equals(FieldDesc, FSeqFieldDesc)) {
				AppendFieldSeparator(this);
				FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
				// The sequence value is written as an inline expression, for example
				// "SEQ_EMP.NEXTVAL", instead of a parameter.
				FFldParamSB.Append(FDataSetService.FKeySequence + ".NEXTVAL");
			}
			else {
				base.AddFieldToInsertSQL(FieldDesc, Index);
			}
		}
		
		protected internal override void AddFieldToUpdateSQL(Devart.Dac.TCRFieldDesc FieldDesc, 
            [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			switch (FieldDesc.DataType) {
				case 102:
				case 103 :
				case 123 :
					// Writes the assignment straight into FFldSB with no parameter. For example,
					// PIC gives "PIC=NULL" when only modified fields are sent and the field is
					// null. Otherwise it gives "PIC=EMPTY_BLOB()" for code 102, or EMPTY_CLOB()
					// for 103 and 123.
					if (!FDataSetService.GetTemporaryLobUpdate()) {
						if (FFldSB.Length > 0) {
							FFldSB.Append(", ");
						}
						FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
						FFldSB.Append('=');
						if (ModifiedFieldsOnly && FieldIsNull(FieldDesc, false)) {
							FFldSB.Append("NULL");
						}
						else if (FieldDesc.DataType == 102) {
							FFldSB.Append("EMPTY_BLOB()");
						}
						else {
							FFldSB.Append("EMPTY_CLOB()");
						}
					}
					else {
						base.AddFieldToUpdateSQL(FieldDesc, ModifiedFieldsOnly, Index);
					}
					break;
				default:
					base.AddFieldToUpdateSQL(FieldDesc, ModifiedFieldsOnly, Index);
					break;
			}
		}
		
		protected internal override void GenerateInsertSQL([System.Runtime.InteropServices.In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, 
            [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			Devart.Dac.TCRFieldDesc Field = default;
			int i = default;
			int Res = default;
			bool LocalKeyGenerator = default;
			Devart.Dac.TCustomDAConnection Conn = default;
			Devart.Odac.TOCIConnection IConn = default;
			System.Text.StringBuilder SB = default;
			System.Text.StringBuilder SB1 = default;
			bool UseReturnParams = default;
			// The sequence path applies only in smPost mode and only when the key generator field
			// is still null.
			LocalKeyGenerator = (FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == _TSequenceMode._smPost) && 
                FDataSetService.KeyGeneratorField.IsNull;
			if (LocalKeyGenerator) {
				Conn = FDataSetService.UsedConnection();
				IConn = (object)Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Conn) 
					as TOCIConnection;
				// NEXTVAL goes inline with RETURNING only for the OCI80 call style on a server
				// version of at least 8000. Otherwise the PL/SQL header path is used.
				FSeqReturning = (IConn.GetOCICallStyle() == TOCICallStyle.OCI80) && (IConn.GetOracleVersion() >= 8000);
				FSeqFieldDesc = KeyAndDataFields.KeyFieldDescs[0];
				if (!FSeqReturning) {
					// The header opens "begin SELECT <seq>.NEXTVAL INTO <key param> FROM Dual;"
					// before the INSERT. The footer later closes it with ";\r\nend;".
					FHeaderSB.Append("begin\r\n" + "  SELECT ");
					FHeaderSB.Append(FDataSetService.FKeySequence);
					FHeaderSB.Append(".NEXTVAL INTO ");
					AddParam(FHeaderSB, FSeqFieldDesc, Devart.Dac.TStatementType.stInsert, Index, false);
					FHeaderSB.Append(" FROM Dual;\r\n" + "\r\n" + "  ");
				}
			}
			SB = new System.Text.StringBuilder(100);
			SB1 = new System.Text.StringBuilder(100);
			UseReturnParams = false;
			try {
				// A RETURNING clause is needed as soon as any data field has a LOB code and
				// temporary LOB update is off.
				if (!FDataSetService.GetTemporaryLobUpdate()) {
					Res = 0;
					i = (KeyAndDataFields.DataFieldDescs!= null? KeyAndDataFields.DataFieldDescs.Length: 0) - 1;
					if (i >= Res) {
						i++;
						do {
							switch (KeyAndDataFields.DataFieldDescs[Res].DataType) {
								case 102:
								case 103 :
								case 123 :
									UseReturnParams = true;
									break;
							}
							Res = Res + 1;
						} while (Res != i);
					}
				}
				base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
				// If restricting to modified fields leaves no columns, the builders are cleared
				// and the INSERT is generated again with all fields.
				if (FFldSB.Length == 0) {
					Clear();
					base.GenerateInsertSQL(KeyAndDataFields, false, Index);
				}
				if (FDataSetService.IsDMLRefresh() || (UseReturnParams || (LocalKeyGenerator))) {
					Res = 0;
					i = (KeyAndDataFields.DataFieldDescs!= null? KeyAndDataFields.DataFieldDescs.Length: 0) - 1;
					if (i >= Res) {
						i++;
						do {
							Field = KeyAndDataFields.DataFieldDescs[Res];
							// Three cases put a field in RETURNING. In DML-refresh mode, every
							// code except 13, 14 and 30 is included. With LOB placeholders, codes
							// 102, 103 and 123 are included unless only modified fields are sent
							// and the field is null. The inline sequence key is also included.
							if ((FDataSetService.IsDMLRefresh() && ((Field.DataType < 13) || ((Field.DataType >= 15) &&
                                 (Field.DataType != 30)))) || (UseReturnParams && (Field.DataType >= 102) && ((Field.DataType <
                                 104) || (Field.DataType == 123)) && (!ModifiedFieldsOnly || !FieldIsNull(Field, false)))
                                 || (object.Equals(FSeqFieldDesc, Field) && FSeqReturning)) {
								if (SB.Length > 0) {
									SB.Append(", ");
									SB1.Append(", ");
								}
								SB.Append(Field.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
								AddParam(SB1, Field, Devart.Dac.TStatementType.stInsert, Index, false);
							}
							Res = Res + 1;
						} while (Res != i);
					}
					// For example, a LOB field PIC produces "RETURNING PIC INTO <PIC param>". Both
					// column lists are built in step, so their items pair up by position.
					if (SB.Length > 0) {
						FFooterSB.Append("\r\nRETURNING\r\n  ");
						FFooterSB.Append(SB);
					}
					if (SB1.Length > 0) {
						FFooterSB.Append("\r\nINTO\r\n  ");
						FFooterSB.Append(SB1);
					}
				}
				if (LocalKeyGenerator && !FSeqReturning) {
					FFooterSB.Append(";" + "\r\n" + "end;");
				}
			}
 finally {
				// This runs even on failure, so the next generation call does not see a stale
				// sequence field or inline mode.
				FSeqFieldDesc = null;
				FSeqReturning = false;
				Elrevia.Delphi.TObjectHelper.Free(SB);
				Elrevia.Delphi.TObjectHelper.Free(SB1);
			}
		}
		
		protected internal override void GenerateUpdateSQL([System.Runtime.InteropServices.In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, 
            [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			Devart.Dac.TCRFieldDesc Field = default;
			System.Text.StringBuilder ReturnSB = default;
			System.Text.StringBuilder IntoSB = default;
			int i = default;
			int Res = default;
			bool UseReturnParams = default;
			base.GenerateUpdateSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
			// An UPDATE with no SET columns gets no RETURNING clause.
			if (FFldSB.Length != 0) {
				UseReturnParams = false;
				if (!FDataSetService.GetTemporaryLobUpdate()) {
					Res = 0;
					i = (KeyAndDataFields.DataFieldDescs!= null? KeyAndDataFields.DataFieldDescs.Length: 0) - 1;
					if (i >= Res) {
						i++;
						do {
							switch (KeyAndDataFields.DataFieldDescs[Res].DataType) {
								case 102:
								case 103 :
								case 123 :
									UseReturnParams = true;break;
							}
							Res = Res + 1;
						} while (Res != i);
					}
				}
				ReturnSB = new System.Text.StringBuilder(100);
				IntoSB = new System.Text.StringBuilder(100);
				try {
					if (FDataSetService.IsDMLRefresh() || UseReturnParams) {
						Res = 0;
						i = (KeyAndDataFields.DataFieldDescs!= null? KeyAndDataFields.DataFieldDescs.Length: 0) - 1;
						if (i >= Res) {
							i++;
							do {
								Field = KeyAndDataFields.DataFieldDescs[Res];
								// Unlike the INSERT case, DML refresh here leaves out LOB codes
								// 102, 103 and 123. Those codes are returned only through the LOB
								// branch, and only if the field was modified or all fields are
								// being sent.
								if ((FDataSetService.IsDMLRefresh() && ((Field.DataType < 13) || ((Field.DataType >=
                                     15) && (Field.DataType != 30)) && ((Field.DataType < 102) || ((Field.DataType >= 104) 
                                    && (Field.DataType != 123))))) || (UseReturnParams && ((Field.DataType >= 102) && ((Field
                                    .DataType < 104) || (Field.DataType == 123)) && (!ModifiedFieldsOnly || FieldModified(
                                    Field))))) {
									if (ReturnSB.Length > 0) {
										ReturnSB.Append(", ");
										IntoSB.Append(", ");
									}
									ReturnSB.Append(Field.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
									AddParam(IntoSB, Field, Devart.Dac.TStatementType.stUpdate, Index, false);
								}
								Res = Res + 1;
							} while (Res != i);
						}
						if (ReturnSB.Length != 0) {
							FFooterSB.Append("\r\nRETURNING\r\n  ");
							FFooterSB.Append(ReturnSB);
						}
						if (IntoSB.Length > 0) {
							FFooterSB.Append("\r\nINTO\r\n  ");
						}
						FFooterSB.Append(IntoSB);
					}
				}
 finally {
					Elrevia.Delphi.TObjectHelper.Free(ReturnSB);
					Elrevia.Delphi.TObjectHelper.Free(IntoSB);
				}
			}
		}
		
		protected internal override void GenerateRefreshSQL([System.Runtime.InteropServices.In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, 
            [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly) {
			// At design time, for a full-refresh or read-only dataset, the output is only "WHERE"
			// followed by the key conditions. The conditions are generated into FHeaderSB first,
			// and the keyword is then inserted in front of them.
			if (FDesignMode && (FDataSetService.IsFullRefresh() || FDataSet.ReadOnly)) {
				GenerateConditions(FHeaderSB, Devart.Dac.TStatementType.stRefresh, ModifiedFieldsOnly, KeyAndDataFields, -1);
				FHeaderSB.Insert(0, "WHERE\r\n  ");
			}
			else {
				base.GenerateRefreshSQL(KeyAndDataFields, ModifiedFieldsOnly);
			}
		}
		
		protected internal override void GenerateLockSQL([System.Runtime.InteropServices.In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, 
            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			// The result is built as "SELECT * FROM <table> WHERE <conditions> FOR UPDATE NOWAIT".
			// The conditions are generated into FCondSB.
			FHeaderSB.Append("SELECT * FROM ");
			FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
			FMiddleSB.Append("\r\nWHERE\r\n  ");
			GenerateConditions(FCondSB, Devart.Dac.TStatementType.stLock, false, KeyAndDataFields, Index);
			FFooterSB.Append("\r\nFOR UPDATE NOWAIT");
		}
		
		public TCustomOraSQLGenerator(Devart.Dac.TDADataSetService Owner): base(Owner) {
			FDataSetService = (object)Owner as TCustomOraDataSetService;
		}
		
		public override string GenerateSQL([System.Runtime.InteropServices.In] Devart.Dac.TStatementType StatementType, 
            [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, Devart.Dac.TDAParams Params, 
            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index) {
			string Result = default;
			// In compatibility mode no SQL is generated, and an empty string is returned.
			if (FDataSetService.CompatibilityMode()) {
				Result = "";
			}
			else {
				Result = base.GenerateSQL(StatementType, ModifiedFieldsOnly, Params, Index);
			}
			return Result;
		}
		
		public override string GenerateTableSQL([System.Runtime.InteropServices.In] string TableName, 
            [System.Runtime.InteropServices.In] string OrderFields) {
			FDataSetService.CheckIRecordSet();
			string SQL = SQLInfo().NormalizeName(TableName, FDataSet.Options.QuoteNames, false);
			string KeyFields = FDataSetService.GetKeyFields();
			// Key fields come from the dataset. If there are none and the dataset is not
			// read-only, they are read from the database.
			if (string.IsNullOrEmpty(KeyFields) && !FDataSet.ReadOnly) {
				KeyFields = FDataSetService.GetDBKeyList(TableName, "");
			}
			// With no key, or a key of ROWID in any case, the select adds T.RowId before T.*.
			if (string.IsNullOrEmpty(KeyFields) || (Devart.Dac.Units.CRFunctions._UpperCase(KeyFields) == "ROWID")) {
				SQL = "SELECT T.RowId, T.*\r\n" + "FROM " + SQL + " T" + "\r\n";
			}
			else {
				SQL = "SELECT T.*\r\n" + "FROM " + SQL + " T" + "\r\n";
			}
			if (!string.IsNullOrEmpty(OrderFields)) {
				// Semicolon-separated order fields become a comma list. For example, "NAME;ID"
				// gives "ORDER BY NAME,ID".
				SQL = SQL + "ORDER BY " + OrderFields.Replace(';', ',') + "\r\n";
			}
			return SQL;
		}
		
		public override string GenerateSelectValues([System.Runtime.InteropServices.In] string ValuesList) {
			// For example, "1, 2" gives "SELECT 1, 2 FROM Dual".
			string Result = "SELECT " + ValuesList + " FROM Dual";
			return Result;
		}
		
		private static void AppendFieldSeparator([System.Runtime.InteropServices.In] TCustomOraSQLGenerator Self) {
			// Adds ", " to both the column list and the value list only when columns are already
			// present, which keeps the two lists aligned.
			if (Self.FFldSB.Length > 0) {
				Self.FFldSB.Append(", ");
				Self.FFldParamSB.Append(", ");
			}
		}
		
		/// <summary>
		/// Forces the OraServicesUni unit's static initialization to run before this class is used.
		/// </summary>
		static TCustomOraSQLGenerator() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServicesUni)
				.TypeHandle);
		}
		
	}
	
}
