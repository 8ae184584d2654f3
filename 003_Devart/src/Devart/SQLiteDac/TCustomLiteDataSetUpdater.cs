/*
 * Class-reference object for TCustomLiteDataSetUpdater, linked under the generic data-set updater
 * factory. Its CreateInstance override creates the SQLite updater for a given TDataSetService
 * owner, so this factory always produces the SQLite class instead of the generic one.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TCustomLiteDataSetUpdater : TDADataSetUpdater
    {
        public partial class CustomLiteDataSetUpdaterFactory : TDADataSetUpdater.DADataSetUpdaterFactory
        {
            public static new CustomLiteDataSetUpdaterFactory Instance;
            public CustomLiteDataSetUpdaterFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteDataSetUpdater).TypeHandle;
                FClassParent = TDADataSetUpdater.DADataSetUpdaterFactory.Instance;
            }

            static CustomLiteDataSetUpdaterFactory()
            {
                // The static constructor sets Instance first and only then forces
                // TCustomLiteDataSetUpdater's static constructor, so that code sees a non-null
                // Instance.
                Instance = new CustomLiteDataSetUpdaterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDataSetUpdater).TypeHandle);
            }

            public override object CreateInstance(
                                                  TDataSetService AOwner
                                                 ) 
                                                 { 
                                                  // The owner is the data-set service the updater
                                                  // works for, passed straight to the constructor.
                                                  TCustomLiteDataSetUpdater result = new TCustomLiteDataSetUpdater(AOwner); 
                                                  return result; 
                                                 }
        }
    }
}
