/*
 * Keeps the shared factory for TPgSQLRecordSet. Besides creating record sets, it answers which
 * numeric data type codes count as blob and as complex fields. It claims certain codes itself and
 * lets the base CRRecordSetFactory decide every other code.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLRecordSet : Devart.Dac.TCRRecordSet {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class RecordSetFactory : Devart.Dac.TCRRecordSet.CRRecordSetFactory {
		public static new RecordSetFactory Instance;
		/// <summary>
		/// RecordSetTypeInfo is only another name for Instance.
		/// </summary>
		public static RecordSetFactory RecordSetTypeInfo => Instance;
		public RecordSetFactory() {
			FInstanceTypeHandle = typeof(TPgSQLRecordSet).TypeHandle;
			FClassParent = Devart.Dac.TCRRecordSet.CRRecordSetFactory.Instance;
		}

		static RecordSetFactory() {
			Instance = new TPgSQLRecordSet.RecordSetFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLRecordSet).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLRecordSet();
			return ret;}

		/// <summary>
		/// Code 108 is a blob here, and any other code is whatever the base method returns.
		/// </summary>
		public override bool IsBlobFieldType(ushort DataType)
		{
			bool ret;
			// The || short-circuits, so for 108 the base method is never called. For example, 5
			// goes to the base method and 108 does not.
			ret = ((DataType == 108) || base.IsBlobFieldType(DataType));
			return ret;}

		/// <summary>
		/// The listed codes are always complex here, whatever the base method says, and every other
		/// code is decided by the base method.
		/// </summary>
		public override bool IsComplexFieldType(ushort DataType)
		{
			bool ret;
			// Example: 109 returns true from this switch, while its blob answer comes only from
			// the base method. 108 is both blob and complex.
			switch (DataType)
			{
				case 15: 
				case 32: 
				case 108: 
				case 109: 
				case 110: 
				case 111: 
				case 112: 
				case 115: 
				case 116: 
				case 117: 
				case 118: 
				case 119: 
				case 120: 
					ret = true;
					break;
				default: 
					ret = base.IsComplexFieldType(DataType);
					break;
			}
			return ret;}
	}
}

}
