/*
 * Defines the spreadsheet component a report talks to and the alert record used for conditional
 * cell formats. TmrTableur is abstract: its public calls for connecting, read-only opening,
 * disconnecting, reading zone values and dropping the backup sheet each pass to internal methods
 * such as InterneSeConnecter, Figer, Defiger and GetValeurZoneTestAlignement, which subclasses
 * supply. All its component, persistence and object plumbing passes straight to TComponentHelper,
 * TPersistentHelper or TObjectHelper. TmrAlerte holds an operator, two text values, two numeric
 * values, an owned TmrFormatCellule, a style name and a display flag, and can clone itself. Each
 * class has a metaclass for class-level calls, and static constructors force the unit initializer
 * to run first.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrFormatCellule
{
  [TUnitName("mrFormatCellule")]
  public abstract partial class TmrTableur : System.ComponentModel.Component, IComponentHost, IPersistentObject
  {
    /// <summary>
    /// The report passed in becomes the component's owner through TComponentHelper.Create, so it is
    /// the parent in the ownership chain.
    /// </summary>
    public TmrTableur(mrOwnerFiltre.TmrOwnerFiltre aReport)
    {
      //Original: Create(aReport: mrOwnerFiltre.TmrOwnerFiltre)
      TComponentHelper.Create(this,aReport);
    }
    
    /// <summary>
    /// Liberer calls Free, which goes to TObjectHelper.Free.
    /// </summary>
    public void Liberer()
    {
      //Original: Free()
      Free();
    }
    
    /// <summary>
    /// Both optional arguments keep their defaults: with SeConnecter(true) the new-instance flag is
    /// false and the file name is empty. The third argument of InterneSeConnecter is always false
    /// here, unlike OuvrirLectureSeule.
    /// </summary>
    public void SeConnecter(bool aIsAFiger,  [DefaultParameterValue(false)] bool aIsNewInstance,  [DefaultParameterValue("")] string aFichier)
    {
      //Original: SeConnecter(aIsAFiger: Boolean; aIsNewInstance: Boolean = False; aFichier: String = '')
      InterneSeConnecter(aIsNewInstance,aFichier,false);
      // Figer runs only when asked and only after InterneSeConnecter has returned, so it acts on
      // the connection just made; if the connection throws, Figer is never reached.
      if(aIsAFiger)
      {
        Figer();
      }
    }
    
    /// <summary>
    /// Unlike SeConnecter, this forces the new-instance flag to true, passes true as the third
    /// argument, and never calls Figer.
    /// </summary>
    public void OuvrirLectureSeule([DefaultParameterValue("")] string aFichier)
    {
      //Original: OuvrirLectureSeule(aFichier: String = '')
      InterneSeConnecter(true,aFichier,true);
    }
    
    public void SeDeconnecter()
    {
      //Original: SeDeconnecter()
      Defiger();
      // This is the reverse of SeConnecter's order: Defiger runs first and the disconnect comes
      // last. Defiger is called even when the connection was made without Figer, so it must
      // tolerate that state.
      InterneSeDeconnecter();
    }
    
    public void GetRangeCommentaireReportFeuilleEC(TmrRangeList aList)
    {
      //Original: GetRangeCommentaireReportFeuilleEC(aList: mrRange.TmrRangeList)
      TmrFeuille feuille;
      
      // GetFeuilleEC hands back a sheet object that this method must release. The caller owns
      // aList and only receives entries in it.
      feuille = GetFeuilleEC();
      GetRangeCommentaireReportFeuille(aList,feuille);
      // The sheet is released only after GetRangeCommentaireReportFeuille has filled the list, so
      // the list must not rely on the sheet object staying alive.
      feuille.Liberer();
    }
    
    public string GetValeurZone(string aNomZone,  TmrRange aCellule,  bool aIsCommaText,  mrConstante.TCalculType aCalculType,  bool aIsAlignedHorizontalPossible,  bool aIsAlignedVerticalPossible,  bool aIsFormule)
    {
      string result;
      bool aIsFigerCalcul;

      //Original: GetValeurZone(aNomZone: String; aCellule: mrRange.TmrRange; aIsCommaText: Boolean; aCalculType: mrConstante.TCalculType; aIsAlignedHorizontalPossible: Boolean; aIsAlignedVerticalPossible: Boolean; aIsFormule: Boolean): String
      result = GetValeurZoneTestAlignement(aNomZone,aCellule,aIsCommaText,aCalculType,aIsAlignedHorizontalPossible,aIsAlignedVerticalPossible,aIsFormule,out aIsFigerCalcul);
      return result;
    }
    
    public void SupprimerSheetSauvegarde(mrProjet.TmrProjet aProjet)
    {
      // Set only by the dialog through its ref parameter.
      bool aIsPasAfficher;

      //Original: SupprimerSheetSauvegarde(aProjet: mrProjet.TmrProjet)
      if((!mrReport.TmrReport.ClassGetIsSauvegarde(mrReport.TmrReport.TmrReportFactory.reportFactoryInstance)) && mrReport.TmrReport.ClassGetIsMajWorkbook(mrReport.TmrReport.TmrReportFactory.reportFactoryInstance) && (aProjet != null) && ((mrProjetBuilder.TmrProjetBuilder)(aProjet)).mrPreferenceBuilder.IsSauvegardeMessageAvertissement)
      {
        // Starts false so that, unless the dialog changes it, the preference is left alone.
        aIsPasAfficher = false;
        // The buttons argument is a bit set built by shifting 1 by the ordinal of mbOK, so it
        // holds the OK button only. rs_NePlusAfficher is the label tied to the ref flag.
        mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_MiseAJourWorkbookSansSauvegarde,TMsgDlgType.mtInformation,(TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK),0,mrResourceString.Units.mrResourceString.rs_NePlusAfficher,ref aIsPasAfficher);
        // When the flag comes back true, the preference is switched off and saved at once, so
        // later calls skip the dialog even in a new session that reloads the preferences.
        if(aIsPasAfficher)
        {
          ((mrProjetBuilder.TmrProjetBuilder)(aProjet)).mrPreferenceBuilder.IsSauvegardeMessageAvertissement = false;
          ((mrProjetBuilder.TmrProjetBuilder)(aProjet)).mrPreferenceBuilder.Sauver();
        }
      }
      // Runs in every case, whether or not the warning was shown.
      InterneSupprimerSheetSauvegarde();
    }
    
    /// <summary>
    /// Name, Tag, ownership, streaming and validation members below all forward to
    /// TComponentHelper, which holds the behaviour; these methods only give it this instance.
    /// </summary>
    [return: TComponentName()]
    protected internal string GetName()
    {
      string result;

      //Original: GetName(): String
      result = TComponentHelper.GetName(this);
      return result;
    }
    
    [return: TComponentName()]
    public string get_Name()
    {
      string result;

      //Original: get_Name(): String
      result = GetName();
      return result;
    }
    
    protected internal virtual void SetName([In()] [TComponentName()] string NewName)
    {
      //Original: SetName(const NewName: String)
      TComponentHelper.SetName(this,NewName);
    }
    
    /// <summary>
    /// Explicit interface members route to the protected virtual methods, so an override in a
    /// subclass is also reached when the helper calls through IComponentHost or IPersistentObject.
    /// </summary>
    void IComponentHost.SetName(string NewName)
    {
      SetName(NewName);
    }
    
    public void set_Name([In()] [TComponentName()] string NewName)
    {
      //Original: set_Name(const NewName: String)
      //Original: SetName(const NewName: String)
      SetName(NewName);
    }
    
    public bool stored_Name()
    {
      bool result;

      //Original: stored_Name(): Boolean
      result = TComponentHelper.stored_Name(this);
      return result;
    }
    
    [return: Variant()]
    protected internal object GetTag()
    {
      object result;

      //Original: GetTag(): Variant
      result = TComponentHelper.GetTag(this);
      return result;
    }
    
    /// <summary>
    /// Tag is a Variant stored through GetTag and SetTag on the helper, and the property is shown
    /// in the designer's property browser.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [Variant()]
    public object Tag
    {
      [return: Variant()]
      get
      {
        object result;

        //Original: GetTag(): Variant
        result = GetTag();
        return result;
      }
      [param: Variant()]
      set
      {
        //Original: SetTag(Value: Variant)
        SetTag(value);
      }
    }
    
    protected internal void SetTag([Variant()] object Value)
    {
      //Original: SetTag(Value: Variant)
      TComponentHelper.SetTag(this,Value);
    }
    
    protected internal void ChangeName([In()] [TComponentName()] string NewName)
    {
      //Original: ChangeName(const NewName: String)
      TComponentHelper.ChangeName(this,NewName);
    }
    
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      //Original: DefineProperties(Filer: Elrevia.Vcl.TFiler)
      TComponentHelper.DefineProperties(this,Filer);
    }
    
    /// <summary>
    /// Same routing as the IComponentHost members, here for IPersistentObject.
    /// </summary>
    void IPersistentObject.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }
    
    protected internal virtual void GetChildren(TGetChildProc Proc,  Component Root)
    {
      TComponentHelper.GetChildren(this,Proc,Root);
    }
    
    void IComponentHost.GetChildren(TGetChildProc Proc,  Component Root)
    {
      GetChildren(Proc,Root);
    }
    
    protected internal virtual Component GetChildOwner()
    {
      Component result;

      result = TComponentHelper.GetChildOwner(this);
      return result;
    }
    
    Component IComponentHost.GetChildOwner()
    {
      return GetChildOwner();
    }
    
    protected internal virtual Component GetChildParent()
    {
      Component result;

      result = TComponentHelper.GetChildParent(this);
      return result;
    }
    
    Component IComponentHost.GetChildParent()
    {
      return GetChildParent();
    }
    
    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      System.MarshalByRefObject result;

      result = TComponentHelper.GetOwner(this);
      return result;
    }
    
    System.MarshalByRefObject IPersistentObject.GetOwner()
    {
      return GetOwner();
    }
    
    protected internal TComponentSite GetSiteObject()
    {
      TComponentSite result;

      //Original: GetSiteObject(): Elrevia.Vcl.TComponentSite
      result = TComponentHelper.GetSiteObject(this);
      return result;
    }
    
    protected internal void HandleDisposed(object Sender,  System.EventArgs Args)
    {
      //Original: HandleDisposed(Sender: System.TObject; Args: System.EventArgs)
      TComponentHelper.HandleDisposed(this,Sender,Args);
    }
    
    /// <summary>
    /// Loaded is virtual; subclasses that override it should still reach this base call so the
    /// helper's load handling runs.
    /// </summary>
    protected internal virtual void Loaded()
    {
      //Original: Loaded()
      TComponentHelper.Loaded(this);
    }
    
    void IComponentHost.Loaded()
    {
      Loaded();
    }
    
    protected internal virtual void Notification(Component AComponent,  Elrevia.Vcl.TOperation Operation)
    {
      TComponentHelper.Notification(this,AComponent,Operation);
    }
    
    void IComponentHost.Notification(Component AComponent,  Elrevia.Vcl.TOperation Operation)
    {
      Notification(AComponent,Operation);
    }
    
    protected internal virtual void PaletteCreated()
    {
      //Original: PaletteCreated()
      TComponentHelper.PaletteCreated(this);
    }
    
    void IComponentHost.PaletteCreated()
    {
      PaletteCreated();
    }
    
    protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
    {
      //Original: ReadState(Reader: Elrevia.Vcl.TReader)
      TComponentHelper.ReadState(this,Reader);
    }
    
    void IComponentHost.ReadState(Elrevia.Vcl.TReader Reader)
    {
      ReadState(Reader);
    }
    
    protected internal void SetAncestor(bool Value)
    {
      //Original: SetAncestor(Value: Boolean)
      TComponentHelper.SetAncestor(this,Value);
    }
    
    /// <summary>
    /// SetChildren defaults to true, so by default the designing state is passed on to the
    /// component's children as well.
    /// </summary>
    protected internal void SetDesigning(bool Value,  [DefaultParameterValue(true)] bool SetChildren)
    {
      //Original: SetDesigning(Value: Boolean; SetChildren: Boolean = True)
      TComponentHelper.SetDesigning(this,Value,SetChildren);
    }
    
    protected internal void SetInline(bool Value)
    {
      //Original: SetInline(Value: Boolean)
      TComponentHelper.SetInline(this,Value);
    }
    
    protected internal void SetDesignInstance(bool Value)
    {
      //Original: SetDesignInstance(Value: Boolean)
      TComponentHelper.SetDesignInstance(this,Value);
    }
    
    protected internal virtual void SetChildOrder(Component Child,  int Order)
    {
      TComponentHelper.SetChildOrder(this,Child,Order);
    }
    
    void IComponentHost.SetChildOrder(Component Child,  int Order)
    {
      SetChildOrder(Child,Order);
    }
    
    protected internal virtual void Updating()
    {
      //Original: Updating()
      TComponentHelper.Updating(this);
    }
    
    void IComponentHost.Updating()
    {
      Updating();
    }
    
    protected internal virtual void Updated()
    {
      //Original: Updated()
      TComponentHelper.Updated(this);
    }
    
    void IComponentHost.Updated()
    {
      Updated();
    }
    
    protected internal virtual void ValidateRename(Component AComponent,  [In()] string CurName,  [In()] string NewName)
    {
      TComponentHelper.ValidateRename(this,AComponent,CurName,NewName);
    }
    
    void IComponentHost.ValidateRename(Component AComponent,  string CurName,  string NewName)
    {
      ValidateRename(AComponent,CurName,NewName);
    }
    
    protected internal virtual void ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this,AComponent);
    }
    
    void IComponentHost.ValidateContainer(Component AComponent)
    {
      ValidateContainer(AComponent);
    }
    
    protected internal virtual void ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this,AComponent);
    }
    
    void IComponentHost.ValidateInsert(Component AComponent)
    {
      ValidateInsert(AComponent);
    }
    
    protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
    {
      //Original: WriteState(Writer: Elrevia.Vcl.TWriter)
      TComponentHelper.WriteState(this,Writer);
    }
    
    void IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer)
    {
      WriteState(Writer);
    }
    
    /// <summary>
    /// DestroyComponents and Destroying reach the helper directly and are not virtual, so
    /// subclasses cannot intercept them.
    /// </summary>
    public void DestroyComponents()
    {
      //Original: DestroyComponents()
      TComponentHelper.DestroyComponents(this);
    }
    
    public void Destroying()
    {
      //Original: Destroying()
      TComponentHelper.Destroying(this);
    }
    
    public virtual bool ExecuteAction(TBasicAction Action)
    {
      bool result;

      //Original: ExecuteAction(Action: Elrevia.Vcl.TBasicAction): Boolean
      result = TComponentHelper.ExecuteAction(this,Action);
      return result;
    }
    
    public Component FindComponent([In()] string AName)
    {
      Component result;

      result = TComponentHelper.FindComponent(this,AName);
      return result;
    }
    
    public void FreeNotification(Component AComponent)
    {
      TComponentHelper.FreeNotification(this,AComponent);
    }
    
    public void RemoveFreeNotification(Component AComponent)
    {
      TComponentHelper.RemoveFreeNotification(this,AComponent);
    }
    
    public TComponentEnumerator GetEnumerator()
    {
      TComponentEnumerator result;

      //Original: GetEnumerator(): Elrevia.Vcl.TComponentEnumerator
      result = TComponentHelper.GetEnumerator(this);
      return result;
    }
    
    public virtual Component GetParentComponent()
    {
      Component result;

      result = TComponentHelper.GetParentComponent(this);
      return result;
    }
    
    public virtual string GetNamePath()
    {
      string result;

      //Original: GetNamePath(): String
      result = TComponentHelper.GetNamePath(this);
      return result;
    }
    
    public virtual bool HasParent()
    {
      bool result;

      //Original: HasParent(): Boolean
      result = TComponentHelper.HasParent(this);
      return result;
    }
    
    public void InsertComponent(Component AComponent)
    {
      TComponentHelper.InsertComponent(this,AComponent);
    }
    
    public void RemoveComponent(Component AComponent)
    {
      TComponentHelper.RemoveComponent(this,AComponent);
    }
    
    public virtual void SetParentComponent(Component Value)
    {
      TComponentHelper.SetParentComponent(this,Value);
    }
    
    public void SetSubComponent(bool IsSubComponent)
    {
      //Original: SetSubComponent(IsSubComponent: Boolean)
      TComponentHelper.SetSubComponent(this,IsSubComponent);
    }
    
    public virtual bool UpdateAction(TBasicAction Action)
    {
      bool result;

      //Original: UpdateAction(Action: Elrevia.Vcl.TBasicAction): Boolean
      result = TComponentHelper.UpdateAction(this,Action);
      return result;
    }
    
    public bool IsImplementorOf([In()] [IInterface()] object I)
    {
      bool result;

      //Original: IsImplementorOf(const I: System.IInterface): Boolean
      result = TComponentHelper.IsImplementorOf(this,I);
      return result;
    }
    
    public bool ReferenceInterface([In()] [IInterface()] object I,  TOperation Operation)
    {
      bool result;

      //Original: ReferenceInterface(const I: System.IInterface; Operation: Elrevia.Vcl.TOperation): Boolean
      result = TComponentHelper.ReferenceInterface(this,I,Operation);
      return result;
    }
    
    /// <summary>
    /// These static helpers act on any Component instance, not on this one.
    /// </summary>
    public static void ChangeComponentName(Component Instance,  [In()] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance,NewName);
    }
    
    public static void SetComponentParent(Component Instance,  Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance,Parent);
    }
    
    /// <summary>
    /// Assign and AssignTo use TPersistentHelper rather than TComponentHelper.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this,Dest);
    }
    
    void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }
    
    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this,Source);
    }
    
    public virtual IDesignerNotify GetRootDesigner()
    {
      IDesignerNotify result;

      //Original: GetRootDesigner(): Elrevia.Vcl.IDesignerNotify
      result = TPersistentHelper.GetRootDesigner(this);
      return result;
    }
    
    /// <summary>
    /// Free is the end point of Liberer.
    /// </summary>
    public void Free()
    {
      //Original: Free()
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      ClassReference result;

      result = TObjectHelper.ClassType(this);
      return result;
    }
    
    /// <summary>
    /// Class-level methods receive the metaclass as an explicit Self, because C# statics have no
    /// implicit class reference.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TmrTableurMetaclass Self)
    {
      string result;

      //Original: ClassName(): String
      result = TObjectHelper.ClassName(Self);
      return result;
    }
    
    [TMethod(4u)]
    public static bool ClassNameIs(TmrTableurMetaclass Self,  [In()] string Name)
    {
      bool result;

      //Original: ClassNameIs(const Name: String): Boolean
      result = TObjectHelper.ClassNameIs(Self,Name);
      return result;
    }
    
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TmrTableurMetaclass Self)
    {
      ClassReference result;

      result = TObjectHelper.ClassParent(Self);
      return result;
    }
    
    [TMethod(4u)]
    public static System.Type ClassInfo(TmrTableurMetaclass Self)
    {
      System.Type result;

      result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    
    [TMethod(4u)]
    public static bool InheritsFrom(TmrTableurMetaclass Self,  ClassReference AClass)
    {
      bool result;

      result = TObjectHelper.InheritsFrom(Self,AClass);
      return result;
    }
    
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TmrTableurMetaclass Self,  [In()] string AName)
    {
      System.Reflection.MemberInfo result;

      //Original: MethodAddress(const AName: String): System.Reflection.MemberInfo
      result = TObjectHelper.MethodAddress(Self,AName);
      return result;
    }
    
    [TMethod(4u)]
    public static string MethodName(TmrTableurMetaclass Self,  System.Reflection.MemberInfo ACode)
    {
      string result;

      //Original: MethodName(ACode: System.Reflection.MemberInfo): String
      result = TObjectHelper.MethodName(Self,ACode);
      return result;
    }
    
    public object FieldAddress([In()] string AName)
    {
      object result;

      result = TObjectHelper.FieldAddress(this,AName);
      return result;
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this,ref Message);
    }
    
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract partial class TmrTableurMetaclass: ClassReference
    {
      /// <summary>
      /// Abstract metaclass: CreateTableur is left to subclasses, so each concrete spreadsheet type
      /// supplies its own constructor call through its metaclass.
      /// </summary>
      public static TmrTableurMetaclass Instance;
      public TmrTableurMetaclass()
      {
        // Ties this class reference to TmrTableur's runtime type for the TObjectHelper class
        // queries.
        FInstanceTypeHandle = typeof(TmrTableur).TypeHandle;
      }
      
      static TmrTableurMetaclass()
      {
        // Touching the metaclass forces TmrTableur's static constructor, which in turn runs the
        // unit initializer.
        RuntimeHelpers.RunClassConstructor(typeof(TmrTableur).TypeHandle);
      }
      
      public abstract object CreateTableur(mrOwnerFiltre.TmrOwnerFiltre aReport);
      
      protected internal virtual void UpdateRegistry(bool Register,  [In()] string ClassID,  [In()] string ProgID)
      {
        //Original: UpdateRegistry(Register: Boolean; const ClassID: String; const ProgID: String)
        TComponentHelper.UpdateRegistry(this,Register,ClassID,ProgID);
      }
    }
    
    static TmrTableur()
    {
      // Runs the unit's static constructor, which initializes the system, SysUtils, Classes,
      // constant, component and resource-string units in that order before any spreadsheet code
      // runs.
      RuntimeHelpers.RunClassConstructor(typeof(Units.mrFormatCellule).TypeHandle);
    }
  }
  
  [TUnitName("mrFormatCellule")]
  public partial class TmrAlerte: mrComponent.TmrComponent
  {
		/// <summary>
		/// Active flag; the constructor takes it as an argument.
		/// </summary>
		protected internal bool FIsActif;
		/// <summary>
		/// Comparison operator; opaEgalA after construction.
		/// </summary>
		protected internal mrConstante.TOperateurAlerte FOperateur;
		/// <summary>
		/// First comparison text; TraiterAlerte1 appends a zone-name suffix to it.
		/// </summary>
		protected internal string FValeur1;
		protected internal string FValeur2;
		/// <summary>
		/// Numeric forms of the comparison values, kept as strings and empty by default.
		/// </summary>
		protected internal string FValeurNum1;
		protected internal string FValeurNum2;
		/// <summary>
		/// Owned format; the constructor creates it and Liberer releases it.
		/// </summary>
		protected internal TmrFormatCellule FFormat;
		/// <summary>
		/// Style name, empty until set.
		/// </summary>
		protected internal string FOOoStyleName;
		/// <summary>
		/// Display flag, defaulting to cDefautIsAfficherAlerte.
		/// </summary>
		protected internal bool FIsAfficher;
    /// <summary>
    /// Apart from the active flag, every field gets a fixed default, and a fresh TmrFormatCellule
    /// is created that this alert owns.
    /// </summary>
    public TmrAlerte(System.ComponentModel.Component aOwner,  bool aIsActif):
      base(aOwner)
    {
      FIsActif = aIsActif;
      FOperateur = mrConstante.TOperateurAlerte.opaEgalA;
      FValeur1 = "";
      FValeur2 = "";
      FValeurNum1 = "";
      FValeurNum2 = "";
      FFormat = new TmrFormatCellule();
      FOOoStyleName = "";
      FIsAfficher = mrConstante.Units.mrConstante.cDefautIsAfficherAlerte;
    }
    
    public override void Liberer()
    {
      //Original: Liberer()
      FFormat.Liberer();
      base.Liberer();
    }
    
    /// <summary>
    /// The clone gets its own format through FFormat.Clone, so releasing either alert leaves the
    /// other's format usable. Every other field is a plain value or string, copied as is.
    /// </summary>
    public TmrAlerte Clone(System.ComponentModel.Component aOwner)
    {
      TmrAlerte result;
      TmrAlerte aAlerte;

      // Built through the constructor with the same active flag, then every other field is copied
      // over the defaults.
      aAlerte = new TmrAlerte(aOwner,FIsActif);
      aAlerte.Operateur = FOperateur;
      aAlerte.Valeur1 = FValeur1;
      aAlerte.Valeur2 = FValeur2;
      aAlerte.ValeurNum1 = FValeurNum1;
      aAlerte.ValeurNum2 = FValeurNum2;
      aAlerte.Format = FFormat.Clone();
      aAlerte.OOoStyleName = FOOoStyleName;
      aAlerte.IsAfficher = FIsAfficher;
      result = aAlerte;
      return result;
    }
    
    /// <summary>
    /// Appends an underscore and the zone name: Valeur1 "10" with zone "Z1" gives "10_Z1", and an
    /// empty Valeur1 gives "_Z1". Each call appends again, so calling it twice gives "10_Z1_Z1".
    /// </summary>
    public void TraiterAlerte1(string aNomzone)
    {
      //Original: TraiterAlerte1(aNomzone: String)
      FValeur1 = FValeur1 + "_" + aNomzone;
    }
    
    /// <summary>
    /// Same suffixing as TraiterAlerte1, applied to Valeur2.
    /// </summary>
    public void TraiterAlerte2(string aNomzone)
    {
      //Original: TraiterAlerte2(aNomzone: String)
      FValeur2 = FValeur2 + "_" + aNomzone;
    }
    
    /// <summary>
    /// These properties are hidden from the designer's property browser and read or write the
    /// fields with no checks.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool IsActif
    {
      get
      {
        bool result;

        //Original: Result := FIsActif
        result = FIsActif;
        return result;
      }
      set
      {
        FIsActif = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public mrConstante.TOperateurAlerte Operateur
    {
      get
      {
        mrConstante.TOperateurAlerte result;

        //Original: Result := FOperateur
        result = FOperateur;
        return result;
      }
      set
      {
        FOperateur = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string Valeur1
    {
      get
      {
        string result;

        //Original: Result := FValeur1
        result = FValeur1;
        return result;
      }
      set
      {
        FValeur1 = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string Valeur2
    {
      get
      {
        string result;

        //Original: Result := FValeur2
        result = FValeur2;
        return result;
      }
      set
      {
        FValeur2 = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string ValeurNum1
    {
      get
      {
        string result;

        //Original: Result := FValeurNum1
        result = FValeurNum1;
        return result;
      }
      set
      {
        FValeurNum1 = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string ValeurNum2
    {
      get
      {
        string result;

        //Original: Result := FValeurNum2
        result = FValeurNum2;
        return result;
      }
      set
      {
        FValeurNum2 = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public TmrFormatCellule Format
    {
      get
      {
        TmrFormatCellule result;

        //Original: Result := FFormat
        result = FFormat;
        return result;
      }
      // Whatever object is assigned becomes the owned format that Liberer later releases.
      set
      {
        FFormat = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public string OOoStyleName
    {
      get
      {
        string result;

        //Original: Result := FOOoStyleName
        result = FOOoStyleName;
        return result;
      }
      set
      {
        FOOoStyleName = value;
      }
    }
    
    [System.ComponentModel.Browsable(false)]
    public bool IsAfficher
    {
      get
      {
        bool result;

        //Original: Result := FIsAfficher
        result = FIsAfficher;
        return result;
      }
      set
      {
        FIsAfficher = value;
      }
    }
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TmrAlerteMetaclass: mrComponent.TmrComponent.ComponentClass
    {
      /// <summary>
      /// Set once by the static constructor below, so it is ready as soon as the metaclass type is
      /// first used.
      /// </summary>
      public static TmrAlerteMetaclass Instance;

      public TmrAlerteMetaclass()
      {
        FInstanceTypeHandle = typeof(TmrAlerte).TypeHandle;
        // Links this class reference to TmrComponent's component class, so parent-class queries
        // walk up from TmrAlerte.
        FClassParent = mrComponent.TmrComponent.ComponentClass.componentClass;
      }

      static TmrAlerteMetaclass()
      {
        // The shared instance is created before TmrAlerte's own static constructor is forced.
        Instance = new mrFormatCellule.TmrAlerte.TmrAlerteMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(TmrAlerte).TypeHandle);
      }

      /// <summary>
      /// Virtual factory returning object; callers cast the result to TmrAlerte.
      /// </summary>
      public virtual object CreateAlerte(System.ComponentModel.Component aOwner,  bool aIsActif)
      {
        object result;

        result = new TmrAlerte(aOwner,aIsActif);
        return result;
      }
    }
    
    static TmrAlerte()
    {
      // As for TmrTableur, forces the unit initializer to run before any alert is built.
      RuntimeHelpers.RunClassConstructor(typeof(Units.mrFormatCellule).TypeHandle);
    }
  }
}
