/*
 * Holds the Oracle-specific state and wiring of the dataset. Setters store each value in a field
 * and, when the low-level command, record set or dataset service already exists, push it there at
 * once through numeric property codes. SetIRecordSet and SetDataSetService replay those stored
 * values whenever a new record set or service is attached, so settings made earlier are not lost.
 * The file also maps the refresh mode onto two refresh flags, keeps the change-notification
 * registration in step with the session and disposal, and rewraps Oracle errors during execution.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class TOraDataSet : TCustomDADataSet
	{
		/// <summary>
		/// Byte codes for Oracle-specific field types, compared against `(byte)Field.DataType`
		/// because they lie outside the named VCL field types.
		/// </summary>
		private const byte OraFieldTypeBFile = 100;
		private const byte OraFieldTypeCFile = 101;
		private const byte OraFieldTypeIntervalYM = 103;
		private const byte OraFieldTypeIntervalDS = 104;
		private const byte OraFieldTypeTimeStamp = 105;
		private const byte OraFieldTypeTimeStampTZ = 106;
		private const byte OraFieldTypeNumber = 107;
		private const byte OraFieldTypeXml = 108;

		/// <summary>
		/// When execution fails with this code, InternalExecute replaces the error message with the
		/// compilation error text.
		/// </summary>
		private const int ErrSuccessWithCompilationError = 24344;

		internal TOraSession GetSession()
		{
			TOraSession o;
			o = Connection as TOraSession;
			return o;
		}

		/// <summary>
		/// Keeps any attached change notification on the same session as the dataset.
		/// </summary>
		internal void SetSession(TOraSession Value)
		{
			Connection = Value;
			if (FChangeNotification != null)
				FChangeNotification.Session = Value;
		}

		internal TOraParams GetParams()
		{
			TOraParams o;
			Elrevia.Vcl.TParams p;
			p = base.Params;
			o = p as TOraParams;
			return o;
		}

		internal void SetParams(TOraParams Value)
		{
			base.Params = Value;
		}

		/// <summary>
		/// The field keeps the value so SetIRecordSet can apply it again to a command created
		/// later.
		/// </summary>
		internal void SetNonBlocking(bool Value)
		{
			FNonBlocking = Value;
			if (FICommand != null)
				FICommand.SetProp(1001, Value);
		}

		/// <summary>
		/// Returns 0 when no command exists yet.
		/// </summary>
		internal int GetRowsProcessed()
		{
			int o;
			object V = default(object);
			if (FICommand != null)
			{
				FICommand.GetProp(13, ref V);
				o = Convert.ToInt32(V);
			}
			else
				o = 0;
			return o;
		}

		/// <summary>
		/// CheckPrepared runs first so the command can report its SQL type; 34 is the code treated
		/// as PL/SQL.
		/// </summary>
		internal bool GetIsPLSQL()
		{
			CheckPrepared();
			if (FICommand == null)
				throw new InvalidOperationException("Assertion failure");
			bool o;
			o = ((OraCommand)FICommand).GetSQLType() == 34;
			return o;
		}

		internal int GetSQLType()
		{
			int o;
			if (FICommand != null)
				o = ((OraCommand)FICommand).GetSQLType();
			else
				o = 0;
			return o;
		}

		internal OracleCursor GetCursor()
		{
			OracleCursor o;
			o = base.Cursor as OracleCursor;
			return o;
		}

		internal TOraDataSetOptions GetOptions()
		{
			TOraDataSetOptions o;
			Devart.Dac.TDADataSetOptions i;
			i = base.Options;
			o = i as TOraDataSetOptions;
			return o;
		}

		internal void SetCursor(OracleCursor Value)
		{
			base.Cursor = Value;
		}

		internal void SetOptions(TOraDataSetOptions Value)
		{
			Options.Assign(Value);
		}

		/// <summary>
		/// The field holds a trimmed copy, which SetDataSetService passes on to any service
		/// attached later.
		/// </summary>
		internal void SetKeySequence(string Value)
		{
			FKeySequence = SysUtils.Trim(Value);
			if (FDataSetService != null)
				((OraDataSetService)FDataSetService).SetProp(101, Value);
		}

		internal void SetSequenceMode(TSequenceMode Value)
		{
			FSequenceMode = Value;
			if (FDataSetService != null)
				((OraDataSetService)FDataSetService).SetProp(102, FSequenceMode);
		}

		/// <summary>
		/// Only cmException turns on CheckOnLock; any other mode turns it off. With no service or
		/// updater yet, the mode is only stored in the field.
		/// </summary>
		internal void SetCheckMode(TCheckMode Value)
		{
			FCheckMode = Value;
			if (FDataSetService != null)
			if (FDataSetService.Updater != null)
				FDataSetService.Updater.CheckOnLock = Value == TCheckMode.cmException;
		}

		internal TLockMode GetLockMode()
		{
			TLockMode o;
			Devart.Dac.TLockMode l;
			l = base.LockMode;
			o = (TLockMode)l;
			return o;
		}

		internal void SetLockMode(TLockMode Value)
		{
			base.LockMode = (Devart.Dac.TLockMode)Value;
		}

		/// <summary>
		/// Unregisters from the previous notification's dataset list before switching, so the old
		/// notification no longer holds this dataset. Passing null also detaches the command from
		/// notifications.
		/// </summary>
		internal void SetChangeNotification(TOraChangeNotification Value)
		{
			if (FChangeNotification != null)
				FChangeNotification.FDatasets.Remove(this);
			FChangeNotification = Value;
			if (FChangeNotification != null)
			{
				if (FICommand != null)
					((OraCommand)FICommand).ChangeNotification = FChangeNotification.FIChangeNotification;
				FChangeNotification.Session = Session;
				FChangeNotification.FDatasets.Add(this);
			}
			else
				if (FICommand != null)
				((OraCommand)FICommand).ChangeNotification = null;
		}

		internal bool GetStrictUpdate()
		{
			bool o;
			o = Options.StrictUpdate;
			return o;
		}

		internal void SetStrictUpdate(bool Value)
		{
			Options.StrictUpdate = Value;
		}

		internal bool GetReturnParams()
		{
			bool o;
			o = Options.ReturnParams;
			return o;
		}

		internal void SetReturnParams(bool Value)
		{
			Options.ReturnParams = Value;
		}

		/// <summary>
		/// Two flags give four modes: both set gives rmAlways, only roAfterUpdate gives
		/// rmAfterUpdate, only roAfterInsert gives rmAfterInsert, and neither gives rmNone.
		/// </summary>
		internal TRefreshMode GetRefreshMode()
		{
			TRefreshMode o;
			o = TRefreshMode.rmNone;
			if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterUpdate) != 0)
			{
				if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterInsert) != 0)
					o = TRefreshMode.rmAlways;
				else
					o = TRefreshMode.rmAfterUpdate;
			}
			else
				if ((RefreshOptions & Devart.Dac.TRefreshOptions.roAfterInsert) != 0)
				o = TRefreshMode.rmAfterInsert;
			return o;
		}

		/// <summary>
		/// Starts from the current options, so flags other than these two are kept. For example,
		/// rmAfterInsert sets roAfterInsert and clears roAfterUpdate.
		/// </summary>
		internal void SetRefreshMode(TRefreshMode Value)
		{
			Devart.Dac.TRefreshOptions i;
			i = RefreshOptions;
			if ((Value == TRefreshMode.rmAfterInsert) || (Value == TRefreshMode.rmAlways))
				i = i | Devart.Dac.TRefreshOptions.roAfterInsert;
			else
				i = i & ~Devart.Dac.TRefreshOptions.roAfterInsert;
			if ((Value == TRefreshMode.rmAfterUpdate) || (Value == TRefreshMode.rmAlways))
				i = i | Devart.Dac.TRefreshOptions.roAfterUpdate;
			else
				i = i & ~Devart.Dac.TRefreshOptions.roAfterUpdate;
			RefreshOptions = i;
		}

		/// <exclude />
		public override void Dispose()
		{
			// The Disposed_ guard makes a second call do nothing, so the dataset is never removed
			// from the notification list twice.
			if (!Disposed_)
			{
				if (FChangeNotification != null)
					FChangeNotification.FDatasets.Remove(this);
				base.Dispose();
				Disposed_ = true;
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TOraDataSetFactory : Devart.Dac.TCustomDADataSet.CustomDataSetFactory
		{
			public static TOraDataSetFactory Factory;
			public override object CreateInstance(Component Owner)
			{
				object o;
				o = new TOraDataSet(Owner);
				return o;
			}


			public TOraDataSetFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(TOraDataSet).TypeHandle;
				FClassParent = Devart.Dac.TCustomDADataSet.CustomDataSetFactory.Factory;
			}


			/// <summary>
			/// Builds the shared factory, then runs TOraDataSet's static constructor, which in turn
			/// runs Ora's.
			/// </summary>
			static TOraDataSetFactory()
			{
				Factory = new TOraDataSet.TOraDataSetFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraDataSet).TypeHandle);
			}
		}

		/// <summary>
		/// With no KeyFields, the base order is used. If IndexFieldNames is set, the order comes
		/// from the in-memory index, and GetDefaultIndexDef opens the dataset if it is closed.
		/// Otherwise the order is read from the ORDER BY clause of the final SQL.
		/// </summary>
		protected internal override TIndexDef PSGetDefaultOrder()
		{
			TIndexDef o;
			if (string.IsNullOrEmpty(KeyFields))
				o = base.PSGetDefaultOrder();
			else
				if (SysUtils.Trim(IndexFieldNames) != "")
				o = GetDefaultIndexDef(this);
			else
				o = DBCommon.GetIndexForOrderBy(GetFinalSQL(), this);
			return o;
		}

		protected internal override void CreateIRecordSet()
		{
			base.CreateIRecordSet();
			// Falls back to an Oracle record set when the base class created none.
			if (FIRecordSet == null)
				SetIRecordSet(new OraRecordSet());
		}

		protected internal override void SetIRecordSet(Devart.Dac.TData Value)
		{
			// Each new record set brings a new command, so every stored option, the non-blocking
			// flag and the change notification are reapplied here. Options can still be null while
			// the dataset is being constructed, so those settings are skipped in that case.
			base.SetIRecordSet(Value);
			FIRecordSet = Value as OraRecordSet;
			if (FIRecordSet != null)
			{
				FICommand = FIRecordSet.GetCommand() as OraCommand;
				if (Options != null)
				{
					FIRecordSet.SetProp(1003, Options.get_AutoClose());
					FICommand.SetProp(50, Options.get_FieldsAsString());
					FIRecordSet.SetProp(1007, Options.get_DeferredLobRead());
					FICommand.SetProp(1010, Options.get_CacheLobs());
					FICommand.SetProp(1013, Options.get_ScrollableCursor());
					FICommand.SetProp(1019, Options.get_RawAsString());
					FICommand.SetProp(1026, Options.TemporaryLobUpdate);
					FICommand.SetProp(1033, Options.StatementCache);
					FICommand.SetProp(1039, Options.PrefetchRows);
				}
				FICommand.SetProp(1001, FNonBlocking);
				if (FChangeNotification != null)
					((OraCommand)FICommand).ChangeNotification = FChangeNotification.FIChangeNotification;
			}
			else
				FICommand = null;
		}

		protected internal override TDataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			TDataSetService.DataSetServiceFactory o;
			o = TOraDataSetService.OraDataSetServiceFactory.Factory;
			return o;
		}

		protected internal override void SetDataSetService(TDataSetService Value)
		{
			// Hands the new service the key sequence, the sequence mode and the scrollable-cursor
			// option, all of which were set before the service existed.
			base.SetDataSetService(Value);
			FDataSetService = Value as TOraDataSetService;
			if (FDataSetService != null)
			{
				((OraDataSetService)FDataSetService).SetProp(101, FKeySequence);
				((OraDataSetService)FDataSetService).SetProp(102, FSequenceMode);
				((OraDataSetService)FDataSetService).SetProp(1013, Options.get_ScrollableCursor());
			}
		}

		protected internal override void CreateCommand()
		{
			TOraSQL S;
			S = new TOraSQL(this);
			SetCommand(S);
		}

		protected internal override Devart.Dac.TDADataSetOptions CreateOptions()
		{
			Devart.Dac.TDADataSetOptions o;
			o = new TOraDataSetOptions(this);
			return o;
		}

		protected internal override TCustomDAConnection UsedConnection()
		{
			TCustomDAConnection o;
			// An explicit Connection wins. Otherwise the default session is used only when
			// Ora.UseDefSession is on, and the result is null if it is off.
			if (Connection != null)
				o = Connection;
			else
				if (Ora.UseDefSession)
				o = Ora.DefSession;
			else
				o = null;
			return o;
		}

		protected internal override void CheckInactive()
		{
			base.CheckInactive();
		}

		protected internal override void OpenCursor(bool InfoQuery)
		{
			base.OpenCursor(InfoQuery);
		}

		protected internal override void CloseCursor()
		{
			base.CloseCursor();
			// Marks the field definitions as stale, so the next open reads them again from the
			// statement.
			FieldDefs.Updated = false;
		}

		protected internal override void InternalExecute()
		{
			try
			{
				base.InternalExecute();
			}
			catch (OraError2 E)
			{
				// Rethrows as a new OraError2. For the compilation-error code, the message is
				// replaced by the compilation error text that the session reports for FinalSQL.
				if (E.ErrorCode == ErrSuccessWithCompilationError)
					throw new OraError2(E.ErrorCode, (UsedConnection() as TOraSession).GetCompilationError(FinalSQL), E.Component);
				else
					throw new OraError2(E.ErrorCode, E.Message, E.Component);
			}
		}

		/// <summary>
		/// If either the field or its definition uses an Oracle-specific type, the two types must
		/// match exactly, or an error names both field classes. Pairs of standard types fall
		/// through to the base rules.
		/// </summary>
		protected internal override void CheckFieldCompatibility(Elrevia.Vcl.TField Field, Elrevia.Vcl.TFieldDef FieldDef)
		{
			bool Compatible;
			Compatible = false;
			switch((byte)Field.DataType)
			{
				case OraFieldTypeBFile:
				case OraFieldTypeCFile:
				case OraFieldTypeIntervalYM:
				case OraFieldTypeIntervalDS:
				case OraFieldTypeTimeStamp:
				case OraFieldTypeTimeStampTZ:
				case OraFieldTypeNumber:
				case OraFieldTypeXml:
					Compatible = true;
					break;
			}
			switch((byte)FieldDef.DataType)
			{
				case OraFieldTypeBFile:
				case OraFieldTypeCFile:
				case OraFieldTypeIntervalYM:
				case OraFieldTypeIntervalDS:
				case OraFieldTypeTimeStamp:
				case OraFieldTypeTimeStampTZ:
				case OraFieldTypeNumber:
				case OraFieldTypeXml:
					Compatible = true;
					break;
			}
			if (Compatible)
			{
				if (Field.DataType != FieldDef.DataType)
					Db.DatabaseErrorFmt(DBConsts.SFieldTypeMismatch, new object[] {Field.DisplayName, Elrevia.Vcl.TField.ClassName(Ora.GetODACFieldClass(Field.DataType)), Elrevia.Vcl.TField.ClassName(Ora.GetODACFieldClass(FieldDef.DataType))}, this);
			}
			else
				base.CheckFieldCompatibility(Field, FieldDef);
		}

		protected internal override void DoAfterOpen()
		{
			Elrevia.Vcl.TDataSet Nested;
			int i;
			base.DoAfterOpen();
			i = 0;
			// Sends deParentScroll to each active nested dataset so it reloads for the current
			// parent row. Inactive nested datasets are skipped.
			if (NestedDataSets.Count - 1 >= i)
			{
				int __countNested0 = NestedDataSets.Count - 1 + 1;
				while(i != __countNested0) {
					Nested = NestedDataSets[i] as Elrevia.Vcl.TDataSet;
					if (Nested.Active)
						Nested.DataEvent(Elrevia.Vcl.TDataEvent.deParentScroll, null);
					i++;
				}
			}
		}

		protected internal override void DoAfterScroll()
		{
			// After a cancelled fetch, the buffers are resynced unless AutoClose is on. The flag
			// is then cleared before the base scroll handling runs.
			if (FFetchCanceled)
			{
				if (!Options.FAutoClose)
					Resync(default(Elrevia.Vcl.TResyncMode));
				FFetchCanceled = false;
			}
			base.DoAfterScroll();
		}

	}

}
