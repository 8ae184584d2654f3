/*
 * Links one diffused folder to one model and keeps a list of BI fields hidden within that model,
 * and reads and writes this link as XML. The folder and model are held both as object references
 * and as names. Charger always takes the names from the node attributes and, unless only names are
 * wanted, resolves them against the project two owner levels up. Sauver prefers the linked
 * objects' current names and falls back to the stored ones. Instances come from the constructors
 * or the MetaClass Create overloads, and every other member forwards component or object plumbing
 * to the Elrevia helpers.
 */
using System;
using Elrevia.Vcl;
using mrChampBI;
using mrDossierDiffuse;
using mrModele;
using mrProjet;
using mrUtilisateur;
using mrConstante.Units;
namespace mrModeleAutorise
{
[Elrevia.Delphi.TUnitNameAttribute("mrModeleAutorise")]
public partial class TmrModeleAutorise : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
{
  /// <summary>
  /// Linked folder. A full Charger sets it to null before searching, so it stays null when no
  /// folder in the project has the stored name.
  /// </summary>
  internal TmrDossierDiffuse FmrDossierDiffuse;
  /// <summary>
  /// Linked model, or whatever GetModeleByNomArbre returned, possibly null. Charger checks it
  /// before resolving hidden fields.
  /// </summary>
  internal TmrModele FmrModele;
  /// <summary>
  /// Folder name kept apart from the object, so Sauver can still write the link when
  /// FmrDossierDiffuse is null.
  /// </summary>
  internal string FNomDossierDiffuse;
  /// <summary>
  /// Model tree name, kept for the same reason as FNomDossierDiffuse.
  /// </summary>
  internal string FNomArbreModele;
  /// <summary>
  /// Hidden fields of FmrModele. Created by the owner constructor and freed in Dispose; the
  /// elements themselves can be shared with other links through the copy constructor.
  /// </summary>
  internal TmrChampBIList FmrChampInterditList;
  /// <summary>
  /// Set once Dispose has run, so a second Dispose call does nothing.
  /// </summary>
  protected internal bool Disposed_;

  [Elrevia.Vcl.TComponentNameAttribute]
  public string Name 
  {
    [return: Elrevia.Vcl.TComponentNameAttribute]
    get
    {
      return this.GetName();
    }

    [param: Elrevia.Vcl.TComponentNameAttribute]
    set
    {
      this.SetName(value);
    }
  }

  /// <summary>
  /// Leaves every field at its default: no component owner, no names and no hidden-field list.
  /// MetaClass.Create() uses this constructor.
  /// </summary>
  public TmrModeleAutorise()
  {
  }

  public TmrModeleAutorise(System.ComponentModel.Component aOwner)
    : base()
  {
    // Registers the component with aOwner before the list is built. The other two constructors
    // chain through here, so every owned instance gets both the owner and an empty list.
    Elrevia.Vcl.TComponentHelper.Create(this, aOwner);
    FmrChampInterditList = new TmrChampBIList();
  }
  
  /// <summary>
  /// Builds a link from live objects. Both arguments must be non-null, since Nom and NomArbre are
  /// read at once to fill the stored names.
  /// </summary>
  public TmrModeleAutorise(System.ComponentModel.Component aOwner, TmrDossierDiffuse aDossierDiffuse, TmrModele aModele)
    : this(aOwner)
  {
    this.FmrDossierDiffuse = aDossierDiffuse;
    this.FmrModele = aModele;
    this.FNomDossierDiffuse = this.FmrDossierDiffuse.Nom;
    this.FNomArbreModele = this.FmrModele.NomArbre("");
  }
  
