/*
 * Provides the shared factory for TCRBlobData, parented to the shared-object factory, so code that
 * holds a SharedObjectFactory can produce blob data.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemData")]
    public partial class TCRBlobData : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BlobDataFactory : SharedObjectFactory
        {
            public static new BlobDataFactory Instance;
            public BlobDataFactory()
            {
                FInstanceTypeHandle = typeof(TCRBlobData).TypeHandle;
                // Reading SharedObjectFactory.Instance triggers that type's static constructor, so
                // the parent is built before it is linked.
                FClassParent = SharedObjectFactory.Instance;
            }

            static BlobDataFactory()
            {
                Instance = new BlobDataFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRBlobData).TypeHandle);
            }

            /// <summary>
            /// Overrides the parameterless creator. SharedObjectFactory f =
            /// BlobDataFactory.Instance; f.CreateInstance() yields a TCRBlobData, not a
            /// TSharedObject.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TCRBlobData();
                return result;
            }
        }
    }
}
