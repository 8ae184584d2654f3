/*
 * Singleton factory that creates TOLEDBTableInfo objects for a TCRTablesInfo owner, chained to the
 * base table info factory's singleton.
 */
namespace Devart.Sdac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.Sdac.OLEDBAccessUni")]
public partial class TOLEDBTableInfo : TCRTableInfo
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class OleDbTableInfoFactory : TCRTableInfo.TableInfoFactory{
		public static new OleDbTableInfoFactory Instance;
		/// <summary>
		/// Read-only alias for Instance; it returns whatever Instance holds at the moment of the
		/// call.
		/// </summary>
		public static OleDbTableInfoFactory prototype => Instance;
		public OleDbTableInfoFactory()
		{
			FInstanceTypeHandle = typeof(TOLEDBTableInfo).TypeHandle;
			FClassParent = TCRTableInfo.TableInfoFactory.Instance;
		}

		static OleDbTableInfoFactory(){
			Instance = new TOLEDBTableInfo.OleDbTableInfoFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TOLEDBTableInfo).TypeHandle);
		}

		public override object CreateInstance(TCRTablesInfo Owner){
			return new TOLEDBTableInfo(Owner);
		}
	}
}
}