  /// <summary>
  /// Copy: the new link points at the same folder and model objects and adds the same field objects
  /// to its own new list. Adding to or removing from one list leaves the other list unchanged.
  /// </summary>
  public TmrModeleAutorise(System.ComponentModel.Component aOwner, TmrModeleAutorise aModeleAutorise)
    : this(aOwner)
  {
    this.FmrDossierDiffuse = aModeleAutorise.FmrDossierDiffuse;
    this.FmrModele = aModeleAutorise.FmrModele;
    int _loc1 = 0;
    // Inclusive upper bound. With Count 0 it is -1, the test below fails and nothing is copied.
    int _loc2 = aModeleAutorise.mrChampInterditList.Count - 1;
    if (_loc2 >= _loc1)
    {
      // Turns the bound into an exclusive stop. For example, Count 3 gives indexes 0, 1 and 2, and
      // the loop ends when _loc1 reaches 3.
      _loc2 = _loc2 + 1;
      do
      {
        this.FmrChampInterditList.Add(aModeleAutorise.FmrChampInterditList[_loc1]);
        _loc1 = _loc1 + 1;
      }
      while (_loc1 != _loc2);
    }
  }
  
  /// <summary>
  /// Frees the field list container, then disposes the component; the flag makes repeated calls
  /// harmless.
  /// </summary>
  public virtual void Dispose()
  {
    if (!this.Disposed_)
    {
      if (this.FmrChampInterditList != null)
      {
        // The null check covers an instance made by the parameterless constructor, which has no
        // list.
        this.FmrChampInterditList.Free();
      }
      base.Dispose();
      this.Disposed_ = true;
    }
  }
  
