/*
 * Provides MonitorMessageFactory, the root of the monitor message factories. The event message
 * factory extends it, and the startup and event-start factories extend that one in turn.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TMonitorMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MonitorMessageFactory : Elrevia.Delphi.ClassReference
        {
            public static MonitorMessageFactory Instance;
            public MonitorMessageFactory()
            {
                FInstanceTypeHandle = typeof(TMonitorMessage).TypeHandle;
            }

            static MonitorMessageFactory()
            {
                Instance = new MonitorMessageFactory();
                // Placed after Instance is assigned, so TMonitorMessage's static setup finds the
                // factory already set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMonitorMessage).TypeHandle);
            }

            /// <summary>
            /// The virtual root creator that each message factory overrides to build its own
            /// message type.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TMonitorMessage();
                return result;
            }
        }
    }
}
