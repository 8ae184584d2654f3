/*
 * Builds the keyword table that the Oracle parser uses to turn words into lexem codes. Once its
 * dependencies are initialized, the static constructor registers Finalization with the runtime's
 * finalization list and calls LoadKeywordLexems. That method copies the generic SQL keywords from
 * CRParser.SQLKeywordLexems, adds Oracle words paired with codes from 1000 upward, and sorts the
 * result with CRParser.CRCmpStrings. The table lives in one static field that is shared by all
 * users and freed by Finalization at shutdown.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
namespace Devart.Odac.Units
{
    public sealed class OraParserUni
    {
        /// <summary>
        /// Each string is a keyword and its object slot holds the lexem code as an int, through
        /// AddObject. The static constructor fills it once, and Finalization frees it without
        /// setting the field back to null.
        /// </summary>
        public static TStringList OraKeywordLexems;
        /// <summary>
        /// The Oracle keyword codes run in order from 1000 up to 1026, and lxOraFirst marks the low
        /// end of that range, matching lxALTER.
        /// </summary>
        public const ushort lxOraFirst = 1000;
        public const ushort lxALTER = 1000;
        public const ushort lxBODY = 1001;
        public const ushort lxCONNECT = 1002;
        public const ushort lxCREATE = 1003;
        public const ushort lxDECLARE = 1004;
        public const ushort lxDEFINE = 1005;
        public const ushort lxDISCONNECT = 1006;
        public const ushort lxEND = 1007;
        public const ushort lxEXIT = 1008;
        public const ushort lxEXPLAIN = 1009;
        public const ushort lxFUNCTION = 1010;
        public const ushort lxJAVA = 1011;
        public const ushort lxPACKAGE = 1012;
        public const ushort lxPARTITION = 1013;
        public const ushort lxPAUSE = 1014;
        public const ushort lxPROCEDURE = 1015;
        public const ushort lxPROMPT = 1016;
        public const ushort lxQUIT = 1017;
        public const ushort lxREM = 1018;
        public const ushort lxREMARK = 1019;
        public const ushort lxREPLACE = 1020;
        public const ushort lxSTART = 1021;
        public const ushort lxTRIGGER = 1022;
        public const ushort lxTYPE = 1023;
        public const ushort lxUNDEFINE = 1024;
        public const ushort lxUNIQUE = 1025;
        public const ushort lxWRAPPED = 1026;
        /// <summary>
        /// CRParser's constructor has to run before LoadKeywordLexems, because loading copies
        /// CRParser.SQLKeywordLexems. Calling it last in this constructor means every base list is
        /// ready by then.
        /// </summary>
        static OraParserUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(OraParserUni.Finalization));
            OraParserUni.LoadKeywordLexems();
        }

        /// <summary>
        /// Only frees the keyword list; the empty finally block has no effect. The field keeps the
        /// freed reference afterwards.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                OraParserUni.OraKeywordLexems.Free();

            }
            finally
            {
            }
        }

        /// <summary>
        /// Each call creates a new list and replaces the reference in the static field. Assign
        /// copies the base SQL entries, strings together with their objects, so they keep their own
        /// codes. The Oracle words are then appended with codes cast to int.
        /// </summary>
        public static void LoadKeywordLexems()
        {
            OraParserUni.OraKeywordLexems = new TStringList();
            OraParserUni.OraKeywordLexems.Assign(CRParser.SQLKeywordLexems);
            // The (int) cast stores the code in the object slot, so a lookup that finds "ALTER"
            // reads back 1000 from that entry's object.
            OraParserUni.OraKeywordLexems.AddObject(("ALTER"), (int)OraParserUni.lxALTER);
            OraParserUni.OraKeywordLexems.AddObject(("BODY"), (int)OraParserUni.lxBODY);
            OraParserUni.OraKeywordLexems.AddObject(("CONNECT"), (int)OraParserUni.lxCONNECT);
            OraParserUni.OraKeywordLexems.AddObject(("CREATE"), (int)OraParserUni.lxCREATE);
            OraParserUni.OraKeywordLexems.AddObject(("DECLARE"), (int)OraParserUni.lxDECLARE);
            OraParserUni.OraKeywordLexems.AddObject(("DEFINE"), (int)OraParserUni.lxDEFINE);
            OraParserUni.OraKeywordLexems.AddObject(("DISCONNECT"), (int)OraParserUni.lxDISCONNECT);
            OraParserUni.OraKeywordLexems.AddObject(("END"), (int)OraParserUni.lxEND);
            OraParserUni.OraKeywordLexems.AddObject(("EXIT"), (int)OraParserUni.lxEXIT);
            OraParserUni.OraKeywordLexems.AddObject(("EXPLAIN"), (int)OraParserUni.lxEXPLAIN);
            OraParserUni.OraKeywordLexems.AddObject(("FUNCTION"), (int)OraParserUni.lxFUNCTION);
            OraParserUni.OraKeywordLexems.AddObject(("JAVA"), (int)OraParserUni.lxJAVA);
            OraParserUni.OraKeywordLexems.AddObject(("PACKAGE"), (int)OraParserUni.lxPACKAGE);
            OraParserUni.OraKeywordLexems.AddObject(("PAUSE"), (int)OraParserUni.lxPAUSE);
            // The insertion order does not matter: PAUSE goes in before PARTITION, and the final
            // CustomSort decides their order.
            OraParserUni.OraKeywordLexems.AddObject(("PARTITION"), (int)OraParserUni.lxPARTITION);
            OraParserUni.OraKeywordLexems.AddObject(("PROCEDURE"), (int)OraParserUni.lxPROCEDURE);
            OraParserUni.OraKeywordLexems.AddObject(("PROMPT"), (int)OraParserUni.lxPROMPT);
            OraParserUni.OraKeywordLexems.AddObject(("QUIT"), (int)OraParserUni.lxQUIT);
            OraParserUni.OraKeywordLexems.AddObject(("REM"), (int)OraParserUni.lxREM);
            OraParserUni.OraKeywordLexems.AddObject(("REMARK"), (int)OraParserUni.lxREMARK);
            OraParserUni.OraKeywordLexems.AddObject(("REPLACE"), (int)OraParserUni.lxREPLACE);
            OraParserUni.OraKeywordLexems.AddObject(("START"), (int)OraParserUni.lxSTART);
            OraParserUni.OraKeywordLexems.AddObject(("TRIGGER"), (int)OraParserUni.lxTRIGGER);
            OraParserUni.OraKeywordLexems.AddObject(("TYPE"), (int)OraParserUni.lxTYPE);
            OraParserUni.OraKeywordLexems.AddObject(("UNDEFINE"), (int)OraParserUni.lxUNDEFINE);
            OraParserUni.OraKeywordLexems.AddObject(("WRAPPED"), (int)OraParserUni.lxWRAPPED);
            // Sorting happens once, after every entry has been added. A keyword appended after
            // this line would sit outside the order that CRCmpStrings defines.
            OraParserUni.OraKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));
        }

        private class ParserTypeRefs
        {
            private TOraParser TOraParser;
        }
    }
}
