/*
 * Singleton factory for TOLEDBRecordSet that creates record sets and decides which data type codes
 * count as blobs.
 */
namespace Devart.Sdac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.Sdac.OLEDBAccessUni")]
public partial class TOLEDBRecordSet : TCRRecordSet
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class OleDbRecordSetFactory : TCRRecordSet.CRRecordSetFactory{
		public static new OleDbRecordSetFactory Instance;
		public OleDbRecordSetFactory()
		{
			FInstanceTypeHandle = typeof(TOLEDBRecordSet).TypeHandle;
			FClassParent = TCRRecordSet.CRRecordSetFactory.Instance;
		}

		static OleDbRecordSetFactory(){
			Instance = new TOLEDBRecordSet.OleDbRecordSetFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TOLEDBRecordSet).TypeHandle);
		}

		public override object CreateInstance(){
			return new TOLEDBRecordSet();
		}

		/// <summary>
		/// Widens the base test by one code. IsBlobFieldType(100) returns true even when the base
		/// returns false, and every other code gets exactly the base answer.
		/// </summary>
		public override bool IsBlobFieldType(ushort DataType){
			return (base.IsBlobFieldType(DataType) || (DataType == 100));
		}
	}
}
}
