/*
 * Carries a byte stream to a remote host and port through an HTTP script. The constructor builds a
 * connect URL and a test URL from the options, the target host and port, and a random session id.
 * Connect runs the connect request on a worker thread while polling the test URL until the script
 * returns a port id and a keep-alive interval. After that, each write becomes one or more POST
 * requests, each read consumes a GET response that may be kept open for the next read, and a timer
 * sends a notification GET once the interval passes with no other successful exchange.
 * FSendingLock serializes the requests from writes, reads and the timer, and a failure inside the
 * timer callback is parked in FThreadException and rethrown by the next write or checked GET.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac {
    [TUnitNameAttribute("Devart.Dac.CRVioHttp")]
    public partial class TCRVioHttp : TCRVio, System.IDisposable {
        /// <summary>
        /// Request created in the constructor and run by StartHttpServerScript on the worker thread
        /// during Connect; it is freed only in Dispose.
        /// </summary>
        protected internal TCRHttp FConnectRequest;
        protected internal THttpOptions FHttpOptions;
        /// <summary>
        /// Read response kept open when ReadNoWait filled the caller's buffer and one more byte was
        /// already available; that byte waits in FLastReadBuffer.
        /// </summary>
        protected internal TCRHttp FLastReadRequest;
        internal string FUrl;
        internal string FTestUrl;
        /// <summary>
        /// Port id returned by the script in CheckConnectResponse; CreateRequest appends it as
        /// "&amp;port=" to every request URL, and it is 0 until the first successful test.
        /// </summary>
        internal int FPortID;
        internal bool FClosed;
        internal Elrevia.Vcl.TEvent FConnectEvent;
        internal byte[] FLastReadBuffer;
        /// <summary>
        /// Timeout in seconds: Connect compares it against milliseconds after multiplying by 1000,
        /// and CheckConnectResponse uses it as the script delay.
        /// </summary>
        internal int FTimeout;
        /// <summary>
        /// Keep-alive interval in milliseconds after CheckConnectResponse converts it, used as the
        /// timer interval.
        /// </summary>
        internal int FScriptNotificationTime;
        internal Elrevia.Vcl.TCriticalSection FSendingLock;
        /// <summary>
        /// Failure captured by the timer callback, where it cannot be raised to a caller;
        /// CheckThreadException rethrows it once.
        /// </summary>
        internal System.Exception FThreadException;
        /// <summary>
        /// Scratch buffer of 32768 bytes that CheckResponseSuccess reads the response flag and the
        /// error text into.
        /// </summary>
        internal byte[] FErrorMessageBuffer;
        internal Elrevia.Vcl.TTimer FNotificationTimer;
        /// <summary>
        /// Timer callback: it stops the timer so it cannot fire again while the request runs, then
        /// sends the notification command under the send lock so it cannot interleave with a read
        /// or write. The timer restarts only after a successful response; after a failure it stays
        /// off until a later read or write restarts it.
        /// </summary>
        internal void OnScriptNotification(object Sender) {
            this.FNotificationTimer.Enabled = false;
            this.FSendingLock.Enter();
            try {
                HttpException E;
                System.Exception E_1;
                try {
                    TCRHttp Request = this.CreateRequest(this.FUrl, Devart.Dac.Units.CRVioHttp.SScriptCommands[3], "GET");
                    try {
                        Request.Get();
                        this.CheckResponseSuccess(Request);
                    }
                    finally {
                        this.CloseRequest(ref Request, false);
                    }
                    this.StartNotificationTimer();
                }
                catch(HttpException __E) {
                    // The failure is not raised here but copied into a new exception holding only
                    // its message, which the next PostChunk or checked ExecuteGetRequest throws to
                    // its caller.
                    Elrevia.Delphi.Units.System.CurrentException = __E;
                    E = __E;
                    this.FThreadException = new HttpException(E.Message);
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                catch(System.Exception __E_1) {
                    Elrevia.Delphi.Units.System.CurrentException = __E_1;
                    E_1 = __E_1;
                    this.FThreadException = new System.Exception(E_1.Message);
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            finally {
                this.FSendingLock.Leave();
            }
        }

        /// <summary>
        /// Creates the timer lazily on first use, taking the interval from FScriptNotificationTime
        /// only at that moment, so later changes to that field do not reach an existing timer.
        /// </summary>
        internal void StartNotificationTimer() {
            if(this.FNotificationTimer == null) {
                this.FNotificationTimer = new Elrevia.Vcl.TTimer(null);
                this.FNotificationTimer.OnTimer = new Elrevia.Vcl.TNotifyEvent(this.OnScriptNotification);
                this.FNotificationTimer.Interval = (uint)(this.FScriptNotificationTime);
            }
            // Turning the timer off and on again restarts its countdown, so every successful
            // exchange pushes the next notification a full interval away.
            this.FNotificationTimer.Enabled = false;
            this.FNotificationTimer.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread started by Connect. The event is set only when Get returns
        /// normally, because an exception skips the line after the finally block; Connect treats
        /// the signal as the script's connect call having ended.
        /// </summary>
        internal void StartHttpServerScript() {
            try {
                // The connect request was created in the constructor before FTimeout got its
                // default, so the current timeout is applied here before the blocking Get.
                FConnectRequest.Timeout = this.FTimeout;
                this.FConnectRequest.Get();
            }
            finally {
                this.FConnectRequest.Disconnect();
            }
            this.FConnectEvent.SetEvent();
        }

        /// <summary>
        /// Passed to the worker thread as its abort method and cancels the pending connect request.
        /// </summary>
        internal void AbortConnectionScript() {
            this.FConnectRequest.Abort();
        }

        internal Devart.Dac.TCRHttp CreateRequest([In] string Url, [In] char Command, [In] string Method) {
            Devart.Dac.TCRHttp Result = null;
            string Arguments;
            // Commands 5 and 4 are used only with the test and connect URLs, which already carry
            // their own query string, so no "?a=" argument is added.
            if((Command == Devart.Dac.Units.CRVioHttp.SScriptCommands[5]) || (Command == Devart.Dac.Units.CRVioHttp.SScriptCommands[4])) {
                Arguments = "";
            }
            else {
                Arguments = "?a=" + Command;
            }
            // The port always follows, e.g. command X with FPortID 5001 gives Url +
            // "?a=X&port=5001". The Method argument is not used here; the caller chooses Get or
            // Post on the returned request.
            Result = new Devart.Dac.TCRHttp(Url + Arguments + "&port=" + Elrevia.Vcl.Units.SysUtils.IntToStr(FPortID));
            try {
                Result.KeepAlive = true;
                Result.Timeout = this.FTimeout;
                Result.HeaderInfo.UserId = FHttpOptions.Username;
                Result.HeaderInfo.Password = FHttpOptions.Password;
                Result.Proxy = FHttpOptions.ProxyOptions.Hostname;
                Result.ProxyPort = FHttpOptions.ProxyOptions.Port;
                Result.HeaderInfo.ProxyUserId = FHttpOptions.ProxyOptions.Username;
                Result.HeaderInfo.ProxyPassword = FHttpOptions.ProxyOptions.Password;
            }
            catch(System.Exception E) {
                object WrappedException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = WrappedException;
                Result.Free();
                throw ;
            }
            return Result;
        }

        /// <summary>
        /// Frees the request and leaves the caller's variable null, so a later close or finally
        /// block on the same variable does nothing. IsConnect does not affect the result.
        /// </summary>
        internal void CloseRequest(ref Devart.Dac.TCRHttp Request, [DefaultParameterValue(false)] bool IsConnect) {
            System.Object RequestObject = Request;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RequestObject);
            Request = RequestObject as Devart.Dac.TCRHttp;
        }

        /// <summary>
        /// Parses the test response: the first line holds the port id and the second holds the
        /// keep-alive interval in seconds. Both lines are read before any check, and FPortID is
        /// overwritten even when the second line fails to parse.
        /// </summary>
        internal void CheckConnectResponse(Devart.Dac.TCRHttp Request) {
            bool Result;
            int ScriptDelay;
            string Buf = Elrevia.Vcl.Units.SysUtils.Trim(Request.ReadLine());
            Result = Elrevia.Vcl.Units.SysUtils.TryStrToInt(Buf, out FPortID);
            Buf = Elrevia.Vcl.Units.SysUtils.Trim(Request.ReadLine());
            if(Result) {
                Result = Elrevia.Vcl.Units.SysUtils.TryStrToInt(Buf, out this.FScriptNotificationTime);
                if(Result) {
                    // The delay is the timeout, or 7 when no timeout is set, and it is subtracted
                    // from the interval to leave a margin. With FTimeout 15 and a script value of
                    // 60, 60 > 30 gives 45 and then 45000 ms; a value of 20 is not above 30, so it
                    // is halved to 10 and becomes 10000 ms.
                    if(this.FTimeout > 0) {
                        ScriptDelay = this.FTimeout;
                    } else {
                        ScriptDelay = 7;
                    }
                    if(this.FScriptNotificationTime > 2 * ScriptDelay) {
                        this.FScriptNotificationTime -= ScriptDelay;
                    } else {
                        this.FScriptNotificationTime /= 2;
                    }
                    this.FScriptNotificationTime *= 1000;
                }
            }
            if(!Result) {
                throw new Devart.Dac.HttpException("HTTP Script invalid connect response");
            }
        }

        /// <summary>
        /// Every script response starts with a flag exactly as long as SScriptResponseFlags[0]. A
        /// case-insensitive match with that flag means success; any other flag makes the rest of
        /// the body, read in one call of up to 32768 bytes, the error message.
        /// </summary>
        internal void CheckResponseSuccess(Devart.Dac.TCRHttp Request) {
            if(Request == null) {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRVioHttp.pas", 423);
            }
            try {
                int RestSize = Request.Read(this.FErrorMessageBuffer, 0, Devart.Dac.Units.CRVioHttp.SScriptResponseFlags[0]?.Length ?? 0);
                if(RestSize < (Devart.Dac.Units.CRVioHttp.SScriptResponseFlags[0]?.Length ?? 0)) {
                    throw new Devart.Dac.HttpException("Invalid script response. Failed to read success flag");
                }
                string Buf = System.Text.Encoding.Default.GetString(this.FErrorMessageBuffer, 0, RestSize);
                if(Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Buf, Devart.Dac.Units.CRVioHttp.SScriptResponseFlags[0]) == 0) {
                    Elrevia.Delphi.Units.System.CurrentException = null;
                    return;
                }
                string Msg;
                // A match with flag 1 means the body is the script's own error text; any other
                // flag is an unknown reply and is kept in front of that text.
                if(Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Buf, Devart.Dac.Units.CRVioHttp.SScriptResponseFlags[1]) == 0) {
                    Msg = "";
                }
                else {
                    Msg = "HTTP Script unknown error: " + Buf;
                }
                RestSize = Request.Read(this.FErrorMessageBuffer, 0, this.FErrorMessageBuffer?.Length ?? 0);
                Msg = Msg + System.Text.Encoding.Default.GetString(this.FErrorMessageBuffer, 0, RestSize);
                if((Msg?.Length ?? 0) > 0) {
                    throw new Devart.Dac.HttpException(Msg);
                }
                // Used when the error body is empty, so the caller still gets an exception.
                throw new Devart.Dac.HttpException("HTTP Script reported error");
            }
            catch(System.Exception E) {
                object WrappedException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = WrappedException;
                try {
                    this.Close();
                }
                catch(System.Exception __E) {
                    object WrappedCloseException = __E is RuntimeWrappedException ? ((RuntimeWrappedException)__E).WrappedException : __E;
                    Elrevia.Delphi.Units.System.CurrentException = WrappedCloseException;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                throw ;
            }
        }

        /// <summary>
        /// Rethrows the parked timer failure exactly once, clearing the field first so the next
        /// request can proceed.
        /// </summary>
        internal void CheckThreadException() {
            if(this.FThreadException != null) {
                System.Exception E = this.FThreadException;
                this.FThreadException = null;
                throw E;
            }
        }

        internal Devart.Dac.TCRHttp ExecuteGetRequest([In] string Url, [In] char Command) {
            Devart.Dac.TCRHttp Result = this.ExecuteGetRequest(Url, Command, true);
            return Result;
        }

        /// <summary>
        /// The send lock covers only the parked-failure check, the request creation and the send;
        /// the response check runs after it is released. On success the caller owns the returned
        /// request and must close it, and Close passes false to skip the parked-failure check.
        /// </summary>
        internal Devart.Dac.TCRHttp ExecuteGetRequest([In] string Url, [In] char Command, bool CheckLeaseException) {
            Devart.Dac.TCRHttp Result = null;
            try {
                this.FSendingLock.Enter();
                try {
                    if(CheckLeaseException) {
                        this.CheckThreadException();
                    }
                    Result = this.CreateRequest(Url, Command, "GET");
                    Result.Get();
                }
                finally {
                    this.FSendingLock.Leave();
                }
                this.CheckResponseSuccess(Result);
            }
            catch(System.Exception E) {
                object WrappedException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = WrappedException;
                Result.Free();
                throw ;
            }
            return Result;
        }

        protected internal override int GetTimeout() {
            int Result;
            Result = FTimeout;
            return Result;
        }

        protected internal override void SetTimeout(int Value) {
            FTimeout = Value;
        }

        public TCRVioHttp(Devart.Dac.THttpOptions HttpOptions, [In] AnsiString hostname, [In] int port) {
            this.FHttpOptions = new THttpOptions();
            this.FHttpOptions.Assign(HttpOptions);
            Elrevia.Delphi.Units.System.Randomize();
            // Session id of two numbers below 1000000, such as "123_456789", shared by the connect
            // URL and the test URL.
            string DocumentTitle = Elrevia.Vcl.Units.SysUtils.IntToStr(SecureRandom(1000000)) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(SecureRandom(1000000));
            this.FUrl = Elrevia.Vcl.Units.SysUtils.Trim(this.FHttpOptions.Url);
            string Arguments;
            // Copy reads the last character of the URL; a slash is appended when it is missing so
            // the query string attaches directly to the script path.
            if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Delphi.Units.System.Copy(this.FUrl, this.FUrl?.Length ?? 0, 1), "/") != 0) {
                this.FUrl = this.FUrl + "/";
            }
            Arguments = Elrevia.Vcl.Units.SysUtils.Format(this.FUrl + "?a=c&s=%s&p=%d&id=%s", new System.Object[] {
                hostname,
                port,
                DocumentTitle});
            this.FTestUrl = Elrevia.Vcl.Units.SysUtils.Format(this.FUrl + "?a=t&s=%s&p=%d&id=%s", new System.Object[] {
                hostname,
                port,
                DocumentTitle});
            // Must be set before the connect request is built, because CreateRequest appends
            // "&port=" with the current FPortID.
            this.FPortID = 0;
            this.FConnectRequest = this.CreateRequest(Arguments, Devart.Dac.Units.CRVioHttp.SScriptCommands[4], "GET");
            // Manual-reset event: Connect resets it before each attempt, and the worker thread
            // sets it when the connect call returns.
            this.FConnectEvent = new Elrevia.Vcl.TEvent(System.IntPtr.Zero, true, false, "", false);
            this.FErrorMessageBuffer = new byte[32768];
            this.FLastReadBuffer = new byte[1];
            this.FTimeout = 15;
            this.FScriptNotificationTime = 0;
            this.FSendingLock = new Elrevia.Vcl.TCriticalSection();
            this.FThreadException = null;
            this.FLastReadRequest = null;
            // The stream counts as closed until Connect succeeds, so reads, writes and Close do
            // nothing before then.
            this.FClosed = true;
        }

        /// <summary>
        /// Draws four random bytes as an unsigned integer and reduces it modulo Range, giving a
        /// value from 0 to Range - 1.
        /// </summary>
        private static int SecureRandom(int Range) {
            byte[] Bytes = new byte[4];
            using(RNGCryptoServiceProvider Generator = new RNGCryptoServiceProvider()) {
                Generator.GetBytes(Bytes);
            }
            return (int)(BitConverter.ToUInt32(Bytes, 0) % (uint)Range);
        }

        protected internal bool Disposed_;
        /// <summary>
        /// Closes first, which sends the close command if the connection is open, then frees the
        /// owned objects. Disposed_ makes a second call do nothing.
        /// </summary>
        public virtual void Dispose() {
            if(!this.Disposed_) {
                this.Close();
                this.FSendingLock.Free();
                this.FHttpOptions.Free();
                this.FConnectEvent.Free();
                this.FConnectRequest.Free();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Makes up to 3 attempts. Each attempt starts a worker thread for the connect call and
        /// polls the test URL with waits that double from 200 ms. With FTimeout 15 the waits are
        /// 200, 400, ... 12800 ms (7 polls), because 25600 is not below 15000.
        /// </summary>
        public override void Connect() {
            base.Connect();
            this.FLastError = "";
            bool Finished;
            try {
                int Timeout;
                bool DataReceived;
                WorkerThread Worker;
                int NumberOfAttempts = 0;
                do {
                    Timeout = 200;
                    DataReceived = false;
                    Finished = false;
                    this.FConnectEvent.ResetEvent();
                    Worker = new WorkerThread(new Elrevia.Vcl.TThreadMethod(this.StartHttpServerScript), new Elrevia.Vcl.TThreadMethod(this.AbortConnectionScript));
                    try {
                        // The loop stops once the test response parses, once the worker signals
                        // that the connect call ended, or once the wait reaches the timeout. If
                        // the connect call ended but the test did not yet parse, the attempt
                        // counts as failed.
                        while(!DataReceived && (!Finished && (Timeout < this.FTimeout * 1000))) {
                            DataReceived = this.FConnectEvent.WaitFor((uint)Timeout) == Elrevia.Vcl.TWaitResult.wrSignaled;
                            // The test request is sent after every wait, whether or not the event
                            // was signaled. Its failures are swallowed so polling continues.
                            try {
                                Devart.Dac.TCRHttp Request = this.ExecuteGetRequest(this.FTestUrl, Devart.Dac.Units.CRVioHttp.SScriptCommands[5]);
                                try {
                                    this.CheckConnectResponse(Request);
                                    Finished = true;
                                }
                                finally {
                                    this.CloseRequest(ref Request, false);
                                }
                            }
                            catch(System.Exception E) {
                                object WrappedException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                                Elrevia.Delphi.Units.System.CurrentException = WrappedException;
                                Finished = false;
                                Elrevia.Delphi.Units.System.CurrentException = null;
                            }
                            Timeout *= 2;
                        }
                    }
                    finally {
                        // Freed after each attempt, so a retry starts a new connect call on a new
                        // thread.
                        Worker.Free();
                    }
                    NumberOfAttempts++;
                }
                while(!Finished && (NumberOfAttempts < 3));
            }
            catch(System.Exception E_1) {
                // Only failures outside the polling loop reach here; the message is kept in
                // FLastError before rethrowing.
                Elrevia.Delphi.Units.System.CurrentException = E_1;
                this.FLastError = E_1.Message;
                throw ;
            }
            if(!Finished) {
                this.FLastError = "Cannot establish HTTP connection";
                throw new Devart.Dac.HttpException(this.FLastError);
            }
            // The stream opens only after a parsed test response, and the keep-alive timer starts
            // with the interval set by CheckConnectResponse.
            this.FClosed = false;
            this.StartNotificationTimer();
        }
        /// <summary>
        /// FClosed is set before anything else, so calls that happen during closing, such as
        /// CheckResponseSuccess failing on this command's response, find the stream already closed.
        /// The close command skips the parked-failure check, and its errors are ignored.
        /// </summary>
        public override void Close() {
            if(!this.FClosed) {
                this.FClosed = true;
                Devart.Dac.TCRHttp Request;
                try {
                    Request = this.ExecuteGetRequest(this.FUrl, Devart.Dac.Units.CRVioHttp.SScriptCommands[0], false);
                    this.CloseRequest(ref Request, false);
                }
                catch(System.Exception E) {
                    object WrappedException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                    Elrevia.Delphi.Units.System.CurrentException = WrappedException;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
                // Any parked failure, the timer and any kept-open read response are freed, so a
                // later Connect starts clean.
                System.Object ExceptionObject = this.FThreadException;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ExceptionObject);
                this.FThreadException = ExceptionObject as System.Exception;
                System.Object TimerObject = this.FNotificationTimer;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TimerObject);
                this.FNotificationTimer = TimerObject as Elrevia.Vcl.TTimer;
                System.Object RequestObject = this.FLastReadRequest;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref RequestObject);
                this.FLastReadRequest = RequestObject as Devart.Dac.TCRHttp;
            }
        }
        /// <summary>
        /// Returns 0 when closed or when count is 0. On an error it records the message in
        /// FLastError and returns the bytes copied so far rather than throwing.
        /// </summary>
        public override int ReadNoWait(ref byte[] buffer, int offset, int count) {
            int BytesRead;
            int Result = 0;
            if(!this.FClosed && (count != 0)) {
                System.Exception E;
                Devart.Dac.TCRHttp Request = null;
                FLastError = "";
                try {
                    try {
                        // Resumes a response kept from the previous call: the held byte goes out
                        // first, e.g. count 10 becomes one held byte plus up to 9 read from the
                        // response.
                        if(FLastReadRequest != null) {
                            buffer[offset] = this.FLastReadBuffer[0];
                            offset++;
                            count--;
                            Result++;
                            Request = FLastReadRequest;
                            FLastReadRequest = null;
                        } else {
                            // No pending response, so a new read command is sent, and the
                            // successful exchange restarts the keep-alive timer.
                            Request = this.ExecuteGetRequest(this.FUrl, Devart.Dac.Units.CRVioHttp.SScriptCommands[1]);
                            this.StartNotificationTimer();
                        }
                        BytesRead = Request.Read(buffer, offset, count);
                        Result += BytesRead;
                        // When the buffer is filled exactly, a non-blocking check and one-byte
                        // read show whether the response has more data. If a byte arrives, it is
                        // held in FLastReadBuffer and the request is kept for the next call.
                        if(BytesRead == count) {
                            if(Request.WaitForData(0)) {
                                BytesRead = Request.Read(this.FLastReadBuffer, 0, 1);
                            } else {
                                BytesRead = 0;
                            }
                            if(BytesRead == 1) {
                                this.FLastReadRequest = Request;
                            }
                        }
                        // Clearing the local variable keeps the finally block from freeing the
                        // request now held in FLastReadRequest.
                        if(this.FLastReadRequest != null) {
                            Request = null;
                        }
                    } finally {
                        this.CloseRequest(ref Request, false);
                    }
                }
                catch(System.Exception __E) {
                    Elrevia.Delphi.Units.System.CurrentException = __E;
                    E = __E;
                    this.FLastError = E.Message;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// Splits the data into POSTs of at most 2097152 bytes each; 5000000 bytes go out as
        /// 2097152, 2097152 and 805696. On a failure it stops, records FLastError and returns the
        /// bytes already posted.
        /// </summary>
        public override int WriteNoWait([In] byte[] buffer, int offset, int count) {
            int TempCount;
            System.Exception E;
            int Result = 0;
            if(!this.FClosed && (count > 0)) {
                do {
                    if(count > 2097152) {
                        TempCount = 2097152;
                    }
                    else {
                        TempCount = count;
                    }
                    try {
                        FLastError = "";
                        PostChunk(this, buffer, offset, TempCount);
                        Result += TempCount;
                        offset += TempCount;
                        count -= TempCount;
                    }
                    catch(System.Exception __E) {
                        Elrevia.Delphi.Units.System.CurrentException = __E;
                        E = __E;
                        FLastError = E.Message;
                        Elrevia.Delphi.Units.System.CurrentException = null;
                        break;
                    }
                } while(!(count <= 0));
            }
            return Result;
        }
        /// <summary>
        /// Behaves exactly like WriteNoWait.
        /// </summary>
        public override int Write([In] byte[] buffer, int offset, int count) {
            int Result = this.WriteNoWait(buffer, offset, count);
            return Result;
        }
        /// <summary>
        /// Reports pending data only for a response kept by ReadNoWait; with none kept it returns
        /// false without contacting the script.
        /// </summary>
        public override bool WaitForData([DefaultParameterValue(-1)] int Timeout) {
            bool Result = false;
            if(this.FLastReadRequest != null) {
                Result = this.FLastReadRequest.WaitForData(Timeout);
            }
            return Result;
        }
        /// <summary>
        /// Forces the unit's static initialization, which holds SScriptCommands and
        /// SScriptResponseFlags, before any instance uses them.
        /// </summary>
        static TCRVioHttp() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVioHttp).TypeHandle);
        }

        /// <summary>
        /// Runs entirely under the send lock, so a POST never overlaps a read command or a timer
        /// notification. A parked timer failure is raised before anything is sent, and the request
        /// is freed whether or not the response check passes.
        /// </summary>
        private static void PostChunk([In] TCRVioHttp Self, byte[] buffer, int offset, int count) {
            Self.FSendingLock.Enter();
            try {
                Self.CheckThreadException();
                TCRHttp Request = Self.CreateRequest(Self.FUrl, Devart.Dac.Units.CRVioHttp.SScriptCommands[2], "POST");
                try {
                    Request.WriteData.Write(buffer, offset, count);
                    Request.Post();
                    Self.CheckResponseSuccess(Request);
                    Self.StartNotificationTimer();
                }
                finally {
                    Self.CloseRequest(ref Request, false);
                }
            }
            finally {
                Self.FSendingLock.Leave();
            }
        }
    }
}
