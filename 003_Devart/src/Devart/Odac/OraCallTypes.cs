using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Devart.Odac
{
	// OCI records and pointer types of the OraCall/OraCallUni units, in the shape their callers use.

	/// <summary>Marks a delegate that the OCI client calls back (cdecl).</summary>
	[AttributeUsage(AttributeTargets.Delegate)]
	public sealed class OraCallAttribute : Attribute
	{
	}

	/// <summary>
	/// Pointer to an OCI 7 cursor/login data area (64 bytes of unmanaged memory the client owns
	/// the layout of).
	/// </summary>
	public struct CdaHandle
	{
		public IntPtr Ptr;

		public CdaHandle(IntPtr Ptr)
		{
			this.Ptr = Ptr;
		}

		public static explicit operator CdaHandle(IntPtr Value)
		{
			return new CdaHandle(Value);
		}

		public static implicit operator IntPtr(CdaHandle Value)
		{
			return Value.Ptr;
		}
	}

	/// <summary>Time part of an OCIDate.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OCITime
	{
		public byte OCITimeHH;
		public byte OCITimeMI;
		public byte OCITimeSS;
	}

	/// <summary>The client's date record: year, month, day, then the time (8 bytes).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OCIDate
	{
		public short OCIDateYYYY;
		public byte OCIDateMM;
		public byte OCIDateDD;
		public OCITime OCIDateTime;
	}

	/// <summary>An NLS session parameter of a connection (standalone components).</summary>
	[StructLayout(LayoutKind.Auto)]
	public struct NlsParam
	{
		public string Name;
		public string Value;
		public bool IsUserDefined;
	}

	/// <summary>The block/file part of an Oracle 7 ROWID.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RowIdHeader
	{
		public uint rcs4;
		public ushort rcs5;
	}

	/// <summary>An Oracle 7 ROWID as the client returns it.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PRowId7
	{
		public RowIdHeader rd;
		public uint rcs7;
		public ushort rcs8;
	}

	/// <summary>An Oracle 8 ROWID (object, file, block and slot numbers).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PRowId8
	{
		public uint ridobjnum;
		public ushort ridfilenum;
		public uint ridblocknum;
		public ushort ridslotnum;
	}

	/// <summary>
	/// Pointer to an Oracle 8.1 ROWID in unmanaged memory (the TRowId81 layout: a filler byte,
	/// then object, file, block and slot numbers).
	/// </summary>
	public struct PRowid81
	{
		public IntPtr Ptr;

		public static implicit operator PRowid81(IntPtr Value)
		{
			PRowid81 Result;
			Result.Ptr = Value;
			return Result;
		}

		public static implicit operator IntPtr(PRowid81 Value)
		{
			return Value.Ptr;
		}

		public uint ridobjnum { get { return (uint)Marshal.ReadInt32(Ptr, 1); } }
		public ushort ridfilenum { get { return (ushort)Marshal.ReadInt16(Ptr, 5); } }
		public uint ridblocknum { get { return (uint)Marshal.ReadInt32(Ptr, 7); } }
		public ushort ridslotnum { get { return (ushort)Marshal.ReadInt16(Ptr, 11); } }
	}

	// Holders that turn a callback delegate into the native pointer written into the client's
	// callback stubs (Marshal.StructureToPtr); standalone components.
	[StructLayout(LayoutKind.Sequential)]
	public struct DefineCallbackPtr { public OciDefineCallback Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct InBindCallbackPtr { public OciInBindCallback Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct OutBindCallbackPtr { public OciOutBindCallback Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct FailoverCallbackPtr { public OciFailoverCallback Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct ChangeNotifyCallbackPtr { public OciSubscriptionCallback Ptr; }

	// The same holders for the UniDac provider.
	[StructLayout(LayoutKind.Sequential)]
	public struct DefineCallbackHolder { public TOCICallbackDefine Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct InBindCallbackHolder { public TOCICallbackInBind Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct OutBindCallbackHolder { public TOCICallbackOutBind Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct FailoverCallbackHolder { public TOCICallbackFailover Ptr; }
	[StructLayout(LayoutKind.Sequential)]
	public struct ChangeNotifyCallbackHolder { public TOCISubscriptionNotify Ptr; }

	/// <summary>
	/// The failover callback record the client reads through OCI_ATTR_FOCBK: the callback, then
	/// its context.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TOCIFoCbkStruct
	{
		public IntPtr callback_function;
		public IntPtr fo_ctx;
	}
}
