using System;
using System.Runtime.InteropServices;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The members OraConnection lacks, as the UniDac provider's TOCIConnection has them.
	public partial class OraConnection
	{
		public override void Disconnect()
		{
			if (this.FConnected)
			{
				NlsParamKind ParamType;
				try
				{
					if (this.FOCICallStyle == CallStyleKind.OCI73)
					{
						// FConnected is cleared before the logoff call. If logoff throws, the
						// object is still left disconnected and the finally block still runs.
						this.FConnected = false;
						try
						{
							if (this.FNativeConnection)
							{
								this.Check(Devart.Odac.Units.OraCall.ologof((IntPtr)this.LDA));
							}
						}
						finally
						{
							if (this.HDA != IntPtr.Zero)
							{
								Marshal.FreeHGlobal(this.HDA);
							}
							if ((IntPtr)this.LDA != IntPtr.Zero && this.FNativeConnection)
							{
								Marshal.FreeHGlobal((IntPtr)this.LDA);
							}
							this.HDA = IntPtr.Zero;
							this.LDA = (CdaHandle)IntPtr.Zero;
						}
					}
					else if (this.FOCICallStyle == CallStyleKind.OCI80)
					{
						this.FConnected = false;
						try
						{
							switch (this.FConnectionType)
							{
								case ConnectionTypeKind.ctDefault:
									// Handles adopted through SetLDA or SetSvcCtx are not native.
									// Their session is not ended and their server is not detached
									// here.
									if (this.FNativeConnection)
									{
										if (Devart.Odac.Units.OraObjects.ObjectTypes != null)
										{
											Devart.Odac.Units.OraObjects.ObjectTypes.ClearTypes(this.hSvcCtx, this.FDisconnectMode);
										}
										if (this.hOCIError != IntPtr.Zero)
										{
											this.Check(Devart.Odac.Units.OraCall.OCISessionEnd(this.hSvcCtx, this.hOCIError, this.hSession, 0));
										}
										if (this.hServer != IntPtr.Zero)
										{
											this.Check(Devart.Odac.Units.OraCall.OCIServerDetach(this.hServer, this.hOCIError, 0));
										}
									}
									break;
								case ConnectionTypeKind.ctOCIPooled:
									this.Check(Devart.Odac.Units.OraCall.OCISessionRelease(this.hSvcCtx, this.hOCIError, IntPtr.Zero, 0, 0));
									this.hSvcCtx = IntPtr.Zero;
									break;
								case ConnectionTypeKind.ctMTSPooled:
									this.MTSCheck(Devart.Odac.Units.OraCall.OraMTSSvcRel(this.hSvcCtx));
									this.hSvcCtx = IntPtr.Zero;
									break;
							}
						}
						finally
						{
							if (this.hOCIAuthInfo != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCall.OCIHandleFree(this.hOCIAuthInfo, 9);
							}
							if (this.hSession != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCall.OCIHandleFree(this.hSession, 9);
							}
							if (this.hServer != IntPtr.Zero)
							{
								Devart.Odac.Units.OraCall.OCIHandleFree(this.hServer, 8);
							}
							if (this.hSvcCtx != IntPtr.Zero && this.FNativeConnection)
							{
								Devart.Odac.Units.OraCall.OCIHandleFree(this.hSvcCtx, 3);
							}
							this.hOCIAuthInfo = IntPtr.Zero;
							this.hSession = IntPtr.Zero;
							this.hServer = IntPtr.Zero;
							this.hSvcCtx = IntPtr.Zero;
							this.hOCIError = IntPtr.Zero;
							this.hOCIEnv = IntPtr.Zero;
							if ((IntPtr)this.LDA != IntPtr.Zero && this.FNativeConnection)
							{
								Marshal.FreeHGlobal((IntPtr)this.LDA);
								this.LDA = (CdaHandle)IntPtr.Zero;
							}
						}
					}
					else
					{
						this.CheckOCI();
					}
				}
				finally
				{
					this.FNativeConnection = true;
					this.FOracleVersionFull = "";
					this.FOracleVersionSt = "";
					this.FOracleVersion = 0;
					this.FCachedSchema = "";
					this.FMaxStringSize = 0;
					this.FCharsetId = 0;
					if (this.FQueryCharLength)
					{
						this.FCharLength = 0;
					}
					ParamType = NlsParamKind.nlsDateLanguage;
					do
					{
						if (!this.FNlsParams[(int)ParamType].IsUserDefined)
						{
							this.FNlsParams[(int)ParamType].Value = "";
						}
						ParamType = ((NlsParamKind)((int)ParamType + 1));
					}
					while (ParamType <= NlsParamKind.nlsTimeStampTZFormat);
					// Pairs with the increment in SetupConnection made for this connection.
					Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClasses.ActiveConnectionsCount);
				}
			}
		}

		/// <summary>
		/// The server's version banner, read once per connection (OCIServerVersion; an OCI 7
		/// connection asks through a service context made from its login data area).
		/// </summary>
		public override string GetServerVersionFull()
		{
			if (string.IsNullOrEmpty(this.FOracleVersionFull) && this.FConnected)
			{
				int Size = 512 * Devart.Odac.Units.OraCall.SizeOfCharOCI(this.FUnicodeEnv);
				IntPtr Buf = Marshal.AllocHGlobal(Size);
				try
				{
					Marshal.WriteInt16(Buf, 0);
					if (this.FOCICallStyle == CallStyleKind.OCI73)
					{
						IntPtr SvcCtx = IntPtr.Zero;
						this.Check(Devart.Odac.Units.OraCall.OCILdaToSvcCtx(ref SvcCtx, this.hOCIError, (IntPtr)this.LDA));
						try
						{
							this.Check(Devart.Odac.Units.OraCall.OCIServerVersion(SvcCtx, this.hOCIError, Buf, (uint)Size, 3));
						}
						finally
						{
							this.Check(Devart.Odac.Units.OraCall.OCISvcCtxToLda(SvcCtx, this.hOCIError, (IntPtr)this.LDA));
						}
					}
					else
					{
						this.CheckOCI80();
						this.Check(Devart.Odac.Units.OraCall.OCIServerVersion(this.hSvcCtx, this.hOCIError, Buf, (uint)Size, 3));
					}
					this.FOracleVersionFull = Devart.Odac.Units.OraCall.PtrToStringOCI(Buf, this.FUnicodeEnv);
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
