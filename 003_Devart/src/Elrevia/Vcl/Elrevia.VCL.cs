/*
 * Declares shared data shapes for the namespace: small structs that each bundle a few related
 * values under one name, flag enums whose members are single bits so that combinations form sets,
 * plain numbered enums for status, property and search codes, and COM interface declarations with
 * a few callback delegates. None of these types holds logic. Each one only fixes a shape that
 * other code fills in and reads. The structs use automatic layout, so they are meant for managed
 * use. The COM interfaces rely on exact member order to reach the right slots on the native
 * object. Set enums with the same element type give different bit values to the same name, so
 * values can move between them only by name.
 */
namespace Elrevia.Vcl
{
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;


    /// <summary>
    /// Automatic layout lets the runtime reorder and pad these fields, so this struct, like every
    /// struct here declared the same way, cannot be handed to native code by the interop marshaler.
    /// Passing one by value copies every field.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct PointerHolder
    {
        public IntPtr Pointer;
    }

    /// <summary>
    /// Carries two results in one value, a character and an integer count, so that a single return
    /// or out value can deliver both.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct ByteReadResult
    {
        public Char Character;
        public Int32 BytesRead;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ParamsHolder
    {
        public TStrings Params;
    }

    /// <summary>
    /// Both fields are interface references, so copying this struct shares the same two document
    /// objects rather than duplicating them.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct DocumentPair
    {
        public IXMLDocument SrcDoc;
        public IXMLDocument DestDoc;
    }

    [StructLayout(LayoutKind.Auto)] internal struct SchemaItemRef
    {
        public TXMLSchemaItems SchemaItems;
        public String Name;
    }

    /// <summary>
    /// Groups a string with two integer positions so that one value can be passed around instead of
    /// three. Copying it duplicates the integers, while the string itself is immutable and cannot
    /// change through any copy.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct StringCursor
    {
        public Int32 Current;
        public Int32 Len;
        public String Origin;
    }

    [StructLayout(LayoutKind.Auto)] internal struct PagePosition
    {
        public Int32 Position;
        public Int32 Len;
    }

    /// <summary>
    /// Takes no arguments and returns a 32-bit status code. The attribute on the return value
    /// applies to that code, not to a parameter.
    /// </summary>
    [return: HRESULT]
    internal delegate Int32 HResultCallback();

    [StructLayout(LayoutKind.Auto)] internal struct FieldListHolder
    {
        public TObjectList FieldList;
    }

    [StructLayout(LayoutKind.Auto)] internal struct FilerHolder
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct DataSetStateHolder
    {
        public TDataSetState State;
    }

    [StructLayout(LayoutKind.Auto)] internal struct SortFieldLists
    {
        public TObjectList FieldList;
        public TObjectList CaseList;
        public TObjectList DescList;
    }

    /// <summary>
    /// This struct, TreeParamsSpec and UpdateSqlSpec reuse the same field names in different
    /// orders. With automatic layout that order carries no meaning, so values must be copied
    /// between them field by field, never by reinterpreting memory.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct UpdateSpec
    {
        public TUpdateTree Tree;
        public TUpdateMode GenUpdateMode;
        public String Alias;
        public TParams Params;
        public TStrings SQL;
    }

    [StructLayout(LayoutKind.Auto)] internal struct TreeParamsSpec
    {
        public TUpdateTree Tree;
        public TParams Params;
    }

    [StructLayout(LayoutKind.Auto)] internal struct UpdateSqlSpec
    {
        public TUpdateTree Tree;
        public TStrings SQL;
        public TParams Params;
        public String Alias;
    }

    [StructLayout(LayoutKind.Auto)] internal struct AliasHolder
    {
        public String Alias;
    }

    /// <summary>
    /// Each member is a distinct bit, so members combine with bitwise OR. For example, caModify |
    /// caDelete is 1 + 4 = 5, and testing (5 &amp; caMove) != 0 gives false because the bit worth 2
    /// is clear.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TChangesAllowed))]
    public enum ChangesAllowed : byte
    {
        caModify = 1,
        caMove = 2,
        caDelete = 4
    }

    /// <summary>
    /// The five bits run from 1 to 16, so the largest combination, all five set, is 31 and fits
    /// easily in the byte.
    /// </summary>
    [Serializable]
    [TSetElementTypeAttribute(typeof(TParamType))]
    [Flags]
    public enum ParamTypes2 : byte
    {
        ptUnknown = 1,
        ptInput = 2,
        ptOutput = 4,
        ptInputOutput = 8,
        ptResult = 16
    }

    /// <summary>
    /// This enum starts at ftBCD with bit 1 and leaves out the names that come before it in
    /// FieldType2, so its bits are shifted: ftBCD is 1 here but 256 in FieldType2. Casting a raw
    /// value from one enum to the other therefore names a different member. Its 30 members use bits
    /// 2^0 through 2^29, up to 536870912.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TFieldType))]
    public enum FieldTypeSetMask : ulong
    {
        ftBCD = 1,
        ftDate = 2,
        ftTime = 4,
        ftDateTime = 8,
        ftBytes = 16,
        ftVarBytes = 32,
        ftAutoInc = 64,
        ftBlob = 128,
        ftMemo = 256,
        ftGraphic = 512,
        ftFmtMemo = 1024,
        ftParadoxOle = 2048,
        ftDBaseOle = 4096,
        ftTypedBinary = 8192,
        ftCursor = 16384,
        ftFixedChar = 32768,
        ftWideString = 65536,
        ftLargeint = 131072,
        ftADT = 262144,
        ftArray = 524288,
        ftReference = 1048576,
        ftDataSet = 2097152,
        ftOraBlob = 4194304,
        ftOraClob = 8388608,
        ftVariant = 16777216,
        ftInterface = 33554432,
        ftIDispatch = 67108864,
        ftGuid = 134217728,
        ftTimeStamp = 268435456,
        ftFMTBcd = 536870912
    }

    /// <summary>
    /// The 38 members use bits 2^0 through 2^37. ftOraClob at 2147483648 (2^31) already exceeds
    /// Int32.MaxValue, and ftVariant at 4294967296 (2^32) exceeds UInt32.MaxValue, so only a 64-bit
    /// underlying type can hold the whole set.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TFieldType))]
    public enum FieldType2 : ulong
    {
        ftUnknown = 1,
        ftString = 2,
        ftSmallint = 4,
        ftInteger = 8,
        ftWord = 16,
        ftBoolean = 32,
        ftFloat = 64,
        ftCurrency = 128,
        ftBCD = 256,
        ftDate = 512,
        ftTime = 1024,
        ftDateTime = 2048,
        ftBytes = 4096,
        ftVarBytes = 8192,
        ftAutoInc = 16384,
        ftBlob = 32768,
        ftMemo = 65536,
        ftGraphic = 131072,
        ftFmtMemo = 262144,
        ftParadoxOle = 524288,
        ftDBaseOle = 1048576,
        ftTypedBinary = 2097152,
        ftCursor = 4194304,
        ftFixedChar = 8388608,
        ftWideString = 16777216,
        ftLargeint = 33554432,
        ftADT = 67108864,
        ftArray = 134217728,
        ftReference = 268435456,
        ftDataSet = 536870912,
        ftOraBlob = 1073741824,
        ftOraClob = 2147483648,
        ftVariant = 4294967296,
        ftInterface = 8589934592,
        ftIDispatch = 17179869184,
        ftGuid = 34359738368,
        ftTimeStamp = 68719476736,
        ftFMTBcd = 137438953472
    }

    /// <summary>
    /// The eight members fill all eight bits of the byte, with dsNewValue at 128 (2^7). Any further
    /// state would not fit, which is why the wider DataSetStatesExtended exists next to it.
    /// </summary>
    [Serializable]
    [TSetElementTypeAttribute(typeof(TDataSetState))]
    [Flags]
    public enum DataSetStates : byte
    {
        dsInactive = 1,
        dsBrowse = 2,
        dsEdit = 4,
        dsInsert = 8,
        dsSetKey = 16,
        dsCalcFields = 32,
        dsFilter = 64,
        dsNewValue = 128
    }

    /// <summary>
    /// The first eight members have the same values as in DataSetStates, so a DataSetStates value
    /// widened to ushort reads as the same states here. The five extra states, from 256 to 4096,
    /// need the 16-bit type.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TDataSetState))]
    public enum DataSetStatesExtended : ushort
    {
        dsInactive = 1,
        dsBrowse = 2,
        dsEdit = 4,
        dsInsert = 8,
        dsSetKey = 16,
        dsCalcFields = 32,
        dsFilter = 64,
        dsNewValue = 128,
        dsOldValue = 256,
        dsCurValue = 512,
        dsBlockRead = 1024,
        dsInternalCalc = 2048,
        dsOpening = 4096
    }

    /// <summary>
    /// These eight names carry values different from the other sets of the same element type.
    /// ftWideString is 1 here, 65536 in FieldTypeSetMask and 16777216 in FieldType2, so conversion
    /// between them must go by name.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TFieldType))]
    public enum FieldTypeSetSmall : byte
    {
        ftWideString = 1,
        ftLargeint = 2,
        ftADT = 4,
        ftArray = 8,
        ftReference = 16,
        ftDataSet = 32,
        ftOraBlob = 64,
        ftOraClob = 128
    }

    /// <summary>
    /// Sixteen members fill every bit of the ushort, and stPredicate at 32768 is 2^15. Adding a
    /// member would need a wider underlying type.
    /// </summary>
    [Serializable]
    [TSetElementTypeAttribute(typeof(TSQLToken))]
    [Flags]
    public enum SqlTokenSet : ushort
    {
        stUnknown = 1,
        stTableName = 2,
        stFieldName = 4,
        stAscending = 8,
        stDescending = 16,
        stSelect = 32,
        stFrom = 64,
        stWhere = 128,
        stGroupBy = 256,
        stHaving = 512,
        stUnion = 1024,
        stPlan = 2048,
        stOrderBy = 4096,
        stForUpdate = 8192,
        stEnd = 16384,
        stPredicate = 32768
    }

    /// <summary>
    /// An IUnknown-only COM interface, so calls go straight to vtable slots in declaration order
    /// with no late-bound dispatch. The getter and setter each take one slot, so their order must
    /// not change.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("00000517-0000-0010-8000-00AA006D2EA4")]
    public interface ADOCommandConstruction
    {
        [BrowsableAttribute(false)] object OLEDBCommand
        {
            // The value crosses the COM boundary as a raw IUnknown pointer, not as a variant or a
            // specific interface, and any further interface must be queried from it.
            [return: MarshalAs(UnmanagedType.IUnknown)] get;
            [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set;
        }

    }
    /// <summary>
    /// A dual interface: its own slots follow those of IDispatch in declaration order. Rowset,
    /// Chapter and RowPosition each take a getter slot and a setter slot, in that order.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("00000283-0000-0010-8000-00AA006D2EA4")]
    public interface ADORecordsetConstruction
    {
        [BrowsableAttribute(false)] object Rowset
        {
            [return: MarshalAs(UnmanagedType.IUnknown)] get;
            [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set;
        }

        [BrowsableAttribute(false)] Int32 Chapter
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] object RowPosition
        {
            [return: MarshalAs(UnmanagedType.IUnknown)] get;
            [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set;
        }

    }
    public enum AGGSTATE : uint
    {
        aggSTATEUNDEF = 0,
        aggSTATEOK = 1,
        aggSTATEBLANK = 2,
        aggSTATEERROR = 3
    }

    public enum CBRType : uint
    {
        cbrUSEDEF = 0,
        cbrCONTINUE = 1,
        cbrABORT = 2,
        cbrCHKINPUT = 3,
        cbrYES = 4,
        cbrNO = 5,
        cbrPARTIALASSIST = 6,
        cbrSKIP = 7,
        cbrRETRY = 8
    }

    /// <summary>
    /// The reserved entries keep the numbering free of gaps, so named codes hold fixed values;
    /// cbTABLECHANGED stays 18 only because the reserved entries 1 to 17, excluding the named 3, 6
    /// and 8, fill the space before it. cbNBROFCBS is 30, which equals the number of members before
    /// it (0 to 29).
    /// </summary>
    public enum CBType : uint
    {
        cbGENERAL = 0,
        cbRESERVED1 = 1,
        cbRESERVED2 = 2,
        cbINPUTREQ = 3,
        cbRESERVED4 = 4,
        cbRESERVED5 = 5,
        cbBATCHRESULT = 6,
        cbRESERVED7 = 7,
        cbRESTRUCTURE = 8,
        cbRESERVED9 = 9,
        cbRESERVED10 = 10,
        cbRESERVED11 = 11,
        cbRESERVED12 = 12,
        cbRESERVED13 = 13,
        cbRESERVED14 = 14,
        cbRESERVED15 = 15,
        cbRESERVED16 = 16,
        cbRESERVED17 = 17,
        cbTABLECHANGED = 18,
        cbRESERVED19 = 19,
        cbCANCELQRY = 20,
        cbSERVERCALL = 21,
        cbRESERVED22 = 22,
        cbGENPROGRESS = 23,
        cbDBASELOGIN = 24,
        cbDELAYEDUPD = 25,
        cbFIELDRECALC = 26,
        cbTRACE = 27,
        cbDBLOGIN = 28,
        cbDETACHNOTIFY = 29,
        cbNBROFCBS = 30
    }

    public enum CURProp : uint
    {
        curpropCONSTRAINT_ERROR_MESSAGE = 0,
        curpropDSBASE = 1,
        curpropSETCRACK = 2,
        curpropGETORG_RECBUF = 3
    }

    /// <summary>
    /// The ActiveConnection accessors are declared as three methods, because a C# property can have
    /// only one setter. The getter, the setter that takes a _Connection and the setter that takes
    /// an object each keep their own slot between Properties and CommandText.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("00000508-0000-0010-8000-00AA006D2EA4")]
    public interface Command15
    {
        [BrowsableAttribute(false)] Properties Properties
        {
            get;
        }

        _Connection get_ActiveConnection();
        void set_ActiveConnection([In] _Connection ppvObject);
        void _set_ActiveConnection([OleVariant] object ppvObject);
        [BrowsableAttribute(false)] String CommandText
        {
            get;
            [param: In] set;
        }

        [BrowsableAttribute(false)] Int32 CommandTimeout
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] WordBool Prepared
        {
            get;
            set;
        }

        /// <summary>
        /// The recordset comes back as the return value, and the affected count comes back through
        /// the out argument. Parameters is passed by reference but marked In, so the marshaler
        /// copies it toward the callee only.
        /// </summary>
        _Recordset Execute([OleVariant] out object RecordsAffected, [In] [OleVariant] ref object Parameters, Int32 Options);
        _Parameter CreateParameter([In] String Name, [TOleEnum] UInt32 Type_, [TOleEnum] UInt32 Direction, Int32 Size, [OleVariant] object Value);
        [BrowsableAttribute(false)] Parameters Parameters
        {
            get;
        }

        [BrowsableAttribute(false)] UInt32 CommandType
        {
            [return: TOleEnum] get;
            [param: TOleEnum] set;
        }

        [BrowsableAttribute(false)] String Name
        {
            get;
            [param: In] set;
        }

    }
    /// <summary>
    /// Slot order follows member order. Inserting, removing or reordering any member, including a
    /// getter-only one such as Version or State, shifts every later slot and makes calls reach the
    /// wrong native method.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("00000515-0000-0010-8000-00AA006D2EA4")]
    public interface Connection15
    {
        [BrowsableAttribute(false)] Properties Properties
        {
            get;
        }

        [BrowsableAttribute(false)] String ConnectionString
        {
            get;
            [param: In] set;
        }

        [BrowsableAttribute(false)] Int32 CommandTimeout
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] Int32 ConnectionTimeout
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] String Version
        {
            get;
        }

        void Close();
        _Recordset Execute([In] String CommandText, [OleVariant] out object RecordsAffected, Int32 Options);
        Int32 BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        void Open([In] String ConnectionString, [In] String UserID, [In] String Password, Int32 Options);
        [BrowsableAttribute(false)] Errors Errors
        {
            get;
        }

        [BrowsableAttribute(false)] String DefaultDatabase
        {
            get;
            [param: In] set;
        }

        [BrowsableAttribute(false)] UInt32 IsolationLevel
        {
            [return: TOleEnum] get;
            [param: TOleEnum] set;
        }

        [BrowsableAttribute(false)] Int32 Attributes
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] UInt32 CursorLocation
        {
            [return: TOleEnum] get;
            [param: TOleEnum] set;
        }

