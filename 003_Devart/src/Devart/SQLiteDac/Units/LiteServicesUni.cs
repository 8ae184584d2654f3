/*
 * Runs the type initializers of nineteen units in a fixed order, from general runtime units
 * through shared data-access units to the SQLite call, class and parser units, and then calls an
 * empty hook. A nested private class declares one field for each of seven service classes.
 */
namespace Devart.SQLiteDac.Units
{
    using System.Runtime.CompilerServices;

    public sealed class LiteServicesUni
    {
        /// <summary>
        /// RunClassConstructor runs each initializer at most once, so this list fixes which units
        /// finish initializing first.
        /// </summary>
        static LiteServicesUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
            // The SQLite call unit is initialized before the class and parser units that follow
            // it.
            RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LiteClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LiteParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
            RunServicesInitHook();
        }

        /// <summary>
        /// With an empty body, calling it from outside only makes sure the static constructor above
        /// has run.
        /// </summary>
        public static void RunServicesInitHook()
        {
        }

        /// <summary>
        /// Each field has the same name as its type.
        /// </summary>
        private sealed class TypeReferenceHolder
        {
            private TCustomLiteSQLGenerator TCustomLiteSQLGenerator;
            private TCustomLiteDataSetUpdater TCustomLiteDataSetUpdater;
            private TCustomLiteDataSetService TCustomLiteDataSetService;
            private TCustomLiteDataTypesMap TCustomLiteDataTypesMap;
            private TLiteScriptProcessor TLiteScriptProcessor;
            private TCustomLiteDumpProcessor TCustomLiteDumpProcessor;
            private TLiteServerEnumerator TLiteServerEnumerator;
        }
    }
}
