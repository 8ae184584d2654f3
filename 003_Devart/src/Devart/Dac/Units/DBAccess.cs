/*
 * Rewrites and extracts clauses of SQL text by scanning it with a TSQLParser made from a parser
 * class the caller passes in. The class also holds shared static settings and the Windows
 * service-manager entry points. Each SQL helper walks the lexemes that follow the code 138 lexeme.
 * It counts parenthesis depth so that only top-level clauses count, and it splices text with
 * Insert, Delete and Copy from Elrevia.Delphi.Units.System. Each helper that creates a parser
 * frees it in a finally block. Loading the native libraries and creating CRNetManager happen in
 * InitializeDefaults, and Finalization releases them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;

namespace Devart.Dac.Units
{
	[SuppressUnmanagedCodeSecurity]
	public sealed partial class DBAccess
	{
		/// <summary>
		/// P/Invoke declarations for advapi32.dll and netapi32.dll; LoadNetManagerLib wraps them in
		/// the delegate fields below. Service and manager handles are carried as int.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "OpenSCManager", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern int FnOpenSCManager(string lpMachineName, IntPtr lpDatabaseName, uint dwDesiredAccess);

		[DllImport("advapi32.dll", EntryPoint = "CloseServiceHandle", SetLastError = true, CharSet = CharSet.Ansi)]
		internal static extern LongBool FnCloseServiceHandle(int hSCObject);

		[DllImport("advapi32.dll", EntryPoint = "OpenService", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern int FnOpenService(int hSCManager, string lpServiceName, uint dwDesiredAccess);

		[DllImport("advapi32.dll", EntryPoint = "EnumServicesStatus", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern LongBool FnEnumServicesStatus(int hSCManager, uint dwServiceType, uint dwServiceState, IntPtr lpServices, uint cbBufSize, out uint pcbBytesNeeded, out uint lpServicesReturned, ref uint lpResumeHandle);

		[DllImport("advapi32.dll", EntryPoint = "QueryServiceStatus", SetLastError = true, CharSet = CharSet.Ansi)]
		internal static extern LongBool FnQueryServiceStatus(int hService, out ServiceStatusRecord lpServiceStatus);

		[DllImport("advapi32.dll", EntryPoint = "StartService", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern LongBool FnStartService(int hService, uint dwNumServiceArgs, IntPtr lpServiceArgVectors);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Ansi)]
		internal static extern LongBool StartServiceA(int hService, uint dwNumServiceArgs, IntPtr lpServiceArgVectors);

		[DllImport("advapi32.dll", EntryPoint = "ControlService", SetLastError = true, CharSet = CharSet.Ansi)]
		internal static extern LongBool FnControlService(int hService, uint dwControl, out ServiceStatusRecord lpServiceStatus);

		/// <summary>
		/// NetServerEnum hands back a buffer allocated by the API in BufPtr; NetApiBufferFree is
		/// the matching call that releases such a buffer.
		/// </summary>
		[DllImport("netapi32.dll", EntryPoint = "NetServerEnum", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern int FnNetServerEnum(IntPtr ServerName, int Level, ref IntPtr BufPtr, int PrefMaxLen, ref int EntriesRead, ref int TotalEntries, int ServType, IntPtr Domain, ref int ResumeHandle);

		[DllImport("netapi32.dll", EntryPoint = "NetApiBufferFree", SetLastError = true, CharSet = CharSet.Auto)]
		internal static extern int FnNetApiBufferFree(IntPtr BufPtr);

		public const byte OperationsStackDelta = 50;

		/// <summary>
		/// Created by InitializeDefaults and freed by Finalization.
		/// </summary>
		public static TCRNetManager CRNetManager;

		public const sbyte crSQLArrow = -30;

		public static bool ChangeCursor;

		/// <summary>
		/// InitializeDefaults sets this to '&amp;'. _AddWhere and _GetFrom_or_Where do not treat a
		/// lexeme as the clause keyword when the lexeme before it equals this character and has a
		/// code other than -106.
		/// </summary>
		public static char MacroChar;

		/// <summary>
		/// Hook run by SetCursor; InitializeDefaults sets it to null, and then SetCursor does
		/// nothing.
		/// </summary>
		public static IntValueProc SetCursorProc;

		public static bool BaseSQLOldBehavior;

		public static bool SQLGeneratorCompatibility;

		public static bool ResyncBeforeFetch = false;

		public static bool BoundParams = true;

		public static bool OldFieldsReadOnly = false;

		public static bool ParamStringAsAnsiString = false;

		public static bool OldCachedUpdateLockMode = false;

		/// <summary>
		/// Replaced by a new TSQLInfo in InitializeDefaults and freed in Finalization.
		/// </summary>
		public static TSQLInfo DefaultSQLInfo = null;

		/// <summary>
		/// Library handle from LoadLibrary; 0 means not loaded, and FreeNetManagerLib resets it to
		/// 0 after freeing.
		/// </summary>
		internal static int hAdvapi32Lib;

		internal static int hNetapi32Lib;

		/// <summary>
		/// Null until LoadNetManagerLib assigns it, which it does only when advapi32.dll loads; the
		/// same holds for the six delegate fields after this one.
		/// </summary>
		internal static TOpenSCManager OpenSCManager;

		internal static TCloseServiceHandle CloseServiceHandle;

		internal static TOpenService OpenService;

		internal static TEnumServicesStatus EnumServicesStatus;

		internal static TQueryServiceStatus QueryServiceStatus;

		internal static TStartService StartService;

		internal static TControlService ControlService;

		/// <summary>
		/// Assigned only when netapi32.dll loads and exports a function of this name, so it can
		/// stay null; NetApiBufferFree follows the same rule.
		/// </summary>
		internal static TNetServerEnum NetServerEnum;

		internal static TNetApiBufferFree NetApiBufferFree;

		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor unless it has already
		/// run, so those units' static state exists before this unit registers Finalization and
		/// applies its defaults.
		/// </summary>
		static DBAccess()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SyncObjs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Registry).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRVio).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(DBAccess.Finalization));
			DBAccess.InitializeDefaults();
		}

		/// <summary>
		/// For each parameter, saves its Name, sets it to "" and assigns the saved name back
		/// through the Params indexer, so the Name setter runs once with an empty value and once
		/// with the real one. An empty collection gives count -1 and skips the loop.
		/// </summary>
		public static void RecreateParamsRef(Elrevia.Vcl.TParams Params)
		{
			int first = 0;
			int index;
			TParam param;
			int count = Params.Count - 1;
			index = first;
			if (count >= index)
			{
				// Turns the inclusive last index into an exclusive bound so the do-while stops
				// after the last parameter.
				count++;
				do
				{
					param = Params.get_Items(index) as TParam;
					string name = param.Name;
					param.Name = "";
					Params[index].Name = name;
					index++;
				}
				while (index != count);
			}
		}

		public static void SetCursor(int Value)
		{
			if (DBAccess.SetCursorProc != null)
			{
				DBAccess.SetCursorProc(Value);
			}
		}

		/// <summary>
		/// Adds Condition to the top-level clause whose keyword has lexeme code 144, and creates
		/// that clause when it is absent. SQL comes back unchanged when Condition is empty after
		/// trimming or when no code 138 lexeme is found.
		/// </summary>
		public static string _AddWhere([In] string SQL, string Condition, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
		{
			int code;
			TSQLParser parser;
			bool afterMacro;
			int depth;
			string result = SQL;
			if (Elrevia.Delphi.Units.System.CompareStr(SysUtils.Trim(Condition), "") != 0)
			{
				parser = ParserClass.NewInstance(SQL) as TSQLParser;
				parser.OmitComment = OmitComment;
				int wherePos = 0;
				afterMacro = false;
				string macro = DBAccess.MacroChar.ToString();
				try
				{
					// Moves to the first lexeme with code 145 or 138; when 145 comes first, the
					// search goes on to the next 138 lexeme.
					int[] codes = new int[2];
					codes[0] = 145;
					codes[1] = 138;
					code = parser.ToLexem(codes);
					if (code == 145)
					{
						code = parser.ToLexem(138, true);
					}
					if (code != 0)
					{
						bool hasWhere = false;
						bool wrapCondition = false;
						code = 0;
						depth = 0;
						int prevCode;
						string lexem;
						do
						{
							// The scan stops at the first top-level clause lexeme other than 144,
							// or at the end of the text (code 0). prevCode keeps the lexeme before
							// the stop, and that lexeme decides the closing text and where the
							// insert goes.
							prevCode = code;
							code = parser.GetNext(out lexem);
							// A top-level 144 lexeme that does not follow the macro character
							// marks an existing clause. "(" goes in at wherePos, two past the
							// parser position, so the existing condition gets parenthesised before
							// " AND " joins the new one.
							if (code == 144 && !afterMacro && depth == 0)
							{
								hasWhere = true;
								wherePos = (int)(parser.CurrPos() + 2L);
								wrapCondition = true;
							}
							else
							{
								if (code == -102)
								{
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
									{
										depth++;
									}
									else if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
									{
										depth--;
									}
								}
							}
							// True only when this lexeme equals MacroChar and its code is not
							// -106, so the next lexeme is not taken as the clause keyword.
							afterMacro = !(code == -106 || Elrevia.Delphi.Units.System.CompareStr(lexem, macro) != 0);
							if (depth == 0 && parser.IsClauseLexem(code) && code != 144)
							{
								break;
							}
						}
						while (code != 0);
						string closing;
						if (wrapCondition)
						{
							// When the lexeme before the stop has code -108, the closing
							// parenthesis starts on a new line.
							if (prevCode == -108)
							{
								closing = "\r\n)";
							}
							else
							{
								closing = ")";
							}
						}
						else
						{
							closing = null;
						}
						string clause;
						// With no existing clause the condition gets its own "WHERE" keyword on a
						// new line; otherwise it is joined with " AND ".
						if (!hasWhere)
						{
							clause = string.Concat(new string[]
							{
								"\r\nWHERE ",
								Condition,
								" "
							});
						}
						else if (prevCode == -108 && !wrapCondition)
						{
							clause = string.Concat(new string[]
							{
								"\r\nAND ",
								Condition,
								" "
							});
						}
						else
						{
							clause = string.Concat(new string[]
							{
								" AND ",
								Condition,
								" "
							});
						}
						// Code 0 means the scan reached the end of the text, so the new text is
						// appended to the trimmed SQL. The exception is when the last lexeme had
						// code 7: then the clause is inserted at parser.PrevPos().
						if (code == 0)
						{
							if (wrapCondition)
							{
								// The "(" insert comes before the append, and the append goes at
								// the end, so the earlier insert does not move it.
								Elrevia.Delphi.Units.System.Insert("(", ref result, wherePos);
								result = string.Concat(new string[]
								{
									SysUtils.Trim(result),
									closing,
									clause
								});
							}
							else if (prevCode != 7)
							{
								result = string.Concat(new string[]
								{
									SysUtils.Trim(result),
									clause
								});
							}
							else
							{
								Elrevia.Delphi.Units.System.Insert(clause, ref result, (int)parser.PrevPos());
							}
						}
						else if (wrapCondition)
						{
							// The closing and the clause go in just before the stopping clause
							// lexeme, at PrevPos() + 1. This later position is filled first and
							// the "(" at the earlier wherePos second, so wherePos stays valid; the
							// other order would shift the later position by one.
							Elrevia.Delphi.Units.System.Insert(string.Concat(new string[]
							{
								closing,
								clause
							}), ref result, (int)(parser.PrevPos() + 1L));
							Elrevia.Delphi.Units.System.Insert("(", ref result, wherePos);
						}
						else
						{
							Elrevia.Delphi.Units.System.Insert(clause, ref result, (int)(parser.PrevPos() + 1L));
						}
					}
				}
				finally
				{
					// The parser is owned here and is freed even when parsing throws.
					parser.Free();
				}
			}
			return result;
		}

		/// <summary>
		/// Replaces the body of the top-level 144 clause with Condition, or removes that clause
		/// with its keyword when Condition is empty. Blank lexemes (code -107) are kept so trailing
		/// whitespace before the next clause can be found and left in place.
		/// </summary>
		public static string _SetWhere([In] string SQL, string Condition, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
		{
			int code;
			string result = SQL;
			TSQLParser parser = ParserClass.NewInstance(SQL) as TSQLParser;
			parser.OmitBlank = false;
			parser.OmitComment = true;
			try
			{
				int[] codes = new int[2];
				codes[0] = 145;
				codes[1] = 138;
				code = parser.ToLexem(codes);
				if (code == 145)
				{
					code = parser.ToLexem(138, true);
				}
				if (code != 0)
				{
					int wherePos = 0;
					int blankPos = 0;
					int depth = 0;
					int prevCode = 0;
					code = parser.GetNext(out var lexem);
					do
					{
						// blankPos marks the start of the current run of blank lexemes, and any
						// other lexeme clears it. At the end it holds the start of the blanks
						// before the stopping clause, or 0.
						if (code == -107)
						{
							if (blankPos == 0)
							{
								blankPos = (int)parser.PrevPos();
							}
						}
						else
						{
							blankPos = 0;
							if (code == 144)
							{
								if (depth == 0)
								{
									// With an empty Condition, deletion starts at the keyword
									// itself, or at the blank before it, so both go. Otherwise one
									// lexeme after the keyword is skipped and deletion starts
									// after it, so the keyword stays and only the body is
									// replaced.
									if (Elrevia.Delphi.Units.System.CompareStr(Condition, "") == 0)
									{
										if (prevCode == -107)
										{
											wherePos = (int)(parser.PrevPrevPos() + 1L);
										}
										else
										{
											wherePos = (int)(parser.PrevPos() + 1L);
										}
									}
									else
									{
										parser.GetNext(out lexem);
										wherePos = (int)(parser.CurrPos() + 1L);
									}
								}
							}
							else
							{
								if (code == -102)
								{
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
									{
										depth++;
									}
									else if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
									{
										depth--;
									}
								}
							}
						}
						// The loop goes on until a top-level clause lexeme other than 144 appears,
						// or until the text ends.
						prevCode = code;
						code = parser.GetNext(out lexem);
						if (code == 0)
						{
							break;
						}
					}
					while (!parser.IsClauseLexem(code) || code == 144 || depth != 0);
					int endPos;
					// Without trailing blanks the replaced region runs to the end of the text;
					// otherwise it ends at the first trailing blank.
					if (blankPos == 0)
					{
						endPos = ((result != null) ? result.Length : 0);
					}
					else
					{
						endPos = blankPos;
					}
					if (wherePos > 0)
					{
						// Deletes endPos - wherePos + 1 characters; for example, wherePos 20 and
						// endPos 30 remove the 11 characters 20 through 30.
						Elrevia.Delphi.Units.System.Delete(ref result, wherePos, endPos - wherePos + 1);
					}
					if (Elrevia.Delphi.Units.System.CompareStr(Condition, "") != 0)
					{
						// With no existing clause, " WHERE " plus Condition goes right after
						// endPos. It is prefixed by "\r\n " when the text up to that point
						// contains a carriage return, so multi-line SQL gets the clause on its own
						// line.
						if (wherePos == 0)
						{
							wherePos = endPos + 1;
							Condition = string.Concat(" WHERE ", Condition);
							if (Elrevia.Delphi.Units.System.Pos("\r", Elrevia.Delphi.Units.System.Copy(result, 1, wherePos)) > 0)
							{
								Condition = string.Concat("\r\n ", Condition);
							}
						}
						Elrevia.Delphi.Units.System.Insert(Condition, ref result, wherePos);
					}
				}
			}
			finally
			{
				parser.Free();
			}
			return result;
		}

		/// <summary>
		/// Returns the text of the top-level clause whose keyword has code NeedCode. The text runs
		/// from two past the keyword's position to the end of the text or to the next top-level
		/// clause. It is "" when the code 138 lexeme or that keyword is missing. The caller
		/// supplies and frees Parser.
		/// </summary>
		internal static string _GetFrom_or_Where([In] string SQL, TSQLParser Parser, int NeedCode)
		{
			int code;
			bool afterMacro;
			int startPos;
			string result = "";
			startPos = 0;
			afterMacro = false;
			string macro = DBAccess.MacroChar.ToString();
			if (Parser.ToLexem(138, false) != 0)
			{
				bool found = false;
				int depth = 0;
				string lexem;
				do
				{
					code = Parser.GetNext(out lexem);
					if (code == NeedCode && !afterMacro && depth == 0)
					{
						found = true;
						startPos = (int)(Parser.CurrPos() + 2L);
					}
					else if (code == -102)
					{
						if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
						{
							depth++;
						}
						else if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
						{
							depth--;
						}
					}
					afterMacro = !(code == -106 || Elrevia.Delphi.Units.System.CompareStr(lexem, macro) != 0);
					if (depth == 0 && Parser.IsClauseLexem(code) && code != NeedCode)
					{
						// Back() is called on the stopping clause lexeme so that CurrPos() marks
						// the end of the wanted text rather than the next clause.
						Parser.Back();
						break;
					}
				}
				while (code != 0);
				if (found)
				{
					// The length CurrPos - startPos + 1 includes the character at CurrPos; for
					// example, startPos 15 and CurrPos 24 copy 10 characters.
					result = Elrevia.Delphi.Units.System.Copy(SQL, startPos, (int)(Parser.CurrPos() - startPos + 1L));
				}
			}
			return result;
		}

		/// <summary>
		/// Calls _GetFrom_or_Where with NeedCode 112 and frees the parser it creates.
		/// </summary>
		public static string _GetFrom([In] string SQL, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
		{
			TSQLParser parser = ParserClass.NewInstance(SQL) as TSQLParser;
			parser.OmitComment = OmitComment;
			string result;
			try
			{
				result = DBAccess._GetFrom_or_Where(SQL, parser, 112);
			}
			finally
			{
				parser.Free();
			}
			return result;
		}

		/// <summary>
		/// Same as _GetFrom but with NeedCode 144, the code that _AddWhere and _SetWhere treat as
		/// their clause keyword.
		/// </summary>
		public static string _GetWhere([In] string SQL, TSQLParser.SqlParserClass ParserClass, bool OmitComment)
		{
			TSQLParser parser = ParserClass.NewInstance(SQL) as TSQLParser;
			parser.OmitComment = OmitComment;
			string result;
			try
			{
				result = DBAccess._GetFrom_or_Where(SQL, parser, 144);
			}
			finally
			{
				parser.Free();
			}
			return result;
		}

		/// <summary>
		/// Works like _SetWhere for a top-level 131 lexeme that is followed, one lexeme later, by a
		/// 104 lexeme. Fields replaces the clause body, an empty Fields removes the clause, and a
		/// missing clause gets " ORDER BY " plus Fields.
		/// </summary>
		public static string _SetOrderBy([In] string SQL, string Fields, TSQLParser.SqlParserClass ParserClass)
		{
			int i;
			int code;
			// Semicolons become commas, so "a;b;c" is inserted as "a,b,c".
			for (i = 1; i <= ((Fields != null) ? Fields.Length : 0); i++)
			{
				if (Fields[i - 1] == ';')
				{
					Elrevia.Delphi.Units.System.SetChar(ref Fields, i - 1, ',');
				}
			}
			string result = SQL;
			TSQLParser parser = ParserClass.NewInstance(result) as TSQLParser;
			parser.OmitBlank = false;
			parser.OmitComment = true;
			try
			{
				if (parser.ToLexem(138, false) != 0)
				{
					int orderPos = 0;
					int blankPos = 0;
					int prevCode = 0;
					int depth = 0;
					code = parser.GetNext(out var lexem);
					do
					{
						if (code == -107)
						{
							if (blankPos == 0)
							{
								blankPos = (int)parser.PrevPos();
							}
						}
						else
						{
							blankPos = 0;
							if (code == 131)
							{
								if (depth == 0)
								{
									if (Elrevia.Delphi.Units.System.CompareStr(Fields, "") == 0)
									{
										if (prevCode == -107)
										{
											orderPos = (int)(parser.PrevPrevPos() + 1L);
										}
										else
										{
											orderPos = (int)(parser.PrevPos() + 1L);
										}
									}
									// Skips one lexeme and tests the next for code 104; a 131
									// without it resets orderPos to 0 and is not treated as the
									// clause. With a non-empty Fields, one more lexeme is skipped
									// so the keyword lexemes stay and only the field list is
									// replaced.
									parser.GetNext(out lexem);
									if (parser.GetNext(out lexem) == 104)
									{
										if (Elrevia.Delphi.Units.System.CompareStr(Fields, "") != 0)
										{
											parser.GetNext(out lexem);
											orderPos = (int)(parser.CurrPos() + 1L);
										}
									}
									else
									{
										orderPos = 0;
									}
								}
							}
							else
							{
								if (code == -102)
								{
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
									{
										depth++;
									}
									else if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0 && depth > 0)
									{
										depth--;
									}
								}
							}
						}
						// Scanning goes on while CompareClauseLexems ranks the lexeme at or before
						// 131, or while inside parentheses. It therefore ends at the first
						// top-level clause ranked after 131, and the replaced region ends there.
						prevCode = code;
						code = parser.GetNext(out lexem);
						if (code == 0)
						{
							break;
						}
					}
					while (parser.CompareClauseLexems(code, 131) <= 0 || depth != 0);
					int endPos;
					if (blankPos == 0)
					{
						endPos = ((result != null) ? result.Length : 0);
					}
					else
					{
						endPos = blankPos;
					}
					// Same deletion and insertion rules as _SetWhere, with orderPos in place of
					// wherePos.
					if (orderPos > 0)
					{
						Elrevia.Delphi.Units.System.Delete(ref result, orderPos, endPos - orderPos + 1);
					}
					if (Elrevia.Delphi.Units.System.CompareStr(Fields, "") != 0)
					{
						if (orderPos == 0)
						{
							orderPos = endPos + 1;
							Fields = string.Concat(" ORDER BY ", Fields);
							if (Elrevia.Delphi.Units.System.Pos("\r", Elrevia.Delphi.Units.System.Copy(result, 1, orderPos)) > 0)
							{
								Fields = string.Concat("\r\n ", Fields);
							}
						}
						Elrevia.Delphi.Units.System.Insert(Fields, ref result, orderPos);
					}
				}
			}
			finally
			{
				parser.Free();
			}
			return result;
		}

		/// <summary>
		/// Returns the trimmed field list of the first top-level 131 clause that is followed by a
		/// 104 lexeme, without its keywords, or "" when there is no such clause.
		/// </summary>
		public static string _GetOrderBy([In] string SQL, TSQLParser.SqlParserClass ParserClass)
		{
			int code;
			string result = "";
			TSQLParser parser = ParserClass.NewInstance(SQL) as TSQLParser;
			parser.OmitBlank = false;
			parser.OmitComment = true;
			try
			{
				int orderPos = 0;
				int length = ((SQL != null) ? SQL.Length : 0);
				if (parser.ToLexem(138, false) != 0)
				{
					code = parser.GetNext(out var lexem);
					int depth = 0;
					do
					{
						// The loop ends as soon as orderPos is set, so the first matching clause
						// at depth 0 wins.
						if (code == 131 && depth == 0)
						{
							parser.GetNext(out lexem);
							if (parser.GetNextCode() == 104)
							{
								parser.GetNext(out lexem);
								orderPos = (int)(parser.CurrPos() + 1L);
							}
							else
							{
								orderPos = 0;
							}
						}
						else
						{
							if (code == -102)
							{
								if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
								{
									depth++;
								}
								else if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0 && depth > 0)
								{
									depth--;
								}
							}
						}
						code = parser.GetNext(out lexem);
					}
					while (orderPos == 0 && code != 0);
					if (orderPos != 0)
					{
						// The rest of SQL from orderPos is copied and given to the same parser,
						// whose positions then refer to this copy. The copy is cut at the position
						// of a clause lexeme found in it, so any later clause is dropped.
						result = Elrevia.Delphi.Units.System.Copy(SQL, orderPos, length - orderPos + 1);
						parser.SetText(result);
						do
						{
							code = parser.GetNextCode();
							if (parser.IsClauseLexem(code))
							{
								result = Elrevia.Delphi.Units.System.Copy(result, 0, (int)parser.PrevPos());
							}
						}
						while (code != 0);
						result = SysUtils.Trim(result);
					}
				}
			}
			finally
			{
				parser.Free();
			}
			return result;
		}

		/// <summary>
		/// Maps the three update kinds to statement types; any other value asserts and yields
		/// stCustom.
		/// </summary>
		public static TStatementType UpdateKindToStatementType([In] TUpdateKind UpdateKind)
		{
			TStatementType result;
			switch (UpdateKind)
			{
			case TUpdateKind.ukModify:
				result = TStatementType.stUpdate;
				break;
			case TUpdateKind.ukInsert:
				result = TStatementType.stInsert;
				break;
			case TUpdateKind.ukDelete:
				result = TStatementType.stDelete;
				break;
			default:
				result = TStatementType.stCustom;
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 2789);
				break;
			}
			return result;
		}

		/// <summary>
		/// Reverses UpdateKindToStatementType for the three matching types; any other type,
		/// stCustom included, asserts and yields ukInsert.
		/// </summary>
		public static TUpdateKind StatementTypeToUpdateKind([In] TStatementType StatementType)
		{
			TUpdateKind result;
			switch (StatementType)
			{
			case TStatementType.stUpdate:
				result = TUpdateKind.ukModify;
				break;
			case TStatementType.stInsert:
				result = TUpdateKind.ukInsert;
				break;
			case TStatementType.stDelete:
				result = TUpdateKind.ukDelete;
				break;
			default:
				result = TUpdateKind.ukInsert;
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 2806);
				break;
			}
			return result;
		}

		/// <summary>
		/// Always throws, with the message loaded from the DAConsts resource SInvalidParamsArray.
		/// </summary>
		internal static void ParamsError()
		{
			throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidParamsArray"));
		}

		/// <summary>
		/// The delegates are set only when LoadLibrary returns a positive handle. The netapi32 ones
		/// also need GetProcAddress to find the export, so either can stay null. Each delegate
		/// wraps the matching DllImport declaration above.
		/// </summary>
		internal static void LoadNetManagerLib()
		{
			DBAccess.hAdvapi32Lib = Windows.LoadLibrary("advapi32.dll");
			if (DBAccess.hAdvapi32Lib > 0)
			{
				DBAccess.OpenSCManager = new TOpenSCManager(DBAccess.FnOpenSCManager);
				DBAccess.CloseServiceHandle = new TCloseServiceHandle(DBAccess.FnCloseServiceHandle);
				DBAccess.OpenService = new TOpenService(DBAccess.FnOpenService);
				DBAccess.EnumServicesStatus = new TEnumServicesStatus(DBAccess.FnEnumServicesStatus);
				DBAccess.QueryServiceStatus = new TQueryServiceStatus(DBAccess.FnQueryServiceStatus);
				DBAccess.StartService = new TStartService(DBAccess.FnStartService);
				DBAccess.ControlService = new TControlService(DBAccess.FnControlService);
			}
			DBAccess.hNetapi32Lib = Windows.LoadLibrary("netapi32.dll");
			if (DBAccess.hNetapi32Lib > 0)
			{
				if (Windows.GetProcAddress(DBAccess.hNetapi32Lib, "NetServerEnum") != IntPtr.Zero)
				{
					DBAccess.NetServerEnum = new TNetServerEnum(DBAccess.FnNetServerEnum);
				}
				if (Windows.GetProcAddress(DBAccess.hNetapi32Lib, "NetApiBufferFree") != IntPtr.Zero)
				{
					DBAccess.NetApiBufferFree = new TNetApiBufferFree(DBAccess.FnNetApiBufferFree);
				}
			}
		}

		/// <summary>
		/// Frees each library only if it is loaded and then zeroes its handle, so a second call
		/// does nothing.
		/// </summary>
		internal static void FreeNetManagerLib()
		{
			if (DBAccess.hAdvapi32Lib > 0)
			{
				Windows.FreeLibrary(DBAccess.hAdvapi32Lib);
				DBAccess.hAdvapi32Lib = 0;
			}
			if (DBAccess.hNetapi32Lib > 0)
			{
				Windows.FreeLibrary(DBAccess.hNetapi32Lib);
				DBAccess.hNetapi32Lib = 0;
			}
		}

		/// <summary>
		/// Maps service state values 1 to 7 to TCRServiceStatus in the order listed. Any other
		/// value is reported through DatabaseErrorFmt in hex and decimal, and ssStopped is the
		/// result if that call returns.
		/// </summary>
		internal static TCRServiceStatus ServiceStatusToCurrentStatus([In] uint CurrentState)
		{
			TCRServiceStatus result;
			switch (CurrentState)
			{
			case 1U:
				result = TCRServiceStatus.ssStopped;
				break;
			case 2U:
				result = TCRServiceStatus.ssStartPending;
				break;
			case 3U:
				result = TCRServiceStatus.ssStopPending;
				break;
			case 4U:
				result = TCRServiceStatus.ssRunning;
				break;
			case 5U:
				result = TCRServiceStatus.ssContinuePending;
				break;
			case 6U:
				result = TCRServiceStatus.ssPausePending;
				break;
			case 7U:
				result = TCRServiceStatus.ssPaused;
				break;
			default:
				Db.DatabaseErrorFmt("Unknown service status $%X (%d)", new object[]
				{
					CurrentState,
					CurrentState
				}, null);
				result = TCRServiceStatus.ssStopped;
				break;
			}
			return result;
		}

		/// <summary>
		/// Registered by the static constructor. It frees DefaultSQLInfo and CRNetManager first,
		/// then releases the two libraries.
		/// </summary>
		public static void Finalization()
		{
			try
			{
				DBAccess.DefaultSQLInfo.Free();
				DBAccess.CRNetManager.Free();
				DBAccess.FreeNetManagerLib();
			}
			finally
			{
			}
		}

		/// <summary>
		/// Sets the shared flags, hooks and MacroChar, and creates DefaultSQLInfo. The native
		/// libraries are loaded before CRNetManager is constructed. Fields with initializers at
		/// their declaration are not touched here.
		/// </summary>
		public static void InitializeDefaults()
		{
			DBAccess.ChangeCursor = true;
			DBAccess.MacroChar = '&';
			DBAccess.SetCursorProc = null;
			ShowConnectFormProc = null;
			ShowConnectFormProcFmx = null;
			DBAccess.BaseSQLOldBehavior = false;
			DBAccess.SQLGeneratorCompatibility = false;
			DBAccess.DefaultSQLInfo = new TSQLInfo(null);
			DBAccess.LoadNetManagerLib();
			DBAccess.CRNetManager = new TCRNetManager();
		}
	}
}
