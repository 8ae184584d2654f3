// Stand-in for the runtime library's SysUtils unit, which can't be had; written from its callers.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using SMath = System.Math;

namespace Elrevia.Vcl
{
    /// <summary>Element of TReplaceFlags.</summary>
    public enum TReplaceFlag : byte
    {
        rfReplaceAll = 0,
        rfIgnoreCase = 1
    }

    /// <summary>Set of TReplaceFlag; members carry the bit of the element of the same name.</summary>
    [Flags]
    [TSetElementType(typeof(TReplaceFlag))]
    public enum TReplaceFlags
    {
        rfReplaceAll = 1 << TReplaceFlag.rfReplaceAll,
        rfIgnoreCase = 1 << TReplaceFlag.rfIgnoreCase,
        _rfReplaceAll = rfReplaceAll,
        _rfIgnoreCase = rfIgnoreCase
    }

    public enum TFloatFormat : byte
    {
        ffGeneral,
        ffExponent,
        ffFixed,
        ffNumber,
        ffCurrency
    }

    /// <summary>Days since 1 January 0001 (that day is 1) and milliseconds since midnight.</summary>
    public struct TTimeStamp
    {
        public int Time;
        public int Date;
    }

    /// <summary>One entry of a FindFirst/FindNext enumeration.</summary>
    public struct TSearchRec
    {
        public int Time;
        public long Size;
        public int Attr;
        public string Name;
        public int ExcludeAttr;
        public IntPtr FindHandle;
        internal global::System.Collections.Generic.IEnumerator<FileSystemInfo> FEntries;
    }

    public struct TSysLocale
    {
        public int DefaultLCID;
        public int PriLangID;
        public int SubLangID;
        public bool FarEast;
        public bool MiddleEast;
    }

    /// <summary>
    /// A one-character setting of TFormatSettings (a separator). Callers assign it a char or a
    /// string and read it as a string; an unset one reads as "".
    /// </summary>
    public struct TFormatChar
    {
        private readonly string FValue;

        private TFormatChar(string Value)
        {
            FValue = Value;
        }

        public static implicit operator TFormatChar(string Value)
        {
            return new TFormatChar(Value);
        }

        public static implicit operator TFormatChar(char Value)
        {
            return new TFormatChar(Value == '\0' ? "" : Value.ToString());
        }

        public static implicit operator string(TFormatChar Value)
        {
            return Value.FValue ?? "";
        }

        public override string ToString()
        {
            return FValue ?? "";
        }
    }

    /// <summary>
    /// The locale values the conversion routines read. A zeroed record (new TFormatSettings())
    /// holds null strings and arrays; the routines read a null string as empty.
    /// </summary>
    public struct TFormatSettings
    {
        public byte CurrencyFormat;
        public byte NegCurrFormat;
        public TFormatChar ThousandSeparator;
        public TFormatChar DecimalSeparator;
        public byte CurrencyDecimals;
        public TFormatChar DateSeparator;
        public TFormatChar TimeSeparator;
        public TFormatChar ListSeparator;
        public string CurrencyString;
        public string ShortDateFormat;
        public string LongDateFormat;
        public string TimeAMString;
        public string TimePMString;
        public string ShortTimeFormat;
        public string LongTimeFormat;
        public string[] ShortMonthNames;
        public string[] LongMonthNames;
        public string[] ShortDayNames;
        public string[] LongDayNames;
        public ushort TwoDigitYearCenturyWindow;

        /// <summary>Gives the record its name arrays (12 months, 7 days, empty strings).</summary>
        public void __Initialize__()
        {
            ShortMonthNames = NewArray(ShortMonthNames, 12);
            LongMonthNames = NewArray(LongMonthNames, 12);
            ShortDayNames = NewArray(ShortDayNames, 7);
            LongDayNames = NewArray(LongDayNames, 7);
        }

        public void Initialize()
        {
            __Initialize__();
        }

        /// <summary>Gives this copy arrays of its own, so changing them leaves the source record alone.</summary>
        public void CopyArrays()
        {
            ShortMonthNames = (string[])ShortMonthNames?.Clone();
            LongMonthNames = (string[])LongMonthNames?.Clone();
            ShortDayNames = (string[])ShortDayNames?.Clone();
            LongDayNames = (string[])LongDayNames?.Clone();
        }

        public void MakeUnique()
        {
            CopyArrays();
        }

        /// <summary>Strings here are not byte-sized, so there is nothing to adjust.</summary>
        public void AdjustAnsiCurrencyStrSize()
        {
        }

        private static string[] NewArray(string[] current, int length)
        {
            if (current != null && current.Length == length)
                return current;
            string[] result = new string[length];
            for (int i = 0; i < length; i++)
                result[i] = "";
            return result;
        }
    }

    public class EAbort : Exception
    {
        public EAbort() : base("Aborted") { }
        public EAbort(string Msg) : base(Msg) { }
    }

    public class EAssertionFailed : Exception
    {
        public EAssertionFailed(string Msg) : base(Msg) { }
    }

    public class EListError : Exception
    {
        public EListError(string Msg) : base(Msg) { }
    }

    public class ERangeError : Exception
    {
        public ERangeError(string Msg) : base(Msg) { }
    }

    public class EOSError : Exception
    {
        public int ErrorCode;
        public EOSError(string Msg) : base(Msg) { }
        public EOSError(string Msg, int Code) : base(Msg) { ErrorCode = Code; }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public const int faReadOnly = 0x01;
        private const int faHidden = 0x02;
        private const int faSysFile = 0x04;
        private const int faVolumeID = 0x08;
        public const int faDirectory = 0x10;
        public const int faArchive = 0x20;
        public const int faAnyFile = 0x3F;

        public const int fmOpenRead = 0x0000;
        public const int fmShareDenyWrite = 0x0020;

        /// <summary>The path delimiter of the platform the program runs on.</summary>
        public static readonly char PathDelim = Path.DirectorySeparatorChar;
        public static readonly char DriveDelim = Path.VolumeSeparatorChar;

        private const double MSecsPerDay = 86400000.0;
        private const int DateDelta = 693594;

        // The global locale values. Routines without a TFormatSettings argument read these.
        public static string CurrencyString;
        public static byte CurrencyFormat;
        public static byte NegCurrFormat;
        public static string ThousandSeparator;
        public static string DecimalSeparator;
        public static byte CurrencyDecimals;
        public static string DateSeparator;
        public static string ShortDateFormat;
        public static string LongDateFormat;
        public static string TimeSeparator;
        public static string TimeAMString;
        public static string TimePMString;
        public static string ShortTimeFormat;
        public static string LongTimeFormat;
        public static string ListSeparator;
        public static string[] ShortMonthNames;
        public static string[] LongMonthNames;
        public static string[] ShortDayNames;
        public static string[] LongDayNames;
        public static ushort TwoDigitYearCenturyWindow = 50;
        public static string[] TrueBoolStrs = new string[0];
        public static string[] FalseBoolStrs = new string[0];
        public static TSysLocale SysLocale;
        public static int Win32Platform;
        public static int Win32MajorVersion;
        public static int Win32MinorVersion;

