/*
 * Holds the base factory for TMessagePacker, which the socket packer factory extends with its own
 * creator.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TMessagePacker
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class MessagePackerFactory : Elrevia.Delphi.ClassReference
        {
            public static MessagePackerFactory Instance;
            public MessagePackerFactory()
            {
                // Derived factories run this first and then replace the handle with their own
                // type's.
                FInstanceTypeHandle = typeof(TMessagePacker).TypeHandle;
            }

            static MessagePackerFactory()
            {
                Instance = new MessagePackerFactory();
                // Comes after Instance is set, so the packer type's static setup sees a ready
                // factory.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessagePacker).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Virtual so that the socket packer factory can redirect creation to its own type.
                object result = new TMessagePacker();
                return result;
            }
        }
    }
}
