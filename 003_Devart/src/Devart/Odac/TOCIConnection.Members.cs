/*
 * Reads the Oracle server's version banner into a field the first time it is asked for on a
 * connected session, using a temporary unmanaged buffer.
 */
using System;
using System.Runtime.InteropServices;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class TOCIConnection
	{
		/// <summary>
		/// The server's version banner, read once per connection (OCIServerVersion; an OCI 7
		/// connection asks through a service context made from its login data area).
		/// </summary>
		public override string GetServerVersionFull()
		{
			// A cached banner is returned with no server call; while unconnected, an unset banner
			// is returned as it stands.
			if (string.IsNullOrEmpty(this.FOracleVersionFull) && this.FConnected)
			{
				// Room for 512 characters; a 2-byte character size gives 1024 bytes.
				int Size = 512 * Devart.Odac.Units.OraCallUni.SizeOfCharOCI(this.FUnicodeEnv);
				IntPtr Buf = Marshal.AllocHGlobal(Size);
				try
				{
					// A zero terminator goes in first so the buffer reads as empty if nothing is
					// written.
					Marshal.WriteInt16(Buf, 0);
					if (this.FOCICallStyle == TOCICallStyle.OCI73)
					{
						IntPtr SvcCtx = IntPtr.Zero;
						this.Check(Devart.Odac.Units.OraCallUni.OCILdaToSvcCtx(ref SvcCtx, this.hOCIError, (IntPtr)this.LDA));
						try
						{
							this.Check(Devart.Odac.Units.OraCallUni.OCIServerVersion(SvcCtx, this.hOCIError, Buf, (uint)Size, 3));
						}
						finally
						{
							// Runs in finally so the login data area gets its context back even
							// when the version call fails.
							this.Check(Devart.Odac.Units.OraCallUni.OCISvcCtxToLda(SvcCtx, this.hOCIError, (IntPtr)this.LDA));
						}
					}
					else
					{
						this.CheckOCI80();
						this.Check(Devart.Odac.Units.OraCallUni.OCIServerVersion(this.hSvcCtx, this.hOCIError, Buf, (uint)Size, 3));
					}
					this.FOracleVersionFull = Devart.Odac.Units.OraCallUni.PtrToStringOCI(Buf, this.FUnicodeEnv);
				}
				finally
				{
					Marshal.FreeHGlobal(Buf);
				}
			}
			string Result = this.FOracleVersionFull;
			return Result;
		}
	}
}
