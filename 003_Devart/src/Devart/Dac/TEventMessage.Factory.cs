/*
 * Holds the factory for TEventMessage. It is a child of the monitor message factory and the parent
 * of the startup and event-start message factories.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TEventMessage : TMonitorMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EventMessageFactory : MonitorMessageFactory
        {
            public static new EventMessageFactory Instance;
            public EventMessageFactory()
            {
                FInstanceTypeHandle = typeof(TEventMessage).TypeHandle;
                // The monitor message factory's singleton serves as the parent, and reading it
                // triggers that factory's static constructor if needed.
                FClassParent = MonitorMessageFactory.Instance;
            }

            static EventMessageFactory()
            {
                Instance = new EventMessageFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventMessage).TypeHandle);
            }

            /// <summary>
            /// Overrides the monitor message creator. MonitorMessageFactory m =
            /// EventMessageFactory.Instance; m.CreateInstance() yields a TEventMessage.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TEventMessage();
                return result;
            }
        }
    }
}
