/*
 * Manages an Oracle session's lifecycle on OraConnection: logging off, reading the server banner
 * and NLS session settings, setting the client identifier, and taking a session from an OCI
 * session pool. Each method branches on FOCICallStyle (OCI73 or OCI80) or FConnectionType and
 * hands every OCI status to Check. Disconnect releases the handles and clears the cached version,
 * charset and non-user-defined NLS values. GetServerVersionFull and GetSessionParameters refill
 * those values while connected. GetSessionParameters and SetClientIdentifier run their PL/SQL
 * through the command returned by GetCommand.
 */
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
				// Captured before the outer finally resets FNativeConnection to true, so the
				// active-connection count is decremented only for a connection that was native at
				// entry.
				bool Native = this.FNativeConnection;
				try
				{
					if (this.FOCICallStyle == CallStyleKind.OCI73)
					{
						// Cleared before logoff, so a failing ologof still leaves the connection
						// marked disconnected.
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
							// The login data area is freed only for a native connection. The host
							// data area is freed whenever it is set.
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
									if (this.FNativeConnection)
									{
										// The shared object-type cache is cleared for this service
										// context before the session ends.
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
									// The pooled session goes back to its pool. Zeroing hSvcCtx
									// keeps the cleanup below from freeing it.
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
							// Runs even when ending or releasing the session throws. Each handle
							// is freed if set, then every handle field is zeroed so that a later
							// connect starts clean.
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
							// The service context is freed only for a native connection.
							if (this.hSvcCtx != IntPtr.Zero && this.FNativeConnection)
							{
								Devart.Odac.Units.OraCall.OCIHandleFree(this.hSvcCtx, 3);
							}
							if (this.FFoCtx != IntPtr.Zero)
							{
								Devart.Dac.Units.MemUtils.FreeGCHandle(this.FFoCtx);
								this.FFoCtx = IntPtr.Zero;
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
						// Neither call style matched, so CheckOCI runs and no handle is released.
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
					// Walks every NLS kind from nlsDateLanguage through nlsTimeStampTZFormat and
					// blanks those the user did not set, so they are re-read on the next connect.
					do
					{
						if (!this.FNlsParams[(int)ParamType].IsUserDefined)
						{
							this.FNlsParams[(int)ParamType].Value = "";
						}
						ParamType = ((NlsParamKind)((int)ParamType + 1));
					}
					while (ParamType <= NlsParamKind.nlsTimeStampTZFormat);
					if (Native)
					{
						Elrevia.Vcl.Units.SysUtils.InterlockedDecrement(ref Devart.Odac.Units.OraClasses.ActiveConnectionsCount);
					}
				}
			}
		}

		/// <summary>
		/// The server's version banner, read once per connection (OCIServerVersion; an OCI 7
		/// connection asks through a service context made from its login data area).
		/// </summary>
		public override string GetServerVersionFull()
		{
			// The banner is cached. It is fetched only while connected and when the cache is
			// empty, which Disconnect restores.
			if (string.IsNullOrEmpty(this.FOracleVersionFull) && this.FConnected)
			{
				// Room for 512 characters in the environment's character width.
				int Size = 512 * Devart.Odac.Units.OraCall.SizeOfCharOCI(this.FUnicodeEnv);
				IntPtr Buf = Marshal.AllocHGlobal(Size);
				try
				{
					// Pre-terminates the buffer, so that if the call writes nothing the result
					// reads as empty.
					Marshal.WriteInt16(Buf, 0);
					if (this.FOCICallStyle == CallStyleKind.OCI73)
					{
						IntPtr SvcCtx = IntPtr.Zero;
						// OCI 7 has no service context, so one is made from the LDA and turned
						// back into the LDA in the finally block, even if the version call fails.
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
	
		internal void GetSessionParameters()
		{
			if (this.FConnected && !Devart.Odac.Units.OraCall.OCILite)
			{
				OraParam Param;
				OraCommand Command = this.GetCommand();
				this.FCharsetId = 0;

				bool HasCharset;
				// The charset lookup runs only when a charset name is set and the version is at
				// least 8000.
				if (string.IsNullOrEmpty(this.FCharset) || this.GetOracleVersion() < 8000)
				{
					HasCharset = false;
				}
				else
				{
					HasCharset = true;
				}

				string SQL = "declare" + 
				             "  cursor NlsParamsCursor is" +  
				             "    SELECT * FROM nls_session_parameters;" +  
				             "begin" +  
				             "  SELECT Nvl(Lengthb(Chr(16777216)), Nvl(Lengthb(Chr(65536)), Nvl(Lengthb(Chr(256)), 1))), Nvl(Lengthb(Chr(1)), 1)" +
				             "    INTO :MaxCharLength, :MinCharLength FROM dual;" +
				             "  for NlsRecord in NlsParamsCursor loop" +
				             "    if NlsRecord.parameter = 'NLS_DATE_LANGUAGE' then" +
				             "      :NlsDateLanguage := NlsRecord.value;" +
				             "    elsif NlsRecord.parameter = 'NLS_DATE_FORMAT' then" +
				             "      :NlsDateFormat := NlsRecord.value;" +
				             "    elsif NlsRecord.parameter = 'NLS_NUMERIC_CHARACTERS' then" +
				             "      :NlsNumericCharacters := NlsRecord.value;";
				
				// Timestamp formats are queried only for versions of at least 8000.
				if (this.GetOracleVersion() >= 8000)
				{
					SQL = SQL + 
					      "    elsif NlsRecord.parameter = 'NLS_TIMESTAMP_FORMAT' then" +
					      "      :NlsTimeStampFormat := NlsRecord.value;" +
					      "    elsif NlsRecord.parameter = 'NLS_TIMESTAMP_TZ_FORMAT' then" +
					      "      :NlsTimeStampTZFormat := NlsRecord.value;";
				}

				SQL = SQL + 
				      "    end if;" +
				      "  end loop;";

				if (HasCharset)
				{
					SQL = SQL + 
					      "  SELECT NLS_CHARSET_ID";

					if (this.GetOracleVersion() >= 9000)
					{
						SQL = SQL + "(cast(:Charset as Varchar2(50)))";
					}
					else
					{
						SQL = SQL + "(:Charset)";
					}

					SQL = SQL + " INTO :CharsetId FROM dual;";
				}
				SQL = SQL + "end;";
				Command.SetSQL(SQL);

				// Every bind starts as a size-40 output parameter. The lines below then change the
				// length and charset-id binds and turn the charset bind into an input.
				int I;
				{
					int _stop = Command.Params.Count - 1;
					if (_stop >= 0)
					{
						I = 0;
						do
						{
							Param = this.FCommand.Params[I] as OraParam;
							Param.SetDataType(1);
							Param.SetParamType(Devart.Dac.TParamDirection.pdOutput);
							Param.SetSize(40);
							I++;
						}
						while (I != _stop + 1);
					}
				}
				// Bind positions follow their order in the SQL: 0 and 1 for the lengths, 2 to 4
				// for date language, date format and numeric characters, and 5 and 6 for the
				// timestamp formats. Because HasCharset requires version 8000 or higher, the
				// timestamp binds always exist when it is true, so the charset is at 7 and its id
				// at 8.
				Command.GetParam(0).SetDataType(4);
				Command.GetParam(1).SetDataType(4);
				if (HasCharset)
				{
					Command.GetParam(7).SetParamType(Devart.Dac.TParamDirection.pdInput);
					Command.GetParam(7).SetValue(this.FCharset);
					Command.GetParam(8).SetDataType(4);
				}

				try
				{
					// Errors from the block are ignored, so the values read below fall back to
					// their null defaults.
					Command.Execute(1);
				}
				catch (Exception)
				{
				}

				object V;

				V = this.FCommand.GetParam(0).GetValue();
				// A null length result, including one left by a failed run, falls back to 1.
				if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
				{
					this.FMaxCharLength = 1;
				}
				else
				{
					this.FMaxCharLength = Convert.ToUInt16(V);
				}

				V = this.FCommand.GetParam(1).GetValue();
				if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
				{
					this.FMinCharLength = 1;
				}
				else
				{
					this.FMinCharLength = Convert.ToUInt16(V);
				}

				// FCharLength follows the server's maximum only when FQueryCharLength is set.
				if (this.FQueryCharLength)
				{
					this.FCharLength = this.FMaxCharLength;
				}
				
				this.FNlsParams[(int)NlsParamKind.nlsDateLanguage].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(2).GetValue());
				this.FNlsParams[(int)NlsParamKind.nlsDateFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(3).GetValue());
				this.FNlsParams[(int)NlsParamKind.nlsNumericCharacters].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(4).GetValue());
				
				if (this.GetOracleVersion() >= 8000)
				{
					this.FNlsParams[(int)NlsParamKind.nlsTimeStampFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(5).GetValue());
					this.FNlsParams[(int)NlsParamKind.nlsTimeStampTZFormat].Value = Devart.Dac.Units.CRFunctions._VarToStr(Command.GetParam(6).GetValue());
				}

				if (HasCharset)
				{
					V = Command.GetParam(8).GetValue();
					// A null id means the server did not recognise FCharset, which is raised as an
					// error.
					if (Elrevia.Vcl.Units.Variants.VarIsNull(V))
					{
						this.RaiseError("Cannot find charset " + this.FCharset);
					}
					this.FCharsetId = Convert.ToUInt16(V);
				}
			}
			return;
		}

		protected internal void SetClientIdentifier()
		{
			string TrimmedIdentifier = Elrevia.Vcl.Units.SysUtils.TrimLeft(this.FClientIdentifier);
			// Leading spaces are trimmed before the check, so "  :x" is rejected too. The stored
			// identifier itself keeps its spaces.
			if (!string.IsNullOrEmpty(TrimmedIdentifier) && TrimmedIdentifier[0] == ':')
			{
				this.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SClientIdentifierFirstCharShouldNotBeColon"));
			}
			// Only versions of at least 9000 send the identifier. For older versions the method
			// just validates it.
			if (this.GetOracleVersion() >= 9000)
			{
				OraCommand _Command;
				_Command = this.GetCommand();
				_Command.SetSQL("BEGIN " + "DBMS_SESSION.SET_IDENTIFIER(:a);" + " END;");
				_Command.Params[0].SetDataType(1);
				_Command.Params[0].SetParamType(Devart.Dac.TParamDirection.pdInput);
				// The bind size is the identifier's length, or 0 when it is null.
				_Command.Params[0].SetSize(this.FClientIdentifier == null ? 0 : this.FClientIdentifier.Length);
				_Command.Params[0].Value = this.FClientIdentifier;
				try
				{
					_Command.Execute(1);
				}
				catch (OraError2 E)
				{
					// For error code 6550 the message is extended with a GRANT hint, keeping the
					// code. Any other OraError2 is rethrown unchanged.
					if (E.ErrorCode == 6550)
					{
						throw new OraError2(E.ErrorCode, "Please execute GRANT EXECUTE ON DBMS_SESSION TO " + this.FUsername + " as SYS" + "\r\n" + "\r\n" + E.Message, null);
					}
					else
					{
						throw;
					}
				}
			}
			return;
		}

		/// <summary>
		/// Stores Param's text as the NLS value only when it differs, treating null as empty. The
		/// value counts as user-defined only when non-empty, and only then is it sent with
		/// SetNlsParameter. For example, clearing a set date format stores "" and unmarks it but
		/// sends nothing.
		/// </summary>
		private static void SetNlsParameterValue([In] OraConnection Self, [In] ref NamedValueEntry Param, NlsParamKind ParamType)
		{
			Param.Text = Devart.Dac.Units.CRFunctions._VarToStr(Param.Value);
			if ((Self.FNlsParams[(int)ParamType].Value ?? "") != (Param.Text ?? ""))
			{
				Self.FNlsParams[(int)ParamType].Value = Param.Text;
				Self.FNlsParams[(int)ParamType].IsUserDefined = !string.IsNullOrEmpty(Param.Text);
				if (Self.FNlsParams[(int)ParamType].IsUserDefined)
				{
					Self.SetNlsParameter(Self.FNlsParams[(int)ParamType].Name, Self.FNlsParams[(int)ParamType].Value);
				}
			}
			return;
		}

		/// <summary>
		/// Takes a session from the OCI pool named by Info.ConnectString. It uses the global
		/// environment and error handles and authenticates with FUsername and FPassword through an
		/// auth-info handle, leaving the session in Self.hSvcCtx.
		/// </summary>
		private static void AttachOciPooledSession([In] ref ConnectionDescriptor Info, [In] OraConnection Self)
		{
			Self.CheckOCI80();
			Self.FOCIPoolName = Info.ConnectString;
			Self.hOCIEnv = Devart.Odac.Units.OraCall.hOCIEnv;
			Self.hOCIError = Devart.Odac.Units.OraCall.hOCIError;
			Self.FUnicodeEnv = Devart.Odac.Units.OraCall.IsUnicodeEnv(Self.hOCIEnv, Self.hOCIError);
			// A Unicode environment requires FUseUnicode, otherwise an error is raised.
			if (Self.FUnicodeEnv && !Self.FUseUnicode)
			{
				Self.RaiseError(Devart.Delphi.Units.Consts.smsg(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SUseUnicodeRequired"));
			}
			// The auth-info handle is allocated only once and is reused while it is set.
			if (Self.hOCIAuthInfo == IntPtr.Zero)
			{
				Self.Check(Devart.Odac.Units.OraCall.OCIHandleAlloc(Self.hOCIEnv, ref Self.hOCIAuthInfo, 9, 0, IntPtr.Zero));
			}
			IntPtr RetTags = IntPtr.Zero;
			uint RetTagsLen = 0;
			Elrevia.Delphi.LongBool Found = default(Elrevia.Delphi.LongBool);
			try
			{
				Info.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FUsername, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hOCIAuthInfo, 9, Info.Handle, (uint)Info.Size, 22, Self.hOCIError);
				// Each OCI string is freed right after its call and before Check, so it is
				// released even when the call fails.
				Devart.Odac.Units.OraCall.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
				Info.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FPassword, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCall.OCIAttrSet1(Self.hOCIAuthInfo, 9, Info.Handle, (uint)Info.Size, 23, Self.hOCIError);
				Devart.Odac.Units.OraCall.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
				Info.Mode = 1;
				// Info.Mode starts at 1 and gains flag 4 only when statement caching is on, the
				// OCI73 style is possible, the call style is OCI80 and OCIVersion is above 9200.
				if (Self.FStatementCache &&
					(Devart.Odac.Units.OraCall.PossibleOCICallStyles & CallStyleFlags.OCI73) != 0 && 
					Self.FOCICallStyle == CallStyleKind.OCI80 &&
					Devart.Odac.Units.OraCall.OCIVersion > 9200)
				{
					Info.Mode |= 4;
				}
				Info.Handle = Devart.Odac.Units.OraCall.StringToHGlobalOCI(Self.FOCIPoolName, ref Info.Size, Self.FUnicodeEnv);
				Info.Res = Devart.Odac.Units.OraCall.OCISessionGet(Self.hOCIEnv, Self.hOCIError, ref Self.hSvcCtx, Self.hOCIAuthInfo, Info.Handle, (uint)Info.Size, IntPtr.Zero, 0, ref RetTags, ref RetTagsLen, ref Found, 1);
				Devart.Odac.Units.OraCall.FreeStringOCI(Info.Handle, Self.FUnicodeEnv);
				Self.Check(Info.Res);
			}
			catch (Exception)
			{
				// On any failure the auth-info handle is freed and zeroed before rethrowing, so
				// the next attempt allocates a new one.
				if (Self.hOCIAuthInfo != IntPtr.Zero)
				{
					Self.Check(Devart.Odac.Units.OraCall.OCIHandleFree(Self.hOCIAuthInfo, 9));
					Self.hOCIAuthInfo = IntPtr.Zero;
				}
				throw;
			}
		}
}
}
