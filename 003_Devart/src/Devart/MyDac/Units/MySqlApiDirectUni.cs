/*
 * Owns the one shared TMySQLAPIDirect object: the static constructor makes the units it depends on
 * initialize first, registers Finalization for shutdown, and then creates the object.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Devart.MyDac.Units
{
    /// <summary>
    /// The direct protocol API: one shared TMySQLAPIDirect object, the default API of every
    /// TMySQLConnection.
    /// </summary>
    public sealed class MySqlApiDirectUni
    {
        public static TMySQLAPIDirect MyAPIDirect;

        static MySqlApiDirectUni()
        {
            // Dependencies first, so their static state exists before the API object is built.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlApiUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlSessionUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlStmtUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlResultSetUni).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        public static void Initialize()
        {
            MyAPIDirect = new TMySQLAPIDirect();
        }

        public static void Finalization()
        {
            // Frees the object and clears the field, so code running after shutdown sees null
            // instead of a freed object.
            MyAPIDirect.Free();
            MyAPIDirect = null;
        }
    }
}
