/*
 * Keeps one shared factory for TMessageUnPacker and builds a new unpacker each time CreateInstance
 * is called.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TMessageUnPacker
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MessageUnPackerFactory : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// The static constructor sets this once, and any caller can reassign it because it is
            /// a public field.
            /// </summary>
            public static MessageUnPackerFactory Instance;
            public MessageUnPackerFactory()
            {
                FInstanceTypeHandle = typeof(TMessageUnPacker).TypeHandle;
            }

            static MessageUnPackerFactory()
            {
                Instance = new MessageUnPackerFactory();
                // RunClassConstructor triggers the unpacker's static initializer here, at most
                // once per type.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessageUnPacker).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // The new unpacker is returned as object, so callers cast it before use.
                object result = new TMessageUnPacker();
                return result;
            }
        }
    }
}
