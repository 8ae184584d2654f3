/*
 * Keeps two regional format records for a component: one filled from the calling thread's locale
 * at construction, and one working copy that starts equal to it and can be changed. It also keeps
 * a system-options flag. Charger reads a working copy's flag, separators and short date format
 * from an XML child node, and Sauver writes them back as child nodes in the same shape. So a load
 * after construction only overrides what the XML carries. Nearly everything else forwards
 * component, persistence and object plumbing to TComponentHelper, TPersistentHelper and
 * TObjectHelper, passing this instance or the metaclass.
 */
namespace mrOptionRegionale
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    using Windows  = Elrevia.Vcl.Units.Windows;
    using Elrevia.Delphi;
    using mrConstante.Units;

	[TUnitNameAttribute("mrOptionRegionale")]
	public partial class TmrOptionRegionale : Component,
		IComponentHost,
		IPersistentObject
	{
		/// <summary>
		/// Working settings: seeded from FFormatSettingsSystem in the constructor, then changed by
		/// the FormatSettings setter or by Charger.
		/// </summary>
		protected internal TFormatSettings FFormatSettings;
		/// <summary>
		/// Locale-derived settings, filled once in the constructor; the FormatSettingsSystem
		/// property exposes them read-only.
		/// </summary>
		protected internal TFormatSettings FFormatSettingsSystem;
		/// <summary>
		/// Round-tripped through Charger and Sauver; within this class it does not choose which
		/// record FormatSettings returns.
		/// </summary>
		protected internal bool FIsOptionSystem;

		[TMethodAttribute(4)]
		internal static string ClassTranslateDateFormat(OptionRegionaleMetaclass Self, [In] string FormatStr)
		{
			string Result = default(string);
			return Result;
		}

		/// <summary>
		/// Both records are initialised before anything reads or fills them. Component setup with
		/// the owner then runs, and the locale settings are loaded before the working copy is taken
		/// from them.
		/// </summary>
		public TmrOptionRegionale(Component aOwner)
		{
			FFormatSettings.__Initialize__();
			FFormatSettingsSystem.__Initialize__();
			TComponentHelper.Create(this, aOwner);
			// ClassGetLCID ignores its Self argument, so even a null result from the cast still
			// yields the thread locale.
			SysUtils.GetLocaleFormatSettings(TmrOptionRegionale.ClassGetLCID(ClassType() as OptionRegionaleMetaclass), ref FFormatSettingsSystem);
			// Assigning through the property setter, not the field, runs CopyArrays on the stored
			// working copy.
			FormatSettings = FFormatSettingsSystem;
			FIsOptionSystem = mrConstante.cDefautIsOptionSystem;
		}

		/// <summary>
		/// Releases the component through Free, which forwards to TObjectHelper.Free.
		/// </summary>
		public void Liberer()
		{
			Free();
		}

		/// <summary>
		/// If the option node is absent, nothing changes and the constructor's locale values stay
		/// in place. The separators are only replaced when their text is non-empty, but the short
		/// date format is always assigned, even an empty string.
		/// </summary>
		public void Charger(IXMLNode aXMLNode)
		{
			string chaine;
			// Looks up the child node under the key that Sauver also writes, so a saved node can
			// be read back here.
			var node =  aXMLNode.ChildNodes.FindNode(mrConstante.cCleOptionRegionale);
			if(node != null)
			{
				// Under StrToBoolDef, text that is not a valid boolean falls back to the constant
				// default rather than raising.
				FIsOptionSystem = SysUtils.StrToBoolDef(node.ChildNodes[mrConstante.cCleIsOptionSystem].Text,mrConstante.cDefautIsOptionSystem,false);
				// Only the first character is kept: a stored text of ",." sets the decimal
				// separator to ','.
				chaine = node.ChildNodes[mrConstante.cCleSeparateurDecimale].Text;
				if (chaine != null && chaine.Length > 0)
					FFormatSettings.DecimalSeparator = Elrevia.Delphi.Units.System.WideCharToChar(chaine[0]);
				chaine = node.ChildNodes[mrConstante.cCleSeparateurMillier].Text;
				if (chaine != null && chaine.Length > 0)
					FFormatSettings.ThousandSeparator = Elrevia.Delphi.Units.System.WideCharToChar(chaine[0]);
				chaine = node.ChildNodes[mrConstante.cCleSeparateurDate].Text;
				if (chaine != null && chaine.Length > 0)
					FFormatSettings.DateSeparator = Elrevia.Delphi.Units.System.WideCharToChar(chaine[0]);
				// Written straight into the field, so unlike the setter no CopyArrays runs here.
				FFormatSettings.ShortDateFormat = node.ChildNodes[mrConstante.cCleFormatDateCourte].Text;				
			}
		}

		/// <summary>
		/// Adds a new option node on every call, with one child per saved value, using the same
		/// keys Charger reads. The values come through the FormatSettings getter, which yields a
		/// fresh copy each time.
		/// </summary>
		public void Sauver(IXMLNode aXMLNode)
		{
			// Index -1 is passed for each AddChild, which in the Delphi XML node API appends the
			// child after the existing ones.
			var node =  aXMLNode.AddChild(mrConstante.cCleOptionRegionale,-1);
			var FRegionalChild =  node.AddChild(mrConstante.cCleIsOptionSystem,-1);
			// With its second argument true, BoolToStr writes the textual form ("True"/"False"),
			// which StrToBoolDef in Charger accepts.
			FRegionalChild.Text = SysUtils.BoolToStr(FIsOptionSystem,true);
			FRegionalChild = node.AddChild(mrConstante.cCleSeparateurDecimale,-1);
			FRegionalChild.Text = FormatSettings.DecimalSeparator.ToString();
			FRegionalChild = node.AddChild(mrConstante.cCleSeparateurMillier,-1);
			FRegionalChild.Text = FormatSettings.ThousandSeparator.ToString();
			FRegionalChild = node.AddChild(mrConstante.cCleSeparateurDate,-1);
			FRegionalChild.Text = FormatSettings.DateSeparator.ToString();
			FRegionalChild = node.AddChild(mrConstante.cCleFormatDateCourte,-1);
			FRegionalChild.Text = FormatSettings.ShortDateFormat;
		}

		[TMethodAttribute(4)]
		public static int ClassGetLCID(OptionRegionaleMetaclass Self)
		{
			// Derived from the calling thread's locale at call time. A thread whose locale changed
			// later gets a different LCID from the one used in the constructor.
			int Result = (int)Windows.GetThreadLocale();
			return Result;
		}

		[TMethodAttribute(4)]
		public static char ClassSeparateurDecimaleParDefaut(OptionRegionaleMetaclass Self)
		{
			char Result = default(char);
			return Result;
		}

		[TMethodAttribute(4)]
		public static char ClassSeparateurMillierParDefaut(OptionRegionaleMetaclass Self)
		{
			char Result = default(char);
			return Result;
		}

		[TMethodAttribute(4)]
		public static char ClassSeparateurDateParDefaut(OptionRegionaleMetaclass Self)
		{
			char Result = default(char);
			return Result;
		}

		[TMethodAttribute(4)]
		public static string ClassFormatDateCourteParDefaut(OptionRegionaleMetaclass Self)
		{
			string Result = default(string);
			return Result;
		}

		/// <summary>
		/// The getter hands back a value copy of the record with CopyArrays run on that copy, so
		/// editing the result does not change FFormatSettings. The setter stores a copy and runs
		/// CopyArrays on the stored field.
		/// </summary>
		[BrowsableAttribute(true)]
		public TFormatSettings FormatSettings
		{
			get
			{
				TFormatSettings result = FFormatSettings;
				result.CopyArrays();
				return result;
			}
			set
			{
				FFormatSettings = value;
				FFormatSettings.CopyArrays();
			}
		}

		/// <summary>
		/// Read-only view of the locale record, copied the same way as FormatSettings.
		/// </summary>
		[BrowsableAttribute(true)]
		public TFormatSettings FormatSettingsSystem
		{
			get
			{
				TFormatSettings result = FFormatSettingsSystem;
				result.CopyArrays();
				return result;
			}
		}

		/// <summary>
		/// Plain flag access with no effect on either record.
		/// </summary>
		[BrowsableAttribute(true)]
		public bool IsOptionSystem
		{
			get
			{
				bool result = FIsOptionSystem;
				return result;
			}
			set
			{
				FIsOptionSystem = value;
			}
		}
	    
	    /// <summary>
	    /// Class-reference object for TmrOptionRegionale, passed as Self to the static Class*
	    /// methods.
	    /// </summary>
	    [System.Runtime.InteropServices.ComVisible(false)]
	    [System.CLSCompliant(false)]
	    public class OptionRegionaleMetaclass : ClassReference
	    {
		    /// <summary>
		    /// Shared instance that callers can use without constructing a metaclass.
		    /// </summary>
		    public static OptionRegionaleMetaclass Prototype = new OptionRegionaleMetaclass();
		    public OptionRegionaleMetaclass()
		    {
			    // Records which runtime type this class reference describes.
			    FInstanceTypeHandle = typeof(TmrOptionRegionale).TypeHandle;
		    }

		    /// <summary>
		    /// Builds a TmrOptionRegionale with the given owner, so the locale seeding in the
		    /// constructor runs.
		    /// </summary>
		    public virtual object CreateInstance(Component aOwner)
		    {
			    object result = new TmrOptionRegionale(aOwner);
			    return result;
		    }

		    /// <summary>
		    /// Forwards registration with this metaclass and the given identifiers to
		    /// TComponentHelper.
		    /// </summary>
		    protected internal virtual void UpdateRegistry(bool Register,[In] string ClassID,[In] string ProgID)
		    {
			    TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
		    }

	    }

		#region IComponentHost Members

		/// <summary>
		/// Each IComponentHost member forwards to TComponentHelper with this instance.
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
			return TComponentHelper.ExecuteAction(this,Action);
		}

		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this,AName);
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
			return TComponentHelper.GetEnumerator(this);
		}

		/// <summary>
		/// Virtual, so a subclass can override it. The explicit interface version below calls it,
		/// so interface callers reach the override.
		/// </summary>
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

		/// <summary>
		/// GetName and SetName back the get_Name and set_Name pair below.
		/// </summary>
		[return:TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		[return:TComponentName]
		public string get_Name()
		{
			string result = GetName();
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

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

        /// <summary>
        /// GetTag and SetTag back the Tag property.
        /// </summary>
        [return: Variant]
        protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[Variant]
		[BrowsableAttribute(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                object result = GetTag();
                return result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }
        
		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		protected internal void HandleDisposed(object Sender,EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this,Sender,Args);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this,AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this,AComponent);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this,Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this,Value);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this,Value);
		}

		/// <summary>
		/// SetChildren defaults to true through DefaultParameterValue.
		/// </summary>
		protected internal void SetDesigning(bool Value,[DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this,Value,SetChildren);
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this,NewName);
		}

		/// <summary>
		/// Explicit interface members like this one route to the protected virtual method of the
		/// same name, so overrides apply to calls made through the interface.
		/// </summary>
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In] [TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this,Value);
		}

		protected internal virtual void SetChildOrder(Component Child,int Order)
		{
			TComponentHelper.SetChildOrder(this,Child,Order);
		}

		void IComponentHost.SetChildOrder(Component Child,int Order)
		{
			this.SetChildOrder(Child,Order);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this,IsSubComponent);
		}

		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this,Value);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this,Action);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this,AComponent);
		}

		void IComponentHost.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this,AComponent);
		}

		void IComponentHost.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void ValidateRename(Component AComponent,[In] string CurName,[In] string NewName)
		{
			TComponentHelper.ValidateRename(this,AComponent,CurName,NewName);
		}

		void IComponentHost.ValidateRename(Component AComponent,string CurName,string NewName)
		{
			this.ValidateRename(AComponent,CurName,NewName);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentHost.Loaded()
		{
			this.Loaded();
		}

		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this,I);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentHost.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal void ChangeName([In] [TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this,NewName);
		}

		/// <summary>
		/// Static; it acts on the instance given, not on this.
		/// </summary>
		public static void ChangeComponentName(Component Instance,[In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance,NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this,Filer);
		}

		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc,Component Root)
		{
			TComponentHelper.GetChildren(this,Proc,Root);
		}

		void IComponentHost.GetChildren(TGetChildProc Proc,Component Root)
		{
			this.GetChildren(Proc,Root);
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentHost.Updated()
		{
			this.Updated();
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentHost.Updating()
		{
			this.Updating();
		}

		public bool ReferenceInterface([In] [IInterface] object I,TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this,I,Operation);
		}

		protected internal virtual void Notification(Component AComponent,TOperation Operation)
		{
			TComponentHelper.Notification(this,AComponent,Operation);
		}

		void IComponentHost.Notification(Component AComponent,TOperation Operation)
		{
			this.Notification(AComponent,Operation);
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this,Reader);
		}

		void IComponentHost.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this,Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		/// <summary>
		/// Static; it acts on the instances given, not on this.
		/// </summary>
		public static void SetComponentParent(Component Instance,Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance,Parent);
		}

		#endregion

		#region IPersistentObject Members

		/// <summary>
		/// IPersistentObject members forward to TPersistentHelper, with AssignTo kept virtual for
		/// subclasses.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this,Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this,Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Satisfies IPersistentObject.GetOwner with the protected virtual GetOwner from the
		/// component region.
		/// </summary>
		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}

		#endregion

		#region TObject Members

		/// <summary>
		/// TObject-style members forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Its result is cast to OptionRegionaleMetaclass in the constructor before ClassGetLCID is
		/// called.
		/// </summary>
		[return: TAliasTypeAttribute(typeof (ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static Class* members take the metaclass as Self and hand it, not an instance, to
		/// TObjectHelper.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(OptionRegionaleMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(OptionRegionaleMetaclass Self,[In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}

		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof (ClassReference))]
		public static ClassReference ClassParent(OptionRegionaleMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(OptionRegionaleMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(OptionRegionaleMetaclass Self,ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}

		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(OptionRegionaleMetaclass Self,[In] string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}

		[TMethodAttribute(4)]
		public static string MethodName(OptionRegionaleMetaclass Self,System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}

		/// <summary>
		/// Looks a field up by name through TObjectHelper for this instance.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}

		/// <summary>
		/// Message is passed by ref, so the helper can replace the object the caller holds.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}

		#endregion
	}
}
