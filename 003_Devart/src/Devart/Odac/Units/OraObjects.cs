/*
 * Keeps process-wide state for object handling: a shared list of object types and five blocks of
 * unmanaged memory that serve as ready-made null and not-null values. The static constructor first
 * forces the class constructors of the units it depends on, then registers Finalization and runs
 * initialization, so the blocks exist before any other member is used. GetOraType looks a name up
 * in ObjectTypes and builds a new OraObjectType when nothing is found. The four cache size
 * accessors read or write attribute 34 or 35 on the handle in OraCall.hOCIEnv and pass each status
 * to OraCall.Check.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Odac.Units
{
	using _TObject = System.Object;
	
	using _SmallInt = System.Int16;
	using _UInt64 = System.UInt64;
	using _Integer = System.Int32;
	using _LongWord = System.UInt32;
	using _Word = System.UInt16;
	using _Cardinal = System.UInt32;
	using _LongInt = System.Int32;
	using _Int64 = System.Int64;
	using _Byte = System.Byte;
	using _Double = System.Double;
	
	
	
	public sealed class OraObjects
	{
		
		/// <summary>
		/// Dependent units are initialized first so their state is in place before initialization
		/// runs, and Finalization joins the runtime's list that later releases what initialization
		/// allocates.
		/// </summary>
		static OraObjects()
{
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraCall).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraClasses).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRAccess).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.CRFunctions).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Dac.Units.DAConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraConsts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Devart.Odac.Units.OraError).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			initialization();
}
		
		public static int GetObjectCacheMaxSize()
{
			// Starts at zero and is filled through the ref argument; IntPtr.Zero is passed in the
			// size position for a read.
			int Result = default;
			
			// call OCI
			OraCall.Check(OraCall.OCIAttrGet2.Invoke(OraCall.hOCIEnv, 1, ref Result, IntPtr.Zero, 35, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
			return Result;
}
		
		/// <summary>
		/// Writes the same attribute 35 that GetObjectCacheMaxSize reads; Value goes by ref so its
		/// address reaches the native call.
		/// </summary>
		public static void SetObjectCacheMaxSize(_LongInt Value)
{
			
			// call OCI
			OraCall.Check(OraCall.OCIAttrSet2.Invoke(OraCall.hOCIEnv, 1, ref Value, 0, 35, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
}
		
		/// <summary>
		/// Same read pattern as GetObjectCacheMaxSize, but for attribute 34.
		/// </summary>
		public static int GetObjectCacheOptSize()
{
			int Result = default;
			
			// call OCI
			OraCall.Check(OraCall.OCIAttrGet2.Invoke(OraCall.hOCIEnv, 1, ref Result, IntPtr.Zero, 34, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
			return Result;
}
		
		/// <summary>
		/// Writes attribute 34, the value GetObjectCacheOptSize reads back.
		/// </summary>
		public static void SetObjectCacheOptSize(_LongInt Value)
{
			
			// call OCI
			OraCall.Check(OraCall.OCIAttrSet2.Invoke(OraCall.hOCIEnv, 1, ref Value, 0, 34, OraCall.hOCIError), OraCall.OCIUnicode, IntPtr.Zero);
}
		
		public static global::Devart.Dac.TObjectType GetOraType(IntPtr SvcCtx, string Name)
{
			global::Devart.Dac.TObjectType Result;
			// ObjectTypes is null right after initialization; until something assigns it, the
			// lookup is skipped and every call builds a new OraObjectType.
			if (ObjectTypes != null)
				Result = ObjectTypes.FindType(SvcCtx, Name);
			else
				Result = null;
			if (Result == null)
				Result = new OraObjectType(SvcCtx, Name);
			return Result;
}
		
		/// <summary>
		/// Set to null by initialization and freed and cleared by Finalization.
		/// </summary>
		public static OraThreadList ObjectTypes;
		/// <summary>
		/// Two bytes holding the 16-bit value 0.
		/// </summary>
		internal static IntPtr NotNullInd;
		/// <summary>
		/// One hundred bytes holding 50 16-bit entries, each -1.
		/// </summary>
		internal static IntPtr NullIndStruct;
		internal static IntPtr NullOCINumber;
		internal static IntPtr NullOCIDate;
		/// <summary>
		/// Pointer-sized cell holding IntPtr.Zero.
		/// </summary>
		internal static IntPtr NullOCIString;
		public static void Finalization() {try {
			// The list is freed and cleared only when it exists; the five blocks are released
			// after it.
			if (OraObjects.ObjectTypes != null)
			{
				OraObjects.ObjectTypes.Free();
				OraObjects.ObjectTypes = null;
			}
			Marshal.FreeHGlobal(NotNullInd);
			Marshal.FreeHGlobal(NullIndStruct);
			Marshal.FreeHGlobal(NullOCINumber);
			Marshal.FreeHGlobal(NullOCIDate);
			Marshal.FreeHGlobal(NullOCIString);
} finally { }}
		
		/// <summary>
		/// unsafe is needed only for sizeof(OCIDate).
		/// </summary>
		public static void initialization() {unsafe{
			OraObjects.ObjectTypes = null;
			OraObjects.NotNullInd = Marshal.AllocHGlobal(2);
			Marshal.WriteInt16(NotNullInd, (short) 0);
			OraObjects.NullIndStruct = Marshal.AllocHGlobal(100);
			int i1 = 0;
			do{
				// i1 << 1 turns the entry index into a byte offset, e.g. i1 = 3 writes at offset
				// 6; the last pass, i1 = 49, writes offset 98, so all 100 bytes are set.
				Marshal.WriteInt16(NullIndStruct, i1 << 1, (short) -1);
				i1 = i1 + 1;
			} while (!(i1 == 50));
			
			// Twenty-two bytes are reserved; nothing is written into them here.
			OraObjects.NullOCINumber = Marshal.AllocHGlobal(22);
			OraObjects.NullOCIDate = Marshal.AllocHGlobal(sizeof(OCIDate));
			OraObjects.NullOCIString = Marshal.AllocHGlobal(sizeof(IntPtr));
			// Only this block and the two above get explicit contents.
			Marshal.WriteIntPtr(NullOCIString, IntPtr.Zero);
}}
	}
}
