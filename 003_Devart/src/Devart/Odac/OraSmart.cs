using System;
using System.Reflection;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Devart.Odac
{
  internal partial class DelphiObjectBase
  {
    public string DependEvents;

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These members forward to TObjectHelper. The static ones receive the class as ObjectSelf and
    /// cast it to ClassReference.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(ObjectSelf Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(ObjectSelf Self, [System.Runtime.InteropServices.In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ObjectSelf Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(ObjectSelf Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(ObjectSelf Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(ObjectSelf Self, [System.Runtime.InteropServices.In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(ObjectSelf Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static DelphiObjectBase()
    {
      // Forces the unit type's static initializer to run before this type is used.
      // RunClassConstructor does nothing if that initializer has already run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
    }

  } // DelphiObjectBase

  /// <summary>
  /// Data set service for smart queries that can expand object fields into
  /// separate data set fields.
  /// </summary>

  [TUnitName("Devart.Odac.OraSmart")]
  public class TSmartDataSetService : TOraDataSetService
  {
    protected internal TSmartSQLGenerator FSQLGenerator;
    protected internal new TCustomSmartQuery FDataSet;
    protected internal TSmartDataSetUpdater FUpdater;
    /// <summary>
    /// Creates a TSmartSQLGenerator object that generates the SQL statements of
    /// the data set.
    /// </summary>
    protected internal override void CreateSQLGenerator()
    {
      SetSQLGenerator(new TSmartSQLGenerator(this));
    }
    /// <summary>
    /// Sets the SQL generator object.
    /// </summary>
    /// <param name="Value">
    /// The new SQL generator object.
    /// </param>
    protected internal override void SetSQLGenerator(Devart.Dac.TDASQLGenerator Value)
    {
      base.SetSQLGenerator(Value);
      // as yields null for any generator that is not a TSmartSQLGenerator, and BuildKeyWhere
      // relies on FSQLGenerator.
      FSQLGenerator = Value as TSmartSQLGenerator;
    }/// <summary>
     /// Creates a TSmartDataSetUpdater object that updates the data of the
     /// data set.
     /// </summary>
    protected internal override void CreateDataSetUpdater()
    {
      SetDataSetUpdater(new TSmartDataSetUpdater(this));
    }
    /// <summary>
    /// Sets the data set updater object and stores it in the
    /// FUpdater field.
    /// </summary>
    /// <param name="Value">
    /// The updater object to be set.
    /// </param>
    protected internal override void SetDataSetUpdater(Devart.Dac.TDataSetUpdater Value)
    {
      base.SetDataSetUpdater(Value);
      // FUpdater is null unless Value is a TSmartDataSetUpdater.
      FUpdater = Value as TSmartDataSetUpdater;
    }
    /// <summary>
    /// Marks fields read-only when the data set has key fields or an identity
    /// field, or when both SQLUpdate and SQLInsert are empty.
    /// </summary>
    protected internal override void SetFieldsReadOnly()
    {
      // Starting at position 1 reads the first name of the KeyFields list. A non-empty result
      // means at least one key field is defined.
      int position = 1;
      // && binds tighter than ||, so the last two tests form one term. Fields become read-only
      // when there is a key field, when there is an identity field, or when SQLUpdate and
      // SQLInsert are both empty. Otherwise the base is not called and the fields keep their
      // current state.
      if (!string.IsNullOrEmpty(Db.ExtractFieldName(FDataSet.KeyFields, ref position)) || IdentityField != null || FDataSet.SQLUpdate.Count == 0 && FDataSet.SQLInsert.Count == 0)
        base.SetFieldsReadOnly();
    }
    /// <summary>
    /// Fills the data field descriptions and appends those of expanded fields.
    /// </summary>
    /// <param name="DataFieldDescs">
    /// The resulting array of field descriptions.
    /// </param>
    /// <param name="ForceUseAllKeyFields">
    /// When true, expanded fields are added regardless of their parent field and
    /// read-only state.
    /// </param>
    protected internal override void FillDataFieldDescs(out Devart.Dac.TCRFieldDesc[] DataFieldDescs, bool ForceUseAllKeyFields)
    {
      base.FillDataFieldDescs(out DataFieldDescs, ForceUseAllKeyFields);
      if (FDataSet.FExpandedFields.Count > 0)
      {
        Devart.Dac.TCRFieldDesc fieldDesc;
        int count;
        for (int i = 0; i < FDataSet.FieldCount; i++)
        {
          TField field = FDataSet.Fields[i];
          // Expanded fields appear as internal calculated fields numbered above 10000.
          if (field.FieldKind == TFieldKind.fkInternalCalc && field.FieldNo > 10000)
          {
            fieldDesc = FDataSet.GetFieldDesc(field) as Devart.Dac.TCRFieldDesc;
            // ForceUseAllKeyFields bypasses both the parent test and the read-only test.
            if (ForceUseAllKeyFields || fieldDesc.ParentField == null && !field.ReadOnly)
            {
              count = DataFieldDescs != null ? DataFieldDescs.Length : 0;
              // Array.Resize creates a one-element array when DataFieldDescs is null, so an empty
              // base result is extended the same way.
              Array.Resize(ref DataFieldDescs, count + 1);
              DataFieldDescs[count] = fieldDesc;
            }
          }
        }
        // Expanded descriptions of data type 15 or 17 are appended directly only when ObjectView
        // is false.
        if (!FDataSet.ObjectView)
        {
          for (int i = 0; i < FDataSet.FExpandedFields.Count; i++)
          {
            fieldDesc = FDataSet.FExpandedFields[i] as Devart.Dac.TCRFieldDesc;
            if (fieldDesc != null)
              if (fieldDesc.DataType == 15 || fieldDesc.DataType == 17)
                if (fieldDesc.ParentField == null && !fieldDesc.ReadOnly)
                {
                  count = DataFieldDescs != null ? DataFieldDescs.Length : 0;
                  Array.Resize(ref DataFieldDescs, count + 1);
                  DataFieldDescs[count] = fieldDesc;
                }
          }
        }
      }
    }
    /// <summary>
    /// Prepares the record data used for expanded fields of the current record
    /// </summary>
    /// <param name="Empty">
    /// Empty record set indicator
    /// </param>
    /// <param name="SQL">
    /// The new SQL command.
    /// </param>
    protected internal void PrepareExpandDataSet(bool Empty, ref string SQL)
    {
      // When Expand is false, neither SQL nor FRecordData is touched.
      if (FDataSet.Expand)
      {
        // The connection is assigned before the SQL so that FRecordData runs on the same
        // connection as the data set.
        FDataSet.FRecordData.SetConnection(Devart.Dac.TDBAccessUtils.GetIConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Instance, UsedConnection()));
        if (!Empty)
        {
          KeyDataHolder keyData = default(KeyDataHolder);
          // The KeyAndDataFields filled here drive both the condition text and the parameter
          // binding below. This keeps the parameter names in step with the generated WHERE clause.
          string where = BuildKeyWhere(ref keyData, this);
          SQL = "SELECT * FROM " + UpdatingTableInfo.TableName +
            " " + UpdatingTableInfo.TableAlias + "\r\n" + "WHERE\r\n" + where +
            "\r\n";
          FDataSet.FRecordData.SetSQL(SQL);
          IntPtr recBuf = IntPtr.Zero;
          // Without an active record buffer the SQL is set, but no parameters are bound.
          if (FDataSet.GetActiveRecBuf(ref recBuf))
          {
            object value = null;
            Devart.Dac.TCRFieldDesc[] keyFieldDescs = keyData.KeyAndDataFields.KeyFieldDescs;
            if (keyFieldDescs != null && keyFieldDescs.Length > 0)
            {
              // Binding follows a fixed priority: key fields first, else the identity field as
              // OLD_ROWID, else every data field.
              for (int i = 0; i < keyFieldDescs.Length; i++)
              {
                GetIRecordSet().GetFieldAsVariant(keyFieldDescs[i].FieldNo, recBuf, ref value);
                // A key field that is also the identity field is looked up under the OLD_ prefix
                // rather than under its own name.
                if (IdentityField != null && object.Equals(IdentityField, keyFieldDescs[i]))
                  FDataSet.FRecordData.GetCommand().FindParam("OLD_" + keyFieldDescs[i].Name).SetValue(value);
                else
                  FDataSet.FRecordData.GetCommand().FindParam(keyFieldDescs[i].Name).SetValue(value);
              }
            }
            else
              if (IdentityField != null)
            {
              TField identity = FDataSet.GetField(IdentityField);
              if (identity != null)
                FDataSet.FRecordData.GetCommand().FindParam("OLD_ROWID").SetValue(VariantHelper.op_Implicit(identity.AsString));
            }
            else
            {
              Devart.Dac.TCRFieldDesc[] dataFieldDescs = keyData.KeyAndDataFields.DataFieldDescs;
              int count = dataFieldDescs != null ? dataFieldDescs.Length : 0;
              for (int i = 0; i < count; i++)
              {
                GetIRecordSet().GetFieldAsVariant(dataFieldDescs[i].FieldNo, recBuf, ref value);
                FDataSet.FRecordData.GetCommand().FindParam(dataFieldDescs[i].Name).SetValue(value);
              }
            }
          }
        }
        else
        {
          // WHERE 0 = 1 returns no rows but still describes the table's columns, which is all an
          // empty data set needs.
          SQL = "SELECT * FROM " + UpdatingTableInfo.TableName +
            " " + UpdatingTableInfo.TableAlias + "\r\n" +
            "WHERE 0 = 1";
          FDataSet.FRecordData.SetSQL(SQL);
        }
      }
    }

    static TSmartDataSetService()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
    }

    protected internal bool IsAnyFieldCanBeModified
    {
      get
      {
        bool Result = FIsAnyFieldCanBeModified;
        return Result;
      }
      set
      {
        if (FIsAnyFieldCanBeModified != value)
          FIsAnyFieldCanBeModified = value;
      }
    }

    public TSmartDataSetService(Devart.Dac.TMemDataSet AOwner) : base(AOwner)
    {
      // FDataSet is null unless AOwner is a TCustomSmartQuery.
      FDataSet = AOwner as TCustomSmartQuery;
    }

    private static string BuildKeyWhere([System.Runtime.InteropServices.In] ref KeyDataHolder keyData, [System.Runtime.InteropServices.In] TSmartDataSetService Self)
    {
      StringBuilder sb;
      sb = new StringBuilder(100);
      try
      {
        Self.GetKeyAndDataFields(out keyData.KeyAndDataFields, false);
        // Refresh conditions are built over all key fields, not only the modified ones.
        Self.FSQLGenerator.GenerateConditions(sb, Devart.Dac.TStatementType.stRefresh, false, keyData.KeyAndDataFields, -1);
        return sb.ToString();
      }
      finally
      {
        // Freed in finally so the builder is released even when generating the conditions throws.
        TObjectHelper.Free(sb);
      }
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class SmartDataSetServiceFactory : TOraDataSetService.OraDataSetServiceFactory
    {
      public static new SmartDataSetServiceFactory Prototype;
      public SmartDataSetServiceFactory()
      {
        FInstanceTypeHandle = typeof(TSmartDataSetService).TypeHandle;
        FClassParent = TOraDataSetService.OraDataSetServiceFactory.Factory;
      }
      static SmartDataSetServiceFactory()
      {
        Prototype = new SmartDataSetServiceFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSmartDataSetService).TypeHandle);
      }
    }
  }

  /// <summary>
  /// Generates SQL statements for smart queries and resolves expanded fields
  /// against the record data of the expanded object.
  /// </summary>

  [TUnitName("Devart.Odac.OraSmart")]
  public class TSmartSQLGenerator : TOraSQLGenerator
  {
    /// <summary>
    /// Checks whether the field value is NULL.
    /// </summary>
    /// <param name="FieldDesc">
    /// The field description.
    /// </param>
    /// <param name="OldValue">
    /// If the value is True, the NULL check is performed in the old record; if the value is False, the NULL check is performed in the new record.
    /// </param>
    /// <param name="Data">
    /// The TData object that stores the record.
    /// </param>
    /// <param name="OldRecBuf">
    /// The old record buffer.
    /// </param>
    /// <param name="NewRecBuf">
    /// The new record buffer.
    /// </param>
    /// <returns>
    /// true if the field value is NULL; false, otherwise.
    /// </returns>
    protected internal override bool FieldIsNull(Devart.Dac.TCRFieldDesc FieldDesc, bool OldValue, Devart.Dac.TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
    {
      bool Result;
      if (FieldDesc.FieldNo >= 10000U)
      {
        // Field numbers from 10000 up mark expanded fields. The number minus 10000 indexes
        // FRecordData, so FieldNo 10003 resolves to FRecordData.Fields[3]. The null check then
        // reads the old and current expand record buffers instead of the Data and buffers passed
        // in.
        FieldDesc = ((FDataSet as TSmartQuery).FRecordData.Fields[FieldDesc.FieldNo - 10000] as Devart.Dac.TCRFieldDesc);
        // The recursive call ends only when the resolved description has a FieldNo below 10000.
        Result = FieldIsNull(FieldDesc, OldValue, (FDataSet as TSmartQuery).FRecordData, (FDataSet as TSmartQuery).FOldExpandRecBuf, (FDataSet as TSmartQuery).FExpandRecBuf);
      }
      else
        Result = base.FieldIsNull(FieldDesc, OldValue, Data, OldRecBuf, NewRecBuf);
      return Result;
    }

    /// <summary>
    /// Checks whether the field value has been modified.
    /// </summary>
    /// <param name="FieldDesc">
    /// The field description.
    /// </param>
    /// <param name="Data">
    /// The TData object that stores the record.
    /// </param>
    /// <param name="OldRecBuf">
    /// The old record buffer.
    /// </param>
    /// <param name="NewRecBuf">
    /// The new record buffer.
    /// </param>
    /// <returns>
    /// true if the field value has been modified; false, otherwise.
    /// </returns>
    protected internal override bool FieldModified(Devart.Dac.TCRFieldDesc FieldDesc, Devart.Dac.TData Data, IntPtr OldRecBuf, IntPtr NewRecBuf)
    {
      bool Result;
      if (FieldDesc.FieldNo >= 10000U)
      {
        // Same mapping as FieldIsNull: FieldNo 10003 is compared through FRecordData.Fields[3],
        // using the old and current expand record buffers.
        FieldDesc = ((FDataSet as TSmartQuery).FRecordData.Fields[FieldDesc.FieldNo - 10000] as Devart.Dac.TCRFieldDesc);
        Result = FieldModified(FieldDesc, (FDataSet as TSmartQuery).FRecordData, (FDataSet as TSmartQuery).FOldExpandRecBuf, (FDataSet as TSmartQuery).FExpandRecBuf);
      }
      else
        Result = base.FieldModified(FieldDesc, Data, OldRecBuf, NewRecBuf);
      return Result;
    }
    /// <summary>
    /// Adds a field to the refresh SQL unless it is an expanded field.
    /// </summary>
    /// <param name="FieldDesc">
    /// Field description of the field to add to the query.
    /// </param>
    protected internal override void AddFieldToRefreshSQL(Devart.Dac.TCRFieldDesc FieldDesc)
    {
      // Expanded fields (FieldNo 10000 and up) are left out of the refresh statement. This class
      // resolves them through FRecordData instead.
      if (FieldDesc.FieldNo < 10000U)
        base.AddFieldToRefreshSQL(FieldDesc);
    }
    protected internal override void GenerateConditions(StringBuilder SB, [System.Runtime.InteropServices.In] Devart.Dac.TStatementType StatementType, [System.Runtime.InteropServices.In] bool ModifiedFieldsOnly, [System.Runtime.InteropServices.In] Devart.Dac.TKeyAndDataFields KeyAndDataFields, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
    {
      base.GenerateConditions(SB, StatementType, ModifiedFieldsOnly, KeyAndDataFields, Index);
    }

    static TSmartSQLGenerator()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
    }

    public TSmartSQLGenerator(Devart.Dac.TDADataSetService Owner) : base(Owner)
    {
    }
  }
}
