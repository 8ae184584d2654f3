/*
 * Runs a login dialog for a database connection and keeps its login details and server history in
 * the system registry. Execute snapshots the connection's username, password and server,
 * optionally preloads them from an application-specific registry key, and shows the connect form
 * through a hook held by DBAccess. Failure rolls the snapshot back, and success writes the values
 * and the server history back. Server lists come either from that registry history or from a
 * server enumerator that the dialog creates, owns and frees. The rest of the class forwards
 * component and object plumbing to the TComponentHelper, TPersistentHelper and TObjectHelper
 * helpers.
 */
using System;
using System.ComponentModel;

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac
{
  [TUnitNameAttribute("Devart.Dac.DBAccess")]
  public partial class TCustomConnectDialog : global::System.ComponentModel.Component, global::System.IDisposable, global::Elrevia.Vcl.IComponentHost, global::Elrevia.Vcl.IPersistentObject
  {
    /// <summary>
    /// Set once Dispose has run, so a second Dispose call does nothing.
    /// </summary>
    protected internal bool Disposed_;
    protected internal string FCancelButton = "";
    protected internal string FCaption = "";
    protected internal string FConnectButton = "";
    /// <summary>
    /// Execute raises a database error while this is null, and Notification clears it when the
    /// connected component is removed.
    /// </summary>
    protected internal TCustomDAConnection FConnection;
    protected internal string FDialogClass = "";
    /// <summary>
    /// Changing any caption or label text outside of loading switches this to lsCustom. Setting any
    /// other value through SetLabelSet overwrites all six texts.
    /// </summary>
    protected internal TLabelSet FLabelSet;
    protected internal bool FNeedConnect;
    protected internal string FPasswordLabel = "";
    protected internal ushort FRetries;
    protected internal bool FSavePassword;
    /// <summary>
    /// Owned by the dialog: SetServerEnumerator frees the previous instance on replacement, and
    /// Dispose frees the current one.
    /// </summary>
    protected internal TCRServerEnumerator FServerEnumerator;
    protected internal string FServerLabel = "";
    protected internal bool FStoreLogInfo;
    protected internal bool FUseServerHistory;
    protected internal string FUsernameLabel = "";
    /// <summary>
    /// The enumerator is freed before base disposal, and the flag is set last, so only the first
    /// call does any work.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FreeServerEnumerator();
        base.Dispose();
        Disposed_ = true;
      }
    }

    public virtual bool Execute()
    {
      TRegistry Registry = null;
      bool Result = false;
      // Checked before the snapshot below, because every later step reads or writes fields of
      // Connection.
      if (Connection == null)
        Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"), null);
      // The snapshot is taken before the registry load or the form can change the values, so the
      // finally block can put them back.
      string OldUsername = Connection.Username;
      string OldPassword = Connection.Password;
      string OldServer = Connection.Server;
      string KeyPath = GetApplicationKeyPath();
      try
      {
        // Pos returns a 1-based position, or 0 when the text is missing. The title must start with
        // "Delphi" or "C++Builder", or contain "RAD Studio" anywhere.
        bool Visual = Elrevia.Delphi.Units.System.Pos("Delphi", Devart.Dac.Units.MemData.ApplicationTitle()) == 1 ||
          Elrevia.Delphi.Units.System.Pos("C++Builder", Devart.Dac.Units.MemData.ApplicationTitle()) == 1 || Elrevia.Delphi.Units.System.Pos("RAD Studio", Devart.Dac.Units.MemData.ApplicationTitle()) > 0;
        if (FStoreLogInfo)
        {
          // Created only when log info is stored, and freed in the finally block. The save step
          // below reuses it or creates one if it is still null.
          Registry = new TRegistry(131103u);
          bool Exists = Registry.OpenKey(KeyPath, false);
          if (!Exists)
          {
            // If the key is missing, the lookup is retried with "Devart" replaced, ignoring case,
            // by "JallaRel". Exists then reports whichever key opened.
            string NewKeyPath = Elrevia.Vcl.Units.SysUtils.StringReplace(KeyPath, "Devart", "JallaRel", TReplaceFlags.rfIgnoreCase);
            Exists = Registry.OpenKey(NewKeyPath, false);
          }
          // Outside the visual case, stored values always override the connection. In the visual
          // case they are loaded only when the username is still empty, so a name already typed is
          // kept.
          if (Exists && (!Visual || Elrevia.Delphi.Units.System.CompareStr(Connection.Username, "") == 0))
            LoadInfoFromRegistry(Registry);
          // The password is dropped when passwords are not kept outside the visual case, or when
          // the registry load changed the username. A password never goes with a different user.
          // The comparison ignores case, so "Admin" to "admin" keeps it.
          if ((!this.SavePassword && !Visual)
            || !Devart.Dac.Units.CRFunctions._SameText(Connection.Username, OldUsername))
            Connection.FPassword = "";
          if (Exists)
            Registry.CloseKey();
        }
        bool UseFmx = false;
        if (Visual)
        {
          // The FMX form is used only when the class name's three characters from position Length
          // - 2, lowercased, equal "fmx", and an FMX hook has been assigned.
          string FullClassName = ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DialogMetaclass);
          string ShortClassName = ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DialogMetaclass);
          UseFmx = Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.LowerCase(Elrevia.Delphi.Units.System.Copy(FullClassName, ShortClassName.Length - 2, 3)), "fmx") == 0
            && Devart.Dac.Units.DBAccess.ShowConnectFormProcFmx != null;
        }
        // If neither hook has been assigned, the dialog reports failure without showing anything,
        // and the finally block restores the snapshot.
        if (UseFmx)
          Result = Devart.Dac.Units.DBAccess.ShowConnectFormProcFmx(this) != false;
        else if (Devart.Dac.Units.DBAccess.ShowConnectFormProc != null)
          Result = Devart.Dac.Units.DBAccess.ShowConnectFormProc(this) != false;
        else
          Result = false;
        // The server history is saved first and opens its own registry object. Then the username
        // and server go under the per-application key, created if missing.
        if (Result && FStoreLogInfo)
        {
          SaveServerListToRegistry();
          if (Registry == null)
            Registry = new TRegistry(131103u);
          // Saving always opens the primary KeyPath with create enabled, never the "JallaRel" path.
          // Info read from the fallback key is written back under the primary key after a
          // successful connect.
          if (Registry.OpenKey(KeyPath, true))
          {
            SaveInfoToRegistry(Registry);
            Registry.CloseKey();
          }
        }
      }
      finally
      {
        // Runs on a cancelled dialog and on any exception, so the connection never keeps
        // half-edited or registry-loaded values unless the connect succeeded.
        if (!Result)
        {
          Connection.FUsername = OldUsername;
          Connection.FPassword = OldPassword;
          Connection.FServer = OldServer;
        }
        if (Registry != null)
          Registry.Free();
      }
      return Result;
    }

    /// <summary>
    /// Fills List with candidate server names for the dialog's server box.
    /// </summary>
    public virtual void GetServerList(TStrings List)
    {
      // In history mode only previously used servers are offered, and no enumerator is created.
      if (FUseServerHistory)
        LoadServerListFromRegistry(List);
      else
      {
        // Makes sure an enumerator of the type the descendant's factory reports exists before it
        // is used.
        CheckServerEnumerator();
        SetServerEnumerator(FServerEnumerator);
        FServerEnumerator.GetServerList(List);
        // An enumerator that finds nothing falls back to the saved history, so the list is only
        // empty when both sources are empty.
        if (List.Count == 0)
          LoadServerListFromRegistry(List);
      }
    }

    /// <summary>
    /// Registers with Owner through TComponentHelper, then sets the defaults.
    /// </summary>
    public TCustomConnectDialog(global::System.ComponentModel.Component Owner) : base()
    {
      TComponentHelper.Create(this, Owner);
      FRetries = 3;
      // Goes through the property rather than the field, so SetLabelSet also fills the six default
      // English texts.
      LabelSet = TLabelSet.lsEnglish;
      FStoreLogInfo = true;
      FUseServerHistory = true;
      FNeedConnect = true;
    }
    [BrowsableAttribute(false)]
    public TCustomDAConnection Connection
    {
      get
      {
        TCustomDAConnection result = FConnection;
        return result;
      }
    }
    [BrowsableAttribute(false)]
    public ushort Retries
    {
      get
      {
        ushort result = FRetries;
        return result;
      }
      set
      {
        FRetries = value;
      }
    }
    [BrowsableAttribute(false)]
    public bool SavePassword
    {
      get
      {
        bool result = FSavePassword;
        return result;
      }
      set
      {
        FSavePassword = value;
      }
    }
    [BrowsableAttribute(false)]
    public bool StoreLogInfo
    {
      get
      {
        bool result = FStoreLogInfo;
        return result;
      }
      set
      {
        FStoreLogInfo = value;
      }
    }
    [BrowsableAttribute(false)]
    public string DialogClass
    {
      get
      {
        string result = FDialogClass;
        return result;
      }
      set
      {
        FDialogClass = value;
      }
    }
    /// <summary>
    /// This setter and the five text setters below route through Set methods that also switch the
    /// label set to custom.
    /// </summary>
    [BrowsableAttribute(false)]
    public string Caption
    {
      get
      {
        string result = FCaption;
        return result;
      }
      set
      {
        SetCaption(value);
      }
    }
    [BrowsableAttribute(false)]
    public string UsernameLabel
    {
      get
      {
        string result = FUsernameLabel;
        return result;
      }
      set
      {
        SetUsernameLabel(value);
      }
    }
    [BrowsableAttribute(false)]
    public string PasswordLabel
    {
      get
      {
        string result = FPasswordLabel;
        return result;
      }
      set
      {
        SetPasswordLabel(value);
      }
    }
    [BrowsableAttribute(false)]
    public string ServerLabel
    {
      get
      {
        string result = FServerLabel;
        return result;
      }
      set
      {
        SetServerLabel(value);
      }
    }
    [BrowsableAttribute(false)]
    public string ConnectButton
    {
      get
      {
        string result = FConnectButton;
        return result;
      }
      set
      {
        SetConnectButton(value);
      }
    }
    [BrowsableAttribute(false)]
    public string CancelButton
    {
      get
      {
        string result = FCancelButton;
        return result;
      }
      set
      {
        SetCancelButton(value);
      }
    }
    [BrowsableAttribute(false)]
    public TLabelSet LabelSet
    {
      get
      {
        TLabelSet result = FLabelSet;
        return result;
      }
      set
      {
        SetLabelSet(value);
      }
    }
    [BrowsableAttribute(false)]
    public bool UseServerHistory
    {
      get
      {
        bool result = FUseServerHistory;
        return result;
      }
      set
      {
        FUseServerHistory = value;
      }
    }
    /// <summary>
    /// During csLoading the streamed label set is left alone. Texts read from a stream therefore do
    /// not turn a stored lsEnglish into lsCustom, whatever order the properties load in.
    /// </summary>
    internal void SetCaption(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FCaption = Value;
    }

    internal void SetUsernameLabel(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FUsernameLabel = Value;
    }

    internal void SetPasswordLabel(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FPasswordLabel = Value;
    }

    internal void SetServerLabel(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FServerLabel = Value;
    }

    internal void SetConnectButton(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FConnectButton = Value;
    }

    internal void SetCancelButton(string Value)
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
        FLabelSet = TLabelSet.lsCustom;
      FCancelButton = Value;
    }

    /// <summary>
    /// Descendants return the factory for their own enumerator type. The base asserts and then
    /// falls back to the base factory instance.
    /// </summary>
    protected internal virtual TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
    {
      Elrevia.Delphi.Units.System.Assert("Must be overrided", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas", 14219);
      TCRServerEnumerator.ServerEnumeratorFactory Result = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
      return Result;
    }

    /// <summary>
    /// Only a different reference replaces the field. Passing the current enumerator is a no-op,
    /// and the old instance is freed before the new one is stored.
    /// </summary>
    protected internal virtual void SetServerEnumerator(TCRServerEnumerator Value)
    {
      if (!object.Equals(FServerEnumerator, Value))
      {
        if (FServerEnumerator != null)
          FreeServerEnumerator();
        FServerEnumerator = Value;
      }
    }

    /// <summary>
    /// Builds a fresh enumerator from the descendant's factory and hands ownership to the dialog
    /// through SetServerEnumerator.
    /// </summary>
    protected internal void CreateServerEnumerator()
    {
      SetServerEnumerator(GetServerEnumeratorClass().CreateInstance() as TCRServerEnumerator);
    }

    /// <summary>
    /// The field is nulled even when nothing was freed, so later checks see no enumerator.
    /// </summary>
    protected internal void FreeServerEnumerator()
    {
      if (FServerEnumerator != null)
        FServerEnumerator.Free();
      FServerEnumerator = null;
    }

    /// <summary>
    /// IsInstanceOfType returns false for null, so this both creates a missing enumerator and
    /// replaces one of the wrong type.
    /// </summary>
    protected internal void CheckServerEnumerator()
    {
      if (!GetServerEnumeratorClass().InstanceType().IsInstanceOfType(FServerEnumerator))
      {
        FreeServerEnumerator();
        CreateServerEnumerator();
      }
    }

    /// <summary>
    /// Every value other than lsCustom, including lsEnglish, resets the texts to the same English
    /// strings. lsCustom keeps the current texts.
    /// </summary>
    protected internal virtual void SetLabelSet(TLabelSet Value)
    {
      FLabelSet = Value;
      if (Value == TLabelSet.lsCustom)
        return;
      FCaption = "Connect";
      FUsernameLabel = "Username";
      FPasswordLabel = "Password";
      FServerLabel = "Server";
      FConnectButton = "Connect";
      FCancelButton = "Cancel";
    }

    /// <summary>
    /// Each explicit interface member here forwards to a protected virtual method of the same name,
    /// so descendants override the virtual and the host interface still reaches it.
    /// </summary>
    void global::Elrevia.Vcl.IComponentHost.Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }
    /// <summary>
    /// The helper handles standard removal bookkeeping first. The Connection reference is then
    /// dropped, so Execute does not use a removed connection.
    /// </summary>
    protected internal virtual void Notification(global::System.ComponentModel.Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove && object.Equals(FConnection, AComponent))
        FConnection = null;
    }

    /// <summary>
    /// The base gives no default form class. Descendants may return one.
    /// </summary>
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    protected internal virtual ClassReference DefDialogClass()
    {
      ClassReference Result = null;
      return Result;
    }

    /// <summary>
    /// The base prefix is empty, so the paths below start with "Connect" unless a descendant
    /// supplies a root path.
    /// </summary>
    protected internal virtual string GetKeyPath()
    {
      string Result = "";
      return Result;
    }

    /// <summary>
    /// The base name under which server values are stored, also used as the prefix of the numbered
    /// history entries.
    /// </summary>
    protected internal virtual string GetServerStoreName()
    {
      string Result = "Server";
      return Result;
    }

    /// <summary>
    /// For example, GetKeyPath "Software\Vendor\" and title "MyApp" give
    /// "Software\Vendor\Connect\MyApp". Username and server are kept per application title.
    /// </summary>
    protected internal string GetApplicationKeyPath()
    {
      string Result = GetKeyPath() + "Connect\\" + Devart.Dac.Units.MemData.ApplicationTitle();
      return Result;
    }

    /// <summary>
    /// Unlike the application key, this path has no title, so the server history is shared across
    /// applications with the same prefix.
    /// </summary>
    protected internal virtual string GetServerListKeyPath()
    {
      string Result = GetKeyPath() + "Connect";
      return Result;
    }

    /// <summary>
    /// Does nothing when the connection has no server name, so an empty server is never placed at
    /// the top of the history.
    /// </summary>
    protected internal virtual void SaveServerListToRegistry()
    {
      if (Elrevia.Delphi.Units.System.CompareStr(Connection.Server, "") != 0)
      {
        TRegistry Registry = new TRegistry(131103u);
        try
        {
          // Owned here and freed in the inner finally, while the outer finally frees the registry
          // object.
          TStrings ServerList = new TStringList();
          try
          {
            // The existing history is read through the fallback lookup, possibly from the
            // "JallaRel" path, and written to GetServerListKeyPath() only. Older entries carry over
            // to the primary key.
            LoadServerListFromRegistry(ServerList);
            if (Registry.OpenKey(GetServerListKeyPath(), true))
            {
              int I;
              string serverStoreName = GetServerStoreName();
              // Gives value names such as "Server 1", "Server 2", built from the store name, a
              // space and the number.
              const string strFormat = "%s %d";

              // The current server always becomes entry 1.
              Registry.WriteString(Elrevia.Vcl.Units.SysUtils.Format(strFormat, new object[2]{serverStoreName, 1}), this.Connection.Server);
              int j = 2;
              // Earlier entries follow from number 2 in their old order, skipping any that match
              // the current server ignoring case. History ["A","B","C"] with server "b" is written
              // as b, A, C under numbers 1 to 3.
              for (I = 0; I <= ServerList.Count - 1; I++)
              {
                if (!Devart.Dac.Units.CRFunctions._SameText(ServerList[I], this.Connection.Server))
                {
                  Registry.WriteString(Elrevia.Vcl.Units.SysUtils.Format(strFormat, new object[2]{serverStoreName, j}), ServerList[I]);
                  ++j;
                }
              }
              Registry.CloseKey();
            }
          }
          finally
          {
            ServerList.Free();
          }
        }
        finally
        {
          Registry.Free();
        }
      }
    }

    /// <summary>
    /// Reads the numbered history into List and tries the fallback path when the primary key is
    /// missing.
    /// </summary>
    protected internal virtual void LoadServerListFromRegistry(TStrings List)
    {
      TRegistry Registry = new TRegistry(131103u);
      try
      {
        string KeyPath = GetServerListKeyPath();
        bool Exists = Registry.OpenKey(KeyPath, false);
        if (!Exists)
        {
          KeyPath = Elrevia.Vcl.Units.SysUtils.StringReplace(KeyPath, "Devart", "JallaRel", TReplaceFlags.rfIgnoreCase);
          Exists = Registry.OpenKey(KeyPath, false);
        }
        // List is cleared only when a key opened. With no key, the caller's List is left as it
        // was.
        if (Exists)
        {
          List.Clear();
          string ServerStoreName = GetServerStoreName();
          string strKeyFormat = "%s %d";
          // Reading stops at the first missing number. With "Server 1" and "Server 3" present,
          // only the first entry is loaded.
          for (int I = 1; Registry.ValueExists(Elrevia.Vcl.Units.SysUtils.Format(strKeyFormat, new object[2]{ServerStoreName, I})); ++I)
            List.Add(Registry.ReadString(Elrevia.Vcl.Units.SysUtils.Format(strKeyFormat, new object[2]{ServerStoreName, I})));
          Registry.CloseKey();
        }
      }
      finally
      {
        Registry.Free();
      }
    }

    /// <summary>
    /// Writes only the username and server into the already opened key. The password is never
    /// written here.
    /// </summary>
    protected internal virtual void SaveInfoToRegistry(TRegistry Registry)
    {
      Registry.WriteString("Username", Connection.Username);
      string ServerStoreName = GetServerStoreName();
      Registry.WriteString(ServerStoreName, Connection.Server);
    }

    /// <summary>
    /// Writes the connection fields directly, skipping the property setters. Each value is applied
    /// only if it exists in the key, so a missing value leaves the current field unchanged.
    /// </summary>
    protected internal virtual void LoadInfoFromRegistry(TRegistry Registry)
    {
      string ServerStoreName = GetServerStoreName();
      if (Registry.ValueExists("Username"))
        Connection.FUsername = Registry.ReadString("Username");
      if (Registry.ValueExists(ServerStoreName))
        Connection.FServer = Registry.ReadString(ServerStoreName);
    }

    [return: TComponentNameAttribute()]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    /// <summary>
    /// get_Name and set_Name expose the component name held by TComponentHelper as accessor
    /// methods.
    /// </summary>
    [return: TComponentNameAttribute()]
    public string get_Name()
    {
      string Result = GetName();
      return Result;
    }

    protected internal virtual void SetName([In][TComponentNameAttribute()] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void global::Elrevia.Vcl.IComponentHost.SetName(string NewName)
    {
      this.SetName(NewName);
    }
    public void set_Name([In][TComponentNameAttribute()] string NewName)
    {
      SetName(NewName);
    }
    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: VariantAttribute()]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }
    /// <summary>
    /// Tag storage lives in TComponentHelper. The property only forwards to GetTag and SetTag.
    /// </summary>
    [BrowsableAttribute(true)]
    [VariantAttribute()]
    public object Tag
    {
      [return: VariantAttribute()]
      get
      {
        object Result = GetTag();
        return Result;
      }
      [param: VariantAttribute()]
      set
      {
        SetTag(value);
      }
    }
    protected internal void SetTag([VariantAttribute()] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In][TComponentNameAttribute()] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    void global::Elrevia.Vcl.IPersistentObject.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void global::Elrevia.Vcl.IComponentHost.GetChildren(TGetChildProc Proc, global::System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }
    protected internal virtual void GetChildren(TGetChildProc Proc, global::System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    global::System.ComponentModel.Component global::Elrevia.Vcl.IComponentHost.GetChildOwner()
    {
      return this.GetChildOwner();
    }
    protected internal virtual global::System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }
        
    global::System.ComponentModel.Component global::Elrevia.Vcl.IComponentHost.GetChildParent()
    {
      return this.GetChildParent();
    }
    protected internal virtual global::System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    global::System.MarshalByRefObject global::Elrevia.Vcl.IPersistentObject.GetOwner()
    {
      return this.GetOwner();
    }
    protected internal virtual global::System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    /// <summary>
    /// Event handler that lets TComponentHelper react to disposal of a related object.
    /// </summary>
    protected internal void HandleDisposed(object Sender, global::System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    void global::Elrevia.Vcl.IComponentHost.Loaded()
    {
      this.Loaded();
    }
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void global::Elrevia.Vcl.IComponentHost.PaletteCreated()
    {
      this.PaletteCreated();
    }
    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void global::Elrevia.Vcl.IComponentHost.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }
    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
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

    void global::Elrevia.Vcl.IComponentHost.SetChildOrder(global::System.ComponentModel.Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }
    protected internal virtual void SetChildOrder(global::System.ComponentModel.Component Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void global::Elrevia.Vcl.IComponentHost.Updating()
    {
      this.Updating();
    }
    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void global::Elrevia.Vcl.IComponentHost.Updated()
    {
      this.Updated();
    }
    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void global::Elrevia.Vcl.IComponentHost.ValidateRename(global::System.ComponentModel.Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }
    protected internal virtual void ValidateRename(global::System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void global::Elrevia.Vcl.IComponentHost.ValidateContainer(global::System.ComponentModel.Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }
    protected internal virtual void ValidateContainer(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void global::Elrevia.Vcl.IComponentHost.ValidateInsert(global::System.ComponentModel.Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }
    protected internal virtual void ValidateInsert(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void global::Elrevia.Vcl.IComponentHost.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }
    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    /// <summary>
    /// The public component members from here on delegate directly to TComponentHelper with this
    /// instance.
    /// </summary>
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

    public global::System.ComponentModel.Component FindComponent([In]string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }

    public virtual global::System.ComponentModel.Component GetParentComponent()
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

    public void InsertComponent(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(global::System.ComponentModel.Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(global::System.ComponentModel.Component Value)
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

    public bool IsImplementorOf([In][IInterface()] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In][IInterface()] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(global::System.ComponentModel.Component Instance, [In]string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(global::System.ComponentModel.Component Instance, global::System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    void global::Elrevia.Vcl.IPersistentObject.AssignTo(global::System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }
    /// <summary>
    /// Copying to and from other persistent objects is handled by TPersistentHelper.
    /// </summary>
    protected internal virtual void AssignTo(global::System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    public virtual void Assign(global::System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Releases the object through TObjectHelper. Execute and the server list methods use this
    /// pattern on the registry and list objects they create.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// These static members take the dialog's class reference as Self, so Execute can read a class
    /// name from the object's metaclass.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(DialogMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(DialogMetaclass Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(DialogMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4u)]
    public static Type ClassInfo(DialogMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(DialogMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4u)]
    public static MemberInfo MethodAddress(DialogMetaclass Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(DialogMetaclass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Runs the type initializer of DBAccess, which holds the connect form hooks Execute reads,
    /// before this type is first used.
    /// </summary>
    static TCustomConnectDialog()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
    }

    #region Virtual Constructors
    [global::System.CLSCompliantAttribute(false)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class DialogMetaclass : ClassReference
    {
      /// <summary>
      /// The single class reference for TCustomConnectDialog, created by the static constructor.
      /// </summary>
      public static DialogMetaclass Instance;
      public DialogMetaclass() : base()
      {
        // Ties this class reference to the dialog type, so type queries through it resolve to
        // TCustomConnectDialog.
        FInstanceTypeHandle = typeof(TCustomConnectDialog).TypeHandle;
      }

      /// <summary>
      /// Creating Instance here and then running the dialog's type initializer makes both ready
      /// before either is used.
      /// </summary>
      static DialogMetaclass()
      {
        Instance = new DialogMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomConnectDialog).TypeHandle);
      }

      /// <summary>
      /// Builds a dialog registered with Owner. Descendant class references can override it to
      /// create their own dialog types.
      /// </summary>
      public virtual object CreateInstance(global::System.ComponentModel.Component Owner)
      {
        object Result = new TCustomConnectDialog(Owner);
        return Result;
      }

      /// <summary>
      /// Registry registration for the class reference is handled by TComponentHelper.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }

    #endregion
  }

}
