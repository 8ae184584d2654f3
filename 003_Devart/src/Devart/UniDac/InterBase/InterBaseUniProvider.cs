/*
 * Plugs InterBase support into the universal provider layer: TInterBaseUniProvider answers
 * capability queries, hands out shared factory objects from the IbDac classes for connections,
 * commands, record sets, transactions, loaders and more, and publishes the named options a user
 * can set. Each option list is built on first request and cached, and each option carries a
 * numeric property ID plus the factories whose objects receive it. TUniIBCScriptProcessor lets the
 * script engine change connection settings by writing "InterBase."-prefixed entries into
 * SpecificOptions, and it creates or drops a database through the underlying GDS connection. The
 * nested metaclasses expose single static instances for creation by class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.IbDac;
using Devart.UniDac;

namespace Devart.UniDac.InterBase
{
    [TUnitNameAttribute("Devart.UniDac.InterBase.InterBaseUniProvider")]
    public class TInterBaseUniProvider : TUniProvider
    {
        /// <summary>
        /// This method and the next three return fixed answers (true, true, false, true) and read
        /// no state.
        /// </summary>
        public override bool IsDatabaseSupported()
        {
            bool Result = true;
            return Result;
        }

        public override bool IsDataSetNeedTransaction()
        {
            bool Result = true;
            return Result;
        }

        public override bool IsInOutParamSupported()
        {
            bool Result = false;
            return Result;
        }

        public override bool NeedRecreateProcCall()
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Each Get...Class method below returns a static singleton factory, so repeated calls
        /// yield the same object.
        /// </summary>
        public override TSQLParser.SqlParserClass GetParserClass()
        {
            TSQLParser.SqlParserClass Result = Devart.IbDac.TIBCParser.IBCParserFactory.Instance;
            return Result;
        }


        public override TCRConnection.ClassSelf GetConnectionClass()
        {
            TCRConnection.ClassSelf Result = Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance;
            return Result;
        }

        public override TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass()
        {
            TCRConnectionParameters.ConnectionParametersMetaclass Result = Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance;
            return Result;
        }

        public override TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass()
        {
            TCRConnectionPoolManager.ConnectionPoolManagerFactory Result = Devart.IbDac.TIBCConnectionPoolManager.IBCConnectionPoolManagerFactory.Instance;
            return Result;
        }

        public override TCRTransaction.CrTransactionClassRef GetTransactionClass()
        {
            TCRTransaction.CrTransactionClassRef Result = Devart.IbDac.TGDSTransaction.GDSTransactionFactory.Instance;
            return Result;
        }

        public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
        {
            TCRServerEnumerator.ServerEnumeratorFactory Result = Devart.IbDac.TIBCServerEnumerator.ServerEnumeratorFactory.Instance;
            return Result;
        }

        public override TCRCommand.CommandFactory GetCommandClass()
        {
            TCRCommand.CommandFactory Result = Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance;
            return Result;
        }

        public override TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
        {
            // The record set factory is TGDSRecordSet's nested FieldTypeChecker.Instance, which is
            // the same object many dataset options below target.
            TCRRecordSet.CRRecordSetFactory Result = Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance;
            return Result;
        }

        public override TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass()
        {
            TDADataSetService.DADataSetServiceFactory Result = Devart.IbDac.TCustomIBCDataSetService.DataSetServiceFactory.Instance;
            return Result;
        }

        public override TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass()
        {
            // Unlike the other factories here, the script processor comes from this file's
            // TUniIBCScriptProcessor, which routes settings through SpecificOptions.
            TDAScriptProcessor.ScriptProcessorFactory Result = Devart.UniDac.InterBase.TUniIBCScriptProcessor.ScriptProcessorClass.Instance;
            return Result;
        }

        public override TCRLoader.LoaderClassFactory GetLoaderClass()
        {
            TCRLoader.LoaderClassFactory Result = Devart.IbDac.TGDSLoader.GdsLoaderFactory.Instance;
            return Result;
        }

        public override TCRAlerter.AlerterFactory GetAlerterClass()
        {
            TCRAlerter.AlerterFactory Result = Devart.IbDac.TGDSAlerter.GDSAlerterFactory.Instance;
            return Result;
        }

        public override TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass()
        {
            TDADumpProcessor.DumpProcessorFactory Result = Devart.IbDac.TCustomIBCDumpProcessor.CustomDumpProcessorFactory.Instance;
            return Result;
        }

        public override TCRMetaData.CRMetaDataFactory GetMetaDataClass()
        {
            TCRMetaData.CRMetaDataFactory Result = Devart.IbDac.TGDSMetaData.GdsMetaDataFactory.Instance;
            return Result;
        }

        public override TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass()
        {
            TConnectDialogService.ConnectDialogServiceFactory Result = Devart.UniDac.InterBase.TIBCConnectDialogService.ConnectDialogServiceFactory.Instance;
            return Result;
        }

        public override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
        {
            TDataTypesMap.DataTypesMapFactory Result = Devart.IbDac.TCustomIBCDataTypesMap.DataTypesMapFactory.Instance;
            return Result;
        }

        public override TUniSqlFormatter.FormatterClassType GetSqlFormatterClass()
        {
            TUniSqlFormatter.FormatterClassType Result = Devart.UniDac.InterBase.TIBCSqlFormatter.SqlFormatterFactory.Instance;
            return Result;
        }

        /// <summary>
        /// Only blob and memo parameters map to a class, the IBC blob factory; any other data type
        /// raises an exception with the SUnknownDataType resource message.
        /// </summary>
        public override ClassReference GetParamObjectClass(TDAParam Param)
        {
            ClassReference Result;
            switch (Param.DataType)
            {
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                    Result = Devart.IbDac.TIBCBlob.IBCBlobFactory.Instance;
                    break;
                default:
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
            }
            return Result;

        }

        public override TSharedObject CreateParamObject(TDAParam Param)
        {
            TSharedObject Result;
            switch (Param.DataType)
            {
                case TFieldType.ftBlob:
                case TFieldType.ftMemo:
                    // The blob is built with both constructor arguments null and takes its Unicode
                    // flag from the parameter's current blob, so that setting carries over.
                    Result = new TIBCBlob(null, null);
                    (Result as TIBCBlob).IsUnicode = Param.AsBlobRef.IsUnicode;
                    break;
                default:
                    throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
            }
            return Result;
        }

        public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
        {
            // For GDS connections, two fixed properties are set to true before the base method
            // applies the supplied options; any other object goes straight to the base.
            if (Obj is Devart.IbDac.TGDSConnection)
            {
                (Obj as Devart.IbDac.TGDSConnection).SetProp(1023, true);
                (Obj as Devart.IbDac.TGDSConnection).SetProp(1008, true);
            }
            base.SetObjectProps(Obj, Options, SetAllProps);
        }

        public override TOptionsList GetConnectionOptions()
        {
            TOptionsList Result;
            // Built once and cached in FConnectionOptions; later calls return the same list.
            if (FConnectionOptions == null)
            {
                FConnectionOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as ProviderClass).GetProviderName());
                // Each option gives a name, the property ID handed to SetProp, the factories whose
                // objects accept it, and a default. CharLength and ClientLibrary reach only the
                // GDS connection; the rest also reach the pooled connection parameters.
                FConnectionOptions.Add(new TIntegerOption("CharLength", 1006, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance }, (sbyte)0));
                FConnectionOptions.Add(new TStringOption("Charset", 1001, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance, Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance }, ""));
                FConnectionOptions.Add(new TStringOption("Role", 1003, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance, Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance }, ""));
                FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1002, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance, Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance }, false));
                // Unless set, SQLDialect defaults to 3 and Protocol defaults to _TCP.
                FConnectionOptions.Add(new TIntegerOption("SQLDialect", 1005, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance, Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance }, (sbyte)3));
                FConnectionOptions.Add(new TStringOption("ClientLibrary", 1022, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance }, ""));
                FConnectionOptions.Add(new TEnumeratorOption("Protocol", 1024, new ClassReference[] { Devart.IbDac.TGDSConnection.GDSConnectionFactory.Instance, Devart.IbDac.TIBCConnectionParameters.ConnectionParametersClass.Instance }, _TIBCProtocol._TCP, typeof(_TIBCProtocol)));
            }
            Result = FConnectionOptions;
            return Result;
        }

        public override TOptionsList GetSQLOptions()
        {
            TOptionsList Result;
            if (FSQLOptions == null)
            {
                FSQLOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as ProviderClass).GetProviderName());
                // DescribeParams uses the same ID, 54, and the same command target in both the SQL
                // and the dataset option lists.
                FSQLOptions.Add(new TBooleanOption("DescribeParams", 54, new ClassReference[] { Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance }, false));
            }
            Result = FSQLOptions;
            return Result;
        }

        public override TOptionsList GetDataSetOptions()
        {
            TOptionsList Result;
            if (FDataSetOptions == null)
            {
                FDataSetOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as ProviderClass).GetProviderName());
                // Dataset options are split by target: the record set gets fetch and field-mapping
                // options, the command gets blob and array caching, and the dataset service gets
                // key generation.
                FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("AutoClose", 1009, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 50, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("DeferredBlobRead", 1015, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("CacheBlobs", 1017, new ClassReference[] { Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance }, true));
                FDataSetOptions.Add(new TBooleanOption("StreamedBlobs", 1016, new ClassReference[] { Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("ComplexArrayFields", 1018, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, true));
                FDataSetOptions.Add(new TBooleanOption("DeferredArrayRead", 1020, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, true));
                FDataSetOptions.Add(new TBooleanOption("CacheArrays", 1019, new ClassReference[] { Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance }, true));
                // KeyGenerator, GeneratorMode and GeneratorStep all target the dataset service,
                // with defaults of empty, _gmPost and 1.
                FDataSetOptions.Add(new TStringOption("KeyGenerator", 101, new ClassReference[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceFactory.Instance }, ""));
                FDataSetOptions.Add(new TEnumeratorOption("GeneratorMode", 102, new ClassReference[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceFactory.Instance }, _TGeneratorMode._gmPost, typeof(_TGeneratorMode)));
                FDataSetOptions.Add(new TIntegerOption("GeneratorStep", 103, new ClassReference[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceFactory.Instance }, (sbyte)1));
                FDataSetOptions.Add(new TBooleanOption("BooleanDomainFields", 1021, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, true));
                FDataSetOptions.Add(new TBooleanOption("DescribeParams", 54, new ClassReference[] { Devart.IbDac.TGDSCommand.GDSCommandFactory.Instance }, false));
                FDataSetOptions.Add(new TBooleanOption("SetDomainNames", 1032, new ClassReference[] { Devart.IbDac.TGDSRecordSet.FieldTypeChecker.Instance }, false));
            }
            Result = FDataSetOptions;
            return Result;
        }

        public override TOptionsList GetScriptOptions()
        {
            TOptionsList Result;
            if (FScriptOptions == null)
            {
                FScriptOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as ProviderClass).GetProviderName());
                // AutoDDL defaults to true and targets the base IBC script processor factory,
                // which is FClassParent of the factory GetScriptProcessorClass returns.
                FScriptOptions.Add(new TBooleanOption("AutoDDL", 101, new ClassReference[] { Devart.IbDac.TCustomIBCScriptProcessor.ScriptProcessorFactory.Instance }, true));
            }
            Result = FScriptOptions;
            return Result;
        }
        public override TOptionsList GetLoaderOptions()
        {
            TOptionsList Result;
            if (FLoaderOptions == null)
            {
                FLoaderOptions = new TOptionsList((Elrevia.Delphi.Units.System.ClassOf(this) as ProviderClass).GetProviderName());
                // Loader defaults are the _imInsert insert mode and 50 rows per batch.
                FLoaderOptions.Add(new TEnumeratorOption("InsertMode", 1030, new ClassReference[] { Devart.IbDac.TGDSLoader.GdsLoaderFactory.Instance }, _TIBCInsertMode._imInsert, typeof(_TIBCInsertMode)));
                FLoaderOptions.Add(new TIntegerOption("RowsPerBatch", 1031, new ClassReference[] { Devart.IbDac.TGDSLoader.GdsLoaderFactory.Instance }, (sbyte)50));
            }
            Result = FLoaderOptions;
            return Result;
        }

        public TInterBaseUniProvider(Component AOwner)
            : base(AOwner)
        {
        }

        public TInterBaseUniProvider()
        {
        }

        #region Class meta info

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ProviderClass : TUniProvider.UniProviderClass
        {
            /// <summary>
            /// The static constructor creates this once; it is used wherever the provider is
            /// referred to by class.
            /// </summary>
            public static readonly ProviderClass Instance;

            public ProviderClass()
                : base()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.InterBase.TInterBaseUniProvider).TypeHandle;
                FClassParent = TUniProvider.UniProviderClass.DefaultClassParent;
            }

            static ProviderClass()
            {
                Instance = new ProviderClass();
            }

            /// <summary>
            /// This name labels every option list built above and matches the "InterBase." prefix
            /// of the SpecificOptions keys below.
            /// </summary>
            public override string GetProviderName()
            {
                string Result = "InterBase";
                return Result;
            }

            public override object CreateInstance(Component AOwner)
            {
                return new Devart.UniDac.InterBase.TInterBaseUniProvider(AOwner);
            }

            public override object CreateInstance()
            {
                return new Devart.UniDac.InterBase.TInterBaseUniProvider();
            }
        }
        #endregion
    }

    [TUnitNameAttribute("Devart.UniDac.InterBase.InterBaseUniProvider")]
    public class TUniIBCScriptProcessor : TCustomIBCScriptProcessor
    {
        /// <summary>
        /// BoolToStr with true as its second argument writes "True" or "False" rather than a
        /// number; FOwner must be a TUniScript.
        /// </summary>
        protected internal override void SetAutoDDL(bool Value)
        {
            ((FOwner as TUniScript)).SpecificOptions.set_Values("InterBase.AutoDDL", Elrevia.Vcl.Units.SysUtils.BoolToStr(Value, true));
        }

        protected internal override void SetDatabase(TCustomDAConnection Connection, [In] string Value)
        {
            string Server = null;
            string Path = null;
            _TIBCProtocol Protocol = default(_TIBCProtocol);

            // A positive position means the value carries a server and protocol before the path,
            // and ParseDatabaseName splits it into those three parts.
            if (Devart.IbDac.Units.IBCClassesUni.GetDBNamePos(Value) > 0)
            {
                Devart.IbDac.Units.IBCClassesUni.ParseDatabaseName(Value, ref Server, ref Protocol, ref Path);
                // The protocol option stores the enum name with its first character dropped, since
                // Copy starts at position 2.
                Connection.Server = Server;
                (Connection as TUniConnection).SpecificOptions["InterBase.Protocol"] = Elrevia.Delphi.Units.System.Copy(Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(_TIBCProtocol), (int)Protocol), 2, int.MaxValue);
            }
            else
            {
                // With no server part, the whole value is the path, and the connection's Server
                // and protocol option stay unchanged.
                Path = Value;
            }
            (Connection as TUniConnection).Database = Path;
        }

        protected internal override void SetRole(TCustomDAConnection Connection, [In] string Value)
        {
            ((Connection as TUniConnection)).SpecificOptions["InterBase.Role"] = Value;
        }

        protected internal override void SetCharset(TCustomDAConnection Connection, [In] string Value)
        {
            ((Connection as TUniConnection)).SpecificOptions["InterBase.Charset"] = Value;
        }

        protected internal override void SetSQLDialect(TCustomDAConnection Connection, int Value)
        {
            (Connection as TUniConnection).SpecificOptions["InterBase.SQLDialect"] = Elrevia.Vcl.Units.SysUtils.IntToStr(Value);
        }

        /// <summary>
        /// The internal connection object is created first so there is a GDS connection to
        /// configure; the server comes from the component, and assigning Params to Text splits it
        /// into lines.
        /// </summary>
        protected internal override void CreateDatabase(TCustomDAConnection Connection, [In] string Params)
        {
            TDBAccessUtils.CreateIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);
            TGDSConnection ConnectionObj = (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection) as TGDSConnection);
            ConnectionObj.SetServer(Connection.Server);
            TStringList Property = new TStringList();
            try
            {
                Property.Text = Params;
                ConnectionObj.SetParams(Property);
            }
            finally
            {
                // The temporary list is freed even if SetParams throws; CreateDatabase runs only
                // after the parameters were applied.
                Property.Free();
            }
            ConnectionObj.CreateDatabase();
        }

        protected internal override void DropDatabase(TCustomDAConnection Connection)
        {
            // Dropping needs an open connection; DatabaseError raises, so nothing below runs when
            // the connection is closed.
            if (!Connection.Connected)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"), null);
            }
            // The transaction is disconnected before the drop request goes through the internal
            // connection.
            TDBAccessUtils.DisconnectTransaction(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection);
            Devart.IbDac.TGDSConnection ConnectionObj = (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Connection) as TGDSConnection);
            ConnectionObj.DropDatabase();
        }

        public TUniIBCScriptProcessor(TDAScript Owner)
            : base(Owner)
        {
        }

        #region Class meta info

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ScriptProcessorClass : TCustomIBCScriptProcessor.ScriptProcessorFactory
        {
            /// <summary>
            /// Declared with new to hide the base factory's Instance, which is kept as FClassParent
            /// instead.
            /// </summary>
            public static new readonly ScriptProcessorClass Instance;

            public ScriptProcessorClass()
            {
                FInstanceTypeHandle = typeof(TUniIBCScriptProcessor).TypeHandle;
                FClassParent = TCustomIBCScriptProcessor.ScriptProcessorFactory.Instance;
            }

            static ScriptProcessorClass()
            {
                Instance = new ScriptProcessorClass();
            }

            /// <summary>
            /// Returns the Uni-specific processor, so scripts created through this factory write
            /// their settings into SpecificOptions.
            /// </summary>
            public override object CreateInstance(TDAScript Owner)
            {
                return new TUniIBCScriptProcessor(Owner);
            }

        }

        #endregion

    }

}
