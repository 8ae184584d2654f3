/*
 * Serves as the base for objects passed to native code as GC handle pointers. Handle allocates one
 * handle lazily and Dispose frees it. The attribute get/set and element lookup methods return -2
 * here, so subclasses handle the numbers they know and pass the rest up to this class. The
 * remaining members forward to TObjectHelper for class-type queries.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using OraNet.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OraNet {
	internal partial class NetPacketBase : IDisposable {
		/// <summary>
		/// Set once by the constructor. AttributeValue follows a footer's Parent to reach its
		/// NetPacketHeader.
		/// </summary>
		protected internal NetPacketBase Parent;
		protected internal IntPtr GcHandle;
		protected internal bool Disposed_;
		
		/// <summary>
		/// Allocates on the first call and reuses the handle afterwards, so repeated Handle reads
		/// return the same pointer.
		/// </summary>
		protected internal IntPtr EnsureGcHandle() {
			if (GcHandle == IntPtr.Zero)
				GcHandle = MemUtils.AllocGCHandle(this, false);
			IntPtr Result = GcHandle;
			return Result;
		}
		
		public NetPacketBase(NetPacketBase Parent) {
			this.Parent = Parent;
		}
		
		#region IDisposable Members
		
		public virtual void Dispose() {
			// The Disposed_ flag keeps a second Dispose from freeing the handle twice.
			if (!Disposed_) {
				if (GcHandle != IntPtr.Zero)
					MemUtils.FreeGCHandle(GcHandle);
				Disposed_ = true;
			}
		}
		
		#endregion
		
		/// <summary>
		/// -2 marks an attribute number that no level of the class chain handled.
		/// </summary>
		public virtual int GetAttribute(IntPtr buffer, IntPtr sizePtr, uint attribute, IntPtr context) {
			int Result = 0;
			Result = -2;
			return Result;
		}
		
		public virtual int SetAttribute(IntPtr buffer, uint size, uint attribute, IntPtr context) {
			int Result = 0;
			Result = -2;
			return Result;
		}
		
		/// <summary>
		/// Leaves element untouched and reports -2.
		/// </summary>
		public virtual int GetElementAt(IntPtr context, ref IntPtr element, uint pos) {
			int Result = 0;
			Result = -2;
			return Result;
		}
		
		[Browsable(false)]
		public IntPtr Handle {
			get {
				IntPtr Result;
				Result = EnsureGcHandle();
				return Result;
			}
		}
		
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		[TMethodAttribute(4)]
		public static string ClassName(NetPacketBaseFactory Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4)]
		public static bool ClassNameIs(NetPacketBaseFactory Self, [In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(NetPacketBaseFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4)]
		public static Type ClassInfo(NetPacketBaseFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4)]
		public static bool InheritsFrom(NetPacketBaseFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(NetPacketBaseFactory Self, [In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4)]
		public static string MethodName(NetPacketBaseFactory Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the OraNet.Units.OraNet static constructor first.
		/// </summary>
		static NetPacketBase() {
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
