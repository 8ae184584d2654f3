/*
 * Provides SharedObjectFactory, the base factory for TSharedObject and the parent of the cursor,
 * blob and blob-data factories.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemData")]
    public partial class TSharedObject : System.IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class SharedObjectFactory : Elrevia.Delphi.ClassReference
        {
            public static SharedObjectFactory Instance;
            /// <summary>
            /// An alias that re-reads Instance each time it is used.
            /// </summary>
            public static SharedObjectFactory SharedObjectTypeInfo => Instance;
            public SharedObjectFactory()
            {
                FInstanceTypeHandle = typeof(TSharedObject).TypeHandle;
            }

            static SharedObjectFactory()
            {
                // The derived factories link to this base singleton as their parent when they are
                // constructed.
                Instance = new SharedObjectFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSharedObject).TypeHandle);
            }

            /// <summary>
            /// The cursor and blob-data factories override this creator, while the blob factory
            /// adds a separate overload with a bool parameter instead.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TSharedObject();
                return result;
            }
        }
    }
}
