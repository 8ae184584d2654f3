/*
 * Builds this dialect's keyword table. A string list is seeded from CRParser.SQLKeywordLexems,
 * extended with 26 keywords tied to the codes 1000 to 1025 that the lx constants name, and then
 * sorted with CRParser.CRCmpStrings. The static constructor runs the listed type initializers,
 * including CRParser's, whose list InitKeywordLexems copies. It then registers Finalization to
 * free the list and calls InitKeywordLexems.
 */
namespace Devart.IbDac.Units
{
   using Elrevia.Delphi;
   using Elrevia.Vcl;
   using Devart.Dac.Units;

   public sealed class IBCParserUni
   {
      /// <summary>
      /// Filled by InitKeywordLexems; each entry's associated object is its lexeme code.
      /// </summary>
      public static TStringList IBCKeywordLexems;
      /// <summary>
      /// lxIBCFirst has the same value as lxALTER and marks the lowest code in this range; the
      /// codes for the copied base entries come from CRParser.
      /// </summary>
      public const ushort lxIBCFirst = 1000;
      public const ushort lxALTER = 1000;
      public const ushort lxAUTODDL = 1001;
      public const ushort lxBATCH = 1002;
      public const ushort lxBLOCK = 1003;
      public const ushort lxCONNECT = 1004;
      public const ushort lxCREATE = 1005;
      public const ushort lxDATABASE = 1006;
      public const ushort lxDECLARE = 1007;
      public const ushort lxDIALECT = 1008;
      public const ushort lxDROP = 1009;
      public const ushort lxFUNCTION = 1010;
      public const ushort lxGENERATOR = 1011;
      public const ushort lxGRANT = 1012;
      public const ushort lxNAMES = 1013;
      public const ushort lxPLAN = 1014;
      public const ushort lxPROCEDURE = 1015;
      public const ushort lxRECONNECT = 1016;
      public const ushort lxRETAIN = 1017;
      public const ushort lxREVOKE = 1018;
      public const ushort lxROWS = 1019;
      public const ushort lxSCHEMA = 1020;
      public const ushort lxSQL = 1021;
      public const ushort lxSTART = 1022;
      public const ushort lxTERM = 1023;
      public const ushort lxTRIGGER = 1024;
      public const ushort lxTYPE = 1025;
      private class ParserRefs
      {
         private TIBCParser TIBCParser;
      }
      static IBCParserUni()
      {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
         Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
         InitKeywordLexems();
      }
      /// <summary>
      /// Frees the list that InitKeywordLexems built; this runs through the finalization handler
      /// registered in the static constructor.
      /// </summary>
      public static void Finalization()
      {
         try
         {
            IBCKeywordLexems.Free();
         }
         finally
         {
         }
      }

      public static void InitKeywordLexems()
      {
         // Assign copies the base keywords first, so the dialect keywords are added on top of them
         // rather than replacing the list.
         IBCKeywordLexems = new TStringList();
         IBCKeywordLexems.Assign(CRParser.SQLKeywordLexems);
         // Each literal number here must stay equal to its lx constant above. The values are
         // written out rather than taken from the constants, so changing a code means editing both
         // places.
         IBCKeywordLexems.AddObject("ALTER", 1000);
         IBCKeywordLexems.AddObject("AUTODDL", 1001);
         IBCKeywordLexems.AddObject("BATCH", 1002);
         IBCKeywordLexems.AddObject("BLOCK", 1003);
         IBCKeywordLexems.AddObject("CONNECT", 1004);
         IBCKeywordLexems.AddObject("CREATE", 1005);
         IBCKeywordLexems.AddObject("DATABASE", 1006);
         IBCKeywordLexems.AddObject("DECLARE", 1007);
         IBCKeywordLexems.AddObject("DIALECT", 1008);
         IBCKeywordLexems.AddObject("DROP", 1009);
         IBCKeywordLexems.AddObject("FUNCTION", 1010);
         IBCKeywordLexems.AddObject("GENERATOR", 1011);
         IBCKeywordLexems.AddObject("GRANT", 1012);
         IBCKeywordLexems.AddObject("NAMES", 1013);
         IBCKeywordLexems.AddObject("PLAN", 1014);
         IBCKeywordLexems.AddObject("PROCEDURE", 1015);
         IBCKeywordLexems.AddObject("RECONNECT", 1016);
         IBCKeywordLexems.AddObject("RETAIN", 1017);
         IBCKeywordLexems.AddObject("REVOKE", 1018);
         IBCKeywordLexems.AddObject("ROWS", 1019);
         IBCKeywordLexems.AddObject("SCHEMA", 1020);
         IBCKeywordLexems.AddObject("SQL", 1021);
         IBCKeywordLexems.AddObject("START", 1022);
         IBCKeywordLexems.AddObject("TERM", 1023);
         IBCKeywordLexems.AddObject("TRIGGER", 1024);
         IBCKeywordLexems.AddObject("TYPE", 1025);
         // Sorting comes after every add, so the final list is ordered by CRCmpStrings; a keyword
         // added after this call would be out of order.
         IBCKeywordLexems.CustomSort(CRParser.CRCmpStrings);
      }
   }
}
