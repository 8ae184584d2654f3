/*
 * Supplies the DB2 and ASE back ends of a provider layer built on the ODBC provider:
 * connection-parameter classes, an SQL-info class and two provider classes. Each provider answers
 * the framework's role queries (connection, command, record set, transaction, loader and so on) by
 * returning a prototype factory held in a static field. Each provider also builds option lists on
 * first use and caches them; the numeric ids in those lists are the same codes that the parameter
 * classes accept in SetProp. Every nested metaclass creates its Prototype in a static constructor,
 * links to its parent metaclass through FClassParent, and builds new objects through
 * CreateInstance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.UniDac;
using Devart.UniDac.ODBC;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
    [TUnitNameAttribute("Devart.DB2Dac.DB2ConnectionPoolUni")]
    public partial class TDB2ConnectionParameters : TCRConnectionParameters {
        /// <summary>
        /// Schema and FunctionPath start as empty strings rather than null, and ConnectionTimeout
        /// starts at 0 until SetProp receives code 1002.
        /// </summary>
        public string Schema = "";
        public string FunctionPath = "";
        public int ConnectionTimeout;

        /// <summary>
        /// The base part is copied first. The DB2 fields are copied only when Dest is itself a
        /// TDB2ConnectionParameters, so assigning into a plain base parameters object copies just
        /// the inherited values.
        /// </summary>
        protected internal override void AssignTo (MarshalByRefObject Dest) {
            base.AssignTo (Dest);
            if ((Dest as TDB2ConnectionParameters) != null) {
                (Dest as TDB2ConnectionParameters).Schema = this.Schema;
                (Dest as TDB2ConnectionParameters).FunctionPath = this.FunctionPath;
                (Dest as TDB2ConnectionParameters).ConnectionTimeout = this.ConnectionTimeout;
            }
        }

        /// <summary>
        /// Starts from the base comparison and refines it only when that is already true and Obj is
        /// a DB2 instance. For any other parameter type the base result is returned unchanged;
        /// otherwise all three DB2 fields must also match.
        /// </summary>
        public override bool Equals (TCRConnectionParameters Obj) {
            bool Result = base.Equals (Obj);
            if (Result && (Obj as TDB2ConnectionParameters) != null) {
                TDB2ConnectionParameters DB2Obj = Obj as TDB2ConnectionParameters;
                Result = (Elrevia.Delphi.Units.System.CompareStrings (Schema, DB2Obj.Schema) == 0) && (Elrevia.Delphi.Units.System.CompareStrings (FunctionPath, DB2Obj.FunctionPath) == 0) && (ConnectionTimeout == DB2Obj.ConnectionTimeout);
            }
            return Result;
        }

        /// <summary>
        /// Maps numeric property codes onto fields: 1002 to ConnectionTimeout, 2001 to Schema and
        /// 2002 to FunctionPath. These are the ids registered in
        /// TDB2UniProvider.GetConnectionOptions. Any other code is passed to the base, whose answer
        /// becomes the result. Values go through Convert, so the string "30" with code 1002 stores
        /// 30, while a non-numeric string throws instead of returning false.
        /// </summary>
        public override bool SetProp (int Prop, [In][Variant]object Value) {
            bool Result = true;
            switch (Prop) {
                case 1002: ConnectionTimeout = Convert.ToInt32 (Value); break;
                case 2001: Schema = Convert.ToString (Value); break;
                case 2002: FunctionPath = Convert.ToString (Value); break;
                default: Result = base.SetProp (Prop, Value); break;
            }
            return Result;
        }

        /// <summary>
        /// The parameterless constructor is the one CreateInstance uses.
        /// </summary>
        public TDB2ConnectionParameters () { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DB2ConnectionParametersClass : TCRConnectionParameters.ConnectionParametersMetaclass {
                /// <summary>
                /// A single shared metaclass object; new hides the base Prototype, so this name
                /// yields the DB2 metaclass rather than the generic one.
                /// </summary>
                public static new DB2ConnectionParametersClass Prototype;
                /// <summary>
                /// Records which type this metaclass builds and chains it to the base parameters
                /// metaclass, mirroring the inheritance of the described class.
                /// </summary>
                public DB2ConnectionParametersClass () : base () {
                    this.FInstanceTypeHandle = typeof (TDB2ConnectionParameters).TypeHandle;
                    this.FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
                }

            /// <summary>
            /// Prototype is assigned before the outer type's static initialisation is forced to
            /// run, so it is already set by the time that runs.
            /// </summary>
            static DB2ConnectionParametersClass () {
                DB2ConnectionParametersClass.Prototype = new TDB2ConnectionParameters.DB2ConnectionParametersClass ();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (TDB2ConnectionParameters).TypeHandle);
            }

            /// <summary>
            /// Returns a fresh parameters object typed as object; callers cast it to the parameters
            /// type they need.
            /// </summary>
            public override object CreateInstance () {
                object Result = new TDB2ConnectionParameters ();
                return Result;
            }
        }
    }
}

namespace Devart.UniDac.DB2
{
    [TUnitNameAttribute("Devart.UniDac.DB2.DB2UniProvider")]
    public partial class TDB2UniProvider : TODBCUniProvider {
        /// <summary>
        /// This method and IsPortSupported return a fixed true, overriding whatever the ODBC base
        /// reports for this provider.
        /// </summary>
        public override bool IsDatabaseSupported () {
            bool Result = true;
            return Result;
        }

        public override bool IsPortSupported () {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Returns the metaclass, not an instance; callers create parameter objects through its
        /// CreateInstance.
        /// </summary>
        public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass () {
            TCRConnectionParameters.ConnectionParametersMetaclass Result = global::Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.Prototype;
            return Result;
        }

        /// <summary>
        /// This method and the other Get...Class methods below each return a shared prototype
        /// factory from the DB2 layer. Repeated calls therefore give the same reference and create
        /// nothing.
        /// </summary>
        public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass () {
            TCRConnectionPoolManager.ConnectionPoolManagerFactory Result = global::Devart.DB2Dac.TDB2ConnectionPoolManager.DB2ConnectionPoolManagerFactory.Prototype;
            return Result;
        }

        public override TCRConnection.ClassSelf GetConnectionClass () {
            TCRConnection.ClassSelf Result = global::Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Prototype;
            return Result;
        }

        public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass () {
            TCRServerEnumerator.ServerEnumeratorFactory Result = global::Devart.DB2Dac.TDB2ServerEnumerator.DB2ServerEnumeratorFactory.Prototype;
            return Result;
        }

        public override TCRTransaction.CrTransactionClassRef GetTransactionClass () {
            TCRTransaction.CrTransactionClassRef Result = global::Devart.DB2Dac.TDB2Transaction.DB2TransactionFactory.Prototype;
            return Result;
        }

        public override TCRCommand.CommandFactory GetCommandClass () {
            TCRCommand.CommandFactory Result = global::Devart.DB2Dac.TDB2Command.DB2CommandFactory.Prototype;
            return Result;
        }

        public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass () {
            TCRRecordSet.CRRecordSetFactory Result = global::Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Prototype;
            return Result;
        }

        public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass () {
            TDADataSetService.DADataSetServiceFactory Result = global::Devart.DB2Dac.TCustomDB2DataSetService.CustomDB2DataSetServiceFactory.Prototype;
            return Result;
        }

        public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass () {
            TDAScriptProcessor.ScriptProcessorFactory Result = global::Devart.DB2Dac.TDB2ScriptProcessor.DB2ScriptProcessorFactory.Prototype;
            return Result;
        }

        public override TCRLoader.LoaderClassFactory GetLoaderClass () {
            TCRLoader.LoaderClassFactory Result = global::Devart.DB2Dac.TDB2Loader.DB2LoaderFactory.Prototype;
            return Result;
        }

        public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass () {
            // The formatter factory lives in the provider's own namespace, unlike the other
            // factories, which come from the DB2 data-access layer.
            TUniSqlFormatter.FormatterClassType Result = global::Devart.UniDac.DB2.TDB2Formatter.DB2FormatterFactory.Prototype;
            return Result;
        }

        /// <summary>
        /// Built on the first call and cached in FConnectionOptions; later calls return the same
        /// list. The list is named by GetProviderName on this object's metaclass, which yields
        /// "DB2".
        /// </summary>
        public override TOptionsList GetConnectionOptions () {
            TOptionsList Result = null;
            if (this.FConnectionOptions == null) {
                this.FConnectionOptions = new TOptionsList (((DB2UniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                // Each option carries a name, a numeric id, the metaclasses it is tied to and a
                // default value. ConnectionTimeout defaults to 15 and is tied to both the
                // connection and the parameters metaclass, matching case 1002 in
                // TDB2ConnectionParameters.SetProp.
                this.FConnectionOptions.Add (new TIntegerOption ("ConnectionTimeout", 1002, new ClassReference[] {global::Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Prototype, global::Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.Prototype}, 15));
                this.FConnectionOptions.Add (new TStringOption ("FunctionPath", 2002, new ClassReference[] {global::Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Prototype, global::Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.Prototype}, ""));
                this.FConnectionOptions.Add (new TStringOption ("Schema", 2001, new ClassReference[] {global::Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Prototype, global::Devart.DB2Dac.TDB2ConnectionParameters.DB2ConnectionParametersClass.Prototype}, ""));
                // UseUnicode (id 1001) is tied only to the connection metaclass. The parameters
                // SetProp has no 1001 case and would pass it to the base.
                this.FConnectionOptions.Add (new TBooleanOption ("UseUnicode", 1001, new ClassReference[] {global::Devart.DB2Dac.TDB2Connection.DB2ConnectionFactory.Prototype}, false));
            }
            Result = this.FConnectionOptions;
            return Result;
        }

        /// <summary>
        /// Cached in the same way. It holds a single CommandTimeout option (id 1003, default 0)
        /// tied to the command factory.
        /// </summary>
        public override TOptionsList GetSQLOptions () {
            TOptionsList Result = null;
            if (this.FSQLOptions == null) {
                this.FSQLOptions = new TOptionsList (((DB2UniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                this.FSQLOptions.Add (new TIntegerOption ("CommandTimeout", 1003, new ClassReference[] {global::Devart.DB2Dac.TDB2Command.DB2CommandFactory.Prototype}, 0));
            }
            Result = this.FSQLOptions;
            return Result;
        }

        /// <summary>
        /// CommandTimeout appears again here with the same id 1003, but this time it is tied to the
        /// record-set factory.
        /// </summary>
        public override TOptionsList GetDataSetOptions () {
            TOptionsList Result = null;
            if (this.FDataSetOptions == null) {
                this.FDataSetOptions = new TOptionsList (((DB2UniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                this.FDataSetOptions.Add (new TIntegerOption ("CommandTimeout", 1003, new ClassReference[] {global::Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Prototype}, 0));
                this.FDataSetOptions.Add (new TBooleanOption ("ExtendedFieldsInfo", 51, new ClassReference[] {global::Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Prototype}, true));
                // KeySequence and SequenceMode are tied to the data-set service factory rather
                // than the record set. SequenceMode is an enumerated option that defaults to
                // smPost, and its enum type is passed alongside the default.
                this.FDataSetOptions.Add (new TStringOption ("KeySequence", 101, new ClassReference[] {global::Devart.DB2Dac.TCustomDB2DataSetService.CustomDB2DataSetServiceFactory.Prototype}, ""));
                this.FDataSetOptions.Add (new TBooleanOption ("FetchAll", 22, new ClassReference[] {global::Devart.DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Prototype}, false));
                this.FDataSetOptions.Add (new TEnumeratorOption ("SequenceMode", 102, new ClassReference[] {global::Devart.DB2Dac.TCustomDB2DataSetService.CustomDB2DataSetServiceFactory.Prototype}, global::Devart.DB2Dac.TDB2SequenceMode.smPost, typeof(global::Devart.DB2Dac.TDB2SequenceMode)));
            }
            Result = this.FDataSetOptions;
            return Result;
        }

        /// <summary>
        /// Both constructors only forward to the ODBC base; the owner-taking form is used by the
        /// metaclass's CreateInstance(Component).
        /// </summary>
        public TDB2UniProvider (Component AOwner) : base (AOwner) { }
        
        public TDB2UniProvider () : base () { }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DB2UniProviderClass : TODBCUniProvider.ODBCProviderFactory {
                /// <summary>
                /// Hides the ODBC factory's Prototype so that this name yields the DB2 provider
                /// metaclass.
                /// </summary>
                public static new DB2UniProviderClass Prototype;
                public DB2UniProviderClass () : base () {
                    this.FInstanceTypeHandle = typeof (TDB2UniProvider).TypeHandle;
                    this.FClassParent = TODBCUniProvider.ODBCProviderFactory.Prototype;
                }
            
            /// <summary>
            /// Creates the metaclass singleton first and then forces TDB2UniProvider's static
            /// initialisation.
            /// </summary>
            static DB2UniProviderClass () {
                DB2UniProviderClass.Prototype = new TDB2UniProvider.DB2UniProviderClass ();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (TDB2UniProvider).TypeHandle);
            }
            /// <summary>
            /// "DB2" also becomes the name of every option list this provider builds.
            /// </summary>
            public override string GetProviderName () {
                string Result = "DB2";
                return Result;
            }

            /// <summary>
            /// Two overloads: one creates the provider with an owner component and the other
            /// without.
            /// </summary>
            public override object CreateInstance (Component AOwner) {
                object Result = new TDB2UniProvider (AOwner);
                return Result;
            }
            
            public override object CreateInstance () {
                object Result = new TDB2UniProvider ();
                return Result;
            }
        }
    }
}

namespace Devart.ASEDac
{
    [TUnitNameAttribute("Devart.ASEDac.ASEClassesUni")]
    public partial class TASESQLInfo : TODBCSQLInfo {
        /// <summary>
        /// This method and RightQuote return square brackets, so a quoted identifier takes the form
        /// [Order Details].
        /// </summary>
        public override char LeftQuote () {
            char Result = '[';
            return Result;
        }

        public override char RightQuote () {
            char Result = ']';
            return Result;
        }

        /// <summary>
        /// The parser metaclass is passed straight to the ODBC base.
        /// </summary>
        public TASESQLInfo (TSQLParser.SqlParserClass ParserClass) : base (ParserClass) { }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ASESQLInfoClass : TODBCSQLInfo.ODBCSQLInfoFactory {
                public static new ASESQLInfoClass Prototype;
                /// <summary>
                /// Instance is simply another name for Prototype; both return the same object.
                /// </summary>
                public static new ASESQLInfoClass Instance => Prototype;
                public ASESQLInfoClass () : base () {
                    this.FInstanceTypeHandle = typeof (TASESQLInfo).TypeHandle;
                    this.FClassParent = TODBCSQLInfo.ODBCSQLInfoFactory.Prototype;
                }
            
            static ASESQLInfoClass () {
                ASESQLInfoClass.Prototype = new TASESQLInfo.ASESQLInfoClass ();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (TASESQLInfo).TypeHandle);
            }
            /// <summary>
            /// The parser metaclass given here reaches the new TASESQLInfo through its constructor.
            /// </summary>
            public override object CreateInstance (TSQLParser.SqlParserClass ParserClass) {
                object Result = new TASESQLInfo (ParserClass);
                return Result;
            }
        }
    }
}

namespace Devart.ASEDac
{
    [TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
    public partial class TASEConnectionParameters : TCRConnectionParameters {
        /// <summary>
        /// Database starts empty and Port and ConnectionTimeout start at 0 until SetProp sets them.
        /// </summary>
        public string Database = "";
        public int Port;
        public int ConnectionTimeout;

        /// <summary>
        /// As in the DB2 counterpart, the ASE fields are copied only into another
        /// TASEConnectionParameters, after the base copy.
        /// </summary>
        protected internal override void AssignTo (MarshalByRefObject Dest) {
            base.AssignTo (Dest);
            if ((Dest as TASEConnectionParameters) != null) {
                (Dest as TASEConnectionParameters).Database = this.Database;
                (Dest as TASEConnectionParameters).Port = this.Port;
                (Dest as TASEConnectionParameters).ConnectionTimeout = this.ConnectionTimeout;
            }
        }

        /// <summary>
        /// Appends Port and Database to the base text, each ending in a carriage return. For
        /// example, Port 5000 and Database "sales" append "Port=5000\rDatabase=sales\r".
        /// </summary>
        protected internal override string ConnectParamsToString () {
            string Result = base.ConnectParamsToString () + CRFunctions._Format ("Port=%d\rDatabase=%s\r", new object[] {Port, Database});
            return Result;
        }

        /// <summary>
        /// Refines a true base result only when Obj is an ASE instance; Database, Port and
        /// ConnectionTimeout must then all match.
        /// </summary>
        public override bool Equals (TCRConnectionParameters Obj) {
            bool Result = base.Equals (Obj);
            if (Result && (Obj as TASEConnectionParameters) != null) {
                TASEConnectionParameters ASEObj = Obj as TASEConnectionParameters;
                Result = (Elrevia.Delphi.Units.System.CompareStrings (Database, ASEObj.Database) == 0) && (Port == ASEObj.Port) && (ConnectionTimeout == ASEObj.ConnectionTimeout);
            }
            return Result;
        }

        /// <summary>
        /// Codes 38 and 39 set Database and Port, and 1002 sets ConnectionTimeout. Other codes go
        /// to the base, and Convert throws on values that cannot be converted.
        /// </summary>
        public override bool SetProp (int Prop, [In][Variant]object Value) {
            bool Result = true;
            switch (Prop) {
                case 38: Database = Convert.ToString (Value); break;
                case 39: Port = Convert.ToInt32 (Value); break;
                case 1002: ConnectionTimeout = Convert.ToInt32 (Value); break;
                default: Result = base.SetProp (Prop, Value); break;
            }
            return Result;
        }

        public TASEConnectionParameters () { }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ASEConnectionParametersClass : TCRConnectionParameters.ConnectionParametersMetaclass {
                /// <summary>
                /// Hides the base Prototype so this name yields the ASE parameters metaclass.
                /// </summary>
                public static new ASEConnectionParametersClass Prototype;
                public ASEConnectionParametersClass () : base () {
                    this.FInstanceTypeHandle = typeof (TASEConnectionParameters).TypeHandle;
                    this.FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
                }
            
            /// <summary>
            /// Prototype is set before TASEConnectionParameters's static initialisation is forced.
            /// </summary>
            static ASEConnectionParametersClass () {
                ASEConnectionParametersClass.Prototype = new TASEConnectionParameters.ASEConnectionParametersClass ();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (TASEConnectionParameters).TypeHandle);
            }
            public override object CreateInstance () {
                object Result = new TASEConnectionParameters ();
                return Result;
            }
        }
    }
}

namespace Devart.UniDac.ASE
{
    [TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
    public partial class TASEUniProvider : TODBCUniProvider {
        /// <summary>
        /// This provider reports a fixed true for database, port, in/out parameter and pooling
        /// support.
        /// </summary>
        public override bool IsDatabaseSupported () {
            bool Result = true;
            return Result;
        }

        public override bool IsPortSupported () {
            bool Result = true;
            return Result;
        }

        public override bool IsInOutParamSupported () {
            bool Result = true;
            return Result;
        }

        public override bool IsPoolingSupported () {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Overrides the parser with the ASE parser factory; the DB2 provider leaves the parser to
        /// its base.
        /// </summary>
        public override TSQLParser.SqlParserClass GetParserClass () {
            TSQLParser.SqlParserClass Result = global::Devart.ASEDac.TASEParser.ASEParserFactory.Prototype;
            return Result;
        }

        /// <summary>
        /// As with DB2, each Get...Class override returns a shared prototype factory, so repeated
        /// calls return the same reference.
        /// </summary>
        public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass () {
            TCRConnectionParameters.ConnectionParametersMetaclass Result = global::Devart.ASEDac.TASEConnectionParameters.ASEConnectionParametersClass.Prototype;
            return Result;
        }

        public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass () {
            TCRConnectionPoolManager.ConnectionPoolManagerFactory Result = global::Devart.ASEDac.TASEConnectionPoolManager.ASEConnectionPoolManagerFactory.Prototype;
            return Result;
        }

        public override TCRConnection.ClassSelf GetConnectionClass () {
            TCRConnection.ClassSelf Result = global::Devart.ASEDac.TASEConnection.ASEConnectionFactory.Prototype;
            return Result;
        }

        public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass () {
            TCRServerEnumerator.ServerEnumeratorFactory Result = global::Devart.ASEDac.TASEServerEnumerator.ASEServerEnumeratorFactory.Prototype;
            return Result;
        }

        public override TCRTransaction.CrTransactionClassRef GetTransactionClass () {
            TCRTransaction.CrTransactionClassRef Result = global::Devart.ASEDac.TASETransaction.ASETransactionFactory.Prototype;
            return Result;
        }

        public override TCRCommand.CommandFactory GetCommandClass () {
            TCRCommand.CommandFactory Result = global::Devart.ASEDac.TASECommand.ASECommandFactory.Prototype;
            return Result;
        }

        public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass () {
            TCRRecordSet.CRRecordSetFactory Result = global::Devart.ASEDac.TASERecordSet.ASERecordSetFactory.Prototype;
            return Result;
        }

        public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass () {
            TDADataSetService.DADataSetServiceFactory Result = global::Devart.ASEDac.TCustomASEDataSetService.CustomASEDataSetServiceFactory.Prototype;
            return Result;
        }

        public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass () {
            TDAScriptProcessor.ScriptProcessorFactory Result = global::Devart.ASEDac.TASEScriptProcessor.ASEScriptProcessorFactory.Prototype;
            return Result;
        }

        public override TCRLoader.LoaderClassFactory GetLoaderClass () {
            TCRLoader.LoaderClassFactory Result = global::Devart.ASEDac.TASELoader.ASELoaderFactory.Prototype;
            return Result;
        }

        /// <summary>
        /// Metadata and connect-dialog factories are overridden here but not by the DB2 provider.
        /// </summary>
        public override TCRMetaData.CRMetaDataFactory GetMetaDataClass () {
            TCRMetaData.CRMetaDataFactory Result = global::Devart.ASEDac.TASEMetaData.ASEMetaDataFactory.Prototype;
            return Result;
        }

        public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass () {
            TConnectDialogService.ConnectDialogServiceFactory Result = global::Devart.UniDac.ASE.TASEConnectDialogService.ASEConnectDialogServiceFactory.Prototype;
            return Result;
        }

        public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass () {
            TUniSqlFormatter.FormatterClassType Result = global::Devart.UniDac.ASE.TASEFormatter.ASEFormatterFactory.Prototype;
            return Result;
        }

        /// <summary>
        /// Built once and cached. ConnectionTimeout (1002, default 15) is tied only to the
        /// connection metaclass here, not to the parameters metaclass.
        /// </summary>
        public override TOptionsList GetConnectionOptions () {
            TOptionsList Result = null;
            if (this.FConnectionOptions == null) {
                this.FConnectionOptions = new TOptionsList (((ASEUniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                this.FConnectionOptions.Add (new TIntegerOption ("ConnectionTimeout", 1002, new ClassReference[] {global::Devart.ASEDac.TASEConnection.ASEConnectionFactory.Prototype}, 15));
                this.FConnectionOptions.Add (new TBooleanOption ("UseUnicode", 1001, new ClassReference[] {global::Devart.ASEDac.TASEConnection.ASEConnectionFactory.Prototype}, false));
                // Ids 2001 and 2002 mean AnsiNull and ApplicationName here but Schema and
                // FunctionPath in the DB2 list. Each provider keeps its own list, so ids are read
                // per provider.
                this.FConnectionOptions.Add (new TBooleanOption ("AnsiNull", 2001, new ClassReference[] {global::Devart.ASEDac.TASEConnection.ASEConnectionFactory.Prototype}, true));
                this.FConnectionOptions.Add (new TStringOption ("ApplicationName", 2002, new ClassReference[] {global::Devart.ASEDac.TASEConnection.ASEConnectionFactory.Prototype}, ""));
            }
            Result = this.FConnectionOptions;
            return Result;
        }

        /// <summary>
        /// Holds one CommandTimeout option (1003, default 0) tied to the command factory.
        /// </summary>
        public override TOptionsList GetSQLOptions () {
            TOptionsList Result = null;
            if (this.FSQLOptions == null) {
                this.FSQLOptions = new TOptionsList (((ASEUniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                this.FSQLOptions.Add (new TIntegerOption ("CommandTimeout", 1003, new ClassReference[] {global::Devart.ASEDac.TASECommand.ASECommandFactory.Prototype}, 0));
            }
            Result = this.FSQLOptions;
            return Result;
        }

        /// <summary>
        /// Holds CommandTimeout, ExtendedFieldsInfo and FetchAll tied to the record set; unlike DB2
        /// it has no sequence options.
        /// </summary>
        public override TOptionsList GetDataSetOptions () {
            TOptionsList Result = null;
            if (this.FDataSetOptions == null) {
                this.FDataSetOptions = new TOptionsList (((ASEUniProviderClass) Elrevia.Delphi.Units.System.ClassOf (this)).GetProviderName ());
                this.FDataSetOptions.Add (new TIntegerOption ("CommandTimeout", 1003, new ClassReference[] {global::Devart.ASEDac.TASERecordSet.ASERecordSetFactory.Prototype}, 0));
                this.FDataSetOptions.Add (new TBooleanOption ("ExtendedFieldsInfo", 51, new ClassReference[] {global::Devart.ASEDac.TASERecordSet.ASERecordSetFactory.Prototype}, true));
                this.FDataSetOptions.Add (new TBooleanOption ("FetchAll", 22, new ClassReference[] {global::Devart.ASEDac.TASERecordSet.ASERecordSetFactory.Prototype}, false));
            }
            Result = this.FDataSetOptions;
            return Result;
        }

        public TASEUniProvider (Component AOwner) : base (AOwner) { }
        
        public TASEUniProvider () : base () { }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class ASEUniProviderClass : TODBCUniProvider.ODBCProviderFactory {
                /// <summary>
                /// Hides the ODBC factory's Prototype for the ASE provider metaclass.
                /// </summary>
                public static new ASEUniProviderClass Prototype;
                public ASEUniProviderClass () : base () {
                    this.FInstanceTypeHandle = typeof (TASEUniProvider).TypeHandle;
                    this.FClassParent = TODBCUniProvider.ODBCProviderFactory.Prototype;
                }
            
            /// <summary>
            /// Assigns Prototype and then forces TASEUniProvider's static initialisation.
            /// </summary>
            static ASEUniProviderClass () {
                ASEUniProviderClass.Prototype = new TASEUniProvider.ASEUniProviderClass ();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (typeof (TASEUniProvider).TypeHandle);
            }
            /// <summary>
            /// "ASE" names each option list that TASEUniProvider builds.
            /// </summary>
            public override string GetProviderName () {
                string Result = "ASE";
                return Result;
            }

            /// <summary>
            /// Two overloads: one creates the provider with an owner component and the other
            /// without.
            /// </summary>
            public override object CreateInstance (Component AOwner) {
                object Result = new TASEUniProvider (AOwner);
                return Result;
            }
            
            public override object CreateInstance () {
                object Result = new TASEUniProvider ();
                return Result;
            }
        }
    }
}
