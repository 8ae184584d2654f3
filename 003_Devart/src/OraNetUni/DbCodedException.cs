/*
 * Exception that carries an int code beside its message, using the same layout as DbCodeException.
 * The constructor stores the code in ErrorCode, and Code exposes that field for reading and
 * writing. Static factories take a DbCodedExceptionClass reference and delegate to
 * ExceptionHelper. Instance and class queries are passed on to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace OraNetUni
{
	internal partial class DbCodedException : Exception
	{
		
		/// <summary>
		/// Not shown in property browsers. Reads and writes ErrorCode directly without validation,
		/// so a later set replaces the code that handlers will see.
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
		/// For example, new DbCodedException(7, text) passes text to Exception and leaves Code at
		/// 7.
		/// </summary>
		public DbCodedException(int Code, string Message) : 
			base(Message)
		{
			this.ErrorCode = Code;
		}
		internal int ErrorCode;
		
		/// <summary>
		/// Msg is formatted with Args by ExceptionHelper. Self names the class to build, so no
		/// existing instance is needed.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateFmt(DbCodedExceptionClass Self, [In] string Msg, [In] params object[] Args)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		/// <summary>
		/// Builds an exception whose help context is AHelpContext, with Msg as its text.
		/// </summary>
		[TMethod(4u)]
		public static Exception CreateHelp(DbCodedExceptionClass Self, [In] string Msg, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		[TMethod(4u)]
		public static Exception CreateFmtHelp(DbCodedExceptionClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
		{
			return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		/// <summary>
		/// Declared as a method rather than the inherited HResult property; its value comes from
		/// ExceptionHelper.
		/// </summary>
		public int HResult()
		{
			return Elrevia.Vcl.ExceptionHelper.HResult(this);
		}
		/// <summary>
		/// From here on, each member forwards this instance or the Self class reference to
		/// TObjectHelper and returns its result unchanged.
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
		public static string ClassName(DbCodedExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(DbCodedExceptionClass Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DbCodedExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(DbCodedExceptionClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(DbCodedExceptionClass Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(DbCodedExceptionClass Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(DbCodedExceptionClass Self, MemberInfo ACode)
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