        [BrowsableAttribute(false)] UInt32 Mode
        {
            [return: TOleEnum] get;
            [param: TOleEnum] set;
        }

        [BrowsableAttribute(false)] String Provider
        {
            get;
            [param: In] set;
        }

        [BrowsableAttribute(false)] Int32 State
        {
            get;
        }

        _Recordset OpenSchema([TOleEnum] UInt32 Schema, [OleVariant] object Restrictions, [OleVariant] object SchemaID);
    }
    /// <summary>
    /// An IUnknown-based set of callbacks. Each callback receives adStatus by reference, so an
    /// implementation can write a new status that the calling side reads once the call returns. The
    /// error, command, recordset and connection objects are passed in only.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("00000402-0000-0010-8000-00AA006D2EA4")]
    public interface ConnectionEventsVt
    {
        void InfoMessage([In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        void BeginTransComplete(Int32 TransactionLevel, [In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        void CommitTransComplete([In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        void RollbackTransComplete([In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        /// <summary>
        /// Source, CursorType, LockType and Options are also passed by reference, so a handler of
        /// this callback can change them as well as the status.
        /// </summary>
        void WillExecute(ref String Source, [TOleEnum] ref UInt32 CursorType, [TOleEnum] ref UInt32 LockType, ref Int32 Options, [TOleEnum] ref UInt32 adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection);
        void ExecuteComplete(Int32 RecordsAffected, [In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection);
        /// <summary>
        /// The connection string, user ID, password and options are passed by reference, so a
        /// handler can replace them before the connection is made.
        /// </summary>
        void WillConnect(ref String ConnectionString, ref String UserID, ref String Password, ref Int32 Options, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        void ConnectComplete([In] Error pError, [TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
        void Disconnect([TOleEnum] ref UInt32 adStatus, [In] _Connection pConnection);
    }
    public enum DBSearchCond : uint
    {
        keySEARCHEQ = 0,
        keySEARCHGT = 1,
        keySEARCHGEQ = 2
    }

    /// <summary>
    /// Values run from 0 to 24 without gaps. Because each value is written out explicitly, the
    /// order in the source does not matter, but changing a number changes which property that name
    /// refers to.
    /// </summary>
    public enum DSProp : uint
    {
        dspropLOGCHANGES = 0,
        dspropREADONLY = 1,
        dspropNOOFCHANGES = 2,
        dspropCONSTRAINTS_DISABLED = 3,
        dspropDSISPARTIAL = 4,
        dspropRECORDSINDS = 5,
        dspropAUTOINC_DISABLED = 6,
        dspropISDELTA = 7,
        dspropDONTINCLMETADATA = 8,
        dspropINCLBLOBSINDELTA = 9,
        dspropGETSAVEPOINT = 10,
        dspropCOMPRESSARRAYS = 11,
        dspropMD_SEMANTICS = 12,
        dspropFIELD_FULLNAME = 13,
        dspropFIELDID_FORNAME = 14,
        dspropFIELDID_FORPARENT = 15,
        dspropCHANGEINDEX_VIEW = 16,
        dspropGETUNIQUEINDEX = 17,
        dspropREMOTE_UPDATEMODE = 18,
        dspropXML_STREAMMODE = 19,
        dspropDISABLEDELETES = 20,
        dspropDISABLEINSERTS = 21,
        dspropDISABLEEDITS = 22,
        dspropDISABLESTRINGTRIM = 23,
        dspropDATAHASCHANGED = 24
    }

    public enum EConnectFlag : byte
    {
        eConnect = 0,
        eReconnect = 1,
        eDisconnect = 2
    }

    /// <summary>
    /// Every member is getter-only, so this interface only reports the details of one error and
    /// cannot change them.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("00000500-0000-0010-8000-00AA006D2EA4")]
    public interface Error
    {
        [BrowsableAttribute(false)] Int32 Number
        {
            get;
        }

        [BrowsableAttribute(false)] String Source
        {
            get;
        }

        [BrowsableAttribute(false)] String Description
        {
            get;
        }

        [BrowsableAttribute(false)] String HelpFile
        {
            get;
        }

        [BrowsableAttribute(false)] Int32 HelpContext
        {
            get;
        }

        [BrowsableAttribute(false)] String SQLState
        {
            get;
        }

        [BrowsableAttribute(false)] Int32 NativeError
        {
            get;
        }

    }
    /// <summary>
    /// The indexer takes object rather than an integer, and COM marshals an object parameter as a
    /// VARIANT by default. _NewEnum returns the enumerator as a raw IUnknown, which the caller must
    /// query for the interface it needs.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("00000501-0000-0010-8000-00AA006D2EA4")]
    public interface Errors
    {
        [BrowsableAttribute(false)] Int32 Count
        {
            get;
        }

        [return: MarshalAs(UnmanagedType.IUnknown)] object _NewEnum();
        void Refresh();
        [BrowsableAttribute(false)] Error this[[OleVariant] object Index]
        {
            get;
        }

        void Clear();
    }
    public enum FLDRights : uint
    {
        fldrREADWRITE = 0,
        fldrREADONLY = 1,
        fldrNONE = 2,
        fldrUNKNOWN = 3
    }

    public enum FLDVchk : uint
    {
        fldvNOCHECKS = 0,
        fldvHASCHECKS = 1,
        fldvUNKNOWN = 2
    }

    /// <summary>
    /// Both delegates have the same shape: an integer code, then two raw pointers passed through
    /// untouched, returning an integer. A delegate instance handed to native code must stay
    /// referenced on the managed side for as long as native code may call it, or the garbage
    /// collector can reclaim it.
    /// </summary>
    public delegate Int32 FP_ERROR(Int32 IscCode, IntPtr UserContext, IntPtr ActionDescription);
    public delegate Int32 FP_STATUS(Int32 Status, IntPtr UserContext, IntPtr ActionDescription);

    /// <summary>
    /// Value is typed as TOleVarData, while OriginalValue and UnderlyingValue are plain objects
    /// marshaled as variants, so the three properties are read differently even though they all
    /// describe the field's data.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("0000054C-0000-0010-8000-00AA006D2EA4")]
    public interface Field
    {
        [BrowsableAttribute(false)] Properties Properties
        {
            get;
        }

        [BrowsableAttribute(false)] Int32 ActualSize
        {
            get;
        }

        [BrowsableAttribute(false)] Int32 Attributes
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] Int32 DefinedSize
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] String Name
        {
            get;
        }

        [BrowsableAttribute(false)] UInt32 Type_
        {
            [return: TOleEnum] get;
            [param: TOleEnum] set;
        }

        [BrowsableAttribute(false)] TOleVarData Value
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] Byte Precision
        {
            get;
            set;
        }

        [BrowsableAttribute(false)] Byte NumericScale
        {
            get;
            set;
        }

        void AppendChunk([OleVariant] object Data);
        /// <summary>
        /// Returns at most Length units of the field's data as a variant. Repeated calls read
        /// successive chunks, the counterpart of AppendChunk.
        /// </summary>
        [return: OleVariant] object GetChunk(Int32 Length);
        [BrowsableAttribute(false)] object OriginalValue
        {
            [return: OleVariant] get;
        }

        [BrowsableAttribute(false)] object UnderlyingValue
        {
            [return: OleVariant] get;
        }

        [BrowsableAttribute(false)] object DataFormat
        {
            [return: MarshalAs(UnmanagedType.IUnknown)] get;
            [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set;
        }

    }
    /// <summary>
    /// Append and Delete change the collection itself. The indexer, like the one in Errors, takes a
    /// variant index.
    /// </summary>
    [ComImport]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    [GuidAttribute("0000054D-0000-0010-8000-00AA006D2EA4")]
    public interface Fields
    {
        [BrowsableAttribute(false)] Int32 Count
        {
            get;
        }

        [return: MarshalAs(UnmanagedType.IUnknown)] object _NewEnum();
        void Refresh();
        [BrowsableAttribute(false)] Field this[[OleVariant] object Index]
        {
            get;
        }

        void Append([In] String Name, [TOleEnum] UInt32 Type_, Int32 DefinedSize, [TOleEnum] UInt32 Attrib);
        void Delete([OleVariant] object Index);
    }
    [StructLayout(LayoutKind.Auto)] internal struct WindowMessage
    {
        public tagCWPSTRUCT Msg;
    }

    [StructLayout(LayoutKind.Auto)] internal struct BestDoingState
    {
        public String Available;
        public TStringList Best;
        public TStringList Did;
        public Int32 BestCount;
        public TStringList Doing;
        public String BestAvailable;
    }

    /// <summary>
    /// Holds two raw pointers next to managed fields. Copying the struct copies only the pointer
    /// values, never the memory behind them, so every copy points at the same native buffers.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct IbErrorStatus
    {
        public String usr_msg;
        public IntPtr status_vector;
        public Int32 IBErrorCode;
        public TIBDataBaseErrorMessages IBDataBaseErrorMessages;
        public Int32 sqlcode;
        public IntPtr local_buffer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ValueHolder
    {
        public String Value;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ProcessedSqlState
    {
        public String sProcessedSQL;
        public Int32 iSQLPos;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ResultHolder2
    {
        public String Result;
    }

    /// <summary>
    /// Buffer is a raw pointer, so copies of this struct refer to the same native record memory.
    /// The two enum fields and the flag are copied independently.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct BufferUpdateInfo
    {
        public IntPtr Buffer;
        public TUpdateKind UpdateKind;
        public TIBUpdateAction UpdateAction;
        public Boolean bRecordsSkipped;
    }

    [StructLayout(LayoutKind.Auto)] internal struct BufferPair
    {
        public IntPtr Buffer;
        public IntPtr OldBuffer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct FilerWrapper
    {
        public TFiler Filer;
    }

    /// <summary>
    /// In a default instance all five strings are null, not empty, so code that reads a list before
    /// assigning it sees null.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct InsertUpdateFieldLists
    {
        public String InsertFieldList;
        public String InsertParamList;
        public String UpdateFieldList;
        public String WhereAllFieldList;
        public String WherePrimaryFieldList;
    }

    [StructLayout(LayoutKind.Auto)] internal struct FieldListText
    {
        public String FieldList;
    }

    [StructLayout(LayoutKind.Auto)] internal struct NameHolder
    {
        public String Name;
    }

    [StructLayout(LayoutKind.Auto)] internal struct CommandConnectionStrings
    {
        public String CommandText;
        public String ConnectionString;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ConnectionSource
    {
        public Object ActiveConnection;
        public Object Source;
    }

    [StructLayout(LayoutKind.Auto)] internal struct BindingFlag
    {
        public Boolean Binding;
    }

    /// <summary>
    /// Captures the scanning state in one value. Copying it takes a snapshot of the position
    /// fields, which later changes to the copy do not affect.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct SqlScanState
    {
        public String SQL;
        public TSQLToken CurSection;
        public Boolean DotStart;
        public Int32 TokenStart;
    }

    [StructLayout(LayoutKind.Auto)] internal struct ParamsWrapper
    {
        public TParams AParams;
    }

    [StructLayout(LayoutKind.Auto)] internal struct FilerCarrier
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct AutoIncState
    {
        public Boolean HasAutoIncProp;
        public String SIsAutoInc;
    }

    [StructLayout(LayoutKind.Auto)] internal struct NativeBuffer
    {
        public IntPtr Buffer;
        public TField Field;
        public Boolean NativeFormat;
    }

    /// <summary>
    /// Extends the fields of NativeBuffer with LData and a second raw pointer. Both pointers are
    /// plain addresses, shared by every copy.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct LDataBuffer
    {
        public TOleVarData LData;
        public TField Field;
        public IntPtr Buffer;
        public Boolean NativeFormat;
        public IntPtr DataPtr;
    }

    /// <summary>
    /// StringBuilder is a reference type, so copies of this struct append to the same builder,
    /// while each copy keeps its own CurChar.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct CharBuilder
    {
        public Char CurChar;
        public System.Text.StringBuilder Buffer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct LoadingValue
    {
        public String Value;
        public Boolean Loading;
    }

    [StructLayout(LayoutKind.Auto)] internal struct EventInfo
    {
        public Object Info;
        public TDataEvent Event;
    }

    /// <summary>
    /// Both fields are COM interface references, so copying the struct shares the same error and
    /// recordset objects.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct ErrorRecordset
    {
        public Error pError;
        public _Recordset pRecordset;
    }

    /// <summary>
    /// QuoteChar is a string rather than a char, so it may hold more than one character.
    /// </summary>
    [StructLayout(LayoutKind.Auto)] internal struct SqlParamsInfo
    {
        public TParams Params;
        public String QuoteChar;
        public Boolean Native;
        public String SQL;
    }

    [StructLayout(LayoutKind.Auto)] internal struct FilerBox
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)] internal struct OldNameValue
    {
        public String OldName;
        public String Value;
    }

}
