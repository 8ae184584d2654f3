/*
 * Class reference for TMySqlStmt. Its one shared Instance creates statements tied to a given
 * session, and its static constructor runs TMySqlStmt's static constructor first.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlStmtUni")]
	public partial class TMySqlStmt : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class StmtClassRef : Elrevia.Delphi.ClassReference
		{
			public static StmtClassRef Instance;
			public StmtClassRef() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlStmt).TypeHandle;
			}
			
			static StmtClassRef()
			{
				StmtClassRef.Instance = new Devart.MyDac.TMySqlStmt.StmtClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlStmt).TypeHandle);
			}
			
			/// <summary>
			/// The statement takes its session at construction. This factory offers no overload
			/// without one.
			/// </summary>
			public virtual System.Object CreateInstance(Devart.MyDac.TMySqlSession session)
			{
				System.Object Result;
				// The session argument is passed to the constructor unchanged.
				Result = new TMySqlStmt(session);
				return Result;
			}
		}
	}
}
