/*
 * Runs SQL on a MySQL connection in one of two ways: it sends the text with parameter values
 * written inline through mysql_real_query, or it uses a server-side prepared statement. It also
 * builds CALL or SELECT text for stored routines. Execute picks ExecuteDirect or ExecutePrepared
 * from FPrepared, and both paths refresh the row counts through CalcRowsAffected. They then either
 * keep a result handle in FSQLResult or read and free every pending result. For inline execution,
 * BuildInlineSQL splices values in at '?' marks, found either from FParamPositions (offsets that
 * ParseSQLParam records through SetProp) or from FCachedSQL fragments (split lazily and cleared by
 * SetSQL). CreateProcCall reads a routine's signature through GetSPParams and DescribeParams, then
 * writes both an executable text and a user-facing text. BreakExec shares FExecuting and
 * FWaitForBreak with Execute under FBreakExecCS.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.MyDac;
using Devart.MyDac.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.MyDac
{
    [Elrevia.Delphi.TUnitName("Devart.MyDac.MyClassesUni")]
	public partial class TMySQLCommand : Devart.Dac.TCRCommand
	{
		/// <summary>
		/// Set only by SetConnection, and left null when the connection given is not a
		/// TMySQLConnection; almost every method here asserts or assumes it is non-null.
		/// </summary>
		protected internal TMySQLConnection FConnection;
		/// <summary>
		/// Applied on every Execute through SetTimeout, and in Prepare as both the read and the
		/// write timeout; SetProp case 1016 sets it.
		/// </summary>
		protected internal int FCommandTimeout;
		protected internal Devart.Dac.TCursorState FCursorState;
		/// <summary>
		/// Count from the last statement; -1 until anything has run, which GetProp reports as 0.
		/// </summary>
		protected internal int FRowsAffected;
		/// <summary>
		/// Count from the statement run before the current one; GetProp reports it instead of
		/// FRowsAffected while FIsSelectParams is true.
		/// </summary>
		protected internal int FRowsAffectedPrev;
		/// <summary>
		/// Changes how GetExecParam maps placeholders to parameters, and sets SkipPacket on direct
		/// sessions during Execute.
		/// </summary>
		protected internal bool FStoredProc;
		protected internal bool FCanReadParams;
		protected internal bool FIsSelectParams;
		/// <summary>
		/// When true, the first result set is kept open in FSQLResult; when false, every result is
		/// read and freed straight after execution.
		/// </summary>
		protected internal bool FRequestResultset;
		/// <summary>
		/// Text fragments of FSQL split at each '?' placeholder, so N fragments stand for N-1
		/// placeholders; filled on first use by BuildInlineSQL and emptied by SetSQL.
		/// </summary>
		protected internal Elrevia.Vcl.TStringList FCachedSQL;
		/// <summary>
		/// 1-based positions of each placeholder character in FSQL, one per bound parameter,
		/// appended through SetProp case 1027; when non-empty, BuildInlineSQL uses them in place of
		/// FCachedSQL.
		/// </summary>
		protected internal int[] FParamPositions;
		/// <summary>
		/// While true, SetSQL keeps FParamPositions, so positions recorded during parsing survive
		/// the assignment of the parsed text.
		/// </summary>
		protected internal bool FFillParamPosition;
		protected internal bool FPrepared;
		/// <summary>
		/// Statement handle from mysql_stmt_init; non-null only between a successful Prepare and
		/// Unprepare.
		/// </summary>
		protected internal object Fstmt;
		/// <summary>
		/// When true, ExecuteDirect sends nothing to the server and only recomputes row counts and
		/// the cursor state.
		/// </summary>
		protected internal bool FOpenNext;
		/// <summary>
		/// Single handler that receives the exact text about to be sent; the OnExecute event
		/// replaces it instead of chaining.
		/// </summary>
		protected internal TExecuteProc FOnExecute;
		/// <summary>
		/// Result handle left open for the caller; when it is still null at the end of Execute, the
		/// cursor is set back to inactive.
		/// </summary>
		protected internal object FSQLResult;
		/// <summary>
		/// Held while Execute clears FExecuting and throughout BreakExec, so a KILL cannot be sent
		/// after the command has already finished.
		/// </summary>
		protected internal Elrevia.Vcl.TCriticalSection FBreakExecCS;
		/// <summary>
		/// Set by BreakExec; makes Execute end a failed run with a silent Abort instead of
		/// rethrowing the server error.
		/// </summary>
		protected internal bool FWaitForBreak;
		
		/// <summary>
		/// Error check for calls that return a handle: a null handle counts as failure and raises
		/// the connection's MySQL error.
		/// </summary>
		protected internal virtual void Check([System.Runtime.InteropServices.In] object Status)
		{
			if (FConnection == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2348);
			if (Status == null)
				FConnection.MySQLError(Component);
		}

		/// <summary>
		/// Error check for calls that return an int status: any non-zero value raises the
		/// connection's MySQL error.
		/// </summary>
		protected internal virtual void Check([System.Runtime.InteropServices.In] int Status)
		{
			if (FConnection == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2355);
			if (Status != 0)
				FConnection.MySQLError(Component);
		}

		/// <summary>
		/// Has the connection check its own error state; used right after mysql_use_result, whose
		/// null return can also mean "no result set".
		/// </summary>
		protected internal virtual void Check()
		{
			if (FConnection == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2362);
			FConnection.Check(Component);
		}

		/// <summary>
		/// Like the int Check, but the error is read from the statement handle Fstmt rather than
		/// from the connection.
		/// </summary>
		protected internal virtual void CheckStmt([System.Runtime.InteropServices.In] int Status)
		{
			if (FConnection == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2368);
			if (Status != 0)
				FConnection.MySQLStmtError(Fstmt, Component);
		}

		/// <summary>
		/// Reads the affected-row count from the connection or from the statement handle, matching
		/// how the command last ran. A field count of zero means the statement produced no result
		/// set, so the cursor becomes inactive; otherwise it becomes executed so a result can be
		/// fetched.
		/// </summary>
		protected internal int CalcRowsAffected()
		{
			int Result;
			if (!GetPrepared())
			{
				Result = (int)(FConnection.FMySQLAPI.mysql_affected_rows(FConnection.FMySQL));
				if (FConnection.FMySQLAPI.mysql_field_count(FConnection.FMySQL) == 0)
					FCursorState = Devart.Dac.TCursorState.csInactive;
				else
					FCursorState = Devart.Dac.TCursorState.csExecuted;
			}
			else
			{
				Result = (int)(FConnection.FMySQLAPI.mysql_stmt_affected_rows(Fstmt));
				if (FConnection.FMySQLAPI.mysql_stmt_field_count(Fstmt) == 0)
					FCursorState = Devart.Dac.TCursorState.csInactive;
				else
					FCursorState = Devart.Dac.TCursorState.csExecuted;
			}
			return Result;
		}

		/// <summary>
		/// Records where each parameter placeholder lands in the parsed text. When the base parser
		/// added exactly one parameter, it must have written exactly one character, the
		/// placeholder, so savePos+1 is that character's 1-based position. For example, if
		/// ParsedSQL is 26 characters long before the call, the placeholder sits at 27, and 27 is
		/// appended to FParamPositions. When no parameter was added, nothing is recorded.
		/// </summary>
		protected internal override void ParseSQLParam(StringBuilder ParsedSQL, Devart.Dac.TSQLParser Parser, Devart.Dac.TParamDescs Params, char LeftQuote, char RightQuote, [System.Runtime.InteropServices.In] string RenamePrefix)
		{
			if(Params == null)
				base.ParseSQLParam(ParsedSQL, Parser, Params, LeftQuote, RightQuote, RenamePrefix);
			else 
			{
				System.Int32 i;
				System.Int32 savePos;
				i = Params.Count;
				savePos = ParsedSQL.Length;
				base.ParseSQLParam(ParsedSQL, Parser, Params, LeftQuote, RightQuote, RenamePrefix);
				// A named parameter that is already known does not raise Count, so only the first
				// occurrence of a new parameter is recorded here.
				if(Params.Count == i + 1)
				{
					if(ParsedSQL.Length != savePos + 1)
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2502);
					SetProp(1027, (savePos + 1));
				}
			}
		}

		/// <summary>
		/// Finds a stored routine's parameter list and return type. Servers 5.0.0 to 5.0.3 are read
		/// from mysql.proc. Later servers use INFORMATION_SCHEMA to tell a function from a
		/// procedure, then SHOW CREATE, and ParseProcSource splits the returned source.
		/// </summary>
		protected internal void GetSPParams([System.Runtime.InteropServices.In] string Name, out bool IsFunc, out string ParamList, out string ReturnParam)
		{
			NameHolder Holder;
			Holder.Name = Name;
			if (FConnection.FServerPrimaryVer == 5 && FConnection.FServerMinorVer == 0 && FConnection.FServerReleaseVer < 4)
				ReadRoutineFromMysqlProc(ref Holder, this, out IsFunc, out ParamList, out ReturnParam);
			else
			{
				RoutineSignature Signature;
				// IsFunc must be set before it is passed by ref, because ReadRoutineSource leaves
				// it untouched when the routine is not found.
				IsFunc = false;
				Signature = ParseProcSource(ReadRoutineSource(ref IsFunc, ref Holder, this));
				ParamList = Signature.Params;
				ReturnParam = Signature.Returns;
			}
		}

		/// <summary>
		/// Tokenizes a parameter list such as "IN a INT, OUT b VARCHAR(20) UNSIGNED", adding one
		/// ParamsInfo entry per parameter and, when ParamDescs is given, one TParamDesc as well.
		/// With IsResult, the whole text is one return type (for example "VARCHAR(20)"), named
		/// Result, with direction pdResult. Calling it first for the return type and then for the
		/// arguments keeps ParamsInfo indices aligned with Params indices. An unrecognized type
		/// name throws.
		/// </summary>
		protected internal void DescribeParams([System.Runtime.InteropServices.In] string ParamList, [System.Runtime.InteropServices.In] bool IsResult, ref TParamInfo[] ParamsInfo, Devart.Dac.TParamDescs ParamDescs)
		{
			int ParamTok;
			int ParamsInfoCnt;
			Devart.Dac.TParamDesc Desc;
			TMyParser ParamParser;
			string Data, UpperData, ParamName = null;
			Devart.Dac.TParamDirection ParamDir;
			int i = 0;
			int v;
			ParamParser = new TMyParser(ParamList);
			try
			{
				ParamParser.OmitBlank = true;
				ParamParser.OmitComment = true;
				// A ',' decimal separator can make a precision such as 10,2 arrive as a single
				// token, and the DECIMAL handling below relies on that.
				ParamParser.DecSeparator = ',';
				while (true)
				{
					ParamTok = ParamParser.GetNext(out Data);
					if (ParamTok == 0)
						break;
					// ParamsInfo grows by one element per parameter; it may start as null, which
					// counts as empty.
					ParamsInfoCnt = ((ParamsInfo == null) ? (0) : (ParamsInfo.Length));
					System.Array.Resize(ref ParamsInfo, ParamsInfoCnt + 1);
					if (ParamDescs != null)
					{
						Desc = new Devart.Dac.TParamDesc();
						ParamDescs.Add(Desc);
					}
					else
						Desc = null;
					// A direction keyword is optional: when the first token is not IN, OUT or
					// INOUT, it is already the name and the direction defaults to input; otherwise
					// one more token is read to reach the name.
					if (!IsResult)
					{
						UpperData = Elrevia.Vcl.Units.SysUtils.UpperCase(Data);
						ParamDir = Devart.Dac.TParamDirection.pdUnknown;
						if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "IN") == 0)
							ParamDir = Devart.Dac.TParamDirection.pdInput;
						else
						{
							if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "OUT") == 0)
								ParamDir = Devart.Dac.TParamDirection.pdOutput;
							else
							{
								if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "INOUT") == 0)
									ParamDir = Devart.Dac.TParamDirection.pdInputOutput;
							}
						}
						if (ParamDir == Devart.Dac.TParamDirection.pdUnknown)
							ParamDir = Devart.Dac.TParamDirection.pdInput;
						else
							ParamTok = ParamParser.GetNext(out Data);
						// The name token must be one of three token kinds; any other kind asserts
						// with the offending text, the list and the previous name.
						if ((ParamTok != -103) && (ParamTok != 139) && (ParamTok != 1017))
							Elrevia.Delphi.Units.System.Assert(Data + " in " + ParamList + ", Name = " + ParamName, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2836);
						ParamName = Data;
						ParamTok = ParamParser.GetNext(out Data);
					}
					else
					{
						ParamDir = Devart.Dac.TParamDirection.pdResult;
						ParamName = "Result";
					}
					ParamName = SQLInfo.NormalizeName(ParamName, false, true);
					// For a return value, only the direction and type are stored; the ParamsInfo
					// name stays unset.
					if (!IsResult)
						ParamsInfo[ParamsInfoCnt].Name = ParamName;
					if (Desc != null)
						Desc.SetName(ParamName);
					ParamsInfo[ParamsInfoCnt].Direction = ParamDir;
					if (Desc != null)
						Desc.SetParamType(ParamDir);
					// The type token must be one of two token kinds, so a keyword such as a
					// misplaced direction is reported here.
					if ((ParamTok != -103) && (ParamTok != 139))
						Elrevia.Delphi.Units.System.Assert(Data + " in " + ParamList + ", Name = " + ParamName, "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2860);
					UpperData = Elrevia.Vcl.Units.SysUtils.UpperCase(Data);
					// ParamType keeps the upper-cased type name; for DECIMAL and NUMERIC the
					// precision is appended further down, and BuildParamSelectExpr later casts
					// with that text.
					ParamsInfo[ParamsInfoCnt].ParamType = UpperData;
					ParamsInfo[ParamsInfoCnt].Unsigned = false;
					if (Desc != null)
					{
						// Maps the SQL type name to a data type code; several names share a code,
						// for example INT and INTEGER, the three floating/decimal types, and every
						// BLOB and spatial type.
						if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "BIT") == 0)
							Desc.SetDataType(10);
						else
						{
							if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TINYINT") == 0)
								Desc.SetDataType(2);
							else
							{
								if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "SMALLINT") == 0)
									Desc.SetDataType(3);
								else
								{
									if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MEDIUMINT") == 0)
										Desc.SetDataType(4);
									else
									{
										if ((Elrevia.Delphi.Units.System.CompareStr(UpperData, "INT") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperData, "INTEGER") == 0))
											Desc.SetDataType(4);
										else
										{
											if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "BIGINT") == 0)
												Desc.SetDataType(11);
											else
											{
												if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "DOUBLE") == 0)
													Desc.SetDataType(5);
												else
												{
													if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "FLOAT") == 0)
														Desc.SetDataType(5);
													else
													{
														if ((Elrevia.Delphi.Units.System.CompareStr(UpperData, "DECIMAL") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperData, "NUMERIC") == 0))
															Desc.SetDataType(5);
														else
														{
															if ((Elrevia.Delphi.Units.System.CompareStr(UpperData, "CHAR") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperData, "NCHAR") == 0))
																Desc.SetDataType(1);
															else
															{
																if ((Elrevia.Delphi.Units.System.CompareStr(UpperData, "VARCHAR") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperData, "NVARCHAR") == 0))
																	Desc.SetDataType(1);
																else
																{
																	if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "DATE") == 0)
																		Desc.SetDataType(6);
																	else
																	{
																		if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TIME") == 0)
																			Desc.SetDataType(7);
																		else
																		{
																			if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TIMESTAMP") == 0)
																				Desc.SetDataType(8);
																			else
																			{
																				if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "DATETIME") == 0)
																					Desc.SetDataType(8);
																				else
																				{
																					if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "YEAR") == 0)
																						Desc.SetDataType(9);
																					else
																					{
																						if ((Elrevia.Delphi.Units.System.CompareStr(UpperData, "BOOL") == 0) || (Elrevia.Delphi.Units.System.CompareStr(UpperData, "BOOLEAN") == 0))
																							Desc.SetDataType(2);
																						else
																						{
																							if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TINYBLOB") == 0)
																								Desc.SetDataType(13);
																							else
																							{
																								if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "BLOB") == 0)
																									Desc.SetDataType(13);
																								else
																								{
																									if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MEDIUMBLOB") == 0)
																										Desc.SetDataType(13);
																									else
																									{
																										if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "LONGBLOB") == 0)
																											Desc.SetDataType(13);
																										else if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TINYTEXT") == 0)
																											Desc.SetDataType(14);
																										else
																										{
																											if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "TEXT") == 0)
																												Desc.SetDataType(14);
																											else
																											{
																												if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MEDIUMTEXT") == 0)
																													Desc.SetDataType(14);
																												else
																												{
																													if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "LONGTEXT") == 0)
																														Desc.SetDataType(14);
																													else
																													{
																														if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "ENUM") == 0)
																															Desc.SetDataType(1);
																														else
																														{
																															if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "SET") == 0)
																																Desc.SetDataType(1);
																															else
																															{
																																if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "GEOMETRY") == 0)
																																	Desc.SetDataType(13);
																																else
																																{
																																	if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "POINT") == 0)
																																		Desc.SetDataType(13);
																																	else
																																	{
																																		if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "LINESTRING") == 0)
																																			Desc.SetDataType(13);
																																		else
																																		{
																																			if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "POLYGON") == 0)
																																				Desc.SetDataType(13);
																																			else
																																			{
																																				if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "GEOMETRYCOLLECTION") == 0)
																																					Desc.SetDataType(13);
																																				else
																																				{
																																					if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MULTIPOINT") == 0)
																																						Desc.SetDataType(13);
																																					else
																																					{
																																						if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MULTILINESTRING") == 0)
																																							Desc.SetDataType(13);
																																						else
																																						{
																																							if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "MULTIPOLYGON") == 0)
																																								Desc.SetDataType(13);
																																							else
																																								throw new Exception("Unknown column type \"" + UpperData + "\" in \"" + ParamList + "\"");
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// -1 means no size was declared; it stays -1 unless an integer token appears
					// inside the parentheses.
					ParamsInfo[ParamsInfoCnt].Size = -1;
					// Consumes tokens up to the next ',' or the end, picking up a parenthesized
					// size and an UNSIGNED keyword anywhere in between.
					do
					{
						ParamTok = ParamParser.GetNext(out Data);
						if(Elrevia.Delphi.Units.System.CompareStr(Data, "(") == 0)
						{
							do
							{
								ParamTok = ParamParser.GetNext(out Data);
								// ValInt reports success by setting i to 0, so every integer token
								// inside the parentheses overwrites Size and non-numeric tokens
								// leave it unchanged.
								v = Elrevia.Delphi.Units.System.ValInt(Data, ref i);
								if (i == 0)
									ParamsInfo[ParamsInfoCnt].Size = v;
								if(Desc != null && ParamsInfo[ParamsInfoCnt].Size != -1)
								{
									// A character type with a size token of kind -105 takes that
									// size (VARCHAR(20) gets size 20); a code-2 type such as
									// TINYINT(n) is switched to the same code as BIT.
									if (Desc.GetDataType() == 1 && ParamTok == -105)
										Desc.SetSize(ParamsInfo[ParamsInfoCnt].Size);
									if (Desc.GetDataType() == 2 && ParamTok == -105)
										Desc.SetDataType(10);
								}
								// Each token other than ')' is wrapped in parentheses and added to
								// the type text, so a single token 10,2 turns DECIMAL into
								// "DECIMAL(10,2)".
								if (Elrevia.Delphi.Units.System.CompareStr(UpperData, "DECIMAL") == 0 || Elrevia.Delphi.Units.System.CompareStr(UpperData, "NUMERIC") == 0)
									if (Elrevia.Delphi.Units.System.CompareStr(Data, ")") != 0)
										ParamsInfo[ParamsInfoCnt].ParamType = ParamsInfo[ParamsInfoCnt].ParamType + "(" + Data + ")";
							}
							while(!((ParamTok == 0) || (Elrevia.Delphi.Units.System.CompareStr(Data, ")") == 0)));
						}
						if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.UpperCase(Data), "UNSIGNED") == 0)
							ParamsInfo[ParamsInfoCnt].Unsigned = true;
					}
					while(!((ParamTok == 0) || (Elrevia.Delphi.Units.System.CompareStr(Data, ",") == 0)));
					if (Desc != null)
					{
						// With Unicode on, string codes are swapped for their wide equivalents:
						// code 1 becomes 25 and code 14 becomes 30.
						if (FConnection.FUseUnicode)
						{
							switch (Desc.GetDataType())
							{
								case 1:
									Desc.SetDataType(25);
									break;
								case 14:
									Desc.SetDataType(30);
									break;
							}
						}
					}
				}
			}
			finally
			{
				// The parser is released even when an unknown type throws.
				ParamParser.Free();
			}
		}
		
		/// <summary>
		/// This property and the three after it only re-expose the matching base class members,
		/// with no extra logic.
		/// </summary>
		protected internal Devart.Dac.TParamDescs Params
		{
			get
			{
				Devart.Dac.TParamDescs Result = base.Params;
				return Result;
			}
			set { base.Params = value; }
		}
		
		protected internal bool Executing
		{
			get
			{
				bool Result = base.Executing;
				return Result;
			}
			set { base.Executing = value; }
		}
		
		protected internal bool EnableBCD
		{
			get
			{
				bool Result = base.EnableBCD;
				return Result;
			}
			set { base.EnableBCD = value; }
		}
		
		protected internal bool EnableFMTBCD
		{
			get
			{
				bool Result = base.EnableFMTBCD;
				return Result;
			}
			set { base.EnableFMTBCD = value; }
		}
		
		public TMySQLCommand()
		{
			FCommandTimeout = 0;
			FRequestResultset = false;
			// -1 marks "never executed"; GetProp reports it as 0.
			FRowsAffected = -1;
			FCursorState = Devart.Dac.TCursorState.csInactive;
			FCachedSQL = new Elrevia.Vcl.TStringList();
			FBreakExecCS = new Elrevia.Vcl.TCriticalSection();
		}

		/// <summary>
		/// Frees the fragment list and the critical section before the base disposal; Disposed_
		/// makes further calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FCachedSQL.Free();
				FBreakExecCS.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override Devart.Dac.TCursorState GetCursorState()
		{
			Devart.Dac.TCursorState Result = FCursorState;
			return Result;
		}

		public override void SetCursorState(Devart.Dac.TCursorState Value)
		{
			FCursorState = Value;
		}

		/// <summary>
		/// Creates and prepares a server-side statement for FSQL, the parsed text with '?'
		/// placeholders. It needs both a 4.1-capable client and a 4.1-capable server, and raises a
		/// database error otherwise. On any failure after mysql_stmt_init, the handle is closed and
		/// cleared before rethrowing, so FPrepared stays false and nothing leaks.
		/// </summary>
		public override void Prepare()
		{
			if (!GetPrepared())
			{
				if (!FConnection.IsClient41)
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), "Devart.MyDac.MyConstsUni:SPrepareNotSupportedC"), null);
				if (!FConnection.IsServer41)
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.MyDac.Units.MyConstsUni), "Devart.MyDac.MyConstsUni:SPrepareNotSupportedS"), null);
				Fstmt = FConnection.FMySQLAPI.mysql_stmt_init(FConnection.FMySQL);
				// mysql_stmt_init returns null on failure, which the object overload of Check
				// turns into an error.
				Check(Fstmt);
				try
				{
					// Timeouts are set through mysql_options only for these client structure
					// versions; Execute applies the timeout again on every run.
					if ((FConnection.FMySQLAPI.ClientStructVer == TClientStructVer.cv4) || (FConnection.IsClient41))
					{
						Check(FConnection.FMySQLAPI.mysql_options(FConnection.FMySQL, TMySqlOption.MYSQL_OPT_READ_TIMEOUT, ref FCommandTimeout));
						Check(FConnection.FMySQLAPI.mysql_options(FConnection.FMySQL, TMySqlOption.MYSQL_OPT_WRITE_TIMEOUT, ref FCommandTimeout));
					}
					AnsiString SQLBytes;
					// The statement text is sent as UTF-8 when the connection uses Unicode,
					// otherwise as single-byte text; its length is the byte count of that
					// encoding.
					if(FConnection.FUseUnicode)
						SQLBytes = Devart.Dac.Units.CRFunctions.Utf8Encode(FSQL);
					else
					{
						SQLBytes.Data = Elrevia.Delphi.Units.System.AnsiString(FSQL);
					}
					CheckStmt(FConnection.FMySQLAPI.mysql_stmt_prepare(Fstmt, Elrevia.Delphi.Units.System.PChar(SQLBytes.Data), ((SQLBytes.Data != null ? (uint)SQLBytes.Data.Length : 0U))));
				}
				catch (Exception E)
				{
					Elrevia.Delphi.Units.System.RaiseObject = (E is RuntimeWrappedException
						? ((RuntimeWrappedException)E).WrappedException
						: E);
					if (Fstmt != null)
					{
						FConnection.FMySQLAPI.mysql_stmt_close(Fstmt);
						Fstmt = null;
					}
					throw;
				}
				// Marked prepared only after the server accepted the text, so GetPrepared and
				// Execute never see a half-built statement.
				FPrepared = true;
				base.Prepare();
			}
		}

		/// <summary>
		/// Does nothing unless a statement handle exists; it closes the handle before the base
		/// state is reset and the flag cleared.
		/// </summary>
		public override void Unprepare()
		{
			if (GetPrepared() && Fstmt != null)
			{
				FConnection.FMySQLAPI.mysql_stmt_close(Fstmt);
				Fstmt = null;
				base.Unprepare();
				FPrepared = false;
			}
		}

		public override bool GetPrepared()
		{
			bool Result = FPrepared;
			return Result;
		}

		/// <summary>
		/// Text without any ':' cannot hold named parameters, so it is returned unchanged and
		/// Params is emptied. A single colon anywhere, even inside a string literal, sends the
		/// whole text through the base parser.
		/// </summary>
		public override string ParseSQL([System.Runtime.InteropServices.In] string SQL, Devart.Dac.TParamDescs Params, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool ReplaceAll, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue("")] string RenamePrefix)
		{
			string Result;
			if(Elrevia.Delphi.Units.System.Pos(":", SQL) == 0)
			{
				if(Params != null)
					Params.Clear();
				Result = SQL;
			}
			else
				Result = base.ParseSQL(SQL, Params, ReplaceAll, RenamePrefix);
			return Result;
		}

		public override string CreateProcCall([System.Runtime.InteropServices.In] string Name, bool NeedDescribe, bool IsQuery)
		{
			string ProcSrc = null;
			string ReturnParam = null;
			string CurrSQL;
			string UserSQL;
			string ExecArgs;
			string UserArgs;
			string CopyParamSQL;
			string AssignClause;
			string CallClause;
			string CopyParamList;
			string ParamName;
			string VarName;
			Devart.Dac.TParamDesc Param;
			int iPar;
			int StartPar;
			int iParCnt;
			bool IsFunc;
			// The routine is looked up only when parameters must be described or already exist;
			// otherwise it is treated as a procedure with no arguments, giving "CALL name()".
			if ((NeedDescribe) || (Params.Count > 0))
				GetSPParams(Name, out IsFunc, out ProcSrc, out ReturnParam);
			else
				IsFunc = false;
			TParamInfo[] ArgsInfo;
			Devart.Dac.TParamDescs ParamDescs;
			if(NeedDescribe)
			{
				// When describing, Params is rebuilt from the routine's signature, so existing
				// parameter objects are discarded.
				Params.Clear();
				ParamDescs = Params;
			}
			else
				ParamDescs = null;
			ArgsInfo = null;
			if ((NeedDescribe) || (Params.Count > 0))
			{
				// For functions, the return value is described first, so Params[0] and ArgsInfo[0]
				// are the result and the argument list starts at index 1.
				if (IsFunc)
					DescribeParams(ReturnParam, true, ref ArgsInfo, ParamDescs);
				DescribeParams(ProcSrc, false, ref ArgsInfo, ParamDescs);
				// Asserts when more parameters exist than the signature describes, because
				// ArgsInfo is indexed by the same position as Params below.
				if (Params.Count > ((ArgsInfo != null) ? (ArgsInfo.Length) : (0)))
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3079);
			}
			if (IsFunc)
			{
				CurrSQL = "SELECT " + SQLInfo.NormalizeName(Name, FQuoteNames, false) + "(";
				// StartPar 1 skips the function result, which is never passed as an argument.
				StartPar = 1;
			}
			else
			{
				StartPar = 0;
				CurrSQL = "CALL " + SQLInfo.NormalizeName(Name, FQuoteNames, false) + "(";
			}
			ExecArgs = "";
			UserArgs = "";
			AssignClause = "";
			CopyParamSQL = "";
			CallClause = "";
			CopyParamList = "";
			iParCnt = Params.Count - 1;
			iPar = StartPar;
			if (iParCnt >= iPar)
			{
				iParCnt++;
				do
				{
					Param = Params[iPar];
					if(iPar > StartPar)
					{
						ExecArgs = ExecArgs + ", ";
						UserArgs = UserArgs + ", ";
					}
					ParamName = Param.GetName();
					switch (Param.GetParamType())
					{
						case Devart.Dac.TParamDirection.pdInput:
						case Devart.Dac.TParamDirection.pdUnknown:
							// Input parameters are bound by position in the executable text and by
							// name in the user text.
							ExecArgs = ExecArgs + "?";
							UserArgs = UserArgs + ":" + ParamName;
							break;
						case Devart.Dac.TParamDirection.pdOutput:
						case Devart.Dac.TParamDirection.pdInputOutput:
							// VarName stays unquoted for use as the column label in the trailing
							// SELECT, while ParamName becomes the possibly quoted session
							// variable.
							VarName = "@" + ParamName;
							ParamName = "@" + SQLInfo.NormalizeName(ParamName, FQuoteNames, false);
							// Only INOUT values are sent in, through a SET before the call. The
							// '?' marks in that SET come before those in the argument list, which
							// is why GetExecParam binds INOUT parameters first.
							if(Param.GetParamType() == Devart.Dac.TParamDirection.pdInputOutput)
							{
								if(Elrevia.Delphi.Units.System.CompareStr(AssignClause, "") != 0)
								{
									AssignClause = AssignClause + ", ";
									CopyParamSQL = CopyParamSQL + ", ";
								}
								AssignClause = AssignClause + ParamName + " = ?";
								CopyParamSQL = CopyParamSQL + ParamName + " = :" + Param.GetName();
							}
							if(Elrevia.Delphi.Units.System.CompareStr(CallClause, "") == 0)
								CallClause = ParamName;
							else
								CallClause = CallClause + ", " + ParamName;
							if(Elrevia.Delphi.Units.System.CompareStr(CopyParamList, "") == 0)
								CopyParamList = BuildParamSelectExpr(VarName, ParamName, ArgsInfo[iPar]);
							else
								CopyParamList = CopyParamList + ", " + BuildParamSelectExpr(VarName, ParamName, ArgsInfo[iPar]);
							ExecArgs = ExecArgs + ParamName;
							UserArgs = UserArgs + ParamName;
							break;
					}
					++iPar;
				}
				while(!(iPar == iParCnt));
			}
			UserSQL = CurrSQL + UserArgs + ")";
			CurrSQL = CurrSQL + ExecArgs + ")";
			// The SET prefix and the SELECT suffix are added only when there are INOUT or OUT
			// arguments, so a call with inputs only stays a single statement.
			if(Elrevia.Delphi.Units.System.CompareStr(AssignClause, "") != 0)
			{
				CurrSQL = "SET " + AssignClause + "; " + CurrSQL;
				UserSQL = "SET " + CopyParamSQL + "; " + UserSQL;
			}
			if(Elrevia.Delphi.Units.System.CompareStr(CallClause, "") != 0)
			{
				CurrSQL = CurrSQL + "; SELECT " + CopyParamList;
				UserSQL = UserSQL + "; SELECT " + CopyParamList;
			}
			FSQL = CurrSQL;
			FUserSQL = UserSQL;
			return UserSQL;
		}

		/// <summary>
		/// Runs only when the cursor is inactive or prepared; in any other state the call does
		/// nothing. Execution goes to ExecuteDirect unless the command is prepared. Whatever the
		/// outcome, FExecuting is cleared under FBreakExecCS. On failure the earlier cursor state
		/// is restored and FAfterExecute gets false; a failure caused by BreakExec ends in a silent
		/// Abort.
		/// </summary>
		public override void Execute([System.Runtime.InteropServices.DefaultParameterValue(1)] int Iters)
		{
			Devart.Dac.TCursorState CurCursorState;
		
			if ((FCursorState == Devart.Dac.TCursorState.csInactive) || (FCursorState == Devart.Dac.TCursorState.csPrepared))
			{
				if (FConnection == null)
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3457);
				FCanReadParams = false;
				FIsSelectParams = false;
				CurCursorState = GetCursorState();
				try
				{
					// The timeout is reapplied on every run, so a changed FCommandTimeout takes
					// effect without preparing again.
					FConnection.FMySQLAPI.SetTimeout(FConnection.FMySQL, FCommandTimeout);
					// SkipPacket is only available on the direct session type; it follows
					// FStoredProc, and ExecuteDirect resets it after draining results.
					if(FConnection.FMySQLAPI is TMySQLAPIDirect)
						((TMySqlSession)(FConnection.FMySQL)).SkipPacket = FStoredProc;
					FExecuting = true;
					FWaitForBreak = false;
					SetCursorState(Devart.Dac.TCursorState.csExecuting);
					try
					{
						if (!GetPrepared())
						{
							ExecuteDirect(this);
						}
						else
						{
							ExecutePrepared(this);
						}
					}
					finally
					{
						// With no result handle kept, nothing can be fetched, so the cursor goes
						// back to inactive even after a successful run.
						if(FSQLResult == null)
							SetCursorState(Devart.Dac.TCursorState.csInactive);
						FBreakExecCS.Acquire();
						FExecuting = false;
						FBreakExecCS.Release();
					}
				}
				catch (Exception E)
				{
					Elrevia.Delphi.Units.System.RaiseObject = (E is RuntimeWrappedException
						? ((RuntimeWrappedException)E).WrappedException
						: E);
					// An inactive state set by the finally block above is kept; any other state is
					// rolled back to the state from before the call.
					if (GetCursorState() != Devart.Dac.TCursorState.csInactive)
						SetCursorState(CurCursorState);
					if(FAfterExecute != null)
						FAfterExecute(false);
					if (FWaitForBreak)
						Elrevia.Vcl.Units.SysUtils.Abort();
					else
						throw;
					Elrevia.Delphi.Units.System.RaiseObject = null;
				}
				if(FAfterExecute != null)
					FAfterExecute(true);
			}
		}
		
		/// <summary>
		/// Reassigning the same connection does nothing. Any connection that is not a MySQL
		/// connection leaves FConnection null, which later methods assert against.
		/// </summary>
		public override void SetConnection(Devart.Dac.TCRConnection Value)
		{
			if(!object.Equals(Value, FConnection))
			{
				base.SetConnection(Value);
				if(Value is TMySQLConnection)
					FConnection = (TMySQLConnection)(Value);
				else
					FConnection = null;
			}
		}

		/// <summary>
		/// New text makes the cached '?' fragments stale, so they are cleared and rebuilt on the
		/// next inline run. Placeholder positions are discarded too, unless position filling is on
		/// and they belong to this text.
		/// </summary>
		public override void SetSQL([System.Runtime.InteropServices.In] string Value)
		{
			base.SetSQL(Value);
			if(!FFillParamPosition)
				FParamPositions = new int[0];
			FCachedSQL.Clear();
		}

		/// <summary>
		/// Serves the command's own property numbers and passes every other number to the base
		/// class.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant] ref object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				// Returns FRowsAffectedPrev while FIsSelectParams is set (asserted to occur only
				// for stored procedures), otherwise FRowsAffected; the "never ran" value -1 is
				// reported as 0.
				case 13:
					int RowsAffected;
					if(FIsSelectParams)
					{
						if(!FStoredProc)
							Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3542);
						RowsAffected = FRowsAffectedPrev;
					}
					else
						RowsAffected = FRowsAffected;
					if (RowsAffected == -1)
						Value = (sbyte)0;
					else
						Value = RowsAffected;
					break;
				case 43:
					Value = FCanReadParams;
					break;
				case 46:
					Value = FIsSelectParams;
					break;
				default:
					Result = base.GetProp(Prop, ref Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Handles the command's own property numbers and passes every other number to the base
		/// class.
		/// </summary>
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.In, Elrevia.Vcl.Variant] object Value)
		{
			bool Result = true;
			switch (Prop)
			{
				case 43:
					FCanReadParams = Convert.ToBoolean(Value);
					break;
				case 45:
					FStoredProc = Convert.ToBoolean(Value);
					break;
				case 1016:
					FCommandTimeout = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
					break;
				case 1027:
					// Each call appends one placeholder position, growing the array from null or
					// empty as needed.
					int Index = (FParamPositions == null ? 0 : FParamPositions.Length);
					Array.Resize(ref FParamPositions, Index + 1);
					FParamPositions[Index] = Convert.ToInt32(Value, CultureInfo.InvariantCulture);
					break;
				case 1028:
					FFillParamPosition = Convert.ToBoolean(Value);
					// Turning position filling on starts a fresh list; turning it off keeps the
					// current list until the next SetSQL.
					if(FFillParamPosition)
						FParamPositions = new int[0];
					break;
				default:
					Result = base.SetProp(Prop, Value);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Cancels a running command by opening a second connection with the same settings and
		/// sending "KILL &lt;thread id&gt;" for the busy connection's thread; for thread 42 the
		/// text is "KILL 42". The lock is held the whole time, so Execute cannot clear FExecuting
		/// and start another command in between. Errors from the KILL query are swallowed; a
		/// failure to connect propagates after the temporary connection is freed.
		/// </summary>
		public override void BreakExec()
		{
			TMySQLConnection C;
		
			C = null;
			FBreakExecCS.Acquire();
			try
			{
				if(!FExecuting)
				{
					Elrevia.Delphi.Units.System.RaiseObject = null;
					return;
				}
				// Set before the KILL so that the resulting server error in Execute becomes an
				// Abort instead of an exception for the caller.
				FWaitForBreak = true;
				C = new TMySQLConnection();
				C.Assign(FConnection);
				C.Connect("");
				try
				{
					AnsiString KillSQL;
					KillSQL.Data = Elrevia.Delphi.Units.System.AnsiString("KILL " + Elrevia.Vcl.Units.SysUtils.IntToStr(FConnection.FMySQLAPI.mysql_thread_id(FConnection.MySQL)));
					C.FMySQLAPI.mysql_real_query(C.FMySQL, KillSQL, ((KillSQL.Data != null ? (uint)KillSQL.Data.Length : 0U)));
				}
				catch (Exception E)
				{
					Elrevia.Delphi.Units.System.RaiseObject = (E is RuntimeWrappedException
						? ((RuntimeWrappedException)E).WrappedException
						: E);
					Elrevia.Delphi.Units.System.RaiseObject = null;
				}
			}
			finally
			{
				C.Free();
				FBreakExecCS.Release();
			}
		}

		/// <summary>
		/// The accessors and the event below are synchronized on the instance, so handler changes
		/// do not race with each other.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TExecuteProc get_OnExecute()
		{
			TExecuteProc Result = FOnExecute;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExecute(TExecuteProc Value)
		{
			FOnExecute = Value;
		}
		
		/// <summary>
		/// Holds a single handler: add replaces any earlier handler, and remove clears it only when
		/// the same handler is given.
		/// </summary>
		[Browsable(false)]
		public event TExecuteProc OnExecute
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnExecute(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnExecute() == value)
					set_OnExecute(null);
			}
		}

		/// <summary>
		/// Forces the unit's static initialization to run before this class is used.
		/// </summary>
		static TMySQLCommand()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyClassesUni).TypeHandle);
		}

		/// <summary>
		/// Makes a value fit inside a single-quoted SQL literal by doubling quotes, and also
		/// doubling backslashes when the connection treats them as escapes. For example O'Br\
		/// becomes O''Br\\. A null value becomes an empty string.
		/// </summary>
		private static string EscapeLiteral(TMySQLCommand Self, string Value)
		{
			if (Value == null)
				return "";
			if (Self.FConnection.FNeedBackslashes)
				Value = Value.Replace("\\", "\\\\");
			return Value.Replace("'", "''");
		}

		/// <summary>
		/// Reads a routine's kind, return type and raw parameter list from mysql.proc; servers
		/// older than 5 return the defaults (false, "", ""). The name is split into database and
		/// routine, with the connection's current database as the default. If no exact match is
		/// found, the query is retried with a lower-cased database name, and when there is still no
		/// row the defaults stand.
		/// </summary>
		private static void ReadRoutineFromMysqlProc([System.Runtime.InteropServices.In] ref NameHolder Routine, [System.Runtime.InteropServices.In] TMySQLCommand Self, out bool IsFunc, out string ParamList, out string ReturnParam)
		{
			object Value = null;
			IsFunc = false;
			ParamList = "";
			ReturnParam = "";
			if (Self.FConnection.FServerPrimaryVer >= 5)
			{
				TMySQLRecordset rs;
				rs = new TMySQLRecordset();
				try
				{
					rs.FCommand.FConnection = Self.FConnection;
					System.IntPtr RecBuf;
					string DB;
					string Name1;
					TBlob b;
					Devart.MyDac.Units.MyClassesUni.MySQLInfo.SplitObjectName(Routine.Name, out DB, out Name1);
					if(Elrevia.Delphi.Units.System.CompareStr(DB, "") != 0)
						DB = Self.SQLInfo.NormalizeName(DB, false, true);
					else
						DB = Self.FConnection.FDatabase;
					Name1 = Self.SQLInfo.NormalizeName(Name1, false, true);
					rs.FCommand.SQL = "SELECT type, returns, param_list FROM mysql.proc WHERE (name = '" + EscapeLiteral(Self, Name1) + "') AND (db = '" + EscapeLiteral(Self, DB) + "')";
					// The recordset is configured through SetProp before Open; the same three
					// settings are used for every lookup in this file.
					rs.SetProp(27, false);
					rs.SetProp(25, true);
					rs.SetProp(22, true);
					rs.Open();
					if(rs.RecordCount == 0)
					{
						rs.Close();
						rs.FCommand.SQL = "SELECT type, returns, param_list FROM mysql.proc WHERE (name = '" + EscapeLiteral(Self, Name1) + "') AND (LOWER(db) = '" + EscapeLiteral(Self, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(DB)) + "')";
						rs.Open();
					}
					if(rs.RecordCount == 0)
					{
						Elrevia.Delphi.Units.System.RaiseObject = null;
						return;
					}
					RecBuf = System.IntPtr.Zero;
					rs.AllocRecBuf(ref RecBuf);
					try
					{
						rs.GetNextRecord(RecBuf);
						if(!rs.Eof)
						{
							// Field indices are 1-based and follow the SELECT column order: 1 is
							// type, 2 is returns, 3 is param_list.
							rs.GetFieldAsVariant(1, RecBuf, ref Value);
							IsFunc = Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.UpperCase(Convert.ToString(Value)), "FUNCTION") == 0;
							rs.GetFieldAsVariant(2, RecBuf, ref Value);
							ReturnParam = Convert.ToString(Value);
							// param_list is read as a blob; a null or zero-length list leaves
							// ParamList empty, meaning no parameters.
							if(!rs.GetNull(3, RecBuf))
							{
								b = (TBlob)rs.GetObject(3, RecBuf);
								if(b.Size > 0)
									ParamList = b.AsWideString;
							}
						}
					}
					finally
					{
						// The record buffer is freed whether or not reading succeeded.
						if(RecBuf != System.IntPtr.Zero)
							rs.FreeRecBuf(RecBuf);
					}
				}
				finally
				{
					rs.Free();
				}
			}
		}

		/// <summary>
		/// Returns the CREATE text of a routine and sets IsFunc. INFORMATION_SCHEMA.ROUTINES
		/// decides FUNCTION versus PROCEDURE, with the same lower-cased schema retry as the
		/// mysql.proc lookup. The matching SHOW CREATE statement then fetches the source. When no
		/// routine matches, it returns null and leaves IsFunc as the caller set it.
		/// </summary>
		private static string ReadRoutineSource([System.Runtime.InteropServices.In] ref bool IsFunc, [System.Runtime.InteropServices.In] ref NameHolder Routine, [System.Runtime.InteropServices.In] TMySQLCommand Self)
		{
			string Result = null;
			string DB;
			string Name1;
			TMySQLRecordset rs;
			System.IntPtr RecBuf;
			object Value = null;
			rs = new TMySQLRecordset();
			try
			{
				rs.FCommand.FConnection = Self.FConnection;
				Devart.MyDac.Units.MyClassesUni.MySQLInfo.SplitObjectName(Routine.Name, out DB, out Name1);
				if(Elrevia.Delphi.Units.System.CompareStr(DB, "") != 0)
					DB = Self.SQLInfo.NormalizeName(DB, false, true);
				else
					DB = Self.FConnection.FDatabase;
				Name1 = Self.SQLInfo.NormalizeName(Name1, false, true);
				rs.FCommand.SQL = "SELECT ROUTINE_TYPE FROM INFORMATION_SCHEMA.ROUTINES WHERE (ROUTINE_NAME = '" + EscapeLiteral(Self, Name1) + "') AND (ROUTINE_SCHEMA = '" + EscapeLiteral(Self, DB) + "')";
				rs.SetProp(27, false);
				rs.SetProp(25, true);
				rs.SetProp(22, true);
				rs.Open();
				if(rs.RecordCount == 0)
				{
					rs.Close();
					rs.FCommand.SQL = "SELECT ROUTINE_TYPE FROM INFORMATION_SCHEMA.ROUTINES WHERE (ROUTINE_NAME = '" + EscapeLiteral(Self, Name1) + "') AND (LOWER(ROUTINE_SCHEMA) = '" + EscapeLiteral(Self, Devart.Dac.Units.CRFunctions._LowerCase(DB)) + "')";
					rs.Open();
				}
				if(rs.RecordCount == 0)
				{
					Elrevia.Delphi.Units.System.RaiseObject = null;
					return Result;
				}
				RecBuf = System.IntPtr.Zero;
				rs.AllocRecBuf(ref RecBuf);
				try
				{
					rs.GetNextRecord(RecBuf);
					if(!rs.Eof)
					{
						rs.GetFieldAsVariant(1, RecBuf, ref Value);
						IsFunc = Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.UpperCase(Convert.ToString(Value)), "FUNCTION") == 0;
					}
				}
				finally
				{
					if(RecBuf != System.IntPtr.Zero)
						rs.FreeRecBuf(RecBuf);
				}
			}
			finally
			{
				rs.Free();
			}
			// The database and routine names are quoted only where needed, because the text is
			// executed directly rather than compared as a literal.
			if (IsFunc)
				Result = "SHOW CREATE FUNCTION " + Self.SQLInfo.QuoteIfNeed(DB) + "." + Self.SQLInfo.QuoteIfNeed(Name1);
			else
				Result = "SHOW CREATE PROCEDURE " + Self.SQLInfo.QuoteIfNeed(DB) + "." + Self.SQLInfo.QuoteIfNeed(Name1);
			rs = new TMySQLRecordset();
			try
			{
				rs.FCommand.FConnection = Self.FConnection;
				rs.FCommand.SQL = Result;
				rs.SetProp(27, false);
				rs.SetProp(25, true);
				rs.SetProp(22, true);
				rs.Open();
				rs.AllocRecBuf(ref RecBuf);
				try
				{
					rs.GetNextRecord(RecBuf);
					if(!rs.Eof)
					{
						// Column 3 of SHOW CREATE FUNCTION/PROCEDURE holds the CREATE statement;
						// when it is null, Result keeps the SHOW CREATE text.
						if(!rs.GetNull(3, RecBuf))
						{
							rs.GetFieldAsVariant(3, RecBuf, ref Value);
							Result = Convert.ToString(Value);
						}
					}
				}
				finally
				{
					if(RecBuf != System.IntPtr.Zero)
						rs.FreeRecBuf(RecBuf);
				}
			}
			finally
			{
				rs.Free();
			}
			return Result;
		}

		/// <summary>
		/// Splits routine source into its return type and argument text. ExtractReturnsClause must
		/// run first: it records where RETURNS begins, and ExtractParamList uses that to ignore any
		/// '(' found after it. Without a RETURNS clause, the position stays at int.MaxValue, so any
		/// '(' is accepted.
		/// </summary>
		private static RoutineSignature ParseProcSource([System.Runtime.InteropServices.In] string aProcSrc)
		{
			ProcedureSourceInfo Context;
			Context.aProcSrc = aProcSrc;
			Context.aReturnsBeginPos = int.MaxValue;
			RoutineSignature Result;
			Result.Returns = ExtractReturnsClause(ref Context);
			Result.Params = ExtractParamList(ref Context);
			return Result;
		}

		/// <summary>
		/// Returns the text between the first '(' and its matching ')', counting nesting depth. For
		/// "CREATE PROCEDURE p(a INT, b DECIMAL(5,2)) BEGIN ..." the depth goes 1, 2, 1, 0, and the
		/// result is "a INT, b DECIMAL(5,2)". It returns "" when there is no '(', when the first
		/// '(' comes after RETURNS, or when the parentheses never balance within the scanned range.
		/// </summary>
		private static string ExtractParamList([System.Runtime.InteropServices.In] ref ProcedureSourceInfo Source)
		{
			string Result;
			int bracePos, brace1Pos, i, j, n;
			Result = "";
			bracePos = Elrevia.Delphi.Units.System.Pos("(", Source.aProcSrc);
			if (bracePos <= Source.aReturnsBeginPos && bracePos != 0)
			{
				n = 1;
				brace1Pos = 0;
				string Src = Source.aProcSrc;
				// Positions are 1-based in the Delphi style, hence the i - 1 when indexing the
				// string; brace1Pos ends on the matching ')'.
				for (i = bracePos + 1, j = ((Src != null ? Src.Length : 0)) - 1; i <= j; i++)
				{
					if (Source.aProcSrc[i - 1] == '(')
						n++;
					else
					{
						if (Source.aProcSrc[i - 1] == ')')
							n--;
					}
					if (n == 0)
					{
						brace1Pos = i;
						break;
					}
				}
				if (n == 0)
					Result = Elrevia.Delphi.Units.System.Copy(Source.aProcSrc, bracePos + 1, brace1Pos - bracePos - 1);
			}
			return Result;
		}

		/// <summary>
		/// Finds the RETURNS clause and rebuilds its type, such as "INT" or "VARCHAR(20)". It
		/// records where RETURNS starts, for ExtractParamList. The type must be a single token of
		/// kind -103, otherwise "" is returned. Without a following '(' only the type name is
		/// returned. Otherwise the tokens up to ')' are joined with blanks kept, so text after the
		/// closing parenthesis, such as a CHARSET, is left out.
		/// </summary>
		private static string ExtractReturnsClause([System.Runtime.InteropServices.In] ref ProcedureSourceInfo Source)
		{
			string Result;
			TokenParseState Context = new TokenParseState();
			string Data;
			Result = "";
			Context.Parser = new TMyParser(Source.aProcSrc);
			try
			{
				Context.Parser.OmitBlank = true;
				Context.Parser.OmitComment = true;
				Context.Parser.Uppered = true;
				if (!Context.Parser.ToLexem("RETURNS"))
				{
					Elrevia.Delphi.Units.System.RaiseObject = null;
					return Result;
				}
				Source.aReturnsBeginPos = (int)Context.Parser.CurrPos();
				if (Context.Parser.GetNext(out Data) != -103)
				{
					Elrevia.Delphi.Units.System.RaiseObject = null;
					return Result;
				}
				Result = Data;
				if (Context.Parser.GetNext(out Data) == 0 || Elrevia.Delphi.Units.System.CompareStr(Data, "(") != 0)
				{
					Elrevia.Delphi.Units.System.RaiseObject = null;
					return Result;
				}
				Result = Result + Data;
				// Blanks are kept from here on, so the size text inside the parentheses is copied
				// as written.
				Context.Parser.OmitBlank = false;
				{
					string charset = "";
					while (GetNextLexem(ref Context, out Data) != 0 && Elrevia.Delphi.Units.System.CompareStr(Data, ")") != 0)
					{
						// A nested '(' stops the scan and returns the partial text, for example
						// "DECIMAL(", without the size.
						if(Elrevia.Delphi.Units.System.CompareStr(Data, "(") == 0)
						{
							Elrevia.Delphi.Units.System.RaiseObject = null;
							return Result;
						}
						charset = charset + Data;
					}
					// The closing ')' is added only when the loop stopped on it rather than on the
					// end of input, so an unterminated clause yields just the type name and '('.
					if (Context.aCurrToken != 0 && Elrevia.Delphi.Units.System.CompareStr(Data, ")") == 0)
						Result = Result + charset + ")";
				}
			}
			finally
			{
				Context.Parser.Free();
			}
			return Result;
		}

		/// <summary>
		/// Saves the kind of the last token in the state, so ExtractReturnsClause can tell whether
		/// its loop ended on ')' or on end of input (kind 0).
		/// </summary>
		private static int GetNextLexem([System.Runtime.InteropServices.In] ref TokenParseState State, out string Lexem)
		{
			int Result;
			Result = State.Parser.GetNext(out Lexem);
			State.aCurrToken = Result;
			return Result;
		}

		private static string BuildParamSelectExpr([System.Runtime.InteropServices.In] string ParamName, [System.Runtime.InteropServices.In] string QuotedParamName, TParamInfo ParamInfo)
		{
			string Result;
			if(Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "TINYINT") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "SMALLINT") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "MEDIUMINT") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "INT") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "INTEGER") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "BIGINT") == 0)
			{
				Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS", new object[]{QuotedParamName});
				if(ParamInfo.Unsigned)
					Result = Result + " UNSIGNED)";
				else
					Result = Result + " SIGNED)";
				Result = Result + " AS " + Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'');
			}
			else
			{
				if (Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "YEAR") == 0)
					Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS UNSIGNED) AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
				else
				{
					if (Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "DATE") == 0)
						Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS DATE) AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
					else
					{
						if (Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "TIME") == 0)
							Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS TIME) AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
						else
						{
							if (Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "DATETIME") == 0)
								Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS DATETIME) AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
							else
							{
								if (Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "TINYBLOB") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "BLOB") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "MEDIUMBLOB") == 0 || Elrevia.Delphi.Units.System.CompareStr(ParamInfo.ParamType, "LONGBLOB") == 0)
									Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS BINARY) AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
								else
								{
									// Only the first seven characters are compared, because
									// ParamType may carry a precision suffix such as "(10,2)".
									if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(ParamInfo.ParamType, 1, 7), "DECIMAL") == 0 || Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(ParamInfo.ParamType, 1, 7), "NUMERIC") == 0)
										Result = Devart.Dac.Units.CRFunctions._Format("CAST(%s AS " + ParamInfo.ParamType + ") AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
									else
										Result = Devart.Dac.Units.CRFunctions._Format("%s AS %s", new object[]{QuotedParamName, Devart.Dac.Units.CRFunctions._QuotedStr(ParamName, '\'')});
								}
							}
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Sends the command as plain text. With no parameters or no '?', FSQL goes out as is;
		/// otherwise the values are inlined by BuildInlineSQL. Then the row counts are updated, and
		/// the first result set is either kept open or every pending result is drained so the
		/// connection is ready for its next command. With FOpenNext set, the sending step is
		/// skipped and only the result handling runs.
		/// </summary>
		private static void ExecuteDirect([System.Runtime.InteropServices.In] TMySQLCommand Self)
		{
			SqlBuilderHolder ql;
			int vPos;
			int vCnt;
			int i;
			AnsiString SQLBytes;
			if(Self.FConnection == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3339);
			if(Self.FConnection.FMySQL == null)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3340);
			object PSQLDA;
			sbyte NextRes;
			int Res;
			int RowsAffected;
			if (!Self.FOpenNext)
			{
				// No parameters or no placeholder means nothing to inline, so FSQL is encoded and
				// sent unchanged.
				if ((Self.FParams.Count == 0) || (Elrevia.Delphi.Units.System.Pos("?", Self.FSQL) == 0))
				{
					if(Self.FOnExecute != null)
						Self.FOnExecute(Self.FSQL);
					if(Self.FConnection.FUseUnicode)
						SQLBytes = Devart.Dac.Units.CRFunctions.Utf8Encode(Self.FSQL);
					else
					{
						SQLBytes.Data = Elrevia.Delphi.Units.System.AnsiString(Self.FSQL);
					}
					Self.Check(Self.FConnection.FMySQLAPI.mysql_real_query(Self.FConnection.FMySQL, SQLBytes, ((SQLBytes.Data != null ? (uint)SQLBytes.Data.Length : 0U))));
				}
				else
				{
					vPos = 0;
					i = 0;
					vCnt = Self.FParams.Count - 1;
					if (vCnt >= i)
					{
						++vCnt;
						do
						{
							vPos = vPos + Self.FParams[i].GetSize();
							++i;
						}
						while(!(i == vCnt));
					}
					// Capacity estimate: twice the total declared parameter size plus the SQL
					// length, so parameters of sizes 10 and 20 with a 50-character text reserve
					// 110 characters.
					ql.SQL = new StringBuilder(vPos * 2 + (Self.FSQL != null ? Self.FSQL.Length : 0));
					try
					{
						BuildInlineSQL(ref ql, Self);
						if(Self.FOnExecute != null)
						{
							// With Unicode, the built text already holds UTF-8 bytes stored one
							// per char, so it is turned back into bytes and UTF-8 decoded before
							// the handler sees it.
							if (Self.FConnection.FUseUnicode)
							{
								AnsiString ExecText;
								ExecText.Data = Elrevia.Delphi.Units.System.AnsiString(ql.SQL.ToString());
								Self.FOnExecute(Devart.Dac.Units.CRFunctions.Utf8Decode(ExecText));
							}
							else
								Self.FOnExecute(ql.SQL.ToString());
						}
						AnsiString QueryBytes;
						// The built text is converted byte for byte without another UTF-8 pass,
						// because its fragments were already encoded while being built.
						QueryBytes.Data = Elrevia.Delphi.Units.System.AnsiString(ql.SQL.ToString());
						Self.Check(Self.FConnection.FMySQLAPI.mysql_real_query(Self.FConnection.FMySQL, QueryBytes, ((QueryBytes.Data != null ? (uint)QueryBytes.Data.Length : 0U))));
					}
					finally
					{
						Elrevia.Delphi.TObjectHelper.Free(ql.SQL);
					}
				}
			}
			// The previous count is kept before recalculating, for GetProp to report while
			// FIsSelectParams is set.
			Self.FRowsAffectedPrev = Self.FRowsAffected;
			Self.FRowsAffected = Self.CalcRowsAffected();
			if (Self.FRequestResultset)
			{
				if (!Self.FOpenNext)
				{
					// Asserts that any earlier result handle has already been released before a
					// new one is taken.
					if (Self.FSQLResult != null)
						Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3384);
					Self.FSQLResult = Self.FConnection.FMySQLAPI.mysql_use_result(Self.FConnection.FMySQL);
					Self.Check();
					// Multi-statement text such as "SET ...; CALL ...; SELECT ..." can have
					// statements that return no rows before the one that does. Results are stepped
					// through until one has a result set or mysql_next_result stops returning 0; a
					// positive value is an error.
					if ((Self.FConnection.IsClient41) && Self.FConnection.FMySQLAPI.mysql_more_results(Self.FConnection.FMySQL) != 0)
					{
						Res = 0;
						RowsAffected = Self.FRowsAffected;
						while (Self.FSQLResult == null && Res == 0)
						{
							Res = (sbyte)Self.FConnection.FMySQLAPI.mysql_next_result(Self.FConnection.FMySQL);
							if (Res > 0)
							{
								Self.FCursorState = Devart.Dac.TCursorState.csInactive;
								Self.Check(Res);
							}
							// After the loop, FRowsAffectedPrev holds the count of the statement
							// just before the one that produced rows; FRowsAffected keeps the
							// count from the first statement.
							Self.FRowsAffectedPrev = RowsAffected;
							RowsAffected = Self.CalcRowsAffected();
							Self.FSQLResult = Self.FConnection.FMySQLAPI.mysql_use_result(Self.FConnection.FMySQL);
							Self.Check();
						}
					}
				}
			}
			else
			{
				// With no result wanted, every pending result must still be read and freed;
				// otherwise the next command on this connection would fail as out of sync.
				PSQLDA = Self.FConnection.FMySQLAPI.mysql_use_result(Self.FConnection.FMySQL);
				if(Self.FConnection.FMySQLAPI is TMySQLAPIDirect)
					((TMySqlSession)(Self.FConnection.FMySQL)).SkipPacket = false;
				if(PSQLDA != null)
					Self.FConnection.FMySQLAPI.mysql_free_result(PSQLDA);
				if (Self.FConnection.IsClient41)
				{
					// mysql_next_result returns 0 while more results follow, -1 when none remain
					// and a positive value on error, which Check then reports.
					NextRes = (sbyte)Self.FConnection.FMySQLAPI.mysql_next_result(Self.FConnection.FMySQL);
					if (NextRes == 0)
						do
						{
							PSQLDA = Self.FConnection.FMySQLAPI.mysql_use_result(Self.FConnection.FMySQL);
							if(PSQLDA != null)
								Self.FConnection.FMySQLAPI.mysql_free_result(PSQLDA);
							NextRes = (sbyte)Self.FConnection.FMySQLAPI.mysql_next_result(Self.FConnection.FMySQL);
						}
						while(NextRes == 0);
					if (NextRes > 0)
						Self.Check();
				}
			}
		}

		/// <summary>
		/// Rebuilds the text to send, with each parameter value written in place of its
		/// placeholder. Without recorded positions, it appends the FCachedSQL fragments in turn,
		/// each followed (except the last) by the next parameter's value. With positions, it copies
		/// FSQL between successive positions, leaving out the placeholder character itself, and
		/// then the tail. A parameter that GetExecParam cannot find leaves its placeholder empty.
		/// </summary>
		private static void BuildInlineSQL([System.Runtime.InteropServices.In] ref SqlBuilderHolder Builder, [System.Runtime.InteropServices.In] TMySQLCommand Self)
		{
			Builder.SQL.Length = 0;
			IoParamCounter Counter;
			// -1 means the INOUT parameters have not been counted yet; GetExecParam counts them
			// once per build.
			Counter.IOParamCnt = -1;
			int i;
			int iCnt;
			int ParamIndex;
			int vPos;
			int PosCnt;
			Devart.Dac.TParamDesc Param;
			AnsiString Chunk;
			PosCnt = (Self.FParamPositions != null ? Self.FParamPositions.Length : 0);
			if (PosCnt == 0)
			{
				if (Self.FCachedSQL.Count == 0)
					SplitSQLStatements(Self);
				ParamIndex = 0;
				i = 0;
				iCnt = Self.FCachedSQL.Count - 1;
				if (iCnt >= i)
				{
					++iCnt;
					do
					{
						if(Self.FConnection.FUseUnicode)
							Chunk = Devart.Dac.Units.CRFunctions.Utf8Encode(Self.FCachedSQL.get_Strings(i));
						else
						{
							Chunk.Data = Elrevia.Delphi.Units.System.AnsiString(Self.FCachedSQL.get_Strings(i));
						}
						Builder.SQL.Append(Elrevia.Delphi.Units.System.PChar(Chunk.Data));
						if(i != Self.FCachedSQL.Count - 1)
						{
							Param = GetExecParam(ref Counter, Self, ParamIndex);
							if (Param != null)
							{
								// A function result is never bound, so it is skipped and the index
								// moves on for good. With fragments "SELECT f(" and ")" and
								// parameters [Result, a], the value of a goes after the first
								// fragment.
								if (Param.GetParamType() == Devart.Dac.TParamDirection.pdResult)
								{
									ParamIndex++;
									Param = GetExecParam(ref Counter, Self, ParamIndex);
								}
								if(Param != null)
									Devart.MyDac.Units.MyClassesUni.AppendValueToSQL(Builder.SQL, Param.GetDataType(), Param.Value, Param.GetNull(), Self.FConnection.FUseUnicode, Self.FConnection.FNeedBackslashes, Self.FConnection.ServerPrimaryVer, Self.FConnection.FCharset);
							}
						}
						ParamIndex++;
						++i;
					}
					while(!(i == iCnt));
				}
			}
			else
			{
				// Outside stored procedures, there must be exactly one recorded position per
				// parameter.
				if ((Self.FStoredProc == false) && (PosCnt != Self.Params.Count))
					Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 3304);
				vPos = 0;
				i = 0;
				iCnt = PosCnt - 1;
				if (iCnt >= i)
				{
					++iCnt;
					do
					{
						if(Self.FConnection.FUseUnicode)
						{
							// Copies the text between the previous placeholder and this one. For
							// "a=? AND b=?" with positions 3 and 11, it takes "a=" (start 1,
							// length 2), then " AND b=" (start 4, length 11-3-1 = 7); the tail
							// copy after position 11 is empty.
							Chunk = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Delphi.Units.System.Copy(Self.FSQL, vPos + 1, Self.FParamPositions[i] - vPos - 1));
							Builder.SQL.Append(Elrevia.Delphi.Units.System.PChar(Chunk.Data));
						}
						else
							Builder.SQL.Append(Elrevia.Delphi.Units.System.PChar(Elrevia.Delphi.Units.System.AnsiString(Self.FSQL)), vPos, Self.FParamPositions[i] - vPos - 1);
						vPos = Self.FParamPositions[i];
						Param = GetExecParam(ref Counter, Self, i);
						if (Param != null)
							Devart.MyDac.Units.MyClassesUni.AppendValueToSQL(Builder.SQL, Param.GetDataType(), Param.Value, Param.GetNull(), Self.FConnection.FUseUnicode, Self.FConnection.FNeedBackslashes, Self.FConnection.ServerPrimaryVer, Self.FConnection.FCharset);
						++i;
					}
					while(!(i == iCnt));
				}
				// Appends whatever follows the last placeholder, with the same encoding choice as
				// the fragments.
				string SQLText = Self.FSQL;
				if(Self.FConnection.FUseUnicode)
				{
					Chunk = Devart.Dac.Units.CRFunctions.Utf8Encode(Elrevia.Delphi.Units.System.Copy(Self.FSQL, vPos + 1, ((SQLText != null ? SQLText.Length : 0)) - vPos));
					Builder.SQL.Append(Elrevia.Delphi.Units.System.PChar(Chunk.Data));
				}
				else
					Builder.SQL.Append(Elrevia.Delphi.Units.System.PChar(Elrevia.Delphi.Units.System.AnsiString(Self.FSQL)), vPos, ((SQLText != null ? SQLText.Length : 0)) - vPos);
			}
		}

		/// <summary>
		/// Splits FSQL into FCachedSQL at each '?' placeholder. Quoted strings are read as whole
		/// lexemes, so a '?' inside a string literal does not split the text. For "SELECT ? , ?"
		/// the fragments are "SELECT ", " , " and "", one more than the number of placeholders.
		/// </summary>
		private static void SplitSQLStatements([System.Runtime.InteropServices.In] TMySQLCommand Self)
		{
			TMyParser Parser;
			int BeginPos;
			bool IsPlaceHolder;
			int EndPos;
			string Lexem;
			Parser = new TMyParser(Self.FSQL);
			try
			{
				Parser.OmitBlank = false;
				Parser.OmitComment = true;
				Parser.QuotedString = true;
				BeginPos = (int)Parser.CurrPos();
				while (true)
				{
					IsPlaceHolder = Parser.ToLexem("?");
					// After ToLexem the position is just past the '?', so one is subtracted to
					// leave the placeholder out of the fragment.
					if (IsPlaceHolder)
						EndPos = (int)(Parser.CurrPos() - BeginPos - 1);
					else
						EndPos = (int)(Parser.CurrPos() - BeginPos);
					Lexem = Elrevia.Delphi.Units.System.Copy(Self.FSQL, BeginPos + 1, EndPos);
					Self.FCachedSQL.Add(Lexem);
					// The last fragment is the remainder after the final placeholder, which may be
					// empty.
					if (!IsPlaceHolder)
						break;
					BeginPos = (int)Parser.CurrPos();
				}
			}
			finally
			{
				Parser.Free();
			}
		}

		/// <summary>
		/// Chooses the parameter that fills a given placeholder. For plain commands this is simply
		/// FParams[ParamIdx]. For stored procedures, the placeholders come from CreateProcCall's
		/// text, where the SET for INOUT values comes before the argument list. So the INOUT
		/// parameters come first, then the input parameters, each in declaration order. With [a IN,
		/// b INOUT, c IN], index 0 gives b, 1 gives a and 2 gives c. OUT and result parameters are
		/// never returned, and an index past the end gives null.
		/// </summary>
		private static Devart.Dac.TParamDesc GetExecParam([System.Runtime.InteropServices.In] ref IoParamCounter Counter, [System.Runtime.InteropServices.In] TMySQLCommand Self, [System.Runtime.InteropServices.In] int ParamIdx)
		{
			Devart.Dac.TParamDesc Result;
			if (!Self.FStoredProc)
				Result = Self.FParams[ParamIdx];
			else
			{
				int ParamCnt;
				Devart.Dac.TParamDesc Param;
				if (Counter.IOParamCnt == -1)
				{
					Counter.IOParamCnt = 0;
					for (int i1 = 0, i2 = Self.FParams.Count - 1; i1 <= i2; i1++)
					{
						if (Self.FParams[i1].GetParamType() == Devart.Dac.TParamDirection.pdInputOutput)
							Counter.IOParamCnt = Counter.IOParamCnt + 1;
					}
				}
				Result = null;
				if (ParamIdx < Counter.IOParamCnt)
				{
					ParamCnt = 0;
					for (int i3 = 0, i4 = Self.FParams.Count - 1; i3 <= i4; i3++)
					{
						Param = Self.FParams[i3];
						if (Param.GetParamType() == Devart.Dac.TParamDirection.pdInputOutput)
						{
							if (ParamCnt == ParamIdx)
							{
								Result = Param;
								break;
							}
							ParamCnt++;
						}
					}
				}
				else
				{
					ParamCnt = Counter.IOParamCnt;
					for (int i5 = 0, i6 = Self.FParams.Count - 1; i5 <= i6; i5++)
					{
						Param = Self.FParams[i5];
						if (Param.GetParamType() == Devart.Dac.TParamDirection.pdInput)
						{
							if (ParamCnt == ParamIdx)
							{
								Result = Param;
								break;
							}
							ParamCnt++;
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Runs the prepared statement with FParams bound in order, updates the row counts, then
		/// either keeps the result metadata handle as FSQLResult or frees the statement's pending
		/// result so the handle can be run again.
		/// </summary>
		private static void ExecutePrepared([System.Runtime.InteropServices.In] TMySQLCommand Self)
		{
			Self.CheckStmt(Self.FConnection.FMySQLAPI._mysql_stmt_execute(Self.Fstmt, Self.FParams, Self.FConnection.FUseUnicode));
			Self.FRowsAffectedPrev = Self.FRowsAffected;
			Self.FRowsAffected = Self.CalcRowsAffected();
			if (Self.FRequestResultset)
			{
				Self.FSQLResult = Self.FConnection.FMySQLAPI.mysql_stmt_result_metadata(Self.Fstmt);
				Self.Check();
			}
			else
				Self.FConnection.FMySQLAPI.mysql_stmt_free_result(Self.Fstmt);
		}
		
    }
}
