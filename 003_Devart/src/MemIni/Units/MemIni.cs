using System.Runtime.CompilerServices;

namespace MemIni.Units
{
    public sealed class MemIni
    {
        static MemIni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// Field Index of a translation line "ID&lt;Delim&gt;lang1&lt;Delim&gt;lang2...": 0 is the
        /// identifier, n the text of language n. The line ends at the first line break; line
        /// breaks before it are skipped, so S may be the rest of a whole text from a match. A
        /// missing field gives "".
        /// </summary>
        public static string ExtractTranslation(string S, byte Delim, int Index)
        {
            string result = "";
            int Len = S != null ? S.Length : 0;
            int I = 0;
            while (I < Len && (S[I] == '\r' || S[I] == '\n'))
            {
                I++;
            }
            int Field = 0;
            int Start = I;
            for (; I < Len; I++)
            {
                char C = S[I];
                if (C == '\r' || C == '\n')
                {
                    break;
                }
                if (C == (char)Delim)
                {
                    if (Field == Index)
                    {
                        return S.Substring(Start, I - Start);
                    }
                    Field++;
                    Start = I + 1;
                }
            }
            if (Field == Index)
            {
                result = S.Substring(Start, I - Start);
            }
            return result;
        }

        /// <summary>
        /// Position (from 1) of the first occurrence of SubStr in Str, or 0 when there is none.
        /// </summary>
        public static int SearchBM(string SubStr, string Str)
        {
            if (string.IsNullOrEmpty(SubStr) || string.IsNullOrEmpty(Str))
            {
                return 0;
            }
            return Str.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
        }
    }
}
