/*
 * Keeps a single shared factory for TEventSender objects and creates a new sender on every call.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TEventSender
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class EventSenderFactory : Elrevia.Delphi.ClassReference
        {
            public static EventSenderFactory Instance;
            public EventSenderFactory()
            {
                // The handle identifies TEventSender as the type this reference produces.
                FInstanceTypeHandle = typeof(TEventSender).TypeHandle;
            }

            static EventSenderFactory()
            {
                Instance = new EventSenderFactory();
                // Runs TEventSender's static initializer once. Later RunClassConstructor calls for
                // an already initialized type do nothing.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventSender).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // No arguments are passed, so every sender starts from its parameterless
                // constructor.
                object result = new TEventSender();
                return result;
            }
        }
    }
}
