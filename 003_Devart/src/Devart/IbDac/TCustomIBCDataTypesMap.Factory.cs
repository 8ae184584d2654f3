/*
 * Maps between IBC data type codes and TFieldType values, and creates TCustomIBCDataTypesMap
 * objects through a singleton factory. Two codes get special handling. Other values fall back to
 * the base mapping when reading a code and to a lookup table when writing one.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TCustomIBCDataTypesMap : TDataTypesMap
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public new partial class DataTypesMapFactory : TDataTypesMap.DataTypesMapFactory{
		public static new DataTypesMapFactory Instance;
		/// <summary>
		/// Field type paired with code 103 in both directions; it is a raw enum value cast from a
		/// number.
		/// </summary>
		private const TFieldType ArrayFieldType = (TFieldType)52;

		public DataTypesMapFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCDataTypesMap).TypeHandle;
			FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
		}

		static DataTypesMapFactory(){
			Instance = new TCustomIBCDataTypesMap.DataTypesMapFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCDataTypesMap).TypeHandle);
		}

		public override TFieldType GetFieldType(ushort DataType){
			TFieldType RetValue;
			// Example: GetFieldType(103) returns ArrayFieldType, and GetDataType(ArrayFieldType)
			// gives 103 back, so that pair round-trips.
			switch (DataType)
			{
				case 102:
					RetValue = TFieldType.ftFixedChar;
					break;
				case 103:
					RetValue = ArrayFieldType;
					break;
				default:
					RetValue = base.GetFieldType(DataType);
					break;
			}
			return RetValue;
		}

		public override int GetDataType(TFieldType FieldType){
			int RetValue;
			if (FieldType == ArrayFieldType)
				RetValue = 103;
			else
				RetValue = Units.IBCServicesUni.IBCDataTypeMap[(int)FieldType];
			return RetValue;
		}

		public override object CreateInstance(){
			return new TCustomIBCDataTypesMap();
		}
	}
}
}
