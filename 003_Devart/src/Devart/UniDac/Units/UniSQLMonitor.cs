using System.Runtime.CompilerServices;

namespace Devart.UniDac.Units
{
    /// <summary>
    /// The unit of TUniSQLMonitor. UniMonitor is the monitor that registered first; null when
    /// there is none.
    /// </summary>
    public sealed class UniSQLMonitor
    {
        public static TUniSQLMonitor UniMonitor;

        static UniSQLMonitor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
