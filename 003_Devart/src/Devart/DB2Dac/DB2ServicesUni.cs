/*
 * Adds DB2 behavior to the dataset service layer. The service finds the identity column and the
 * key-generator field, the updater fetches sequence and identity values with VALUES queries, and
 * the SQL generator builds F__-prefixed index names and VALUES selects. A key sequence is used
 * only when property 101 names one and the dataset has key fields. Property 102 chooses whether
 * the next value is fetched when the record is appended (smInsert) or just before it is posted
 * (smPost). The server enumerator returns an empty list, and the script processor and loader plug
 * in DB2 statement and command handling.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.ODBCDac;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using Devart.DB2Dac;
using Devart.DB2Dac.Units;

namespace Devart.DB2Dac
{
	[TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ServerEnumerator : TCRServerEnumerator
	{
		/// <summary>
		/// Clears the list and adds nothing, so callers always get an empty server list.
		/// </summary>
		public override void GetServerList(TStrings List)
		{
			List.Clear();
		}
		
		static TDB2ServerEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ServicesUni).TypeHandle);
		}
		
		public TDB2ServerEnumerator()
		{
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetService : TCustomODBCDataSetService
	{
		internal string FKeySequence;
		internal TDB2SequenceMode FSequenceMode;
		
		protected internal override void CreateDataSetUpdater()
		{
			SetDataSetUpdater(new TCustomDB2DataSetUpdater(this));
		}
		
		protected internal override void CreateSQLGenerator()
		{
			SetSQLGenerator(new TCustomDB2SQLGenerator(this));
		}
		
		/// <summary>
		/// Wraps the connection's cached schema in double quotes, so MYSCHEMA becomes "MYSCHEMA".
		/// </summary>
		protected internal override string GetCurrentSchema()
		{
			string Result;
			string Data;
			TDB2Connection Conn;
			Conn = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()) as TDB2Connection;
			Data = Conn.GetCachedSchema();
			Data = "\"" + Data + "\"";
			Result = Data;
			return Result;
		}
		
		/// <summary>
		/// Returns the first auto-increment field whose table info equals the table being updated,
		/// or null when there is none.
		/// </summary>
		protected internal override TCRFieldDesc DetectIdentityField()
		{
			TCRFieldDesc Result;
			int I;
			TCRFieldDesc F;
			TCRRecordSet RS;
			int LastIndex;
			RS = GetIRecordSet();
			LastIndex = RS.FieldCount - 1;
			I = 0;
			for(;I <= LastIndex;I++) {
				F = RS.Fields[I] as TCRFieldDesc;
				if ((F.IsAutoIncrement) && System.Object.Equals(F.TableInfo, UpdatingTableInfo))
				{
					Result = F;
					return Result;
				}
			}
			Result = null;
			return Result;
		}
		
		protected internal override bool IdentityFieldIsData()
		{
			bool Result;
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// The first name in the key field list becomes the generator field; for keys ID;NAME this
		/// is ID. The result is null when there is no sequence, no key fields, or no field of that
		/// name in the dataset.
		/// </summary>
		protected internal override TField DetectKeyGeneratorField()
		{
			TField Result;
			string S;
			int I;
			if (!System.String.IsNullOrEmpty(SysUtils.Trim(FKeySequence)) && !System.String.IsNullOrEmpty(GetKeyFields()))
			{
				I = 1;
				S = Db.ExtractFieldName(GetKeyFields(), ref I);
				Result = FDataSet.FindField(S);
			}
			else
				Result = null;
			return Result;
		}
		
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.In] [Variant] object Value)
		{
			bool Result;
			Result = true;
			switch (Prop)
			{
				case 101 /* prKeySequence */: {
					FKeySequence = VariantHelper.op_Implicit(Value);
					break;
				}
				case 102 /* prSequenceMode */: {
					FSequenceMode = ((TDB2SequenceMode)Value);
					break;
				}
				default: {
					Result = base.SetProp(Prop, Value);
					break;
				}
			}
			return Result;
		}
		
		static TCustomDB2DataSetService()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ServicesUni).TypeHandle);
		}
		
		public TCustomDB2DataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetUpdater : TCustomODBCDataSetUpdater
	{
		protected internal TCustomDB2DataSetService FDataSetService;
		
		/// <summary>
		/// Runs VALUES (NEXT VALUE FOR &lt;sequence&gt;) and stores the result as the generator
		/// field's new value. Both callers check that the field exists before calling.
		/// </summary>
		internal void GetSequenceNextVal()
		{
			System.Diagnostics.Debug.Assert(FDataSetService.KeyGeneratorField != null);
			FDataSetService.KeyGeneratorField.NewValue = SelectDbValue("Get sequence value", "VALUES (NEXT VALUE FOR " + FDataSetService.FKeySequence + ")");
		}
		
		/// <summary>
		/// With smInsert the value is fetched while the record is being appended, so a connection
		/// is needed at that point.
		/// </summary>
		protected internal override bool IsNeedInsertPreconnect()
		{
			bool Result;
			Result = FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert;
			return Result;
		}
		
		protected internal override void PrepareAppend()
		{
			if (FDataSetService.KeyGeneratorField != null && FDataSetService.FSequenceMode == TDB2SequenceMode.smInsert)
				GetSequenceNextVal();
		}
		
		/// <summary>
		/// With smPost the sequence value is fetched here, just before the base insert, so it is
		/// sent along with the row.
		/// </summary>
		protected internal override bool PerformAppend()
		{
			if (FDataSetService.KeyGeneratorField != null && FDataSetService.FSequenceMode == TDB2SequenceMode.smPost)
				GetSequenceNextVal();
			bool Result;
			Result = base.PerformAppend();
			return Result;
		}
		
		/// <summary>
		/// IDENTITY_VAL_LOCAL() returns the identity that the session's latest insert assigned, so
		/// the value only has meaning after the insert has run. The method always reports success.
		/// </summary>
		protected internal override bool GetIdentityFieldValue([Variant] ref object Value)
		{
			Value = SelectDbValue("Get identity value", "VALUES (IDENTITY_VAL_LOCAL())");
			bool Result;
			Result = true;
			return Result;
		}
		
		public TCustomDB2DataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
			FDataSetService = AOwner as TCustomDB2DataSetService;
		}
		
		static TCustomDB2DataSetUpdater()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ServicesUni).TypeHandle);
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2SQLGenerator : TDASQLGenerator
	{
		protected internal override string GenerateIndexName(string Name)
		{
			string Result;
			Result = "F__" + Name;
			return Result;
		}
		
		/// <summary>
		/// Reverses GenerateIndexName: F__12 gives 12, while F__x, F__ or a name without the prefix
		/// gives -1.
		/// </summary>
		protected internal override int DecodeFieldIndex(string FieldName)
		{
			int Result;
			int Error;
			Result = -1;
			if (FieldName != null && FieldName.Length >= 4 && System.String.CompareOrdinal(FieldName.Substring(1-1, 3), "F__") == 0)
			{
				Error = System.Int32.TryParse(FieldName.Substring(4-1), out Result) ? 0 : 1;
				if (Error != 0)
					Result = -1;
			}
			return Result;
		}
		
		public override string GenerateSelectValues([System.Runtime.InteropServices.In] string ValuesList)
		{
			string Result;
			Result = "VALUES (" + ValuesList + ")";
			return Result;
		}
		
		static TCustomDB2SQLGenerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ServicesUni).TypeHandle);
		}
		
		public TCustomDB2SQLGenerator(TDADataSetService AOwner) : base(AOwner)
		{
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ScriptProcessor : TODBCScriptProcessor
	{
		/// <summary>
		/// Lexem code 103 gives the statement type 32768; any other code leaves StatementType and
		/// Omit as they came in.
		/// </summary>
		protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
		{
			if (Code == 103)
				StatementType = 32768;
		}
		
		static TDB2ScriptProcessor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ServicesUni).TypeHandle);
		}
		
		public TDB2ScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}
	}
	
	[TUnitNameAttribute("Devart.DB2Dac.DB2ClassesUni")]
	public partial class TDB2Loader : TODBCLoader
	{
		protected internal override void CreateCommand()
		{
			FCommand = new TDB2Command();
		}
		
		static TDB2Loader()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DB2ClassesUni).TypeHandle);
		}
		
		public TDB2Loader()
		{
		}
	}
}
