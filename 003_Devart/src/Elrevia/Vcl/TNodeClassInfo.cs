/*
 * Declares an empty struct whose static constructor forces the XmlDoc type's static initialization
 * to run.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Auto)]
    public struct TNodeClassInfo
    {
        static TNodeClassInfo()
        {
            // RunClassConstructor runs XmlDoc's static constructor at most once, so repeated
            // triggering has no further effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
        }
    }
}
