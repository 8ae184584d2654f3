/*
 * Holds option objects that belong to a TCustomDAConnection, plus a data source subclass and a
 * typed parameter-info collection. Connection options keep their values in fields, and some
 * setters also forward the new value to the owner's FIConnection through SetProp with a numeric
 * property code. Pooling options only store their values. Each persistent class sends its
 * IPersistentObject calls to virtual methods that delegate to TPersistentHelper or TObjectHelper.
 * Each nested class-reference type has a static constructor that builds a singleton Instance and
 * forces the outer type's static constructor, which in turn runs the static constructor of
 * Devart.Dac.Units.DBAccess.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;
namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDAConnectionOptions: System.MarshalByRefObject, Elrevia.Vcl.IPersistentObject
	{
		/// <summary>
		/// Connection that receives forwarded option changes; set once by the constructor and
		/// dereferenced without a null check by the DisconnectedMode, DefaultSortType, EnableBCD
		/// and EnableFMTBCD setters.
		/// </summary>
		protected internal TCustomDAConnection FOwner;
		/// <summary>
		/// Backing fields read directly by the getters. DefaultSortType, DisconnectedMode,
		/// EnableBCD and EnableFMTBCD are pushed to the owner's FIConnection when set, while
		/// KeepDesignConnected and LocalFailover are only stored.
		/// </summary>
		protected internal TSortType FDefaultSortType;
		protected internal bool FDisconnectedMode;
		protected internal bool FEnableBCD;
		protected internal bool FEnableFMTBCD;
		protected internal bool FKeepDesignConnected;
		protected internal bool FLocalFailover;
		/// <summary>
		/// Acts only when the value differs: setting true while already true does nothing, not even
		/// a disconnect. On a change the owner is disconnected first, then the field is stored,
		/// then the value is pushed to FIConnection if one exists; with no FIConnection the value
		/// is only stored.
		/// </summary>
		internal void  SetDisconnectedMode(bool  Value)
		{
			if (Value != DisconnectedMode)
			{
				FOwner.Disconnect();
				FDisconnectedMode = Value;
				if (FOwner.FIConnection != null)
                    FOwner.FIConnection.SetProp(31, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
			}
		}
		
		/// <summary>
		/// The unchanged-value check skips the push, and unlike DisconnectedMode no disconnect
		/// happens; the enum value goes to SetProp without the VariantHelper wrapping used by the
		/// boolean setters.
		/// </summary>
		internal void  SetDefaultSortType(Devart.Dac.TSortType  Value)
		{
			if (Value != FDefaultSortType)
			{
				FDefaultSortType = Value;
                if (FOwner.FIConnection != null)
                    FOwner.FIConnection.SetProp(48, Value);
			}
		}
		/// <summary>
		/// Has no equality check, so every assignment, even of the current value, is pushed to
		/// FIConnection when one exists; SetEnableFMTBCD behaves the same with its own property
		/// code.
		/// </summary>
		internal void  SetEnableBCD(bool  Value)
		{
			FEnableBCD = Value;
			if (FOwner.FIConnection != null)
                FOwner.FIConnection.SetProp(41, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
		}
		
		internal void  SetEnableFMTBCD(bool  Value)
		{
			FEnableFMTBCD = Value;
			if (FOwner.FIConnection != null)
                FOwner.FIConnection.SetProp(42, Elrevia.Vcl.VariantHelper.op_Implicit(Value));
		}
		/// <summary>
		/// Copies through the public and protected properties rather than the fields, so the
		/// target's setters run. A DisconnectedMode change disconnects the target's owner, and the
		/// sort-type and BCD setters push to the target's FIConnection. A target of any other type
		/// falls back to TPersistentHelper.AssignTo.
		/// </summary>
		protected internal virtual void  AssignTo(System.MarshalByRefObject  Dest)
		{
			if (Dest is TDAConnectionOptions)
			{
				(Dest as TDAConnectionOptions).KeepDesignConnected = KeepDesignConnected;
				(Dest as TDAConnectionOptions).DisconnectedMode = DisconnectedMode;
				(Dest as TDAConnectionOptions).LocalFailover = LocalFailover;
				(Dest as TDAConnectionOptions).DefaultSortType = DefaultSortType;
				(Dest as TDAConnectionOptions).EnableBCD = EnableBCD;
				(Dest as TDAConnectionOptions).EnableFMTBCD = EnableFMTBCD;
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}
		
		/// <summary>
		/// Explicit interface members forward to the virtual methods so that overrides in
		/// subclasses take effect when the object is reached through IPersistentObject.
		/// </summary>
		void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject  Dest)
		{
			this.AssignTo(Dest);
		}
        /// <summary>
        /// Not browsable from outside the assembly hierarchy; reads the field and writes through
        /// SetEnableBCD, so a write can reach FIConnection.
        /// </summary>
        protected internal bool EnableBCD
        {
			get
			{
				bool  a = FEnableBCD; return a;
			}
			
			set
			{
				SetEnableBCD(value);
			}
		}
        protected internal bool EnableFMTBCD
        {
			get
			{
				bool  a = FEnableFMTBCD; return a;
			}
			
			set
			{
				SetEnableFMTBCD(value);
			}
		}
		
		/// <summary>
		/// Owner is stored without validation. KeepDesignConnected starts true, while the other
		/// flags start false and DefaultSortType starts at the enum's zero value; no setter that
		/// touches FOwner runs here.
		/// </summary>
		public TDAConnectionOptions(Devart.Dac.TCustomDAConnection  Owner): 
			base()
		{
			TPersistentHelper.Create(this);
			FOwner = Owner;
			KeepDesignConnected = true;
		}
		/// <summary>
		/// Hidden from the property browser; writes go through SetDisconnectedMode and may
		/// disconnect the owner.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool DisconnectedMode
		{
			get
			{
				bool  a = FDisconnectedMode; return a;
			}
			
			set
			{
				SetDisconnectedMode(value);
			}
		}
		/// <summary>
		/// KeepDesignConnected and LocalFailover are plain stored flags; nothing in this class
		/// reads them apart from AssignTo.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool KeepDesignConnected
		{
			get
			{
				bool  a = FKeepDesignConnected; return a;
			}
			
			set
			{
				FKeepDesignConnected = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool LocalFailover
		{
			get
			{
				bool  a = FLocalFailover; return a;
			}
			
			set
			{
				FLocalFailover = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		public Devart.Dac.TSortType DefaultSortType
		{
			get
			{
				Devart.Dac.TSortType  a = FDefaultSortType; return a;
			}
			
			set
			{
				SetDefaultSortType(value);
			}
		}
		/// <summary>
		/// The persistence, ownership, naming and lifetime members below each pass this instance to
		/// the matching helper and add no logic of their own.
		/// </summary>
		protected internal virtual void  DefineProperties(Elrevia.Vcl.TFiler  Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler  Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual System.MarshalByRefObject  GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void  Assign(System.MarshalByRefObject  Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual System.String  GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual Elrevia.Vcl.IDesignerNotify  GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference  ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ConnectionOptionsClass: Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Singleton class reference created by the static constructor below.
			/// </summary>
			public static ConnectionOptionsClass Instance;
			
			public ConnectionOptionsClass()
			{
				FInstanceTypeHandle = typeof(Devart.Dac.TDAConnectionOptions).TypeHandle;
			}
			
			/// <summary>
			/// Creating Instance and then running the outer type's static constructor means the
			/// first touch of the class reference also initializes TDAConnectionOptions and,
			/// through it, the DBAccess unit.
			/// </summary>
			static ConnectionOptionsClass()
			{
				Instance = new TDAConnectionOptions.ConnectionOptionsClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAConnectionOptions).TypeHandle);
			}
			
			/// <summary>
			/// Builds a new options object for the given owner; the owner is passed through
			/// unchecked.
			/// </summary>
			public virtual object CreateInstance(Devart.Dac.TCustomDAConnection  Owner)
			{
				object  a = new TDAConnectionOptions(Owner); return a;
			}
		}
		
		/// <summary>
		/// Class-level methods take the class reference as Self and delegate to TObjectHelper, so
		/// they can be called without an instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String  ClassName(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool  ClassNameIs(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self, [System.Runtime.InteropServices.In]System.String  Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference  ClassParent(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type  ClassInfo(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool  InheritsFrom(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self, Elrevia.Delphi.ClassReference  AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo  MethodAddress(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self, [System.Runtime.InteropServices.In]System.String  AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String  MethodName(Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass  Self, System.Reflection.MemberInfo  ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object  FieldAddress([System.Runtime.InteropServices.In]System.String  AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void  Dispatch(ref object  Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the DBAccess unit's static initialization before any member of this type is used.
		/// </summary>
		static TDAConnectionOptions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TCRDataSource: Elrevia.Vcl.TDataSource
	{
		/// <summary>
		/// True only when the component was constructed in the designer, and cleared once loading
		/// finishes.
		/// </summary>
		protected internal bool FDesignCreate;
		
		/// <summary>
		/// The base Loaded runs first, then the flag is cleared. A component created in the
		/// designer therefore reports true only until its streamed properties are loaded.
		/// </summary>
		protected internal override void  Loaded()
		{
			base.Loaded();
			FDesignCreate = false;
		}
		
		/// <summary>
		/// Any TDataSource target, not only TCRDataSource, receives DataSet, AutoEdit and Enabled.
		/// Other targets are handed to the base implementation.
		/// </summary>
		protected internal override void  AssignTo(System.MarshalByRefObject  Dest)
		{
			if (Dest is Elrevia.Vcl.TDataSource)
			{
				(Dest as Elrevia.Vcl.TDataSource).DataSet = DataSet;
				(Dest as Elrevia.Vcl.TDataSource).AutoEdit = AutoEdit;
				(Dest as Elrevia.Vcl.TDataSource).Enabled = Enabled;
			}
			else
				base.AssignTo(Dest);
		}
		
		/// <summary>
		/// The csDesigning bit is read after the base constructor has run with the owner, so the
		/// state reflects that construction.
		/// </summary>
		public TCRDataSource(System.ComponentModel.Component  Owner): 
			base(Owner)
		{
			FDesignCreate = (TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.TComponentState.csDesigning) != 0;
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class DataSourceClass: Elrevia.Vcl.TDataSource.DataSourceClass
		{
			/// <summary>
			/// Hides the base DataSourceClass.Instance so that this type's reference is reached
			/// through TCRDataSource.DataSourceClass.
			/// </summary>
			public static new DataSourceClass Instance;
			
			/// <summary>
			/// FClassParent links to TDataSource's class reference so that ClassParent walks up to
			/// the VCL base.
			/// </summary>
			public DataSourceClass()
			{
				FInstanceTypeHandle = typeof(Devart.Dac.TCRDataSource).TypeHandle;
				FClassParent = Elrevia.Vcl.TDataSource.DataSourceClass.Instance;
			}
			
			static DataSourceClass()
			{
				Instance = new TCRDataSource.DataSourceClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRDataSource).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the base factory so that creation through this class reference yields a
			/// TCRDataSource.
			/// </summary>
			public override object  CreateInstance(System.ComponentModel.Component  Owner)
			{
				object  a = new TCRDataSource(Owner); return a;
			}
		}
		static TCRDataSource()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDAParamsInfo: Elrevia.Vcl.TCollection
	{
        /// <summary>
        /// The as cast returns null for an item that is not a TDAParamInfo instead of throwing;
        /// index range checking is left to the base GetItem.
        /// </summary>
        protected internal TDAParamInfo GetItem(System.Int32 Index)
        {
			TDAParamInfo  a = base.GetItem(Index) as TDAParamInfo; return a;
		}
		
		protected internal void  SetItem(System.Int32  Index, TDAParamInfo Value)
		{
			base.SetItem(Index, Value);
		}
		/// <summary>
		/// Exposed under the indexer name Items; reads and writes go through GetItem and SetItem.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TDAParamInfo this[System.Int32 Index]
		{
			get
			{
				TDAParamInfo  a = GetItem(Index); return a;
			}
			
			set
			{
				SetItem(Index, value);
			}
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ParamsInfoClass: Elrevia.Vcl.TCollection.CollectionClass
		{
			public static new ParamsInfoClass Instance;
			
			public ParamsInfoClass()
			{
				FInstanceTypeHandle = typeof(Devart.Dac.TDAParamsInfo).TypeHandle;
				// Links to TCollection's class reference as the parent for class-level queries.
				FClassParent = Elrevia.Vcl.TCollection.CollectionClass.Instance;
			}
			
			static ParamsInfoClass()
			{
				Instance = new TDAParamsInfo.ParamsInfoClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAParamsInfo).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the collection factory; the item class given decides what items the new
			/// collection creates.
			/// </summary>
			public override object  CreateInstance([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.TCollectionItem.CollectionItemClass))]Elrevia.Vcl.TCollectionItem.CollectionItemClass  ItemClass)
			{
				object  a = new TDAParamsInfo(ItemClass); return a;
			}
		}
		static TDAParamsInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
        /// <summary>
        /// The item class is passed straight to TCollection, which uses it when adding items.
        /// </summary>
        public TDAParamsInfo([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.TCollectionItem.CollectionItemClass))] Elrevia.Vcl.TCollectionItem.CollectionItemClass ItemClass)
            : 
			base(ItemClass)
		{
		}
	}
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TPoolingOptions: System.MarshalByRefObject, Elrevia.Vcl.IPersistentObject
	{
		protected internal TCustomDAConnection FOwner;
		protected internal int FConnectionLifetime;
		protected internal int FMaxPoolSize;
		protected internal int FMinPoolSize;
		protected internal bool FValidate;
		/// <summary>
		/// Copies the fields directly, bypassing the setters; the setters here only store, so the
		/// result is the same as property assignment. A target of any other type falls back to
		/// TPersistentHelper.AssignTo.
		/// </summary>
		protected internal virtual void  AssignTo(System.MarshalByRefObject  Dest)
		{
			if (Dest is TPoolingOptions)
			{
				(Dest as TPoolingOptions).FMaxPoolSize = FMaxPoolSize;
				(Dest as TPoolingOptions).FMinPoolSize = FMinPoolSize;
				(Dest as TPoolingOptions).FConnectionLifetime = FConnectionLifetime;
				(Dest as TPoolingOptions).FValidate = FValidate;
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}
		
		void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject  Dest)
		{
			this.AssignTo(Dest);
		}
		
		/// <summary>
		/// MaxPoolSize starts at 100 to match its DefaultValue(100); MinPoolSize,
		/// ConnectionLifetime and Validate keep their zero or false defaults, which match their
		/// DefaultValue attributes.
		/// </summary>
		public TPoolingOptions(Devart.Dac.TCustomDAConnection  Owner): 
			base()
		{
			TPersistentHelper.Create(this);
			FOwner = Owner;
			FMaxPoolSize = 100;
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(100)]
		public int MaxPoolSize
		{
			get
			{
				System.Int32  a = FMaxPoolSize; return a;
			}
			
			// Stores any value without validation, so a negative size or a MaxPoolSize below
			// MinPoolSize is accepted and no owner is notified.
			set
			{
				FMaxPoolSize = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int MinPoolSize
		{
			get
			{
				System.Int32  a = FMinPoolSize; return a;
			}
			
			// Stored as given; the relation to MaxPoolSize is not enforced here.
			set
			{
				FMinPoolSize = value;
			}
		}
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ConnectionLifetime
		{
			get
			{
				System.Int32  a = FConnectionLifetime; return a;
			}
			
			// Stored as given without range checks.
			set
			{
				FConnectionLifetime = value;
			}
		}
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public bool Validate
		{
			get
			{
				bool  a = FValidate; return a;
			}
			
			// Stored as given; changing it has no effect on the owner from this class.
			set
			{
				FValidate = value;
			}
		}
		
		protected internal virtual void  DefineProperties(Elrevia.Vcl.TFiler  Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler  Filer)
		{
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject  GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
		{
			return this.GetOwner();
		}
		
		public virtual void  Assign(System.MarshalByRefObject  Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual System.String  GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual Elrevia.Vcl.IDesignerNotify  GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference  ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PoolingOptionsClass: Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Singleton class reference created by the static constructor below; unlike the data
			/// source and collection references, no FClassParent is assigned.
			/// </summary>
			public static PoolingOptionsClass Instance;
			
			public PoolingOptionsClass()
			{
				FInstanceTypeHandle = typeof(Devart.Dac.TPoolingOptions).TypeHandle;
			}
			
			/// <summary>
			/// Touching this class reference also runs TPoolingOptions' static constructor and
			/// therefore the DBAccess unit initialization.
			/// </summary>
			static PoolingOptionsClass()
			{
				Instance = new TPoolingOptions.PoolingOptionsClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TPoolingOptions).TypeHandle);
			}
			
			/// <summary>
			/// Builds new pooling options with MaxPoolSize 100 for the given owner.
			/// </summary>
			public virtual object CreateInstance(Devart.Dac.TCustomDAConnection  Owner)
			{
				object  a = new TPoolingOptions(Owner); return a;
			}
		}
		
		/// <summary>
		/// Class-level queries delegate to TObjectHelper with the class reference as Self.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String  ClassName(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool  ClassNameIs(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self, [System.Runtime.InteropServices.In]System.String  Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference  ClassParent(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type  ClassInfo(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool  InheritsFrom(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self, Elrevia.Delphi.ClassReference  AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo  MethodAddress(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self, [System.Runtime.InteropServices.In]System.String  AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.String  MethodName(Devart.Dac.TPoolingOptions.PoolingOptionsClass  Self, System.Reflection.MemberInfo  ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// FieldAddress and Dispatch forward this instance to TObjectHelper unchanged; Dispatch
		/// passes the message by reference, so the helper may replace it.
		/// </summary>
		public object  FieldAddress([System.Runtime.InteropServices.In]System.String  AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void  Dispatch(ref object  Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Ensures the DBAccess unit is initialized before TPoolingOptions is first used.
		/// </summary>
		static TPoolingOptions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
}
