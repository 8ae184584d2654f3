/*
 * Provides the factory for TCRServiceNamesThread, parented to the generic thread factory. It
 * creates the thread object from a server name, a services thread and keywords, all passed
 * straight to the constructor.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCRServiceNamesThread : Elrevia.Vcl.TThread
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ServiceNamesThreadFactory : Elrevia.Vcl.TThread.TThreadFactory
        {
            public static new ServiceNamesThreadFactory Instance;
            public ServiceNamesThreadFactory()
            {
                FInstanceTypeHandle = typeof(TCRServiceNamesThread).TypeHandle;
                // Touching TThreadFactory.Instance makes sure the generic thread factory exists
                // before it is linked as the parent.
                FClassParent = Elrevia.Vcl.TThread.TThreadFactory.Instance;
            }

            static ServiceNamesThreadFactory()
            {
                Instance = new ServiceNamesThreadFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRServiceNamesThread).TypeHandle);
            }

            /// <summary>
            /// The In attributes are interop marshaling metadata and do not change how these
            /// managed calls pass the strings. This method is declared virtual rather than
            /// override, so it opens its own slot and only a ServiceNamesThreadFactory reference
            /// can reach it.
            /// </summary>
            public virtual object CreateInstance([System.Runtime.InteropServices.In()] string Server, TCRServicesThread Services, [System.Runtime.InteropServices.In()] string Keywords)
            {
                object result = new TCRServiceNamesThread(Server, Services, Keywords);
                return result;
            }
        }
    }
}
