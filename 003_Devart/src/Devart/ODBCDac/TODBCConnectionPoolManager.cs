/*
 * Supplies the ODBC connection pool manager. It creates a TODBCLocalConnectionPool for each
 * connection parameter set and provides a static Clear that empties the module-wide manager when
 * one exists. A nested factory class acts as its class reference.
 */
namespace Devart.ODBCDac {
using Elrevia.Delphi;
using Devart.Dac;

using Devart.ODBCDac.Units;

[TUnitName("Devart.ODBCDac.ODBCConnectionPoolUni")]
public class TODBCConnectionPoolManager : TCRConnectionPoolManager {
  protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)  {
  
    TCRConnectionPool Result;
    // Each new pool gets this manager as owner along with the parameters it serves.
    Result = new TODBCLocalConnectionPool(this, ConnectionParameters);
    return Result;
  }

  public static new void Clear()  {
    // Does nothing when no module-wide manager has been created yet; the "new" modifier hides the
    // base Clear rather than overriding it.
    if (ODBCConnectionPoolUni.ConnectionPoolManager != null) ODBCConnectionPoolUni.ConnectionPoolManager.InternalClear();
  }

  public TODBCConnectionPoolManager() {
  }
  /// <summary>
  /// Its class parent is the base manager factory's Instance, linking the two class references; the
  /// static constructor builds Instance and runs TODBCConnectionPoolManager's static
  /// initialization.
  /// </summary>
  [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
  public class ODBCConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerFactory
  {
    public static new ODBCConnectionPoolManagerFactory Instance;
    public ODBCConnectionPoolManagerFactory()
    {
      FInstanceTypeHandle = typeof(TODBCConnectionPoolManager).TypeHandle;
      FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
    }
    static ODBCConnectionPoolManagerFactory()
    {
      Instance = new ODBCConnectionPoolManagerFactory();
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectionPoolManager).TypeHandle);
    }
  }
}
}
