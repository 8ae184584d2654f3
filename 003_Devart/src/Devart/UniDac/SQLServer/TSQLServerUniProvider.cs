/*
 * Plugs SQL Server, reached through OLE DB, into the UniDac provider framework. Each Get…Class
 * override hands back a static factory or prototype reference for one component kind, such as the
 * parser, connection, command, record set, loader or metadata. The option lists for connections,
 * SQL, datasets, scripts, loaders and dumps are built on first request and cached on the instance.
 * Each option carries a name, a numeric property id, the class references it applies to and a
 * default value. The nested metaclass supplies the provider name and creates instances, and
 * ProviderName reads that name back to label every option list.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Sdac;
using Devart.UniDac;
using Devart.UniDac.SQLServer;

namespace Devart.UniDac.SQLServer
{
    [TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
    public partial class TSQLServerUniProvider : TUniProvider
    {
        /// <summary>
        /// Forces the static constructor of Units.SQLServerUniProvider to run before this type is
        /// first used, so any static setup there is finished before any provider instance exists.
        /// </summary>
        static TSQLServerUniProvider()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.SQLServerUniProvider).TypeHandle);
        }

        /// <summary>
        /// Passes the owner component through to the base provider; no SQL Server–specific state is
        /// set up here.
        /// </summary>
        public TSQLServerUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Parameterless form, used by the metaclass's CreateInstance() overload.
        /// </summary>
        public TSQLServerUniProvider()
        {
        }

        /// <summary>
        /// Resolves the name through the object's runtime metaclass rather than a literal. The
        /// metaclass must be a SQLServerProviderClass or derive from it; otherwise the as-cast
        /// yields null and the call throws a NullReferenceException.
        /// </summary>
        private string ProviderName()
        {
            return (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SQLServerProviderClass).GetProviderName();
        }

        /// <summary>
        /// Unconditionally reports database support for this provider; no connection or server
        /// state is checked.
        /// </summary>
        public override bool IsDatabaseSupported()
        {
            return true;
        }

        /// <summary>
        /// This and the following Get…Class overrides each return a static Instance or prototype
        /// reference instead of building anything. Parser, connection parameters, pooling, server
        /// enumeration, dataset service, scripts, dumps, connect dialog, type map and SQL formatter
        /// come from MS-prefixed classes. Connection, transaction, command, record set, loader and
        /// metadata come from OLEDB-prefixed classes.
        /// </summary>
        public override TSQLParser.SqlParserClass GetParserClass()
        {
            return TMSParser.ParserFactory.Instance;
        }

        public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
        {
            return TMSConnectionParameters.MSConnectionParametersFactory.prototype;
        }

        public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
        {
            return TMSConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
        }

        public override TCRConnection.ClassSelf GetConnectionClass()
        {
            return TOLEDBConnection.ConnectionSelfType.Instance;
        }

        public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
        {
            return TMSServerEnumerator.ServerEnumeratorFactory.Instance;
        }

        public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
        {
            return TOLEDBTransaction.TransactionFactory.Instance;
        }

        public override TCRCommand.CommandFactory GetCommandClass()
        {
            return TOLEDBCommand.OLEDBCommandClassInfo.prototype;
        }

        public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
        {
            return TOLEDBRecordSet.OleDbRecordSetFactory.Instance;
        }

        public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
        {
            return TCustomMSDataSetService.DataSetServiceFactory.Instance;
        }

        public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
        {
            return TMSScriptProcessor.ScriptProcessorFactory.Instance;
        }

        public override TCRLoader.LoaderClassFactory GetLoaderClass()
        {
            return TOLEDBLoader.LoaderFactory.Instance;
        }

        public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
        {
            return TCustomMSDumpProcessor.DumpProcessorFactory.Instance;
        }

        public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
        {
            return TOLEDBMetaData.MetaDataFactory.Instance;
        }

        public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
        {
            return TMSConnectDialogService.ConnectDialogServiceFactory.Instance;
        }

        public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
        {
            return TCustomMSDataTypesMap.DataTypesMapFactory.Instance;
        }

        public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
        {
            return TMSSqlFormatter.SqlFormatterFactory.Instance;
        }

        /// <summary>
        /// The type tests run in order and at most one branch fires; objects of any other type go
        /// straight to the base. A record set has no property of its own set here; property 1057 is
        /// set on the command it returns instead. The base call runs last, so any value it applies
        /// to the same property from Options takes effect after the forced one.
        /// </summary>
        public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
        {
            if (Obj is TOLEDBConnection)
                (Obj as TOLEDBConnection).SetProp(1058, true);
            else if (Obj is TOLEDBCommand)
                (Obj as TOLEDBCommand).SetProp(1057, true);
            else if (Obj is TOLEDBRecordSet)
                (Obj as TOLEDBRecordSet).GetCommand().SetProp(1057, true);
            base.SetObjectProps(Obj, Options, SetAllProps);
        }

        public override TOptionsList GetConnectionOptions()
        {
            // Builds the list only on the first call and returns the same cached object
            // afterwards, so changes made to the returned list persist across calls.
            if (this.FConnectionOptions == null)
            {
                this.FConnectionOptions = new TOptionsList(ProviderName());
                // Each entry is name, property id, the class references that accept the option,
                // then the default. QuotedIdentifier defaults to true and applies to both the
                // connection class and the connection-parameters class.
                this.FConnectionOptions.Add(new TBooleanOption("QuotedIdentifier", 1016, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, true));
                this.FConnectionOptions.Add(new TBooleanOption("Encrypt", 1018, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, false));
                // OLEDBProvider is bound to four classes, so the server enumerator and the connect
                // dialog also receive it. The default is prAuto, and the enum type is passed so
                // the value can be checked against TOLEDBProvider.
                this.FConnectionOptions.Add(new TEnumeratorOption("OLEDBProvider", 1028, new ClassReference[4]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype,
          TMSServerEnumerator.ServerEnumeratorFactory.Instance,
          TMSConnectDialogService.ConnectDialogServiceFactory.Instance
        }, TOLEDBProvider.prAuto, typeof(TOLEDBProvider)));
                // Authentication defaults to auServer and is also exposed to the connect dialog
                // service.
                this.FConnectionOptions.Add(new TEnumeratorOption("Authentication", 1002, new ClassReference[3]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype,
          TMSConnectDialogService.ConnectDialogServiceFactory.Instance
        }, TMSAuthentication.auServer, typeof(TMSAuthentication)));
                // The boxed default's runtime type follows the literal's size rather than a fixed
                // int, for example 15 as sbyte, 4096 as short and 128 as byte. Code reading a
                // default should convert it instead of unboxing as int. ConnectionTimeout is bound
                // only to the connection class.
                this.FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1014, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(sbyte)15));
                this.FConnectionOptions.Add(new TStringOption("Language", 1017, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, ""));
                this.FConnectionOptions.Add(new TBooleanOption("PersistSecurityInfo", 1030, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, false));
                this.FConnectionOptions.Add(new TBooleanOption("AutoTranslate", 1026, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, true));
                this.FConnectionOptions.Add(new TStringOption("NetworkLibrary", 1019, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, ""));
                this.FConnectionOptions.Add(new TStringOption("ApplicationName", 1023, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, ""));
                this.FConnectionOptions.Add(new TStringOption("WorkstationID", 1024, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, ""));
                // PacketSize defaults to 4096, boxed as short because it exceeds the sbyte range.
                this.FConnectionOptions.Add(new TIntegerOption("PacketSize", 1020, new ClassReference[2]
        {
          TOLEDBConnection.ConnectionSelfType.Instance,
          TMSConnectionParameters.MSConnectionParametersFactory.prototype
        }, (short)4096));
                // From here on every option is bound only to the connection class, not to the
                // connection-parameters class.
                this.FConnectionOptions.Add(new TStringOption("InitialFileName", 1031, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)""));
                this.FConnectionOptions.Add(new TBooleanOption("MultipleActiveResultSets", 1032, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)false));
                this.FConnectionOptions.Add(new TStringOption("FailoverPartner", 1040, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)""));
                this.FConnectionOptions.Add(new TBooleanOption("TrustServerCertificate", 1043, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)false));
                // LockTimeout defaults to 2000, boxed as short.
                this.FConnectionOptions.Add(new TIntegerOption("LockTimeout", 1047, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(short)2000));
                // The Compact-prefixed options that follow are all bound to the same OLE DB
                // connection class. CompactInitMode defaults to imReadWrite.
                this.FConnectionOptions.Add(new TEnumeratorOption("CompactInitMode", 1054, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)TMSInitMode.imReadWrite, typeof(TMSInitMode)));
                // The default locale is read from the operating system when this list is first
                // built. Because the list is then cached, a later change to the system locale does
                // not update this default.
                this.FConnectionOptions.Add(new TIntegerOption("CompactLocaleIdentifier", 1070, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)Elrevia.Vcl.Units.Windows.GetSystemDefaultLCID()));
                this.FConnectionOptions.Add(new TIntegerOption("CompactLockEscalation", 1053, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(sbyte)100));
                // CompactTransactionCommitMode defaults to cmAsynchCommit.
                this.FConnectionOptions.Add(new TEnumeratorOption("CompactTransactionCommitMode", 1051, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)TCompactCommitMode.cmAsynchCommit, typeof(TCompactCommitMode)));
                // The 128 default is boxed as byte since it exceeds the sbyte range;
                // CompactTempFileMaxSize below follows the same pattern.
                this.FConnectionOptions.Add(new TIntegerOption("CompactMaxDatabaseSize", 1039, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(byte)128));
                this.FConnectionOptions.Add(new TIntegerOption("CompactMaxBufferSize", 1049, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(short)640));
                this.FConnectionOptions.Add(new TStringOption("CompactTempFileDirectory", 1044, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)""));
                this.FConnectionOptions.Add(new TIntegerOption("CompactTempFileMaxSize", 1045, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(byte)128));
                this.FConnectionOptions.Add(new TIntegerOption("CompactDefaultLockEscalation", 1046, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(sbyte)100));
                this.FConnectionOptions.Add(new TIntegerOption("CompactAutoShrinkThreshold", 1048, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(sbyte)60));
                this.FConnectionOptions.Add(new TIntegerOption("CompactFlushInterval", 1050, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)(sbyte)10));
                // CompactVersion defaults to cvAuto, the last option added to this list.
                this.FConnectionOptions.Add(new TEnumeratorOption("CompactVersion", 1056, new ClassReference[1] { TOLEDBConnection.ConnectionSelfType.Instance }, (object)TCompactVersion.cvAuto, typeof(TCompactVersion)));
            }
            return this.FConnectionOptions;
        }

        public override TOptionsList GetSQLOptions()
        {
            if (this.FSQLOptions == null)
            {
                this.FSQLOptions = new TOptionsList(ProviderName());
                // CommandTimeout defaults to 0 and is bound to the command class.
                this.FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1015, new ClassReference[1] { TOLEDBCommand.OLEDBCommandClassInfo.prototype }, (object)(sbyte)0));
                // DescribeParams uses property id 54, outside the 1000+ range most options here
                // use.
                this.FSQLOptions.Add(new TBooleanOption("DescribeParams", 54, new ClassReference[1] { TOLEDBCommand.OLEDBCommandClassInfo.prototype }, (object)false));
            }
            return this.FSQLOptions;
        }

        public override TOptionsList GetDataSetOptions()
        {
            if (this.FDataSetOptions == null)
            {
                this.FDataSetOptions = new TOptionsList(ProviderName());
                // FetchAll defaults to true and is bound to the record set factory.
                this.FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[1] { TOLEDBRecordSet.OleDbRecordSetFactory.Instance }, (object)true));
                // Reuses property id 1015 from the SQL options' CommandTimeout, but here the
                // target is the record set class, not the command class.
                this.FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1015, new ClassReference[1] { TOLEDBRecordSet.OleDbRecordSetFactory.Instance }, (object)(sbyte)0));
                this.FDataSetOptions.Add(new TBooleanOption("UniqueRecords", 1008, new ClassReference[1] { TOLEDBRecordSet.OleDbRecordSetFactory.Instance }, (object)false));
                this.FDataSetOptions.Add(new TBooleanOption("CursorUpdate", 1012, new ClassReference[1] { TOLEDBRecordSet.OleDbRecordSetFactory.Instance }, (object)true));
                // QueryIdentity and CheckRowVersion target the dataset service rather than the
                // record set, so they are applied to a different object than the options around
                // them.
                this.FDataSetOptions.Add(new TBooleanOption("QueryIdentity", 101, new ClassReference[1] { TCustomMSDataSetService.DataSetServiceFactory.Instance }, (object)true));
                this.FDataSetOptions.Add(new TBooleanOption("CheckRowVersion", 102, new ClassReference[1] { TCustomMSDataSetService.DataSetServiceFactory.Instance }, (object)false));
                this.FDataSetOptions.Add(new TBooleanOption("DisableMultipleResults", 1066, new ClassReference[1] { TOLEDBRecordSet.OleDbRecordSetFactory.Instance }, (object)false));
                // Even in the dataset list, DescribeParams is bound to the command class, matching
                // its entry in GetSQLOptions.
                this.FDataSetOptions.Add(new TBooleanOption("DescribeParams", 54, new ClassReference[1] { TOLEDBCommand.OLEDBCommandClassInfo.prototype }, (object)false));
            }
            return this.FDataSetOptions;
        }

        public override TOptionsList GetScriptOptions()
        {
            // Script options are created empty: a named list with no entries, still cached after
            // the first call.
            if (this.FScriptOptions == null)
                this.FScriptOptions = new TOptionsList(ProviderName());
            return this.FScriptOptions;
        }

        public override TOptionsList GetLoaderOptions()
        {
            if (this.FLoaderOptions == null)
            {
                this.FLoaderOptions = new TOptionsList(ProviderName());
                // Every loader option targets the loader factory. Both booleans here default to
                // false.
                this.FLoaderOptions.Add(new TBooleanOption("KeepIdentity", 1060, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)false));
                this.FLoaderOptions.Add(new TBooleanOption("KeepNulls", 1061, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)false));
                // A default of 0 is used for both RowsPerBatch and KilobytesPerBatch.
                this.FLoaderOptions.Add(new TIntegerOption("RowsPerBatch", 1062, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)(sbyte)0));
                this.FLoaderOptions.Add(new TIntegerOption("KilobytesPerBatch", 1063, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)(sbyte)0));
                this.FLoaderOptions.Add(new TBooleanOption("LockTable", 1064, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)false));
                this.FLoaderOptions.Add(new TBooleanOption("CheckConstraints", 1065, new ClassReference[1] { TOLEDBLoader.LoaderFactory.Instance }, (object)false));
            }
            return this.FLoaderOptions;
        }

        public override TOptionsList GetDumpOptions()
        {
            if (this.FDumpOptions == null)
            {
                this.FDumpOptions = new TOptionsList(ProviderName());
                // The only dump option is IdentityInsert, default false, applied to the dump
                // processor.
                this.FDumpOptions.Add(new TBooleanOption("IdentityInsert", 105, new ClassReference[1] { TCustomMSDumpProcessor.DumpProcessorFactory.Instance }, (object)false));
            }
            return this.FDumpOptions;
        }

        public override string DefaultTableSchema()
        {
            // Returns the fixed schema name "dbo" regardless of connection or login.
            return "dbo";
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SQLServerProviderClass : TUniProvider.UniProviderClass
        {
            /// <summary>
            /// Set once by the static constructor below; it is public and not read-only, so it can
            /// be replaced by other code.
            /// </summary>
            public static SQLServerProviderClass DefaultInstance;
            public SQLServerProviderClass()
            {
                // Links this metaclass to the provider type it creates and takes its parent from
                // the base metaclass's default.
                FInstanceTypeHandle = typeof(TSQLServerUniProvider).TypeHandle;
                FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
            }

            static SQLServerProviderClass()
            {
                // DefaultInstance is assigned before the outer type's static constructor is
                // forced. That constructor in turn runs the static constructor of
                // Units.SQLServerUniProvider.
                DefaultInstance = new SQLServerProviderClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLServerUniProvider).TypeHandle);
            }

            public override string GetProviderName()
            {
                // This literal is what ProviderName returns, and it becomes the name of every
                // option list built by the provider.
                return "SQL Server";
            }

            /// <summary>
            /// Mirrors the owner-taking constructor and returns the new provider boxed as object.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new TSQLServerUniProvider(AOwner);
            }

            /// <summary>
            /// Mirrors the parameterless constructor.
            /// </summary>
            public override object CreateInstance()
            {
                return new TSQLServerUniProvider();
            }
        }
    }
}
