// Stand-in for the runtime library's SysUtils unit (its formatting routines), which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;
using SMath = System.Math;

namespace Elrevia.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>A decimal number as digits: value = 0.Digits × 10^Exponent. Empty Digits mean zero.</summary>
        private struct FloatRec
        {
            public bool Negative;
            public string Digits;
            public int Exponent;
        }

        private const int NoRounding = int.MaxValue;

        /// <summary>
        /// The digits of Value to Precision significant digits, then rounded (half up) to Decimals
        /// places after the point; trailing zeros removed.
        /// </summary>
        private static FloatRec FloatToDecimal(double Value, int Precision, int Decimals)
        {
            FloatRec rec;
            rec.Negative = Value < 0;
            double a = SMath.Abs(Value);
            if (Precision < 1) Precision = 1;
            if (Precision > 17) Precision = 17;
            if (a == 0)
            {
                rec.Digits = "";
                rec.Exponent = 0;
                rec.Negative = false;
                return rec;
            }
            string e = a.ToString("E" + (Precision - 1).ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            int ePos = e.IndexOf('E');
            string mant = e.Substring(0, ePos).Replace(".", "");
            int exp = int.Parse(e.Substring(ePos + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture) + 1;
            return RoundDigits(rec.Negative, mant, exp, Decimals);
        }

        private static FloatRec CurrToDecimal(decimal Value, int Decimals)
        {
            bool neg = Value < 0;
            string t = SMath.Abs(Value).ToString("0.####", CultureInfo.InvariantCulture);
            int dot = t.IndexOf('.');
            string intPart = dot >= 0 ? t.Substring(0, dot) : t;
            string frac = dot >= 0 ? t.Substring(dot + 1) : "";
            string digits = (intPart == "0" ? "" : intPart) + frac;
            int exp = intPart == "0" ? 0 : intPart.Length;
            if (intPart == "0")
            {
                int lead = 0;
                while (lead < digits.Length && digits[lead] == '0') lead++;
                digits = digits.Substring(lead);
                exp = -lead;
            }
            return RoundDigits(neg, digits, exp, Decimals);
        }

        private static FloatRec RoundDigits(bool neg, string digits, int exp, int Decimals)
        {
            FloatRec rec;
            rec.Negative = neg;
            if (Decimals != NoRounding)
            {
                int keep = exp + Decimals;
                if (keep < 0)
                {
                    digits = "";
                }
                else if (keep < digits.Length)
                {
                    bool up = digits[keep] >= '5';
                    char[] d = digits.Substring(0, keep).ToCharArray();
                    if (up)
                    {
                        int i = d.Length - 1;
                        while (i >= 0 && d[i] == '9') { d[i] = '0'; i--; }
                        if (i >= 0) d[i]++;
                        else
                        {
                            digits = "1" + new string(d);
                            exp++;
                            d = null;
                        }
                    }
                    if (d != null) digits = new string(d);
                }
            }
            digits = digits.TrimEnd('0');
            if (digits.Length == 0)
            {
                exp = 0;
                rec.Negative = false;
            }
            rec.Digits = digits;
            rec.Exponent = exp;
            return rec;
        }

        private static string InsertThousands(string intDigits, string sep)
        {
            if (string.IsNullOrEmpty(sep) || intDigits.Length <= 3) return intDigits;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < intDigits.Length; i++)
            {
                sb.Append(intDigits[i]);
                int remaining = intDigits.Length - i - 1;
                if (remaining > 0 && remaining % 3 == 0) sb.Append(sep);
            }
            return sb.ToString();
        }

        /// <summary>Plain digits of a FloatRec: integer part ("0" when empty) and exactly Decimals decimals.</summary>
        private static string FixedDigits(FloatRec rec, int Decimals, string ds, string ts)
        {
            string d = rec.Digits;
            string intPart;
            string frac;
            if (rec.Exponent <= 0)
            {
                intPart = "0";
                frac = new string('0', -rec.Exponent) + d;
            }
            else if (rec.Exponent >= d.Length)
            {
                intPart = d + new string('0', rec.Exponent - d.Length);
                frac = "";
            }
            else
            {
                intPart = d.Substring(0, rec.Exponent);
                frac = d.Substring(rec.Exponent);
            }
            if (intPart.Length == 0) intPart = "0";
            if (ts != null) intPart = InsertThousands(intPart, ts);
            if (Decimals <= 0) return intPart;
            if (frac.Length > Decimals) frac = frac.Substring(0, Decimals);
            return intPart + Nz(ds) + frac.PadRight(Decimals, '0');
        }

        private static string ExponentText(int exp, bool alwaysSign, int minDigits)
        {
            string digits = SMath.Abs(exp).ToString(CultureInfo.InvariantCulture);
            if (digits.Length < minDigits) digits = digits.PadLeft(minDigits, '0');
            if (exp < 0) return "-" + digits;
            return alwaysSign ? "+" + digits : digits;
        }

        private static string FloatToText(double Value, TFloatFormat Format, int Precision, int Digits, TFormatSettings fs)
        {
            if (double.IsNaN(Value)) return "NAN";
            if (double.IsPositiveInfinity(Value)) return "INF";
            if (double.IsNegativeInfinity(Value)) return "-INF";
            if (Precision > 18) Precision = 18;
            if (Precision < 2 && Format != TFloatFormat.ffFixed && Format != TFloatFormat.ffNumber && Format != TFloatFormat.ffCurrency) Precision = 2;
            switch (Format)
            {
                case TFloatFormat.ffGeneral:
                    return GeneralText(FloatToDecimal(Value, Precision, NoRounding), Precision, Digits, fs);
                case TFloatFormat.ffExponent:
                    return ExponentFormatText(FloatToDecimal(Value, Precision, NoRounding), Precision, Digits, fs);
                default:
                    {
                        if (Digits > 18) Digits = 18;
                        if (Digits < 0) Digits = 0;
                        // Digits beyond the fifteenth of a double are noise; rounding happens on 15.
                        FloatRec rec = FloatToDecimal(Value, Precision < 1 || Precision > 15 ? 15 : Precision, Digits);
                        if (rec.Exponent > Precision)
                            return ExponentFormatText(FloatToDecimal(Value, Precision, NoRounding), Precision, 0, fs);
                        return FixedText(rec, Format, Digits, fs);
                    }
            }
        }

        private static string CurrToText(decimal Value, TFloatFormat Format, int Digits, TFormatSettings fs)
        {
            switch (Format)
            {
                case TFloatFormat.ffGeneral:
                    return GeneralText(CurrToDecimal(Value, NoRounding), 19, 0, fs);
                case TFloatFormat.ffExponent:
                    return ExponentFormatText(CurrToDecimal(Value, NoRounding), 19, Digits, fs);
                default:
                    if (Digits > 4) Digits = 4;
                    if (Digits < 0) Digits = 0;
                    return FixedText(CurrToDecimal(Value, Digits), Format, Digits, fs);
            }
        }

        private static string GeneralText(FloatRec rec, int Precision, int Digits, TFormatSettings fs)
        {
            if (rec.Digits.Length == 0) return "0";
            string sign = rec.Negative ? "-" : "";
            string d = rec.Digits;
            if (rec.Exponent > Precision || rec.Exponent < -3)
            {
                string m = d.Substring(0, 1) + (d.Length > 1 ? Nz(fs.DecimalSeparator) + d.Substring(1) : "");
                return sign + m + "E" + ExponentText(rec.Exponent - 1, false, Digits > 4 ? 4 : Digits);
            }
            return sign + FixedDigits(rec, SMath.Max(0, d.Length - rec.Exponent), fs.DecimalSeparator, null);
        }

        private static string ExponentFormatText(FloatRec rec, int Precision, int Digits, TFormatSettings fs)
        {
            string sign = rec.Negative ? "-" : "";
            string d = rec.Digits.PadRight(Precision, '0');
            int exp = rec.Digits.Length == 0 ? 0 : rec.Exponent - 1;
            return sign + d.Substring(0, 1) + Nz(fs.DecimalSeparator) + d.Substring(1, Precision - 1) + "E" + ExponentText(exp, true, Digits > 4 ? 4 : Digits);
        }

        private static string FixedText(FloatRec rec, TFloatFormat Format, int Digits, TFormatSettings fs)
        {
            string ts = Format == TFloatFormat.ffFixed ? null : Nz(fs.ThousandSeparator);
            string number = FixedDigits(rec, Digits, fs.DecimalSeparator, ts);
            if (Format != TFloatFormat.ffCurrency)
                return (rec.Negative ? "-" : "") + number;
            string c = Nz(fs.CurrencyString);
            if (!rec.Negative)
            {
                switch (fs.CurrencyFormat)
                {
                    case 0: return c + number;
                    case 1: return number + c;
                    case 2: return c + " " + number;
                    default: return number + " " + c;
                }
            }
            switch (fs.NegCurrFormat)
            {
                case 0: return "(" + c + number + ")";
                case 1: return "-" + c + number;
                case 2: return c + "-" + number;
                case 3: return c + number + "-";
                case 4: return "(" + number + c + ")";
                case 5: return "-" + number + c;
                case 6: return number + "-" + c;
                case 7: return number + c + "-";
                case 8: return "-" + number + " " + c;
                case 9: return "-" + c + " " + number;
                case 10: return number + " " + c + "-";
                case 11: return c + " " + number + "-";
                case 12: return c + " " + "-" + number;
                case 13: return number + "-" + " " + c;
                case 14: return "(" + c + " " + number + ")";
                default: return "(" + number + " " + c + ")";
            }
        }

        // ------------------------------------------------------------------ Format

        public static string Format(string Format, object[] Args)
        {
            return FormatText(Format, Args, GlobalSettings());
        }

        public static string Format(string Format, object[] Args, TFormatSettings FormatSettings)
        {
            return FormatText(Format, Args, FormatSettings);
        }

        private static Exception FormatError(string fmt)
        {
            // The message here differs from Delphi's own SysUtils, whose Format failures raise
            // EConvertError with the text "Format '%s' invalid or incompatible with argument"
            // filled with the format string.
            return new EConvertError(string.Format("Bad format '{0}' or argument", fmt));
        }

        private static bool IsIntegerArg(object a)
        {
            return a is int || a is long || a is short || a is byte || a is sbyte || a is ushort || a is uint || a is ulong || a is char;
        }

        private static long IntegerArg(object a)
        {
            if (a is char) return (char)a;
            if (a is ulong) return unchecked((long)(ulong)a);
            return Convert.ToInt64(a, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Arguments arrive as objects, as variants did: an argument of another type is converted
        /// the way a variant would be (text is read as a number).
        /// </summary>
        private static object VariantInteger(object a, string fmt)
        {
            try
            {
                return Variants.VarAsType(a, Variants.varInt64);
            }
            catch (Exception e) when (e is EConvertError || e is EVariantError || e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                throw FormatError(fmt);
            }
        }

        private static bool TryFloatArg(object a, out double value)
        {
            value = 0;
            if (a == null) return false;
            if (a is string)
            {
                if (TextToFloat((string)a, out value, DecimalSeparator)) return true;
                return false;
            }
            if (a is double || a is float || a is decimal || IsIntegerArg(a))
            {
                value = Convert.ToDouble(a, CultureInfo.InvariantCulture);
                return true;
            }
            if (a is TDateTime) { value = (double)(TDateTime)a; return true; }
            if (a is Currency) { value = (double)(decimal)(Currency)a; return true; }
            return false;
        }

        /// <summary>
        /// The runtime's format specifiers: "%" [index ":"] ["-"] [width] ["." precision] type, where
        /// index, width and precision may be "*" (taken from the arguments), and type is one of
        /// d u e f g n m p s x. "%%" gives "%".
        /// </summary>
        private static string FormatText(string fmt, object[] args, TFormatSettings fs)
        {
            fmt = Nz(fmt);
            if (args == null) args = new object[0];
            StringBuilder sb = new StringBuilder();
            int argIndex = 0;
            int i = 0;
            while (i < fmt.Length)
            {
                char c = fmt[i];
                if (c != '%')
                {
                    sb.Append(c);
                    i++;
                    continue;
                }
                i++;
                if (i >= fmt.Length) throw FormatError(fmt);
                if (fmt[i] == '%')
                {
                    sb.Append('%');
                    i++;
                    continue;
                }
                // index, width, precision
                bool left = false;
                int width = -1, prec = -1;
                int n = ReadFormatNumber(fmt, ref i, args, ref argIndex);
                if (i < fmt.Length && fmt[i] == ':')
                {
                    if (n < 0) n = 0;
                    argIndex = n;
                    i++;
                    n = -1;
                }
                if (n < 0)
                {
                    if (i < fmt.Length && fmt[i] == '-')
                    {
                        left = true;
                        i++;
                    }
                    n = ReadFormatNumber(fmt, ref i, args, ref argIndex);
                }
                width = n;
                if (i < fmt.Length && fmt[i] == '.')
                {
                    i++;
                    prec = ReadFormatNumber(fmt, ref i, args, ref argIndex);
                    if (prec < 0) prec = 0;
                }
                if (i >= fmt.Length) throw FormatError(fmt);
                char type = char.ToLowerInvariant(fmt[i]);
                i++;
                if (argIndex >= args.Length) throw FormatError(fmt);
                object arg = args[argIndex++];
                string text = FormatOne(type, arg, prec, fs, fmt);
                if (width > text.Length)
                    text = left ? text.PadRight(width) : text.PadLeft(width);
                sb.Append(text);
            }
            return sb.ToString();
        }

        private static int ReadFormatNumber(string fmt, ref int i, object[] args, ref int argIndex)
        {
            if (i < fmt.Length && fmt[i] == '*')
            {
                i++;
                if (argIndex >= args.Length || !IsIntegerArg(args[argIndex])) throw FormatError(fmt);
                return (int)IntegerArg(args[argIndex++]);
            }
            int start = i, n = 0;
            while (i < fmt.Length && fmt[i] >= '0' && fmt[i] <= '9')
            {
                n = n * 10 + (fmt[i] - '0');
                i++;
            }
            return i > start ? n : -1;
        }

        private static string FormatOne(char type, object arg, int prec, TFormatSettings fs, string fmt)
        {
            double f;
            switch (type)
            {
                case 'd':
                case 'u':
                    {
                        if (!IsIntegerArg(arg)) arg = VariantInteger(arg, fmt);
                        long v = IntegerArg(arg);
                        if (type == 'u' && v < 0 && !(arg is long)) v = (uint)(int)v;
                        string digits = v < 0 ? (type == 'u' ? unchecked((ulong)v).ToString(CultureInfo.InvariantCulture) : (-(decimal)v).ToString(CultureInfo.InvariantCulture)) : v.ToString(CultureInfo.InvariantCulture);
                        if (prec > digits.Length) digits = digits.PadLeft(prec, '0');
                        return (v < 0 && type == 'd' ? "-" : "") + digits;
                    }
                case 'x':
                    {
                        if (!IsIntegerArg(arg)) arg = VariantInteger(arg, fmt);
                        string digits = arg is long || arg is ulong
                            ? unchecked((ulong)IntegerArg(arg)).ToString("X", CultureInfo.InvariantCulture)
                            : unchecked((uint)IntegerArg(arg)).ToString("X", CultureInfo.InvariantCulture);
                        return prec > digits.Length ? digits.PadLeft(prec, '0') : digits;
                    }
                case 'e':
                    if (!TryFloatArg(arg, out f)) throw FormatError(fmt);
                    return FloatToText(f, TFloatFormat.ffExponent, prec < 0 ? 15 : prec, 3, fs);
                case 'f':
                    if (!TryFloatArg(arg, out f)) throw FormatError(fmt);
                    return FloatToText(f, TFloatFormat.ffFixed, 18, prec < 0 ? 2 : prec, fs);
                case 'g':
                    if (!TryFloatArg(arg, out f)) throw FormatError(fmt);
                    return FloatToText(f, TFloatFormat.ffGeneral, prec < 0 ? 15 : prec, 0, fs);
                case 'n':
                    if (!TryFloatArg(arg, out f)) throw FormatError(fmt);
                    return FloatToText(f, TFloatFormat.ffNumber, 18, prec < 0 ? 2 : prec, fs);
                case 'm':
                    if (arg is Currency) return CurrToText((decimal)(Currency)arg, TFloatFormat.ffCurrency, prec < 0 ? fs.CurrencyDecimals : prec, fs);
                    if (!TryFloatArg(arg, out f)) throw FormatError(fmt);
                    return FloatToText(f, TFloatFormat.ffCurrency, 18, prec < 0 ? fs.CurrencyDecimals : prec, fs);
                case 'p':
                    {
                        long p;
                        if (arg is IntPtr) p = ((IntPtr)arg).ToInt64();
                        else if (arg == null) p = 0;
                        else if (IsIntegerArg(arg)) p = IntegerArg(arg);
                        else throw FormatError(fmt);
                        return IntPtr.Size == 8 ? ((ulong)p).ToString("X16") : ((uint)p).ToString("X8");
                    }
                case 's':
                    {
                        string s;
                        if (arg == null) s = "";
                        else if (arg is string) s = (string)arg;
                        else if (arg is char) s = ((char)arg).ToString();
                        else if (arg is char[]) s = new string((char[])arg);
                        else s = Variants.VarToStr(arg);
                        if (prec >= 0 && prec < s.Length) s = s.Substring(0, prec);
                        return s;
                    }
                default:
                    throw FormatError(fmt);
            }
        }

        // ------------------------------------------------------------------ FormatFloat

        public static string FormatFloat(string Format, double Value)
        {
            return FormatFloatText(Format, Value, GlobalSettings());
        }

        public static string FormatFloat(string Format, double Value, TFormatSettings FormatSettings)
        {
            return FormatFloatText(Format, Value, FormatSettings);
        }

        private static List<string> SplitSections(string format)
        {
            List<string> result = new List<string>();
            StringBuilder sb = new StringBuilder();
            char quote = '\0';
            foreach (char c in format)
            {
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                    sb.Append(c);
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                    sb.Append(c);
                }
                else if (c == ';')
                {
                    result.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                    sb.Append(c);
            }
            result.Add(sb.ToString());
            return result;
        }

        private struct SectionInfo
        {
            public int DigitCount;
            public int DecimalIndex;
            public int FirstDigit;
            public int LastDigit;
            public bool ThousandSep;
            public bool Scientific;
        }

        private static SectionInfo ScanSection(string section)
        {
            SectionInfo info;
            info.DigitCount = 0;
            info.DecimalIndex = -1;
            info.FirstDigit = int.MaxValue;
            info.LastDigit = 0;
            info.ThousandSep = false;
            info.Scientific = false;
            int i = 0;
            while (i < section.Length)
            {
                char c = section[i];
                switch (c)
                {
                    case '\'':
                    case '"':
                        {
                            int j = section.IndexOf(c, i + 1);
                            i = j < 0 ? section.Length : j + 1;
                            continue;
                        }
                    case '0':
                    case '#':
                        if (c == '0')
                        {
                            if (info.FirstDigit == int.MaxValue) info.FirstDigit = info.DigitCount;
                            info.LastDigit = info.DigitCount + 1;
                        }
                        info.DigitCount++;
                        break;
                    case '.':
                        if (info.DecimalIndex < 0) info.DecimalIndex = info.DigitCount;
                        break;
                    case ',':
                        info.ThousandSep = true;
                        break;
                    case 'e':
                    case 'E':
                        if (i + 1 < section.Length && (section[i + 1] == '+' || section[i + 1] == '-'))
                        {
                            info.Scientific = true;
                            i += 2;
                            while (i < section.Length && section[i] == '0') i++;
                            continue;
                        }
                        break;
                }
                i++;
            }
            if (info.DecimalIndex < 0) info.DecimalIndex = info.DigitCount;
            if (info.FirstDigit == int.MaxValue) info.FirstDigit = info.DigitCount;
            return info;
        }

        /// <summary>
        /// Masks of up to three sections (positive;negative;zero) made of 0 and # digit
        /// placeholders, '.', ',' (group separators), E+00/E-00 exponents, quoted text and literals.
        /// </summary>
        private static string FormatFloatText(string format, double value, TFormatSettings fs)
        {
            if (string.IsNullOrEmpty(format) || double.IsNaN(value) || double.IsInfinity(value))
                return FloatToText(value, TFloatFormat.ffGeneral, 15, 0, fs);
            List<string> sections = SplitSections(format);
            string section = sections[0];
            bool useMinus = value < 0;
            if (value < 0 && sections.Count > 1 && sections[1].Length > 0)
            {
                section = sections[1];
                useMinus = false;
            }
            FloatRec rec;
            SectionInfo info = ScanSection(section);
            string text = ApplySection(section, info, value, fs, out rec);
            if (rec.Digits.Length == 0)
            {
                if (sections.Count > 2 && sections[2].Length > 0)
                {
                    section = sections[2];
                    info = ScanSection(section);
                    return ApplySection(section, info, 0, fs, out rec);
                }
                useMinus = false;
            }
            return useMinus ? "-" + text : text;
        }

        private static string ApplySection(string section, SectionInfo info, double value, TFormatSettings fs, out FloatRec rec)
        {
            string intDigits;
            string fracDigits;
            int exponent = 0;
            int minInt = info.FirstDigit < info.DecimalIndex ? info.DecimalIndex - info.FirstDigit : 0;
            int minDec = info.LastDigit > info.DecimalIndex ? info.LastDigit - info.DecimalIndex : 0;
            int maxDec = info.DigitCount - info.DecimalIndex;
            if (info.Scientific)
            {
                int sig = info.DigitCount < 1 ? 1 : info.DigitCount;
                rec = FloatToDecimal(SMath.Abs(value), sig > 15 ? 15 : sig, NoRounding);
                int intPlaces = info.DecimalIndex;
                string d = rec.Digits;
                if (d.Length == 0)
                {
                    intDigits = "";
                    fracDigits = "";
                    exponent = 0;
                }
                else
                {
                    exponent = rec.Exponent - intPlaces;
                    string padded = d.PadRight(intPlaces, '0');
                    intDigits = padded.Substring(0, intPlaces).TrimStart('0');
                    fracDigits = padded.Substring(intPlaces);
                }
            }
            else
            {
                rec = FloatToDecimal(SMath.Abs(value), 15, maxDec);
                string d = rec.Digits;
                if (rec.Exponent <= 0)
                {
                    intDigits = "";
                    fracDigits = new string('0', -rec.Exponent) + d;
                }
                else if (rec.Exponent >= d.Length)
                {
                    intDigits = d + new string('0', rec.Exponent - d.Length);
                    fracDigits = "";
                }
                else
                {
                    intDigits = d.Substring(0, rec.Exponent);
                    fracDigits = d.Substring(rec.Exponent);
                }
            }
            if (fracDigits.Length > maxDec) fracDigits = fracDigits.Substring(0, maxDec);
            fracDigits = fracDigits.TrimEnd('0');
            if (fracDigits.Length < minDec) fracDigits = fracDigits.PadRight(minDec, '0');
            if (intDigits.Length < minInt) intDigits = intDigits.PadLeft(minInt, '0');

            StringBuilder sb = new StringBuilder();
            int placeholder = 0;
            int i = 0;
            bool pointDone = false;
            string ts = Nz(fs.ThousandSeparator);
            while (i < section.Length)
            {
                char c = section[i];
                switch (c)
                {
                    case '\'':
                    case '"':
                        {
                            int j = section.IndexOf(c, i + 1);
                            if (j < 0) j = section.Length;
                            sb.Append(section, i + 1, j - i - 1);
                            i = j + 1;
                            continue;
                        }
                    case '0':
                    case '#':
                        if (placeholder < info.DecimalIndex)
                        {
                            int pos = intDigits.Length - info.DecimalIndex + placeholder;
                            int from = placeholder == 0 ? 0 : pos;
                            for (int k = SMath.Max(from, 0); k <= pos; k++)
                            {
                                sb.Append(intDigits[k]);
                                int remaining = intDigits.Length - k - 1;
                                if (info.ThousandSep && remaining > 0 && remaining % 3 == 0) sb.Append(ts);
                            }
                        }
                        else
                        {
                            int k = placeholder - info.DecimalIndex;
                            if (k < fracDigits.Length) sb.Append(fracDigits[k]);
                        }
                        placeholder++;
                        break;
                    case '.':
                        if (!pointDone && fracDigits.Length > 0)
                            sb.Append(Nz(fs.DecimalSeparator));
                        pointDone = true;
                        break;
                    case ',':
                        break;
                    case 'e':
                    case 'E':
                        if (i + 1 < section.Length && (section[i + 1] == '+' || section[i + 1] == '-'))
                        {
                            bool alwaysSign = section[i + 1] == '+';
                            i += 2;
                            int zeros = 0;
                            while (i < section.Length && section[i] == '0') { zeros++; i++; }
                            sb.Append(c).Append(ExponentText(exponent, alwaysSign, zeros > 4 ? 4 : zeros));
                            continue;
                        }
                        sb.Append(c);
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
                i++;
            }
            return sb.ToString();
        }

        // ------------------------------------------------------------------ FormatDateTime

        /// <summary>Writes a date-time value through a mask, as FormatDateTime does.</summary>
        private sealed class DateTimeFormatter
        {
            private readonly double value;
            private readonly TFormatSettings fs;
            private readonly StringBuilder sb;
            private int year, month, day, dow, hour, min, sec, msec;
            private bool use12Hour;

            public DateTimeFormatter(double value, TFormatSettings fs, StringBuilder sb)
            {
                this.value = value;
                this.fs = fs;
                this.sb = sb;
                DecodeDateFully(value, out year, out month, out day, out dow);
                DecodeTimeFully(value, out hour, out min, out sec, out msec);
            }

            private void Number(int n, int digits)
            {
                sb.Append(n.ToString(CultureInfo.InvariantCulture).PadLeft(digits, '0'));
            }

            private static string Name(string[] names, int index)
            {
                return names != null && index >= 0 && index < names.Length ? Nz(names[index]) : "";
            }

            private static bool At(string f, int i, string what)
            {
                return i + what.Length <= f.Length && string.Compare(f, i, what, 0, what.Length, StringComparison.OrdinalIgnoreCase) == 0;
            }

            public void Append(string f, int nesting)
            {
                if (f == null || nesting >= 2) return;
                char lastToken = ' ';
                int i = 0;
                while (i < f.Length)
                {
                    char starter = f[i];
                    char token = char.ToUpperInvariant(starter);
                    int count = 1;
                    while (i + count < f.Length && f[i + count] == starter) count++;
                    if (token >= 'A' && token <= 'Z')
                    {
                        if (token == 'M' && lastToken == 'H') token = 'N';
                        lastToken = token;
                    }
                    switch (token)
                    {
                        case 'Y':
                            if (count <= 2) Number(year % 100, 2);
                            else Number(year, 4);
                            i += count;
                            break;
                        case 'E':
                            Number(year, count >= 2 ? 2 : 1);
                            i += count;
                            break;
                        // The era specifier writes nothing in this stub, whatever the locale;
                        // Delphi's FormatDateTime writes the era name ("g" short, "gg" full) for
                        // locales that have eras, and writes nothing only where the locale has
                        // none.
                        case 'G':
                            i += count;
                            break;
                        case 'M':
                            if (count <= 2) Number(month, count);
                            else if (count == 3) sb.Append(Name(fs.ShortMonthNames, month - 1));
                            else sb.Append(Name(fs.LongMonthNames, month - 1));
                            i += count;
                            break;
                        case 'D':
                            if (count <= 2) Number(day, count);
                            else if (count == 3) sb.Append(Name(fs.ShortDayNames, dow - 1));
                            else if (count == 4) sb.Append(Name(fs.LongDayNames, dow - 1));
                            else if (count == 5) Append(fs.ShortDateFormat, nesting + 1);
                            else Append(fs.LongDateFormat, nesting + 1);
                            i += count;
                            break;
                        case 'H':
                            {
                                bool twelve = use12Hour || HasAmPm(f, i + count);
                                int h = hour;
                                if (twelve)
                                {
                                    if (h == 0) h = 12;
                                    else if (h > 12) h -= 12;
                                }
                                Number(h, count > 2 ? 2 : count);
                                i += count;
                                break;
                            }
                        case 'N':
                            Number(min, count > 2 ? 2 : count);
                            i += count;
                            break;
                        case 'S':
                            Number(sec, count > 2 ? 2 : count);
                            i += count;
                            break;
                        case 'T':
                            if (count == 1) Append(fs.ShortTimeFormat, nesting + 1);
                            else Append(fs.LongTimeFormat, nesting + 1);
                            i += count;
                            break;
                        case 'Z':
                            Number(msec, count > 3 ? 3 : count);
                            i += count;
                            break;
                        case 'A':
                            if (At(f, i, "AM/PM"))
                            {
                                sb.Append(hour >= 12 ? f.Substring(i + 3, 2) : f.Substring(i, 2));
                                i += 5;
                                use12Hour = true;
                            }
                            else if (At(f, i, "A/P"))
                            {
                                sb.Append(hour >= 12 ? f[i + 2] : f[i]);
                                i += 3;
                                use12Hour = true;
                            }
                            else if (At(f, i, "AMPM"))
                            {
                                sb.Append(hour < 12 ? Nz(fs.TimeAMString) : Nz(fs.TimePMString));
                                i += 4;
                                use12Hour = true;
                            }
                            else if (At(f, i, "AAAA"))
                            {
                                sb.Append(Name(fs.LongDayNames, dow - 1));
                                i += 4;
                            }
                            else if (At(f, i, "AAA"))
                            {
                                sb.Append(Name(fs.ShortDayNames, dow - 1));
                                i += 3;
                            }
                            else
                            {
                                sb.Append(starter);
                                i++;
                            }
                            break;
                        case 'C':
                            Append(fs.ShortDateFormat, nesting + 1);
                            if (hour != 0 || min != 0 || sec != 0)
                            {
                                sb.Append(' ');
                                Append(fs.LongTimeFormat, nesting + 1);
                            }
                            i += count;
                            break;
                        case '/':
                            if (((string)fs.DateSeparator).Length > 0) sb.Append(((string)fs.DateSeparator)[0]);
                            i++;
                            break;
                        case ':':
                            if (((string)fs.TimeSeparator).Length > 0) sb.Append(((string)fs.TimeSeparator)[0]);
                            i++;
                            break;
                        case '\'':
                        case '"':
                            {
                                int j = f.IndexOf(starter, i + 1);
                                if (j < 0) j = f.Length;
                                sb.Append(f, i + 1, j - i - 1);
                                i = j + 1;
                                break;
                            }
                        default:
                            sb.Append(starter);
                            i++;
                            break;
                    }
                }
            }

            /// <summary>True when an AM/PM, A/P or AMPM marker follows (outside quotes).</summary>
            private static bool HasAmPm(string f, int i)
            {
                char quote = '\0';
                for (; i < f.Length; i++)
                {
                    char c = f[i];
                    if (quote != '\0')
                    {
                        if (c == quote) quote = '\0';
                        continue;
                    }
                    if (c == '\'' || c == '"') { quote = c; continue; }
                    if (At(f, i, "AM/PM") || At(f, i, "A/P") || At(f, i, "AMPM")) return true;
                    if (char.ToUpperInvariant(c) == 'H') return false;
                }
                return false;
            }
        }
    }
}