  /// <summary>
  /// The owner must be a TmrUtilisateur, or the cast throws. The link is taken out of that user's
  /// list before Free, so the list never holds a freed object.
  /// </summary>
  public void Liberer()
  {
    ((TmrUtilisateur)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrModeleAutoriseList.Remove(this);
    this.Free();
  }
  
  /// <summary>
  /// Deleting a link is the same operation as releasing it.
  /// </summary>
  public void Supprimer()
  {
    this.Liberer();
  }
  
  /// <summary>
  /// Reads a link written by Sauver. With aIsJusteLesNoms only the two names are read, and the
  /// linked objects and field list are left as they were.
  /// </summary>
  public void Charger([System.Runtime.InteropServices.In] Elrevia.Vcl.IXMLNode aXMLNode, bool aIsJusteLesNoms)
  {
    // Names are read in both modes, so NomDossierDiffuse and NomModele always reflect the file
    // after this call.
    this.FNomDossierDiffuse = Elrevia.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleDossier]);
    this.FNomArbreModele = Elrevia.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleModele]);
    int _loc4;
    int _loc5;
    // The link's owner is the user, and the user's owner is the project that holds the folders and
    // connection sources. The cast throws if the second-level owner is another type.
    TmrProjet _loc1 = ((TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(this))));
    if (!aIsJusteLesNoms)
    {
      // Cleared first so a failed search leaves null rather than a folder from an earlier load.
      this.FmrDossierDiffuse = null;
      int _loc2 = 0;
      _loc5 = _loc1.mrDossierDiffuseList.Count - 1;
      _loc4 = _loc2;
      if (_loc5 >= _loc4)
      {
        _loc5 = _loc5 + 1;
        do
        {
          // Ordinal, case-sensitive comparison, and the first match wins. For example, a stored
          // "Ventes" does not match a folder named "ventes".
          if (string.CompareOrdinal(_loc1.mrDossierDiffuseList[_loc4].Nom, this.FNomDossierDiffuse) == 0)
          {
            this.FmrDossierDiffuse = _loc1.mrDossierDiffuseList[_loc4];
            break;
          }
          _loc4 = _loc4 + 1;
        }
        while (_loc4 != _loc5);
      }
      // Resolves the model from the same cCleModele attribute already copied into FNomArbreModele.
      this.FmrModele = _loc1.mrConnSourceList.GetModeleByNomArbre(Elrevia.Vcl.OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleModele]));
      // Only the first child is examined. If its name is not cCleChampInterditList, no hidden
      // fields are read and the list keeps its current content.
      if (string.CompareOrdinal(aXMLNode.ChildNodes[(sbyte)0].NodeName, mrConstante.Units.mrConstante.cCleChampInterditList) == 0)
      {
        int _loc3 = 0;
        _loc5 = aXMLNode.ChildNodes[(sbyte)0].ChildNodes.Count - 1;
        _loc4 = _loc3;
        if (_loc5 >= _loc4)
        {
          _loc5 = _loc5 + 1;
          do
          {
            // With no resolved model, every listed name is skipped, so no hidden field is added.
            if (this.FmrModele != null)
            {
              // Each entry's cCleNom attribute is a SQL name looked up in the model's own field
              // list. A null result is skipped, so a name that does not resolve is dropped and
              // will not be written by the next Sauver.
              TmrChampBI _loc6 = this.FmrModele.mrChampBIList.GetByNomSQL(Elrevia.Vcl.OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[(sbyte)0].ChildNodes[_loc4][mrConstante.Units.mrConstante.cCleNom]), true, false);
              if (_loc6 != null)
              {
                this.FmrChampInterditList.Add(_loc6);
              }
            }
            _loc4 = _loc4 + 1;
          }
          while (_loc4 != _loc5);
        }
      }
    }
  }
  
  /// <summary>
  /// Writes the link as one child of aXMLNode, in the form Charger reads: the folder and model
  /// names as attributes, and the hidden fields by SQL name in a first child that is always
  /// written, even empty, since Charger looks at the first child. A linked folder or model gives
  /// its current name; an unresolved one keeps the name read from the file.
  /// </summary>
  public void Sauver(Elrevia.Vcl.IXMLNode aXMLNode)
  {
    // The element is named after the runtime class name, found through the class reference of this
    // instance.
    Elrevia.Vcl.IXMLNode lNoeud = aXMLNode.AddChild(TmrModeleAutorise.ClassName(Elrevia.Delphi.Units.System.ClassTypeOf(this) as MetaClass), -1);
    lNoeud[mrConstante.Units.mrConstante.cCleDossier] = (this.FmrDossierDiffuse != null) ? this.FmrDossierDiffuse.Nom : this.FNomDossierDiffuse;
    lNoeud[mrConstante.Units.mrConstante.cCleModele] = (this.FmrModele != null) ? this.FmrModele.NomArbre("") : this.FNomArbreModele;
    Elrevia.Vcl.IXMLNode lNoeudChamp = lNoeud.AddChild(mrConstante.Units.mrConstante.cCleChampInterditList, -1);
    for (int I = 0; I < this.FmrChampInterditList.Count; I++)
    {
      // One child per hidden field, holding its NomSQL in the cCleNom attribute, which is the
      // attribute Charger reads back.
      lNoeudChamp.AddChild(mrConstante.Units.mrConstante.cCleNom, -1)[mrConstante.Units.mrConstante.cCleNom] = this.FmrChampInterditList[I].NomSQL;
    }
  }

  /// <summary>
  /// The setter changes only the reference, not FNomDossierDiffuse. Sauver still writes the new
  /// folder's name, because it prefers the object when one is set.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public TmrDossierDiffuse mrDossierDiffuse
  {
    get
    {
      TmrDossierDiffuse _result = this.FmrDossierDiffuse;
      return _result;
    }
    
    set
    {
      this.FmrDossierDiffuse = value;
    }
    
  }
  
  /// <summary>
  /// Like mrDossierDiffuse, the setter leaves FNomArbreModele unchanged.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public TmrModele mrModele
  {
    get
    {
      TmrModele _result = this.FmrModele;
      return _result;
    }
    
    set
    {
      this.FmrModele = value;
    }
    
  }
  
  /// <summary>
  /// Read-only stored name. It can differ from mrDossierDiffuse.Nom when the folder was set or
  /// renamed after construction or loading.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public string NomDossierDiffuse
  {
    get
    {
      string _result = this.FNomDossierDiffuse;
      return _result;
    }
    
  }
  
  /// <summary>
  /// Returns the stored tree name, not a fresh NomArbre("") of the current model.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public string NomModele
  {
    get
    {
      string _result = this.FNomArbreModele;
      return _result;
    }
    
  }
  
  /// <summary>
  /// The setter swaps the list reference; Dispose frees whichever list is held at that time.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public TmrChampBIList mrChampInterditList
  {
    get
    {
      TmrChampBIList _result = this.FmrChampInterditList;
      return _result;
    }
    
    set
    {
      this.FmrChampInterditList = value;
    }
    
  }
  
  /// <summary>
  /// The component name is held by TComponentHelper, not by a field of this class.
  /// </summary>
  [return: Elrevia.Vcl.TComponentName]
  protected internal string GetName()
  {
    string _result = Elrevia.Vcl.TComponentHelper.GetName(this);
    return _result;
  }
  
  protected internal virtual void SetName([System.Runtime.InteropServices.In][Elrevia.Vcl.TComponentName]
  string NewName)
  {
    Elrevia.Vcl.TComponentHelper.SetName(this, NewName);
  }
  
  /// <summary>
  /// Explicit interface members route to the protected virtual versions, so a subclass override is
  /// reached through the interface as well.
  /// </summary>
  void IComponentHost.SetName(string NewName)
  {
    this.SetName(NewName);
  }
  
  /// <summary>
  /// Tells the streaming system whether Name is written, as TComponentHelper decides.
  /// </summary>
  public bool stored_Name()
  {
    bool _result = Elrevia.Vcl.TComponentHelper.stored_Name(this);
    return _result;
  }
  
  /// <summary>
  /// Tag is stored by the helper as a variant-typed object.
  /// </summary>
  [return: Elrevia.Vcl.VariantAttribute]
  protected internal object GetTag()
  {
    object _result = Elrevia.Vcl.TComponentHelper.GetTag(this);
    return _result;
  }
  
  [System.ComponentModel.Browsable(true)]
  [Elrevia.Vcl.VariantAttribute]
  public object Tag
  {
    [return: Elrevia.Vcl.VariantAttribute]
    get
    {
      object _result = this.GetTag();
      return _result;
    }
    
    [param: Elrevia.Vcl.VariantAttribute]
    set
    {
      this.SetTag(value);
    }
    
  }
  
  protected internal void SetTag([Elrevia.Vcl.VariantAttribute]
  object Value)
  {
    Elrevia.Vcl.TComponentHelper.SetTag(this, Value);
  }
  
  protected internal void ChangeName([System.Runtime.InteropServices.In][Elrevia.Vcl.TComponentName]
  string NewName)
  {
    Elrevia.Vcl.TComponentHelper.ChangeName(this, NewName);
  }
  
  /// <summary>
  /// Streaming hook, forwarded unchanged like ReadState and WriteState below.
  /// </summary>
  protected internal virtual void DefineProperties(TFiler Filer)
  {
    Elrevia.Vcl.TComponentHelper.DefineProperties(this, Filer);
  }
  
  void IPersistentObject.DefineProperties(TFiler Filer)
  {
    this.DefineProperties(Filer);
  }
  
  /// <summary>
  /// Child enumeration for streaming, handled entirely by the helper.
  /// </summary>
  protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
  {
    Elrevia.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
  }
  
  void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
  {
    this.GetChildren(Proc, Root);
  }
  
  protected internal virtual System.ComponentModel.Component GetChildOwner()
  {
    System.ComponentModel.Component _result = Elrevia.Vcl.TComponentHelper.GetChildOwner(this);
    return _result;
  }
  
  System.ComponentModel.Component IComponentHost.GetChildOwner()
  {
    System.ComponentModel.Component _result = this.GetChildOwner();
    return _result;
  }
  
  protected internal virtual System.ComponentModel.Component GetChildParent()
  {
    System.ComponentModel.Component _result = Elrevia.Vcl.TComponentHelper.GetChildParent(this);
    return _result;
  }
  
  System.ComponentModel.Component IComponentHost.GetChildParent()
  {
    System.ComponentModel.Component _result = this.GetChildParent();
    return _result;
  }
  
  /// <summary>
  /// Persistent owner as seen by IPersistentObject, resolved by the helper.
  /// </summary>
  protected internal virtual System.MarshalByRefObject GetOwner()
  {
    System.MarshalByRefObject _result = Elrevia.Vcl.TComponentHelper.GetOwner(this);
    return _result;
  }
  
  System.MarshalByRefObject IPersistentObject.GetOwner()
  {
    System.MarshalByRefObject _result = this.GetOwner();
    return _result;
  }
  
  protected internal TComponentSite GetSiteObject()
  {
    TComponentSite _result = Elrevia.Vcl.TComponentHelper.GetSiteObject(this);
    return _result;
  }
  
  protected internal void HandleDisposed(object Sender, System.EventArgs Args)
  {
    Elrevia.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
  }
  
  /// <summary>
  /// Called after streaming finishes. This class adds nothing to the helper's behaviour, and
  /// Charger is a separate XML path.
  /// </summary>
  protected internal virtual void Loaded()
  {
    Elrevia.Vcl.TComponentHelper.Loaded(this);
  }
  
  void IComponentHost.Loaded()
  {
    this.Loaded();
  }
  
  /// <summary>
  /// Owner and free-notification messages go to the helper. The folder and model references held
  /// here are not cleared by this method.
  /// </summary>
  protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
  {
    Elrevia.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
  }
  
  void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
  {
    this.Notification(AComponent, Operation);
  }
  
  protected internal virtual void PaletteCreated()
  {
    Elrevia.Vcl.TComponentHelper.PaletteCreated(this);
  }
  
  void IComponentHost.PaletteCreated()
  {
    this.PaletteCreated();
  }
  
  protected internal virtual void ReadState(TReader Reader)
  {
    Elrevia.Vcl.TComponentHelper.ReadState(this, Reader);
  }
  
  void IComponentHost.ReadState(TReader Reader)
  {
    this.ReadState(Reader);
  }
  
  /// <summary>
  /// Design-time state setters: SetAncestor, SetDesigning, SetInline and SetDesignInstance all only
  /// forward to TComponentHelper.
  /// </summary>
  protected internal void SetAncestor(bool Value)
  {
    Elrevia.Vcl.TComponentHelper.SetAncestor(this, Value);
  }
  
  protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)]
  bool SetChildren)
  {
    Elrevia.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
  }
  
  protected internal void SetInline(bool Value)
  {
    Elrevia.Vcl.TComponentHelper.SetInline(this, Value);
  }
  
  protected internal void SetDesignInstance(bool Value)
  {
    Elrevia.Vcl.TComponentHelper.SetDesignInstance(this, Value);
  }
  
  protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
  {
    Elrevia.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
  }
  
  void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
  {
    this.SetChildOrder(Child, Order);
  }
  
  protected internal virtual void Updating()
  {
    Elrevia.Vcl.TComponentHelper.Updating(this);
  }
  
  void IComponentHost.Updating()
  {
    this.Updating();
  }
  
  protected internal virtual void Updated()
  {
    Elrevia.Vcl.TComponentHelper.Updated(this);
  }
  
  void IComponentHost.Updated()
  {
    this.Updated();
  }
  
  /// <summary>
  /// Validation hooks forward to the helper, which decides whether a rename, container or insert is
  /// accepted.
  /// </summary>
  protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [System.Runtime.InteropServices.In]
  string CurName, [System.Runtime.InteropServices.In]
  string NewName)
  {
    Elrevia.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }
  
  void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
  {
    this.ValidateRename(AComponent, CurName, NewName);
  }
  
  protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
  }
  
  void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
  {
    this.ValidateContainer(AComponent);
  }
  
  protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
  }
  
  void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
  {
    this.ValidateInsert(AComponent);
  }
  
  protected internal virtual void WriteState(TWriter Writer)
  {
    Elrevia.Vcl.TComponentHelper.WriteState(this, Writer);
  }
  
  void IComponentHost.WriteState(TWriter Writer)
  {
    this.WriteState(Writer);
  }
  
  /// <summary>
  /// Public component API from here on: each member passes this instance to TComponentHelper and
  /// returns its result.
  /// </summary>
  public void DestroyComponents()
  {
    Elrevia.Vcl.TComponentHelper.DestroyComponents(this);
  }
  
  public void Destroying()
  {
    Elrevia.Vcl.TComponentHelper.Destroying(this);
  }
  
  public virtual bool ExecuteAction(TBasicAction Action)
  {
    bool _result = Elrevia.Vcl.TComponentHelper.ExecuteAction(this, Action);
    return _result;
  }
  
  public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In]
  string AName)
  {
    System.ComponentModel.Component _result = Elrevia.Vcl.TComponentHelper.FindComponent(this, AName);
    return _result;
  }
  
  public void FreeNotification(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.FreeNotification(this, AComponent);
  }
  
  public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
  }
  
  /// <summary>
  /// Enumerates owned components through the helper's enumerator.
  /// </summary>
  public TComponentEnumerator GetEnumerator()
  {
    TComponentEnumerator _result = Elrevia.Vcl.TComponentHelper.GetEnumerator(this);
    return _result;
  }
  
  public virtual System.ComponentModel.Component GetParentComponent()
  {
    System.ComponentModel.Component _result = Elrevia.Vcl.TComponentHelper.GetParentComponent(this);
    return _result;
  }
  
  public virtual string GetNamePath()
  {
    string _result = Elrevia.Vcl.TComponentHelper.GetNamePath(this);
    return _result;
  }
  
  public virtual bool HasParent()
  {
    bool _result = Elrevia.Vcl.TComponentHelper.HasParent(this);
    return _result;
  }
  
  public void InsertComponent(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.InsertComponent(this, AComponent);
  }
  
  public void RemoveComponent(System.ComponentModel.Component AComponent)
  {
    Elrevia.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
  }
  
  public virtual void SetParentComponent(System.ComponentModel.Component Value)
  {
    Elrevia.Vcl.TComponentHelper.SetParentComponent(this, Value);
  }
  
  public void SetSubComponent(bool IsSubComponent)
  {
    Elrevia.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
  }
  
  public virtual bool UpdateAction(TBasicAction Action)
  {
    bool _result = Elrevia.Vcl.TComponentHelper.UpdateAction(this, Action);
    return _result;
  }
  
  public bool IsImplementorOf([System.Runtime.InteropServices.In]
  object I)
  {
    bool _result = Elrevia.Vcl.TComponentHelper.IsImplementorOf(this, I);
    return _result;
  }
  
  public bool ReferenceInterface([System.Runtime.InteropServices.In]
  object I, TOperation Operation)
  {
    bool _result = Elrevia.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    return _result;
  }
  
  /// <summary>
  /// Static helpers act on any component, not only on this class.
  /// </summary>
  public static void ChangeComponentName(System.ComponentModel.Component Instance, [System.Runtime.InteropServices.In]
  string NewName)
  {
    Elrevia.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
  }
  
  public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
  {
    Elrevia.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
  }
  
  /// <summary>
  /// Assign and AssignTo use the generic TPersistentHelper. The folder, model and field list are
  /// copied only by the copy constructor.
  /// </summary>
  protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
  {
    Elrevia.Vcl.TPersistentHelper.AssignTo(this, Dest);
  }
  
  void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
  {
    this.AssignTo(Dest);
  }
  
  public virtual void Assign(System.MarshalByRefObject Source)
  {
    Elrevia.Vcl.TPersistentHelper.Assign(this, Source);
  }
  
  public virtual IDesignerNotify GetRootDesigner()
  {
    IDesignerNotify _result = Elrevia.Vcl.TPersistentHelper.GetRootDesigner(this);
    return _result;
  }
  
  /// <summary>
  /// Object release goes through TObjectHelper.Free. Liberer relies on this call after removing the
  /// link from its user.
  /// </summary>
  public void Free()
  {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }
  
  [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
  public Elrevia.Delphi.ClassReference ClassType()
  {
    Elrevia.Delphi.ClassReference _result = Elrevia.Delphi.TObjectHelper.ClassType(this);
    return _result;
  }
  
  /// <summary>
  /// Class-level methods take the MetaClass as Self instead of an instance; Sauver calls ClassName
  /// this way.
  /// </summary>
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static string ClassName(MetaClass Self)
  {
    string _result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
    return _result;
  }
  
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In]
  string Name)
  {
    bool _result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    return _result;
  }
  
  [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self)
  {
    Elrevia.Delphi.ClassReference _result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    return _result;
  }
  
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static System.Type ClassInfo(MetaClass Self)
  {
    System.Type _result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    return _result;
  }
  
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass)
  {
    bool _result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    return _result;
  }
  
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In]
  string AName)
  {
    System.Reflection.MemberInfo _result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    return _result;
  }
  
  [Elrevia.Delphi.TMethodAttribute(4)]
  public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
  {
    string _result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    return _result;
  }
  
  public object FieldAddress([System.Runtime.InteropServices.In]
  string AName)
  {
    object _result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    return _result;
  }
  
  public void Dispatch(ref object Message)
  {
    Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
  
  /// <summary>
  /// Runs the unit class constructor before this type is first used, so unit-level setup is done
  /// first.
  /// </summary>
  static TmrModeleAutorise()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
  }
  
  /// <summary>
  /// Class reference for TmrModeleAutorise. Code holding only the reference can build instances
  /// through the Create overloads.
  /// </summary>
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class MetaClass : Elrevia.Delphi.ClassReference
  {
    public MetaClass()
      : base()
    {
      // Binds this reference to TmrModeleAutorise, so type queries through it resolve to this
      // class.
      this.FInstanceTypeHandle = typeof(TmrModeleAutorise).TypeHandle;
    }
    
    /// <summary>
    /// Fills the shared Instance, then makes sure the component type's own static constructor has
    /// run.
    /// </summary>
    static MetaClass()
    {
      Instance = new MetaClass();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModeleAutorise).TypeHandle);
    }
    
    /// <summary>
    /// Each Create overload calls the constructor with the same parameters and returns the result
    /// as object.
    /// </summary>
    public virtual object Create(System.ComponentModel.Component aOwner)
    {
      object _result = new TmrModeleAutorise(aOwner);
      return _result;
    }
    
    public virtual object Create(System.ComponentModel.Component aOwner, TmrDossierDiffuse aDossierDiffuse, TmrModele aModele)
    {
      object _result = new TmrModeleAutorise(aOwner, aDossierDiffuse, aModele);
      return _result;
    }
    
    public virtual object Create(System.ComponentModel.Component aOwner, TmrModeleAutorise aModeleAutorise)
    {
      object _result = new TmrModeleAutorise(aOwner, aModeleAutorise);
      return _result;
    }
    
    protected internal virtual new void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In]
    string ClassID, [System.Runtime.InteropServices.In]
    string ProgID)
    {
      Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
    }
    
    /// <summary>
    /// Gives an instance with no owner and no field list, as the parameterless constructor does.
    /// </summary>
    public virtual object Create()
    {
      object _result = new TmrModeleAutorise();
      return _result;
    }
    
    /// <summary>
    /// Single shared class reference, set by the static constructor.
    /// </summary>
    public static TmrModeleAutorise.MetaClass Instance;
  }
  
}

}
