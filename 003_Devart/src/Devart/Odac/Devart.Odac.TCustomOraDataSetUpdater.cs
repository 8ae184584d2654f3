/*
 * Runs the Oracle-specific parts of posting a dataset's changes through its update query. With a
 * key sequence, it can fetch NEXTVAL into the first key field before the insert, or leave it to
 * the generated INSERT and turn on ReturnParams so the value comes back. Before execution it marks
 * most update-query parameters InputOutput and copies a set of command properties from the
 * dataset's command onto the update query's command. After execution it reads the row id the
 * command reports, either to set the identity field or to act as that field's value. ReturnParams
 * is shared dataset state: each method that changes it restores the previous value in a finally
 * block.
 */
namespace Devart.Odac {
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraServicesUni")]
	public class TCustomOraDataSetUpdater : Devart.Dac.TDADataSetUpdater {
		protected internal TCustomOraDataSetService FDataSetService;
		/// <summary>
		/// Runs an anonymous block that selects the sequence's next value into a parameter named
		/// after the first key field. For example, sequence SEQ_EMP and key ID give "begin SELECT
		/// SEQ_EMP.NEXTVAL INTO :ID FROM Dual; end;". With no key fields, nothing runs.
		/// </summary>
		protected internal void GetSequenceNextVal() {
			bool PrevReturnParams = default;
			Devart.Dac.TCRFieldDesc[] Keys = default;
			FDataSetService.GetKeyFieldDescs(out Keys, false);
			if ((Keys != null? Keys.Length : 0) > 0) {
				PrevReturnParams = FDataSet.Options.ReturnParams;
				// ReturnParams is forced on so the OUT value of :ID is written back to the record,
				// and then restored.
				FDataSet.Options.ReturnParams = true;
				try {
					PerformSQL("begin\r\n" + "  SELECT " + FDataSetService.FKeySequence + ".NEXTVAL INTO :" + Keys[0].Name + 
                        " FROM Dual;" + "\r\n" + "end;", Devart.Dac.TStatementTypes.stCustom);
				}
 finally {
					FDataSet.Options.ReturnParams = PrevReturnParams;
				}
			}
		}
		
		/// <summary>
		/// Uses the row id that the update query's command reports as the identity value. An empty
		/// row id returns false and leaves Value unchanged.
		/// </summary>
		protected internal override bool GetIdentityFieldValue([Elrevia.Vcl.Variant] ref object Value) {
			TOCICommand Cmd = (object)Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                (object)FUpdateQuery as Devart.Dac.TCustomDADataSet) as TOCICommand;
			if (Cmd == null) {
				Elrevia.Delphi.Units.System.Assert(false, "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraServices.pas", 
                    616);
			}
			bool Found;
			string RowId = Cmd.GetRowId();
			Found = !string.IsNullOrEmpty(RowId);
			if (Found) {
				Value = RowId;
			}
			return Found;
		}
		
		/// <summary>
		/// Returns true only in smInsert mode, the mode in which PrepareAppend runs the sequence
		/// statement at append time.
		/// </summary>
		protected internal override bool IsNeedInsertPreconnect() {
			bool Result = FDataSetService.FSequenceMode == _TSequenceMode._smInsert;
			return Result;
		}
		
		/// <summary>
		/// Wraps several statements in one PL/SQL block. For example, "A;B;" becomes
		/// "BEGIN\r\nA;B;\r\nEND;".
		/// </summary>
		protected internal override string PrepareBatch(string SQL) {
			string Result = "BEGIN\r\n" + SQL + "\r\n" + "END;";
			return Result;
		}
		
