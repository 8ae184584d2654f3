/*
 * Provides the shared base for database access: cursor and error types, connection pooling,
 * network server discovery, distributed transactions, and small HTTP, Base64, stream and thread
 * helpers. A pool manager keeps one pool per distinct parameter set. Each pool hands out
 * connections stamped with its version and counts them until they come back. TCRNetManager starts
 * a thread that lists the network's computers and starts one more thread per computer to look
 * through its services. Found names go into a shared list and a per-keyword cache. The two unit
 * classes at the end run the static constructors of the units they need before their own
 * Initialize.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
    public partial class TCRCursor
    {
        public TCRCursor()
        {
        }

        /// <summary>Whether rows can still be fetched from the cursor; subclasses know their state.</summary>
        public virtual bool CanFetch()
        {
            // The base cursor reports nothing to fetch, so a cursor type that does not override
            // this is treated as exhausted.
            return false;
        }
    }

    /// <summary>A database error with the server's error code and the component it happened on.</summary>
    public partial class EDAError
    {
        /// <summary>
        /// Set only by the constructor and read back through ErrorCode.
        /// </summary>
        protected internal int FErrorCode;
        /// <summary>
        /// Not set by the constructor; it stays null until the Component setter is used.
        /// </summary>
        protected internal object FComponent;

        public EDAError(int ErrorCode, string Msg) : base(Msg)
        {
            FErrorCode = ErrorCode;
        }

        /// <summary>True when the error means the connection is lost; each server knows its codes.</summary>
        public virtual bool IsFatalError()
        {
            // The base answer is false for every error code.
            return false;
        }

        /// <summary>
        /// The base answer is false whatever the code.
        /// </summary>
        public virtual bool IsKeyViolation()
        {
            return false;
        }

        public int ErrorCode
        {
            get { return FErrorCode; }
        }

        public object Component
        {
            get { return FComponent; }
            set { FComponent = value; }
        }
    }

    /// <summary>Raised after a lost connection was restored, so the caller repeats its work.</summary>
    public partial class EFailOver
    {
        /// <summary>
        /// Records the cause passed to the constructor.
        /// </summary>
        protected internal TConnLostCause FConnLostCause;

        public EFailOver(TConnLostCause ConnLostCause) : base("")
        {
            FConnLostCause = ConnLostCause;
        }
    }

    /// <summary>Which field, and whether its old value, fills one parameter of a generated statement.</summary>
    public partial class TDAParamInfo
    {
        /// <summary>
        /// Field supplies the value; Old picks its old value; ParamIndex places it among the
        /// statement's parameters.
        /// </summary>
        public TField Field;
        public bool Old;
        public int ParamIndex;

        public TDAParamInfo(TCollection Collection) : base(Collection)
        {
        }
    }

    /// <summary>
    /// Connections of one parameter set. The pool keeps its own copy of the parameters; the base
    /// pool keeps no connections, subclasses do.
    /// </summary>
    public partial class TCRConnectionPool
    {
        /// <summary>
        /// The manager that created this pool.
        /// </summary>
        protected internal TCRConnectionPoolManager FManager;
        protected internal TCRConnectionParameters FConnectionParameters;
        /// <summary>
        /// Connections handed out and not yet returned, changed only through Interlocked so threads
        /// can take and return at once.
        /// </summary>
        protected internal int FTakenConnectionsCount;
        /// <summary>
        /// Bumped by Invalidate; each connection is stamped with the value current when it was
        /// taken.
        /// </summary>
        protected internal int FVersion;
        protected internal bool Disposed_;

        public TCRConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
        {
            FManager = Manager;
            // Creates a new object of the same runtime class as the caller's parameters and copies
            // the values into it, so later changes by the caller don't alter the key the manager
            // matches with Equals.
            FConnectionParameters = (TObjectHelper.ClassType(ConnectionParameters) as TCRConnectionParameters.ConnectionParametersMetaclass).CreateInstance() as TCRConnectionParameters;
            FConnectionParameters.Assign(ConnectionParameters);
        }

        /// <summary>
        /// Disposed_ makes a second call do nothing, so the parameters copy is freed once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FConnectionParameters.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        protected internal virtual TCRConnection InternalGetConnection()
        {
            // With null, GetConnection returns null and counts nothing.
            return null;
        }

        /// <summary>The base pool keeps nothing: a returned connection is closed.</summary>
        protected internal virtual void InternalPutConnection(TCRConnection CRConnection)
        {
            // Closes and frees the connection, then gives up its place in the taken count.
            CRConnection.Disconnect();
            CRConnection.Free();
            Interlocked.Decrement(ref FTakenConnectionsCount);
        }

        /// <summary>
        /// Only a non-null connection is stamped and counted. Example: taken while FVersion is 3,
        /// then Invalidate makes it 4; on return the local pool sees 3 ≠ 4 and frees it.
        /// </summary>
        public TCRConnection GetConnection()
        {
            TCRConnection Result = InternalGetConnection();
            if (Result != null)
            {
                Result.Pool = this;
                Result.PoolVersion = FVersion;
                Interlocked.Increment(ref FTakenConnectionsCount);
            }
            return Result;
        }

        /// <summary>
        /// Each connection that GetConnection returned should come back here exactly once, or the
        /// taken count drifts.
        /// </summary>
        public void PutConnection(TCRConnection CRConnection)
        {
            InternalPutConnection(CRConnection);
        }

        /// <summary>Connections taken before this call are closed, not kept, when they come back.</summary>
        public virtual void Invalidate()
        {
            Interlocked.Increment(ref FVersion);
        }

        public virtual void Clear()
        {
            // The base pool keeps nothing, so clearing only invalidates the connections now out.
            Invalidate();
        }

        public TCRConnectionPoolManager Manager
        {
            get { return FManager; }
        }

        public TCRConnectionParameters ConnectionParameters
        {
            get { return FConnectionParameters; }
        }

        public int TakenConnectionsCount
        {
            get { return FTakenConnectionsCount; }
        }
    }

    /// <summary>
    /// A pool that keeps returned connections for reuse. At most MaxPoolSize connections are out
    /// at once; a connection older than ConnectionLifeTime milliseconds (0: no limit) is closed
    /// instead of kept; with Validate a kept connection is checked before it is handed out.
    /// </summary>
    public partial class TCRLocalConnectionPool
    {
        /// <summary>
        /// Used as a stack, with the most recently returned connection on top. The list is also the
        /// lock for every access to it.
        /// </summary>
        protected internal readonly List<TCRConnection> FPooledConnections = new List<TCRConnection>();

        public TCRLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
        {
        }

        /// <summary>
        /// Called when no kept connection is usable; GetConnection does the counting, so this only
        /// builds the connection.
        /// </summary>
        protected internal abstract TCRConnection CreateNewConnector();

        internal bool IsExpired(TCRConnection Connection)
        {
            // Tick difference in unsigned arithmetic, so a counter wrap still gives the elapsed
            // time. Example: lifetime 60000, taken at 1000, now 70000 gives 69000 > 60000, so it
            // is expired. Taken at 4294967000 and now 200 after the wrap gives 496, so it is not
            // expired.
            return FConnectionParameters.ConnectionLifeTime > 0 &&
                unchecked(Windows.GetTickCount() - Connection.FConnectionTime) > (uint)FConnectionParameters.ConnectionLifeTime;
        }

        protected internal override TCRConnection InternalGetConnection()
        {
            while (true)
            {
                TCRConnection Connection = null;
                lock (FPooledConnections)
                {
                    // The limit is checked only when nothing is kept, because kept connections are
                    // not in the taken count.
                    int Count = FPooledConnections.Count;
                    if (Count > 0)
                    {
                        Connection = FPooledConnections[Count - 1];
                        FPooledConnections.RemoveAt(Count - 1);
                    }
                    else if (FConnectionParameters.MaxPoolSize > 0 && FTakenConnectionsCount >= FConnectionParameters.MaxPoolSize)
                        throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), Devart.Dac.Units.DAConsts.SMaxConnectionsReached));
                }
                // An empty list under the limit ends the loop and leads to a new connection.
                if (Connection == null)
                    break;
                bool Usable;
                try
                {
                    // An expired connection, or one that fails validation or throws while being
                    // checked, is treated as unusable, and the loop tries the next kept one.
                    Usable = !IsExpired(Connection) && (!FConnectionParameters.Validate || Connection.CheckIsValid());
                }
                catch (Exception)
                {
                    Usable = false;
                }
                if (Usable)
                {
                    // An idle connection gets the pool's current error handler before reuse.
                    Connection.FOnError = FConnectionParameters.OnError;
                    return Connection;
                }
                // The discarded connection is freed outside the lock, so a slow disconnect doesn't
                // hold up other threads.
                FreeConnection(Connection);
            }
            return CreateNewConnector();
        }

        protected internal override void InternalPutConnection(TCRConnection CRConnection)
        {
            // A connection is kept only if it is still valid, was taken under the current version,
            // and has not outlived ConnectionLifeTime.
            bool Keep = CRConnection.IsValid && CRConnection.PoolVersion == FVersion && !IsExpired(CRConnection);
            if (Keep)
                lock (FPooledConnections)
                    FPooledConnections.Add(CRConnection);
            // The count drops only after the connection is already in the list. For that moment it
            // counts as both kept and taken, which makes the limit check stricter, not looser.
            Interlocked.Decrement(ref FTakenConnectionsCount);
            if (!Keep)
                FreeConnection(CRConnection);
        }

        /// <summary>
        /// Errors from Disconnect are swallowed so that Free always runs.
        /// </summary>
        internal static void FreeConnection(TCRConnection Connection)
        {
            try
            {
                Connection.Disconnect();
            }
            catch (Exception)
            {
            }
            Connection.Free();
        }

        public override void Clear()
        {
            // The version goes up first, so connections out now are freed when they come back
            // instead of being kept.
            base.Clear();
            TCRConnection[] Connections;
            lock (FPooledConnections)
            {
                // Takes a snapshot and empties the list under the lock, then frees the connections
                // outside it.
                Connections = FPooledConnections.ToArray();
                FPooledConnections.Clear();
            }
            foreach (TCRConnection Connection in Connections)
                FreeConnection(Connection);
        }

        public override void Dispose()
        {
            // Clearing first frees the kept connections; the base Dispose then frees the
            // parameters copy.
            if (!Disposed_)
                Clear();
            base.Dispose();
        }

        /// <summary>
        /// Counts idle kept connections only, not the ones out.
        /// </summary>
        public int PooledConnectionsCount
        {
            get
            {
                lock (FPooledConnections)
                    return FPooledConnections.Count;
            }
        }
    }

    /// <summary>Keeps one pool per set of connection parameters.</summary>
    public partial class TCRConnectionPoolManager
    {
        /// <summary>
        /// Searched one by one; the list is also the lock for pool lookup and creation.
        /// </summary>
        protected internal readonly List<TCRConnectionPool> FPools = new List<TCRConnectionPool>();
        protected internal TCustomDASQLMonitor.MonitorFactory FSQLMonitorClass;
        protected internal bool Disposed_;

        public TCRConnectionPoolManager()
        {
        }

        /// <summary>Each server's manager makes its own kind of pool.</summary>
        protected internal virtual TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            // The base version raises an assertion and returns null.
            Elrevia.Delphi.Units.System.Assert("Must be overriden", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRConnectionPool.pas", 0);
            return null;
        }

        protected internal TCRConnectionPool GetConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            // Lookup and creation share one lock, so two threads with equal parameters get the
            // same pool. The second finds the pool the first added.
            lock (FPools)
            {
                foreach (TCRConnectionPool Pool in FPools)
                    if (Pool.ConnectionParameters.Equals(ConnectionParameters))
                        return Pool;
                // The new pool copies the parameters, so the entry keeps matching even if the
                // caller's object changes later.
                TCRConnectionPool Result = CreateCRConnectionPool(ConnectionParameters);
                FPools.Add(Result);
                return Result;
            }
        }

        public TCRConnection InternalGetConnection(TCRConnectionParameters ConnectionParameters)
        {
            // This can raise the max-connections error from a local pool.
            return GetConnectionPool(ConnectionParameters).GetConnection();
        }

        public void InternalClear()
        {
            TCRConnectionPool[] Pools;
            // The pools are snapshotted under the lock and cleared outside it, so freeing
            // connections never holds FPools.
            lock (FPools)
                Pools = FPools.ToArray();
            foreach (TCRConnectionPool Pool in Pools)
                Pool.Clear();
        }

        /// <summary>The pools are cleared on a thread of their own, so the caller doesn't wait.</summary>
        public void InternalAsyncClear()
        {
            // Returns before any pool has been cleared.
            ThreadPool.QueueUserWorkItem(delegate { InternalClear(); });
        }

        public TCustomDASQLMonitor.MonitorFactory SQLMonitorClass
        {
            get { return FSQLMonitorClass; }
            set { FSQLMonitorClass = value; }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                lock (FPools)
                {
                    // Frees every pool under the lock; freeing a local pool also frees the
                    // connections it keeps.
                    foreach (TCRConnectionPool Pool in FPools)
                        Pool.Free();
                    FPools.Clear();
                }
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>A thread bound to a pool manager; the manager checks its connections as it hands them out, so nothing starts it.</summary>
    public partial class TValidateThread
    {
        protected internal TCRConnectionPoolManager FManager;

        public TValidateThread(TCRConnectionPoolManager Manager) : base(true)
        {
            FManager = Manager;
        }
    }

    /// <summary>Lists the servers of one kind on the network; each server kind knows how.</summary>
    public partial class TCRServerEnumerator
    {
        public TCRServerEnumerator()
        {
        }

        /// <summary>
        /// The base enumerator handles no property and returns false.
        /// </summary>
        public virtual bool SetProp(int Prop, [In, Variant] object Value)
        {
            return false;
        }

        public virtual bool GetProp(int Prop, [Variant] ref object Value)
        {
            return false;
        }

        /// <summary>
        /// The base version leaves List as it was.
        /// </summary>
        public virtual void GetServerList(TStrings List)
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// Finds the computers of the network that run a service whose name holds a keyword, through
    /// the Windows network and service manager libraries (DBAccess loads them; elsewhere they are
    /// missing and no server is found). A list found is reused for CacheTimeout seconds.
    /// </summary>
    public partial class TCRNetManager
    {
        /// <summary>
        /// Maps a keyword string to the tick count when its search finished and the server names it
        /// found.
        /// </summary>
        protected internal readonly Dictionary<string, KeyValuePair<int, string[]>> FCache = new Dictionary<string, KeyValuePair<int, string[]>>();
        protected internal bool Disposed_;

        public TCRNetManager()
        {
        }

        /// <summary>Waits at most Timeout seconds for the servers to answer.</summary>
        public void GetServerList(TStrings List, string Keywords, uint Timeout, uint CacheTimeout)
        {
            string[] Servers = null;
            KeyValuePair<int, string[]> Cached;
            lock (FCache)
                if (FCache.TryGetValue(Keywords, out Cached) && unchecked((uint)(Environment.TickCount - Cached.Key)) < CacheTimeout * 1000)
                    Servers = Cached.Value;
            if (Servers == null)
            {
                // The list stays with the thread, which may still add to it after the wait.
                TStringList Found = new TStringList();
                // Without both library entry points, Found stays empty and the empty result is
                // cached like any other.
                if (Devart.Dac.Units.DBAccess.NetServerEnum != null && Devart.Dac.Units.DBAccess.OpenSCManager != null)
                {
                    TCRServicesThread Thread = new TCRServicesThread(Found, Keywords);
                    // The thread frees itself when it ends, so it is not touched after Terminate.
                    Thread.FreeOnTerminate = true;
                    Thread.Start();
                    // Waits up to Timeout seconds. With 0 the wait returns at once and takes
                    // whatever has been found so far.
                    Thread.Handle.Join((int)(Timeout * 1000));
                    // Asks the thread to stop starting per-computer threads; those already started
                    // keep running.
                    Thread.Terminate();
                }
                // AddServer locks this same list, so the copy is never taken in the middle of an
                // add.
                lock (Found)
                {
                    Servers = new string[Found.Count];
                    for (int i = 0; i < Found.Count; i++)
                        Servers[i] = Found[i];
                }
                lock (FCache)
                    FCache[Keywords] = new KeyValuePair<int, string[]>(Environment.TickCount, Servers);
            }
            // The caller's list is replaced, not added to.
            List.Clear();
            foreach (string Server in Servers)
                List.Add(Server);
        }

        public virtual void Dispose()
        {
            // Only the flag is set; the cache is kept.
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>Lists the computers of the network and asks each one, on a thread of its own, for its services.</summary>
    public partial class TCRServicesThread
    {
        protected internal TStrings FList;
        protected internal string FKeywords;

        /// <summary>
        /// Created suspended; GetServerList sets FreeOnTerminate and then starts it.
        /// </summary>
        public TCRServicesThread(TStrings List, string Keywords) : base(true)
        {
            FList = List;
            FKeywords = Keywords;
        }

        /// <summary>
        /// Called from the per-computer threads at the same time. The lock and the IndexOf check
        /// keep each name once.
        /// </summary>
        internal void AddServer(string Server)
        {
            lock (FList)
                if (FList.IndexOf(Server) < 0)
                    FList.Add(Server);
        }

        protected internal override void Execute()
        {
            // SERVER_INFO_100 entries (platform id, name) of every computer of the domain.
            IntPtr Buffer = IntPtr.Zero;
            int EntriesRead = 0, TotalEntries = 0, ResumeHandle = 0;
            // A nonzero result ends the thread without adding any server.
            if (Devart.Dac.Units.DBAccess.NetServerEnum(IntPtr.Zero, 100, ref Buffer, -1, ref EntriesRead, ref TotalEntries, -1, IntPtr.Zero, ref ResumeHandle) != 0)
                return;
            List<TCRServiceNamesThread> Threads = new List<TCRServiceNamesThread>();
            try
            {
                // Each entry takes two pointer widths, and its name pointer sits in the second.
                // Example: on 64-bit, entry 2's name pointer is at 2*16+8 = 40.
                int EntrySize = IntPtr.Size * 2;
                // Stops starting threads once GetServerList has called Terminate.
                for (int i = 0; i < EntriesRead && !Terminated; i++)
                {
                    string Server = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(Buffer, i * EntrySize + IntPtr.Size));
                    TCRServiceNamesThread Names = new TCRServiceNamesThread(Server, this, FKeywords);
                    Threads.Add(Names);
                    Names.Start();
                }
            }
            finally
            {
                // The names were already copied into managed strings, so the native buffer can be
                // freed before the threads finish.
                Devart.Dac.Units.DBAccess.NetApiBufferFree?.Invoke(Buffer);
            }
            // Waits for every per-computer thread, so this thread can outlive the wait in
            // GetServerList. That is why Found stays with it.
            foreach (TCRServiceNamesThread Names in Threads)
            {
                Names.WaitFor();
                Names.Free();
            }
        }
    }

    /// <summary>Adds Server to the list of Services when one of its services has a keyword in its name.</summary>
    public partial class TCRServiceNamesThread
    {
        protected internal string FServer;
        protected internal TCRServicesThread FServices;
        protected internal string FKeywords;

        /// <summary>
        /// Created suspended; TCRServicesThread starts it after adding it to its list.
        /// </summary>
        public TCRServiceNamesThread(string Server, TCRServicesThread Services, string Keywords) : base(true)
        {
            FServer = Server;
            FServices = Services;
            FKeywords = Keywords;
        }

        protected internal override void Execute()
        {
            // SC_MANAGER_ENUMERATE_SERVICE; SERVICE_WIN32 services in any state.
            int Manager = Devart.Dac.Units.DBAccess.OpenSCManager(FServer, IntPtr.Zero, 4);
            // A computer whose service manager can't be opened is skipped silently.
            if (Manager == 0)
                return;
            IntPtr Buffer = IntPtr.Zero;
            try
            {
                uint Needed, Returned, Resume = 0;
                // The first call passes no buffer only to learn the size it needs in Needed.
                Devart.Dac.Units.DBAccess.EnumServicesStatus(Manager, 0x30, 3, IntPtr.Zero, 0, out Needed, out Returned, ref Resume);
                if (Needed == 0)
                    return;
                Buffer = Marshal.AllocHGlobal((int)Needed);
                // Resume is reset so the second call lists from the first service again.
                Resume = 0;
                // If the second call fails, nothing is added for this computer.
                if (!Devart.Dac.Units.DBAccess.EnumServicesStatus(Manager, 0x30, 3, Buffer, Needed, out Needed, out Returned, ref Resume))
                    return;
                // ENUM_SERVICE_STATUS: service name, display name, SERVICE_STATUS (7 DWORDs).
                int EntrySize = (IntPtr.Size * 2 + 28 + IntPtr.Size - 1) / IntPtr.Size * IntPtr.Size;
                // Both sides are lowered, so matching ignores case. With null or empty keywords no
                // service matches and the computer is never added.
                string Keyword = (FKeywords ?? "").ToLowerInvariant();
                for (int i = 0; i < Returned; i++)
                {
                    string Name = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(Buffer, i * EntrySize)) ?? "";
                    if (Keyword != "" && Name.ToLowerInvariant().Contains(Keyword))
                    {
                        FServices.AddServer(FServer);
                        // One matching service is enough for a computer.
                        break;
                    }
                }
            }
            finally
            {
                // Runs on every path after the manager opened, the early returns included, so the
                // buffer and the handle are always released.
                if (Buffer != IntPtr.Zero)
                    Marshal.FreeHGlobal(Buffer);
                Devart.Dac.Units.DBAccess.CloseServiceHandle(Manager);
            }
        }
    }

    /// <summary>Gives the connection components access to the client list of an IO handler.</summary>
    public partial class TCRIOHandlerUtils
    {
        [TMethod(4u)]
        public static void RegisterClient(IOHandlerUtilsFactory Self, TCRIOHandler Obj, object Client)
        {
            // Forwards to the handler; Self is not used.
            Obj.RegisterClient(Client);
        }

        [TMethod(4u)]
        public static void UnRegisterClient(IOHandlerUtilsFactory Self, TCRIOHandler Obj, object Client)
        {
            Obj.UnRegisterClient(Client);
        }
    }

    /// <summary>
    /// A distributed transaction of the Windows transaction coordinator: the connections of the
    /// transaction enlist in it when it starts and leave it when it ends.
    /// </summary>
    public partial class TMTSTransaction
    {
        /// <summary>
        /// Holds the running transaction; it is null when none is active.
        /// </summary>
        protected internal ICRTransactionSC FMTSTransaction;

        public TMTSTransaction()
        {
        }

        public ICRTransactionSC MTSTransaction
        {
            get { return FMTSTransaction; }
        }

        public override void StartTransaction()
        {
            // Starting twice is refused before any coordinator call.
            CheckInactive();
            Devart.Dac.Units.MTSCall.InitMSDTC();
            ICRTransactionDispenserSC Dispenser;
            Guid IID = new Guid(Devart.Dac.Units.MTSCall.IID_ITransactionDispenser);
            // The native call takes the interface id by address, so the GUID is pinned and then
            // unpinned in finally even when the call fails.
            GCHandle IIDHandle = GCHandle.Alloc(IID, GCHandleType.Pinned);
            try
            {
                // A failing result is turned into a managed exception, so Dispenser is only used
                // after success.
                Marshal.ThrowExceptionForHR(Devart.Dac.Units.MTSCall.DtcGetTransactionManagerEx(null, null, IIDHandle.AddrOfPinnedObject(), 0, IntPtr.Zero, out Dispenser));
            }
            finally
            {
                IIDHandle.Free();
            }
            int Level;
            // ilReadUnCommitted, ilRepeatableRead and ilIsolated have their own levels; any other
            // value, read committed included, maps to read committed.
            switch (FIsolationLevel)
            {
                case TCRIsolationLevel.ilReadUnCommitted:
                    Level = Devart.Dac.Units.MTSCall.ISOLATIONLEVEL_READUNCOMMITTED;
                    break;
                case TCRIsolationLevel.ilRepeatableRead:
                    Level = (int)Devart.Dac.Units.MTSCall.ISOLATIONLEVEL_REPEATABLEREAD;
                    break;
                case TCRIsolationLevel.ilIsolated:
                    Level = (int)Devart.Dac.Units.MTSCall.ISOLATIONLEVEL_SERIALIZABLE;
                    break;
                default:
                    Level = Devart.Dac.Units.MTSCall.ISOLATIONLEVEL_READCOMMITTED;
                    break;
            }
            ICRTransactionOptions Options = null;
            ICRTransaction Transaction;
            Dispenser.BeginTransaction(null, Level, 0, Options, out Transaction);
            FMTSTransaction = (ICRTransactionSC)Transaction;
            // The connections enlist only after the transaction exists, and the transaction is
            // marked active after all of them have.
            for (int i = 0; i < FConnections.Count; i++)
                FConnections[i].Enlist(this);
            FActive = true;
        }

        internal void EndTransaction()
        {
            // Each connection leaves before the transaction is dropped and marked inactive.
            for (int i = 0; i < FConnections.Count; i++)
                FConnections[i].UnEnlist(this);
            FMTSTransaction = null;
            FActive = false;
        }

        public override void Commit()
        {
            CheckActive();
            // The coordinator commits before the connections leave; if Commit throws,
            // EndTransaction is skipped.
            FMTSTransaction.Commit(false, 0, 0);
            EndTransaction();
        }

        public override void Rollback()
        {
            CheckActive();
            // Aborts through the coordinator, then the connections leave as after a commit.
            FMTSTransaction.Abort(IntPtr.Zero, false, false);
            EndTransaction();
        }
    }

    public partial class HttpException
    {
        public HttpException()
        {
        }

        public HttpException(string message) : base(message)
        {
        }

        public HttpException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public partial class TBase64
    {
        public TBase64()
        {
        }

        /// <summary>The Base64 text of Data, as ASCII bytes.</summary>
        [TMethod(4u)]
        public static byte[] Encode(Base64Factory Self, byte[] Data)
        {
            // Null becomes an empty array and gives empty output. Example: bytes 1, 2, 3 give
            // "AQID", returned as 65, 81, 73, 68.
            return Encoding.ASCII.GetBytes(Convert.ToBase64String(Data ?? new byte[0]));
        }
    }

    /// <summary>Runs ExecuteMethod on a thread; freeing the thread before it finishes calls AbortMethod first.</summary>
    internal partial class WorkerThread
    {
        protected internal Elrevia.Vcl.TThreadMethod FExecuteMethod;
        protected internal Elrevia.Vcl.TThreadMethod FAbortMethod;

        /// <summary>
        /// Created suspended and started last, so both methods are set before the thread runs.
        /// </summary>
        public WorkerThread(Elrevia.Vcl.TThreadMethod ExecuteMethod, Elrevia.Vcl.TThreadMethod AbortMethod) : base(true)
        {
            FExecuteMethod = ExecuteMethod;
            FAbortMethod = AbortMethod;
            Start();
        }

        protected internal override void Execute()
        {
            // With no ExecuteMethod the thread ends at once.
            FExecuteMethod?.Invoke();
        }

        public override void Destroy()
        {
            // A thread still running is flagged as terminated, and AbortMethod runs so the work in
            // ExecuteMethod can stop.
            if (!Finished)
            {
                Terminate();
                FAbortMethod?.Invoke();
            }
            base.Destroy();
        }
    }

    /// <summary>Lets the writers of System.IO write into a TStream; only writing is supported.</summary>
    internal sealed class TStreamWriteAdapter : System.IO.Stream
    {
        private readonly TStream FStream;

        public TStreamWriteAdapter(TStream Stream)
        {
            FStream = Stream;
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        /// <summary>
        /// Length and Position pass through to the TStream, even though CanSeek is false.
        /// </summary>
        public override long Length { get { return FStream.Size; } }
        public override long Position { get { return FStream.Position; } set { FStream.Position = value; } }
        /// <summary>
        /// Writes go straight into the TStream, so there is nothing to flush.
        /// </summary>
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            FStream.Write(buffer, offset, count);
        }
    }

    public partial class TDADump
    {
        /// <summary>The SQL comment lines that open a dump: when it was made and from which server.</summary>
        protected internal virtual string GenerateHeader()
        {
            // Local time with a four-digit year and a 24-hour clock.
            string Result = "-- Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The server line appears only with a connected connection that has an interface. The
            // lines are joined by CR LF, with no line break at the end.
            if (FConnection != null && FConnection.Connected && FConnection.FIConnection != null)
                Result = Result + "\r\n-- Server version: " + FConnection.FIConnection.GetServerVersionFull();
            return Result;
        }
    }

    public partial class TDAAlerter
    {
        /// <summary>What Loaded hands to the design-time connection check.</summary>
        internal struct LoadContext
        {
            public TCustomDAConnection UsedConnection;
        }
    }

    public partial class THeaderInfo
    {
        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    public partial class TCRHttp
    {
        /// <summary>
        /// Reads the status line and the header lines of the reply: the reply code and text, the
        /// redirect target, the cookie and the length of the body.
        /// </summary>
        protected internal void RetrieveHeaders()
        {
            // Reset so values from an earlier reply don't carry over.
            FLocation = "";
            FCookieIn = "";
            FBytesTotal = 0;
            string Line = ReadLine();
            // Every line is appended as ReadLine returns it, with nothing added between lines; the
            // blank line that ends the headers is included.
            StringBuilder Header = new StringBuilder(Line);
            // "HTTP/1.0 200 OK"
            string Status = Line.Trim();
            int Space = Status.IndexOf(' ');
            string Rest = Space < 0 ? "" : Status.Substring(Space + 1).TrimStart();
            Space = Rest.IndexOf(' ');
            short Number;
            // Example: "HTTP/1.1 404 Not Found" gives 404 and "Not Found". "HTTP/1.1 204" gives
            // 204 and an empty message. A code that fails to parse leaves 0.
            short.TryParse(Space < 0 ? Rest : Rest.Substring(0, Space), out Number);
            FReplyNumber = Number;
            FReplyMessage = Space < 0 ? "" : Rest.Substring(Space + 1);
            while (true)
            {
                Line = ReadLine();
                Header.Append(Line);
                string Text = Line.Trim();
                if (Text == "")
                    break;
                int Colon = Text.IndexOf(':');
                // Lines with no colon, or with nothing before it, are skipped.
                if (Colon <= 0)
                    continue;
                string Name = Text.Substring(0, Colon).Trim();
                string Value = Text.Substring(Colon + 1).Trim();
                // Header names are matched ignoring case. A later Location replaces an earlier
                // one.
                if (string.Equals(Name, "Location", StringComparison.OrdinalIgnoreCase))
                    FLocation = Value;
                else if (string.Equals(Name, "Set-Cookie", StringComparison.OrdinalIgnoreCase))
                    FCookieIn = FCookieIn == "" ? Value : FCookieIn + "; " + Value;
                else if (string.Equals(Name, "Content-Length", StringComparison.OrdinalIgnoreCase))
                    int.TryParse(Value, out FBytesTotal);
            }
            FHeader = Header.ToString();
        }
    }
}

namespace Devart.Dac.Units
{
    using System.Runtime.CompilerServices;

    public sealed class CRHttp
    {
        static CRHttp()
        {
            // The static constructors of these units are forced to run, in this order, before
            // Initialize.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRVioTcp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRBase64).TypeHandle);
            Initialize();
        }

        /// <summary>The port of a scheme written with its colon, "http:" or "https:".</summary>
        public static string DefaultPort(string Scheme)
        {
            // Example: "HTTPS:" gives "443"; anything else, null included, gives "80".
            return string.Equals(Scheme, "https:", StringComparison.OrdinalIgnoreCase) ? "443" : "80";
        }

        public static void Initialize()
        {
        }
    }

    public sealed partial class DBAccess
    {
        /// <summary>
        /// Both hooks stay null until something assigns them.
        /// </summary>
        public static TShowConnectFormProc ShowConnectFormProc;
        public static TShowConnectFormProc ShowConnectFormProcFmx;
    }

    public sealed partial class DASQLMonitor
    {
        public static TShowDebugFormProc ShowDebugFormProc;
    }

    public sealed class CRBase64
    {
        static CRBase64()
        {
            // Makes sure the system unit's static constructor has run before Initialize.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
