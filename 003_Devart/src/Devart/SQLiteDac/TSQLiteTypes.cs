/*
 * Converts values between variants and SQLite's storage classes for one connection. GetVarType
 * maps a variant type code to an internal data type, and GetSQLiteType maps that to a storage
 * class. ConvertToText, ConvertMemo and ConvertBlob then produce the bytes sent to the engine,
 * with text encoded by the connection. Callers chain the first two, as SetResult in the function
 * descriptor does, and then pick a converter by storage class and IsText.
 */
using System;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteTypes : IDisposable
    {
        /// <summary>
        /// Supplies the date and time formats and EncodeString used for every text conversion.
        /// </summary>
        protected internal TSQLiteConnection FConnection;

        public TSQLiteTypes(TSQLiteConnection Connection)
        {
            FConnection = Connection;
        }

        /// <summary>
        /// Nothing to release; the connection is left untouched.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        /// <summary>The internal data type that holds a value of the variant type VarType.</summary>
        public int GetVarType(int VarType)
        {
            // Codes 0 and 1 give dtUnknown, which GetSQLiteType turns into class 5. Code 17 gives
            // dtInt32 and then class 1.
            switch (VarType)
            {
                case 0:
                case 1:
                    return MemData.dtUnknown;
                case 2:
                case 3:
                case 16:
                case 17:
                case 18:
                case 19:
                    return MemData.dtInt32;
                case 20:
                case 21:
                    return MemData.dtInt64;
                case 4:
                case 5:
                case 6:
                    return MemData.dtFloat;
                case 7:
                    return MemData.dtDateTime;
                case 11:
                    return MemData.dtBoolean;
                case 12:
                    return MemData.dtBlob;
                case 0x2011:
                    return MemData.dtVarBytes;
                // Any code not listed falls to dtString, so it is sent as text through
                // ConvertToText.
                default:
                    return MemData.dtString;
            }
        }

        /// <summary>
        /// The storage class a value of the data type is stored as: 1 integer, 2 float, 3 text,
        /// 4 blob, 5 null. IsText tells text kept as such (strings, dates) from memo text.
        /// </summary>
        public int GetSQLiteType(int DataType, ref bool IsText)
        {
            // IsText is reset first, so a caller's earlier value never carries over into the
            // numeric or blob cases.
            IsText = false;
            switch (DataType)
            {
                case MemData.dtInt8:
                case MemData.dtInt16:
                case MemData.dtInt32:
                case MemData.dtInt64:
                case MemData.dtUInt16:
                case MemData.dtUInt32:
                case MemData.dtBoolean:
                    // Booleans are stored in the integer class.
                    return 1;
                case MemData.dtFloat:
                case MemData.dtCurrency:
                case MemData.dtBCD:
                case MemData.dtFMTBCD:
                    return 2;
                case MemData.dtString:
                case MemData.dtWideString:
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                case MemData.dtGuid:
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                case MemData.dtSQLTimeStamp:
                    // Dates, times and GUIDs count as text, so ConvertToText formats them.
                    IsText = true;
                    return 3;
                case MemData.dtMemo:
                case MemData.dtWideMemo:
                    // Memo types are text as well, but IsText stays false so that ConvertMemo
                    // handles them.
                    return 3;
                case MemData.dtBlob:
                case MemData.dtBytes:
                case MemData.dtVarBytes:
                case MemData.dtExtVarBytes:
                    return 4;
                case MemData.dtUnknown:
                    return 5;
                default:
                    // Every value GetVarType returns is listed above, so only a direct caller
                    // passing some other data type reaches this branch.
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
            }
        }

        /// <summary>
        /// Text of the value in the connection's encoding; dates and times in the connection's
        /// formats (ISO when none is set).
        /// </summary>
        public AnsiString ConvertToText(int DataType, [Elrevia.Vcl.Variant] object Value)
        {
            string S;
            // With no format set, a dtDateTime value is written as the date pattern, one space,
            // then the time pattern.
            string DateFormat = string.IsNullOrEmpty(FConnection.DateFormat) ? "yyyy-mm-dd" : FConnection.DateFormat;
            string TimeFormat = string.IsNullOrEmpty(FConnection.TimeFormat) ? "hh:nn:ss" : FConnection.TimeFormat;
            switch (DataType)
            {
                case MemData.dtDate:
                    S = Elrevia.Vcl.Units.SysUtils.FormatDateTime(DateFormat, Convert.ToDateTime(Value));
                    break;
                case MemData.dtTime:
                    S = Elrevia.Vcl.Units.SysUtils.FormatDateTime(TimeFormat, Convert.ToDateTime(Value));
                    break;
                case MemData.dtDateTime:
                case MemData.dtSQLTimeStamp:
                    S = Elrevia.Vcl.Units.SysUtils.FormatDateTime(DateFormat + " " + TimeFormat, Convert.ToDateTime(Value));
                    break;
                default:
                    // Any other data type is written as the variant's own text.
                    S = Elrevia.Vcl.Units.Variants.VarToStr(Value);
                    break;
            }
            // The resulting text is encoded by the connection, so its bytes follow the
            // connection's encoding.
            return FConnection.EncodeString(S);
        }

        /// <summary>Memo text (a TBlob or any value's text) in the connection's encoding.</summary>
        public AnsiString ConvertMemo([Elrevia.Vcl.Variant] object Value)
        {
            string S;
            // A TBlob is read as wide text, and any other value through VarToWideStr.
            if (Value is TBlob)
                S = ((TBlob)Value).AsWideString;
            else
                S = Elrevia.Vcl.Units.Variants.VarToWideStr(Value);
            return FConnection.EncodeString(S);
        }

        /// <summary>
        /// The bytes of a blob value (a TBlob, a byte array or the text of any other value).
        /// DestrType tells the engine to copy them, as the caller frees its copy after the call.
        /// </summary>
        public byte[] ConvertBlob([Elrevia.Vcl.Variant] object Value, ref IntPtr DestrType)
        {
            byte[] Result;
            // DestrType is always SQLITE_TRANSIENT, whatever the value.
            DestrType = Devart.SQLiteDac.Units.LiteCallUni.SQLITE_TRANSIENT;
            if (Value is TBlob)
                Result = ((TBlob)Value).AsBytes;
            else if (Value is byte[])
                Result = (byte[])Value;
            else
                Result = System.Text.Encoding.Default.GetBytes(Elrevia.Vcl.Units.Variants.VarToStr(Value));
            return Result;
        }

        public partial class SQLiteTypesFactory : Elrevia.Delphi.ClassReference
        {
            public static SQLiteTypesFactory Instance;
            public SQLiteTypesFactory()
            {
                // Root factory: it sets no FClassParent.
                FInstanceTypeHandle = typeof(TSQLiteTypes).TypeHandle;
            }

            static SQLiteTypesFactory()
            {
                Instance = new SQLiteTypesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTypes).TypeHandle);
            }

            public virtual object CreateSQLiteTypes(
                                                    TSQLiteConnection Connection
                                                   ) 
                                                   { 
                                                    TSQLiteTypes result = new TSQLiteTypes(Connection); 
                                                    return result; 
                                                   }
        }
    }
}
