/*
 * Moves bytes between the program and a server over one of several channel kinds. TCRVio provides
 * Read and Write loops over single-attempt ReadNoWait and WriteNoWait calls that descendants
 * override. TCRVioTcp implements those calls over a TcpClient stream, TCRVioTcpSSL can wrap that
 * stream in TLS after connecting, and TCRVioHandler passes each call to a TCRIOHandler along with
 * the handle that Connect returned. Timeouts are held in seconds, and TCRVioTcp converts them to
 * milliseconds for its sockets. Connect must run before any reads or writes; until then the TCP
 * primitives return 0.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// A byte channel to a server. Descendants implement the non-blocking primitives; Read and
    /// Write repeat them until the whole count is moved or the channel fails, and a failure
    /// leaves its text in LastError.
    /// </summary>
    public partial class TCRVio : IDisposable
    {
        /// <summary>
        /// Starts empty, is set by TCP failures, and TCRVioTcp.Connect clears it at the start.
        /// </summary>
        protected internal string FLastError = "";
        protected internal bool Disposed_;

        static TCRVio()
        {
            // Runs the static initialisation of the CRVio unit class before TCRVio is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
        }

        public TCRVio()
        {
        }

        public virtual void Dispose()
        {
            // Disposed_ ensures Close runs once, however often Dispose is called.
            if (!Disposed_)
            {
                Close();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        protected internal virtual int GetTimeout()
        {
            // The base channel has no timeout, and 0 is the value Timeout documents as none.
            return 0;
        }

        protected internal virtual void SetTimeout(int Value)
        {
        }

        public virtual void Connect()
        {
        }

        public virtual void Close()
        {
        }

        public virtual int ReadNoWait(ref byte[] buffer, int offset, int count)
        {
            // Read and Write treat 0 as the end of data, so a channel that does not override these
            // primitives moves nothing.
            return 0;
        }

        public virtual int WriteNoWait([In] byte[] buffer, int offset, int count)
        {
            return 0;
        }

        /// <summary>Reads until count bytes have arrived or the channel stops giving data.</summary>
        public virtual int Read(ref byte[] buffer, int offset, int count)
        {
            int Result = 0;
            // The loop stops when count is reached or a primitive returns 0 or less. With count
            // 10, pieces of 4 and then 0 give a result of 4, so callers must compare the result
            // with count.
            while (Result < count)
            {
                // Adding Result to offset places each piece right after the previous one in
                // buffer.
                int Got = ReadNoWait(ref buffer, offset + Result, count - Result);
                if (Got <= 0)
                    break;
                Result += Got;
            }
            return Result;
        }

        /// <summary>Writes until count bytes are sent or the channel fails.</summary>
        public virtual int Write([In] byte[] buffer, int offset, int count)
        {
            int Result = 0;
            while (Result < count)
            {
                int Sent = WriteNoWait(buffer, offset + Result, count - Result);
                if (Sent <= 0)
                    break;
                Result += Sent;
            }
            return Result;
        }

        /// <summary>True when data can be read within Timeout milliseconds (-1 waits without limit).</summary>
        public virtual bool WaitForData(int Timeout = -1)
        {
            return false;
        }

        /// <summary>The timeout in seconds; 0 means none.</summary>
        public int Timeout
        {
            get { return GetTimeout(); }
            set { SetTimeout(value); }
        }

        public string LastError
        {
            get { return FLastError; }
        }
    }

    /// <summary>The socket of a TCRVioTcp.</summary>
    public partial class TCRTcpClient : TcpClient
    {
        /// <summary>
        /// The default socket is IPv4 only; Connect uses the Family overload so each socket matches
        /// the resolved address.
        /// </summary>
        public TCRTcpClient() : base(AddressFamily.InterNetwork)
        {
        }

        public TCRTcpClient(AddressFamily Family) : base(Family)
        {
        }
    }

    /// <summary>A TCP connection to Host:Port, over System.Net.Sockets.</summary>
    public partial class TCRVioTcp : TCRVio
    {
        protected internal string FHostname = "";
        protected internal int FPort;
        protected internal int FConnectionTimeout;
        protected internal int FReceiveTimeout;
        protected internal int FSendTimeout;
        protected internal TCRTcpClient FClient;
        protected internal Stream FStream;

        public TCRVioTcp() : this("", 0)
        {
        }

        public TCRVioTcp([In] string hostname, [In] int port)
        {
            FHostname = hostname;
            FPort = port;
            // The connect timeout starts from the unit default, while the receive and send
            // timeouts stay 0 (no limit) until set.
            FConnectionTimeout = CRVioTcp.DefaultTimeOut;
        }

        protected internal override int GetTimeout()
        {
            // Only the receive timeout is reported, although the setter changes all three.
            return FReceiveTimeout;
        }

        /// <summary>Sets the connect, receive and send timeouts at once.</summary>
        protected internal override void SetTimeout(int Value)
        {
            FConnectionTimeout = Value;
            FReceiveTimeout = Value;
            FSendTimeout = Value;
            // Takes effect at once on an open socket. Before Connect, ApplyTimeouts does nothing,
            // and Connect applies the values later.
            ApplyTimeouts();
        }

        protected internal void ApplyTimeouts()
        {
            if (FClient != null)
            {
                // Seconds become milliseconds, so 30 becomes 30000. Zero or a negative value
                // becomes 0, which TcpClient treats as no limit.
                FClient.ReceiveTimeout = FReceiveTimeout > 0 ? FReceiveTimeout * 1000 : 0;
                FClient.SendTimeout = FSendTimeout > 0 ? FSendTimeout * 1000 : 0;
            }
        }

        /// <summary>
        /// Connects to the first address of the host that answers within ConnectionTimeOut
        /// seconds. A failure closes the socket, keeps the reason in LastError and raises.
        /// </summary>
        public override void Connect()
        {
            // Closing first makes a reconnect drop the previous socket and stream.
            Close();
            FLastError = "";
            try
            {
                System.Net.IPAddress[] Addresses = System.Net.Dns.GetHostAddresses(string.IsNullOrEmpty(FHostname) ? "localhost" : FHostname);
                Exception LastException = null;
                foreach (System.Net.IPAddress Address in Addresses)
                {
                    // Each address gets a new client of its own address family, so both IPv4 and
                    // IPv6 addresses can be tried.
                    TCRTcpClient Client = new TCRTcpClient(Address.AddressFamily);
                    try
                    {
                        IAsyncResult Pending = Client.BeginConnect(Address, FPort, null, null);
                        // 15 seconds gives 15000 ms. A value that is not positive gives -1, so
                        // WaitOne waits without limit.
                        int Wait = FConnectionTimeout > 0 ? FConnectionTimeout * 1000 : -1;
                        if (!Pending.AsyncWaitHandle.WaitOne(Wait))
                            throw new SocketException((int)SocketError.TimedOut);
                        Client.EndConnect(Pending);
                        FClient = Client;
                        break;
                    }
                    catch (Exception E)
                    {
                        LastException = E;
                        // LastException keeps the most recent failure, to be raised if no address
                        // connects.
                        Client.Close();
                    }
                }
                if (FClient == null)
                    throw LastException ?? new SocketException((int)SocketError.HostNotFound);
                // NoDelay sends small protocol packets immediately instead of holding them for
                // coalescing.
                FClient.NoDelay = true;
                ApplyTimeouts();
                FStream = FClient.GetStream();
            }
            catch (Exception E)
            {
                FLastError = E.Message;
                Close();
                // The reason is saved and the socket closed, then the original exception is
                // rethrown with its stack intact.
                throw;
            }
        }

        public override void Close()
        {
            // The stream is closed before the client. Both are nulled so Close can be repeated and
            // the primitives see the closed state.
            if (FStream != null)
            {
                FStream.Close();
                FStream = null;
            }
            if (FClient != null)
            {
                FClient.Close();
                FClient = null;
            }
        }

        public override int ReadNoWait(ref byte[] buffer, int offset, int count)
        {
            // Returning 0 when closed or when nothing is asked ends the Read loop.
            if (FStream == null || count <= 0)
                return 0;
            try
            {
                // The stream may return fewer bytes than asked, and Read's loop collects the rest.
                // It returns 0 once the peer has closed.
                return FStream.Read(buffer, offset, count);
            }
            catch (Exception E)
            {
                // Errors become 0 plus LastError instead of exceptions, so Read and Write return a
                // short count rather than raising.
                FLastError = E.Message;
                return 0;
            }
        }

        public override int WriteNoWait([In] byte[] buffer, int offset, int count)
        {
            if (FStream == null || count <= 0)
                return 0;
            try
            {
                FStream.Write(buffer, offset, count);
                // Stream.Write either takes all bytes or throws, so success reports the full
                // count.
                return count;
            }
            catch (Exception E)
            {
                FLastError = E.Message;
                return 0;
            }
        }

        public override bool WaitForData(int Timeout = -1)
        {
            if (FClient == null)
                return false;
            try
            {
                // Bytes already received answer the check without waiting.
                if (FClient.Available > 0)
                    return true;
                // Poll takes microseconds, so 250 ms becomes 250000, and a negative value waits
                // without limit. Poll also reports readable when the peer has closed, so a read of
                // 0 can follow a true result.
                return FClient.Client.Poll(Timeout < 0 ? -1 : Timeout * 1000, SelectMode.SelectRead);
            }
            catch (Exception E)
            {
                FLastError = E.Message;
                return false;
            }
        }

        public string Host { get { return FHostname; } set { FHostname = value; } }

        public int Port { get { return FPort; } set { FPort = value; } }

        /// <summary>
        /// A new value is used only by the next Connect.
        /// </summary>
        public int ConnectionTimeOut { get { return FConnectionTimeout; } set { FConnectionTimeout = value; } }

        public int ReceiveTimeout { get { return FReceiveTimeout; } set { FReceiveTimeout = value; ApplyTimeouts(); } }

        public int SendTimeout { get { return FSendTimeout; } set { FSendTimeout = value; ApplyTimeouts(); } }

        public bool IsActive { get { return FClient != null && FClient.Connected; } }

        /// <summary>The handle of the connected socket (zero while closed).</summary>
        public IntPtr GetSocket()
        {
            return FClient != null ? FClient.Client.Handle : IntPtr.Zero;
        }
    }

    /// <summary>
    /// A TCP connection that switches to TLS when isSecure is set, after the server has agreed
    /// to it on the plain connection.
    /// </summary>
    public partial class TCRVioTcpSSL : TCRVioTcp
    {
        protected internal AnsiString FSSL_key;
        protected internal AnsiString FSSL_cert;
        protected internal AnsiString FSSL_ca;
        protected internal AnsiString FSSL_capath;
        protected internal AnsiString FSSL_cipher;
        protected internal bool FIsSecure;

        public TCRVioTcpSSL([In] AnsiString hostname, [In] int port, [In] AnsiString SSL_key, [In] AnsiString SSL_cert, [In] AnsiString SSL_ca, [In] AnsiString SSL_capath, [In] AnsiString SSL_cipher)
            : base(Elrevia.Delphi.Units.System.AnsiToString(hostname.Data), port)
        {
            FSSL_key = SSL_key;
            FSSL_cert = SSL_cert;
            FSSL_ca = SSL_ca;
            FSSL_capath = SSL_capath;
            FSSL_cipher = SSL_cipher;
        }

        protected internal void SetIsSecure(bool Value)
        {
            // The stream is wrapped only when security is switched on for a connected, not yet
            // secure channel. Setting false only clears the flag and leaves the stream as it is.
            if (Value && !FIsSecure && FStream != null)
            {
                SslStream Ssl = new SslStream(FStream, false, (sender, certificate, chain, errors) => true);
                // The handshake runs over the existing connection. If it fails, it throws from the
                // setter and leaves FStream and FIsSecure unchanged.
                Ssl.AuthenticateAsClient(FHostname);
                // Later reads and writes go through the TLS stream. Close closes it, and with it
                // the socket stream beneath.
                FStream = Ssl;
            }
            FIsSecure = Value;
        }

        public bool isSecure { get { return FIsSecure; } set { SetIsSecure(value); } }
    }

    /// <summary>A connection made and served by a user's TCRIOHandler.</summary>
    public partial class TCRVioHandler : TCRVio
    {
        protected internal string FHostname = "";
        protected internal int FPort;
        protected internal TCRIOHandler FIOHandler;
        protected internal string FSSL_key = "";
        protected internal string FSSL_cert = "";
        protected internal string FSSL_ca = "";
        protected internal object FHandle;
        /// <summary>
        /// Holds the timeout while there is no handle, so a value set before Connect is not lost.
        /// </summary>
        protected internal int FTimeout;

        public TCRVioHandler([In] string hostname, [In] int port, TCRIOHandler IOHandler, [In] string SSL_key, [In] string SSL_cert, [In] string SSL_ca)
        {
            FHostname = hostname;
            FPort = port;
            FIOHandler = IOHandler;
            FSSL_key = SSL_key;
            FSSL_cert = SSL_cert;
            FSSL_ca = SSL_ca;
        }

        protected internal override int GetTimeout()
        {
            // With a connection, the handler's current value is reported; otherwise the stored
            // one.
            return FHandle != null ? FIOHandler.GetTimeout(FHandle) : FTimeout;
        }

        protected internal override void SetTimeout(int Value)
        {
            FTimeout = Value;
            if (FHandle != null)
                FIOHandler.SetTimeout(FHandle, Value);
        }

        public override void Connect()
        {
            FHandle = FIOHandler.Connect(FHostname, FPort, FSSL_key, FSSL_cert, FSSL_ca);
            // The returned handle identifies the connection in every later handler call. Applying
            // FTimeout right away honours a timeout set before Connect.
            FIOHandler.SetTimeout(FHandle, FTimeout);
        }

        public override void Close()
        {
            // Nulling the handle makes a second Close do nothing and sends Timeout back to
            // FTimeout.
            if (FHandle != null)
            {
                FIOHandler.Disconnect(FHandle);
                FHandle = null;
            }
        }

        public override int ReadNoWait(ref byte[] buffer, int offset, int count)
        {
            return FIOHandler.ReadNoWait(FHandle, ref buffer, offset, count);
        }

        public override int Read(ref byte[] buffer, int offset, int count)
        {
            // This replaces the base loop, so whether the full count arrives depends on the
            // handler.
            return FIOHandler.Read(FHandle, ref buffer, offset, count);
        }

        public override int WriteNoWait([In] byte[] buffer, int offset, int count)
        {
            // Both WriteNoWait and Write call the handler's Write.
            return FIOHandler.Write(FHandle, buffer, offset, count);
        }

        public override int Write([In] byte[] buffer, int offset, int count)
        {
            return FIOHandler.Write(FHandle, buffer, offset, count);
        }

        public override bool WaitForData(int Timeout = -1)
        {
            return FIOHandler.WaitForData(FHandle, Timeout);
        }

        public bool IsSecure
        {
            // The secure state belongs to the handler's connection, so reading and setting it both
            // need a handle from Connect.
            get { return FIOHandler.GetIsSecure(FHandle); }
            set { FIOHandler.SetIsSecure(FHandle, value); }
        }
    }
}
