/*
 * Keeps a single shared factory for TCRNetManager and builds a new manager on each CreateInstance
 * call. The result is typed object and needs a cast.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCRNetManager : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class NetManagerFactory : Elrevia.Delphi.ClassReference
        {
            public static NetManagerFactory Instance;
            public NetManagerFactory()
            {
                FInstanceTypeHandle = typeof(TCRNetManager).TypeHandle;
            }

            static NetManagerFactory()
            {
                Instance = new NetManagerFactory();
                // Runs after Instance is set, so the manager type's static setup can read a ready
                // factory.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRNetManager).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Every call returns a distinct object because the factory keeps no cache.
                object result = new TCRNetManager();
                return result;
            }
        }
    }
}
