/*
 * Classifies each script statement from its first few lexem codes and runs the statement types it
 * recognises on the client instead of sending them to the server. CheckLexem is called per lexem
 * after Reset sets the counter to 1; it stores the first two significant codes in FCodes and picks
 * a statement type from them. For flagged types it also tracks nested body lexems, which
 * IsSpecificSQL reads. DoBeforeStatementExecute then acts on the chosen type: savepoints,
 * transaction control, reconnecting, SET options, creating or dropping a database, and collecting
 * and running batches. For each of these it sets Omit. When AutoDDL is on and the owner does not
 * auto-commit, statements of type 101 run on a separate FDDLTransaction, swapped in before
 * execution and committed and swapped back in DoAfterStatementExecute.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
namespace Devart.IbDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.IbDac.IBCScriptProcessorUni")]
	public abstract partial class TCustomIBCScriptProcessor : global::Devart.Dac.TDAScriptProcessor
	{
		/// <summary>
		/// Defaults to true in the constructor and can be changed through SetProp property 101; it
		/// only takes effect while the owner's AutoCommit is off.
		/// </summary>
		protected internal bool FAutoDDL;
		/// <summary>
		/// Codes of the first and second significant lexems of the current statement; the
		/// constructor sizes it to 2.
		/// </summary>
		protected internal int[] FCodes;
		/// <summary>
		/// One-based position of the next significant lexem; codes -107 and -108 do not advance it.
		/// </summary>
		protected internal int FLexemNo;
		/// <summary>
		/// True between a statement of type 115 and one of type 116, while statements are collected
		/// into FBatchStatements instead of being executed.
		/// </summary>
		protected internal bool FInBatch;
		protected internal string[] FBatchStatements;
		/// <summary>
		/// Net count of code-103 lexems minus code-108 lexems seen past the second lexem of a
		/// flagged statement.
		/// </summary>
		protected internal int FBeginCount;
		protected internal bool FInBody;
		/// <summary>
		/// Created lazily by ExecuteStatement and reused for every statement that AutoDDL moves off
		/// the owner's transaction.
		/// </summary>
		protected internal TDATransaction FDDLTransaction;
		/// <summary>
		/// Hold the owner's dataset and the command's transaction from DoBeforeStatementExecute
		/// until DoAfterStatementExecute restores them.
		/// </summary>
		protected internal TCustomDADataSet FStoredDataSet;
		protected internal TDATransaction FStoredTransaction;
		protected internal abstract void SetAutoDDL(bool Value);
		protected internal abstract void SetDatabase(TCustomDAConnection Connection, [System.Runtime.InteropServices.In] string Value);
		protected internal abstract void SetRole(TCustomDAConnection Connection, [System.Runtime.InteropServices.In] string Value);
		protected internal abstract void SetCharset(TCustomDAConnection Connection, [System.Runtime.InteropServices.In] string Value);
		protected internal abstract void SetSQLDialect(TCustomDAConnection Connection, int Value);
		protected internal abstract void CreateDatabase(TCustomDAConnection Connection, [System.Runtime.InteropServices.In] string Params);
		protected internal abstract void DropDatabase(TCustomDAConnection Connection);
		protected internal override TSQLParser.SqlParserClass GetParserClass()
		{
			global::Devart.Dac.TSQLParser.SqlParserClass @__result = TIBCParser.IBCParserFactory.Instance;
			return @__result;
		}
		/// <summary>
		/// Must run before each statement's lexems reach CheckLexem, so that the first lexem is
		/// seen as number 1 and the nesting count starts at zero.
		/// </summary>
		protected internal override void Reset()
		{
			base.Reset();
			FLexemNo = 1;
			FBeginCount = 0;
		}
		/// <summary>
		/// Makes sure FDDLTransaction exists and is bound to the current connection before the base
		/// class executes the statement. It skips this while statements are only being populated.
		/// </summary>
		protected internal override void ExecuteStatement(string SQL, int StatementType, ref bool Omit, out bool BreakExec, TDAParams Params = default)
		{
			if (!FStatementsPopulating)
			{
				if (FDDLTransaction == null)
				{
					FDDLTransaction = UsedConnection().CreateTransaction();
				}
				FDDLTransaction.DefaultConnection = UsedConnection();
			}
			base.ExecuteStatement(SQL, StatementType, ref Omit, out BreakExec, Params);
		}
		protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
		{
			base.CheckLexem(Code, ref StatementType, ref Omit);
			// Lexems with codes -107 and -108 are ignored entirely: they are neither classified
			// nor counted.
			if (Code != -107 && Code != -108)
			{
				switch (FLexemNo)
				{
					// The first lexem alone sets a base statement type, with 100 as the fallback
					// for any unlisted code.
					case 1:
						{
							switch (Code)
							{
								case 105:
									StatementType = 106;
									break;
								case 136:
									StatementType = 108;
									break;
								case 137:
									StatementType = 102;
									break;
								case 1000:
								case 1005:
								case 1007:
								case 1009:
								case 1012:
								case 1018:
									StatementType = 101;
									break;
								case 1004:
									StatementType = 110;
									break;
								case 1016:
									StatementType = 111;
									break;
								default:
									StatementType = 100;
									break;
							}
							break;
						}

					// The second lexem refines the type only in combination with the first code in
					// FCodes[0]. The listed codes with an empty case body deliberately leave the
					// type unchanged.
					case 2:
						{
							switch (Code)
							{
								case 1002:
									break;
								case 1004:
									break;
								case 1005:
									break;
								case 1007:
									break;
								case 1008:
									break;
								case 1009:
									break;
								case 1012:
									break;
								case 1014:
									break;
								case 1016:
									break;
								case 1018:
									break;
								case 1019:
									break;
								case 1021:
									break;
								case 1023:
									if (FCodes[0] == 139)
									{
										// Marks the statement as a delimiter change and gives it
										// type 1, which differs from the case-2 type that
										// DoBeforeStatementExecute omits.
										FDelimiterState = Devart.Dac.TDelimiterState.dsDelimiter;
										StatementType = 1;
									}
									break;
								case 1011:
									if (FCodes[0] == 139)
									{
										StatementType = 101;
									}
									break;
								case 137:
									if (FCodes[0] == 133)
									{
										StatementType = 103;
									}
									break;
								case 141:
									if (FCodes[0] == 139)
									{
										StatementType = 105;
									}
									break;
								case 1017:
									if (FCodes[0] == 105)
									{
										StatementType = 107;
									}
									else if (FCodes[0] == 136)
									{
										StatementType = 109;
									}
									break;
								case 1010:
								case 1015:
								case 1024:
									// Adds the 32768 flag bit while keeping the base type. For
									// example, type 101 becomes 32869, which later code unmasks
									// back to 101 with & ~32768.
									if (FCurrDelimiter == ";")
									{
										if (FCodes[0] == 1005 || FCodes[0] == 1000)
										{
											StatementType = StatementType | 32768;
										}
									}
									break;
								case 1001:
								case 1013:
									if (FCodes[0] == 139)
									{
										StatementType = 112;
									}
									break;
								case 1006:
									if (FCodes[0] == 1005)
									{
										StatementType = 113;
									}
									else if (FCodes[0] == 1009)
									{
										StatementType = 114;
									}
									break;
								case 1020:
									if (FCodes[0] == 1005)
									{
										StatementType = 113;
									}
									break;
								case 1022:
									if (FCodes[0] == 1002)
									{
										StatementType = 115;
									}
									break;
								case 109:
									if (FCodes[0] == 1002)
									{
										StatementType = 116;
									}
									break;
								case 1003:
									if (FCodes[0] == 109)
									{
										// Sets the flag bit alone, replacing any base type.
										StatementType = 32768;
									}
									break;
							}
							break;
						}

					// The third lexem is checked against both earlier codes, where FCodes[1] is
					// the second lexem's code.
					case 3:
						{
							if (Code == 137 && FCodes[1] == 140 && FCodes[0] == 136)
							{
								StatementType = 104;
							}
							else if (Code == 1008 && FCodes[1] == 1021 &&
							FCodes[0] == 139)
							{
								StatementType = 112;
							}
							else if (Code == 1000)
							{
								StatementType = 101;
								FLexemNo = 1;
							}
							break;
						}

				}
				// True only while FLexemNo is 1 or 2, so exactly the first two codes are stored.
				// Later lexems of a flagged statement instead update the body state.
				if (FLexemNo - 1 <= (FCodes != null ? FCodes.Length : 0) - 1)
				{
					FCodes[FLexemNo - 1] = Code;
				}
				else if ((StatementType & 32768) != 0)
				{
					switch (Code)
					{
						case 102:
							FInBody = true;
							break;
						case 103:
							FBeginCount++;
							break;
						case 108:
							FBeginCount--;
							// The body ends when the count drops to zero or below, so an unmatched
							// code 108 cannot leave FInBody set.
							if (FBeginCount <= 0)
							{
								FInBody = false;
							}
							break;
					}
				}
				FLexemNo++;
			}
		}
		/// <summary>
		/// Reports true only for a flagged statement while its body is open or still has unbalanced
		/// nesting.
		/// </summary>
		protected internal override bool IsSpecificSQL(int StatementType)
		{
			bool @__result = (StatementType & 32768) != 0 && ((FInBody) || FBeginCount > 0);
			return @__result;
		}
		protected internal override void DoBeforeStatementExecute(ref string SQL, int StatementType, ref bool Omit)
		{
			SqlParseState aParser = default;
			Devart.Dac.TCustomDAConnection TmpConnection;
			Devart.Dac.TDATransaction OwnTransaction;
			Devart.Dac.TCustomDAConnection EmployedConnection;
			string Name, Database = default, UserName = default, UserPassw = default, Role = default;
			// A statement already marked to be omitted gets no client-side handling and no AutoDDL
			// swap.
			if (!Omit)
			{
				string s;
				bool Connected, Started;
				Devart.Dac.TCustomDAConnection TmpIBCConnection, EmployedIBCConnection;
				// Inside a batch, every statement except the one that runs the batch is appended
				// to FBatchStatements and omitted.
				if (FInBatch && StatementType != 116)
				{
					System.Array.Resize(ref FBatchStatements, (FBatchStatements != null ? FBatchStatements.Length : 0) + 1);
					FBatchStatements[FBatchStatements.Length - 1] = SQL;
					Omit = true;
				}
				switch (StatementType)
				{
					case 102:
						// The second significant lexem must have code -103; its text is the
						// savepoint name. Types 103 and 104 take the name from the third and
						// fourth lexem instead.
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						if (aParser.Code != -103)
						{
							ThrowInvalidLexem(ref SQL, ref aParser);
						}
						Devart.Dac.TDBAccessUtils.Savepoint(TDBAccessUtils.DBAccessUtilsFactory.Instance, TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner), aParser.StatementText);
						Omit = true;
						break;
					case 103:
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						if (aParser.Code != -103)
						{
							ThrowInvalidLexem(ref SQL, ref aParser);
						}
						Devart.Dac.TDBAccessUtils.ReleaseSavepoint(TDBAccessUtils.DBAccessUtilsFactory.Instance, TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner), aParser.StatementText);
						Omit = true;
						break;
					case 104:
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						if (aParser.Code != -103)
						{
							ThrowInvalidLexem(ref SQL, ref aParser);
						}
						Devart.Dac.TDBAccessUtils.RollbackToSavepoint(TDBAccessUtils.DBAccessUtilsFactory.Instance, TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner), aParser.StatementText);
						Omit = true;
						break;
					case 105:
						TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).StartTransaction();
						Omit = true;
						break;
					// A transaction is started first when none is active, so Commit here and
					// Rollback for type 108 always have an active transaction to act on.
					case 106:
						if (!TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).Active)
						{
							TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).StartTransaction();
						}
						TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).Commit();
						Omit = true;
						break;
					case 108:
						if (!TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).Active)
						{
							TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).StartTransaction();
						}
						TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner).Rollback();
						Omit = true;
						break;
					case 107:
						TDBAccessUtils.CommitRetaining(TDBAccessUtils.DBAccessUtilsFactory.Instance, TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner));
						Omit = true;
						break;
					case 109:
						TDBAccessUtils.RollbackRetaining(TDBAccessUtils.DBAccessUtilsFactory.Instance, TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner));
						Omit = true;
						break;
					case 110:
						// The second lexem is the database, unquoted for code -103 or dequoted
						// with single quotes for -106. It is followed by name/value pairs read
						// until code 0. Names matching USER, PASSWORD or ROLE case-insensitively
						// are kept, and other names are read but ignored. Values that are not
						// given stay null and are still assigned.
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						if (aParser.Code == -103)
						{
							Database = global::Devart.IbDac.Units.IBCClassesUni.IBCSQLInfo.UnQuote(aParser.StatementText);
						}
						else if (aParser.Code == -106)
						{
							Database = global::Devart.Dac.Units.CRFunctions._DequotedStr(aParser.StatementText, '\'');
						}
						else
						{
							ThrowInvalidLexem(ref SQL, ref aParser);
						}
						for (; ; )
						{
							SkipToNextLexem(ref aParser);
							if (aParser.Code == 0)
							{
								break;
							}
							if (aParser.Code != -103)
							{
								ThrowInvalidLexem(ref SQL, ref aParser);
							}
							Name = aParser.StatementText;
							SkipToNextLexem(ref aParser);
							if (aParser.Code == -103)
							{
								aParser.StatementText = global::Devart.IbDac.Units.IBCClassesUni.IBCSQLInfo.UnQuote(aParser.StatementText);
							}
							else if (aParser.Code == -106)
							{
								aParser.StatementText = Devart.Dac.Units.CRFunctions._DequotedStr(aParser.StatementText, '\'');
							}
							else
							{
								ThrowInvalidLexem(ref SQL, ref aParser);
							}
							if (Devart.Dac.Units.CRFunctions._SameText(Name, "USER"))
							{
								UserName = aParser.StatementText;
							}
							else if (Devart.Dac.Units.CRFunctions._SameText(Name, "PASSWORD"))
							{
								UserPassw = aParser.StatementText;
							}
							else if (Devart.Dac.Units.CRFunctions._SameText(Name, "ROLE"))
							{
								Role = aParser.StatementText;
							}
						}
						// The connection is disconnected before the credentials, database and role
						// change, and is then connected with the new settings.
						TmpConnection = UsedConnection();
						TmpConnection.Disconnect();
						TmpConnection.Username = UserName;
						TmpConnection.Password = UserPassw;
						SetDatabase(UsedConnection(), Database);
						SetRole(UsedConnection(), Role);
						TmpConnection.Connect();
						Omit = true;
						break;
					case 111:
						EmployedConnection = UsedConnection();
						EmployedConnection.Disconnect();
						EmployedConnection.Connect();
						Omit = true;
						break;
					case 112:
						// The third lexem picks the option. For 1001, any value other than ON
						// (case-insensitive) turns AutoDDL off. For 1021, the lexem two further on
						// must be code -105 and is parsed as an integer. Unlisted codes do nothing
						// but are still omitted.
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						switch (aParser.Code)
						{
							case 1001:
								SkipToNextLexem(ref aParser);
								SetAutoDDL(Devart.Dac.Units.CRFunctions._SameText(aParser.StatementText, "ON"));
								break;
							case 1021:
								SkipToNextLexem(ref aParser);
								SkipToNextLexem(ref aParser);
								if (aParser.Code != -105)
								{
									ThrowInvalidLexem(ref SQL, ref aParser);
								}
								TmpIBCConnection = UsedConnection();
								// The connection is closed while the dialect changes, then put
								// back to its previous Connected state. Charset changes follow the
								// same pattern.
								Connected = TmpIBCConnection.Connected;
								TmpIBCConnection.Disconnect();
								SetSQLDialect(UsedConnection(), Elrevia.Vcl.Units.SysUtils.StrToInt(aParser.StatementText));
								TmpIBCConnection.Connected = Connected;
								break;
							case 1013:
								SkipToNextLexem(ref aParser);
								EmployedIBCConnection = UsedConnection();
								Connected = EmployedIBCConnection.Connected;
								EmployedIBCConnection.Disconnect();
								SetCharset(UsedConnection(), aParser.StatementText);
								EmployedIBCConnection.Connected = Connected;
								break;
						}
						Omit = true;
						break;
					case 113:
						// The fourth lexem is the database name. Everything after it is
						// concatenated into the CreateDatabase parameter string using GetNext
						// directly, so code -107 lexems are kept there as well.
						aParser.SQLParser = GetSQLParser(SQL);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						SkipToNextLexem(ref aParser);
						if (aParser.Code == -103)
						{
							Database = global::Devart.IbDac.Units.IBCClassesUni.IBCSQLInfo.UnQuote(aParser.StatementText);
						}
						else if (aParser.Code == -106)
						{
							Database = global::Devart.Dac.Units.CRFunctions._DequotedStr(aParser.StatementText, '\'');
						}
						else
						{
							ThrowInvalidLexem(ref SQL, ref aParser);
						}
						SkipToNextLexem(ref aParser);
						s = "";
						if (aParser.Code != 0)
						{
							do
							{
								s += aParser.StatementText;
								aParser.Code = aParser.SQLParser.GetNext(out aParser.StatementText);
							} while (aParser.Code != 0);
						}
						UsedConnection().Disconnect();
						SetDatabase(UsedConnection(), Database);
						CreateDatabase(UsedConnection(), s);
						Omit = true;
						break;
					case 114:
						DropDatabase(UsedConnection());
						Omit = true;
						break;
					case 2:
						Omit = true;
						break;
					case 115:
						FInBatch = true;
						FBatchStatements = new string[0];
						Omit = true;
						break;
					case 116:
						// Started records whether the batch opened the transaction. Under
						// AutoCommit that case is committed outright, while a transaction that was
						// already active gets a commit-retaining.
						OwnTransaction = TDAScriptUtils.UsedTransaction(TDAScriptUtils.ScriptUtilsFactory.Instance, FOwner);
						if (!OwnTransaction.Active)
						{
							OwnTransaction.StartTransaction();
							Started = true;
						}
						else
						{
							Started = false;
						}
						TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetCommand());
						(TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetCommand()) as TGDSCommand).ExecuteBatch(FBatchStatements);
						if (FOwner.AutoCommit)
						{
							if (Started)
							{
								OwnTransaction.Commit();
							}
							else
							{
								TDBAccessUtils.CommitRetaining(TDBAccessUtils.DBAccessUtilsFactory.Instance, OwnTransaction);
							}
						}
						FInBatch = false;
						FBatchStatements = new string[0];
						Omit = true;
						break;
				}
				// This condition must match the one in DoAfterStatementExecute, which restores
				// what is saved here. The mask drops the flag bit, so 32869 also counts as 101.
				if (FAutoDDL && !FInBatch && (StatementType & ~32768) == 101 && !FOwner.AutoCommit)
				{
					FStoredDataSet = FOwner.DataSet;
					// The owner's dataset is detached while the statement runs on FDDLTransaction
					// instead of the command's own transaction.
					FOwner.DataSet = null;
					FStoredTransaction = TDBAccessUtils.UsedTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetCommand());
					TDBAccessUtils.SetTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetCommand(), FDDLTransaction);
				}
			}
		}
		/// <summary>
		/// Commits the DDL transaction when the matching swap happened before execution. On failure
		/// it rolls back if still active and rethrows. Either way, the finally block restores the
		/// owner's dataset and the command's transaction before the base handler runs.
		/// </summary>
		protected internal override void DoAfterStatementExecute(ref string SQL, int StatementType)
		{
			if (FAutoDDL && !FInBatch && (StatementType & ~32768) == 101 && !FOwner.AutoCommit)
			{
				try
				{
					FDDLTransaction.Commit();
				}
				catch (System.Exception)
				{
					if (FDDLTransaction.Active)
					{
						FDDLTransaction.Rollback();
					}
					throw;
				}
				finally
				{
					FOwner.DataSet = FStoredDataSet;
					TDBAccessUtils.SetTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetCommand(), FStoredTransaction);
				}
			}
			base.DoAfterStatementExecute(ref SQL, StatementType);
		}
		public TCustomIBCScriptProcessor(TDAScript Owner) : base(Owner)
		{
			FAutoDDL = true;
			System.Array.Resize(ref FCodes, 2);
		}
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FDDLTransaction.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Returns true for property 101, which sets FAutoDDL from a variant value; all other
		/// properties are passed to the base class.
		/// </summary>
		public override bool SetProp(int Prop, object Value)
		{
			bool @__result = true;
			if (Prop == 101)
			{
				FAutoDDL = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
			}
			else
			{
				@__result = base.SetProp(Prop, Value);
			}
			return @__result;
		}
		/// <summary>
		/// Advances to the next lexem, skipping code -107 lexems, so Code and StatementText
		/// describe the next significant lexem.
		/// </summary>
		private static void SkipToNextLexem(ref SqlParseState Parser)
		{
			do
			{
				Parser.Code = Parser.SQLParser.GetNext(out Parser.StatementText);
			} while (Parser.Code == -107 && Parser.Code != 0);
		}
		/// <summary>
		/// The reported position is CurrPos() + 1 minus the lexem's length, which points at the
		/// start of the offending lexem. For example, CurrPos 10 after a 4-character lexem gives 7.
		/// </summary>
		private static void ThrowInvalidLexem(ref string SQL, ref SqlParseState Parser)
		{
			throw Elrevia.Vcl.ExceptionHelper.CreateFmt(global::Elrevia.Delphi.Units.System.GetMetaFromHandle(typeof(global::System.Exception).TypeHandle), global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SInvalidLexem"), new object[] { Parser.StatementText, Parser.SQLParser.CurrPos() + 1L - (Parser.StatementText != null ? Parser.StatementText.Length : 0), SQL });
		}
	}
}
