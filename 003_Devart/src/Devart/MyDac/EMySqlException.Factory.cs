/*
 * A class reference for EMySqlException offering six ways to build it: three error-code forms
 * (code alone, code with message, code with format arguments and message) and the three standard
 * exception forms. Each CreateInstance calls the constructor of the same shape and returns the
 * result as an object; the single Instance is created in the static constructor.
 */
using Elrevia.Delphi.System;
namespace Devart.MyDac
{
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Devart.MyDac.MySqlErrorsUni")]
	public partial class EMySqlException : System.Exception
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class ExceptionFactory : Elrevia.Delphi.ClassReference
		{
			public static ExceptionFactory Instance;
			public ExceptionFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(EMySqlException).TypeHandle;
			}
			
			static ExceptionFactory()
			{
				ExceptionFactory.Instance = new Devart.MyDac.EMySqlException.ExceptionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.EMySqlException).TypeHandle);
			}
			
			public virtual System.Object CreateInstance(int ErrorCode)
			{
				System.Object Result;
				Result = new EMySqlException(ErrorCode);
				return Result;
			}
			
			/// <summary>
			/// Msg becomes the exception message as it is.
			/// </summary>
			public virtual System.Object CreateInstance(int ErrorCode, string Msg)
			{
				System.Object Result;
				Result = new EMySqlException(ErrorCode, Msg);
				return Result;
			}
			
			/// <summary>
			/// The message is the code's template filled from Args, with Msg appended after a colon
			/// when it is not empty.
			/// </summary>
			public virtual System.Object CreateInstance(int ErrorCode, [In]object[] Args, string Msg)
			{
				System.Object Result;
				Result = new EMySqlException(ErrorCode, Args, Msg);
				return Result;
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new EMySqlException();
				return Result;
			}
			
			public virtual System.Object CreateInstance(string message)
			{
				System.Object Result;
				Result = new EMySqlException(message);
				return Result;
			}
			
			public virtual System.Object CreateInstance(string message, System.Exception innerException)
			{
				System.Object Result;
				Result = new EMySqlException(message, innerException);
				return Result;
			}
		}
	}
}