        static SysUtils()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        /// <summary>Fills the global locale values from the culture the program runs under.</summary>
        public static void Initialize()
        {
            TFormatSettings fs = new TFormatSettings();
            FillFormatSettings(CultureInfo.CurrentCulture, ref fs);
            SetGlobals(fs);
            SysLocale.DefaultLCID = CultureInfo.CurrentCulture.LCID;
            SysLocale.PriLangID = SysLocale.DefaultLCID & 0x3FF;
            SysLocale.SubLangID = SysLocale.DefaultLCID >> 10;
            string lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            SysLocale.FarEast = lang == "ja" || lang == "zh" || lang == "ko";
            SysLocale.MiddleEast = lang == "ar" || lang == "he" || lang == "fa";
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                Win32Platform = 2;
                Win32MajorVersion = os.Version.Major;
                Win32MinorVersion = os.Version.Minor;
            }
        }

        private static void SetGlobals(TFormatSettings fs)
        {
            CurrencyString = fs.CurrencyString;
            CurrencyFormat = fs.CurrencyFormat;
            NegCurrFormat = fs.NegCurrFormat;
            ThousandSeparator = fs.ThousandSeparator;
            DecimalSeparator = fs.DecimalSeparator;
            CurrencyDecimals = fs.CurrencyDecimals;
            DateSeparator = fs.DateSeparator;
            ShortDateFormat = fs.ShortDateFormat;
            LongDateFormat = fs.LongDateFormat;
            TimeSeparator = fs.TimeSeparator;
            TimeAMString = fs.TimeAMString;
            TimePMString = fs.TimePMString;
            ShortTimeFormat = fs.ShortTimeFormat;
            LongTimeFormat = fs.LongTimeFormat;
            ListSeparator = fs.ListSeparator;
            ShortMonthNames = fs.ShortMonthNames;
            LongMonthNames = fs.LongMonthNames;
            ShortDayNames = fs.ShortDayNames;
            LongDayNames = fs.LongDayNames;
        }

        /// <summary>A record holding the current global values (arrays shared, as callers only read them).</summary>
        private static TFormatSettings GlobalSettings()
        {
            TFormatSettings fs;
            fs.CurrencyString = CurrencyString;
            fs.CurrencyFormat = CurrencyFormat;
            fs.NegCurrFormat = NegCurrFormat;
            fs.ThousandSeparator = ThousandSeparator;
            fs.DecimalSeparator = DecimalSeparator;
            fs.CurrencyDecimals = CurrencyDecimals;
            fs.DateSeparator = DateSeparator;
            fs.ShortDateFormat = ShortDateFormat;
            fs.LongDateFormat = LongDateFormat;
            fs.TimeSeparator = TimeSeparator;
            fs.TimeAMString = TimeAMString;
            fs.TimePMString = TimePMString;
            fs.ShortTimeFormat = ShortTimeFormat;
            fs.LongTimeFormat = LongTimeFormat;
            fs.ListSeparator = ListSeparator;
            fs.ShortMonthNames = ShortMonthNames;
            fs.LongMonthNames = LongMonthNames;
            fs.ShortDayNames = ShortDayNames;
            fs.LongDayNames = LongDayNames;
            fs.TwoDigitYearCenturyWindow = TwoDigitYearCenturyWindow;
            return fs;
        }

