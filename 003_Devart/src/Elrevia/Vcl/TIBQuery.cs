/*
 * Implements a query dataset that keeps its SQL in a string list, parses parameters out of it
 * whenever it changes, and runs it through a prepared statement inherited from the base dataset.
 * Any edit to SQL raises QueryChanged, which disconnects, rebuilds FParams while carrying over
 * existing values, and mirrors the text into SelectSQL. Opening and ExecSQL share one path:
 * activate connection and transaction, prepare through SetPrepared(true), fill unbound parameters
 * from a master DataSource, then copy each TParam into the matching SQLParams slot by data type.
 * FPrepared holds the prepared state, and FRowsAffected keeps the count taken at unprepare time.
 * Provider hooks, streaming of parameter data and a factory for creating instances sit around that
 * core.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;

using System.Runtime.CompilerServices;
using Console = System.Console;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.IBQuery")]
	public class TIBQuery : TIBCustomDataSet
	{
        /// <summary>
        /// Returns -1 while the statement is not prepared; otherwise reads the live count from
        /// QSelect. It does not read the FRowsAffected snapshot.
        /// </summary>
        internal int GetRowsAffected()
        {
            int result = -1;
            if (Prepared)
            {
                result = QSelect.RowsAffected;
            }
            return result;
        }

		/// <summary>
		/// Disposed_ makes repeated calls do nothing. Disconnect (close, then unprepare) runs
		/// before SQL and FParams are freed, so both lists still exist while the statement is torn
		/// down.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Destroying();
				Disconnect();
				SQL.Free();
				FParams.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

        /// <summary>
        /// Copies the GenerateParamNames setting onto QSelect before InternalPrepare, so the
        /// statement is prepared with the current setting.
        /// </summary>
        internal void PrepareSQL(String Value)
        {
            QSelect.GenerateParamNames = FGenerateParamNames;
            InternalPrepare();
        }

        /// <summary>
        /// OnChange handler of the SQL list, hooked up in the constructor.
        /// </summary>
        internal void QueryChanged(Object Sender)
        {
            // Outside streaming, the query is disconnected and parameters are rebuilt. While
            // csReading is set, the else branch parses into the existing FParams without
            // disconnecting, so values loaded from ParamData are kept.
            if ((((int)TComponentHelper.get_ComponentState(this) & ((int)TComponentState.csReading))) == 0)
            {
                Disconnect();
                // The full rebuild runs when ParamCheck is on or in design mode; otherwise FText
                // is the raw SQL and FParams is left unchanged.
                if (ParamCheck || (((int)TComponentHelper.get_ComponentState(this) & ((int)TComponentState.csDesigning))) != 0) {
                    TParams NewParams = new TParams(this);
                    try {
                        FText = NewParams.ParseSQL(SQL.Text, true);
                        // Values are copied from the old list before FParams.Clear(); reversing
                        // these lines would lose every existing parameter value.
                        NewParams.AssignValues(FParams);
                        FParams.Clear();
                        FParams.Assign(NewParams);
                    } finally {
                        // NewParams is only a temporary holder; Assign has already copied its
                        // contents into FParams.
                        NewParams.Free();
                    }
                }
                else 
                {
                    FText = SQL.Text;
                }
                // Tells linked components that a property of the dataset changed.
                base.DataEvent(TDataEvent.dePropertyChange, this);
            }
            else 
            {
                FText = FParams.ParseSQL(SQL.Text, false);
            }
            // SelectSQL is synchronised on both branches, so the base dataset always sees the same
            // text as SQL.
            SelectSQL.Assign(SQL);
        }

        /// <summary>
        /// Reads the ParamData property registered in DefineProperties. ReadValue consumes the
        /// leading value marker before the collection items are read into FParams.
        /// </summary>
        internal void ReadParamData(TReader Reader)
        {
            Reader.ReadValue();
            Reader.ReadCollection(FParams);
        }

        internal void SetQuery(TStrings Value)
        {
            // Identical text is ignored, so reassigning the same SQL neither disconnects nor
            // re-parses.
            if (SQL.Text != Value.Text)
            {
                Disconnect();
                // The BeginUpdate/EndUpdate pair groups the Assign into a single update, so
                // QueryChanged is not run line by line.
                SQL.BeginUpdate();
                try {
                    SQL.Assign(Value);
                } finally {
                    SQL.EndUpdate();
                }
            }
        }

        internal void SetParamsList(TParams Value)
        {
            // Only values are copied; the set of parameters still comes from parsing the SQL.
            FParams.AssignValues(Value);
        }

		/// <summary>
		/// Copies every entry of FParams into SQLParams at the same index, so the two lists must
		/// line up position by position.
		/// </summary>
		internal void SetParams()
		{
			int I;
						{
				int _I__nBegin_0 = 0;

				for (I = _I__nBegin_0; I <= FParams.Count - 1; I++) {

					{
						// A null parameter only sets the null flag, and no type conversion runs.
						if (Params[I].IsNull)
						{
							SQLParams[I].IsNull = true;
						}
						else
						{
							SQLParams[I].IsNull = false;
							IntPtr Data;
							switch (Params[I].DataType)
							{
								case TFieldType.ftBytes:
                                    // An unmanaged buffer of GetDataSize bytes receives the raw
                                    // value. It is freed in finally right after the AsIntPtr
                                    // assignment, so it exists only for that call.
                                    Data = Marshal.AllocHGlobal(Params[I].GetDataSize());
                                    try {
                                        Params[I].GetData(Data);
                                        SQLParams[I].AsIntPtr = Data;
                                    } finally {
                                        Marshal.FreeHGlobal(Data);
                                    }
                                    break;
								case TFieldType.ftString:
								case TFieldType.ftFixedChar:
									SQLParams[I].AsString = Params[I].AsString;
									break;
								case TFieldType.ftSmallint:
								case TFieldType.ftWord:
								case TFieldType.ftBoolean:
									// Smallint, Word and Boolean all go through AsSmallInt with a
									// narrowing cast to short.
									SQLParams[I].AsShort = (short)Params[I].AsSmallInt;
									break;
								case TFieldType.ftInteger:
									SQLParams[I].AsLong = Params[I].AsInteger;
									break;
								case TFieldType.ftLargeint:
									// Large integers are converted from the untyped Value with
									// Convert.ToInt64.
									SQLParams[I].AsInt64 = Convert.ToInt64(Params[I].Value);
									break;
								case TFieldType.ftFloat:
									SQLParams[I].AsDouble = Params[I].AsFloat;
									break;
								case TFieldType.ftCurrency:
								case TFieldType.ftBCD:
									SQLParams[I].AsCurrency = Params[I].AsCurrency;
									break;
								case TFieldType.ftFMTBcd:
									SQLParams[I].AsBcd = Params[I].AsFMTBCD;
									break;
								case TFieldType.ftDate:
									SQLParams[I].AsDate = Params[I].AsDateTime;
									break;
								case TFieldType.ftTime:
									SQLParams[I].AsTime = Params[I].AsDateTime;
									break;
								case TFieldType.ftDateTime:
									SQLParams[I].AsDateTime = Params[I].AsDateTime;
									break;
								case TFieldType.ftBlob:
								case TFieldType.ftMemo:
									// Blob and memo parameters are sent as strings, the same way
									// as ftString.
									SQLParams[I].AsString = Params[I].AsString;
									break;
								default:
									// Any data type not listed above raises a not-supported error.
									IB.IBError(TIBClientError.ibxeNotSupported, new Object []{null});
									break;
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Fills unbound parameters from the master dataset's current record. Without a master
        /// dataset, any unbound parameter raises a required-parameter error.
        /// </summary>
        internal void SetParamsFromCursor()
        {
            TParam Param;
            int I;
            if (DataSource != null) {
                TDataSet DataSet = DataSource.DataSet;
                if (DataSet != null) {
                    // Field definitions are refreshed first, so FieldByName looks up the master's
                    // current fields.
                    DataSet.FieldDefs.Update();
                                        {
                        int _I__nBegin_1 = 0;

                        for (I = _I__nBegin_1; I <= FParams.Count - 1; I++) {

                            {
                                Param = FParams[I];
                                if (!Param.Bound)
                                {
                                    // Each unbound parameter takes the value of the master field
                                    // with the same name.
                                    Param.AssignField(DataSet.FieldByName(Param.Name));
                                    // The parameter is marked unbound again, so the next open or
                                    // execute fetches a fresh value from whatever master record is
                                    // current then.
                                    Param.Bound = false;
                                }
                            }
                        }
                    }
                }
                else 
                {
                    {
                        int _I__nBegin_2 = 0;

                        for (I = _I__nBegin_2; I <= FParams.Count - 1; I++) {

                            {
                                Param = FParams[I];
                                if (!Param.Bound)
                                {
                                    // With a DataSource but no DataSet, no values can be supplied,
                                    // so the first unbound parameter raises an error.
                                    IB.IBError(TIBClientError.ibxeRequiredParamNotSet, new Object []{null});
                                }
                            }
                        }
                    }
                }
            }
            else 
            {
                {
                    int _I__nBegin_3 = 0;

                    for (I = _I__nBegin_3; I <= FParams.Count - 1; I++) {

                        {
                            Param = FParams[I];
                            if (!Param.Bound)
                            {
                                IB.IBError(TIBClientError.ibxeRequiredParamNotSet, new Object []{null});
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changing the prepared state requires a closed dataset. Setting the current value again
        /// does nothing.
        /// </summary>
        internal void SetPrepared(bool Value)
        {
            CheckDatasetClosed();
            if (Value != Prepared) {
                if (Value) {
                    FRowsAffected = -1;
                    FCheckRowsAffected = true;
                    // Text must be longer than one character; for example, Text "x" has length 1
                    // and raises the empty-query error instead of preparing.
                    if (Text != null && (Text).Length > 1) {
                        PrepareSQL(Text);
                    }
                    else 
                    {
                        IB.IBError(TIBClientError.ibxeEmptyQuery, new Object []{null});
                    }
                }
                else 
                {
                    // The row count is snapshotted while FPrepared is still true, because
                    // GetRowsAffected returns -1 once the flag drops. ExecSQL clears
                    // FCheckRowsAffected on empty SQL to skip this snapshot.
                    if (FCheckRowsAffected)
                    {
                        FRowsAffected = RowsAffected;
                    }
                    InternalUnPrepare();
                }
                // The flag is set last, so a prepare that raises leaves it unchanged.
                FPrepared = Value;
            }
        }

        /// <summary>
        /// Setter behind the Prepared property; both branches end in SetPrepared.
        /// </summary>
        internal void SetPrepare(bool Value)
        {
            if (Value) 
            {
                Prepare();
            }
            else 
            {
                UnPrepare();
            }
        }

        internal void WriteParamData(TWriter Writer)
        {
            // Counterpart of ReadParamData; writes the Params collection for the ParamData
            // property.
            Writer.WriteCollection(Params);
        }

        internal IntPtr GetStmtHandle()
        {
	        IntPtr result = SelectStmtHandle;
	        return result;
        }

        /// <summary>
        /// Provider execute request: runs the SQL through ExecSQL.
        /// </summary>
        protected internal override void PSExecute()
        {
	        ExecSQL();
        }

        protected internal override TParams PSGetParams()
        {
	        TParams result = Params;
	        return result;
        }

        protected internal override String PSGetTableName()
        {
	        String result = base.PSGetTableName();
	        return result;
        }

        protected internal override void PSSetCommandText(/*[In]*/ String CommandText)
        {
	        // A null or empty command text leaves the current SQL unchanged.
	        if (!String.IsNullOrEmpty(CommandText)) {
		        SQL.Text = CommandText;
	        }
        }

        protected internal override void PSSetParams(TParams AParams)
        {
	        // An empty parameter list is ignored, but the dataset is closed either way, so the
	        // next open uses the current parameters.
	        if (AParams.Count != 0)
	        {
		        Params.Assign(AParams);
	        }
	        Close();
        }

        protected internal override void DefineProperties(TFiler Filer)
        {
	        FilerWrapper R;
	        R.Filer = Filer;
	        base.DefineProperties(R.Filer);
	        // ParamData is written when there is an ancestor whose parameters differ from this
	        // one's, or, without an ancestor, when at least one parameter exists.
	        R.Filer.DefineProperty("ParamData", ReadParamData, WriteParamData, (R.Filer.Ancestor != null)?(!FParams.IsEqual(((R.Filer.Ancestor as TIBQuery)).FParams)):FParams.Count > 0);
        }

        protected override void InitFieldDefs()
        {
	        base.InitFieldDefs();
        }

        protected internal override void InternalOpen()
        {
            // The connection and transaction are activated first, then the statement is prepared.
            // Parameters are bound afterwards, so values go into the prepared statement's slots.
            ActivateConnection();
            ActivateTransaction();
            // Set here as well as in PrepareSQL, because SetPrepared skips PrepareSQL when the
            // statement is already prepared.
            QSelect.GenerateParamNames = FGenerateParamNames;
            SetPrepared(true);
            if (DataSource != null) {
                SetParamsFromCursor();
            }
            SetParams();
            base.InternalOpen();
        }

        protected override void Disconnect()
        {
	        // Close must come first: SetPrepared checks that the dataset is closed before
	        // unpreparing.
	        Close();
	        UnPrepare();
        }

        protected ushort GetParamsCount()
        {
	        ushort result;
	        // Narrowing cast of the parameter count to ushort.
	        result = (ushort)FParams.Count;
	        return result;
        }

        protected bool GenerateQueryForLiveUpdate()
        {
	        // Always returns false.
	        bool result = false;
	
	        return result;
        }

        protected internal override void SetFiltered(bool Value)
        {
	        // When the value really changes on an open dataset, the query is closed and reopened
	        // so the new filter setting takes effect.
	        if (Filtered != Value) {
		        base.SetFiltered(Value);
		        if (Active) {
			        Close();
			        Open();
		        }
	        } else {
		        base.SetFiltered(Value);
	        }
        }

        public TIBQuery(Component AOwner) : 
                base(AOwner)
        {
	        // The OnChange hook is attached right after the list is created, so every later SQL
	        // edit passes through QueryChanged.
	        FSQL = new TStringList();
	        ((SQL as TStringList)).OnChange = QueryChanged;
	        FParams = new TParams(this);
	        ParamCheck = true;
	        FGenerateParamNames = false;
	        // -1 means no row count has been recorded yet.
	        FRowsAffected = -1;
        }

        public void BatchInput(TIBBatchInput InputObject)
        {
	        // Passes the input object to the base batch-input routine.
	        InternalBatchInput(InputObject);
        }

        public void BatchOutput(TIBBatchOutput OutputObject)
        {
	        // Passes the output object to the base batch-output routine.
	        InternalBatchOutput(OutputObject);
        }

        public void ExecSQL()
        {
            // ExecSQL requires an inactive dataset; an SQL list with no lines raises the
            // empty-query error.
            CheckInactive();
            bool TransactionStart;
            if (SQL.Count <= 0) {
                FCheckRowsAffected = false;
                IB.IBError(TIBClientError.ibxeEmptyQuery, new Object []{null});
            }
            ActivateConnection();
            // DeactivateTransaction in finally runs only when this call's ActivateTransaction
            // returned true, pairing the two.
            TransactionStart = ActivateTransaction();
            try {
                SetPrepared(true);
                if (DataSource != null) {
                    SetParamsFromCursor();
                }
                // SetParams is skipped entirely when there are no parameters.
                if (FParams.Count > 0) {
                    SetParams();
                }
                InternalExecQuery();
            } finally {
                if (TransactionStart)
                {
                    DeactivateTransaction();
                }
                // FCheckRowsAffected is restored after both success and failure, so a later
                // unprepare snapshots the row count again.
                FCheckRowsAffected = true;
            }
        }

        public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
        {
	        int i;
	        // Both lists are cleared first and stay empty when there is no master dataset.
	        MasterFields.Clear();
	        DetailFields.Clear();
	        if ((DataSource != null) && (DataSource.DataSet != null))
	        {
		        TDataSet DataSet = DataSource.DataSet;
				{
			        int _I__nBegin_4 = 0;

			        int tempA_4 = Params.Count - 1;
			        for (i = _I__nBegin_4; i <= tempA_4; i++) {

				        // A parameter matched by name in the master is added to MasterFields, and
				        // its field in this query to DetailFields. For example, if "CUST_ID"
				        // exists in the master but not here, only MasterFields grows.
				        if (AddFieldIfFound(Params[i].Name, DataSet, MasterFields))
				        {
					        AddFieldIfFound(Params[i].Name, this, DetailFields);
				        }
			        }
		        }
	        }
        }

        public TParam ParamByName(/*[In]*/ String Value)
        {
	        // Lookup is delegated to FParams.
	        TParam result = FParams.ParamByName(Value);
	        return result;
        }

        public void Prepare()
        {
	        // Prepare and UnPrepare both route through SetPrepared, so they share its
	        // closed-dataset check.
	        SetPrepared(true);
        }

        public void UnPrepare()
        {
	        SetPrepared(false);
        }

		[Browsable(false)]
		public TLiveModes LiveMode
		{
			get	{
				
				TLiveModes result = base.LiveMode;
				return result;
			}
		}

		[Browsable(false)]
		public bool Prepared
		{
			// Reads FPrepared directly; the setter runs the full prepare or unprepare through
			// SetPrepare.
			get	{
				
				bool result = FPrepared;
				return result;
			}
			set	{
				SetPrepare(value);
			}
		}

		[Browsable(false)]
		public ushort ParamCount
		{
			// Delegates to GetParamsCount, which narrows the count to ushort.
			get	{
				
				ushort result = GetParamsCount();
				return result;
			}
		}

		[Browsable(false)]
		public IntPtr StmtHandle
		{
			get	{
				
				IntPtr result = GetStmtHandle();
				return result;
			}
		}

		[Browsable(false)]
		public TIBSQLTypes StatementType
		{
			get	{
				
				TIBSQLTypes result = base.StatementType;
				return result;
			}
		}

		[Browsable(false)]
		public String Text
		{
			// The parsed SQL stored by QueryChanged; SetPrepared checks its length before
			// preparing.
			get	{
				
				String result = FText;
				
				return result;
			}
		}

		[Browsable(false)]
		public int RowsAffected
		{
			// Live count from GetRowsAffected, -1 when unprepared.
			get	{
				
				int result = GetRowsAffected();
				return result;
			}
		}

		[Browsable(false)]
		public bool GenerateParamNames
		{
			get	{
				
				// Read by InternalOpen and PrepareSQL when they configure QSelect.
				bool result = FGenerateParamNames;
				return result;
			}
			set	{
				FGenerateParamNames = value;
			}
		}

		[DefaultValue((short)(int)0)]
		[Browsable(true)]
		public new bool Active
		{
			get	{
				
				bool result = base.Active;
				return result;
			}
			set	{
				base.Active = value;
			}
		}


		/// <summary>
		/// published property BufferChunks 
		/// </summary>
		[Browsable(true)]
		[DefaultValue(1000)]
		public new int BufferChunks
		{
			get	{
				
				int result = base.BufferChunks;
				return result;
			}
			set	{
				base.BufferChunks = value;
			}
		}

		[DefaultValue((short)(int)0)]
		[Browsable(true)]
		public new bool CachedUpdates
		{
			get	{
				
				bool result = base.CachedUpdates;
				return result;
			}
			set	{
				base.CachedUpdates = value;
			}
		}

		[Browsable(true)]
		public new TDataSource DataSource
		{
			// Goes through GetDataSource and SetDataSource, which set up the master link used by
			// SetParamsFromCursor.
			get	{
				
				TDataSource result = GetDataSource();
				return result;
			}
			set	{
				SetDataSource(value);
			}
		}

		public new TCheckConstraints Constraints
		{
			get
			{
				TCheckConstraints result = base.Constraints;
				return result;
			}
			
			set
			{
				base.Constraints = value;
			}
		}

		public bool stored_Constraints()
		{
			// Returns the base ConstraintsStored result for the Constraints property.
			bool result = ConstraintsStored();
			return result;
		}

		[DefaultValue((short)(int)-1)]
		[Browsable(true)]
		public new bool ParamCheck
		{
			get	{
				
				bool result = base.ParamCheck;
				return result;
			}
			set	{
				base.ParamCheck = value;
			}
		}

		[Browsable(true)]
		public TStrings SQL
		{
			// The getter returns the owned list; the setter copies through SetQuery instead of
			// replacing the list, so the OnChange hook stays in place.
			get	{
				
				TStrings result = FSQL;
				return result;
			}
			set	{
				SetQuery(value);
			}
		}

		public TParams Params
		{
			get
			{
				TParams result = FParams;
				return result;
			}
			
			// Assigning Params copies values only, through SetParamsList.
			set
			{
				SetParamsList(value);
			}
		}

		public bool stored_Params()
		{
			
			// Always returns false; parameters are persisted through the ParamData property
			// instead.
			bool result = false;
			return result;
		}

		[DefaultValue((short)(int)0)]
		[Browsable(true)]
		public new bool UniDirectional
		{
			get	{
				
				bool result = base.UniDirectional;
				return result;
			}
			set	{
				base.UniDirectional = value;
			}
		}

		[Browsable(true)]
		public new TIBDataSetUpdateObject UpdateObject
		{
			get	{
				
				TIBDataSetUpdateObject result = base.UpdateObject;
				return result;
			}
			set	{
				base.UpdateObject = value;
			}
		}

		[DefaultValue((short)(int)0)]
		[Browsable(true)]
		public new bool Filtered
		{
			get	{
				
				bool result = base.Filtered;
				return result;
			}
			set	{
				base.Filtered = value;
			}
		}

		[Browsable(true)]
		public new TIBGeneratorField GeneratorField
		{
			get	{
				
				TIBGeneratorField result = base.GeneratorField;
				return result;
			}
			[param: In]
			set	{
				base.GeneratorField = value;
			}
		}

		/// <summary>
		/// Synchronized methods lock on the instance, so each event accessor below is serialised
		/// per query object.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeDatabaseDisconnect()
		{
			
			TNotifyEvent result = base.get_BeforeDatabaseDisconnect();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeDatabaseDisconnect(TNotifyEvent Value)
		{
			
			base.set_BeforeDatabaseDisconnect(Value);
		}

		public new event TNotifyEvent BeforeDatabaseDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.BeforeDatabaseDisconnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.BeforeDatabaseDisconnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_AfterDatabaseDisconnect()
		{
			
			TNotifyEvent result = base.get_AfterDatabaseDisconnect();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterDatabaseDisconnect(TNotifyEvent Value)
		{
			
			base.set_AfterDatabaseDisconnect(Value);
		}

		public new event TNotifyEvent AfterDatabaseDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.AfterDatabaseDisconnect += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.AfterDatabaseDisconnect -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_DatabaseFree()
		{
			
			TNotifyEvent result = base.get_DatabaseFree();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_DatabaseFree(TNotifyEvent Value)
		{
			
			base.set_DatabaseFree(Value);
		}

		public new event TNotifyEvent DatabaseFree
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.DatabaseFree += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.DatabaseFree -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_BeforeTransactionEnd()
		{
			
			TNotifyEvent result = base.get_BeforeTransactionEnd();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_BeforeTransactionEnd(TNotifyEvent Value)
		{
			
			base.set_BeforeTransactionEnd(Value);
		}

		public new event TNotifyEvent BeforeTransactionEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.BeforeTransactionEnd += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.BeforeTransactionEnd -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_AfterTransactionEnd()
		{
			
			TNotifyEvent result = base.get_AfterTransactionEnd();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_AfterTransactionEnd(TNotifyEvent Value)
		{
			
			base.set_AfterTransactionEnd(Value);
		}

		public new event TNotifyEvent AfterTransactionEnd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.AfterTransactionEnd += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.AfterTransactionEnd -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_TransactionFree()
		{
			
			TNotifyEvent result = base.get_TransactionFree();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_TransactionFree(TNotifyEvent Value)
		{
			
			base.set_TransactionFree(Value);
		}

		public new event TNotifyEvent TransactionFree
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.TransactionFree += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.TransactionFree -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TFilterRecordEvent get_OnFilterRecord()
		{
			
			TFilterRecordEvent result = base.get_OnFilterRecord();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnFilterRecord(/*[In]*/ TFilterRecordEvent Value)
		{
			
			base.set_OnFilterRecord(Value);
		}

		public new event TFilterRecordEvent OnFilterRecord
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{
				base.OnFilterRecord += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{
				base.OnFilterRecord -= value;
			}
		}
		/// <summary>
		/// Forces the IBQuery unit's class constructor to run before this type is first used.
		/// </summary>
		static TIBQuery()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IBQuery).TypeHandle);
		}

		/// <summary>
		/// Adds the field only when FindField finds it, and returns whether it did.
		/// </summary>
		private static bool AddFieldIfFound(String FieldName, TDataSet DataSet, TList List)
		{
			TField Field = DataSet.FindField(FieldName);
			if (Field != null)
			{
				List.Add(Field);
			}
			bool result = Field != null;
			return result;
		}
		
		/// <summary>
		/// Factory that creates TIBQuery instances, with the base dataset factory as its parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class QueryFactory : TIBCustomDataSet.ComponentFactory
		{
			public static QueryFactory Instance;
			public QueryFactory() : 
					base()
			{
				// Records the type this factory creates and links to the parent factory.
				FInstanceTypeHandle = typeof(TIBQuery).TypeHandle;
				FClassParent = TIBCustomDataSet.ComponentFactory.Instance;
			}
			
			static QueryFactory()
			{
				// Creates the singleton Instance and makes sure TIBQuery's static constructor has
				// run.
				Instance = new TIBQuery.QueryFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TIBQuery).TypeHandle);
			}
			/// <summary>
			/// Creates a new TIBQuery owned by AOwner.
			/// </summary>
			public override Object CreateComponent(Component AOwner)
			{
					Object result = new TIBQuery(AOwner);
					return result;
			}
		}
	}
}
