/*
 * Builds four shared lookup tables that map lexeme text (punctuation symbols and keywords) to
 * small integer codes, alongside constants naming token classes and SQL keyword codes. The static
 * constructor first forces the class constructors of the units it relies on, then registers
 * Finalization and fills the tables through InitLexemLists. Each table is sorted with the ordinal
 * comparer CRCmpStrings once all its entries are added. The object stored with each SQL keyword
 * equals the lx constant of the same name, so a code found in SQLKeywordLexems can be compared
 * directly with those constants.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac.Units{
public sealed class CRParser
{
/// <summary>
/// Token-class codes are zero or negative, so they never collide with the positive symbol and
/// keyword codes stored in the tables.
/// </summary>
public const byte lcEnd = 0;
public const sbyte lcLexem = -100;
public const sbyte lcSymbol = -102;
public const sbyte lcIdent = -103;
public const sbyte lcNumber = -105;
public const sbyte lcString = -106;
public const sbyte lcBlank = -107;
public const sbyte lcComment = -108;
/// <summary>
/// lxSQLFirst shares its value with lxALL and marks where the SQL keyword codes begin.
/// </summary>
public const byte lxSQLFirst = 100;
public const byte lxALL = 100;
public const byte lxAND = 101;
public const byte lxAS = 102;
public const byte lxBEGIN = 103;
public const byte lxBY = 104;
public const byte lxCOMMIT = 105;
public const byte lxDELETE = 106;
public const byte lxDISTINCT = 107;
public const byte lxEND = 108;
public const byte lxEXECUTE = 109;
public const byte lxFETCH = 110;
public const byte lxFOR = 111;
public const byte lxFROM = 112;
public const byte lxFULL = 113;
public const byte lxGROUP = 114;
public const byte lxHAVING = 115;
public const byte lxINNER = 116;
public const byte lxINSERT = 117;
public const byte lxINTERSECT = 118;
public const byte lxINTO = 119;
public const byte lxIS = 120;
public const byte lxJOIN = 121;
public const byte lxLEFT = 122;
public const byte lxLIMIT = 123;
public const byte lxLOCK = 124;
public const byte lxMINUS = 125;
public const byte lxNOT = 126;
public const byte lxOFFSET = 127;
public const byte lxON = 128;
public const byte lxONLY = 129;
public const byte lxOR = 130;
public const byte lxORDER = 131;
public const byte lxOUTER = 132;
public const byte lxRELEASE = 133;
public const byte lxRETURNING = 134;
public const byte lxRIGHT = 135;
public const byte lxROLLBACK = 136;
public const byte lxSAVEPOINT = 137;
public const byte lxSELECT = 138;
public const byte lxSET = 139;
public const byte lxTO = 140;
public const byte lxTRANSACTION = 141;
public const byte lxUNION = 142;
public const byte lxUPDATE = 143;
public const byte lxWHERE = 144;
public const byte lxWITH = 145;
public const uint BLOCK_SIZE = 65536;
/// <summary>
/// These four tables are null until InitLexemLists runs from the static constructor, and they are
/// released by Finalization.
/// </summary>
public static Elrevia.Vcl.TStringList CommonSymbolLexems;
public static Elrevia.Vcl.TStringList CommonKeywordLexems;
public static Elrevia.Vcl.TStringList SQLSymbolLexems;
public static Elrevia.Vcl.TStringList SQLKeywordLexems;
/// <summary>
/// Each RunClassConstructor call makes that type's static constructor finish before this one goes
/// on, so the units it depends on are set up before any list is built.
/// </summary>
static CRParser()
{
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
// Registered before the lists are created, so Finalization frees whatever InitLexemLists has
// built.
Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
InitLexemLists();
}

/// <summary>
/// Compares by UTF-16 code unit, so it is case-sensitive and ignores culture: "AND" sorts before
/// "AS" because 'N' (78) is below 'S' (83), and "OR" sorts before "ORDER" because it is a prefix of
/// it.
/// </summary>
public static int CRCmpStrings(Elrevia.Vcl.TStringList List, int Index1, int Index2)
{
    int result;
    result = string.CompareOrdinal(List[Index1], List[Index2]);
    return result;
}

/// <summary>
/// Frees the four shared tables; it is called through the finalization hook registered in the
/// static constructor, not by callers.
/// </summary>
public static void Finalization()
{
	try
	{
		CommonSymbolLexems.Free();
		CommonKeywordLexems.Free();
		SQLSymbolLexems.Free();
		SQLKeywordLexems.Free();
	}
	finally
	{
	}
}

/// <summary>
/// Creates the four tables and sorts each with CRCmpStrings after its last entry, so each holds its
/// entries in ordinal order of their text.
/// </summary>
public static void InitLexemLists()
{
    CommonSymbolLexems = new Elrevia.Vcl.TStringList();
    CommonKeywordLexems = new Elrevia.Vcl.TStringList();
    // The common symbols are added in ascending character order, from '!' (33) to '`' (96), so the
    // sort leaves their order unchanged.
    CommonSymbolLexems.AddObject("!", 1);
    CommonSymbolLexems.AddObject("\"", 2);
    CommonSymbolLexems.AddObject("#", 3);
    CommonSymbolLexems.AddObject("$", 4);
    CommonSymbolLexems.AddObject("%", 5);
    CommonSymbolLexems.AddObject("&", 6);
    CommonSymbolLexems.AddObject("'", 7);
    CommonSymbolLexems.AddObject("(", 8);
    CommonSymbolLexems.AddObject(")", 9);
    CommonSymbolLexems.AddObject("*", 10);
    CommonSymbolLexems.AddObject("+", 11);
    CommonSymbolLexems.AddObject(",", 12);
    CommonSymbolLexems.AddObject("-", 13);
    CommonSymbolLexems.AddObject(".", 14);
    CommonSymbolLexems.AddObject("/", 15);
    CommonSymbolLexems.AddObject(":", 16);
    CommonSymbolLexems.AddObject(";", 17);
    CommonSymbolLexems.AddObject("<", 18);
    CommonSymbolLexems.AddObject("=", 19);
    CommonSymbolLexems.AddObject(">", 20);
    CommonSymbolLexems.AddObject("?", 21);
    CommonSymbolLexems.AddObject("@", 22);
    CommonSymbolLexems.AddObject("[", 23);
    CommonSymbolLexems.AddObject("\\", 24);
    CommonSymbolLexems.AddObject("]", 25);
    CommonSymbolLexems.AddObject("^", 26);
    CommonSymbolLexems.AddObject("_", 27);
    CommonSymbolLexems.AddObject("`", 28);
    CommonSymbolLexems.CustomSort(new TStringListSortCompare(CRCmpStrings));
    // Common keyword codes continue the symbol numbering (29 to 31), so codes in the two common
    // tables never overlap.
    CommonKeywordLexems.AddObject("AND", 29);
    CommonKeywordLexems.AddObject("NOT", 30);
    CommonKeywordLexems.AddObject("OR", 31);
    CommonKeywordLexems.CustomSort(new TStringListSortCompare(CRCmpStrings));
    SQLSymbolLexems = new Elrevia.Vcl.TStringList();
    SQLKeywordLexems = new Elrevia.Vcl.TStringList();
    // SQL symbols restart at 1 and are added out of character order. Sorting reorders them to "*",
    // ",", ".", "/", ":", ";", "="; for example "=" (61) moves from second place to last, keeping
    // its code 2 because AddObject stores text and code together.
    SQLSymbolLexems.AddObject("*", 1);
    SQLSymbolLexems.AddObject("=", 2);
    SQLSymbolLexems.AddObject(":", 3);
    SQLSymbolLexems.AddObject(",", 4);
    SQLSymbolLexems.AddObject(".", 5);
    SQLSymbolLexems.AddObject("/", 6);
    SQLSymbolLexems.AddObject(";", 7);
    SQLSymbolLexems.CustomSort(new TStringListSortCompare(CRCmpStrings));
    // Keywords are upper case and added alphabetically; for upper-case ASCII the ordinal sort
    // gives the same order.
    SQLKeywordLexems.AddObject("ALL", 100);
    SQLKeywordLexems.AddObject("AND", 101);
    SQLKeywordLexems.AddObject("AS", 102);
    SQLKeywordLexems.AddObject("BEGIN", 103);
    SQLKeywordLexems.AddObject("BY", 104);
    SQLKeywordLexems.AddObject("COMMIT", 105);
    SQLKeywordLexems.AddObject("DELETE", 106);
    SQLKeywordLexems.AddObject("DISTINCT", 107);
    SQLKeywordLexems.AddObject("END", 108);
    SQLKeywordLexems.AddObject("EXECUTE", 109);
    SQLKeywordLexems.AddObject("FETCH", 110);
    SQLKeywordLexems.AddObject("FOR", 111);
    SQLKeywordLexems.AddObject("FROM", 112);
    SQLKeywordLexems.AddObject("FULL", 113);
    SQLKeywordLexems.AddObject("GROUP", 114);
    SQLKeywordLexems.AddObject("HAVING", 115);
    SQLKeywordLexems.AddObject("INNER", 116);
    SQLKeywordLexems.AddObject("INSERT", 117);
    SQLKeywordLexems.AddObject("INTO", 119);
    SQLKeywordLexems.AddObject("IS", 120);
    SQLKeywordLexems.AddObject("JOIN", 121);
    SQLKeywordLexems.AddObject("LEFT", 122);
    SQLKeywordLexems.AddObject("LIMIT", 123);
    SQLKeywordLexems.AddObject("LOCK", 124);
    SQLKeywordLexems.AddObject("MINUS", 125);
    SQLKeywordLexems.AddObject("NOT", 126);
    SQLKeywordLexems.AddObject("OFFSET", 127);
    SQLKeywordLexems.AddObject("ON", 128);
    SQLKeywordLexems.AddObject("OR", 130);
    SQLKeywordLexems.AddObject("ORDER", 131);
    SQLKeywordLexems.AddObject("OUTER", 132);
    SQLKeywordLexems.AddObject("RELEASE", 133);
    SQLKeywordLexems.AddObject("RETURNING", 134);
    SQLKeywordLexems.AddObject("RIGHT", 135);
    SQLKeywordLexems.AddObject("ROLLBACK", 136);
    SQLKeywordLexems.AddObject("SAVEPOINT", 137);
    SQLKeywordLexems.AddObject("SELECT", 138);
    SQLKeywordLexems.AddObject("SET", 139);
    SQLKeywordLexems.AddObject("TO", 140);
    SQLKeywordLexems.AddObject("TRANSACTION", 141);
    SQLKeywordLexems.AddObject("UNION", 142);
    SQLKeywordLexems.AddObject("UPDATE", 143);
    SQLKeywordLexems.AddObject("WHERE", 144);
    SQLKeywordLexems.AddObject("WITH", 145);
    // SQLKeywordLexems is sorted last, so all four tables are sorted once InitLexemLists returns.
    SQLKeywordLexems.CustomSort(new TStringListSortCompare(CRCmpStrings));
}

}
}
