/*
 * Adapts the generic dataset service and updater to a server queried through RDB$ system tables
 * and GEN_ID generators. It handles key generators, the range limits of numeric fields, computed
 * and default columns, primary key lookup and record counting. TCustomIBCDataSetService holds the
 * generator settings, which arrive through SetProp. It creates a TCustomIBCDataSetUpdater and
 * keeps a typed reference to it. The updater reads those settings back through its FDataSetService
 * field to decide when a key value is taken from the generator. Both classes run their own helper
 * queries through the updater's shared UpdateQuery, which CheckUpdateQuery reconfigures before
 * each use.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.IbDac;
using System;
using System.Runtime.InteropServices;
namespace Devart.IbDac
{
	/// <summary>
	/// Delphi-style string helpers that work on 1-based positions.
	/// </summary>
	internal static class IBCStringUtils
	{
		/// <summary>
		/// Returns Count characters starting at the 1-based Index, clamped instead of throwing. A
		/// null or empty S gives "", an Index below 1 is treated as 1, and an Index past the end or
		/// a Count of zero or less gives "". Example: Copy("ABCDE", 2, 10) keeps Index 2, clamps
		/// Count to 5 - 2 + 1 = 4, and returns "BCDE".
		/// </summary>
		internal static string Copy(string S, int Index, int Count)
		{
			int Length = S == null ? 0 : S.Length;
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > Length || Count <= 0)
			{
				return "";
			}
			// Counts that run past the end are cut down, so callers may pass int.MaxValue to mean
			// "to the end".
			if (Count > Length - Index + 1)
			{
				Count = Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}
	}

	public partial class TCustomIBCDataSetService : TDADataSetService
	{
		/// <summary>
		/// Typed view of the updater that SetDataSetUpdater keeps. It is null when the updater set
		/// is not a TCustomIBCDataSetUpdater.
		/// </summary>
		protected internal TCustomIBCDataSetUpdater FUpdater;

		/// <summary>
		/// Generator name, set through property 101. DetectKeyGeneratorField treats a blank value
		/// as "no generator".
		/// </summary>
		protected internal string FKeyGenerator;

		/// <summary>
		/// Decides when GetGeneratorVal runs: _gmInsert runs it in PrepareAppend, _gmPost runs it
		/// in PerformAppend. Set through property 102.
		/// </summary>
		protected internal _TGeneratorMode FGeneratorMode;

		/// <summary>
		/// Increment passed to GEN_ID. It is 1 unless property 103 sets it.
		/// </summary>
		protected internal int FGeneratorStep;
		
		protected internal override void CreateDataSetUpdater()
		{
			SetDataSetUpdater(new TCustomIBCDataSetUpdater(this));
		}

		/// <summary>
		/// Every updater assignment goes through here, so FUpdater always matches the base class's
		/// updater.
		/// </summary>
		protected internal override void SetDataSetUpdater([In] TDataSetUpdater Value)
		{
			base.SetDataSetUpdater(Value);
			FUpdater = Value as TCustomIBCDataSetUpdater;
		}

		protected internal override void CreateSQLGenerator()
		{
			SetSQLGenerator(new TCustomIBCSQLGenerator(this));
		}
		
		/// <summary>
		/// UsedConnection, IsDMLRefresh and IsAutoCommit below only forward to the base class, with
		/// protected internal access that the updater calls through FDataSetService.
		/// </summary>
		protected internal TCustomDAConnection UsedConnection()
		{
			TCustomDAConnection Result = base.UsedConnection();
			
			return Result;
		}

		/// <summary>
		/// A generator or table name as it goes into generated SQL, quoted when the dataset quotes
		/// names or the name needs it.
		/// </summary>
		protected internal string NormalizeStrValue([In] string Value)
		{
			string Result = this.FDataSet.SQLInfo.NormalizeName(Value, this.FDataSet.Options.QuoteNames, false);
			return Result;
		}
		
		/// <summary>
		/// Handles the three generator properties here and sends every other property id to the
		/// base. The result is true for the three handled ids.
		/// </summary>
		public override bool SetProp([In] int Prop, [Variant] [In] object Value)
		{
			bool SetProp = true;
			switch (Prop)
			{
				
				case 101:
					this.FKeyGenerator = Devart.Dac.Units.CRFunctions._VarToStr(Value);
					break;
				
				case 102:
					// The value must already box a _TGeneratorMode; the cast does no conversion.
					this.FGeneratorMode = (_TGeneratorMode)Value;
					break;
				
				case 103:
					this.FGeneratorStep = Convert.ToInt32(Value);
					break;
				
				default:
					SetProp = base.SetProp(Prop, Value);
					break;
			}
			
			return SetProp;
		}
		
		protected internal void SetAutoCommit([In] bool Value)
		{
			base.SetAutoCommit(Value);
		}
		
		protected internal bool IsDMLRefresh()
		{
			bool Result = base.IsDMLRefresh();
			
			return Result;
		}
		
		protected internal bool IsAutoCommit()
		{
			bool Result = base.IsAutoCommit();
			
			return Result;
		}
		
		/// <summary>
		/// Gives a numeric TField the min/max its storage allows, using precision and scale for BCD
		/// kinds. Fields that are missing or not numeric are left unchanged.
		/// </summary>
		protected internal override void SetNumberRange([In] TFieldDef FieldDef)
		{
			TField Field = this.FDataSet.FindField(FieldDef.Name);
			if (Field != null && Field is TNumericField)
			{
				Devart.Dac.TFieldDesc FieldDesc = this.FDataSet.GetFieldDesc(Field);
				switch (Field.DataType)
				{
					case TFieldType.ftSmallint:
						((TSmallintField)Field).MinValue = -32768;
						((TSmallintField)Field).MaxValue = 32767;
						break;

					case TFieldType.ftInteger:
						((TIntegerField)Field).MinValue = int.MinValue;
						((TIntegerField)Field).MaxValue = int.MaxValue;
						break;

					case TFieldType.ftFloat:
						((TFloatField)Field).MaxValue = 1.7e+308;
						((TFloatField)Field).MinValue = -1.7e+308;
						break;

					case TFieldType.ftBCD:
						// Integer digits are Length - Scale, capped at 14. Example: Length 10,
						// Scale 2 gives 8, so the max is 10^8 - 10^-2 = 99999999.99 and the min is
						// -99999999.99. Length 20, Scale 2 is capped to 14 and gives
						// 99999999999999.99.
						int Precision = FieldDesc.Length - FieldDesc.Scale;
						if (Precision > 14)
						{
							Precision = 14;
						}
						double tmp0 = Elrevia.Vcl.Units.Math.IntPower(10d, Precision) - Elrevia.Vcl.Units.Math.IntPower(10d, -FieldDesc.Scale);
						// A NaN or infinite bound raises OverflowException instead of storing a
						// broken limit.
						if (double.IsNaN(tmp0) || double.IsInfinity(tmp0))
						{
							throw new OverflowException();
						}
						((TBCDField)Field).MaxValue = (Elrevia.Delphi.Currency)tmp0;
						((TBCDField)Field).MinValue = -((TBCDField)Field).MaxValue;
						break;

					case TFieldType.ftLargeint:
						((TLargeintField)Field).MinValue = long.MinValue;
						((TLargeintField)Field).MaxValue = long.MaxValue;
						break;

					case TFieldType.ftFMTBcd:
						// Same formula as BCD but without the 14-digit cap. The bounds are stored
						// as strings because TFMTBCDField takes string limits.
						double tmp1 = Elrevia.Vcl.Units.Math.IntPower(10d, FieldDesc.Length - FieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10d, -FieldDesc.Scale);
						if (double.IsNaN(tmp1) || double.IsInfinity(tmp1))
						{
							throw new OverflowException();
						}
						double x2 = tmp1;
						double tmp2 = -x2;
						if (double.IsNaN(tmp2) || double.IsInfinity(tmp2))
						{
							throw new OverflowException();
						}
						((TFMTBCDField)Field).MaxValue = Elrevia.Vcl.Units.SysUtils.FloatToStr(x2);
						((TFMTBCDField)Field).MinValue = Elrevia.Vcl.Units.SysUtils.FloatToStr(tmp2);
						break;
				}
			}
		}

		
		/// <summary>
		/// Returns the first record-set field with SubDataType 101 whose TableInfo is the updating
		/// table, or null when there is none or no updating table.
		/// </summary>
		protected internal override Devart.Dac.TCRFieldDesc DetectIdentityField()
		{
			Devart.Dac.TCRFieldDesc Result = null;

			Devart.Dac.TCRTableInfo TableInfo = this.UpdatingTableInfo;
			if (TableInfo != null)
			{
				TGDSRecordSet RecordSet = this.GetIRecordSet() as TGDSRecordSet;

				Devart.Dac.TCRFieldDesc FieldDesc;
				for (int i = 0, loopTo = RecordSet.FieldCount - 1; i <= loopTo; i++)
				{
					FieldDesc = (Devart.Dac.TCRFieldDesc)(RecordSet.Fields[i]);
					if (FieldDesc.SubDataType == 101 && object.Equals(FieldDesc.TableInfo, TableInfo))
					{
						Result = FieldDesc;
						break;
					}
				}
			}

			return Result;
		}

		/// <summary>
		/// Uses the first name in the key field list as the generator target. The result is null
		/// unless FKeyGenerator is non-blank and key fields exist.
		/// </summary>
		protected internal override TField DetectKeyGeneratorField()
		{
			TField Result;

			// Trim is applied only to the generator name, so a name made of spaces counts as no
			// generator.
			if (!string.IsNullOrEmpty(Elrevia.Vcl.Units.SysUtils.Trim(this.FKeyGenerator)) && !string.IsNullOrEmpty(this.GetKeyFields()))
			{
				int FieldNo = 1;
				string FieldName = Elrevia.Vcl.Units.Db.ExtractFieldName(this.GetKeyFields(), ref FieldNo);
				Result = this.FDataSet.FindField(FieldName);
			}
			else
				Result = null;

			return Result;
		}

		/// <summary>
		/// Gathers the TFields of every record-set field with SubDataType 101, in record-set order.
		/// The result is null, not an empty array, when none match or none has a TField.
		/// </summary>
		protected internal override TField[] DetectHiddenFields()
		{
			TField[] Result = null;

			TField Field;

			Devart.Dac.TCRFieldDesc FieldDesc;

			TGDSRecordSet RecordSet = this.GetIRecordSet() as TGDSRecordSet;

			for (int j = 0, loopTo = RecordSet.FieldCount - 1; j <= loopTo; j++)
			{
				FieldDesc = (Devart.Dac.TCRFieldDesc)(RecordSet.Fields[j]);
				if (FieldDesc.SubDataType == 101)
				{
					Field = this.FDataSet.GetField(FieldDesc);
					if (Field != null)
					{
						// The array grows by one slot for each hit.
						Array.Resize(ref Result, (Result == null ? 0 : Result.Length) + 1);
						Result[Result.Length - 1] = Field;
					}
				}
			}

			return Result;
		}

		/// <summary>
		/// Loads column metadata for the updating table and applies it to the dataset's fields.
		/// Computed columns become read-only. Other columns get a DefaultExpression, taken from the
		/// relation-level default first and from the source field's default second. Nothing happens
		/// when there is no updating table (index -1).
		/// </summary>
		protected internal override void FillFieldsDefaultValues()
		{
			if (this.UpdatingTableInfoIdx != -1)
			{
				// The update query is shared, so it is reconfigured for a custom statement before
				// its SQL is replaced.
				this.FUpdater.CheckUpdateQuery(Devart.Dac.TStatementType.stCustom);
				TCustomDADataSet UpdateQuery = this.FUpdater.UpdateQuery as TCustomDADataSet;
				string TableName = this.GetTablesInfo()[this.UpdatingTableInfoIdx].TableName;
				// Single quotes in the table name are doubled so the name stays one string
				// literal. Only columns that are computed or carry a default at either level are
				// returned.
				UpdateQuery.SQL.Text = "SELECT Rel.RDB$FIELD_NAME, Fld.RDB$COMPUTED_BLR, Rel.RDB$DEFAULT_SOURCE, Fld.RDB$DEFAULT_SOURCE FROM RDB$RELATION_FIELDS Rel JOIN RDB$FIELDS Fld ON (Rel.RDB$FIELD_SOURCE = Fld.RDB$FIELD_NAME) WHERE (Rel.RDB$RELATION_NAME = '" + (TableName == null ? "" : TableName.Replace("'", "''")) + "' ) AND (  " + "(NOT Fld.RDB$COMPUTED_BLR IS NULL)  OR " + "(NOT Rel.RDB$DEFAULT_SOURCE IS NULL) OR " + "(NOT Fld.RDB$DEFAULT_SOURCE IS NULL))";

				Devart.Dac.TCustomDASQLMonitor.MonitorFactory MonitorClass = Devart.Dac.TDBAccessUtils.SQLMonitorClass(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()) as Devart.Dac.TCustomDASQLMonitor.MonitorFactory;
				uint MessageID = 0;
				// The monitor is notified before execution (true) and after the rows are read
				// (false), using the same MessageID so the two calls pair up.
				if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(MonitorClass) || this.FDataSet.Debug)
					Devart.Dac.TCustomDASQLMonitor.SQLExecute(MonitorClass, this.FDataSet, UpdateQuery.SQL.Text, UpdateQuery.Params, "Get Default Values", ref MessageID, true);
				UpdateQuery.Execute();
				while (!UpdateQuery.Eof)
				{
					TField Field = this.FDataSet.FindField(Devart.Dac.Units.CRFunctions._VarToStr(UpdateQuery.Fields[0].Value));
					if (Field != null)
					{
						// Column 1 being non-null means the column is computed. That takes
						// priority, so a computed column never gets a default expression.
						if (!UpdateQuery.Fields[1].IsNull)
						{
							Field.ReadOnly = true;
						}
						else if (!UpdateQuery.Fields[2].IsNull)
						{
							SetDefaultExpression(FieldValueAsString(UpdateQuery.Fields[2]), Field);
						}
						else if (!UpdateQuery.Fields[3].IsNull)
						{
							SetDefaultExpression(FieldValueAsString(UpdateQuery.Fields[3]), Field);
						}
					}
					UpdateQuery.Next();
				}
				if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(MonitorClass) || this.FDataSet.Debug)
					Devart.Dac.TCustomDASQLMonitor.SQLExecute(MonitorClass, this.FDataSet, UpdateQuery.SQL.Text, UpdateQuery.Params, "Get Default Values", ref MessageID, false);
			}
		}
		
		/// <summary>
		/// New services use a step of 1 and fetch generator values at post time.
		/// </summary>
		public TCustomIBCDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
			FGeneratorStep = 1;
			FGeneratorMode = _TGeneratorMode._gmPost;
		}
		
		/// <summary>
		/// Looks up the primary key constraint of TableName through metadata. When one exists, its
		/// INDEX_NAME replaces the IndexName passed in, and the base builds the key list from it.
		/// BeginConnection and EndConnection bracket the whole lookup, even when it throws.
		/// </summary>
		public override string GetDBKeyList(string TableName, [DefaultParameterValue("")] string IndexName)
		{
			string Result;
			this.BeginConnection();
			try
			{
				TExtTableInfo TableInfo = default(TExtTableInfo);
				(Devart.Dac.TDBAccessUtils.GetSQLInfo(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.FDataSet)).SplitObjectName(TableName, ref TableInfo);
				// A table name given without a schema is qualified with the current schema, so the
				// restrictions name one table.
				if (string.IsNullOrEmpty(TableInfo.Schema))
				{
					TableInfo.Schema = this.GetCurrentSchema();
				}

				TDAMetaData MetaData = new TDAMetaData(null);
				try
				{
					MetaData.Connection = this.UsedConnection();
					Devart.Dac.TDBAccessUtils.SetTransaction(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, MetaData, Devart.Dac.TDBAccessUtils.UsedTransaction(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.FDataSet));
					MetaData.MetaDataKind = "constraints";
					// Restrictions are newline-separated key=value pairs. Only the first row is
					// read, so one primary key per table is assumed.
					MetaData.Restrictions.Text = "table_catalog=" + TableInfo.Catalog + "\r\ntable_schema=" + TableInfo.Schema + "\r\ntable_name=" + TableInfo.Table + "\r\nconstraint_type=primary key";

					MetaData.Open();
					if (!(MetaData.Eof))
					{
						IndexName = Devart.Dac.Units.CRFunctions._VarToStr(MetaData.FieldByName("INDEX_NAME").Value);
					}

					MetaData.Close();
				}
				finally
				{
					MetaData.Free();
				}

				Result = base.GetDBKeyList(TableName, IndexName);
			}
			finally
			{
				this.EndConnection();
			}

			return Result;
		}

		/// <summary>
		/// True when the base allows modification. Otherwise false if the dataset is read-only or
		/// unidirectional, or if it has no custom insert, update or delete SQL and no modifiable
		/// field; true in any other case.
		/// </summary>
		protected internal override bool DetectCanModify()
		{
			bool Result;
			if (!(base.DetectCanModify()))
			{
				if (this.FDataSet.ReadOnly || this.FDataSet.UniDirectional || (this.FDataSet.SQLInsert.Count <= 0 && this.FDataSet.SQLUpdate.Count <= 0 && (this.FDataSet.SQLDelete.Count <= 0 && !(this.FIsAnyFieldCanBeModified))))
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
			}
			else
			{
				Result = true;
			}

			return Result;
		}

		/// <summary>
		/// Builds a COUNT(*) statement from FinalSQL with its ORDER BY removed, then runs it
		/// through CountRecordsBySql. The result stays 0 when the parser does not find the expected
		/// lexemes.
		/// </summary>
		protected internal override int GetRecCount()
		{
			int Result = 0;
			string SQL = this.FDataSet.FinalSQL;
			SQL = Devart.Dac.Units.DBAccess._SetOrderBy(SQL, "", TIBCParser.IBCParserFactory.Instance);
			TGDSConnection Connection = (TGDSConnection)(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()));

			TIBCParser Parser = new TIBCParser(SQL);
			Parser.OmitBlank = false;
			Parser.OmitComment = true;

			try
			{
				int LexFromCode, LexSelect, LexEnd;
				string St;

				TIBCParser tmp0 = Parser;
				int[] tmp1 = new int[2];
				tmp1[0] = 145;
				tmp1[1] = 138;
				// ToLexem stops at the first of lexemes 145 or 138. When 145 comes first, parsing
				// moves on to 138, so LexSelect is always the position after lexeme 138.
				int Lex = tmp0.ToLexem(tmp1);
				if (Lex == 145)
				{
					Lex = Parser.ToLexem(138, true);
				}

				if (Lex != 0)
				{
					LexSelect = (int)(Parser.CurrPos());

					Lex = Parser.ToLexem(112, true);
					if (Lex != 0)
					{
						LexFromCode = (int)(Parser.CurrPos());

						// Only servers where IsFBServer is true and the major version is 2 or
						// higher take the derived-table form. All others use a plain substitution
						// of the select list.
						if (Connection.IsFBServer() && Connection.GetMajorServerVersion() >= 2)
						{
							bool ExistsDistinct = false;
							// Scans to lexeme 7 or the end of the text and notes whether lexeme
							// 142 appears. Without lexeme 7, LexEnd is int.MaxValue, which Copy
							// clamps to the end.
							do
							{
								Lex = Parser.GetNext(out St);
								if (Lex == 142)
									ExistsDistinct = true;
							} while (Lex != 7 && Lex != 0);

							if (Lex == 7)
								LexEnd = (int)(Parser.CurrPos());
							else
								LexEnd = int.MaxValue;

							if (ExistsDistinct)
							{
								// Keeps the text up to LexSelect, then wraps the original select
								// list and clauses in "COUNT(*) FROM (SELECT ... ) q" and appends
								// the text from LexEnd on.
								SQL = IBCStringUtils.Copy(SQL, 1, LexSelect) + " COUNT(*) FROM (SELECT " + IBCStringUtils.Copy(SQL, LexSelect + 1, LexEnd - 1 - LexSelect) + ") q" + IBCStringUtils.Copy(SQL, LexEnd, int.MaxValue);
							}
							else
							{
								// Replaces the select list with " 1 AS C ", keeping the text from
								// four characters before LexFromCode up to LexEnd. It wraps the
								// result in SELECT COUNT(*) FROM ( ... ) q.
								SQL = "SELECT COUNT(*) FROM (\r\n" + IBCStringUtils.Copy(SQL, 1, LexSelect) + " 1 AS C " + IBCStringUtils.Copy(SQL, LexFromCode - 4, LexEnd - LexFromCode + 4) + "\r\n" + ") q" + IBCStringUtils.Copy(SQL, LexEnd, int.MaxValue);
							}
						}
						else
						{
							// Older or other servers: the text up to LexSelect, then " COUNT(*)",
							// then the text from four characters before LexFromCode.
							SQL = Devart.Dac.Units.CRFunctions._Format("%s COUNT(*)%s", new object[] { IBCStringUtils.Copy(SQL, 1, LexSelect), IBCStringUtils.Copy(SQL, LexFromCode - 4, int.MaxValue) });
						}

						Result = CountRecordsBySql(this, SQL);
					}
				}
			}
			finally
			{
				Parser.Free();
			}
			return Result;
		}

		/// <summary>
		/// Makes sure the class constructor of Units.IBCServicesUni runs before this class is first
		/// used.
		/// </summary>
		static TCustomIBCDataSetService()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCServicesUni).TypeHandle);
		}

		/// <summary>
		/// Leaves PSKeyFields unchanged. It returns true only while the dataset is closed.
		/// </summary>
		protected internal override bool PreventPSKeyFields([In] ref string PSKeyFields)
		{
			bool Result = !this.FDataSet.Active;
			return Result;
		}
		
		protected internal override bool NeedPreparePSExecuteCommand()
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// Drops the first seven characters of the trimmed default source and trims again. Example:
		/// "DEFAULT 'x'" becomes "'x'". Under DefaultExpressionOldBehavior it also removes the
		/// enclosing quotes, so 'x' becomes x. In the same mode it swaps the first dot for the
		/// locale separator in numeric fields and marks an empty result with a keyword.
		/// </summary>
		private static void SetDefaultExpression([In] string Value, TField Field)
		{
			string Expression = Elrevia.Vcl.Units.SysUtils.Trim(IBCStringUtils.Copy(Elrevia.Vcl.Units.SysUtils.Trim(Value), 8, int.MaxValue));
			if (Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior)
			{
				if (Expression[0] == '\'' && Expression[Expression.Length - 1] == '\'')
				{
					Expression = IBCStringUtils.Copy(Expression, 2, Expression.Length - 2);
				}
				if (Field is TNumericField && Elrevia.Vcl.Units.SysUtils.DecimalSeparator != "." && Elrevia.Delphi.Units.System.Pos(".", Expression) > 0)
				{
					int DotPos = Elrevia.Delphi.Units.System.Pos(".", Expression);
					// DotPos is 1-based. For "1.5" with separator "," it is 2, so "1" + ',' + "5"
					// gives "1,5".
					Expression = Expression.Substring(0, DotPos - 1) + Elrevia.Vcl.Units.SysUtils.DecimalSeparator[0] + Expression.Substring(DotPos);
				}
				if (string.IsNullOrEmpty(Expression))
				{
					// An empty default would read as "no default", so it is stored as a keyword
					// that GetDefaultExpressionValue turns back into "".
					Expression = "IBDAC_EMPTY_STRING";
				}
			}
			Field.DefaultExpression = Expression;
		}

		private static string FieldValueAsString(TField Field)
		{
			string Result = Devart.Dac.Units.CRFunctions._VarToStr(Field.Value);
			return Result;
		}
		
		/// <summary>
		/// Runs SQL on the shared update query and returns the first column of the first row as an
		/// integer. Parameter values are copied from the owning dataset first.
		/// </summary>
		private static int CountRecordsBySql([In] TCustomIBCDataSetService Self, [In] string SQL)
		{
			// Reconfigures the shared update query for a query statement, which replaces any
			// settings left by earlier use.
			Self.FUpdater.CheckUpdateQuery(Devart.Dac.TStatementType.stQuery);

			int Result;
			TCustomDADataSet Temp = Self.FUpdater.UpdateQuery as TCustomDADataSet;
			Temp.SQL.Text = SQL;

			for (int i = 0, loopTo = Temp.Params.Count - 1; i <= loopTo; i++)
			{
				// A dataset parameter with no name is copied by position. Otherwise the count
				// query's parameter is filled from the dataset parameter of the same name.
				if (string.IsNullOrEmpty(Self.FDataSet.Params[i].Name))
				{
					Temp.Params[i].Assign(Self.FDataSet.Params[i]);
				}
				else
				{
					Temp.Params[i].Assign(Self.FDataSet.ParamByName(Temp.Params[i].Name));
				}
			}

			Devart.Dac.TCustomDASQLMonitor.MonitorFactory MonitorClass = Devart.Dac.TDBAccessUtils.SQLMonitorClass(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.UsedConnection()) as Devart.Dac.TCustomDASQLMonitor.MonitorFactory;
			uint MessageID = 0;
			if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(MonitorClass) || Self.FDataSet.Debug)
				Devart.Dac.TCustomDASQLMonitor.SQLExecute(MonitorClass, Self.FDataSet, SQL, Temp.Params, "Get RecordCount", ref MessageID, true);
			Temp.Execute();
			Result = Temp.Fields[0].AsInteger;
			if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(MonitorClass) || Self.FDataSet.Debug)
				Devart.Dac.TCustomDASQLMonitor.SQLExecute(MonitorClass, Self.FDataSet, SQL, Temp.Params, "Get RecordCount", ref MessageID, false);
			return Result;
		}

		
	}

	public partial class TCustomIBCDataSetUpdater : TDADataSetUpdater
	{
		
		/// <summary>
		/// Owner service cast to the IBC type. It is null if the owner is not a
		/// TCustomIBCDataSetService.
		/// </summary>
		protected internal TCustomIBCDataSetService FDataSetService;
		
		/// <summary>
		/// Fetches the next generator value into the key field's NewValue, but only when the field
		/// is numeric. The fetch is skipped when the mode is _gmPost, IsFBServer is true with major
		/// version 2 or higher, and no custom insert SQL or insert object exists. That is the same
		/// case in which PerformAppend leaves the key to the insert statement and turns on
		/// ReturnParams.
		/// </summary>
		protected internal void GetGeneratorVal()
		{
			TGDSConnection Connection = (TGDSConnection)(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()));

			if (this.FDataSetService.FGeneratorMode != _TGeneratorMode._gmPost || !Connection.IsFBServer() || Connection.GetMajorServerVersion() < 2 || !string.IsNullOrEmpty(this.FDataSet.SQLInsert.Text) || ((this.GetUpdateObject() != null && (this.GetUpdateObject().InsertObject != null || !string.IsNullOrEmpty(this.GetUpdateObject().InsertSQL.Text)))))
			{
				if (this.FDataSetService.KeyGeneratorField is TNumericField)
				{
					// Example: generator GEN_A with step 1 gives "SELECT GEN_ID(GEN_A, 1) FROM
					// RDB$DATABASE". The name goes through NormalizeStrValue so quoting follows
					// the dataset's QuoteNames.
					object GeneratorValue = this.SelectDbValue("Get generator value", Devart.Dac.Units.CRFunctions._Format("SELECT GEN_ID(%s, %d) FROM RDB$DATABASE", new object[] { this.FDataSetService.NormalizeStrValue(this.FDataSetService.FKeyGenerator), this.FDataSetService.FGeneratorStep }));

					this.FDataSetService.KeyGeneratorField.NewValue = GeneratorValue;
				}
			}
		}

		/// <summary>
		/// Passes SQLType to command property 1013 of the update query, whichever of the two
		/// supported classes it is. Any other class only triggers a debug assertion naming its
		/// type.
		/// </summary>
		protected internal void SetUpdateParsedSQLType(int SQLType)
		{
			if (this.FUpdateQuery != null)
			{
				if (this.FUpdateQuery is TCustomDADataSet)
				{
					(Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)(this.FUpdateQuery))).SetProp(1013, Elrevia.Vcl.VariantHelper.op_Implicit(SQLType));
				}
				else if (this.FUpdateQuery is TCustomDASQL)
				{
					(Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDASQL)(this.FUpdateQuery))).SetProp(1013, Elrevia.Vcl.VariantHelper.op_Implicit(SQLType));
				}
				else
				{
					global::System.Diagnostics.Debug.Assert(false, this.FUpdateQuery.GetType().Name);
				}
			}
		}
		
		/// <summary>
		/// Where IsFBServer is true, savepoints need 1.5 or later; on other servers they need 7.1
		/// or later. Example: 1.0 gives false and 2.1 gives true on the first kind; 7.0 gives false
		/// and 7.1 gives true on the second.
		/// </summary>
		protected internal override bool SavepointAllowed()
		{
			TGDSConnection Connection = (TGDSConnection)(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()));

			bool Result;
			if (Connection.IsFBServer())
			{
				if (Connection.GetMajorServerVersion() > 1 || (Connection.GetMajorServerVersion() == 1 && Connection.GetMinorServerVersion() >= 5))
				{
					Result = true;
				}
				else
				{
					Result = false;
				}
			}
			else if (Connection.GetMajorServerVersion() > 7 || (Connection.GetMajorServerVersion() == 7 && Connection.GetMinorServerVersion() >= 1))
			{
				Result = true;
			}
			else
			{
				Result = false;
			}

			return Result;
		}

		protected internal override bool CanRefreshByLock()
		{
			bool Result = false;
			return Result;
		}

		/// <summary>
		/// A parameter named with a RET_ prefix, in any case, is mapped to the field without the
		/// prefix unless a field is really named that way. Example: RET_ID becomes ID when there is
		/// no RET_ID field.
		/// </summary>
		protected internal override TField FieldByParamName([In] ref string ParamName, [In] ref bool Old, [In] ref int AFieldNo)
		{
			TField Result;
			if (Elrevia.Vcl.Units.SysUtils.CompareText(IBCStringUtils.Copy(ParamName, 1, 4), "RET_") == 0 && this.FDataSet.FindField(ParamName) == null)
			{
				ParamName = IBCStringUtils.Copy(ParamName, 5, ParamName.Length - 4);
			}
			Result = base.FieldByParamName(ref ParamName, ref Old, ref AFieldNo);
			return Result;
		}

		/// <summary>
		/// Turns keyword defaults into values. NOW and anything starting with CURRENT_TIME (this
		/// includes CURRENT_TIMESTAMP) give the current date and time. TODAY and CURRENT_DATE give
		/// today, and TOMORROW and YESTERDAY shift today by one day. The empty-string keyword from
		/// SetDefaultExpression gives "". Matching is case-sensitive after trimming, and anything
		/// else goes to the base.
		/// </summary>
		public override bool GetDefaultExpressionValue(string DefExpr, [Variant] ref object Value)
		{
			bool Result = true;
			DefExpr = Elrevia.Vcl.Units.SysUtils.Trim(DefExpr);
			if (DefExpr == "NOW" || Elrevia.Delphi.Units.System.Pos("CURRENT_TIME", DefExpr) == 1 || Elrevia.Delphi.Units.System.Pos("CURRENT_TIMESTAMP", DefExpr) == 1)
			{
				Value = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.Now());
			}
			else if (DefExpr == "TODAY" || DefExpr == "CURRENT_DATE")
			{
				Value = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.Date());
			}
			else if (DefExpr == "TOMORROW")
			{
				Value = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.Date() + 1d);
			}
			else if (DefExpr == "YESTERDAY")
			{
				Value = Elrevia.Vcl.VariantHelper.op_Implicit(Elrevia.Vcl.Units.SysUtils.Date() - 1d);
			}
			else if (DefExpr == "IBDAC_EMPTY_STRING")
			{
				Value = Elrevia.Vcl.VariantHelper.op_Implicit("");
			}
			else
			{
				Result = base.GetDefaultExpressionValue(DefExpr, ref Value);
			}

			return Result;
		}

		static TCustomIBCDataSetUpdater()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCServicesUni).TypeHandle);
		}

		protected internal override bool UseParamType()
		{
			bool Result = true;
			return Result;
		}

		/// <summary>
		/// True when the base requires return parameters. Otherwise true only while inserting, and
		/// only when DML refresh is on or an identity field exists.
		/// </summary>
		protected internal override bool NeedReturnParams()
		{
			bool Result;
			if (!(base.NeedReturnParams()))
			{
				if (this.FDataSet.State != Elrevia.Vcl.TDataSetState.dsInsert || (!(this.FDataSetService.IsDMLRefresh()) && this.FDataSetService.IdentityField == null))
				{
					Result = false;
				}
				else
				{
					Result = true;
				}
			}
			else
			{
				Result = true;
			}

			return Result;
		}

		/// <summary>
		/// Edits connect in advance only under pessimistic locking without cached updates.
		/// </summary>
		protected internal override bool IsNeedEditPreconnect()
		{
			bool Result;
			if (this.FDataSet.CachedUpdates || this.GetLockMode() != Devart.Dac.TLockMode.lmPessimistic)
			{
				Result = false;
			}
			else
			{
				Result = true;
			}

			return Result;
		}

		/// <summary>
		/// Inserts connect in advance in _gmInsert mode, because PrepareAppend then queries the
		/// generator at append time.
		/// </summary>
		protected internal override bool IsNeedInsertPreconnect()
		{
			bool Result = this.FDataSetService.FGeneratorMode == _TGeneratorMode._gmInsert;
			return Result;
		}

		/// <summary>
		/// In _gmInsert mode the key value is taken when the record is appended, before it is
		/// posted.
		/// </summary>
		protected internal override void PrepareAppend()
		{
			if (this.FDataSetService.KeyGeneratorField != null && this.FDataSetService.FGeneratorMode == _TGeneratorMode._gmInsert)
			{
				this.GetGeneratorVal();
			}
		}

		/// <summary>
		/// Posts an insert. In _gmPost mode it fetches the key first unless the insert statement is
		/// left to supply it (FByStatement).
		/// </summary>
		protected internal override bool PerformAppend()
		{
			bool Result;

			bool SaveReturnParams = this.FDataSet.Options.ReturnParams;
			bool SaveStrictUpdate = this.FDataSet.Options.StrictUpdate;

			// FByStatement needs all of these: no custom insert SQL, no update-object insert, a
			// key generator field, IsFBServer true and major version 2 or higher.
			bool FByStatement = string.IsNullOrEmpty(this.FDataSet.SQLInsert.Text)
				&& !(this.GetUpdateObject() != null && (this.GetUpdateObject().InsertObject != null || !string.IsNullOrEmpty(this.GetUpdateObject().InsertSQL.Text)))
				&& this.FDataSetService.KeyGeneratorField != null
				&& ((TGDSConnection)(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()))).IsFBServer()
				&& ((TGDSConnection)(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, this.UsedConnection()))).GetMajorServerVersion() >= 2;
			if (FByStatement)
			{
				// For this one insert, return parameters are forced on and strict update is off.
				// The saved options are restored in finally, even if the insert throws.
				this.FDataSet.Options.ReturnParams = true;
				this.FDataSet.Options.StrictUpdate = false;
			}

			try
			{
				if (this.FDataSetService.KeyGeneratorField != null && this.FDataSetService.FGeneratorMode == _TGeneratorMode._gmPost && !(FByStatement))
					this.GetGeneratorVal();
				Result = base.PerformAppend();
			}
			finally
			{
				if (FByStatement)
				{
					this.FDataSet.Options.ReturnParams = SaveReturnParams;
					this.FDataSet.Options.StrictUpdate = SaveStrictUpdate;
				}
			}

			return Result;
		}

		public TCustomIBCDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
			this.FDataSetService = AOwner as TCustomIBCDataSetService;
		}

		/// <summary>
		/// After the base prepares the shared update query, it adds these settings. Lock statements
		/// never autocommit; other statements follow the service's setting. Fetch-all is on and
		/// record counting and name quoting are off. Command property 1012 mirrors the dataset's
		/// StrictUpdate.
		/// </summary>
		protected internal override void CheckUpdateQuery([In] TStatementType StatementType)
		{
			base.CheckUpdateQuery(StatementType);
			TCustomDADataSet UpdateQuery = (TCustomDADataSet)(this.FUpdateQuery);

			if (StatementType == Devart.Dac.TStatementType.stLock)
			{
				Devart.Dac.TDBAccessUtils.SetAutoCommit(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UpdateQuery, false);
			}
			else
			{
				Devart.Dac.TDBAccessUtils.SetAutoCommit(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UpdateQuery, this.FDataSetService.IsAutoCommit());
			}

			Devart.Dac.TDBAccessUtils.SetFetchAll(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UpdateQuery, true);
			UpdateQuery.Options.QueryRecCount = false;
			UpdateQuery.Options.QuoteNames = false;
			Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UpdateQuery).SetProp(1012, Elrevia.Vcl.VariantHelper.op_Implicit(this.FDataSet.Options.StrictUpdate));
		}

		/// <summary>
		/// Reads one property from the source record set and writes it to the destination.
		/// CopyCommandProp does the same for commands.
		/// </summary>
		private static void CopyRecordSetProp([In] ref RecordSetCommandPair Pair, int Prop)
		{
			object V = null;
			Pair.SourceRecordSet.GetProp(Prop, ref V);
			Pair.DestRecordSet.SetProp(Prop, V);
		}

		private static void CopyCommandProp([In] ref RecordSetCommandPair Pair, int Prop)
		{
			object V = null;
			Pair.SourceCommand.GetProp(Prop, ref V);
			Pair.DestCommand.SetProp(Prop, V);
		}

		/// <summary>
		/// Gives the update query the dataset's values for a fixed list of record-set and command
		/// properties. CheckIRecordSet runs first so the source record set exists.
		/// </summary>
		protected internal override void SetUpdateQueryOptions([In] TStatementType StatementType)
		{
			this.CheckIRecordSet();

			RecordSetCommandPair Pair = new RecordSetCommandPair();

			Pair.SourceRecordSet = this.GetIRecordSet();
			Pair.DestRecordSet = Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)(this.FUpdateQuery));
			Pair.SourceCommand = this.GetICommand();
			Pair.DestCommand = Devart.Dac.TDBAccessUtils.GetICommand(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)(this.FUpdateQuery));

			CopyRecordSetProp(ref Pair, 50);
			CopyCommandProp(ref Pair, 1017);
			CopyCommandProp(ref Pair, 1016);
			CopyRecordSetProp(ref Pair, 1018);
			CopyCommandProp(ref Pair, 1019);
			CopyRecordSetProp(ref Pair, 1020);
			CopyRecordSetProp(ref Pair, 1021);
			CopyCommandProp(ref Pair, 54);
		}

		protected internal override bool BatchUpdate()
		{
			bool Result = false;
			return Result;
		}
	}
}
