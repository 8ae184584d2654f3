/*
 * Supplies Oracle metadata by querying the SYS.ALL_* dictionary views and returning the shared
 * FRecordSet opened on each query. Most Get methods read named restriction values, trim them, and
 * pass them to AddWhere to build a condition string. That string is formatted into fixed SQL and
 * set on FRecordSet before Open, so each call replaces the previous result in that one record set.
 * InternalGetMetaData sends "sequences" to GetSequences and every other kind to the base class.
 * The kind and restriction lists extend the base lists. A nested factory singleton names this type
 * and chains to the base factory.
 */
using System;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;


namespace Devart.Odac
{

  /// <summary>
  /// Oracle-specific meta data provider built on the dictionary views of the server.
  /// </summary>

  [TUnitName("Devart.Odac.OraClasses")]
  public partial class OraCrMetaData : Devart.Dac.TCRMetaData
  {
    /// <summary>
    /// Turns the object types selected in ObjectTypes into a comma separated list
    /// of quoted type names for use in an SQL IN clause.
    /// </summary>
    protected internal string GetTypesForSQL([System.Runtime.InteropServices.In] string ObjectTypes, params string[] AllTypes)
    {
      // selected is indexed in step with AllTypes, so ParseTypes must return at least one flag per
      // entry of AllTypes.
      bool[] selected = ParseTypes(ObjectTypes, AllTypes);
      string types = "";
      // A null AllTypes gives a count of 0, so the loop is skipped and the result falls back to
      // the empty literal below.
      int count = AllTypes != null ? AllTypes.Length : 0;
      for (int i = 0; i < count; i++)
      {
        if (selected[i])
        {
          // The separator goes in only after the first quoted name. For example, {"TABLE","VIEW"}
          // with both selected yields 'TABLE', 'VIEW'.
          if (types != "")
            types += ", ";
          types = types + "\'" + AllTypes[i] + "\'";
        }
      }
      // With nothing selected the result is '' rather than an empty string, so an IN (...) built
      // from it still has a value inside the parentheses.
      if (types == "")
        types = "\'\'";
      return types;
    }
    /// <summary>
    /// Creates and configures an OraRecordSet instance to be used in the meta data
    /// object.
    /// </summary>
    protected internal override Devart.Dac.TCRRecordSet CreateRecordSet()
    {
      Devart.Dac.TCRRecordSet recordSet;
      recordSet = new OraRecordSet();
      // Two command properties are set by numeric id before the record set is handed to the base
      // class.
      recordSet.GetCommand().SetProp(1024, VariantHelper.op_Implicit((sbyte)38));
      recordSet.GetCommand().SetProp(1056, VariantHelper.op_Implicit(true));
      return recordSet;
    }
    /// <summary>
    /// Retrieves the meta data of the given kind.
    /// </summary>
    /// <param name="MetaDataKind">
    /// The kind of meta data to retrieve.
    /// </param>
    /// <param name="Restrictions">
    /// Values for associated columns that restrict the result set.
    /// </param>
    protected internal override Devart.Dac.TData InternalGetMetaData([System.Runtime.InteropServices.In] string MetaDataKind, TStrings Restrictions)
    {
      Devart.Dac.TData result;
      // The comparison is exact and case-sensitive. Only the lowercase kind reaches GetSequences,
      // and anything else is resolved by the base class.
      if (MetaDataKind == "sequences")
        result = GetSequences(Restrictions);
      else
        result = base.InternalGetMetaData(MetaDataKind, Restrictions);
      return result;
    }
    /// <summary>
    /// Populates a list with the kinds of meta data that can be obtained from the
    /// database.
    /// </summary>
    /// <param name="List">
    /// The list to fill.
    /// </param>
    protected internal override void InternalGetMetaDataKindsList(TStringList List)
    {
      base.InternalGetMetaDataKindsList(List);
      List.Add("DataTypes");
      List.Add("Users");
      List.Add("UserDefinedTypes");
      List.Add("Packages");
      List.Add("Sequences");
      // Sorting after the appends merges the Oracle kinds alphabetically with those the base class
      // added.
      List.Sort();
    }
    /// <summary>
    /// Populates a list with the restrictions that may be defined for a specific
    /// meta data kind.
    /// </summary>
    /// <param name="List">
    /// The list to fill.
    /// </param>
    /// <param name="MetaDataKind">
    /// The kind of meta data.
    /// </param>
    protected internal override void InternalGetRestrictionsList(TStringList List, [System.Runtime.InteropServices.In] string MetaDataKind)
    {
      // The list is cleared first. For the kinds handled here, the base is never called, so the
      // list holds only these names.
      List.Clear();
      if (MetaDataKind == "procedures")
      {
        // These names are the keys that the matching Get methods read with get_Values, such as
        // PROCEDURE_SCHEMA in GetProcedureParameters.
        List.Add("PROCEDURE_CATALOG");
        List.Add("PROCEDURE_SCHEMA");
        List.Add("PROCEDURE_PACKAGE");
        List.Add("PROCEDURE_NAME");
        List.Add("PROCEDURE_TYPE");
      }
      else
        if (MetaDataKind == "procedureparameters")
      {
        List.Add("PROCEDURE_CATALOG");
        List.Add("PROCEDURE_SCHEMA");
        List.Add("PROCEDURE_PACKAGE");
        List.Add("PROCEDURE_NAME");
        List.Add("PARAMETER_NAME");
      }
      else
          if (MetaDataKind == "packages")
      {
        List.Add("PACKAGE_CATALOG");
        List.Add("PACKAGE_SCHEMA");
        List.Add("PACKAGE_NAME");
      }
      else
            if (MetaDataKind == "users")
        List.Add("USER_NAME");
      else
              if (MetaDataKind == "userdefinedtypes")
      {
        List.Add("TYPE_CATALOG");
        List.Add("TYPE_SCHEMA");
        List.Add("TYPE_NAME");
      }
      else
                if (MetaDataKind == "sequences")
      {
        List.Add("SEQUENCE_CATALOG");
        List.Add("SEQUENCE_SCHEMA");
        List.Add("SEQUENCE_NAME");
      }
      else
        base.InternalGetRestrictionsList(List, MetaDataKind);
    }
    /// <summary>
    /// Fill dataset with information about table columns using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetColumns(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where;
      string schema;
      string tableName, columnName;
      // Trimming makes a whitespace-only restriction behave like an absent one.
      schema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
      tableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
      columnName = SysUtils.Trim(Restrictions.get_Values("COLUMN_NAME"));
      where = "";
      AddWhere(ref where, "OWNER", schema, false);
      AddWhere(ref where, "TABLE_NAME", tableName, false);
      AddWhere(ref where, "COLUMN_NAME", columnName, false);
      // WHERE is prepended only when AddWhere produced a condition; otherwise the %s slot in the
      // SQL stays empty.
      if (where != "")
        where = "WHERE " + where;
      // TABLE_CATALOG is a constant empty string. DECODE turns NULLABLE 'Y' into 1 and any other
      // value into 0.
      FRecordSet.SetSQL(CRFunctions._Format("SELECT \'\' TABLE_CATALOG, OWNER TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, COLUMN_ID POSITION, DATA_TYPE, " +
        "DATA_LENGTH, DATA_PRECISION, DATA_SCALE, DECODE(NULLABLE, \'Y\', 1, 0) NULLABLE, DATA_TYPE_MOD, DATA_TYPE_OWNER FROM" +
        " SYS.ALL_TAB_COLUMNS %s ORDER BY OWNER, TABLE_NAME, COLUMN_ID ", new object[]{
      where}));
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with information about procedure parameters using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetProcedureParameters(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where, schema, packageName, procedureName;
      schema = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_SCHEMA"));
      packageName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_PACKAGE"));
      procedureName = SysUtils.Trim(Restrictions.get_Values("PROCEDURE_NAME"));
      string parameterName = SysUtils.Trim(Restrictions.get_Values("PARAMETER_NAME"));
      where = "";
      AddWhere(ref where, "OWNER", schema, false);
      // This is the only AddWhere call in this method with the last flag set.
      AddWhere(ref where, "PACKAGE_NAME", packageName, true);
      AddWhere(ref where, "OBJECT_NAME", procedureName, false);
      AddWhere(ref where, "ARGUMENT_NAME", parameterName, false);
      // DATA_LEVEL = 0 keeps only top-level arguments. A row with no ARGUMENT_NAME is kept only at
      // POSITION 0, the function result. Ordering by OVERLOAD keeps the parameters of each
      // overload together.
      FRecordSet.SetSQL(CRFunctions._Format("SELECT \'\' PROCEDURE_CATALOG, OWNER PROCEDURE_SCHEMA, OBJECT_NAME PROCEDURE_NAME, ARGUMENT_NAME PARAMETER_NAME, POSITION," +
        " IN_OUT DIRECTION, DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE, TYPE_OWNER, TYPE_NAME, TYPE_SUBNAME, TYPE_LINK FROM SYS.ALL_ARGUMENTS " +
        "WHERE %s AND DATA_LEVEL = 0 AND (ARGUMENT_NAME IS NOT NULL OR POSITION = 0) ORDER BY OWNER, OBJECT_NAME, OVERLOAD, POSITION", new object[]{
      where}));
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with information about table indexes using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetIndexes(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where, indexSchema, tableName;
      string indexName;
      string tableSchema = SysUtils.Trim(Restrictions.get_Values("TABLE_SCHEMA"));
      tableName = SysUtils.Trim(Restrictions.get_Values("TABLE_NAME"));
      indexSchema = SysUtils.Trim(Restrictions.get_Values("INDEX_SCHEMA"));
      indexName = SysUtils.Trim(Restrictions.get_Values("INDEX_NAME"));
      where = "";
      // OWNER here filters on the index owner, while TABLE_OWNER filters on the owner of the
      // indexed table.
      AddWhere(ref where, "OWNER", indexSchema, false);
      AddWhere(ref where, "TABLE_OWNER", tableSchema, false);
      AddWhere(ref where, "TABLE_NAME", tableName, false);
      AddWhere(ref where, "INDEX_NAME", indexName, false);
      // The placeholder sits after a fixed "where" inside the subquery, so an always-true
      // condition stands in when no restriction is given.
      if (where == "")
        where = "1 = 1";
      // The join to ALL_OBJECTS rows of type INDEX on name and owner adds CREATED and
      // LAST_DDL_TIME. "UNIQUE" is quoted because it is an Oracle reserved word, and DECODE
      // reduces UNIQUENESS to 1 or 0.
      string sql = CRFunctions._Format("SELECT \'\' TABLE_CATALOG,        I.TABLE_OWNER TABLE_SCHEMA,        I.TABLE_NAME,        \'\' INDEX_CATALOG,        I.OWNER INDEX_SCHEMA,        I.INDEX_NAME,        DECODE(I.UNIQUENESS, \'UNIQUE\', 1, 0) \"UNIQUE\",        I.INDEX_TYPE,        O.CREATED,        O.LAST_DDL_TIME,        I.STATUS " +
      "FROM (select TABLE_OWNER,              TABLE_NAME,              OWNER,              INDEX_NAME,              UNIQUENESS,              INDEX_TYPE,              STATUS       from ALL_INDEXES       where %s) I,       (select OBJECT_NAME,               OWNER,              CREATED,               LAST_DDL_TIME        from SYS.ALL_OBJECTS        where OBJECT_TYPE = \'INDEX\') O " +
      "WHERE I.INDEX_NAME = O.OBJECT_NAME AND       I.OWNER = O.OWNER " +
      "ORDER BY I.OWNER,           I.TABLE_OWNER,          I.TABLE_NAME,          I.INDEX_NAME", new object[]{
      where});
      FRecordSet.SetSQL(sql);
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with all available datatypes
    /// </summary>
    protected internal override Devart.Dac.TData GetDataTypes(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      // Restrictions are ignored here. Only types with no owner are listed.
      FRecordSet.SetSQL("SELECT TYPE_NAME FROM SYS.ALL_TYPES WHERE OWNER IS NULL ORDER BY TYPE_NAME");
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with information about users using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetUsers(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where, userName;
      userName = SysUtils.Trim(Restrictions.get_Values("USER_NAME"));
      where = "";
      // USERNAME is the column in ALL_USERS, and it is renamed USER_NAME in the output.
      AddWhere(ref where, "USERNAME", userName, false);
      if (where != "")
        where = "WHERE " + where;
      FRecordSet.SetSQL(CRFunctions._Format("SELECT USERNAME USER_NAME, CREATED FROM SYS.ALL_USERS %s ORDER" +
        " BY USERNAME", new object[]{
      where}));
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with information about user defined types using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetUDTs(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where, schema, typeName;
      schema = SysUtils.Trim(Restrictions.get_Values("TYPE_SCHEMA"));
      typeName = SysUtils.Trim(Restrictions.get_Values("TYPE_NAME"));
      where = "";
      AddWhere(ref where, "OWNER", schema, false);
      AddWhere(ref where, "OBJECT_NAME", typeName, false);
      // The trailing AND joins any condition to the fixed OBJECT_TYPE = 'TYPE' predicate. With no
      // restriction, that predicate stands alone after WHERE.
      if (where != "")
        where = where + " AND ";
      // TYPE_CATALOG is returned as an empty string, matching the catalog columns of the other
      // queries.
      FRecordSet.SetSQL(CRFunctions._Format("SELECT \'\' TYPE_CATALOG, OWNER TYPE_SCHEMA, OBJECT_NAME TYPE_NA" +
        "ME, CREATED, LAST_DDL_TIME, STATUS FROM SYS.ALL_OBJECTS WHERE %s OBJECT_TYPE " +
        "= \'TYPE\' ORDER BY OWNER, OBJECT_NAME", new object[]{
      where}));
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Fill dataset with information about packages using restriction params
    /// </summary>
    protected internal override Devart.Dac.TData GetPackages(TStrings Restrictions)
    {
      Devart.Dac.TData result;
      string where, schema, packageName;
      schema = SysUtils.Trim(Restrictions.get_Values("PACKAGE_SCHEMA"));
      packageName = SysUtils.Trim(Restrictions.get_Values("PACKAGE_NAME"));
      where = "";
      AddWhere(ref where, "OWNER", schema, false);
      AddWhere(ref where, "OBJECT_NAME", packageName, false);
      // This works the same way as GetUDTs, but the fixed predicate selects OBJECT_TYPE =
      // 'PACKAGE'.
      if (where != "")
        where = where + " AND ";
      FRecordSet.SetSQL(CRFunctions._Format("SELECT \'\' PACKAGE_CATALOG, OWNER PACKAGE_SCHEMA, OBJECT_NAME P" +
        "ACKAGE_NAME, CREATED, LAST_DDL_TIME, STATUS FROM SYS.ALL_OBJECTS WHERE %s OBJEC" +
        "T_TYPE = \'PACKAGE\' ORDER BY OWNER, OBJECT_NAME", new object[]{
      where}));
      FRecordSet.Open();
      result = FRecordSet;
      return result;
    }
    /// <summary>
    /// Touching this class first runs the class constructor of the OraClasses unit type.
    /// </summary>
    static OraCrMetaData()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class OraCrMetaDataFactory : Devart.Dac.TCRMetaData.CRMetaDataFactory
    {
      /// <summary>
      /// This field hides the base factory's Instance, so lookups through this type get the Oracle
      /// factory.
      /// </summary>
      public static new OraCrMetaDataFactory Instance;
      public OraCrMetaDataFactory()
      {
        // The type handle tells the factory which class it produces.
        FInstanceTypeHandle = typeof(OraCrMetaData).TypeHandle;
        // The parent link points at the base factory's instance, chaining this factory to
        // TCRMetaData's.
        FClassParent = Devart.Dac.TCRMetaData.CRMetaDataFactory.Instance;
      }
      static OraCrMetaDataFactory()
      {
        // The singleton is created before OraCrMetaData's class constructor is forced to run.
        Instance = new OraCrMetaDataFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraCrMetaData).TypeHandle);
      }
    }
  }
}
