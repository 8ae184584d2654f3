/*
 * Holds two static classes of lookup data. OraSQLMonitor has a table of field type names and the
 * shared monitor reference, and OraServices has property code constants and a numeric data type
 * map. Each static constructor forces the class constructors of the units it lists, in that order,
 * and then calls its own Initialize method. FieldTypeNames and OraDataTypeMap both have 38
 * entries, the same count as ODACFieldClasses in Ora, so a position valid in one is valid in the
 * others.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Odac.Units{
#pragma warning disable 162, 219, 414
	public sealed class OraSQLMonitor
	{
		/// <summary>
		/// Covers positions 0 to 37, and several positions hold the same name: VARCHAR at 1 and 24,
		/// INTEGER at 3 and 25, DATE at 9 and 11.
		/// </summary>
		internal static String[] FieldTypeNames = new String[] { "Unknown", "VARCHAR", "", "INTEGER", "", "BOOLEAN", "FLOAT", "", "", "DATE", "TIME", "DATE", "", "", "", "BLOB", "MEMO", "", "", "", "", "", "CURSOR", "CHAR", "VARCHAR", "INTEGER", "", "ARRAY", "REFERENCE", "DATASET", "HUGEBLOB", "HUGECLOB", "VARIANT", "INTERFACE", "DISPATCH", "", "", "" };
		/// <summary>The shared monitor: the first TOraSQLMonitor created, until it is destroyed.</summary>
		internal static TOraSQLMonitor OraMonitor;
		/// <summary>
		/// Forces Ora's class constructor among the others. Ora's own constructor also forces this
		/// one before InitializeSessions. When Ora starts first, the circular call returns at once,
		/// so Ora's Sessions can still be null while InitializeMonitor runs.
		/// </summary>
		static OraSQLMonitor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraObjects).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			InitializeMonitor();
		}
		public static void InitializeMonitor()
		{
		}
	}
	public sealed class OraServices
	{
		public const byte prKeySequence = 101;
		public const byte prSequenceMode = 102;
		public const byte prTNSPath = 104;
		/// <summary>
		/// Has the same length as ODACFieldClasses. Positions 0, 8, 14, 17 to 21 and 32 to 35 hold
		/// 0, and several positions share a value, such as 4 at positions 2 to 4 and 8 at positions
		/// 9 to 11.
		/// </summary>
		internal static ushort[] OraDataTypeMap = new ushort[] { 0, 1, 4, 4, 4, 10, 5, 5, 0, 8, 8, 8, 21, 22, 0, 13, 14, 0, 0, 0, 0, 0, 32, 107, 25, 11, 15, 17, 16, 18, 102, 103, 0, 0, 0, 0, 31, 28 };
		/// <summary>
		/// Forces the listed units, including OraCall and OraClasses, before InitializeServices
		/// runs. Ora forces this constructor, but this one does not force Ora back, so no circular
		/// wait arises here.
		/// </summary>
		static OraServices()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraParser).TypeHandle);
			InitializeServices();
		}
		public static void InitializeServices()
		{
		}
		private sealed class ServiceComponents
		{
			private SequenceModeValue _TSequenceMode;
			private OraServicesDataTypesMap TCustomOraDataTypesMap;
			private BaseSqlGenerator TCustomOraSQLGenerator;
			private OraDataSetUpdaterBase TCustomOraDataSetUpdater;
			private OraDataSetService TCustomOraDataSetService;
			private OraServerEnumerator TOraServerEnumerator;
			private OraDumpProcessor TCustomOraDumpProcessor;
		}
	}
#pragma warning restore 162, 219, 414
}
