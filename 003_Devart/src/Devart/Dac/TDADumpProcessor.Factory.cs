/*
 * Class-reference singleton for TDADumpProcessor: the static constructor assigns Instance and then
 * runs the processor's static constructor. CreateInstance builds a processor bound to the given
 * TDADump owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Devart.Dac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DADump")]
    public partial class TDADumpProcessor : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class DumpProcessorFactory : ClassReference
        {
            public static DumpProcessorFactory Instance;
            public DumpProcessorFactory()
            {
                // No parent link is set; this reference derives directly from ClassReference.
                FInstanceTypeHandle = typeof(Devart.Dac.TDADumpProcessor).TypeHandle;
            }
            static  DumpProcessorFactory()
            {
                Instance = new Devart.Dac.TDADumpProcessor.DumpProcessorFactory();
                // Runs TDADumpProcessor's static constructor, which in turn initializes the DADump
                // unit.
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDADumpProcessor).TypeHandle);
            }

            public virtual object CreateInstance(TDADump Owner)
            {
                // The new processor only stores the owner; its query is created later, when a
                // backup first needs it.
                object Result = new TDADumpProcessor(Owner);
                return Result;
            }

        }
    }
}
