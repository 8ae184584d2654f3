/*
 * Provides the factory for TStartupMessage, a sibling of the event-start message under
 * EventMessageFactory.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TStartupMessage : TEventMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class StartupMessageFactory : EventMessageFactory
        {
            public static new StartupMessageFactory Instance;
            public StartupMessageFactory()
            {
                FInstanceTypeHandle = typeof(TStartupMessage).TypeHandle;
                // The parent is the event message factory singleton, created on demand by this
                // read if it is not yet initialized.
                FClassParent = EventMessageFactory.Instance;
            }

            static StartupMessageFactory()
            {
                Instance = new StartupMessageFactory();
                // Placed after the Instance assignment, so the startup message type's static setup
                // finds the factory set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStartupMessage).TypeHandle);
            }

            public override object CreateInstance()
            {
                // Overrides the event message creator, so references typed as EventMessageFactory
                // or MonitorMessageFactory that hold this singleton build TStartupMessage objects.
                object result = new TStartupMessage();
                return result;
            }
        }
    }
}
