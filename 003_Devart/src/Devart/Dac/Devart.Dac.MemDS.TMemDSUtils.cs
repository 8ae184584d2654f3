/*
 * Exposes two static entry points that let outside code reach TMemDataSet blob handling. SetBlob
 * forwards to the dataset's SetBlob, and GetBlob forwards to its InternalGetBlob; both return the
 * result unchanged. Static members take a class-side Self parameter of type MemDsUtilsFactory,
 * while Free, ClassType, FieldAddress and Dispatch act on the instance. Every helper in the region
 * delegates to TObjectHelper.
 */
using Elrevia.Delphi;

namespace Devart.Dac {

	[TUnitNameAttribute("Devart.Dac.MemDS")]
	public partial class TMemDSUtils {

		[TMethodAttribute(4U)]
		public static bool SetBlob(TMemDSUtils.MemDsUtilsFactory Self, TMemDataSet Obj, Elrevia.Vcl.TField Field, TBlob Blob) {
			bool SetBlobRet = default;
			// The result is whatever TMemDataSet.SetBlob reports, and nothing is checked here, so
			// a null Obj throws at this call.
			SetBlobRet = Obj.SetBlob(Field, Blob);
			return SetBlobRet;
		}

		[TMethodAttribute(4U)]
		public static TBlob GetBlob(TMemDSUtils.MemDsUtilsFactory Self, TMemDataSet Obj, TFieldDesc FieldDesc) {
			TBlob GetBlobRet = default;
			// Goes through the dataset's InternalGetBlob, so the caller gets whatever blob object
			// that method returns for FieldDesc.
			GetBlobRet = Obj.InternalGetBlob(FieldDesc);
			return GetBlobRet;
		}

		#region class TMemDSUtils
		public void Free() {
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4U)]
		public static string ClassName(TMemDSUtils.MemDsUtilsFactory Self) {
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4U)]
		public static bool ClassNameIs(TMemDSUtils.MemDsUtilsFactory Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4U)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TMemDSUtils.MemDsUtilsFactory Self) {
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4U)]
		public static System.Type ClassInfo(TMemDSUtils.MemDsUtilsFactory Self) {
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4U)]
		public static bool InheritsFrom(TMemDSUtils.MemDsUtilsFactory Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4U)]
		public static System.Reflection.MemberInfo MethodAddress(TMemDSUtils.MemDsUtilsFactory Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4U)]
		public static string MethodName(TMemDSUtils.MemDsUtilsFactory Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion

		static TMemDSUtils() {
			// Running the MemDS unit's class constructor first makes sure that unit's static setup
			// is done before any member of this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
		}

	}
}
