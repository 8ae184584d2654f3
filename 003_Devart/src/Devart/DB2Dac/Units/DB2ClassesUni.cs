/*
 * Makes sure that a fixed set of types, including DB2CallUni, has finished its static
 * initialization before this class is used, and defines the numeric property identifiers 2000 to
 * 2002. The static constructor does all the work: it triggers each listed initializer in turn and
 * then calls InitializeDependencies.
 */
namespace Devart.DB2Dac.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using Devart.Dac.Units;
    using Devart.Dac;
    using Devart.ODBCDac.Units;

    public sealed class DB2ClassesUni
    {
        /// <summary>
        /// prSchema and prFunctionPath are numbered upward from this base. ASEClassesUni reuses
        /// 2000 to 2002 for its own identifiers, so these numbers must be read in the context of
        /// the DB2 provider.
        /// </summary>
        public const ushort prDB2Base  = 2000;
        public const ushort prSchema = 2001;
        public const ushort prFunctionPath = 2002;

        static DB2ClassesUni()
        {
            // Each RunClassConstructor call runs that type's static constructor only the first
            // time, which fixes the order in which these dependencies are initialized.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DB2CallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConstsUni).TypeHandle);
            InitializeDependencies();
        }

        public static void InitializeDependencies()
        {
        }
    }
}
