/*
 * Class-reference object for TLiteScriptProcessor, linked to the generic script-processor factory
 * through FClassParent. CreateInstance builds a SQLite script processor owned by the given
 * TDAScript.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteScriptProcessor : TDAScriptProcessor
    {
        public partial class LiteScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorFactory
        {
            public static new LiteScriptProcessorFactory Instance;
            public LiteScriptProcessorFactory()
            {
                FInstanceTypeHandle = typeof(TLiteScriptProcessor).TypeHandle;
                FClassParent = TDAScriptProcessor.ScriptProcessorFactory.Instance;
            }

            static LiteScriptProcessorFactory()
            {
                // Publishing Instance before forcing TLiteScriptProcessor's static constructor
                // lets code run there read it.
                Instance = new LiteScriptProcessorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteScriptProcessor).TypeHandle);
            }

            public override object CreateInstance(
                                                  TDAScript Owner
                                                 ) 
                                                 { 
                                                  // The owner script is passed straight to the
                                                  // processor's constructor.
                                                  TLiteScriptProcessor result = new TLiteScriptProcessor(Owner); 
                                                  return result; 
                                                 }
        }
    }
}
