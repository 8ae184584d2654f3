// Stand-in for the runtime library's System unit, which can't be had; written from its callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi.Units
{
    /// <summary>
    /// The System unit: string routines on 1-based positions, ANSI conversions, resource strings,
    /// assertions, the current-exception slot, class references, unit finalization, text files
    /// and the set helpers. Several routines are reached under more than one name; each family
    /// has one body and the other names forward to it.
    /// </summary>
    public sealed class System
    {
        static System()
        {
            FMainThread = global::System.Threading.Thread.CurrentThread;
            Initialize();
        }

        public static void Initialize()
        {
        }

        // ------------------------------------------------------------------ strings (1-based)

        /// <summary>1-based position of Substr in S, 0 when absent or when Substr is empty.</summary>
        public static int Pos(string Substr, string S)
        {
            if (string.IsNullOrEmpty(Substr) || string.IsNullOrEmpty(S))
                return 0;
            return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        }

        /// <summary>
        /// Count characters from the 1-based Index; an Index below 1 starts at the first
        /// character, and the count is cut to what the string holds.
        /// </summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null)
                return "";
            int l = S.Length;
            int start;
            if (Index < 1)
                start = 0;
            else
                start = Index - 1 > l ? l : Index - 1;
            if (Count <= 0)
                return "";
            if (Count > l - start)
                Count = l - start;
            return S.Substring(start, Count);
        }

        /// <summary>Removes Count characters from the 1-based Index; nothing when Index is out of range.</summary>
        public static void Delete(ref string S, int Index, int Count)
        {
            int l = S == null ? 0 : S.Length;
            if (Index < 1 || Index > l || Count <= 0)
                return;
            if (Count > l - Index + 1)
                Count = l - Index + 1;
            S = S.Remove(Index - 1, Count);
        }

        /// <summary>Inserts Source before the 1-based Index (clamped to the string's ends).</summary>
        public static void Insert(string Source, ref string S, int Index)
        {
            if (string.IsNullOrEmpty(Source))
                return;
            if (S == null)
                S = "";
            if (Index < 1)
                Index = 1;
            if (Index > S.Length + 1)
                Index = S.Length + 1;
            S = S.Insert(Index - 1, Source);
        }

        /// <summary>Replaces the character at the 0-based Index.</summary>
        public static void SetChar(ref string S, int Index, char C)
        {
            char[] chars = S.ToCharArray();
            chars[Index] = C;
            S = new string(chars);
        }

        public static string StringOfChar(char C, int Count)
        {
            return Count > 0 ? new string(C, Count) : "";
        }

        // ------------------------------------------------------------------ characters

        public static string CharToString(char C)
        {
            return new string(C, 1);
        }

        public static string Chr(char C)
        {
            return CharToString(C);
        }

        public static string CharToWideString(char C)
        {
            return CharToString(C);
        }

        public static char WideCharToChar(char C)
        {
            return C;
        }

        public static char ToChar(char C)
        {
            return C;
        }

        public static string CharArrayToString(char[] Chars)
        {
            return Chars == null ? "" : new string(Chars);
        }

        /// <summary>The character an ANSI byte stands for.</summary>
        public static char AnsiCharToChar(AnsiChar C)
        {
            string s = AnsiToString(new byte[] { (byte)C });
            return s.Length > 0 ? s[0] : '\0';
        }

        public static byte[] AnsiCharToBytes(AnsiChar C)
        {
            return new byte[] { (byte)C };
        }

        /// <summary>Count ANSI characters from Start; a negative Count reads up to the first #0 or the end.</summary>
        public static string AnsiCharsToString(AnsiChar[] Chars, int Start, int Count)
        {
            if (Chars == null)
                return "";
            int end = Count < 0 ? Chars.Length : Math.Min(Chars.Length, Start + Count);
            List<byte> bytes = new List<byte>();
            for (int i = Start; i < end; i++)
            {
                if (Count < 0 && Chars[i] == 0)
                    break;
                bytes.Add((byte)Chars[i]);
            }
            return AnsiToString(bytes.ToArray());
        }

        // ------------------------------------------------------------------ compare

        /// <summary>Ordinal, case-sensitive compare: below, equal to or above 0; null equals "".</summary>
        public static int CompareStr(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }

        public static int WStrCmp(string S1, string S2) { return CompareStr(S1, S2); }
        public static int CompareStrings(string S1, string S2) { return CompareStr(S1, S2); }
        public static int CompareString(string S1, string S2) { return CompareStr(S1, S2); }
        public static int StringCompare(string S1, string S2) { return CompareStr(S1, S2); }
        public static int UStrCmp(string S1, string S2) { return CompareStr(S1, S2); }
        public static int StrCompare(string S1, string S2) { return CompareStr(S1, S2); }
        public static int StrComp(string S1, string S2) { return CompareStr(S1, S2); }
        public static int StrCmp(string S1, string S2) { return CompareStr(S1, S2); }
        public static int Compare(string S1, string S2) { return CompareStr(S1, S2); }

        // ------------------------------------------------------------------ ANSI strings

        /// <summary>The ANSI code page of the system.</summary>
        public static global::System.Text.Encoding AnsiEncoding
        {
            get { return global::System.Text.Encoding.Default; }
        }

        /// <summary>String to ANSI bytes; null gives an empty array.</summary>
        public static byte[] StringToAnsi(string S)
        {
            return string.IsNullOrEmpty(S) ? new byte[0] : AnsiEncoding.GetBytes(S);
        }

        public static byte[] StringToAnsiBytes(string S) { return StringToAnsi(S); }
        public static byte[] AnsiEncode(string S) { return StringToAnsi(S); }
        public static byte[] UnicodeToAnsi(string S) { return StringToAnsi(S); }
        public static byte[] BytesOf(string S) { return StringToAnsi(S); }
        public static byte[] ToAnsiBytes(string S) { return StringToAnsi(S); }
        public static byte[] AnsiString(string S) { return StringToAnsi(S); }

        /// <summary>The bytes of a #0-terminated ANSI string in native memory.</summary>
        public static byte[] ToAnsiBytes(IntPtr P)
        {
            if (P == IntPtr.Zero)
                return new byte[0];
            int l = 0;
            while (Marshal.ReadByte(P, l) != 0)
                l++;
            byte[] result = new byte[l];
            Marshal.Copy(P, result, 0, l);
            return result;
        }

        /// <summary>The UTF-16 bytes of a string.</summary>
        public static byte[] WideBytesOf(string S)
        {
            return string.IsNullOrEmpty(S) ? new byte[0] : global::System.Text.Encoding.Unicode.GetBytes(S);
        }

        /// <summary>ANSI bytes to string; null gives "".</summary>
        public static string AnsiToString(byte[] B)
        {
            return B == null || B.Length == 0 ? "" : AnsiEncoding.GetString(B);
        }

        public static string AnsiBytesToString(byte[] B) { return AnsiToString(B); }
        public static string AnsiDecode(byte[] B) { return AnsiToString(B); }
        public static string AnsiToUnicode(byte[] B) { return AnsiToString(B); }
        public static string BytesToAnsiString(byte[] B) { return AnsiToString(B); }
        public static string StringOf(byte[] B) { return AnsiToString(B); }
        public static string FromAnsiBytes(byte[] B) { return AnsiToString(B); }
        public static string BytesToString(byte[] B) { return AnsiToString(B); }

        /// <summary>A short (ANSI) string value as a string.</summary>
        public static string ShortStringToString(object S)
        {
            if (S is byte[])
                return AnsiToString((byte[])S);
            if (S is Elrevia.Delphi.AnsiString)
                return AnsiToString(((Elrevia.Delphi.AnsiString)S).Data);
            return S != null ? S.ToString() : "";
        }

        /// <summary>The ANSI text up to its first #0 byte.</summary>
        public static string PChar(byte[] B)
        {
            if (B == null)
                return "";
            int l = Array.IndexOf(B, (byte)0);
            return AnsiEncoding.GetString(B, 0, l < 0 ? B.Length : l);
        }

        public static byte[] AnsiBytesFromBytes(byte[] B)
        {
            return B ?? new byte[0];
        }

        /// <summary>Copy on ANSI bytes: Count bytes from the 1-based Index, clamped like Copy.</summary>
        public static byte[] AnsiCopy(byte[] S, int Index, int Count)
        {
            int l = S == null ? 0 : S.Length;
            int start = Index < 1 ? 0 : Math.Min(Index - 1, l);
            if (Count <= 0)
                return new byte[0];
            if (Count > l - start)
                Count = l - start;
            byte[] result = new byte[Count];
            if (Count > 0)
                Buffer.BlockCopy(S, start, result, 0, Count);
            return result;
        }

        /// <summary>Concatenates two ANSI strings.</summary>
        public static byte[] AnsiConcat(byte[] S1, byte[] S2)
        {
            return AnsiConcat(new byte[][] { S1, S2 });
        }

        /// <summary>Concatenates ANSI strings.</summary>
        public static byte[] AnsiConcat(byte[][] Parts)
        {
            int l = 0;
            foreach (byte[] p in Parts)
                if (p != null)
                    l += p.Length;
            byte[] result = new byte[l];
            int at = 0;
            foreach (byte[] p in Parts)
                if (p != null)
                {
                    Buffer.BlockCopy(p, 0, result, at, p.Length);
                    at += p.Length;
                }
            return result;
        }

        public static Elrevia.Delphi.AnsiString UTF8Encode(string S)
        {
            Elrevia.Delphi.AnsiString result = new Elrevia.Delphi.AnsiString();
            result.Data = string.IsNullOrEmpty(S) ? new byte[0] : global::System.Text.Encoding.UTF8.GetBytes(S);
            return result;
        }

        public static string UTF8Decode(Elrevia.Delphi.AnsiString S)
        {
            return S.Data == null || S.Data.Length == 0 ? "" : global::System.Text.Encoding.UTF8.GetString(S.Data);
        }

        public static Elrevia.Delphi.AnsiString AnsiToUtf8(Elrevia.Delphi.AnsiString S)
        {
            return UTF8Encode(AnsiToString(S.Data));
        }

        public static Elrevia.Delphi.AnsiString Utf8ToAnsi(Elrevia.Delphi.AnsiString S)
        {
            Elrevia.Delphi.AnsiString result = new Elrevia.Delphi.AnsiString();
            result.Data = StringToAnsi(UTF8Decode(S));
            return result;
        }

        // ------------------------------------------------------------------ numbers

        /// <summary>
        /// Parses an integer (blanks before it, a sign, '$' or '0x' for hexadecimal). Code is 0
        /// on success, otherwise the 1-based position of the first character that does not fit.
        /// </summary>
        public static long StrToInt64(string S, ref int Code)
        {
            S = S ?? "";
            int i = 0;
            while (i < S.Length && S[i] == ' ')
                i++;
            bool negative = false;
            if (i < S.Length && (S[i] == '-' || S[i] == '+'))
            {
                negative = S[i] == '-';
                i++;
            }
            int radix = 10;
            if (i < S.Length && S[i] == '$')
            {
                radix = 16;
                i++;
            }
            else if (i + 1 < S.Length && S[i] == '0' && (S[i + 1] == 'x' || S[i + 1] == 'X'))
            {
                radix = 16;
                i += 2;
            }
            int first = i;
            ulong value = 0;
            for (; i < S.Length; i++)
            {
                int d = S[i] >= '0' && S[i] <= '9' ? S[i] - '0'
                    : radix == 16 && char.ToUpperInvariant(S[i]) >= 'A' && char.ToUpperInvariant(S[i]) <= 'F' ? char.ToUpperInvariant(S[i]) - 'A' + 10
                    : -1;
                if (d < 0)
                    break;
                ulong next = unchecked(value * (ulong)radix + (ulong)d);
                if (value > (ulong.MaxValue - (ulong)d) / (ulong)radix)
                    break;
                value = next;
            }
            if (i == first || i < S.Length)
            {
                Code = i + 1;
                return 0;
            }
            Code = 0;
            return negative ? unchecked(-(long)value) : unchecked((long)value);
        }

        public static int ValInt(string S, ref int Code)
        {
            long v = StrToInt64(S, ref Code);
            if (Code == 0 && (v < int.MinValue || v > uint.MaxValue))
                Code = (S ?? "").Length;
            return unchecked((int)v);
        }

        public static int _ValLong(string S, ref int Code) { return ValInt(S, ref Code); }
        public static int Val(string S, ref int Code) { return ValInt(S, ref Code); }

        /// <summary>Rounds to the nearest whole number, halves to even.</summary>
        public static long Round(double X)
        {
            return (long)Math.Round(X, MidpointRounding.ToEven);
        }


        /// <summary>A double as a Comp (a whole 64-bit number), rounded.</summary>
        public static long ToComp(double X) { return Round(X); }

        public static long Trunc(double X)
        {
            return (long)Math.Truncate(X);
        }

        public static double Int(double X)
        {
            return Math.Truncate(X);
        }

        public static double Frac(double X)
        {
            return X - Math.Truncate(X);
        }

        public static double Exp(double X)
        {
            return Math.Exp(X);
        }

        public static double Sqrt(double X)
        {
            return Math.Sqrt(X);
        }

        private static readonly object FRandomLock = new object();
        private static global::System.Random FRandom = new global::System.Random(0);

        /// <summary>A number in [0, 1).</summary>
        public static double Random()
        {
            lock (FRandomLock)
                return FRandom.NextDouble();
        }

        /// <summary>A whole number in [0, Range).</summary>
        public static int Random(int Range)
        {
            lock (FRandomLock)
                return Range > 0 ? FRandom.Next(Range) : 0;
        }

        /// <summary>Seeds the generator from the clock.</summary>
        public static void Randomize()
        {
            lock (FRandomLock)
                FRandom = new global::System.Random(unchecked((int)DateTime.Now.Ticks));
        }

        // ------------------------------------------------------------------ resource strings

        /// <summary>
        /// The text of a resource string, by its key "Unit:Ident". No resource text ships with
        /// this library, so the text is the identifier after ':' (the whole key without one).
        /// </summary>
        public static string LoadResString(Type UnitType, string Key)
        {
            if (Key == null)
                return "";
            int colon = Key.LastIndexOf(':');
            return colon >= 0 ? Key.Substring(colon + 1) : Key;
        }

        public static string LoadResourceString(Type UnitType, string Key) { return LoadResString(UnitType, Key); }
        public static string ResString(Type UnitType, string Key) { return LoadResString(UnitType, Key); }
        public static string GetResourceString(Type UnitType, string Key) { return LoadResString(UnitType, Key); }
        public static string LoadResStringA(Type UnitType, string Key) { return LoadResString(UnitType, Key); }
        public static string LoadResource(Type UnitType, string Key) { return LoadResString(UnitType, Key); }

        // ------------------------------------------------------------------ assertions

        /// <summary>Raises EAssertionFailed: "message in file at line n"; an empty message reads "Check failed".</summary>
        public static void Assert(string Message, string FileName, int LineNumber)
        {
            throw new Elrevia.Vcl.EAssertionFailed(string.Format("{0} in {1} at line {2}",
                string.IsNullOrEmpty(Message) ? "Check failed" : Message, FileName, LineNumber));
        }

        public static void Assert(bool Condition, string FileName, int LineNumber)
        {
            if (!Condition)
                Assert("", FileName, LineNumber);
        }

        public static void Assert(bool Condition, string Message, string FileName, int LineNumber)
        {
            if (!Condition)
                Assert(Message, FileName, LineNumber);
        }

        public static void Assert(bool Condition)
        {
            if (!Condition)
                throw new Elrevia.Vcl.EAssertionFailed("Check failed");
        }

        public static void AssertionFailed(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void _Assert(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void AssertFailed(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void AssertFailure(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void _AssertFailed(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void AssertionFailure(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }
        public static void __Assert(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }

        /// <summary>Reached where a class leaves an abstract method unwritten.</summary>
        public static void Abstract(string Message, string FileName, int LineNumber) { Assert(Message, FileName, LineNumber); }

        /// <summary>The exception for an object that is not of the expected class.</summary>
        public static Exception CreateInvalidCast(object Instance, Type Expected)
        {
            return new InvalidCastException(string.Format("{0} is not {1}",
                Instance != null ? Instance.GetType().Name : "nil", Expected != null ? Expected.Name : "?"));
        }

        // ------------------------------------------------------------------ current exception

        [ThreadStatic]
        private static object FCurrentException;

        /// <summary>The exception being handled on this thread (set at the start of a handler, cleared after).</summary>
        public static object ExceptObject { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object CurrentException { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object RaiseObject { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object ExceptionObject { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object LastClassException { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object RaiseObj { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object LastPascalException { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object CurrentExceptObject { get { return FCurrentException; } set { FCurrentException = value; } }
        public static object LastSystemExceptMsg { get { return FCurrentException; } set { FCurrentException = value; } }

        // ------------------------------------------------------------------ class references

        private static readonly ConcurrentDictionary<Type, ClassReference> FMetaClasses = new ConcurrentDictionary<Type, ClassReference>();

        /// <summary>The class reference of an object's class; null for nil.</summary>
        public static ClassReference GetMetaFromObject(object Obj)
        {
            return Obj == null ? null : MetaOf(Obj.GetType());
        }

        public static ClassReference __nef0726f7190bd53527b35cfc(object Obj) { return GetMetaFromObject(Obj); }
        public static ClassReference GetClassReference(object Obj) { return GetMetaFromObject(Obj); }
        public static ClassReference ClassOf(object Obj) { return GetMetaFromObject(Obj); }
        public static ClassReference ClassTypeOf(object Obj) { return GetMetaFromObject(Obj); }
        public static ClassReference GetMetaClass(object Obj) { return GetMetaFromObject(Obj); }

        /// <summary>The class reference of the class with that type handle.</summary>
        public static ClassReference GetMetaFromHandle(RuntimeTypeHandle Handle)
        {
            return MetaOf(Type.GetTypeFromHandle(Handle));
        }

        public static ClassReference GetClassReference(RuntimeTypeHandle Handle) { return GetMetaFromHandle(Handle); }

        /// <summary>
        /// One class reference per type: the singleton of the type's own nested factory (a nested
        /// class deriving from ClassReference whose instances stand for that type). A type without
        /// a factory of its own gets an instance of its nearest ancestor's factory retargeted to
        /// it (so class methods inherited from the ancestor still apply), or a plain ClassReference.
        /// </summary>
        private static ClassReference MetaOf(Type T)
        {
            if (T == null)
                return null;
            ClassReference result;
            if (FMetaClasses.TryGetValue(T, out result))
                return result;
            result = FindFactory(T);
            if (result == null)
            {
                ClassReference parent = T.BaseType != null ? MetaOf(T.BaseType) : null;
                if (parent != null && parent.GetType() != typeof(ClassReference))
                {
                    try
                    {
                        result = (ClassReference)Activator.CreateInstance(parent.GetType(), true);
                    }
                    catch (MissingMethodException)
                    {
                        result = null;
                    }
                }
                if (result == null)
                    result = new ClassReference();
                result.FInstanceTypeHandle = T.TypeHandle;
                result.FClassParent = parent;
            }
            return FMetaClasses.GetOrAdd(T, result);
        }

        private static ClassReference FindFactory(Type T)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic;
            List<Type> candidates = new List<Type>();
            foreach (Type n in T.GetNestedTypes(all))
                if (typeof(ClassReference).IsAssignableFrom(n) && !n.IsAbstract && !n.ContainsGenericParameters)
                    candidates.Add(n);
            // The factory itself comes before the other names declared for it as its subclasses.
            candidates.Sort((a, b) => Depth(a) - Depth(b));
            foreach (Type n in candidates)
            {
                ClassReference meta = Singleton(n, T);
                if (meta != null && meta.FInstanceTypeHandle.Equals(T.TypeHandle))
                    return meta;
            }
            return null;
        }

        private static int Depth(Type T)
        {
            int d = 0;
            for (Type t = T; t != null; t = t.BaseType)
                d++;
            return d;
        }

        private static ClassReference Singleton(Type Factory, Type Owner)
        {
            const BindingFlags statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly;
            RuntimeHelpers.RunClassConstructor(Factory.TypeHandle);
            foreach (Type holder in new Type[] { Factory, Owner })
                foreach (FieldInfo f in holder.GetFields(statics))
                    if (f.FieldType.IsAssignableFrom(Factory))
                    {
                        object v = f.GetValue(null);
                        if (v != null && v.GetType() == Factory)
                            return (ClassReference)v;
                    }
            try
            {
                return (ClassReference)Activator.CreateInstance(Factory, true);
            }
            catch (MissingMethodException)
            {
                return null;
            }
        }

        // ------------------------------------------------------------------ unit finalization

        private static readonly List<_FinalizeHandler> FFinalizers = new List<_FinalizeHandler>();
        private static bool FFinalizersHooked;

        /// <summary>
        /// Registers a unit's finalization. The handlers run once, last registered first, when
        /// the process (or the application domain) ends.
        /// </summary>
        public static void AddFinalization(_FinalizeHandler Handler)
        {
            if (Handler == null)
                return;
            lock (FFinalizers)
            {
                FFinalizers.Add(Handler);
                if (!FFinalizersHooked)
                {
                    FFinalizersHooked = true;
                    AppDomain.CurrentDomain.ProcessExit += RunFinalizers;
                    AppDomain.CurrentDomain.DomainUnload += RunFinalizers;
                }
            }
        }

        private static void RunFinalizers(object Sender, EventArgs E)
        {
            _FinalizeHandler[] handlers;
            lock (FFinalizers)
            {
                handlers = FFinalizers.ToArray();
                FFinalizers.Clear();
            }
            for (int i = handlers.Length - 1; i >= 0; i--)
            {
                try
                {
                    handlers[i]();
                }
                catch (Exception)
                {
                    // One unit's failing finalization does not stop the others.
                }
            }
        }

        public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void RegisterFinalization(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void AddExitProc(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void AddExitProcEx(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void Finalization(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void _finalization(_FinalizeHandler Handler) { AddFinalization(Handler); }
        public static void AddFinalizeProc(_FinalizeHandler Handler) { AddFinalization(Handler); }

        // ------------------------------------------------------------------ process

        private static readonly global::System.Threading.Thread FMainThread;

        /// <summary>The thread that started this unit.</summary>
        public static global::System.Threading.Thread MainThread()
        {
            return FMainThread;
        }

        /// <summary>The program's path (0) or its Index-th command-line argument; "" past the last.</summary>
        public static string ParamStr(int Index)
        {
            string[] args = Environment.GetCommandLineArgs();
            return Index >= 0 && Index < args.Length ? args[Index] : "";
        }

        public static int ParamCount()
        {
            return Math.Max(0, Environment.GetCommandLineArgs().Length - 1);
        }

        /// <summary>True when the code runs inside a host process that no program of its own started.</summary>
        public static bool IsLibrary()
        {
            return Assembly.GetEntryAssembly() == null;
        }

        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }

        // ------------------------------------------------------------------ text files

        public static void AssignFile(ref Text F, string FileName)
        {
            F = new Text(FileName);
        }

        /// <summary>Opens the file for reading.</summary>
        public static void Reset(Text F)
        {
            F.Open(false);
        }

        /// <summary>Creates (or empties) the file and opens it for writing.</summary>
        public static void Rewrite(Text F)
        {
            F.Open(true);
        }

        public static void CloseFile(Text F)
        {
            F.Close();
        }

        /// <summary>
        /// Checks the last input/output operation. The text-file routines raise their error at
        /// once, so no error is ever left pending here.
        /// </summary>
        public static void IOTest()
        {
        }

        // ------------------------------------------------------------------ sets

        /// <summary>Whether element Element is in a set of Size bytes (bit Element of the bytes).</summary>
        public static bool InSet(byte[] Set, int Element, int Size)
        {
            if (Set == null || Element < 0 || Element >= Size * 8 || (Element >> 3) >= Set.Length)
                return false;
            return (Set[Element >> 3] & (1 << (Element & 7))) != 0;
        }

        /// <summary>A set of Size bytes that holds Element only.</summary>
        public static byte[] SetOfElement(int Element, int Size)
        {
            byte[] result = new byte[Size];
            if (Element >= 0 && Element < Size * 8)
                result[Element >> 3] |= (byte)(1 << (Element & 7));
            return result;
        }

        /// <summary>
        /// Repacks a set of SrcSize bytes whose bit 0 is element SrcLow into a set of DstSize
        /// bytes whose bit 0 is element DstLow; elements outside the new range are dropped.
        /// </summary>
        public static byte[] ConvertSet(byte[] Set, int DstSize, int DstLow, int SrcSize, int SrcLow)
        {
            byte[] result = new byte[DstSize];
            for (int bit = 0; bit < SrcSize * 8; bit++)
            {
                if (!InSet(Set, bit, SrcSize))
                    continue;
                int to = bit + SrcLow - DstLow;
                if (to >= 0 && to < DstSize * 8)
                    result[to >> 3] |= (byte)(1 << (to & 7));
            }
            return result;
        }

        /// <summary>The same repacking for sets of up to 8 bytes held in an integer.</summary>
        public static ulong ConvertSet(ulong Set, int DstSize, int DstLow, int SrcSize, int SrcLow)
        {
            ulong result = 0;
            for (int bit = 0; bit < SrcSize * 8 && bit < 64; bit++)
            {
                if ((Set & (1UL << bit)) == 0)
                    continue;
                int to = bit + SrcLow - DstLow;
                if (to >= 0 && to < DstSize * 8 && to < 64)
                    result |= 1UL << to;
            }
            return result;
        }

        public static ulong ShiftSet(ulong Set, int DstSize, int DstLow, int SrcSize, int SrcLow) { return ConvertSet(Set, DstSize, DstLow, SrcSize, SrcLow); }
    }
}

namespace Elrevia.Delphi
{
    /// <summary>
    /// A text file variable. It is copied by value, so the open file lives in a shared state
    /// object that AssignFile creates; Reset/Rewrite open it, CloseFile closes it. Text is read
    /// and written in the ANSI code page (a byte-order mark, if any, is honoured on reading).
    /// </summary>
    public struct Text
    {
        private sealed class FileState
        {
            public string FileName;
            public global::System.IO.StreamReader Reader;
            public global::System.IO.StreamWriter Writer;
        }

        private readonly FileState FState;

        internal Text(string FileName)
        {
            FState = new FileState();
            FState.FileName = FileName;
        }

        private FileState State
        {
            get
            {
                if (FState == null)
                    throw new global::System.IO.IOException("No file name given");
                return FState;
            }
        }

        internal void Open(bool ForWriting)
        {
            Close();
            if (ForWriting)
            {
                global::System.Text.Encoding enc = Units.System.AnsiEncoding;
                if (enc is global::System.Text.UTF8Encoding)
                    enc = new global::System.Text.UTF8Encoding(false);
                State.Writer = new global::System.IO.StreamWriter(State.FileName, false, enc);
            }
            else
                State.Reader = new global::System.IO.StreamReader(State.FileName, Units.System.AnsiEncoding, true);
        }

        internal void Close()
        {
            FileState s = State;
            if (s.Reader != null)
                s.Reader.Dispose();
            if (s.Writer != null)
                s.Writer.Dispose();
            s.Reader = null;
            s.Writer = null;
        }

        private global::System.IO.StreamReader Reader
        {
            get
            {
                if (State.Reader == null)
                    throw new global::System.IO.IOException(FState.FileName + " is not open for reading");
                return State.Reader;
            }
        }

        private global::System.IO.StreamWriter Writer
        {
            get
            {
                if (State.Writer == null)
                    throw new global::System.IO.IOException(FState.FileName + " is not open for writing");
                return State.Writer;
            }
        }

        public bool Eof()
        {
            return Reader.Peek() < 0;
        }

        /// <summary>Reads up to (not including) the end of the current line.</summary>
        public string ReadWideString()
        {
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            int c;
            while ((c = Reader.Peek()) >= 0 && c != '\r' && c != '\n')
                sb.Append((char)Reader.Read());
            return sb.ToString();
        }

        /// <summary>Skips the rest of the current line and its line break.</summary>
        public void ReadLn()
        {
            int c;
            while ((c = Reader.Read()) >= 0)
            {
                if (c == '\n')
                    return;
                if (c == '\r')
                {
                    if (Reader.Peek() == '\n')
                        Reader.Read();
                    return;
                }
            }
        }

        /// <summary>Writes S, right-aligned in Width characters when it is shorter.</summary>
        public Text WriteWideString(string S, int Width)
        {
            S = S ?? "";
            Writer.Write(S.Length < Width ? S.PadLeft(Width) : S);
            return this;
        }

        public Text WriteLn()
        {
            Writer.Write(Environment.NewLine);
            return this;
        }
    }
}

namespace Elrevia.Delphi.System
{
    public static class Runtime
    {
        /// <summary>The text of a resource string by its key (see Units.System.LoadResString).</summary>
        public static string GetTypeFieldName(global::System.Type UnitType, string Key)
        {
            return Elrevia.Delphi.Units.System.LoadResString(UnitType, Key);
        }
    }
}
