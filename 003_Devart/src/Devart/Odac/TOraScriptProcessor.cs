/*
 * Classifies script statements lexeme by lexeme and runs some of them on the client side before
 * they execute. CheckLexem keeps the last three lexeme codes in FCodes and uses them to set a
 * statement type, which it also stores in FStatementType. GetReady reads that field and ends
 * statements whose type has bit 256 set at the first line break. DoBeforeStatementExecute then
 * acts on the type: it skips the statement, connects, disconnects, sets a macro, or wraps the text
 * in BEGIN/END. The private helpers move the parser past lexemes with code -107 and raise a
 * formatted error.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraScriptProcessorUni")]
	public class TOraScriptProcessor : TDAScriptProcessor
	{
		static TOraScriptProcessor()
		{
			// Runs the unit class's static constructor before this type is used, so unit-level
			// setup happens first.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraScriptProcessorUni).TypeHandle);
		}

		public TOraScriptProcessor(TDAScript Owner) : 
			base(Owner)
		{

			// Resizes whatever array the base constructor left to exactly three slots and keeps up
			// to three old values. A 5-element array keeps elements 0 to 2; a 2-element array
			// leaves slot 2 at zero.
			int[] array = this.FCodes;
			this.FCodes = new int[3];
			if (array != null)
			{
				int num = array.Length;
				if (num > 3)
				{
					num = 3;
				}
				if (num > 0)
				{
					Array.Copy(array, this.FCodes, num);
				}
			}
		}

		protected internal override TSQLParser.SqlParserClass GetParserClass()
		{
			TSQLParser.SqlParserClass Result = TOraParser.OraParserFactory.Instance;
			return Result;
		}

		protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
		{
			base.CheckLexem(Code, ref StatementType, ref Omit);
			// Codes -107 and -108 leave the window and the type unchanged, but FStatementType is
			// still assigned below.
			if (Code != -107 && Code != -108)
			{
				int i;
				// Inside a statement the window shifts left, so FCodes[0] and FCodes[1] hold the
				// two earlier codes. At type 0 they are cleared instead, so codes from the
				// previous statement cannot match the tests below.
				if (StatementType != 0)
				{
					i = 0;
					do
					{
						this.FCodes[i] = this.FCodes[i + 1];
						i++;
					}
					while (i != 2);
				}
				else
				{
					i = 0;
					do
					{
						this.FCodes[i] = 0;
						i++;
					}
					while (i != 2);
				}
				this.FCodes[2] = Code;
				switch (StatementType)
				{
				// The first counted lexeme sets the type to 32768, to one of 257 to 261 (each has
				// bit 256 set), or to 100 when the type is not yet decided.
				case 0:
					switch (Code)
					{
					case 103:
					case 1004:
						StatementType = 32768;
						break;
					case 1008:
					case 1014:
					case 1016:
					case 1017:
					case 1018:
					case 1019:
					case 1024:
						StatementType = 257;
						break;
					case 1002:
						StatementType = 258;
						break;
					case 1006:
						StatementType = 259;
						break;
					case 1005:
						StatementType = 260;
						break;
					case 109:
						StatementType = 261;
						break;
					default:
						StatementType = 100;
						break;
					}
					break;
				// Refines an undecided type from the current code and the two before it. Example:
				// 139 is the first lexeme and becomes 100; next comes 1005, giving FCodes = {0,
				// 139, 1005}, so the type becomes 257.
				case 100:
					switch (Code)
					{
					case 1001:
						if (this.FCodes[1] == 1023)
						{
							StatementType = 32768;
						}
						break;
					case 1005:
						if (this.FCodes[1] == 139 && this.FCodes[0] == 0)
						{
							StatementType = 257;
						}
						break;
					case 1010:
					case 1012:
					case 1015:
					case 1022:
						if (this.FCodes[1] == 1003 && this.FCodes[0] == 0 || this.FCodes[1] == 1020 && this.FCodes[0] == 130)
						{
							StatementType = 32768;
						}
						break;
					case 1011:
						StatementType = 32768;
						break;
					}
					break;
				}
			}
			this.FStatementType = StatementType;
		}

		protected internal override bool GetReady(int Code)
		{
			bool result;
			// 32768 and 100 lack bit 256, so only types 257 to 261 end at a CR or LF in FSt.
			if ((this.FStatementType & 256) != 0)
			{
				if (Elrevia.Delphi.Units.System.Pos("\r", this.FSt) > 0 || Elrevia.Delphi.Units.System.Pos("\n", this.FSt) > 0)
				{
					result = true;
					return result;
				}
			}
			result = false;
			return result;
		}

		protected internal override void DoBeforeStatementExecute(ref string SQL, int StatementType, ref bool Omit)
		{
			ParseResult Info = default(ParseResult);
			string username = default(string);
			string password = default(string);
			string server = default(string);
			TConnectMode TConnectMode = default(TConnectMode);
			if (!Omit)
			{
				switch (StatementType)
				{
				case 257:
					Omit = true;
					break;
				case 2:
					Omit = true;
					break;
				case 258:
					// Joins every lexeme after the command word into one connect string, then
					// applies the parsed user, password and server to the used connection and
					// connects.
					Info.SQLParser = this.GetSQLParser(SQL);
					Info.Code = Info.SQLParser.GetNext(out Info.Statement);
					TOraScriptProcessor.SkipLexem(ref Info);
					string s = "";
					if (Info.Code != 0)
					{
						do
						{
							s += Info.Statement;
							Info.Code = Info.SQLParser.GetNext(out Info.Statement);
						}
						while (Info.Code != 0);
					}
					OraClassesUni.ParseConnectString(s, ref username, ref password, ref server, ref TConnectMode);
					TCustomDAConnection tCustomDAConnection = this.UsedConnection();
					tCustomDAConnection.Username = username;
					tCustomDAConnection.Password = password;
					tCustomDAConnection.Server = server;
					tCustomDAConnection.Connect();
					Omit = true;
					break;
				case 259:
					this.UsedConnection().Disconnect();
					Omit = true;
					break;
				case 260:
				{
					// Expects a name first: code -103 or -105, or a keyword code. Keyword codes
					// follow the symbol codes, so with 20 symbols and 100 keywords they run from
					// 21 to 120. An optional second name-like lexeme is appended, then "=" and a
					// value must follow.
					Info.SQLParser = this.GetSQLParser(SQL);
					Info.Code = Info.SQLParser.GetNext(out Info.Statement);
					TOraScriptProcessor.SkipLexem(ref Info);
					string Name = null;
					if (Info.Code == -103 || Info.Code == -105 || (Info.Code > Info.SQLParser.SymbolLexems.Count && Info.Code <= Info.SQLParser.SymbolLexems.Count + Info.SQLParser.KeywordLexems.Count))
					{
						Name = Info.Statement;
					}
					else
					{
						TOraScriptProcessor.ThrowInvalidLexem(ref SQL, ref Info);
					}
					Info.Code = Info.SQLParser.GetNext(out Info.Statement);
					if (Info.Code == -103 || (Info.Code > Info.SQLParser.SymbolLexems.Count && Info.Code <= Info.SQLParser.SymbolLexems.Count + Info.SQLParser.KeywordLexems.Count))
					{
						Name += Info.Statement;
						Info.Code = Info.SQLParser.GetNext(out Info.Statement);
					}
					if (Info.Code == -107)
					{
						TOraScriptProcessor.SkipLexem(ref Info);
					}
					if (Info.Statement != "=")
					{
						TOraScriptProcessor.ThrowInvalidLexem(ref SQL, ref Info);
					}
					TOraScriptProcessor.SkipLexem(ref Info);
					string text;
					// A quoted value is unquoted. Otherwise lexemes are gathered until the end of
					// text (code 0) or a -107 lexeme.
					if (OraClassesUni.OCISQLInfo.IsQuoted(Info.Statement))
					{
						text = OraClassesUni.OCISQLInfo.UnQuote(Info.Statement);
					}
					else
					{
						text = Info.Statement;
						do
						{
							Info.Code = Info.SQLParser.GetNext(out Info.Statement);
							if (Info.Code == 0 || Info.Code == -107)
							{
								break;
							}
							text += Info.Statement;
						}
						while (true);
					}
					// Reuses the macro if it exists, otherwise adds one; either way its value is
					// overwritten.
					TMacro tMacro = this.FOwner.Macros.FindMacro(Name);
					if (tMacro == null)
					{
						tMacro = (this.FOwner.Macros.Add() as TMacro);
						tMacro.Name = Name;
					}
					tMacro.Value = text;
					Omit = true;
					break;
				}
				case 261:
					// Drops the first 7 characters and wraps the rest in a block, so " p(1)"
					// becomes "BEGIN\r\n p(1);\r\nEND;". The statement is not omitted and still
					// runs.
					Elrevia.Delphi.Units.System.Delete(ref SQL, 1, 7);
					SQL = "BEGIN\r\n" + SQL + ";\r\nEND;";
					break;
				}
			}
		}

		private static void SkipLexem([In] ref ParseResult Info)
		{
			// Always reads at least one lexeme, then keeps reading while the code is -107.
			do
			{
				Info.Code = Info.SQLParser.GetNext(out Info.Statement);
			}
			while (Info.Code == -107 && Info.Code != 0);
		}

		private static void ThrowInvalidLexem([In] ref string SQL, [In] ref ParseResult Info)
		{
			ClassReference exceptionClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle);
			string format = Elrevia.Delphi.Units.System.LoadResourceString(typeof(DAConsts), "Devart.Dac.DAConsts:SInvalidLexem");
			object[] args = new object[3];
			args[0] = Info.Statement;
			// Gives the 1-based start of the offending lexeme: CurrPos 10 with a 3-character
			// lexeme gives 11 - 3 = 8.
			long position = Info.SQLParser.CurrPos() + 1L;
			args[1] = position - (Info.Statement != null ? Info.Statement.Length : 0);
			args[2] = SQL;
			throw ExceptionHelper.CreateFmt(exceptionClass, format, args);
		}

		/// <summary>
		/// The three most recent lexeme codes; FCodes[2] is the newest.
		/// </summary>
		protected internal int[] FCodes;

		/// <summary>
		/// The last type set by CheckLexem, which GetReady reads.
		/// </summary>
		protected internal int FStatementType;
	}
}
