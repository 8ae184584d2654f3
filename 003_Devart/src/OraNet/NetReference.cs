/*
 * Counted holder for one object that frees that object, and then itself, through TObjectHelper
 * once its count runs out. A new holder starts with a count of 1; AddRef raises it, and Free or
 * Release lower it. Free keeps the target alive until the last count is gone. Release frees the
 * target on any call and frees the holder only when the count reaches zero. IsAssigned reports
 * whether a target is still held.
 */
namespace OraNet {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    
    internal partial class NetReference {
        /// <summary>
        /// Starts at 1; once it is 0, Free and Release change nothing.
        /// </summary>
        internal int RefCount;
        
        /// <summary>
        /// Public and writable, so whatever it holds when the count runs out is what gets freed.
        /// </summary>
        public object Target;
        
        internal bool HasTarget() {
            bool tempResult = this.Target != null;
            return tempResult;
        }
        
        public NetReference(object Ref)
                : base() {
            // The creator owns the first count, so a single Free releases both the target and the
            // holder.
            this.RefCount = 1;
            this.Target = Ref;
        }
        
        public void Free() {
            if (this != null) {
                // With a count of 2 after one AddRef, the first Free leaves 1 with Target intact,
                // and the second reaches 0 and frees both.
                if ((this.RefCount > 0)) {
                    this.RefCount = (this.RefCount - 1);
                    if ((this.RefCount == 0)) {
                        // The target is freed and cleared before the holder itself, so nothing
                        // already freed stays reachable through it.
                        if (this.Target != null) {
                            TObjectHelper.Free(this.Target);
                            this.Target = null;
                        }
                        TObjectHelper.Free(this);
                    }
                }
            }
        }
        
        public void Release() {
            if (this != null) {
                if ((this.RefCount > 0)) {
                    // Unlike Free, the target goes on the first call: with a count of 2, Release
                    // frees Target and leaves a count of 1 with IsAssigned false.
                    if (this.Target != null) {
                        TObjectHelper.Free(this.Target);
                        this.Target = null;
                    }
                    this.RefCount = (this.RefCount - 1);
                    if ((this.RefCount == 0)) {
                        TObjectHelper.Free(this);
                    }
                }
            }
        }
        
        public void AddRef() {
            // No check against a zero count; each AddRef needs one matching Free or Release.
            this.RefCount = (this.RefCount + 1);
        }
        
        /// <summary>
        /// Backed by HasTarget, so it turns false once Release or the final Free clears Target.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsAssigned {
            get {
                bool result = this.HasTarget();
                return result;
            }
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(NetReference.NetReferenceFactory Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(NetReference.NetReferenceFactory Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(NetReference.NetReferenceFactory Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(NetReference.NetReferenceFactory Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(NetReference.NetReferenceFactory Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(NetReference.NetReferenceFactory Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(NetReference.NetReferenceFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class NetReferenceFactory : Elrevia.Delphi.ClassReference
        {
            public static NetReferenceFactory Instance;
            public NetReferenceFactory()
            {
                // Binds the factory to NetReference's runtime type handle.
                FInstanceTypeHandle = typeof(NetReference).TypeHandle;
            }
            static NetReferenceFactory()
            {
                // Creates the shared factory once and then forces NetReference's static
                // initialization.
                Instance = new NetReferenceFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetReference).TypeHandle);
            }
        }
    }
}
