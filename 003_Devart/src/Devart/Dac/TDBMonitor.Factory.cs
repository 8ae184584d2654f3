/*
 * Keeps one shared factory for TDBMonitor and creates monitors on demand. The TEventSendThread
 * factory takes such a monitor as input.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorClient")]
    public partial class TDBMonitor : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MonitorFactory : Elrevia.Delphi.ClassReference
        {
            public static MonitorFactory Instance;
            public MonitorFactory()
            {
                FInstanceTypeHandle = typeof(TDBMonitor).TypeHandle;
            }

            static MonitorFactory()
            {
                Instance = new MonitorFactory();
                // Follows the Instance assignment, so static setup in TDBMonitor can read the
                // factory without seeing null.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBMonitor).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Each call builds a new monitor, and nothing is cached or reused.
                object result = new TDBMonitor();
                return result;
            }
        }
    }
}
