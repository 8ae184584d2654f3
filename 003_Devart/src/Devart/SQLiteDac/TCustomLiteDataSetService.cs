/*
 * Class-reference object for TCustomLiteDataSetService, placed under the generic data-set service
 * factory by FClassParent. Its CreateInstance override builds the SQLite service for the
 * TMemDataSet it receives, so a call made on this factory yields the SQLite class.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TCustomLiteDataSetService : TDADataSetService
    {
        public partial class CustomLiteDataSetServiceFactory : TDADataSetService.DADataSetServiceFactory
        {
            public static new CustomLiteDataSetServiceFactory Instance;
            public CustomLiteDataSetServiceFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteDataSetService).TypeHandle;
                FClassParent = TDADataSetService.DADataSetServiceFactory.Instance;
            }

            static CustomLiteDataSetServiceFactory()
            {
                // Instance is published before TCustomLiteDataSetService's own static
                // initialization is forced, so code run there finds it already set.
                Instance = new CustomLiteDataSetServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDataSetService).TypeHandle);
            }

            public override object CreateInstance(
                                                  TMemDataSet AOwner
                                                 ) 
                                                 { 
                                                  // AOwner is passed on unchanged; the new service is
                                                  // bound to that data set.
                                                  TCustomLiteDataSetService result = new TCustomLiteDataSetService(AOwner); 
                                                  return result; 
                                                 }
        }
    }
}
