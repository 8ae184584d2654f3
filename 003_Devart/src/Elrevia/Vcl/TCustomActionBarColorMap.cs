/*
 * Holds the palette of colors used to paint action bars, and pushes changes to every action bar
 * registered with it. Bars join through Add, which skips duplicates, registers free notification
 * and paints the bar at once with ColorProc and FontColorProc. They leave through Remove or, when
 * they are removed elsewhere, through Notification. Setting Color or FontColor runs the matching
 * update procedure over the list through UpdateActionBars and resolves derived colors still
 * holding the ColorDefault sentinel; setting Color also fires the single OnColorChange handler.
 * The remaining component, persistence and class-reference members forward to TComponentHelper,
 * TPersistentHelper and TObjectHelper, and the explicit interface members route to the virtual
 * ones.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
  /// <summary>
  /// Класс оригинального проекта: ActnMan.pas.TCustomActionBarColorMap
  /// </summary>
  [TUnitName("Elrevia.Vcl.ActnMan")]
  [RootDesignerSerializerAttribute("", "", false)]
  public class TCustomActionBarColorMap : 
    System.ComponentModel.Component, 
    System.IDisposable,
    IComponentHost, 
    IPersistentObject
  {
      /// <summary>
      /// Sentinel compared against FDisabledColor. While the map is not in design state, a stored
      /// ColorNone makes DisabledColor report Color instead.
      /// </summary>
      private const int ColorNone = 0x1FFFFFFF;
      /// <summary>
      /// Sentinel meaning "derive from Color". GetUnusedColor computes the value on read, while
      /// SetColor and SetFontColor overwrite fields holding it with a derived value.
      /// </summary>
      private const int ColorDefault = 0x20000000;
      /// <summary>
      /// Bit mask tested against the component state in GetDisabledColor. A nonzero result counts
      /// as design state, and then ColorNone is returned unresolved.
      /// </summary>
      private const int DesigningState = 16;

      /// <summary>
      /// Bars that receive color updates. Add keeps each bar at most once, so Remove and
      /// Notification only ever delete one entry. The constructor creates the list and Dispose
      /// frees it.
      /// </summary>
      private TList FActionBars;
      /// <summary>
      /// Guards Dispose so that a second call does nothing.
      /// </summary>
      private bool FDisposed;
      private TColor FBtnFrameColor;
      private TColor FBtnSelectedColor;
      private TColor FBtnSelectedFont;
      private TColor FColor;
      private TColor FDesignFocus;
      private TColor FDisabledColor;
      private TColor FDisabledFontColor;
      private TColor FDisabledFontShadow;
      private TColor FFontColor;
      private TColor FFrameTopLeftInner;
      private TColor FFrameTopLeftOuter;
      private TColor FFrameBottomRightInner;
      private TColor FFrameBottomRightOuter;
      private TColor FHighlightColor;
      private TColor FHotColor;
      private TColor FHotFontColor;
      private TColor FMenuColor;
      private TColor FSelectedColor;
      private TColor FSelectedFontColor;
      private TColor FShadowColor;
      private TColor FUnusedColor;
      /// <summary>
      /// Holds a single handler, not a multicast list. The event's add replaces it, and Assign
      /// copies it from the source.
      /// </summary>
      private TNotifyEvent FOnColorChange;

      /// <summary>
      /// Example: outside design state, with FDisabledColor equal to ColorNone and Color set to
      /// red, the result is red. In design state the raw ColorNone is returned.
      /// </summary>
      internal TColor GetDisabledColor()
      {
          TColor result = FDisabledColor;
          if (((int)TComponentHelper.get_ComponentState(this) & DesigningState) == 0 && (int)FDisabledColor == ColorNone)
          {
              result = Color;
          }
          return result;
      }

      /// <summary>
      /// While FUnusedColor holds ColorDefault, each read computes a highlight of the current Color
      /// with 19. The value therefore follows Color only until SetColor makes a real change, which
      /// replaces the sentinel with a fixed value.
      /// </summary>
      internal TColor GetUnusedColor()
      {
          if ((int)FUnusedColor == ColorDefault)
          {
              return Units.GraphUtil.GetHighLightColor(Color, 19);
          }
          return FUnusedColor;
      }

      /// <summary>
      /// Null and already-registered bars are ignored. A new bar is appended and registered for
      /// free notification, which Remove undoes. Both color procedures run at once so the bar shows
      /// the current colors without waiting for the next change.
      /// </summary>
      protected internal void Add(TCustomActionBar ActionBar)
      {
          if (ActionBar != null && FActionBars.IndexOf(ActionBar) == -1)
          {
              FActionBars.Add(ActionBar);
              FreeNotification(ActionBar);
              Units.ActnMan.ColorProc(ActionBar, this);
              Units.ActnMan.FontColorProc(ActionBar, this);
          }
      }

      /// <summary>
      /// The helper's base handling runs first. Only opRemove of a TCustomActionBar touches the
      /// list, and a bar that is not registered (index -1) is ignored. Unlike Remove, this path
      /// does not undo the free notification.
      /// </summary>
      protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
      {
          TComponentHelper.Notification(this, AComponent, Operation);
          if (Operation == TOperation.opRemove && AComponent is TCustomActionBar)
          {
              int index = FActionBars.IndexOf(AComponent);
              if (index != -1)
              {
                  FActionBars.Delete(index);
              }
          }
      }

      /// <summary>
      /// This explicit interface member forwards to the virtual method, so subclass overrides also
      /// apply to calls made through IComponentHost.
      /// </summary>
      void IComponentHost.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
      {
          this.Notification(AComponent, Operation);
      }

      /// <summary>
      /// Inverse of Add. Null or unknown bars are ignored; otherwise the single entry is deleted
      /// and the free-notification registration is dropped.
      /// </summary>
      protected internal void Remove(TCustomActionBar ActionBar)
      {
          if (ActionBar != null)
          {
              int index = FActionBars.IndexOf(ActionBar);
              if (index != -1)
              {
                  FActionBars.Delete(index);
                  RemoveFreeNotification(ActionBar);
              }
          }
      }

      /// <summary>
      /// Does nothing when the value is unchanged, so neither the bars nor the handler are touched.
      /// The bars are repainted first, then sentinel fields are replaced with derived values, then
      /// OnColorChange fires, so a handler sees the final derived colors.
      /// </summary>
      protected internal virtual void SetColor([In] TColor Value)
      {
          if (FColor != Value)
          {
              FColor = Value;
              UpdateActionBars(new TColorMapUpdateProc(Units.ActnMan.ColorProc), Value);
              // After a real Color change, an UnusedColor still at ColorDefault becomes the stored
              // highlight of the new Color. From then on GetUnusedColor stops deriving it, and
              // later Color changes leave it as is.
              if ((int)FUnusedColor == ColorDefault)
              {
                  FUnusedColor = Units.GraphUtil.GetHighLightColor(Color, 19);
              }
              // The disabled font color is fixed the same way: the shadow of Color with -50
              // replaces the sentinel once.
              if ((int)FDisabledFontColor == ColorDefault)
              {
                  FDisabledFontColor = Units.GraphUtil.GetShadowColor(Color, -50);
              }
              // Raised only after a real change, with this map as the sender.
              if (FOnColorChange != null)
              {
                  FOnColorChange(this);
              }
          }
      }

      /// <summary>
      /// Unlike SetColor, the derived fields are resolved before the bars are updated, and no
      /// OnColorChange is raised. Both derived values are computed from the background Color, not
      /// from the new font color.
      /// </summary>
      protected internal virtual void SetFontColor([In] TColor Value)
      {
          if (FFontColor != Value)
          {
              FFontColor = Value;
              if ((int)FDisabledFontColor == ColorDefault)
              {
                  FDisabledFontColor = Units.GraphUtil.GetShadowColor(Color, -50);
              }
              if ((int)FDisabledFontShadow == ColorDefault)
              {
                  FDisabledFontShadow = Units.GraphUtil.GetHighLightColor(Color, 19);
              }
              // FontColorProc runs last, so the bars see the disabled font colors already
              // resolved.
              UpdateActionBars(new TColorMapUpdateProc(Units.ActnMan.FontColorProc), Value);
          }
      }

      /// <summary>
      /// Calls UpdateProc once per registered bar, in list order, passing this map so the procedure
      /// can read colors from it. The count is read once before the loop, and an empty list makes
      /// the call do nothing.
      /// </summary>
      protected internal void UpdateActionBars(TColorMapUpdateProc UpdateProc, TColor Color)
      {
          int count = FActionBars.Count;
          for (int i = 0; i < count; i++)
          {
              // The as cast yields null for any entry that is not a TCustomActionBar.
              UpdateProc(FActionBars.get_Items(i) as TCustomActionBar, this);
          }
      }

      /// <summary>
      /// Helper initialization runs first, then the bar list is created, then UpdateColors. The
      /// list must exist first because UpdateColors is virtual, and an override that assigns Color
      /// would iterate the list.
      /// </summary>
      public TCustomActionBarColorMap(System.ComponentModel.Component AOwner)
      {
          TComponentHelper.Create(this, AOwner);
          FActionBars = new TList();
          UpdateColors();
      }

      /// <summary>
      /// Guarded by FDisposed, so repeated calls do nothing. The list passes through an object
      /// local because FreeAndNil takes an object by reference, and the cast writes its result back
      /// into the field. Base disposal follows, and only then is the flag set.
      /// </summary>
      public new virtual void Dispose()
      {
          if (!FDisposed)
          {
              object actionBars = FActionBars;
              Units.SysUtils.FreeAndNil(ref actionBars);
              FActionBars = actionBars as TList;
              base.Dispose();
              FDisposed = true;
          }
      }

      /// <summary>
      /// Sources of any other type are ignored without error. Values go through the public
      /// properties, so Color and FontColor reuse SetColor and SetFontColor. The bars repaint and
      /// OnColorChange may fire, using this map's existing handler because the handler is copied
      /// last.
      /// </summary>
      public virtual void Assign(System.MarshalByRefObject Source)
      {
          TCustomActionBarColorMap source = Source as TCustomActionBarColorMap;
          if (source != null)
          {
              BtnSelectedColor = source.BtnSelectedColor;
              BtnFrameColor = source.BtnFrameColor;
              BtnSelectedFont = source.BtnSelectedFont;
              // Color is assigned before DisabledFontColor and UnusedColor. The source values
              // assigned afterwards therefore overwrite anything SetColor derived from sentinels.
              Color = source.Color;
              DesignFocus = source.DesignFocus;
              // Read through GetDisabledColor, so outside design state a source ColorNone arrives
              // here already resolved to the source's Color.
              DisabledColor = source.DisabledColor;
              DisabledFontColor = source.DisabledFontColor;
              DisabledFontShadow = source.DisabledFontShadow;
              FontColor = source.FontColor;
              FrameTopLeftInner = source.FrameTopLeftInner;
              FrameTopLeftOuter = source.FrameTopLeftOuter;
              FrameBottomRightInner = source.FrameBottomRightInner;
              FrameBottomRightOuter = source.FrameBottomRightOuter;
              HighlightColor = source.HighlightColor;
              HotColor = source.HotColor;
              HotFontColor = source.HotFontColor;
              MenuColor = source.MenuColor;
              SelectedColor = source.SelectedColor;
              SelectedFontColor = source.SelectedFontColor;
              ShadowColor = source.ShadowColor;
              // Read through GetUnusedColor, so a source ColorDefault is copied as the computed
              // highlight rather than as the sentinel.
              UnusedColor = source.UnusedColor;
              // Copies the source's handler reference, replacing any handler this map had.
              set_OnColorChange(source.get_OnColorChange());
          }
      }

      /// <summary>
      /// Virtual initializer called from the constructor. Here only DesignFocus gets a value; every
      /// other color keeps its field default until it is set.
      /// </summary>
      public virtual void UpdateColors()
      {
          FDesignFocus = TColor.clBlack;
      }

      [Browsable(false)]
      public TColor BtnFrameColor
      {
          get { return FBtnFrameColor; }
          set { FBtnFrameColor = value; }
      }

      [Browsable(false)]
      public TColor BtnSelectedColor
      {
          get { return FBtnSelectedColor; }
          set { FBtnSelectedColor = value; }
      }

      [Browsable(false)]
      public TColor BtnSelectedFont
      {
          get { return FBtnSelectedFont; }
          set { FBtnSelectedFont = value; }
      }

      [Browsable(false)]
      public TColor Color
      {
          get { return FColor; }
          // Routed through SetColor so the bars and derived colors update. Most other setters just
          // store the field and repaint nothing.
          set { SetColor(value); }
      }

      [Browsable(false)]
      public TColor DesignFocus
      {
          get { return FDesignFocus; }
          set { FDesignFocus = value; }
      }

      [Browsable(false)]
      public TColor DisabledColor
      {
          // The getter resolves ColorNone outside design state, while the setter stores the raw
          // value, sentinels included.
          get { return GetDisabledColor(); }
          set { FDisabledColor = value; }
      }

      [Browsable(false)]
      public TColor DisabledFontColor
      {
          get { return FDisabledFontColor; }
          set { FDisabledFontColor = value; }
      }

      [Browsable(false)]
      public TColor DisabledFontShadow
      {
          get { return FDisabledFontShadow; }
          set { FDisabledFontShadow = value; }
      }

      [Browsable(false)]
      public TColor FontColor
      {
          get { return FFontColor; }
          // Routed through SetFontColor, which repaints the bars with FontColorProc.
          set { SetFontColor(value); }
      }

      [Browsable(false)]
      public TColor FrameTopLeftInner
      {
          get { return FFrameTopLeftInner; }
          set { FFrameTopLeftInner = value; }
      }

      [Browsable(false)]
      public TColor FrameTopLeftOuter
      {
          get { return FFrameTopLeftOuter; }
          set { FFrameTopLeftOuter = value; }
      }

      [Browsable(false)]
      public TColor FrameBottomRightInner
      {
          get { return FFrameBottomRightInner; }
          set { FFrameBottomRightInner = value; }
      }

      [Browsable(false)]
      public TColor FrameBottomRightOuter
      {
          get { return FFrameBottomRightOuter; }
          set { FFrameBottomRightOuter = value; }
      }

      [Browsable(false)]
      public TColor HighlightColor
      {
          get { return FHighlightColor; }
          set { FHighlightColor = value; }
      }

      [Browsable(false)]
      public TColor HotColor
      {
          get { return FHotColor; }
          set { FHotColor = value; }
      }

      [Browsable(false)]
      public TColor HotFontColor
      {
          get { return FHotFontColor; }
          set { FHotFontColor = value; }
      }

      [Browsable(false)]
      public TColor MenuColor
      {
          get { return FMenuColor; }
          set { FMenuColor = value; }
      }

      [Browsable(false)]
      public TColor SelectedColor
      {
          get { return FSelectedColor; }
          set { FSelectedColor = value; }
      }

      [Browsable(false)]
      public TColor SelectedFontColor
      {
          get { return FSelectedFontColor; }
          set { FSelectedFontColor = value; }
      }

      [Browsable(false)]
      public TColor ShadowColor
      {
          get { return FShadowColor; }
          set { FShadowColor = value; }
      }

      [Browsable(false)]
      public TColor UnusedColor
      {
          // Reads resolve ColorDefault to a computed value. Writes store the raw value, so
          // assigning ColorDefault turns derivation back on.
          get { return GetUnusedColor(); }
          set { FUnusedColor = value; }
      }

      /// <summary>
      /// Synchronized methods lock on this instance, so these accessors and the event's add and
      /// remove are serialized against each other.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      public TNotifyEvent get_OnColorChange()
      {
          return FOnColorChange;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnColorChange(TNotifyEvent Value)
      {
          FOnColorChange = Value;
      }

      /// <summary>
      /// Single-handler event: add overwrites the stored handler instead of combining delegates.
      /// </summary>
      [Browsable(false)]
      public event TNotifyEvent OnColorChange
      {
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
              set_OnColorChange(value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
              // Removal clears the handler only when an equal delegate (same method and target)
              // is currently stored. Otherwise it does nothing.
              if (object.Equals(get_OnColorChange(), value))
              {
                  set_OnColorChange(null);
              }
          }
      }

      /// <summary>
      /// Name handling is delegated wholly to TComponentHelper, and get_Name and set_Name expose
      /// it.
      /// </summary>
      [return: TComponentName]
      protected internal string GetName()
      {
          return TComponentHelper.GetName(this);
      }

      [SpecialName]
      [return: TComponentName]
      public string get_Name()
      {
          return GetName();
      }

      /// <summary>
      /// Virtual, so subclasses can intercept renames. Both the IComponentHost member and set_Name
      /// pass through here.
      /// </summary>
      protected internal virtual void SetName([In] [TComponentName] string NewName)
      {
          TComponentHelper.SetName(this, NewName);
      }

      void IComponentHost.SetName(string NewName)
      {
          this.SetName(NewName);
      }

      [SpecialName]
      public void set_Name([In] [TComponentName] string NewName)
      {
          SetName(NewName);
      }

      /// <summary>
      /// Reports whether Name should be persisted, as the helper decides.
      /// </summary>
      public bool stored_Name()
      {
          return TComponentHelper.stored_Name(this);
      }

      /// <summary>
      /// Tag is kept by the helper, not by a field of this class. The Tag property forwards to
      /// GetTag and SetTag.
      /// </summary>
      [return: Variant]
      protected internal object GetTag()
      {
          return TComponentHelper.GetTag(this);
      }

      [Browsable(true)]
      [Variant]
      public object Tag
      {
          [return: Variant]
          get { return GetTag(); }
          [param: Variant]
          set { SetTag(value); }
      }

      protected internal void SetTag([Variant] object Value)
      {
          TComponentHelper.SetTag(this, Value);
      }

      protected internal void ChangeName([In] [TComponentName] string NewName)
      {
          TComponentHelper.ChangeName(this, NewName);
      }

      /// <summary>
      /// From here on, lifecycle and streaming members forward to TComponentHelper with this
      /// instance. Each explicit IComponentHost or IPersistentObject member calls the virtual one,
      /// so overrides take effect.
      /// </summary>
      protected internal virtual void DefineProperties(TFiler Filer)
      {
          TComponentHelper.DefineProperties(this, Filer);
      }

      void IPersistentObject.DefineProperties(TFiler Filer)
      {
          this.DefineProperties(Filer);
      }

      protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
      {
          TComponentHelper.GetChildren(this, Proc, Root);
      }

      void IComponentHost.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
      {
          this.GetChildren(Proc, Root);
      }

      protected internal virtual System.ComponentModel.Component GetChildOwner()
      {
          return TComponentHelper.GetChildOwner(this);
      }

      System.ComponentModel.Component IComponentHost.GetChildOwner()
      {
          return this.GetChildOwner();
      }

      protected internal virtual System.ComponentModel.Component GetChildParent()
      {
          return TComponentHelper.GetChildParent(this);
      }

      System.ComponentModel.Component IComponentHost.GetChildParent()
      {
          return this.GetChildParent();
      }

      protected internal virtual System.MarshalByRefObject GetOwner()
      {
          return TComponentHelper.GetOwner(this);
      }

      System.MarshalByRefObject IPersistentObject.GetOwner()
      {
          return this.GetOwner();
      }

      protected internal TComponentSite GetSiteObject()
      {
          return TComponentHelper.GetSiteObject(this);
      }

      protected internal void HandleDisposed(object Sender, System.EventArgs Args)
      {
          TComponentHelper.HandleDisposed(this, Sender, Args);
      }

      /// <summary>
      /// An override that does not call this base version skips the helper's loading handling.
      /// </summary>
      protected internal virtual void Loaded()
      {
          TComponentHelper.Loaded(this);
      }

      void IComponentHost.Loaded()
      {
          this.Loaded();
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

      /// <summary>
      /// State-flag setters pass straight to the helper. SetChildren defaults to true and is passed
      /// through unchanged.
      /// </summary>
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

      protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
      {
          TComponentHelper.SetChildOrder(this, Child, Order);
      }

      void IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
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

      /// <summary>
      /// Validation hooks are virtual with helper defaults, and the interface members route through
      /// them.
      /// </summary>
      protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
      {
          TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
      }

      void IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
      {
          this.ValidateRename(AComponent, CurName, NewName);
      }

      protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.ValidateContainer(this, AComponent);
      }

      void IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
      {
          this.ValidateContainer(AComponent);
      }

      protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.ValidateInsert(this, AComponent);
      }

      void IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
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

      /// <summary>
      /// Public component API. The FreeNotification and RemoveFreeNotification below are the ones
      /// Add and Remove use for bar registration.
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

      public System.ComponentModel.Component FindComponent([In] string AName)
      {
          return TComponentHelper.FindComponent(this, AName);
      }

      public void FreeNotification(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.FreeNotification(this, AComponent);
      }

      public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.RemoveFreeNotification(this, AComponent);
      }

      public TComponentEnumerator GetEnumerator()
      {
          return TComponentHelper.GetEnumerator(this);
      }

      public virtual System.ComponentModel.Component GetParentComponent()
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

      public void InsertComponent(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.InsertComponent(this, AComponent);
      }

      public void RemoveComponent(System.ComponentModel.Component AComponent)
      {
          TComponentHelper.RemoveComponent(this, AComponent);
      }

      public virtual void SetParentComponent(System.ComponentModel.Component Value)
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

      /// <summary>
      /// Interface reference checks are answered by the helper.
      /// </summary>
      public bool IsImplementorOf([In] [Elrevia.Delphi.IInterface] object I)
      {
          return TComponentHelper.IsImplementorOf(this, I);
      }

      public bool ReferenceInterface([In] [Elrevia.Delphi.IInterface] object I, TOperation Operation)
      {
          return TComponentHelper.ReferenceInterface(this, I, Operation);
      }

      /// <summary>
      /// These static helpers act on whatever component instance is passed in, not on this map.
      /// </summary>
      public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
      {
          TComponentHelper.ChangeComponentName(Instance, NewName);
      }

      public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
      {
          TComponentHelper.SetComponentParent(Instance, Parent);
      }

      /// <summary>
      /// Persistence fallback delegated to TPersistentHelper. Assign above handles only color maps
      /// itself.
      /// </summary>
      protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
      {
          TPersistentHelper.AssignTo(this, Dest);
      }

      void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
      {
          this.AssignTo(Dest);
      }

      public virtual IDesignerNotify GetRootDesigner()
      {
          return TPersistentHelper.GetRootDesigner(this);
      }

      /// <summary>
      /// Object-level members forward to TObjectHelper.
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
      /// Class-level queries take the ColorMapClass reference as Self instead of an instance.
      /// </summary>
      [TMethodAttribute(4u)]
      public static string ClassName(ColorMapClass Self)
      {
          return TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(ColorMapClass Self, [In] string Name)
      {
          return TObjectHelper.ClassNameIs(Self, Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasTypeAttribute(typeof(ClassReference))]
      public static ClassReference ClassParent(ColorMapClass Self)
      {
          return TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static System.Type ClassInfo(ColorMapClass Self)
      {
          return TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(ColorMapClass Self, ClassReference AClass)
      {
          return TObjectHelper.InheritsFrom(Self, AClass);
      }

      [TMethodAttribute(4u)]
      public static System.Reflection.MemberInfo MethodAddress(ColorMapClass Self, [In] string AName)
      {
          return TObjectHelper.MethodAddress(Self, AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(ColorMapClass Self, System.Reflection.MemberInfo ACode)
      {
          return TObjectHelper.MethodName(Self, ACode);
      }

      public object FieldAddress([In] string AName)
      {
          return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
          TObjectHelper.Dispatch(this, ref Message);
      }

        /// <summary>
        /// Статический конструктор класса.
        ///</summary>
        static TCustomActionBarColorMap()
        {
            // Forces the ActnMan type initializer to run before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ActnMan).TypeHandle);
        }

      /// <summary>
      /// Класс метаинфы: ActnMan.pas.TCustomActionBarColorMap
      /// </summary>
      [CLSCompliant(false), ComVisible(false)]
      public class ColorMapClass : ClassReference
      {
            /// <summary>
            /// Shared class reference, created once by the static constructor below.
            /// </summary>
            public static ColorMapClass Instance;

            public ColorMapClass()
            {
                        // Ties this class reference to the TCustomActionBarColorMap type.
                        this.FInstanceTypeHandle = typeof(TCustomActionBarColorMap).TypeHandle;
            }
          
          /// <summary>
          /// Статический конструктор класса.
          /// </summary>
          static ColorMapClass()
          {
                    // Instance is created before the outer type is initialized, and the outer
                    // static constructor in turn initializes ActnMan.
                    ColorMapClass.Instance = new ColorMapClass();
                  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionBarColorMap).TypeHandle);
          }

            /// <summary>
            /// Builds a map with the given owner through the normal constructor, which also runs
            /// UpdateColors.
            /// </summary>
            virtual public System.Object CreateComponent(System.ComponentModel.Component AOwner )
            {
                object result = new TCustomActionBarColorMap(AOwner);
                return result;
            }

            /// <summary>
            /// The registry update is delegated to the helper, passing the class reference itself.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
      }
   }
}
