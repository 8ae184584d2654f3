using System;

namespace OraNetUni
{
	/// <summary>Month numbers in Roman numerals (I..XII), for the RM date format element.</summary>
	internal static class RomanNumerals
	{
		internal static readonly string[] Rom = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII" };
	}

	/// <summary>
	/// Scaling steps for converting a double to base-100 digits: each row is {n, 100^n, 100^-n}
	/// for n = 128, 64, ..., 1, so the exponent is found by at most eight multiplications.
	/// </summary>
	internal static class fq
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

namespace OraNetUni
{
	/// <summary>OCI attribute numbers the direct protocol's handles answer.</summary>
	internal static class OCIValues
	{
		/// <summary>OCI_ATTR_ENV: the environment a handle belongs to.</summary>
		internal const uint OCI_ATTR_ENV = 5;
	}

	/// <summary>
	/// The fixed byte sequences the client sends with its version information and its logon
	/// request. Their contents are not in this repository (the logon itself is not supported by
	/// the direct protocol here, see OraLogonObjects.cs), so they are empty.
	/// </summary>
	internal static class ClientInfoConstants
	{
		internal static readonly byte[] proCliVerTTC81 = new byte[0];
		internal static readonly byte[] proCliStrTTC81 = new byte[0];
	}

	/// <summary>The fixed byte sequences of the logon request; see ClientInfoConstants.</summary>
	internal static class AuthConstants
	{
		internal static readonly byte[] AuthSessionInfo = new byte[0];
		internal static readonly byte[] AuthProgramName = new byte[0];
		internal static readonly byte[] AuthTrailer = new byte[0];
	}
}
