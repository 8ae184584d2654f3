/*
 * Supplies the SQL naming rules for this provider. They cover which characters force an identifier
 * into quotes, upper case as the identifier case, normalizing dotted and '@'-linked names, and
 * splitting a name into schema, table and link. They also cover reading table names and aliases
 * out of a query's table list. NormalizeName recurses on each '.' or '@' part and then quotes or
 * unquotes the leaves; ParseTablesInfo passes every name and alias it finds through the short
 * NormalizeName. ParseSPName reads a trailing ':n' overload number on a procedure name and
 * GetFinalSPName writes one.
 */
namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraClasses")]
	public class OraSqlInfo : Devart.Dac.TSQLInfo
	{
		/// <summary>
		/// Returns false when Ch may stand unquoted in an identifier of the given case. That holds
		/// for '#', '$', digits, '_' and letters of that case; in the default branch letters of
		/// both cases pass. The uint casts let one compare test a range, because a char below the
		/// lower bound wraps to a huge value. For example '%' minus '#' is 2, which is above 1, so
		/// '%' needs quotes.
		/// </summary>
		protected internal override bool NextCharQuotesNeed(char Ch, Devart.Dac.TIdentCase IdCase)
		{
			bool _Local_result;
			switch (IdCase)
			{
				case Devart.Dac.TIdentCase.icUpper:
				{
					if ((((uint) (Ch - '#')) <= ((uint) (1))) || (((uint) (Ch - '0')) <= ((uint) (9))) || (((uint) (Ch - 'A')) <= ((uint) (25))) || (Ch == '_'))
						_Local_result = false;
					else
						_Local_result = true;
					break;
				}
				case Devart.Dac.TIdentCase.icLower:
				{
					if ((((uint) (Ch - '#')) <= ((uint) (1))) || (((uint) (Ch - '0')) <= ((uint) (9))) || (Ch == '_') || (((uint) (Ch - 'a')) <= ((uint) (25))))
						_Local_result = false;
					else
						_Local_result = true;
					break;
				}
				default:
				{
					// Below 'A' only '#', '$' and digits can pass, so the letter tests are skipped
					// for those characters.
					if (Ch < 'A')
					{
						if ((((uint) (Ch - '#')) <= ((uint) (1))) || (((uint) (Ch - '0')) <= ((uint) (9))))
							_Local_result = false;
						else
							_Local_result = true;
					}
					else if ((((uint) (Ch - 'A')) <= ((uint) (25))) || (Ch == '_') || (((uint) (Ch - 'a')) <= ((uint) (25))))
						_Local_result = false;
					else
						_Local_result = true;
					break;
				}
			}
			return _Local_result;
		}
		
		public override Devart.Dac.TIdentCase IdentCase()
		{
			Devart.Dac.TIdentCase _Local_result = Devart.Dac.TIdentCase.icUpper;
			return _Local_result;
		}
		
		/// <summary>
		/// Splits at the first '.' before any '@' and normalizes each side recursively, so a.b@c
		/// becomes a, then b@c, which is split again at '@'. For an unquoted value, i is the length
		/// of the part before the dot. For example scott.emp gives Pos 6, so i is 5 and the parts
		/// are scott and emp. For a quoted value the search includes the closing quote, so the left
		/// part keeps that quote and i + 2 starts just after the dot.
		/// </summary>
		public override string NormalizeName([System.Runtime.InteropServices.In]string Value, [System.Runtime.InteropServices.In]char LeftQ, [System.Runtime.InteropServices.In]char RightQ, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool QuoteNames, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool UnQuoteNames)
		{
			int i;
			int i1;
			if (IsQuoted(Value))
			{
				i = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.CharToString(RightQ) + ".", Value);
				i1 = Elrevia.Delphi.Units.System.Pos('@' + Elrevia.Delphi.Units.System.CharToString(LeftQ), Value) - 1;
			}
			else
			{
				i = Elrevia.Delphi.Units.System.Pos(".", Value) - 1;
				i1 = Elrevia.Delphi.Units.System.Pos(@"@", Value) - 1;
			}
			string _Local_result;
			// Both i and i1 must be above 0, so a name that starts with '.' or '@' is not split
			// there.
			if (i > 0)
				_Local_result = NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, 1, i), LeftQ, RightQ, QuoteNames, UnQuoteNames) + '.' + NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, i + 2, (Value.Length - i) + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames);
			else if (i1 > 0)
				_Local_result = NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, 1, i1), LeftQ, RightQ, QuoteNames, UnQuoteNames) + '@' + NormalizeName(Elrevia.Delphi.Units.System.Copy(Value, i1 + 2, (Value.Length - i1) + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames);
			else
			{
				// A leaf is upper-cased only when it is neither quoted nor forced into quotes.
				// UnQuoteNames overrides QuoteNames. Without either flag, the leaf is quoted only
				// if QuotesNeeded asks for it and is passed to UnQuote otherwise.
				if ((!IsQuoted(Value)) && (!QuoteNames))
					_Local_result = Devart.Dac.Units.CRFunctions._UpperCase(Value);
				else
					_Local_result = Value;
				if ((!UnQuoteNames) && ((QuoteNames) || (QuotesNeeded(_Local_result))))
					_Local_result = Quote(_Local_result, LeftQ, RightQ);
				else
					_Local_result = UnQuote(_Local_result);
			}
			return _Local_result;
		}
		
		public override string NormalizeName([System.Runtime.InteropServices.In]string Value, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool QuoteNames, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool UnQuoteNames)
		{
			// Uses this dialect's own quote characters from LeftQuote and RightQuote.
			string _Local_result = NormalizeName(Value, LeftQuote(), RightQuote(), QuoteNames, UnQuoteNames);
			return _Local_result;
		}
		
		/// <summary>
		/// Walks Name one step past its end, so the last part is handled like a part ended by '.'.
		/// Each '.' outside double quotes moves the previous Table into Schema, and the first '@'
		/// outside quotes ends the scan with the rest kept as DBLink. For scott.emp@remote this
		/// gives Schema scott, Table emp and DBLink remote; for a.b.c only b and c remain, as
		/// Schema and Table. Catalog always stays empty, quotes remain inside the parts, and a null
		/// or empty Name leaves every part empty.
		/// </summary>
		public override void SplitObjectName([System.Runtime.InteropServices.In]string Name, ref Devart.Dac.TExtTableInfo Info)
		{
			Info.Table = "";
			Info.Schema = "";
			Info.Catalog = "";
			Info.DBLink = "";
			int _Local_i;
			int _Local_i1;
			int _Local_i2 = (Name == null) ? 0 : Name.Length;
			_Local_i1 = 1;
			bool _Local_bQuoted = false;
			int _Local_i3 = _Local_i2 + 1;
			for (_Local_i = 1; _Local_i <= _Local_i3; _Local_i++)
			{
				if ((_Local_i <= _Local_i2) && (Name[_Local_i - 1] == '"'))
					_Local_bQuoted = !_Local_bQuoted;
				
				// The end test comes first, so Name is never indexed past its length.
				if ((_Local_i == (_Local_i2 + 1)) || ((!_Local_bQuoted) && (Name[_Local_i - 1] == '.')))
				{
					if (_Local_i1 != 1)
						Info.Schema = Info.Table;
					Info.Table = Elrevia.Delphi.Units.System.Copy(Name, _Local_i1, _Local_i - _Local_i1);
					_Local_i1 = _Local_i + 1;
				}
				
				if ((_Local_i <= _Local_i2) && (!_Local_bQuoted) && (Name[_Local_i - 1] == '@'))
				{
					if (_Local_i1 != 1)
						Info.Schema = Info.Table;
					Info.Table = Elrevia.Delphi.Units.System.Copy(Name, _Local_i1, _Local_i - _Local_i1);
					Info.DBLink = Elrevia.Delphi.Units.System.Copy(Name, _Local_i + 1, 2147483647);
					break;
				}
			}
		}
		
		/// <summary>
		/// Fills TablesInfo with one entry per name in the query's table list, each holding a
		/// normalized name and an optional alias. Nothing is added unless the parser finds lexem
		/// 138 and then lexem 112. The loop then reads items for as long as each one is followed by
		/// ','. A lexem of -103, or any code of 100 and up, starts a name; a '(' starts a nested
		/// part that is skipped; anything else stops the scan.
		/// </summary>
		public override void ParseTablesInfo([System.Runtime.InteropServices.In]string SQL, Devart.Dac.TCRTablesInfo TablesInfo)
		{
			// Entries from an earlier call are always dropped, even when this call finds nothing.
			TablesInfo.Clear();
			int _Local_Lexem;
			Devart.Odac.OraParser3 SQLInfo = new Devart.Odac.OraParser3(SQL);
			TablesInfo.BeginUpdate();
			SQLInfo.OmitBlank = true;
			SQLInfo.OmitComment = true;
			try
			{
				if (SQLInfo.ToLexem(138, false) != 0)
				{
					_Local_Lexem = SQLInfo.ToLexem(112, true);
					if (_Local_Lexem != 0)
					{
						int _Local_i;
						string _Local_s;
						do
						{
							_Local_Lexem = SQLInfo.GetNext(out _Local_s);
							if ((_Local_Lexem == -103) || (_Local_Lexem >= 100))
							{
								string _Local_sTableName = _Local_s;
								SQLInfo.GetNext(out _Local_s);
								// A name, a dot and a name are joined into one. If the part after
								// the dot is not a name lexem, the scan stops without adding this
								// entry. Without a dot, Back returns the token so the next read
								// sees it again.
								if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ".") == 0)
								{
									_Local_sTableName += _Local_s;
									_Local_Lexem = SQLInfo.GetNext(out _Local_s);
									if ((_Local_Lexem != -103) && (_Local_Lexem < 100))
										break;
									_Local_sTableName += _Local_s;
								}
								else
									SQLInfo.Back();
								_Local_Lexem = SQLInfo.GetNext(out _Local_s);
								string _Local_s1;
								if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, "@") == 0)
								{
									_Local_Lexem = SQLInfo.GetNext(out _Local_s);
									if ((_Local_Lexem == -103) || (_Local_Lexem >= 100))
									{
										_Local_sTableName += '@';
										while (true)
										{
											int _Local_j = _Local_Lexem;
											string _Local_i4 = _Local_s;
											_Local_sTableName += _Local_s;
											_Local_Lexem = SQLInfo.GetNext(out _Local_s);
											if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ".") == 0)
												if ((_Local_j == -103) || (_Local_j >= 100))
													continue;
											if ((Elrevia.Delphi.Units.System.CompareStrings(_Local_i4, ".") != 0) || ((_Local_Lexem != -103) && (_Local_Lexem < 100)))
												break;
										}
									}
								}
								// Lexem 1013 followed by '(' is skipped up to the next ')' through
								// ToLexem. If no ')' is found, the scan stops.
								if (_Local_Lexem == 1013)
								{
									_Local_Lexem = SQLInfo.GetNext(out _Local_s);
									if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, "(") == 0)
									{
										if (!SQLInfo.ToLexem(")"))
											break;
										_Local_Lexem = SQLInfo.GetNext(out _Local_s);
									}
								}
								// The next token becomes the alias only if it is a name lexem
								// other than 121, 116, 122, 135, 113 or a clause lexem. Otherwise
								// the alias is empty and the token just read is kept for the ','
								// test.
								if ((_Local_Lexem == -103) || ((_Local_Lexem >= 100) && (_Local_Lexem != 121) && (_Local_Lexem != 116) && (_Local_Lexem != 122) && (_Local_Lexem != 135) && (_Local_Lexem != 113) && (!SQLInfo.IsClauseLexem(_Local_Lexem))))
								{
									_Local_s1 = _Local_s;
									SQLInfo.GetNext(out _Local_s);
								}
								else
									_Local_s1 = "";
								Devart.Dac.TCRTableInfo TableInfo = TablesInfo.Add();
								TableInfo.TableName = NormalizeName(_Local_sTableName, false, false);
								TableInfo.TableAlias = NormalizeName(_Local_s1, false, false);
							}
							else
							{
								// A parenthesized item is skipped by counting depth, so ( a ( b )
								// c ) ends at the outer ')'. A token other than '(' ends the scan.
								if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, "(") != 0)
									break;
								_Local_i = 0;
								while ((SQLInfo.GetNext(out _Local_s) != 0) && ((Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ")") != 0) || (_Local_i > 0)))
								{
									if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, "(") == 0)
										_Local_i++;
									else if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ")") == 0)
										_Local_i--;
								}
								// Steps past the closing ')' and then, unless that lands on ',',
								// past one more token such as an alias, before the ',' test.
								if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ")") == 0)
									SQLInfo.GetNext(out _Local_s);
								if (Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ",") != 0)
									SQLInfo.GetNext(out _Local_s);
							}
						} while ((Elrevia.Delphi.Units.System.CompareStrings(_Local_s, ",") == 0));
					}
				}
			}
			finally
			{
				// EndUpdate pairs with BeginUpdate, and the parser is freed even when parsing
				// throws.
				TablesInfo.EndUpdate();
				SQLInfo.Free();
			}
		}
		
		/// <summary>
		/// Scans FullName from its end back to the first '"' or '.', and treats a single ':' in
		/// that stretch as the start of an overload number. A second ':' in that stretch returns
		/// false with Name set to FullName and Overload to 0. So does text after the ':' that is
		/// not an integer once trimmed. For pkg.proc:2 the scan finds ':' at position 9, stops at
		/// the dot, and returns Name pkg.proc and Overload 2.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ParseSPName(Devart.Odac.OraSqlInfo.OraSqlInfoFactory Self, string FullName, ref string Name, ref int Overload)
		{
			bool _Local_result = false;
			int _Local_i;
			int _Local_i1 = 0;
			_Local_i = (FullName == null) ? 0 : FullName.Length;
			if (_Local_i >= 1)
				do
				{
					if ((FullName[_Local_i - 1] == '"') || (FullName[_Local_i - 1] == '.'))
						break;
					if (FullName[_Local_i - 1] == ':')
						if (_Local_i1 == 0)
						{
							_Local_result = true;
							_Local_i1 = _Local_i;
						}
						else
						{
							_Local_result = false;
							break;
						}
					_Local_i--;
				} while (_Local_i != 0);
			if (_Local_result)
			{
				if (Elrevia.Vcl.Units.SysUtils.TryStrToInt(Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(FullName, _Local_i1 + 1, 2147483647)), out Overload))
					Name = Elrevia.Vcl.Units.SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(FullName, 1, _Local_i1 - 1));
				else
				{
					_Local_result = false;
					Name = FullName;
					Overload = 0;
				}
			}
			else
			{
				Name = FullName;
				Overload = 0;
			}
			return _Local_result;
		}
		
		/// <summary>
		/// Returns Name with ':' and Overload appended, replacing any overload suffix that
		/// ParseSPName finds, so proc:1 with Overload 3 gives proc:3. An empty Name, or an Overload
		/// of 0 or less, returns Name unchanged.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string GetFinalSPName(Devart.Odac.OraSqlInfo.OraSqlInfoFactory Self, string Name, int Overload)
		{
			string _Local_sName = default(string);
			int _Local_i = 0;
			if ((Elrevia.Delphi.Units.System.CompareStrings(Name, "") != 0) && (Overload > 0))
				if (ParseSPName(Self, Name, ref _Local_sName, ref _Local_i))
					_Local_sName = _Local_sName + ':' + Elrevia.Vcl.Units.SysUtils.IntToStr(Overload);
				else
					_Local_sName = Name + ':' + Elrevia.Vcl.Units.SysUtils.IntToStr(Overload);
			else
				_Local_sName = Name;
			return _Local_sName;
		}
		
		static OraSqlInfo()
		{
			// Runs the static initialization of the OraClasses unit type before first use.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}
		
		public OraSqlInfo(Devart.Dac.TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OraSqlInfoFactory : Devart.Dac.TSQLInfo.SqlInfoClass
		{
			public static OraSqlInfoFactory Prototype;
			/// <summary>
			/// Hides the base member and returns the same shared Prototype.
			/// </summary>
			public static new OraSqlInfoFactory Instance => Prototype;
			public OraSqlInfoFactory()
			{
				FInstanceTypeHandle = typeof(OraSqlInfo).TypeHandle;
				FClassParent = Devart.Dac.TSQLInfo.SqlInfoClass.Prototype;
			}
			
			static OraSqlInfoFactory()
			{
				Prototype = new OraSqlInfo.OraSqlInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraSqlInfo).TypeHandle);
			}
			
			public override object CreateInstance(Devart.Dac.TSQLParser.SqlParserClass ParserClass)
			{
				object _Local_result = new OraSqlInfo(ParserClass);
				return _Local_result;
			}
			
		}
	}
}
