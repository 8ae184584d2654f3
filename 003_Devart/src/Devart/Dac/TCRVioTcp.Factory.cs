/*
 * Supplies the factory for the TCP variant of TCRVio, parented to VioFactory. It has two creators:
 * the inherited parameterless one, overridden to build TCRVioTcp, and a new one that takes a host
 * name and port.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRVioTcp")]
    public partial class TCRVioTcp : TCRVio
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class VioTcpFactory : VioFactory
        {
            public static new VioTcpFactory Instance;
            public VioTcpFactory()
            {
                FInstanceTypeHandle = typeof(TCRVioTcp).TypeHandle;
                // VioFactory.Instance is the base singleton, kept distinct from this object by the
                // hiding field.
                FClassParent = VioFactory.Instance;
            }

            static VioTcpFactory()
            {
                Instance = new VioTcpFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRVioTcp).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TCRVioTcp();
                return result;
            }
            
            /// <summary>
            /// This is a new virtual slot, not an override, so only a VioTcpFactory-typed reference
            /// can call it. Host and port go to the constructor unchecked; for example,
            /// ("localhost", 3306) becomes new TCRVioTcp("localhost", 3306).
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.In()] string hostname, [System.Runtime.InteropServices.In()] int port)
            {
                object result = new TCRVioTcp(hostname, port);
                return result;
            }
        }
    }
}
