/*
 * Gives the call-exception type a set of object and class members that all forward to
 * ExceptionHelper and TObjectHelper, so it can be handled through those same helper routines.
 * Instance members pass this to the helper. Static members take an OraCallExceptionFactory as Self
 * instead, and the helper resolves the class from it. The static constructor makes sure OraCall's
 * type initializer has run before anything in this class is used.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using System;
using Elrevia.Delphi.Units;
using OraCall = Devart.Odac.Units.OraCall;
using OraError = Devart.Odac.Units.OraError;
using OraConsts = Devart.Odac.Units.OraConsts;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Security.Permissions;
#pragma warning disable 168, 219, 109, 162
namespace Devart.Odac
{
  public partial class OraCallException : Exception
  {
    
    /// <summary>
    /// Hands the message and its format arguments to ExceptionHelper and gives the built exception
    /// back to the caller; nothing is thrown here.
    /// </summary>
    public static Exception CreateFmt(OraCallExceptionFactory Self, [In] string Msg, [In] params object[] Args)
    {
      return Elrevia.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
    }
    
    public static Exception CreateHelp(OraCallExceptionFactory Self, [In] string Msg, Int32 AHelpContext)
    {
      return Elrevia.Vcl.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }
    
    /// <summary>
    /// Combines both variants: the message is formatted with Args and the help context travels with
    /// it.
    /// </summary>
    public static Exception CreateFmtHelp(OraCallExceptionFactory Self, [In] string Msg, [In] object[] Args, Int32 AHelpContext)
    {
      return Elrevia.Vcl.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    
    public Int32 HResult()
    {
      return Elrevia.Vcl.ExceptionHelper.HResult(this);
    }
    
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// The class-level queries from here down take the factory rather than an instance, so they can
    /// be answered before any exception object exists.
    /// </summary>
    public static string ClassName(OraCallExceptionFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(OraCallExceptionFactory Self, [In] string Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static Elrevia.Delphi.ClassReference ClassParent(OraCallExceptionFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(OraCallExceptionFactory Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(OraCallExceptionFactory Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(OraCallExceptionFactory Self, [In] string AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(OraCallExceptionFactory Self, MemberInfo ACode)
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
    
    /// <summary>
    /// Forces OraCall's static constructor to run first, so whatever it sets up is ready before
    /// this class is touched.
    /// </summary>
    static OraCallException()
    {
      RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
    }
    
    /// <summary>
    /// The three constructors only pass the message and inner exception on to System.Exception and
    /// add no state of their own.
    /// </summary>
    public OraCallException()
    {
    }
    
    public OraCallException(string message) : base(message)
    {
    }
    
    public OraCallException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }
  
}
#pragma warning restore 168, 219, 109, 162
