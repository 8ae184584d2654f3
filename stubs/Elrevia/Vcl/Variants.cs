// Stand-in for the runtime library's Variants unit, which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The raw 16-byte OLE VARIANT record: the type code, then one value whose meaning the code
    /// gives. Reserved1 overlays the type code and the three reserved words; Reserved2 overlays
    /// the value.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct TOleVarData
    {
        [FieldOffset(0)] public short VT;
        [FieldOffset(0)] public long Reserved1;
        [FieldOffset(8)] public long Reserved2;
        [FieldOffset(8)] public short iVal;
        [FieldOffset(8)] public ushort uiVal;
        [FieldOffset(8)] public int lVal;
        [FieldOffset(8)] public int intVal;
        [FieldOffset(8)] public uint ulVal;
        [FieldOffset(8)] public byte bVal;
        [FieldOffset(8)] public sbyte cVal;
        [FieldOffset(8)] public float fltVal;
        /// <summary>
        /// The OLE VARIANT keeps dblVal and the date as 8-byte doubles. Here they are 64-bit
        /// integers over the same bytes, so reading them gives the raw bit pattern, not the number.
        /// </summary>
        [FieldOffset(8)] public long dblVal;
        [FieldOffset(8)] public long cyVal;
        [FieldOffset(8)] public long vDate;
        [FieldOffset(8)] public long int64Val;
        [FieldOffset(8)] public WordBool vBool;
        [FieldOffset(8)] public IntPtr bStrVal;
        [FieldOffset(8)] public IntPtr pArray;
    }

    /// <summary>A variant array as it crosses an application-server interface.</summary>
    public struct TVarArrayData
    {
        public object Data;
    }

    /// <summary>
    /// The operators of the runtime's Variant type. Variants are plain objects: null is
    /// Unassigned, DBNull.Value is Null, and arrays are System.Array (any lower bound).
    /// </summary>
    public static class VariantHelper
    {
        public static object op_Implicit(string Value) { return Value; }
        public static object op_Implicit(int Value) { return Value; }
        public static object op_Implicit(long Value) { return Value; }
        public static object op_Implicit(short Value) { return Value; }
        public static object op_Implicit(byte Value) { return Value; }
        public static object op_Implicit(ushort Value) { return Value; }
        public static object op_Implicit(uint Value) { return Value; }
        public static object op_Implicit(double Value) { return Value; }
        public static object op_Implicit(float Value) { return Value; }
        public static object op_Implicit(decimal Value) { return Value; }
        public static object op_Implicit(bool Value) { return Value; }
        public static object op_Implicit(char Value) { return Value; }
        public static object op_Implicit(TDateTime Value) { return Value; }
        public static object op_Implicit(Currency Value) { return Value; }

        /// <summary>
        /// Reading a variant into a typed target: the value itself, converted at run time to the
        /// type it is assigned to.
        /// </summary>
        public static dynamic op_Implicit(object Value) { return Value; }

        public static object get_Items(object Value, int[] Indices)
        {
            return Units.Variants.VarArrayGet(Value, Indices);
        }

        public static void set_Items(object Value, int[] Indices, object Item)
        {
            Units.Variants.VarArrayPut(ref Value, Item, Indices);
        }

        /// <summary>"and" of two variants: Boolean for Booleans, bitwise for integers.</summary>
        public static object op_LogicalAnd(object Left, object Right)
        {
            if (Left is bool || Right is bool || Left is string || Right is string)
                return Units.Variants.ToBoolean(Left) && Units.Variants.ToBoolean(Right);
            return Units.Variants.ToInt64(Left) & Units.Variants.ToInt64(Right);
        }

        /// <summary>True when Value is an error variant (an ErrorWrapper); ErrorCode is its code.</summary>
        public static bool IsError(object Value, out int ErrorCode)
        {
            ErrorWrapper e = Value as ErrorWrapper;
            ErrorCode = e != null ? e.ErrorCode : 0;
            return e != null;
        }

        public static object Unassigned()
        {
            return null;
        }
    }

    /// <summary>The operators of the runtime's OleVariant type (the same values as Variant).</summary>
    public static class OleVariantHelper
    {
        public static object op_Implicit(string Value) { return Value; }
        public static object op_Implicit(int Value) { return Value; }
        public static object op_Implicit(long Value) { return Value; }
        public static object op_Implicit(short Value) { return Value; }
        public static object op_Implicit(byte Value) { return Value; }
        public static object op_Implicit(ushort Value) { return Value; }
        public static object op_Implicit(uint Value) { return Value; }
        public static object op_Implicit(double Value) { return Value; }
        public static object op_Implicit(float Value) { return Value; }
        public static object op_Implicit(decimal Value) { return Value; }
        public static object op_Implicit(bool Value) { return Value; }
        public static object op_Implicit(char Value) { return Value; }
        public static object op_Implicit(TDateTime Value) { return Value; }
        public static object op_Implicit(Currency Value) { return Value; }
        public static dynamic op_Implicit(object Value) { return Value; }

        public static object get_Items(object Value, int[] Indices)
        {
            return Units.Variants.VarArrayGet(Value, Indices);
        }

        public static void set_Items(object Value, int[] Indices, object Item)
        {
            Units.Variants.VarArrayPut(ref Value, Item, Indices);
        }
    }

    public class EVariantError : Exception
    {
        public EVariantError(string Msg) : base(Msg) { }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class Variants
    {
        public const int varEmpty = 0x0000;
        public const int varNull = 0x0001;
        public const int varSmallint = 0x0002;
        public const int varInteger = 0x0003;
        public const int varSingle = 0x0004;
        public const int varDouble = 0x0005;
        public const int varCurrency = 0x0006;
        public const int varDate = 0x0007;
        public const int varOleStr = 0x0008;
        public const int varDispatch = 0x0009;
        public const int varError = 0x000A;
        public const int varBoolean = 0x000B;
        public const int varVariant = 0x000C;
        public const int varUnknown = 0x000D;
        public const int varDecimal = 0x000E;
        public const int varShortInt = 0x0010;
        public const int varByte = 0x0011;
        public const int varWord = 0x0012;
        public const int varLongWord = 0x0013;
        public const int varInt64 = 0x0014;
        public const int varUInt64 = 0x0015;
        public const int varString = 0x0100;
        public const int varTypeMask = 0x0FFF;
        public const int varArray = 0x2000;
        public const int varByRef = 0x4000;
        private const int varFirstCustom = 0x0110;

        private static readonly Dictionary<Type, int> FCustomTypes = new Dictionary<Type, int>();
        private static readonly Dictionary<int, Type> FCustomCodes = new Dictionary<int, Type>();
        private static int FNextCustom = varFirstCustom;

        static Variants()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>Gives the type a variant type code of its own; registering it again gives a new code.</summary>
        public static int RegisterCustomVariantType(Type AType)
        {
            lock (FCustomTypes)
            {
                int code = FNextCustom++;
                FCustomTypes[AType] = code;
                FCustomCodes[code] = AType;
                return code;
            }
        }

        public static object Null()
        {
            return DBNull.Value;
        }

        public static object Unassigned()
        {
            return null;
        }

        private static int ElementCode(Type t)
        {
            if (t == typeof(object)) return varVariant;
            if (t == typeof(short)) return varSmallint;
            if (t == typeof(int)) return varInteger;
            if (t == typeof(float)) return varSingle;
            if (t == typeof(double)) return varDouble;
            if (t == typeof(Currency)) return varCurrency;
            if (t == typeof(decimal)) return varDecimal;
            if (t == typeof(TDateTime) || t == typeof(DateTime)) return varDate;
            if (t == typeof(string) || t == typeof(char)) return varOleStr;
            if (t == typeof(AnsiString)) return varString;
            if (t == typeof(bool)) return varBoolean;
            if (t == typeof(sbyte)) return varShortInt;
            if (t == typeof(byte)) return varByte;
            if (t == typeof(ushort)) return varWord;
            if (t == typeof(uint)) return varLongWord;
            if (t == typeof(long)) return varInt64;
            if (t == typeof(ulong)) return varUInt64;
            if (t == typeof(DBNull)) return varNull;
            if (t == typeof(ErrorWrapper)) return varError;
            lock (FCustomTypes)
            {
                int code;
                if (FCustomTypes.TryGetValue(t, out code)) return code;
            }
            return varVariant;
        }

        private static Type CodeType(int code)
        {
            switch (code & varTypeMask)
            {
                case varSmallint: return typeof(short);
                case varInteger: return typeof(int);
                case varSingle: return typeof(float);
                case varDouble: return typeof(double);
                case varCurrency: return typeof(Currency);
                case varDecimal: return typeof(decimal);
                case varDate: return typeof(TDateTime);
                case varOleStr: return typeof(string);
                case varString: return typeof(string);
                case varBoolean: return typeof(bool);
                case varShortInt: return typeof(sbyte);
                case varByte: return typeof(byte);
                case varWord: return typeof(ushort);
                case varLongWord: return typeof(uint);
                case varInt64: return typeof(long);
                case varUInt64: return typeof(ulong);
                default:
                    lock (FCustomTypes)
                    {
                        Type t;
                        if (FCustomCodes.TryGetValue(code & varTypeMask, out t)) return t;
                    }
                    return typeof(object);
            }
        }

        /// <summary>The variant type code of a value; arrays carry varArray with their element code, other objects give varVariant.</summary>
        public static int VarType(object V)
        {
            if (V == null) return varEmpty;
            Array a = V as Array;
            if (a != null) return varArray | ElementCode(a.GetType().GetElementType());
            return ElementCode(V.GetType());
        }

        public static bool VarIsType(object V, ushort AVarType)
        {
            return VarType(V) == AVarType;
        }

        public static bool VarIsNull(object V)
        {
            return V is DBNull;
        }

        public static bool VarIsEmpty(object V)
        {
            return V == null;
        }

        public static bool VarIsClear(object V)
        {
            return V == null;
        }

        public static bool VarIsStr(object V)
        {
            return V is string || V is char || V is AnsiString;
        }

        public static bool VarIsArray(object V)
        {
            return V is Array;
        }

        public static void VarClear(ref object V)
        {
            V = null;
        }

        /// <summary>Text of a variant: Null and Unassigned give "", numbers and dates the locale's text, Booleans "True"/"False".</summary>
        public static string VarToStr(object V)
        {
            if (V == null || V is DBNull) return "";
            if (V is string) return (string)V;
            if (V is bool) return (bool)V ? "True" : "False";
            if (V is double) return SysUtils.FloatToStr((double)V);
            if (V is float) return SysUtils.FloatToStr((float)V);
            if (V is decimal) return SysUtils.CurrToStr((Currency)(decimal)V);
            if (V is Currency) return SysUtils.CurrToStr((Currency)V);
            if (V is TDateTime) return SysUtils.DateTimeToStr((TDateTime)V);
            if (V is DateTime) return SysUtils.DateTimeToStr((TDateTime)((DateTime)V).ToOADate());
            if (V is IFormattable) return ((IFormattable)V).ToString(null, CultureInfo.InvariantCulture);
            return V.ToString();
        }

        public static string VarToWideStr(object V)
        {
            return VarToStr(V);
        }

        public static TDateTime VarToDateTime(object V)
        {
            if (V == null || V is DBNull) throw new EVariantError("An empty or Null value has no date");
            return (TDateTime)VarAsType(V, varDate);
        }

        internal static bool ToBoolean(object V)
        {
            if (V == null) return false;
            if (V is bool) return (bool)V;
            if (V is string) return SysUtils.StrToBool((string)V);
            return ToDouble(V) != 0;
        }

        internal static long ToInt64(object V)
        {
            if (V == null) return 0;
            if (V is bool) return (bool)V ? -1 : 0;
            if (V is string) return (long)SMathRound(SysUtils.StrToFloat((string)V));
            if (V is long || V is int || V is short || V is byte || V is sbyte || V is ushort || V is uint) return Convert.ToInt64(V);
            return (long)SMathRound(ToDouble(V));
        }

        private static double SMathRound(double d)
        {
            return System.Math.Round(d, MidpointRounding.ToEven);
        }

        internal static double ToDouble(object V)
        {
            if (V == null) return 0;
            if (V is double) return (double)V;
            if (V is bool) return (bool)V ? -1 : 0;
            if (V is string) return SysUtils.StrToFloat((string)V);
            if (V is AnsiString) return SysUtils.StrToFloat(V.ToString());
            if (V is TDateTime) return (double)(TDateTime)V;
            if (V is DateTime) return ((DateTime)V).ToOADate();
            if (V is Currency) return (double)(decimal)(Currency)V;
            if (V is DBNull) throw new EVariantError("Null has no number value");
            return Convert.ToDouble(V, CultureInfo.InvariantCulture);
        }

        /// <summary>The value converted to the variant type code AVarType.</summary>
        public static object VarAsType(object V, int AVarType)
        {
            int vt = AVarType & varTypeMask;
            if ((AVarType & varArray) != 0 || vt == varVariant) return V;
            if (vt == varEmpty) return null;
            if (vt == varNull) return DBNull.Value;
            if (V is DBNull)
            {
                if (vt == varOleStr || vt == varString) return "";
                throw new EVariantError(string.Format("Null has no value of variant type {0}", AVarType));
            }
            switch (vt)
            {
                case varSmallint: return checked((short)ToInt64(V));
                case varInteger: return checked((int)ToInt64(V));
                case varSingle: return (float)ToDouble(V);
                case varDouble: return ToDouble(V);
                case varCurrency: return V is Currency ? V : (Currency)(decimal)ToDouble(V);
                case varDecimal: return V is Currency ? (decimal)(Currency)V : (decimal)ToDouble(V);
                case varDate:
                    if (V is TDateTime) return V;
                    if (V is DateTime) return (TDateTime)((DateTime)V).ToOADate();
                    if (V is string) return SysUtils.StrToDateTime((string)V);
                    if (V is AnsiString) return SysUtils.StrToDateTime(V.ToString());
                    if (V != null && ElementCode(V.GetType()) >= varFirstCustom) return (TDateTime)ConvertCustom(V, typeof(TDateTime));
                    return (TDateTime)ToDouble(V);
                case varOleStr:
                case varString: return VarToStr(V);
                case varBoolean: return ToBoolean(V);
                case varShortInt: return checked((sbyte)ToInt64(V));
                case varByte: return checked((byte)ToInt64(V));
                case varWord: return checked((ushort)ToInt64(V));
                case varLongWord: return checked((uint)ToInt64(V));
                case varInt64: return ToInt64(V);
                case varUInt64: return checked((ulong)ToInt64(V));
            }
            Type target = CodeType(vt);
            if (target == typeof(object) || (V != null && target.IsInstanceOfType(V))) return V;
            return ConvertCustom(V, target);
        }

        /// <summary>Conversion through the op_Implicit/op_Explicit operators of the source or target type.</summary>
        private static object ConvertCustom(object V, Type target)
        {
            if (V == null) return Activator.CreateInstance(target);
            Type source = V.GetType();
            foreach (Type owner in new Type[] { target, source })
                foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    if ((m.Name != "op_Implicit" && m.Name != "op_Explicit") || m.ReturnType != target) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(source))
                        return m.Invoke(null, new object[] { V });
                }
            throw new EVariantError(string.Format("No conversion from {0} to {1}", source.Name, target.Name));
        }

        public static void VarCast(ref object Dest, object Source, int VarType)
        {
            Dest = VarAsType(Source, VarType);
        }

        /// <summary>
        /// An array of the element type VarType with bounds given as pairs (low, high) per
        /// dimension. A one-dimensional array from 0 is a plain .NET array.
        /// </summary>
        public static object VarArrayCreate(int[] Bounds, int VarType)
        {
            if (Bounds == null || Bounds.Length == 0 || Bounds.Length % 2 != 0)
                throw new EVariantError(string.Format("{0} bounds given, pairs of low and high expected", Bounds == null ? 0 : Bounds.Length));
            Type element = CodeType(VarType);
            int dims = Bounds.Length / 2;
            int[] lengths = new int[dims];
            int[] lows = new int[dims];
            for (int i = 0; i < dims; i++)
            {
                lows[i] = Bounds[2 * i];
                lengths[i] = Bounds[2 * i + 1] - Bounds[2 * i] + 1;
                if (lengths[i] < 0) throw new EVariantError(string.Format("High bound {0} below low bound {1}", Bounds[2 * i + 1], Bounds[2 * i]));
            }
            if (dims == 1 && lows[0] == 0) return Array.CreateInstance(element, lengths[0]);
            return Array.CreateInstance(element, lengths, lows);
        }

        public static object VarArrayOf(object[] Values)
        {
            object[] result = new object[Values == null ? 0 : Values.Length];
            if (Values != null) Array.Copy(Values, result, Values.Length);
            return result;
        }

        private static Array AsArray(object A)
        {
            Array a = A as Array;
            if (a == null) throw new EVariantError(string.Format("{0} is not an array", A == null ? "nil" : A.GetType().Name));
            return a;
        }

        public static int VarArrayDimCount(object A)
        {
            Array a = A as Array;
            return a == null ? 0 : a.Rank;
        }

        /// <summary>Dim is 1-based.</summary>
        public static int VarArrayLowBound(object A, int Dim)
        {
            Array a = AsArray(A);
            if (Dim < 1 || Dim > a.Rank) throw new EVariantError(string.Format("No dimension {0} in an array of {1}", Dim, a.Rank));
            return a.GetLowerBound(Dim - 1);
        }

        public static int VarArrayHighBound(object A, int Dim)
        {
            Array a = AsArray(A);
            if (Dim < 1 || Dim > a.Rank) throw new EVariantError(string.Format("No dimension {0} in an array of {1}", Dim, a.Rank));
            return a.GetUpperBound(Dim - 1);
        }

        public static object VarArrayGet(object A, int[] Indices)
        {
            return AsArray(A).GetValue(Indices);
        }

        /// <summary>Stores Value at Indices, converted to the element type of a typed array.</summary>
        public static void VarArrayPut(ref object A, object Value, int[] Indices)
        {
            Array a = AsArray(A);
            Type element = a.GetType().GetElementType();
            if (element != typeof(object) && (Value == null || !element.IsInstanceOfType(Value)))
                Value = VarAsType(Value, ElementCode(element));
            a.SetValue(Value, Indices);
        }
    }
}
