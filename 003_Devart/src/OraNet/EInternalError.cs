/*
 * Internal-error exception type that layers Delphi-style class members over a plain .NET
 * exception. Its three constructors map onto the standard Exception ones. The static CreateFmt,
 * CreateHelp and CreateFmtHelp take the EInternalErrorFactory class reference as Self and let
 * ExceptionHelper build the instance. Type queries, Free and Dispatch forward to TObjectHelper,
 * passing either this instance or the factory.
 */
namespace OraNet {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    
    internal partial class EInternalError
            : Exception {
        public EInternalError() {
        }
        
        public EInternalError(string message) : 
                base(message) {
        }
        
        public EInternalError(string message, Exception innerException) : 
                base(message, innerException) {
        }
        
        /// <summary>
        /// Args is a params array, so format arguments can follow the message inline; the
        /// formatting itself happens in ExceptionHelper.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(EInternalError.EInternalErrorFactory Self, [In()] string Msg, [In()] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        /// <summary>
        /// The help context goes to ExceptionHelper together with the unformatted message.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateHelp(EInternalError.EInternalErrorFactory Self, [In()] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        /// <summary>
        /// Args cannot be params here because a trailing help-context argument follows it.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmtHelp(EInternalError.EInternalErrorFactory Self, [In()] string Msg, [In()] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        
        /// <summary>
        /// Declared as a method, so a call written HResult() reaches ExceptionHelper with this
        /// exception.
        /// </summary>
        public int HResult() {
            return ExceptionHelper.HResult(this);
        }
        
        public void Free() {
            // Delphi-style release call, forwarded to TObjectHelper with this instance.
            TObjectHelper.Free(this);
        }
        
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(EInternalError.EInternalErrorFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(EInternalError.EInternalErrorFactory Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EInternalError.EInternalErrorFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(EInternalError.EInternalErrorFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(EInternalError.EInternalErrorFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(EInternalError.EInternalErrorFactory Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(EInternalError.EInternalErrorFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class EInternalErrorFactory : Elrevia.Delphi.ClassReference
        {
            public static EInternalErrorFactory Instance;
            public EInternalErrorFactory()
            {
                // Binds the factory to EInternalError's runtime type handle.
                FInstanceTypeHandle = typeof(EInternalError).TypeHandle;
            }
            static EInternalErrorFactory()
            {
                // Builds the shared factory instance once, then runs EInternalError's static
                // constructor so the exception type is initialised before the factory is used.
                Instance = new EInternalErrorFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInternalError).TypeHandle);
            }
        }
    }
}
