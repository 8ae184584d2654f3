using System;
using System.Runtime.InteropServices;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class OraChangeDescriptor
	{
		/// <summary>
		/// Reads one table change of a notification: the table name, the operations and, when the
		/// server sent them, the changed rows.
		/// </summary>
		public OraChangeDescriptor(IntPtr ChangeDescriptor)
		{
			IntPtr ValuePtr = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr SizePtr = Marshal.AllocHGlobal(4);
			try
			{
				Marshal.WriteIntPtr(ValuePtr, IntPtr.Zero);
				Marshal.WriteInt32(SizePtr, 0);
				// OCI_ATTR_CHDES_TABLE_NAME (409) of OCI_DTYPE_TABLE_CHDES (78).
				OraCall.Check(OraCall.OCIAttrGet1(ChangeDescriptor, 78u, ValuePtr, SizePtr, 409u, OraCall.hOCIError), IntPtr.Zero);
				FTableName = OraCall.PtrToStringOCI(Marshal.ReadIntPtr(ValuePtr), Marshal.ReadInt32(SizePtr), OraCall.OCIUnicode);
			}
			finally
			{
				Marshal.FreeHGlobal(ValuePtr);
				Marshal.FreeHGlobal(SizePtr);
			}
			int Operations = 0;
			// OCI_ATTR_CHDES_TABLE_OPFLAGS (410).
			OraCall.Check(OraCall.OCIAttrGet2(ChangeDescriptor, 78u, ref Operations, IntPtr.Zero, 410u, OraCall.hOCIError), IntPtr.Zero);
			FOperations = (ChangeNotifyOperationFlags)(Operations & 0x3F);
			// Row changes come only when the rows are named (not for "all rows" changes).
			if ((FOperations & ChangeNotifyOperationFlags.cnoAllRows) == 0)
			{
				int RowChanges = 0;
				// OCI_ATTR_CHDES_TABLE_ROW_CHANGES (411).
				OraCall.Check(OraCall.OCIAttrGet2(ChangeDescriptor, 78u, ref RowChanges, IntPtr.Zero, 411u, OraCall.hOCIError), IntPtr.Zero);
				if (RowChanges != 0)
					FRowChanges = new OraCollection2((IntPtr)RowChanges);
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
}
