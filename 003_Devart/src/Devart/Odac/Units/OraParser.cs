/*
 * Builds the keyword table the parser uses: a string list that starts as a copy of
 * CRParser.SQLKeywordLexems and gains further words, each paired with a lexeme code from 1000
 * upward. The static constructor initializes Classes, SysUtils, CRTypes and CRParser first,
 * because initialization copies CRParser's list, then registers Finalization and builds the table.
 * The lx constants name the codes that initialization stores next to each word.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

using System.Runtime.CompilerServices;

namespace Devart.Odac.Units
{
	using _TObject = System.Object;
	
	using _SmallInt = System.Int16;
	using _UInt64 = System.UInt64;
	using _Integer = System.Int32;
	using _LongWord = System.UInt32;
	using _Word = System.UInt16;
	using _Cardinal = System.UInt32;
	using _LongInt = System.Int32;
	using _Int64 = System.Int64;
	using _Byte = System.Byte;
	using _Double = System.Double;
	
	
	
	
	public sealed class OraParser
	{
		
		/// <summary>
		/// Each entry pairs a word with its lexeme code held in the entry's object slot; the list
		/// is created in initialization and freed in Finalization.
		/// </summary>
		public static TStringList OraKeywordLexems;
		/// <summary>
		/// Marks where this range of codes begins; it equals lxALTER, and the codes run from 1000
		/// to 1026.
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
		/// CRParser must be initialized before initialization, since its SQLKeywordLexems is the
		/// base list copied there.
		/// </summary>
		static OraParser()
{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRParser).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			initialization();
}
		
		public static void Finalization() {try {
			// Frees the list built by initialization.
			OraParser.OraKeywordLexems.Free();
} finally { }}
		
		public static void initialization()
{
			// A fresh list is created and Assign replaces its contents with the entries of the
			// base list.
			OraParser.OraKeywordLexems = new TStringList();
			OraParser.OraKeywordLexems.Assign(Devart.Dac.Units.CRParser.SQLKeywordLexems);
			// The codes are written as literals that equal the lx constants, so changing a
			// constant means changing its matching literal here too.
			OraParser.OraKeywordLexems.AddObject("ALTER", 1000);
			OraParser.OraKeywordLexems.AddObject("BODY", 1001);
			OraParser.OraKeywordLexems.AddObject("CONNECT", 1002);
			OraParser.OraKeywordLexems.AddObject("CREATE", 1003);
			OraParser.OraKeywordLexems.AddObject("DECLARE", 1004);
			OraParser.OraKeywordLexems.AddObject("DEFINE", 1005);
			OraParser.OraKeywordLexems.AddObject("DISCONNECT", 1006);
			OraParser.OraKeywordLexems.AddObject("END", 1007);
			OraParser.OraKeywordLexems.AddObject("EXIT", 1008);
			OraParser.OraKeywordLexems.AddObject("EXPLAIN", 1009);
			OraParser.OraKeywordLexems.AddObject("FUNCTION", 1010);
			OraParser.OraKeywordLexems.AddObject("JAVA", 1011);
			OraParser.OraKeywordLexems.AddObject("PACKAGE", 1012);
			OraParser.OraKeywordLexems.AddObject("PAUSE", 1014);
			OraParser.OraKeywordLexems.AddObject("PARTITION", 1013);
			OraParser.OraKeywordLexems.AddObject("PROCEDURE", 1015);
			OraParser.OraKeywordLexems.AddObject("PROMPT", 1016);
			OraParser.OraKeywordLexems.AddObject("QUIT", 1017);
			OraParser.OraKeywordLexems.AddObject("REM", 1018);
			OraParser.OraKeywordLexems.AddObject("REMARK", 1019);
			OraParser.OraKeywordLexems.AddObject("REPLACE", 1020);
			OraParser.OraKeywordLexems.AddObject("START", 1021);
			OraParser.OraKeywordLexems.AddObject("TRIGGER", 1022);
			OraParser.OraKeywordLexems.AddObject("TYPE", 1023);
			OraParser.OraKeywordLexems.AddObject("UNDEFINE", 1024);
			OraParser.OraKeywordLexems.AddObject("WRAPPED", 1026);
			// The sort runs once after the last addition, so the adding order above, such as PAUSE
			// (1014) ahead of PARTITION (1013), does not affect the final order, which
			// CRCmpStrings decides.
			OraParser.OraKeywordLexems.CustomSort(new TStringListSortCompare(Devart.Dac.Units.CRParser.CRCmpStrings));
}
	}
}
