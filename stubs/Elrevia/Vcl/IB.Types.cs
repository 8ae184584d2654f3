// Stand-in for the runtime library's IBHeader records and the IB/IBBlob/IBSQL/IBQuery/IBSQLMonitor unit classes, which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// 8-byte blob or array id: high half at offset 0, low half at offset 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TGDS_QUAD
	{
		public int gds_quad_high;
		public uint gds_quad_low;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_TIMESTAMP
	{
		public int timestamp_date;
		public uint timestamp_time;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_ARRAY_BOUND
	{
		public short array_bound_lower;
		public short array_bound_upper;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_ARRAY_DESC
	{
		public byte array_desc_dtype;
		public sbyte array_desc_scale;
		public ushort array_desc_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] array_desc_field_name;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] array_desc_relation_name;
		public short array_desc_dimensions;
		public short array_desc_flags;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public TISC_ARRAY_BOUND[] array_desc_bounds;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_ARRAY_DESC_V2
	{
		public short array_desc_version;
		public byte array_desc_dtype;
		public byte array_desc_subtype;
		public sbyte array_desc_scale;
		public ushort array_desc_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] array_desc_field_name;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] array_desc_relation_name;
		public short array_desc_dimensions;
		public short array_desc_flags;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public TISC_ARRAY_BOUND[] array_desc_bounds;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_BLOB_DESC
	{
		public short blob_desc_subtype;
		public short blob_desc_charset;
		public short blob_desc_segment_size;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] blob_desc_field_name;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] blob_desc_relation_name;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_BLOB_DESC_V2
	{
		public short blob_desc_version;
		public short blob_desc_subtype;
		public short blob_desc_charset;
		public short blob_desc_segment_size;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] blob_desc_field_name;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] blob_desc_relation_name;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_BLOB_CTL
	{
		public IntPtr ctl_source;
		public IntPtr ctl_source_handle;
		public short ctl_to_sub_type;
		public short ctl_from_sub_type;
		public ushort ctl_buffer_length;
		public ushort ctl_segment_length;
		public ushort ctl_bpb_length;
		public IntPtr ctl_bpb;
		public IntPtr ctl_buffer;
		public int ctl_max_segment;
		public int ctl_number_segments;
		public int ctl_total_length;
		public IntPtr ctl_status;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public long[] ctl_data;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TBSTREAM
	{
		public IntPtr bstr_blob;
		public IntPtr bstr_buffer;
		public IntPtr bstr_ptr;
		public short bstr_length;
		public short bstr_cnt;
		public byte bstr_mode;
	}

	/// <summary>
	/// One column or parameter of a version-1 descriptor area (names of 32 bytes).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TXSQLVAR_V1
	{
		public short sqltype;
		public short sqlscale;
		public short sqlsubtype;
		public short sqllen;
		public IntPtr sqldata;
		public IntPtr sqlind;
		public short sqlname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] sqlname;
		public short relname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] relname;
		public short ownname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] ownname;
		public short aliasname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] aliasname;
	}

	/// <summary>
	/// Version-2 column descriptor: adds the precision, names of METADATALENGTH (68) bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TXSQLVAR
	{
		public short sqltype;
		public short sqlscale;
		public short sqlprecision;
		public short sqlsubtype;
		public short sqllen;
		public IntPtr sqldata;
		public IntPtr sqlind;
		public short sqlname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] sqlname;
		public short relname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] relname;
		public short ownname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] ownname;
		public short aliasname_length;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)] public byte[] aliasname;
	}

	/// <summary>
	/// Header of a version-1 descriptor area; sqlvar is the first of sqln column entries.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TXSQLDA_V1
	{
		public short version;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] sqldaid;
		public int sqldabc;
		public short sqln;
		public short sqld;
		public TXSQLVAR_V1 sqlvar;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TXSQLDA
	{
		public short version;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] sqldaid;
		public int sqldabc;
		public short sqln;
		public short sqld;
		public TXSQLVAR sqlvar;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_START_TRANS
	{
		public IntPtr db_handle;
		public ushort tpb_length;
		public IntPtr tpb_address;
	}

	/// <summary>
	/// Transaction existence block of isc_start_multiple: database handle slot, TPB length and
	/// address.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TISC_TEB
	{
		public IntPtr db_handle;
		public int tpb_length;
		public IntPtr tpb_address;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TUserSecData
	{
		public short sec_flags;
		public int uid;
		public int gid;
		public int protocol;
		public IntPtr server;
		public IntPtr user_name;
		public IntPtr password;
		public IntPtr group_name;
		public IntPtr first_name;
		public IntPtr middle_name;
		public IntPtr last_name;
		public IntPtr dba_user_name;
		public IntPtr dba_password;
	}

	/// <summary>
	/// Class references of the IB helper classes (used by their ClassName/ClassParent statics).
	/// </summary>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TSQLVARClass : ClassReference
	{
		public static TSQLVARClass Instance = new TSQLVARClass();

		public TSQLVARClass()
		{
			FInstanceTypeHandle = typeof(TSQLVAR).TypeHandle;
		}
	}

	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TIBStatusVectorClass : ClassReference
	{
		public static TIBStatusVectorClass Instance = new TIBStatusVectorClass();

		public TIBStatusVectorClass()
		{
			FInstanceTypeHandle = typeof(TIBStatusVector).TypeHandle;
		}
	}

	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TClientEntryClassRef : ClassReference
	{
		public static TClientEntryClassRef Instance = new TClientEntryClassRef();

		public TClientEntryClassRef()
		{
			FInstanceTypeHandle = typeof(TClientEntry).TypeHandle;
		}
	}

	public partial class TIBBase
	{
		protected internal TIBDatabase FDatabase;
		protected internal TIBTransaction FTransaction;

		/// <summary>
		/// Checks a client-library result through the transaction (or raises directly).
		/// </summary>
		public int Call(int ErrCode, bool RaiseError)
		{
			if (FTransaction != null)
				return FTransaction.Call(ErrCode, RaiseError);
			if (RaiseError && ErrCode > 0)
				IB.IBDataBaseError();
			return ErrCode;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class IBBaseFactory : ClassReference
		{
			public static IBBaseFactory Instance = new IBBaseFactory();

			public IBBaseFactory()
			{
				FInstanceTypeHandle = typeof(TIBBase).TypeHandle;
			}
		}
	}

	public partial class TIBStringField
	{
		/// <summary>
		/// Native scratch buffer of the field, freed on Dispose.
		/// </summary>
		internal IntPtr buffer;
	}
}

namespace Elrevia.Vcl
{
	public partial class TIBStringField
	{
		public partial class StringFieldFactory
		{
			public static StringFieldFactory stringFieldFactory;
		}
	}

	public partial class TIBBCDField
	{
		public partial class BcdFieldFactory
		{
			public static BcdFieldFactory bcdFieldFactory;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	/// <summary>
	/// The IB unit: the per-thread status vector of the client-library calls and the errors
	/// raised from it.
	/// </summary>
	public sealed class IB
	{
		[ThreadStatic] private static TIBStatusVector FStatusVector;

		static IB()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}

		/// <summary>
		/// The calling thread's status vector (20 pointer-sized entries).
		/// </summary>
		public static IntPtr StatusVector()
		{
			if (FStatusVector == null)
				FStatusVector = new TIBStatusVector();
			return FStatusVector.StatusVector;
		}

		/// <summary>
		/// Raises EIBError for a client-side error; the message is the error's name followed by
		/// the arguments that are given.
		/// </summary>
		public static void IBError(TIBClientError ErrMess, object[] Args)
		{
			// No message text is looked up for ErrMess, unlike the library, which formats the text
			// it holds for that error with Args; here callers see the enum name instead.
			StringBuilder text = new StringBuilder(ErrMess.ToString());
			if (Args != null)
				foreach (object arg in Args)
					if (arg != null)
						text.Append(' ').Append(arg);
			throw new EIBError(-1, (int)ErrMess, text.ToString());
		}

		/// <summary>
		/// Raises EIBError with the SQL code and the interpreted messages of the status vector.
		/// </summary>
		public static void IBDataBaseError()
		{
			IGDSLibrary library = IBIntf.GetGDSLibrary();
			IntPtr status = StatusVector();
			int sqlCode = library.isc_sqlcode(status);
			int errorCode = (int)Marshal.ReadIntPtr(status, IntPtr.Size);
			StringBuilder text = new StringBuilder();
			IntPtr buffer = Marshal.AllocHGlobal(512);
			IntPtr vector = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteIntPtr(vector, status);
				while (library.isc_interprete(buffer, vector) > 0)
				{
					if (text.Length > 0)
						text.Append(Environment.NewLine);
					text.Append(Marshal.PtrToStringAnsi(buffer));
				}
			}
			finally
			{
				Marshal.FreeHGlobal(vector);
				Marshal.FreeHGlobal(buffer);
			}
			throw new EIBError(sqlCode, errorCode, text.ToString());
		}
	}

	/// <summary>
	/// The IBBlob unit: whole-blob reads and writes on an open blob handle slot.
	/// </summary>
	public sealed class IBBlob
	{
		private const byte isc_info_blob_num_segments = 4;
		private const byte isc_info_blob_max_segment = 5;
		private const byte isc_info_blob_total_length = 6;
		private const byte isc_info_blob_type = 7;

		static IBBlob()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IB).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}

		/// <summary>
		/// Reads segment count, largest segment, total length and type of the open blob.
		/// </summary>
		public static void GetBlobInfo(IntPtr hBlobHandle, ref int NumSegments, ref int MaxSegmentSize, ref int TotalSize, ref short BlobType)
		{
			IGDSLibrary library = IBIntf.GetGDSLibrary();
			byte[] items = { isc_info_blob_num_segments, isc_info_blob_max_segment, isc_info_blob_total_length, isc_info_blob_type };
			IntPtr itemBuffer = Marshal.AllocHGlobal(items.Length);
			IntPtr result = Marshal.AllocHGlobal(100);
			try
			{
				Marshal.Copy(items, 0, itemBuffer, items.Length);
				if (library.isc_blob_info(IB.StatusVector(), hBlobHandle, (short)items.Length, itemBuffer, 100, result) > 0)
					IB.IBDataBaseError();
				int i = 0;
				while (i < 100)
				{
					byte item = Marshal.ReadByte(result, i);
					if (item == IBHeader.isc_info_end || item == IBHeader.isc_info_truncated)
						break;
					short length = (short)library.isc_vax_integer(result + i + 1, 2);
					int value = library.isc_vax_integer(result + i + 3, length);
					switch (item)
					{
						case isc_info_blob_num_segments: NumSegments = value; break;
						case isc_info_blob_max_segment: MaxSegmentSize = value; break;
						case isc_info_blob_total_length: TotalSize = value; break;
						case isc_info_blob_type: BlobType = (short)value; break;
					}
					i += 3 + length;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(result);
				Marshal.FreeHGlobal(itemBuffer);
			}
		}

		/// <summary>
		/// Reads BlobSize bytes of the open blob into Buffer, segment by segment.
		/// </summary>
		public static void ReadBlob(IntPtr hBlobHandle, IntPtr Buffer, int BlobSize)
		{
			IGDSLibrary library = IBIntf.GetGDSLibrary();
			IntPtr segLength = Marshal.AllocHGlobal(2);
			try
			{
				int position = 0;
				while (position < BlobSize)
				{
					int chunk = Math.Min(BlobSize - position, ushort.MaxValue);
					int status = library.isc_get_segment(IB.StatusVector(), hBlobHandle, segLength, (ushort)chunk, Buffer + position);
					int got = (ushort)Marshal.ReadInt16(segLength);
					if (status != 0 && status != 335544366)
						IB.IBDataBaseError();
					if (got == 0)
						break;
					position += got;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(segLength);
			}
		}

		/// <summary>
		/// Writes BlobSize bytes of Buffer to the open blob in segments of at most 32 KB.
		/// </summary>
		public static void WriteBlob(IntPtr hBlobHandle, IntPtr Buffer, int BlobSize)
		{
			IGDSLibrary library = IBIntf.GetGDSLibrary();
			int position = 0;
			while (position < BlobSize)
			{
				int chunk = Math.Min(BlobSize - position, 32768);
				if (library.isc_put_segment(IB.StatusVector(), hBlobHandle, (ushort)chunk, Buffer + position) > 0)
					IB.IBDataBaseError();
				position += chunk;
			}
		}
	}

	public sealed class IBSQL
	{
		static IBSQL()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IB).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}

	public sealed class IBQuery
	{
		static IBQuery()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IBSQL).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}

	public sealed class IBSQLMonitor
	{
		static IBSQLMonitor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IB).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
