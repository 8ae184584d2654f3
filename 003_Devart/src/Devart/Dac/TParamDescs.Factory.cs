/*
 * Holds the factory for TParamDescs under the general list factory, so list creation through a
 * ListFactory reference can produce parameter description lists.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TParamDescs : TDAList
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ParamDescsFactory : ListFactory
        {
            public static new ParamDescsFactory Instance;
            public ParamDescsFactory()
            {
                // Set after the ListFactory base constructor, replacing the TDAList handle it
                // wrote.
                FInstanceTypeHandle = typeof(TParamDescs).TypeHandle;
                FClassParent = ListFactory.Instance;
            }

            static ParamDescsFactory()
            {
                Instance = new ParamDescsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParamDescs).TypeHandle);
            }

            /// <summary>
            /// Overrides the list creator, and each call gives a new, separate list.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TParamDescs();
                return result;
            }
        }
    }
}