        /// <summary>
        /// Fills a record with the values of a locale. LCID 0 and the default-locale ids
        /// (0x400, 0x800) mean the culture the program runs under.
        /// </summary>
        public static void GetLocaleFormatSettings(int LCID, ref TFormatSettings FormatSettings)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (LCID != 0 && LCID != 0x400 && LCID != 0x800)
            {
                try { culture = CultureInfo.GetCultureInfo(LCID); }
                catch (ArgumentException) { }
            }
            FillFormatSettings(culture, ref FormatSettings);
        }

        private static void FillFormatSettings(CultureInfo culture, ref TFormatSettings fs)
        {
            NumberFormatInfo nf = culture.NumberFormat;
            DateTimeFormatInfo df = culture.DateTimeFormat;
            fs.__Initialize__();
            fs.CurrencyString = nf.CurrencySymbol;
            fs.CurrencyFormat = (byte)nf.CurrencyPositivePattern;
            fs.NegCurrFormat = (byte)nf.CurrencyNegativePattern;
            fs.ThousandSeparator = nf.NumberGroupSeparator.Length > 0 ? nf.NumberGroupSeparator.Substring(0, 1) : "";
            // A no-break space group separator is kept as it is (French locales).
            fs.DecimalSeparator = nf.NumberDecimalSeparator.Length > 0 ? nf.NumberDecimalSeparator.Substring(0, 1) : ".";
            fs.CurrencyDecimals = (byte)nf.CurrencyDecimalDigits;
            fs.DateSeparator = df.DateSeparator.Length > 0 ? df.DateSeparator.Substring(0, 1) : "/";
            fs.TimeSeparator = df.TimeSeparator.Length > 0 ? df.TimeSeparator.Substring(0, 1) : ":";
            // ListSeparator takes the whole culture string here, so it can hold more than one
            // character; in the runtime it is a single Char.
            fs.ListSeparator = culture.TextInfo.ListSeparator;
            fs.ShortDateFormat = ConvertPattern(df.ShortDatePattern, false);
            fs.LongDateFormat = ConvertPattern(df.LongDatePattern, false);
            fs.ShortTimeFormat = ConvertPattern(df.ShortTimePattern, true);
            fs.LongTimeFormat = ConvertPattern(df.LongTimePattern, true);
            fs.TimeAMString = df.AMDesignator;
            fs.TimePMString = df.PMDesignator;
            for (int i = 0; i < 12; i++)
            {
                fs.ShortMonthNames[i] = df.AbbreviatedMonthNames[i];
                fs.LongMonthNames[i] = df.MonthNames[i];
            }
            for (int i = 0; i < 7; i++)
            {
                fs.ShortDayNames[i] = df.AbbreviatedDayNames[i];
                fs.LongDayNames[i] = df.DayNames[i];
            }
            fs.TwoDigitYearCenturyWindow = 50;
        }

        /// <summary>
        /// Turns a .NET date or time pattern into this library's mask syntax: minutes become
        /// "nn", 24-hour "H" becomes "h", "tt" becomes "AMPM"; quoted text stays quoted.
        /// </summary>
        private static string ConvertPattern(string pattern, bool time)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < pattern.Length)
            {
                char c = pattern[i];
                int run = 1;
                while (i + run < pattern.Length && pattern[i + run] == c)
                    run++;
                switch (c)
                {
                    case '\'':
                    case '"':
                        {
                            int j = pattern.IndexOf(c, i + 1);
                            if (j < 0) j = pattern.Length - 1;
                            sb.Append('"').Append(pattern, i + 1, Math0(j - i - 1)).Append('"');
                            i = j + 1;
                            continue;
                        }
                    case '\\':
                        if (i + 1 < pattern.Length)
                            sb.Append('"').Append(pattern[i + 1]).Append('"');
                        i += 2;
                        continue;
                    case 'm':
                        sb.Append('n', run < 2 ? 1 : 2);
                        break;
                    case 'M':
                        sb.Append('m', run > 4 ? 4 : run);
                        break;
                    case 'H':
                        sb.Append('h', run < 2 ? 1 : 2);
                        break;
                    case 't':
                        sb.Append(run >= 2 ? "AMPM" : "A/P");
                        break;
                    case 'f':
                    case 'F':
                        sb.Append('z', run >= 3 ? 3 : 1);
                        break;
                    case 'K':
                    case 'z':
                        break;
                    default:
                        sb.Append(c, run);
                        break;
                }
                i += run;
            }
            return sb.ToString().Trim();
        }

        private static int Math0(int n)
        {
            return n < 0 ? 0 : n;
        }

        private static string Nz(string s)
        {
            return s ?? "";
        }

        private static Exception ConvertError(string message)
        {
            return new EConvertError(message);
        }

        // ------------------------------------------------------------------ strings

        public static string IntToStr(int Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        public static string IntToStr(long Value)
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Upper-case hexadecimal, at least Digits digits; negative values in two's complement.</summary>
        public static string IntToHex(int Value, int Digits)
        {
            return ((uint)Value).ToString("X", CultureInfo.InvariantCulture).PadLeft(Digits, '0');
        }

        public static string IntToHex(long Value, int Digits)
        {
            return ((ulong)Value).ToString("X", CultureInfo.InvariantCulture).PadLeft(Digits, '0');
        }

        /// <summary>Removes leading and trailing spaces and control characters.</summary>
        public static string Trim(string S)
        {
            if (S == null) return "";
            int l = 0, r = S.Length - 1;
            while (l <= r && S[l] <= ' ') l++;
            while (r >= l && S[r] <= ' ') r--;
            return S.Substring(l, r - l + 1);
        }

        public static string TrimLeft(string S)
        {
            if (S == null) return "";
            int l = 0;
            while (l < S.Length && S[l] <= ' ') l++;
            return S.Substring(l);
        }

        public static string TrimRight(string S)
        {
            if (S == null) return "";
            int r = S.Length - 1;
            while (r >= 0 && S[r] <= ' ') r--;
            return S.Substring(0, r + 1);
        }

        /// <summary>Changes only the letters A to Z.</summary>
        public static string UpperCase(string S)
        {
            if (S == null) return "";
            char[] a = S.ToCharArray();
            for (int i = 0; i < a.Length; i++)
                if (a[i] >= 'a' && a[i] <= 'z') a[i] = (char)(a[i] - 32);
            return new string(a);
        }

        /// <summary>Changes only the letters A to Z.</summary>
        public static string LowerCase(string S)
        {
            if (S == null) return "";
            char[] a = S.ToCharArray();
            for (int i = 0; i < a.Length; i++)
                if (a[i] >= 'A' && a[i] <= 'Z') a[i] = (char)(a[i] + 32);
            return new string(a);
        }

        public static string AnsiUpperCase(string S)
        {
            return S == null ? "" : S.ToUpper(CultureInfo.CurrentCulture);
        }

        public static string AnsiLowerCase(string S)
        {
            return S == null ? "" : S.ToLower(CultureInfo.CurrentCulture);
        }

        public static string WideUpperCase(string S)
        {
            return AnsiUpperCase(S);
        }

        public static string WideLowerCase(string S)
        {
            return AnsiLowerCase(S);
        }

        /// <summary>Ordinal comparison: the difference of the first differing characters, else of the lengths.</summary>
        public static int CompareStr(string S1, string S2)
        {
            S1 = Nz(S1); S2 = Nz(S2);
            int n = SMath.Min(S1.Length, S2.Length);
            for (int i = 0; i < n; i++)
                if (S1[i] != S2[i]) return S1[i] - S2[i];
            return S1.Length - S2.Length;
        }

        /// <summary>Like CompareStr, with the letters a to z read as A to Z.</summary>
        public static int CompareText(string S1, string S2)
        {
            S1 = Nz(S1); S2 = Nz(S2);
            int n = SMath.Min(S1.Length, S2.Length);
            for (int i = 0; i < n; i++)
            {
                char a = S1[i], b = S2[i];
                if (a >= 'a' && a <= 'z') a = (char)(a - 32);
                if (b >= 'a' && b <= 'z') b = (char)(b - 32);
                if (a != b) return a - b;
            }
            return S1.Length - S2.Length;
        }

        public static bool SameText(string S1, string S2)
        {
            return CompareText(S1, S2) == 0;
        }

        public static int AnsiCompareStr(string S1, string S2)
        {
            return string.Compare(Nz(S1), Nz(S2), CultureInfo.CurrentCulture, CompareOptions.None);
        }

        public static int AnsiCompareText(string S1, string S2)
        {
            return string.Compare(Nz(S1), Nz(S2), CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
        }

        public static bool AnsiSameText(string S1, string S2)
        {
            return AnsiCompareText(S1, S2) == 0;
        }

        /// <summary>1-based position of Substr in S, 0 when absent or when Substr is empty.</summary>
        public static int AnsiPos(string Substr, string S)
        {
            if (string.IsNullOrEmpty(Substr) || string.IsNullOrEmpty(S)) return 0;
            return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        }

        public static int LastDelimiter(string Delimiters, string S)
        {
            if (S == null || Delimiters == null) return 0;
            return S.LastIndexOfAny(Delimiters.ToCharArray()) + 1;
        }

        /// <summary>Index is 1-based.</summary>
        public static bool IsDelimiter(string Delimiters, string S, int Index)
        {
            if (S == null || Delimiters == null || Index < 1 || Index > S.Length) return false;
            return Delimiters.IndexOf(S[Index - 1]) >= 0;
        }

        public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
        {
            S = Nz(S);
            if (string.IsNullOrEmpty(OldPattern)) return S;
            NewPattern = Nz(NewPattern);
            StringComparison cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            bool all = (Flags & TReplaceFlags.rfReplaceAll) != 0;
            StringBuilder sb = null;
            int start = 0;
            while (true)
            {
                int p = S.IndexOf(OldPattern, start, cmp);
                if (p < 0) break;
                if (sb == null) sb = new StringBuilder(S.Length);
                sb.Append(S, start, p - start).Append(NewPattern);
                start = p + OldPattern.Length;
                if (!all) break;
            }
            if (sb == null) return S;
            sb.Append(S, start, S.Length - start);
            return sb.ToString();
        }

        public static string QuotedStr(string S)
        {
            return AnsiQuotedStr(S, '\'');
        }

        public static string AnsiQuotedStr(string S, char Quote)
        {
            string q = Quote.ToString();
            return q + Nz(S).Replace(q, q + q) + q;
        }

        /// <summary>
        /// Reads the quoted text that starts at the 1-based Index (the opening quote), with doubled
        /// quotes read as one, and leaves Index just past the closing quote. Without an opening
        /// quote at Index the result is empty and Index stays.
        /// </summary>
        public static string DequotedStr(string S, char AQuote, ref int Index)
        {
            S = Nz(S);
            if (Index < 1 || Index > S.Length || S[Index - 1] != AQuote) return "";
            StringBuilder sb = new StringBuilder();
            int i = Index;
            while (i < S.Length)
            {
                char c = S[i];
                if (c == AQuote)
                {
                    if (i + 1 < S.Length && S[i + 1] == AQuote)
                    {
                        sb.Append(AQuote);
                        i += 2;
                        continue;
                    }
                    i++;
                    break;
                }
                sb.Append(c);
                i++;
            }
            Index = i + 1;
            return sb.ToString();
        }

        /// <summary>Text inside the quotes with doubled quotes undone; text that does not start with the quote comes back unchanged.</summary>
        public static string AnsiDequotedStr(string S, char AQuote)
        {
            S = Nz(S);
            if (S.Length == 0 || S[0] != AQuote) return S;
            int index = 1;
            return DequotedStr(S, AQuote, ref index);
        }

        // ------------------------------------------------------------------ booleans

        private static void VerifyBoolStrArray()
        {
            if (TrueBoolStrs == null || TrueBoolStrs.Length == 0)
                TrueBoolStrs = new string[] { "True" };
            if (FalseBoolStrs == null || FalseBoolStrs.Length == 0)
                FalseBoolStrs = new string[] { "False" };
        }

        /// <summary>"-1"/"0", or with UseBoolStrs the first entries of TrueBoolStrs/FalseBoolStrs.</summary>
        public static string BoolToStr(bool B, bool UseBoolStrs = false)
        {
            if (!UseBoolStrs) return B ? "-1" : "0";
            VerifyBoolStrArray();
            return B ? TrueBoolStrs[0] : FalseBoolStrs[0];
        }

        /// <summary>A number is true when not zero; otherwise the text must be one of TrueBoolStrs/FalseBoolStrs (case ignored).</summary>
        public static bool TryStrToBool(string S, out bool Value)
        {
            Value = false;
            S = Nz(S);
            double d;
            if (TryStrToFloat(S, out d))
            {
                Value = d != 0;
                return true;
            }
            VerifyBoolStrArray();
            foreach (string t in TrueBoolStrs)
                if (AnsiSameText(S, t)) { Value = true; return true; }
            foreach (string f in FalseBoolStrs)
                if (AnsiSameText(S, f)) { Value = false; return true; }
            return false;
        }

        /// <summary>The second argument is the UseBoolStrs flag of BoolToStr; reading accepts both forms anyway.</summary>
        public static bool StrToBool(string S, bool UseBoolStrs = false)
        {
            bool result;
            if (!TryStrToBool(S, out result))
                throw ConvertError(string.Format("Not a Boolean: '{0}'", S));
            return result;
        }

        public static bool StrToBoolDef(string S, bool Default, bool UseBoolStrs = false)
        {
            bool result;
            return TryStrToBool(S, out result) ? result : Default;
        }

        // ------------------------------------------------------------------ integers

        /// <summary>
        /// Integer text as the runtime reads it: leading blanks, a sign, and decimal digits or a
        /// hexadecimal number written "$FF", "0xFF" or "xFF". Nothing may follow.
        /// </summary>
        private static bool TryParseInt64(string S, out long Value, long min, long max)
        {
            Value = 0;
            if (S == null) return false;
            int i = 0, n = S.Length;
            while (i < n && S[i] == ' ') i++;
            bool neg = false;
            if (i < n && (S[i] == '-' || S[i] == '+'))
            {
                neg = S[i] == '-';
                i++;
            }
            bool hex = false;
            if (i < n && S[i] == '$') { hex = true; i++; }
            else if (i + 1 < n && S[i] == '0' && (S[i + 1] == 'x' || S[i + 1] == 'X')) { hex = true; i += 2; }
            else if (i < n && (S[i] == 'x' || S[i] == 'X')) { hex = true; i++; }
            if (i >= n) return false;
            ulong acc = 0;
            for (; i < n; i++)
            {
                char c = S[i];
                int d;
                if (c >= '0' && c <= '9') d = c - '0';
                else if (hex && c >= 'a' && c <= 'f') d = c - 'a' + 10;
                else if (hex && c >= 'A' && c <= 'F') d = c - 'A' + 10;
                else return false;
                ulong next = hex ? acc * 16 + (ulong)d : acc * 10 + (ulong)d;
                if ((hex && acc > (ulong.MaxValue >> 4)) || (!hex && acc > ulong.MaxValue / 10) || next < acc)
                    return false;
                acc = next;
            }
            if (hex)
            {
                // Hexadecimal text may give the bit pattern of a negative number ($FFFFFFFF is -1).
                if (max == int.MaxValue && acc <= uint.MaxValue)
                    Value = (int)(uint)acc;
                else
                    Value = (long)acc;
                if (neg) Value = -Value;
                return true;
            }
            if (neg)
            {
                if (acc > (ulong)long.MaxValue + 1) return false;
                Value = (long)(0 - acc);
            }
            else
            {
                if (acc > (ulong)long.MaxValue) return false;
                Value = (long)acc;
            }
            return Value >= min && Value <= max;
        }

        public static int StrToInt(string S)
        {
            long v;
            if (!TryParseInt64(S, out v, int.MinValue, int.MaxValue))
                throw ConvertError(string.Format("Not an integer: '{0}'", S));
            return (int)v;
        }

        public static int StrToIntDef(string S, int Default)
        {
            long v;
            return TryParseInt64(S, out v, int.MinValue, int.MaxValue) ? (int)v : Default;
        }

        public static bool TryStrToInt(string S, out int Value)
        {
            long v;
            bool ok = TryParseInt64(S, out v, int.MinValue, int.MaxValue);
            Value = ok ? (int)v : 0;
            return ok;
        }

        public static long StrToInt64(string S)
        {
            long v;
            if (!TryParseInt64(S, out v, long.MinValue, long.MaxValue))
                throw ConvertError(string.Format("Not an integer: '{0}'", S));
            return v;
        }

        public static int InterlockedDecrement(ref int I)
        {
            return Interlocked.Decrement(ref I);
        }

        // ------------------------------------------------------------------ floats

        /// <summary>
        /// Decimal text with the given separator as the only decimal point: blanks around it,
        /// a sign, digits, an optional fraction and an optional exponent. No group separators.
        /// </summary>
        private static bool TryTextToDecimalString(string S, string decimalSeparator, out string invariantText)
        {
            invariantText = null;
            if (S == null) return false;
            string ds = string.IsNullOrEmpty(decimalSeparator) ? "\0" : decimalSeparator;
            int i = 0, n = S.Length;
            while (i < n && S[i] <= ' ') i++;
            while (n > i && S[n - 1] <= ' ') n--;
            StringBuilder sb = new StringBuilder();
            if (i < n && (S[i] == '-' || S[i] == '+')) sb.Append(S[i++]);
            int digits = 0;
            while (i < n && S[i] >= '0' && S[i] <= '9') { sb.Append(S[i++]); digits++; }
            if (i < n && string.CompareOrdinal(S, i, ds, 0, ds.Length) == 0)
            {
                i += ds.Length;
                sb.Append('.');
                while (i < n && S[i] >= '0' && S[i] <= '9') { sb.Append(S[i++]); digits++; }
            }
            if (digits == 0) return false;
            if (i < n && (S[i] == 'e' || S[i] == 'E'))
            {
                sb.Append('E');
                i++;
                if (i < n && (S[i] == '-' || S[i] == '+')) sb.Append(S[i++]);
                int ed = 0;
                while (i < n && S[i] >= '0' && S[i] <= '9') { sb.Append(S[i++]); ed++; }
                if (ed == 0) return false;
            }
            if (i != n) return false;
            invariantText = sb.ToString();
            return true;
        }

        private static bool TextToFloat(string S, out double Value, string decimalSeparator)
        {
            Value = 0;
            string t;
            if (!TryTextToDecimalString(S, decimalSeparator, out t)) return false;
            return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out Value) && !double.IsInfinity(Value);
        }

        public static double StrToFloat(string S)
        {
            return StrToFloat(S, GlobalSettings());
        }

        public static double StrToFloat(string S, TFormatSettings FormatSettings)
        {
            double v;
            if (!TextToFloat(S, out v, FormatSettings.DecimalSeparator))
                throw ConvertError(string.Format("Not a number: '{0}'", S));
            return v;
        }

        public static double StrToFloatDef(string S, double Default)
        {
            double v;
            return TextToFloat(S, out v, DecimalSeparator) ? v : Default;
        }

        public static bool TryStrToFloat(string S, out double Value)
        {
            return TextToFloat(S, out Value, DecimalSeparator);
        }

        public static bool TryStrToFloat(string S, out double Value, TFormatSettings FormatSettings)
        {
            return TextToFloat(S, out Value, FormatSettings.DecimalSeparator);
        }

        private static bool TextToCurr(string S, out decimal Value, string decimalSeparator)
        {
            Value = 0;
            string t;
            if (!TryTextToDecimalString(S, decimalSeparator, out t)) return false;
            double d;
            if (!decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out Value))
            {
                if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
                if (SMath.Abs(d) > 922337203685477.5807) return false;
                Value = (decimal)d;
            }
            if (SMath.Abs(Value) > 922337203685477.5807m) return false;
            Value = SMath.Round(Value, 4, MidpointRounding.ToEven);
            return true;
        }

        public static Currency StrToCurr(string S)
        {
            return StrToCurr(S, GlobalSettings());
        }

        public static Currency StrToCurr(string S, TFormatSettings FormatSettings)
        {
            decimal v;
            if (!TextToCurr(S, out v, FormatSettings.DecimalSeparator))
                throw ConvertError(string.Format("Not a number: '{0}'", S));
            return (Currency)v;
        }

        public static Currency StrToCurrDef(string S, Currency Default)
        {
            decimal v;
            return TextToCurr(S, out v, DecimalSeparator) ? (Currency)v : Default;
        }

        public static string FloatToStr(double Value)
        {
            return FloatToText(Value, TFloatFormat.ffGeneral, 15, 0, GlobalSettings());
        }

        public static string FloatToStr(double Value, TFormatSettings FormatSettings)
        {
            return FloatToText(Value, TFloatFormat.ffGeneral, 15, 0, FormatSettings);
        }

        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
        {
            return FloatToText(Value, Format, Precision, Digits, GlobalSettings());
        }

        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits, TFormatSettings FormatSettings)
        {
            return FloatToText(Value, Format, Precision, Digits, FormatSettings);
        }

        public static string CurrToStr(Currency Value)
        {
            return CurrToText((decimal)Value, TFloatFormat.ffGeneral, 0, GlobalSettings());
        }

        public static string CurrToStr(Currency Value, TFormatSettings FormatSettings)
        {
            return CurrToText((decimal)Value, TFloatFormat.ffGeneral, 0, FormatSettings);
        }

        public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits)
        {
            return CurrToText((decimal)Value, Format, Digits, GlobalSettings());
        }

        public static string CurrToStrF(Currency Value, TFloatFormat Format, int Digits, TFormatSettings FormatSettings)
        {
            return CurrToText((decimal)Value, Format, Digits, FormatSettings);
        }

        // ------------------------------------------------------------------ dates and times

        private static double DT(TDateTime Value)
        {
            return (double)Value;
        }

        private static TDateTime ToDT(double Value)
        {
            return (TDateTime)Value;
        }

        private static bool IsLeapYear(int Year)
        {
            return Year % 4 == 0 && (Year % 100 != 0 || Year % 400 == 0);
        }

        private static readonly int[][] MonthDays =
        {
            new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 },
            new int[] { 31, 29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 }
        };

        internal static int DaysInAMonth(int Year, int Month)
        {
            return MonthDays[IsLeapYear(Year) ? 1 : 0][Month - 1];
        }

        internal static bool DoEncodeDate(int Year, int Month, int Day, out double Date)
        {
            Date = 0;
            if (Year < 1 || Year > 9999 || Month < 1 || Month > 12 || Day < 1) return false;
            int[] days = MonthDays[IsLeapYear(Year) ? 1 : 0];
            if (Day > days[Month - 1]) return false;
            for (int i = 0; i < Month - 1; i++) Day += days[i];
            int y = Year - 1;
            Date = y * 365 + y / 4 - y / 100 + y / 400 + Day - DateDelta;
            return true;
        }

        internal static bool DoEncodeTime(int Hour, int Min, int Sec, int MSec, out double Time)
        {
            Time = 0;
            if (Hour < 0 || Hour >= 24 || Min < 0 || Min >= 60 || Sec < 0 || Sec >= 60 || MSec < 0 || MSec >= 1000) return false;
            Time = (Hour * 3600000.0 + Min * 60000.0 + Sec * 1000.0 + MSec) / MSecsPerDay;
            return true;
        }

        /// <summary>Day number (1 = 1 January 0001) of the date part, as TTimeStamp.Date holds it.</summary>
        internal static void DecodeDateFully(double Value, out int Year, out int Month, out int Day, out int DOW)
        {
            int t = DateTimeToTimeStamp(ToDT(Value)).Date;
            if (t <= 0)
            {
                Year = 0; Month = 0; Day = 0; DOW = 0;
                return;
            }
            DOW = t % 7 + 1;
            t--;
            int y = 1;
            while (t >= 146097) { t -= 146097; y += 400; }
            int i = t / 36524, d;
            if (i == 4) { i--; }
            t -= i * 36524; y += i * 100;
            i = t / 1461; t -= i * 1461; y += i * 4;
            i = t / 365;
            if (i == 4) { i--; }
            t -= i * 365; y += i;
            Year = y;
            int[] days = MonthDays[IsLeapYear(y) ? 1 : 0];
            int m = 0;
            while (true)
            {
                d = days[m];
                if (t < d) break;
                t -= d;
                m++;
            }
            Month = m + 1;
            Day = t + 1;
        }

        internal static void DecodeTimeFully(double Value, out int Hour, out int Min, out int Sec, out int MSec)
        {
            int ms = DateTimeToTimeStamp(ToDT(Value)).Time;
            Hour = ms / 3600000; ms %= 3600000;
            Min = ms / 60000; ms %= 60000;
            Sec = ms / 1000;
            MSec = ms % 1000;
        }

        public static TDateTime EncodeDate(int Year, int Month, int Day)
        {
            double d;
            if (!DoEncodeDate(Year, Month, Day, out d))
                throw ConvertError(string.Format("No such date: {0}-{1}-{2}", Year, Month, Day));
            return ToDT(d);
        }

        public static bool TryEncodeDate(int Year, int Month, int Day, out TDateTime Date)
        {
            double d;
            bool ok = DoEncodeDate(Year, Month, Day, out d);
            Date = ToDT(d);
            return ok;
        }

        public static TDateTime EncodeTime(int Hour, int Min, int Sec, int MSec)
        {
            double t;
            if (!DoEncodeTime(Hour, Min, Sec, MSec, out t))
                throw ConvertError(string.Format("No such time: {0}:{1}:{2}.{3}", Hour, Min, Sec, MSec));
            return ToDT(t);
        }

        public static bool TryEncodeTime(int Hour, int Min, int Sec, int MSec, out TDateTime Time)
        {
            double t;
            bool ok = DoEncodeTime(Hour, Min, Sec, MSec, out t);
            Time = ToDT(t);
            return ok;
        }

        public static void DecodeDate(TDateTime Date, ref ushort Year, ref ushort Month, ref ushort Day)
        {
            int y, m, d, dow;
            DecodeDateFully(DT(Date), out y, out m, out d, out dow);
            Year = (ushort)y; Month = (ushort)m; Day = (ushort)d;
        }

        public static void DecodeTime(TDateTime Time, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec)
        {
            int h, m, s, ms;
            DecodeTimeFully(DT(Time), out h, out m, out s, out ms);
            Hour = (ushort)h; Min = (ushort)m; Sec = (ushort)s; MSec = (ushort)ms;
        }

        /// <summary>1 = Sunday … 7 = Saturday.</summary>
        public static int DayOfWeek(TDateTime DateTime)
        {
            int t = DateTimeToTimeStamp(DateTime).Date;
            return t % 7 + 1;
        }

        public static TDateTime Now()
        {
            return ToDT(global::System.DateTime.Now.ToOADate());
        }

        public static TDateTime Date()
        {
            return ToDT(SMath.Truncate(global::System.DateTime.Now.ToOADate()));
        }

        public static int CurrentYear()
        {
            return global::System.DateTime.Now.Year;
        }

        /// <summary>1 January 0001 00:00.</summary>
        public static TDateTime MinDateTime()
        {
            // This stub gives 1 January 0001 (-693593). The runtime's MinDateTime is a constant
            // for 1 January 0100 (-657434), so dates between the two pass as valid here but fall
            // below the runtime's lower bound.
            return ToDT(-693593.0);
        }

        /// <summary>31 December 9999 23:59:59.999.</summary>
        public static TDateTime MaxDateTime()
        {
            return ToDT(2958465.99999999);
        }

        /// <summary>Adds months; the day is kept, or moved back to the last day of a shorter month.</summary>
        public static TDateTime IncMonth(TDateTime DateTime, int NumberOfMonths = 1)
        {
            double v = DT(DateTime);
            int y, m, d, dow;
            DecodeDateFully(v, out y, out m, out d, out dow);
            int total = y * 12 + (m - 1) + NumberOfMonths;
            y = total / 12;
            m = total % 12 + 1;
            int dim = DaysInAMonth(y, m);
            if (d > dim) d = dim;
            double nd;
            if (!DoEncodeDate(y, m, d, out nd))
                throw ConvertError(string.Format("No such date: {0}-{1}-{2}", y, m, d));
            double frac = v - SMath.Truncate(v);
            return ToDT(nd + (nd < 0 ? -SMath.Abs(frac) : SMath.Abs(frac)));
        }

        /// <summary>Keeps the date part of DateTime and takes the time of day from NewTime.</summary>
        public static void ReplaceTime(ref TDateTime DateTime, TDateTime NewTime)
        {
            double d = SMath.Truncate(DT(DateTime));
            double t = SMath.Abs(DT(NewTime) - SMath.Truncate(DT(NewTime)));
            DateTime = ToDT(d >= 0 ? d + t : d - t);
        }

        public static TTimeStamp DateTimeToTimeStamp(TDateTime DateTime)
        {
            double v = DT(DateTime);
            double day = SMath.Truncate(v);
            long ms = (long)SMath.Round(SMath.Abs(v - day) * MSecsPerDay);
            if (ms >= 86400000)
            {
                ms -= 86400000;
                day += v < 0 ? -1 : 1;
            }
            TTimeStamp result;
            result.Time = (int)ms;
            result.Date = (int)day + DateDelta;
            return result;
        }

        public static TDateTime TimeStampToDateTime(TTimeStamp TimeStamp)
        {
            double day = TimeStamp.Date - DateDelta;
            double t = TimeStamp.Time / MSecsPerDay;
            return ToDT(day < 0 ? day - t : day + t);
        }

        public static TTimeStamp MSecsToTimeStamp(double MSecs)
        {
            long ms = (long)MSecs;
            TTimeStamp result;
            result.Date = (int)(ms / 86400000);
            result.Time = (int)(ms % 86400000);
            return result;
        }

        public static double TimeStampToMSecs(TTimeStamp TimeStamp)
        {
            return TimeStamp.Date * MSecsPerDay + TimeStamp.Time;
        }

        public static string DateToStr(TDateTime Date)
        {
            return FormatDateTime("ddddd", Date, GlobalSettings());
        }

        public static string DateToStr(TDateTime Date, TFormatSettings FormatSettings)
        {
            return FormatDateTime("ddddd", Date, FormatSettings);
        }

        public static string TimeToStr(TDateTime Time)
        {
            return FormatDateTime("tt", Time, GlobalSettings());
        }

        public static string TimeToStr(TDateTime Time, TFormatSettings FormatSettings)
        {
            return FormatDateTime("tt", Time, FormatSettings);
        }

        public static string DateTimeToStr(TDateTime DateTime)
        {
            return FormatDateTime("c", DateTime, GlobalSettings());
        }

        public static string DateTimeToStr(TDateTime DateTime, TFormatSettings FormatSettings)
        {
            return FormatDateTime("c", DateTime, FormatSettings);
        }

        public static string FormatDateTime(string Format, TDateTime DateTime)
        {
            return FormatDateTime(Format, DateTime, GlobalSettings());
        }

        public static string FormatDateTime(string Format, TDateTime DateTime, TFormatSettings FormatSettings)
        {
            StringBuilder sb = new StringBuilder();
            DateTimeFormatter f = new DateTimeFormatter(DT(DateTime), FormatSettings, sb);
            f.Append(string.IsNullOrEmpty(Format) ? "C" : Format, 0);
            return sb.ToString();
        }

        public static TDateTime StrToDate(string S)
        {
            return StrToDate(S, GlobalSettings());
        }

        public static TDateTime StrToDate(string S, TFormatSettings FormatSettings)
        {
            TDateTime result;
            if (!TryStrToDate(S, out result, FormatSettings))
                throw ConvertError(string.Format("Not a date: '{0}'", S));
            return result;
        }

        public static bool TryStrToDate(string S, out TDateTime Value)
        {
            return TryStrToDate(S, out Value, GlobalSettings());
        }

        public static bool TryStrToDate(string S, out TDateTime Value, TFormatSettings FormatSettings)
        {
            int pos = 0;
            double d;
            bool ok = ScanDate(Nz(S), ref pos, out d, FormatSettings) && AtEnd(Nz(S), pos);
            Value = ToDT(ok ? d : 0);
            return ok;
        }

        public static TDateTime StrToTime(string S)
        {
            return StrToTime(S, GlobalSettings());
        }

        public static TDateTime StrToTime(string S, TFormatSettings FormatSettings)
        {
            TDateTime result;
            if (!TryStrToTime(S, out result, FormatSettings))
                throw ConvertError(string.Format("Not a time: '{0}'", S));
            return result;
        }

        public static bool TryStrToTime(string S, out TDateTime Value)
        {
            return TryStrToTime(S, out Value, GlobalSettings());
        }

        public static bool TryStrToTime(string S, out TDateTime Value, TFormatSettings FormatSettings)
        {
            int pos = 0;
            double t;
            bool ok = ScanTime(Nz(S), ref pos, out t, FormatSettings) && AtEnd(Nz(S), pos);
            Value = ToDT(ok ? t : 0);
            return ok;
        }

        public static TDateTime StrToDateTime(string S)
        {
            return StrToDateTime(S, GlobalSettings());
        }

        public static TDateTime StrToDateTime(string S, TFormatSettings FormatSettings)
        {
            TDateTime result;
            if (!TryStrToDateTime(S, out result, FormatSettings))
                throw ConvertError(string.Format("Not a date and time: '{0}'", S));
            return result;
        }

        public static TDateTime StrToDateTimeDef(string S, TDateTime Default)
        {
            TDateTime result;
            return TryStrToDateTime(S, out result) ? result : Default;
        }

        public static TDateTime StrToDateTimeDef(string S, TDateTime Default, TFormatSettings FormatSettings)
        {
            TDateTime result;
            return TryStrToDateTime(S, out result, FormatSettings) ? result : Default;
        }

        public static bool TryStrToDateTime(string S, out TDateTime Value)
        {
            return TryStrToDateTime(S, out Value, GlobalSettings());
        }

        /// <summary>A date, optionally followed by a time; or a time alone.</summary>
        public static bool TryStrToDateTime(string S, out TDateTime Value, TFormatSettings FormatSettings)
        {
            S = Nz(S);
            Value = ToDT(0);
            int pos = 0;
            double d, t;
            if (!ScanDate(S, ref pos, out d, FormatSettings))
            {
                pos = 0;
                if (!ScanTime(S, ref pos, out t, FormatSettings) || !AtEnd(S, pos)) return false;
                Value = ToDT(t);
                return true;
            }
            if (AtEnd(S, pos))
            {
                Value = ToDT(d);
                return true;
            }
            if (!ScanTime(S, ref pos, out t, FormatSettings) || !AtEnd(S, pos)) return false;
            Value = ToDT(d >= 0 ? d + t : d - t);
            return true;
        }

        private static bool AtEnd(string S, int pos)
        {
            while (pos < S.Length && S[pos] <= ' ') pos++;
            return pos >= S.Length;
        }

        private static void ScanBlanks(string S, ref int pos)
        {
            while (pos < S.Length && S[pos] == ' ') pos++;
        }

        private static bool ScanNumber(string S, ref int pos, out int n, out int digits)
        {
            n = 0; digits = 0;
            ScanBlanks(S, ref pos);
            int p = pos;
            while (p < S.Length && S[p] >= '0' && S[p] <= '9' && n < 100000)
            {
                n = n * 10 + (S[p] - '0');
                p++;
            }
            digits = p - pos;
            if (digits == 0) return false;
            pos = p;
            return true;
        }

        private static bool ScanString(string S, ref int pos, string symbol)
        {
            if (string.IsNullOrEmpty(symbol)) return false;
            ScanBlanks(S, ref pos);
            if (pos + symbol.Length <= S.Length && string.Compare(S, pos, symbol, 0, symbol.Length, StringComparison.OrdinalIgnoreCase) == 0)
            {
                pos += symbol.Length;
                return true;
            }
            return false;
        }

        private static bool ScanChar(string S, ref int pos, string ch)
        {
            ScanBlanks(S, ref pos);
            if (string.IsNullOrEmpty(ch) || ch[0] == '\0') return false;
            if (pos < S.Length && S[pos] == ch[0])
            {
                pos++;
                return true;
            }
            return false;
        }

        private enum TDateOrder { doMDY, doDMY, doYMD }

        private static TDateOrder GetDateOrder(string DateFormat)
        {
            DateFormat = Nz(DateFormat);
            for (int i = 0; i < DateFormat.Length; i++)
            {
                switch (char.ToUpperInvariant(DateFormat[i]))
                {
                    case 'E':
                    case 'Y': return TDateOrder.doYMD;
                    case 'M': return TDateOrder.doMDY;
                    case 'D': return TDateOrder.doDMY;
                }
            }
            return TDateOrder.doMDY;
        }

        private static bool ScanDate(string S, ref int pos, out double Date, TFormatSettings fs)
        {
            Date = 0;
            TDateOrder order = GetDateOrder(fs.ShortDateFormat);
            int p = pos, n1, n2, n3 = 0, l1, l2, l3 = 0;
            if (!ScanNumber(S, ref p, out n1, out l1) || !ScanChar(S, ref p, fs.DateSeparator) || !ScanNumber(S, ref p, out n2, out l2))
                return false;
            bool three = false;
            int save = p;
            if (ScanChar(S, ref p, fs.DateSeparator))
            {
                if (ScanNumber(S, ref p, out n3, out l3))
                    three = true;
                else
                    return false;
            }
            else
                p = save;
            int y, m, d, yl = 0;
            if (three)
            {
                switch (order)
                {
                    case TDateOrder.doMDY: y = n3; yl = l3; m = n1; d = n2; break;
                    case TDateOrder.doDMY: y = n3; yl = l3; m = n2; d = n1; break;
                    default: y = n1; yl = l1; m = n2; d = n3; break;
                }
                if (yl <= 2)
                {
                    int window = fs.TwoDigitYearCenturyWindow;
                    int cur = CurrentYear();
                    // This stub takes the century from the current year itself. The runtime first
                    // subtracts the window and takes the century from that base. With current year
                    // 2025 and window 50, "1/1/99" gives 2099 here. The runtime's base is 1975, so
                    // it gives 1999.
                    y += cur / 100 * 100;
                    if (window > 0 && y < cur - window) y += 100;
                }
            }
            else
            {
                y = CurrentYear();
                if (order == TDateOrder.doDMY) { d = n1; m = n2; }
                else { m = n1; d = n2; }
            }
            // A trailing date separator is allowed ("1/2/2003/").
            save = p;
            if (!ScanChar(S, ref p, fs.DateSeparator)) p = save;
            if (!DoEncodeDate(y, m, d, out Date)) return false;
            pos = p;
            return true;
        }

        private static bool ScanTime(string S, ref int pos, out double Time, TFormatSettings fs)
        {
            Time = 0;
            int p = pos, h, m = 0, s = 0, ms = 0, l;
            int baseHour = -1;
            if (ScanString(S, ref p, fs.TimeAMString) || ScanString(S, ref p, "AM")) baseHour = 0;
            else if (ScanString(S, ref p, fs.TimePMString) || ScanString(S, ref p, "PM")) baseHour = 12;
            if (baseHour >= 0) ScanBlanks(S, ref p);
            if (!ScanNumber(S, ref p, out h, out l)) return false;
            bool hasSep = false;
            if (ScanChar(S, ref p, fs.TimeSeparator))
            {
                hasSep = true;
                if (!ScanNumber(S, ref p, out m, out l)) return false;
                if (ScanChar(S, ref p, fs.TimeSeparator))
                {
                    if (!ScanNumber(S, ref p, out s, out l)) return false;
                    if (ScanChar(S, ref p, fs.DecimalSeparator))
                    {
                        if (!ScanNumber(S, ref p, out ms, out l)) return false;
                        while (l > 3) { ms /= 10; l--; }
                        while (l < 3) { ms *= 10; l++; }
                    }
                }
            }
            if (baseHour < 0)
            {
                if (ScanString(S, ref p, fs.TimeAMString) || ScanString(S, ref p, "AM")) baseHour = 0;
                else if (ScanString(S, ref p, fs.TimePMString) || ScanString(S, ref p, "PM")) baseHour = 12;
            }
            if (baseHour >= 0)
            {
                if (h == 0 || h > 12) return false;
                if (h == 12) h = 0;
                h += baseHour;
            }
            else if (!hasSep)
                return false;
            if (!DoEncodeTime(h, m, s, ms, out Time)) return false;
            pos = p;
            return true;
        }

        // ------------------------------------------------------------------ files

        private static string[] SplitSearchPath(string Path)
        {
            Path = Nz(Path);
            int p = Path.LastIndexOfAny(new char[] { '/', '\\' });
            string dir = p >= 0 ? Path.Substring(0, p + 1) : "";
            string mask = p >= 0 ? Path.Substring(p + 1) : Path;
            if (dir.Length == 0) dir = ".";
            if (mask == "*.*" || mask.Length == 0) mask = "*";
            return new string[] { dir, mask };
        }

        private static int AttributesOf(FileSystemInfo info)
        {
            FileAttributes a = info.Attributes;
            int result = 0;
            if ((a & FileAttributes.ReadOnly) != 0) result |= faReadOnly;
            if ((a & FileAttributes.Hidden) != 0) result |= faHidden;
            if ((a & FileAttributes.System) != 0) result |= faSysFile;
            if ((a & FileAttributes.Directory) != 0) result |= faDirectory;
            if ((a & FileAttributes.Archive) != 0) result |= faArchive;
            return result;
        }

        private static int FindMatching(ref TSearchRec F)
        {
            while (F.FEntries != null && F.FEntries.MoveNext())
            {
                FileSystemInfo info = F.FEntries.Current;
                int attr = AttributesOf(info);
                // Plain files always match; entries with special attributes only when asked for.
                if ((attr & F.ExcludeAttr) != 0) continue;
                F.Name = info.Name;
                F.Attr = attr;
                F.Size = info is FileInfo ? ((FileInfo)info).Length : 0;
                // Time here is not the packed DOS date and time that the runtime stores in
                // TSearchRec.Time. Code that unpacks it as a DOS date gets other values.
                F.Time = (int)(info.LastWriteTime.ToOADate() * 86400.0);
                return 0;
            }
            return 18;
        }

        /// <summary>0 when an entry is found, else an OS error code (2 for a missing folder, 18 for no match).</summary>
        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string[] parts = SplitSearchPath(Path);
            F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faVolumeID | faDirectory);
            F.FindHandle = IntPtr.Zero;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(parts[0]);
                if (!dir.Exists) return 3;
                // The listing here never has the "." and ".." entries that the Windows runtime
                // reports when a subfolder is searched with a mask such as "*".
                F.FEntries = ((global::System.Collections.Generic.IEnumerable<FileSystemInfo>)dir.GetFileSystemInfos(parts[1])).GetEnumerator();
            }
            catch (IOException) { return 3; }
            catch (UnauthorizedAccessException) { return 5; }
            F.FindHandle = new IntPtr(1);
            // When nothing in the folder matches the mask, this stub returns 18. The Windows
            // runtime returns 2 in that case, and gives 18 only when every match was excluded by
            // its attributes.
            int result = FindMatching(ref F);
            if (result != 0) FindClose(ref F);
            return result;
        }

        public static int FindNext(ref TSearchRec F)
        {
            return FindMatching(ref F);
        }

        public static void FindClose(ref TSearchRec F)
        {
            if (F.FEntries != null) F.FEntries.Dispose();
            F.FEntries = null;
            F.FindHandle = IntPtr.Zero;
        }

        public static bool FileExists(string FileName)
        {
            return !string.IsNullOrEmpty(FileName) && File.Exists(FileName);
        }

        public static bool DeleteFile(string FileName)
        {
            try
            {
                if (!File.Exists(FileName)) return false;
                File.Delete(FileName);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        /// <summary>Renames (moves) a file or a folder; false when that fails.</summary>
        public static bool RenameFile(string OldName, string NewName)
        {
            try
            {
                if (File.Exists(OldName)) File.Move(OldName, NewName);
                else if (global::System.IO.Directory.Exists(OldName)) global::System.IO.Directory.Move(OldName, NewName);
                else return false;
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        public static bool ForceDirectories(string Dir)
        {
            // An empty Dir gives false here; the runtime raises EInOutError for it.
            if (string.IsNullOrEmpty(Dir)) return false;
            global::System.IO.Directory.CreateDirectory(Dir);
            return true;
        }

        /// <summary>Removes an empty folder. The second argument of the callers is not used.</summary>
        public static bool RemoveDir(string Dir, bool Reserved = false)
        {
            try
            {
                global::System.IO.Directory.Delete(Dir, false);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        /// <summary>0 on success, else an OS error code.</summary>
        public static int FileSetAttr(string FileName, int Attr)
        {
            try
            {
                FileAttributes a = File.GetAttributes(FileName) & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive);
                if ((Attr & faReadOnly) != 0) a |= FileAttributes.ReadOnly;
                if ((Attr & faHidden) != 0) a |= FileAttributes.Hidden;
                if ((Attr & faSysFile) != 0) a |= FileAttributes.System;
                if ((Attr & faArchive) != 0) a |= FileAttributes.Archive;
                File.SetAttributes(FileName, a);
                return 0;
            }
            catch (FileNotFoundException) { return 2; }
            catch (IOException) { return 3; }
            catch (UnauthorizedAccessException) { return 5; }
        }

        private static string PathDelimiters()
        {
            // Here both slashes count as delimiters on every platform, and on Windows the colon
            // counts as well. The runtime splits only at PathDelim and DriveDelim, so on Windows
            // it keeps a forward slash inside the file name part, where this stub splits at it.
            return PathDelim == '\\' ? "\\/:" : "/\\";
        }

        public static string ExtractFilePath(string FileName)
        {
            FileName = Nz(FileName);
            int i = LastDelimiter(PathDelimiters(), FileName);
            return FileName.Substring(0, i);
        }

        public static string ExtractFileName(string FileName)
        {
            FileName = Nz(FileName);
            int i = LastDelimiter(PathDelimiters(), FileName);
            return FileName.Substring(i);
        }

        public static string IncludeTrailingBackslash(string S)
        {
            S = Nz(S);
            // A name that ends in any of these delimiters is left as it is. On Windows, "C:" and
            // "dir/" stay unchanged here. The runtime checks only PathDelim and appends a
            // backslash to both.
            if (S.Length > 0 && PathDelimiters().IndexOf(S[S.Length - 1]) >= 0) return S;
            return S + PathDelim;
        }

        public static string GetEnvironmentVariable(string Name)
        {
            return Environment.GetEnvironmentVariable(Nz(Name)) ?? "";
        }

        // ------------------------------------------------------------------ misc

        public static string GUIDToString(Guid Guid)
        {
            return Guid.ToString("B").ToUpperInvariant();
        }

        public static void Abort()
        {
            throw new EAbort();
        }

        /// <summary>Clears the variable, then frees what it held (Dispose when it is disposable).</summary>
        public static void FreeAndNil<T>(ref T Obj) where T : class
        {
            object temp = Obj;
            Obj = null;
            IDisposable disposable = temp as IDisposable;
            if (disposable != null) disposable.Dispose();
        }

        /// <summary>True when Instance implements the interface (or class) of IID; Intf is then Instance.</summary>
        public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
        {
            Type t = Type.GetTypeFromHandle(IID);
            bool ok = Instance != null && t.IsInstanceOfType(Instance);
            Intf = ok ? Instance : null;
            return ok;
        }

        /// <summary>Raises EAssertionFailed with the message, the source file and the line.</summary>
        public static void Assert(string Message, string FileName, int LineNumber)
        {
            // The message reads "Message in FileName at line N" here. The runtime's assertion
            // message has the form "Message (FileName, line N)".
            throw new EAssertionFailed(string.Format("{0} in {1} at line {2}", Message, FileName, LineNumber));
        }

        /// <summary>Writes the exception to the trace log (there is no screen to show it on).</summary>
        public static void ShowException(object ExceptObject, IntPtr ExceptAddr)
        {
            Exception e = ExceptObject as Exception;
            global::System.Diagnostics.Trace.TraceError(e != null ? e.GetType().Name + ": " + e.Message : Convert.ToString(ExceptObject));
        }

        public static void Sleep(uint Milliseconds)
        {
            Thread.Sleep(Milliseconds == uint.MaxValue ? Timeout.Infinite : (int)Milliseconds);
        }

        /// <summary>Raises EOSError with the last OS error when RetVal is false.</summary>
        public static LongBool Win32Check(LongBool RetVal)
        {
            if ((int)RetVal == 0)
            {
                int code = global::System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                throw new EOSError(string.Format("OS error {0}: {1}", code, new global::System.ComponentModel.Win32Exception(code).Message), code);
            }
            return RetVal;
        }

        public static bool CheckWin32Version(int AMajor, int AMinor = 0)
        {
            return Win32MajorVersion > AMajor || (Win32MajorVersion == AMajor && Win32MinorVersion >= AMinor);
        }
    }
}
