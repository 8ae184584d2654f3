using System;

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
