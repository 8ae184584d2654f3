/*
 * Provides the table-info factory that the command factory's GetTableInfoClass returns. Each call
 * creates one TCRTableInfo bound to the given TCRTablesInfo owner.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRTableInfo
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TableInfoFactory : Elrevia.Delphi.ClassReference
        {
            public static TableInfoFactory Instance;
            public TableInfoFactory()
            {
                FInstanceTypeHandle = typeof(TCRTableInfo).TypeHandle;
            }

            static TableInfoFactory()
            {
                Instance = new TableInfoFactory();
                // Ordered after the assignment so the table-info type's static initializer sees
                // Instance already populated.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTableInfo).TypeHandle);
            }

            /// <summary>
            /// The owner is passed through without checks, so a null reaches the constructor
            /// unchanged.
            /// </summary>
            public virtual object CreateInstance(TCRTablesInfo Owner)
            {
                object result = new TCRTableInfo(Owner);
                return result;
            }
        }
    }
}
