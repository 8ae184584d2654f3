/*
 * Gives the EIdTCPServerError exception a factory object that can build it through any of three
 * constructor overloads, so code holding the factory can create the exception without naming its
 * type. The static constructor creates one shared prototype factory and then makes sure the
 * exception class's own static constructor has run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace IdTCPServer
{
	//********************************************
	//* Delphi-Class
	//********************************************
	[TUnitNameAttribute("IdTCPServer")]
	public partial class EIdTCPServerError : IdException.EIdException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EIdTCPServerErrorMetaClass : IdException.EIdException.EIdExceptionFactory
		{
			/// <summary>
			/// Shared factory created once by the static constructor below, before the exception
			/// class's static constructor is forced to run.
			/// </summary>
			public static EIdTCPServerErrorMetaClass prototypeInstance;
			//--------------------------------------------------------------
			public EIdTCPServerErrorMetaClass() :base()
			{
				// Records which runtime type this factory produces.
				FInstanceTypeHandle = typeof(EIdTCPServerError).TypeHandle;
				// Sets the base exception's factory as the parent, matching EIdTCPServerError
				// deriving from EIdException.
				FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
			}
			//--------------------------------------------------------------
			//=== Static Constructor =======================
			static EIdTCPServerErrorMetaClass()
			{
				//--------------------------------------------------------------
				prototypeInstance = new EIdTCPServerError.EIdTCPServerErrorMetaClass();
				//--------------------------------------------------------------
				RuntimeHelpers.RunClassConstructor(typeof(EIdTCPServerError).TypeHandle);
				//--------------------------------------------------------------
			}
			//=== Virtuelle Konstruktoren ==================
			public override object CreateInstance(string AMsg)//Create(const AMsg: string);
			{
				// Each override returns the new exception typed as object to match the base
				// factory's signatures; this one passes the message through.
				object Result = new EIdTCPServerError(AMsg);
				return Result;
			}
			//-----
			public override object CreateInstance()//Create();
			{
				object Result = new EIdTCPServerError();
				return Result;
			}
			//-----
			public override object CreateInstance(string message, Exception innerException)//Create(message, innerException);
			{
				// Keeps the wrapped inner exception alongside the message.
				object Result = new EIdTCPServerError(message, innerException);
				return Result;
			}
		}
	}
}
