// Stand-in for the runtime library's SysUtils unit (its exception constructors), which can't be had; written from its callers.
using System;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The constructors of the original exception classes that take a class reference: each
    /// builds an exception of the referenced class and returns it for the caller to throw.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>An exception of class ExceptClass with Format(Msg, Args) as its message.</summary>
        public static Exception CreateFmt(TClass ExceptClass, string Msg, params object[] Args)
        {
            return Create(ExceptClass, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), 0);
        }

        public static Exception CreateHelp(TClass ExceptClass, string Msg, int AHelpContext)
        {
            return Create(ExceptClass, Msg, AHelpContext);
        }

        public static Exception CreateFmtHelp(TClass ExceptClass, string Msg, object[] Args, int AHelpContext)
        {
            return Create(ExceptClass, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
        }

        /// <summary>The exception's HRESULT (protected on Exception).</summary>
        public static int HResult(Exception E)
        {
            return E.HResult;
        }

        /// <summary>
        /// Builds the exception through the class's (string) constructor, or failing that a plain
        /// Exception with the message. No exception class here keeps a help context, so it is
        /// not stored.
        /// </summary>
        private static Exception Create(TClass ExceptClass, string Msg, int AHelpContext)
        {
            Type t = ExceptClass != null ? ExceptClass.InstanceType() : null;
            Exception result = null;
            if (t != null && typeof(Exception).IsAssignableFrom(t) && !t.IsAbstract)
            {
                ConstructorInfo ctor = t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(string) }, null);
                if (ctor != null)
                    result = (Exception)ctor.Invoke(new object[] { Msg });
            }
            if (result == null)
                result = new Exception(Msg);
            return result;
        }
    }
}
