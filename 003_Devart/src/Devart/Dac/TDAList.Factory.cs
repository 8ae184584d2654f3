/*
 * Provides ListFactory, the shared base factory for TDAList. The list factories for connections,
 * transactions and parameter descriptions extend it and override its creator.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.MemUtils")]
    public partial class TDAList : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ListFactory : Elrevia.Delphi.ClassReference
        {
            public static ListFactory Instance;
            /// <summary>
            /// Derived list factories run this constructor first and then replace the handle it
            /// stores with their own.
            /// </summary>
            public ListFactory()
            {
                FInstanceTypeHandle = typeof(TDAList).TypeHandle;
            }

            static ListFactory()
            {
                Instance = new ListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAList).TypeHandle);
            }

            /// <summary>
            /// The virtual slot that the derived list factories override.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TDAList();
                return result;
            }
        }
    }
}
