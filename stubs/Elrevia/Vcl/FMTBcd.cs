// Stand-in for the runtime library's FMTBcd unit (its TBcd record), which can't be had; written from its callers.
using System;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A packed decimal number: Precision digits in Fraction, two per byte with the first digit
    /// in the high nibble; SignSpecialPlaces holds the sign (bit 7) and the count of digits after
    /// the decimal point (bits 0-5). ToBytes/FromBytes give the 34-byte form
    /// (Precision, SignSpecialPlaces, 32 bytes of Fraction).
    /// </summary>
    public struct TBcd
    {
        private const int MaxDigits = 64;

        public byte Precision;
        public byte SignSpecialPlaces;
        /// <summary>
        /// Unlike the library's TBcd, whose Fraction is a fixed 32-byte array that every record
        /// assignment copies, this field is an array reference. Copies of the struct therefore
        /// share one digit array until CloneFraction or Assign gives a copy its own. A default
        /// record holds null here, which Digit and the indexer getter read as all-zero digits.
        /// </summary>
        public byte[] Fraction;

        public TBcd(string AValue, ushort Precision, ushort Scale)
        {
            this = Parse(AValue).Normalize(Precision, Scale);
        }

        public TBcd(double AValue, ushort Precision, ushort Scale)
        {
            this = ((TBcd)AValue).Normalize(Precision, Scale);
        }

        public TBcd(Currency AValue, int Precision, int Decimals)
        {
            this = FromDecimalText(((decimal)AValue).ToString(CultureInfo.InvariantCulture)).Normalize((ushort)Precision, (ushort)Decimals);
        }

        /// <summary>Gives the record its own 32-byte digit array.</summary>
        public void __Initialize__()
        {
            if (Fraction == null || Fraction.Length != 32) Fraction = new byte[32];
        }

        public void Initialize()
        {
            __Initialize__();
        }

        /// <summary>Makes the digit array this copy's own, so changes do not reach other copies.</summary>
        public void CloneFraction()
        {
            Fraction = Fraction == null ? new byte[32] : (byte[])Fraction.Clone();
        }

        /// <summary>Same as CloneFraction: the record takes its own copy of the digits it was assigned.</summary>
        public void Assign()
        {
            CloneFraction();
        }

        /// <summary>Packed digit byte Index of Fraction.</summary>
        public byte this[int Index]
        {
            get { return Fraction == null ? (byte)0 : Fraction[Index]; }
            set
            {
                __Initialize__();
                Fraction[Index] = value;
            }
        }

        public bool IsNegative()
        {
            return (SignSpecialPlaces & 0x80) != 0 && !IsZero();
        }

        public ushort Scale()
        {
            return (ushort)(SignSpecialPlaces & 0x3F);
        }

        /// <summary>Digits without the leading zeros of the integer part and the trailing zeros of the fraction.</summary>
        public ushort SignificantDigits()
        {
            bool neg;
            string intPart, frac;
            Split(out neg, out intPart, out frac);
            int n = intPart.Length + frac.Length;
            return (ushort)(n == 0 ? 0 : n);
        }

        // ------------------------------------------------------------------ digits

        private int Digit(int i)
        {
            if (Fraction == null) return 0;
            byte b = Fraction[i >> 1];
            return (i & 1) == 0 ? b >> 4 : b & 15;
        }

        private bool IsZero()
        {
            for (int i = 0; i < Precision; i++)
                if (Digit(i) != 0) return false;
            return true;
        }

        /// <summary>Integer digits without leading zeros, fraction digits without trailing zeros.</summary>
        private void Split(out bool neg, out string intPart, out string frac)
        {
            int places = SignSpecialPlaces & 0x3F;
            int prec = Precision;
            if (places > prec) places = prec;
            StringBuilder sb = new StringBuilder(prec);
            for (int i = 0; i < prec; i++) sb.Append((char)('0' + Digit(i)));
            string all = sb.ToString();
            intPart = all.Substring(0, prec - places).TrimStart('0');
            frac = all.Substring(prec - places).TrimEnd('0');
            neg = (SignSpecialPlaces & 0x80) != 0 && (intPart.Length + frac.Length) > 0;
        }

        private static TBcd Make(bool neg, string intPart, string frac)
        {
            intPart = intPart.TrimStart('0');
            frac = frac.TrimEnd('0');
            if (intPart.Length > MaxDigits) throw new EConvertError(string.Format("More than {0} digits before the point: {1}", MaxDigits, intPart));
            if (intPart.Length + frac.Length > MaxDigits)
                frac = RoundText(frac, MaxDigits - intPart.Length, ref intPart);
            TBcd r = default(TBcd);
            r.Fraction = new byte[32];
            string all = intPart + frac;
            if (all.Length == 0)
            {
                r.Precision = 1;
                r.SignSpecialPlaces = 0;
                return r;
            }
            r.Precision = (byte)all.Length;
            r.SignSpecialPlaces = (byte)((neg ? 0x80 : 0) | frac.Length);
            for (int i = 0; i < all.Length; i++)
            {
                int d = all[i] - '0';
                r.Fraction[i >> 1] |= (byte)((i & 1) == 0 ? d << 4 : d);
            }
            return r;
        }

        /// <summary>Rounds the fraction digits half up to Keep digits; a carry goes into the integer part.</summary>
        private static string RoundText(string frac, int keep, ref string intPart)
        {
            if (keep < 0) keep = 0;
            if (frac.Length <= keep) return frac;
            bool up = frac[keep] >= '5';
            string digits = intPart + frac.Substring(0, keep);
            if (up)
            {
                char[] a = digits.ToCharArray();
                int i = a.Length - 1;
                while (i >= 0 && a[i] == '9') { a[i] = '0'; i--; }
                if (i >= 0) a[i]++;
                digits = (i < 0 ? "1" : "") + new string(a);
            }
            intPart = digits.Substring(0, digits.Length - keep);
            return digits.Substring(digits.Length - keep);
        }

        /// <summary>Text with '.' as the decimal point and an optional leading sign.</summary>
        private static TBcd FromDecimalText(string s)
        {
            bool neg = s.StartsWith("-");
            if (neg || s.StartsWith("+")) s = s.Substring(1);
            int e = s.IndexOfAny(new char[] { 'E', 'e' });
            int exp = 0;
            if (e >= 0)
            {
                exp = int.Parse(s.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
                s = s.Substring(0, e);
            }
            int dot = s.IndexOf('.');
            string intPart = dot >= 0 ? s.Substring(0, dot) : s;
            string frac = dot >= 0 ? s.Substring(dot + 1) : "";
            if (exp > 0)
            {
                frac = frac.PadRight(exp, '0');
                intPart += frac.Substring(0, exp);
                frac = frac.Substring(exp);
            }
            else if (exp < 0)
            {
                intPart = intPart.PadLeft(-exp, '0');
                frac = intPart.Substring(intPart.Length + exp) + frac;
                intPart = intPart.Substring(0, intPart.Length + exp);
            }
            return Make(neg, intPart, frac);
        }

        /// <summary>Text with '.' as the decimal point, no needless zeros ("0" for zero).</summary>
        private string ToPlainText()
        {
            bool neg;
            string intPart, frac;
            Split(out neg, out intPart, out frac);
            string r = (intPart.Length == 0 ? "0" : intPart) + (frac.Length > 0 ? "." + frac : "");
            return neg ? "-" + r : r;
        }

        // ------------------------------------------------------------------ parse and format

        /// <summary>Decimal text with the global DecimalSeparator as the point, blanks around it and a sign allowed.</summary>
        public static bool TryParse(string AValue, ref TBcd Bcd)
        {
            string s = (AValue ?? "").Trim();
            string ds = string.IsNullOrEmpty(Units.SysUtils.DecimalSeparator) ? "." : Units.SysUtils.DecimalSeparator;
            bool neg = false;
            int i = 0;
            if (i < s.Length && (s[i] == '-' || s[i] == '+'))
            {
                neg = s[i] == '-';
                i++;
            }
            StringBuilder intPart = new StringBuilder(), frac = new StringBuilder();
            bool point = false;
            int digits = 0;
            for (; i < s.Length; i++)
            {
                char c = s[i];
                if (c >= '0' && c <= '9')
                {
                    (point ? frac : intPart).Append(c);
                    digits++;
                }
                else if (!point && string.CompareOrdinal(s, i, ds, 0, ds.Length) == 0)
                {
                    point = true;
                    i += ds.Length - 1;
                }
                else
                    return false;
            }
            if (digits == 0) return false;
            try
            {
                Bcd = Make(neg, intPart.ToString(), frac.ToString());
            }
            catch (EConvertError)
            {
                return false;
            }
            return true;
        }

        public static TBcd Parse(string AValue)
        {
            TBcd r = default(TBcd);
            if (!TryParse(AValue, ref r))
                throw new EConvertError(string.Format("Not a decimal number: '{0}'", AValue));
            return r;
        }

        /// <summary>The value with the global DecimalSeparator, without needless zeros.</summary>
        public override string ToString()
        {
            string t = ToPlainText();
            string ds = Units.SysUtils.DecimalSeparator;
            return string.IsNullOrEmpty(ds) || ds == "." ? t : t.Replace(".", ds);
        }

        public string ToString(TFloatFormat Format, int Precision, int Digits)
        {
            return Units.SysUtils.FloatToStrF((double)this, Format, Precision, Digits);
        }

        public string Format(string Format)
        {
            return Units.SysUtils.FormatFloat(Format, (double)this);
        }

        /// <summary>The record's 34-byte form.</summary>
        public static byte[] ToBytes(TBcd Bcd)
        {
            byte[] r = new byte[34];
            r[0] = Bcd.Precision;
            r[1] = Bcd.SignSpecialPlaces;
            if (Bcd.Fraction != null) Array.Copy(Bcd.Fraction, 0, r, 2, Math.Min(32, Bcd.Fraction.Length));
            return r;
        }

        public static TBcd FromBytes(byte[] Bytes)
        {
            TBcd r = default(TBcd);
            r.Fraction = new byte[32];
            if (Bytes == null || Bytes.Length < 2) return r;
            r.Precision = Bytes[0];
            r.SignSpecialPlaces = Bytes[1];
            Array.Copy(Bytes, 2, r.Fraction, 0, Math.Min(32, Bytes.Length - 2));
            return r;
        }

        /// <summary>Zero with no digits.</summary>
        public static TBcd Empty()
        {
            TBcd r = default(TBcd);
            r.Fraction = new byte[32];
            return r;
        }

        /// <summary>Strips needless zeros in place.</summary>
        public TBcd Normalize()
        {
            bool neg;
            string intPart, frac;
            Split(out neg, out intPart, out frac);
            this = Make(neg, intPart, frac);
            return this;
        }

        /// <summary>The value with exactly Precision digits, Scale of them after the point (fraction rounded half up).</summary>
        public TBcd Normalize(ushort Precision, ushort Scale)
        {
            bool neg;
            string intPart, frac;
            Split(out neg, out intPart, out frac);
            if (Precision == 0 || Precision > MaxDigits) Precision = MaxDigits;
            if (Scale > Precision) Scale = Precision;
            frac = RoundText(frac, Scale, ref intPart);
            intPart = intPart.TrimStart('0');
            if (intPart.Length > Precision - Scale)
                throw new EConvertError(string.Format("{0} does not fit precision {1} and scale {2}", intPart, Precision, Scale));
            string all = intPart.PadLeft(Precision - Scale, '0') + frac.PadRight(Scale, '0');
            TBcd r = default(TBcd);
            r.Fraction = new byte[32];
            r.Precision = (byte)Precision;
            r.SignSpecialPlaces = (byte)((neg && (intPart.Length + frac.TrimEnd('0').Length) > 0 ? 0x80 : 0) | Scale);
            for (int i = 0; i < all.Length; i++)
            {
                int d = all[i] - '0';
                r.Fraction[i >> 1] |= (byte)((i & 1) == 0 ? d << 4 : d);
            }
            return r;
        }

        /// <summary>Value as text rounded half up to Position digits after the point (the global DecimalSeparator).</summary>
        public static string RoundAt(string Value, short Position)
        {
            TBcd b = Parse(Value);
            bool neg;
            string intPart, frac;
            b.Split(out neg, out intPart, out frac);
            frac = RoundText(frac, Position < 0 ? 0 : Position, ref intPart);
            return Make(neg, intPart, frac).ToString();
        }

        // ------------------------------------------------------------------ conversions

        public static explicit operator TBcd(double Value)
        {
            if (double.IsNaN(Value) || double.IsInfinity(Value)) throw new EConvertError(string.Format("{0} has no decimal value", Value));
            // Fifteen significant digits, as FloatToStr gives them.
            return FromDecimalText(Value.ToString("G15", CultureInfo.InvariantCulture));
        }

        public static explicit operator TBcd(int Value)
        {
            return FromDecimalText(Value.ToString(CultureInfo.InvariantCulture));
        }

        public static explicit operator TBcd(long Value)
        {
            return FromDecimalText(Value.ToString(CultureInfo.InvariantCulture));
        }

        public static explicit operator TBcd(Currency Value)
        {
            return FromDecimalText(((decimal)Value).ToString(CultureInfo.InvariantCulture));
        }

        public static explicit operator double(TBcd Value)
        {
            return double.Parse(Value.ToPlainText(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static explicit operator Currency(TBcd Value)
        {
            string t = Value.ToPlainText();
            decimal d;
            if (!decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d) || Math.Abs(d) > 922337203685477.5807m)
                throw new EConvertError(string.Format("{0} is outside the currency range", t));
            return (Currency)d;
        }

        /// <summary>A variant read as a BCD: a TBcd, text, or a number.</summary>
        public static TBcd op_Implicit(object Value)
        {
            if (Value == null || Value is DBNull) return Empty();
            if (Value is TBcd) return (TBcd)Value;
            if (Value is string) return Parse((string)Value);
            if (Value is Currency) return (TBcd)(Currency)Value;
            if (Value is decimal) return FromDecimalText(((decimal)Value).ToString(CultureInfo.InvariantCulture));
            if (Value is double || Value is float) return (TBcd)Convert.ToDouble(Value);
            if (Value is int || Value is long || Value is short || Value is byte || Value is sbyte || Value is ushort || Value is uint)
                return (TBcd)Convert.ToInt64(Value);
            return Parse(Units.Variants.VarToStr(Value));
        }

        public static long ToInt64(TBcd Value, bool Truncate = false)
        {
            bool neg;
            string intPart, frac;
            Value.Split(out neg, out intPart, out frac);
            if (!Truncate) frac = RoundText(frac, 0, ref intPart);
            if (intPart.Length == 0) return 0;
            long r = long.Parse(intPart, CultureInfo.InvariantCulture);
            return neg ? -r : r;
        }

        // ------------------------------------------------------------------ arithmetic

        private struct Num
        {
            public bool Neg;
            public string Digits;
            public int Places;
        }

        private Num ToNum()
        {
            bool neg;
            string intPart, frac;
            Split(out neg, out intPart, out frac);
            Num n;
            n.Neg = neg;
            n.Digits = (intPart + frac).TrimStart('0');
            n.Places = frac.Length;
            return n;
        }

        private static TBcd FromNum(bool neg, string digits, int places)
        {
            if (digits.Length < places) digits = digits.PadLeft(places, '0');
            return Make(neg, digits.Substring(0, digits.Length - places), digits.Substring(digits.Length - places));
        }

        private static int CompareMagnitude(string a, string b)
        {
            a = a.TrimStart('0');
            b = b.TrimStart('0');
            if (a.Length != b.Length) return a.Length < b.Length ? -1 : 1;
            return Math.Sign(string.CompareOrdinal(a, b));
        }

        private static string AddDigits(string a, string b)
        {
            StringBuilder sb = new StringBuilder();
            int i = a.Length - 1, j = b.Length - 1, carry = 0;
            while (i >= 0 || j >= 0 || carry > 0)
            {
                int s = carry + (i >= 0 ? a[i--] - '0' : 0) + (j >= 0 ? b[j--] - '0' : 0);
                sb.Insert(0, (char)('0' + s % 10));
                carry = s / 10;
            }
            return sb.ToString();
        }

        /// <summary>a - b for a &gt;= b.</summary>
        private static string SubDigits(string a, string b)
        {
            StringBuilder sb = new StringBuilder();
            int i = a.Length - 1, j = b.Length - 1, borrow = 0;
            while (i >= 0)
            {
                int s = (a[i--] - '0') - borrow - (j >= 0 ? b[j--] - '0' : 0);
                borrow = s < 0 ? 1 : 0;
                if (s < 0) s += 10;
                sb.Insert(0, (char)('0' + s));
            }
            return sb.ToString().TrimStart('0');
        }

        private static string MulDigits(string a, string b)
        {
            if (a.Length == 0 || b.Length == 0) return "";
            int[] r = new int[a.Length + b.Length];
            for (int i = a.Length - 1; i >= 0; i--)
                for (int j = b.Length - 1; j >= 0; j--)
                {
                    int p = (a[i] - '0') * (b[j] - '0') + r[i + j + 1];
                    r[i + j + 1] = p % 10;
                    r[i + j] += p / 10;
                }
            StringBuilder sb = new StringBuilder();
            foreach (int d in r) sb.Append((char)('0' + d));
            return sb.ToString().TrimStart('0');
        }

        private static TBcd AddSigned(Num a, Num b)
        {
            int places = Math.Max(a.Places, b.Places);
            string da = a.Digits + new string('0', places - a.Places);
            string db = b.Digits + new string('0', places - b.Places);
            if (a.Neg == b.Neg) return FromNum(a.Neg, AddDigits(da, db), places);
            int c = CompareMagnitude(da, db);
            if (c == 0) return Make(false, "", "");
            return c > 0 ? FromNum(a.Neg, SubDigits(da, db), places) : FromNum(b.Neg, SubDigits(db, da), places);
        }

        public static TBcd operator +(TBcd A, TBcd B)
        {
            return AddSigned(A.ToNum(), B.ToNum());
        }

        public static TBcd operator -(TBcd A, TBcd B)
        {
            Num b = B.ToNum();
            b.Neg = !b.Neg;
            return AddSigned(A.ToNum(), b);
        }

        public static TBcd operator *(TBcd A, TBcd B)
        {
            Num a = A.ToNum(), b = B.ToNum();
            return FromNum(a.Neg != b.Neg, MulDigits(a.Digits, b.Digits), a.Places + b.Places);
        }

        /// <summary>Quotient to at most 64 significant digits, the last one rounded half up.</summary>
        public static TBcd operator /(TBcd A, TBcd B)
        {
            Num a = A.ToNum(), b = B.ToNum();
            if (b.Digits.Length == 0) throw new DivideByZeroException();
            if (a.Digits.Length == 0) return Make(false, "", "");
            // a/b = (Da / Db) * 10^(Pb - Pa); long division of Da by Db with extra digits.
            int extra = MaxDigits + 2;
            string dividend = a.Digits + new string('0', extra);
            StringBuilder q = new StringBuilder();
            string rem = "";
            foreach (char c in dividend)
            {
                rem = (rem + c).TrimStart('0');
                int d = 0;
                while (CompareMagnitude(rem, b.Digits) >= 0)
                {
                    rem = SubDigits(rem, b.Digits);
                    d++;
                }
                q.Append((char)('0' + d));
            }
            string digits = q.ToString().TrimStart('0');
            int places = extra + a.Places - b.Places;
            if (places < 0)
            {
                digits += new string('0', -places);
                places = 0;
            }
            if (digits.Length < places) digits = digits.PadLeft(places, '0');
            string intPart = digits.Substring(0, digits.Length - places);
            string frac = digits.Substring(digits.Length - places);
            int keep = MaxDigits - intPart.TrimStart('0').Length;
            if (intPart.TrimStart('0').Length == 0)
            {
                int lead = 0;
                while (lead < frac.Length && frac[lead] == '0') lead++;
                keep = lead + MaxDigits;
            }
            frac = RoundText(frac, Math.Min(keep, MaxDigits), ref intPart);
            return Make(a.Neg != b.Neg, intPart, frac);
        }

        public static TBcd operator *(TBcd A, double B)
        {
            return A * (TBcd)B;
        }

        public static TBcd operator *(TBcd A, string B)
        {
            return A * Parse(B);
        }

        public static TBcd operator /(TBcd A, double B)
        {
            return A / (TBcd)B;
        }

        public static TBcd operator /(TBcd A, string B)
        {
            return A / Parse(B);
        }

        public static TBcd StringMultiply(string A, string B)
        {
            return Parse(A) * Parse(B);
        }

        public static TBcd StringDivide(string A, string B)
        {
            return Parse(A) / Parse(B);
        }

        /// <summary>-1, 0 or 1.</summary>
        public static int Compare(TBcd A, TBcd B)
        {
            Num a = A.ToNum(), b = B.ToNum();
            bool az = a.Digits.Length == 0, bz = b.Digits.Length == 0;
            if (az && bz) return 0;
            if (a.Neg != b.Neg || az || bz)
            {
                int sa = az ? 0 : (a.Neg ? -1 : 1), sb = bz ? 0 : (b.Neg ? -1 : 1);
                return Math.Sign(sa - sb);
            }
            int places = Math.Max(a.Places, b.Places);
            int c = CompareMagnitude(a.Digits + new string('0', places - a.Places), b.Digits + new string('0', places - b.Places));
            return a.Neg ? -c : c;
        }
    }
}
