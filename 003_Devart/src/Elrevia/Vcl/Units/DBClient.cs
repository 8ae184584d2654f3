/*
 * Converts parameter lists, variant values and expression constraints between managed objects and
 * flat variant arrays or raw memory buffers. PackageParams flattens a TParams into a variant array
 * of per-parameter arrays, and UnpackParams rebuilds a TParams from that layout by reading fields
 * by position. WriteVariantToPointer and AggValueAsVariant move single values between variants and
 * unmanaged memory, choosing the byte layout from a type code or field type. AddSQLExprAttr fills
 * a caller-supplied block with a fixed header, an error message and the compiled expression. The
 * static constructor runs the class constructors of the units this code calls, in a fixed order,
 * before any member is used.
 */
namespace Elrevia.Vcl.Units;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

public sealed class DBClient
{
    /// <summary>
    /// Specify AllParamTypes to include all parameters.
    /// </summary>
    public const ParamTypes2 AllParamTypes = ParamTypes2.ptUnknown | ParamTypes2.ptInput | ParamTypes2.ptOutput | ParamTypes2.ptInputOutput | ParamTypes2.ptResult;

    /// <summary>
    /// Sentinel value of -1; it is not a count of records.
    /// </summary>
    public const sbyte AllRecords = -1;

    /// <summary>
    /// Lookup tables with 19 entries, indexed by a type code minus 2, so they cover codes 2 through
    /// 20; ParamTypeFromVarType and ParamLenFromVarType check that range before indexing.
    /// </summary>
    internal static readonly int[] ParamTypeMap;
    internal static readonly int[] ParamTypeSize;
    /// <summary>
    /// Forces the static initialisation of each listed unit before this class's own Initialize
    /// runs, so static state in those units is ready when these methods call into them.
    /// </summary>
    static DBClient()
    {
        ParamTypeMap = new int[]{1, 1, 4, 4, 5, 8, 9, 0, 0, 3, 0, 0, 5, 0, 0, 1, 2, 2, 4};
        ParamTypeSize = new int[]{2, 4, 4, 8, 8, 8, 0, 0, 0, 2, 0, 0, 8, 0, 0, 1, 2, 4, 8};
        
        RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Provider).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
        Initialize();
    }

    /// <summary>
    /// Packages the parameters of a TParams object into a variant array. PackageParams excludes any parameters whose types do not match the Types parameter.
    /// </summary>
    [return: OleVariant]
    public static object PackageParams(TParams Params, [DefaultParameterValue(TParamTypes.ptUnknown | TParamTypes.ptInput | TParamTypes.ptOutput | TParamTypes.ptInputOutput | TParamTypes.ptResult)] TParamTypes Types)
    {
        TParam FParam;
        int I;
        
        // Result stays Null when no parameter passes the filter, so callers get Null rather than
        // an empty array.
        object Result = OleVariantHelper.op_Implicit(Variants.Null());
        int J;
        int Count = 0;
        // First pass only counts matching parameters so the result array can be created once with
        // bounds 0..Count-1.
        for (I = 0; I <= Params.Count - 1; I++)
        {
            TParamType ParamType = Params[I].ParamType;
            // Types is tested as a bit set: parameter type N matches when bit N is set, e.g. type
            // 2 needs the value 4 in Types; types of 8 or more never match, since a byte holds
            // only eight bits.
            if (((byte)ParamType < 8) && (((byte)Types & (1 << (byte)ParamType)) != 0))
            {
                Count = Count + 1;
            }
        }
        if (Count > 0)
        {
            J = 0;
            Result = OleVariantHelper.op_Implicit(Variants.VarArrayCreate(new int[] {0, Count - 1}, 12));
            for (I = 0; I <= Params.Count - 1; I++)
            {
                FParam = Params[I];
                TParamType ParamType = FParam.ParamType;
                // The second pass must use the same test as the counting loop, or J would run past
                // or fall short of the array bounds.
                if (((byte)ParamType < 8) && (((byte)Types & (1 << (byte)ParamType)) != 0))
                {
                    object V = FParam.Value;
                    int VT = Variants.VarType(FParam.Value);
                    // Values of variant type 7 or 23 are converted to type 5 before packing; every
                    // other value is stored as it is.
                    if (VT == 7 || VT == 23)
                    {
                        V = Variants.VarAsType(FParam.Value, 5);
                    }
                    // Each element is a seven-item array in fixed order: name, value, data type,
                    // parameter type, size, precision, numeric scale; UnpackParams reads these
                    // same positions.
                    OleVariantHelper.set_Items(Result, new int[]{J}, (object)OleVariantHelper.op_Implicit(Variants.VarArrayOf(new object[]{FParam.Name, V, (sbyte)(byte)FParam.DataType, (sbyte)(byte)FParam.ParamType, FParam.Size, FParam.Precision, FParam.NumericScale})));
                    J = J + 1;
                }
            }
        }
        return Result;
    }

    public static void UnpackParams([In][OleVariant] object Source, Elrevia.Vcl.TParams Dest)
    {
        int I;
        int K;
        TParam P;
        int V;
        TParams Params;
        
        // Anything that is Null, not an array, or an array whose first element is not itself an
        // array is ignored and leaves Dest untouched.
        if ((!Variants.VarIsNull((object)OleVariantHelper.op_Implicit(Source))) && Variants.VarIsArray((object)OleVariantHelper.op_Implicit(Source)))
        {
            if (Variants.VarIsArray((object)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(Source, new int[]{0}))))
            {
                // Parameters are collected in a temporary list and copied to Dest only after every
                // element has been read, so a failure partway leaves Dest as it was.
                Params = new TParams();
                try
                {
                    K = Variants.VarArrayHighBound((object)OleVariantHelper.op_Implicit(Source), 1);
                    for (I = 0; I <= K; I++)
                    {
                        // V is the high bound of this element's array and decides which optional
                        // fields exist; an array from PackageParams has high bound 6, so all five
                        // optional fields are read.
                        V = Variants.VarArrayHighBound((object)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(Source, new int[]{I})), 1);
                        P = Params.Add();
                        P.Name = (string)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{0}));
                        // Each optional field needs the array to reach its index: data type at 2
                        // needs V > 1, scale at 6 needs V > 5.
                        if (V > 1)
                        {
                            P.DataType = (TFieldType)(byte)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{2}));
                        }
                        if (V > 2)
                        {
                            P.ParamType = (TParamType)(byte)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{3}));
                        }
                        if (V > 3)
                        {
                            P.Size = (int)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{4}));
                        }
                        if (V > 4)
                        {
                            P.Precision = (int)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{5}));
                        }
                        if (V > 5)
                        {
                            P.NumericScale = (int)OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{6}));
                        }
                        // The value at index 1 is assigned on every element, whatever V is, after
                        // the optional type fields.
                        P.Value = OleVariantHelper.op_Implicit(OleVariantHelper.get_Items(OleVariantHelper.get_Items(Source, new int[]{I}), new int[]{1}));
                    }
                    Dest.Assign(Params);
                }
                finally
                {
                    // Runs even when reading throws, so the temporary list is always released.
                    Params.Free();
                }
            }
        }
    }

    /// <summary>
    /// Writes Value into P using a layout picked by type code and returns true; for any code not
    /// listed it writes nothing and returns false. P must point to at least 8 writable bytes for
    /// the widest cases.
    /// </summary>
    public static bool WriteVariantToPointer([Variant] object Value, int AType, IntPtr P)
    {
        double MSecs;
        
        bool Result = true;
        switch (AType)
        {
            case 2:
            case 18:
                Marshal.WriteInt16(P, (short)(int)VariantHelper.op_Implicit(Value));
                break;
            case 3:
            case 19:
                Marshal.WriteInt32(P, (int)VariantHelper.op_Implicit(Value));
                break;
            case 4:
                Marshal.Copy(BitConverter.GetBytes((Single)VariantHelper.op_Implicit(Value)), 0, P, 4);
                break;
            case 5:
                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits((double)VariantHelper.op_Implicit(Value)));
                break;
            case 11:
                // Booleans are stored as a 16-bit 1 or 0, not as a single byte.
                if ((bool)VariantHelper.op_Implicit(Value))
                {
                    Marshal.WriteInt16(P, (short)1);
                }
                else
                {
                    Marshal.WriteInt16(P, (short)0);
                }
                break;
            case 14:
                // Currency is stored as the 64-bit OLE Automation currency integer, i.e. the
                // decimal scaled by 10,000: 1.5 becomes 15000.
                Marshal.WriteInt64(P, decimal.ToOACurrency((decimal)VariantHelper.op_Implicit(Value)));
                break;
            case 17:
                Marshal.WriteByte(P, (byte)(int)VariantHelper.op_Implicit(Value));
                break;
            case 20:
                Marshal.WriteInt64(P, (long)VariantHelper.op_Implicit(Value));
                break;
            case 23:
                // Dates go through the timestamp form and are written as a count of milliseconds
                // held in a double.
                MSecs = (double)SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp((DateTime)VariantHelper.op_Implicit(Value)));
                // A NaN or infinite millisecond value throws instead of being written to the
                // buffer.
                if (double.IsNaN(MSecs) || double.IsInfinity(MSecs))
                {
                    throw new OverflowException();
                }
                Marshal.WriteInt64(P, BitConverter.DoubleToInt64Bits(MSecs));
                break;
            default:
                Result = false;
                break;
        }
        return Result;
    }

    public static int ParamTypeFromVarType(int T)
    {
        int Result;
        
        // Codes below 2 or above 20 map to 0; otherwise e.g. T = 5 reads ParamTypeMap[3], which is
        // 4.
        if ((T < 2) || (T > 20))
        {
            Result = 0;
        }
        else
        {
            Result = ParamTypeMap[T - 2];
        }
        return Result;
    }

    public static int ParamLenFromVarType(int T)
    {
        int Result;
        
        // Same range rule as ParamTypeFromVarType; e.g. T = 5 reads ParamTypeSize[3], which is 8,
        // and T = 21 gives 0.
        if ((T < 2) || (T > 20))
        {
            Result = 0;
        }
        else
        {
            Result = ParamTypeSize[T - 2];
        }
        return Result;
    }

    internal static bool KeyBuffersEqual(TKeyBuffer B1, TKeyBuffer B2, int DataSize)
    {
        // Flags and field counts are compared first; the DataSize bytes of data are compared only
        // when both match.
        bool F = (B1.Exclusive == B2.Exclusive) && (B1.FieldCount == B2.FieldCount);
        if (F)
        {
            F = Db.BuffersEqual(B1.Data, B2.Data, DataSize);
        }
        return F;
    }

    internal static bool SameBookmarkBits(byte[] BM1, byte[] BM2)
    {
        int K;
        
        bool Result = false;
        // A null array counts as length 0, so two nulls, or a null and an empty array, compare as
        // equal.
        int Len1 = BM1 != null ? BM1.Length : 0;
        if (Len1 == (BM2 != null ? BM2.Length : 0))
        {
            for (K = 0; K < Len1; K++)
            {
                if (BM1[K] != BM2[K])
                {
                    return false;
                }
            }
            Result = true;
        }
        return Result;
    }

    [return: Variant]
    internal static object AggValueAsVariant(TAggregate Agg, IntPtr Buffer)
    {
        byte[] TempBuff;
        object Result;
        TTimeStamp ts = new TTimeStamp();
        IntPtr P;
        
        // Buffer is read according to the aggregate's field type; types not listed here produce
        // Null.
        switch (Agg.DataType)
        {
            case TFieldType.ftString:
            case TFieldType.ftGuid:
                Result = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(Buffer));
                break;
            case TFieldType.ftSmallint:
                Result = VariantHelper.op_Implicit(Marshal.ReadInt16(Buffer));
                break;
            case TFieldType.ftInteger:
                Result = VariantHelper.op_Implicit(Marshal.ReadInt32(Buffer));
                break;
            case TFieldType.ftBoolean:
                Result = VariantHelper.op_Implicit(Marshal.ReadInt16(Buffer) != 0);
                break;
            case TFieldType.ftFloat:
                Result = VariantHelper.op_Implicit(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer)));
                break;
            case TFieldType.ftBCD:
                // BCD values are read as 34 raw bytes before decoding, so Buffer must hold at
                // least that many.
                TempBuff = new byte[34];
                Marshal.Copy(Buffer, TempBuff, 0, TempBuff.Length);
                Result = TBcd.FromBytes(TempBuff);
                break;
            case TFieldType.ftDate:
                // A date-only value carries its day number in the buffer and a time of zero.
                ts.Time = 0;
                ts.Date = Marshal.ReadInt32(Buffer);
                Result = VariantHelper.op_Implicit(SysUtils.TimeStampToDateTime(ts));
                break;
            case TFieldType.ftTime:
                // A time-only value carries its time part in the buffer and is paired with a fixed
                // day number.
                ts.Time = Marshal.ReadInt32(Buffer);
                ts.Date = 693594;
                Result = VariantHelper.op_Implicit(SysUtils.TimeStampToDateTime(ts));
                break;
            case TFieldType.ftDateTime:
                Result = VariantHelper.op_Implicit(SysUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp((double)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buffer)))));
                break;
            case TFieldType.ftWideString:
                // The buffer holds a pointer; at that pointer a 16-bit character count precedes
                // the UTF-16 text, which therefore starts 2 bytes further on.
                P = Marshal.ReadIntPtr(Buffer);
                Result = VariantHelper.op_Implicit(Marshal.PtrToStringUni((IntPtr)(P.ToInt64() + 2), Marshal.ReadInt16(P)));
                break;
            case TFieldType.ftTimeStamp:
                Result = SqlTimSt.VarSQLTimeStampCreate((TSQLTimeStamp)Marshal.PtrToStructure(Buffer, typeof(TSQLTimeStamp)));
                break;
            case TFieldType.ftFMTBcd:
                TempBuff = new byte[34];
                Marshal.Copy(Buffer, TempBuff, 0, TempBuff.Length);
                Result = FMTBcd.VarFMTBcdCreate(TBcd.FromBytes(TempBuff));
                break;
            default:
                Result = Variants.Null();
                break;
        }
        return Result;
    }

    /// <summary>
    /// Size is both in and out: on entry the capacity of Mem, on return the bytes used. Mem
    /// receives a FieldHeader, then the error text, then the parser's compiled data, each placed
    /// directly after the previous one.
    /// </summary>
    public static void AddSQLExprAttr(TExprParser ExprParser, [In] string ExprText, [In] string ExprErrMsg, [In] string FieldName, int FieldIndex, TConstraintType ConstraintType, bool Required, IntPtr Mem, ref int Size)
    {
        string ErrorStr;
        int HdrSize;
        int S;
        int I;
        TParserOptions Options;
        
        S = Size;
        // A non-default constraint without its own message gets one built from resource strings,
        // naming the field only for field constraints with a field name.
        if ((ConstraintType != TConstraintType.ctDefault) && string.IsNullOrEmpty(ExprErrMsg))
        {
            if ((ConstraintType == TConstraintType.ctField) && !string.IsNullOrEmpty(FieldName))
            {
                ErrorStr = SysUtils.Format("%s %s: %s %s", new object[]{Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SConstraintFailed"), Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SField"), FieldName, ExprText});
            }
            else
            {
                ErrorStr = SysUtils.Format("%s %s", new object[]{Elrevia.Delphi.Units.System.LoadResString(typeof(MidConst), "Elrevia.Vcl.MidConst:SConstraintFailed"), ExprText});
            }
        }
        else
        {
            ErrorStr = ExprErrMsg;
        }
        HdrSize = ErrorStr?.Length ?? 0;
        I = Marshal.SizeOf(typeof(FieldHeader));
        // S becomes the space left after the header.
        S = S - I;
        if (HdrSize > 0)
        {
            // When the message does not fit, it is cut to S-1 characters and padded to S, filling
            // all remaining space; e.g. S = 10 and a 15-character message gives HdrSize 10 and
            // leaves S at 0.
            if (HdrSize >= S)
            {
                ErrorStr = ErrorStr.Substring(0, S - 1).PadRight(S);
                HdrSize = S;
            }
            else
            {
                // A message that fits gets one padding character; e.g. S = 10 and a 4-character
                // message gives HdrSize 5 and leaves S at 5.
                HdrSize = HdrSize + 1;
                ErrorStr = ErrorStr.PadRight(HdrSize);
            }
            Marshal.Copy(Elrevia.Delphi.Units.System.BytesOf(ErrorStr), 0, (IntPtr)(Mem.ToInt64() + I), HdrSize);
            S = S - HdrSize;
        }
        // The header stores the message length at offset 0, the field index at 4 and the required
        // flag as a byte at 8.
        Marshal.WriteInt32(Mem, HdrSize);
        Marshal.WriteInt32(Mem, 4, FieldIndex);
        Marshal.WriteByte(Mem, 8, (byte)(Required ? 1 : 0));
        // Extended syntax is always on; default, record and field-name flags are added according
        // to the constraint.
        Options = TParserOptions.poExtSyntax;
        if (ConstraintType == TConstraintType.ctDefault)
        {
            Options = Options | TParserOptions.poDefaultExpr;
        }
        if (ConstraintType == TConstraintType.ctRecord)
        {
            Options = Options | TParserOptions.poUseOrigNames;
        }
        if (!string.IsNullOrEmpty(FieldName))
        {
            Options = Options | TParserOptions.poFieldNameGiven;
        }
        ExprParser.SetExprParams(ExprText, default(TFilterOptions), Options, FieldName);
        // The compiled data is cut to the space left, so output never exceeds the capacity passed
        // in Size.
        if (ExprParser.DataSize < S)
        {
            S = ExprParser.DataSize;
        }
        Marshal.Copy(ExprParser.FilterData, 0, (IntPtr)(Mem.ToInt64() + I + HdrSize), S);
        Size = S + I + HdrSize;
    }

    /// <summary>
    /// Called last by the static constructor; it has no body, so calling it again has no effect.
    /// </summary>
    public static void Initialize()
    {
    }
}
