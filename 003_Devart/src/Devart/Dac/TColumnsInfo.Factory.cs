/*
 * Holds the factory for TColumnsInfo, whose factory descends from the general list factory, so
 * list-building code given this reference gets a column list.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TColumnsInfo : Elrevia.Vcl.TList
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ColumnsInfoFactory : Elrevia.Vcl.TList.TListFactory
        {
            public static new ColumnsInfoFactory Instance;
            public ColumnsInfoFactory()
            {
                // Set after the TListFactory base constructor has run, so TColumnsInfo is the
                // handle that remains.
                FInstanceTypeHandle = typeof(TColumnsInfo).TypeHandle;
                FClassParent = Elrevia.Vcl.TList.TListFactory.Instance;
            }

            static ColumnsInfoFactory()
            {
                Instance = new ColumnsInfoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColumnsInfo).TypeHandle);
            }

            /// <summary>
            /// Overrides TListFactory's parameterless creator. TListFactory f =
            /// ColumnsInfoFactory.Instance; f.CreateInstance() returns a TColumnsInfo.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TColumnsInfo();
                return result;
            }
        }
    }
}
