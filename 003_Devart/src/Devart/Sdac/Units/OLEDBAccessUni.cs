/*
 * Shared helpers for the OLE DB access layer, kept as static fields and static methods. The static
 * constructor runs the dependency units' class constructors, registers Finalization and calls
 * Initialize, which sets the unit-wide values and creates the OLEDBSQLInfo object that
 * GenerateTableName relies on. Parameters move through one path: FillBindingForParam lays out each
 * binding and advances the buffer size, SaveParamValue writes input values at those offsets before
 * execution, and ReadParamValue reads output values back afterwards. The last two switch on the
 * wType chosen by GetParamOLEDBType. IsNeedFetchBlock, FetchBlockDataSize and IncFetchBlockOffset
 * must agree on slot sizes, or later fields in a row are read at the wrong offsets.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.Sdac.Units
{
    /// <summary>
    /// The OLE DB access unit: the unit-wide settings, and the routines the connection, command,
    /// record set and loader share (interface queries, error text, type mapping, parameter
    /// bindings, fetch-block layout and numeric conversion).
    /// </summary>
    public sealed class OLEDBAccessUni
    {
        /// <summary>Cursor types served by a server cursor: one row at a time, held by its handle.</summary>
        public static TMSCursorTypes ServerCursorTypes;

        /// <summary>Unnamed result columns are named with this prefix and a number.</summary>
        public static string UniqueFieldNamePrefix;

        /// <summary>True on Windows 6.0 and later, whose providers no longer need the old-provider workarounds.</summary>
        public static bool IsWindowsVista;

        /// <summary>Whether the workarounds for providers older than version 8 are applied.</summary>
        public static bool OldProvidersSupport;

        /// <summary>Quoting and name splitting for SQL Server names, shared by the whole unit.</summary>
        public static TOLEDBSQLInfo OLEDBSQLInfo;

        static OLEDBAccessUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OleDbConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBIntfUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.CRThreadUni).TypeHandle);
            // Registered before Initialize runs, so the OLEDBSQLInfo object created there is freed
            // at unit shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialize();
        }

        /// <summary>
        /// Sets the unit-wide values. Nothing here creates a COM object or loads a library.
        /// </summary>
        public static void Initialize()
        {
            // A cursor type outside these three is not treated as a server cursor.
            ServerCursorTypes = TMSCursorTypes.ctStatic | TMSCursorTypes.ctKeyset | TMSCursorTypes.ctDynamic;
            UniqueFieldNamePrefix = "COLUMN";
            // Only NT platforms with a major version of 6 or more count. For example, version 6.1
            // gives true and 5.1 gives false.
            IsWindowsVista = (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version.Major >= 6);
            OldProvidersSupport = true;
            OLEDBSQLInfo = new TOLEDBSQLInfo(null);
        }

        public static void Finalization()
        {
            // Frees the shared object and clears the field, so GenerateTableName cannot run after
            // finalization.
            OLEDBSQLInfo.Free();
            OLEDBSQLInfo = null;
        }

        public static int Min(int A, int B)
        {
            return A < B ? A : B;
        }

        /// <summary>
        /// Asks Unk for the interface IID stands for; Intf is null when Unk is null or does not
        /// support it.
        /// </summary>
        public static void QueryIntf(object Unk, RuntimeTypeHandle IID, out object Intf)
        {
            // The handle is turned back into a Type. Unk is passed back as the very same reference
            // when it is an instance of that type; no new object or interface pointer is created.
            Type IntfType = Type.GetTypeFromHandle(IID);
            if ((Unk != null) && IntfType.IsInstanceOfType(Unk))
                Intf = Unk;
            else
                Intf = null;
        }

        /// <summary>Frees memory the provider allocated with the COM task allocator; zero is ignored.</summary>
        public static void FreeCoMem(IntPtr P)
        {
            // P must come from the COM task allocator; memory from any other allocator must not be
            // freed here.
            if (P != IntPtr.Zero)
                Marshal.FreeCoTaskMem(P);
        }

        /// <summary>
        /// Appends a formatted line to the message of E. .NET messages are fixed, so E is replaced
        /// by an exception of the same class that carries the longer text and E's details.
        /// </summary>
        public static void AddInfoToErr(ref Exception E, string FormatStr, object[] Args)
        {
            // The text grows first. The new exception is then built from it, because Message
            // cannot be changed after construction.
            string Msg = E.Message;
            AddInfoToErr(ref Msg, FormatStr, Args);
            Exception Result;
            // Most derived type first: EMSError derives from EOLEDBError, which derives from
            // EDAError. With the tests in any other order, an EMSError would be rebuilt as one of
            // its base classes.
            if (E is EMSError) {
                // Keeps the code. Assign then copies from the old error onto the new one.
                Result = new EMSError((E as EMSError).ErrorCode, Msg);
                (Result as EOLEDBError).Assign(E as EOLEDBError);
            }
            else if (E is EOLEDBError) {
                Result = new EOLEDBError((E as EOLEDBError).ErrorCode, Msg);
                (Result as EOLEDBError).Assign(E as EOLEDBError);
            }
            else if (E is EDAError) {
                // For a plain EDAError only the code and the Component travel across.
                Result = new EDAError((E as EDAError).ErrorCode, Msg);
                (Result as EDAError).Component = (E as EDAError).Component;
            }
            else {
                try {
                    // Tries the class's one-string constructor. The new object has never been
                    // thrown, so it carries no stack trace of its own.
                    Result = Activator.CreateInstance(E.GetType(), new object[] { Msg }) as Exception;
                }
                catch (MissingMethodException) {
                    // The type has no constructor taking a message. The fallback below keeps the
                    // text and holds E as InnerException.
                    Result = null;
                }
                if (Result == null)
                    Result = new Exception(Msg, E);
            }
            // The caller's variable now refers to the replacement, so it must throw this one to
            // keep the added text.
            E = Result;
        }

        /// <summary>Appends a formatted line to S; lines are separated by CR LF.</summary>
        public static void AddInfoToErr(ref string S, string FormatStr, object[] Args)
        {
            // Without arguments the format string is used literally. For example, S "Login failed"
            // with FormatStr "Server: X" and Args null becomes "Login failed\r\nServer: X".
            string Info = (Args == null || Args.Length == 0) ? FormatStr : CRFunctions._Format(FormatStr, Args);
            // An empty or null S takes the new line alone, with no leading CR LF.
            if (string.IsNullOrEmpty(S))
                S = Info;
            else
                S = S + "\r\n" + Info;
        }

        /// <summary>The Compact providers and servers report versions 3 and 4.</summary>
        public static bool IsCompactEdition(int ServerVersion)
        {
            // For example, 4 gives true, while 9 or 10 gives false.
            return (ServerVersion == 3) || (ServerVersion == 4);
        }

        /// <summary>A boolean as a VARIANT of type VT_BOOL (what the marshaller makes of a bool).</summary>
        [return: OleVariant]
        public static object VarAsBooleanType(bool Value)
        {
            return Value;
        }

        /// <summary>Number text with the local decimal separator changed to the point T-SQL expects.</summary>
        public static string ChangeDecimalSeparator(string Value)
        {
            // Uses the current culture, so a machine set to "," turns "12,75" into "12.75". Value
            // must not be null unless the separator is ".", because Replace is called on it.
            string Separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (Separator == ".")
                return Value;
            return Value.Replace(Separator, ".");
        }

        /// <summary>
        /// Catalog.Schema.Table for a column's base table; the catalog is left out when it is the
        /// connection's database, the schema when it is empty.
        /// </summary>
        public static string GenerateTableName(string CatalogName, string SchemaName, string TableName, string DefaultCatalog)
        {
            // Parts are added right to left, each one passed through NormalizeName.
            string Result = OLEDBSQLInfo.NormalizeName(TableName, false, false);
            if (!string.IsNullOrEmpty(SchemaName))
                Result = OLEDBSQLInfo.NormalizeName(SchemaName, false, false) + "." + Result;
            // The catalog comparison ignores case, so "Master" matches a default catalog of
            // "master" and is left out.
            if (!string.IsNullOrEmpty(CatalogName) && (string.Compare(CatalogName, DefaultCatalog, StringComparison.OrdinalIgnoreCase) != 0)) {
                // Without a schema, the catalog still needs an empty middle part: catalog Sales
                // with table Orders gives Sales..Orders, because Sales.Orders would read as schema
                // and table.
                if (string.IsNullOrEmpty(SchemaName))
                    Result = "." + Result;
                Result = OLEDBSQLInfo.NormalizeName(CatalogName, false, false) + "." + Result;
            }
            return Result;
        }

        public static int ConvertIsolationLevelToOLEDBIsoLevel(TCRIsolationLevel Value)
        {
            int Result;
            // The last three constants are cast to int, while the first two are used as they are.
            // Any level not listed gives 0.
            switch (Value) {
                case TCRIsolationLevel.ilReadCommitted:
                    Result = OleDbConstants.ISOLATIONLEVEL_READCOMMITTED;
                    break;
                case TCRIsolationLevel.ilReadUnCommitted:
                    Result = OleDbConstants.ISOLATIONLEVEL_READUNCOMMITTED;
                    break;
                case TCRIsolationLevel.ilRepeatableRead:
                    Result = (int)OleDbConstants.ISOLATIONLEVEL_REPEATABLEREAD;
                    break;
                case TCRIsolationLevel.ilIsolated:
                    Result = (int)OleDbConstants.ISOLATIONLEVEL_SERIALIZABLE;
                    break;
                case TCRIsolationLevel.ilSnapshot:
                    Result = (int)OleDbConstants.ISOLATIONLEVEL_SNAPSHOT;
                    break;
                default:
                    Result = 0;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Maps an OLE DB column type to the internal data type. Long columns become blobs or
        /// memos; exact numerics become BCD, FMTBCD or float as the BCD switches say. Returns false
        /// for a type with no internal counterpart.
        /// </summary>
        public static bool ConvertOLEDBTypeToInternalFormat(ushort OLEDBType, bool IsLong, bool EnableBCD, bool EnableFMTBCD, bool SensibleBCDMapping, int Precision, int Scale, bool WideStrings, bool WideMemos, bool IsParam, ref ushort InternalType, int DBMSPrimaryVer)
        {
            bool Result = true;
            switch (OLEDBType) {
                case OleDbConstants.DBTYPE_I1:
                    InternalType = MemData.dtInt8;
                    break;
                case OleDbConstants.DBTYPE_I2:
                    InternalType = MemData.dtInt16;
                    break;
                case OleDbConstants.DBTYPE_I4:
                    InternalType = MemData.dtInt32;
                    break;
                // There is no unsigned 8-bit internal type in this switch, so unsigned bytes are
                // widened to dtUInt16.
                case OleDbConstants.DBTYPE_UI1:
                case OleDbConstants.DBTYPE_UI2:
                    InternalType = MemData.dtUInt16;
                    break;
                case OleDbConstants.DBTYPE_UI4:
                    InternalType = MemData.dtUInt32;
                    break;
                // Signed and unsigned 64-bit columns share dtInt64.
                case OleDbConstants.DBTYPE_I8:
                case OleDbConstants.DBTYPE_UI8:
                    InternalType = MemData.dtInt64;
                    break;
                case OleDbConstants.DBTYPE_R4:
                case OleDbConstants.DBTYPE_R8:
                    InternalType = MemData.dtFloat;
                    break;
                // Money columns become BCD when BCD is on, and currency otherwise.
                case OleDbConstants.DBTYPE_CY:
                    InternalType = EnableBCD ? MemData.dtBCD : MemData.dtCurrency;
                    break;
                case OleDbConstants.DBTYPE_DECIMAL:
                case OleDbConstants.DBTYPE_NUMERIC:
                case OleDbConstants.DBTYPE_VARNUMERIC:
                    // EnableFMTBCD alone forces FMTBCD. Otherwise, with SensibleBCDMapping and
                    // EnableBCD both set, numeric(20,2) gets FMTBCD because its precision exceeds
                    // 18, numeric(10,6) gets FMTBCD because its scale exceeds 4, and numeric(10,2)
                    // gets BCD. With BCD off the column becomes float.
                    if (EnableFMTBCD || (SensibleBCDMapping && EnableBCD && ((Scale > 4) || (Precision > 18))))
                        InternalType = MemData.dtFMTBCD;
                    else if (EnableBCD)
                        InternalType = MemData.dtBCD;
                    else
                        InternalType = MemData.dtFloat;
                    break;
                case OleDbConstants.DBTYPE_BOOL:
                    InternalType = MemData.dtBoolean;
                    break;
                // Three date-time encodings collapse into one internal type.
                case OleDbConstants.DBTYPE_DATE:
                case OleDbConstants.DBTYPE_DBTIMESTAMP:
                case OleDbConstants.DBTYPE_FILETIME:
                    InternalType = MemData.dtDateTime;
                    break;
                case OleDbConstants.DBTYPE_DBDATE:
                    InternalType = MemData.dtDate;
                    break;
                case OleDbConstants.DBTYPE_DBTIME:
                    InternalType = MemData.dtTime;
                    break;
                case OleDbConstants.DBTYPE_GUID:
                    InternalType = MemData.dtGuid;
                    break;
                case OleDbConstants.DBTYPE_VARIANT:
                    InternalType = MemData.dtVariant;
                    break;
                // Narrow long text is always dtMemo, whatever WideMemos says.
                case OleDbConstants.DBTYPE_STR:
                    InternalType = IsLong ? MemData.dtMemo : MemData.dtString;
                    break;
                case OleDbConstants.DBTYPE_WSTR:
                case OleDbConstants.DBTYPE_BSTR:
                    // For example, a long WSTR column with WideMemos off becomes dtMemo, and a
                    // short one with WideStrings on becomes dtWideString.
                    if (IsLong)
                        InternalType = WideMemos ? MemData.dtWideMemo : MemData.dtMemo;
                    else
                        InternalType = WideStrings ? MemData.dtWideString : MemData.dtString;
                    break;
                case OleDbConstants.DBTYPE_XML:
                    InternalType = MSServicesUni.dtMSXML;
                    break;
                case OleDbConstants.DBTYPE_BYTES:
                    InternalType = IsLong ? MemData.dtBlob : MemData.dtBytes;
                    break;
                case OleDbConstants.DBTYPE_UDT:
                    InternalType = MemData.dtBlob;
                    break;
                // Unmapped types return false and leave InternalType as the caller passed it.
                default:
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>A memo, XML or blob column read through a stream rather than in the row buffer.</summary>
        public static bool IsLargeDataTypeUsed(TFieldDesc Field)
        {
            // Blobs use a stream unless their subtype is 23. The memo kinds use one only when the
            // low 15 bits of the subtype equal 22, so 22 and 0x8016 both count.
            switch (Field.DataType) {
                case MemData.dtBlob:
                    return Field.SubDataType != 23;
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                case MSServicesUni.dtMSXML:
                    return (Field.SubDataType & 0x7FFF) == 22;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Fields whose provider value does not fit their record slot and is read through the
        /// fetch block: heap strings and bytes, short memos, user types, variants, and numerics
        /// read as DB_NUMERIC.
        /// </summary>
        public static bool IsNeedFetchBlock(TFieldDesc Field, int ProviderVer)
        {
            // For each blob and memo kind this is the exact opposite of IsLargeDataTypeUsed, so
            // such a field is read either through a stream or through the fetch block, never both.
            switch (Field.DataType) {
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                case MemData.dtExtVarBytes:
                case MemData.dtVariant:
                    return true;
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                case MSServicesUni.dtMSXML:
                    return !IsLargeDataTypeUsed(Field);
                case MemData.dtBlob:
                    return Field.SubDataType == 23;
                case MemData.dtFloat:
                case MemData.dtBCD:
                    // Float and BCD fields take a slot only when their subtype is 24.
                    // FetchBlockDataSize sizes that slot as a DB_NUMERIC.
                    return Field.SubDataType == 24;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Size of a field's value in the fetch block: heap strings keep a 4-byte length before
        /// the characters, heap bytes an 8000-byte area before the length, short memos up to 8000
        /// bytes plus terminator.
        /// </summary>
        internal static int FetchBlockDataSize(TFieldDesc Field)
        {
            switch (Field.DataType) {
                case MemData.dtExtString:
                    // For a Length of 10: a 4-byte length, 10 characters and a terminator, 15
                    // bytes in all.
                    return 4 + Field.Length + 1;
                case MemData.dtExtWideString:
                    // Wide characters take 2 bytes each, terminator included. For a Length of 10
                    // that is 4 + 22 = 26 bytes.
                    return 4 + ((Field.Length + 1) << 1);
                case MemData.dtExtVarBytes:
                    return 8000 + 4;
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                case MSServicesUni.dtMSXML:
                    return 8000 + 2;
                case MemData.dtBlob:
                    return Field.Length + 4;
                case MemData.dtVariant:
                    // The size of one OLE VARIANT.
                    return 16;
                default:
                    // Any other type reaching here is a numeric read as DB_NUMERIC.
                    return Marshal.SizeOf(typeof(DB_NUMERIC));
            }
        }

        /// <summary>Moves Offset past one fetch-block slot: the 4-byte status and the value.</summary>
        public static void IncFetchBlockOffset(ref int Offset, TFieldDesc Field)
        {
            // For example, an ExtString field with a Length of 10 advances Offset by 4 + 15 = 19.
            // No alignment padding is added.
            Offset += 4 + FetchBlockDataSize(Field);
        }

        /// <summary>
        /// Reads the stream the provider put into the slot at pValue into Blob and releases it.
        /// Size is the length the provider reported, or 0 when unknown.
        /// </summary>
        public static void ConvertStreamToBlob(IntPtr pValue, int Size, TBlob Blob, bool IsXML)
        {
            // The slot holds an interface pointer. Zero means the provider gave no stream, and
            // Blob is left untouched.
            IntPtr pStream = Marshal.ReadIntPtr(pValue);
            if (pStream == IntPtr.Zero)
                return;
            try {
                // The runtime wrapper takes a reference of its own. The Release in the final
                // finally gives back the reference the provider stored in the slot.
                ISequentialStream Stream = (ISequentialStream)Marshal.GetObjectForIUnknown(pStream);
                // With an unknown size, data is read in 64 KiB chunks. A known size lets the whole
                // value arrive in one read.
                int BufSize = Size > 0 ? Size : 65536;
                IntPtr Buf = Marshal.AllocHGlobal(BufSize);
                IntPtr pRead = Marshal.AllocHGlobal(4);
                try {
                    uint Position = 0;
                    // Rollback is off only for the copy loop. The finally turns it back on even
                    // when a read throws.
                    Blob.RollbackEnabled = false;
                    try {
                        while (true) {
                            // Cleared before each read, so a provider that writes no count ends
                            // the loop instead of repeating old data.
                            Marshal.WriteInt32(pRead, 0);
                            int Res = Stream.Read(Buf, BufSize, pRead);
                            int Read = Marshal.ReadInt32(pRead);
                            // Only negative HRESULTs are errors. Success codes such as S_FALSE go
                            // on to the count check. For example, 150000 bytes read with a
                            // 65536-byte buffer are written at positions 0, 65536 and 131072, and
                            // then a read of 0 ends the loop.
                            if (Res < 0)
                                throw new EOLEDBError(Res, CRFunctions._Format("OLE DB error occured. Code %Xh", new object[] { Res }));
                            if (Read <= 0)
                                break;
                            Blob.Write(Position, (uint)Read, Buf);
                            Position += (uint)Read;
                        }
                    }
                    finally {
                        Blob.RollbackEnabled = true;
                    }
                }
                finally {
                    Marshal.FreeHGlobal(pRead);
                    Marshal.FreeHGlobal(Buf);
                }
            }
            finally {
                Marshal.Release(pStream);
            }
        }

        /// <summary>
        /// The decimal text of a DB_NUMERIC: the 16-byte little-endian magnitude, the point put
        /// scale digits from the right, and a minus sign when sign is 0.
        /// </summary>
        internal static string DBNumericToStr(DB_NUMERIC Value)
        {
            // The division below changes the bytes in place, so a copy is taken. A null magnitude
            // is treated as 16 zero bytes and gives "0".
            byte[] Mag = Value.val != null ? (byte[])Value.val.Clone() : new byte[16];
            StringBuilder Digits = new StringBuilder();
            bool NonZero = true;
            // Long division by 10 from the most significant byte, index 15, down to index 0. The
            // remainder is the next decimal digit from the right, and the loop runs at least once,
            // so zero still yields one digit.
            while (NonZero) {
                int Rem = 0;
                NonZero = false;
                for (int i = Mag.Length - 1; i >= 0; i--) {
                    int Cur = (Rem << 8) + Mag[i];
                    Mag[i] = (byte)(Cur / 10);
                    Rem = Cur % 10;
                    if (Mag[i] != 0)
                        NonZero = true;
                }
                Digits.Insert(0, (char)('0' + Rem));
            }
            // Pads the digits to at least scale + 1. For example, magnitude 5 with scale 3 becomes
            // "0005", and the point then gives "0.005".
            while (Digits.Length <= Value.scale)
                Digits.Insert(0, '0');
            if (Value.scale > 0)
                Digits.Insert(Digits.Length - Value.scale, '.');
            // Sign 0 means negative, so a zero magnitude with sign 0 produces "-0".
            if (Value.sign == 0)
                Digits.Insert(0, '-');
            return Digits.ToString();
        }

        public static TBcd DBNumericToBCD(DB_NUMERIC Value)
        {
            return TBcd.Parse(DBNumericToStr(Value));
        }

        public static double DBNumericToDouble(DB_NUMERIC Value)
        {
            // Invariant culture makes the "." from DBNumericToStr parse everywhere. Values with
            // more than about 15 to 17 significant digits are rounded by the conversion to double.
            return double.Parse(DBNumericToStr(Value), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Chooses the OLE DB type a parameter is bound with, and the size of its value in the
        /// parameter buffer.
        /// </summary>
        private static ushort GetParamOLEDBType(ushort DataType, bool IsWide, bool ValueAvaliable, ref int ValueSize)
        {
            // ValueSize comes in as characters or bytes and leaves as the buffer size in bytes,
            // terminator included. For example, 10 wide characters become 22.
            switch (DataType) {
                case MemData.dtString:
                case MemData.dtExtString:
                    if (IsWide) {
                        ValueSize = (ValueSize + 1) << 1;
                        return OleDbConstants.DBTYPE_WSTR;
                    }
                    ValueSize = ValueSize + 1;
                    return OleDbConstants.DBTYPE_STR;
                case MemData.dtWideString:
                case MemData.dtExtWideString:
                    ValueSize = (ValueSize + 1) << 1;
                    return OleDbConstants.DBTYPE_WSTR;
                case MemData.dtInt8:
                    ValueSize = 1;
                    return OleDbConstants.DBTYPE_I1;
                case MemData.dtInt16:
                    ValueSize = 2;
                    return OleDbConstants.DBTYPE_I2;
                case MemData.dtUInt16:
                    ValueSize = 2;
                    return OleDbConstants.DBTYPE_UI2;
                case MemData.dtInt32:
                    ValueSize = 4;
                    return OleDbConstants.DBTYPE_I4;
                case MemData.dtUInt32:
                    ValueSize = 4;
                    return OleDbConstants.DBTYPE_UI4;
                case MemData.dtInt64:
                    ValueSize = 8;
                    return OleDbConstants.DBTYPE_I8;
                case MemData.dtBoolean:
                    // An OLE boolean takes 2 bytes; SaveParamValue writes -1 for true.
                    ValueSize = 2;
                    return OleDbConstants.DBTYPE_BOOL;
                // Currency values are sent as doubles, not as CY.
                case MemData.dtFloat:
                case MemData.dtCurrency:
                    ValueSize = 8;
                    return OleDbConstants.DBTYPE_R8;
                // BCD is sent as CY; SaveParamValue scales the value by 10000 into a 64-bit
                // integer.
                case MemData.dtBCD:
                    ValueSize = 8;
                    return OleDbConstants.DBTYPE_CY;
                // FMTBCD always goes as 66 bytes of narrow text, whatever size the caller asked
                // for.
                case MemData.dtFMTBCD:
                    ValueSize = 66;
                    return OleDbConstants.DBTYPE_STR;
                // Date, time and date-time all go as an OLE date double.
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                    ValueSize = 8;
                    return OleDbConstants.DBTYPE_DATE;
                case MemData.dtGuid:
                    ValueSize = 16;
                    return OleDbConstants.DBTYPE_GUID;
                case MemData.dtVariant:
                    ValueSize = 16;
                    return OleDbConstants.DBTYPE_VARIANT;
                case MemData.dtBlob:
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                case MSServicesUni.dtMSXML:
                    // With no value at hand, long data is bound as a pointer-sized interface slot,
                    // and FillBindingForParam asks for an ISequentialStream.
                    if (!ValueAvaliable) {
                        ValueSize = IntPtr.Size;
                        return OleDbConstants.DBTYPE_IUNKNOWN;
                    }
                    // A blob with a value goes as raw bytes; its size stays as given, with no
                    // terminator.
                    if (DataType == MemData.dtBlob)
                        return OleDbConstants.DBTYPE_BYTES;
                    if (DataType == MemData.dtMemo && !IsWide) {
                        ValueSize = ValueSize + 1;
                        return OleDbConstants.DBTYPE_STR;
                    }
                    ValueSize = (ValueSize + 1) << 1;
                    return OleDbConstants.DBTYPE_WSTR;
                // Unlisted types go as bytes, and ValueSize is left unchanged.
                default:
                    return OleDbConstants.DBTYPE_BYTES;
            }
        }

        /// <summary>Characters or bytes of a parameter's current value, for sizing its binding.</summary>
        private static int GetParamValueLength(TParamDesc ParamDesc)
        {
            // Blobs and byte arrays give their byte count. Null and empty give 0. Anything else
            // gives the length of its invariant text, so 12345 counts as 5.
            object Value = ParamDesc.GetValue();
            if (Value is TBlob)
                return (int)(Value as TBlob).Size;
            if (Value is byte[])
                return (Value as byte[]).Length;
            if ((Value == null) || Variants.VarIsEmpty(Value) || Variants.VarIsNull(Value))
                return 0;
            // This counts characters, not encoded bytes.
            return Convert.ToString(Value, CultureInfo.InvariantCulture).Length;
        }

        /// <summary>
        /// Fills the binding of parameter Ordinal (1-based) and reserves its place at
        /// BindMemorySize in the parameter buffer: 4 bytes of status, 4 of length, then the value.
        /// Without a value at hand (ValueAvaliable false) long data is bound as a stream.
        /// </summary>
        public static void FillBindingForParam(int Ordinal, TOLEDBParamDesc ParamDesc, TOLEDBConnection Connection, ref DBBINDING Binding, ref uint BindMemorySize, bool ValueAvaliable, bool IsWide)
        {
            // The declared size is raised to the value's length when a value is present, and 0
            // becomes 8000. For example, a string of size 10 holding "abc" stays at 10, is bound
            // as STR at 11 bytes, and moves BindMemorySize from 0 to (0 + 8 + 11 + 7) & ~7 = 24.
            int ValueSize = ParamDesc.GetSize();
            if (ValueAvaliable)
                ValueSize = System.Math.Max(ValueSize, GetParamValueLength(ParamDesc));
            if (ValueSize <= 0)
                ValueSize = 8000;
            // Text is bound wide when the caller asks, when the parameter is national, or when a
            // memo is bound on a connection that uses wide memos.
            bool Wide = IsWide || ParamDesc.GetNational() || ((Connection != null) && Connection.FWideMemos && ParamDesc.GetDataType() == MemData.dtMemo);
            Binding.iOrdinal = (uint)Ordinal;
            Binding.wType = GetParamOLEDBType(ParamDesc.GetDataType(), Wide, ValueAvaliable, ref ValueSize);
            // Each slot is laid out as a 4-byte status at the current size, a 4-byte length after
            // it, and the value from offset 8.
            Binding.obStatus = BindMemorySize;
            Binding.obLength = BindMemorySize + 4;
            Binding.obValue = BindMemorySize + 8;
            Binding.cbMaxLen = (uint)ValueSize;
            Binding.dwPart = OleDbConstants.DBPART_VALUE | OleDbConstants.DBPART_LENGTH | OleDbConstants.DBPART_STATUS;
            Binding.dwMemOwner = OleDbConstants.DBMEMOWNER_CLIENTOWNED;
            Binding.pTypeInfo = IntPtr.Zero;
            Binding.pBindExt = IntPtr.Zero;
            Binding.dwFlags = 0;
            Binding.bPrecision = 0;
            Binding.bScale = 0;
            // Result parameters are treated as outputs. Any direction not listed is bound as
            // input.
            switch (ParamDesc.GetParamType()) {
                case TParamDirection.pdOutput:
                case TParamDirection.pdResult:
                    Binding.eParamIO = OleDbConstants.DBPARAMIO_OUTPUT;
                    break;
                case TParamDirection.pdInputOutput:
                    Binding.eParamIO = OleDbConstants.DBPARAMIO_INPUT | OleDbConstants.DBPARAMIO_OUTPUT;
                    break;
                default:
                    Binding.eParamIO = OleDbConstants.DBPARAMIO_INPUT;
                    break;
            }
            // The DBOBJECT lives in unmanaged memory allocated here, and whoever disposes of the
            // binding must free pObject with FreeHGlobal.
            if (Binding.wType == OleDbConstants.DBTYPE_IUNKNOWN) {
                DBOBJECT Obj;
                Obj.dwFlags = OleDbConstants.DBPROPVAL_STGM_READ;
                Obj.iid = OleDbConstants.IID_ISequentialStream;
                Binding.pObject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DBOBJECT)));
                Marshal.StructureToPtr(Obj, Binding.pObject, false);
            }
            else
                Binding.pObject = IntPtr.Zero;
            // Slots start on 8-byte boundaries, so 8-byte values are aligned.
            BindMemorySize = (uint)((BindMemorySize + 8 + ValueSize + 7) & ~7);
        }

        private static double ToOleDate(object Value)
        {
            // DateTime values go through ToOADate, and TDateTime is cast directly. Any other value
            // must convert to a double, such as an OLE date that is already numeric.
            if (Value is DateTime)
                return ((DateTime)Value).ToOADate();
            if (Value is TDateTime)
                return (double)(TDateTime)Value;
            return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes an input parameter's value, length and status into the parameter buffer at the
        /// places its binding names. Bindings without the input direction are left alone.
        /// </summary>
        public static void SaveParamValue(TParamDesc ParamDesc, DBBINDING Binding, ref TParamsAccessorData ParamsAccessorData, ref IntPtr[] ParamsBuffers, int DBMSPrimaryVer, int ProviderPrimaryVer)
        {
            // Output-only bindings are skipped. Their slot is filled by the provider.
            if ((Binding.eParamIO & OleDbConstants.DBPARAMIO_INPUT) == 0)
                return;
            IntPtr pData = ParamsAccessorData.ExecuteParams.pData;
            IntPtr pValue = MemUtils.PtrOffset(pData, (int)Binding.obValue);
            object Value = ParamDesc.GetValue();
            // The null flag is ignored when the value is a TSharedObject, so such an object is
            // always sent.
            bool IsNull = ParamDesc.GetNull() && !(Value is TSharedObject);
            // A null input sets status ISNULL and length 0. The value bytes are left as they were.
            if (IsNull || (Value == null) || Variants.VarIsEmpty(Value) || Variants.VarIsNull(Value)) {
                Marshal.WriteInt32(pData, (int)Binding.obStatus, OleDbConstants.DBSTATUS_S_ISNULL);
                Marshal.WriteInt32(pData, (int)Binding.obLength, 0);
                return;
            }
            int Length;
            byte[] Bytes;
            switch (Binding.wType) {
                case OleDbConstants.DBTYPE_STR:
                case OleDbConstants.DBTYPE_WSTR:
                    // Blobs supply their text through AsString. FMTBCD text has its decimal
                    // separator changed to ".".
                    string S = (Value is TBlob) ? (Value as TBlob).AsString : Convert.ToString(Value, CultureInfo.InvariantCulture);
                    if (ParamDesc.GetDataType() == MemData.dtFMTBCD)
                        S = ChangeDecimalSeparator(S);
                    // Narrow text uses the process's default encoding, and wide text uses UTF-16.
                    Bytes = (Binding.wType == OleDbConstants.DBTYPE_STR) ? Encoding.Default.GetBytes(S) : Encoding.Unicode.GetBytes(S);
                    // One character's room is kept for the terminator. With a cbMaxLen of 11, the
                    // 12 bytes of "Hello world!" are cut to 10 bytes and a zero is written after
                    // them; the length written excludes the terminator.
                    Length = System.Math.Min(Bytes.Length, (int)Binding.cbMaxLen - ((Binding.wType == OleDbConstants.DBTYPE_STR) ? 1 : 2));
                    Marshal.Copy(Bytes, 0, pValue, Length);
                    if (Binding.wType == OleDbConstants.DBTYPE_STR)
                        Marshal.WriteByte(pValue, Length, 0);
                    else
                        Marshal.WriteInt16(pValue, Length, 0);
                    break;
                case OleDbConstants.DBTYPE_BYTES:
                    // Byte data comes from the blob or byte array. Any other value is sent as its
                    // text in the default encoding, cut to cbMaxLen with no terminator.
                    Bytes = (Value is TBlob) ? (Value as TBlob).AsBytes : (Value as byte[]);
                    if (Bytes == null)
                        Bytes = Encoding.Default.GetBytes(Convert.ToString(Value, CultureInfo.InvariantCulture));
                    Length = System.Math.Min(Bytes.Length, (int)Binding.cbMaxLen);
                    Marshal.Copy(Bytes, 0, pValue, Length);
                    break;
                case OleDbConstants.DBTYPE_I1:
                    Length = 1;
                    // Convert.ToSByte throws OverflowException for values outside -128..127, such
                    // as 200.
                    Marshal.WriteByte(pValue, (byte)Convert.ToSByte(Value));
                    break;
                case OleDbConstants.DBTYPE_I2:
                    Length = 2;
                    Marshal.WriteInt16(pValue, Convert.ToInt16(Value));
                    break;
                case OleDbConstants.DBTYPE_UI2:
                    Length = 2;
                    // The unsigned value is stored with the same 16 bits: 65535 is written as -1.
                    Marshal.WriteInt16(pValue, (short)Convert.ToUInt16(Value));
                    break;
                case OleDbConstants.DBTYPE_I4:
                    Length = 4;
                    Marshal.WriteInt32(pValue, Convert.ToInt32(Value));
                    break;
                case OleDbConstants.DBTYPE_UI4:
                    Length = 4;
                    Marshal.WriteInt32(pValue, (int)Convert.ToUInt32(Value));
                    break;
                case OleDbConstants.DBTYPE_I8:
                    Length = 8;
                    Marshal.WriteInt64(pValue, Convert.ToInt64(Value));
                    break;
                case OleDbConstants.DBTYPE_BOOL:
                    Length = 2;
                    // True is written as -1 (all bits set), false as 0.
                    Marshal.WriteInt16(pValue, (short)(Convert.ToBoolean(Value) ? -1 : 0));
                    break;
                case OleDbConstants.DBTYPE_R8:
                    Length = 8;
                    // The double is written through its 64-bit pattern, which puts the same 8
                    // bytes in the buffer.
                    Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value, CultureInfo.InvariantCulture)));
                    break;
                case OleDbConstants.DBTYPE_CY:
                    Length = 8;
                    // CY is the value times 10000, rounded: 12.34567 becomes 123456.7 and is
                    // stored as 123457.
                    Marshal.WriteInt64(pValue, decimal.ToInt64(decimal.Round(Convert.ToDecimal(Value, CultureInfo.InvariantCulture) * 10000m)));
                    break;
                case OleDbConstants.DBTYPE_DATE:
                    Length = 8;
                    Marshal.WriteInt64(pValue, BitConverter.DoubleToInt64Bits(ToOleDate(Value)));
                    break;
                case OleDbConstants.DBTYPE_GUID:
                    Length = 16;
                    // A non-Guid value is parsed from its text; text that is not a GUID throws
                    // FormatException.
                    Guid G = (Value is Guid) ? (Guid)Value : new Guid(Convert.ToString(Value));
                    Marshal.Copy(G.ToByteArray(), 0, pValue, 16);
                    break;
                case OleDbConstants.DBTYPE_VARIANT:
                    Length = 16;
                    MemUtils.SetOleVariant(pValue, Value);
                    break;
                case OleDbConstants.DBTYPE_IUNKNOWN:
                    // The provider reads the blob through a stream and releases the reference
                    // handed over here when it is done.
                    TOLEDBStream Stream = new TOLEDBStream(Value as TBlob, null);
                    // GetIUnknownForObject adds a reference, and that reference is the one written
                    // into the slot.
                    Marshal.WriteIntPtr(pValue, Marshal.GetIUnknownForObject(Stream));
                    Length = (int)Stream.Size;
                    break;
                default:
                    // An unhandled type still gets status OK, with a length of 0.
                    Length = 0;
                    break;
            }
            // Length and status are written after the value, at the offsets the binding names.
            Marshal.WriteInt32(pData, (int)Binding.obLength, Length);
            Marshal.WriteInt32(pData, (int)Binding.obStatus, OleDbConstants.DBSTATUS_S_OK);
        }

        /// <summary>
        /// Reads an output parameter back from the parameter buffer after execution. Bindings
        /// without the output direction are left alone.
        /// </summary>
        internal static void ReadParamValue(TParamDesc ParamDesc, DBBINDING Binding, IntPtr pData)
        {
            if ((Binding.eParamIO & OleDbConstants.DBPARAMIO_OUTPUT) == 0)
                return;
            uint Status = (uint)Marshal.ReadInt32(pData, (int)Binding.obStatus);
            // A null output sets the null flag and leaves the parameter's value alone.
            if (Status == OleDbConstants.DBSTATUS_S_ISNULL) {
                ParamDesc.SetNull(true);
                return;
            }
            IntPtr pValue = MemUtils.PtrOffset(pData, (int)Binding.obValue);
            int Length = Marshal.ReadInt32(pData, (int)Binding.obLength);
            object Value;
            switch (Binding.wType) {
                case OleDbConstants.DBTYPE_STR:
                    // Length is a byte count that excludes the terminator, which equals the
                    // character count for single-byte text.
                    Value = Marshal.PtrToStringAnsi(pValue, Length);
                    break;
                case OleDbConstants.DBTYPE_WSTR:
                    // Wide lengths are in bytes, so 10 bytes give 5 characters.
                    Value = Marshal.PtrToStringUni(pValue, Length / 2);
                    break;
                case OleDbConstants.DBTYPE_BYTES:
                    // The length is clamped to 0..cbMaxLen, so a reported length beyond the buffer
                    // cannot be read past.
                    byte[] Bytes = new byte[System.Math.Max(0, System.Math.Min(Length, (int)Binding.cbMaxLen))];
                    Marshal.Copy(pValue, Bytes, 0, Bytes.Length);
                    Value = Bytes;
                    break;
                case OleDbConstants.DBTYPE_I1:
                    Value = (sbyte)Marshal.ReadByte(pValue);
                    break;
                case OleDbConstants.DBTYPE_I2:
                    Value = Marshal.ReadInt16(pValue);
                    break;
                case OleDbConstants.DBTYPE_UI2:
                    // Reads the 16 bits back as unsigned: -1 returns as 65535.
                    Value = (ushort)Marshal.ReadInt16(pValue);
                    break;
                case OleDbConstants.DBTYPE_I4:
                    Value = Marshal.ReadInt32(pValue);
                    break;
                case OleDbConstants.DBTYPE_UI4:
                    Value = (uint)Marshal.ReadInt32(pValue);
                    break;
                case OleDbConstants.DBTYPE_I8:
                    Value = Marshal.ReadInt64(pValue);
                    break;
                case OleDbConstants.DBTYPE_BOOL:
                    Value = Marshal.ReadInt16(pValue) != 0;
                    break;
                case OleDbConstants.DBTYPE_R8:
                    Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pValue));
                    break;
                case OleDbConstants.DBTYPE_CY:
                    // Scales back by 10000: 123457 becomes 12.3457.
                    Value = Marshal.ReadInt64(pValue) / 10000m;
                    break;
                case OleDbConstants.DBTYPE_DATE:
                    // DateTime.FromOADate throws ArgumentException for doubles outside its range.
                    Value = DateTime.FromOADate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pValue)));
                    break;
                case OleDbConstants.DBTYPE_GUID:
                    byte[] GuidBytes = new byte[16];
                    Marshal.Copy(pValue, GuidBytes, 0, 16);
                    // GUIDs come back as text in braces with upper-case hex digits.
                    Value = "{" + new Guid(GuidBytes).ToString().ToUpperInvariant() + "}";
                    break;
                case OleDbConstants.DBTYPE_VARIANT:
                    // The VARIANT is copied out first, then cleared, so what the provider put in
                    // it is released.
                    Value = MemUtils.GetOleVariant(pValue);
                    MemUtils.OleVarClear(pValue);
                    break;
                default:
                    // Other types, including stream slots, return without SetValue, so the
                    // parameter keeps its previous value.
                    return;
            }
            ParamDesc.SetValue(Value);
        }
    }
}
