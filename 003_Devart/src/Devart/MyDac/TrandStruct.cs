/*
 * Holds two 64-bit seeds plus a maximum stored as both long and double; its static constructor
 * first runs the session unit's type initializer.
 */
using System.Runtime.CompilerServices;

namespace Devart.MyDac
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TrandStruct
    {
        public long seed1;
        public long seed2;
        public long maxValue;
        public double maxValueDbl;
        static TrandStruct()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlSessionUni).TypeHandle);
        }
    }
}
