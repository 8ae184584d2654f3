namespace Devart.UniDac
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.Dac;

    // The fields and small members of the Uni unit's classes that their method bodies use.

    public partial class TUniConnection
    {
        internal string FProviderName = "";
        internal TUniProvider FProvider;
        internal int FPort;
        internal string FDatabase = "";
        internal TUniConnectionSpecificOptions FSpecificOptions;
        internal TDATransaction FInternalTransaction;
        internal TUniMacros FMacros;
        internal TStringList FMacroNames;
        internal TStringList FMacroValues;
        internal TUniSqlFormatter FSQLFormatter;
        // Set when a macro changes; the active macros are then found again.
        internal bool FMacrosChanged;
        // Counts macro changes, so that commands know when to rebuild their SQL.
        internal int FMacrosVersion;
    }

    public partial class TCustomUniDataSet
    {
        internal TUniDataSetSpecificOptions FSpecificOptions;
        internal TCRCursor FCursor;
        internal bool FLockFetchAll;
        internal TDATransaction FFixedUsedTransaction;
    }

    public partial class TUniSQL
    {
        internal TSpecificOptionsHolder FSpecificOptions;
        internal TDATransaction FFixedUsedTransaction;
        internal int FMacrosVersion;
        internal bool FEnableUniSQL;
        internal bool FWriteAllParams;
        internal bool FLockParamRefsReset;
        // One entry per parameter of the command, in order; positions that share a name share
        // a parameter.
        internal TList FParamRefs;
    }

    public partial class TUniMetaData
    {
        internal TDATransaction FFixedUsedTransaction;
    }

    public partial class TUniScript
    {
        internal TStringList FSpecificOptions;
    }

    public partial class TUniTable
    {
        internal string FTableName = "";
        internal string FOrderFields = "";
        // False once TableName or OrderFields change, until the SQL is built for them again.
        internal bool FSQLIsPrepared;
    }

    public partial class TUniStoredProc
    {
        internal string FStoredProcName = "";
        internal bool FIsQuery;
    }

    public partial class TUniConnectionSpecificOptions
    {
        internal TUniConnection FOwner;
    }

    public partial class TSpecificOptionsList
    {
        internal TGetUniProviderFunc FGetProviderFunc;
    }

    public partial class TOption
    {
        internal ClassReference[] FInternalClasses;
    }

    public partial class TUniSqlFormatter
    {
        internal TSQLParser.SqlParserClass FParserClass;
    }

    public partial class TUniProvider
    {
        internal TOptionsList FConnectionOptions;
        internal TOptionsList FSQLOptions;
        internal TOptionsList FDataSetOptions;
        internal TOptionsList FScriptOptions;
        internal TOptionsList FLoaderOptions;
        internal TOptionsList FDumpOptions;
        internal TOptionsList FAlerterOptions;
        protected internal bool Disposed_;
    }

    public partial class TUniDataSetSpecificOptions
    {
        public TUniDataSetSpecificOptions(TCustomUniDataSet AOwner, TGetUniProviderFunc GetUniProviderFunc) : base(GetUniProviderFunc)
        {
        }
    }

    /// <summary>
    /// A macro of a connection: Name is replaced by Value in the SQL of its commands when
    /// Condition is empty or holds.
    /// </summary>
    public partial class TUniMacro
    {
        internal string FName = "";
        internal string FValue = "";
        internal string FCondition = "";

        public TUniMacro(TCollection Collection) : base(Collection)
        {
        }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TUniMacro)
            {
                FName = (Source as TUniMacro).FName;
                FValue = (Source as TUniMacro).FValue;
                FCondition = (Source as TUniMacro).FCondition;
                Changed(false);
            }
            else
                base.Assign(Source);
        }

        public string Name
        {
            get { return FName; }
            set { if (FName != value) { FName = value; Changed(false); } }
        }

        public string Value
        {
            get { return FValue; }
            set { if (FValue != value) { FValue = value; Changed(false); } }
        }

        public string Condition
        {
            get { return FCondition; }
            set { if (FCondition != value) { FCondition = value; Changed(false); } }
        }
    }

    public partial class TUniParam
    {
        public TUniParam(TCollection Collection) : base(Collection)
        {
        }

        public TUniParam(TParams AParams, TParamType AParamType) : base(AParams, AParamType)
        {
        }
    }

    /// <summary>
    /// The parameters of a Uni command or data set; their items are TUniParam.
    /// </summary>
    public partial class TUniParams
    {
        public TUniParams(MarshalByRefObject Owner) : base(TUniParam.UniParamFactory.Instance)
        {
            FOwner = Owner;
            FNeedsUpdateItem = true;
            FParamsChangeType = TParamsChangeType.ctGenerated;
        }

        internal void SetOwner(MarshalByRefObject Owner)
        {
            FOwner = Owner;
        }

        public new TUniParam FindParam([In] string Value)
        {
            return base.FindParam(Value) as TUniParam;
        }

        public new TUniParam ParamByName([In] string Value)
        {
            return base.ParamByName(Value) as TUniParam;
        }

        [Browsable(false)]
        public TParamsChangeType ParamsChangeType
        {
            get { return FParamsChangeType; }
            set { FParamsChangeType = value; }
        }
    }

    public partial class TUniBlob
    {
        public TUniBlob([DefaultParameterValue(false)] bool IsUnicode) : base(IsUnicode)
        {
        }
    }

    /// <summary>
    /// A cursor a Uni data set is given; the data set works on the provider's cursor inside it.
    /// </summary>
    public partial class TUniCursor
    {
        internal TCRCursor FNativeCursor;

        public TCRCursor GetNativeCursor()
        {
            return FNativeCursor;
        }
    }

    public partial class TUniUtils
    {
        [TMethod(MethodKind.mkClassFunction)]
        public static TUniProvider GetProvider(TUniUtils.UniUtilsFactory Self, TUniConnection Connection)
        {
            return Connection.GetProvider();
        }
    }
}
