/*
 * Maps server type OIDs to the dataset's internal data types and back, and caches the composite
 * row types a connection has looked up. DetectDataType turns a column's OID and type modifier into
 * a data type, subtype, length, scale and buffer size, using the connection's Unicode, timestamp,
 * interval and geometric flags plus the caller's options. SetString and SetMemo hold the shared
 * string and memo sizing rules. DataTypeToOID goes the other way for parameters; subtypes let it
 * tell real from double, oid from integer and zoned from plain times. GetRowType owns each
 * TPgRowType it caches until Dispose frees them. The two structs carry a binary numeric value and
 * a "$n" placeholder's position.
 */
namespace Devart.PgDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;
    using Devart.PgDac.Units;
    using MemData = Devart.Dac.Units.MemData;

    /// <summary>
    /// The server's types as the connection sees them: the internal data type, size and format
    /// of a type OID, the OID of an internal data type, and the row types already described.
    /// Types the list does not know are read as text.
    /// </summary>
    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLTypes : IDisposable
    {
        /// <summary>
        /// The connection whose flags (FUseUnicode, FEnablePgTimeStamps, FIntervalAsString,
        /// FEnableGeometrics) steer DetectDataType and its helpers. Row types are also described
        /// through it.
        /// </summary>
        internal TPgSQLConnection FConnection;
        /// <summary>
        /// Type name mapped to its TPgRowType, held as the list entry's object. The list owns these
        /// objects and Dispose frees them.
        /// </summary>
        internal TStringList FRowTypes;
        /// <summary>
        /// Set after the first Dispose, so a second call frees nothing twice.
        /// </summary>
        protected internal bool Disposed_;

        static TPgSQLTypes()
        {
            // Runs the class unit's static setup before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }

        public TPgSQLTypes(TPgSQLConnection Connection)
        {
            FConnection = Connection;
            FRowTypes = new TStringList();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Each cached row type is freed before the list itself, since freeing the list
                // does not free them.
                for (int i = 0; i < FRowTypes.Count; i++)
                    (FRowTypes.get_Objects(i) as TPgRowType).Free();
                FRowTypes.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// The data type that decides the wire format of a column of this type. Types read as
        /// text give a code below 2.
        /// </summary>
        public ushort GetInternalType(int TypeOID)
        {
            // Geometric types use this in DetectDataType to choose their data type. Real and
            // double both give dtFloat, and any OID not listed, including the unknown type, gives
            // dtUnknown.
            switch (TypeOID)
            {
                case PgCallUni.SQL_BOOLEAN: return MemData.dtBoolean;
                case PgCallUni.SQL_BYTEA: return MemData.dtBlob;
                case PgCallUni.SQL_CHARACTER: return PgClassesUni.dtPgChar;
                case PgCallUni.SQL_NAME: return PgClassesUni.dtPgName;
                case PgCallUni.SQL_BIGINT: return MemData.dtLargeint;
                case PgCallUni.SQL_SMALLINT: return MemData.dtSmallint;
                case PgCallUni.SQL_INT: return MemData.dtInteger;
                case PgCallUni.SQL_TEXT: return MemData.dtMemo;
                case PgCallUni.SQL_OID: return PgClassesUni.dtPgLargeObject;
                case PgCallUni.SQL_REAL: return MemData.dtFloat;
                case PgCallUni.SQL_DOUBLE: return MemData.dtFloat;
                case PgCallUni.SQL_NUMERIC: return PgClassesUni.dtNumeric;
                case PgCallUni.SQL_MONEY: return MemData.dtCurrency;
                case PgCallUni.SQL_CHAR: return MemData.dtString;
                case PgCallUni.SQL_VARCHAR: return MemData.dtString;
                case PgCallUni.SQL_DATE: return MemData.dtDate;
                case PgCallUni.SQL_TIME: return MemData.dtTime;
                case PgCallUni.SQL_TIMETZ: return MemData.dtTime;
                case PgCallUni.SQL_TIMESTAMP: return MemData.dtDateTime;
                case PgCallUni.SQL_TIMESTAMPTZ: return MemData.dtDateTime;
                case PgCallUni.SQL_INTERVAL: return PgClassesUni.dtPgInterval;
                case PgCallUni.SQL_POINT: return PgClassesUni.dtPgPoint;
                case PgCallUni.SQL_LSEG: return PgClassesUni.dtPgLSeg;
                case PgCallUni.SQL_BOX: return PgClassesUni.dtPgBox;
                case PgCallUni.SQL_PATH: return PgClassesUni.dtPgPath;
                case PgCallUni.SQL_POLYGON: return PgClassesUni.dtPgPolygon;
                case PgCallUni.SQL_CIRCLE: return PgClassesUni.dtPgCircle;
                case PgCallUni.SQL_REFCURSOR: return MemData.dtCursor;
                case PgCallUni.SQL_UUID: return MemData.dtGuid;
                case PgCallUni.SQL_VOID: return PgClassesUni.dtVoid;
                default: return MemData.dtUnknown;
            }
        }

        /// <summary>
        /// Fills the field description of a column of type TypeOID. TypeModifier carries the
        /// declared length of character types and the precision and scale of numeric.
        /// </summary>
        public void DetectDataType(int TypeOID, int TypeModifier, ref ushort DataType, ref ushort SubDataType, ref int Length, ref int Scale,
          ref int Size, ref bool Fixed, ref TObjectType ObjectType, bool LongStrings, bool FlatBuffers, bool OIDAsInt, bool EnableBCD,
          bool EnableFMTBCD, bool CursorAsString, bool UnknownAsString, bool FieldsAsText)
        {
            // These outputs are reset on entry. DataType and Size are set on every path below,
            // some of them through SetString or SetMemo.
            SubDataType = 0;
            Length = 0;
            Scale = 0;
            Fixed = false;
            ObjectType = null;
            int PtrSize = IntPtr.Size;
            // FieldsAsText turns every column into a memo, whatever its type.
            if (FieldsAsText)
            {
                SetMemo(ref DataType, ref Size);
                return;
            }
            switch (TypeOID)
            {
                case PgCallUni.SQL_BOOLEAN:
                    // Booleans get a 2-byte slot.
                    DataType = MemData.dtBoolean; Size = 2;
                    break;
                case PgCallUni.SQL_SMALLINT:
                    DataType = MemData.dtSmallint; Size = 2;
                    break;
                case PgCallUni.SQL_INT:
                    DataType = MemData.dtInteger; Size = 4;
                    break;
                case PgCallUni.SQL_BIGINT:
                    DataType = MemData.dtLargeint; Size = 8;
                    break;
                case PgCallUni.SQL_OID:
                    if (OIDAsInt)
                    {
                        DataType = MemData.dtInteger; SubDataType = PgClassesUni.dtOID; Size = 4;
                    }
                    else
                    {
                        DataType = PgClassesUni.dtPgLargeObject; Size = PtrSize;
                    }
                    break;
                case PgCallUni.SQL_REAL:
                    // Real is held in an 8-byte float slot. The dtPgSingle subtype is what lets
                    // DataTypeToOID map it back to real rather than double.
                    DataType = MemData.dtFloat; SubDataType = PgClassesUni.dtPgSingle; Size = 8;
                    break;
                case PgCallUni.SQL_DOUBLE:
                    DataType = MemData.dtFloat; Size = 8;
                    break;
                case PgCallUni.SQL_NUMERIC:
                {
                    // The modifier is ((precision << 16) | scale) + 4; -1 means no limits.
                    int Precision = TypeModifier >= 4 ? ((TypeModifier - 4) >> 16) & 0xFFFF : 0;
                    Scale = TypeModifier >= 4 ? (TypeModifier - 4) & 0xFFFF : 0;
                    Length = Precision;
                    // FMTBCD wins whenever it is enabled. Otherwise BCD needs 1 to 15 digits and
                    // at most 4 decimals, so numeric(10,2) becomes BCD but an unbounded numeric
                    // falls back to float.
                    if (EnableFMTBCD)
                    {
                        DataType = MemData.dtFMTBCD; Size = 34;
                    }
                    else if (EnableBCD && Precision > 0 && Precision <= 15 && Scale <= 4)
                    {
                        DataType = MemData.dtBCD; Size = 8;
                    }
                    else
                    {
                        DataType = MemData.dtFloat; SubDataType = PgClassesUni.dtNumeric; Size = 8;
                    }
                    break;
                }
                case PgCallUni.SQL_MONEY:
                    DataType = MemData.dtCurrency; Size = 8;
                    break;
                case PgCallUni.SQL_CHAR:
                    // char(n) carries n + 4 in the modifier, so char(10) gives length 10. A column
                    // with no modifier is treated as one character.
                    SetString(TypeModifier >= 4 ? TypeModifier - 4 : 1, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    Fixed = true;
                    break;
                case PgCallUni.SQL_VARCHAR:
                    // varchar(n) becomes a string of n characters. An unbounded varchar becomes a
                    // memo.
                    if (TypeModifier >= 4)
                        SetString(TypeModifier - 4, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    else
                        SetMemo(ref DataType, ref Size);
                    break;
                case PgCallUni.SQL_NAME:
                    // Names are held as strings of 63 characters.
                    SetString(63, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    SubDataType = PgClassesUni.dtPgName;
                    break;
                case PgCallUni.SQL_CHARACTER:
                    SetString(1, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    SubDataType = PgClassesUni.dtPgChar;
                    break;
                case PgCallUni.SQL_TEXT:
                    SetMemo(ref DataType, ref Size);
                    break;
                case PgCallUni.SQL_BYTEA:
                    // Blob, large object, cursor and the server date/time and geometric types take
                    // one pointer-sized slot (PtrSize), which refers to the value stored
                    // elsewhere.
                    DataType = MemData.dtBlob; Size = PtrSize;
                    break;
                case PgCallUni.SQL_DATE:
                    // With FEnablePgTimeStamps, dates, times and timestamps use the server's own
                    // types. Otherwise they use 8-byte date/time slots.
                    if (FConnection.FEnablePgTimeStamps)
                    {
                        DataType = PgClassesUni.dtPgDate; Size = PtrSize;
                    }
                    else
                    {
                        DataType = MemData.dtDate; Size = 8;
                    }
                    break;
                case PgCallUni.SQL_TIME:
                case PgCallUni.SQL_TIMETZ:
                    if (FConnection.FEnablePgTimeStamps)
                    {
                        DataType = PgClassesUni.dtPgTime; Size = PtrSize;
                    }
                    else
                    {
                        DataType = MemData.dtTime; Size = 8;
                    }
                    // Both time and time with zone share a data type; only the subtype keeps them
                    // apart. Timestamps follow the same rule below.
                    if (TypeOID == PgCallUni.SQL_TIMETZ)
                        SubDataType = PgClassesUni.dtPgTimeTZ;
                    break;
                case PgCallUni.SQL_TIMESTAMP:
                case PgCallUni.SQL_TIMESTAMPTZ:
                    if (FConnection.FEnablePgTimeStamps)
                    {
                        DataType = PgClassesUni.dtPgTimeStamp; Size = PtrSize;
                    }
                    else
                    {
                        DataType = MemData.dtDateTime; Size = 8;
                    }
                    if (TypeOID == PgCallUni.SQL_TIMESTAMPTZ)
                        SubDataType = PgClassesUni.dtPgTimeStampTZ;
                    break;
                case PgCallUni.SQL_INTERVAL:
                    if (FConnection.FIntervalAsString)
                        SetString(32, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    else
                    {
                        DataType = PgClassesUni.dtPgInterval; Size = PtrSize;
                    }
                    break;
                case PgCallUni.SQL_POINT:
                case PgCallUni.SQL_LSEG:
                case PgCallUni.SQL_BOX:
                case PgCallUni.SQL_PATH:
                case PgCallUni.SQL_POLYGON:
                case PgCallUni.SQL_CIRCLE:
                    // Without FEnableGeometrics, every geometric type is read as a memo.
                    if (FConnection.FEnableGeometrics)
                    {
                        DataType = GetInternalType(TypeOID); Size = PtrSize;
                    }
                    else
                        SetMemo(ref DataType, ref Size);
                    break;
                case PgCallUni.SQL_REFCURSOR:
                    if (CursorAsString)
                        SetString(64, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    else
                    {
                        DataType = MemData.dtCursor; Size = PtrSize;
                    }
                    break;
                case PgCallUni.SQL_UUID:
                    // Size is Length plus one, the same extra room SetString gives flat strings.
                    DataType = MemData.dtGuid; Length = 38; Size = 39;
                    break;
                case PgCallUni.SQL_VOID:
                    // A void result gets a one-character string.
                    SetString(1, LongStrings, FlatBuffers, ref DataType, ref Length, ref Size);
                    break;
                case PgCallUni.SQL_UNKNOWN:
                    if (UnknownAsString)
                        SetString(8192, true, FlatBuffers, ref DataType, ref Length, ref Size);
                    else
                        SetMemo(ref DataType, ref Size);
                    break;
                default:
                    SetMemo(ref DataType, ref Size);
                    break;
            }
        }

        /// <summary>
        /// A character type of Len characters; over 255 it is a memo unless LongStrings. Unicode
        /// connections hold wide characters, and without flat buffers the text lives outside the
        /// record.
        /// </summary>
        internal void SetString(int Len, bool LongStrings, bool FlatBuffers, ref ushort DataType, ref int Length, ref int Size)
        {
            // Over 255 characters without LongStrings, the column becomes a memo and Length is
            // left as it was.
            if (Len > 255 && !LongStrings)
            {
                SetMemo(ref DataType, ref Size);
                return;
            }
            Length = Len;
            if (FConnection.FUseUnicode)
            {
                DataType = FlatBuffers ? MemData.dtWideString : MemData.dtExtWideString;
                // Flat buffers hold the text in the record with a terminator. For example, 10
                // characters take (10 + 1) * 2 = 22 bytes when wide, or 11 bytes otherwise.
                // Non-flat strings take one pointer.
                Size = FlatBuffers ? (Len + 1) * 2 : IntPtr.Size;
            }
            else
            {
                DataType = FlatBuffers ? MemData.dtString : MemData.dtExtString;
                Size = FlatBuffers ? Len + 1 : IntPtr.Size;
            }
        }

        internal void SetMemo(ref ushort DataType, ref int Size)
        {
            // A memo is always one pointer in the record, wide or not depending on the connection.
            DataType = FConnection.FUseUnicode ? MemData.dtWideMemo : MemData.dtMemo;
            Size = IntPtr.Size;
        }

        /// <summary>
        /// The type OID a parameter of this data type is declared with; 0 leaves the type to the
        /// server.
        /// </summary>
        public int DataTypeToOID(ushort DataType, ushort SubDataType)
        {
            // The subtypes set by DetectDataType decide between related OIDs. All string kinds map
            // to varchar and both memo kinds to text, so char and name columns come back as
            // varchar.
            switch (DataType)
            {
                case MemData.dtSmallint: return PgCallUni.SQL_SMALLINT;
                // The dtOID subtype marks an integer that came from an oid column.
                case MemData.dtInteger: return SubDataType == PgClassesUni.dtOID ? PgCallUni.SQL_OID : PgCallUni.SQL_INT;
                case MemData.dtLargeint: return PgCallUni.SQL_BIGINT;
                case MemData.dtFloat:
                    if (SubDataType == PgClassesUni.dtNumeric) return PgCallUni.SQL_NUMERIC;
                    if (SubDataType == PgClassesUni.dtPgSingle) return PgCallUni.SQL_REAL;
                    return PgCallUni.SQL_DOUBLE;
                case MemData.dtBCD:
                case MemData.dtFMTBCD: return PgCallUni.SQL_NUMERIC;
                case MemData.dtCurrency: return PgCallUni.SQL_MONEY;
                case MemData.dtBoolean: return PgCallUni.SQL_BOOLEAN;
                case MemData.dtString:
                case MemData.dtExtString:
                case MemData.dtWideString:
                case MemData.dtExtWideString: return PgCallUni.SQL_VARCHAR;
                case MemData.dtMemo:
                case MemData.dtWideMemo: return PgCallUni.SQL_TEXT;
                case MemData.dtBlob: return PgCallUni.SQL_BYTEA;
                case MemData.dtDate:
                case PgClassesUni.dtPgDate: return PgCallUni.SQL_DATE;
                case MemData.dtTime:
                case PgClassesUni.dtPgTime: return SubDataType == PgClassesUni.dtPgTimeTZ ? PgCallUni.SQL_TIMETZ : PgCallUni.SQL_TIME;
                case MemData.dtDateTime:
                case PgClassesUni.dtPgTimeStamp: return SubDataType == PgClassesUni.dtPgTimeStampTZ ? PgCallUni.SQL_TIMESTAMPTZ : PgCallUni.SQL_TIMESTAMP;
                case PgClassesUni.dtPgInterval: return PgCallUni.SQL_INTERVAL;
                case PgClassesUni.dtPgLargeObject: return PgCallUni.SQL_OID;
                case MemData.dtGuid: return PgCallUni.SQL_UUID;
                case PgClassesUni.dtPgPoint: return PgCallUni.SQL_POINT;
                case PgClassesUni.dtPgLSeg: return PgCallUni.SQL_LSEG;
                case PgClassesUni.dtPgBox: return PgCallUni.SQL_BOX;
                case PgClassesUni.dtPgPath: return PgCallUni.SQL_PATH;
                case PgClassesUni.dtPgPolygon: return PgCallUni.SQL_POLYGON;
                case PgClassesUni.dtPgCircle: return PgCallUni.SQL_CIRCLE;
                case MemData.dtCursor: return PgCallUni.SQL_REFCURSOR;
                // Returning 0 covers dtUnknown and any other type with no entry here.
                default: return 0;
            }
        }

        /// <summary>
        /// The row type of that name, described on first use and kept for the connection.
        /// </summary>
        public TObjectType GetRowType([In] string TypeName)
        {
            // A name already in the cache returns the same object on every call.
            int i = FRowTypes.IndexOf(TypeName);
            if (i >= 0)
                return FRowTypes.get_Objects(i) as TPgRowType;
            TPgRowType RowType = new TPgRowType();
            // On a failed description nothing is cached and null is returned, so a later call
            // tries again.
            if (!RowType.Describe(FConnection, TypeName))
            {
                RowType.Free();
                return null;
            }
            // From here the list owns the row type, and Dispose frees it.
            FRowTypes.AddObject(TypeName, RowType);
            return RowType;
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class PgSQLTypesFactory : ClassReference
        {
            /// <summary>
            /// Set once by the static constructor.
            /// </summary>
            public static PgSQLTypesFactory Instance;

            public PgSQLTypesFactory()
            {
                // Records which type this factory stands for.
                FInstanceTypeHandle = typeof(TPgSQLTypes).TypeHandle;
            }

            static PgSQLTypesFactory()
            {
                Instance = new PgSQLTypesFactory();
                // Runs TPgSQLTypes' static setup as well, so creating through the factory needs no
                // other step first.
                RuntimeHelpers.RunClassConstructor(typeof(TPgSQLTypes).TypeHandle);
            }

            /// <summary>
            /// Virtual, so a derived factory can return another implementation for the same
            /// connection.
            /// </summary>
            public virtual object CreateInstance(TPgSQLConnection Connection)
            {
                return new TPgSQLTypes(Connection);
            }
        }
    }

    /// <summary>
    /// A numeric value in the server's binary form: base-10000 digit groups from StartPos, the
    /// weight of the first group, the sign (0 or 0x4000) and the display scale.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TPgNumeric
    {
        /// <summary>
        /// The number of digit groups in use. For example, 12345.67 is stored as the groups 1,
        /// 2345, 6700, so NDigits is 3, Weight is 1 and DScale is 2.
        /// </summary>
        public int NDigits;
        public int Weight;
        public int Sign;
        public int DScale;
        /// <summary>
        /// The index in Digits of the first group in use.
        /// </summary>
        public int StartPos;
        public ushort[] Digits;

        public void __Initialize__()
        {
            // Digits stays null until this runs, so every TPgNumeric must be initialised before
            // groups are written. The array holds MaxNumericWords groups plus two spare.
            Digits = new ushort[PgClassesUni.MaxNumericWords + 2];
        }
    }

    /// <summary>
    /// A "$n" placeholder of the SQL text: its 1-based start, the position after it, and the
    /// parameter it stands for.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TParamPlaceHolder
    {
        /// <summary>
        /// For "SELECT $1", Position is 8 and EndPosition is 10.
        /// </summary>
        public int Position;
        public int EndPosition;
        public TPgSQLParamDesc ParamRef;
    }
}
