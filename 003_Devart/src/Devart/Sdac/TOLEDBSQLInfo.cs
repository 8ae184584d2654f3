/*
 * Defines identifier-quoting and name-list rules on top of TSQLInfo. Square brackets form the
 * quote pair, a pair of double quotes also counts as quoted, and ';' separates procedure
 * overloads. OLEDBSQLInfoFactory keeps a static prototype that builds instances bound to a parser
 * class; its static constructor forces TOLEDBSQLInfo's, which in turn forces the OLEDBAccessUni
 * unit to initialize. SplitObjectName turns the base's TExtTableInfo into three out strings, and
 * NamesFromList and NamesToList convert between one comma-joined string and a list of normalized
 * names.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.UniDac;

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBSQLInfo : TSQLInfo
	{

	static TOLEDBSQLInfo()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
	}
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class OLEDBSQLInfoFactory : TSQLInfo.SqlInfoClass
		{
			/// <summary>
			/// Shared factory instance, set once by the static constructor.
			/// </summary>
			public static OLEDBSQLInfoFactory prototype;
			public override Object CreateInstance
				(TSQLParser.SqlParserClass ParserClass)
		{
				Object __result;
				// Passes the parser class straight to the TSQLInfo constructor.
				__result = new TOLEDBSQLInfo(ParserClass);
				return __result;
			} //CreateInstance

	public OLEDBSQLInfoFactory()
		{
			FInstanceTypeHandle = typeof(TOLEDBSQLInfo).TypeHandle;
			// Makes the base TSQLInfo factory's prototype the parent of this factory.
			FClassParent = TSQLInfo.SqlInfoClass.Prototype;
		} //OLEDBSQLInfoFactory.Create

			static OLEDBSQLInfoFactory()
			{
				prototype = new OLEDBSQLInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOLEDBSQLInfo).TypeHandle);
			}

		} //OLEDBSQLInfoFactory

	public override char LeftQuote()
	{
		char __result;
		__result = '[';
		return __result;
	} //TOLEDBSQLInfo.LeftQuote

	public override char RightQuote()
	{
		char __result;
		__result = ']';
		return __result;
	} //TOLEDBSQLInfo.RightQuote

	/// <summary>
	/// A null, empty or one-character value is never quoted, so "[" alone returns false.
	/// </summary>
	public override bool IsQuoted(string Value)
	{
		bool __result;
		int Len;
		Len = ((Value != null) ? (Value.Length) : (0));
		if (Len <= 1) {
			__result = false;
			return __result;
		}

		// The first and last characters must form one matching pair: "[Name]" and "\"Name\"" count
		// as quoted, but a mixed pair such as "[Name\"" does not.
		__result = ((Value[0] == LeftQuote()) && (Value[Len - 1] == RightQuote())) || ((Value[0] == '\"') && (Value[Len - 1] == '\"'));

		return __result;
	} //TOLEDBSQLInfo.IsQuoted

	public override char ProcedureOverloadSeparator()
	{
		char __result;
		__result = ';';
		return __result;
	} //TOLEDBSQLInfo.ProcedureOverloadSeparator

	/// <summary>
	/// The base parser fills a TExtTableInfo, and its Catalog, Schema and Table are copied out as
	/// DataBase, Owner and ObjName.
	/// </summary>
	public void SplitObjectName(string Name, out string DataBase, out string Owner, out string ObjName)
	{
		TExtTableInfo Info = default(TExtTableInfo);
		base.SplitObjectName(Name, ref Info);
		DataBase = Info.Catalog;
		Owner = Info.Schema;
		ObjName = Info.Table;

	} //TOLEDBSQLInfo.SplitObjectName

	/// <summary>
	/// Joins the names with ", ", passing each through NormalizeName with both flags false; an
	/// empty list returns "".
	/// </summary>
	public override string NamesFromList(TStrings List)
	{
		string __result;
		int i;
		__result = "";
		for (i = 0; i <= List.Count - 1; i++) {
			if (i > 0)
				__result += ", ";
			__result += NormalizeName(List[i], false, false);
		}
		return __result;
	} //TOLEDBSQLInfo.NamesFromList

	public override void NamesToList(string Value, TStrings List)
	{
		string S;
		int i;
		Value = SysUtils.Trim(Value);
		List.Clear();
		S = "";
		// The index runs from 1, and characters are read at i - 1; a null Value gives a length of
		// 0, so the loop body is skipped.
		for (i = 1; i <= ((Value != null) ? (Value.Length) : (0)); i++) {
			// Both ',' and ';' end a name. Each piece is trimmed and normalized with the last flag
			// true, and empty pieces are dropped, so " a ,, b " adds only the two names.
			if (Value[i - 1] == ',' || Value[i - 1] == ';') {
				S = NormalizeName(SysUtils.Trim(S), false, true);
				if (!string.IsNullOrEmpty(S)) {
					List.Add(S);
				}
				S = "";
			}
			else {
				S += Value[i - 1];
			}
		}
		// Adds the text after the last separator, which the loop above never reaches.
		S = NormalizeName(SysUtils.Trim(S), false, true);
		if (!string.IsNullOrEmpty(S))
			List.Add(S);

	} //TOLEDBSQLInfo.NamesToList

	public TOLEDBSQLInfo(TSQLParser.SqlParserClass ParserClass)
		: base(ParserClass)
	{
	}

	}

}
