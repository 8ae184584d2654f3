/*
 * Generates a MySQL dump script through the base dump processor's Add and AddLineToSQL calls.
 * AddSettings writes session-variable saves and overrides, BackupObjects dumps either named tables
 * and views or the result of one caller-supplied query, and RestoreSettings writes the matching
 * restores. AddSettings must run before RestoreSettings because both read the FCharset it sets.
 * For each object, BackupTable writes the DROP and SHOW CREATE output, then the data as
 * INSERT-family statements that AppendRowValues and AppendFieldValue build row by row. Shared
 * per-run state travels by reference in ConnectionQueryState, QueryViewHolder and
 * CharsetTableState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Devart.MyDac
{
	[TUnitNameAttribute("Devart.MyDac.MyServicesUni")]
	public partial class TCustomMyDumpProcessor : TDADumpProcessor
	{
		
		/// <summary>
		/// SetProp writes these option flags and script generation reads them; only FBackupData
		/// starts true, set in the constructor.
		/// </summary>
		protected internal bool FBackupTables;
		protected internal bool FBackupViews;
		protected internal bool FBackupData;
		protected internal bool FAddLock;
		protected internal bool FDisableKeys;
		protected internal bool FHexBlob;
		protected internal bool FUseExtSyntax;
		protected internal bool FUseDelayedIns;
		/// <summary>
		/// AddSettings chooses this charset; when it is non-empty, both AddSettings and
		/// RestoreSettings write the charset save and restore block.
		/// </summary>
		protected internal string FCharset;
		/// <summary>
		/// Rows per BEGIN/COMMIT batch in one-statement-per-row mode; zero or less writes no
		/// transaction statements.
		/// </summary>
		protected internal int FCommitBatchSize;
		/// <summary>
		/// Chooses INSERT, INSERT IGNORE or REPLACE in BackupTable; any other value reaches the
		/// assertion there.
		/// </summary>
		protected internal _TMyInsertType FInsertType;
		/// <summary>
		/// Builds a read-only, unidirectional dataset on the dump's connection, with record
		/// counting and long strings turned off and three numbered record-set properties set to
		/// false.
		/// </summary>
		protected internal override TCustomDADataSet CreateQuery()
		{
			TCustomDADataSet Result = GetConnection().CreateDataSet();
			TDBAccessUtils.CheckConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result);
			Result.ReadOnly = true;
			Result.UniDirectional = true;
			TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(1006, RuntimeHelpers.GetObjectValue(VariantHelper.op_Implicit(false)));
			Result.Options.QueryRecCount = false;
			Result.Options.LongStrings = false;
			TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(1015, RuntimeHelpers.GetObjectValue(VariantHelper.op_Implicit(false)));
			TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Result).SetProp(1014, RuntimeHelpers.GetObjectValue(VariantHelper.op_Implicit(false)));
			return Result;
		}

		protected internal override void AddSettings()
		{
			object Value = default(object);
			object charSet = default(object);
			// When the connection property read here is true the dump uses utf8; otherwise the
			// connection's own charset property is copied, and that may be empty.
			TMySQLConnection mconnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, GetConnection()) as TMySQLConnection;
			mconnection.GetProp(1018, ref charSet);
			Value = charSet;
			if (VariantHelper.op_Implicit(Value))
				FCharset = "utf8";
			else
			{
				mconnection.GetProp(1009, ref Value);
				FCharset = (string)VariantHelper.op_Implicit(Value);
			}
			// An empty charset skips SET NAMES and the saving of the client charset variables;
			// RestoreSettings makes the same test, so saves and restores stay paired.
			if (Operators.CompareString(FCharset, "", false) != 0)
			{
				Add("/*!40101 SET @OLD_CHARACTER_SET_CLIENT=@@CHARACTER_SET_CLIENT */;");
				Add("/*!40101 SET @OLD_CHARACTER_SET_RESULTS=@@CHARACTER_SET_RESULTS */;");
				Add("/*!40101 SET @OLD_COLLATION_CONNECTION=@@COLLATION_CONNECTION */;");
				Add("/*!40101 SET NAMES " + FCharset + " */;");
			}
			// Foreign key checks are off during the load so tables can be created and filled in
			// any order, and NO_AUTO_VALUE_ON_ZERO keeps dumped zeros in auto-increment columns.
			if (FBackupTables || FBackupData || FBackupViews)
			{
				Add("/*!40014 SET @OLD_FOREIGN_KEY_CHECKS=@@FOREIGN_KEY_CHECKS, FOREIGN_KEY_CHECKS=0 */;");
				Add("/*!40101 SET @OLD_SQL_MODE=@@SQL_MODE, SQL_MODE='NO_AUTO_VALUE_ON_ZERO' */;");
			}
		}

		protected internal override void RestoreSettings()
		{
			if (FBackupTables || FBackupData || FBackupViews)
			{
				Add("/*!40014 SET FOREIGN_KEY_CHECKS=@OLD_FOREIGN_KEY_CHECKS */;");
				Add("/*!40101 SET SQL_MODE=@OLD_SQL_MODE */;");
			}
			if (Operators.CompareString(FCharset, "", false) != 0)
			{
				Add("/*!40101 SET CHARACTER_SET_CLIENT=@OLD_CHARACTER_SET_CLIENT */;");
				Add("/*!40101 SET CHARACTER_SET_RESULTS=@OLD_CHARACTER_SET_RESULTS */;");
				Add("/*!40101 SET COLLATION_CONNECTION=@OLD_COLLATION_CONNECTION */;");
			}
		}
		
		/// <summary>
		/// An empty Query dumps tables and views by name; otherwise the query's result is dumped as
		/// the data of a single table. The connection flag read here becomes Storage.UseUnicode,
		/// which later decides how blob values are written. With all three backup flags off, no
		/// objects are written.
		/// </summary>
		protected internal override void BackupObjects([In] string Query)
		{
			ConnectionQueryState Storage = new ConnectionQueryState();
			Storage.Query = Query;
			Storage.IConnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, 
				GetConnection()) as TMySQLConnection;
			Storage.IConnection.GetProp(1018, ref Storage.ConnectionValue);
			Storage.UseUnicode = VariantHelper.op_Implicit(Storage.ConnectionValue);
			CheckQuery();
			if (FBackupTables || FBackupData || FBackupViews)
			{
				BackupAllTables(this, ref Storage);
			}
		}

		/// <summary>
		/// Only data backup is on by default; every other flag starts false and FCommitBatchSize
		/// starts at zero.
		/// </summary>
		public TCustomMyDumpProcessor(TDADump Owner) : base(Owner)
		{
			FBackupData = true;
		}
		
		/// <summary>
		/// Maps property numbers 104 to 114 onto the option fields; 107 is not handled. An unknown
		/// number triggers the assertion and returns false, so callers can tell whether the
		/// property was taken.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Elrevia.Vcl.Variant]Object Value)
		{
			
			bool Result = true;
			switch (Prop)
			{
				case 104: /* case Prop of */
					{
						FBackupTables = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 105: /* case Prop of */
					{
						FBackupViews = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 106: /* case Prop of */
					{
						FBackupData = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 108: /* case Prop of */
					{
						FAddLock = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 109: /* case Prop of */
					{
						FDisableKeys = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 110: /* case Prop of */
					{
						FHexBlob = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 111: /* case Prop of */
					{
						FUseExtSyntax = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 112: /* case Prop of */
					{
						FUseDelayedIns = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 113: /* case Prop of */
					{
						FCommitBatchSize = VariantHelper.op_Implicit(Value);
						
						break;
					}
				case 114: /* case Prop of */
					{
						// Value is cast straight to the enum, while the other cases convert
						// through VariantHelper.
						FInsertType = (_TMyInsertType)Value;
						
						break;
					}
				default:
					{
						SysUtils.Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1423);
						Result = false;
						
						break;
					}
			}
			return Result;
		}
		
		/// <summary>
		/// Mirrors SetProp over the same numbers and boxes each field back into Value; an unknown
		/// number leaves Value untouched and returns false.
		/// </summary>
		public override bool GetProp(int Prop, [Elrevia.Vcl.Variant]ref Object Value)
		{
			
			bool Result = true;
			switch (Prop)
			{
				case 104: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FBackupTables);
						
						break;
					}
				case 105: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FBackupViews);
						
						break;
					}
				case 106: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FBackupData);
						
						break;
					}
				case 108: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FAddLock);
						
						break;
					}
				case 109: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FDisableKeys);
						
						break;
					}
				case 110: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FHexBlob);
						
						break;
					}
				case 111: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FUseExtSyntax);
						
						break;
					}
				case 112: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FUseDelayedIns);
						
						break;
					}
				case 113: /* case Prop of */
					{
						Value = VariantHelper.op_Implicit(FCommitBatchSize);
						
						break;
					}
				case 114: /* case Prop of */
					{
						Value = FInsertType;
						
						break;
					}
				default:
					{
						SysUtils.Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1453);
						Result = false;
						
						break;
					}
			}
			return Result;
		}
		

		/// <summary>
		/// Names come from the dump's table list when it has entries, otherwise from the
		/// connection. Names from the connection are quoted, while names from the list are
		/// normalized with the QuoteNames option. Each name's Objects slot holds its view flag from
		/// IsViewTable, and the outer finally frees the status dataset that IsViewTable caches.
		/// </summary>
		private static void BackupAllTables([In] TCustomMyDumpProcessor Self, [In] ref ConnectionQueryState Storage)
		{
			QueryViewHolder Iter = new QueryViewHolder();

			try
			{
				if (Operators.CompareString(Storage.Query, "", true) == 0)
				{
					int i;
					TStringList Name = new TStringList();
					bool NeedQuotes;
					try
					{
						if (Self.GetTables().Count == 0)
						{
							Self.GetConnection().GetTableNames(Name, false);
							NeedQuotes = true;
						}
						else
						{
							Name.Assign(Self.GetTables());
							NeedQuotes = false;
						}
						int loopto = Name.Count - 1;
						for (i = 0; i <= loopto; i++)
						{
							if (NeedQuotes)
							{
								Name.set_Strings(i, Self.QuoteName(Name.get_Strings(i)));
							}
							else
							{
								Name.set_Strings(i, Self.SQLInfo().NormalizeName(Name.get_Strings(i), Self.FOwner.Options.QuoteNames, false));
							}
							Name.set_Objects(i, IsViewTable(Self, ref Iter, ref Storage, Name.get_Strings(i)));
						}
						// Runs exactly two passes: IsView starts false, so tables are written
						// first; it then flips to true for views, and flipping back to false ends
						// the loop.
						bool IsView = false;
						do
						{
							int loopto1 = Name.Count - 1;
							for (i = 0; i <= loopto1; i++)
							{
								if (Operators.ConditionalCompareObjectEqual(Name.get_Objects(i), IsView, false))
								{
									// Tables are written when table or data backup is on, and
									// views only when FBackupViews is on; together the two tests
									// leave tables out when only views are chosen.
									if (Self.FBackupTables || Self.FBackupData || (bool)Name.get_Objects(i))
									{
										if (Self.FBackupViews || !(bool)Name.get_Objects(i))
										{
											string TableName = Name.get_Strings(i);
											Self.DoBackupProgress(TableName, i, Name.Count, 0);
											// TableCount is set before each call because
											// BackupTable reports progress against it.
											Storage.TableCount = Name.Count;
											BackupTable(ref Iter, ref Storage, Self, TableName, i, (bool)Name.get_Objects(i));
											Self.Add("");
										}
									}
								}
							}
							IsView = !IsView;
						} while (IsView);
					
					}
					finally
					{
						Name.Free();
					}
				}
				else
				{
					// A caller-supplied query counts as one table with an empty name;
					// BuildFieldList later takes the name from the query's first table.
					Storage.TableCount = 1;
					BackupTable(ref Iter, ref Storage, Self, "", 0, false);
					Self.Add("");
				}
			}
			finally
			{
				Iter.MyQueryView.Free();
			}
		}

		/// <summary>
		/// Returns true only when the server's primary version is at least 5, the name is
		/// non-empty, and SHOW TABLE STATUS lists the object with an empty Engine, which is how
		/// views appear there.
		/// </summary>
		private static bool IsViewTable([In] TCustomMyDumpProcessor Self, [In] ref QueryViewHolder Iter, 
			[In] ref ConnectionQueryState Storage, [In] string TableName)
		{
			bool Result = false;
			if (Storage.IConnection.ServerPrimaryVer >= 5 && Operators.CompareString(TableName, "", true) != 0)
			{
				string NewObjOwner;
				string objOwner;
				string TableName1;
				// A name with an owner part splits into both parts, each normalized without
				// quotes; a bare name leaves the owner empty, and the value of connection property
				// 38 is used instead.
				Devart.MyDac.Units.MyClassesUni.MySQLInfo.SplitObjectName(TableName, out NewObjOwner, out TableName1);
				NewObjOwner = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(NewObjOwner, false, true);
				TableName1 = Devart.MyDac.Units.MyClassesUni.MySQLInfo.NormalizeName(TableName1, false, true);
				// The status dataset is created once and kept in Iter across calls.
				if (Iter.MyQueryView == null)
				{
					Iter.MyQueryView = Self.GetConnection().CreateDataSet();
					Iter.MyQueryView.ReadOnly = true;
				}
				if (Operators.CompareString(NewObjOwner, "", true) == 0)
				{
					Storage.IConnection.GetProp(38, ref Storage.ConnectionValue);
					objOwner = (string)VariantHelper.op_Implicit(Storage.ConnectionValue);
				}
				else
					objOwner = NewObjOwner;
				string s = "SHOW TABLE STATUS FROM " + Self.QuoteName(objOwner);
				// The status query is reopened only when its text changes, so a run of names from
				// the same schema reuses one open result and only moves with LocateEx.
				if (Operators.CompareString(s, SysUtils.TrimRight(Iter.MyQueryView.SQL.Text), false) != 0)
				{
					Iter.MyQueryView.SQL.Text = s;
					Iter.MyQueryView.Open();
				}
				if (Iter.MyQueryView.LocateEx("Name", VariantHelper.op_Implicit(TableName1), TLocateExOptions.lxPartialKey))
					Result = Operators.CompareString(Iter.MyQueryView.FieldByName("Engine").AsString, "", 
						false) == 0;
			}
			return Result;
		}

		/// <summary>
		/// Writes one object. Its structure goes first when its kind is selected: an optional
		/// header, DROP, then the SHOW CREATE text. Data follows for tables only, and only with
		/// data backup on, between optional LOCK and key-disable lines. With a custom query, the
		/// field list and table name come from that query before anything is written.
		/// </summary>
		private static void BackupTable([In] ref QueryViewHolder Iter, [In] ref ConnectionQueryState Storage, 
			[In] TCustomMyDumpProcessor Self, string TableName, int TableNum, bool IsView)
		{
			CharsetTableState Param = new CharsetTableState();
			Param.IsView = IsView;
			Param.TableName = TableName;
			int i;
			int loopto1;
			string Line;
			string objectName;
			string QuotedName = "";
			bool fullNameFormat;

			string FieldName = "";

			if (Operators.CompareString(Storage.Query, "", true) != 0)
			{
				Param.SQLSelect1 = Storage.Query;
				BuildFieldList(ref Storage, ref Iter, ref Param, Self, ref FieldName);
			}
			if (Self.FBackupTables && !Param.IsView || Self.FBackupViews && Param.IsView)
			{
				fullNameFormat = false;
				// InStr is 1-based: for db.t it returns 3, so Substring(0, 2) is db and
				// Substring(3, 1) is t.
				i = Strings.InStr(Param.TableName, ".", CompareMethod.Binary);
				if (i != 0)
				{
					objectName = Self.SQLInfo().UnQuote(Param.TableName.Substring(0, i - 1));
					Storage.IConnection.GetProp(38, ref Storage.ConnectionValue);
					// Only a schema that differs from the value of connection property 38 switches
					// to the `db`.`t` full-name form.
					if (Operators.CompareString(objectName, (string)VariantHelper.op_Implicit(Storage.ConnectionValue), false) != 0)
					{
						fullNameFormat = true;
						QuotedName = "`" + Self.SQLInfo().UnQuote(Param.TableName.Substring(i, Param.TableName.Length - i)) + "`";
						Param.TableName = "`" + objectName + "`." + QuotedName;
					}
				}
				if (Self.FBackupTables || Self.FBackupViews)
				{
					if (Self.FOwner.Options.GenerateHeader)
						Self.AddLineToSQL(Elrevia.Delphi.System.Runtime.GetTypeFieldName(typeof(MyConstsUni),
							"Devart.MyDac.MyConstsUni:SBHTableStruct"),
							new object[] { Param.TableName });
					if (Self.FOwner.Options.AddDrop)
					{
						if (Param.IsView)
							Self.Add("DROP VIEW IF EXISTS " + Param.TableName + ";");
						else
							Self.Add("DROP TABLE IF EXISTS " + Param.TableName + ";");
					}
					// SHOW CREATE TABLE also answers for views; its second column holds the CREATE
					// text, which gets a semicolon and CRLF line breaks.
					Self.FQuery.SQL.Text = "SHOW CREATE TABLE " + Param.TableName;
					Self.FQuery.Execute();
					Line = Self.FQuery.Fields[1].AsString + ";";
					Line = SysUtils.StringReplace(Line, "\n", "\r\n", TReplaceFlags.rfReplaceAll);
					if (fullNameFormat)
						Line = SysUtils.StringReplace(Line, QuotedName, Param.TableName, 0);
					Self.AddLineToSQL(Line);
					Self.Add("");
				}
				Self.DoBackupProgress(Param.TableName, TableNum, Storage.TableCount, 0);
			}
			if (Self.FBackupData && !Param.IsView)
			{
				if (Self.FOwner.Options.GenerateHeader)
					Self.AddLineToSQL(Elrevia.Delphi.System.Runtime.GetTypeFieldName(typeof(MyConstsUni),
						"Devart.MyDac.MyConstsUni:SBHTableData"),
						new object[] { Param.TableName });
				// Without table backup no DROP or CREATE comes before the data, so AddDrop empties
				// the existing table instead.
				if (Self.FOwner.Options.AddDrop && !Self.FBackupTables)
					Self.Add("TRUNCATE TABLE " + Param.TableName + ";");
				// The row count drives the progress percentage, and a count of zero skips every
				// data statement.
				Self.FQuery.SQL.Text = "SELECT COUNT(*) FROM " + Param.TableName;
				Self.FQuery.Execute();
				int num = Self.FQuery.Fields[0].AsInteger;
				Self.DoBackupProgress(Param.TableName, TableNum, Storage.TableCount, 0);
				if (num > 0)
				{
					// LOCK TABLES is left out with delayed inserts; the UNLOCK below uses the same
					// test.
					if (Self.FAddLock && !Self.FUseDelayedIns)
						Self.Add("LOCK TABLES " + Param.TableName + " WRITE;");
					if (Self.FDisableKeys)
						Self.Add("/*!40000 ALTER TABLE " + Param.TableName + " DISABLE KEYS */;");
					if (Operators.CompareString(Storage.Query, "", true) == 0)
						Param.SQLSelect1 = "SELECT * FROM " + Param.TableName;
					else
						Param.SQLSelect1 = Storage.Query;
					Self.FQuery.SQL.Text = Param.SQLSelect1;
					Self.FQuery.Execute();
					// Column names are listed for CompleteInsert; with a custom query FieldName
					// was already filled earlier, so it is not built again.
					if (Operators.CompareString(Storage.Query, "", true) == 0 && Self.FOwner.Options.CompleteInsert)
						BuildFieldList(ref Storage, ref Iter, ref Param, Self, ref FieldName);


					string insText = "";
					switch (Self.FInsertType)
					{
						case _TMyInsertType._itInsert:
							if (Self.FUseDelayedIns)
								insText = "INSERT DELAYED INTO ";
							else
								insText = "INSERT INTO ";
							break;
						case _TMyInsertType._itInsertIgnore:
							if (Self.FUseDelayedIns)
								insText = "INSERT DELAYED IGNORE INTO ";
							else
								insText = "INSERT IGNORE INTO ";
							break;
						case _TMyInsertType._itReplaceInto:
							if (Self.FUseDelayedIns)
								insText = "REPLACE DELAYED INTO ";
							else
								insText = "REPLACE INTO ";
							break;
						default:
							SysUtils.Assert("Assertion failure",
								"D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyServices.pas", 1888);
							break;
					}
					if (Operators.CompareString(FieldName, "", true) == 0)
						insText = insText + Param.TableName + " VALUES";
					else
						insText = insText + Param.TableName + "(" + FieldName + ") VALUES";
					// With a field list, KeyAndDataFields is refreshed on the open result and
					// limits AppendRowValues to those data fields; without a list, every result
					// field is written.
					if (Operators.CompareString(FieldName, "", true) != 0)
						TDBAccessUtils.GetKeyAndDataFields(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery, 
							out Param.KeyAndDataFields, false);
					// The backslash and charset properties are read once per table and passed to
					// AppendValueToSQL for every value.
					Storage.IConnection.GetProp(1036, ref Storage.ConnectionValue);
					Param.NeedBackslashes = (bool)VariantHelper.op_Implicit(Storage.ConnectionValue);
					Storage.IConnection.GetProp(1009, ref Storage.ConnectionValue);
					Param.Charset = (string)VariantHelper.op_Implicit(Storage.ConnectionValue);

					StringBuilder SB = new StringBuilder();

					// Writes one statement per row, e.g. INSERT INTO `t` VALUES (1, 'a');. If
					// RecNo is 1 on the first row, a batch size of 100 writes BEGIN before rows 1,
					// 101 and 201, and COMMIT once Next reaches row 101, 201 or Eof.
					if (!Self.FUseExtSyntax)
					{
						while (!Self.FQuery.Eof)
						{
							// Percent done, e.g. RecNo 50 of num 200 gives 25.
							Self.DoBackupProgress(Param.TableName, TableNum, Storage.TableCount, (int)((Self.FQuery.RecNo * 100) / (double)num));
							if (Self.FCommitBatchSize > 0 && Self.FQuery.RecNo % Self.FCommitBatchSize == 1)
								Self.Add("BEGIN;");
							SB.Length = 0;
							SB.Append(insText);
							SB.Append(" (");
							AppendRowValues(ref Param, ref Storage, Self, SB);
							SB.Append(");");
							Self.Add(SB.ToString());
							Self.FQuery.Next();
							if (Self.FCommitBatchSize > 0)
							{
								if (Self.FQuery.RecNo % Self.FCommitBatchSize == 1 || Self.FQuery.Eof)
									Self.Add("COMMIT;");
							}
						}
					}
					else
					{
						// Extended syntax writes one INSERT line, then row lines ending in commas,
						// and closes with a semicolon at Eof or when the running length grows too
						// large. loopto1 counts the header length plus 2, then each row's length
						// plus 2. Example: a 22-character header starts it at 24 and 100-character
						// rows add 102 each. After 158 rows it is 16140, and the 159th row brings
						// it to 16242, which exceeds 16384 - 200 and ends the statement. Any
						// positive batch size wraps each statement in BEGIN and COMMIT.
						loopto1 = 0;
						bool Last = true;
						while (!Self.FQuery.Eof)
						{
							Self.DoBackupProgress(Param.TableName, TableNum, Storage.TableCount, (int)((Self.FQuery.RecNo * 100) / (double)num));
							if (Last)
							{
								if (Self.FCommitBatchSize > 0)
									Self.Add("BEGIN;");
								Self.Add(insText);
								loopto1 = insText.Length + 2;
								Last = false;
							}
							SB.Length = 0;
							SB.Append("  (");
							AppendRowValues(ref Param, ref Storage, Self, SB);
							SB.Append(')');
							// Next runs before the end test so that Eof tells whether this row is
							// the last one.
							Self.FQuery.Next();
							loopto1 = loopto1 + (SB.Length + 2);
							if (Self.FQuery.Eof || loopto1 > 16384 - 2 * SB.Length)
							{
								Last = true;
								SB.Append(';');
								if (Self.FCommitBatchSize > 0)
									SB.Append("\r\nCOMMIT;");
							}
							else
								SB.Append(',');
							Self.Add(SB.ToString());
						}
					}

					// Keys are re-enabled and tables unlocked in reverse of the order they were
					// turned off.
					if (Self.FDisableKeys)
						Self.Add("/*!40000 ALTER TABLE " + Param.TableName + " ENABLE KEYS */;");
					if (Self.FAddLock && !Self.FUseDelayedIns)
						Self.Add("UNLOCK TABLES;");
				}
			}
		}

		/// <summary>
		/// Records the builder's starting length so that AppendFieldValue adds ", " only after a
		/// value already follows it. With SB holding the insert text plus " (", the first value
		/// goes in bare and later ones as ", value". Without data field descriptors, every field of
		/// FQuery is written in order.
		/// </summary>
		private static void AppendRowValues([In] ref CharsetTableState Param, [In] ref ConnectionQueryState Storage, [In] TCustomMyDumpProcessor 
			Self, StringBuilder CurrentRowSB)
		{
			CurrentRowBuffer Row = new CurrentRowBuffer();
			Row.CurrentRowSB = CurrentRowSB;
			Row.OldCurrentRowSBLen = Row.CurrentRowSB.Length;
			int Index;
			int loopto2;
			TCRFieldDesc[] FieldDescs = Param.KeyAndDataFields.DataFieldDescs;
			int loopto1;
			if ((FieldDescs != null ? FieldDescs.Length : 0) == 0)
			{
				loopto2 = Self.FQuery.FieldCount - 1;
				for (Index = 0; Index <= loopto2; Index++)
					AppendFieldValue(ref Param, ref Storage, Self, ref Row, Self.FQuery.Fields[Index]);
			}
			else
			{
				FieldDescs = Param.KeyAndDataFields.DataFieldDescs;
				loopto1 = (FieldDescs != null ? FieldDescs.Length : 0) - 1;
				for (Index = 0; Index <= loopto1; Index++)
					AppendFieldValue(ref Param, ref Storage, Self, ref Row, 
						Self.FQuery.GetField(Param.KeyAndDataFields.DataFieldDescs[Index]));
			}
		}
		
		/// <summary>
		/// Writes one field as a SQL literal: NULL for null values; a 0x hex literal for type 13
		/// values and binary type 1 values when FHexBlob is on; otherwise the text AppendValueToSQL
		/// builds from the value or its blob.
		/// </summary>
		private unsafe static void AppendFieldValue([In] ref CharsetTableState Param, [In] ref ConnectionQueryState Storage, [In] TCustomMyDumpProcessor 
			Self, [In] ref CurrentRowBuffer Row, TField Field)
		{
			byte[] AnsiStrValue = default;
			object FieldValue = default;
			byte[] StrValue = default(byte[]);
			string HexValue = "";
			if (Row.CurrentRowSB.Length > Row.OldCurrentRowSBLen)
				Row.CurrentRowSB.Append(", ");
			TMySQLFieldDesc FieldDesc;
			// Fields of FQuery are matched by object; a field from another dataset is matched by
			// name.
			if (object.Equals(Field.DataSet, Self.FQuery))
				FieldDesc = (TMySQLFieldDesc)Self.FQuery.GetFieldDesc(Field);
			else
				FieldDesc = (TMySQLFieldDesc)Self.FQuery.GetFieldDesc(Field.FieldName);

			TBlob Blob = null;
			// Blob holds the record set's blob for blob-typed fields and stays null for all
			// others.
			if ((TObjectHelper.ClassType(TDBAccessUtils.GetIRecordSet(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery)) as TCRRecordSet.CRRecordSetFactory).IsBlobFieldType(FieldDesc.DataType))
				Blob = TMemDSUtils.GetBlob(TMemDSUtils.MemDsUtilsFactory.Instance, Self.FQuery, FieldDesc);
			FieldValue = Elrevia.Vcl.Units.Variants.Unassigned();
			if (Field.IsNull)
				Row.CurrentRowSB.Append("NULL");
			else
			{
				if (Self.FHexBlob && (FieldDesc.IsBinary && FieldDesc.DataType == 1 || FieldDesc.DataType == 13))
				{
					switch (FieldDesc.DataType)
					{
						case 1:
							{
								AnsiStrValue = Encoding.Default.GetBytes(Field.AsString);
								// BinToHex writes two characters per byte, so 3 bytes become 6 hex
								// characters after the 0x.
								StrValue = new byte[(AnsiStrValue != null ? AnsiStrValue.Length : 0) * 2];
								Elrevia.Vcl.Units.Classes.BinToHex(AnsiStrValue, 0, ref StrValue, 0, AnsiStrValue != null ? AnsiStrValue.Length : 0);
								HexValue = Encoding.Default.GetString(StrValue);

								break;
							}
						case 13:
							{
								PPieceHeader P;
								P = Blob.FirstPiece();
								StringBuilder S1 = new StringBuilder();
								try
								{
									// The blob is a chain of pieces whose data follows each
									// header. Used bytes are copied from just past
									// sizeof(TPieceHeader) and hex-encoded, piece by piece, until
									// Next is null.
									while ((IntPtr)P != IntPtr.Zero)
									{
										AnsiStrValue = new byte[P.Used];
										Marshal.Copy(MemUtils.PtrOffset((IntPtr)P, sizeof(TPieceHeader)), AnsiStrValue, 0, P.Used);

										StrValue = new byte[AnsiStrValue.Length * 2];
										Elrevia.Vcl.Units.Classes.BinToHex(AnsiStrValue, 0, ref StrValue, 0, AnsiStrValue.Length);

										S1.Append(Encoding.Default.GetString(StrValue));
										P = P.Next;
									}
									HexValue = S1.ToString();
								}
								finally
								{
									TObjectHelper.Free(S1);
								}

								break;
							}
					}

					// An empty value yields no hex digits, so an empty string literal is written
					// instead.
					if (HexValue.Length > 0)
					{
						Row.CurrentRowSB.Append("0x");
						Row.CurrentRowSB.Append(HexValue);
					}
					else
						Row.CurrentRowSB.Append("''");
				}
				else
				{
					if (Blob == null)
						FieldValue = Field.AsVariant;
					else
						FieldValue = Blob;
					// Unicode handling is asked for only for blob values and only when
					// Storage.UseUnicode is set; NeedBackslashes, the server version and the
					// charset pass through unchanged.
					MyClassesUni.AppendValueToSQL(Row.CurrentRowSB, FieldDesc.DataType, FieldValue, false, Blob != null && Storage.UseUnicode, Param.NeedBackslashes, Storage.IConnection.ServerPrimaryVer, Param.Charset);
				}
			}
		}

		/// <summary>
		/// Appends the quoted data field names to List, joined by ", ", e.g. `id`, `name`, and sets
		/// Param.KeyAndDataFields for AppendRowValues. A closed FQuery is opened on
		/// Param.SQLSelect1 with WHERE 0=1, so only column metadata is fetched, and is closed again
		/// in finally. An FQuery that was already open stays open.
		/// </summary>
		private static void BuildFieldList([In] ref ConnectionQueryState Storage, [In] ref QueryViewHolder Iter, [In] ref CharsetTableState Param, [In] TCustomMyDumpProcessor Self, ref string List)
		{
			int loopto1;
			bool IterActive = Self.FQuery.Active;
			try
			{
				if (!Self.FQuery.Active)
				{
					Self.FQuery.SQL.Text = Param.SQLSelect1;
					Self.FQuery.AddWhere("0=1");
					Self.FQuery.Open();
				}
				// For a custom query with no table name, the query's first table supplies the
				// name, the view flag and a first progress report.
				if (Operators.CompareString(Param.TableName, "", true) == 0 && TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery).Count > 0)
				{
					Param.TableName = Self.QuoteName(TDBAccessUtils.GetTablesInfo(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery)[0].TableName);
					Param.IsView = IsViewTable(Self, ref Iter, ref Storage, Param.TableName);
					Self.DoBackupProgress(Param.TableName, 0, 1, 0);
				}
				TDBAccessUtils.GetKeyAndDataFields(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.FQuery, out Param.KeyAndDataFields, false);
				TCRFieldDesc[] FieldDescs = Param.KeyAndDataFields.DataFieldDescs;
				loopto1 = (FieldDescs != null ? FieldDescs.Length : 0) - 1;
				for (int i = 0; i <= loopto1; i++)
				{
					Param.FieldName = Self.QuoteName(Param.KeyAndDataFields.DataFieldDescs[i].Name);
					if (Operators.CompareString(List, "", true) == 0)
						List = Param.FieldName;
					else
						List = List + ", " + Param.FieldName;
				}
			}
			finally
			{
				{
					if (!IterActive)
						Self.FQuery.Close();
				}
			}
		}
	}
}
