/*
 * Initializes its dependency units in a fixed order and then calls an empty hook. Unlike the
 * parser and pool units, it registers no finalization, since it holds no state to release.
 */
namespace Devart.PgDac.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.PgDac;
    
    
    public sealed class PgScriptProcessorUni {
        
        static PgScriptProcessorUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            // PgParserUni comes after CRParser, so by the time this unit finishes, the parser's
            // keyword table is already built from the shared list.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PgParserUni).TypeHandle);
            PgScriptProcessorUni.InitializeScriptProcessor();
        }
        
        /// <summary>
        /// Has no body; it is only the last step of the static constructor.
        /// </summary>
        public static void InitializeScriptProcessor() {
        }
        
        private class PgScriptProcessorTypeRefs {
            
            private TPgScriptProcessor TPgScriptProcessor;
        }
    }
}
