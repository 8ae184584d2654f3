using System;

namespace OraNet
{
	/// <summary>Month numbers in Roman numerals (I..XII), for the RM date format element.</summary>
	internal static class RomanTable
	{
		internal static readonly string[] Rom = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };
	}

	/// <summary>
	/// Scaling steps for converting a double to base-100 digits: each row is {n, 100^n, 100^-n}
	/// for n = 128, 64, ..., 1, so the exponent is found by at most eight multiplications.
	/// </summary>
	internal static class OraDataReader
	{
		internal static readonly double[,] powerTable =
		{
			{ 128, 1e256, 1e-256 },
			{ 64, 1e128, 1e-128 },
			{ 32, 1e64, 1e-64 },
			{ 16, 1e32, 1e-32 },
			{ 8, 1e16, 1e-16 },
			{ 4, 1e8, 1e-8 },
			{ 2, 1e4, 1e-4 },
			{ 1, 1e2, 1e-2 },
		};
	}
}
