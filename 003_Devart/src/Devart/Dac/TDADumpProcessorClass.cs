/*
 * Maps the TDADumpProcessor class reference to its nested DumpProcessorFactory type through
 * GetOriginalType, so the alias resolves to that factory.
 */
namespace Devart.Dac
{
    using Elrevia.Delphi;
    using System;

    [TClassRef(typeof(TDADumpProcessor))]
    public class TDADumpProcessorClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type Result = typeof(TDADumpProcessor.DumpProcessorFactory);
            return Result;
        }

        public TDADumpProcessorClass()
        {
        }
    }
}
