/*
 * Holds process-wide Oracle object support state: a shared type registry and unmanaged buffers
 * used as indicator and null-value templates. The static constructor allocates these buffers once
 * and hooks process exit so Finalization frees the registry and the buffers. The cache-size
 * accessors read and write attributes on the shared environment handle, and OraCallUni.Check
 * handles each returned status. GetOraType looks in the registry before creating a new TOraType.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Dac;

namespace Devart.Odac.Units
{
	public sealed class OraObjectsUni
	{
		private const uint OCI_HTYPE_ENV = 1;
		private const uint OCI_ATTR_CACHE_OPT_SIZE = 34;
		private const uint OCI_ATTR_CACHE_MAX_SIZE = 35;

		public static TObjectTypes ObjectTypes;
		internal static IntPtr NotNullInd;
		internal static IntPtr NullIndStruct;
		internal static IntPtr NullOCINumber;
		internal static IntPtr NullOCIDate;
		internal static IntPtr NullOCIString;

		static OraObjectsUni()
		{
			// The handler is registered before the buffers exist, so each buffer allocated next is
			// released when the process ends.
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Finalization();
			InitializeNullValues();
		}

		public static int GetObjectCacheMaxSize()
		{
			int value = 0;
			// OCI writes the attribute into value through the reference, and Check receives the
			// status along with the shared error handle.
			OraCallUni.Check(OraCallUni.OCIAttrGet2.Invoke(OraCallUni.hOCIEnv, OCI_HTYPE_ENV, ref value, IntPtr.Zero, OCI_ATTR_CACHE_MAX_SIZE, OraCallUni.hOCIError), OraCallUni.OCIUnicode, IntPtr.Zero);
			return value;
		}

		public static void SetObjectCacheMaxSize(int Value)
		{
			OraCallUni.Check(OraCallUni.OCIAttrSet2.Invoke(OraCallUni.hOCIEnv, OCI_HTYPE_ENV, ref Value, 0u, OCI_ATTR_CACHE_MAX_SIZE, OraCallUni.hOCIError), OraCallUni.OCIUnicode, IntPtr.Zero);
		}

		public static int GetObjectCacheOptSize()
		{
			int value = 0;
			OraCallUni.Check(OraCallUni.OCIAttrGet2.Invoke(OraCallUni.hOCIEnv, OCI_HTYPE_ENV, ref value, IntPtr.Zero, OCI_ATTR_CACHE_OPT_SIZE, OraCallUni.hOCIError), OraCallUni.OCIUnicode, IntPtr.Zero);
			return value;
		}

		public static void SetObjectCacheOptSize(int Value)
		{
			OraCallUni.Check(OraCallUni.OCIAttrSet2.Invoke(OraCallUni.hOCIEnv, OCI_HTYPE_ENV, ref Value, 0u, OCI_ATTR_CACHE_OPT_SIZE, OraCallUni.hOCIError), OraCallUni.OCIUnicode, IntPtr.Zero);
		}

		public static TObjectType GetOraType(IntPtr SvcCtx, string Name)
		{
			TObjectType result;
			if (ObjectTypes != null)
				result = ObjectTypes.FindType(SvcCtx, Name);
			else
				result = null;
			// If the registry is null or has no match, a new TOraType is returned without being
			// added to ObjectTypes here.
			if (result == null)
				result = new TOraType(SvcCtx, Name);
			return result;
		}

		public static void Finalization()
		{
			if (ObjectTypes != null)
			{
				ObjectTypes.Free();
				// With the reference cleared, later GetOraType calls skip the lookup and create
				// new types.
				ObjectTypes = null;
			}
			Marshal.FreeHGlobal(NotNullInd);
			Marshal.FreeHGlobal(NullIndStruct);
			Marshal.FreeHGlobal(NullOCINumber);
			Marshal.FreeHGlobal(NullOCIDate);
			Marshal.FreeHGlobal(NullOCIString);
		}

		public static unsafe void InitializeNullValues()
		{
			ObjectTypes = null;
			NotNullInd = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(NotNullInd, (short)0);
			NullIndStruct = Marshal.AllocHGlobal(100);
			for (int i = 0; i < 50; i++)
				Marshal.WriteInt16(NullIndStruct, i << 1, (short)(-1));
			NullOCINumber = Marshal.AllocHGlobal(22);
			NullOCIDate = Marshal.AllocHGlobal(sizeof(OCIDate));
			NullOCIString = Marshal.AllocHGlobal(IntPtr.Size);
			// The slot holds a single zero pointer.
			Marshal.WriteIntPtr(NullOCIString, IntPtr.Zero);
		}
	}
}
