/*
 * Defines Access-specific connection parameter codes and, through the static constructor,
 * initializes the runtime, VCL, DAC, ODBC and Access parser units first. It then calls the
 * InitializeAccessClasses hook.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

using Devart.ODBCDac.Units;
using Elrevia.Vcl;

namespace Devart.AccessDac.Units
{
	public sealed class AccessClassesUni
	{
		/// <summary>
		/// The three parameter codes below come directly after this value, as 2001, 2002 and 2003.
		/// </summary>
		public const ushort prAccessBase = 2000;

		/// <summary>
		/// Additional connection string parameter - path to system database
		/// </summary>
		public const ushort prSystemDatabase = 2001;

		/// <summary>
		/// Additional connection string parameter - use Extended ANSI SQL syntax
		/// </summary>
		public const ushort prExtendedAnsiSQL = 2002;

		/// <summary>
		/// Additional connection string parameter - open database in exclusive mode
		/// </summary>
		public const ushort prExclusiveLock = 2003;

		/// <summary>
		/// RunClassConstructor runs a type's static constructor at most once, and does nothing if
		/// it has already run. These calls therefore initialize each listed unit in this order
		/// before InitializeAccessClasses. They take effect the first time anything touches
		/// AccessClassesUni.
		/// </summary>
		static AccessClassesUni()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			// The ODBC call and class units come before the Access parser unit. Keep this order
			// when adding entries, so that lower layers are initialized before the units built on
			// them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessParserUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConstsUni).TypeHandle);
			// This runs last, so any code placed in it can rely on every unit listed above being
			// initialized.
			InitializeAccessClasses();
		}

		public static void InitializeAccessClasses()
		{
		}
	}
}
