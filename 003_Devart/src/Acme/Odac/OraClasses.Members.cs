/*
 * Reads one row change from an OCI change descriptor and supplies the class references that create
 * row-change and change-notification objects. The OraChangeNotifier constructor first fetches the
 * changed row's id through two native buffers, which are freed whether or not the call succeeds,
 * then fetches the operation flags; each status goes to OraCall.Check. Every nested reference sets
 * its static Instance and then runs its target class's constructor, and its CreateInstance builds
 * a new object from the descriptor it is given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Odac;
using OraCall = Devart.Odac.Units.OraCall;

namespace Acme.Odac
{
	// The members of OraChangeNotifier and ChangeNotification2 that their callers use and
	// OraClasses.cs lacks, in the shape of their UniDac counterparts (TNotifyRowChange,
	// TNotifyChange).

	public partial class OraChangeNotifier
	{
		/// <summary>Reads the row id and the operations of one row change from its descriptor.</summary>
		public OraChangeNotifier(IntPtr ChangeDescriptor)
		{
			IntPtr StrPtr = IntPtr.Zero;
			int Size = 0;
			// A 4-byte slot for the returned length and a pointer-sized slot for the returned
			// string pointer.
			IntPtr SizePtr = Marshal.AllocHGlobal(4);
			IntPtr ValuePtr = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteInt32(SizePtr, 0);
				// OCI_ATTR_CHDES_ROW_ROWID (412) of OCI_DTYPE_ROW_CHDES (79).
				OraCall.Check(OraCall.OCIAttrGet1(ChangeDescriptor, 79u, ValuePtr, SizePtr, 412u, OraCall.hOCIError), IntPtr.Zero);
				StrPtr = Marshal.ReadIntPtr(ValuePtr);
				// The length read back from SizePtr bounds the string that PtrToStringOCI reads at
				// StrPtr.
				Size = Marshal.ReadInt32(SizePtr);
				FRowId = OraCall.PtrToStringOCI(StrPtr, Size, OraCall.OCIUnicode);
			}
			finally
			{
				Marshal.FreeHGlobal(SizePtr);
				Marshal.FreeHGlobal(ValuePtr);
			}
			int Operations = 0;
			// OCI_ATTR_CHDES_ROW_OPFLAGS (413).
			OraCall.Check(OraCall.OCIAttrGet2(ChangeDescriptor, 79u, ref Operations, IntPtr.Zero, 413u, OraCall.hOCIError), IntPtr.Zero);
			// Only the low six bits are kept, e.g. 0x42 gives 0x02.
			FOperations = (ChangeNotifyOperationFlags)(Operations & 0x3F);
		}

		static OraChangeNotifier()
		{
			// The OraClasses unit's class constructor runs before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class OraChangeNotifierFactory : ClassReference
		{
			public static OraChangeNotifierFactory Instance;

			public OraChangeNotifierFactory()
			{
				FInstanceTypeHandle = typeof(OraChangeNotifier).TypeHandle;
			}

			static OraChangeNotifierFactory()
			{
				Instance = new OraChangeNotifierFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraChangeNotifier).TypeHandle);
			}

			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new OraChangeNotifier(ChangeDescriptor);
			}
		}
	}

	public partial class ChangeNotification2
	{
		/// <summary>Frees the table-change collection (once).</summary>
		public virtual void Dispose()
		{
			// FTableChanges is set null after Free, so no freed collection stays reachable from
			// this object.
			if (!Disposed_)
			{
				if (FTableChanges != null)
					FTableChanges.Free();
				FTableChanges = null;
				Disposed_ = true;
			}
		}

		static ChangeNotification2()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ChangeNotificationClassRef : ClassReference
		{
			public static ChangeNotificationClassRef Instance;

			public ChangeNotificationClassRef()
			{
				FInstanceTypeHandle = typeof(ChangeNotification2).TypeHandle;
			}

			static ChangeNotificationClassRef()
			{
				Instance = new ChangeNotificationClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(ChangeNotification2).TypeHandle);
			}

			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new ChangeNotification2(ChangeDescriptor);
			}
		}
	}
}
