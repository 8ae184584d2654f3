/*
 * Gives TColumnInfo one shared factory that builds new column descriptions with the parameterless
 * constructor.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TColumnInfo
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ColumnInfoFactory : Elrevia.Delphi.ClassReference
        {
            public static ColumnInfoFactory Instance;
            public ColumnInfoFactory()
            {
                FInstanceTypeHandle = typeof(TColumnInfo).TypeHandle;
            }

            static ColumnInfoFactory()
            {
                Instance = new ColumnInfoFactory();
                // Runs TColumnInfo's static initializer once, eagerly, while this factory
                // initializes, rather than at the first column created.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColumnInfo).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // No state passes from the factory into the new object, and each call returns a
                // fresh, independent one.
                object result = new TColumnInfo();
                return result;
            }
        }
    }
}
