/*
 * Declares the ODBC data types map, which adds nothing to its base map, with a nested factory that
 * records the map type and links to the base map factory. The factory's static constructor creates
 * Instance and then runs the map type's static constructor.
 */
using Devart.Dac;

namespace Devart.ODBCDac
{
    public class TCustomODBCDataTypesMap : TDataTypesMap
    {
    [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
    public class CustomODBCDataTypesMapFactory : TDataTypesMap.DataTypesMapFactory
    {
        public static new CustomODBCDataTypesMapFactory Instance;
        public CustomODBCDataTypesMapFactory()
        {
            FInstanceTypeHandle = typeof(TCustomODBCDataTypesMap).TypeHandle;
            FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
        }
        static CustomODBCDataTypesMapFactory()
        {
            Instance = new CustomODBCDataTypesMapFactory();
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataTypesMap).TypeHandle);
        }
    }
    }
}
