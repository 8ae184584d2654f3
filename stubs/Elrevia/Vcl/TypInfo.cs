// Stand-in for the runtime library's TypInfo unit, which can't be had; written from its callers.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Maps .NET types onto the type kinds and ordinal ranges that this unit's callers expect.
    /// TTypeInfoHelper.Kind sorts a Type into a TTypeKind and treats an enumeration marked with
    /// Flags as a set. TTypeKinds holds one bit per kind, which GetPropInfo tests when the caller
    /// asks for only some kinds. The static TypInfo methods find a public, non-indexed property by
    /// name with case ignored. They then read or write it, or a field, by reflection.
    /// </summary>
    public enum TTypeKind : byte
    {
        tkUnknown,
        tkInteger,
        tkChar,
        tkEnumeration,
        tkFloat,
        tkString,
        tkSet,
        tkClass,
        tkMethod,
        tkWChar,
        tkLString,
        tkWString,
        tkVariant,
        tkArray,
        tkRecord,
        tkInterface,
        tkInt64,
        tkDynArray
    }

    /// <summary>Set of TTypeKind; members carry the bit of the element of the same name.</summary>
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TTypeKinds
    {
        tkUnknown = 1 << TTypeKind.tkUnknown,
        tkInteger = 1 << TTypeKind.tkInteger,
        tkChar = 1 << TTypeKind.tkChar,
        tkEnumeration = 1 << TTypeKind.tkEnumeration,
        tkFloat = 1 << TTypeKind.tkFloat,
        tkString = 1 << TTypeKind.tkString,
        tkSet = 1 << TTypeKind.tkSet,
        tkClass = 1 << TTypeKind.tkClass,
        tkMethod = 1 << TTypeKind.tkMethod,
        tkWChar = 1 << TTypeKind.tkWChar,
        tkLString = 1 << TTypeKind.tkLString,
        tkWString = 1 << TTypeKind.tkWString,
        tkVariant = 1 << TTypeKind.tkVariant,
        tkArray = 1 << TTypeKind.tkArray,
        tkRecord = 1 << TTypeKind.tkRecord,
        tkInterface = 1 << TTypeKind.tkInterface,
        tkInt64 = 1 << TTypeKind.tkInt64,
        tkDynArray = 1 << TTypeKind.tkDynArray
    }

    /// <summary>Range of an ordinal type.</summary>
    public class TTypeData
    {
        private readonly long FMinValue;
        private readonly long FMaxValue;

        public TTypeData(long MinValue, long MaxValue)
        {
            FMinValue = MinValue;
            FMaxValue = MaxValue;
        }

        public long MinValue()
        {
            return FMinValue;
        }

        public long MaxValue()
        {
            return FMaxValue;
        }
    }

    /// <summary>Type information of a property (a PropertyInfo or FieldInfo).</summary>
    public static class TPropInfoHelper
    {
        public static Type PropType(MemberInfo PropInfo)
        {
            PropertyInfo p = PropInfo as PropertyInfo;
            if (p != null) return p.PropertyType;
            FieldInfo f = PropInfo as FieldInfo;
            return f != null ? f.FieldType : null;
        }
    }

    public static class TTypeInfoHelper
    {
        /// <summary>The kind a .NET type stands for.</summary>
        public static TTypeKind Kind(Type TypeInfo)
        {
            if (TypeInfo == null) return TTypeKind.tkUnknown;
            if (TypeInfo == typeof(string)) return TTypeKind.tkLString;
            if (TypeInfo == typeof(char)) return TTypeKind.tkWChar;
            if (TypeInfo == typeof(bool)) return TTypeKind.tkEnumeration;
            if (TypeInfo.IsEnum)
                return TypeInfo.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (TypeInfo == typeof(long) || TypeInfo == typeof(ulong)) return TTypeKind.tkInt64;
            if (TypeInfo.IsPrimitive && TypeInfo != typeof(double) && TypeInfo != typeof(float) && TypeInfo != typeof(IntPtr) && TypeInfo != typeof(UIntPtr))
                return TTypeKind.tkInteger;
            if (TypeInfo == typeof(double) || TypeInfo == typeof(float) || TypeInfo == typeof(decimal) || TypeInfo == typeof(Currency) || TypeInfo == typeof(TDateTime))
                return TTypeKind.tkFloat;
            if (TypeInfo == typeof(object)) return TTypeKind.tkVariant;
            if (typeof(Delegate).IsAssignableFrom(TypeInfo)) return TTypeKind.tkMethod;
            if (TypeInfo.IsArray) return TTypeKind.tkDynArray;
            if (TypeInfo.IsInterface) return TTypeKind.tkInterface;
            if (TypeInfo.IsValueType) return TTypeKind.tkRecord;
            if (TypeInfo.IsClass) return TTypeKind.tkClass;
            return TTypeKind.tkUnknown;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class TypInfo
    {
        static TypInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>The name of the value Value of an enumeration (or Boolean); empty when there is none.</summary>
        public static string GetEnumName(Type TypeInfo, int Value)
        {
            if (TypeInfo == typeof(bool)) return Value == 0 ? "False" : "True";
            if (TypeInfo == null || !TypeInfo.IsEnum) return Value.ToString();
            return Enum.GetName(TypeInfo, Enum.ToObject(TypeInfo, Value)) ?? "";
        }

        /// <summary>The value of the enumeration member Name (case ignored), or -1.</summary>
        public static int GetEnumValue(Type TypeInfo, string Name)
        {
            Name = Name ?? "";
            if (TypeInfo == typeof(bool))
            {
                if (string.Equals(Name, "True", StringComparison.OrdinalIgnoreCase)) return 1;
                if (string.Equals(Name, "False", StringComparison.OrdinalIgnoreCase)) return 0;
                return -1;
            }
            if (TypeInfo == null || !TypeInfo.IsEnum) return -1;
            foreach (string n in Enum.GetNames(TypeInfo))
                if (string.Equals(n, Name, StringComparison.OrdinalIgnoreCase))
                    return Convert.ToInt32(Enum.Parse(TypeInfo, n));
            return -1;
        }

        public static TTypeData GetTypeData(Type TypeInfo)
        {
            if (TypeInfo == null) return null;
            if (TypeInfo == typeof(bool)) return new TTypeData(0, 1);
            if (TypeInfo.IsEnum)
            {
                long min = long.MaxValue, max = long.MinValue;
                foreach (object v in Enum.GetValues(TypeInfo))
                {
                    long l = Convert.ToInt64(v);
                    if (l < min) min = l;
                    if (l > max) max = l;
                }
                return min > max ? new TTypeData(0, 0) : new TTypeData(min, max);
            }
            if (TypeInfo == typeof(int)) return new TTypeData(int.MinValue, int.MaxValue);
            if (TypeInfo == typeof(byte)) return new TTypeData(byte.MinValue, byte.MaxValue);
            if (TypeInfo == typeof(short)) return new TTypeData(short.MinValue, short.MaxValue);
            if (TypeInfo == typeof(ushort)) return new TTypeData(ushort.MinValue, ushort.MaxValue);
            if (TypeInfo == typeof(sbyte)) return new TTypeData(sbyte.MinValue, sbyte.MaxValue);
            return null;
        }

        private const BindingFlags PropFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        /// <summary>The public property PropName of the class, or null; with AKinds not empty only a property of one of those kinds.</summary>
        public static MemberInfo GetPropInfo(Type TypeInfo, string PropName, TTypeKinds AKinds = default(TTypeKinds))
        {
            if (TypeInfo == null || string.IsNullOrEmpty(PropName)) return null;
            PropertyInfo p = null;
            try
            {
                p = TypeInfo.GetProperty(PropName, PropFlags | BindingFlags.IgnoreCase);
            }
            catch (AmbiguousMatchException)
            {
                foreach (PropertyInfo c in TypeInfo.GetProperties(PropFlags))
                    if (string.Equals(c.Name, PropName, StringComparison.OrdinalIgnoreCase) && c.GetIndexParameters().Length == 0)
                    {
                        p = c;
                        break;
                    }
            }
            if (p == null || p.GetIndexParameters().Length != 0) return null;
            if (AKinds != default(TTypeKinds) && ((int)AKinds & (1 << (int)TTypeInfoHelper.Kind(p.PropertyType))) == 0) return null;
            return p;
        }

        public static MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds = default(TTypeKinds))
        {
            return Instance == null ? null : GetPropInfo(Instance.GetType(), PropName, AKinds);
        }

        private static object GetValue(object Instance, MemberInfo PropInfo)
        {
            PropertyInfo p = PropInfo as PropertyInfo;
            if (p != null) return p.GetValue(Instance, null);
            FieldInfo f = PropInfo as FieldInfo;
            return f != null ? f.GetValue(Instance) : null;
        }

        private static void SetValue(object Instance, MemberInfo PropInfo, object Value)
        {
            PropertyInfo p = PropInfo as PropertyInfo;
            if (p != null)
            {
                p.SetValue(Instance, Value, null);
                return;
            }
            FieldInfo f = PropInfo as FieldInfo;
            if (f != null) f.SetValue(Instance, Value);
        }

        public static string GetStrProp(object Instance, MemberInfo PropInfo)
        {
            object v = GetValue(Instance, PropInfo);
            return v == null ? "" : v.ToString();
        }

        public static void SetStrProp(object Instance, MemberInfo PropInfo, string Value)
        {
            SetValue(Instance, PropInfo, Value);
        }

        public static void SetWideStrProp(object Instance, MemberInfo PropInfo, string Value)
        {
            SetValue(Instance, PropInfo, Value);
        }

        /// <summary>The ordinal value of an integer, character, enumeration or Boolean property.</summary>
        public static long GetOrdProp(object Instance, MemberInfo PropInfo)
        {
            object v = GetValue(Instance, PropInfo);
            if (v == null) return 0;
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is char) return (char)v;
            return Convert.ToInt64(v);
        }

        /// <summary>The object a class-typed property holds; null when it is not an instance of MinClass.</summary>
        public static object GetObjectProp(object Instance, MemberInfo PropInfo, ClassReference MinClass = null)
        {
            object v = GetValue(Instance, PropInfo);
            if (v != null && MinClass != null && !MinClass.InstanceType().IsInstanceOfType(v)) return null;
            return v;
        }
    }
}
