/*
 * Class-reference object for TCustomPgDumpProcessor, chained through FClassParent to the generic
 * dump-processor factory. CreateInstance builds a processor bound to the TDADump owner it is
 * given.
 */
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Data.SqlTypes;
using System.ComponentModel.Design;
using Devart.Dac;

namespace Devart.PgDac
{
    public partial class TCustomPgDumpProcessor: TDADumpProcessor
    {
        public partial class PgDumpProcessorFactory : TDADumpProcessor.DumpProcessorFactory
        {
            public static new PgDumpProcessorFactory Instance;
            public PgDumpProcessorFactory()
            {
                FInstanceTypeHandle = typeof(TCustomPgDumpProcessor).TypeHandle;
                FClassParent = TDADumpProcessor.DumpProcessorFactory.Instance;
            }

            static PgDumpProcessorFactory()
            {
                // The shared Instance exists before TCustomPgDumpProcessor's static initialization
                // is forced, so code run there can already read it.
                Instance = new PgDumpProcessorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDumpProcessor).TypeHandle);
            }

            public override object CreateInstance(TDADump Owner) { TCustomPgDumpProcessor result = new TCustomPgDumpProcessor(Owner); return result; }
        }
    }
}
