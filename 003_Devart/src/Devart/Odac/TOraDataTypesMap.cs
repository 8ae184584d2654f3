/*
 * Translates between numeric data type codes and field types for Oracle, through a class reference
 * that overrides both directions of the generic TDataTypesMap lookup. Codes and field types that
 * the switches do not name fall through to the base map. Static constructors on both map classes
 * and on the reference force the related unit types to initialize before first use, and the
 * reference records the generic map's reference as its parent.
 */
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

			/// <summary>
			/// Oracle's own field types (numbers above the VCL's: BFILE 100, intervals 103-104,
			/// timestamps with zone 105-106, NUMBER 107, XMLTYPE 108) map to the Oracle data
			/// type codes; the rest as in TDataTypesMap.
			/// </summary>
			public override TFieldType GetFieldType(ushort DataType)
			{
				switch (DataType)
				{
					case 102: return TFieldType.ftOraBlob;
					case 103: return TFieldType.ftOraClob;
					// Codes 104 and 105 both give field type 100, while GetDataType(100) returns
					// 104, so a round trip that starts from 105 comes back as 104.
					case 104:
					case 105: return (TFieldType)100;
					case 107: return TFieldType.ftFixedChar;
					case 109: return TFieldType.ftTimeStamp;
					case 110: return (TFieldType)105;
					case 111: return (TFieldType)106;
					case 112: return (TFieldType)103;
					case 113: return (TFieldType)104;
					case 115: return (TFieldType)107;
					case 116: return (TFieldType)108;
					// 118 and 119 both give ftFloat, and GetDataType has no case for ftFloat, so
					// the reverse lookup is left to the base map.
					case 118:
					case 119: return TFieldType.ftFloat;
					// 122 and 123 share ftOraClob with 103, and GetDataType(ftOraClob) always
					// returns 103.
					case 122:
					case 123: return TFieldType.ftOraClob;
					default: return base.GetFieldType(DataType);
				}
			}

			public override int GetDataType(TFieldType FieldType)
			{
				// Switching on the int lets the numbered field types that have no named member be
				// matched as plain constants next to the named ones.
				switch ((int)FieldType)
				{
					case (int)TFieldType.ftOraBlob: return 102;
					case (int)TFieldType.ftOraClob: return 103;
					case 100: return 104;
					case (int)TFieldType.ftFixedChar: return 107;
					case (int)TFieldType.ftTimeStamp: return 109;
					case 105: return 110;
					case 106: return 111;
					case 103: return 112;
					case 104: return 113;
					case 107: return 115;
					case 108: return 116;
					default: return base.GetDataType(FieldType);
				}
			}
		}
		/// <summary>
		/// Adds nothing of its own and inherits both lookups from OraDataTypesMapClassInfo.
		/// </summary>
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
