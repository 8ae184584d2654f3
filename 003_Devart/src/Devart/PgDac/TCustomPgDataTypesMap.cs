/*
 * Class-reference object for TCustomPgDataTypesMap that changes the inherited type mapping in one
 * case, in both directions. Data type code 108 and field type ftOraBlob map to each other, and
 * every other value goes to the base factory's lookup. CreateInstance returns a new
 * TCustomPgDataTypesMap.
 */
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.PgDac
{
    public partial class TCustomPgDataTypesMap: TDataTypesMap
    {
        public partial class PgDataTypesMapFactory : TDataTypesMap.DataTypesMapFactory
        {
            public static new PgDataTypesMapFactory Instance;
            public PgDataTypesMapFactory()
            {
                FInstanceTypeHandle = typeof(TCustomPgDataTypesMap).TypeHandle;
                FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
            }

            static PgDataTypesMapFactory()
            {
                Instance = new PgDataTypesMapFactory();
                // Instance is published before TCustomPgDataTypesMap's static initialization is
                // forced.
                RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataTypesMap).TypeHandle);
            }

            public override Elrevia.Vcl.TFieldType GetFieldType(ushort DataType)
            {
                Elrevia.Vcl.TFieldType result;
                // Example: 108 yields ftOraBlob, while any other code, say 109, is answered by
                // base.GetFieldType.
                if (DataType == 108)
                    result = Elrevia.Vcl.TFieldType.ftOraBlob;
                else
                    result = base.GetFieldType(DataType);
                return result;
            } // GetFieldType
            public override int GetDataType(Elrevia.Vcl.TFieldType FieldType)
            {
                int result;
                // Inverse of GetFieldType, so ftOraBlob goes to 108 and back without loss.
                if (FieldType == Elrevia.Vcl.TFieldType.ftOraBlob)
                    result = 108;
                else
                    result = base.GetDataType(FieldType);
                return result;
            } // GetDataType
            public override object CreateInstance() { TCustomPgDataTypesMap result = new TCustomPgDataTypesMap(); return result; }
        }

    } // TCustomPgDataTypesMap

} // Devart.PgDac
