/*
 * Opens and manages an OLE DB connection to SQL Server and its Compact edition. Connect picks a
 * provider by trying class IDs in order, pushes initialization properties through IDBProperties,
 * initializes the data source, and opens a session whose properties are then applied; for Compact
 * it can also create a missing database file. The COM interfaces gathered along the way are held
 * in shared fields, are owned only when the connection opened them itself, and are released by
 * ReleaseInterfaces. Every HRESULT goes through Check, which passes failures to OLEDBError to
 * build an exception from the provider's error records or to raise informational messages; most
 * settings stored by SetProp only take effect on the next Connect.
 */
namespace Devart.Sdac {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.Sdac.Units;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    
    [TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
    public partial class TOLEDBConnection : TCRConnection {
        /// <summary>
        /// HRESULT values tested by Check, Connect and OLEDBError; S_OK is the only plain success
        /// code handled here.
        /// </summary>
        private const int S_OK = 0;
        
        private const int E_FAIL = unchecked((int)0x80004005);
        
        /// <summary>
        /// Returned by CoCreateInstance for a class that is not registered; TryCreateProvider
        /// treats it as "try the next class ID" and Connect turns it into a "provider is not
        /// installed" error.
        /// </summary>
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        
        private const int CO_E_NOTINITIALIZED = unchecked((int)0x800401F0);
        
        /// <summary>
        /// Providers are created in-process only, both in TryCreateProvider and in
        /// CreateCompactDatabase.
        /// </summary>
        private const int CLSCTX_INPROC_SERVER = 1;
        
        /// <summary>
        /// OLE DB initialization and data source property IDs written by SetConnectionProperties,
        /// ApplyInitProperties, SetDatabase and CreateCompactDatabase; the numbers must match the
        /// provider's own definitions.
        /// </summary>
        private const uint DBPROPOPTIONS_REQUIRED = 0;
        
        private const uint DBPROP_AUTH_INTEGRATED = 7;
        
        private const uint DBPROP_AUTH_PASSWORD = 9;
        
        private const uint DBPROP_AUTH_PERSIST_SENSITIVE_AUTHINFO = 11;
        
        private const uint DBPROP_AUTH_USERID = 12;
        
        private const uint DBPROP_CURRENTCATALOG = 37;
        
        private const uint DBPROP_INIT_DATASOURCE = 59;
        
        private const uint DBPROP_INIT_HWND = 60;
        
        private const uint DBPROP_INIT_MODE = 63;
        
        private const uint DBPROP_INIT_PROMPT = 64;
        
        private const uint DBPROP_INIT_TIMEOUT = 66;
        
        private const uint DBPROP_INIT_LCID = 186;
        
        private const uint DBPROP_SESS_AUTOCOMMITISOLEVELS = 190;
        
        private const uint DBPROP_INIT_CATALOG = 233;
        
        private const uint DBPROP_MULTIPLECONNECTIONS = 237;
        
        /// <summary>
        /// Sent as DBPROP_INIT_PROMPT so the provider never shows a login dialog; DBPROP_INIT_HWND
        /// is set to 0 alongside it.
        /// </summary>
        private const short DBPROMPT_NOPROMPT = 4;
        
        /// <summary>
        /// Access-mode values that ApplyInitProperties picks from FInitMode for the Compact
        /// provider.
        /// </summary>
        private const int DB_MODE_READ = 1;
        
        private const int DB_MODE_READWRITE = 3;
        
        private const int DB_MODE_SHARE_DENY_READ = 4;
        
        private const int DB_MODE_SHARE_EXCLUSIVE = 12;
        
        /// <summary>
        /// Server-specific initialization property IDs, added to the DBPROPSET_SQLSERVERDBINIT set
        /// in SetConnectionProperties.
        /// </summary>
        private const uint SSPROP_INIT_CURRENTLANGUAGE = 4;
        
        private const uint SSPROP_INIT_NETWORKLIBRARY = 6;
        
        private const uint SSPROP_INIT_AUTOTRANSLATE = 8;
        
        private const uint SSPROP_INIT_PACKETSIZE = 9;
        
        private const uint SSPROP_INIT_APPNAME = 10;
        
        private const uint SSPROP_INIT_WSID = 11;
        
        private const uint SSPROP_INIT_FILENAME = 12;
        
        private const uint SSPROP_INIT_ENCRYPT = 13;
        
        private const uint SSPROP_INIT_MARSCONNECTION = 16;
        
        private const uint SSPROP_INIT_FAILOVERPARTNER = 18;
        
        private const uint SSPROP_AUTH_OLD_PASSWORD = 19;
        
        private const uint SSPROP_INIT_TRUST_SERVER_CERTIFICATE = 21;
        
        /// <summary>
        /// Compact-provider property IDs, used both when opening a file (ApplyInitProperties,
        /// ApplyCompactSessionProperties) and when creating one (CreateCompactDatabase).
        /// </summary>
        private const uint SSCEPROP_MAX_BUFFER_SIZE = 506;
        
        private const uint SSCEPROP_DATABASE_PASSWORD = 507;
        
        private const uint SSCEPROP_ENCRYPT_DATABASE = 508;
        
        private const uint SSCEPROP_DEFAULT_LOCK_ESCALATION = 509;
        
        private const uint SSCEPROP_TEMPFILE_DIRECTORY = 510;
        
        private const uint SSCEPROP_DEFAULT_LOCK_TIMEOUT = 511;
        
        private const uint SSCEPROP_TRANSACTION_COMMIT_MODE = 512;
        
        private const uint SSCEPROP_LOCK_TIMEOUT = 513;
        
        private const uint SSCEPROP_AUTOSHRINK_THRESHOLD = 514;
        
        private const uint SSCEPROP_FLUSH_INTERVAL = 518;
        
        private const uint SSCEPROP_MAX_DATABASE_SIZE = 523;
        
        private const uint SSCEPROP_LOCK_ESCALATION = 524;
        
        private const uint SSCEPROP_TEMPFILE_MAX_SIZE = 526;
        
        /// <summary>
        /// Values written for SSCEPROP_TRANSACTION_COMMIT_MODE, chosen from FTransactionCommitMode.
        /// </summary>
        private const int SSCE_COMMIT_ASYNCH = 0;
        
        private const int SSCE_COMMIT_SYNCH = 1;
        
        /// <summary>
        /// OLE DB isolation bit values that Enlist maps from TCRIsolationLevel before joining a
        /// distributed transaction.
        /// </summary>
        private const int ISOLATIONLEVEL_READUNCOMMITTED = 0x00000100;
        
        private const int ISOLATIONLEVEL_READCOMMITTED = 0x00001000;
        
        private const int ISOLATIONLEVEL_REPEATABLEREAD = 0x00010000;
        
        private const int ISOLATIONLEVEL_SERIALIZABLE = 0x00100000;
        
        /// <summary>
        /// Property codes accepted by SetProp and GetProp; any code not listed here falls through
        /// to the base class implementation.
        /// </summary>
        private const int prIsolationLevel = 35;
        
        private const int prDatabase = 38;
        
        private const int prAuthentication = 1002;
        
        private const int prConnectionTimeout = 1014;
        
        private const int prQuotedIdentifier = 1016;
        
        private const int prLanguage = 1017;
        
        private const int prEncrypt = 1018;
        
        private const int prNetworkLibrary = 1019;
        
        private const int prPacketSize = 1020;
        
        private const int prApplicationName = 1023;
        
        private const int prWorkstationID = 1024;
        
        private const int prAutoTranslate = 1026;
        
        private const int prProvider = 1028;
        
        private const int prPersistSecurityInfo = 1030;
        
        private const int prInitialFileName = 1031;
        
        private const int prMultipleActiveResultSets = 1032;
        
        private const int prOldPassword = 1038;
        
        private const int prMaxDatabaseSize = 1039;
        
        private const int prFailoverPartner = 1040;
        
        private const int prTrustServerCertificate = 1043;
        
        private const int prTempFileDirectory = 1044;
        
        private const int prTempFileMaxSize = 1045;
        
        private const int prDefaultLockEscalation = 1046;
        
        private const int prDefaultLockTimeout = 1047;
        
        private const int prAutoShrinkThreshold = 1048;
        
        private const int prMaxBufferSize = 1049;
        
        private const int prFlushInterval = 1050;
        
        private const int prTransactionCommitMode = 1051;
        
        private const int prLockTimeout = 1052;
        
        private const int prLockEscalation = 1053;
        
        private const int prInitMode = 1054;
        
        private const int prWideMemos = 1055;
        
        private const int prCompactVersion = 1056;
        
        private const int prSetLockTimeout = 1058;
        
        private const int prNativeClientVersion = 1059;
        
        private const int prLocaleIdentifier = 1070;
        
        /// <summary>
        /// Text placed into assertion messages so a failed Debug.Assert can be located.
        /// </summary>
        private const string SourceFile = "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas";
        
        /// <summary>
        /// Data source object created by TryCreateProvider; it is also the source from which
        /// IDBProperties and IDBCreateSession are queried in Connect.
        /// </summary>
        protected internal IDBInitialize FIDBInitialize;
        
        /// <summary>
        /// Queried from FIDBInitialize; every initialization and data source property set is pushed
        /// through it, and SetDatabase only changes the catalog while it is non-null.
        /// </summary>
        protected internal IDBProperties FIDBProperties;
        
        protected internal IDBCreateSession FIDBCreateSession;
        
        /// <summary>
        /// Session created in Connect or SetIDBCreateSession; schema rowsets, session properties
        /// and ITransactionJoin are all obtained from it.
        /// </summary>
        protected internal ISessionProperties FISessionProperties;
        
        /// <summary>
        /// Obtained in Enlist and kept so that UnEnlist can detach the session from the distributed
        /// transaction again.
        /// </summary>
        protected internal ITransactionJoin FITransactionJoin;
        
        /// <summary>
        /// Created lazily by ExecSQL and reused for every statement it runs; freed in Dispose.
        /// </summary>
        protected internal TCRCommand FCommand;
        
        protected internal string FDatabase;
        
        protected internal TMSAuthentication FAuthentication;
        
        /// <summary>
        /// Selects which class IDs Connect tries and which property path is taken; prCompact
        /// switches almost every method onto the Compact branch.
        /// </summary>
        protected internal TOLEDBProvider FProvider;
        
        protected internal TCompactVersion FCompactVersion;
        
        protected internal TNativeClientVersion FNativeClientVersion;
        
        /// <summary>
        /// Seconds passed as DBPROP_INIT_TIMEOUT; the constructor sets it to 15.
        /// </summary>
        protected internal int FConnectionTimeout;
        
        /// <summary>
        /// Defaults to true; Connect only issues a SET statement when it is false.
        /// </summary>
        protected internal bool FQuotedIdentifier;
        
        protected internal string FLanguage;
        
        protected internal bool FAutoTranslate;
        
        protected internal bool FEncrypt;
        
        protected internal bool FPersistSecurityInfo;
        
        protected internal string FNetworkLibrary;
        
        protected internal int FPacketSize;
        
        protected internal string FApplicationName;
        
        protected internal string FWorkstationID;
        
        protected internal string FInitialFileName;
        
        protected internal string FFailoverPartner;
        
        protected internal bool FMultipleActiveResultSets;
        
        protected internal bool FTrustServerCertificate;
        
        protected internal string FOldPassword;
        
        protected internal int FMaxDatabaseSize;
        
        protected internal int FMaxBufferSize;
        
        /// <summary>
        /// Empty means the Compact temp-file directory property is not sent when opening, though
        /// CreateCompactDatabase always sends it.
        /// </summary>
        protected internal string FTempFileDirectory;
        
        protected internal int FTempFileMaxSize;
        
        protected internal int FDefaultLockEscalation;
        
        protected internal int FDefaultLockTimeout;
        
        protected internal int FAutoShrinkThreshold;
        
        protected internal int FFlushInterval;
        
        protected internal TCompactCommitMode FTransactionCommitMode;
        
        protected internal int FLockTimeout;
        
        protected internal int FLockEscalation;
        
        protected internal TMSInitMode FInitMode;
        
        /// <summary>
        /// Compared against the system default LCID in ApplyInitProperties; the locale is sent only
        /// when the two differ.
        /// </summary>
        protected internal uint FLocaleIdentifier;
        
        protected internal string FDBMSName;
        
        protected internal string FDBMSVer;
        
        protected internal int FDBMSPrimaryVer;
        
        protected internal string FProviderFriendlyName;
        
        protected internal string FProviderVer;
        
        protected internal int FProviderPrimaryVer;
        
        /// <summary>
        /// Class ID of the provider that was actually created; SetConnectionProperties uses it to
        /// decide whether Native Client-only properties may be sent, and CreateCompactDatabase
        /// instantiates the admin object from it.
        /// </summary>
        protected internal Guid FProviderId;
        
        /// <summary>
        /// Cache for GetServerEdition; once it is non-empty the server is not queried again.
        /// </summary>
        protected internal string FServerEdition;
        
        protected internal Devart.Dac.TFieldDescs FColumnsRowsetFieldDescs;
        
        /// <summary>
        /// Cached metadata that Disconnect frees together with FColumnsRowsetFieldDescs.
        /// </summary>
        protected internal TOLEDBRecordSet FColumnsMetaInfo;
        
        protected internal int FFldCatalogNameIdx;
        
        protected internal int FFldSchemaNameIdx;
        
        protected internal int FFldTableNameIdx;
        
        protected internal int FFldColumnNameIdx;
        
        protected internal int FFldFieldNameIdx;
        
        protected internal int FFldPrecisionIdx;
        
        protected internal int FFldScaleIdx;
        
        protected internal int FFldGuidIdx;
        
        protected internal int FFldColumnNumberIdx;
        
        protected internal int FFldIsAutoIncIdx;
        
        protected internal int FFldTypeIdx;
        
        protected internal int FFldFlagsIdx;
        
        protected internal int FFldColumnSizeIdx;
        
        protected internal int FFldComputeModeIdx;
        
        protected internal int FFldXMLSchemaCollCatalogNameIdx;
        
        protected internal int FFldXMLSchemaCollSchemaNameIdx;
        
        protected internal int FFldXMLSchemaCollNameIdx;
        
        protected internal int FFldAssemblyTypenameIdx;
        
        protected internal int FFldUDTNameIdx;
        
        protected internal int FFldUDTSchemanameIdx;
        
        protected internal int FFldUDTCatalognameIdx;
        
        /// <summary>
        /// When assigned, OLEDBError also runs for S_OK so that informational messages reach this
        /// handler.
        /// </summary>
        protected internal TMSInfoMessageProc FOnInfoMessage;
        
        protected internal bool FWideMemos;
        
        /// <summary>
        /// When true, Connect sends SET LOCK_TIMEOUT with FDefaultLockTimeout to non-Compact
        /// servers.
        /// </summary>
        protected internal bool FSetLockTimeout;
        
        /// <summary>
        /// Drops the connection's COM references and those of its internal transaction, then nulls
        /// the fields so later null checks such as CheckIsValid's see a closed connection. It is
        /// called on Disconnect only for native connections and on any Connect failure; calling it
        /// again is harmless because each release is guarded by a null check.
        /// </summary>
        protected internal void ReleaseInterfaces() {
            if (FISessionProperties != null) {
                Marshal.ReleaseComObject(FISessionProperties);
            }
            if (FIDBInitialize != null) {
                Marshal.ReleaseComObject(FIDBInitialize);
            }
            if (FIDBProperties != null) {
                Marshal.ReleaseComObject(FIDBProperties);
            }
            if (FIDBCreateSession != null) {
                Marshal.ReleaseComObject(FIDBCreateSession);
            }
            ((TOLEDBTransaction)(GetInternalTransaction())).ReleaseInterfaces();
            FISessionProperties = null;
            FIDBInitialize = null;
            FIDBProperties = null;
            FIDBCreateSession = null;
        }
        
        /// <summary>
        /// Returns a schema rowset for the given schema GUID, passing the restrictions as an
        /// unmanaged array of OLE variants, each taking a 16-byte slot. Empty string restrictions
        /// are first turned into Null so the provider treats them as "no restriction" rather than
        /// as a match on an empty name. For example, three restrictions ("", "dbo", "T") allocate
        /// 48 bytes, with slot 0 holding Null, slot 1 at offset 16 holding "dbo" and slot 2 at
        /// offset 32 holding "T". The caller's array is changed in place by this step.
        /// </summary>
        protected internal IRowset GetSchemaRowset(Guid Schema, object[] rgRestrictions) {
            const int varOleStr = 8;
            object Tmp;
            IntPtr Prestrictions;
            IDBSchemaRowset SchemaRowset;
            object SchemaRowsetIntf;
            int Count = (rgRestrictions != null) ? rgRestrictions.Length : 0;
            for (int i = 0; i < Count; i++) {
                if ((Variants.VarType(rgRestrictions[i]) == varOleStr) && string.IsNullOrEmpty(Convert.ToString(rgRestrictions[i]))) {
                    rgRestrictions[i] = Variants.Null();
                }
            }
            // IDBSchemaRowset is queried from the current session, so the connection must already
            // be open.
            OLEDBAccessUni.QueryIntf(SessionProperties, typeof(IDBSchemaRowset).TypeHandle, out SchemaRowsetIntf);
            SchemaRowset = SchemaRowsetIntf as IDBSchemaRowset;
            int Size = 16 * Count;
            Prestrictions = Marshal.AllocHGlobal(Size);
            try {
                // The block is zeroed before any variant is written so that clearing every slot in
                // the finally block is valid even if filling stops partway.
                MemUtils.FillChar(Prestrictions, Size, 0);
                for (int i = 0; i < Count; i++) {
                    MemUtils.SetOleVariant(MemUtils.PtrOffset(Prestrictions, 16 * i), rgRestrictions[i]);
                }
                Check(SchemaRowset.GetRowset(null, Schema, ((uint)(Count)), Prestrictions, OleDbConstants.IID_IRowset, 0, IntPtr.Zero, out Tmp), Component, null, IntPtr.Zero);
            }
            finally {
                // Each variant is cleared before the block is freed, releasing strings the
                // variants own; freeing the block alone would leak them.
                for (int i = 0; i < Count; i++) {
                    MemUtils.OleVarClear(MemUtils.PtrOffset(Prestrictions, 16 * i));
                }
                Marshal.FreeHGlobal(Prestrictions);
            }
            IRowset Result = Tmp as IRowset;
            // The local reference is dropped so that only the typed result keeps the rowset alive.
            Tmp = null;
            return Result;
        }
        
        /// <summary>
        /// Pushes initialization properties to the provider through IDBProperties; it must run
        /// after a provider exists and before Initialize. The Compact path is handled by
        /// ApplyInitProperties; the server path writes a general DBINIT set and then
        /// server-specific sets. Encrypt, NetworkLibrary and PacketSize are each sent in a separate
        /// set so that when the provider rejects one, the error is tagged with the matching "Wrong
        /// ... value" text.
        /// </summary>
        protected internal void SetConnectionProperties() {
            if (FProvider == TOLEDBProvider.prCompact) {
                ApplyInitProperties(this);
            }
            else {
                TOLEDBPropertiesSet PropertiesSet;
                PropertiesSet = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_DBINIT);
                try {
                    // An empty server name falls back to "(local)".
                    if (!string.IsNullOrEmpty(FServer)) {
                        PropertiesSet.AddPropStr(DBPROP_INIT_DATASOURCE, FServer, false);
                    }
                    else {
                        PropertiesSet.AddPropStr(DBPROP_INIT_DATASOURCE, "(local)", false);
                    }
                    PropertiesSet.AddPropStr(DBPROP_INIT_CATALOG, FDatabase, false);
                    PropertiesSet.AddPropInt(DBPROP_INIT_TIMEOUT, FConnectionTimeout);
                    // Windows authentication sets only the integrated-security property. Server
                    // authentication with neither user name nor password sends the user "sa" and
                    // no password; otherwise both values are sent, even when only one of them is
                    // filled.
                    switch (FAuthentication) {
                        case TMSAuthentication.auWindows:
                        PropertiesSet.AddPropStr(DBPROP_AUTH_INTEGRATED, "", false);
                        break;
                        case TMSAuthentication.auServer:
                        if (string.IsNullOrEmpty(FUsername) && string.IsNullOrEmpty(FPassword)) {
                            PropertiesSet.AddPropStr(DBPROP_AUTH_USERID, "sa", false);
                        }
                        else {
                            PropertiesSet.AddPropStr(DBPROP_AUTH_USERID, FUsername, false);
                            PropertiesSet.AddPropStr(DBPROP_AUTH_PASSWORD, FPassword, false);
                        }
                        break;
                    }
                    // Sent only when true, so the provider's own default applies otherwise.
                    if (FPersistSecurityInfo) {
                        PropertiesSet.AddPropBool(DBPROP_AUTH_PERSIST_SENSITIVE_AUTHINFO, FPersistSecurityInfo, false);
                    }
                    PropertiesSet.AddPropSmallInt(DBPROP_INIT_PROMPT, DBPROMPT_NOPROMPT);
                    PropertiesSet.AddPropInt(DBPROP_INIT_HWND, 0);
                    PropertiesSet.SetProperties(FIDBProperties);
                }
                finally {
                    PropertiesSet.Free();
                }
                {
                    PropertiesSet = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_SQLSERVERDBINIT);
                    try {
                        if (!string.IsNullOrEmpty(FWorkstationID)) {
                            PropertiesSet.AddPropStr(SSPROP_INIT_WSID, FWorkstationID, false);
                        }
                        // Without an explicit application name, the file name of the running
                        // executable is used. GetModuleFileName fills a 360-character buffer and
                        // ExtractFileName keeps only the part after the last path separator, so a
                        // path ending in "\bin\app.exe" yields "app.exe".
                        if (!string.IsNullOrEmpty(FApplicationName)) {
                            PropertiesSet.AddPropStr(SSPROP_INIT_APPNAME, FApplicationName, false);
                        }
                        else {
                            string ModuleName;
                            StringBuilder pwszModule = new StringBuilder(360);
                            try {
                                uint ccBufferSize = 360;
                                Windows.GetModuleFileName(0, pwszModule, ccBufferSize);
                                ModuleName = SysUtils.ExtractFileName(pwszModule.ToString());
                            }
                            finally {
                                TObjectHelper.Free(pwszModule);
                            }
                            PropertiesSet.AddPropStr(SSPROP_INIT_APPNAME, ModuleName, false);
                        }
                        if (!string.IsNullOrEmpty(FLanguage)) {
                            PropertiesSet.AddPropStr(SSPROP_INIT_CURRENTLANGUAGE, FLanguage, true);
                        }
                        PropertiesSet.AddPropBool(SSPROP_INIT_AUTOTRANSLATE, FAutoTranslate, true);
                        // MARS, trust-server-certificate and password change are sent only when
                        // the created provider is one of the two Native Client class IDs, compared
                        // by their string forms. Asking for a password change with any other
                        // provider throws before the properties are set.
                        if (((object.Equals(SysUtils.GUIDToString(FProviderId), SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI))) || (object.Equals(SysUtils.GUIDToString(FProviderId), SysUtils.GUIDToString(OleDbConstants.CLSID_SQLNCLI10))))) {
                            if (FMultipleActiveResultSets) {
                                PropertiesSet.AddPropBool(SSPROP_INIT_MARSCONNECTION, FMultipleActiveResultSets, false);
                            }
                            if (FTrustServerCertificate) {
                                PropertiesSet.AddPropBool(SSPROP_INIT_TRUST_SERVER_CERTIFICATE, FTrustServerCertificate, false);
                            }
                            if (!string.IsNullOrEmpty(FOldPassword)) {
                                PropertiesSet.AddPropStr(SSPROP_AUTH_OLD_PASSWORD, FOldPassword, false);
                            }
                        }
                        else {
                            if (!string.IsNullOrEmpty(FOldPassword)) {
                                throw new Exception("Provider must be SQL Native Client for changing password");
                            }
                        }
                        if (!string.IsNullOrEmpty(FInitialFileName)) {
                            PropertiesSet.AddPropStr(SSPROP_INIT_FILENAME, FInitialFileName, false);
                        }
                        if (!string.IsNullOrEmpty(FFailoverPartner)) {
                            PropertiesSet.AddPropStr(SSPROP_INIT_FAILOVERPARTNER, FFailoverPartner, false);
                        }
                        PropertiesSet.SetProperties(FIDBProperties);
                    }
                    finally {
                        PropertiesSet.Free();
                    }
                }
                // Encryption is requested only when enabled; any failure from the provider is
                // rethrown with "Wrong Encrypt value" added.
                if (FEncrypt) {
                    TOLEDBPropertiesSet PropertiesSet2;
                    
                    PropertiesSet2 = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_SQLSERVERDBINIT);
                    try {
                        PropertiesSet2.AddPropBool(SSPROP_INIT_ENCRYPT, FEncrypt, false);
                        try {
                            PropertiesSet2.SetProperties(FIDBProperties);
                        }
                        catch (Exception E) {
                            Exception v_error = E;
                            OLEDBAccessUni.AddInfoToErr(ref v_error, "Wrong Encrypt value", new object[0]);
                            throw v_error;
                        }
                    }
                    finally {
                        PropertiesSet2.Free();
                    }
                }
                if (!string.IsNullOrEmpty(FNetworkLibrary)) {
                    {
                        TOLEDBPropertiesSet PropertiesSet2 = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_SQLSERVERDBINIT);
                        try {
                            PropertiesSet2.AddPropStr(SSPROP_INIT_NETWORKLIBRARY, FNetworkLibrary, true);
                            try {
                                PropertiesSet2.SetProperties(FIDBProperties);
                            }
                            catch (Exception E) {
                                Exception v_error = E;
                                OLEDBAccessUni.AddInfoToErr(ref v_error, "Wrong NetworkLibrary value", new object[0]);
                                throw v_error;
                            }
                        }
                        finally {
                            PropertiesSet2.Free();
                        }
                    }
                }
                {
                    // Packet size is always sent, using the constructor's 4096 when nothing else
                    // was set.
                    TOLEDBPropertiesSet PropertiesSet2 = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_SQLSERVERDBINIT);
                    try {
                        PropertiesSet2.AddPropInt(SSPROP_INIT_PACKETSIZE, FPacketSize);
                        try {
                            PropertiesSet2.SetProperties(FIDBProperties);
                        }
                        catch (Exception E) {
                            Exception v_error = E;
                            OLEDBAccessUni.AddInfoToErr(ref v_error, "Wrong PacketSize value", new object[0]);
                            throw v_error;
                        }
                    }
                    finally {
                        PropertiesSet2.Free();
                    }
                }
            }
        }
        
        /// <summary>
        /// Stores the flag and, while connected, applies it at once with a SET QUOTED_IDENTIFIER
        /// statement through ExecSQL. While disconnected only the field changes, and Connect
        /// applies it after the session is open.
        /// </summary>
        protected internal void SetQuotedIdentifier(bool Value) {
            FQuotedIdentifier = Value;
            if (FConnected) {
                if (Value) {
                    ExecSQL("SET QUOTED_IDENTIFIER ON");
                }
                else {
                    ExecSQL("SET QUOTED_IDENTIFIER OFF");
                }
            }
        }
        
        /// <summary>
        /// Rebuilds Dest as an independent copy of Source, creating a new TOLEDBFieldDesc for each
        /// entry and copying the listed attributes one by one. Every Source entry must be a
        /// TOLEDBFieldDesc: the as-cast returns null otherwise, and reading Name from it would
        /// throw. Each new descriptor is added to Dest before its fields are filled, so an
        /// exception midway leaves a partly filled entry in Dest.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void AssignFieldDescs(ConnectionSelfType Self, Devart.Dac.TFieldDescs Source, Devart.Dac.TFieldDescs Dest) {
            Dest.Clear();
            Dest.Capacity = Source.Count;
            TOLEDBFieldDesc FieldDesc;
            TOLEDBFieldDesc OLEDBSource;
            for (int i = 0; i < Source.Count; i++) {
                OLEDBSource = Source[i] as TOLEDBFieldDesc;
                FieldDesc = new TOLEDBFieldDesc();
                Dest.Add(FieldDesc);
                FieldDesc.Name = OLEDBSource.Name;
                FieldDesc.ActualName = OLEDBSource.ActualName;
                FieldDesc.DataType = OLEDBSource.DataType;
                FieldDesc.SubDataType = OLEDBSource.SubDataType;
                FieldDesc.Length = OLEDBSource.Length;
                FieldDesc.Scale = OLEDBSource.Scale;
                FieldDesc.FieldNo = OLEDBSource.FieldNo;
                FieldDesc.ActualFieldNo = OLEDBSource.ActualFieldNo;
                FieldDesc.Size = OLEDBSource.Size;
                FieldDesc.Offset = OLEDBSource.Offset;
                FieldDesc.DataOffset = OLEDBSource.DataOffset;
                FieldDesc.Required = OLEDBSource.Required;
                FieldDesc.ReadOnly = OLEDBSource.ReadOnly;
                FieldDesc.IsKey = OLEDBSource.IsKey;
                FieldDesc.Fixed = OLEDBSource.Fixed;
                FieldDesc.Hidden = OLEDBSource.Hidden;
            }
        }
        
        /// <summary>
        /// Forwards to the base error handling, which may set Fail to false so that OLEDBError
        /// aborts quietly instead of throwing.
        /// </summary>
        protected internal override void DoError(Exception E, ref bool Fail) {
            base.DoError(E, ref Fail);
        }
        
        /// <summary>
        /// Creates a new Compact database file at FDatabase through IDBDataSourceAdmin, built from
        /// the provider class ID already chosen in Connect. It builds two property sets by hand in
        /// unmanaged memory: one DBINIT set holding only the data source path, and one Compact set
        /// holding ten properties copied from the fields. The session object returned by
        /// CreateDataSource is dropped; Connect afterwards calls Initialize again on the original
        /// data source object.
        /// </summary>
        protected internal unsafe void CreateCompactDatabase() {
            const int varInteger = 3;
            // Each DBPROP record takes 52 bytes here; the ten Compact properties therefore need
            // 520 bytes, and property k starts at offset 52 * k.
            const int DBPropSize = 52;
            PDBProp Prop;
            int Res;
            IntPtr PropPtr;
            IDBDataSourceAdmin DataSourceAdmin;
            object TmpSession = null;
            IntPtr DBInitProps = IntPtr.Zero;
            PDBPropSet DBInitPropSet;
            IntPtr DBInitPropsPtr = IntPtr.Zero;
            PropPtr = IntPtr.Zero;
            try {
                PDBProp DataSourceProp;
                object AdminIntf;
                // Res is checked only after the cast, so a failed CoCreateInstance raises through
                // Check before the null admin interface is ever used.
                Res = ActiveX.CoCreateInstance(FProviderId, null, CLSCTX_INPROC_SERVER, OleDbConstants.IID_IDBDataSourceAdmin, out AdminIntf);
                DataSourceAdmin = AdminIntf as IDBDataSourceAdmin;
                Check(Res, Component, null, IntPtr.Zero);
                DBInitPropsPtr = Marshal.AllocHGlobal(DBPropSize);
                // Zeroing every block before filling it keeps unused fields, such as the column
                // ID, empty, and lets the finally block free whatever was allocated.
                MemUtils.FillChar(DBInitPropsPtr, DBPropSize, 0);
                DataSourceProp = (PDBProp)DBInitPropsPtr;
                DataSourceProp.dwPropertyID = DBPROP_INIT_DATASOURCE;
                DataSourceProp.dwOptions = DBPROPOPTIONS_REQUIRED;
                DataSourceProp.vValue = FDatabase;
                PropPtr = Marshal.AllocHGlobal(DBPropSize * 10);
                MemUtils.FillChar(PropPtr, DBPropSize * 10, 0);
                Prop = (PDBProp)PropPtr;
                Prop.dwPropertyID = SSCEPROP_ENCRYPT_DATABASE;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                // Every property is marked required, so the provider must reject the whole
                // creation rather than silently ignore a value it cannot use.
                Prop.vValue = OLEDBAccessUni.VarAsBooleanType(FEncrypt);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 1);
                Prop.dwPropertyID = SSCEPROP_DATABASE_PASSWORD;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = FPassword;
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 2);
                Prop.dwPropertyID = SSCEPROP_MAX_DATABASE_SIZE;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FMaxDatabaseSize, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 3);
                Prop.dwPropertyID = SSCEPROP_MAX_BUFFER_SIZE;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FMaxBufferSize, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 4);
                Prop.dwPropertyID = SSCEPROP_TEMPFILE_DIRECTORY;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = FTempFileDirectory;
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 5);
                Prop.dwPropertyID = SSCEPROP_TEMPFILE_MAX_SIZE;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FTempFileMaxSize, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 6);
                Prop.dwPropertyID = SSCEPROP_DEFAULT_LOCK_ESCALATION;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FDefaultLockEscalation, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 7);
                Prop.dwPropertyID = SSCEPROP_DEFAULT_LOCK_TIMEOUT;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FDefaultLockTimeout, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 8);
                Prop.dwPropertyID = SSCEPROP_AUTOSHRINK_THRESHOLD;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FAutoShrinkThreshold, varInteger);
                Prop = (PDBProp)MemUtils.PtrOffset(PropPtr, DBPropSize * 9);
                Prop.dwPropertyID = SSCEPROP_FLUSH_INTERVAL;
                Prop.dwOptions = DBPROPOPTIONS_REQUIRED;
                Prop.vValue = Variants.VarAsType(FFlushInterval, varInteger);
                // Two DBPROPSET headers are laid out back to back: the first points at the single
                // data source property, the second at the ten Compact properties. This is why
                // CreateDataSource is called with a count of 2.
                DBInitProps = Marshal.AllocHGlobal(sizeof(DBPROPSET) * 2);
                MemUtils.FillChar(DBInitProps, sizeof(DBPROPSET) * 2, 0);
                DBInitPropSet = (PDBPropSet)DBInitProps;
                DBInitPropSet.guidPropertySet = OleDbConstants.DBPROPSET_DBINIT;
                DBInitPropSet.rgProperties = DBInitPropsPtr;
                DBInitPropSet.cProperties = 1;
                DBInitPropSet = (PDBPropSet)MemUtils.PtrOffset(DBInitProps, sizeof(DBPROPSET));
                DBInitPropSet.guidPropertySet = OleDbConstants.DBPROPSET_SSCE_DBINIT;
                DBInitPropSet.rgProperties = PropPtr;
                DBInitPropSet.cProperties = 10;
                Check(DataSourceAdmin.CreateDataSource(2, DBInitProps, null, OleDbConstants.IID_IUnknown, out TmpSession), Component, null, IntPtr.Zero);
            }
            finally {
                // The three blocks are freed independently, each only if it was allocated, so a
                // failure at any step leaks none of them.
                TmpSession = null;
                if (DBInitProps != IntPtr.Zero) {
                    Marshal.FreeHGlobal(DBInitProps);
                }
                if (PropPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(PropPtr);
                }
                if (DBInitPropsPtr != IntPtr.Zero) {
                    Marshal.FreeHGlobal(DBInitPropsPtr);
                }
            }
        }
        
        /// <summary>
        /// Joins the current session to a distributed transaction, translating the transaction's
        /// isolation level into the matching OLE DB bit value. For example, ilRepeatableRead
        /// becomes ISOLATIONLEVEL_REPEATABLEREAD (0x00010000). Any level without a mapping trips
        /// the assertion and is passed on as 0. The ITransactionJoin interface is kept in
        /// FITransactionJoin for UnEnlist.
        /// </summary>
        protected internal override void Enlist(Devart.Dac.TMTSTransaction Transaction) {
            int Level;
            int grfFlags;
            ITransactionOptions Options;
            object Comp = null;
            object Tmp;
            Transaction.GetProp(prIsolationLevel, ref Comp);
            TCRIsolationLevel IsolationLevel = (TCRIsolationLevel)Convert.ToByte(Comp);
            switch (IsolationLevel) {
                case TCRIsolationLevel.ilReadCommitted:
                Level = ISOLATIONLEVEL_READCOMMITTED;
                break;
                case TCRIsolationLevel.ilReadUnCommitted:
                Level = ISOLATIONLEVEL_READUNCOMMITTED;
                break;
                case TCRIsolationLevel.ilRepeatableRead:
                Level = ISOLATIONLEVEL_REPEATABLEREAD;
                break;
                case TCRIsolationLevel.ilIsolated:
                Level = ISOLATIONLEVEL_SERIALIZABLE;
                break;
                default:
                Debug.Assert(false, "Assertion failure", SourceFile + ", line 4699");
                Level = 0;
                break;
            }
            grfFlags = 0;
            Options = null;
            OLEDBAccessUni.QueryIntf(FISessionProperties, typeof(ITransactionJoin).TypeHandle, out Tmp);
            FITransactionJoin = Tmp as ITransactionJoin;
            Check(FITransactionJoin.JoinTransaction(Transaction.MTSTransaction, Level, ((uint)(grfFlags)), Options), Component, null, IntPtr.Zero);
        }
        
        /// <summary>
        /// Detaches the session by joining a null transaction; if Enlist never ran there is nothing
        /// to undo and no call is made.
        /// </summary>
        protected internal override void UnEnlist(Devart.Dac.TMTSTransaction Transaction) {
            if (FITransactionJoin != null) {
                Check(FITransactionJoin.JoinTransaction(null, 0, 0, null), Component, null, IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// Re-exposes the base setting through this class without changing it.
        /// </summary>
        protected internal bool EnableBCD {
            get {
                bool Result = base.EnableBCD;
                return Result;
            }
            set {
                base.EnableBCD = value;
            }
        }
        
        protected internal bool EnableFMTBCD {
            get {
                bool Result = base.EnableFMTBCD;
                return Result;
            }
            set {
                base.EnableFMTBCD = value;
            }
        }
        
        /// <summary>
        /// Sets the defaults used when no property is supplied. The Compact numbers here (128, 640,
        /// 100, 2000, 60, 10) are the same values that ApplyInitProperties and
        /// ApplyCompactSessionProperties compare against to decide whether to send a property at
        /// all, so changing one default means changing the matching comparison as well.
        /// </summary>
        public TOLEDBConnection() {
            FCommand = null;
            FAuthentication = TMSAuthentication.auServer;
            FProvider = TOLEDBProvider.prSQL;
            FCompactVersion = TCompactVersion.cvAuto;
            FNativeClientVersion = TNativeClientVersion.ncAuto;
            FDatabase = "";
            FQuotedIdentifier = true;
            FPacketSize = 4096;
            FAutoTranslate = true;
            FConnectionTimeout = 15;
            FOldPassword = "";
            FFailoverPartner = "";
            FMaxDatabaseSize = 128;
            FMaxBufferSize = 640;
            FTempFileDirectory = "";
            FTempFileMaxSize = 128;
            FDefaultLockEscalation = 100;
            FDefaultLockTimeout = 2000;
            FAutoShrinkThreshold = 60;
            FFlushInterval = 10;
            FTransactionCommitMode = TCompactCommitMode.cmAsynchCommit;
            FLockTimeout = 2000;
            FLockEscalation = 100;
            FInitMode = TMSInitMode.imReadWrite;
            FLocaleIdentifier = Windows.GetSystemDefaultLCID();
        }
        
        /// <summary>
        /// Disconnects first so that owned COM interfaces are released, then frees the command that
        /// ExecSQL created; the Disposed_ flag makes repeated calls do nothing.
        /// </summary>
        public override void Dispose() {
            if (!Disposed_) {
                Disconnect();
                FCommand.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Factory the framework uses to create commands that belong to this connection type.
        /// </summary>
        public override Devart.Dac.TCRCommand.CommandFactory GetCommandClass() {
            Devart.Dac.TCRCommand.CommandFactory Result = TOLEDBCommand.OLEDBCommandClassInfo.prototype;
            return Result;
        }
        
        public override Devart.Dac.TCRTransaction.CrTransactionClassRef GetTransactionClass() {
            Devart.Dac.TCRTransaction.CrTransactionClassRef Result = TOLEDBTransaction.TransactionFactory.Instance;
            return Result;
        }
        
        /// <summary>
        /// Turns an HRESULT into either nothing or an exception. S_OK and the status 0x00040EDA
        /// pass silently, and for the Compact provider the status 0x00040EDC passes as well; any
        /// other value, including other success codes, is handed to OLEDBError. AnalyzeMethod and
        /// Arg are forwarded so that the caller can attach extra text to the error.
        /// </summary>
        public void Check(int Status, object Component, TAnalyzeMethod AnalyzeMethod = null, IntPtr Arg = default(IntPtr)) {
            switch (Status) {
                case S_OK:
                break;
                case 0x00040EDA:
                break;
                default:
                if ((FProvider != TOLEDBProvider.prCompact) || (Status != 0x00040EDC)) {
                    OLEDBError(Status, Component, AnalyzeMethod, Arg);
                }
                break;
            }
        }
        
        /// <summary>
        /// Builds an exception from the thread's OLE DB error object, or delivers it as an
        /// informational message when ErrorCode is S_OK and OnInfoMessage is set. Server-specific
        /// records produce an EMSError whose text joins all record messages, while anything else
        /// yields an EOLEDBError with the provider description or a formatted code. Each error
        /// record is also stored as a sub-error carrying its own HRESULT and interface ID. Finally
        /// the OnError handler may turn the throw into a quiet abort.
        /// </summary>
        public void OLEDBError(int ErrorCode, object Component, TAnalyzeMethod AnalyzeMethod = null, IntPtr Arg = default(IntPtr)) {
            IErrorRecords ErrorRec = null;
            ISQLServerErrorInfo SQLServerInfo = null;
            string StrError = null;
            SSERRORINFO FirstError = default(SSERRORINFO);
            // With S_OK and no info handler there is nothing to report, so the whole body is
            // skipped.
            if ((ErrorCode != S_OK) || (FOnInfoMessage != null)) {
                uint I;
                EOLEDBError E;
                IErrorInfo ErrorInfoIntf;
                IntPtr ErrInfoPtr;
                SSERRORINFO ErrInfo;
                IntPtr StringsPtr;
                string mess = "";
                string Error;
                ERRORINFO ErrorInfo;
                object Tmp;
                uint ErrorCount = 0;
                Exception Result = null;
                // GetErrorInfo reads the error object for the current thread, so this must run
                // right after the failing call, before another COM call replaces it.
                if (OLEDBIntfUni.GetErrorInfo(0, out ErrorInfoIntf) == S_OK) {
                    ErrorInfoIntf.GetDescription(out StrError);
                    ErrorRec = (IErrorRecords)ErrorInfoIntf;
                    if (ErrorRec != null) {
                        ErrorRec.GetRecordCount(out ErrorCount);
                    }
                    if (ErrorCount > 0) {
                        // Records are walked from last to first, each message being put in front
                        // of the text gathered so far. With two records, index 1 sets FirstError
                        // and mess to "m1", then index 0 gives "m0\r\nm1". The loop stops when the
                        // unsigned index wraps from 0 to uint.MaxValue, which is why ErrorCount is
                        // checked for zero first.
                        I = ErrorCount - 1;
                        do {
                            if (ErrorRec.GetCustomErrorObject(I, OleDbConstants.IID_ISQLServerErrorInfo, out Tmp) == S_OK) {
                                SQLServerInfo = Tmp as ISQLServerErrorInfo;
                            }
                            Tmp = null;
                            if ((SQLServerInfo != null) && (SQLServerInfo.GetErrorInfo(out ErrInfoPtr, out StringsPtr) == S_OK) && (ErrInfoPtr != IntPtr.Zero)) {
                                ErrInfo = (SSERRORINFO)(Marshal.PtrToStructure(ErrInfoPtr, typeof(SSERRORINFO)));
                                if (string.IsNullOrEmpty(mess)) {
                                    FirstError = ErrInfo;
                                    mess = GetErrorMessage(ErrInfo);
                                }
                                else {
                                    mess = GetErrorMessage(ErrInfo) + "\r\n" + mess;
                                }
                                // Both buffers from ISQLServerErrorInfo.GetErrorInfo are
                                // COM-allocated and must be freed by the caller after the message
                                // is copied out.
                                OLEDBAccessUni.FreeCoMem(StringsPtr);
                                OLEDBAccessUni.FreeCoMem(ErrInfoPtr);
                            }
                            I -= 1;
                        }
                        while (I != uint.MaxValue);
                        if (!string.IsNullOrEmpty(mess)) {
                            Result = new EMSError(FirstError, ErrorCode, mess);
                        }
                    }
                }
                if (Result == null) {
                    // If no server message was found and the call succeeded, there is nothing to
                    // report or to raise, so the method simply returns.
                    if (ErrorCode == S_OK) {
                        return;
                    }
                    if (string.IsNullOrEmpty(StrError)) {
                        string _s_1 = "OLE DB error occured. Code %Xh";
                        object[] _o_2 = new object[1] {ErrorCode};
                        StrError = CRFunctions._Format(_s_1, _o_2);
                    }
                    // Adds a hint when COM has not been initialized on the calling thread.
                    if (ErrorCode == CO_E_NOTINITIALIZED) {
                        StrError += ".\r\nCoInitialize has not been called.";
                    }
                    Result = new EOLEDBError(ErrorCode, StrError);
                }
                // The optional analyzer returns extra text for this code and argument, which is
                // appended to the exception message.
                if (AnalyzeMethod != null) {
                    Error = AnalyzeMethod.Invoke(ErrorCode, Arg);
                    if (!string.IsNullOrEmpty(Error)) {
                        OLEDBAccessUni.AddInfoToErr(ref Result, Error, new object[0]);
                    }
                }
                (Result as EOLEDBError).Component = Component;
                (Result as EOLEDBError).FOLEDBErrorCode = ErrorCode;
                // Second pass, in record order this time, which attaches one sub-error per record
                // whose custom error object can be fetched. The sub-error is an EMSError when
                // server details are available and otherwise a copy of the outer error, and its
                // code and interface ID are then replaced by the record's basic error info when
                // that is available.
                if (ErrorCount > 0) {
                    for (I = 0; I < ErrorCount; I++) {
                        if (ErrorRec.GetCustomErrorObject(I, OleDbConstants.IID_ISQLServerErrorInfo, out Tmp) == S_OK) {
                            SQLServerInfo = Tmp as ISQLServerErrorInfo;
                            if ((SQLServerInfo != null) && (SQLServerInfo.GetErrorInfo(out ErrInfoPtr, out StringsPtr) == S_OK) && (ErrInfoPtr != IntPtr.Zero)) {
                                ErrInfo = ReadErrorInfo(ErrInfoPtr);
                                E = new EMSError(ErrInfo, 0, ErrInfo.pwszMessage);
                                OLEDBAccessUni.FreeCoMem(StringsPtr);
                                OLEDBAccessUni.FreeCoMem(ErrInfoPtr);
                            }
                            else {
                                E = new EOLEDBError(ErrorCode, StrError);
                            }
                            (Result as EOLEDBError).FErrors.FList.Add(E);
                            if (ErrorRec.GetBasicErrorInfo(I, out ErrorInfo) == S_OK) {
                                E.FOLEDBErrorCode = ErrorInfo.hrError;
                                E.Fiid = ErrorInfo.iid;
                            }
                        }
                    }
                }
                // Informational path: the handler receives the built error, which is freed
                // afterwards and never thrown.
                if ((ErrorCode == S_OK) && (FOnInfoMessage != null)) {
                    if (Result == null) {
                        Debug.Assert(false, "Assertion failure", SourceFile + ", line 3658");
                    }
                    try {
                        FOnInfoMessage.Invoke(((EMSError)(Result)));
                    }
                    finally {
                        TObjectHelper.Free(Result);
                    }
                }
                else {
                    {
                        // Fail starts true; an assigned OnError handler may clear it through
                        // DoError. When it stays true the exception is thrown and the caller owns
                        // it; otherwise SysUtils.Abort is called and the unused exception is freed
                        // here.
                        bool Fail = true;
                        try {
                            if (get_OnError() != null) {
                                DoError((Devart.Dac.EDAError)Result, ref Fail);
                            }
                            if (Fail) {
                                throw Result;
                            }
                            else {
                                SysUtils.Abort();
                            }
                        }
                        finally {
                            if (!Fail) {
                                TObjectHelper.Free(Result);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the connection if it is not already open. It creates the provider object, sets
        /// initialization properties, initializes (for Compact, creating a missing file and
        /// retrying), sets data source properties, opens the session, sets session properties and
        /// finally runs startup SQL. This order matters: properties must be set before Initialize,
        /// the data source and session steps need an initialized provider, and ExecSQL needs
        /// FConnected to be true. Any failure except EFailOver releases the partial interfaces and
        /// rethrows.
        /// </summary>
        public override void Connect(string ConnectString) {
            int Status;
            if (!FConnected) {
                try {
                    Status = 0;
                    object Tmp;
                    object PropertiesIntf;
                    object CreateSessionIntf;
                    TCompactVersion CompactVer;
                    switch (FProvider) {
                        // Class IDs are tried in the order listed, and the first one that is
                        // registered wins. For prAuto this means the newer Native Client, then the
                        // older one, then the basic provider.
                        case TOLEDBProvider.prAuto:
                        Status = TryCreateProvider(this, new Guid[3] {OleDbConstants.CLSID_SQLNCLI10, OleDbConstants.CLSID_SQLNCLI, OleDbConstants.CLSID_SQLOLEDB});
                        break;
                        case TOLEDBProvider.prSQL:
                        Status = TryCreateProvider(this, new Guid[1] {OleDbConstants.CLSID_SQLOLEDB});
                        break;
                        case TOLEDBProvider.prNativeClient:
                        switch (FNativeClientVersion) {
                            case TNativeClientVersion.ncAuto:
                            Status = TryCreateProvider(this, new Guid[2] {OleDbConstants.CLSID_SQLNCLI10, OleDbConstants.CLSID_SQLNCLI});
                            break;
                            case TNativeClientVersion.nc2008:
                            Status = TryCreateProvider(this, new Guid[1] {OleDbConstants.CLSID_SQLNCLI10});
                            break;
                            default:
                            Debug.Assert(false, "Assertion failure", SourceFile + ", line 4101");
                            break;
                        }
                        break;
                        case TOLEDBProvider.prCompact:
                        CompactVer = FCompactVersion;
                        // The file's header signature can narrow cvAuto to a single version, and
                        // it raises an error when an explicit version conflicts with the file.
                        DetectCompactVersion(this, ref CompactVer);
                        switch (CompactVer) {
                            case TCompactVersion.cvAuto:
                            Status = TryCreateProvider(this, new Guid[3] {OleDbConstants.CLSID_SQLSERVERCE_4_0, OleDbConstants.CLSID_SQLSERVERCE_3_5, OleDbConstants.CLSID_SQLSERVERCE_3_0});
                            break;
                            case TCompactVersion.cv30:
                            Status = TryCreateProvider(this, new Guid[1] {OleDbConstants.CLSID_SQLSERVERCE_3_0});
                            break;
                            case TCompactVersion.cv35:
                            Status = TryCreateProvider(this, new Guid[1] {OleDbConstants.CLSID_SQLSERVERCE_3_5});
                            break;
                            case TCompactVersion.cv40:
                            Status = TryCreateProvider(this, new Guid[1] {OleDbConstants.CLSID_SQLSERVERCE_4_0});
                            break;
                            default:
                            Debug.Assert(false, "Assertion failure", SourceFile + ", line 4116");
                            break;
                        }
                        break;
                        default:
                        Db.DatabaseError("Wrong provider name", null);
                        break;
                    }
                    // A class that was not registered is reported as a missing provider; any other
                    // failure goes through the normal error path.
                    if (Status == REGDB_E_CLASSNOTREG) {
                        Db.DatabaseError("Required provider is not installed", null);
                    }
                    else {
                        Check(Status, Component, null, IntPtr.Zero);
                    }
                    OLEDBAccessUni.QueryIntf(FIDBInitialize, typeof(IDBProperties).TypeHandle, out PropertiesIntf);
                    FIDBProperties = PropertiesIntf as IDBProperties;
                    SetConnectionProperties();
                    Status = FIDBInitialize.Initialize();
                    // For Compact, E_FAIL is turned into an exception so its message can be
                    // inspected. Only a "database file cannot be found" failure leads to creating
                    // the file and trying Initialize again; every other error is rethrown
                    // unchanged. The new Status from the retry is checked on the next line.
                    if ((Status == E_FAIL) && (FProvider == TOLEDBProvider.prCompact)) {
                        try {
                            OLEDBError(Status, Component, null, IntPtr.Zero);
                        }
                        catch (EOLEDBError E) {
                            if (Elrevia.Delphi.Units.System.Pos("The database file cannot be found", E.Message) > 0) {
                                CreateCompactDatabase();
                                Status = FIDBInitialize.Initialize();
                            }
                            else {
                                throw;
                            }
                        }
                    }
                    Check(Status, Component, null, IntPtr.Zero);
                    ApplyDataSourceProperties(this);
                    OLEDBAccessUni.QueryIntf(FIDBInitialize, typeof(IDBCreateSession).TypeHandle, out CreateSessionIntf);
                    FIDBCreateSession = CreateSessionIntf as IDBCreateSession;
                    // The session is opened asking for ISessionProperties, which
                    // ApplySessionProperties and GetSchemaRowset need.
                    Check(FIDBCreateSession.CreateSession(null, OleDbConstants.IID_ISessionProperties, out Tmp), Component, null, IntPtr.Zero);
                    FISessionProperties = Tmp as ISessionProperties;
                    ApplySessionProperties(this);
                    GetConnectionProperties();
                    base.Connect(ConnectString);
                    // The connection is marked as owning its interfaces, so Disconnect will
                    // release them; AssignConnect clears this flag for borrowed interfaces.
                    FConnected = true;
                    FNativeConnection = true;
                    // QUOTED_IDENTIFIER is only sent when it is off, matching the constructor
                    // default of true.
                    if (!FQuotedIdentifier) {
                        SetQuotedIdentifier(FQuotedIdentifier);
                    }
                    if ((FProvider != TOLEDBProvider.prCompact) && FSetLockTimeout) {
                        ExecSQL("SET LOCK_TIMEOUT " + SysUtils.IntToStr(FDefaultLockTimeout));
                    }
                }
                catch (EFailOver) {
                }
                catch (Exception) {
                    ReleaseInterfaces();
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Releases COM interfaces only when this object opened them itself; interfaces borrowed
        /// through AssignConnect stay with their owner. The cached column metadata is freed in
        /// either case.
        /// </summary>
        public override void Disconnect() {
            if (FConnected) {
                if (FNativeConnection) {
                    ReleaseInterfaces();
                }
                FConnected = false;
                {
                    object tempRef_FColumnsMetaInfo = FColumnsMetaInfo;
                    SysUtils.FreeAndNil(ref tempRef_FColumnsMetaInfo);
                    FColumnsMetaInfo = tempRef_FColumnsMetaInfo as TOLEDBRecordSet;
                }
                {
                    object tempRef_FColumnsRowsetFieldDescs = FColumnsRowsetFieldDescs;
                    SysUtils.FreeAndNil(ref tempRef_FColumnsRowsetFieldDescs);
                    FColumnsRowsetFieldDescs = tempRef_FColumnsRowsetFieldDescs as Devart.Dac.TFieldDescs;
                }
            }
        }
        
        /// <summary>
        /// Copies the listed settings from another connection on top of the base class's settings;
        /// the source must be a TOLEDBConnection, or the as-cast yields null and the first field
        /// access throws. Only the fields named here are copied.
        /// </summary>
        public override void Assign(TCRConnection Source) {
            base.Assign(Source);
            TOLEDBConnection S = Source as TOLEDBConnection;
            FConnectionTimeout = S.FConnectionTimeout;
            FDatabase = S.FDatabase;
            FAuthentication = S.FAuthentication;
            FProvider = S.FProvider;
            FQuotedIdentifier = S.FQuotedIdentifier;
            FLanguage = S.FLanguage;
            FEncrypt = S.FEncrypt;
            FPersistSecurityInfo = S.FPersistSecurityInfo;
            FAutoTranslate = S.FAutoTranslate;
            FNetworkLibrary = S.FNetworkLibrary;
            FApplicationName = S.FApplicationName;
            FWorkstationID = S.FWorkstationID;
            FPacketSize = S.FPacketSize;
            FMaxDatabaseSize = S.FMaxDatabaseSize;
            FTrustServerCertificate = S.FTrustServerCertificate;
        }
        
        /// <summary>
        /// Makes this object share another connection's open session. It copies the settings and
        /// the COM interface references, and links the internal transactions. FNativeConnection is
        /// set to false so that Disconnect on this object does not release interfaces that the
        /// source still uses. Passing the object itself does nothing, and null just disconnects.
        /// </summary>
        public override void AssignConnect(TCRConnection Source) {
            if (!object.Equals(Source, this)) {
                Disconnect();
                if (Source != null) {
                    TOLEDBConnection S = Source as TOLEDBConnection;
                    Assign(S);
                    FISessionProperties = S.FISessionProperties;
                    FIDBInitialize = S.FIDBInitialize;
                    FIDBProperties = S.FIDBProperties;
                    FIDBCreateSession = S.FIDBCreateSession;
                    FInternalTransaction.AssignConnect(S.FInternalTransaction);
                    FConnected = true;
                    FNativeConnection = false;
                }
            }
        }
        
        public IDBCreateSession GetIDBCreateSession() {
            IDBCreateSession Result = FIDBCreateSession;
            return Result;
        }
        
        /// <summary>
        /// Adopts an externally supplied session factory and opens a session from it instead of
        /// running Connect. The connection must not already be connected, which is checked only by
        /// an assertion. If anything fails, ReleaseInterfaces is called and the exception is
        /// rethrown.
        /// </summary>
        public void SetIDBCreateSession(IDBCreateSession CreateSession) {
            object TmpSession;
            if (FConnected) {
                Debug.Assert(false, "Assertion failure", SourceFile + ", line 4248");
            }
            try {
                FIDBCreateSession = CreateSession;
                Check(FIDBCreateSession.CreateSession(null, OleDbConstants.IID_ISessionProperties, out TmpSession), Component, null, IntPtr.Zero);
                FISessionProperties = TmpSession as ISessionProperties;
                FConnected = true;
                if (!FQuotedIdentifier) {
                    SetQuotedIdentifier(FQuotedIdentifier);
                }
            }
            catch (Exception) {
                ReleaseInterfaces();
                throw;
            }
        }
        
        /// <summary>
        /// Runs a statement with no result handling on a single reusable command, which is created
        /// on first use and bound to this connection. The cursor state is reset in the finally
        /// block even when execution fails, so the same command can run the next statement.
        /// </summary>
        public void ExecSQL(string Text) {
            if (FCommand == null) {
                FCommand = new TOLEDBCommand();
                ((TOLEDBCommand)(FCommand)).FConnection = this;
            }
            {
                TCRCommand _tmp_cmd = FCommand;
                _tmp_cmd.SetSQL(Text);
                try {
                    _tmp_cmd.Execute(1);
                }
                finally {
                    FCommand.SetCursorState(TCursorState.csInactive);
                }
            }
        }
        
        /// <summary>
        /// Returns the stored DBMS version field as-is, without a server round trip.
        /// </summary>
        public override string GetServerVersion() {
            string Result = DBMSVer;
            return Result;
        }
        
        public override string GetServerVersionFull() {
            string Result = DBMSName + " " + DBMSVer;
            return Result;
        }
        
        public override string GetClientVersion() {
            string Result = ProviderVer;
            return Result;
        }
        
        /// <summary>
        /// Returns the server edition, querying it only once and caching the text in
        /// FServerEdition. Compact connections always report "compact edition" without a query. If
        /// the query returns no row or a NULL, the cache stays empty, so the next call queries
        /// again.
        /// </summary>
        public string GetServerEdition() {
            if (FProvider == TOLEDBProvider.prCompact) {
                FServerEdition = "compact edition";
            }
            if (string.IsNullOrEmpty(FServerEdition)) {
                {
                    TOLEDBRecordSet RecordSet = new TOLEDBRecordSet();
                    try {
                        RecordSet.SetConnection(this);
                        RecordSet.SetProp(22, true);
                        RecordSet.SetSQL("SELECT CAST(SERVERPROPERTY('EDITION') AS VARCHAR(128))");
                        RecordSet.Open();
                        {
                            IntPtr Buff = IntPtr.Zero;
                            RecordSet.AllocRecBuf(ref Buff);
                            try {
                                RecordSet.GetNextRecord(Buff);
                                // Field number 1 is the only column selected, and its text is read
                                // from the start of the record buffer.
                                if (!RecordSet.Eof && !RecordSet.GetNull(((ushort)(1u)), Buff)) {
                                    FServerEdition = Marshal.PtrToStringAnsi(MemUtils.PtrOffset(Buff, 0));
                                }
                            }
                            finally {
                                if (Buff != IntPtr.Zero) {
                                    RecordSet.FreeRecBuf(Buff);
                                }
                            }
                        }
                    }
                    finally {
                        RecordSet.Close();
                        RecordSet.Free();
                    }
                }
            }
            string Result = FServerEdition;
            return Result;
        }
        
        /// <summary>
        /// Compares the edition text in lower case, so any capitalization of "SQL Azure" matches.
        /// </summary>
        public bool IsSQLAzureEdition() {
            bool Result = SysUtils.LowerCase(GetServerEdition()) == "sql azure";
            return Result;
        }
        
        /// <summary>
        /// Compact connections cannot switch databases.
        /// </summary>
        public override bool CanChangeDatabase() {
            bool Result = FProvider != TOLEDBProvider.prCompact;
            return Result;
        }
        
        /// <summary>
        /// Stores one setting identified by its property code and returns true; unknown codes go to
        /// the base class, whose result is returned. Most values take effect at the next Connect,
        /// because they are only read when properties are set there. prDatabase and
        /// prQuotedIdentifier act at once: the first through SetDatabase, the second by running SQL
        /// when connected and the value differs from the current one.
        /// </summary>
        public override bool SetProp(int Prop, object Value) {
            bool Result;
            Result = true;
            switch (Prop) {
                case prDatabase:
                SetDatabase(Convert.ToString(Value));
                break;
                case prAuthentication:
                // This cast and the ones for prProvider, prCompactVersion and
                // prNativeClientVersion require Value to already be of the enum type, since a
                // boxed integer of another type fails to unbox.
                FAuthentication = (TMSAuthentication)Value;
                break;
                case prConnectionTimeout:
                FConnectionTimeout = Convert.ToInt32(Value);
                break;
                case prQuotedIdentifier:
                if (Convert.ToBoolean(Value) != FQuotedIdentifier) {
                    SetQuotedIdentifier(Convert.ToBoolean(Value));
                }
                break;
                case prLanguage:
                FLanguage = Convert.ToString(Value);
                break;
                case prEncrypt:
                FEncrypt = Convert.ToBoolean(Value);
                break;
                case prNetworkLibrary:
                FNetworkLibrary = Convert.ToString(Value);
                break;
                case prPacketSize:
                FPacketSize = Convert.ToInt32(Value);
                break;
                case prApplicationName:
                FApplicationName = Convert.ToString(Value);
                break;
                case prWorkstationID:
                FWorkstationID = Convert.ToString(Value);
                break;
                case prAutoTranslate:
                FAutoTranslate = Convert.ToBoolean(Value);
                break;
                case prProvider:
                FProvider = (TOLEDBProvider)Value;
                break;
                case prPersistSecurityInfo:
                FPersistSecurityInfo = Convert.ToBoolean(Value);
                break;
                case prInitialFileName:
                FInitialFileName = Convert.ToString(Value);
                break;
                case prMultipleActiveResultSets:
                FMultipleActiveResultSets = Convert.ToBoolean(Value);
                break;
                case prOldPassword:
                FOldPassword = Convert.ToString(Value);
                break;
                case prMaxDatabaseSize:
                FMaxDatabaseSize = Convert.ToInt32(Value);
                break;
                case prFailoverPartner:
                FFailoverPartner = Convert.ToString(Value);
                break;
                case prTrustServerCertificate:
                FTrustServerCertificate = Convert.ToBoolean(Value);
                break;
                case prTempFileDirectory:
                FTempFileDirectory = Convert.ToString(Value);
                break;
                case prTempFileMaxSize:
                FTempFileMaxSize = Convert.ToInt32(Value);
                break;
                case prDefaultLockEscalation:
                FDefaultLockEscalation = Convert.ToInt32(Value);
                break;
                case prDefaultLockTimeout:
                FDefaultLockTimeout = Convert.ToInt32(Value);
                break;
                case prAutoShrinkThreshold:
                FAutoShrinkThreshold = Convert.ToInt32(Value);
                break;
                case prMaxBufferSize:
                FMaxBufferSize = Convert.ToInt32(Value);
                break;
                case prFlushInterval:
                FFlushInterval = Convert.ToInt32(Value);
                break;
                case prTransactionCommitMode:
                FTransactionCommitMode = (TCompactCommitMode)Convert.ToByte(Value);
                break;
                case prLockTimeout:
                FLockTimeout = Convert.ToInt32(Value);
                break;
                case prLockEscalation:
                FLockEscalation = Convert.ToInt32(Value);
                break;
                case prInitMode:
                FInitMode = (TMSInitMode)Convert.ToByte(Value);
                break;
                case prWideMemos:
                FWideMemos = Convert.ToBoolean(Value);
                break;
                case prCompactVersion:
                FCompactVersion = (TCompactVersion)Value;
                break;
                case prSetLockTimeout:
                FSetLockTimeout = Convert.ToBoolean(Value);
                break;
                case prNativeClientVersion:
                FNativeClientVersion = (TNativeClientVersion)Value;
                break;
                case prLocaleIdentifier:
                FLocaleIdentifier = Convert.ToUInt32(Value);
                break;
                default:
                Result = base.SetProp(Prop, Value);
                break;
            }
            return Result;
        }
        
        /// <summary>
        /// Reads back only the five settings handled here; every other code is delegated to the
        /// base class.
        /// </summary>
        public override bool GetProp(int Prop, ref object Value) {
            bool Result;
            Result = true;
            switch (Prop) {
                case prConnectionTimeout:
                Value = FConnectionTimeout;
                break;
                case prDatabase:
                Value = FDatabase;
                break;
                case prAuthentication:
                Value = FAuthentication;
                break;
                case prProvider:
                Value = FProvider;
                break;
                case prMaxDatabaseSize:
                Value = FMaxDatabaseSize;
                break;
                default:
                Result = base.GetProp(Prop, ref Value);
                break;
            }
            return Result;
        }
        
        /// <summary>
        /// Changes the current catalog. While connected, an empty name is rejected. Whenever a
        /// properties interface exists, the normalized name is sent as DBPROP_CURRENTCATALOG.
        /// FDatabase is updated last, so if the provider rejects the change the stored name keeps
        /// its old value.
        /// </summary>
        public void SetDatabase(string Value) {
            if (FConnected && string.IsNullOrEmpty(Value)) {
                Db.DatabaseError("Changing database name to default value is not allowed", null);
            }
            if (FIDBProperties != null) {
                TOLEDBPropertiesSet PropertiesSet = new TOLEDBPropertiesSet(this, OleDbConstants.DBPROPSET_DATASOURCE);
                try {
                    PropertiesSet.AddPropStr(DBPROP_CURRENTCATALOG, OLEDBAccessUni.OLEDBSQLInfo.NormalizeName(Value, false, false), false);
                    PropertiesSet.SetProperties(FIDBProperties);
                }
                finally {
                    PropertiesSet.Free();
                }
            }
            FDatabase = Value;
        }
        
        /// <summary>
        /// A connection counts as valid only when a data source object exists and a comment-only
        /// statement can still be run on it. Any exception from that round trip marks it invalid
        /// instead of propagating.
        /// </summary>
        public override bool CheckIsValid() {
            FIsValid = FIDBInitialize != null;
            if (FIsValid) {
                try {
                    ExecSQL("/* Check connection */");
                }
                catch (Exception) {
                    FIsValid = false;
                }
            }
            bool Result = FIsValid;
            return Result;
        }
        
        [Browsable(false)]
        public ISessionProperties SessionProperties {
            get {
                ISessionProperties Result = FISessionProperties;
                return Result;
            }
        }
        
        [Browsable(false)]
        public IDBProperties DBProperties {
            get {
                IDBProperties Result = FIDBProperties;
                return Result;
            }
        }
        
        [Browsable(false)]
        public string DBMSName {
            get {
                string Result = FDBMSName;
                return Result;
            }
        }
        
        [Browsable(false)]
        public string DBMSVer {
            get {
                string Result = FDBMSVer;
                return Result;
            }
        }
        
        [Browsable(false)]
        public int DBMSPrimaryVer {
            get {
                int Result = FDBMSPrimaryVer;
                return Result;
            }
        }
        
        [Browsable(false)]
        public string ProviderFriendlyName {
            get {
                string Result = FProviderFriendlyName;
                return Result;
            }
        }
        
        [Browsable(false)]
        public string ProviderVer {
            get {
                string Result = FProviderVer;
                return Result;
            }
        }
        
        [Browsable(false)]
        public int ProviderPrimaryVer {
            get {
                int Result = FProviderPrimaryVer;
                return Result;
            }
        }
        
        /// <summary>
        /// Accessors are synchronized on the instance, so reads and writes of the handler do not
        /// interleave between threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMSInfoMessageProc get_OnInfoMessage() {
            TMSInfoMessageProc Result = FOnInfoMessage;
            return Result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnInfoMessage(TMSInfoMessageProc Value) {
            FOnInfoMessage = Value;
        }
        
        /// <summary>
        /// Holds only one handler: adding replaces any previous one, and removing clears the field
        /// only when the given handler is the one currently stored.
        /// </summary>
        [Browsable(false)]
        public event TMSInfoMessageProc OnInfoMessage {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                set_OnInfoMessage(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                if (object.ReferenceEquals(get_OnInfoMessage(), value)) {
                    set_OnInfoMessage(null);
                }
            }
        }
        
        /// <summary>
        /// Forces OLEDBAccessUni's static initialization to run before this class is used.
        /// </summary>
        static TOLEDBConnection() {
            RuntimeHelpers.RunClassConstructor(typeof(OLEDBAccessUni).TypeHandle);
        }
        
        /// <summary>
        /// Copies the provider's native error structure into a managed value; the caller still
        /// frees the native buffer.
        /// </summary>
        private static SSERRORINFO ReadErrorInfo(IntPtr Err) {
            SSERRORINFO Result;
            Result = (SSERRORINFO)(Marshal.PtrToStructure(Err, typeof(SSERRORINFO)));
            return Result;
        }
        
        private static string GetErrorMessage(SSERRORINFO ErrInfo) {
            string Result;
            Result = ErrInfo.pwszMessage;
            return Result;
        }
        
        /// <summary>
        /// Initialization properties for the Compact provider. The data source is the database file
        /// path from FDatabase. Access mode and locale are sent only when they differ from
        /// read-write and the system locale. A rejected first set is rethrown with "Wrong Database
        /// file" added. In the Compact set, each numeric option is sent only when it differs from
        /// the constructor default; for example FMaxDatabaseSize 256 sends
        /// SSCEPROP_MAX_DATABASE_SIZE, while 128 sends nothing. The password and temp directory are
        /// sent only when non-empty.
        /// </summary>
        private static void ApplyInitProperties(TOLEDBConnection Self) {
            TOLEDBPropertiesSet PropertiesSet;
            PropertiesSet = new TOLEDBPropertiesSet(Self, OleDbConstants.DBPROPSET_DBINIT);
            try {
                PropertiesSet.AddPropStr(DBPROP_INIT_DATASOURCE, Self.FDatabase, true);
                if (Self.FInitMode != TMSInitMode.imReadWrite) {
                    switch (Self.FInitMode) {
                        case TMSInitMode.imReadOnly:
                        PropertiesSet.AddPropInt(DBPROP_INIT_MODE, DB_MODE_READ);
                        break;
                        case TMSInitMode.imReadWrite:
                        PropertiesSet.AddPropInt(DBPROP_INIT_MODE, DB_MODE_READWRITE);
                        break;
                        case TMSInitMode.imExclusive:
                        PropertiesSet.AddPropInt(DBPROP_INIT_MODE, DB_MODE_SHARE_EXCLUSIVE);
                        break;
                        case TMSInitMode.imShareRead:
                        PropertiesSet.AddPropInt(DBPROP_INIT_MODE, DB_MODE_SHARE_DENY_READ);
                        break;
                        default:
                        Debug.Assert(false, "Assertion failure", SourceFile + ", line 3757");
                        break;
                    }
                }
                if (Self.FLocaleIdentifier != Windows.GetSystemDefaultLCID()) {
                    PropertiesSet.AddPropUInt(DBPROP_INIT_LCID, Self.FLocaleIdentifier);
                }
                try {
                    PropertiesSet.SetProperties(Self.FIDBProperties);
                }
                catch (Exception E) {
                    Exception v_error = E;
                    OLEDBAccessUni.AddInfoToErr(ref v_error, "Wrong Database file", new object[0]);
                    throw v_error;
                }
            }
            finally {
                PropertiesSet.Free();
            }
            {
                PropertiesSet = new TOLEDBPropertiesSet(Self, OleDbConstants.DBPROPSET_SSCE_DBINIT);
                try {
                    if (!string.IsNullOrEmpty(Self.FPassword)) {
                        PropertiesSet.AddPropStr(SSCEPROP_DATABASE_PASSWORD, Self.FPassword, false);
                    }
                    if (Self.FMaxDatabaseSize != 128) {
                        PropertiesSet.AddPropInt(SSCEPROP_MAX_DATABASE_SIZE, Self.FMaxDatabaseSize);
                    }
                    if (Self.FMaxBufferSize != 640) {
                        PropertiesSet.AddPropInt(SSCEPROP_MAX_BUFFER_SIZE, Self.FMaxBufferSize);
                    }
                    if (!string.IsNullOrEmpty(Self.FTempFileDirectory)) {
                        PropertiesSet.AddPropStr(SSCEPROP_TEMPFILE_DIRECTORY, Self.FTempFileDirectory, false);
                    }
                    if (Self.FTempFileMaxSize != 128) {
                        PropertiesSet.AddPropInt(SSCEPROP_TEMPFILE_MAX_SIZE, Self.FTempFileMaxSize);
                    }
                    if (Self.FDefaultLockEscalation != 100) {
                        PropertiesSet.AddPropInt(SSCEPROP_DEFAULT_LOCK_ESCALATION, Self.FDefaultLockEscalation);
                    }
                    if (Self.FDefaultLockTimeout != 2000) {
                        PropertiesSet.AddPropInt(SSCEPROP_DEFAULT_LOCK_TIMEOUT, Self.FDefaultLockTimeout);
                    }
                    if (Self.FAutoShrinkThreshold != 60) {
                        PropertiesSet.AddPropInt(SSCEPROP_AUTOSHRINK_THRESHOLD, Self.FAutoShrinkThreshold);
                    }
                    if (Self.FFlushInterval != 10) {
                        PropertiesSet.AddPropInt(SSCEPROP_FLUSH_INTERVAL, Self.FFlushInterval);
                    }
                    PropertiesSet.SetProperties(Self.FIDBProperties);
                }
                finally {
                    PropertiesSet.Free();
                }
            }
        }
        
        /// <summary>
        /// Sets session properties after the session exists. Compact sessions get lock and commit
        /// settings, while server sessions get the autocommit isolation level taken from the
        /// internal transaction and converted to its OLE DB value. The internal transaction must
        /// exist here, which is checked only by an assertion.
        /// </summary>
        private static void ApplySessionProperties(TOLEDBConnection Self) {
            OledbPropertiesHolder Holder = default(OledbPropertiesHolder);
            object IsolationLevel = null;
            if (Self.FProvider == TOLEDBProvider.prCompact) {
                ApplyCompactSessionProperties(Self, ref Holder);
            }
            else {
                Holder.OLEDBProperties = new TOLEDBPropertiesSet(Self, OleDbConstants.DBPROPSET_SESSION);
                try {
                    if (Self.GetInternalTransaction() == null) {
                        Debug.Assert(false, "Assertion failure", SourceFile + ", line 3984");
                    }
                    Self.GetInternalTransaction().GetProp(prIsolationLevel, ref IsolationLevel);
                    Holder.OLEDBProperties.AddPropInt(DBPROP_SESS_AUTOCOMMITISOLEVELS, OLEDBAccessUni.ConvertIsolationLevelToOLEDBIsoLevel((TCRIsolationLevel)IsolationLevel));
                    Holder.OLEDBProperties.SetProperties(Self.FISessionProperties);
                }
                finally {
                    Holder.OLEDBProperties.Free();
                }
            }
        }
        
        /// <summary>
        /// The lock timeout and escalation are sent only when they differ from the defaults 2000
        /// and 100, while the commit mode is always sent. An unmapped commit mode trips the
        /// assertion and adds no commit property.
        /// </summary>
        private static void ApplyCompactSessionProperties(TOLEDBConnection Self, ref OledbPropertiesHolder Holder) {
            Holder.OLEDBProperties = new TOLEDBPropertiesSet(Self, OleDbConstants.DBPROPSET_SSCE_SESSION);
            try {
                if (Self.FLockTimeout != 2000) {
                    Holder.OLEDBProperties.AddPropInt(SSCEPROP_LOCK_TIMEOUT, Self.FLockTimeout);
                }
                if (Self.FLockEscalation != 100) {
                    Holder.OLEDBProperties.AddPropInt(SSCEPROP_LOCK_ESCALATION, Self.FLockEscalation);
                }
                switch (Self.FTransactionCommitMode) {
                    case TCompactCommitMode.cmAsynchCommit:
                    Holder.OLEDBProperties.AddPropInt(SSCEPROP_TRANSACTION_COMMIT_MODE, SSCE_COMMIT_ASYNCH);
                    break;
                    case TCompactCommitMode.cmSynchCommit:
                    Holder.OLEDBProperties.AddPropInt(SSCEPROP_TRANSACTION_COMMIT_MODE, SSCE_COMMIT_SYNCH);
                    break;
                    default:
                    Debug.Assert(false, "Assertion failure", SourceFile + ", line 3967");
                    break;
                }
                Holder.OLEDBProperties.SetProperties(Self.FISessionProperties);
            }
            finally {
                Holder.OLEDBProperties.Free();
            }
        }
        
        /// <summary>
        /// Server connections ask for multiple connections to be allowed; this is a data source
        /// property, which is why Connect applies it after Initialize. Compact connections skip it.
        /// </summary>
        private static void ApplyDataSourceProperties(TOLEDBConnection Self) {
            if (Self.FProvider != TOLEDBProvider.prCompact) {
                TOLEDBPropertiesSet PropertiesSet = new TOLEDBPropertiesSet(Self, OleDbConstants.DBPROPSET_DATASOURCE);
                try {
                    PropertiesSet.AddPropBool(DBPROP_MULTIPLECONNECTIONS, true, false);
                    PropertiesSet.SetProperties(Self.FIDBProperties);
                }
                finally {
                    PropertiesSet.Free();
                }
            }
        }
        
        /// <summary>
        /// Tries each class ID in order and stops at the first that is not unregistered, storing it
        /// in FProviderId, and returns that creation status, which may be another failure.
        /// FIDBInitialize is overwritten on each attempt. If every class is unregistered, the
        /// status stays REGDB_E_CLASSNOTREG and FProviderId is unchanged. An empty list returns 0.
        /// For example, with {NCLI10, NCLI, OLEDB} where NCLI10 is missing, the second attempt
        /// succeeds and FProviderId becomes NCLI.
        /// </summary>
        private static int TryCreateProvider(TOLEDBConnection Self, params Guid[] clsid) {
            int Result = 0;
            int Count = (clsid != null) ? clsid.Length : 0;
            for (int I = 0; I < Count; I++) {
                object TmpProvider;
                int Status = ActiveX.CoCreateInstance(clsid[I], null, CLSCTX_INPROC_SERVER, OleDbConstants.IID_IDBInitialize, out TmpProvider);
                Self.FIDBInitialize = TmpProvider as IDBInitialize;
                Result = Status;
                if (Result != REGDB_E_CLASSNOTREG) {
                    Self.FProviderId = clsid[I];
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Reads a 4-byte signature at offset 16 of an existing database file and maps the known
        /// values to a Compact version. Files shorter than 20 bytes, unknown signatures and read
        /// errors leave CompactVer unchanged. A missing file also changes nothing, so the later
        /// "cannot be found" path can create it. When a version was recognized and an explicit
        /// FCompactVersion differs from it, opening is refused with an error.
        /// </summary>
        private static void DetectCompactVersion(TOLEDBConnection Self, ref TCompactVersion CompactVer) {
            const ushort fmOpenReadShareDenyNone = 0x0040;
            uint DBSign = 0;
            bool R = false;
            if (SysUtils.FileExists(Self.FDatabase)) {
                try {
                    // The file is opened read-only without blocking others, so a file already in
                    // use elsewhere can still be inspected.
                    TFileStream FileStream = new TFileStream(Self.FDatabase, fmOpenReadShareDenyNone);
                    try {
                        if (FileStream.Size < 20) {
                            return;
                        }
                        FileStream.Seek(16L, TSeekOrigin.soBeginning);
                        FileStream.ReadBuffer(ref DBSign, 4);
                        switch (DBSign) {
                            case 3505053:
                            CompactVer = TCompactVersion.cv35;
                            R = true;
                            break;
                            case 3004180:
                            CompactVer = TCompactVersion.cv30;
                            R = true;
                            break;
                            case 4000000:
                            CompactVer = TCompactVersion.cv40;
                            R = true;
                            break;
                        }
                    }
                    finally {
                        FileStream.Free();
                    }
                }
                catch (Exception) {
                }
                // The version check runs outside the try block, so this error is not swallowed by
                // the catch-all above.
                if (R && (Self.FCompactVersion != TCompactVersion.cvAuto) && (Self.FCompactVersion != CompactVer)) {
                    Db.DatabaseError("The database file cannot be open with the current version of SQL Server Compact Edition", null);
                }
            }
        }
    }
}
