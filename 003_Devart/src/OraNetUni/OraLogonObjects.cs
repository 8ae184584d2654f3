using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace OraNetUni
{
	// The two logon exchanges of the direct protocol that NetStreamChannel.Connect and
	// ChangePassword pick by protocol version: OraParameterObject from version 5 on (it also
	// changes passwords), OraStatementObject before. Their key derivation and message layout are
	// not in this repository, so every step raises the direct protocol's "not supported" error
	// (NetStreamChannel.HandleError turns it into an OCI error).

	[TUnitName("OraNetUni")]
	internal partial class OraStatementObject : CryptoBase
	{
		public OraStatementObject(NetStreamChannel engine) : base(engine)
		{
		}

		protected internal override byte[] Transform(AnsiString keyText, AnsiString extraText, AnsiString dataText, bool flag)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return null;
		}

		protected internal override void WriteBlock(byte kind, AnsiString keyText, AnsiString extraText, AnsiString dataText, uint length)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
		}

		protected internal override int ApplyKeyByte(byte kind, IntPtr buffer)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return -1;
		}

		public override void SetKey(AnsiString keyText, int length)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
		}

		public override int GetKeySize(IntPtr buffer)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return -1;
		}

		public override void SetIdentity(AnsiString keyText, AnsiString extraText, int length)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
		}

		public override int GetBlockLength(IntPtr buffer)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return -1;
		}

		static OraStatementObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}

	/// <summary>The logon exchange from version 5 on: OraStatementObject's steps, and the password change.</summary>
	[TUnitName("OraNetUni")]
	internal partial class OraParameterObject : OraStatementObject
	{
		public OraParameterObject(NetStreamChannel engine) : base(engine)
		{
		}

		public void SetPasswordChange(AnsiString UserName, AnsiString OldPassword, AnsiString NewPassword, int Mode)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
		}

		public int GetPasswordChangeResult(IntPtr errorHandle)
		{
			OraNetUni.Units.OraNetUni.RaiseNotSupported();
			return -1;
		}

		static OraParameterObject()
		{
			RuntimeHelpers.RunClassConstructor(typeof(OraNetUni.Units.OraNetUni).TypeHandle);
		}
	}
}
