/*
 * Supplies the cursor factory, linked to the shared-object factory as its parent, for building
 * TCRCursor objects.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRCursor : TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class CursorFactory : SharedObjectFactory
        {
            /// <summary>
            /// The new modifier hides SharedObjectFactory.Instance. Reading through CursorFactory
            /// gives this singleton, and reading through SharedObjectFactory gives the base one.
            /// </summary>
            public static new CursorFactory Instance;
            public CursorFactory()
            {
                FInstanceTypeHandle = typeof(TCRCursor).TypeHandle;
                FClassParent = SharedObjectFactory.Instance;
            }

            static CursorFactory()
            {
                Instance = new CursorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRCursor).TypeHandle);
            }

            /// <summary>
            /// Virtual dispatch lets a SharedObjectFactory-typed reference create cursors.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TCRCursor();
                return result;
            }
        }
    }
}
