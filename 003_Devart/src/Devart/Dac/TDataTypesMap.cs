/*
 * Translates between the MemData data type codes and the VCL TFieldType values with two switch
 * tables. The tables sit on a class-reference factory, so a descendant factory can override either
 * direction by overriding one virtual method. GetFieldType goes from code to field type and
 * GetDataType goes back; a code or field type with no entry gives ftUnknown or dtUnknown instead
 * of raising. The two tables are not inverses, because several codes share one field type and
 * several field types share one code. A round trip can therefore change the code: dtInt8 becomes
 * ftSmallint and then dtInt16, and dtUInt32 becomes ftLargeint and then dtInt64.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Maps the internal data type codes (the dt constants of MemData) to field types and back.
    /// The maps are class methods on the factory, so each database's map overrides them there.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TDataTypesMap
    {
        /// <summary>
        /// Forces the MemData unit's class constructor to run before TDataTypesMap is first used,
        /// so whatever that unit initialises is ready before any map call.
        /// </summary>
        static TDataTypesMap()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        }

        /// <summary>
        /// Class reference for TDataTypesMap. Instance is the one shared factory, and the virtual
        /// maps on it are the points where a database-specific descendant plugs in its own
        /// translation.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class DataTypesMapFactory : ClassReference
        {
            public static DataTypesMapFactory Instance;
            public DataTypesMapFactory()
            {
                FInstanceTypeHandle = typeof(TDataTypesMap).TypeHandle;
            }
            /// <summary>
            /// Instance is created first, then TDataTypesMap's own static constructor is run, and
            /// with it MemData's, so the unit is initialised whichever class is touched first.
            /// </summary>
            static DataTypesMapFactory()
            {
                Instance = new DataTypesMapFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDataTypesMap).TypeHandle);
            }

            /// <summary>
            /// A descendant factory overrides this to create its own map class instead of the base
            /// one.
            /// </summary>
            public virtual object CreateInstance() { return new TDataTypesMap(); }

            /// <summary>
            /// Code to field type. The Ext string and byte codes map like their plain forms, dtInt8
            /// widens to ftSmallint, and dtUInt32 goes to ftLargeint because ftInteger is a signed
            /// 32-bit type and could not hold values above 2147483647.
            /// </summary>
            public virtual TFieldType GetFieldType(ushort DataType)
            {
                switch (DataType)
                {
                    case MemData.dtString: return TFieldType.ftString;
                    case MemData.dtExtString: return TFieldType.ftString;
                    case MemData.dtInt8: return TFieldType.ftSmallint;
                    case MemData.dtInt16: return TFieldType.ftSmallint;
                    case MemData.dtInt32: return TFieldType.ftInteger;
                    case MemData.dtUInt16: return TFieldType.ftWord;
                    case MemData.dtUInt32: return TFieldType.ftLargeint;
                    case MemData.dtInt64: return TFieldType.ftLargeint;
                    case MemData.dtFloat: return TFieldType.ftFloat;
                    case MemData.dtCurrency: return TFieldType.ftCurrency;
                    case MemData.dtDate: return TFieldType.ftDate;
                    case MemData.dtTime: return TFieldType.ftTime;
                    case MemData.dtDateTime: return TFieldType.ftDateTime;
                    case MemData.dtSQLTimeStamp: return TFieldType.ftTimeStamp;
                    case MemData.dtBoolean: return TFieldType.ftBoolean;
                    case MemData.dtBlob: return TFieldType.ftBlob;
                    case MemData.dtMemo: return TFieldType.ftMemo;
                    // The wide memo code reads as ftMemo, so mapping back with GetDataType gives
                    // dtMemo, not dtWideMemo.
                    case MemData.dtWideMemo: return TFieldType.ftMemo;
                    case MemData.dtObject: return TFieldType.ftADT;
                    case MemData.dtReference: return TFieldType.ftReference;
                    case MemData.dtArray: return TFieldType.ftArray;
                    case MemData.dtTable: return TFieldType.ftDataSet;
                    case MemData.dtCursor: return TFieldType.ftCursor;
                    case MemData.dtVariant: return TFieldType.ftVariant;
                    case MemData.dtBytes: return TFieldType.ftBytes;
                    case MemData.dtVarBytes: return TFieldType.ftVarBytes;
                    case MemData.dtExtVarBytes: return TFieldType.ftVarBytes;
                    case MemData.dtWideString: return TFieldType.ftWideString;
                    case MemData.dtExtWideString: return TFieldType.ftWideString;
                    case MemData.dtBCD: return TFieldType.ftBCD;
                    case MemData.dtFMTBCD: return TFieldType.ftFMTBcd;
                    case MemData.dtGuid: return TFieldType.ftGuid;
                    // Any code not listed, dtUnknown included, gives ftUnknown; the caller has to
                    // check for it.
                    default: return TFieldType.ftUnknown;
                }
            }

            /// <summary>
            /// Field type to code. ftFixedChar shares dtString, ftAutoInc shares dtInt32, the
            /// graphic, typed-binary and Oracle blob types share dtBlob, and the formatted memo and
            /// Oracle clob share dtMemo.
            /// </summary>
            public virtual int GetDataType(TFieldType FieldType)
            {
                switch (FieldType)
                {
                    case TFieldType.ftString: return MemData.dtString;
                    case TFieldType.ftFixedChar: return MemData.dtString;
                    case TFieldType.ftWideString: return MemData.dtWideString;
                    // There is no way back to dtInt8: a small integer field always maps to
                    // dtInt16.
                    case TFieldType.ftSmallint: return MemData.dtInt16;
                    case TFieldType.ftInteger: return MemData.dtInt32;
                    case TFieldType.ftAutoInc: return MemData.dtInt32;
                    case TFieldType.ftWord: return MemData.dtUInt16;
                    // ftLargeint always maps to dtInt64, even for a column that GetFieldType
                    // produced from dtUInt32.
                    case TFieldType.ftLargeint: return MemData.dtInt64;
                    case TFieldType.ftBoolean: return MemData.dtBoolean;
                    case TFieldType.ftFloat: return MemData.dtFloat;
                    case TFieldType.ftCurrency: return MemData.dtCurrency;
                    case TFieldType.ftBCD: return MemData.dtBCD;
                    case TFieldType.ftFMTBcd: return MemData.dtFMTBCD;
                    case TFieldType.ftDate: return MemData.dtDate;
                    case TFieldType.ftTime: return MemData.dtTime;
                    case TFieldType.ftDateTime: return MemData.dtDateTime;
                    case TFieldType.ftTimeStamp: return MemData.dtSQLTimeStamp;
                    case TFieldType.ftBytes: return MemData.dtBytes;
                    case TFieldType.ftVarBytes: return MemData.dtVarBytes;
                    case TFieldType.ftBlob: return MemData.dtBlob;
                    case TFieldType.ftGraphic: return MemData.dtBlob;
                    case TFieldType.ftTypedBinary: return MemData.dtBlob;
                    case TFieldType.ftOraBlob: return MemData.dtBlob;
                    case TFieldType.ftMemo: return MemData.dtMemo;
                    case TFieldType.ftFmtMemo: return MemData.dtMemo;
                    case TFieldType.ftOraClob: return MemData.dtMemo;
                    case TFieldType.ftADT: return MemData.dtObject;
                    case TFieldType.ftReference: return MemData.dtReference;
                    case TFieldType.ftArray: return MemData.dtArray;
                    case TFieldType.ftDataSet: return MemData.dtTable;
                    case TFieldType.ftCursor: return MemData.dtCursor;
                    case TFieldType.ftVariant: return MemData.dtVariant;
                    case TFieldType.ftGuid: return MemData.dtGuid;
                    // Any field type with no entry gives dtUnknown rather than raising.
                    default: return MemData.dtUnknown;
                }
            }
        }
    }
}
