/*
 * Wraps the ODBC driver manager API as delegate fields and manages its library handle and shared
 * environment handle. LoadLib loads the library and binds the delegates through InitFunctions.
 * InitEnvironment loads it if needed, allocates an environment handle and requests ODBC version 3.
 * FreeLib releases the environment before unloading. All handle changes happen under the lock
 * passed to the constructor. GetODBCError turns diagnostic records into EODBCError, and the
 * remaining members forward class-reference queries to TObjectHelper.
 */
namespace Devart.ODBCDac {
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Vcl.Units;
using Devart.Dac;



using Devart.ODBCDac.Units;
using ODBCConsts = Devart.ODBCDac.Units.ODBCCallUni;

[TUnitName("Devart.ODBCDac.ODBCCallUni")]
public partial class TODBCCli : IDisposable {
  /// <summary>
  /// Module handle returned by LoadLibraryEx; 0 means not loaded, and only LoadLib sets it and
  /// FreeLib clears it.
  /// </summary>
  protected internal int FLib;
  /// <summary>
  /// Supplied by the caller; InitEnvironment calls LoadLib and FreeLib calls FreeEnvironment while
  /// already holding it, so it must allow the same thread to enter again.
  /// </summary>
  protected internal TCriticalSection FLock;
  /// <summary>
  /// Environment handle; IntPtr.Zero means no environment is allocated.
  /// </summary>
  public IntPtr SQLHEnv;
  /// <summary>
  /// These delegate fields stay null until InitFunctions runs, so calling them before LoadLib
  /// fails.
  /// </summary>
  public _SQLAllocHandle SQLAllocHandle;
  public _SQLBindCol SQLBindCol;
  public _SQLBindParameter SQLBindParameter;
  public _SQLCloseCursor SQLCloseCursor;
  public _SQLColAttributeInt SQLColAttributeInt;
  public _SQLColAttributeStr SQLColAttributeStr;
  public _SQLColumns SQLColumns;
  public _SQLConnect SQLConnect;
  public _SQLDataSources SQLDataSources;
  public _SQLDescribeCol SQLDescribeCol;
  public _SQLDisconnect SQLDisconnect;
  public _SQLDriverConnect SQLDriverConnect;
  public _SQLDrivers SQLDrivers;
  public _SQLEndTran SQLEndTran;
  public _SQLExecDirect SQLExecDirect;
  public _SQLExecute SQLExecute;
  public _SQLFetch SQLFetch;
  public _SQLFreeHandle SQLFreeHandle;
  public _SQLGetConnectAttrInt SQLGetConnectAttrInt;
  public _SQLGetConnectAttrStr SQLGetConnectAttrStr;
  public _SQLGetData SQLGetData;
  public _SQLGetDescFieldInt SQLGetDescFieldInt;
  public _SQLGetDescFieldStr SQLGetDescFieldStr;
  public _SQLGetDiagRec SQLGetDiagRec;
  public _SQLGetInfoInt SQLGetInfoInt;
  public _SQLGetInfoStr SQLGetInfoStr;
  public _SQLGetStmtAttrPtr SQLGetStmtAttrPtr;
  public _SQLMoreResults SQLMoreResults;
  public _SQLNumResultCols SQLNumResultCols;
  public _SQLParamData SQLParamData;
  public _SQLPrepare SQLPrepare;
  public _SQLProcedureColumns SQLProcedureColumns;
  public _SQLProcedures SQLProcedures;
  public _SQLPutData SQLPutData;
  public _SQLRowCount SQLRowCount;
  public _SQLSetConnectAttrInt SQLSetConnectAttrInt;
  public _SQLSetConnectAttrStr SQLSetConnectAttrStr;
  public _SQLSetDescFieldPtr SQLSetDescFieldPtr;
  public _SQLSetDescFieldInt SQLSetDescFieldInt;
  public _SQLSetEnvAttrInt SQLSetEnvAttrInt;
  public _SQLSetStmtAttrPtr SQLSetStmtAttrPtr;
  public _SQLSetStmtAttrInt SQLSetStmtAttrInt;
  public _SQLSetStmtAttrStr SQLSetStmtAttrStr;
  public _SQLSpecialColumns SQLSpecialColumns;
  public _SQLStatistics SQLStatistics;
  public _SQLTables SQLTables;
  protected internal bool Disposed_;

  protected internal virtual string GetLibName()  {
  
    string Result;
    // odbc32.dll is the Windows ODBC driver manager; subclasses can override this to load another
    // library.
    Result = "odbc32.dll";
    return Result;
  }

