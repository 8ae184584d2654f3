/*
 * Defines PostgreSQL object helpers: an attribute that carries a type OID, a ref cursor that
 * stores a connection and cursor name and decides from that name whether it can fetch, and static
 * helpers that check and reset a large object's OID. Each class's static constructor first forces
 * the PgObjectsUni unit's class constructor to run, so unit-level state is set up before any of
 * these types is used.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Elrevia.Delphi.Units;
using System.Reflection;

namespace Devart.PgDac
{
	////////////////////////////////////////////////////////////////////////////////
	// TPgAttribute
	[TUnitName("Devart.PgDac.PgObjectsUni")]
	public partial class TPgAttribute : TAttribute 
	{
		/// <summary>
		/// Backing store for TypeOID; it stays 0 until a value is assigned.
		/// </summary>
		internal int                       FTypeOID;
		[Browsable(false)]
		public int TypeOID { get { int Result = FTypeOID; { return Result; } } set { FTypeOID = value; } }
		/// <summary>
		/// RunClassConstructor runs the unit's type initializer at most once, so calling it from
		/// several classes' static constructors is harmless.
		/// </summary>
		static TPgAttribute() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgObjectsUni).TypeHandle); }
		public TPgAttribute() { }
		
	} 
	////////////////////////////////////////////////////////////////////////////////
	// TPgRefCursor
	[TUnitName("Devart.PgDac.PgObjectsUni")]
	public partial class TPgRefCursor : TPgCursor 
	{
		internal TPgSQLConnection       FConnection;
		internal string                 FCursorName;
		/// <summary>
		/// The Disposed_ flag makes repeated Dispose calls skip base.Dispose after the first one.
		/// </summary>
		public override void Dispose() { if (!Disposed_) { base.Dispose(); Disposed_ = true; } }
		/// <summary>
		/// Source must actually be a TPgRefCursor; otherwise the as-casts yield null and the member
		/// access throws. The connection reference is shared with Source, not duplicated.
		/// </summary>
		public void Assign(TPgCursor Source) {
			FCursorName = (Source as TPgRefCursor).CursorName;
			FConnection = (Source as TPgRefCursor).FConnection;
		}
		
		/// <summary>
		/// Sets both fields as given, with no validation; passing a null name leaves the cursor
		/// unable to fetch.
		/// </summary>
		public void Assign(TPgSQLConnection Connection, string CursorName) {
			FConnection  = Connection;
			FCursorName = CursorName;
		}
		
		/// <summary>
		/// Fetching depends only on the name, so a newly constructed cursor, whose name is still
		/// null, reports false.
		/// </summary>
		public override bool CanFetch() { bool Result = !string.IsNullOrEmpty(FCursorName); return Result; }
		[Browsable(false)]
		public string CursorName { get { string Result = FCursorName; return Result; } }
		static TPgRefCursor() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgObjectsUni).TypeHandle); }
		public TPgRefCursor() { }
		
	} 
	////////////////////////////////////////////////////////////////////////////////
	// TPgObjectsUtils
	[TUnitName("Devart.PgDac.PgObjectsUni")]
	public partial class TPgObjectsUtils 
	{
		[TMethod(4u)]
		public static bool GetLargeObjectOIDChanged(TPgObjectsUtils.ObjectHandle Self, TPgSQLLargeObject Obj) {
			if (Obj == null) Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 3975);
			bool Result = Obj.FOID != Obj.FOldOID;
			return Result;
		}
		
		[TMethod(4u)]
		public static void LargeObjectResetOldOID(TPgObjectsUtils.ObjectHandle Self, TPgSQLLargeObject Obj) {
			Obj.ResetOldOID();
		}
		
		/// <summary>
		/// This member and the ones below forward to TObjectHelper, passing either this or Self,
		/// and add no logic of their own.
		/// </summary>
		public void Free() { Elrevia.Delphi.TObjectHelper.Free(this); }
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() { ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this); return result; }

		[TMethod(4u)]
		public static string ClassName(TPgObjectsUtils.ObjectHandle Self) { string result = Elrevia.Delphi.TObjectHelper.ClassName(Self); return result; }
		
		[TMethod(4u)]
		public static bool ClassNameIs(TPgObjectsUtils.ObjectHandle Self, [In] string Name) { bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name); return result; }
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TPgObjectsUtils.ObjectHandle Self) { ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self); return result; }
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TPgObjectsUtils.ObjectHandle Self) { System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self); return result; }
		
		[TMethod(4u)]
		public static bool InheritsFrom(TPgObjectsUtils.ObjectHandle Self, ClassReference AClass) { bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass); return result; }
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TPgObjectsUtils.ObjectHandle Self, [In] string AName) { MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName); return result; }
		
		[TMethod(4u)]
		public static string MethodName(TPgObjectsUtils.ObjectHandle Self, MemberInfo ACode) { string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode); return result; }
		
		public object FieldAddress([In] string AName) { object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName); return result; }
		
		public void Dispatch(ref object Message) { Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message); return; }
		
		static TPgObjectsUtils() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgObjectsUni).TypeHandle); }
		public TPgObjectsUtils() { }
	
	} 
}
