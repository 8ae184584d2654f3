/*
 * Defines managed objects that native code reaches through GC handles and reads or writes by
 * numeric property id. NativeObject lazily allocates and caches a GC handle for itself, frees it
 * on Dispose, and answers -2 to every property request. Each subclass handles its own ids and
 * passes any other id to its base. NetChannelBuffered returns stored values, building a native
 * string whose encoding is chosen by the NetChannelWriter found through the context handle. Every
 * static constructor first runs the OraNetUni unit's class constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;

using Devart.Odac;
using Devart.Dac.Units;

namespace OraNetUni
{
	partial class NativeObject : IDisposable
	{
	#pragma warning disable 169
	protected internal NativeObject Owner;
	protected internal IntPtr GcHandle;
	protected internal bool Disposed_;
	/// <summary>
	/// Allocates the handle on the first call and returns the same cached value on later calls, so
	/// native code gets one stable handle per object.
	/// </summary>
	protected internal IntPtr GetHandle (  )
	{
		IntPtr result;
		if (GcHandle == IntPtr.Zero)
			GcHandle = MemUtils.AllocGCHandle(this, false);
		result = GcHandle;
		return result;
	}
	#pragma warning restore 169

		public NativeObject ( NativeObject Parent )
		{
			Owner = Parent;
		}

		/// <summary>
		/// The Disposed_ guard makes repeated calls do nothing, so the GC handle is freed at most
		/// once.
		/// </summary>
		public virtual void Dispose (  )
		{
			if (!Disposed_)
			{
				if (GcHandle != IntPtr.Zero)
					MemUtils.FreeGCHandle(GcHandle);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns -2 for any id; the default branch of every subclass override ends here, so -2
		/// marks an id that no class in the chain handles.
		/// </summary>
		public virtual int GetProperty ( IntPtr value, IntPtr valueLength, uint propertyId, IntPtr context )
		{
			int result;
			result = -2;
			return result;
		}

		public virtual int SetProperty ( IntPtr value, uint size, uint propertyId, IntPtr context )
		{
			int result;
			result = -2;
			return result;
		}

		/// <summary>
		/// Not overridden in the classes shown, so data is left unchanged and -2 is returned.
		/// </summary>
		public virtual int GetDataPointer ( IntPtr context, ref IntPtr data, uint pos )
		{
			int result;
			result = -2;
			return result;
		}

		[Browsable(false)]
		public IntPtr Handle
		{
			get { return GetHandle(); }
		}
		public void Free (  )
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType (  )
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName ( NetChannelFactory Self )
		{
			return (TObjectHelper.ClassName(Self));
		}

		[TMethod(4u)]
		public static bool ClassNameIs ( NetChannelFactory Self, [In] string Name )
		{
			return (TObjectHelper.ClassNameIs(Self, Name));
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent ( NetChannelFactory Self )
		{
			return (TObjectHelper.ClassParent(Self));
		}

		[TMethod(4u)]
		public static Type ClassInfo ( NetChannelFactory Self )
		{
			return (TObjectHelper.ClassInfo(Self));
		}

		[TMethod(4u)]
		public static bool InheritsFrom ( NetChannelFactory Self, ClassReference AClass )
		{
			return (TObjectHelper.InheritsFrom(Self, AClass));
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress ( NetChannelFactory Self, [In] string AName )
		{
			return (TObjectHelper.MethodAddress(Self, AName));
		}

		[TMethod(4u)]
		public static string MethodName ( NetChannelFactory Self, MemberInfo ACode )
		{
			return (TObjectHelper.MethodName(Self, ACode));
		}

		public object FieldAddress ( [In] string AName )
		{
			return (TObjectHelper.FieldAddress(this, AName));
		}

		public void Dispatch ( ref object Message )
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the OraNetUni unit's class constructor to run before any NativeObject member is
		/// used, so unit-level state is initialised first.
		/// </summary>
		static NativeObject (  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	class CallbackBinder : NetChannelBuffered
	{
		/// <summary>
		/// Stores the three sizes into the inherited NetChannelBuffered fields and always reports
		/// success (0); context is not read.
		/// </summary>
		public int SetBounds ( IntPtr context, uint firstSize, uint secondSize, uint thirdSize )
		{
			int result;
			FirstSize = firstSize;
			SecondSize = secondSize;
			ThirdSize = thirdSize;
			result = 0;
			return result;
		}

		/// <summary>
		/// The callback arguments are GC handles; their targets are cast with as, so a target that
		/// is not a delegate is stored as null instead of throwing.
		/// </summary>
		public int SetCallbacks ( IntPtr context, IntPtr firstPointer, IntPtr firstCallback, IntPtr secondPointer, IntPtr secondCallback )
		{
			int result;
			FirstPointer = firstPointer;
			FirstCallback = MemUtils.GetGCHandleTarget(firstCallback) as System.MulticastDelegate;
			SecondPointer = secondPointer;
			SecondCallback = MemUtils.GetGCHandleTarget(secondCallback) as System.MulticastDelegate;
			result = 0;
			return result;
		}

		static CallbackBinder (  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		public CallbackBinder ( NativeObject Parent ) : base(Parent)
		{
		}
	}

	class NetChannelBuffered : NativeObject
	{
		#pragma warning disable 169
		internal AnsiString AnsiValue;
		internal string UnicodeValue;
		internal ushort Int16Value;
		internal ushort Int16AltValue;
		internal ushort ExtraInt16Value;
		internal ushort ExtraFlag;
		internal short SignedInt16Value;
		internal sbyte SignedByteValue;
		internal short SecondInt16Value;
		internal byte ByteValue;
		internal IntPtr FirstNativeHandle;
		internal int IntValue;
		internal IntPtr ReservedHandleA;
		internal IntPtr ReservedHandleB;
		internal uint FirstSize;
		internal uint SecondSize;
		internal uint ThirdSize;
		internal IntPtr FirstPointer;
		internal System.MulticastDelegate FirstCallback;
		internal IntPtr SecondPointer;
		internal System.MulticastDelegate SecondCallback;
		internal uint CountValue;
		internal IntPtr ArgHandle;
		internal ushort ReadValue16;
		internal IntPtr NativeStringBuffer;
		internal byte FlagByte;
		#pragma warning restore 169

		/// <summary>
		/// Releases the unmanaged string left by the last id-4 GetProperty call before the base
		/// class frees the GC handle.
		/// </summary>
		public override void Dispose (  )
		{
			IntPtr p0;
			if (!Disposed_)
			{
				if (NativeStringBuffer != IntPtr.Zero)
				{
					p0 = NativeStringBuffer;
					Marshal.FreeHGlobal(p0);
				}
				base.Dispose();
				Disposed_ = true;
			}
		}

		public override int GetProperty ( IntPtr value, IntPtr valueLength, uint propertyId, IntPtr context )
		{
			int result;
			NetChannelWriter writer;
			// Precondition for every id: context must be a GC handle to an AnsiStringHolder.
			// Otherwise the Owner access throws. Id 4 also needs that Owner to be a
			// NetChannelWriter.
			writer = ((MemUtils.GetGCHandleTarget(context) as AnsiStringHolder).Owner) as NetChannelWriter;
			result = 0;
			switch (propertyId)
			{
				// Id 4 returns the string. The previous buffer is freed before a new one is
				// allocated, so the pointer written to value stays valid only until the next id-4
				// call or Dispose.
				case 4:
					IntPtr p2;
					IntPtr p0;
					if (writer.UnicodeEnabled)
					{
						UnicodeValue = CRFunctions.Utf8Decode(AnsiValue);
						if (NativeStringBuffer != IntPtr.Zero)
						{
							p0 = NativeStringBuffer;
							Marshal.FreeHGlobal(p0);
						}
						NativeStringBuffer = Marshal.StringToHGlobalUni(UnicodeValue);
						Marshal.WriteIntPtr(value, NativeStringBuffer);
						// Length is in bytes of UTF-16: a three-character string gives 3 * 2 = 6,
						// and a null string gives 0.
						Marshal.WriteInt32(valueLength, UnicodeValue != null ? UnicodeValue.Length * 2  : 0);
					}
					else
					{
						if (NativeStringBuffer != IntPtr.Zero)
						{
							p2 = NativeStringBuffer;
							Marshal.FreeHGlobal(p2);
						}
						NativeStringBuffer = Marshal.StringToHGlobalAnsi(Elrevia.Delphi.Units.System.AnsiToString(AnsiValue.Data));
						Marshal.WriteIntPtr(value, NativeStringBuffer);
						// Length is the byte count of the ANSI data, for example 3 for a
						// three-byte string; null data gives 0.
						Marshal.WriteInt32(valueLength, AnsiValue.Data != null ? AnsiValue.Data.Length : 0);
					}
					break;
				case 2:
					Marshal.WriteInt16(value, unchecked((short)Int16Value));
					break;
				case 1:
					Marshal.WriteInt16(value, unchecked((short)Int16AltValue));
					break;
				case 286:
					// Id 286 returns ExtraInt16Value only while ExtraFlag, which id 285 exposes,
					// equals 1; any other flag value yields 0.
					if (ExtraFlag == 1)
						Marshal.WriteInt16(value, unchecked((short)ExtraInt16Value));
					else
						Marshal.WriteInt16(value, unchecked((short)0));
					break;
				case 285:
					Marshal.WriteInt16(value, unchecked((short)ExtraFlag));
					break;
				case 5:
					Marshal.WriteInt16(value, SignedInt16Value);
					break;
				case 6:
					// The cast keeps the bit pattern, so a stored -1 is written as 0xFF.
					Marshal.WriteByte(value, (byte)SignedByteValue);
					break;
				case 16:
					Marshal.WriteInt16(value, SecondInt16Value);
					break;
				case 7:
					Marshal.WriteByte(value, ByteValue);
					break;
				case 32:
					Marshal.WriteByte(value, FlagByte);
					break;
				default:
					result = base.GetProperty(value, valueLength, propertyId, context);
					break;
			}
			return result;
		}

		/// <summary>
		/// Only ids 31 and 32 are writable here. Id 32 can be read back through GetProperty, but
		/// ReadValue16 (id 31) is not returned by any GetProperty case.
		/// </summary>
		public override int SetProperty ( IntPtr value, uint size, uint propertyId, IntPtr context )
		{
			int result;
			result = 0;
			switch (propertyId)
			{
				case 31:
					ReadValue16 = unchecked((ushort)Marshal.ReadInt16(value));
					break;
				case 32:
					FlagByte = Marshal.ReadByte(value);
					break;
				default:
					result = base.SetProperty(value, size, propertyId, context);
					break;
			}
			return result;
		}

		static NetChannelBuffered (  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		public NetChannelBuffered ( NativeObject Parent ) : base(Parent)
		{
		}
	}

	class NetChannelWriter : NativeObject
	{
		#pragma warning disable 169
		/// <summary>
		/// Starts as 1 or 0 from OraCallUni.OCIUnicode at construction, and id 209 can later
		/// overwrite it with any byte; IsUnicode treats every nonzero value as true.
		/// </summary>
		internal byte OciUnicodeFlag;
		internal bool IsUnicode (  )
		{
			bool result;
			result = OciUnicodeFlag != 0;
			return result;
		}
		#pragma warning restore 169

		public NetChannelWriter ( NativeObject Parent ) : base(Parent)
		{
			if (Devart.Odac.Units.OraCallUni.OCIUnicode)
				OciUnicodeFlag = 1;
			else
				OciUnicodeFlag = 0;
		}

		public override int GetProperty ( IntPtr value, IntPtr valueLength, uint propertyId, IntPtr context )
		{
			int result;
			result = 0;
			switch (propertyId)
			{
				case 209:
					Marshal.WriteByte(value, OciUnicodeFlag);
					break;
				default:
					result = base.GetProperty(value, valueLength, propertyId, context);
					break;
			}
			return result;
		}

		public override int SetProperty ( IntPtr value, uint size, uint propertyId, IntPtr context )
		{
			int result;
			result = 0;
			switch (propertyId)
			{
				case 209:
					// Changing this flag switches the encoding that NetChannelBuffered uses for id
					// 4 on its next call.
					OciUnicodeFlag = Marshal.ReadByte(value);
					break;
				default:
					result = base.SetProperty(value, size, propertyId, context);
					break;
			}
			return result;
		}

		[Browsable(false)]
		public bool UnicodeEnabled
		{
			get { return IsUnicode(); }
		}
		static NetChannelWriter (  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	/// <summary>
	/// Passed as the GetProperty context; its Owner is how NetChannelBuffered finds the writer that
	/// decides string encoding.
	/// </summary>
	class AnsiStringHolder : NativeObject
	{
		#pragma warning disable 169
		internal int TextLength;
		internal AnsiString AnsiBuffer;
		#pragma warning restore 169
		static AnsiStringHolder (  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}

		public AnsiStringHolder ( NativeObject Parent ) : base(Parent)
		{
		}
	}
}