  /// <summary>
  /// Each delegate is bound to the matching static method of ODBCCallCLRUni, not to an address
  /// looked up in FLib.
  /// </summary>
  protected internal virtual void InitFunctions()  {
    
    SQLAllocHandle = new _SQLAllocHandle(ODBCCallCLRUni.SQLAllocHandle);
    SQLBindCol = new _SQLBindCol(ODBCCallCLRUni.SQLBindCol);
    SQLBindParameter = new _SQLBindParameter(ODBCCallCLRUni.SQLBindParameter);
    SQLCloseCursor = new _SQLCloseCursor(ODBCCallCLRUni.SQLCloseCursor);
    SQLColAttributeInt = new _SQLColAttributeInt(ODBCCallCLRUni.SQLColAttributeInt);
    SQLColAttributeStr = new _SQLColAttributeStr(ODBCCallCLRUni.SQLColAttributeStr);
    SQLColumns = new _SQLColumns(ODBCCallCLRUni.SQLColumns);
    SQLConnect = new _SQLConnect(ODBCCallCLRUni.SQLConnect);
    SQLDataSources = new _SQLDataSources(ODBCCallCLRUni.SQLDataSources);
    SQLDescribeCol = new _SQLDescribeCol(ODBCCallCLRUni.SQLDescribeCol);
    SQLDisconnect = new _SQLDisconnect(ODBCCallCLRUni.SQLDisconnect);
    SQLDriverConnect = new _SQLDriverConnect(ODBCCallCLRUni.SQLDriverConnect);
    SQLDrivers = new _SQLDrivers(ODBCCallCLRUni.SQLDrivers);
    SQLEndTran = new _SQLEndTran(ODBCCallCLRUni.SQLEndTran);
    SQLExecDirect = new _SQLExecDirect(ODBCCallCLRUni.SQLExecDirect);
    SQLExecute = new _SQLExecute(ODBCCallCLRUni.SQLExecute);
    SQLFetch = new _SQLFetch(ODBCCallCLRUni.SQLFetch);
    SQLFreeHandle = new _SQLFreeHandle(ODBCCallCLRUni.SQLFreeHandle);
    SQLGetConnectAttrInt = new _SQLGetConnectAttrInt(ODBCCallCLRUni.SQLGetConnectAttrInt);
    SQLGetConnectAttrStr = new _SQLGetConnectAttrStr(ODBCCallCLRUni.SQLGetConnectAttrStr);
    SQLGetData = new _SQLGetData(ODBCCallCLRUni.SQLGetData);
    SQLGetDescFieldInt = new _SQLGetDescFieldInt(ODBCCallCLRUni.SQLGetDescFieldInt);
    SQLGetDescFieldStr = new _SQLGetDescFieldStr(ODBCCallCLRUni.SQLGetDescFieldStr);
    SQLGetDiagRec = new _SQLGetDiagRec(ODBCCallCLRUni.SQLGetDiagRec);
    SQLGetInfoInt = new _SQLGetInfoInt(ODBCCallCLRUni.SQLGetInfoInt);
    SQLGetInfoStr = new _SQLGetInfoStr(ODBCCallCLRUni.SQLGetInfoStr);
    SQLGetStmtAttrPtr = new _SQLGetStmtAttrPtr(ODBCCallCLRUni.SQLGetStmtAttrPtr);
    SQLMoreResults = new _SQLMoreResults(ODBCCallCLRUni.SQLMoreResults);
    SQLNumResultCols = new _SQLNumResultCols(ODBCCallCLRUni.SQLNumResultCols);
    SQLParamData = new _SQLParamData(ODBCCallCLRUni.SQLParamData);
    SQLPrepare = new _SQLPrepare(ODBCCallCLRUni.SQLPrepare);
    SQLProcedureColumns = new _SQLProcedureColumns(ODBCCallCLRUni.SQLProcedureColumns);
    SQLProcedures = new _SQLProcedures(ODBCCallCLRUni.SQLProcedures);
    SQLPutData = new _SQLPutData(ODBCCallCLRUni.SQLPutData);
    SQLRowCount = new _SQLRowCount(ODBCCallCLRUni.SQLRowCount);
    SQLSetConnectAttrInt = new _SQLSetConnectAttrInt(ODBCCallCLRUni.SQLSetConnectAttrInt);
    SQLSetConnectAttrStr = new _SQLSetConnectAttrStr(ODBCCallCLRUni.SQLSetConnectAttrStr);
    SQLSetDescFieldPtr = new _SQLSetDescFieldPtr(ODBCCallCLRUni.SQLSetDescFieldPtr);
    SQLSetDescFieldInt = new _SQLSetDescFieldInt(ODBCCallCLRUni.SQLSetDescFieldInt);
    SQLSetEnvAttrInt = new _SQLSetEnvAttrInt(ODBCCallCLRUni.SQLSetEnvAttrInt);
    SQLSetStmtAttrPtr = new _SQLSetStmtAttrPtr(ODBCCallCLRUni.SQLSetStmtAttrPtr);
    SQLSetStmtAttrInt = new _SQLSetStmtAttrInt(ODBCCallCLRUni.SQLSetStmtAttrInt);
    SQLSetStmtAttrStr = new _SQLSetStmtAttrStr(ODBCCallCLRUni.SQLSetStmtAttrStr);
    SQLSpecialColumns = new _SQLSpecialColumns(ODBCCallCLRUni.SQLSpecialColumns);
    SQLStatistics = new _SQLStatistics(ODBCCallCLRUni.SQLStatistics);
    SQLTables = new _SQLTables(ODBCCallCLRUni.SQLTables);
  }

