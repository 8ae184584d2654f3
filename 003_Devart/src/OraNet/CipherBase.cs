/*
 * Abstract base for a cipher bound to a network session. The constructor seeds the runtime's
 * random generator and clears the key buffer through the virtual Reset. Only after that does it
 * store the session and the session's buffer. Subclasses supply key derivation, key application,
 * block processing and the text and length exchange methods. ReadBlock and WriteBlock hand the raw
 * pointer and optional packet straight to the session. The remaining members are Delphi-style
 * object helpers that forward to TObjectHelper, with CipherBaseClass as the class reference.
 */
namespace OraNet {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    
    internal abstract partial class CipherBase {
        internal NetSession Session;
        
        /// <summary>
        /// Assigned once, from Session.Buffer, in the constructor; nothing shown here refreshes it
        /// afterwards.
        /// </summary>
        internal NetBuffer Options;
        
        /// <summary>
        /// Holds an empty, non-null array after construction unless a subclass assigns something
        /// else.
        /// </summary>
        protected internal byte[] KeyBuffer;
        
        protected internal abstract byte[] DeriveKey(AnsiString first, AnsiString second, AnsiString third, bool option);
        
        protected internal abstract void ApplyKey(byte kind, AnsiString first, AnsiString second, AnsiString third, uint size);
        
        protected internal abstract int ProcessBlock(byte kind, IntPtr data);
        
        public abstract void SendText(AnsiString first, int size);
        
        public abstract int ReceiveLength(IntPtr data);
        
        public abstract void SendTextPair(AnsiString first, AnsiString second, int size);
        
        public abstract int ReceiveLengthPair(IntPtr data);
        
        protected internal int ReadBlock(IntPtr data, NetPacketBody packet = null) {
            // Returns the session's result unchanged and passes the optional packet through as
            // given.
            int result = this.Session.ReadCursorResult(data, packet);
            return result;
        }
        
        protected internal int WriteBlock(IntPtr data, NetPacketBody packet = null) {
            // Forwards to the session's ReadOutputResult, with the same pass-through of packet and
            // result as ReadBlock.
            int result = this.Session.ReadOutputResult(data, packet);
            return result;
        }
        
        public CipherBase(NetSession session)
                : base() {
            // Seeds the shared random generator on every construction, before any subclass code
            // can draw from it.
            Elrevia.Delphi.Units.System.Randomize();
            // Reset runs before Session and Options are assigned, so an override reached from here
            // must not use them.
            this.Reset();
            this.Session = session;
            this.Options = this.Session.Buffer;
        }
        
        public virtual void Reset() {
            // A zero-length array rather than null, so callers can read Length without a null
            // check.
            this.KeyBuffer = new byte[0];
        }
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// Class-level helpers are static and receive the class reference as Self, so they work
        /// without an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(CipherBase.CipherBaseClass Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(CipherBase.CipherBaseClass Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(CipherBase.CipherBaseClass Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(CipherBase.CipherBaseClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(CipherBase.CipherBaseClass Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(CipherBase.CipherBaseClass Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(CipherBase.CipherBaseClass Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class CipherBaseClass : Elrevia.Delphi.ClassReference
        {
            public static CipherBaseClass Instance;
            public CipherBaseClass()
            {
                // Binds this class reference to the CipherBase runtime type.
                FInstanceTypeHandle = typeof(CipherBase).TypeHandle;
            }
            static CipherBaseClass()
            {
                // Creates the single shared Instance, then forces CipherBase's static
                // initialization to run as soon as the reference is first touched.
                Instance = new CipherBaseClass();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CipherBase).TypeHandle);
            }
        }
    }
}
