/*
 * Defines the abstract base for a database backend provider in UniDac. Each concrete provider
 * supplies the factories for its own driver layer through the abstract getters. It also keeps
 * per-provider option lists that turn string settings into property calls on driver objects.
 * SetObjectProps picks the option list that matches an object's runtime type and hands that list
 * the object's own SetProp callback. The lazily built option lists are shared for the provider's
 * lifetime and released in Dispose. The class-reference nested type gives each provider subclass
 * its name and a way to be instantiated.
 */
namespace Devart.UniDac
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.IO;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using Devart.Dac;

  [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
  public abstract partial class TUniProvider : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject {
    #region Methods
    
    /// <summary>
    /// Hides Component.Dispose with a virtual version so subclasses can extend cleanup. The
    /// Disposed_ flag makes any second call do nothing, so each option list is freed at most once.
    /// </summary>
    public new virtual void Dispose() {
      // Each Free call is null-conditional, so option lists that were never built by their lazy
      // getter are simply skipped.
      if (!Disposed_) {
        ((Elrevia.Vcl.TStrings)FConnectionOptions)?.Free();
        ((Elrevia.Vcl.TStrings)FSQLOptions)?.Free();
        ((Elrevia.Vcl.TStrings)FDataSetOptions)?.Free();
        ((Elrevia.Vcl.TStrings)FScriptOptions)?.Free();
        ((Elrevia.Vcl.TStrings)FLoaderOptions)?.Free();
        ((Elrevia.Vcl.TStrings)FDumpOptions)?.Free();
        // Runs the base component teardown only after the option lists are released; the flag is
        // set afterwards, so a throw from base.Dispose leaves the instance not marked as disposed.
        base.Dispose();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Each backend answers these with the class references of its own driver layer and its own
    /// option lists.
    /// </summary>
    public abstract Devart.Dac.TSQLParser.SqlParserClass GetParserClass();
    public abstract Devart.Dac.TCRConnectionParameters.ConnectionParametersMetaclass GetConnectionParametersClass();
    public abstract Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerFactory GetConnectionPoolingManagerClass();
    public abstract Devart.Dac.TCRConnection.ClassSelf GetConnectionClass();
    public abstract Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass();
    public abstract Devart.Dac.TCRTransaction.CrTransactionClassRef GetTransactionClass();
    public abstract Devart.Dac.TCRCommand.CommandFactory GetCommandClass();
    public abstract Devart.Dac.TCRRecordSet.CRRecordSetFactory GetRecordSetClass();
    public abstract Devart.Dac.TDADataSetService.DADataSetServiceFactory GetDataSetServiceClass();
    public abstract Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory GetScriptProcessorClass();
    public abstract Devart.Dac.TCRLoader.LoaderClassFactory GetLoaderClass();
    public abstract Devart.Dac.TDADumpProcessor.DumpProcessorFactory GetDumpProcessorClass();
    public abstract Devart.Dac.TCRMetaData.CRMetaDataFactory GetMetaDataClass();
    public abstract TConnectDialogService.ConnectDialogServiceFactory GetConnectDialogServiceClass();
    public abstract Devart.Dac.TDataTypesMap.DataTypesMapFactory GetDataTypesMap();
    public abstract TUniSqlFormatter.FormatterClassType GetSqlFormatterClass();
    /// <summary>
    /// These three lists back the connection-, command- and dataset-level branches of
    /// SetObjectProps, so a provider's answers decide which option names each driver object
    /// accepts.
    /// </summary>
    public abstract TOptionsList GetConnectionOptions();
    public abstract TOptionsList GetSQLOptions();
    public abstract TOptionsList GetDataSetOptions();

    /// <summary>
    /// Capability flags that callers check before they use a backend feature; the base answers
    /// stand unless a provider overrides them.
    /// </summary>
    public virtual bool IsDatabaseSupported() {
      bool Result = false;
      return Result;
    }
    
    public virtual bool IsPortSupported() {
      bool Result = false;
      return Result;
    }
    
    /// <summary>
    /// The default is false, meaning datasets of this provider do not ask for a transaction unless
    /// a subclass says so.
    /// </summary>
    public virtual bool IsDataSetNeedTransaction() {
      bool Result = false;
      return Result;
    }
    
    /// <summary>
    /// Unlike most of the neighbouring flags, in/out parameters and pooling default to supported
    /// (true).
    /// </summary>
    public virtual bool IsInOutParamSupported() {
      bool Result = true;
      return Result;
    }
    
    public virtual bool IsPoolingSupported() {
      bool Result = true;
      return Result;
    }
    
    /// <summary>
    /// Both of these flags default to false, so the extra work they guard is skipped for providers
    /// that do not override them.
    /// </summary>
    public virtual bool NeedRecreateProcCall() {
      bool Result = false;
      return Result;
    }
    
    public virtual bool NeedComplexUpdateFieldDefList() {
      bool Result = false;
      return Result;
    }
    
    /// <summary>
    /// Providers with no notification mechanism inherit a dummy alerter factory, so callers always
    /// get a usable factory rather than null.
    /// </summary>
    public virtual Devart.Dac.TCRAlerter.AlerterFactory GetAlerterClass() {
      // Uses the shared singleton instance of the dummy factory instead of creating a new one per
      // call.
      Devart.Dac.TCRAlerter.AlerterFactory Result = Devart.UniDac.TCRDummyAlerter.DummyAlerterFactory.Instance;
      return Result;
    }
    
    /// <summary>
    /// Maps a parameter's data type to the class reference of the object that will hold its value.
    /// It must stay in step with CreateParamObject, which builds instances for the same two types.
    /// </summary>
    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public virtual Elrevia.Delphi.ClassReference GetParamObjectClass(Devart.Dac.TDAParam Param) {
      Elrevia.Delphi.ClassReference Result;
      // Only two field types are handled: ftBlob maps to the compressed blob class and ftMemo to
      // the plain blob class. Any other DataType, for example ftString, raises the localized
      // unknown-data-type message.
      switch (Param.DataType) {
        case Elrevia.Vcl.TFieldType.ftBlob: Result = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance; 
        break;
        case Elrevia.Vcl.TFieldType.ftMemo: Result = Devart.Dac.TBlob.BlobFactory.Instance; 
        break;
        // Loads the message text from the DAConsts resource unit, so the wording follows the
        // resource strings rather than a literal.
        default: throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
      }
      return Result;
    }
    
    /// <summary>
    /// Builds the value holder for a blob-like parameter, using the same type split as
    /// GetParamObjectClass. The false argument goes to both the TCompressedBlob and TBlob
    /// constructors.
    /// </summary>
    public virtual Devart.Dac.TSharedObject CreateParamObject(Devart.Dac.TDAParam Param) {
      Devart.Dac.TSharedObject Result;
      switch (Param.DataType) {
        case Elrevia.Vcl.TFieldType.ftBlob: Result = new TCompressedBlob(false); 
        break;
        case Elrevia.Vcl.TFieldType.ftMemo: Result = new TBlob(false); 
        break;
        // A parameter whose type has no case here fails with the same message as
        // GetParamObjectClass, so an unsupported type is rejected the same way by both methods.
        default: throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
      }
      return Result;
    }
    
    /// <summary>
    /// Dispatches on the runtime type of Obj. Each branch pairs one option list with a delegate
    /// bound to Obj's own SetProp, and ImportOptions applies the Options strings through that
    /// delegate. SetAllProps is passed through unchanged. An object that matches no branch is left
    /// untouched, with no error.
    /// </summary>
    public virtual void SetObjectProps(object Obj, Elrevia.Vcl.TStrings Options, bool SetAllProps) {
      // The checks run top to bottom and the first match wins, so if one listed type derived from
      // another, moving a branch would change which option list is used.
      if (Obj is Devart.Dac.TCRConnection) {
        GetConnectionOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRConnection).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRConnectionParameters) {
        // Connection parameters, the server enumerator and the connect dialog service all read the
        // connection option list. The same connection-level option strings therefore configure
        // each of them.
        GetConnectionOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRConnectionParameters).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRServerEnumerator) {
        GetConnectionOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRServerEnumerator).SetProp), SetAllProps);
      }
      else if (Obj is TConnectDialogService) {
        GetConnectionOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as TConnectDialogService).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRCommand) {
        // Commands read the SQL option list rather than the dataset list.
        GetSQLOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRCommand).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRRecordSet) {
        // A record set is configured twice: first through its own SetProp, then the same dataset
        // options go to the command from GetCommand through the command's SetProp. Both objects
        // therefore see every dataset option.
        GetDataSetOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRRecordSet).SetProp), SetAllProps);
        // GetCommand is called twice on this line, once for the target object and once to bind the
        // delegate. Both calls need to return the same command for the options to land on one
        // object.
        GetDataSetOptions().ImportOptions(Options, (Obj as Devart.Dac.TCRRecordSet).GetCommand(), new TSetPropFunc((Obj as Devart.Dac.TCRRecordSet).GetCommand().SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TDADataSetService) {
        GetDataSetOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TDADataSetService).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TDAScriptProcessor) {
        // Script processors, loaders, dump processors and alerters each use their own lazily built
        // list from the getters below, not one of the abstract ones.
        GetScriptOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TDAScriptProcessor).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRLoader) {
        GetLoaderOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRLoader).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TDADumpProcessor) {
        GetDumpOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TDADumpProcessor).SetProp), SetAllProps);
      }
      else if (Obj is Devart.Dac.TCRAlerter) {
        GetAlerterOptions().ImportOptions(Options, Obj, new TSetPropFunc((Obj as Devart.Dac.TCRAlerter).SetProp), SetAllProps);
      }
    }
    
    /// <summary>
    /// Builds the list on first use and keeps it in FScriptOptions, so later calls return the same
    /// instance. The list is named after the provider name from this instance's class reference.
    /// </summary>
    public virtual TOptionsList GetScriptOptions() {
      // If ClassType() does not return a UniProviderClass, the as-cast yields null and the
      // GetProviderName call throws NullReferenceException.
      if (FScriptOptions == null) FScriptOptions = new TOptionsList((this.ClassType() as TUniProvider.UniProviderClass).GetProviderName());
      TOptionsList Result = FScriptOptions;
      return Result;
    }
    
    /// <summary>
    /// Works the same lazy, build-once way as GetScriptOptions, caching the list in FLoaderOptions.
    /// </summary>
    public virtual TOptionsList GetLoaderOptions() {
      if (FLoaderOptions == null) FLoaderOptions = new TOptionsList((this.ClassType() as TUniProvider.UniProviderClass).GetProviderName());
      TOptionsList Result = FLoaderOptions;
      return Result;
    }
    
    /// <summary>
    /// Works the same lazy, build-once way as GetScriptOptions, caching the list in FDumpOptions.
    /// </summary>
    public virtual TOptionsList GetDumpOptions() {
      if (FDumpOptions == null) FDumpOptions = new TOptionsList((this.ClassType() as TUniProvider.UniProviderClass).GetProviderName());
      TOptionsList Result = FDumpOptions;
      return Result;
    }
    
    /// <summary>
    /// Works the same lazy, build-once way as GetScriptOptions, caching the list in
    /// FAlerterOptions.
    /// </summary>
    public virtual TOptionsList GetAlerterOptions() {
      if (FAlerterOptions == null) FAlerterOptions = new TOptionsList((this.ClassType() as TUniProvider.UniProviderClass).GetProviderName());
      TOptionsList Result = FAlerterOptions;
      return Result;
    }
    
    /// <summary>
    /// Gives the default schema for table names; the base answer is an empty string unless a
    /// provider overrides it.
    /// </summary>
    public virtual string DefaultTableSchema() {
      string Result = "";
      return Result;
    }
    
    #region TComponent inherited methods copies
    /// <summary>
    /// Each member in this region forwards to TComponentHelper with this as the target, giving the
    /// class component behaviour without inheriting from a component base class.
    /// </summary>
    [return: TComponentName]
    protected internal string GetName() => TComponentHelper.GetName(this);
    
    /// <summary>
    /// Name is exposed as SpecialName get_/set_ accessor methods, and both go through the virtual
    /// GetName/SetName path.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return: TComponentName]
    public  string get_Name() {
      string Result = GetName();;
      return Result;
    }
    
    protected internal virtual void SetName([In][TComponentName] string NewName) => TComponentHelper.SetName(this, NewName);
    
    /// <summary>
    /// The explicit IComponentHost members route to the protected virtual methods. Callers that
    /// hold the interface therefore still reach subclass overrides.
    /// </summary>
    void IComponentHost.SetName(string NewName) => SetName(NewName);

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Name([In][TComponentName]string NewName) {
      SetName(NewName);
    }
    
    /// <summary>
    /// Tells the streaming layer whether Name should be written, a decision left entirely to the
    /// helper.
    /// </summary>
    public bool stored_Name() => TComponentHelper.stored_Name(this);
    
    [return: Variant]
    protected internal object GetTag() => TComponentHelper.GetTag(this);

    /// <summary>
    /// Tag is an untyped variant value stored through the helper and shown in the designer because
    /// of the Browsable attribute.
    /// </summary>
    [System.ComponentModel.Browsable(true)][Variant]
    public  object Tag {
      [return: Variant]get {
        object Result = GetTag();;
        return Result;
      }
      
      [param: Variant]set {
        SetTag(value);;
      }
    }

    protected internal void SetTag([Variant]object Value) => TComponentHelper.SetTag(this, Value);

    protected internal void ChangeName([In][TComponentName]string NewName) => TComponentHelper.ChangeName(this, NewName);

    /// <summary>
    /// Subclasses can override DefineProperties to stream extra data. The IPersistentObject route
    /// below still reaches those overrides.
    /// </summary>
    protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) => TComponentHelper.DefineProperties(this, Filer);

    void IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer) => DefineProperties(Filer);
    
    protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) => TComponentHelper.GetChildren(this, Proc, Root);

    void IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) => GetChildren(Proc, Root);
    
    protected internal virtual System.ComponentModel.Component GetChildOwner() => TComponentHelper.GetChildOwner(this);

    System.ComponentModel.Component IComponentHost.GetChildOwner() => GetChildOwner();

    protected internal virtual System.ComponentModel.Component GetChildParent() => TComponentHelper.GetChildParent(this);

    System.ComponentModel.Component IComponentHost.GetChildParent() => GetChildParent();

    protected internal virtual System.MarshalByRefObject GetOwner() => TComponentHelper.GetOwner(this);

    System.MarshalByRefObject IPersistentObject.GetOwner() => GetOwner();

    protected internal Elrevia.Vcl.TComponentSite GetSiteObject() => TComponentHelper.GetSiteObject(this);

    /// <summary>
    /// Matches the shape of an EventHandler, so it can be attached directly to a Disposed event.
    /// </summary>
    protected internal void HandleDisposed(object Sender, System.EventArgs Args) => TComponentHelper.HandleDisposed(this, Sender, Args);

    protected internal virtual void Loaded() => TComponentHelper.Loaded(this);

    void IComponentHost.Loaded() => Loaded();

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);

    void IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation) => Notification(AComponent, Operation);
    
    protected internal virtual void PaletteCreated() => TComponentHelper.PaletteCreated(this);
    
    void IComponentHost.PaletteCreated() => PaletteCreated();

    protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader) => TComponentHelper.ReadState(this, Reader);

    void IComponentHost.ReadState(Elrevia.Vcl.TReader Reader) => ReadState(Reader);

    protected internal void SetAncestor(bool Value) => TComponentHelper.SetAncestor(this, Value);

    /// <summary>
    /// SetChildren defaults to true, so by default the designing state is passed on to owned
    /// components too.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) => TComponentHelper.SetDesigning(this, Value, SetChildren);

    protected internal void SetInline(bool Value) => TComponentHelper.SetInline(this, Value);

    protected internal void SetDesignInstance(bool Value) => TComponentHelper.SetDesignInstance(this, Value);

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) => TComponentHelper.SetChildOrder(this, Child, Order);

    void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order) => SetChildOrder(Child, Order);

    protected internal virtual void Updating() => TComponentHelper.Updating(this);

    void IComponentHost.Updating() => Updating();
    
    protected internal virtual void Updated() => TComponentHelper.Updated(this);

    void IComponentHost.Updated() => Updated();

    protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName) => TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);

    void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) => ValidateRename(AComponent, CurName, NewName);
    
    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) => TComponentHelper.ValidateContainer(this, AComponent);

    void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent) => ValidateContainer(AComponent);
    
    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) => TComponentHelper.ValidateInsert(this, AComponent);

    void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent) => ValidateInsert(AComponent);
    
    protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer) => TComponentHelper.WriteState(this, Writer);

    void IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer) => WriteState(Writer);

    // TComponent constructors    
    public TUniProvider(System.ComponentModel.Component AOwner) => TComponentHelper.Create(this, AOwner);

    /// <summary>
    /// The public TComponent operations below forward to the helper in the same way, so ownership,
    /// lookup and notifications are handled by TComponentHelper.
    /// </summary>
    public void DestroyComponents() => TComponentHelper.DestroyComponents(this);

    public void Destroying() => TComponentHelper.Destroying(this);

    public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action) => TComponentHelper.ExecuteAction(this, Action);

    public System.ComponentModel.Component FindComponent([In]string AName) => TComponentHelper.FindComponent(this, AName);

    public void FreeNotification(System.ComponentModel.Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

    /// <summary>
    /// Returning an enumerator lets foreach walk the components owned by this provider.
    /// </summary>
    public Elrevia.Vcl.TComponentEnumerator GetEnumerator() => TComponentHelper.GetEnumerator(this);
    
    public virtual System.ComponentModel.Component GetParentComponent() => TComponentHelper.GetParentComponent(this);

    public virtual string GetNamePath() => TComponentHelper.GetNamePath(this);

    public virtual bool HasParent() => TComponentHelper.HasParent(this);

    public void InsertComponent(System.ComponentModel.Component AComponent) => TComponentHelper.InsertComponent(this, AComponent);

    public void RemoveComponent(System.ComponentModel.Component AComponent) => TComponentHelper.RemoveComponent(this, AComponent);
    
    public virtual void SetParentComponent(System.ComponentModel.Component Value) => TComponentHelper.SetParentComponent(this, Value);

    public void SetSubComponent(bool IsSubComponent) => TComponentHelper.SetSubComponent(this, IsSubComponent);

    public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action) => TComponentHelper.UpdateAction(this, Action);

    public bool IsImplementorOf([In][IInterface] object I) => TComponentHelper.IsImplementorOf(this, I);

    public bool ReferenceInterface([In][IInterface] object I, Elrevia.Vcl.TOperation Operation) => TComponentHelper.ReferenceInterface(this, I, Operation);
    
    // TComponent static methods
    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In]string NewName) => TComponentHelper.ChangeComponentName(Instance, NewName);
    
    /// <summary>
    /// The static helpers act on any component passed in, not on this provider.
    /// </summary>
    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) => TComponentHelper.SetComponentParent(Instance, Parent);
    
    // TPersistent methods
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);

    /// <summary>
    /// Explicit interface routing so that persistence code calling through IPersistentObject
    /// reaches an overridden AssignTo.
    /// </summary>
    void IPersistentObject.AssignTo(System.MarshalByRefObject Dest) => AssignTo(Dest);
    
    public virtual void Assign(System.MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);

    public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);
    #endregion

    // TObject methods
    public void Free() => TObjectHelper.Free(this);

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public Elrevia.Delphi.ClassReference ClassType() => TObjectHelper.ClassType(this);

    public static string ClassName(TUniProvider.UniProviderClass Self) => TObjectHelper.ClassName(Self);

    public static bool ClassNameIs(TUniProvider.UniProviderClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

    [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
    public static Elrevia.Delphi.ClassReference ClassParent(TUniProvider.UniProviderClass Self) => TObjectHelper.ClassParent(Self);

    public static System.Type ClassInfo(TUniProvider.UniProviderClass Self) => TObjectHelper.ClassInfo(Self);

    public static bool InheritsFrom(TUniProvider.UniProviderClass Self, Elrevia.Delphi.ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

    public static System.Reflection.MemberInfo MethodAddress(TUniProvider.UniProviderClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

    public static string MethodName(TUniProvider.UniProviderClass Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

    /// <summary>
    /// Forces the class constructor of the UniProvider unit type to run before TUniProvider is
    /// first used, so unit-level setup is done by then.
    /// </summary>
    static TUniProvider() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
    }

    /// <summary>
    /// The parameterless constructor skips TComponentHelper.Create, so no owner is registered for
    /// an instance built this way.
    /// </summary>
    public TUniProvider() {
    }
    #endregion
    #region Class Methods and Operators
    /// <summary>
    /// The class-reference type for TUniProvider; provider subclasses supply their own references
    /// to report their names and build instances.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class UniProviderClass : Elrevia.Delphi.ClassReference {
      /// <summary>
      /// Ties the reference to the TUniProvider type handle, which the class-reference base uses to
      /// know which type it describes.
      /// </summary>
      public UniProviderClass() : base() {
        FInstanceTypeHandle = typeof(TUniProvider).TypeHandle;
      }
      /// <summary>
      /// The shared reference instance, built once in the static constructor.
      /// </summary>
      public static readonly UniProviderClass DefaultClassParent;

      /// <summary>
      /// Creates the default reference, then makes sure TUniProvider's own static constructor (and
      /// through it the unit setup) has run.
      /// </summary>
      static UniProviderClass() {
        DefaultClassParent = new UniProviderClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniProvider).TypeHandle);
      }

      /// <summary>
      /// The base reference answers with an empty name after the assertion call. The lazy
      /// option-list getters name their lists from whatever this returns for the instance's class
      /// reference.
      /// </summary>
      public virtual string GetProviderName() {
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\UniProvider.pas", 317);
        string Result = "";
        return Result;
      }
      
      /// <summary>
      /// Passes registration of the class and program IDs straight to the component helper.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) => TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);

      public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
        object Result = System.Activator.CreateInstance(typeof(TUniProvider), new object[] { AOwner });
        return Result;
      }

      public virtual object CreateInstance() {
        object Result = System.Activator.CreateInstance(typeof(TUniProvider));
        return Result;
      }
    }
    #endregion
  }
}
