/*
 * Holds process-wide Oracle connection pool state: a pool manager reference and a critical section
 * for its creation, both set up by the static constructor, which also registers Finalization to
 * release them at shutdown. SetParameters copies a parameter object's settings onto an OCI
 * connection by choosing the call style, pushing each value through SetProp under a numeric
 * property id, and attaching the error handler.
 */
namespace Devart.Odac.Units {
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;

public sealed class OraConnectionPoolUni {
    public const byte prPoolingType = 101;
    internal static TOraConnectionPoolManager ConnectionPoolManager;
    internal static TCriticalSection LockPoolManagerCreate;

    static OraConnectionPoolUni() {
        // Registration comes before InitializePoolManager, so the free step is in place before the
        // lock exists.
        Elrevia.Delphi.Units.System.RegisterFinalization(new _FinalizeHandler(Finalization));
        InitializePoolManager();
    }

    internal static void SetParameters(TOCIConnection Connection, TOraConnectionParameters Parameters) {
        // The call style is changed only when the allowed styles are anything but exactly OCI80;
        // UseOCI7 then forces OCI73, otherwise the global style is used.
        if (OraCallUni.PossibleOCICallStyles != TOCICallStyleSet.OCI80) {
            if (Parameters.UseOCI7) {
                Connection.SetOCICallStyle(TOCICallStyle.OCI73);
            } else {
                Connection.SetOCICallStyle(OraCallUni.OCICallStyle);
            }
        }
        Connection.SetProp(1008, Parameters.ConnectMode);
        Connection.SetProp(1043, Parameters.Direct);
        Connection.SetProp(1042, Parameters.HomeName);
        Connection.SetProp(1023, Parameters.UseUnicode);
        Connection.SetProp(1033, Parameters.StatementCache);
        Connection.SetProp(1034, Parameters.StatementCacheSize);
        Connection.SetProp(1031, Parameters.ConnectionTimeout);
        Connection.SetProp(1045, Parameters.OptimizerMode);
        Connection.SetProp(1044, Parameters.ClientIdentifier);
        Connection.SetProp(1047, Parameters.Schema);
        Connection.set_OnError(Parameters.OnError);
    }

    /// <summary>
    /// The manager is freed and nulled before the lock is freed.
    /// </summary>
    public static void Finalization() {
        ConnectionPoolManager.Free();
        ConnectionPoolManager = null;
        LockPoolManagerCreate.Free();
    }

    /// <summary>
    /// Leaves the manager null and replaces the lock with a new critical section.
    /// </summary>
    public static void InitializePoolManager() {
        ConnectionPoolManager = null;
        LockPoolManagerCreate = new TCriticalSection();
    }
}
} // namespace
