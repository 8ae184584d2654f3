/*
 * Holds the module-level state and helpers of the data access layer. It keeps field type codes and
 * a table that maps field types to field classes, a shared session list with lookup and disconnect
 * routines, and routines that rewrite SQL text. The static constructor fills the table, forces the
 * class constructors of the units it depends on, registers Finalization and then calls
 * InitializeSessions, so Sessions exists before the session routines run. Every walk over the
 * session list takes LockList and releases it with UnlockList in a finally block. SetGroupBy,
 * SetFieldList and SetTableList share one scheme: they turn ';' into ',', scan with OraParser3
 * from lexem 138, track bracket depth, and splice text with 1-based Delete and Insert.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Odac.Units{
#pragma warning disable 162, 219, 414
	public sealed partial class Ora
	{
		public const String DACVersion = "8.1.6";
		public const String ODACVersion = "8.1.6";
		/// <summary>
		/// These two are aliases of existing TFieldType members, so GetODACFieldClass resolves them
		/// through the ODACFieldClasses table like any other value.
		/// </summary>
		public const TFieldType ftObject = TFieldType.ftADT;
		public const TFieldType ftTable = TFieldType.ftDataSet;
		/// <summary>
		/// The codes from 100 to 108 (none is 102) lie beyond the 38-entry ODACFieldClasses table.
		/// GetODACFieldClass therefore casts the TFieldType to byte and tests each code before it
		/// indexes the table.
		/// </summary>
		public const byte ftBFile = 100;
		public const byte ftLabel = 101;
		public const byte ftIntervalYM = 103;
		public const byte ftIntervalDS = 104;
		public const byte ftTimeStampTZ = 105;
		public const byte ftTimeStampLTZ = 106;
		public const byte ftNumber = 107;
		public const byte ftXML = 108;
		public const byte DEFAULT_TRACE_FILE_SIZE = 0;
		/// <summary>
		/// The value -1 needs the signed SByte type, while 0 fits the unsigned byte.
		/// </summary>
		public const SByte UNLIMITED_TRACE_FILE_SIZE = -1;
		/// <summary>
		/// Field initializers run before the static constructor body. UseDefSession and Sessions
		/// therefore start as false and null, and InitializeSessions then replaces them with true
		/// and a new TSessionList.
		/// </summary>
		public static bool UseDefSession = false;
		public static TSessionList Sessions = null;
		public static bool ShowRefId = false;
		public static bool OraQueryCompatibilityMode = false;
		public static bool UseLockInTransaction = false;
		internal static String CondStop = "CONDSTOP";
		/// <summary>
		/// The field class table is built first. Then each listed unit's class constructor is
		/// forced in this order, so their static state is ready before Finalization is registered
		/// and the session list is created. If a forced unit in turn forces Ora while this
		/// constructor is still running, the runtime returns from that call at once, so that unit
		/// can still see Sessions as null.
		/// </summary>
		static Ora()
		{
			DefConnectDialogClassProc = null;
			OraQueryCompatibilityMode = false;
			UseLockInTransaction = false;
			// Index i holds the field class for TFieldType value i, over positions 0 to 37.
			// Positions 0, 32, 33 and 34 are null, so GetODACFieldClass returns null for them, and
			// TBlobField appears at several positions.
			ODACFieldClasses = new TField.FieldClass[] { null, TStringField.StringFieldClass.stringFieldClass, TSmallintField.SmallintFieldClass.Instance, TIntegerField.IntegerFieldClass.Instance, TWordField.WordFieldClass.Instance, TBooleanField.BooleanFieldClass.Instance, TFloatField.FloatFieldClass.Instance, TCurrencyField.CurrencyFieldClass.Instance, TBCDField.BcdFieldClass.bcdFieldClass, TDateField.DateFieldClass.Instance, TTimeField.TimeFieldClass.Instance, TDateTimeField.DateTimeFieldClass.Instance, TBytesField.BytesFieldClass.Instance, TVarBytesField.VarBytesFieldClass.Instance, TAutoIncField.AutoIncFieldClass.Instance, TBlobField.BlobFieldClassInfo.Instance, TMemoField.MemoFieldClass.Instance, TGraphicField.GraphicFieldClass.Instance, TBlobField.BlobFieldClassInfo.Instance, TBlobField.BlobFieldClassInfo.Instance, TBlobField.BlobFieldClassInfo.Instance, TBlobField.BlobFieldClassInfo.Instance, TCursorField.CursorFieldFactory.Prototype, TStringField.StringFieldClass.stringFieldClass, TWideStringField.WideStringFieldClass.Instance, TLargeintField.LargeintFieldClass.Instance, TADTField.ADTFieldClass.Instance, TArrayField.ArrayFieldClass.Instance, TOraReferenceField.OraReferenceFieldFactory.Prototype, TOraDataSetField.OraDataSetFieldFactory.Prototype, TBlobField.BlobFieldClassInfo.Instance, TMemoField.MemoFieldClass.Instance, null, null, null, TGuidField.GuidFieldClass.Instance, TOraTimeStampField.OraTimeStampFieldFactory.Prototype, TFMTBCDField.FMTBCDFieldClass.Instance };
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlTimSt).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraError).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraObjects).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraConnectionPool).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraServices).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCommon).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DASQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraParser).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraSQLMonitor).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraTransaction).TypeHandle);
			// Finalization tests Sessions for null before touching it, so it behaves correctly
			// whenever it runs.
			Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
			InitializeSessions();
		}
		/// <summary>
		/// Returns whatever DefSession holds. InitializeSessions sets it to null, so the result
		/// stays null until a session is assigned.
		/// </summary>
		public static TOraSession DefaultSession()
		{
			TOraSession result;
			result = DefSession;
			return result;
		}
		/// <summary>
		/// Compares each session's Name with CompareText across the whole list, and does not stop
		/// at a match. If two sessions share a name, the later one in the list wins. Null comes
		/// back when Sessions is null, the list is empty or nothing matches.
		/// </summary>
		public static TOraSession SessionByName(String Name)
		{
			int i, count;
			TList sessionList;
			TOraSession result;
			result = null;
			if(Sessions != null)
			{
				sessionList = Sessions.LockList();
				try
				{
					{
						int first = 0;
						// This is the loop form used throughout the file: count is the last index,
						// and the body runs only when first <= count. count is then raised by one,
						// so the do-while stops after index count. An empty list gives count = -1
						// and skips the body.
						count = sessionList.Count - 1;
						i = first;
						if (i <= count)
						{
							count++;
							do
							{
								if(SysUtils.CompareText((sessionList[i] as TOraSession).Name, Name) == 0)
								{
									result = sessionList[i] as TOraSession;
								}
								i++;
							}
							while (i != count);
						}
					}
				}
				finally
				{
					// The list is released even when a Name lookup throws.
					Sessions.UnlockList();
				}
			}
			return result;
		}
		/// <summary>
		/// Disconnects every listed session, then clears the connection pool manager. Each
		/// Disconnect call and the Clear call sit in their own catch. So a failing session neither
		/// stops the rest nor prevents the pool clear, and none of those errors leaves this method.
		/// </summary>
		internal static void DisconnectSessions()
		{
			int i, count;
			TList sessionList;
			if(Sessions != null)
			{
				sessionList = Sessions.LockList();
				try
				{
					{
						int first = 0;
						count = sessionList.Count - 1;
						i = first;
						if (i <= count)
						{
							count++;
							do
							{
								try
								{
									(sessionList[i] as TOraSession).Disconnect();
								}
								catch (Exception sessionError)
								{
									// The caught object is unwrapped from RuntimeWrappedException
									// when needed, stored as CurrentException and cleared at once.
									// The error is dropped and the loop goes on to the next
									// session.
									Object sessionErrorObject = sessionError is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)sessionError).WrappedException : sessionError;
									Elrevia.Delphi.Units.System.CurrentException = sessionErrorObject;
									Elrevia.Delphi.Units.System.CurrentException = null;
								}
								i++;
							}
							while (i != count);
						}
					}
				}
				finally
				{
					Sessions.UnlockList();
				}
			}
			try
			{
				// This runs even when Sessions is null, so every call clears the pool.
				OracleConnectionPoolManager.Clear();
			}
			catch (Exception poolError)
			{
				Object poolErrorObject = poolError is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)poolError).WrappedException : poolError;
				Elrevia.Delphi.Units.System.CurrentException = poolErrorObject;
				Elrevia.Delphi.Units.System.CurrentException = null;
			}
		}
		/// <summary>
		/// Special codes are tested before the table lookup because they lie past its end. For
		/// example, ftNumber (107) returns the number field class, while a value of 1 falls through
		/// to ODACFieldClasses[1], the string field class. The literal 52 maps to the wide string
		/// field class. Any other value must be 0 to 37, or the array index throws.
		/// </summary>
		internal static TField.FieldClass GetODACFieldClass(TFieldType FieldType)
		{
			TField.FieldClass result;
			if ((byte)FieldType == ftBFile)
				result = TBFileField.BFileFieldClassInfo.Instance;
			else 
				if ((byte)FieldType == ftLabel)
					result = TLabelField.LabelFieldClassInfo.Instance;
				else 
					if ((byte)FieldType == ftTimeStampTZ || (byte)FieldType == ftTimeStampLTZ)
						result = TOraTimeStampField.OraTimeStampFieldFactory.Prototype;
					else 
						if ((byte)FieldType == ftIntervalYM || (byte)FieldType == ftIntervalDS)
							result = TOraIntervalField.OraIntervalFieldClassInfo.Instance;
						else 
							if ((byte)FieldType == ftNumber)
								result = TOraNumberField.NumberFieldFactory.Instance;
							else 
								if ((byte)FieldType == 52)
									result = TWideStringField.WideStringFieldClass.Instance;
								else 
									if ((byte)FieldType == ftXML)
										result = TOraXMLField.XmlFieldFactory.Instance;
									else 
										result = ODACFieldClasses[(int)FieldType];
			return result;
		}
		public static String AddWhere(String SQL, String Condition)
		{
			String result;
			// AddWhere and SetWhere both pass the work to DBAccess with the OraParser3 factory.
			// They differ in the DBAccess routine they call and in the last flag, false here and
			// true in SetWhere.
			result = DBAccess._AddWhere(SQL, Condition, OraParser3.ParserFactory.Instance, false);
			return result;
		}
		public static String SetWhere(String SQL, String Condition)
		{
			String result;
			result = DBAccess._SetWhere(SQL, Condition, OraParser3.ParserFactory.Instance, true);
			return result;
		}
		public static String DeleteWhere(String SQL)
		{
			String result;
			// Clears the condition by passing an empty string to SetWhere.
			result = SetWhere(SQL, "");
			return result;
		}
		public static String SetOrderBy(String SQL, String Fields)
		{
			String result;
			// SetOrderBy and GetOrderBy parse with the same OraParser3 factory as the WHERE
			// helpers.
			result = DBAccess._SetOrderBy(SQL, Fields, OraParser3.ParserFactory.Instance);
			return result;
		}
		public static String GetOrderBy(String SQL)
		{
			String result;
			result = DBAccess._GetOrderBy(SQL, OraParser3.ParserFactory.Instance);
			return result;
		}
		/// <summary>
		/// Scans from lexem 138 until the end or until lexem 131, 142 or 111, looking for lexem 114
		/// at bracket depth zero. When Fields is given and 104 follows 114 one lexem later, the old
		/// list from addPos to orderPos is replaced by Fields. When no such place exists, " GROUP
		/// BY " plus Fields is inserted after orderPos. SQL without lexem 138 comes back unchanged.
		/// </summary>
		public static String SetGroupBy(String SQL, String Fields)
		{
			int i, count;
			String lexem;
			OraParser3 scaner;
			String tempSQL;
			String result;
			{
				int first = 1;
				// i is 1-based, and each character is written at i - 1, turning every ';' into
				// ','. For example, "a;b" becomes "a,b". A null Fields gives count 0 and skips the
				// loop.
				count = (Fields != null ? Fields.Length : 0);
				i = first;
				if (i <= count)
				{
					count++;
					do
					{
						if(Fields[i - 1] == ';')
						{
							Elrevia.Delphi.Units.System.SetChar(ref Fields, i - 1, ',');
						}
						i++;
					}
					while (i != count);
				}
			}
			tempSQL = SQL;
			scaner = new OraParser3(tempSQL);
			scaner.OmitBlank = false;
			scaner.OmitComment = true;
			try
			{
				if(scaner.ToLexem(138, false) != 0)
				{
					int addPos = 0;
					int orderPos = 0;
					int lextype = scaner.GetNext(out lexem);
					int bracketCount = 0;
					do
					{
						// orderPos holds the PrevPos of the first lexem in the latest unbroken run
						// of -107 lexems, and any other lexem resets it to 0. The stop lexem is
						// never processed, so at the end orderPos marks the run just before it, or
						// stays 0.
						if(lextype == -107)
						{
							if(orderPos == 0)
								orderPos = (int)scaner.PrevPos();
						}
						else 
						{
							orderPos = 0;
							if (lextype == -102)
							{
								if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
								{
									bracketCount++;
								}
								else 
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
									{
										bracketCount--;
									}
							}
							else 
								if ((lextype == 114) && (bracketCount == 0))
								{
									if(Elrevia.Delphi.Units.System.CompareStr(Fields, "") == 0)
									{
										// With no new fields, the cut starts at PrevPrevPos + 1
										// taken at lexem 114. The deleted span then covers the
										// lexems before the list as well as the list itself.
										addPos = (int)(scaner.PrevPrevPos() + 1);
									}
									scaner.GetNext(out lexem);
									// The lexem after 114 is skipped. Only when the next one is
									// 104 is there a list to edit; otherwise addPos is cleared,
									// and a later 114 at depth zero can set it again.
									if(scaner.GetNext(out lexem) == 104)
									{
										if(Elrevia.Delphi.Units.System.CompareStr(Fields, "") != 0)
										{
											scaner.GetNext(out lexem);
											// With new fields, one more lexem is skipped and the
											// cut starts just after it, so only the old list text
											// is replaced.
											addPos = (int)(scaner.CurrPos() + 1);
										}
									}
									else 
									{
										addPos = 0;
									}
								}
						}
						lextype = scaner.GetNext(out lexem);
					}
					while (lextype != 0 && (lextype != 131 && (lextype != 142 && lextype != 111)));
					if(orderPos == 0)
						orderPos = (tempSQL != null ? tempSQL.Length : 0);
					if(addPos > 0)
						Elrevia.Delphi.Units.System.Delete(ref tempSQL, addPos, orderPos - addPos + 1);
					if(Elrevia.Delphi.Units.System.CompareStr(Fields, "") != 0)
					{
						if(addPos == 0)
						{
							addPos = orderPos + 1;
							Fields = " GROUP BY " + Fields;
							// A carriage return anywhere up to the insert point puts the new
							// clause on its own line. For example, SQL of length 20 with no -107
							// run gives addPos 21, so " GROUP BY a,b" is appended.
							if(Elrevia.Delphi.Units.System.Pos("\r", Elrevia.Delphi.Units.System.Copy(tempSQL, 1, addPos)) > 0)
								Fields = "\r\n " + Fields;
						}
						Elrevia.Delphi.Units.System.Insert(Fields, ref tempSQL, addPos);
					}
				}
			}
			finally
			{
				scaner.Free();
			}
			result = tempSQL;
			return result;
		}
		/// <summary>
		/// Replaces the text from just after the lexem that follows 138 up to the first 112 or 119
		/// at bracket depth zero. It inserts Fields there, or only deletes when Fields is empty.
		/// SQL without lexem 138 comes back unchanged.
		/// </summary>
		public static String SetFieldList(String SQL, String Fields)
		{
			int i, count;
			String lexem;
			OraParser3 scaner;
			String tempSQL;
			String result;
			{
				int first = 1;
				count = (Fields != null ? Fields.Length : 0);
				i = first;
				if (i <= count)
				{
					count++;
					do
					{
						if(Fields[i - 1] == ';')
						{
							Elrevia.Delphi.Units.System.SetChar(ref Fields, i - 1, ',');
						}
						i++;
					}
					while (i != count);
				}
			}
			tempSQL = SQL;
			scaner = new OraParser3(tempSQL);
			scaner.OmitBlank = false;
			scaner.OmitComment = true;
			try
			{
				if(scaner.ToLexem(138, false) != 0)
				{
					int startPos;
					int stopPos;
					scaner.GetNext(out lexem);
					// The lexem right after 138 is skipped, and the cut begins one past its
					// CurrPos.
					startPos = (int)(scaner.CurrPos() + 1);
					stopPos = 0;
					int bracketCount = 0;
					int lextype = scaner.GetNext(out lexem);
					do
					{
						// As in the other rewriters, any lexem other than -107 resets stopPos,
						// including -102.
						if(lextype == -107)
						{
							if(stopPos == 0)
								stopPos = (int)scaner.PrevPos();
						}
						else 
							if (lextype == -102)
							{
								stopPos = 0;
								if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
								{
									bracketCount++;
								}
								else 
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
									{
										bracketCount--;
									}
							}
							else 
							{
								stopPos = 0;
							}
						lextype = scaner.GetNext(out lexem);
					}
					while (lextype != 0 && !((lextype == 112 || lextype == 119) && bracketCount == 0));
					// When stopPos is still 0, the cut extends to the text length.
					if(stopPos == 0)
						stopPos = (tempSQL != null ? tempSQL.Length : 0);
					// For example, startPos 8 and stopPos 15 delete eight characters, and Fields
					// is then inserted at position 8.
					Elrevia.Delphi.Units.System.Delete(ref tempSQL, startPos, stopPos - startPos + 1);
					if(Elrevia.Delphi.Units.System.CompareStr(Fields, "") != 0)
						Elrevia.Delphi.Units.System.Insert(Fields, ref tempSQL, startPos);
				}
			}
			finally
			{
				scaner.Free();
			}
			result = tempSQL;
			return result;
		}
		/// <summary>
		/// Works like SetFieldList, but the cut starts after the lexem that follows a 112 at
		/// bracket depth zero. It stops at a closing -107 run before the first lexem that
		/// IsClauseLexem accepts.
		/// </summary>
		public static String SetTableList(String SQL, String Tables)
		{
			int i, count;
			OraParser3 scaner;
			int lextype;
			String lexem;
			String tempSQL;
			String result;
			{
				int first = 1;
				count = (Tables != null ? Tables.Length : 0);
				i = first;
				if (i <= count)
				{
					count++;
					do
					{
						if(Tables[i - 1] == ';')
						{
							Elrevia.Delphi.Units.System.SetChar(ref Tables, i - 1, ',');
						}
						i++;
					}
					while (i != count);
				}
			}
			tempSQL = SQL;
			scaner = new OraParser3(tempSQL);
			scaner.OmitBlank = false;
			scaner.OmitComment = true;
			try
			{
				if(scaner.ToLexem(138, false) != 0)
				{
					int startPos = 0;
					int stopPos = 0;
					lextype = scaner.GetNext(out lexem);
					int bracketCount = 0;
					do
					{
						if(lextype == -107)
						{
							if(stopPos == 0)
								stopPos = (int)scaner.PrevPos();
						}
						else 
						{
							stopPos = 0;
							if (lextype == -102)
							{
								if (Elrevia.Delphi.Units.System.CompareStr(lexem, "(") == 0)
								{
									bracketCount++;
								}
								else 
									if (Elrevia.Delphi.Units.System.CompareStr(lexem, ")") == 0)
									{
										bracketCount--;
									}
							}
							else 
								if ((lextype == 112) && (bracketCount == 0))
								{
									scaner.GetNext(out lexem);
									startPos = (int)(scaner.CurrPos() + 1);
								}
						}
						lextype = scaner.GetNext(out lexem);
					}
					while (lextype != 0 && !scaner.IsClauseLexem(lextype));
					// startPos stays 0 when no lexem 112 at depth zero was seen, and the SQL is
					// then returned untouched.
					if(startPos != 0)
					{
						if(stopPos == 0)
							stopPos = (tempSQL != null ? tempSQL.Length : 0);
						Elrevia.Delphi.Units.System.Delete(ref tempSQL, startPos, stopPos - startPos + 1);
						if(Elrevia.Delphi.Units.System.CompareStr(Tables, "") != 0)
							Elrevia.Delphi.Units.System.Insert(Tables, ref tempSQL, startPos);
					}
				}
			}
			finally
			{
				scaner.Free();
			}
			result = tempSQL;
			return result;
		}
		public static String GetTableList(String SQL)
		{
			String result;
			result = "";
			return result;
		}
		public static int GetSubscriptionPort()
		{
			int result;
			// Reads the value from OraCall.
			result = OraCall.GetSubscriptionPort();
			return result;
		}
		public static void SetSubscriptionPort(int Value)
		{
			// Sessions are disconnected and the pool is cleared before OraCall.FreeOCI runs, and
			// only after both is the new port stored.
			DisconnectSessions();
			OraCall.FreeOCI();
			OraCall.SubscriptionPort = Value;
		}
		/// <summary>
		/// Each class is registered only when GetClass finds nothing under its name, so a repeated
		/// call leaves existing registrations alone.
		/// </summary>
		public static void RegisterFieldClasses()
		{
			if(Classes.GetClass("TCursorField") == null)
				Classes.RegisterClass((ClassReference)TCursorField.CursorFieldFactory.Prototype);
			if(Classes.GetClass("TBFileField") == null)
				Classes.RegisterClass((ClassReference)TBFileField.BFileFieldClassInfo.Instance);
			if(Classes.GetClass("TOraDataSetField") == null)
				Classes.RegisterClass((ClassReference)TOraDataSetField.OraDataSetFieldFactory.Prototype);
			if(Classes.GetClass("TOraReferenceField") == null)
				Classes.RegisterClass((ClassReference)TOraReferenceField.OraReferenceFieldFactory.Prototype);
			if(Classes.GetClass("TOraTimeStampField") == null)
				Classes.RegisterClass((ClassReference)TOraTimeStampField.OraTimeStampFieldFactory.Prototype);
			if(Classes.GetClass("TOraIntervalField") == null)
				Classes.RegisterClass((ClassReference)TOraIntervalField.OraIntervalFieldClassInfo.Instance);
			if(Classes.GetClass("TOraNumberField") == null)
				Classes.RegisterClass((ClassReference)TOraNumberField.NumberFieldFactory.Instance);
			if(Classes.GetClass("TOraXMLField") == null)
				Classes.RegisterClass((ClassReference)TOraXMLField.XmlFieldFactory.Instance);
		}
		/// <summary>
		/// Runs from the finalization list added in the static constructor. Setting Sessions to
		/// null after freeing it makes a second call skip the block.
		/// </summary>
		public static void Finalization()
		{
			try
			{
				if(Sessions != null)
				{
					DisconnectSessions();
					Sessions.Free();
					Sessions = null;
				}
			}
			finally
			{
			}
		}
		/// <summary>
		/// UseDefSession becomes true here, overriding the false from its initializer. Field
		/// classes are registered only when the calling assembly's simple name matches the literal
		/// below under CompareText.
		/// </summary>
		public static void InitializeSessions()
		{
			DefSession = null;
			UseDefSession = true;
			Sessions = new TSessionList();
			ShowRefId = false;
			if(SysUtils.CompareText(System.Reflection.Assembly.GetCallingAssembly().GetName().Name, "Devart.Odac") == 0)
				RegisterFieldClasses();
		}
		private sealed class TypeReferences
		{
			private TSubFieldType TSubFieldType;
			private TCharLength TCharLength;
			private TConnectChangeEvent TConnectChangeEvent;
			private TInfoMessageEvent TInfoMessageEvent;
			private TFailoverState TFailoverState;
			private TFailoverType TFailoverType;
			private TFailoverEvent TFailoverEvent;
			private TOraIsolationLevel TOraIsolationLevel;
			private TSequenceMode TSequenceMode;
			private TCheckMode TCheckMode;
			private TSqlTraceMode TSqlTraceMode;
			private TPlSqlTraceMode TPlSqlTraceMode;
			private TTraceState TTraceState;
			private TSessionList TSessionList;
			private TOraParam TOraParam;
			private TOraParams TOraParams;
			private TLockMode TLockMode;
			private TRefreshMode TRefreshMode;
			private TOraSQLGenerator TOraSQLGenerator;
			private TOraDataSetUpdater TOraDataSetUpdater;
			private TOraDataSetService TOraDataSetService;
			private TOraChangeNotificationEvent TOraChangeNotificationEvent;
			private TBFileStream TBFileStream;
			private TOraDataTypesMap TOraDataTypesMap;
			private TOraUtils TOraUtils;
		}
	}
#pragma warning restore 162, 219, 414
}
