/*
 * Static setup for the result-set unit: it makes the call-constants unit and the packet unit
 * initialize before its own Initialize, which has nothing to do.
 */
using System.Runtime.CompilerServices;

namespace Devart.MyDac.Units
{
    /// <summary>Result sets (rows read from the session) of the direct protocol.</summary>
    public sealed class MySqlResultSetUni
    {
        static MySqlResultSetUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlNetUni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
