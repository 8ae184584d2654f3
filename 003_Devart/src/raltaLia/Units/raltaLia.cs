using System;
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace raltaLia.Units
{
    public sealed class raltaLia
    {
        /// <summary>
        /// A length-prefixed byte string: Data[0] is the length, the bytes follow.
        /// </summary>
        public struct TShortStringConst
        {
            public byte[] Data;

            public TShortStringConst(string S)
            {
                byte[] Bytes = Encoding.Default.GetBytes(S ?? "");
                Data = new byte[Bytes.Length + 1];
                Data[0] = (byte)Bytes.Length;
                Array.Copy(Bytes, 0, Data, 1, Bytes.Length);
            }
        }

        /// <summary>
        /// The string type kinds.
        /// </summary>
        public const global::raltaLia.TypeKindSet tkStrings = global::raltaLia.TypeKindSet.tkString | global::raltaLia.TypeKindSet.tkLString | global::raltaLia.TypeKindSet.tkWString;

        /// <summary>
        /// The property (for stMultiLines the property type) each string kind translates,
        /// indexed by TStringsType; "" for the kinds that are not read from component properties.
        /// </summary>
        public static readonly string[] PropNames = new string[] { "Caption", "Hint", "DisplayLabel", "Font", "TStrings", "", "", "", "", "", "Font", "Items" };

        /// <summary>
        /// The section of each string kind in a translation text file: the kind's name without
        /// its "st" prefix, as GetPropListByType names the lists.
        /// </summary>
        public static readonly string[] IniNames = new string[] { "Captions", "Hints", "DisplayLabels", "Fonts", "MultiLines", "DlgsCaptions", "Strings", "OtherStrings", "Locales", "Collections", "CharSets", "ListView_TreeView_Items" };

        /// <summary>
        /// Names of the 15 locale entries, in the order of TsiCustomLang.MyLocales.
        /// </summary>
        public static readonly string[] LocalesNames = new string[] { "CurrencyString", "ThousandSeparator", "DecimalSeparator", "DateSeparator", "ShortDateFormat", "LongDateFormat", "TimeSeparator", "TimeAMString", "TimePMString", "ShortTimeFormat", "LongTimeFormat", "ShortMonthNames", "LongMonthNames", "ShortDayNames", "LongDayNames" };

        /// <summary>
        /// String properties the caption, hint and display-label kinds handle, which the
        /// other-strings scan leaves to them.
        /// </summary>
        public static readonly string[] HookedProps = new string[] { "Caption", "Hint", "DisplayLabel" };

        /// <summary>
        /// TStrings descendants handled as multi-line strings besides TStrings itself; the
        /// starting content of StringsTypes.
        /// </summary>
        public static readonly TShortStringConst[] AdditionalNames = new TShortStringConst[] { new TShortStringConst("TStringList"), new TShortStringConst("TWideStrings") };

        /// <summary>
        /// Names and values of the font character sets (parallel arrays of 19 entries).
        /// </summary>
        public static readonly string[] CHARSETSTR = new string[] { "ANSI_CHARSET", "DEFAULT_CHARSET", "SYMBOL_CHARSET", "MAC_CHARSET", "SHIFTJIS_CHARSET", "HANGEUL_CHARSET", "JOHAB_CHARSET", "GB2312_CHARSET", "CHINESEBIG5_CHARSET", "GREEK_CHARSET", "TURKISH_CHARSET", "VIETNAMESE_CHARSET", "HEBREW_CHARSET", "ARABIC_CHARSET", "BALTIC_CHARSET", "RUSSIAN_CHARSET", "THAI_CHARSET", "EASTEUROPE_CHARSET", "OEM_CHARSET" };

        public static readonly byte[] CHARSETVALS = new byte[] { 0, 1, 2, 77, 128, 129, 130, 134, 136, 161, 162, 163, 177, 178, 186, 204, 222, 238, 255 };

        /// <summary>
        /// ANSI code page of each entry of CHARSETVALS (0: the system's default).
        /// </summary>
        private static readonly int[] CHARSETCODEPAGES = new int[] { 1252, 0, 0, 10000, 932, 949, 1361, 936, 950, 1253, 1254, 1258, 1255, 1256, 1257, 1251, 874, 1250, 0 };

        static raltaLia()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::MemIni.Units.MemIni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private static bool InSet(char C, byte[] Chars)
        {
            int Code = C;
            return Code < 256 && Chars != null && (Code >> 3) < Chars.Length && (Chars[Code >> 3] & (1 << (Code & 7))) != 0;
        }

        /// <summary>
        /// Position (from 1) where field N (from 1) of S starts, the fields being separated by
        /// each character of the set WordDelims (empty fields count); 0 when S has fewer fields.
        /// </summary>
        public static int WordPosition(int N, string S, byte[] WordDelims)
        {
            int Len = S != null ? S.Length : 0;
            if (N < 1 || (Len == 0 && N > 1))
            {
                return 0;
            }
            int Field = 1;
            if (Field == N)
            {
                return 1;
            }
            for (int I = 0; I < Len; I++)
            {
                if (InSet(S[I], WordDelims))
                {
                    Field++;
                    if (Field == N)
                    {
                        return I + 2;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Field N (from 1) of S, the fields being separated by each character of WordDelims;
        /// "" when S has fewer fields.
        /// </summary>
        public static string ExtractWord(int N, string S, byte[] WordDelims)
        {
            int Start = WordPosition(N, S, WordDelims);
            if (Start == 0)
            {
                return "";
            }
            int I = Start - 1;
            while (I < S.Length && !InSet(S[I], WordDelims))
            {
                I++;
            }
            return S.Substring(Start - 1, I - Start + 1);
        }

        /// <summary>
        /// How many characters of S are in the set Chars.
        /// </summary>
        public static int CharCount(string S, byte[] Chars)
        {
            int Result = 0;
            if (S != null)
            {
                foreach (char C in S)
                {
                    if (InSet(C, Chars))
                    {
                        Result++;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// S with every occurrence of Srch replaced by Replace; IgnoreCase compares without regard
        /// to case.
        /// </summary>
        public static string ReplaceStr(string S, string Srch, string Replace, bool IgnoreCase)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(Srch))
            {
                return S ?? "";
            }
            StringComparison Comparison = IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            StringBuilder Result = new StringBuilder();
            int Start = 0;
            int P = S.IndexOf(Srch, Comparison);
            while (P >= 0)
            {
                Result.Append(S, Start, P - Start).Append(Replace);
                Start = P + Srch.Length;
                P = S.IndexOf(Srch, Start, Comparison);
            }
            Result.Append(S, Start, S.Length - Start);
            return Result.ToString();
        }

        /// <summary>
        /// The object a class-typed property holds; null without an instance or a property.
        /// </summary>
        public static object siGetObjectProp(object Instance, System.Reflection.MemberInfo PropInfo)
        {
            if (Instance == null || PropInfo == null)
            {
                return null;
            }
            return global::Elrevia.Vcl.Units.TypInfo.GetObjectProp(Instance, PropInfo);
        }

        /// <summary>
        /// True when the file starts with the header of the binary translation files.
        /// </summary>
        public static bool siIsBinaryFile(string FileName)
        {
            bool Result = false;
            if (!string.IsNullOrEmpty(FileName) && System.IO.File.Exists(FileName))
            {
                global::raltaLia.TSIBFileManager Manager = new global::raltaLia.TSIBFileManager();
                try
                {
                    byte[] Header = Encoding.Default.GetBytes(Manager.SIBHeader);
                    byte[] Buffer = new byte[Header.Length];
                    using (System.IO.FileStream Stream = System.IO.File.OpenRead(FileName))
                    {
                        int Count = Stream.Read(Buffer, 0, Buffer.Length);
                        Result = Count == Header.Length;
                        for (int I = 0; Result && I < Count; I++)
                        {
                            Result = Buffer[I] == Header[I];
                        }
                    }
                }
                finally
                {
                    Manager.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// S with the case of every letter swapped.
        /// </summary>
        public static string siFlipCase(string S)
        {
            if (string.IsNullOrEmpty(S))
            {
                return S ?? "";
            }
            char[] Chars = S.ToCharArray();
            for (int I = 0; I < Chars.Length; I++)
            {
                Chars[I] = char.IsUpper(Chars[I]) ? char.ToLower(Chars[I]) : char.ToUpper(Chars[I]);
            }
            return new string(Chars);
        }

        /// <summary>
        /// S lengthened by Percent per cent with PaddingChar, the padding spread from the end of
        /// the text towards its start.
        /// </summary>
        public static string siExpandStringByChars(string S, int Percent, char PaddingChar)
        {
            string Result = S ?? "";
            int Count = Result.Length * Percent / 100;
            int Position = Result.Length;
            for (int I = 0; I < Count; I++)
            {
                Result = Result.Insert(Position, PaddingChar.ToString());
                Position -= 1;
                if (Position <= 0)
                {
                    Position = Result.Length;
                }
            }
            return Result;
        }

        /// <summary>
        /// The text of the ANSI bytes of AStr read in the code page of the character set Charset
        /// (the system's default when the code page is unknown or unavailable).
        /// </summary>
        public static string AnsiStringToWideStringCP(AnsiString AStr, TFontCharset Charset)
        {
            byte[] Data = AStr.Data ?? new byte[0];
            int CodePage = 0;
            for (int I = 0; I < CHARSETVALS.Length; I++)
            {
                if (CHARSETVALS[I] == (byte)Charset)
                {
                    CodePage = CHARSETCODEPAGES[I];
                    break;
                }
            }
            Encoding Encoding = Encoding.Default;
            if (CodePage != 0)
            {
                try
                {
                    Encoding = Encoding.GetEncoding(CodePage);
                }
                catch (Exception)
                {
                    Encoding = Encoding.Default;
                }
            }
            return Encoding.GetString(Data);
        }
    }
}
