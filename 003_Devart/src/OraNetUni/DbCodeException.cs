/*
 * Exception that carries a numeric error code next to its message. The code is held in the
 * ErrorCode field, which the constructor sets and the Code property reads or replaces. Static
 * helpers take a DbCodeExceptionClass reference and build formatted or help-context exceptions
 * through ExceptionHelper. The other members forward object and class queries to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace OraNetUni
{
	internal partial class DbCodeException : Exception
	{
		
		/// <summary>
		/// Hidden from property browsers. Get and set go straight to ErrorCode with no checks, so
		/// any int, zero and negatives included, is kept as given.
		/// </summary>
		[Browsable(false)]
		public int Code
		{
			get
			{
				int Result;
				Result = this.ErrorCode; return Result;
			}
			set
			{
				this.ErrorCode = value;
			}
		}
		
		/// <summary>
		/// Message goes to the Exception base and Code is stored unchanged, e.g. new
		/// DbCodeException(42, msg).Code returns 42.
		/// </summary>
		public DbCodeException(int Code, string Message) : 
			base(Message)
		{
			this.ErrorCode = Code;
		}
		internal int ErrorCode;
		
		/// <summary>
		/// Each factory here is static and receives the class reference as Self, so the object it
		/// returns is built by ExceptionHelper and not by this constructor.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateFmt(DbCodeExceptionClass Self, [In] string Msg, [In] params object[] Args)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		[TMethod(4u)]
		public static Exception CreateHelp(DbCodeExceptionClass Self, [In] string Msg, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4u)]
		public static Exception CreateFmtHelp(DbCodeExceptionClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		/// <summary>
		/// This is a method, not the Exception.HResult property; it returns ExceptionHelper's value
		/// for this instance.
		/// </summary>
		public int HResult()
		{
			return Elrevia.Vcl.ExceptionHelper.HResult(this);
		}
		/// <summary>
		/// Free and the queries after it pass this instance or the class reference on to
		/// TObjectHelper.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(DbCodeExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(DbCodeExceptionClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DbCodeExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(DbCodeExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(DbCodeExceptionClass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(DbCodeExceptionClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(DbCodeExceptionClass Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
