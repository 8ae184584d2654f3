/*
 * Runs a query through TPgSQLProtocol and keeps the whole result in memory as text. Open executes
 * the statement, takes its field count, then fetches rows in batches of 25. During each fetch the
 * protocol calls FetchFieldProc per field, which appends the decoded value to one flat string
 * list, and the indexer maps a field and record number back into that list. TPgSQLLargeObjectsAPI
 * holds integers named after the server's large-object functions. Both types carry thin
 * TObjectHelper wrappers for Delphi-style class and object methods.
 */
namespace Devart.PgDac
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using ComponentModel = System.ComponentModel;

	[TUnitName("Devart.PgDac.PgSQLProtocolUni")]
	public partial class TPgSQLResultSet : IDisposable
	{
		internal TPgSQLProtocol FProtocol;
		/// <summary>
		/// Holds values in record order: all fields of record 0, then record 1, and so on.
		/// </summary>
		internal TStrings FValues;
		internal int FRecordsCount;
		internal int FFieldsCount;
		protected internal bool Disposed_;

		/// <summary>
		/// Row and FieldNo are ignored. A value's place in FValues comes only from call order, so
		/// GetValue's arithmetic relies on fields arriving row by row. A zero Size stores an empty
		/// string and reads nothing.
		/// </summary>
		internal void FetchFieldProc(TPgSQLNet Source, int Size, IntPtr FetchBlock, int Row, int FieldNo)
		{
			if (Size == 0)
				FValues.Add("");
			else
				FValues.Add(Encoding.Default.GetString(Source.ReadString(Size).Data));
		}
		
		internal AnsiString GetValue(int FieldNo, int RecordNo)
		{
			AnsiString __temp_function_result = default(AnsiString);
			// Example: with 3 fields per record, field 1 of record 2 is item 2*3+1 = 7. The text
			// is encoded back with the same default code page that FetchFieldProc used to decode
			// it.
			__temp_function_result.Data = Encoding.Default.GetBytes(FValues[(RecordNo * FFieldsCount) + FieldNo]);
			return __temp_function_result;
		}

		public TPgSQLResultSet(TPgSQLProtocol Protocol)
		{
			FProtocol = Protocol;
			FValues = new TStringList();
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FValues.Free();
				Disposed_ = true;
			}
		}
		
		public void Open([In] AnsiString SQL)
		{
			// Clearing first lets one instance be reopened for another query. FFieldsCount is
			// replaced once the statement has run.
			FValues.Clear();
			FRecordsCount = 0;
			TPgSQLStatement Stmt = new TPgSQLStatement();
			try
			{
				FProtocol.InternalExecuteStmt(Stmt, SQL, true);
				FFieldsCount = Stmt.FFieldsCount;
				while (!FProtocol.NoData(Stmt))
				{
					// Grows the capacity before each batch of up to 25 rows. The count adds the
					// number FetchStmt returns rather than a fixed 25.
					FValues.Capacity = FValues.Capacity + 25;
					FRecordsCount += FProtocol.FetchStmt(Stmt, 25, IntPtr.Zero, FetchFieldProc);
				}
			}
			finally
			{
				// Runs even when execution or fetching throws. Values fetched before a failure
				// remain in FValues.
				FProtocol.CloseStmt(Stmt);
				Stmt.Free();
			}
		}

		[ComponentModel.Browsable(false)]
		public int RecordsCount
		{
			get
			{
				int __temp_property_result2 = default(int);
				__temp_property_result2 = FRecordsCount;
				return __temp_property_result2;
			}
		}
		
		[ComponentModel.Browsable(false)][System.Runtime.CompilerServices.IndexerName("Value")]
		public AnsiString this[int FieldNo, int RecordNo]
		{
			get
			{
				AnsiString __temp_property_result3 = default(AnsiString);
				__temp_property_result3 = GetValue(FieldNo, RecordNo);
				return __temp_property_result3;
			}
		}

		/// <summary>
		/// These static class functions and the instance methods below delegate to TObjectHelper,
		/// giving the class Delphi TObject-style members.
		/// </summary>
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(ClassSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(ClassSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ClassSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(ClassSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(ClassSelf Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(ClassSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(ClassSelf Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	[TUnitName("Devart.PgDac.PgSQLProtocolUni")]
	public partial class TPgSQLLargeObjectsAPI
	{
		/// <summary>
		/// One public integer per large-object function name. This class neither sets nor reads
		/// them.
		/// </summary>
		public int lo_creat;
		public int lo_create;
		public int lo_open;
		public int lo_write;
		public int lo_read;
		public int lo_lseek;
		public int lo_tell;
		public int lo_close;
		public int lo_unlink;

		/// <summary>
		/// These are the same TObjectHelper delegates as on TPgSQLResultSet.
		/// </summary>
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName(ClassSelf Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs(ClassSelf Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ClassSelf Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo(ClassSelf Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom(ClassSelf Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(ClassSelf Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName(ClassSelf Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
