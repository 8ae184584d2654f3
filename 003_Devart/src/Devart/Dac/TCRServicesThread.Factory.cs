/*
 * Holds the factory for TCRServicesThread under the generic thread factory. CreateInstance
 * forwards a string list and keywords to the thread's constructor and returns the result as
 * object.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCRServicesThread : Elrevia.Vcl.TThread
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ServicesThreadFactory : Elrevia.Vcl.TThread.TThreadFactory
        {
            public static new ServicesThreadFactory Instance;
            public ServicesThreadFactory()
            {
                // Runs after the inherited constructor, so this is the handle the reference keeps.
                FInstanceTypeHandle = typeof(TCRServicesThread).TypeHandle;
                FClassParent = Elrevia.Vcl.TThread.TThreadFactory.Instance;
            }

            static ServicesThreadFactory()
            {
                Instance = new ServicesThreadFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRServicesThread).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, so it adds its own slot. Code that holds only
            /// a TThreadFactory cannot reach this two-argument creator.
            /// </summary>
            public virtual object CreateInstance(Elrevia.Vcl.TStrings List, [System.Runtime.InteropServices.In()] string Keywords)
            {
                object result = new TCRServicesThread(List, Keywords);
                return result;
            }
        }
    }
}
