// Stand-in for the runtime library's StrUtils unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Elrevia.Vcl.Units
{
    public sealed class StrUtils
    {
        static StrUtils()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>The first Count characters (all of them when Count is larger; none when Count &lt; 1).</summary>
        public static string LeftStr(string AText, int ACount)
        {
            AText = AText ?? "";
            if (ACount <= 0) return "";
            return ACount >= AText.Length ? AText : AText.Substring(0, ACount);
        }

        public static string RightStr(string AText, int ACount)
        {
            AText = AText ?? "";
            if (ACount <= 0) return "";
            return ACount >= AText.Length ? AText : AText.Substring(AText.Length - ACount);
        }

        /// <summary>ACount characters from the 1-based AStart, clamped to the text.</summary>
        public static string MidStr(string AText, int AStart, int ACount)
        {
            AText = AText ?? "";
            if (AStart < 1) AStart = 1;
            if (ACount <= 0 || AStart > AText.Length) return "";
            if (ACount > AText.Length - AStart + 1) ACount = AText.Length - AStart + 1;
            return AText.Substring(AStart - 1, ACount);
        }

        public static string ReverseString(string AText)
        {
            if (string.IsNullOrEmpty(AText)) return "";
            char[] a = AText.ToCharArray();
            Array.Reverse(a);
            return new string(a);
        }

        public static string IfThen(bool AValue, string ATrue, string AFalse = "")
        {
            return AValue ? ATrue : AFalse;
        }

        /// <summary>1-based position of SubStr in S at or after Offset; 0 when absent or Offset is out of range.</summary>
        public static int PosEx(string SubStr, string S, int Offset = 1)
        {
            if (string.IsNullOrEmpty(SubStr) || string.IsNullOrEmpty(S) || Offset < 1 || Offset > S.Length) return 0;
            return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Case-sensitive: does AText start with ASubText.</summary>
        public static bool AnsiStartsStr(string ASubText, string AText)
        {
            ASubText = ASubText ?? "";
            AText = AText ?? "";
            return AText.Length >= ASubText.Length && string.CompareOrdinal(AText, 0, ASubText, 0, ASubText.Length) == 0;
        }

        public static string DupeString(string AText, int ACount)
        {
            if (ACount <= 0 || string.IsNullOrEmpty(AText)) return "";
            StringBuilder sb = new StringBuilder(AText.Length * ACount);
            for (int i = 0; i < ACount; i++) sb.Append(AText);
            return sb.ToString();
        }
    }
}
