/*
 * Supplies the factory for TSocketMessagePacker, a message packer subclass. It links to the base
 * packer factory and overrides its creator.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBMonitorMessages")]
    public partial class TSocketMessagePacker : TMessagePacker, System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class SocketMessagePackerFactory : MessagePackerFactory
        {
            public static new SocketMessagePackerFactory Instance;
            public SocketMessagePackerFactory()
            {
                // Runs after MessagePackerFactory's constructor and replaces the TMessagePacker
                // handle it stored.
                FInstanceTypeHandle = typeof(TSocketMessagePacker).TypeHandle;
                // The parent link is the base packer singleton, which the hiding Instance field
                // keeps separate from this object.
                FClassParent = MessagePackerFactory.Instance;
            }

            static SocketMessagePackerFactory()
            {
                Instance = new SocketMessagePackerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSocketMessagePacker).TypeHandle);
            }

            public override object CreateInstance()
            {
                // MessagePackerFactory p = SocketMessagePackerFactory.Instance; p.CreateInstance()
                // dispatches here and returns a TSocketMessagePacker.
                object result = new TSocketMessagePacker();
                return result;
            }
        }
    }
}
