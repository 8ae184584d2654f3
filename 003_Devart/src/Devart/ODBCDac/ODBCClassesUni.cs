/*
 * Holds the argument record for ODBC catalog metadata requests and runs ODBC transactions on the
 * first connection of a transaction. TMetaDataArgs carries catalog, schema, object, type and
 * column names plus three short parameters. Its object methods forward to TObjectHelper, and
 * MetaDataArgsClass is its class reference. TODBCTransaction starts a native transaction by
 * writing two connection attributes. Commit and Rollback end it with SQLEndTran and write one
 * attribute back. Commit, Rollback and the savepoint calls each call CheckActive first, and
 * StartTransaction is where FActive is set.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

using Devart.Dac;
using Devart.ODBCDac.Units;
using Devart.ODBCDac;

namespace Devart.ODBCDac
{
  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public partial class TMetaDataArgs
  {
    /// <summary>
    /// Name parts that identify the catalog object a metadata request looks up; GetDBKeyList fills
    /// the catalog, schema and object names.
    /// </summary>
    public string CatalogName;
    public string SchemaName;
    public string ObjectName;
    public string ObjectType;
    public string ColumnName;
    /// <summary>
    /// Numeric options sent with the request; GetDBKeyList sets them to 1, 2 and 1 for its
    /// special-columns lookup.
    /// </summary>
    public short Param1;
    public short Param2;
    public short Param3;

    /// <summary>
    /// Each object method below forwards to TObjectHelper with this instance or with the class
    /// reference, so their behavior is defined there.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4)]
    public static string ClassName(TMetaDataArgs.MetaDataArgsClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4)]
    public static bool ClassNameIs(TMetaDataArgs.MetaDataArgsClass Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TMetaDataArgs.MetaDataArgsClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4)]
    public static Type ClassInfo(TMetaDataArgs.MetaDataArgsClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4)]
    public static bool InheritsFrom(TMetaDataArgs.MetaDataArgsClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(TMetaDataArgs.MetaDataArgsClass Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(TMetaDataArgs.MetaDataArgsClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class MetaDataArgsClass : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Single shared class reference, created once by the static constructor.
      /// </summary>
      public static MetaDataArgsClass Instance;
      public MetaDataArgsClass()
      {
        FInstanceTypeHandle = typeof(TMetaDataArgs).TypeHandle;
      }
      /// <summary>
      /// Creating Instance and then running TMetaDataArgs' static constructor makes both ready the
      /// first time this class is touched.
      /// </summary>
      static MetaDataArgsClass()
      {
        Instance = new MetaDataArgsClass();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetaDataArgs).TypeHandle);
      }
    }
  }

  [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
  public class TODBCTransaction : TCRTransaction
  {
    public override void StartTransaction()
    {
      int TxnOption;
      // Only the first connection in FConnections is used; with none, the call throws before any
      // attribute is written.
      if (FConnections.Count == 0)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SNoConnectionsInTransaction"));
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      if (!tODBCConnection.GetConnected())
        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));
      // Maps the isolation level to the value written by the first attribute call. ilIsolated and
      // ilSnapshot share 8, and any other level throws before the connection is changed.
      switch (FIsolationLevel)
      {
        case Devart.Dac.TCRIsolationLevel.ilReadUnCommitted:
          TxnOption = 1;
          break;
        case Devart.Dac.TCRIsolationLevel.ilReadCommitted:
          TxnOption = 2;
          break;
        case Devart.Dac.TCRIsolationLevel.ilRepeatableRead:
          TxnOption = 4;
          break;
        case Devart.Dac.TCRIsolationLevel.ilIsolated:
        case Devart.Dac.TCRIsolationLevel.ilSnapshot:
          TxnOption = 8;
          break;
        default:
          throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof (Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnsupportedIsolationLevel"));
      }
      // The isolation value is written before attribute 102 is set to 0; Commit and Rollback set
      // 102 back to 1 after ending the transaction.
      tODBCConnection.Check(tODBCConnection.FCli.SQLSetConnectAttrInt(tODBCConnection.FSQLHDbc, 108, TxnOption, 0));
      tODBCConnection.Check(tODBCConnection.FCli.SQLSetConnectAttrInt(tODBCConnection.FSQLHDbc, 102, 0, 0));
      // FNativeTransaction tells Commit and Rollback to call SQLEndTran; without it they only
      // clear FActive.
      FActive = true;
      FNativeTransaction = true;
    }

    public override void Commit()
    {
      CheckActive();
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      if (FNativeTransaction)
      {
        // The last argument selects the outcome, 0 here and 1 in Rollback. Attribute 102 is then
        // written back to 1, undoing the 0 written by StartTransaction.
        tODBCConnection.Check(tODBCConnection.FCli.SQLEndTran(2, tODBCConnection.FSQLHDbc, 0));
        tODBCConnection.Check(tODBCConnection.FCli.SQLSetConnectAttrInt(tODBCConnection.FSQLHDbc, 102, 1, 0));
      }
      // FActive is cleared whether or not the native calls ran.
      FActive = false;
    }

    public override void Rollback()
    {
      CheckActive();
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      if (FNativeTransaction)
      {
        tODBCConnection.Check(tODBCConnection.FCli.SQLEndTran(2, tODBCConnection.FSQLHDbc, 1));
        tODBCConnection.Check(tODBCConnection.FCli.SQLSetConnectAttrInt(tODBCConnection.FSQLHDbc, 102, 1, 0));
      }
      FActive = false;
    }

    /// <summary>
    /// The name is appended to the SQL text as given, with no quoting, so it must already be a
    /// valid identifier for the server.
    /// </summary>
    public override void Savepoint(string Name)
    {
      CheckActive();
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      tODBCConnection.ExecSQL("SAVEPOINT " + Name);
    }

    public override void ReleaseSavepoint(string Name)
    {
      CheckActive();
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      tODBCConnection.ExecSQL("RELEASE SAVEPOINT " + Name);
    }

    public override void RollbackToSavepoint(string Name)
    {
      CheckActive();
      TODBCConnection tODBCConnection = FConnections[0] as TODBCConnection;
      tODBCConnection.ExecSQL("ROLLBACK TO SAVEPOINT " + Name);
    }
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class ODBCTransactionFactory : TCRTransaction.CrTransactionClassRef
    {
      /// <summary>
      /// Shared factory instance; FClassParent links it to the base transaction factory.
      /// </summary>
      public static new ODBCTransactionFactory Instance;
      public ODBCTransactionFactory()
      {
        FInstanceTypeHandle = typeof(TODBCTransaction).TypeHandle;
        FClassParent = TCRTransaction.CrTransactionClassRef.Instance;
      }
      static ODBCTransactionFactory()
      {
        Instance = new ODBCTransactionFactory();
        global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCTransaction).TypeHandle);
      }
      public override object CreateInstance() { return new TODBCTransaction(); }
    }
  }
}
