/*
 * Builds a sorted keyword table for this parser by copying the shared SQL keyword list, adding two
 * extra entries, and re-sorting. Finalization is registered with the runtime before the table is
 * built, and it frees the table at shutdown.
 */
namespace Devart.PgDac.Units {
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac.Units;
    using Devart.PgDac;
    
    
    public sealed class PgParserUni {
        
        public const ushort lxPgFirst = 1000;
        
        /// <summary>
        /// Equal to lxPgFirst. The literal 1000 passed with EXCEPT in InitializeKeywordLexems must
        /// stay equal to it.
        /// </summary>
        public const ushort lxEXCEPT = 1000;
        
        internal static TStringList PgKeywordLexems;
        
        static PgParserUni() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            PgParserUni.InitializeKeywordLexems();
        }
        
        public static void Finalization() {
            try {
                // Frees the table built at startup; the field still holds the freed reference
                // afterwards.
                PgKeywordLexems.Free();
            }
            finally {
            }
        }
        
        public static void InitializeKeywordLexems() {
            PgKeywordLexems = new TStringList();
            PgKeywordLexems.Assign(CRParser.SQLKeywordLexems);
            PgKeywordLexems.AddObject("EXCEPT", 1000);
            PgKeywordLexems.AddObject("ONLY", 129);
            // Sorting runs after both additions, so EXCEPT and ONLY take their place in
            // CRCmpStrings order instead of staying appended at the end.
            PgKeywordLexems.CustomSort(new TStringListSortCompare(Devart.Dac.Units.CRParser.CRCmpStrings));
        }
        
        private class PgParserTypeRefs {
            
            private TPgParser TPgParser;
        }
    }
}
