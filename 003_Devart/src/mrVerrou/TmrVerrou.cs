/*
 * A component that holds a serial number and derives a temporary code from it with a keyed
 * character-substitution scheme. It exposes the serial, the code and an expiry flag as read-only
 * properties. ClassCrypterVerrou produces a code whose first character encodes a random offset and
 * whose other characters are shifted by that offset and by a fixed key. ClassDecrypterVerrou
 * reverses that mapping. CodeTemporaire computes its code lazily and caches it per instance, while
 * the nested metaclass creates instances and most other members forward to TComponentHelper,
 * TPersistentHelper or TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrVerrou
{
	[TUnitName("mrVerrou")]
	public partial class TmrVerrou : Component, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Serial number returned as is by GetNoSerie and NoSerie; it is the plain text that
		/// GetCodeTemporaire encrypts.
		/// </summary>
		protected internal string FNoSerie;
		/// <summary>
		/// Cache for the encrypted serial; a null or empty value means it still has to be computed.
		/// </summary>
		protected internal string FCodeTemporaire;
		/// <summary>
		/// Expiry flag, exposed read-only through IsExpired.
		/// </summary>
		protected internal bool FIsExpired;

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TmrVerrouMetaclass : ClassReference
		{
			/// <summary>
			/// Shared metaclass instance, assigned by the static constructor below.
			/// </summary>
			public static TmrVerrouMetaclass classTypeInstance;
			public TmrVerrouMetaclass()
			{
				this.FInstanceTypeHandle = typeof(TmrVerrou).TypeHandle;
			}

			static TmrVerrouMetaclass()
			{
				TmrVerrou.TmrVerrouMetaclass.classTypeInstance = new TmrVerrou.TmrVerrouMetaclass();
				// Forces TmrVerrou's static constructor, which initialises the mrVerrou unit
				// before the metaclass is used.
				RuntimeHelpers.RunClassConstructor(typeof(TmrVerrou).TypeHandle);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}

			/// <summary>
			/// Creates an owned instance through the constructor that registers the component with
			/// AOwner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				object result = new TmrVerrou(AOwner);
				return result;
			}

			public virtual object CreateInstance()
			{
				object result = new TmrVerrou();
				return result;
			}
		}

		protected internal virtual string GetNoSerie()
		{
			string result = this.FNoSerie;
			return result;
		}

		protected internal virtual string GetCodeTemporaire()
		{
			// The code is computed only while the cache is empty. Encryption picks a random
			// offset, so caching keeps repeated reads on one instance returning the same code. An
			// empty serial encrypts to an empty string, so in that case the code is recomputed on
			// every read.
			if (string.IsNullOrEmpty(this.FCodeTemporaire))
			{
				this.FCodeTemporaire = TmrVerrou.ClassCrypterVerrou(this.ClassType() as TmrVerrou.TmrVerrouMetaclass, this.GetNoSerie());
			}
			string result = this.FCodeTemporaire;
			return result;
		}

		[TMethod(TMethodAttributes.Static)]
		public static string ClassCrypterVerrou(TmrVerrou.TmrVerrouMetaclass Self, string aChaine)
		{
			// Null or empty input skips the whole body and returns an empty string.
			string result = "";
			int num = aChaine != null ? aChaine.Length : 0;
			if (num > 0)
			{
				byte[] randomBytes = new byte[4];
				using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
				{
					generator.GetBytes(randomBytes);
				}
				// Random offset from 0 to 30, taken from a cryptographic generator and reduced
				// modulo 31. It shifts every output character and is also stored as the first
				// character.
				int num2 = (int)(BitConverter.ToUInt32(randomBytes, 0) % 31);
				// Input longer than the key is cut to the key's length, because each input
				// character is paired with the key character at the same position.
				if ((aChaine != null ? aChaine.Length : 0) > (mrConstante.Units.mrConstante.cCleCryptageV5 != null ? mrConstante.Units.mrConstante.cCleCryptageV5.Length : 0))
				{
					aChaine = aChaine.Substring(0, mrConstante.Units.mrConstante.cCleCryptageV5 != null ? mrConstante.Units.mrConstante.cCleCryptageV5.Length : 0);
					num = aChaine.Length;
				}
				// The first output character sits at 1-based position offset + 4 in
				// cCharLicenceV5, so offset 3 gives position 7. Decryption recovers the offset by
				// subtracting 4 from that position.
				result = mrConstante.Units.mrConstante.cCharLicenceV5[num2 + 4 - 1].ToString();
				int num3 = 1;
				int num4 = num;
				if (num4 >= num3)
				{
					num4++;
					do
					{
						// With p and k the 1-based Pos positions of the input and key characters
						// in cCharLicenceV5, and L its length, the output character is at 1-based
						// position (p + k + offset) mod L + 1. For example, p = 5, k = 7 and
						// offset 3 with L > 15 give position 16. The result is one character
						// longer than the possibly truncated input.
						result += mrConstante.Units.mrConstante.cCharLicenceV5[(Elrevia.Delphi.Units.System.Pos(aChaine[num3 - 1].ToString(), mrConstante.Units.mrConstante.cCharLicenceV5) + Elrevia.Delphi.Units.System.Pos(mrConstante.Units.mrConstante.cCleCryptageV5[num3 - 1].ToString(), mrConstante.Units.mrConstante.cCharLicenceV5) + num2) % (mrConstante.Units.mrConstante.cCharLicenceV5 != null ? mrConstante.Units.mrConstante.cCharLicenceV5.Length : 0) + 1 - 1].ToString();
						num3++;
					}
					while (num3 != num4);
				}
			}
			return result;
		}

		[TMethod(TMethodAttributes.Static)]
		public static string ClassDecrypterVerrou(TmrVerrou.TmrVerrouMetaclass Self, string aChaine)
		{
			string result = "";
			int num = aChaine != null ? aChaine.Length : 0;
			if (num > 0)
			{
				int num2;
				try
				{
					// Recovers the offset from the first character's 1-based position minus 4. If
					// locating that character throws, the input is returned unchanged.
					num2 = Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.Units.StrUtils.LeftStr(aChaine, 1), mrConstante.Units.mrConstante.cCharLicenceV5) - 4;
				}
				catch (Exception)
				{
					return aChaine;
				}
				num--;
				// Drops the offset character, leaving one encrypted character per original
				// position.
				aChaine = Elrevia.Vcl.Units.StrUtils.RightStr(aChaine, num);
				int num3 = 1;
				int num4 = num;
				if (num4 >= num3)
				{
					num4++;
					do
					{
						// Inverts the encryption step. Continuing the example, position 16 with
						// key position 7 and offset 3 gives 16 - 7 - 3 - 1 = 5, the original
						// position. A result of zero or less comes from the modulo wrap and is
						// brought back into range by adding L until it is positive.
						int num5 = Elrevia.Delphi.Units.System.Pos(aChaine[num3 - 1].ToString(), mrConstante.Units.mrConstante.cCharLicenceV5) - Elrevia.Delphi.Units.System.Pos(mrConstante.Units.mrConstante.cCleCryptageV5[num3 - 1].ToString(), mrConstante.Units.mrConstante.cCharLicenceV5) - num2 - 1;
						if (num5 <= 0)
						{
							do
							{
								num5 += (mrConstante.Units.mrConstante.cCharLicenceV5 != null ? mrConstante.Units.mrConstante.cCharLicenceV5.Length : 0);
							}
							while (num5 <= 0);
						}
						result += mrConstante.Units.mrConstante.cCharLicenceV5[num5 - 1].ToString();
						num3++;
					}
					while (num3 != num4);
				}
			}
			else
			{
				// Null or empty input decrypts to an empty string.
				result = "";
			}
			return result;
		}

		[Browsable(true)]
		public string NoSerie
		{
			get
			{
				string result = this.GetNoSerie();
				return result;
			}
		}

		[Browsable(true)]
		public string CodeTemporaire
		{
			get
			{
				// The first read of this property computes and caches the code, so it has a side
				// effect on FCodeTemporaire.
				string result = this.GetCodeTemporaire();
				return result;
			}
		}

		[Browsable(true)]
		public bool IsExpired
		{
			get
			{
				bool result = this.FIsExpired;
				return result;
			}
		}

		[return: TComponentName]
		public string get_Name()
		{
			string result = this.GetName();
			return result;
		}

		/// <summary>
		/// Each explicit interface member forwards to a protected virtual method, so a subclass
		/// overrides the behaviour once for both interface and direct calls.
		/// </summary>
		void IComponentHost.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		/// <summary>
		/// Accessor pair for the component name, routed through SetName and GetName to the shared
		/// component helper.
		/// </summary>
		public void set_Name([In] [TComponentName] string NewName)
		{
			this.SetName(NewName);
		}

		protected internal virtual void SetName([In] [TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		[Variant]
		[Browsable(true)]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = this.GetTag();
				return result;
			}
			[param: Variant]
			set
			{
				// The Tag value is stored and read through TComponentHelper rather than in a field
				// of this class.
				this.SetTag(value);
			}
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [TComponentName] string NewName)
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

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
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

		/// <summary>
		/// Registers the component with its owner through TComponentHelper.Create; the
		/// parameterless constructor at the end has an empty body instead.
		/// </summary>
		public TmrVerrou(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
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

		public Component FindComponent([In] string AName)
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
			return TComponentHelper.GetEnumerator(this);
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

		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// Releases the object through the shared object helper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			// GetCodeTemporaire casts this class reference to TmrVerrouMetaclass to make the
			// static encryption call.
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodAttributes.Static)]
		public static string ClassName(TmrVerrou.TmrVerrouMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodAttributes.Static)]
		public static bool ClassNameIs(TmrVerrou.TmrVerrouMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodAttributes.Static)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TmrVerrou.TmrVerrouMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodAttributes.Static)]
		public static Type ClassInfo(TmrVerrou.TmrVerrouMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodAttributes.Static)]
		public static bool InheritsFrom(TmrVerrou.TmrVerrouMetaclass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodAttributes.Static)]
		public static MemberInfo MethodAddress(TmrVerrou.TmrVerrouMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodAttributes.Static)]
		public static string MethodName(TmrVerrou.TmrVerrouMetaclass Self, MemberInfo ACode)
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

		static TmrVerrou()
		{
			// Runs the mrVerrou unit's static initialisation before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(mrVerrou.Units.mrVerrou).TypeHandle);
		}

		/// <summary>
		/// Empty-bodied constructor, called by the metaclass's parameterless CreateInstance.
		/// </summary>
		public TmrVerrou()
		{
		}
	}
}
