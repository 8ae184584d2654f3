using System;
using Elrevia.Delphi;

namespace OraNetUni
{
	internal partial class NetConnectionHandle
	{
		/// <summary>Reads Count bytes as a string (as ReadFixedBytes does for bytes).</summary>
		public AnsiString ReadFixedString(int Count)
		{
			AnsiString Result = default(AnsiString);
			Result.Data = ReadFixedBytes(Count);
			return Result;
		}
	}
}
