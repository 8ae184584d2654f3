/*
 * Protocol-level error type that pairs a message with a numeric code. Its only constructor takes
 * both: it passes the message to Exception and keeps the code in ErrorCode2, which the Code
 * property exposes for reading and overwriting. Formatted and help-context creation go through
 * ExceptionHelper with NetProtocolExceptionFactory as Self. Class-type queries, Free and Dispatch
 * forward to TObjectHelper. The nested NetProtocolExceptionFactory is the class reference that
 * those static members receive.
 */
namespace OraNet {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    
    internal partial class NetProtocolException
            : Exception {
        /// <summary>
        /// The one field holding the code; the constructor and the Code setter are its only writers
        /// here.
        /// </summary>
        internal int ErrorCode2;
        
        public NetProtocolException(int Code, string Message)
                : base(Message) {
            // No parameterless or message-only constructor is declared, so every direct
            // construction must supply a code.
            this.ErrorCode2 = Code;
        }
        
        /// <summary>
        /// Getter and setter use ErrorCode2 directly with no validation; any int, negative values
        /// included, is accepted.
        /// </summary>
        [BrowsableAttribute(false)]
        public int Code {
            get {
                int result = this.ErrorCode2;
                return result;
            }
            set {
                this.ErrorCode2 = value;
            }
        }
        
        /// <summary>
        /// Message and arguments pass unchanged to ExceptionHelper, which does the formatting.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmt(NetProtocolException.NetProtocolExceptionFactory Self, [In()] string Msg, [In()] params object[] Args) {
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
        }
        
        /// <summary>
        /// The help context is handed over alongside the unformatted message.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateHelp(NetProtocolException.NetProtocolExceptionFactory Self, [In()] string Msg, int AHelpContext) {
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
        }
        
        /// <summary>
        /// AHelpContext must come after Args, which is why Args cannot be declared params here.
        /// </summary>
        [TMethod(4u)]
        public static Exception CreateFmtHelp(NetProtocolException.NetProtocolExceptionFactory Self, [In()] string Msg, [In()] object[] Args, int AHelpContext) {
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
        }
        
        /// <summary>
        /// Answered by ExceptionHelper for this instance and invoked with parentheses.
        /// </summary>
        public int HResult() {
            return ExceptionHelper.HResult(this);
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(NetProtocolException.NetProtocolExceptionFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(NetProtocolException.NetProtocolExceptionFactory Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(NetProtocolException.NetProtocolExceptionFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(NetProtocolException.NetProtocolExceptionFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(NetProtocolException.NetProtocolExceptionFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(NetProtocolException.NetProtocolExceptionFactory Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(NetProtocolException.NetProtocolExceptionFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class NetProtocolExceptionFactory : Elrevia.Delphi.ClassReference
        {
            public static NetProtocolExceptionFactory Instance;
            public NetProtocolExceptionFactory()
            {
                // Points the class reference at NetProtocolException's runtime type.
                FInstanceTypeHandle = typeof(NetProtocolException).TypeHandle;
            }
            static NetProtocolExceptionFactory()
            {
                // Single shared instance; the exception type's static constructor is forced to run
                // right after it is created.
                Instance = new NetProtocolExceptionFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetProtocolException).TypeHandle);
            }
        }
    }
}