  public TODBCCli(TCriticalSection Lock) {
    FLock = Lock;
  }

  public virtual void Dispose()  {
    
    if (! Disposed_) {
      FreeLib();
      Disposed_ = true;
    }
  }

  public void LoadLib() {
    
    FLock.Enter();
    try {
      // Returns early if the library is already loaded, so repeated calls are harmless.
      if (FLib != 0) return;
      string LibName = GetLibName();
      // LOAD_WITH_ALTERED_SEARCH_PATH makes Windows resolve the library's dependencies from its
      // own folder when a path is given.
      FLib = Windows.LoadLibraryEx(LibName, 0, Windows.LOAD_WITH_ALTERED_SEARCH_PATH);
      if (FLib == 0) throw new Exception("Cannot load client library: "+LibName);
      try {
        InitFunctions();
      }
      catch (System.Exception) {
        // Unloads the library if binding fails, so FLib returns to 0 and a later LoadLib can
        // retry.
        FreeLib();
        throw;
      }
    }
    finally {
      FLock.Leave();
    }
  }

  public void FreeLib() {
    
    FLock.Enter();
    try {
      if (FLib == 0) return;
      // The environment is freed while the delegates still work, before the module is released.
      FreeEnvironment();
      Windows.FreeLibrary(FLib);
      FLib = 0;
    }
    finally {
      FLock.Leave();
    }
  }

  public bool IsLoaded() {
  
    
    bool Result;
    Result = FLib != 0;
    return Result;
  }

  public void InitEnvironment() {
  short Res;
    
    FLock.Enter();
    try {
      // Returns early if an environment already exists, so only one handle is allocated per
      // instance.
      if (SQLHEnv != IntPtr.Zero) return;
      if (FLib == 0) LoadLib();
      // An environment handle has no parent, hence the zero input handle.
      Res = SQLAllocHandle.Invoke(ODBCConsts.SQL_HANDLE_ENV, IntPtr.Zero, ref SQLHEnv);
      if (ODBCCallUni.IsODBCError(Res)) ThrowEnvironmentError(Res);
      try {
        // ODBC requires the version attribute to be set on an environment before connection
        // handles are allocated from it.
        Res = SQLSetEnvAttrInt.Invoke(SQLHEnv, ODBCConsts.SQL_ATTR_ODBC_VERSION, ODBCConsts.SQL_OV_ODBC3, 0);
        if (ODBCCallUni.IsODBCError(Res)) ThrowEnvironmentError(Res);
      }
      catch (System.Exception) {
        // If setting the version fails, the new handle is freed so SQLHEnv returns to zero before
        // the error propagates.
        FreeEnvironment();
        throw;
      }
    }
    finally {
      FLock.Leave();
    }
  }

  public void FreeEnvironment() {
    
    FLock.Enter();
    try {
      if (SQLHEnv == IntPtr.Zero) return;
      SQLFreeHandle.Invoke(ODBCConsts.SQL_HANDLE_ENV, SQLHEnv);
      SQLHEnv = IntPtr.Zero;
    }
    finally {
      FLock.Leave();
    }
  }

  public bool IsInited() {
  
    
    bool Result;
    Result = SQLHEnv != IntPtr.Zero;
    return Result;
  }

