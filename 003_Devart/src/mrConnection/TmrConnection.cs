/*
 * Defines the abstract base for a database connection component. Each subclass supplies the
 * physical operations: opening and closing, the connected test, running table and index creation,
 * filling field lists and creating queries. The base class builds on them with two methods.
 * CreerTableBD runs the model's table SQL and turns a failure into a detailed message.
 * CreerIndexBDClePrimaire opens the connection only for the duration of index creation when it was
 * closed. Everything else forwards component, persistence and object behaviour to
 * TComponentHelper, TPersistentHelper or TObjectHelper, always passing this instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChamp;
using mrCommun.Units;
using mrConnection.Units;
using mrConstante;
using mrModele;
using mrResourceString.Units;

namespace mrConnection
{
	public abstract partial class TmrConnection : Component, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Releases the component through Free, which hands this instance to TObjectHelper.Free;
		/// being virtual, a subclass may override it.
		/// </summary>
		public virtual void Liberer()
		{
			Free();
		}

		// What each physical layer (IB, ADO, SQL, UniDAC, ODAC) supplies.
		public abstract void SQLTableBeforeOpen(TDataSet aDataSet);
		/// <summary>
		/// CreerIndexBDClePrimaire reads this once to decide whether it must open the connection
		/// and later close it again.
		/// </summary>
		public abstract bool IsConnected();
		public abstract bool IsRallaNia_SQLServeur();
		public abstract bool IsRallaNia_MySQL();
		public abstract void RafraichirNomTableListClassique(TStringList aListe);
		/// <summary>
		/// Open and Close are paired by CreerIndexBDClePrimaire around index creation;
		/// TmrConnexion's field-list fallback also calls Open before running its query.
		/// </summary>
		public abstract void Open();
		public abstract void Close();
		public abstract void AffecterConnection(TStringList aParametre, string aCoucheDBExpress);
		public abstract bool SupprimerTableBD(string aNomTableBD);
		public abstract void SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, bool aIsToutSupprimer);
		/// <summary>
		/// Receives the full SQL text produced by the model; CreerTableBD wraps it with the error
		/// handling and message building.
		/// </summary>
		protected internal abstract void InterneCreerTableBD(string aTexteSQL);
		/// <summary>
		/// Fills aChampList for the named table; when this throws, TmrConnexion.LoadFieldList
		/// rebuilds the list from a SELECT * query instead.
		/// </summary>
		public abstract void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, TmrChampList aChampList);
		/// <summary>
		/// CreerIndexBDClePrimaire wraps this call so that it runs with the connection open;
		/// aMajLabelIndex is the text callback declared as TMajLabelIndex.
		/// </summary>
		protected internal abstract void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex);
		public abstract void AffecterAutoCommit(bool aIsAutoCommit);
		/// <summary>
		/// The returned query belongs to the caller, which frees it afterwards, as LoadFieldList
		/// does in its finally block.
		/// </summary>
		public abstract TmrQuery CreerQuery();

		public void CreerTableBD(mrModele.TmrModele aModele)
		{
			try
			{
				// GetRequeteCreerTable is called twice: once to pass its text to mrShowMessageTest
				// and once to run it.
				mrCommun.Units.mrCommun.mrShowMessageTest(aModele.GetRequeteCreerTable());
				InterneCreerTableBD(aModele.GetRequeteCreerTable());
			}
			catch (Exception e)
			{
				// On failure the raw error text goes to mrShowMessageTest first; whether the error
				// goes any further depends on the model's insertion mode.
				mrCommun.Units.mrCommun.mrShowMessageTest(e.Message);
				TmrChampList champList = default(TmrChampList);
				string message = default(string);

				message = "";
				// In iCumul mode nothing is rethrown, so the method returns normally after a
				// failed creation; every other mode rethrows with the built message.
				if (aModele.ModeInsertion != TModeInsertionType.iCumul)
				{
					// Traced: the message starts with rs_ImpCreerTable formatted with
					// NomTableSQL(true). Each zero-size text field adds one
					// rs_ChampTexteTailleNulle line ending in CR LF, and the driver's message
					// comes last. With two such fields that is the header, two field lines, then
					// e.Message.
					message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpCreerTable, new object[] {
					aModele.NomTableSQL(true)
					});
					// A null list leaves only the header plus e.Message. A non-null list is freed
					// here once its names are read, so this method owns it.
					champList = aModele.mrChampBIList.ChampTexteTailleNulleList();
					if (champList != null)
					{
						for (int i = 0, stop = (champList.Count - 1); i <= stop; i++)
							message = (message + Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTexteTailleNulle, new object[] {
							champList[i].Nom
							}) + "\r" + "\n");
						champList.Free();
					}
					// A new plain Exception is thrown, so only the original error's Message text
					// is carried over, not its type or stack trace.
					throw(new Exception(message + e.Message));
				}
			}
		}

		/// <summary>
		/// The connected state is sampled once before any work. A closed connection is opened, and
		/// the finally block closes it again even when index creation throws. An already open
		/// connection is left open.
		/// </summary>
		public void CreerIndexBDClePrimaire(mrModele.TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
		{
			bool aConnected = false;

			aConnected = IsConnected();
			if (!aConnected)
				Open();
			try
			{
				InterneCreerIndexBDClePrimaire(aModele, aIndexList, aMajLabelIndex);
			}
			finally
			{
				if (!aConnected)
					Close();
			}
		}
		#region Access Methods for Property Name.
		/// <summary>
		/// The name lives in TComponentHelper rather than in a field here. SetName is virtual and
		/// the explicit IComponentHost.SetName calls it, so a subclass override also runs when the
		/// helper renames through the interface.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		[return: TComponentName]
		public string get_Name()
		{
			string result = default(string);
			
			result = GetName();
			return result;
		}
		
		protected internal virtual void SetName([In][TComponentName] string NewName)
		{TComponentHelper.SetName(this, NewName);
		}
		void IComponentHost.SetName(string NewName) { this.SetName(NewName); }
		public void set_Name(
			[In][TComponentName] string NewName)
		{
			SetName(NewName);
		}
		
		/// <summary>
		/// Gets whether the Name property should be stored.</summary>
		public bool stored_Name()
		{return TComponentHelper.stored_Name(this);
		}
		#endregion



		#region Access Methods for Property Tag.
		/// <summary>
		/// Tag is held by TComponentHelper rather than in a field of this class; the property's
		/// getter and setter go through GetTag and SetTag.
		/// </summary>
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		[Variant]
		[System.ComponentModel.Browsable(true)]
		public object Tag
		{
			[return:Variant]
			get
			{
				object result = default(object);
				
				result = GetTag();
				return result;
			}
			[param:Variant]
			set
			{
				SetTag(value);
			}
		}
		
		protected internal void SetTag([Variant] object Value)
		{TComponentHelper.SetTag(this, Value);
		}
		#endregion



		#region Method ChangeName.
		/// <summary>
		/// ChangeName goes straight to the helper without passing through the virtual SetName.
		/// </summary>
		protected internal void ChangeName([In][TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		#endregion


		#region Method DefineProperties.
		/// <summary>
		/// Each virtual method in the regions that follow has an explicit IComponentHost or
		/// IPersistentObject member that calls it. That way, a subclass override is what the
		/// helpers reach through the interface.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}
		void IPersistentObject.DefineProperties(TFiler Filer) { this.DefineProperties(Filer); }
		#endregion


		#region Method GetChildren.
		/// <summary>
		/// Proc receives each child that the helper enumerates for Root.
		/// </summary>
		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root) { this.GetChildren(Proc, Root); }
		#endregion


		#region Method GetChildOwner.
		protected internal virtual Component GetChildOwner()
		{Component result = default(Component);
			result = TComponentHelper.GetChildOwner(this);
			return result;
		}
		Component IComponentHost.GetChildOwner() { Component result = default(Component);result = this.GetChildOwner();return result; }
		#endregion


		#region Method GetChildParent.
		protected internal virtual Component GetChildParent()
		{Component result = default(Component);
			result = TComponentHelper.GetChildParent(this);
			return result;
		}
		Component IComponentHost.GetChildParent() { Component result = default(Component);result = this.GetChildParent();return result; }
		#endregion


		#region Method GetOwner.
		protected internal virtual MarshalByRefObject GetOwner()
		{MarshalByRefObject result = default(MarshalByRefObject);
			result = TComponentHelper.GetOwner(this);
			return result;
		}
		MarshalByRefObject IPersistentObject.GetOwner() { MarshalByRefObject result = default(MarshalByRefObject);result = this.GetOwner();return result; }
		#endregion


		#region Method GetSiteObject.
		/// <summary>
		/// GetSiteObject, HandleDisposed, SetAncestor, SetDesigning, SetInline and
		/// SetDesignInstance are not virtual and have no interface counterpart; they call the
		/// helper directly.
		/// </summary>
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		#endregion


		#region Method HandleDisposed.
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		#endregion


		#region Method Loaded.
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}
		void IComponentHost.Loaded() { this.Loaded(); }
		#endregion


		#region Method Notification.
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		void IComponentHost.Notification(Component AComponent, TOperation Operation) { this.Notification(AComponent, Operation); }
		#endregion


		#region Method PaletteCreated.
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void IComponentHost.PaletteCreated() { this.PaletteCreated(); }
		#endregion


		#region Method ReadState.
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}
		void IComponentHost.ReadState(TReader Reader) { this.ReadState(Reader); }
		#endregion


		#region Method SetAncestor.
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		#endregion


		#region Method SetDesigning.
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		#endregion


		#region Method SetInline.
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		#endregion


		#region Method SetDesignInstance.
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		#endregion


		#region Method SetChildOrder.
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void IComponentHost.SetChildOrder(Component Child, int Order) { this.SetChildOrder(Child, Order); }
		#endregion


		#region Method Updating.
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void IComponentHost.Updating() { this.Updating(); }
		#endregion


		#region Method Updated.
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void IComponentHost.Updated() { this.Updated(); }
		#endregion


		#region Method ValidateRename.
		/// <summary>
		/// The helper validates renaming AComponent from CurName to NewName in the context of this
		/// component.
		/// </summary>
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }
		#endregion


		#region Method ValidateContainer.
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void IComponentHost.ValidateContainer(Component AComponent) { this.ValidateContainer(AComponent); }
		#endregion


		#region Method ValidateInsert.
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void IComponentHost.ValidateInsert(Component AComponent) { this.ValidateInsert(AComponent); }
		#endregion


		#region Method WriteState.
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		void IComponentHost.WriteState(TWriter Writer) { this.WriteState(Writer); }
		#endregion


    [CLSCompliant(false)]
    [ComVisible(false)]
    

    public partial class TmrConnectionMetaclass : ClassReference
    {
      /// <summary>
      /// Holds the single shared metaclass object, created by the static constructor;
      /// SharedInstance returns whatever this public field currently holds.
      /// </summary>
      public static TmrConnectionMetaclass connectionMetaclass;
      public static TmrConnectionMetaclass SharedInstance => connectionMetaclass;
      public TmrConnectionMetaclass()
      : base()
      {
        // Binds this class reference to the TmrConnection type through its type handle.
        FInstanceTypeHandle = typeof(TmrConnection).TypeHandle;
      }
      static TmrConnectionMetaclass()
      {
        connectionMetaclass = new TmrConnectionMetaclass();
      }
      /// <summary>
      /// Forwards registration or unregistration of ClassID and ProgID to the helper, chosen by
      /// Register.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
	
      
      /// <summary>
      /// Creates through reflection: Activator.CreateInstance picks the TmrConnection constructor
      /// that takes one Component argument, passing AOwner.
      /// </summary>
      public virtual object NewInstance(
				Component AOwner)
      {
        object result = default(object);

        result = Activator.CreateInstance(typeof(TmrConnection), new object[] { AOwner });
        return result;
      }
      
      

      /// <summary>
      /// This overload asks Activator.CreateInstance for the parameterless constructor.
      /// </summary>
      public virtual object NewInstance()
      {
        object result = default(object);

        result = Activator.CreateInstance(typeof(TmrConnection));
        return result;
      }
      
      
    }
    /// <summary>
    /// Owner registration happens inside TComponentHelper.Create. The parameterless constructor
    /// below does no helper setup at all.
    /// </summary>
    public TmrConnection(
			Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}
		public TmrConnection()
		{
		}
		/// <summary>
		/// DestroyComponents and Destroying hand the teardown steps to the helper in whatever order
		/// the caller invokes them.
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
		{bool result = default(bool);
			result = TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		/// <summary>
		/// FindComponent looks AName up among the components this one owns, through the helper.
		/// </summary>
		public Component FindComponent([In] string AName)
		{Component result = default(Component);
			result = TComponentHelper.FindComponent(this, AName);
			return result;
		}
		/// <summary>
		/// FreeNotification and RemoveFreeNotification add or remove AComponent from the helper's
		/// notification list for this component.
		/// </summary>
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		/// <summary>
		/// The enumerator comes from the helper, so a foreach over this component walks what the
		/// helper reports as owned components.
		/// </summary>
		public TComponentEnumerator GetEnumerator()
		{TComponentEnumerator result = default(TComponentEnumerator);
			result = TComponentHelper.GetEnumerator(this);
			return result;
		}
		public virtual Component GetParentComponent()
		{Component result = default(Component);
			result = TComponentHelper.GetParentComponent(this);
			return result;
		}
		public virtual string GetNamePath()
		{string result = default(string);
			result = TComponentHelper.GetNamePath(this);
			return result;
		}
		public virtual bool HasParent()
		{bool result = default(bool);
			result = TComponentHelper.HasParent(this);
			return result;
		}
		/// <summary>
		/// InsertComponent and RemoveComponent change this component's ownership list through the
		/// helper.
		/// </summary>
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
		{bool result = default(bool);
			result = TComponentHelper.UpdateAction(this, Action);
			return result;
		}
		public bool IsImplementorOf([In][IInterface] object I)
		{bool result = default(bool);
			result = TComponentHelper.IsImplementorOf(this, I);
			return result;
		}
		public bool ReferenceInterface([In][IInterface] object I, TOperation Operation)
		{bool result = default(bool);
			result = TComponentHelper.ReferenceInterface(this, I, Operation);
			return result;
		}
		/// <summary>
		/// These static helpers act on the given Instance rather than on this object.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		/// <summary>
		/// AssignTo and Assign use TPersistentHelper rather than TComponentHelper; AssignTo is also
		/// reached through the explicit IPersistentObject member.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistentObject.AssignTo(MarshalByRefObject Dest) { this.AssignTo(Dest); }
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner()
		{IDesignerNotify result = default(IDesignerNotify);
			result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		/// <summary>
		/// Liberer ends up here, passing this instance to TObjectHelper.Free.
		/// </summary>
		public void Free()
		{TObjectHelper.Free(this);}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{ClassReference result = default(ClassReference);result = TObjectHelper.ClassType(this);return result;}
		/// <summary>
		/// Methods marked TMethod(4) take the metaclass as Self instead of an instance, and each
		/// forwards to the TObjectHelper method of the same name.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(TmrConnectionMetaclass Self)
		{
			string result = default(string);
			result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
			return result;
		}
		[TMethod(4)]
		public static bool ClassNameIs(TmrConnectionMetaclass Self,[In] string Name)
		{
			bool result = default(bool);
			result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TmrConnectionMetaclass Self)
		{ClassReference result = default(ClassReference);result = TObjectHelper.ClassParent(Self);return result;}
		[TMethod(4)]
		public static Type ClassInfo(TmrConnectionMetaclass Self)
		{
			Type result = default(Type);
			result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
			return result;
		}
		[TMethod(4)]
		public static bool InheritsFrom(TmrConnectionMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool result = default(bool);
			result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TmrConnectionMetaclass Self,[In] string AName)
		{System.Reflection.MemberInfo result = default(System.Reflection.MemberInfo);result = TObjectHelper.MethodAddress(Self, AName);return result;}
		[TMethod(4)]
		public static string MethodName(TmrConnectionMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			string result = default(string);
			result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		/// <summary>
		/// FieldAddress looks a member up by name on this instance through TObjectHelper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			object result = default(object);
			result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		/// <summary>
		/// Message is passed by reference, so the helper can replace the caller's value.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}


  }
}
