/*
 * Class-reference object for TCustomLiteDumpProcessor, linked to the generic dump-processor
 * factory through FClassParent. CreateInstance returns a SQLite dump processor owned by the given
 * TDADump.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TCustomLiteDumpProcessor : TDADumpProcessor
    {
        public partial class CustomLiteDumpProcessorFactory : TDADumpProcessor.DumpProcessorFactory
        {
            public static new CustomLiteDumpProcessorFactory Instance;
            public CustomLiteDumpProcessorFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteDumpProcessor).TypeHandle;
                FClassParent = TDADumpProcessor.DumpProcessorFactory.Instance;
            }

            static CustomLiteDumpProcessorFactory()
            {
                // Instance is in place before the static initialization of
                // TCustomLiteDumpProcessor is forced to run.
                Instance = new CustomLiteDumpProcessorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDumpProcessor).TypeHandle);
            }

            public override object CreateInstance(TDADump Owner) { TCustomLiteDumpProcessor result = new TCustomLiteDumpProcessor(Owner); return result; }
        }
    }
}
