// Stand-in for the runtime library's Db unit (data sources, data links, connections), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;

	/// <summary>
	/// Links a dataset to data-link receivers and models connection components. TDataSource takes
	/// its state from its dataset, or inactive when disabled or without one, and passes each data
	/// event on to a snapshot of its links before raising OnDataChange or OnUpdateData. Each
	/// TDataLink derives Active and Editing from that state and its own ReadOnly flag, then sends
	/// events to overridable hooks. The source's buffer count is the largest count among its links.
	/// TCustomConnection runs Open and Close through the Before, Do, client-notify and After steps,
	/// holding a connect request made while reading until Loaded runs.
	/// </summary>
	public delegate void TDataChangeEvent(object Sender, TField Field);

	/// <summary>
	/// Connects a dataset to data links: it forwards the dataset's data events to every link and
	/// follows the dataset's state.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSource : Component, IComponentHost, IPersistentObject
	{
		protected internal bool Disposed_;
		internal TDataSet FDataSet;
		internal readonly List<TDataLink> FDataLinks = new List<TDataLink>();
		internal bool FEnabled = true;
		internal bool FAutoEdit = true;
		internal TDataSetState FState;
		internal int FBufferCount;
		internal TNotifyEvent FOnStateChange;
		internal TDataChangeEvent FOnDataChange;
		internal TNotifyEvent FOnUpdateData;

		public TDataSource(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		static TDataSource()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
		}

		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				TComponentHelper.Destroying(this);
				foreach (TDataLink link in FDataLinks.ToArray())
					link.DataSource = null;
				SetDataSet(null);
				base.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
				Dispose();
			else
				base.Dispose(disposing);
		}

		// Component services, forwarded to TComponentHelper / TPersistentHelper; the explicit
		// interface members call the virtual ones so that overrides are reached through the interfaces.
		protected internal virtual void SetName([TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
		void IComponentHost.Loaded() { this.Loaded(); }
		void IComponentHost.Notification(Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }
		protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
		protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		void IComponentHost.SetChildOrder(Component Child, int Order) { this.SetChildOrder(Child, Order); }
		protected internal virtual void Updating() { TComponentHelper.Updating(this); }
		void IComponentHost.Updating() { this.Updating(); }
		protected internal virtual void Updated() { TComponentHelper.Updated(this); }
		void IComponentHost.Updated() { this.Updated(); }
		protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentHost.ValidateContainer(Component AComponent) { this.ValidateContainer(AComponent); }
		protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		void IComponentHost.ValidateInsert(Component AComponent) { this.ValidateInsert(AComponent); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public string Name { get { return TComponentHelper.get_Name(this); } set { SetName(value); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() { return TObjectHelper.ClassType(this); }

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove && AComponent == FDataSet)
				SetDataSet(null);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TDataSource dest = Dest as TDataSource;
			if (dest != null)
			{
				dest.AutoEdit = AutoEdit;
				dest.Enabled = Enabled;
				dest.DataSet = DataSet;
				return;
			}
			TPersistentHelper.AssignTo(this, Dest);
		}

		public TDataSet DataSet
		{
			get { return FDataSet; }
			set { SetDataSet(value); }
		}

		protected internal void SetDataSet(TDataSet ADataSet)
		{
			if (IsLinkedTo(ADataSet))
				Db.DatabaseError(DBConsts.SCircularDataLink, this);
			if (FDataSet != null)
				FDataSet.RemoveDataSource(this);
			FDataSet = ADataSet;
			if (ADataSet != null)
				ADataSet.AddDataSource(this);
			UpdateState();
		}

		public bool Enabled { get { return FEnabled; } set { FEnabled = value; UpdateState(); } }
		public bool AutoEdit { get { return FAutoEdit; } set { FAutoEdit = value; } }
		public TDataSetState State { get { return FState; } }

		/// <summary>
		/// True when following DataSet's data sources and master links leads back to this source.
		/// </summary>
		public bool IsLinkedTo(TDataSet DataSet)
		{
			HashSet<TDataSet> seen = new HashSet<TDataSet>();
			while (DataSet != null && seen.Add(DataSet))
			{
				TDataSource source = DataSet.DataSource;
				if (source == this)
					return true;
				if (source == null)
					return false;
				DataSet = source.DataSet;
			}
			return false;
		}

		public void Edit()
		{
			if (FAutoEdit && FState == TDataSetState.dsBrowse)
				FDataSet.Edit();
		}

		internal void AddDataLink(TDataLink DataLink)
		{
			FDataLinks.Add(DataLink);
			DataLink.FActive = FState != TDataSetState.dsInactive;
			UpdateBufferCount();
		}

		internal void RemoveDataLink(TDataLink DataLink)
		{
			FDataLinks.Remove(DataLink);
			DataLink.FActive = false;
			UpdateBufferCount();
		}

		internal void UpdateBufferCount()
		{
			int count = 0;
			foreach (TDataLink link in FDataLinks)
				if (link.FBufferCount > count)
					count = link.FBufferCount;
			FBufferCount = count;
			if (FDataSet != null)
				FDataSet.UpdateBufferCount();
		}

		/// <summary>
		/// Follows the dataset's state (inactive while disabled or without dataset).
		/// </summary>
		protected internal void UpdateState()
		{
			TDataSetState state = FEnabled && FDataSet != null ? FDataSet.State : TDataSetState.dsInactive;
			if (state != FState)
			{
				FState = state;
				foreach (TDataLink link in FDataLinks.ToArray())
					link.DataEvent(TDataEvent.deUpdateState, 0);
				if (FOnStateChange != null)
					FOnStateChange(this);
			}
		}

		protected internal void DataEvent(TDataEvent Event, object Info)
		{
			if (Event == TDataEvent.deUpdateState)
				UpdateState();
			else if (FState != TDataSetState.dsInactive)
			{
				foreach (TDataLink link in FDataLinks.ToArray())
					link.DataEvent(Event, Info);
				switch (Event)
				{
					case TDataEvent.deFieldChange:
					case TDataEvent.deRecordChange:
					case TDataEvent.deDataSetChange:
					case TDataEvent.deDataSetScroll:
					case TDataEvent.deLayoutChange:
						if (FOnDataChange != null)
							FOnDataChange(this, Event == TDataEvent.deFieldChange ? Info as TField : null);
						break;
					case TDataEvent.deUpdateRecord:
						if (FOnUpdateData != null)
							FOnUpdateData(this);
						break;
				}
			}
		}

		public TNotifyEvent get_OnStateChange() { return FOnStateChange; }
		public void set_OnStateChange(TNotifyEvent Value) { FOnStateChange = Value; }
		public event TNotifyEvent OnStateChange { add { set_OnStateChange(value); } remove { if ((object)get_OnStateChange() == (object)value) set_OnStateChange(null); } }
		public TDataChangeEvent get_OnDataChange() { return FOnDataChange; }
		public void set_OnDataChange(TDataChangeEvent Value) { FOnDataChange = Value; }
		public event TDataChangeEvent OnDataChange { add { set_OnDataChange(value); } remove { if ((object)get_OnDataChange() == (object)value) set_OnDataChange(null); } }
		public TNotifyEvent get_OnUpdateData() { return FOnUpdateData; }
		public void set_OnUpdateData(TNotifyEvent Value) { FOnUpdateData = Value; }
		public event TNotifyEvent OnUpdateData { add { set_OnUpdateData(value); } remove { if ((object)get_OnUpdateData() == (object)value) set_OnUpdateData(null); } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DataSourceClass : ClassReference
		{
			public static DataSourceClass Instance;

			public DataSourceClass()
			{
				FInstanceTypeHandle = typeof(TDataSource).TypeHandle;
			}

			static DataSourceClass()
			{
				Instance = new TDataSource.DataSourceClass();
				RuntimeHelpers.RunClassConstructor(typeof(TDataSource).TypeHandle);
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(InstanceType(), new object[] { AOwner });
			}
		}
	}

	/// <summary>
	/// Receiver of a data source's events; subclasses react through the virtual methods.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public class TDataLink : IDisposable
	{
		protected internal bool Disposed_;
		internal TDataSource FDataSource;
		internal bool FActive;
		internal bool FReadOnly;
		internal bool FEditing;
		internal bool FUpdating;
		internal int FBufferCount = 1;

		public TDataLink()
		{
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				SetDataSource(null);
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TDataSource DataSource
		{
			get { return FDataSource; }
			set { SetDataSource(value); }
		}

		protected internal void SetDataSource(TDataSource ADataSource)
		{
			if (FDataSource != ADataSource)
			{
				if (FDataSource != null)
					FDataSource.RemoveDataLink(this);
				FDataSource = ADataSource;
				if (ADataSource != null)
					ADataSource.AddDataLink(this);
				UpdateState();
			}
		}

		public TDataSet DataSet { get { return FDataSource != null ? FDataSource.DataSet : null; } }
		public bool Active { get { return FActive; } }
		public bool Editing { get { return FEditing; } }
		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; UpdateState(); } }

		public int BufferCount
		{
			get { return FBufferCount; }
			set
			{
				FBufferCount = value;
				if (FDataSource != null)
					FDataSource.UpdateBufferCount();
			}
		}

		public bool Edit()
		{
			if (!FReadOnly && FDataSource != null)
				FDataSource.Edit();
			return FEditing;
		}

		public void UpdateRecord()
		{
			FUpdating = true;
			try
			{
				UpdateData();
			}
			finally
			{
				FUpdating = false;
			}
		}

		private void UpdateState()
		{
			bool active = FDataSource != null && FDataSource.State != TDataSetState.dsInactive;
			if (active != FActive)
			{
				FActive = active;
				ActiveChanged();
			}
			bool editing = active && !FReadOnly && (FDataSource.State == TDataSetState.dsEdit || FDataSource.State == TDataSetState.dsInsert || FDataSource.State == TDataSetState.dsSetKey);
			if (editing != FEditing)
			{
				FEditing = editing;
				EditingChanged();
			}
		}

		internal void DataEvent(TDataEvent Event, object Info)
		{
			switch (Event)
			{
				case TDataEvent.deUpdateState:
					UpdateState();
					break;
				case TDataEvent.deFieldChange:
				case TDataEvent.deRecordChange:
					if (!FUpdating)
						RecordChanged(Info as TField);
					break;
				case TDataEvent.deDataSetChange:
					DataSetChanged();
					break;
				case TDataEvent.deDataSetScroll:
					DataSetScrolled(Info is int ? (int)Info : 0);
					break;
				case TDataEvent.deLayoutChange:
					LayoutChanged();
					break;
				case TDataEvent.deUpdateRecord:
					UpdateRecord();
					break;
				case TDataEvent.deCheckBrowseMode:
					CheckBrowseMode();
					break;
			}
		}

		protected internal virtual void ActiveChanged() { }
		protected internal virtual void CheckBrowseMode() { }
		protected internal virtual void DataSetChanged() { RecordChanged(null); }
		protected internal virtual void DataSetScrolled(int Distance) { DataSetChanged(); }
		protected internal virtual void EditingChanged() { }
		protected internal virtual void LayoutChanged() { DataSetChanged(); }
		protected internal virtual void RecordChanged(TField Field) { }
		protected internal virtual void UpdateData() { }
	}

	/// <summary>
	/// Data link owned by a detail dataset that follows a master.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDetailDataLink : TDataLink
	{
		public TDetailDataLink()
		{
		}

		public TDataSet DetailDataSet { get { return GetDetailDataSet(); } }

		protected internal virtual TDataSet GetDetailDataSet()
		{
			return null;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DetailDataLinkClassBase : ClassReference
		{
			public static DetailDataLinkClassBase Instance;
			public static DetailDataLinkClassBase Prototype { get { return Instance; } }

			public DetailDataLinkClassBase()
			{
				FInstanceTypeHandle = typeof(TDetailDataLink).TypeHandle;
			}

			static DetailDataLinkClassBase()
			{
				Instance = new TDetailDataLink.DetailDataLinkClassBase();
				RuntimeHelpers.RunClassConstructor(typeof(TDetailDataLink).TypeHandle);
			}

			public virtual object CreateInstance(TDataSet DataSet)
			{
				return new TDetailDataLink();
			}
		}
	}

	/// <summary>
	/// State of TMasterDataLink (its behaviour is in the class's other part).
	/// </summary>
	public partial class TMasterDataLink
	{
		internal TDataSet FDataSet;
		internal TObjectList FFields;
		internal string FFieldNames = "";
		internal TNotifyEvent FOnMasterChange;
		internal TNotifyEvent FOnMasterDisable;
	}

	/// <summary>
	/// Base of connection components: Open/Close through DoConnect/DoDisconnect with the
	/// Before/After events, and the list of registered client datasets.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCustomConnection : Component, IComponentHost, IPersistentObject
	{
		protected internal bool Disposed_;
		internal readonly List<object> FClients = new List<object>();
		internal readonly List<TConnectChangeEvent> FConnectEvents = new List<TConnectChangeEvent>();
		internal readonly List<TDataSet> FDataSets = new List<TDataSet>();
		internal bool FStreamedConnected;
		internal bool FLoginPrompt;
		internal TNotifyEvent FAfterConnect, FAfterDisconnect, FBeforeConnect, FBeforeDisconnect;
		internal TLoginEvent FOnLogin;

		public TCustomConnection(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		static TCustomConnection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
		}

		/// <summary>
		/// Disconnects and lets the clients go. Runs once.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				TComponentHelper.Destroying(this);
				try
				{
					Close();
				}
				finally
				{
					while (FClients.Count > 0)
						UnRegisterClient(FClients[FClients.Count - 1]);
					base.Dispose();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
				Dispose();
			else
				base.Dispose(disposing);
		}

		// Component services, forwarded to TComponentHelper / TPersistentHelper; the explicit
		// interface members call the virtual ones so that overrides are reached through the interfaces.
		protected internal virtual void SetName([TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
		void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
		protected internal virtual Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
		Component IComponentHost.GetChildOwner() { return this.GetChildOwner(); }
		protected internal virtual Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
		Component IComponentHost.GetChildParent() { return this.GetChildParent(); }
		void IComponentHost.Loaded() { this.Loaded(); }
		void IComponentHost.Notification(Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }
		protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
		void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
		protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
		void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
		protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
		void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
		protected internal virtual void SetChildOrder(Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
		void IComponentHost.SetChildOrder(Component Child, int Order) { this.SetChildOrder(Child, Order); }
		protected internal virtual void Updating() { TComponentHelper.Updating(this); }
		void IComponentHost.Updating() { this.Updating(); }
		protected internal virtual void Updated() { TComponentHelper.Updated(this); }
		void IComponentHost.Updated() { this.Updated(); }
		protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
		protected internal virtual void ValidateContainer(Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
		void IComponentHost.ValidateContainer(Component AComponent) { this.ValidateContainer(AComponent); }
		protected internal virtual void ValidateInsert(Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
		void IComponentHost.ValidateInsert(Component AComponent) { this.ValidateInsert(AComponent); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
		void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
		protected internal virtual MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
		MarshalByRefObject IPersistentObject.GetOwner() { return this.GetOwner(); }
		public virtual void Assign(MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }
		public string Name { get { return TComponentHelper.get_Name(this); } set { SetName(value); } }
		public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }
		public void Destroying() { TComponentHelper.Destroying(this); }
		public void FreeNotification(Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
		public void RemoveFreeNotification(Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
		public void InsertComponent(Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
		public void RemoveComponent(Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasType(typeof(ClassReference))] public ClassReference ClassType() { return TObjectHelper.ClassType(this); }

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			try
			{
				if (FStreamedConnected)
					SetConnected(true);
			}
			catch (Exception)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
					throw;
			}
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		public void Open()
		{
			SetConnected(true);
		}

		public void Close()
		{
			SetConnected(false);
		}

		public bool Connected
		{
			get { return GetConnected(); }
			set { SetConnected(value); }
		}

		protected internal virtual bool GetConnected()
		{
			return false;
		}

		/// <summary>
		/// Connects (BeforeConnect, DoConnect, clients told, AfterConnect) or disconnects
		/// (BeforeDisconnect, clients told, DoDisconnect, AfterDisconnect). While the component is
		/// being loaded the value is kept for Loaded.
		/// </summary>
		protected internal virtual void SetConnected(bool Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0 && Value)
				FStreamedConnected = true;
			else if (Value != GetConnected())
			{
				if (Value)
				{
					if (FBeforeConnect != null)
						FBeforeConnect(this);
					DoConnect();
					SendConnectEvent(true);
					if (FAfterConnect != null)
						FAfterConnect(this);
				}
				else
				{
					if (FBeforeDisconnect != null)
						FBeforeDisconnect(this);
					SendConnectEvent(false);
					DoDisconnect();
					if (FAfterDisconnect != null)
						FAfterDisconnect(this);
				}
			}
		}

		protected internal virtual void DoConnect()
		{
		}

		protected internal virtual void DoDisconnect()
		{
		}

		protected internal void SendConnectEvent(bool Connecting)
		{
			foreach (TConnectChangeEvent handler in FConnectEvents.ToArray())
				if (handler != null)
					handler(this, Connecting);
		}

		/// <summary>
		/// Registers a client (a dataset counts in DataSets); Event is told about connects and
		/// disconnects.
		/// </summary>
		protected internal virtual void RegisterClient([In] object Client, TConnectChangeEvent Event = null)
		{
			TDataSet dataSet = Client as TDataSet;
			if (dataSet != null)
				FDataSets.Add(dataSet);
			FClients.Add(Client);
			FConnectEvents.Add(Event);
		}

		protected internal virtual void UnRegisterClient([In] object Client)
		{
			int i = FClients.IndexOf(Client);
			if (i >= 0)
			{
				FClients.RemoveAt(i);
				FConnectEvents.RemoveAt(i);
			}
			TDataSet dataSet = Client as TDataSet;
			if (dataSet != null)
				FDataSets.Remove(dataSet);
		}

		public int DataSetCount { get { return GetDataSetCount(); } }

		protected internal virtual int GetDataSetCount()
		{
			return FDataSets.Count;
		}

		public TDataSet get_DataSets(int Index)
		{
			return GetDataSet(Index);
		}

		/// <summary>
		/// DataSets as the class's default indexer.
		/// </summary>
		public TDataSet this[int Index] { get { return GetDataSet(Index); } }

		protected internal virtual TDataSet GetDataSet(int Index)
		{
			return FDataSets[Index];
		}

		public bool LoginPrompt { get { return FLoginPrompt; } set { FLoginPrompt = value; } }

		public TNotifyEvent get_AfterConnect() { return FAfterConnect; }
		public void set_AfterConnect(TNotifyEvent Value) { FAfterConnect = Value; }
		public event TNotifyEvent AfterConnect { add { set_AfterConnect(value); } remove { if ((object)get_AfterConnect() == (object)value) set_AfterConnect(null); } }
		public TNotifyEvent get_AfterDisconnect() { return FAfterDisconnect; }
		public void set_AfterDisconnect(TNotifyEvent Value) { FAfterDisconnect = Value; }
		public event TNotifyEvent AfterDisconnect { add { set_AfterDisconnect(value); } remove { if ((object)get_AfterDisconnect() == (object)value) set_AfterDisconnect(null); } }
		public TNotifyEvent get_BeforeConnect() { return FBeforeConnect; }
		public void set_BeforeConnect(TNotifyEvent Value) { FBeforeConnect = Value; }
		public event TNotifyEvent BeforeConnect { add { set_BeforeConnect(value); } remove { if ((object)get_BeforeConnect() == (object)value) set_BeforeConnect(null); } }
		public TNotifyEvent get_BeforeDisconnect() { return FBeforeDisconnect; }
		public void set_BeforeDisconnect(TNotifyEvent Value) { FBeforeDisconnect = Value; }
		public event TNotifyEvent BeforeDisconnect { add { set_BeforeDisconnect(value); } remove { if ((object)get_BeforeDisconnect() == (object)value) set_BeforeDisconnect(null); } }
		public TLoginEvent get_OnLogin() { return FOnLogin; }
		public void set_OnLogin(TLoginEvent Value) { FOnLogin = Value; }
		public event TLoginEvent OnLogin { add { set_OnLogin(value); } remove { if ((object)get_OnLogin() == (object)value) set_OnLogin(null); } }

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ComponentFactory : ClassReference
		{
			public static ComponentFactory Instance;
			public static ComponentFactory CustomConnectionClass { get { return Instance; } }

			public ComponentFactory()
			{
				FInstanceTypeHandle = typeof(TCustomConnection).TypeHandle;
			}

			static ComponentFactory()
			{
				Instance = new TCustomConnection.ComponentFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomConnection).TypeHandle);
			}

			public virtual object CreateInstance(Component AOwner)
			{
				return Activator.CreateInstance(InstanceType(), new object[] { AOwner });
			}

			/// <summary>
			/// Same as CreateInstance; some connection factories override this name instead.
			/// </summary>
			public virtual object CreateComponent(Component AOwner)
			{
				return CreateInstance(AOwner);
			}
		}
	}
}