		protected internal override void CheckUpdateQuery([System.Runtime.InteropServices.In] Devart.Dac.TStatementType StatementType) {
			base.CheckUpdateQuery(StatementType);
			// Sets command property 1014 to true on the update query each time it is checked,
			// after the base preparation.
			Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                (object)FUpdateQuery as Devart.Dac.TCustomDADataSet).SetProp(1014, true);
		}
		
		protected internal override void SetUpdateQueryOptions([System.Runtime.InteropServices.In] Devart.Dac.TStatementType StatementType) {
			// CheckIRecordSet runs before GetICommand so that the dataset's own command is
			// available as the source.
			CheckIRecordSet();
			CommandPair SrcCmd;
			SrcCmd.SourceCommand = GetICommand();
			SrcCmd.DestCommand = Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                (object)FUpdateQuery as Devart.Dac.TCustomDADataSet);
			// Copies four property ids from the dataset's command onto the update query's command,
			// one at a time, through CopyProp.
			CopyProp(ref SrcCmd, 1010);
			CopyProp(ref SrcCmd, 50);
			CopyProp(ref SrcCmd, 1019);
			CopyProp(ref SrcCmd, 1026);
		}
		
		protected internal override void UpdateExecute([System.Runtime.InteropServices.In] Devart.Dac.TStatementTypes StatementTypes) {
			int i = default;
			int Result = default;
			Elrevia.Vcl.TParam Param = default;
			Elrevia.Vcl.TField Field = default;
			// When output values must come back, each parameter whose type lies outside
			// ftOraBlob..ftOraClob becomes InputOutput. Parameters in that range keep their type.
			// The loop runs for indexes 0 to Count-1 and is skipped when there are no parameters.
			if (NeedReturnParams() || ((StatementTypes & Devart.Dac.TStatementTypes.stRefresh) != 0)) {
				Result = 0;
				i = Devart.Dac.TDBAccessUtils.GetParams(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery).Count - 1;
				if (i >= Result) {
					i++;
					do {
						Elrevia.Vcl.TFieldType P_0 = Devart.Dac.TDBAccessUtils.GetParams(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                            FUpdateQuery)[Result].DataType;
						if ((P_0 < Elrevia.Vcl.TFieldType.ftOraBlob) || (P_0 > Elrevia.Vcl.TFieldType.ftOraClob)) {
							Devart.Dac.TDBAccessUtils.GetParams(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery)[Result]
								.ParamType = Elrevia.Vcl.TParamType.ptInputOutput;
						}
						Result = Result + 1;
					} while (Result != i);
				}
			}
			if ((StatementTypes & Devart.Dac.TStatementTypes.stRefresh) != 0) {
				// On refresh of an edited or cached row, OLD_ROWID is set to the identity field's
				// current value. This runs only if both the parameter and the field exist.
				if (FDataSet.State == Elrevia.Vcl.TDataSetState.dsEdit || FDataSetService.IsInCacheProcessing()) {
					if (FDataSetService.IdentityField != null) {
						Param = Devart.Dac.TDBAccessUtils.GetParams(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, FUpdateQuery)
							.FindParam("OLD_ROWID");
						Field = FDataSet.GetField(FDataSetService.IdentityField);
						if ((Param != null) && (Field != null)) {
							Param.Value = Field.Value;
						}
					}
				}
			}
			base.UpdateExecute(StatementTypes);
		}
		
		protected internal override void PrepareAppend() {
			// In smInsert mode, the key is taken from the sequence as soon as a record is
			// appended, before it is posted.
			if ((FDataSetService.KeyGeneratorField != null) && (FDataSetService.FSequenceMode == _TSequenceMode._smInsert)) {
				GetSequenceNextVal();
			}
		}
		
		protected internal override bool PerformAppend() {
			bool Result = default;
			bool PrevReturnParams = FDataSet.Options.ReturnParams;
			if (FDataSetService.KeyGeneratorField != null) {
				// With custom insert SQL, smPost fetches the key in a separate statement before
				// the insert runs. Any other mode only turns ReturnParams on.
				if ((FDataSet.SQLInsert.Count > 0) || ((GetUpdateObject() != null) && (GetUpdateObject().InsertSQL.Count > 
                    0))) {
					if (FDataSetService.FSequenceMode == _TSequenceMode._smPost) {
						GetSequenceNextVal();
					}
					else {
						FDataSet.Options.ReturnParams = true;
					}
				}
				else {
					// Generated insert SQL carries its own NEXTVAL or PL/SQL block, so
					// ReturnParams is needed to read the key back.
					FDataSet.Options.ReturnParams = true;
				}
			}
			try {
				Result = base.PerformAppend();
			}
 finally {
				// Restores ReturnParams even when the insert fails.
				FDataSet.Options.ReturnParams = PrevReturnParams;
			}
			return Result;
		}
		
		protected internal System.ComponentModel.Component UpdateQuery {
			get {
				System.ComponentModel.Component Result = FUpdateQuery;
				return Result;
			}
		}
		
		public TCustomOraDataSetUpdater(Devart.Dac.TDataSetService AOwner): base(AOwner) {
			FDataSetService = (object)AOwner as TCustomOraDataSetService;
		}
		
		public override bool PerformSQL([System.Runtime.InteropServices.In] string SQL, 
            [System.Runtime.InteropServices.In] Devart.Dac.TStatementTypes StatementTypes) {
			bool Result = base.PerformSQL(SQL, StatementTypes);
			TOCIConnection Conn = default;
			TOCICommand Cmd = default;
			if (Result && ((StatementTypes & Devart.Dac.TStatementTypes.stUpdate) != 0)) {
				// A row id starting with '*' makes the updater call SetIdentityFieldValue after a
				// successful update.
				string RowId = ((object)Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                    (object)FUpdateQuery as Devart.Dac.TCustomDADataSet) as TOCICommand).GetRowId();
				if (!string.IsNullOrEmpty(RowId) && (RowId[0] == '*')) {
					SetIdentityFieldValue();
				}
			}
			// For OCIVersion from 8150 up to, but not including, 9000, an insert with an identity
			// field that returns no row id triggers more work. If the server version is between
			// 8000 and 8100, the update query's SQL is replaced with a select that returns no
			// rows, executed and closed.
			if (Result && (Devart.Odac.Units.OraCallUni.OCIVersion >= 8150) && (Devart.Odac.Units.OraCallUni.OCIVersion < 
                9000)) {
				if (((StatementTypes & Devart.Dac.TStatementTypes.stInsert) != 0) && (FDataSetService.IdentityField != null)) {
					Cmd = (object)Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                        (object)FUpdateQuery as Devart.Dac.TCustomDADataSet) as TOCICommand;
					Conn = (object)Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, 
                        UsedConnection()) as TOCIConnection;
					if (string.IsNullOrEmpty(Cmd.GetRowId()) && (Conn.GetOracleVersion() > 8000) 
                        && (Conn.GetOracleVersion() < 8100)) {
						((object)FUpdateQuery as Devart.Dac.TCustomDADataSet).SQL.Text = "select 1 from dual where 1=0";
						((object)FUpdateQuery as Devart.Dac.TCustomDADataSet).Execute();
						((object)FUpdateQuery as Devart.Dac.TCustomDADataSet).Close();
					}
				}
			}
			return Result;
		}
		
		public override bool GetDefaultExpressionValue(string DefExpr, [Elrevia.Vcl.Variant] ref object Value) {
			bool Result = true;
			// The expression is trimmed and upper-cased first, so " empty_blob() " matches and
			// yields an empty string with a result of true.
			DefExpr = Devart.Dac.Units.CRFunctions._UpperCase(Elrevia.Vcl.Units.SysUtils.Trim(DefExpr));
			if ((DefExpr == "EMPTY_BLOB()") || (DefExpr == "EMPTY_CLOB()")) {
				Value = "";
			}
			else {
				Result = base.GetDefaultExpressionValue(DefExpr, ref Value);
			}
			return Result;
		}
		
		/// <summary>
		/// Reads one property from the source command and writes the same value to the destination
		/// command.
		/// </summary>
		private static void CopyProp([System.Runtime.InteropServices.In] ref CommandPair Pair, 
            int Prop) {
			object V = default;
			Pair.SourceCommand.GetProp(Prop, ref V);
			Pair.DestCommand.SetProp(Prop, V);
		}
		
		/// <summary>
		/// Forces the OraServicesUni unit's static initialization to run before this class is used.
		/// </summary>
		static TCustomOraDataSetUpdater() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServicesUni)
				.TypeHandle);
		}
		
	}
	
}
