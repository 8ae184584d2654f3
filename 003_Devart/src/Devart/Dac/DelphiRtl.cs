/*
 * Provides a 1-based substring copy that clamps out-of-range arguments instead of throwing, and a
 * helper that throws an Exception whose message carries a source file and line.
 */
namespace Devart.Dac
{
  using System;

  internal static class DelphiRtl
  {
    internal static string Copy(string S, int Index, int Count)
    {
      if (S == null)
        return "";
      if (Index < 1)
        Index = 1;
      if (Count <= 0 || Index > S.Length)
        return "";
      if (Count > S.Length - Index + 1)
        Count = S.Length - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    internal static void AssertFailed(string Message, string FileName, int LineNumber)
    {
      throw new Exception(String.Format("{0} ({1}, line {2})", Message, FileName, LineNumber));
    }
  }
}
