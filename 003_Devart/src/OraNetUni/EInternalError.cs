/*
 * Exception type that adds no state of its own. Its three constructors pass nothing, a message, or
 * a message and an inner exception to Exception. Static factories that take an
 * EInternalErrorFactory reference build formatted or help-context exceptions through
 * ExceptionHelper. Instance and class queries are forwarded to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace OraNetUni
{
	internal partial class EInternalError : Exception
	{
		/// <summary>
		/// Message and inner exception keep Exception's defaults.
		/// </summary>
		public EInternalError() : 
			base()
		{
		}
		
		public EInternalError(string message) : 
			base(message)
		{
		}
		
		/// <summary>
		/// The cause stays available as InnerException.
		/// </summary>
		public EInternalError(string message, Exception innerException) : 
			base(message, innerException)
		{
		}
		
		/// <summary>
		/// Formats Msg with Args through ExceptionHelper; Self names the class to build, not an
		/// existing instance.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateFmt(EInternalErrorFactory Self, [In] string Msg, [In] params object[] Args)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		/// <summary>
		/// Attaches AHelpContext to the built exception together with Msg.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateHelp(EInternalErrorFactory Self, [In] string Msg, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4u)]
		public static Exception CreateFmtHelp(EInternalErrorFactory Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		/// <summary>
		/// A method, not the Exception.HResult property; its value comes from ExceptionHelper for
		/// this instance.
		/// </summary>
		public int HResult()
		{
			return Elrevia.Vcl.ExceptionHelper.HResult(this);
		}
		/// <summary>
		/// This member and those below only forward to TObjectHelper, using either this instance or
		/// the Self class reference.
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
		public static string ClassName(EInternalErrorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(EInternalErrorFactory Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(EInternalErrorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(EInternalErrorFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(EInternalErrorFactory Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(EInternalErrorFactory Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(EInternalErrorFactory Self, MemberInfo ACode)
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
