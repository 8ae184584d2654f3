/*
 * A class reference for HttpException: one shared factory, created when the factory type is first
 * used, that builds HttpException objects through the three constructor shapes the exception
 * offers (none, a message, a message with an inner exception) and returns each as a plain object.
 */
using Elrevia.Delphi.System;
namespace Devart.Dac
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	
	[Elrevia.Delphi.TUnitName("Devart.Dac.CRHttp")]
	public partial class HttpException : System.Exception
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class HttpExceptionFactory : Elrevia.Delphi.ClassReference
		{
			public static HttpExceptionFactory Instance;
			public HttpExceptionFactory() : base()
			{
				// Records the class this reference stands for.
				this.FInstanceTypeHandle = typeof(HttpException).TypeHandle;
			}
			
			static HttpExceptionFactory()
			{
				HttpExceptionFactory.Instance = new Devart.Dac.HttpException.HttpExceptionFactory();
				// Runs HttpException's own static initialization as soon as its factory exists.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.HttpException).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result;
				Result = new HttpException();
				return Result;
			}
			
			public virtual System.Object CreateInstance(string message)
			{
				System.Object Result;
				Result = new HttpException(message);
				return Result;
			}
			
			public virtual System.Object CreateInstance(string message, System.Exception innerException)
			{
				System.Object Result;
				Result = new HttpException(message, innerException);
				return Result;
			}
		}
	}
}
