/*
 * Declares three byte constants and forces a long chain of shared and sibling units to initialize,
 * in order, before its own empty InitializeServices hook runs. It registers no finalization and
 * owns no state, so its only run-time effect is that initialization order.
 */
namespace Devart.PgDac.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.PgDac;
    
    
    public sealed class PgServicesUni {
        
        /// <summary>
        /// These three constants are byte-typed and const, so their values are compiled into
        /// callers, and a change needs those callers rebuilt.
        /// </summary>
        public const byte prAutoDeleteBlob = 101;
        
        public const byte prKeySequence = 102;
        
        public const byte prSequenceMode = 103;
        
        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so naming units
        /// already initialized elsewhere costs nothing. The first unit to reach a dependency
        /// decides when it runs; the order here only guarantees each one is ready before the next
        /// line.
        /// </summary>
        static PgServicesUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
            // The sibling units come after every shared one, so PgParserUni, for example, finds
            // the shared parser unit already initialized when it builds its keyword table.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgConstsUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgParserUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
            PgServicesUni.InitializeServices();
        }
        
        /// <summary>
        /// Empty; it is the last call in the static constructor, made once all dependencies are
        /// ready.
        /// </summary>
        public static void InitializeServices() {
        }
        
        private class PgServicesTypeRefs {
            
            private _TSequenceMode _TSequenceMode;
            
            private TCustomPgDataTypesMap TCustomPgDataTypesMap;
            
            private TPgParamInfo TPgParamInfo;
            
            private TCustomPgSQLGenerator TCustomPgSQLGenerator;
            
            private TCustomPgDataSetUpdater TCustomPgDataSetUpdater;
            
            private TCustomPgDataSetService TCustomPgDataSetService;
            
            private TPgServerEnumerator TPgServerEnumerator;
            
            private TCustomPgDumpProcessor TCustomPgDumpProcessor;
        }
    }
}
