/*
 * A class reference for TMySqlSession: the static constructor builds the single shared Instance
 * and then runs TMySqlSession's static initialization, and CreateInstance returns a new session
 * built with no arguments.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlSessionUni")]
	public partial class TMySqlSession : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class SessionFactory : Elrevia.Delphi.ClassReference
		{
			public static SessionFactory Instance;
			public SessionFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TMySqlSession).TypeHandle;
			}
			
			static SessionFactory()
			{
				SessionFactory.Instance = new Devart.MyDac.TMySqlSession.SessionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.TMySqlSession).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				// Each call gives a separate session; the factory keeps none of them.
				Result = new TMySqlSession();
				return Result;
			}
		}
	}
}
