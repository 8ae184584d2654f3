/*
 * Extends the generic dataset service for an OLE DB based SQL Server access layer. It creates the
 * MS-specific updater and SQL generator and reads connection and cursor settings through numeric
 * property ids. It also supplies field metadata: origins, numeric ranges, key and data field
 * lists, and server default values. Identity and row-version fields are found among the record
 * set's descriptors for the table being updated, and the row-version descriptor is kept for the
 * TimestampField property. Record counting rewrites the final SQL into a COUNT query and runs it
 * on the updater's update query, which GetFilestreamContext reuses as well.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;

namespace Devart.Sdac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataSetService : Devart.Dac.TDADataSetService
	{
	/// <summary>
	/// Typed view of the updater, assigned in SetDataSetUpdater; it is null when the updater passed
	/// in is not a TCustomMSDataSetUpdater.
	/// </summary>
	protected internal TCustomMSDataSetUpdater FUpdater;
	/// <summary>
	/// FQueryIdentity, FCheckRowVersion, FLockType and FLockObject are written only by SetProp
	/// under ids 101 to 104.
	/// </summary>
	protected internal bool FQueryIdentity;
	protected internal bool FCheckRowVersion;
	protected internal _TMSLockType FLockType;
	protected internal _TMSLockObject FLockObject;
	/// <summary>
	/// Filled as a side effect of DetectIdentityField and exposed through the TimestampField
	/// property.
	/// </summary>
	protected internal TOLEDBFieldDesc FTimestampField;
	protected internal override void CreateDataSetUpdater() {
		// Goes through SetDataSetUpdater rather than the base field so that FUpdater is set to the
		// same object.
		SetDataSetUpdater(new TCustomMSDataSetUpdater(this));
	}
	protected internal override void SetDataSetUpdater(Devart.Dac.TDataSetUpdater Value) {
		base.SetDataSetUpdater(Value);
		FUpdater = Value as TCustomMSDataSetUpdater;
	}
	protected internal override void CreateSQLGenerator() {
		SetSQLGenerator(new TCustomMSSQLGenerator(this));
	}
	protected internal TOLEDBConnection GetIConnection() {
		// In debug builds a connection that is not a TOLEDBConnection trips the assertion;
		// otherwise the method returns null and callers that dereference it will fail.
		TOLEDBConnection Result = Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TOLEDBConnection;
		if (Result == null)
			System.Diagnostics.Debug.Assert(false, "Assertion failure");
		return Result;
	}
	protected internal TOLEDBProvider GetOLEDBProvider() {
		TOLEDBProvider Result;
		object V = default(object);
		// GetOLEDBProvider, GetDatabase, GetCursorType, GetCursorUpdate and IsUniqueRecords all
		// read a boxed value by numeric property id and then convert or cast it.
		GetIConnection().GetProp(1028, ref V);
		Result = (TOLEDBProvider)V;
		return Result;
	}
	protected internal string GetDatabase() {
		string Result;
		object V = default(object);
		GetIConnection().GetProp(38, ref V);
		// Convert.ToString turns a null result into an empty string rather than null.
		Result = Convert.ToString(V);
		return Result;
	}
	protected internal TOLEDBRecordSet GetIRecordSet() {
		// Null when the base record set is not an OLE DB record set; GetCursorType asserts against
		// that case, but the other getters do not check.
		TOLEDBRecordSet Result = base.GetIRecordSet() as TOLEDBRecordSet;
		return Result;
	}
	protected internal TMSCursorType GetCursorType() {
		if (GetIRecordSet() == null)
			System.Diagnostics.Debug.Assert(false, "Assertion failure");
		TMSCursorType Result;
		object V = default(object);
		GetIRecordSet().GetProp(1009, ref V);
		Result = (TMSCursorType)V;
		return Result;
	}
	protected internal bool GetCursorUpdate() {
		bool Result;
		object V = default(object);
		GetIRecordSet().GetProp(1012, ref V);
		// Convert.ToBoolean maps a null value to false.
		Result = Convert.ToBoolean(V);
		return Result;
	}
	protected internal bool IsFullRefresh() {
		bool Result = base.IsFullRefresh();
		return Result;
	}
	protected internal bool IsDMLRefresh() {
		bool Result = base.IsDMLRefresh();
		return Result;
	}
	protected internal bool IsUniqueRecords() {
		bool Result;
		object V = default(object);
		GetIRecordSet().GetProp(1008, ref V);
		Result = Convert.ToBoolean(V);
		return Result;
	}
	protected internal override void InitCursor() {
		base.InitCursor();
		// A float data field whose precision is still 15 gets its precision from the descriptor
		// length, but only for descriptor data types 5 and 12; calculated and lookup fields are
		// left alone.
		for (int i = 0; i < this.FDataSet.Fields.Count; ++i) {
			TField Field = this.FDataSet.Fields[i];
			Devart.Dac.TFieldDesc FieldDesc = this.FDataSet.GetFieldDesc(Field);
			if (Field is TFloatField && ((Field as TFloatField).Precision == 15) && Field.FieldKind == TFieldKind.fkData) {
				switch (FieldDesc.DataType)
				{
				case 5:
				case 12:
					(Field as TFloatField).Precision = FieldDesc.Length;
					break;
				}
			}
		}
	}
	protected internal override void CloseCursor() {
		base.CloseCursor();
	}
	protected internal override void SetFieldOrigin(TField Field, Devart.Dac.TCRFieldDesc FieldDesc) {
		if (Field.FieldKind == TFieldKind.fkData) {
			TOLEDBFieldDesc OLEDBFieldDesc = FieldDesc as TOLEDBFieldDesc;
			// Origin becomes the generated table name, built from the base catalog, schema and
			// table plus the current database, followed by a dot and the normalized column name.
			string TableName = Devart.Sdac.Units.OLEDBAccessUni.GenerateTableName(OLEDBFieldDesc.BaseCatalogName, OLEDBFieldDesc.BaseSchemaName, OLEDBFieldDesc.BaseTableName, GetDatabase());
			Field.Origin = TableName + "." + Devart.Sdac.Units.OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(OLEDBFieldDesc.ActualName, false, false);
		}
	}
	protected internal void DetectIdentityFields(out TOLEDBFieldDesc IdentityField, out TOLEDBFieldDesc TimeStampField) {
		IdentityField = null;
		TimeStampField = null;
		TOLEDBFieldDesc FieldDesc = default(TOLEDBFieldDesc);
		Devart.Dac.TCRRecordSet RecordSet = GetIRecordSet();
		// The scan runs from the last field to the first, so when several fields qualify, the one
		// with the lowest index is the one left in the out parameter.
		for (int i = RecordSet.FieldCount - 1; i >= 0; --i)
		{
			FieldDesc = RecordSet.Fields[i] as TOLEDBFieldDesc;
			if ((FieldDesc.FieldDescKind == Devart.Dac.TFieldDescKind.fdkData) && !FieldDesc.Hidden) {
				if (FieldDesc.IsAutoIncrement) {
					// Auto-increment fields are made read-only under SetFieldsReadOnly whatever
					// table they belong to; only those of the updating table become the identity
					// field.
					if (FDataSet.Options.SetFieldsReadOnly) {
						FieldDesc.ReadOnly = true;
					}
					if ((UpdatingTableInfo != null) && object.Equals(FieldDesc.TableInfo, UpdatingTableInfo)) {
						/// update only one auto inc field
						IdentityField = FieldDesc;
					}
				}
				if (FieldDesc.IsTimestamp) {
					/// update only one rowversion field
					if ((UpdatingTableInfo != null) && object.Equals(FieldDesc.TableInfo, UpdatingTableInfo)) {
						TimeStampField = FieldDesc;
					}
				}
			}
		} // for
	}
	protected internal override Devart.Dac.TCRFieldDesc DetectIdentityField() {
		Devart.Dac.TCRFieldDesc Result;
		TOLEDBFieldDesc IdentityField = default(TOLEDBFieldDesc);
		// The timestamp result goes straight into FTimestampField, so each identity detection also
		// refreshes the TimestampField property.
		DetectIdentityFields(out IdentityField, out FTimestampField);
		Result = IdentityField;
		return Result;
	}
	protected internal override bool DetectCanModify() {
		// && binds tighter than ||, so the custom-SQL test applies only when no field can be
		// modified. Modification is refused only if the base also refuses and the dataset is
		// read-only, unidirectional, or has no modifiable field and no custom insert, update or
		// delete SQL.
		if ((!base.DetectCanModify()) && (FDataSet.ReadOnly || FDataSet.UniDirectional || (!FIsAnyFieldCanBeModified) && (FDataSet.SQLInsert.Count <= 0) && (FDataSet.SQLUpdate.Count <= 0) && (FDataSet.SQLDelete.Count <= 0))) {
			return false;
		}
		else
			return true;
	}
	protected internal override bool CanUseAllKeyFields() {
		bool Result;
		Result = true;
		return Result;
	}
	protected internal void FillFieldDescs(out Devart.Dac.TCRFieldDesc[] FieldDescs, bool FillKeyFieldDescs, bool ForceUseAllFields) {
		FieldDescs = null;
		// FieldDescs stays null when either field list is empty or no field qualifies; otherwise
		// the array grows by one for each match.
		if ((FDataSet.Fields.Count != 0) && (GetIRecordSet().Fields.Count != 0))
			for (int i = 0; i < FDataSet.Fields.Count; ++i)
			{
				TField Field = FDataSet.Fields[i];
				if (Field.FieldKind == TFieldKind.fkData) {
					TOLEDBFieldDesc FieldDesc = (TOLEDBFieldDesc)FDataSet.GetFieldDesc(Field);
					// Without ForceUseAllFields only fields of the updating table count, and a
					// null UpdatingTableInfo matches only descriptors whose TableInfo is also
					// null.
					if (ForceUseAllFields || object.Equals(FieldDesc.TableInfo, UpdatingTableInfo)) {
						if (FillKeyFieldDescs) {
							// Key mode takes key or auto-increment columns, and data mode takes
							// every writable column of the same set.
							if (FieldDesc.IsKey || FieldDesc.IsAutoIncrement) {
								Array.Resize(ref FieldDescs, (FieldDescs != null ? FieldDescs.Length : 0) + 1);
								FieldDescs[FieldDescs.Length - 1] = FieldDesc;
							}
						}
						else {
							if (!FieldDesc.ReadOnly) {
								Array.Resize(ref FieldDescs, (FieldDescs != null ? FieldDescs.Length : 0) + 1);
								FieldDescs[FieldDescs.Length - 1] = FieldDesc;
							}
						}
					}
				}
			} // for
	}
	protected internal override void FillKeyFieldDescs(out Devart.Dac.TCRFieldDesc[] KeyFieldDescs, bool ForceUseAllKeyFields) {
		// Explicit key fields or a known identity field let the base build the key list; otherwise
		// the key-flagged and auto-increment descriptors are used.
		if (!string.IsNullOrEmpty(GetKeyFields()) || (IdentityField != null))
			base.FillKeyFieldDescs(out KeyFieldDescs, ForceUseAllKeyFields);
		else
			FillFieldDescs(out KeyFieldDescs, true, ForceUseAllKeyFields);
	}
	protected internal override void FillDataFieldDescs(out Devart.Dac.TCRFieldDesc[] DataFieldDescs, bool ForceUseAllKeyFields) {
		FillFieldDescs(out DataFieldDescs, false, ForceUseAllKeyFields);
	}
	protected internal override void FillFieldsDefaultValues() {
		// Requires the DefaultValues option and an updating table. Column metadata for that table
		// is read row by row, and each column that has a matching dataset field and a non-null
		// DEFAULT_VALUE sets that field's DefaultExpression.
		if ((FDataSet.Options.DefaultValues) && (UpdatingTableInfoIdx != -1)) {
			Devart.Dac.TDAMetaData MetaData = new Devart.Dac.TDAMetaData(null);
			try {
				MetaData.Connection = UsedConnection();
				MetaData.MetaDataKind = "columns";
				MetaData.Restrictions.Text = "table_name=" + GetTablesInfo()[FUpdatingTableInfoIdx].TableName;
				MetaData.Open();

				while (!MetaData.Eof) {
					TField Field = FDataSet.FindField(MetaData.FieldByName("COLUMN_NAME").AsString);
					if ((Field != null) && !MetaData.FieldByName("DEFAULT_VALUE").IsNull) {
						string Value = MetaData.FieldByName("DEFAULT_VALUE").AsString;
						if (Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior) {
							switch (Field.DataType)
							{
							case TFieldType.ftBoolean:
								// Under the old behavior, a boolean default of "0" or "((0))"
								// becomes false and any other text becomes true, rendered by
								// BoolToStr with its second argument set.
								Field.DefaultExpression = Elrevia.Vcl.Units.SysUtils.BoolToStr(!((Value == "0") || (Value == "((0))")), true);
								break;
							case TFieldType.ftFloat:
							case TFieldType.ftBCD:
							case TFieldType.ftFMTBcd:
								// Numeric defaults have "." replaced by the local decimal
								// separator, for example "1.5" becomes "1,5" where the separator
								// is a comma.
								Field.DefaultExpression = Elrevia.Vcl.Units.SysUtils.StringReplace(Value, ".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, (Elrevia.Vcl.TReplaceFlags)1);
								break;
							default:
								Field.DefaultExpression = Value;
								break;
							}
						} else {
							Field.DefaultExpression = Value;
						}
					}
					MetaData.Next();
				}
			} finally {
				// The metadata object is freed even if opening or reading it raises.
				MetaData.Free();
			}
		}
	}
	protected internal override int GetRecCount() {
		int Result;
		object RowCountActive = default(object);
		GetIRecordSet().GetProp(1037, ref RowCountActive);
		// A server count is used only when QueryRecCount is set, and the data is either not fully
		// fetched or property 1037 reads true. Statements whose first parameter is a result
		// parameter are excluded; all other cases fall back to the base count.
		if ((!IsFetchAll() || Convert.ToBoolean(RowCountActive)) && FDataSet.Options.QueryRecCount
			&& !((FDataSet.Params.Count > 0) && (FDataSet.Params[0].ParamType == TParamType.ptResult))) {
			string SQL = FDataSet.FinalSQL;
			// The order-by clause is set to empty text before parsing, so the count query does not
			// carry it.
			SQL = Devart.Dac.Units.DBAccess._SetOrderBy(SQL, "", TMSParser.ParserFactory.Instance);
			bool ParamUsed = false;
			TMSParser Parser = new TMSParser(SQL);
			Parser.OmitBlank = false;
			Parser.OmitComment = true;
			try {
				bool NeedsSubquery = false;
				// Lexem codes are searched for in order. If neither starting lexem is found, Code
				// stays 0 and the SQL is counted unchanged, with the first column of its result
				// taken as the count.
				int Code = Parser.ToLexem(new int[] { 145, 138 });
				bool IsWith = Code == 145;
				if (IsWith)
					Code = Parser.ToLexem(138, true);
				if (Code != 0) {
					int SelectPos = (int)Parser.CurrPos();
					do {
						// Up to lexem 112 this loop marks that a subquery is needed when any of
						// 100, 107 or 1014 occurs. Each 138 found on the way moves SelectPos
						// forward.
						Code = Parser.ToLexem(new int[] { 100, 107, 1014, 112, 138 });
						switch (Code) {
						case 100:
						case 107:
						case 1014:
							NeedsSubquery = true;
							break;
						case 138:
							SelectPos = (int)Parser.CurrPos();
							break;
						}
					} while ((Code != 0) && (Code != 112));
					// FromPos is 0 when lexem 112 never appears, which sends the rewrite to one of
					// the subquery forms below.
					int FromPos = (Code == 112) ? (int)Parser.CurrPos() : 0;
					do {
						Code = Parser.ToLexem(new int[] { 142, 7 });
						if (Code == 142)
							NeedsSubquery = true;
					} while ((Code != 7) && (Code != 0));
					// When lexem 7 is not found, EndPos is int.MaxValue, and CopyString clips the
					// copy to the end of the text.
					int EndPos = (Code == 7) ? (int)Parser.CurrPos() : int.MaxValue;

					if ((FromPos > 0) && !NeedsSubquery) {
						// The direct form replaces the select list with COUNT(*), keeping the text
						// from four characters before FromPos. The compact provider and statements
						// flagged IsWith use a result column; other providers assign the count to
						// an output parameter.
						if ((GetOLEDBProvider() == TOLEDBProvider.prCompact) || IsWith)
							SQL = CopyString(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT " + CopyString(SQL, FromPos - 4, int.MaxValue);
						else {
							ParamUsed = true;
							// With ParamCheck on, the parameter is named so it can be parsed;
							// otherwise a positional marker is used and ExecuteCountSQL adds the
							// parameter slots itself.
							string ParamName = FDataSet.ParamCheck ? ":PCOUNT" : "?";
							// The text kept before "SET " stops six characters before SelectPos,
							// and ParamUsed tells ExecuteCountSQL to read the count from parameter
							// 0.
							SQL = CopyString(SQL, 1, SelectPos - 6) + "SET " + ParamName + " = (SELECT COUNT(*)" + CopyString(SQL, FromPos - 4, int.MaxValue) + ")";
						}
					}
					else if (NeedsSubquery)
						SQL = CopyString(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT FROM (SELECT " + CopyString(SQL, SelectPos + 1, EndPos - 1 - SelectPos) + ") q";
					else
						SQL = CopyString(SQL, 1, SelectPos) + " COUNT(*) AS FCOUNT FROM (SELECT " + CopyString(SQL, SelectPos + 1, EndPos - 1 - SelectPos) + " f) q";
				}
			} finally {
				Parser.Free();
			}
			// An empty rewritten statement yields a count of 0 without touching the server.
			if (!string.IsNullOrEmpty(SQL))
				Result = ExecuteCountSQL(ParamUsed, SQL);
			else
				Result = 0;
		}
		else
			Result = base.GetRecCount();
		return Result;
	}
	protected internal override void SetNumberRange(TFieldDef FieldDef) {
		double UpperBound, LowerBound;
		TField Field;
		TOLEDBFieldDesc OLEDBFieldDesc;
		// The provider version is read before the field lookup and decides the compact-edition
		// branches of types 3 and 12.
		int ProviderVerNumber = GetIConnection().ProviderPrimaryVer;
			Field = FDataSet.FindField(FieldDef.Name);
			if (Field != null) {
				OLEDBFieldDesc = FDataSet.GetFieldDesc(Field) as TOLEDBFieldDesc;
				// Each branch casts the field to a specific class and sets its bounds, so the
				// field object must be of that class for the descriptor's type.
				if ((OLEDBFieldDesc.DataType == 5) && ((OLEDBFieldDesc.SubDataType & 2) != 0)) {
					if (!(Field is TWordField))
						System.Diagnostics.Debug.Assert(false, "Assertion failure");
					(Field as TWordField).MinValue = 0;
					(Field as TWordField).MaxValue = 255;
				} else 
					switch (OLEDBFieldDesc.DataType) {
					case 0:
					case 1:
						break;
					case 2:
						(Field as TIntegerField).MinValue = -128;
						(Field as TIntegerField).MaxValue = 127;
						break;
					case 3:
						if (Devart.Sdac.Units.OLEDBAccessUni.IsCompactEdition(ProviderVerNumber)) {
							(Field as TSmallintField).MinValue = -32768;
							(Field as TSmallintField).MaxValue = 32767;
						} else {
							(Field as TIntegerField).MinValue = -32768;
							(Field as TIntegerField).MaxValue = 32767;
						}
						break;
					case 4:
						(Field as TIntegerField).MinValue = -2147483647;
						(Field as TIntegerField).MaxValue = 2147483647;
						break;
					case 5:
						// A scale of 255 selects fixed floating ranges: about ±3.4e38 when the
						// length is 7, and about ±1.79e308 otherwise.
						if (OLEDBFieldDesc.Scale == 255) {
							if (OLEDBFieldDesc.Length == 7) {
								(Field as TFloatField).MinValue = -3.4e38;
								(Field as TFloatField).MaxValue = 3.4e38;
							} else {
								(Field as TFloatField).MinValue = -1.79e308;
								(Field as TFloatField).MaxValue = 1.79e308;
							}
						} else
							if (OLEDBFieldDesc.Length > 0) {
								(Field as TFloatField).Precision = OLEDBFieldDesc.Length;
								// The bound is 10^(Length−Scale) − 10^(−Scale). For example,
								// Length 5 and Scale 2 give 1000 − 0.01 = 999.99, and the minimum
								// is then −999.99.
								if (IsFinite(UpperBound = Elrevia.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale)))
									(Field as TFloatField).MaxValue = UpperBound;
								else
									throw new System.OverflowException();
								if (IsFinite(LowerBound = -(Field as TFloatField).MaxValue))
									(Field as TFloatField).MinValue = LowerBound;
								else
									throw new System.OverflowException();
							}
						break;
					case 6:
					case 7:
					case 8:
						break;
					case 9:
						(Field as TWordField).MinValue = 0;
						(Field as TWordField).MaxValue = 65535;
						break;
					case 10:
						break;
					case 11:
						(Field as TLargeintField).MinValue = -9223372036854775807L;
						(Field as TLargeintField).MaxValue = 9223372036854775807L;
						break;
					case 12:
						if (Devart.Sdac.Units.OLEDBAccessUni.IsCompactEdition(ProviderVerNumber)) {// Compact edition
							(Field as TCurrencyField).MinValue = -9.223372036854776e14;
							(Field as TCurrencyField).MaxValue = 9.223372036854776e14;
						} else if (OLEDBFieldDesc.Length == 10) {// SQL Server SmallMoney
							(Field as TFloatField).MinValue = -214748.3648;
							(Field as TFloatField).MaxValue = 214748.3647;
						} else if (OLEDBFieldDesc.Length == 19) {// SQL Server Money
							(Field as TFloatField).MinValue = -9.223372036854776e14;
							(Field as TFloatField).MaxValue = 9.223372036854776e14;
						}
						break;
					case 13:
					case 14:
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
						break;
					case 27:
						(Field as TBCDField).Precision = OLEDBFieldDesc.Length;
						// Precision is always copied, but bounds are set only for lengths 1 to 15.
						// For example, Length 20 leaves MinValue and MaxValue untouched.
						if (!((OLEDBFieldDesc.Length <= 0) || (OLEDBFieldDesc.Length > 15))) {
							if (IsFinite(UpperBound = Elrevia.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale)))
								(Field as TBCDField).MaxValue = (Elrevia.Delphi.Currency)UpperBound;
							else
								throw new System.OverflowException();
							(Field as TBCDField).MinValue =  -(Field as TBCDField).MaxValue;
						}
						break;
					case 28:
						(Field as TFMTBCDField).Precision = OLEDBFieldDesc.Length;
						if (!((OLEDBFieldDesc.Length <= 0) || (OLEDBFieldDesc.Length > 15))) {
							if (!IsFinite(UpperBound = Elrevia.Vcl.Units.Math.IntPower(10, OLEDBFieldDesc.Length - OLEDBFieldDesc.Scale) - Elrevia.Vcl.Units.Math.IntPower(10, -OLEDBFieldDesc.Scale)))
								throw new System.OverflowException();
							(Field as TFMTBCDField).MaxValue = Elrevia.Vcl.Units.SysUtils.FloatToStr(UpperBound);
							if (IsFinite(LowerBound = -UpperBound))
								(Field as TFMTBCDField).MinValue = Elrevia.Vcl.Units.SysUtils.FloatToStr(LowerBound);
							else
								throw new System.OverflowException();
						}
						break;
					}
			}
	}
	protected internal override void InitMasterParams(Devart.Dac.TDAParams Params) {
		string MasterField = default(string);
		int I = default(int);
		Devart.Dac.TDAParam Param = default(Devart.Dac.TDAParam);
		// Acts only when master and detail field lists are set and the master dataset is absent or
		// closed. Local master-detail mode and prepared statements are also skipped.
		if ((FDataSet.DataSource != null) && !string.IsNullOrEmpty(FDataSet.MasterFields) && !string.IsNullOrEmpty(FDataSet.DetailFields))
			if ((FDataSet.DataSource.DataSet == null) || !FDataSet.DataSource.DataSet.Active)
				if (!FDataSet.Options.LocalMasterDetail && !FDataSet.Prepared) {
					I = 1;
					while (true) {
						MasterField = Elrevia.Vcl.Units.Db.ExtractFieldName(FDataSet.MasterFields, ref I);
						if (string.IsNullOrEmpty(MasterField))
							break;
						Param = Params.FindParam(MasterField);
						if (Param != null)
							if (Param.DataType == Elrevia.Vcl.TFieldType.ftUnknown)
								Param.DataType = Elrevia.Vcl.TFieldType.ftString;
					}
				}
	}
	protected internal override void WriteFieldXMLDataType(TField Field, Devart.Dac.TFieldDesc FieldDesc, string FieldAlias, System.Xml.XmlTextWriter XMLWriter) {
		base.WriteFieldXMLDataType(Field, FieldDesc, FieldAlias, XMLWriter);
		if ((FieldDesc as TOLEDBFieldDesc != null) && (FieldDesc as TOLEDBFieldDesc).IsAutoIncrement) {
			// Auto-increment fields get rs:maybenull="false" when they are not required or are
			// read-only.
			if (!Field.Required || Field.ReadOnly)
				XMLWriter.WriteAttributeString("rs:maybenull", "false");
		}
	}
	protected internal override void WriteFieldXMLAttributeType(TField Field, Devart.Dac.TFieldDesc FieldDesc, string FieldAlias, System.Xml.XmlTextWriter XMLWriter) {
		base.WriteFieldXMLAttributeType(Field, FieldDesc, FieldAlias, XMLWriter);
		if (FieldDesc is TOLEDBFieldDesc) {
			// Base catalog and schema attributes are written only when non-empty, and rs:rowver
			// marks timestamp columns.
			if (!string.IsNullOrEmpty((FieldDesc as TOLEDBFieldDesc).BaseCatalogName))
				XMLWriter.WriteAttributeString("rs:basecatalog", (FieldDesc as TOLEDBFieldDesc).BaseCatalogName);
			if (!string.IsNullOrEmpty((FieldDesc as TOLEDBFieldDesc).BaseSchemaName))
				XMLWriter.WriteAttributeString("rs:baseschema", (FieldDesc as TOLEDBFieldDesc).BaseSchemaName);
			if ((FieldDesc as TOLEDBFieldDesc).IsTimestamp)
				XMLWriter.WriteAttributeString("rs:rowver", "true");
		}
	}
	public TCustomMSDataSetService(Devart.Dac.TMemDataSet AOwner)
			: base(AOwner) {
	}
	public override bool SetProp(int Prop, object Value) {
		bool Result = true;
		switch (Prop)
		{
		// Ids 101 to 104 are stored here and return true; any other id is handled by the base,
		// whose result is returned. The enum cases are casts, so the boxed value must already be
		// of that enum type.
		case 101:
			FQueryIdentity = Convert.ToBoolean(Value);
			break;
		case 102:
			FCheckRowVersion = Convert.ToBoolean(Value);
			break;
		case 103:
			FLockType = (_TMSLockType)Value;
			break;
		case 104:
			FLockObject = (_TMSLockObject)Value;
			break;
		default:
			Result = base.SetProp(Prop, Value);
			break;
		}
		return Result;
	}
	public override bool GetProp(int Prop, ref object Value) {
		bool Result = true;
		// Only id 101 is answered from this class; 102 to 104 go to the base even though SetProp
		// stores them here.
		if (Prop == 101) {
			Value = FQueryIdentity;
		} else {
			Result = base.GetProp(Prop, ref Value);
		}
		return Result;
	}
	public override bool OpenNext() {
		if (FDataSet.Prepared)
			Elrevia.Vcl.Units.Db.DatabaseError("Cannot OpenNext if statement is Prepared", null);
		bool Result;
		// An inactive dataset is simply opened, which counts as success.
		if (!FDataSet.Active) {
			FDataSet.Open();
			Result = true;
		} else {
			bool ConnectedBefore = UsedConnection().Connected;
			// The extra connection hold is taken only if the connection was already open, and
			// EndConnection in the finally block is paired with it.
			if (ConnectedBefore)
				BeginConnection();
			try {
				if (GetIRecordSet() == null)
					System.Diagnostics.Debug.Assert(false, "Assertion failure");
				// Property 1013 is true only while the dataset is closed and unprepared, and the
				// finally block resets it even if closing fails.
				GetIRecordSet().SetProp(1013, true);
				try {
					FDataSet.Close();
					FDataSet.UnPrepare();
				} finally {
					GetIRecordSet().SetProp(1013, false);
				}
				// The result is true when the command reports a pending next result. Marking
				// FieldDefs as not updated makes the reopen rebuild them for the new result's
				// columns.
				Result = !((GetIRecordSet().GetCommand() as TOLEDBCommand).IUnknownNextIsNull());
				if (Result) {
					FDataSet.FieldDefs.Updated = false;
					FDataSet.Open();
				}
			} finally {
				if (ConnectedBefore)
					EndConnection();
			}
		}
		return Result;
	}
	public void GetFilestreamContext(string FieldName, ref string PathName, ref object FSTrContext) {
		// Prepares the updater's update query for a custom statement and builds a select for the
		// field's filestream context, keyed by the current record's key fields.
		FUpdater.CheckUpdateQuery(Devart.Dac.TStatementType.stCustom);
		Devart.Dac.TCustomDADataSet UpdateQuery = (Devart.Dac.TCustomDADataSet)FUpdater.UpdateQuery;
		global::System.UInt32 CallID = 0;
		Devart.Dac.TKeyAndDataFields KeyFields;
		GetKeyAndDataFields(out KeyFields, false);
		string SQL = (FSQLGenerator as TCustomMSSQLGenerator).GenerateSelectFilestreamContextSQL(FieldName, KeyFields, UpdateQuery.Params);
		Devart.Dac.TDBAccessUtils.SetSQLText(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UpdateQuery, SQL, true, true);
		FUpdater.WriteUQParams(FSQLGenerator.ParamsInfo, Devart.Dac.TStatementTypes.stCustom);
		BeginConnection();
		try {
			var SQLMonitor = Devart.Dac.TDBAccessUtils.SQLMonitorClass(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as Devart.Dac.TCustomDASQLMonitor.MonitorFactory;
			if (!Devart.Dac.TDBAccessUtils.GetLockDebug(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, FDataSet)) {
				// The monitor is called once before opening (true) and once after (false), sharing
				// CallID, and both calls are skipped while debug output is locked for the dataset.
				if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
					Devart.Dac.TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get filestream context", ref CallID, true);
			}
			UpdateQuery.Open();
			if (!Devart.Dac.TDBAccessUtils.GetLockDebug(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, FDataSet)) {
				if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
					Devart.Dac.TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get filestream context", ref CallID, false);
			}
			try {
				// The result must have a path in column 0 and a transaction context in column 1; a
				// null in either raises an exception, and the query is closed in every case.
				if (UpdateQuery.Fields[0].IsNull)
					throw new System.Exception(string.Format("Blob field {0} is empty", FieldName));
				if (UpdateQuery.Fields[1].IsNull)
					throw new System.Exception("Cannot get FILESTREAM transaction context");
				PathName = Elrevia.Vcl.Units.Variants.VarToWideStr(UpdateQuery.Fields[0].Value);
				FSTrContext = UpdateQuery.Fields[1].Value;
			}
			finally {
				UpdateQuery.Close();
			}
		}
		finally {
			EndConnection();
		}
	}
	[System.ComponentModel.BrowsableAttribute(false)]
	public TOLEDBFieldDesc TimestampField {
		get {
			TOLEDBFieldDesc Result = FTimestampField;
			return Result;
		}
	}
	static TCustomMSDataSetService() {
		// Forces the static initialization of MSServicesUni to run before this class is first
		// used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSServicesUni).TypeHandle);
	}
	/// <summary>
	/// Guards the bounds from IntPower, where a large exponent gives infinity and causes
	/// SetNumberRange to throw OverflowException.
	/// </summary>
	private static bool IsFinite(double Value) {
		return !double.IsNaN(Value) && !double.IsInfinity(Value);
	}
	/// <summary>
	/// Works like a 1-based substring that never throws. For example, ("ABCDEF", 2, 3) gives "BCD"
	/// and ("ABC", 2, 10) gives "BC". An index below 1 is treated as 1, and an index past the end
	/// or a count of zero or less gives "".
	/// </summary>
	private static string CopyString(string S, int Index, int Count) {
		if (S == null)
			return "";
		if (Index < 1)
			Index = 1;
		if ((Index > S.Length) || (Count <= 0))
			return "";
		if (Count > S.Length - Index + 1)
			Count = S.Length - Index + 1;
		return S.Substring(Index - 1, Count);
	}
	private int ExecuteCountSQL(bool ParamUsed, string SQL) {
		int Result;
		// Reuses the updater's update query. Its ParamCheck setting is saved and restored in the
		// finally block, so the count run leaves it as it was.
		FUpdater.CheckUpdateQuery(Devart.Dac.TStatementType.stCustom);
		Devart.Dac.TCustomDADataSet UpdateQuery = (Devart.Dac.TCustomDADataSet)FUpdater.UpdateQuery;
		bool ParamCheckBefore = UpdateQuery.ParamCheck;
		try {
			UpdateQuery.ParamCheck = FDataSet.ParamCheck;
			UpdateQuery.SQL.Text = SQL;
			if (!FDataSet.ParamCheck)
				for (int I = 0, __loopTemp1 = FDataSet.Params.Count; I < __loopTemp1 + (ParamUsed ? 1 : 0); ++I) {
					UpdateQuery.Params.Add();
				}
			if (ParamUsed && (UpdateQuery.ParamCount > 0)) {
				UpdateQuery.Params[0].DataType = Elrevia.Vcl.TFieldType.ftLargeint;
				UpdateQuery.Params[0].ParamType = Elrevia.Vcl.TParamType.ptOutput;
			}
			UpdateQuery.Macros.Assign(FDataSet.Macros);
			// When ParamUsed is set, slot 0 holds the output count, so the dataset's parameters
			// are copied shifted by one.
			for (int I = 0, __loopTemp2 = FDataSet.Params.Count; I < __loopTemp2; ++I) {
				UpdateQuery.Params[I + (ParamUsed ? 1 : 0)].Assign(FDataSet.Params[I]);
			}
			var SQLMonitor = Devart.Dac.TDBAccessUtils.SQLMonitorClass(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as Devart.Dac.TCustomDASQLMonitor.MonitorFactory;
			global::System.UInt32 startSQLExecuteID = 0;
			if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
				Devart.Dac.TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get RecordCount", ref startSQLExecuteID, true);
			// The SET form is executed and the count read from the output parameter; otherwise the
			// query is opened and the first column read. Convert.ToInt32 throws OverflowException
			// for values beyond the int range.
			if (ParamUsed) {
				UpdateQuery.Execute();
				Result = Convert.ToInt32(UpdateQuery.Params[0].Value);
			} else {
				UpdateQuery.Open();
				Result = Convert.ToInt32(UpdateQuery.Fields[0].Value);
			}
			if (Devart.Dac.TCustomDASQLMonitor.HasMonitor(SQLMonitor) || FDataSet.Debug)
				Devart.Dac.TCustomDASQLMonitor.SQLExecute(SQLMonitor, FDataSet, SQL, UpdateQuery.Params, "Get RecordCount", ref startSQLExecuteID, false);
		}
		finally {
			UpdateQuery.ParamCheck = ParamCheckBefore;
		}
		return Result;
	}
	}
}
