/*
 * Connects to a remote server object through an ADO dataspace COM object and fetches recordsets
 * from it. DoConnect creates the dataspace once, then asks it for the server object named by
 * ServerName on ComputerName. The connection counts as open while that object is held in
 * FAppServer, and DoDisconnect drops it. GetRecordset opens the connection on demand and picks one
 * of two late-bound calls: when FIsAppServer is set it calls a member whose name is the command
 * text, otherwise it calls Query with the command and connection strings. The Query dispatch ID is
 * cached in FQueryDispID and reset on disconnect, and on disposal the ADO datasets still pointing
 * here are detached.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl {
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
    public partial class TRDSConnection : Elrevia.Vcl.TCustomConnection {
        
        /* protected internal */
        protected internal override void DoConnect() {
            {
                // The dataspace is created lazily on the first connect and kept across later
                // disconnects and reconnects; only Dispose drops it.
                if ((FDataSpace == null)) {
                    FDataSpace = ((Elrevia.Vcl.IDataspace)(Elrevia.Vcl.Units.ADODB.CreateADOObject(new Guid("{BD96C556-65A3-11D0-983A-00C04FC29E36}"))));
                }
                // The timeout is copied on every connect, so a changed InternetTimeout takes
                // effect at the next connect, not on an already open one.
                FDataSpace.InternetTimeout = InternetTimeout;
                // If CreateObject throws, the assignment does not happen and FAppServer keeps its
                // previous value.
                FAppServer = FDataSpace.CreateObject(ServerName, ComputerName);
            }
        }
        
        /* protected internal */
        protected internal override void DoDisconnect() {
            {
                // Clearing FAppServer is what makes GetConnected report false; resetting the
                // cached ID makes RDS_RecordsetType look Query up again on the next server object.
                FAppServer = OleVariantHelper.op_Implicit(VariantHelper.Unassigned());
                FQueryDispID = -1;
            }
        }
        
        /* protected internal */
        protected internal override System.Boolean GetConnected() {
            return !(Elrevia.Vcl.Units.Variants.VarIsClear((object)OleVariantHelper.op_Implicit(FAppServer)));
        }
        
        /* protected internal */
        protected internal override void RegisterClient(Object Client, TConnectChangeEvent Event = null) {
            base.RegisterClient(Client, Event);
        }
        
        /* protected internal */
        protected internal override void UnRegisterClient(Object Client) {
            base.UnRegisterClient(Client);
        }
        
        /* internal */
        internal void CheckInactive() {
            // Only at design time is an open connection closed here; at run time ComputerName can
            // change on an open connection, and the new name is used at the next connect.
            if ((Connected && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))) {
                Close();
            }
        }
        
        /* internal */
        internal void ClearRefs() {
            {
                // Walks the datasets from the last index down to 0 and clears RDSConnection on
                // each TADODataSet, so none keeps a reference to this connection; entries of other
                // types are left alone. With a count of 0, TempI starts at -1 and the loop is
                // skipped.
                System.Int32 TempI;
                TempI = DataSetCount-1;
                if (TempI >= 0) {
                    do {
                        if (this[TempI] is Elrevia.Vcl.TADODataSet) {
                            ((Elrevia.Vcl.TADODataSet)(this[TempI])).RDSConnection = null;
                        }
                        --TempI;
                    } while (TempI != -1);
                }
            }
        }
        
        /* internal */
        internal void SetServerName([In] System.String Value) {
            // FIsAppServer below must match the open server object, so an open connection is
            // closed at run time too, and the new value applies at the next connect.
            if (Connected) {
                Close();
            }
            FServerName = Value;
            // Both strings are upper-cased so that the prefix test below ignores case.
            System.String LTemp;
            {
                if (!string.IsNullOrEmpty(Value)) {
                    LTemp = Value.ToUpper();
                }
                else {
                    LTemp = "";
                }
            }
            System.String LTemp2;
            {
                if (!string.IsNullOrEmpty("RDSServer.DataFactory")) {
                    LTemp2 = "RDSServer.DataFactory".ToUpper();
                }
                else {
                    LTemp2 = "";
                }
            }
            // Pos returns 1 only when the name is a prefix of the default server name, so
            // FIsAppServer is false for the default and its prefixes: "rdsserver.datafactory" or
            // "RDSServer" give false, while "MyApp.Server" gives Pos 0 and therefore true.
            FIsAppServer = (Elrevia.Delphi.Units.System.Pos(LTemp, LTemp2) != 1);
        }
        
        /* internal */
        internal void SetComputerName([In] System.String Value) {
            CheckInactive();
            FComputerName = Value;
        }
        
        public TRDSConnection(System.ComponentModel.Component AOwner)
            : base(AOwner) {
            // -1 marks that no Query dispatch ID has been looked up yet; the default server name
            // leaves FIsAppServer false.
            FQueryDispID = -1;
            SetServerName("RDSServer.DataFactory");
        }
        
        public override void Dispose() {
            if (!(Disposed_)) {
                // Closes first so FAppServer is released, then detaches datasets and drops the
                // dataspace before base disposal; Disposed_ makes a second call do nothing.
                Destroying();
                Close();
                ClearRefs();
                FDataSpace = null;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        public Elrevia.Vcl._Recordset GetRecordset([In] System.String CommandText, System.String ConnectionString = "") {
            Elrevia.Vcl._Recordset LResult = default (Elrevia.Vcl._Recordset);
            Elrevia.Vcl.CommandConnectionStrings cp;
            // cp carries both strings into either call path; ConnectionString defaults to an empty
            // string.
            cp.ConnectionString = ConnectionString;
            cp.CommandText = CommandText;
            // Opens on demand, so a call on a closed connection connects first; if connecting
            // throws, no server call is made.
            if (!(Connected)) {
                this.Open();
            }
            // For an application server the command text names the member to call and the
            // connection string is not used; otherwise Query receives both strings.
            if (FIsAppServer) {
                LResult = RDS_GetRec(this, ref cp);
            }
            else {
                LResult = RDS_RecordsetType(ref cp, this);
            }
            return LResult;
        }
        
        [Browsable(false)]
        public object AppServer {
            [return: OleVariant]
            get {
                return FAppServer;
            }
        }
        
        [Browsable(false)]
        public Elrevia.Vcl.IDataspace DataSpaceObject {
            get {
                return FDataSpace;
            }
        }
        
        public event Elrevia.Vcl.TNotifyEvent AfterConnect {
            // Synchronized makes add and remove lock on this instance, so concurrent handler
            // changes to the base event are serialised; the same holds for the other three events
            // below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.AfterConnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.AfterConnect -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_AfterConnect() {
            return base.get_AfterConnect();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterConnect(Elrevia.Vcl.TNotifyEvent Value) {
            base.set_AfterConnect(Value);
        }
        
        public event Elrevia.Vcl.TNotifyEvent AfterDisconnect {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.AfterDisconnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.AfterDisconnect -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_AfterDisconnect() {
            return base.get_AfterDisconnect();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(Elrevia.Vcl.TNotifyEvent Value) {
            base.set_AfterDisconnect(Value);
        }
        
        public event Elrevia.Vcl.TNotifyEvent BeforeConnect {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.BeforeConnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.BeforeConnect -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_BeforeConnect() {
            return base.get_BeforeConnect();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(Elrevia.Vcl.TNotifyEvent Value) {
            base.set_BeforeConnect(Value);
        }
        
        public event Elrevia.Vcl.TNotifyEvent BeforeDisconnect {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                base.BeforeDisconnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                base.BeforeDisconnect -= value;
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.TNotifyEvent get_BeforeDisconnect() {
            return base.get_BeforeDisconnect();
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(Elrevia.Vcl.TNotifyEvent Value) {
            base.set_BeforeDisconnect(Value);
        }
        
        [Browsable(true)]
        public System.String ComputerName {
            get {
                return FComputerName;
            }
            [param: In]
            set {
                SetComputerName(value);
            }
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new System.Boolean Connected {
            get {
                return base.Connected;
            }
            set {
                base.Connected = value;
            }
        }
        
        [DefaultValue(0)]
        [Browsable(true)]
        public System.Int32 InternetTimeout {
            get {
                return FInternetTimeout;
            }
            set {
                FInternetTimeout = value;
            }
        }
        
        public System.String ServerName {
            get {
                return FServerName;
            }
            [param: In]
            set {
                SetServerName(value);
            }
        }
        
        public System.Boolean stored_ServerName() {
            // ServerName is stored only when it is neither the default name nor a prefix of it,
            // following FIsAppServer.
            return FIsAppServer;
        }
        
        static TRDSConnection() {
            // Forces the ADODB unit's static constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }
        
        private static Elrevia.Vcl._Recordset RDS_RecordsetType([In] ref Elrevia.Vcl.CommandConnectionStrings cp, [In] Elrevia.Vcl.TRDSConnection Self) {
            System.Int32 i;
            System.Int32 result;
            Elrevia.Vcl._Recordset recordset;
            System.String queryName;
            tagEXCEPINFO ei;
            Object ol_result;
            IDispatch rds;
            // AppServer must hold a dispatch object; the cast throws otherwise, which includes the
            // case where no server object is held.
            rds = (IDispatch)(Self.AppServer);
            // The Query dispatch ID is looked up once per connection and reused until DoDisconnect
            // resets it to -1.
            if ((Self.FQueryDispID == -1)) {
                queryName = "Query";
                Elrevia.Vcl.Units.ComObj.OleCheck(rds.GetIDsOfNames(new Guid("00000000-0000-0000-0000-000000000000"), ref queryName, 1, 0, out Self.FQueryDispID));
            }
            tagDISPPARAMS InvokeParams = default (tagDISPPARAMS);
            InvokeParams.cArgs = 3;
            Object INullDispParam_pResult;
            // Three arguments are marshalled into native variants: 0, the command text and the
            // connection string.
            System.Object[] args = new System.Object[] {0, cp.CommandText, cp.ConnectionString};
            InvokeParams.rgvarg = Elrevia.Vcl.Units.WinUtils.GetNativeVariantsForObjects(args);
            // The finally block frees the native variants even when DispatchInvokeError raises for
            // a failed call.
            try {
                result = rds.Invoke(Self.FQueryDispID, new Guid("00000000-0000-0000-0000-000000000000"), 1024, (System.UInt16)(1), ref InvokeParams, out INullDispParam_pResult, out ei, IntPtr.Zero);
                ol_result = INullDispParam_pResult;
                i = result;
                // A nonzero result code is raised as an exception built from the returned
                // exception info; on 0 the result is cast to a recordset.
                if ((i != 0)) {
                    Elrevia.Vcl.Units.ComObj.DispatchInvokeError(i, ei);
                }
                recordset = (Elrevia.Vcl._Recordset)(ol_result);
            }
            finally {
                Elrevia.Vcl.Units.WinUtils.FreeNativeVariants(InvokeParams.rgvarg, InvokeParams.cArgs);
            }
            return recordset;
        }
        
        private static Elrevia.Vcl._Recordset RDS_GetRec([In] Elrevia.Vcl.TRDSConnection Self, [In] ref Elrevia.Vcl.CommandConnectionStrings a) {
            System.Int32 i;
            System.Int32 dispId;
            System.Int32 result;
            tagEXCEPINFO ei;
            Object ol_result;
            IDispatch rds;
            tagDISPPARAMS InvokeParams = default (tagDISPPARAMS);
            System.String @string;
            // The command text itself is the member name looked up on the server object; for
            // example, a command text of "GetData" calls the server's GetData member.
            @string = a.CommandText;
            rds = (IDispatch)(Self.FAppServer);
            // Unlike the Query path, this dispatch ID is looked up on every call and not cached.
            Elrevia.Vcl.Units.ComObj.OleCheck(rds.GetIDsOfNames(new Guid("00000000-0000-0000-0000-000000000000"), ref @string, 1, 0, out dispId));
            Object INullDispParam_pResult;
            // InvokeParams stays default, so no arguments are passed and there is nothing to free
            // afterwards.
            result = rds.Invoke(dispId, new Guid("00000000-0000-0000-0000-000000000000"), 1024, (System.UInt16)(2), ref InvokeParams, out INullDispParam_pResult, out ei, IntPtr.Zero);
            ol_result = INullDispParam_pResult;
            i = result;
            if ((i != 0)) {
                Elrevia.Vcl.Units.ComObj.DispatchInvokeError(i, ei);
            }
            return (Elrevia.Vcl._Recordset)(ol_result);
        }
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class RdsConnectionFactory : TCustomConnection.ComponentFactory {
            
            public RdsConnectionFactory() {
                // Records the type this factory produces and chains it to the custom-connection
                // factory.
                FInstanceTypeHandle = typeof(Elrevia.Vcl.TRDSConnection).TypeHandle;
                FClassParent = TCustomConnection.ComponentFactory.CustomConnectionClass;
            }
            
            static RdsConnectionFactory() {
                // Stores a single factory in RdsConnectionClass, then forces TRDSConnection's
                // class constructor.
                RdsConnectionClass = new TRDSConnection.RdsConnectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRDSConnection).TypeHandle);
            }
            
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                object result = new Elrevia.Vcl.TRDSConnection(AOwner);
                return result;
            }
        }
    }
}
