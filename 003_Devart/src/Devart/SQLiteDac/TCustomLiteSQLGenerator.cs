/*
 * Class-reference object for TCustomLiteSQLGenerator, linked to the generic SQL generator factory
 * through FClassParent. CreateInstance builds a SQLite SQL generator for the TDADataSetService it
 * receives, so callers using this factory get SQLite-specific SQL generation.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TCustomLiteSQLGenerator : TDASQLGenerator
    {
        public partial class CustomLiteSqlGeneratorFactory : TDASQLGenerator.DASQLGeneratorFactory
        {
            public static new CustomLiteSqlGeneratorFactory Instance;
            public CustomLiteSqlGeneratorFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteSQLGenerator).TypeHandle;
                FClassParent = TDASQLGenerator.DASQLGeneratorFactory.Instance;
            }

            static CustomLiteSqlGeneratorFactory()
            {
                // Instance is set before the static constructor of TCustomLiteSQLGenerator is
                // forced, so it is readable from there.
                Instance = new CustomLiteSqlGeneratorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteSQLGenerator).TypeHandle);
            }

            public override object CreateInstance(
                                                  TDADataSetService AOwner
                                                 ) 
                                                 { 
                                                  // AOwner is the data-set service whose statements
                                                  // the generator builds, passed straight to the
                                                  // constructor.
                                                  TCustomLiteSQLGenerator result = new TCustomLiteSQLGenerator(AOwner); 
                                                  return result; 
                                                 }
        }
    }
}
