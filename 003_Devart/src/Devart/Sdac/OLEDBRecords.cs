using System;
using System.Runtime.InteropServices;

namespace Devart.Sdac
{
    /// <summary>
    /// Names a table, index or column for the provider: the GUID part, the kind (2 = name only)
    /// and the name pointer or property id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBID
    {
        public Guid uGuid;
        public uint eKind;
        public IntPtr uName;
    }

    /// <summary>
    /// One column of IColumnsInfo.GetColumnInfo; the names point into the strings buffer returned
    /// with the array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DBCOLUMNINFO
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszName;
        public IntPtr pTypeInfo;
        public uint iOrdinal;
        public uint dwFlags;
        public uint ulColumnSize;
        public ushort wType;
        public byte bPrecision;
        public byte bScale;
        public DBID columnid;
    }

    /// <summary>
    /// Binds one column or parameter to a place in the data buffer: value, length and status
    /// offsets, the parts bound (dwPart), the direction for parameters (eParamIO) and the type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBBINDING
    {
        public uint iOrdinal;
        public uint obValue;
        public uint obLength;
        public uint obStatus;
        public IntPtr pTypeInfo;
        public IntPtr pObject;
        public IntPtr pBindExt;
        public uint dwPart;
        public uint dwMemOwner;
        public uint eParamIO;
        public uint cbMaxLen;
        public uint dwFlags;
        public ushort wType;
        public byte bPrecision;
        public byte bScale;
    }

    /// <summary>
    /// The object a stream binding asks for (pObject of DBBINDING): the interface and its flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBOBJECT
    {
        public uint dwFlags;
        public Guid iid;
    }

    /// <summary>
    /// Parameter data handed to ICommand.Execute: the buffer, the number of parameter sets and the
    /// accessor that describes the buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBPARAMS
    {
        public IntPtr pData;
        public uint cParamSets;
        public uint HACCESSOR;
    }

    /// <summary>
    /// Date and time as the provider returns it; fraction is in nanoseconds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBTIMESTAMP
    {
        public short year;
        public ushort month;
        public ushort day;
        public ushort hour;
        public ushort minute;
        public ushort second;
        public uint fraction;
    }

    /// <summary>
    /// Exact numeric: precision, scale, sign (1 = positive, 0 = negative) and a 16-byte
    /// little-endian magnitude.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DB_NUMERIC
    {
        public byte precision;
        public byte scale;
        public byte sign;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] val;

        /// <summary>Gives the record its own 16-byte magnitude.</summary>
        public void __Initialize__()
        {
            val = new byte[16];
        }

        /// <summary>Makes sure the magnitude holds 16 bytes after the record was read or assigned.</summary>
        public void Normalize()
        {
            if (val == null)
                val = new byte[16];
            else if (val.Length != 16)
                Array.Resize(ref val, 16);
        }
    }

    /// <summary>
    /// A server message (ISQLServerErrorInfo.GetErrorInfo); the strings point into the strings
    /// buffer returned with it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SSERRORINFO
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszMessage;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszServer;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszProcedure;
        public int lNative;
        public byte bState;
        public byte bClass;
        public ushort wLineNumber;
    }

    /// <summary>
    /// One error record of IErrorRecords: the result code, the provider's minor code, the class
    /// and interface that raised it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ERRORINFO
    {
        public int hrError;
        public uint dwMinor;
        public Guid clsid;
        public Guid iid;
        public int dispid;
    }

    /// <summary>
    /// Transaction options: time-out and a 40-character description.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct XACTOPT
    {
        public uint ulTimeout;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string szDescription;
    }

    /// <summary>
    /// What ITransaction.GetTransactionInfo reports: the unit-of-work id, the isolation level and
    /// the supported commit flags.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct XACTTRANSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uow;
        public int isoLevel;
        public uint isoFlags;
        public uint grfTCSupported;
        public uint grfRMSupported;
        public uint grfTCSupportedRetaining;
        public uint grfRMSupportedRetaining;
    }

    /// <summary>
    /// A code page description of the language service.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct MIMECPINFO
    {
        public uint dwFlags;
        public uint uiCodePage;
        public uint uiFamilyCodePage;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string wszDescription;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string wszWebCharset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string wszHeaderCharset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string wszBodyCharset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string wszFixedWidthFont;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string wszProportionalFont;
        public byte bGDICharset;
    }

    /// <summary>
    /// A character set name of the language service with its code pages.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct MIMECSETINFO
    {
        public uint uiCodePage;
        public uint uiInternetEncoding;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string wszCharset;
    }

    /// <summary>
    /// A locale of the language service: its id, its RFC 1766 name and its display name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct RFC1766INFO
    {
        public uint lcid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
        public string wszRfc1766;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string wszLocaleName;
    }

    /// <summary>
    /// One property: id, options (required/optional), status the provider sets, the column it
    /// applies to and the value (a VARIANT).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBPROP
    {
        public uint dwPropertyID;
        public uint dwOptions;
        public uint dwStatus;
        public DBID colid;
        public TVariantSlot vValue;
    }

    /// <summary>
    /// The 16 bytes of a VARIANT inside a DBPROP; written and read through PDBProp.vValue.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TVariantSlot
    {
        public long Low;
        public long High;
    }

    /// <summary>
    /// A set of properties: the array, its length and the GUID of the set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBPROPSET
    {
        public IntPtr rgProperties;
        public uint cProperties;
        public Guid guidPropertySet;
    }

    /// <summary>
    /// The ids of the properties asked for in one set (IDBProperties.GetProperties).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DBPROPIDSET
    {
        public IntPtr rgPropertyIDs;
        public uint cPropertyIDs;
        public Guid guidPropertySet;
    }

    /// <summary>
    /// Pointer to a DBPROP in unmanaged memory; its fields are read and written in place.
    /// </summary>
    public struct PDBProp
    {
        public IntPtr Ptr;

        public PDBProp(IntPtr Ptr)
        {
            this.Ptr = Ptr;
        }

        public static explicit operator PDBProp(IntPtr Value)
        {
            return new PDBProp(Value);
        }

        public static implicit operator IntPtr(PDBProp Value)
        {
            return Value.Ptr;
        }

        public uint dwPropertyID
        {
            get { return (uint)Marshal.ReadInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwPropertyID")); }
            set { Marshal.WriteInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwPropertyID"), (int)value); }
        }

        public uint dwOptions
        {
            get { return (uint)Marshal.ReadInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwOptions")); }
            set { Marshal.WriteInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwOptions"), (int)value); }
        }

        public uint dwStatus
        {
            get { return (uint)Marshal.ReadInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwStatus")); }
            set { Marshal.WriteInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROP), "dwStatus"), (int)value); }
        }

        /// <summary>The address of the VARIANT inside the property.</summary>
        public IntPtr pValue
        {
            get { return new IntPtr(Ptr.ToInt64() + (long)Marshal.OffsetOf(typeof(DBPROP), "vValue")); }
        }

        /// <summary>The value as a VARIANT: reading converts it to an object, writing stores the object as a VARIANT.</summary>
        public object vValue
        {
            get { return Marshal.GetObjectForNativeVariant(pValue); }
            set { Marshal.GetNativeVariantForObject(value, pValue); }
        }
    }

    /// <summary>
    /// Pointer to a DBPROPSET in unmanaged memory (also what GetProperties hands back).
    /// </summary>
    public struct PDBPropSet
    {
        public IntPtr Ptr;

        public PDBPropSet(IntPtr Ptr)
        {
            this.Ptr = Ptr;
        }

        public static explicit operator PDBPropSet(IntPtr Value)
        {
            return new PDBPropSet(Value);
        }

        public static implicit operator IntPtr(PDBPropSet Value)
        {
            return Value.Ptr;
        }

        public IntPtr rgProperties
        {
            get { return Marshal.ReadIntPtr(Ptr, (int)Marshal.OffsetOf(typeof(DBPROPSET), "rgProperties")); }
            set { Marshal.WriteIntPtr(Ptr, (int)Marshal.OffsetOf(typeof(DBPROPSET), "rgProperties"), value); }
        }

        public uint cProperties
        {
            get { return (uint)Marshal.ReadInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROPSET), "cProperties")); }
            set { Marshal.WriteInt32(Ptr, (int)Marshal.OffsetOf(typeof(DBPROPSET), "cProperties"), (int)value); }
        }

        public Guid guidPropertySet
        {
            get { return (Guid)Marshal.PtrToStructure(new IntPtr(Ptr.ToInt64() + (long)Marshal.OffsetOf(typeof(DBPROPSET), "guidPropertySet")), typeof(Guid)); }
            set { Marshal.StructureToPtr(value, new IntPtr(Ptr.ToInt64() + (long)Marshal.OffsetOf(typeof(DBPROPSET), "guidPropertySet")), false); }
        }
    }

    /// <summary>
    /// A big integer of 130 32-bit words, least significant first, and the number of words used;
    /// the same layout NativeBigInteger reads from unmanaged memory.
    /// </summary>
    public struct BigIntegerStruct
    {
        public uint[] Data;
        public int DataLength;

        /// <summary>Gives the record its own 130 words.</summary>
        public void __Initialize__()
        {
            Data = new uint[130];
        }

        /// <summary>Makes the words this copy's own, so changing them leaves the source alone.</summary>
        public void CloneData()
        {
            Data = Data == null ? new uint[130] : (uint[])Data.Clone();
        }
    }

    /// <summary>
    /// One fetch accessor: its handle, its kind, the fields it binds and, for a long field, that
    /// field's number.
    /// </summary>
    public struct TAccessorBlock
    {
        public uint hAcc;
        public TAccessorBlockType BlockType;
        public int[] FieldNums;
        public int BlobFieldNum;
    }

    /// <summary>
    /// The accessors a record set reads its rows with.
    /// </summary>
    public struct TFetchAccessorData
    {
        public IAccessor Accessor;
        public TAccessorBlock[] AccessorBlocks;
    }

    /// <summary>
    /// What a command binds its parameters with: the accessor, the parameter buffer handed to
    /// Execute and the bindings.
    /// </summary>
    public struct TParamsAccessorData
    {
        public IAccessor Accessor;
        public DBPARAMS ExecuteParams;
        public DBBINDING[] rgBindings;
    }
}
