// Stand-in for the runtime library's System unit (its types), which can't be had; written from its callers.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
    /// <summary>
    /// Root of the class references. Callers use TClass and ClassReference as one type, so
    /// ClassReference derives from it and is accepted wherever either is named.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class TClass
    {
        /// <summary>The class this reference stands for; set by each factory's constructor.</summary>
        public RuntimeTypeHandle FInstanceTypeHandle;

        /// <summary>The parent class's reference; factories set it when the parent has one.</summary>
        public ClassReference FClassParent;

        public Type InstanceType()
        {
            return Type.GetTypeFromHandle(FInstanceTypeHandle);
        }
    }

    /// <summary>
    /// The metaclass ("class of") of a translated class. Each class X carries a nested factory
    /// deriving from its parent's factory; a class without one is represented by a plain
    /// ClassReference made on demand (see Units.System.GetMetaFromHandle).
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class ClassReference : TClass
    {
    }

    /// <summary>Empty base of the class-reference alias classes (XClass.GetOriginalType()).</summary>
    public class TAliasTypeBase
    {
    }

    /// <summary>Empty base of marker classes that make a distinct type of an existing one.</summary>
    public class TUniqueTypeModifier
    {
    }

    /// <summary>A unit's finalization routine.</summary>
    public delegate void _FinalizeHandler();

    /// <summary>
    /// The object-model services of TObject (System.Object here), as static methods whose first
    /// argument is the object or its class reference.
    /// </summary>
    public static class TObjectHelper
    {
        /// <summary>Frees the object: disposes it when it can be disposed; nil is allowed.</summary>
        public static void Free(object Self)
        {
            IDisposable d = Self as IDisposable;
            if (d != null)
                d.Dispose();
        }

        public static ClassReference ClassType(object Self)
        {
            return Units.System.GetMetaFromObject(Self);
        }

        public static string ClassName(TClass Self)
        {
            if (Self == null)
                return "";
            Type t = Self.InstanceType();
            return t != null ? t.Name : "";
        }

        /// <summary>ClassName of an object (not a class reference): the name of its class.</summary>
        public static string ClassName(object Self)
        {
            TClass c = Self as TClass;
            if (c != null)
                return ClassName(c);
            return Self != null ? Self.GetType().Name : "";
        }

        public static bool ClassNameIs(TClass Self, string Name)
        {
            return string.Equals(ClassName(Self), Name ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The parent's class reference: the one the factory recorded, else the reference of the
        /// base type; null for the root class.
        /// </summary>
        public static ClassReference ClassParent(TClass Self)
        {
            if (Self == null)
                return null;
            if (Self.FClassParent != null)
                return Self.FClassParent;
            Type t = Self.InstanceType();
            if (t == null || t.BaseType == null)
                return null;
            return Units.System.GetMetaFromHandle(t.BaseType.TypeHandle);
        }

        public static Type ClassInfo(TClass Self)
        {
            return Self != null ? Self.InstanceType() : null;
        }

        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            if (Self == null || AClass == null)
                return false;
            Type st = Self.InstanceType();
            Type at = AClass.InstanceType();
            if (st != null && at != null)
                return st == at || st.IsSubclassOf(at);
            for (TClass c = Self; c != null; c = ClassParent(c))
                if (ReferenceEquals(c, AClass))
                    return true;
            return false;
        }

        /// <summary>The method of that name (case-insensitive) of the class, or null.</summary>
        public static global::System.Reflection.MemberInfo MethodAddress(TClass Self, string AName)
        {
            Type t = ClassInfo(Self);
            if (t == null || string.IsNullOrEmpty(AName))
                return null;
            global::System.Reflection.MemberInfo[] found = t.GetMember(AName, global::System.Reflection.MemberTypes.Method,
                global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic |
                global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Static |
                global::System.Reflection.BindingFlags.FlattenHierarchy | global::System.Reflection.BindingFlags.IgnoreCase);
            return found.Length > 0 ? found[0] : null;
        }

        public static string MethodName(TClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return ACode != null ? ACode.Name : "";
        }

        /// <summary>
        /// The field of that name (case-insensitive) of the object's class or its ancestors, as a
        /// FieldInfo that reads and writes it on the object; null when there is none.
        /// </summary>
        public static object FieldAddress(object Self, string AName)
        {
            if (Self == null || string.IsNullOrEmpty(AName))
                return null;
            for (Type t = Self.GetType(); t != null; t = t.BaseType)
            {
                global::System.Reflection.FieldInfo f = t.GetField(AName,
                    global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic |
                    global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly |
                    global::System.Reflection.BindingFlags.IgnoreCase);
                if (f != null)
                    return f;
            }
            return null;
        }

        /// <summary>
        /// Sends a message record to the object's handler for its message id (a method marked
        /// [MessageMethod(id)] that takes the record by reference); without one, to its
        /// DefaultHandler(ref object) if it has one. The id is the record's first field (Msg).
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
            if (Self == null || Message == null)
                return;
            Type mt = Message.GetType();
            global::System.Reflection.FieldInfo[] mf = mt.GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
            long id = long.MinValue;
            if (mf.Length > 0)
            {
                object v = mf[0].GetValue(Message);
                if (v is IConvertible)
                    id = Convert.ToInt64(v);
            }
            global::System.Reflection.BindingFlags all = global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance;
            for (Type t = Self.GetType(); t != null; t = t.BaseType)
            {
                foreach (global::System.Reflection.MethodInfo m in t.GetMethods(all | global::System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object[] marks = m.GetCustomAttributes(typeof(MessageMethodAttribute), false);
                    if (marks.Length == 0 || ((MessageMethodAttribute)marks[0]).MessageId != id)
                        continue;
                    global::System.Reflection.ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1)
                        continue;
                    Type pt = ps[0].ParameterType.IsByRef ? ps[0].ParameterType.GetElementType() : ps[0].ParameterType;
                    if (!pt.IsAssignableFrom(mt))
                        continue;
                    object[] args = new object[] { Message };
                    m.Invoke(Self, args);
                    Message = args[0];
                    return;
                }
            }
            global::System.Reflection.MethodInfo dh = Self.GetType().GetMethod("DefaultHandler", all, null, new Type[] { typeof(object).MakeByRefType() }, null);
            if (dh != null)
            {
                object[] args = new object[] { Message };
                dh.Invoke(Self, args);
                Message = args[0];
            }
        }

        public static new bool Equals(object Self, object Obj)
        {
            return object.Equals(Self, Obj);
        }
    }

    /// <summary>Calling-convention marker given to [TMethod].</summary>
    public enum CC
    {
        Register
    }

    /// <summary>Method-kind markers given to [TMethod].</summary>
    public enum MethodKind
    {
        mkStatic,
        mkClassFunction,
        ClassMethod
    }

    public enum TMethodKind
    {
        Static,
        Class,
        mkClassProcedure = 4,
        mkClassFunction,
        ikClassFunction,
        mkBoundStaticMethod
    }

    [Flags]
    public enum TMethodAttributes
    {
        Static = 4
    }

    [Flags]
    public enum TMethodImplementationFlags
    {
        IsFunction = 1
    }

    public enum TMethodImplementationFlag
    {
        IsClassMethod = 4
    }

    /// <summary>Marks a class-level method of a translated class; the kind is kept as a number.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TMethodAttribute : Attribute
    {
        public readonly uint Kind;

        public TMethodAttribute(uint Kind) { this.Kind = Kind; }
        public TMethodAttribute(int Kind) { this.Kind = unchecked((uint)Kind); }
        public TMethodAttribute(MethodKind Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(TMethodKind Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(TMethodAttributes Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(TMethodImplementationFlags Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(TMethodImplementationFlag Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(CC Kind) { this.Kind = (uint)Kind; }
    }

    /// <summary>The unit a class belongs to.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public readonly string UnitName;

        public TUnitNameAttribute(string UnitName) { this.UnitName = UnitName; }
    }

    /// <summary>Marks a const whose value is a resource key "Unit:Ident".</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TResourceKeyStringAttribute : Attribute
    {
    }

    /// <summary>The type a parameter, field or return value stands for.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TAliasTypeAttribute : Attribute
    {
        public readonly Type AliasType;

        public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TAliasAttribute : Attribute
    {
        public readonly Type AliasType;

        public TAliasAttribute(Type AliasType) { this.AliasType = AliasType; }
    }

    /// <summary>The element enum of a set ([Flags] enum).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TSetElementTypeAttribute : Attribute
    {
        public readonly Type ElementType;

        public TSetElementTypeAttribute(Type ElementType) { this.ElementType = ElementType; }
    }

    /// <summary>The class a class-reference alias refers to.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TClassRefAttribute : Attribute
    {
        public readonly Type ClassType;

        public TClassRefAttribute(Type ClassType) { this.ClassType = ClassType; }
    }

    /// <summary>The name a constructor had in the original class.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TIdentifierAttribute : Attribute
    {
        public readonly string Identifier;

        public TIdentifierAttribute(string Identifier) { this.Identifier = Identifier; }
    }

    /// <summary>Marks the handler of one message id (see TObjectHelper.Dispatch).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class MessageMethodAttribute : Attribute
    {
        public readonly long MessageId;

        public MessageMethodAttribute(int MessageId) { this.MessageId = MessageId; }
        public MessageMethodAttribute(uint MessageId) { this.MessageId = MessageId; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TSubrangeAttribute : Attribute
    {
    }

    /// <summary>The bounds of a subrange type and its base type.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TUInt32SubrangeAttribute : Attribute
    {
        public readonly uint Low;
        public readonly uint High;
        public readonly Type BaseType;

        public TUInt32SubrangeAttribute(uint Low, uint High, Type BaseType)
        {
            this.Low = Low;
            this.High = High;
            this.BaseType = BaseType;
        }
    }

    /// <summary>Marks an object parameter or result that carries an OLE variant.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class OleVariantAttribute : Attribute
    {
    }

    /// <summary>Marks an object parameter that carries an interface reference.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class IInterfaceAttribute : Attribute
    {
    }

    /// <summary>Marks a double that held an extended value.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ExtendedAttribute : Attribute
    {
    }

    /// <summary>Marks a value that holds a date only.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TDateAttribute : Attribute
    {
    }

    /// <summary>Marks a value that holds a time only.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TTimeAttribute : Attribute
    {
    }

    /// <summary>Marks a string that holds a file name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TFileNameAttribute : Attribute
    {
    }

    /// <summary>
    /// A single-byte character. An enum over byte, so that casts such as (AnsiChar)'S' are
    /// constants (callers use them as case labels) and it passes to native code as one byte.
    /// </summary>
    public enum AnsiChar : byte
    {
    }

    /// <summary>A byte string; Data holds the bytes in the ANSI code page (null for empty).</summary>
    public struct AnsiString
    {
        public byte[] Data;

        public AnsiString(string S)
        {
            Data = Units.System.StringToAnsi(S);
        }

        public static implicit operator AnsiString(string S)
        {
            return new AnsiString(S);
        }

        public static implicit operator string(AnsiString S)
        {
            return Units.System.AnsiToString(S.Data);
        }

        public override string ToString()
        {
            return Units.System.AnsiToString(Data);
        }
    }

    /// <summary>
    /// A date and time as a double: whole days since 1899-12-30 plus the fraction of the day
    /// (the OLE automation date, so it converts exactly to and from System.DateTime).
    /// </summary>
    public struct TDateTime : IComparable
    {
        public double Value;

        public TDateTime(double Value)
        {
            this.Value = Value;
        }

        public static TDateTime Now()
        {
            return new TDateTime(DateTime.Now.ToOADate());
        }

        /// <summary>The whole days (truncated toward zero).</summary>
        public static long op_Trunc(TDateTime Value)
        {
            return (long)Math.Truncate(Value.Value);
        }

        /// <summary>Day of the week, 1 = Sunday … 7 = Saturday.</summary>
        public int DayOfWeek()
        {
            long days = (long)Math.Truncate(Value);
            int d = (int)((days - 1) % 7);
            if (d < 0)
                d += 7;
            return d + 1;
        }

        public static implicit operator TDateTime(double Value) { return new TDateTime(Value); }
        public static implicit operator double(TDateTime Value) { return Value.Value; }
        public static implicit operator TDateTime(DateTime Value) { return new TDateTime(Value.ToOADate()); }
        public static implicit operator DateTime(TDateTime Value) { return DateTime.FromOADate(Value.Value); }

        public static TDateTime operator +(TDateTime A, TDateTime B) { return new TDateTime(A.Value + B.Value); }
        public static TDateTime operator -(TDateTime A, TDateTime B) { return new TDateTime(A.Value - B.Value); }
        public static TDateTime operator *(TDateTime A, TDateTime B) { return new TDateTime(A.Value * B.Value); }
        public static TDateTime operator /(TDateTime A, TDateTime B) { return new TDateTime(A.Value / B.Value); }
        public static TDateTime operator -(TDateTime A) { return new TDateTime(-A.Value); }
        public static bool operator ==(TDateTime A, TDateTime B) { return A.Value == B.Value; }
        public static bool operator !=(TDateTime A, TDateTime B) { return A.Value != B.Value; }
        public static bool operator <(TDateTime A, TDateTime B) { return A.Value < B.Value; }
        public static bool operator >(TDateTime A, TDateTime B) { return A.Value > B.Value; }
        public static bool operator <=(TDateTime A, TDateTime B) { return A.Value <= B.Value; }
        public static bool operator >=(TDateTime A, TDateTime B) { return A.Value >= B.Value; }

        public override bool Equals(object obj)
        {
            return obj is TDateTime && ((TDateTime)obj).Value == Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            return Value.CompareTo(obj is TDateTime ? ((TDateTime)obj).Value : Convert.ToDouble(obj));
        }

        public override string ToString()
        {
            return Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A fixed-point number with four decimals, kept as a 64-bit count of 1/10000.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Currency : IComparable
    {
        private long FValue;

        private static Currency FromScaled(long Scaled)
        {
            Currency c;
            c.FValue = Scaled;
            return c;
        }

        private decimal AsDecimal()
        {
            return FValue / 10000m;
        }

        /// <summary>Rounds to a whole number (halves to even), as Round on a Currency.</summary>
        public static long op_Round(Currency Value)
        {
            return (long)Math.Round(Value.AsDecimal(), MidpointRounding.ToEven);
        }

        public static implicit operator Currency(int Value) { return FromScaled(Value * 10000L); }
        public static implicit operator Currency(long Value) { return FromScaled(checked(Value * 10000L)); }
        public static implicit operator Currency(double Value) { return FromScaled(checked((long)Math.Round(Value * 10000.0, MidpointRounding.ToEven))); }
        public static implicit operator Currency(decimal Value) { return FromScaled((long)Math.Round(Value * 10000m, MidpointRounding.ToEven)); }
        public static implicit operator double(Currency Value) { return Value.FValue / 10000.0; }
        public static implicit operator decimal(Currency Value) { return Value.AsDecimal(); }

        public static Currency operator +(Currency A, Currency B) { return FromScaled(checked(A.FValue + B.FValue)); }
        public static Currency operator -(Currency A, Currency B) { return FromScaled(checked(A.FValue - B.FValue)); }
        public static Currency operator *(Currency A, Currency B) { return (Currency)(A.AsDecimal() * B.AsDecimal()); }
        public static Currency operator /(Currency A, Currency B) { return (Currency)(A.AsDecimal() / B.AsDecimal()); }
        public static Currency operator -(Currency A) { return FromScaled(-A.FValue); }
        public static bool operator ==(Currency A, Currency B) { return A.FValue == B.FValue; }
        public static bool operator !=(Currency A, Currency B) { return A.FValue != B.FValue; }
        public static bool operator <(Currency A, Currency B) { return A.FValue < B.FValue; }
        public static bool operator >(Currency A, Currency B) { return A.FValue > B.FValue; }
        public static bool operator <=(Currency A, Currency B) { return A.FValue <= B.FValue; }
        public static bool operator >=(Currency A, Currency B) { return A.FValue >= B.FValue; }

        public override bool Equals(object obj)
        {
            return obj is Currency && ((Currency)obj).FValue == FValue;
        }

        public override int GetHashCode()
        {
            return FValue.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            return AsDecimal().CompareTo(obj is Currency ? ((Currency)obj).AsDecimal() : Convert.ToDecimal(obj));
        }

        public override string ToString()
        {
            return AsDecimal().ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A 32-bit boolean (0 = false, anything else = true), laid out as the native BOOL.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LongBool
    {
        private int FValue;

        public static readonly LongBool False = default(LongBool);

        public static explicit operator LongBool(int Value) { LongBool b; b.FValue = Value; return b; }
        public static explicit operator int(LongBool Value) { return Value.FValue; }
        public static implicit operator bool(LongBool Value) { return Value.FValue != 0; }
        public static implicit operator LongBool(bool Value) { LongBool b; b.FValue = Value ? -1 : 0; return b; }

        public static bool operator ==(LongBool A, LongBool B) { return (A.FValue != 0) == (B.FValue != 0); }
        public static bool operator !=(LongBool A, LongBool B) { return (A.FValue != 0) != (B.FValue != 0); }

        public override bool Equals(object obj)
        {
            return obj is LongBool && (LongBool)obj == this;
        }

        public override int GetHashCode()
        {
            return FValue != 0 ? 1 : 0;
        }

        public override string ToString()
        {
            return (FValue != 0).ToString();
        }
    }

    /// <summary>A 16-bit boolean (0 = false, anything else = true), laid out as VARIANT_BOOL.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WordBool
    {
        private short FValue;

        public static explicit operator WordBool(int Value) { WordBool b; b.FValue = unchecked((short)Value); return b; }
        public static explicit operator short(WordBool Value) { return Value.FValue; }
        public static implicit operator bool(WordBool Value) { return Value.FValue != 0; }
        public static implicit operator WordBool(bool Value) { WordBool b; b.FValue = (short)(Value ? -1 : 0); return b; }

        public static bool operator ==(WordBool A, WordBool B) { return (A.FValue != 0) == (B.FValue != 0); }
        public static bool operator !=(WordBool A, WordBool B) { return (A.FValue != 0) != (B.FValue != 0); }
        public static bool operator ==(WordBool A, int B) { return (A.FValue != 0) == (B != 0); }
        public static bool operator !=(WordBool A, int B) { return (A.FValue != 0) != (B != 0); }

        public override bool Equals(object obj)
        {
            return obj is WordBool && (WordBool)obj == this;
        }

        public override int GetHashCode()
        {
            return FValue != 0 ? 1 : 0;
        }

        public override string ToString()
        {
            return (FValue != 0).ToString();
        }
    }
}
