using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.SQLiteDac;
namespace Devart.SQLiteDac
{
	/// <summary>
	/// This is a descendant of LiteCollationDesc, implementing work with Unicode collations.
	/// Use this to create your own collations. For this, inherit a class from TLiteWideCollationDesc,
	/// override its DoCollate method and register this class in an instance of TSQLiteFunctionManager.
	/// You'll find more detailed information in SQLite help.
	/// </summary>
	/// <example>
	/// using System;
	/// using System.Text;
	/// using System.Data;
	/// using Elrevia.Data.Common;
	/// using Elrevia.Vcl;
	/// using Elrevia.Delphi;
	/// using Elrevia.Delphi.System;
	/// using Devart;
	/// using MyReportDotNet;
	/// using Devart.Dac;
	/// using Devart.SQLiteDac;
	/// using Elrevia.Delphi.Data;
	/// using System.Data.OleDb;
	/// using System.Data.Odbc;
	/// 
	/// //create an instance of a collation class
	/// TLiteWideCollationDesc LiteWideCollationDesc1 = new TLiteWideCollationDesc(SQLite1, "Descending", Descending);
	///
	/// private static int Descending(string Str1, string Str2)
	/// {
	///   int Result;
	///   if (Str1.CompareTo(Str2) > 0)
	///     Result = -1;
	///   else
	///     if (Str1 == Str2)
	///       Result = 0;
	///   else
	///     Result = 1;
	///   return Result;
	/// }
	///</example>
	[TUnitName("Devart.SQLiteDac.LiteCollationUni")]
	public partial class TLiteWideCollationDesc : TCustomLiteCollationDesc
	{
		// Collation function
		internal Devart.SQLiteDac.TLiteWideCollation FLiteWideCollation;
		/// <summary>
		/// The callback's result is returned to SQLite unchanged, so its sign alone decides the
		/// order: negative puts the first string first, zero treats the two as equal, positive puts
		/// it second.
		/// </summary>
		protected internal override int DoCollate(int StrSize1, [In] System.IntPtr pStr1, int StrSize2, [In] System.IntPtr pStr2)
		{
			int result;
			// Unicode databases hand the operands to GetWideStr; other databases read them with
			// GetAnsiStr and pass them on, so the callback receives strings in both cases.
			if ((this.FConnection as Devart.SQLiteDac.TSQLiteConnection).IsUnicodeDataBase())
				result = this.FLiteWideCollation(this.GetWideStr(StrSize1, pStr1), this.GetWideStr(StrSize2, pStr2));
			else
				result = this.FLiteWideCollation(Elrevia.Delphi.Units.System.AnsiToString(this.GetAnsiStr(StrSize1, pStr1).Data), Elrevia.Delphi.Units.System.AnsiToString(this.GetAnsiStr(StrSize2, pStr2).Data));
			return result;
		}
		/// <summary>
		/// Creates the instance of the TLiteWideCollationDesc class.
		/// </summary>
		/// <param name="Connection">
		/// Specifies the connection, to which an instance of this class will be attached.
		/// </param>
		/// <param name="Name">
		/// Specifies the name of the collation
		/// </param>
		/// <param name="LiteWideCollation"> 
		/// Specifies the collation function that will be registered for a particular connection.
		/// </param>
		public TLiteWideCollationDesc(Devart.Dac.TCRConnection Connection, string Name, Devart.SQLiteDac.TLiteWideCollation LiteWideCollation) : base(Connection, Name)
		{
			this.FLiteWideCollation = LiteWideCollation;
		}
		/// <summary>
		/// <para>Specifies the collation function that will be registered for a particular connection.</para>
		/// </summary>
		[BrowsableAttribute(false)]
		public event Devart.SQLiteDac.TLiteWideCollation LiteWideCollation
		{
			// Adding a handler replaces the stored delegate instead of combining it, so only the
			// most recently added handler is ever called.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_LiteWideCollation(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removal compares delegate objects by reference, so passing a separately created
				// delegate for the same method leaves the stored one in place.
				if ((object)this.get_LiteWideCollation() == (object)value)
				this.set_LiteWideCollation(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.SQLiteDac.TLiteWideCollation get_LiteWideCollation()
		{
			Devart.SQLiteDac.TLiteWideCollation result = this.FLiteWideCollation;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_LiteWideCollation(Devart.SQLiteDac.TLiteWideCollation Value)
		{
			this.FLiteWideCollation = Value;
		}
		/// <summary>
		/// Runs the unit's class constructor so its initialization has happened before this class
		/// is first used.
		/// </summary>
		static TLiteWideCollationDesc()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteCollationUni).TypeHandle);
		}
	}
}
namespace Devart.SQLiteDac
{
	/// <summary>
	/// SQLiteFunctionManager is a SQLite function controller. It helps to register a function,
	/// that extends the standard set of functions, that work on a SQLite data server, with
	/// your database application for a specified TSQLiteConnection component.
	/// The TSQLiteFunctionManager class allows to create multiple instances of function collections
	/// for different TSQLiteConnection components, which makes it possible to combine in a single application
	/// different extensions of a SQLite data server functional capabilities. Such extensions in various
	/// DBMSs are often realized through stored procedures, triggers and packages.
	/// In SQLite, another mechanism is used - you can register in your program functions,
	/// which work with necessary changes you need on a SQLite server.
	/// </summary>
	/// <example>
	/// Consider creating your own SUBSTR function:
	/// //Register the function:
	/// SQLiteFunctionManager1.RegisterFunction("SUBSTR", 3, SQLiteSubstr);
	/// //Write an email organizer to find emails of a certain domain by mask:
	/// sqlQuery1.Text = "select * from WHERE SUBSTR(email, instr(email, '@'), LENGTH(email)) = '" +  this.Edit1.Text + "'";
	///
	/// //Now the function itself!
	/// private void SQLiteSubstr(TLiteFunctionParams Params)
	/// {
	///   string Result = "";
	///   string s=(string)Params[0];
	///   int start=(int)Params[1];
	///   int len=(int)Params[2];
	///   if (start > 0)
	///     start--; // SQLite uses 1-based indexes
	///   if ((len < 0) || ((len + start) > s.Length))
	///     len = s.Length;
	///   try
	///   {                
	///     Result = s.Substring(start, len);
	///   }
	///   catch 
	///   {
	///     Result = "";
	///   }
	///       
	///   Params.ReturnResult(Result);
	/// }
	///
	/// </example>
	[TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
	public partial class TSQLiteFunctionManager : IDisposable
	{ 
		/// <summary>
		/// Contains the instance of the TLiteConnection component.
		/// Is used to create functions for a SQLite data server.
		/// </summary>
		internal Devart.Dac.TCRConnection FConnection;
		/// <summary>
		/// Contains the list of functions for a SQLite data server.
		/// </summary>
		internal Elrevia.Vcl.TList FFunctionList;
		/// <summary>
		/// Set by Dispose so a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Creates a function for the specified connection.
		/// </summary>
		/// <param name="LiteFunctionDesc">
		/// The parameter to pass an instance of the TLiteFunctionDesc class to.
		/// </param>
		protected internal void InternalAddFunction(Devart.SQLiteDac.TCustomLiteFunctionDesc LiteFunctionDesc)
		{
			// A name and parameter count identify one entry, so an existing match is unregistered
			// and freed before the new descriptor is registered. The list never holds two entries
			// for the same pair.
			Devart.SQLiteDac.TCustomLiteFunctionDesc existing = this.FindFunction(LiteFunctionDesc.Name, LiteFunctionDesc.ParamCount);
			if (existing != null)
				this.InternalRemoveFunction(existing);
			// The descriptor joins the list only after registration succeeds. If RegisterFunction
			// throws, the new descriptor is not listed and any replaced entry is already gone.
			LiteFunctionDesc.RegisterFunction();
			this.FFunctionList.Add(LiteFunctionDesc);
		}
		/// <summary>
		/// Releases the instance of the TLiteFunctionDesc class on you database application close.
		/// </summary>
		/// <param name="LiteFunctionDesc">
		/// The parameter to pass an instance of the TLiteFunctionDesc class to.
		/// </param>
		protected internal void InternalRemoveFunction(Devart.SQLiteDac.TCustomLiteFunctionDesc LiteFunctionDesc)
		{
			// Unregisters, unlists and frees in that order; the caller must not use the descriptor
			// afterwards.
			LiteFunctionDesc.UnregisterFunction();
			this.FFunctionList.Remove(LiteFunctionDesc);
			LiteFunctionDesc.Free();
		}
		/// <summary>
		/// Description of the FindFunction function.
		/// </summary>
		/// <param name="Name">
		/// The name of the function.
		/// </param>
		/// <param name="ParamCount">
		/// The number of the function parameters.
		/// </param>
		protected internal Devart.SQLiteDac.TCustomLiteFunctionDesc FindFunction(string Name, int ParamCount)
		{
			Devart.SQLiteDac.TCustomLiteFunctionDesc result;
			int i;
			i = 0;
			// An empty list skips the loop and yields null.
			int upper = this.FFunctionList.Count - 1;
			if (upper >= i)
			{
				upper++;
				do
				{
					result = this.FFunctionList[i] as Devart.SQLiteDac.TCustomLiteFunctionDesc;
					// The name and parameter count must both match, so "F" with 2 parameters and
					// "F" with 3 are separate entries. The first match is returned.
					if (Elrevia.Delphi.Units.System.CompareStr(result.Name, Name) == 0 && result.ParamCount == ParamCount)
						return result;
					i++;
				}
				while (i != upper);
			}
			result = null;
			return result;
		}
		/// <summary>
		/// Unregisters all function.
		/// </summary>
		protected internal void UnRegistrAllFunctions()
		{
			int i;
			// Read once before the loop. When the connection is closed, descriptors are freed
			// without being unregistered.
			bool Connected = this.FConnection.GetConnected();
			int first = 0;
			int upper = this.FFunctionList.Count - 1;
			i = first;
			if (upper >= i)
			{
				upper++;
				do
				{
					if (Connected)
						(this.FFunctionList[i] as Devart.SQLiteDac.TCustomLiteFunctionDesc).UnregisterFunction();
					(this.FFunctionList[i] as Devart.SQLiteDac.TCustomLiteFunctionDesc).Free();
					i++;
				}
				while (i != upper);
			}
			// Cleared after every entry has been freed, so the list holds no freed descriptors.
			this.FFunctionList.Clear();
		}
		/// <summary>
		/// Creates an instance of the TSQLiteFunctionManager class.
		/// </summary>
		/// <param name="Connection">
		/// The link to a properly configured instance of the TLiteConnection class,
		/// used to create functions accessible for queries from a given instance of the TLiteConnection class.
		/// </param>
		/// <example>
		/// using System;
		/// using System.Collections;
		/// using System.Text;
		/// using System.Collections.Specialized;
		/// using System.Text.RegularExpressions;
		/// using System.ComponentModel;
		/// using System.Runtime.InteropServices;
		/// using System.Data;
		/// using Elrevia.Data.Common;
		/// using Elrevia.Vcl;
		/// using Elrevia.Delphi;
		/// using Elrevia.Delphi.System;
		/// using Devart;
		/// using MyReportDotNet;
		/// using Devart.Dac;
		/// using Devart.SQLiteDac;
		/// using Elrevia.Delphi.Data;
		/// using System.Data.OleDb;
		/// using System.Data.Odbc;
		/// using SQLiteTry.Forms;
		/// 
		/// public partial class FormMainDForm : TDForm
		/// {
		///   //Here is a private field.
		///   // SQLiteAdditionalFunctions - will allow you to provide additional functions instead of standard.
		///   // SQLiteDropFunctions       - will allow you to exclude functions with standard behavior.
		///   // FSQLiteFunctionManager    - will allow you to add new functions.
		///   private TSQLiteFunctionManager FSQLiteFunctionManager;
		/// 
		///   public FormMainDForm()
		///   {
		///     //Here you can see itializing of FSQLiteFunctionManager field.
		///     this.FSQLiteFunctionManager = new TSQLiteFunctionManager((TCRConnection)SQLite1);
		///   }
		/// 	 
		///   public override void Dispose()
		///   {
		///     base.Dispose();
		///     //Here you can see releasing of FSQLiteFunctionManager field.
		///     this.FSQLiteFunctionManager.Dispose();
		///   }
		/// }
		/// </example>
		public TSQLiteFunctionManager(Devart.Dac.TCRConnection Connection)
		{
			this.FConnection = Connection;
			this.FFunctionList = new Elrevia.Vcl.TList();
		}
		/// <summary>
		/// Releases a created instance of the TLiteFunctionManager class.
		/// </summary>
		public virtual void Dispose()
		{
			// Unregisters and frees every function the manager owns, then its list; later calls do
			// nothing.
			if (! this.Disposed_)
			{
				this.UnRegistrAllFunctions();
				this.FFunctionList.Free();
				this.Disposed_ = true;
			}
		}
		/// <summary>
		/// Registers a new function for SQLite.
		/// </summary>
		/// <param name="Name">
		/// Name of a registered function.
		/// </param>
		/// <param name="ParamCount">
		/// The number of the function parameters. Specifies what kind of the function to register.
		/// A function, to which a certain server function will be mapped, is determined from a
		/// couple: the name of the server function and the number of its parameters.
		/// </param>
		/// <param name="LiteFunction">
		/// Provides a link to a procedure, that you create for a newly registered function.
		/// This procedure must have a set of parameters exactly defined by SQLite developers.
		/// Independently of the number of the function parameters, all of them must be passed
		/// in the form of a single parameter, which is a pointer to the procedure.
		/// </param>
		public void RegisterFunction(string Name, int ParamCount, Devart.SQLiteDac.TLiteFunction LiteFunction)
		{
			// The manager owns this descriptor and frees it on replacement, unregistration or
			// disposal.
			Devart.SQLiteDac.TCustomLiteFunctionDesc LiteFunctionDesc = new Devart.SQLiteDac.TLiteFunctionDesc(this.FConnection, Name, ParamCount, LiteFunction);
			this.InternalAddFunction(LiteFunctionDesc);
		}
		/// <summary>
		/// Unregisters functions.
		/// </summary>
		/// <param name="Name">
		/// Name of a registered function.
		/// </param>
		/// <param name="ParamCount">
		/// The number of function parameters. Specifies what kind of the function to register.
		/// </param>
		public void UnRegisterFunction(string Name, int ParamCount)
		{
			// A name and parameter count that were never registered are ignored without error.
			Devart.SQLiteDac.TCustomLiteFunctionDesc LiteFunctionDesc = this.FindFunction(Name, ParamCount);
			if (LiteFunctionDesc != null)
				this.InternalRemoveFunction(LiteFunctionDesc);
		}
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		static TSQLiteFunctionManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteFunctionUni).TypeHandle);
		}
	}
	/// <summary>
	/// The class that holds detailed information about a SQLite function.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteFunctionUni")]
	public partial class TLiteFunctionDesc : TCustomLiteFunctionDesc
	{
		// Function that implements a new SQLite function.
		internal Devart.SQLiteDac.TLiteFunction FLiteFunction;
		protected internal override void DoFunction(System.IntPtr Context, int ParamCount, System.IntPtr pData)
		{
			// Parameters are read from the native context, and whatever the callback returns
			// becomes the SQL result.
			object Result = this.FLiteFunction(this.GetInParams(Context, ParamCount, pData));
			this.SetResult(Context, Result);
		}
		/// <summary>
		/// Creates the instance of the TLiteFunctionDesc class.
		/// </summary>
		/// <param name="Connection">
		/// Identifies a connection for which a function is created and defines the instance of the TSQLiteConnection class.
		/// </param>
		/// <param name="Name">
		/// The name of a function located after the RegisterFunction instruction in the main form of your application.
		/// </param>
		/// <param name="ParamCount">
		/// Function parameters.
		/// </param>
		/// <param name="LiteFunction">
		/// Defines functions provided by you after the RegisterFunction instruction in the main form of your application.
		/// </param>
		public TLiteFunctionDesc(Devart.Dac.TCRConnection Connection, string Name, int ParamCount, Devart.SQLiteDac.TLiteFunction LiteFunction) : base(Connection, Name, ParamCount)
		{
			this.FLiteFunction = LiteFunction;
		}
		/// <summary>
		/// Function that implements a new SQLite function.
		/// </summary>
		[BrowsableAttribute(false)]
		public event Devart.SQLiteDac.TLiteFunction LiteFunction
		{
			// As with collations, adding replaces the delegate, and removal clears it only for the
			// identical delegate object.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_LiteFunction(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)this.get_LiteFunction() == (object)value)
				this.set_LiteFunction(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Devart.SQLiteDac.TLiteFunction get_LiteFunction()
		{
			Devart.SQLiteDac.TLiteFunction result = this.FLiteFunction;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_LiteFunction(Devart.SQLiteDac.TLiteFunction Value)
		{
			this.FLiteFunction = Value;
		}
		static TLiteFunctionDesc()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteFunctionUni).TypeHandle);
		}
	}
}
