/*
 * Forces a fixed list of other types' static initializers to run before anything in this class is
 * used, and exposes three numeric property identifiers starting at 2000. All of the work happens
 * in the static constructor, which triggers each listed initializer in turn and then calls
 * InitializeDependencies.
 */
namespace Devart.ASEDac.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using Devart.Dac.Units;
    using Devart.Dac;
    using Devart.ODBCDac.Units;

    public sealed class ASEClassesUni
    {
        /// <summary>
        /// Base value of the identifier range, with prAnsiNull and prApplicationName following at
        /// 2001 and 2002. DB2ClassesUni uses the same three numbers, so an identifier only has
        /// meaning together with its provider.
        /// </summary>
        public const ushort prASEBase = 2000;
        public const ushort prAnsiNull = 2001;
        public const ushort prApplicationName = 2002;

        static ASEClassesUni()
        {
            // RunClassConstructor runs a type's static constructor only if it has not run yet, so
            // these types are initialized in this order before InitializeDependencies is reached.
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
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEParserUni).TypeHandle);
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
