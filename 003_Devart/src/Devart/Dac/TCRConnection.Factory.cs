/*
 * Exposes one shared ClassSelf reference for TCRConnection that builds new connection objects on
 * request.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRConnection : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ClassSelf : Elrevia.Delphi.ClassReference
        {
            public static ClassSelf Instance;
            public ClassSelf()
            {
                FInstanceTypeHandle = typeof(TCRConnection).TypeHandle;
            }

            static ClassSelf()
            {
                Instance = new ClassSelf();
                // Placed after Instance is assigned, so TCRConnection's static initializer finds
                // ClassSelf.Instance already set if it reads it.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnection).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Activator needs a usable parameterless constructor on TCRConnection and throws
                // if none exists.
                object result = System.Activator.CreateInstance(typeof(TCRConnection));
                return result;
            }
        }
    }
}
