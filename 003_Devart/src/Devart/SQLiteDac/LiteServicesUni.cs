/*
 * Adapts the generic data-access dataset service, updater and SQL generator to SQLite. The service
 * creates the SQLite updater and generator and takes as identity field the column named rowid of
 * the updating table. After the base setup it reads "Columns" metadata to mark non-nullable
 * columns as auto-increment and to copy default expressions. Record counting wraps the dataset's
 * final SQL in a count(*) subquery and runs it through the updater's update query. The updater
 * turns off the auto-increment flag on that query's record set and returns the last insert id as
 * the identity value.
 */
using System;
using System.ComponentModel;
using System.Data;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.Dac;
using Devart.SQLiteDac;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac
{
	[global::Elrevia.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
	public partial class TCustomLiteDataSetService : TDADataSetService
	{
		/// <summary>
		/// Property id passed to GetProp and SetProp on record sets for the auto-increment flag;
		/// the updater declares the same value.
		/// </summary>
		private const int prAutoIncrement = 51;

		protected internal override void CreateDataSetUpdater()
		{
			SetDataSetUpdater(new TCustomLiteDataSetUpdater((TDataSetService)((object)this)));
		}
		
		protected internal override void CreateSQLGenerator()
		{
			SetSQLGenerator(new TCustomLiteSQLGenerator(this));
		}
		
		protected internal override bool IdentityFieldIsData()
		{
			bool result = true;
			return result;
		}
		
		protected internal override bool DetectCanModify()
		{
			bool result;
			// Returns false only when the base check fails and the dataset is read-only or has no
			// modifiable field; a true base result wins even for a read-only dataset.
			if (!base.DetectCanModify() && (FDataSet.ReadOnly || !FIsAnyFieldCanBeModified))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		protected internal override TCRFieldDesc DetectIdentityField()
		{
			TCRFieldDesc result;
			int i;
			int stop;
			TCRRecordSet wRecordSet;
			TCRFieldDesc FieldDesc;
			TCRFieldDesc ret;
			ret = null;
			wRecordSet = GetIRecordSet();
			i = 0;
			stop = wRecordSet.FieldCount - 1;
			// With FieldCount 0, stop is -1, the loop is skipped and null is returned; otherwise
			// stop becomes an exclusive bound.
			if (stop >= i)
			{
				stop++;
				do 
				{
					FieldDesc = wRecordSet.Fields[i] as TCRFieldDesc;
					// The name is matched case-insensitively and must belong to the updating
					// table, so a rowid column from another table in the query is skipped.
					if ((SysUtils.CompareText(FieldDesc.ActualName, "rowid") == 0) && (object.Equals(FieldDesc.TableInfo, UpdatingTableInfo)))
					{
						ret = FieldDesc;
						break;
					}
					i++;
				}
				while (i != stop);
			}
			result = ret;
			return result;
		}
		
		protected internal override bool ExtFieldsInfoIsInternal()
		{
			bool result;
			result = LiteCallUni.IsMetaDataAPIAvailable();
			return result;
		}
		
		protected internal override void InitUpdatingTableFields()
		{
			TDAMetaData MetaData;
			TField Field;
			TFieldDesc FieldDesc;
			string SQLiteTableName;
			string _Value;
			TExtTableInfo TableInfo = default(TExtTableInfo);
			base.InitUpdatingTableFields();
			object IdentityProp = null;
			GetIRecordSet().GetProp(prAutoIncrement, ref IdentityProp);
			bool FoundAutoIncrementField = VariantHelper.op_Implicit(IdentityProp);
			// Metadata is queried only when default values are wanted or the record set reports an
			// auto-increment field, and an updating table was resolved.
			if ((FDataSet.Options.DefaultValues || FoundAutoIncrementField) && (UpdatingTableInfoIdx != -1))
			{
				// The split takes the Table part of the stored name, and that part alone goes into
				// the table_name restriction.
				LiteClassesUni.SQLiteInfo.SplitObjectName(GetTablesInfo()[FUpdatingTableInfoIdx].TableName, ref TableInfo);
				SQLiteTableName = TableInfo.Table;
				MetaData = new TDAMetaData(null);
				try
				{
					MetaData.Connection = UsedConnection();
					MetaData.MetaDataKind = "Columns";
					MetaData.Restrictions.Text = "table_name=" + SQLiteTableName;
					MetaData.Open();
					while (!MetaData.Eof)
					{
						Field = FDataSet.FindField(MetaData.FieldByName("COLUMN_NAME").AsString);
						if (Field != null)
						{
							// Every non-nullable column that matches a dataset field is flagged
							// auto-increment and stored in FIdentityField, so with several such
							// columns the last one visited is kept.
							if (MetaData.FieldByName("NULLABLE").AsInteger == 0)
							{
								FieldDesc = FDataSet.GetFieldDesc(Field);
								FieldDesc.IsAutoIncrement = true;
								Field.AutoGenerateValue = TAutoRefreshFlag.arAutoInc;
								FIdentityField = (object)FieldDesc as TCRFieldDesc;
							}
							// Defaults are copied only under the DefaultValues option, even when
							// the metadata was opened because of the auto-increment flag.
							if (FDataSet.Options.DefaultValues && (!MetaData.FieldByName("DEFAULT_VALUE").IsNull))
							{
								_Value = MetaData.FieldByName("DEFAULT_VALUE").AsString;
								Field.DefaultExpression = _Value;
							}
						}
						MetaData.Next();
					}
				}
				finally
				{
					// Runs even if Open or the scan throws, so the metadata object is always
					// freed.
					MetaData.Free();
				}
			}
		}
		
		protected internal override bool PreventPSKeyFields(ref string PSKeyFields)
		{
			bool result;
			result = true;
			return result;
		}
		
		protected internal override int GetRecCount()
		{
			int result;
			TCustomDADataSet wUpdateQuery;
			TCustomDASQLMonitor.MonitorFactory mon;
			string wSQL;
			uint ProfilingTicks = 0U;
			result = 0;
			wSQL = FDataSet.FinalSQL;
			// ORDER BY is set to an empty list before wrapping; for example "SELECT a FROM t ORDER
			// BY a" is then run as "SELECT count(*) FROM (" + the rewritten text + ")".
			wSQL = DBAccess._SetOrderBy(wSQL, "", TLiteParser.LiteParserFactory.Instance);
			wSQL = "SELECT count(*) FROM (\r\n" + wSQL + "\r\n" + ")";
			((object)FUpdater as TCustomLiteDataSetUpdater).CheckUpdateQuery(TStatementType.stCustom);
			wUpdateQuery = (TCustomDADataSet)(FUpdater.UpdateQuery as TCustomDADataSet);
			wUpdateQuery.SQL.Text = wSQL;
			// Copies the dataset's parameters so placeholders in the wrapped SQL still get values.
			wUpdateQuery.Params.Assign(FDataSet.@Params);
			mon = (object)TDBAccessUtils.SQLMonitorClass(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TCustomDASQLMonitor.MonitorFactory;
			// The monitor is called before execution with true and after it with false, sharing
			// ProfilingTicks between both calls.
			if (TCustomDASQLMonitor.HasMonitor(mon) || FDataSet.Debug)
				TCustomDASQLMonitor.SQLExecute(mon, FDataSet, wSQL, wUpdateQuery.Params, "Get RecordCount", ref ProfilingTicks, true);
			wUpdateQuery.Open();
			// An empty result leaves the count at 0.
			if (!wUpdateQuery.Eof)
				result = wUpdateQuery.Fields[0].AsInteger;
			if (TCustomDASQLMonitor.HasMonitor(mon) || FDataSet.Debug)
				TCustomDASQLMonitor.SQLExecute(mon, FDataSet, wSQL, wUpdateQuery.Params, "Get RecordCount", ref ProfilingTicks, false);
			return result;
		}
		
		public TCustomLiteDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}

		public override bool SetProp(int Prop, object Value)
		{
			bool result;
			result = base.SetProp(Prop, Value);
			return result;
		}

		/// <summary>
		/// Scans the metadata buffer from its start, reading field FieldNo of each record as a
		/// string and comparing it case-insensitively with Value; returns false at end of data, and
		/// on true RecBuf holds the matching record.
		/// </summary>
		private static bool FindRecordByFieldValue(ref SQLiteMetaDataBuffer buffer, int FieldNo, string Value)
		{
			object val = null;
			buffer.MetaData.SetToBegin();
			do {
				buffer.MetaData.GetNextRecord(buffer.RecBuf);
				if (buffer.MetaData.Eof)
					return false;
				buffer.MetaData.GetFieldAsVariant((ushort)(FieldNo), buffer.RecBuf, ref val);
			} 
			while (!CRFunctions._SameText(CRFunctions._VarToStr(val), Value));
			return true;
		}

		static TCustomLiteDataSetService()
		{
			// Runs the static constructor of LiteServicesUni before this class is used; the other
			// two classes do the same.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteServicesUni).TypeHandle);
		}
	}

	[global::Elrevia.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
	public partial class TCustomLiteDataSetUpdater : TDADataSetUpdater
	{
		private const int prAutoIncrement = 51;

		protected internal override void CheckUpdateQuery(TStatementType StatementType)
		{
			base.CheckUpdateQuery(StatementType);
		}
		
		/// <summary>
		/// Reports that this updater does not apply changes as a batch.
		/// </summary>
		protected internal override bool BatchUpdate()
		{
			bool result;
			result = false;
			return result;
		}
		
		protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
		{
			CheckIRecordSet();
			SQLiteRecordSetPair opts = default(SQLiteRecordSetPair);
			opts.SourceRecordSet = GetIRecordSet();
			opts.DestRecordSet = TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)(object)FUpdateQuery);
			// Clears the auto-increment flag on the update query's record set, which the service's
			// InitUpdatingTableFields reads through the same property id.
			opts.DestRecordSet.SetProp(prAutoIncrement, VariantHelper.op_Implicit(false));
		}
		
		protected internal override bool GetIdentityFieldValue(ref object Value)
		{
			// The identity value is the last insert id taken from the update query, and the method
			// reports success on every call.
			Value = VariantHelper.op_Implicit(TDBAccessUtils.GetLastInsertId(TDBAccessUtils.DBAccessUtilsFactory.Instance, (TCustomDADataSet)(object)FUpdateQuery));
			return true;
		}

		static TCustomLiteDataSetUpdater()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteServicesUni).TypeHandle);
		}
			
		/// <summary>
		/// Reads property Prop from the source record set and writes that value unchanged to the
		/// destination.
		/// </summary>
		private static void CopyRecordSetProp(ref SQLiteRecordSetPair pair, int Prop)
		{
			object RecInfo = null;
			pair.SourceRecordSet.GetProp(Prop, ref RecInfo);
			pair.DestRecordSet.SetProp(Prop, RecInfo);
		}

		public TCustomLiteDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}
	}

	[global::Elrevia.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
	public partial class TCustomLiteSQLGenerator : TDASQLGenerator
	{
		protected internal override void GenerateInsertSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, int Index)
		{
			base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
			// When no field list was produced, for example because no field was modified, the
			// builder is cleared and the INSERT is generated again with all fields.
			if (FFldSB.Length == 0)
			{
				Clear();
				base.GenerateInsertSQL(KeyAndDataFields, false, Index);
			}
		}
		
		static TCustomLiteSQLGenerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteServicesUni).TypeHandle);
		}

		public TCustomLiteSQLGenerator(TDADataSetService AOwner) : base(AOwner)
		{
		}
	}
}