  /// <summary>
  /// Reads diagnostic record 1 of the given handle and, if that call fails, record 1 of the
  /// environment handle. If both fail, Message stays null, and the EODBCError still carries
  /// ErrorCode and whatever state and native code were returned.
  /// </summary>
  public EODBCError GetODBCError(short HandleType, IntPtr Handle, short ErrorCode) {
    short Res;
    // Room for the five-character SQLSTATE plus its terminator.
    System.Text.StringBuilder SQLState = new System.Text.StringBuilder(6);
    int Error = 0;
    IntPtr MessageText = Marshal.AllocHGlobal(16384);
    short TextLen = default(short);
    string Message = default(string);
    try {
      Res = SQLGetDiagRec.Invoke(HandleType, Handle, 1, SQLState, ref Error, MessageText, 8192, ref TextLen);
      if (! ODBCCallUni.IsODBCError(Res)) Message = ODBCCallUni.PtrToXString(MessageText);
      else {
        Res = SQLGetDiagRec.Invoke(ODBCConsts.SQL_HANDLE_ENV, SQLHEnv, 1, SQLState, ref Error, MessageText, 8192, ref TextLen);
        if (! ODBCCallUni.IsODBCError(Res)) Message = ODBCCallUni.PtrToXString(MessageText);
      }
    }
    finally {
      // The unmanaged message buffer is released even if the diagnostic call throws.
      Marshal.FreeHGlobal(MessageText);
    }
    EODBCError Result = new EODBCError(ErrorCode, Message, SQLState.ToString(), Error);
    return Result;
  }

  public void Free()  {
    
    TObjectHelper.Free(this);
  }
  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType()  {
  
    
    ClassReference Result;
    Result = TObjectHelper.ClassType(this);
    return Result;
  }
  /// <summary>
  /// These static members take the factory as Self and forward class-reference queries to
  /// TObjectHelper without adding logic.
  /// </summary>
  [TMethod(4u)]
  public static string ClassName(ODBCCliFactory Self)  {
  
    
    string Result;
    Result = TObjectHelper.ClassName(Self);
    return Result;
  }
  [TMethod(4u)]
  public static bool ClassNameIs(ODBCCliFactory Self, [In()] string Name)  {
  
    
    bool Result;
    Result = TObjectHelper.ClassNameIs(Self, Name);
    return Result;
  }
  [TMethod(4u)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(ODBCCliFactory Self)  {
  
    
    ClassReference Result;
    Result = TObjectHelper.ClassParent(Self);
    return Result;
  }
  [TMethod(4u)]
  public static System.Type ClassInfo(ODBCCliFactory Self)  {
  
    
    System.Type Result;
    Result = TObjectHelper.ClassInfo(Self);
    return Result;
  }
  [TMethod(4u)]
  public static bool InheritsFrom(ODBCCliFactory Self, ClassReference AClass)  {
  
    
    bool Result;
    Result = TObjectHelper.InheritsFrom(Self, AClass);
    return Result;
  }
  [TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(ODBCCliFactory Self, [In()] string AName)  {
  
    
    System.Reflection.MemberInfo Result = default(System.Reflection.MemberInfo);
    Result = TObjectHelper.MethodAddress(Self, AName);
    return Result;
  }
  [TMethod(4u)]
  public static string MethodName(ODBCCliFactory Self, System.Reflection.MemberInfo ACode)  {
  
    
    string Result;
    Result = TObjectHelper.MethodName(Self, ACode);
    return Result;
  }
  /// <summary>
  /// FieldAddress and Dispatch forward this instance to the matching TObjectHelper call.
  /// </summary>
  public object FieldAddress([In()] string AName)  {
    
    object Result;
    Result = TObjectHelper.FieldAddress(this, AName);
    return Result;
  }

  public void Dispatch(ref object Message)  {
    
    TObjectHelper.Dispatch(this, ref Message);
  }

  private static void ThrowEnvironmentError(short Res)  {
    // The message includes the raw ODBC return code.
    throw new Exception(string.Format("Can't initialize SQL environment. Error {0}", Res));
  }
  /// <summary>
  /// Class-reference object for TODBCCli; the static constructor creates the single Instance and
  /// forces TODBCCli's static initialization.
  /// </summary>
  [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
  public class ODBCCliFactory : Elrevia.Delphi.ClassReference
  {
    public static ODBCCliFactory Instance;
    public ODBCCliFactory()
    {
      FInstanceTypeHandle = typeof(TODBCCli).TypeHandle;
    }
    static ODBCCliFactory()
    {
      Instance = new ODBCCliFactory();
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCCli).TypeHandle);
    }
  }
}
}
