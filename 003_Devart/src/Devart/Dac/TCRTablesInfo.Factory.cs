/*
 * Supplies the factory for TCRTablesInfo collections. The table-info factory given to
 * CreateInstance, such as the one GetTableInfoClass on the command factory returns, is handed to
 * the new collection.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRTablesInfo : System.IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TablesInfoFactory : Elrevia.Delphi.ClassReference
        {
            public static TablesInfoFactory Instance;
            public TablesInfoFactory()
            {
                FInstanceTypeHandle = typeof(TCRTablesInfo).TypeHandle;
            }

            static TablesInfoFactory()
            {
                Instance = new TablesInfoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTablesInfo).TypeHandle);
            }

            /// <summary>
            /// Each call makes a separate collection, even when given the same table-info factory.
            /// </summary>
            public virtual object CreateInstance(TCRTableInfo.TableInfoFactory TableInfoClass)
            {
                object result = new TCRTablesInfo(TableInfoClass);
                return result;
            }
        }
    }
}
