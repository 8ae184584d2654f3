using System;
using System.Runtime.InteropServices;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class TNotifyTableChange
	{
		/// <summary>
		/// Reads one table change of a notification: the table name, the operations and, when the
		/// server sent them, the changed rows.
		/// </summary>
		public TNotifyTableChange(IntPtr ChangeDescriptor)
		{
			IntPtr ValuePtr = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr SizePtr = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.WriteIntPtr(ValuePtr, IntPtr.Zero);
				Marshal.WriteInt32(SizePtr, 0);
				// OCI_ATTR_CHDES_TABLE_NAME (409) of OCI_DTYPE_TABLE_CHDES (78).
				OraCallUni.Check(OraCallUni.OCIAttrGet1(ChangeDescriptor, 78u, ValuePtr, SizePtr, 409u, OraCallUni.hOCIError), IntPtr.Zero);
				FTableName = OraCallUni.PtrToStringOCI(Marshal.ReadIntPtr(ValuePtr), Marshal.ReadInt32(SizePtr), OraCallUni.OCIUnicode);
			}
			finally
			{
				Marshal.FreeHGlobal(ValuePtr);
				Marshal.FreeHGlobal(SizePtr);
			}
			int Operations = 0;
			// OCI_ATTR_CHDES_TABLE_OPFLAGS (410).
			OraCallUni.Check(OraCallUni.OCIAttrGet2(ChangeDescriptor, 78u, ref Operations, IntPtr.Zero, 410u, OraCallUni.hOCIError), IntPtr.Zero);
			FOperations = (TChangeNotifyOperations)(Operations & 0x3F);
			// Row changes come only when the rows are named (not for "all rows" changes).
			if ((FOperations & TChangeNotifyOperations.cnoAllRows) == 0)
			{
				int RowChanges = 0;
				// OCI_ATTR_CHDES_TABLE_ROW_CHANGES (411).
				OraCallUni.Check(OraCallUni.OCIAttrGet2(ChangeDescriptor, 78u, ref RowChanges, IntPtr.Zero, 411u, OraCallUni.hOCIError), IntPtr.Zero);
				if (RowChanges != 0)
					FRowChanges = new TNotifyRowChanges((IntPtr)RowChanges);
			}
		}

		/// <summary>Frees the row changes (once).</summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				if (FRowChanges != null)
					FRowChanges.Free();
				FRowChanges = null;
				Disposed_ = true;
			}
		}
	}

	public partial class TNotifyRowChange
	{
		/// <summary>Reads the row id and the operations of one row change from its descriptor.</summary>
		public TNotifyRowChange(IntPtr ChangeDescriptor)
		{
			IntPtr StrPtr = IntPtr.Zero;
			int Size = 0;
			IntPtr SizePtr = Marshal.AllocHGlobal(4);
			IntPtr ValuePtr = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteInt32(SizePtr, 0);
				// OCI_ATTR_CHDES_ROW_ROWID (412) of OCI_DTYPE_ROW_CHDES (79).
				OraCallUni.Check(OraCallUni.OCIAttrGet1(ChangeDescriptor, 79u, ValuePtr, SizePtr, 412u, OraCallUni.hOCIError), IntPtr.Zero);
				StrPtr = Marshal.ReadIntPtr(ValuePtr);
				Size = Marshal.ReadInt32(SizePtr);
				FRowId = OraCallUni.PtrToStringOCI(StrPtr, Size, OraCallUni.OCIUnicode);
			}
			finally
			{
				Marshal.FreeHGlobal(SizePtr);
				Marshal.FreeHGlobal(ValuePtr);
			}
			int Operations = 0;
			// OCI_ATTR_CHDES_ROW_OPFLAGS (413).
			OraCallUni.Check(OraCallUni.OCIAttrGet2(ChangeDescriptor, 79u, ref Operations, IntPtr.Zero, 413u, OraCallUni.hOCIError), IntPtr.Zero);
			FOperations = (TChangeNotifyOperations)(Operations & 0x3F);
		}
	}
}
