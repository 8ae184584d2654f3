using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.Ora")]
	public class TOraDataTypesMap : OraServicesDataTypesMap
	{
		static TOraDataTypesMap()
		{
			// Runs the Ora unit's static initialization before this map is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Ora).TypeHandle);
		}
		public class bsl : OraDataTypesMapClassInfo
		{
			public static OraDataTypesMapClassInfo fpe => Instance;
		}
		[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
		public class OraDataTypesMapClassInfo : TDataTypesMap.DataTypesMapFactory
		{
			public static new OraDataTypesMapClassInfo Instance;
			public OraDataTypesMapClassInfo()
			{
				FInstanceTypeHandle = typeof(TOraDataTypesMap).TypeHandle;
				FClassParent = TDataTypesMap.DataTypesMapFactory.Instance;
			}
			static OraDataTypesMapClassInfo()
			{
				Instance = new OraDataTypesMapClassInfo();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataTypesMap).TypeHandle);
			}
		}
		public class MetaTOraDataTypesMap : OraDataTypesMapClassInfo
		{
		}
	}

	[TUnitName("Devart.Odac.OraServices")]
	public class OraServicesDataTypesMap : TDataTypesMap
	{
		static OraServicesDataTypesMap()
		{
			// Same for the OraServices unit.
			RuntimeHelpers.RunClassConstructor(typeof(Units.OraServices).TypeHandle);
		}
	}

}
