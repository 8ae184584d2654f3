/*
 * A class reference for TMySqlResultSet, created once in the static constructor, with three ways
 * to build a result set: for a session alone, for a session with field descriptions and a result
 * bind set, or with nothing.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlResultSetUni")]
	public partial class TMySqlResultSet : System.IDisposable
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ObjectHandle : Elrevia.Delphi.ClassReference
		{
			public static ObjectHandle Instance;
			public ObjectHandle() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlResultSet).TypeHandle;
			}
			
			static ObjectHandle()
			{
				ObjectHandle.Instance = new Devart.MyDac.TMySqlResultSet.ObjectHandle();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlResultSet).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(Devart.MyDac.TMySqlSession session)
			{
				System.Object Result;
				Result = new TMySqlResultSet(session);
				return Result;
			}
			
			/// <summary>
			/// fieldCount is passed separately from the fields array, so the two are not checked
			/// against each other here.
			/// </summary>
			public virtual System.Object CreateInstance(Devart.MyDac.TMySqlSession session, Devart.MyDac.TMySqlFieldInfo[] fields, int fieldCount, Devart.MyDac.TMySqlBinds resultBind)
			{
				System.Object Result;
				Result = new TMySqlResultSet(session, fields, fieldCount, resultBind);
				return Result;
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new TMySqlResultSet();
				return Result;
			}
		}
	}
}
