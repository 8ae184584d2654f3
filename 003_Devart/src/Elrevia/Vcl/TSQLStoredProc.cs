/*
 * Provides a dataset that runs a database stored procedure. The procedure and package names are
 * kept in fields and fed into the command text, and changing either one discards any cached
 * procedure parameter list. PrepareStatement builds a quoted object name from those names, with an
 * optional schema prefix. It then marks the command as a stored-procedure call with the package
 * name, prepares it with the current parameter count and registers the command. ExecProc runs the
 * prepared call, and NextRecordSet reopens this same component on the following result set.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SqlExpr")]
    public partial class TSQLStoredProc : TCustomSQLDataSet
    {
        /// <summary>
        /// Sets the name and copies it into the command text, then frees the cached procedure
        /// parameter list, which belonged to the previous name.
        /// </summary>
        internal void SetStoredProcName(string Value)
        {
            FStoredProcName = Value;
            SetCommandText(Value);
            if (FProcParams != null)
            {
                Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
            }
        }

        internal void SetPackageName(string Value)
        {
            // Acts only when the name actually differs, so assigning the same package again keeps
            // the chosen procedure. A new package is also copied into FSchemaInfo.
            if (Elrevia.Delphi.Units.System.WStrCmp(FPackageName, Value) != 0)
            {
                FPackageName = Value;
                FSchemaInfo.PackageName = Value;
                if (FProcParams != null)
                {
                    Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
                }
                // Changing the package clears the procedure name and command text, so a procedure
                // has to be chosen after the package, not before.
                FStoredProcName = "";
                SetCommandText("");
            }
        }

        public TSQLStoredProc(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // Fixes the command type to a stored-procedure call and turns metadata retrieval on
            // for every instance.
            FCommandType = TSQLCommandType.ctStoredProc;
            FGetMetadata = true;
        }


        public virtual int ExecProc()
        {
            int result;
            // Returns whatever InternalExecSQL reports, unchanged.
            result = InternalExecSQL(false);
            return result;
        }

        public TCustomSQLDataSet NextRecordSet()
        {
            // The flag is raised only while Active is set to true. The finally block lowers it
            // again even if opening throws.
            FGetNextRecordSet = true;
            // The state is forced inactive and the cursor closed so that setting Active to true
            // reopens the dataset. Marking FieldDefs as not updated makes the field definitions be
            // read again for the new result set.
            SetState(TDataSetState.dsInactive);
            CloseCursor();
            if (FieldDefs != null)
            {
                FieldDefs.Updated = false;
            }
            try
            {
                Active = true;
            }
            finally
            {
                FGetNextRecordSet = false;
            }
            // Returns this same component, not a new dataset.
            TCustomSQLDataSet result = this;
            return result;
        }

        public override void PrepareStatement()
        {
            string objectName;
            string commandText;
            // Empty command text is rebuilt from the stored procedure name. If that name is empty
            // too, the check below raises SEmptySQLStatement through DatabaseError.
            if (Elrevia.Delphi.Units.System.WStrCmp(FCommandText, "") == 0)
            {
                SetStoredProcName(FStoredProcName);
            }
            commandText = CommandText;
            if (((commandText == null) ? 0 : commandText.Length) == 0)
            {
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SEmptySQLStatement"), this);
            }
            CheckStatement(false);
            // Both options are set on the command before it is prepared. Check turns each failing
            // driver result into a command-type exception.
            Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, TSQLCommandOption.eCommStoredProc, 1), TSQLExceptionType.exceptCommand);
            Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_SetOption(FSQLCommand, TSQLCommandOption.eCommPackageName, FPackageName), TSQLExceptionType.exceptCommand);
            // With FSchemaName "dbo" and FNativeCommand "GetOrders", the name passed for quoting
            // is "dbo.GetOrders". With no schema, only "GetOrders" is passed.
            if (Elrevia.Delphi.Units.System.WStrCmp(FSchemaName, "") != 0)
            {
                objectName = Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, (FSchemaName + ".") + FNativeCommand);
            }
            else
            {
                objectName = Elrevia.Vcl.Units.SqlExpr.AddQuoteCharToObjectName(this, FNativeCommand);
            }
            // ParamCount is narrowed to ushort for the driver, and the command is added to
            // SQLResources only after prepare succeeds.
            Check(Elrevia.Vcl.Units.DBXpress.ISQLCommand_prepare(FSQLCommand, objectName, (ushort)ParamCount), TSQLExceptionType.exceptCommand);
            Elrevia.Vcl.Units.SqlExpr.SQLResources.AddCommand(FSQLCommand);
        }


        /// <summary>
        /// Re-declares the inherited property to attach design-time attributes. Both accessors go
        /// straight to the base.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)][System.ComponentModel.Browsable(true)]
        public int MaxBlobSize
        {
            get
            {
                int result;
                result = base.MaxBlobSize;
                return result;
            }
            set
            {
                base.MaxBlobSize = value;
            }
        }

        [System.ComponentModel.DefaultValue((short) (-1))][System.ComponentModel.Browsable(true)]
        public bool ParamCheck
        {
            get
            {
                bool result;
                result = base.ParamCheck;
                return result;
            }
            set
            {
                base.ParamCheck = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TParams Params
        {
            get
            {
                TParams result;
                result = base.Params;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.Params = value;
            }
        }
        /// <summary>
        /// The setter goes through SetPackageName, so a real change also clears StoredProcName.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string PackageName
        {
            get
            {
                string result;
                result = FPackageName;
                return result;
            }
            set
            {
                SetPackageName(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TSQLConnection SQLConnection
        {
            get
            {
                TSQLConnection result;
                result = base.SQLConnection;
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                base.SQLConnection = value;
            }
        }


        /// <summary>
        /// The setter goes through SetStoredProcName, which also rewrites the command text.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string StoredProcName
        {
            get
            {
                string result;
                result = FStoredProcName;
                return result;
            }
            set
            {
                SetStoredProcName(value);
            }
        }


        /// <summary>
        /// Forces the SqlExpr unit's static constructor to run before this class is used.
        /// </summary>
        static TSQLStoredProc()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
        }

        [System.CLSCompliant(false)][System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTSQLStoredProc : TCustomSQLDataSet.MetaTCustomSQLDataSet
        {
            /// <summary>
            /// Class-reference object for TSQLStoredProc that links to its parent's class
            /// reference. Its static constructor creates the single Instance and then runs
            /// TSQLStoredProc's static constructor. Create builds a new TSQLStoredProc with the
            /// given owner.
            /// </summary>
            public MetaTSQLStoredProc()
            {
                FInstanceTypeHandle = typeof(TSQLStoredProc).TypeHandle;
                FClassParent = TCustomSQLDataSet.MetaTCustomSQLDataSet.Instance;
            }

            static MetaTSQLStoredProc()
            {
                Instance = new TSQLStoredProc.MetaTSQLStoredProc();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLStoredProc).TypeHandle);
            }

            public override object Create(System.ComponentModel.Component AOwner)
            {
                object result;
                result = new TSQLStoredProc(AOwner);
                return result;
            }
        }
    }
}
