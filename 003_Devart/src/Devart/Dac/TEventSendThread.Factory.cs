/*
 * Provides the factory for TEventSendThread, parented to the generic thread factory. Its creator
 * takes the TDBMonitor the new thread is built for and passes it to the constructor.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorClient")]
    public partial class TEventSendThread : Elrevia.Vcl.TThread
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EventSendThreadFactory : Elrevia.Vcl.TThread.TThreadFactory
        {
            public static new EventSendThreadFactory Instance;
            public EventSendThreadFactory()
            {
                FInstanceTypeHandle = typeof(TEventSendThread).TypeHandle;
                // The generic thread factory's singleton becomes the parent link.
                FClassParent = Elrevia.Vcl.TThread.TThreadFactory.Instance;
            }

            static EventSendThreadFactory()
            {
                Instance = new EventSendThreadFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventSendThread).TypeHandle);
            }

            /// <summary>
            /// Adds a new virtual slot that takes a monitor and is reachable only through an
            /// EventSendThreadFactory reference. The monitor is not checked here.
            /// </summary>
            public virtual object CreateInstance(TDBMonitor DBMonitor)
            {
                object result = new TEventSendThread(DBMonitor);
                return result;
            }
        }
    }
}
