/*
 * TADOCommand wraps an ADO command object created in its constructor and exposes that object's
 * timeout, command type, prepared flag, text and parameters as component properties. Standard
 * component, persistence and class-reference behaviour is passed on to TComponentHelper,
 * TPersistentHelper and TObjectHelper. A command takes its connection from either a
 * TADOConnection, with which it registers so that it hears about disconnects, or a connection
 * string; setting one clears the other and drops the ADO active connection. Setting CommandText
 * may parse parameters out of the text into a temporary collection, which can be refreshed against
 * the provider. Execute checks and adjusts the text, appends parameters, then calls ADO with the
 * command type and ExecuteOptions folded into one options value.
 */
namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  
  
  [RootDesignerSerializerAttribute("", "", false)]
  public partial class TADOCommand : Component, IDisposable, IComponentHost
      {
        /// <summary>
        /// Reads straight from the ADO command object with no cached copy, so the value is whatever
        /// that object holds at the time.
        /// </summary>
        internal int GetCommandTimeOut()
        {
          int result = 0;
          result = this.CommandObject.CommandTimeout;
          return result;
        }
        
        /// <summary>
        /// Maps the ADO command-type value back to a TCommandType ordinal through the
        /// CommandTypeValues table. SetComandType indexes the same table, so the two stay inverse
        /// only while the table order matches the enum.
        /// </summary>
        internal TCommandType GetCommandType()
        {
          TCommandType result = default(TCommandType);
          result = ((TCommandType)(Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.CommandTypeValues, this.CommandObject.CommandType)));
          return result;
        }
        
        internal WordBool GetPrepared()
        {
          WordBool result = default(WordBool);
          result = this.CommandObject.Prepared;
          return result;
        }
        
        /// <summary>
        /// Returns null while no connection is attached; OpenConnection uses that null to decide
        /// whether to attach one.
        /// </summary>
        internal _Connection GetActiveConnection()
        {
          _Connection result = null;
          result = this.CommandObject.get_ActiveConnection();
          return result;
        }
        
        internal Properties GetProperties()
        {
          Properties result = null;
          result = this.CommandObject.Properties;
          return result;
        }
        
        /// <summary>
        /// GetStates turns the ADO state value into a TObjectStates set.
        /// </summary>
        internal TObjectStates GetState()
        {
          TObjectStates result = default(TObjectStates);
          result = Elrevia.Vcl.Units.ADODB.GetStates(this.CommandObject.State);
          return result;
        }
        
        internal void SetCommandTimeOut(int Value)
        {
          this.CommandObject.CommandTimeout = Value;
        }
        
        internal void SetComandType(TCommandType Value)
        {
          // The enum value, cast to int, indexes CommandTypeValues directly, so an ordinal outside
          // the table's range throws.
          this.CommandObject.CommandType = Elrevia.Vcl.Units.ADODB.CommandTypeValues[((int)(Value))];
        }
        
        /// <summary>
        /// Does nothing when the value equals the current connection. Otherwise it blanks the
        /// connection string so only one source is set. It unregisters from the old connection and
        /// registers with the new one, handing over ConnectionStateChange so that disconnects reach
        /// this command. Finally it drops the ADO active connection so the next open uses the new
        /// source.
        /// </summary>
        internal void SetConnection(TADOConnection Value)
        {
          if (!object.Equals(this.Connection, Value))
          {
            this.FConnectionString = "";
            if (this.FConnection != null)
            {
              this.FConnection.UnRegisterClient(this);
            }
            this.FConnection = Value;
            if (this.FConnection != null)
            {
              this.FConnection.RegisterClient(this, new TConnectChangeEvent(ConnectionStateChange));
            }
            this.ClearActiveConnection();
          }
        }
        
        internal void SetConnectionString(string Value)
        {
          // Ordinal compare with null treated as empty, so switching between null and "" counts as
          // no change.
          if (String.CompareOrdinal(ConnectionString ?? "", Value ?? "") != 0)
          {
            // Must run before the string is stored, because SetConnection blanks FConnectionString
            // whenever the connection actually changes.
            this.Connection = null;
            this.FConnectionString = Value;
            this.ClearActiveConnection();
          }
        }
        
        /// <summary>
        /// Copies contents with Assign, so the command keeps its own collection instance and the
        /// caller's collection stays separate.
        /// </summary>
        internal void SetParameters(TParameters Value)
        {
          this.FParameters.Assign(Value);
        }
        
        internal void SetPrepared(WordBool Value)
        {
          this.CommandObject.Prepared = Value;
        }
        
        /// <summary>
        /// Text passes to ParseCommandParameters only for cmdText with non-empty text while
        /// ParamCheck is on. Every other case sends the raw text to ADO and clears the parameters,
        /// except while loading, so parameters read from a stream survive.
        /// </summary>
        protected internal void AssignCommandText(string Value, bool Loading = false)
        {
          LoadingValue local = new LoadingValue();
          local.Loading = Loading;
          local.Value = Value;
          if (((this.CommandType == TCommandType.cmdText) && !string.IsNullOrEmpty(local.Value)) && this.ParamCheck)
          {
            ParseCommandParameters(ref local, this);
          }
          else
          {
            this.CommandObject.CommandText = local.Value;
            if (!local.Loading)
            {
              this.Parameters.Clear();
            }
          }
        }
        
        /// <summary>
        /// Raises a database error whose message is formatted with CommandTextAlias ("CommandText"
        /// unless changed) and which names ComponentRef as the component.
        /// </summary>
        protected internal void CheckCommandText()
        {
          if (string.IsNullOrEmpty(this.CommandText))
          {
            string Msg = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SMissingCommandText");
            object[] Args = new object[] {this.CommandTextAlias};
            Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Msg, Args, this.FComponentRef);
          }
        }
        
        /// <summary>
        /// Called whenever the connection source changes or the connection disconnects;
        /// OpenConnection attaches a connection again on demand.
        /// </summary>
        protected internal void ClearActiveConnection()
        {
          this.CommandObject.set_ActiveConnection(null);
        }
        
        /// <summary>
        /// True when bit 1 is set in this component's ComponentState or, if there is an owner, in
        /// the owner's. SetCommandText passes the result as the Loading flag.
        /// </summary>
        protected internal bool ComponentLoading()
        {
          return ((((int)(TComponentHelper.get_ComponentState(this)) & 1) != 0) || (((TComponentHelper.get_Owner(this) != null) && (((int)(TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(this))) & 1) != 0))));
        }
        
        protected internal void ConnectionStateChange(object Sender, bool Connecting)
        {
          // Only disconnect notifications act; a connect leaves the command's active connection
          // alone.
          if (!Connecting)
          {
            this.ClearActiveConnection();
          }
        }
        
        /// <summary>
        /// CheckCommandText runs first and rejects empty text, so FCommandText[0] below always has
        /// a character to read. For a table or stored procedure name that contains a space and does
        /// not start with '[', brackets are added. "dbo.Order Details" becomes "dbo.[Order Details"
        /// at the dot, then gains "]" to give "dbo.[Order Details]". "My Proc;1" has no dot, so it
        /// becomes "[My Proc;1" and then "[My Proc];1". Only the ADO text changes; FCommandText
        /// keeps the unbracketed form.
        /// </summary>
        protected internal virtual void Initialize(bool DoAppend = true)
        {
          this.CheckCommandText();
          if (DoAppend)
          {
            string Value = "";
            TCommandType _case = this.CommandType;
            if ((_case == TCommandType.cmdTable) || (_case == TCommandType.cmdStoredProc))
            {
              if ((Elrevia.Delphi.Units.System.Pos(" ", this.FCommandText) > 0) && (this.FCommandText[0] != (char)('[')))
              {
                Value = this.FCommandText;
                if (Elrevia.Delphi.Units.System.Pos(".", Value) > 0)
                {
                  Value = Elrevia.Vcl.Units.SysUtils.StringReplace(Value, ".", ".[", new TReplaceFlags());
                }
                else
                {
                  Value = "[" + Value;
                }
                if (Elrevia.Delphi.Units.System.Pos(";", Value) > 0)
                {
                  Value = Elrevia.Vcl.Units.SysUtils.StringReplace(Value, ";", "];", new TReplaceFlags());
                }
                else
                {
                  Value = Value + "]";
                }
                this.CommandObject.CommandText = Value;
              }
            }
            // Runs for every command type whenever DoAppend is true, not only after bracketing.
            this.Parameters.AppendParameters();
          }
        }
        
        /// <summary>
        /// Acts only when no active connection is attached yet. A non-empty connection string takes
        /// priority over the Connection component, and the component is activated with CheckActive
        /// before its ADO connection object is handed over. With neither set, a database error is
        /// raised.
        /// </summary>
        protected internal virtual void OpenConnection()
        {
          if (this.CommandObject.get_ActiveConnection() == null)
          {
            if (!string.IsNullOrEmpty(ConnectionString))
            {
              this.CommandObject._set_ActiveConnection(OleVariantHelper.op_Implicit(this.FConnectionString));
            }
            else if (this.FConnection != null)
            {
              this.FConnection.CheckActive();
              this.CommandObject.set_ActiveConnection(this.FConnection.ConnectionObject);
            }
            else
            {
              string Msg = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.ADOConst), "Elrevia.Vcl.ADOConst:SMissingConnection");
              Elrevia.Vcl.Units.Db.DatabaseError(Msg, null);
            }
          }
        }
        
        /// <summary>
        /// Stores the raw text before handing it on, so the CommandText getter returns what was set
        /// even when ADO receives a parsed form.
        /// </summary>
        protected internal virtual void SetCommandText(string Value)
        {
          this.FCommandText = Value;
          this.AssignCommandText(Value, this.ComponentLoading());
        }
        
        protected internal _Connection ActiveConnection
        {
          get {
            return this.GetActiveConnection();}
        }
        
        protected internal string CommandTextAlias
        {
          get {
            return this.FCommandTextAlias;}
          set {
            this.FCommandTextAlias = value;}
        }
        
        protected internal Component ComponentRef
        {
          get {
            return this.FComponentRef;}
          set {
            this.FComponentRef = value;}
        }
        
        /// <summary>
        /// The ADO object must exist before CommandType is set, because that setter writes to it.
        /// The parameter collection is owned by this command, and ParamCheck starts true so command
        /// text is parsed by default. ComponentRef pointing at itself is what CheckCommandText
        /// reports in its error.
        /// </summary>
        public TADOCommand(Component AOwner)
          : base()
        {
          TComponentHelper.Create(this, AOwner);
          this.FCommandObject = ((_Command)(Elrevia.Vcl.Units.ADODB.CreateADOObject(new System.Guid("{00000507-0000-0010-8000-00AA006D2EA4}"))));
          this.FParameters = new TParameters(this, TParameter.ParameterClass.ClassInstance);
          this.FParamCheck = true;
          this.CommandType = TCommandType.cmdText;
          this.CommandTextAlias = "CommandText";
          this.ComponentRef = this;
        }
        
        /// <summary>
        /// Disposed_ makes repeat calls do nothing. Setting Connection to null unregisters this
        /// command from its connection. FreeAndNil needs an object-typed ref, hence the temporary
        /// whose result is copied back into the field.
        /// </summary>
        public virtual new void Dispose()
        {
          if (!this.Disposed_)
          {
            base.Dispose();
            this.Connection = null;
            this.FCommandObject = null;
            object tempValue0 = this.FParameters;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempValue0);
            this.FParameters = tempValue0 as TParameters;
            this.Disposed_ = true;
          }
        }
        
        /// <summary>
        /// The source's connection component is copied when present, otherwise its string, and
        /// either setter clears the other. CommandType is set before CommandText because
        /// AssignCommandText chooses whether to parse by the current type. Parameters are copied
        /// last, so they replace any collection produced by parsing the text.
        /// </summary>
        public virtual new void Assign(MarshalByRefObject Source)
        {
          if (Source is TADOCommand)
          {
            TADOCommand _sourceOfCommand = (TADOCommand)(Source);
            if (_sourceOfCommand.Connection != null)
            {
              this.Connection = _sourceOfCommand.Connection;
            }
            else
            {
              this.ConnectionString = _sourceOfCommand.ConnectionString;
            }
            this.CommandTimeout = _sourceOfCommand.CommandTimeout;
            this.CommandType = _sourceOfCommand.CommandType;
            this.CommandText = _sourceOfCommand.CommandText;
            this.Prepared = _sourceOfCommand.Prepared;
            this.Parameters = _sourceOfCommand.Parameters;
          }
          else
          {
            // Any source that is not a TADOCommand goes to the generic persistent assignment.
            TPersistentHelper.Assign(this, Source);
          }
        }
        
        public void Cancel()
        {
          this.CommandObject.Cancel();
        }
        
        /// <summary>
        /// Passes EmptyParam as the parameter argument and discards the records-affected count.
        /// </summary>
        public _Recordset Execute()
        {
          _Recordset result = null;
          result = this.Execute(Elrevia.Vcl.Units.ADODB.EmptyParam);
          return result;
        }
        
        /// <summary>
        /// The records-affected count is gathered into a local variable and then discarded.
        /// </summary>
        public _Recordset Execute(object Parameters)
        {
          _Recordset result = null;
          int RecordsAffected = 0;
          result = this.Execute(ref RecordsAffected, ref Parameters);
          return result;
        }
        
        /// <summary>
        /// Connection flag 2 is set for the whole call and cleared in the finally block, even when
        /// Initialize or ADO throws.
        /// </summary>
        public _Recordset Execute(ref int RecordsAffected, ref object Parameters)
        {
          _Recordset result = null;
          this.SetConnectionFlag(((byte)(2)), true);
          try
          {
            this.Initialize(true);
            object vAffected = null;
            // The ADO command type and the ordinal of ExecuteOptions are added together to form
            // the single options argument.
            result = this.CommandObject.Execute(out vAffected, ref Parameters, (int)(this.CommandObject.CommandType) + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(this.FExecuteOptions));
            // The affected count comes back from ADO as a variant and is converted to int for the
            // caller.
            RecordsAffected = OleVariantHelper.op_Implicit(vAffected);
          }
          finally
          {
            this.SetConnectionFlag(((byte)(2)), false);
          }
          return result;
        }
        
        /// <summary>
        /// Becomes null after Dispose.
        /// </summary>
        [BrowsableAttribute(false)]
        public _Command CommandObject
        {
          get {
            return this.FCommandObject;}
        }
        
        [BrowsableAttribute(false)]
        public Properties Properties
        {
          get {
            return this.GetProperties();}
        }
        
        [BrowsableAttribute(false)]
        public TObjectStates States
        {
          get {
            return this.GetState();}
        }
        
        /// <summary>
        /// The getter returns the text as set, which can differ from CommandObject.CommandText
        /// after parsing or bracketing.
        /// </summary>
        [BrowsableAttribute(true)]
        public string CommandText
        {
          get {
            return this.FCommandText;}
          set {
            this.SetCommandText(value);}
        }
        
        [DefaultValueAttribute(30)]
        [BrowsableAttribute(true)]
        public int CommandTimeout
        {
          get {
            return this.GetCommandTimeOut();}
          set {
            this.SetCommandTimeOut(value);}
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(1)))]
        public TCommandType CommandType
        {
          get {
            return this.GetCommandType();}
          set {
            this.SetComandType(value);}
        }
        
        /// <summary>
        /// Mutually exclusive with ConnectionString; setting either one resets the other.
        /// </summary>
        [BrowsableAttribute(true)]
        public TADOConnection Connection
        {
          get {
            return this.FConnection;}
          set {
            this.SetConnection(value);}
        }
        
        [BrowsableAttribute(true)]
        public string ConnectionString
        {
          get {
            return this.FConnectionString;}
          set {
            this.SetConnectionString(value);}
        }
        
        /// <summary>
        /// Stored only on this component and read only by Execute.
        /// </summary>
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public TExecuteOptions ExecuteOptions
        {
          get {
            return this.FExecuteOptions;}
          set {
            this.FExecuteOptions = value;}
        }
        
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public WordBool Prepared
        {
          get {
            return this.GetPrepared();}
          set {
            this.SetPrepared(value);}
        }
        
        /// <summary>
        /// The setter copies contents into the existing collection rather than replacing it.
        /// </summary>
        [BrowsableAttribute(true)]
        public TParameters Parameters
        {
          get {
            return this.FParameters;}
          set {
            this.SetParameters(value);}
        }
        
        [DefaultValueAttribute(((short)(-1)))]
        [BrowsableAttribute(true)]
        public bool ParamCheck
        {
          get {
            return this.FParamCheck;}
          set {
            this.FParamCheck = value;}
        }
        
        /// <summary>
        /// This member and the ones below pass component housekeeping on to TComponentHelper. The
        /// explicit interface members forward to the protected virtual ones, so overrides in
        /// subclasses are also reached through the interfaces.
        /// </summary>
        protected internal string GetName()
        {
          return TComponentHelper.GetName(this);
        }
        
        public string get_Name()
        {
          string result = null;
          result = this.GetName();
          return result;
        }
        
        protected internal virtual void SetName(string NewName)
        {
          TComponentHelper.SetName(this, NewName);
        }
        
        void IComponentHost.SetName(string NewName)
        {
          this.SetName(NewName);
        }
        
        public void set_Name(string NewName)
        {
          this.SetName(NewName);
        }
        
        public bool stored_Name()
        {
          return TComponentHelper.stored_Name(this);
        }
        
        protected internal object GetTag()
        {
          return TComponentHelper.GetTag(this);
        }
        
        /// <summary>
        /// The tag value is kept by TComponentHelper rather than in a field of this class.
        /// </summary>
        [VariantAttribute]
        [BrowsableAttribute(true)]
        public object Tag
        {
          get {
            return this.GetTag();}
          set {
            this.SetTag(value);}
        }
        
        protected internal void SetTag(object Value)
        {
          TComponentHelper.SetTag(this, Value);
        }
        
        protected internal void ChangeName(string NewName)
        {
          TComponentHelper.ChangeName(this, NewName);
        }
        
        protected internal virtual void DefineProperties(TFiler Filer)
        {
          TComponentHelper.DefineProperties(this, Filer);
        }
        
        void IPersistentObject.DefineProperties(TFiler Filer)
        {
          this.DefineProperties(Filer);
        }
        
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
          TComponentHelper.GetChildren(this, Proc, Root);
        }
        
        void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
        {
          this.GetChildren(Proc, Root);
        }
        
        protected internal virtual Component GetChildOwner()
        {
          return TComponentHelper.GetChildOwner(this);
        }
        
        Component IComponentHost.GetChildOwner()
        {
          return this.GetChildOwner();
        }
        
        protected internal virtual Component GetChildParent()
        {
          return TComponentHelper.GetChildParent(this);
        }
        
        Component IComponentHost.GetChildParent()
        {
          return this.GetChildParent();
        }
        
        protected internal virtual MarshalByRefObject GetOwner()
        {
          return TComponentHelper.GetOwner(this);
        }
        
        MarshalByRefObject IPersistentObject.GetOwner()
        {
          return this.GetOwner();
        }
        
        protected internal TComponentSite GetSiteObject()
        {
          return TComponentHelper.GetSiteObject(this);
        }
        
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
          TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        
        protected internal virtual void Loaded()
        {
          TComponentHelper.Loaded(this);
        }
        
        void IComponentHost.Loaded()
        {
          this.Loaded();
        }
        
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
          TComponentHelper.Notification(this, AComponent, Operation);
        }
        
        void IComponentHost.Notification(Component AComponent, TOperation Operation)
        {
          this.Notification(AComponent, Operation);
        }
        
        protected internal virtual void PaletteCreated()
        {
          TComponentHelper.PaletteCreated(this);
        }
        
        void IComponentHost.PaletteCreated()
        {
          this.PaletteCreated();
        }
        
        protected internal virtual void ReadState(TReader Reader)
        {
          TComponentHelper.ReadState(this, Reader);
        }
        
        void IComponentHost.ReadState(TReader Reader)
        {
          this.ReadState(Reader);
        }
        
        protected internal void SetAncestor(bool Value)
        {
          TComponentHelper.SetAncestor(this, Value);
        }
        
        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
          TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        
        protected internal void SetInline(bool Value)
        {
          TComponentHelper.SetInline(this, Value);
        }
        
        protected internal void SetDesignInstance(bool Value)
        {
          TComponentHelper.SetDesignInstance(this, Value);
        }
        
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
          TComponentHelper.SetChildOrder(this, Child, Order);
        }
        
        void IComponentHost.SetChildOrder(Component Child, int Order)
        {
          this.SetChildOrder(Child, Order);
        }
        
        protected internal virtual void Updating()
        {
          TComponentHelper.Updating(this);
        }
        
        void IComponentHost.Updating()
        {
          this.Updating();
        }
        
        protected internal virtual void Updated()
        {
          TComponentHelper.Updated(this);
        }
        
        void IComponentHost.Updated()
        {
          this.Updated();
        }
        
        protected internal virtual void ValidateRename(Component AComponent, string CurName, string NewName)
        {
          TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        
        void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
        {
          this.ValidateRename(AComponent, CurName, NewName);
        }
        
        protected internal virtual void ValidateContainer(Component AComponent)
        {
          TComponentHelper.ValidateContainer(this, AComponent);
        }
        
        void IComponentHost.ValidateContainer(Component AComponent)
        {
          this.ValidateContainer(AComponent);
        }
        
        protected internal virtual void ValidateInsert(Component AComponent)
        {
          TComponentHelper.ValidateInsert(this, AComponent);
        }
        
        void IComponentHost.ValidateInsert(Component AComponent)
        {
          this.ValidateInsert(AComponent);
        }
        
        protected internal virtual void WriteState(TWriter Writer)
        {
          TComponentHelper.WriteState(this, Writer);
        }
        
        void IComponentHost.WriteState(TWriter Writer)
        {
          this.WriteState(Writer);
        }
        
        public void DestroyComponents()
        {
          TComponentHelper.DestroyComponents(this);
        }
        
        public void Destroying()
        {
          TComponentHelper.Destroying(this);
        }
        
        public virtual bool ExecuteAction(TBasicAction Action)
        {
          return TComponentHelper.ExecuteAction(this, Action);
        }
        
        public Component FindComponent(string AName)
        {
          return TComponentHelper.FindComponent(this, AName);
        }
        
        public void FreeNotification(Component AComponent)
        {
          TComponentHelper.FreeNotification(this, AComponent);
        }
        
        public void RemoveFreeNotification(Component AComponent)
        {
          TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        
        public TComponentEnumerator GetEnumerator()
        {
          TComponentEnumerator result = null;
          result = TComponentHelper.GetEnumerator(this);
          return result;
        }
        
        public virtual Component GetParentComponent()
        {
          return TComponentHelper.GetParentComponent(this);
        }
        
        public virtual string GetNamePath()
        {
          return TComponentHelper.GetNamePath(this);
        }
        
        public virtual bool HasParent()
        {
          return TComponentHelper.HasParent(this);
        }
        
        public void InsertComponent(Component AComponent)
        {
          TComponentHelper.InsertComponent(this, AComponent);
        }
        
        public void RemoveComponent(Component AComponent)
        {
          TComponentHelper.RemoveComponent(this, AComponent);
        }
        
        public virtual void SetParentComponent(Component Value)
        {
          TComponentHelper.SetParentComponent(this, Value);
        }
        
        public void SetSubComponent(bool IsSubComponent)
        {
          TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        
        public virtual bool UpdateAction(TBasicAction Action)
        {
          return TComponentHelper.UpdateAction(this, Action);
        }
        
        public bool IsImplementorOf([Elrevia.Delphi.IInterface] object I)
        {
          return TComponentHelper.IsImplementorOf(this, I);
        }
        
        public bool ReferenceInterface([Elrevia.Delphi.IInterface] object I, TOperation Operation)
        {
          return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        
        public static void ChangeComponentName(Component Instance, string NewName)
        {
          TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        
        public static void SetComponentParent(Component Instance, Component Parent)
        {
          TComponentHelper.SetComponentParent(Instance, Parent);
        }
        
        /// <summary>
        /// Reached through IPersistentObject as well, via the explicit member below.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
          TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
          this.AssignTo(Dest);
        }
        
        public virtual IDesignerNotify GetRootDesigner()
        {
          return TPersistentHelper.GetRootDesigner(this);
        }
        
        public void Free()
        {
          TObjectHelper.Free(this);
        }
        
        public ClassReference ClassType()
        {
          return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// These class-level members take the class reference as Self and pass it to TObjectHelper.
        /// </summary>
        public static string ClassName(ADOCommandClass Self)
        {
          return TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(ADOCommandClass Self, string Name)
        {
          return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        public static ClassReference ClassParent(ADOCommandClass Self)
        {
          return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(ADOCommandClass Self)
        {
          return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(ADOCommandClass Self, ClassReference AClass)
        {
          return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static MemberInfo MethodAddress(ADOCommandClass Self, string AName)
        {
          return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static string MethodName(ADOCommandClass Self, MemberInfo ACode)
        {
          return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress(string AName)
        {
          return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
          TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the ADODB type initializer first, so its static tables such as CommandTypeValues
        /// and EmptyParam are set up before any command uses them.
        /// </summary>
        static TADOCommand()
        {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ADODB).TypeHandle);
        }
        
        /// <summary>
        /// ParseSQL on the temporary collection returns the SQL text that ADO receives, and
        /// AssignValues copies values over from the current parameters. The provider is consulted
        /// only when not loading and a connection component or string is set. Without a connection
        /// the parsed collection is discarded and Parameters stays as it was. NewP is freed in the
        /// finally block on every path.
        /// </summary>
        private static void ParseCommandParameters(ref LoadingValue a, TADOCommand Self)
        {
          int I = 0;
          TParameters NewP = new TParameters(Self, TParameter.ParameterClass.ClassInstance);
          try {
            int Value = 0;
            string SQLText = NewP.ParseSQL(a.Value, true);
            NewP.AssignValues(Self.Parameters);
            Self.CommandObject.CommandText = SQLText;
            if (!a.Loading)
            {
              if ((Self.Connection != null) || !string.IsNullOrEmpty(Self.ConnectionString))
              {
                try {
                  // Flag 4 stays set only while InternalRefresh asks the provider for its
                  // parameter list, and the inner finally clears it before any exception is
                  // discarded.
                  Self.SetConnectionFlag(((byte)(4)), true);
                  try {
                    Self.Parameters.InternalRefresh();
                    // Metadata is copied by position, and only when the counts agree. When the
                    // text yields two parameters and the provider reports two, item 0 takes the
                    // provider's type, size, scale, precision, direction and attributes; on a
                    // count mismatch the parsed items keep their own settings.
                    if (Self.Parameters.Count == NewP.Count)
                    {
                      for (I = 0, Value = NewP.Count - 1; I <= Value; I++)
                      {
                        NewP.get_Items(I).DataType = Self.Parameters.get_Items(I).DataType;
                        NewP.get_Items(I).Size = Self.Parameters.get_Items(I).Size;
                        NewP.get_Items(I).NumericScale = Self.Parameters.get_Items(I).NumericScale;
                        NewP.get_Items(I).Precision = Self.Parameters.get_Items(I).Precision;
                        NewP.get_Items(I).Direction = Self.Parameters.get_Items(I).Direction;
                        NewP.get_Items(I).Attributes = Self.Parameters.get_Items(I).Attributes;
                      }
                    }
                  }
                  finally {
                    Self.SetConnectionFlag(((byte)(4)), false);
                  }
                }
                catch (Exception)
                {
                }
                // Text that yields no parameters leaves the existing collection unchanged.
                if (NewP.Count > 0)
                {
                  Self.Parameters.Assign(NewP);
                }
              }
            }
          }
          finally
          {
            NewP.Free();
          }
        }
      }
  
  public partial class TADOCommand : IPersistentObject
      {
        
        /// <summary>
        /// Class reference for TADOCommand; CreateInstance builds a command with the given owner.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ADOCommandClass : ClassReference
        {
          public virtual object CreateInstance(Component AOwner)
          {
            object result = null;
            result = new TADOCommand(AOwner);
            return result;
          }
          
          protected internal virtual void UpdateRegistry(bool Register, string ClassID, string ProgID)
          {
            TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
          }
          
          /// <summary>
          /// The single shared instance, created by the static constructor below.
          /// </summary>
          public static ADOCommandClass ClassInstance;
          
          public ADOCommandClass()
            : base()
          {
            // Records TADOCommand as the type this class reference stands for.
            FInstanceTypeHandle = typeof(TADOCommand).TypeHandle;
          }
          
          /// <summary>
          /// Creates the shared instance, then forces the TADOCommand type initializer and with it
          /// the ADODB initializer.
          /// </summary>
          static ADOCommandClass()
          {
            ClassInstance = new ADOCommandClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADOCommand).TypeHandle);
          }
        }
      }
}
