/*
 * Implements a small HTTP/1.0 client over a TCRVioTcp socket. Get, Post, Put, Head, Options and
 * Trace store the method, URL and body, then call HTTPConnect. HTTPConnect splits the URL with the
 * Parse helpers, builds header lines in SetHTTPHeaders, and opens the socket either directly or
 * through Proxy. It then sends the request, reads the reply headers and repeats while the reply
 * code is a redirect. Reply bodies are then read through ReadLine and Read, which stage socket
 * bytes in FReadDataBuffer using the shared scratch array FBuffer. FLock is held wherever the
 * socket object is created, closed by Abort or released.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using Devart.Dac.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
	using System = Elrevia.Delphi.Units.System;

	[TUnitName("Devart.Dac.CRHttp")]
public partial class TCRHttp : MarshalByRefObject, IDisposable, IPersistentObject
{
	protected internal bool Disposed_;
	/// <summary>
	/// Scratch array, sized to 32768 bytes by the constructor. Its length caps how much one socket
	/// read takes and how large each chunk of a request body is.
	/// </summary>
	protected internal byte[] FBuffer;
	protected internal int FBytesTotal;
	protected internal string FCookieIn = "";
	/// <summary>
	/// The URL parts that ParseURL fills keep their leading '#', '?' or ';'. That lets
	/// SetHTTPHeaders rebuild the request path by plain concatenation.
	/// </summary>
	protected internal string FFragment = "";
	protected internal string FHeader = "";
	protected internal THeaderInfo FHeaderInfo;
	/// <summary>
	/// When false, HTTPConnect disconnects after the reply headers. Replies in 299..399 disconnect
	/// whatever this is set to.
	/// </summary>
	protected internal bool FKeepAlive;
	protected internal string FLocation = "";
	/// <summary>
	/// Guards FVioTcp while it is created in HTTPConnect, closed in Abort and freed in Disconnect.
	/// </summary>
	protected internal TCriticalSection FLock;
	protected internal string FNetworkLocation = "";
	protected internal TNotifyEvent FOnAuthenticationNeeded;
	protected internal string FParameters = "";
	protected internal string FPassword = "";
	protected internal string FPath = "";
	/// <summary>
	/// Port text from the URL including its ':', for example ":8080", or empty when the URL names
	/// none.
	/// </summary>
	protected internal string FPort = "";
	protected internal int FPortNo;
	protected internal string FProxy = "";
	protected internal int FProxyPort;
	protected internal string FQuery = "";
	/// <summary>
	/// Holds bytes received from the socket that ReadLine and Read have not yet handed out.
	/// </summary>
	protected internal TDataBuffer FReadDataBuffer;
	protected internal string FReplyMessage = "";
	protected internal short FReplyNumber;
	protected internal HttpMethod FRequestMethod;
	protected internal string FResource = "";
	protected internal string FScheme = "";
	protected internal Elrevia.Delphi.AnsiString FSendData;
	protected internal TStringList FSendHeader;
	protected internal int FTimeout;
	protected internal string FURL = "";
	protected internal string FUser = "";
	protected internal TCRVioTcp FVioTcp;
	/// <summary>
	/// Request body staged by callers through WriteData. When it is non-empty it takes precedence
	/// over FSendData for POST, PUT and TRACE.
	/// </summary>
	protected internal TDataBuffer FWriteDataBuffer;
	/// <summary>
	/// Cuts ParseString from the first FindChar to its end and returns that tail. For example, with
	/// '#' and "a/b#top", it returns "#top" and leaves "a/b". With KeepFirst false the separator is
	/// also dropped from the result. If FindChar is absent, the result is empty and ParseString is
	/// unchanged.
	/// </summary>
	internal string GetToEnd([In] char FindChar, ref string ParseString, [In] bool KeepFirst)
	{
		int EqualSign;
		int SepLen;
		string result = "";
		if (System.WStrCmp(ParseString, "") != 0)
		{
			// Positions are 1-based, as the Copy and Delete calls show; 0 means not found.
			EqualSign = System.Pos(new string(FindChar, 1), ParseString);
			if (EqualSign > 0)
			{
				SepLen = (ParseString != null ? ParseString.Length : 0) - EqualSign + 1;
				result = System.Copy(ParseString, EqualSign, SepLen);

				System.Delete(ref ParseString, EqualSign, SepLen);
			}
			if (!KeepFirst)
			{
				System.Delete(ref result, 1, 1);
			}
		}
		return result;
	}

	internal string ParseFragment(ref string ParseString)
	{
		string result = GetToEnd('#', ref ParseString, true);
		return result;
	}

	/// <summary>
	/// Takes a leading scheme such as "http:" only when it is followed by '/'. Otherwise it returns
	/// the default "http:" and leaves the string alone. Strings of two characters or fewer never
	/// match.
	/// </summary>
	internal string ParseScheme(ref string ParseString)
	{
		int i;
		string result = "http:";
		if ((ParseString != null ? ParseString.Length : 0) > 2)
		{
			for (i = 1; i < ((ParseString != null ? ParseString.Length : 0) - 1); ++i)
			{
				if ((i >= 1 && i <= (ParseString != null ? ParseString.Length : 0)) && !((ParseString[i - 1] == '+') || ((ParseString[i - 1] >= '-') && (ParseString[i - 1] <= '.')) || ((ParseString[i - 1] >= '0') && (ParseString[i - 1] <= '9')) || ((ParseString[i - 1] >= 'A') && (ParseString[i - 1] <= 'Z')) || ((ParseString[i - 1] >= 'a') && (ParseString[i - 1] <= 'z'))))
					break;
			}
			{
				if ((i >= 1 && i <= (ParseString != null ? ParseString.Length : 0)) && (ParseString[i - 1] == ':') && (i + 1 >= 1 && i + 1 <= (ParseString != null ? ParseString.Length : 0)) && (ParseString[i + 1 - 1] == '/'))
				{
					result = System.Copy(ParseString, 1, i);

					System.Delete(ref ParseString, 1, i);
				}

			}
		}
		return result;
	}

	/// <summary>
	/// With a leading "//", returns everything up to the next '/' and leaves the rest. For example,
	/// "//u:p@host:81/x" gives "u:p@host:81" and leaves "/x". If no '/' follows, the loop ends one
	/// past the end and the whole remainder is taken.
	/// </summary>
	internal string ParseNetworkLocation(ref string ParseString)
	{
		int i;
		string result = "";
		if (System.WStrCmp(ParseString, "") != 0)
		{
			if ((ParseString != null ? ParseString.Length : 0) >= 2 && (ParseString[0] == '/' && ParseString[1] == '/'))
			{
				for (i = 3; i <= (ParseString != null ? ParseString.Length : 0); ++i)
				{
					if ((i >= 1 && i <= (ParseString != null ? ParseString.Length : 0)) && (ParseString[i - 1] == '/'))
						break;
				}
				result = System.Copy(ParseString, 3, i - 3);

				System.Delete(ref ParseString, 1, i - 1);
			}
			else
			{
				// Without "//", text before the first '/' is the location, and a string with no
				// '/' is taken whole. A string starting with '/' yields an empty location.
				i = System.Pos("/", ParseString);
				if (i > 1)
				{
					result = System.Copy(ParseString, 1, i - 1);

					System.Delete(ref ParseString, 1, i - 1);
				}
				else if (i == 0)
				{
					result = ParseString;
					ParseString = "";
				}
			}
		}
		return result;
	}

	internal string ParseQuery(ref string ParseString)
	{
		string result = GetToEnd('?', ref ParseString, true);
		return result;
	}

	internal string ParseParameters(ref string ParseString)
	{
		string result = GetToEnd(';', ref ParseString, true);
		return result;
	}

	/// <summary>
	/// When the remaining path contains a '.', splits it after its last '/'. For example,
	/// "/dir/file.txt" gives "file.txt" and leaves "/dir/". With no '.', or no '/', the resource is
	/// empty and the path is kept whole.
	/// </summary>
	internal string ParseResource(ref string ParseString) //function
	{
		int i;
		string result = default(string);
		if (System.WStrCmp(ParseString, "") != 0)
		{
			if (System.Pos(".", ParseString) > 0)
			{
				i = ParseString != null ? ParseString.Length : 0;
				while ((i >= 1) && (ParseString[i - 1] != '/'))
				{
					--i;
				}
				if (i > 0)
				{
					result = System.Copy(ParseString, i + 1, (ParseString != null ? ParseString.Length : 0));
					ParseString = System.Copy(ParseString, 1, i);
				}
				else
				{
					result = "";
				}
			}
			else
			{
				result = "";
			}
		}
		return result;
	}

	/// <summary>
	/// Returns what the earlier steps left, i.e. the directory part, without changing it.
	/// </summary>
	internal string ParsePath(ref string ParseString) //function
	{
		string result = ParseString;
		return result;
	}

	/// <summary>
	/// Splits "user:pw" so the result is "pw" without the ':' and the argument becomes "user". With
	/// no ':' the password is empty.
	/// </summary>
	internal string ParsePassword(ref string ParseString) //function
	{
		string result = GetToEnd(':', ref ParseString, false);
		return result;
	}

	/// <summary>
	/// Returns the text before '@' and removes it together with the '@'. With no '@' the location
	/// is unchanged and the result is empty.
	/// </summary>
	internal string ParseUserPassword(ref string ParseString) //function
	{
		int i;

		string result = "";
		if (System.WStrCmp(ParseString, "") != 0)
		{
			i = System.Pos("@", ParseString);
			if (i > 0)
			{
				result = System.Copy(ParseString, 1, i - 1);

				System.Delete(ref ParseString, 1, i);
			}
		}
		return result;
	}

	internal string ParsePort(ref string ParseString) //function
	{
		string result = GetToEnd(':', ref ParseString, true);
		return result;
	}

	internal void ParseURL([In] string URL, ref string FScheme, ref string FUser, ref string FPassword, ref string FNetworkLocation, ref string FPort, ref string FPath, ref string FResource, ref string FParameters, ref string FQuery, ref string FFragment)
	{
		string vURL;
		vURL = URL;
		FFragment = ParseFragment(ref vURL);
		FScheme = ParseScheme(ref vURL);
		FNetworkLocation = ParseNetworkLocation(ref vURL);
		FQuery = ParseQuery(ref vURL);
		FParameters = ParseParameters(ref vURL);
		FResource = ParseResource(ref vURL);
		FPath = ParsePath(ref vURL);
		if (System.WStrCmp(FPath, "") == 0)
		{
			FPath = "/";
		}
		// User, password and port come out of the location only after the rest of the URL has been
		// removed. This leaves FNetworkLocation as the bare host.
		if (System.WStrCmp(FNetworkLocation, "") != 0)
		{
			FUser = ParseUserPassword(ref FNetworkLocation);
			FPassword = ParsePassword(ref FUser);
			FPort = ParsePort(ref FNetworkLocation);
		}
		else
		{
			FUser = "";
			FPassword = "";
			FPort = "";
		}
	}

	protected internal int GetTimeout()
	{
		int result = FTimeout;
		return result;
	}

	/// <summary>
	/// Passes the new value on to an open socket immediately. A later connection picks it up in
	/// HTTPConnect.
	/// </summary>
	protected internal void SetTimeout(int Value)
	{
		if (FTimeout != Value)
		{
			FTimeout = Value;
			if (FVioTcp != null)
			{
				FVioTcp.Timeout = Value;
			}
		}
	}

	/// <summary>
	/// Performs one request, following redirects. Each pass reparses FURL, sends the request on a
	/// fresh connection and reads the reply headers. A reply above 399 raises HttpException, unless
	/// it is 401 and an OnAuthenticationNeeded handler is set. The loop repeats only while the
	/// reply code is in 299..399.
	/// </summary>
	protected internal void HTTPConnect()
	{
		string OldURL;
		string OriginAuthority = null;
		do
		{
			ParseURL(FURL, ref FScheme, ref FUser, ref FPassword, ref FNetworkLocation, ref FPort, ref FPath, ref FResource, ref FParameters, ref FQuery, ref FFragment);

			// Credentials embedded in the URL override those already in HeaderInfo for this and
			// later requests.
			bool UrlCredentials = System.WStrCmp(FUser, "") != 0 || System.WStrCmp(FPassword, "") != 0;
			if (UrlCredentials)
			{
				FHeaderInfo.FUserId = FUser;
				FHeaderInfo.FPassword = FPassword;
			}

			// An explicit port drops its ':' before conversion, so ":8080" becomes 8080. Otherwise
			// CRHttp.DefaultPort supplies the port for the scheme.
			if (System.WStrCmp(FPort, "") == 0)
			{
				FPortNo = SysUtils.StrToInt(Devart.Dac.Units.CRHttp.DefaultPort(FScheme));
			}
			else
			{
				FPortNo = SysUtils.StrToInt(System.Copy(FPort, 2, FPort != null ? FPort.Length : 0));
			}

			string Authority = FScheme + "//" + FNetworkLocation + ":" + SysUtils.IntToStr(FPortNo);
			if (OriginAuthority == null)
			{
				OriginAuthority = Authority;
			}
			// After a redirect to a different scheme, host or port (compared ignoring case),
			// stored credentials are blanked while headers are built. This applies unless the new
			// URL carries its own credentials.
			bool OmitCredentials = !UrlCredentials && string.Compare(OriginAuthority, Authority, StringComparison.OrdinalIgnoreCase) != 0;
			string SavedUserId = FHeaderInfo.FUserId;
			string SavedPassword = FHeaderInfo.FPassword;
			if (OmitCredentials)
			{
				FHeaderInfo.FUserId = "";
				FHeaderInfo.FPassword = "";
			}
			// The finally block restores the saved user and password even if header building
			// throws, so HeaderInfo keeps them for later requests.
			try
			{
				SetHTTPHeaders();
			}
			finally
			{
				if (OmitCredentials)
				{
					FHeaderInfo.FUserId = SavedUserId;
					FHeaderInfo.FPassword = SavedPassword;
				}
			}
			try
			{
				if (FVioTcp != null)
				{
					System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRHttp.pas", 436);
				}

				// The socket targets the proxy when one is set, and the host and port from the URL
				// otherwise.
				FLock.Acquire();
				try
				{
					if (System.WStrCmp(Proxy, "") == 0)
					{
						FVioTcp = new TCRVioTcp(System.AnsiToString(System.StringToAnsi(FNetworkLocation)), FPortNo);
					}
					else
					{
						FVioTcp = new TCRVioTcp(System.AnsiToString(System.StringToAnsi(Proxy)), ProxyPort);
					}
				}
				finally
				{
					FLock.Release();
				}
				FVioTcp.Timeout = FTimeout;
				FVioTcp.Connect();
				FReplyNumber = 0;
				SendHTTPRequest();
				RetrieveHeaders();
				// Any 3xx reply makes the Location value the next URL to request.
				if (ReplyNumber >= 300 && ReplyNumber <= 399)
				{
					FURL = FLocation;
				}
				else if (ReplyNumber > 399 && !(ReplyNumber == 401 && (object)(FOnAuthenticationNeeded) != null))
				{
					throw new HttpException(SysUtils.Trim(ReplyMessage));
				}
			}
			finally
			{
				// The connection is dropped before redirect handling, so the next pass can create
				// its own FVioTcp.
				if (!FKeepAlive || ReplyNumber >= 299 && ReplyNumber <= 399)
				{
					Disconnect();
				}
			}

			if (ReplyNumber > 299 && ReplyNumber < 399)
			{
				if (System.WStrCmp(CookieIn, "") != 0)
				{
					FHeaderInfo.Cookie = CookieIn;
				}
				FRequestMethod = HttpMethod.hmGET;
				if (System.Pos("//", FURL) == 0)
				{
					OldURL = FURL;
					FURL = FScheme + "//" + FNetworkLocation;
					if (System.WStrCmp(FPort, "") != 0)
					{
						FURL = FURL + FPort;
					}
					FURL = FURL + (System.Pos("/", OldURL) == 1 ? "" : FPath) + OldURL;
				}
			}

			// The handler runs once after the connection closes. Since 401 lies outside 299..399,
			// the loop then ends.
			if (ReplyNumber == 401 && (object)(FOnAuthenticationNeeded) != null)
			{
				FOnAuthenticationNeeded(this);
			}
		} while (!(ReplyNumber < 299 || ReplyNumber > 399));
	}

	/// <summary>
	/// Rebuilds FSendHeader from the current method, URL parts and HeaderInfo. Name-value entries
	/// use the ':' separator set in the constructor.
	/// </summary>
	protected internal void SetHTTPHeaders()
	{
		string AMethod = default(string);
		FSendHeader.Clear();
		int i;
		HttpMethod requestMethod = FRequestMethod;
		switch (requestMethod)
		{
			case HttpMethod.hmGET:
				AMethod = "GET ";
				break;
			case HttpMethod.hmOPTIONS:
				AMethod = "OPTIONS ";
				break;
			case HttpMethod.hmPOST:
				AMethod = "POST ";
				break;
			case HttpMethod.hmPUT:
				AMethod = "PUT ";
				break;
			case HttpMethod.hmHEAD:
				AMethod = "HEAD ";
				break;
			case HttpMethod.hmTRACE:
				AMethod = "TRACE ";
				break;
		}

		string path;
		// Through a proxy, the request line carries the whole URL, with spaces replaced by '+' in
		// FURL itself. The target host and port are added as separate lines.
		if (System.WStrCmp(Proxy, "") != 0)
		{
			i = System.Pos(" ", FURL);
			if (i > 0)
			{
				do
				{
					System.SetChar(ref FURL, i - 1, '+');
					i = System.Pos(" ", FURL);
				} while (i > 0);
			}
			FSendHeader.Add(AMethod + FURL + " HTTP/1.0");
			FSendHeader.Add("Proxy-Connection: Keep-Alive");
			FSendHeader.Add("Host: " + FNetworkLocation);
			FSendHeader.Add("Port: " + SysUtils.IntToStr(FPortNo));
		}
		else
		{
			// Without a proxy, the request line carries only path, resource, parameters, query and
			// fragment, with spaces replaced by '+'.
			path = FPath + FResource + FParameters + FQuery + FFragment;
			i = System.Pos(" ", path);
			if (i > 0)
			{
				do
				{
					System.SetChar(ref path, i - 1, '+');
					i = System.Pos(" ", path);
				} while (i > 0);
			}
			FSendHeader.Add(AMethod + path + " HTTP/1.0");
		}
		FSendHeader.set_Values("Host", FNetworkLocation);
		FSendHeader.Add("Cache-Control: no-store,no-cache");
		FSendHeader.Add("Pragma: no-cache");

		if (System.WStrCmp(FHeaderInfo.FLocalAddress, "") != 0)
		{
			FSendHeader.set_Values("User-Agent", FHeaderInfo.FLocalAddress);
		}
		if (System.WStrCmp(FHeaderInfo.FLocalProgram, "") != 0)
		{
			FSendHeader.set_Values("From", FHeaderInfo.FLocalProgram);
		}
		if (System.WStrCmp(FHeaderInfo.FCookie, "") != 0)
		{
			FSendHeader.set_Values("Cookie", FHeaderInfo.FCookie);
		}
		if (System.WStrCmp(FHeaderInfo.FReferer, "") != 0)
		{
			FSendHeader.set_Values("Referer", FHeaderInfo.FReferer);
		}

		byte[] EncodedStr = new byte[0];
		// Basic authentication is sent only when both user id and password are non-empty. For
		// example, "user" and "pw" give "Basic dXNlcjpwdw==". Proxy credentials below follow the
		// same rule.
		if (System.WStrCmp(FHeaderInfo.FUserId, "") != 0 && System.WStrCmp(FHeaderInfo.FPassword, "") != 0)
		{
			string encode_path = FHeaderInfo.FUserId + ":" + FHeaderInfo.FPassword;
			EncodedStr = TBase64.Encode(TBase64.Base64Factory.Instance, Encoding.Default.GetBytes(encode_path));
			FSendHeader.set_Values("Authorization", "Basic " + Encoding.Default.GetString(EncodedStr));
		}
		if (System.WStrCmp(FHeaderInfo.FProxyUserId, "") != 0 && System.WStrCmp(FHeaderInfo.FProxyPassword, "") != 0)
		{
			string proxy_credentials = FHeaderInfo.FProxyUserId + ":" + FHeaderInfo.FProxyPassword;
			EncodedStr = TBase64.Encode(TBase64.Base64Factory.Instance, Encoding.Default.GetBytes(proxy_credentials));
			FSendHeader.set_Values("Proxy-Authorization", "Basic " + Encoding.Default.GetString(EncodedStr));
		}

		HttpMethod bodyMethod = FRequestMethod;

		// Only methods that send a body get Content-Type and Content-Length. The length is taken
		// from WriteData when it holds bytes, and from FSendData otherwise, matching what
		// SendHTTPRequest writes.
		switch (bodyMethod)
		{
			case HttpMethod.hmPOST:
			case HttpMethod.hmPUT:
			case HttpMethod.hmTRACE:
				FSendHeader.Add("Content-Type: application/octet-stream");
				if (FWriteDataBuffer.DataLength > 0)
				{
					FSendHeader.Add("Content-Length: " + SysUtils.IntToStr(FWriteDataBuffer.DataLength));
				}
				else
				{
					FSendHeader.Add("Content-Length: " + SysUtils.IntToStr(FSendData.Data != null ? FSendData.Data.Length : 0));
				}
				break;
		}
	}

	/// <summary>
	/// Writes the header lines, then an extra CRLF to close the header block, and then any request
	/// body. It needs the socket HTTPConnect has just connected.
	/// </summary>
	protected internal void SendHTTPRequest()
	{
		if (FVioTcp == null)
		{
			System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRHttp.pas", 589);
		}

		AnsiString LocalSendHeader;
		int Index;

		LocalSendHeader.Data = System.StringToAnsi(FSendHeader.Text);
		FVioTcp.Write(Encoding.Default.GetBytes(System.AnsiToString(LocalSendHeader.Data)), 0, LocalSendHeader.Data != null ? LocalSendHeader.Data.Length : 0);
		FVioTcp.Write(Encoding.Default.GetBytes("\r\n"), 0, 2);

		HttpMethod requestMethod = FRequestMethod;

		switch (requestMethod)
		{
			case HttpMethod.hmPOST:
			case HttpMethod.hmPUT:
			case HttpMethod.hmTRACE:
				if (FWriteDataBuffer.DataLength > 0)
				{
					// Drains WriteData in chunks of at most FBuffer's length. For example, 70000
					// bytes go out as 32768, 32768 and 4464.
					while (FWriteDataBuffer.DataLength > 0)
					{
						if (FWriteDataBuffer.DataLength > (FBuffer != null ? FBuffer.Length : 0))
						{
							Index = FBuffer != null ? FBuffer.Length : 0;
						}
						else
						{
							Index = FWriteDataBuffer.DataLength;
						}
						FWriteDataBuffer.Read(FBuffer, 0, Index);
						FVioTcp.Write(FBuffer, 0, Index);
					}
				}
				else
				{
					FVioTcp.Write(Encoding.Default.GetBytes(System.AnsiToString(FSendData.Data)), 0, FSendData.Data != null ? FSendData.Data.Length : 0);
				}
				break;
		}
	}

	/// <summary>
	/// Runs the CRHttp unit's static constructor before this type is used, since HTTPConnect relies
	/// on CRHttp.DefaultPort.
	/// </summary>
	static TCRHttp()
	{
		RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRHttp).TypeHandle);
	}

	/// <summary>
	/// Creates the owned helper objects and sets the defaults: proxy port 8080, timeout 15 and
	/// keep-alive on. It stores URL for the parameterless Get and Post. No connection is opened
	/// until a request method runs.
	/// </summary>
	public TCRHttp([In] string URL)
	{
		Elrevia.Vcl.TPersistentHelper.Create(this);
		FLock = new TCriticalSection();
		FHeaderInfo = new THeaderInfo();
		FSendHeader = new TStringList();
		FSendHeader.NameValueSeparator = ':';

		FProxyPort = 8080;
		FTimeout = 15;

		// Sizes FBuffer to 32768 bytes, copying up to that many bytes from any existing array.
		byte[] TempBuffer = FBuffer;
		byte[] NewBuffer = new byte[32768];
		if (TempBuffer != null)
		{
			int CopyLength;
			if ((CopyLength = TempBuffer.Length) > 32768)
			{
				CopyLength = 32768;
			}
			if (CopyLength > 0)
			{
				Array.Copy(TempBuffer, NewBuffer, CopyLength);
			}
		}
		FBuffer = NewBuffer;

		FReadDataBuffer = new TDataBuffer(32768);
		FWriteDataBuffer = new TDataBuffer(32768);
		FKeepAlive = true;
		FURL = URL;
	}

	/// <summary>
	/// Disconnects first, then frees every helper created in the constructor, even if Disconnect
	/// throws. The Disposed_ flag makes further calls do nothing.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			try
			{
				Disconnect();
			}
			finally
			{
				FHeaderInfo.Free();
				FSendHeader.Free();
				FReadDataBuffer.Free();
				FWriteDataBuffer.Free();
				FLock.Free();
				if (FVioTcp != null)
				{
					FVioTcp.Free();
				}
			}
			Disposed_ = true;
		}
	}

	public void Get([In] string URL)
	{
		FRequestMethod = HttpMethod.hmGET;
		FURL = URL;
		HTTPConnect();
	}

	/// <summary>
	/// Repeats a GET on the URL stored by the constructor or by the last request.
	/// </summary>
	public void Get()
	{
		if (System.WStrCmp(FURL, "") == 0)
		{
			System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRHttp.pas", 271);
		}
		FRequestMethod = HttpMethod.hmGET;
		HTTPConnect();
	}

	public void Post([In] string URL, [In] AnsiString PostData)
	{
		FRequestMethod = HttpMethod.hmPOST;
		FURL = URL;
		FSendData = PostData;
		HTTPConnect();
	}

	/// <summary>
	/// Clears FSendData, so the body comes only from WriteData.
	/// </summary>
	public void Post()
	{
		if (System.WStrCmp(FURL, "") == 0)
		{
			System.Assert("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\CRHttp.pas", 286);
		}
		FRequestMethod = HttpMethod.hmPOST;
		FSendData.Data = null;
		HTTPConnect();
	}

	public void Head([In] string URL)
	{
		FRequestMethod = HttpMethod.hmHEAD;
		FURL = URL;
		HTTPConnect();
	}

	public void Options([In] string URL)
	{
		FRequestMethod = HttpMethod.hmOPTIONS;
		FURL = URL;
		HTTPConnect();
	}

	public void Put([In] string URL, [In] AnsiString PutData)
	{
		FRequestMethod = HttpMethod.hmPUT;
		FURL = URL;
		FSendData = PutData;
		HTTPConnect();
	}

	public void Trace([In] string URL, [In] AnsiString TraceData)
	{
		FRequestMethod = HttpMethod.hmTRACE;
		FURL = URL;
		FSendData = TraceData;
		HTTPConnect();
	}

	/// <summary>
	/// Only closes the socket, under FLock, which makes a pending read or write on it end. Freeing
	/// the socket is left to Disconnect.
	/// </summary>
	public void Abort()
	{
		FLock.Acquire();
		try
		{
			if (FVioTcp != null)
			{
				FVioTcp.Close();
			}
		}
		finally
		{
			FLock.Release();
		}
	}

	/// <summary>
	/// Closes the socket, discards buffered read and write data, and frees the socket under FLock.
	/// This leaves FVioTcp null, which HTTPConnect relies on for the next connection.
	/// </summary>
	public void Disconnect()
	{
		if (FVioTcp != null)
		{
			FVioTcp.Close();
		}
		FReadDataBuffer.Clear();
		FWriteDataBuffer.Clear();
		FLock.Acquire();
		try
		{
			object Temp = FVioTcp;
			SysUtils.FreeAndNil(ref Temp);
			FVioTcp = Temp as TCRVioTcp;
		}
		finally
		{
			FLock.Release();
		}
	}

	/// <summary>
	/// Returns the next line including its line feed, decoded with Encoding.Default. It returns an
	/// empty string when not connected. If no line feed has arrived and a read returns nothing, it
	/// throws HttpException with the socket's last error or a generic message.
	/// </summary>
	public string ReadLine()
	{
		int i;
		int bCount;

		string result = "";
		byte[] s = default(byte[]);
		if (FVioTcp != null)
		{
			do
			{
				// Searches buffered bytes for byte 10. In "HTTP/1.0 200 OK\r\n" it is found at
				// index 16, so 17 bytes are returned, including "\r\n".
				i = FReadDataBuffer.SearchFromIndex(10, 0);
				if (i < 0)
				{
					bCount = FVioTcp.ReadNoWait(ref FBuffer, 0, FBuffer != null ? FBuffer.Length : 0);
					if (bCount <= 0)
					{
						if (System.WStrCmp(FVioTcp.LastError, "") != 0)
						{
							throw new HttpException(FVioTcp.LastError);
						}
						throw new HttpException("There is no enough data to read");
					}
					FReadDataBuffer.Write(FBuffer, 0, bCount);
				}
			} while (!(i >= 0));
			if (i >= 0)
			{
				s = new byte[i + 1];
				FReadDataBuffer.Read(s, 0, s != null ? s.Length : 0);
				result = Encoding.Default.GetString(s);
			}
		}
		return result;
	}

	/// <summary>
	/// Copies up to Count bytes into Buffer at Offset and returns how many were copied, or 0 when
	/// not connected.
	/// </summary>
	public int Read([In] byte[] Buffer, int Offset, int Count)
	{
		int result;
		int readBytes, receivedBytes;

		if (FVioTcp == null)
		{
			readBytes = 0;
		}
		else
		{
			while (FReadDataBuffer.DataLength < Count)
			{
				// The socket is read when nothing is buffered, or when data is already waiting.
				// Once some bytes are buffered, the loop stops at the first pause. For example,
				// with Count 100 and 40 bytes buffered but nothing pending, 40 is returned.
				if (FReadDataBuffer.DataLength == 0 || FVioTcp.WaitForData(0))
				{
					receivedBytes = FVioTcp.ReadNoWait(ref FBuffer, 0, FBuffer != null ? FBuffer.Length : 0);
				}
				else
				{
					receivedBytes = 0;
				}
				if (receivedBytes <= 0)
					break;
				FReadDataBuffer.Write(FBuffer, 0, receivedBytes);
			}
			if (FReadDataBuffer.DataLength < Count)
			{
				readBytes = FReadDataBuffer.DataLength;
			}
			else
			{
				readBytes = Count;
			}
			FReadDataBuffer.Read(Buffer, Offset, readBytes);
		}
		result = readBytes;
		return result;
	}

	/// <summary>
	/// Already buffered bytes count as available without touching the socket. Otherwise the wait is
	/// passed to the socket with the given Timeout, which defaults to -1.
	/// </summary>
	public bool WaitForData([DefaultParameterValue(-1)] int Timeout)
	{
		bool result = FReadDataBuffer.DataLength > 0;
		if (!result && FVioTcp != null)
		{
			result = FVioTcp.WaitForData(Timeout);
		}
		return result;
	}

	// Properties

	[Browsable(false)]
	public string CookieIn
	{
		get
		{
			string result = FCookieIn;
			return result;
		}
	}

	[Browsable(false)]
	public short ReplyNumber
	{
		get
		{
			short result = FReplyNumber;
			return result;
		}
	}

	[Browsable(false)]
	public string ReplyMessage
	{
		get
		{
			string result = FReplyMessage;
			return result;
		}
	}

	[Browsable(false)]
	public int BytesTotal
	{
		get
		{
			int result = FBytesTotal;
			return result;
		}
	}

	[Browsable(false)]
	public string Header
	{
		get
		{
			string result = FHeader;
			return result;
		}
		set
		{
			FHeader = value;
		}
	}

	[Browsable(false)]
	public THeaderInfo HeaderInfo
	{
		get
		{
			THeaderInfo result = FHeaderInfo;
			return result;
		}
		set
		{
			FHeaderInfo = value;
		}
	}

	[Browsable(false)]
	public TDataBuffer WriteData
	{
		get
		{
			TDataBuffer result = FWriteDataBuffer;
			return result;
		}
	}

	[Browsable(false)]
	public string Proxy
	{
		get
		{
			string result = FProxy;
			return result;
		}
		set
		{
			FProxy = value;
		}
	}

	[Browsable(false)]
	public int ProxyPort
	{
		get
		{
			int result = FProxyPort;
			return result;
		}
		set
		{
			FProxyPort = value;
		}
	}

	[Browsable(false)]
	public bool KeepAlive
	{
		get
		{
			bool result = FKeepAlive;
			return result;
		}
		set
		{
			FKeepAlive = value;
		}
	}

	[Browsable(false)]
	public int Timeout
	{
		get
		{
			int result = GetTimeout();
			return result;
		}
		set
		{
			SetTimeout(value);
		}
	}	

	// Events

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnAuthenticationNeeded()
	{
		TNotifyEvent result = FOnAuthenticationNeeded;
		return result;
	}

	/// <summary>
	/// The handler slot holds a single delegate, so adding one replaces any previous handler.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnAuthenticationNeeded(TNotifyEvent Value)
	{
		FOnAuthenticationNeeded = Value;
	}

	/// <summary>
	/// Remove clears the slot only when the given delegate is the one currently stored.
	/// </summary>
	[Browsable(false)]
	public event TNotifyEvent OnAuthenticationNeeded
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { set_OnAuthenticationNeeded(value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { if ((object)get_OnAuthenticationNeeded() == (object)value) set_OnAuthenticationNeeded(null); }
	}

	protected internal virtual void AssignTo(MarshalByRefObject Dest)
	{
		Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
	}

	/// <summary>
	/// The interface members forward to the virtual methods, so overrides in subclasses are used
	/// when called through IPersistentObject.
	/// </summary>
	void IPersistentObject.AssignTo(MarshalByRefObject Dest)
	{
		AssignTo(Dest);
	}

	protected internal virtual void DefineProperties(TFiler Filer)
	{
		Elrevia.Vcl.TPersistentHelper.DefineProperties(this, Filer);
	}

	void IPersistentObject.DefineProperties(TFiler Filer)
	{
		DefineProperties(Filer);
	}

	protected internal virtual MarshalByRefObject GetOwner()
	{
		return Elrevia.Vcl.TPersistentHelper.GetOwner(this);
	}

	MarshalByRefObject IPersistentObject.GetOwner()
	{
		return GetOwner();
	}

	public virtual void Assign(MarshalByRefObject Source)
	{
		Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
	}

	public virtual string GetNamePath()
	{
		return Elrevia.Vcl.TPersistentHelper.GetNamePath(this);
	}

	public virtual IDesignerNotify GetRootDesigner()
	{
		return Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
	}

	public void Free()
	{
		Elrevia.Delphi.TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(ClassReference))]
	public ClassReference ClassType()
	{
		return Elrevia.Delphi.TObjectHelper.ClassType(this);
	}

	/// <summary>
	/// The class-level queries take the metaclass instance as Self and delegate to TObjectHelper.
	/// </summary>
	[TMethod(4)]
	public static string ClassName(TCRHttp.TCRHttpMetaclass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassName(Self);
	}

	[TMethod(4)]
	public static bool ClassNameIs(TCRHttp.TCRHttpMetaclass Self, [In] string Name)
	{
		return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4)]
	[return: TAliasType(typeof(ClassReference))]
	public static ClassReference ClassParent(TCRHttp.TCRHttpMetaclass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
	}

	[TMethod(4)]
	public static Type ClassInfo(TCRHttp.TCRHttpMetaclass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4)]
	public static bool InheritsFrom(TCRHttp.TCRHttpMetaclass Self, ClassReference AClass)
	{
		return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4)]
	public static MemberInfo MethodAddress(TCRHttp.TCRHttpMetaclass Self, [In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4)]
	public static string MethodName(TCRHttp.TCRHttpMetaclass Self, MemberInfo ACode)
	{
		return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}

	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class TCRHttpMetaclass : ClassReference
	{
		/// <summary>
		/// Shared metaclass instance, created in the static constructor. That constructor also runs
		/// TCRHttp's own static initialisation.
		/// </summary>
		public static TCRHttpMetaclass Instance;
		static TCRHttpMetaclass()
		{
			Instance = new TCRHttpMetaclass();
			RuntimeHelpers.RunClassConstructor(typeof(TCRHttp).TypeHandle);
		}

		public TCRHttpMetaclass()
		{
			FInstanceTypeHandle = typeof(TCRHttp).TypeHandle;
		}

		/// <summary>
		/// Creates a TCRHttp for URL; the instance opens no connection until a request method is
		/// called.
		/// </summary>
		public virtual object CreateInstance([In] string URL)
		{
			object result = new TCRHttp(URL);
			return result;
		}
	}
}
}
