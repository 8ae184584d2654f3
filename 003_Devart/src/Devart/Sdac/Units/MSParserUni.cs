using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Sdac.Units
{
    /// <summary>
    /// The SQL Server keywords of the parser: the generic SQL table plus the words the server's
    /// dialect and the script processor look for (codes from 1000 up).
    /// </summary>
    public sealed class MSParserUni
    {
        internal static TStringList MSKeywordLexems;

        static MSParserUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        public static void Initialize()
        {
            // A copy of the generic table, so the shared one is never changed; re-sorted because
            // appended words land at the end.
            MSKeywordLexems = new TStringList();
            MSKeywordLexems.Assign(CRParser.SQLKeywordLexems);
            MSKeywordLexems.AddObject("ALTER", 1000);
            MSKeywordLexems.AddObject("COMPUTE", 1001);
            MSKeywordLexems.AddObject("CREATE", 1002);
            MSKeywordLexems.AddObject("DECLARE", 1004);
            MSKeywordLexems.AddObject("FUNCTION", 1007);
            MSKeywordLexems.AddObject("GO", 1008);
            MSKeywordLexems.AddObject("OPTION", 1009);
            MSKeywordLexems.AddObject("PROCEDURE", 1010);
            MSKeywordLexems.AddObject("TOP", 1014);
            MSKeywordLexems.AddObject("TRIGGER", 1015);
            MSKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));
        }

        public static void Finalization()
        {
            MSKeywordLexems.Free();
        }
    }
}
