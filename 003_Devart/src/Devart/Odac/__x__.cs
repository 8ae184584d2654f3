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
