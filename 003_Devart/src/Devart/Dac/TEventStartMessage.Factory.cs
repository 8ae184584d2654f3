/*
 * Provides the factory for TEventStartMessage, which reaches the monitor message factory through
 * EventMessageFactory.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TEventStartMessage : TEventMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EventStartMessageFactory : EventMessageFactory
        {
            public static new EventStartMessageFactory Instance;
            public EventStartMessageFactory()
            {
                // Replaces the TEventMessage handle written by the inherited EventMessageFactory
                // constructor.
                FInstanceTypeHandle = typeof(TEventStartMessage).TypeHandle;
                // Chains to the event message factory, whose own parent is the monitor message
                // factory, giving a two-step parent chain.
                FClassParent = EventMessageFactory.Instance;
            }

            static EventStartMessageFactory()
            {
                Instance = new EventStartMessageFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventStartMessage).TypeHandle);
            }

            /// <summary>
            /// Dispatch from either ancestor factory type reaches here. EventMessageFactory e =
            /// EventStartMessageFactory.Instance; e.CreateInstance() returns a TEventStartMessage.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TEventStartMessage();
                return result;
            }
        }
    }
}
