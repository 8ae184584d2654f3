/*
 * Builds the keyword table for MySQL parsing by copying the generic SQL keyword list, adding MySQL
 * words paired with numeric codes, and sorting the result with the shared comparer. The static
 * constructor first forces the units it depends on to initialize, then registers cleanup and fills
 * the table. Finalization frees the table when the registered finalization runs.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.MyDac.Units
{
    /// <summary>
    /// Keywords of the MySQL parser: the generic SQL keywords plus the MySQL words, whose codes
    /// start at lxMyFirst (the codes TMyParser's callers test).
    /// </summary>
    public sealed class MyParserUni
    {
        public const ushort lxMyFirst = 1000;
        public const ushort lxCOLUMNS = 1001;
        public const ushort lxCREATE = 1002;
        public const ushort lxDELIMITER = 1004;
        public const ushort lxDESC = 1005;
        public const ushort lxDESCRIBE = 1006;
        public const ushort lxEXPLAIN = 1007;
        public const ushort lxFUNCTION = 1009;
        public const ushort lxPRIVILEGES = 1012;
        public const ushort lxPROCEDURE = 1013;
        public const ushort lxSHOW = 1015;
        public const ushort lxSLAVE = 1016;
        public const ushort lxSTATUS = 1017;
        public const ushort lxTRIGGER = 1019;
        public const ushort lxHANDLER = 1021;
        public const ushort lxDISTINCTROW = 1022;
        public const ushort lxPROCESSLIST = 1024;

        /// <summary>
        /// Holds the sorted table, in which each entry's object is that word's code. It is null
        /// until Initialize runs.
        /// </summary>
        internal static TStringList MyKeywordLexems;

        static MyParserUni()
        {
            // Running these class constructors first ensures CRParser.SQLKeywordLexems is built
            // before Initialize reads it.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            // Registers Finalization so the table is freed when finalization runs.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        public static void Finalization()
        {
            MyKeywordLexems.Free();
        }

        /// <summary>
        /// Starts from a copy of the generic keyword table and re-sorts after appending, as
        /// appended items land out of CRCmpStrings order.
        /// </summary>
        public static void Initialize()
        {
            MyKeywordLexems = new TStringList();
            // Assign fills the new table with the generic entries and their codes before the MySQL
            // words are added.
            MyKeywordLexems.Assign(CRParser.SQLKeywordLexems);
            // Each word is stored with its code as the object. For example, "SHOW" is paired with
            // 1015, so finding that word yields 1015.
            MyKeywordLexems.AddObject("COLUMNS", (int)lxCOLUMNS);
            MyKeywordLexems.AddObject("CREATE", (int)lxCREATE);
            MyKeywordLexems.AddObject("DELIMITER", (int)lxDELIMITER);
            MyKeywordLexems.AddObject("DESC", (int)lxDESC);
            MyKeywordLexems.AddObject("DESCRIBE", (int)lxDESCRIBE);
            MyKeywordLexems.AddObject("EXPLAIN", (int)lxEXPLAIN);
            MyKeywordLexems.AddObject("FUNCTION", (int)lxFUNCTION);
            MyKeywordLexems.AddObject("PRIVILEGES", (int)lxPRIVILEGES);
            MyKeywordLexems.AddObject("PROCEDURE", (int)lxPROCEDURE);
            MyKeywordLexems.AddObject("SHOW", (int)lxSHOW);
            MyKeywordLexems.AddObject("SLAVE", (int)lxSLAVE);
            MyKeywordLexems.AddObject("STATUS", (int)lxSTATUS);
            MyKeywordLexems.AddObject("TRIGGER", (int)lxTRIGGER);
            MyKeywordLexems.AddObject("HANDLER", (int)lxHANDLER);
            MyKeywordLexems.AddObject("DISTINCTROW", (int)lxDISTINCTROW);
            MyKeywordLexems.AddObject("PROCESSLIST", (int)lxPROCESSLIST);
            // Sorting must come after the last AddObject, or the later words stay out of order.
            MyKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));
        }
    }
}
