/*
 * Class-reference object for TCustomLiteDataTypesMap, chained under the generic data-types-map
 * factory. Its parameterless CreateInstance returns a new SQLite types map.
 */
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TCustomLiteDataTypesMap : TDataTypesMap
    {
        public partial class CustomLiteDataTypesMapFactory : TDataTypesMap.DataTypesMapFactory
        {
            public static new CustomLiteDataTypesMapFactory Instance;
            public CustomLiteDataTypesMapFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteDataTypesMap).TypeHandle;
                FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
            }

            static CustomLiteDataTypesMapFactory()
            {
                // Publishing Instance before forcing TCustomLiteDataTypesMap's static constructor
                // lets code run there read it.
                Instance = new CustomLiteDataTypesMapFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDataTypesMap).TypeHandle);
            }

            public override object CreateInstance() { TCustomLiteDataTypesMap result = new TCustomLiteDataTypesMap(); return result; }
        }

    }
}
