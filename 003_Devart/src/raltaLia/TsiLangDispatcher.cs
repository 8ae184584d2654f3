/*
 * Keeps one shared language setup (a list of language names, a language count, the current
 * language name and a 1-based active index) and pushes it to every TsiCustomLang registered in
 * FSIComponents. Components join through AddReference, which copies the dispatcher's settings into
 * them and, at run time, may load translations from FFileName and then adopt the languages found
 * there; they leave through RemovePossibleReference, which Notification calls on removal. The
 * property setters update the fields and then pass the change on to each registered component, and
 * Loaded reruns SetLangNames once streaming ends so values read while loading are reconciled. The
 * bulk load and save methods forward to each component in list order, and after a load they take
 * the name list and count from the first component. Most remaining members forward to
 * TComponentHelper, TPersistentHelper or TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using raltaLia.Units;
namespace raltaLia
{
	[TUnitNameAttribute("raltaLia")]
	public partial class TsiLangDispatcher : Component, IDisposable, IComponentHost, IPersistentObject
	{
		/// <summary>
		/// Registered components. Loops cast every element directly to TsiCustomLang, so any other
		/// kind of object in the list would throw an InvalidCastException.
		/// </summary>
		protected internal TList FSIComponents;
		/// <summary>
		/// Language names, where list index i holds language number i+1. The constructor seeds it
		/// with "Language N1".
		/// </summary>
		protected internal TStringList FLangNames;
		/// <summary>
		/// Current language name. Outside loading it is derived as FLangNames[FActiveLanguage - 1].
		/// </summary>
		protected internal string FLanguage;
		/// <summary>
		/// 1-based index into FLangNames.
		/// </summary>
		protected internal int FActiveLanguage;
		protected internal int FNumOfLanguages;
		protected internal string FFileName;
		protected internal TLinkToDispatcherEvent FOnLinkToDispatcher;
		/// <summary>
		/// Created lazily in AddReference when FFileName is a binary file, and freed in Dispose
		/// only if it was created.
		/// </summary>
		protected internal TSIBFileManager FSIBManager;
		protected internal TTestModeInfo FTestModeInfo;
		/// <summary>
		/// The test mode flag and percentage are plain fields; their stored_ methods return false.
		/// </summary>
		protected internal bool FTestMode;
		protected internal int FTestPercentage;
		/// <summary>
		/// Set at the end of Dispose so a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		/// Bit masks ANDed with the value of TComponentHelper.get_ComponentState. A nonzero result
		/// means the component is loading or designing, respectively.
		/// </summary>
		private const int ComponentStateLoading = 1;
		private const int ComponentStateDesigning = 16;
		/// <summary>
		/// Passed to the TMethod attribute on the static class-function members near the end of the
		/// class.
		/// </summary>
		private const uint ClassFunctionMethodKind = 4;

		public partial class DispatcherMetaclass : ClassReference
		{
			/// <summary>
			/// Built once by the static constructor below.
			/// </summary>
			public static DispatcherMetaclass Instance;
			public DispatcherMetaclass()
			{
				FInstanceTypeHandle = typeof(TsiLangDispatcher).TypeHandle;
			}
			static DispatcherMetaclass()
			{
				Instance = new TsiLangDispatcher.DispatcherMetaclass();
			}
			/// <summary>
			/// Creates a new dispatcher owned by AOwner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				object result = new TsiLangDispatcher(AOwner);
				return result;
			}
			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}

		/// <summary>
		/// Stores Value and pushes it to every component without checking its range. FLanguage is
		/// refreshed only when not loading and when the list is long enough. For example, with
		/// names {"English","German"}, Value 2 gives "German", while Value 3 leaves FLanguage
		/// unchanged. While loading, FLanguage is recomputed later by Loaded.
		/// </summary>
		internal void SetActiveLanguage([In] int Value)
		{
			FActiveLanguage = Value;
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				((TsiCustomLang)FSIComponents[_loop1_index]).ActiveLanguage = FActiveLanguage;
			}
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && FLangNames.Count >= FActiveLanguage)
			{
				FLanguage = FLangNames[FActiveLanguage - 1];
			}
		}

		/// <summary>
		/// Pads or trims FLangNames to exactly Value entries, then pushes the count to every
		/// component. For example, going from one name to Value 3 appends "Language N2" and
		/// "Language N3", and going back to 1 deletes entries from the end. FActiveLanguage and
		/// FLanguage are not adjusted here.
		/// </summary>
		internal void SetNumOfLanguages([In] int Value)
		{
			FNumOfLanguages = Value;
			if (FNumOfLanguages > FLangNames.Count)
			{
				while (FNumOfLanguages > FLangNames.Count)
				{
					// Count+1 is read before Add, so each generated number is one past the names
					// already present.
					FLangNames.Add("Language N" + SysUtils.IntToStr(FLangNames.Count+1));
				}
			}
			if (FNumOfLanguages < FLangNames.Count)
			{
				while (FNumOfLanguages < FLangNames.Count)
				{
					FLangNames.Delete(FLangNames.Count - 1);
				}
			}
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				((TsiCustomLang)FSIComponents[_loop1_index]).NumOfLanguages = FNumOfLanguages;
			}
		}

		internal void SetLangNames([In] TStrings Value)
		{
			// Assigning the dispatcher's own list skips the copy but still resyncs.
			if (!object.Equals(FLangNames, Value))
			{
				FLangNames.Assign(Value);
			}
			{
				if (FLangNames.Count > 0)
				{
					// Language is taken from the current 1-based index; an index past the end of
					// the new list is moved to the last name.
					if (FActiveLanguage > FLangNames.Count)
					{
						FActiveLanguage = FLangNames.Count;
					}
					FLanguage = FLangNames[FActiveLanguage - 1];
				}
				// Every component receives its own copy of the list and the resolved language
				// name.
				for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
				{
					((TsiCustomLang)FSIComponents[_loop1_index]).LangNames.Assign(FLangNames);
					((TsiCustomLang)FSIComponents[_loop1_index]).Language = FLanguage;
				}
				// This goes through SetNumOfLanguages. When the count already equals the list
				// size, nothing is added or removed and the count is simply pushed to the
				// components. An empty list gives 1, which makes SetNumOfLanguages re-add
				// "Language N1", while FLanguage keeps its old value.
				if (FLangNames.Count > 0)
				{
					NumOfLanguages = FLangNames.Count;
				}
				else
				{
					NumOfLanguages = 1;
				}
			}
		}

		/// <summary>
		/// Null and empty names compare as equal, so setting null when the current name is empty
		/// does nothing. An unknown name is rejected only when the list is non-empty; with an empty
		/// list any name is accepted. Outside loading, the name is turned into a 1-based index:
		/// with {"en","de"}, "de" gives ActiveLanguage 2. That index goes through
		/// SetActiveLanguage, which updates the components and re-derives FLanguage. While loading,
		/// only the name is stored.
		/// </summary>
		internal void SetLanguage([In] string Value)
		{
			if (string.CompareOrdinal(FLanguage ?? string.Empty, Value ?? string.Empty) != 0)
			{
				if (FLangNames.IndexOf(Value) < 0 && FLangNames.Count > 0)
				{
					throw new ELanguageError("Language name shall be included in LangNames property!");
				}
				FLanguage = Value;
				if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateLoading) == 0 && FLangNames.Count > 0)
				{
					ActiveLanguage = FLangNames.IndexOf(FLanguage) + 1;
				}
			}
		}

		/// <summary>
		/// Uses "as", so an element that is not a TsiCustomLang comes back as null.
		/// </summary>
		internal TsiCustomLang GetSiLangs(int Index)
		{
			TsiCustomLang result = FSIComponents[Index] as TsiCustomLang;
			return result;
		}

		internal int GetSiLangsCount()
		{
			int result = FSIComponents.Count;
			return result;
		}

		/// <summary>
		/// Read-only views of FSIComponents. The indexer is exposed under the name SiLangs.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int SiLangsCount
		{
			get
			{
				return GetSiLangsCount();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.Runtime.CompilerServices.IndexerName("SiLangs")]
		public TsiCustomLang this[int Index]
		{
			get
			{
				return GetSiLangs(Index);
			}
		}

		/// <summary>
		/// siIsBinaryFile picks the path. The text path loads every component first and then calls
		/// ChangeLanguage on each in a second pass; the binary path calls no ChangeLanguage here.
		/// Afterwards the first component's names and count are written straight into the fields,
		/// bypassing the setters, so FActiveLanguage, FLanguage and the other components are not
		/// resynced. With no components, the dispatcher is left unchanged.
		/// </summary>
		public void LoadAllFromFile(string AFileName)
		{
			int i;
			if (Units.raltaLia.siIsBinaryFile(AFileName))
			{
				for (i = 0; i <= FSIComponents.Count - 1; i++)
				{
					((TsiCustomLang)FSIComponents[i]).LoadAllFromBinaryFile(AFileName);
				}
			}
			else
			{
				for (i = 0; i <= FSIComponents.Count - 1; i++)
				{
					((TsiCustomLang)FSIComponents[i]).LoadAllFromFileDNC(AFileName, true);
				}
				for (i = 0; i <= FSIComponents.Count - 1; i++)
				{
					((TsiCustomLang)FSIComponents[i]).ChangeLanguage();
				}
			}
			if (FSIComponents.Count > 0)
			{
				FLangNames.Assign(((TsiCustomLang)FSIComponents[0]).FLangNames);
				FNumOfLanguages = ((TsiCustomLang)FSIComponents[0]).NumOfLanguages;
			}
		}

		/// <summary>
		/// Every component saves to the same FileName with the same Delimiter, in list order.
		/// </summary>
		public void SaveAllToFile([In] string FileName, [In] string Delimiter)
		{
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				((TsiCustomLang)FSIComponents[_loop1_index]).SaveAllToFile(FileName, Delimiter);
			}
		}

		/// <summary>
		/// All components read from the same AStream object in list order, and the dispatcher then
		/// adopts the first component's count and names directly into its fields.
		/// </summary>
		public void LoadAllFromStream(TStream AStream)
		{
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				((TsiCustomLang)FSIComponents[_loop1_index]).LoadAllFromBinaryStream(AStream);
			}
			if (FSIComponents.Count > 0)
			{
				FNumOfLanguages = ((TsiCustomLang)FSIComponents[0]).NumOfLanguages;
				FLangNames.Assign(((TsiCustomLang)FSIComponents[0]).FLangNames);
			}
		}

		/// <summary>
		/// Every component saves to the same FileName, in list order.
		/// </summary>
		public void SaveAllToBinaryFile([In] string FileName)
		{
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				((TsiCustomLang)FSIComponents[_loop1_index]).SaveAllToBinaryFile(FileName);
			}
		}

		/// <summary>
		/// Only stores the name. Loading from it happens in AddReference as each component
		/// registers.
		/// </summary>
		internal void SetFileName([In, TFileName] string Value)
		{
			FFileName = Value;
		}

		internal void SetOnLinkToDispatcher([In] TLinkToDispatcherEvent Value)
		{
			FOnLinkToDispatcher = Value;
		}

		/// <summary>
		/// Starts with one language, "Language N1", active index 1, and a null FLanguage until
		/// SetLangNames, Loaded or the Language setter assigns one.
		/// </summary>
		public TsiLangDispatcher(Component AOwner) : base()
		{
			TComponentHelper.Create(this, AOwner);
			FSIComponents = new TList();
			FLangNames = new TStringList();
			FLangNames.Add("Language N1");
			FActiveLanguage = 1;
			FNumOfLanguages = 1;
			FTestModeInfo = new TTestModeInfo();
		}
		
		/// <summary>
		/// Detaches every component by clearing its LangDispatcher before the lists are freed. The
		/// loop runs from the last index down, so it stays correct even if clearing LangDispatcher
		/// removes that entry from FSIComponents.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				for (int _loop1_index = FSIComponents.Count - 1; _loop1_index >= 0; _loop1_index--)
				{
					((TsiCustomLang)FSIComponents[_loop1_index]).LangDispatcher = null;
				}
				FLangNames.Free();
				FSIComponents.Free();
				if (FSIBManager != null)
				{
					FSIBManager.Free();
				}
				FTestModeInfo.Free();
				// Disposed_ is set only after base.Dispose returns.
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The public setters route through the Set methods, so each assignment also reaches the
		/// registered components.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int ActiveLanguage
		{
			get
			{
				int result = FActiveLanguage;
				return result;
			}
			[param: In]
			set
			{
				SetActiveLanguage(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int NumOfLanguages
		{
			get
			{
				int result = FNumOfLanguages;
				return result;
			}
			[param: In]
			set
			{
				SetNumOfLanguages(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TStrings LangNames
		{
			get
			{
				TStrings result = FLangNames;
				return result;
			}
			[param: In]
			set
			{
				SetLangNames(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string Language
		{
			get
			{
				string result = FLanguage;
				return result;
			}
			[param: In]
			set
			{
				SetLanguage(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[TFileName]
		public string FileName
		{
			[return: TFileName]
			get
			{
				string result = FFileName;
				return result;
			}
			[param: In]
			[param: TFileName]
			set
			{
				SetFileName(value);
			}
		}

		/// <summary>
		/// The event accessors and these methods are synchronized and share the single
		/// FOnLinkToDispatcher slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TLinkToDispatcherEvent get_OnLinkToDispatcher()
		{
			TLinkToDispatcherEvent result = FOnLinkToDispatcher;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnLinkToDispatcher([In] TLinkToDispatcherEvent Value)
		{
			SetOnLinkToDispatcher(Value);
		}

		/// <summary>
		/// Holds only one handler: add replaces any earlier handler instead of combining them.
		/// Remove clears the slot only when the given delegate is the same reference as the stored
		/// one.
		/// </summary>
		public event TLinkToDispatcherEvent OnLinkToDispatcher
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnLinkToDispatcher(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnLinkToDispatcher() == (object)value)
				{
					set_OnLinkToDispatcher(null);
				}
			}
		}

		/// <summary>
		/// The setter only stores the reference; Dispose frees whichever object is stored at that
		/// time.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TTestModeInfo TestModeInfo
		{
			get
			{
				TTestModeInfo result = FTestModeInfo;
				return result;
			}
			set
			{
				FTestModeInfo = value;
			}
		}

		public bool get_TestMode()
		{
			bool result = FTestMode;
			return result;
		}
		
		public void set_TestMode(bool Value)
		{
			FTestMode = Value;
		}
		
		/// <summary>
		/// Returns false, so TestMode is reported as never stored.
		/// </summary>
		public bool stored_TestMode()
		{
			bool result = false;
			return result;
		}

		public int get_TestPercentage()
		{
			int result = FTestPercentage;
			return result;
		}
		
		public void set_TestPercentage(int Value)
		{
			FTestPercentage = Value;
		}
		
		/// <summary>
		/// Returns false, so TestPercentage is reported as never stored.
		/// </summary>
		public bool stored_TestPercentage()
		{
			bool result = false;
			return result;
		}
		
		/// <summary>
		/// The base notification runs first. When a TsiCustomLang is removed, it is dropped from
		/// FSIComponents so later loops no longer cast or touch it.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (AComponent is TsiCustomLang && Operation == TOperation.opRemove)
			{
				RemovePossibleReference((TsiCustomLang)AComponent);
			}
		}

		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}
		
		/// <summary>
		/// Removing first keeps at most one entry per component. The count, names (copied through
		/// Text) and FLanguage are pushed in, with FLanguage written to the field so its setter is
		/// bypassed. At run time, if FFileName exists, the component gets FActLang and loads the
		/// file; the dispatcher then adopts the component's names and count directly, without
		/// updating components registered earlier. If the file is missing, only ActiveLanguage is
		/// set. The callback fires at run time only, after any loading. At design time, only
		/// ActiveLanguage is set.
		/// </summary>
		protected internal void AddReference(TsiCustomLang AComponent)
		{
			RemovePossibleReference(AComponent);
			FSIComponents.Add(AComponent);
			AComponent.NumOfLanguages = FNumOfLanguages;
			AComponent.LangNames.Text = LangNames.Text;
			AComponent.FLanguage = FLanguage;
			if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0)
			{
				if (SysUtils.FileExists(FFileName))
				{
					AComponent.FActLang = FActiveLanguage;
					if (Units.raltaLia.siIsBinaryFile(FFileName))
					{
						if (FSIBManager == null)
						{
							FSIBManager = new TSIBFileManager();
						}
						if (SysUtils.FileExists(FFileName))
						{
							AComponent.LoadAllFromBinaryFile(FFileName);
						}
					}
					else
					{
						AComponent.LoadAllFromFile(FFileName, true);
					}
					FLangNames.Assign(AComponent.FLangNames);
					FNumOfLanguages = AComponent.NumOfLanguages;
				}
				else
				{
					AComponent.ActiveLanguage = FActiveLanguage;
				}
				if (FOnLinkToDispatcher != null)
				{
					FOnLinkToDispatcher(this, AComponent);
				}
			}
			else
			{
				AComponent.ActiveLanguage = FActiveLanguage;
			}
		}
		
		/// <summary>
		/// Deletes only the first matching entry; the break also stops the loop from indexing past
		/// the shifted list.
		/// </summary>
		protected internal void RemovePossibleReference(TsiCustomLang AComponent)
		{
			for (int _loop1_index = 0; _loop1_index <= FSIComponents.Count - 1; _loop1_index++)
			{
				if (object.Equals(FSIComponents[_loop1_index], AComponent))
				{
					FSIComponents.Delete(_loop1_index);
					break;
				}
			}
		}
		
		/// <summary>
		/// Passing the dispatcher's own list skips the copy in SetLangNames but still recomputes
		/// FLanguage, which SetActiveLanguage and SetLanguage skip while loading, and it resyncs
		/// every component.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			SetLangNames(FLangNames);
		}

		void IComponentHost.Loaded()
		{
			Loaded();
		}
		
		/// <summary>
		/// From here on, members forward to TComponentHelper with this as the instance. The
		/// explicit IComponentHost and IPersistentObject implementations call the protected virtual
		/// versions, so subclass overrides take effect.
		/// </summary>
		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentHost.GetChildren(TGetChildProc Proc, Component Root)
		{
			GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentHost.GetChildOwner()
		{
			return GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentHost.GetChildParent()
		{
			return GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return GetOwner();
		}

		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[return: TComponentName]
		public string get_Name()
		{
			string result = GetName();
			return result;
		}
		
		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentHost.SetName(string NewName)
		{
			SetName(NewName);
		}

		/// <summary>
		/// Tag is read and written through TComponentHelper rather than a field of this class.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[Variant]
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

		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		
		public void set_Name([In, TComponentName] string NewName)
		{
			SetName(NewName);
		}
		
		public bool stored_Name()
		{
			bool result = TComponentHelper.stored_Name(this);
			return result;
		}

		protected internal TComponentSite GetSiteObject()
		{
			TComponentSite result = TComponentHelper.GetSiteObject(this);
			return result;
		}
		
		protected internal void HandleDisposed(object Sender, System.EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentHost.PaletteCreated()
		{
			PaletteCreated();
		}
		
		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentHost.ReadState(TReader Reader)
		{
			ReadState(Reader);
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
			SetChildOrder(Child, Order);
		}
		
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentHost.Updating()
		{
			Updating();
		}
		
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentHost.Updated()
		{
			Updated();
		}
		
		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentHost.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			ValidateRename(AComponent, CurName, NewName);
		}
		
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentHost.ValidateContainer(Component AComponent)
		{
			ValidateContainer(AComponent);
		}
		
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentHost.ValidateInsert(Component AComponent)
		{
			ValidateInsert(AComponent);
		}
		
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			WriteState(Writer);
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
			bool result = TComponentHelper.ExecuteAction(this, Action);
			return result;
		}
		
		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			System.ComponentModel.Component result = TComponentHelper.FindComponent(this, AName);
			return result;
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

		public bool IsImplementorOf([In, IInterface] object I)
		{
			bool result = TComponentHelper.IsImplementorOf(this, I);
			return result;
		}

		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		/// <summary>
		/// Persistence members forward to TPersistentHelper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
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
		/// These static class functions take the metaclass as Self instead of an instance and are
		/// marked with ClassFunctionMethodKind.
		/// </summary>
		[TMethod(ClassFunctionMethodKind)]
		public static string ClassName(DispatcherMetaclass Self)
		{
			string result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethod(ClassFunctionMethodKind)]
		public static bool ClassNameIs(DispatcherMetaclass Self, [In] string Name)
		{
			bool result = TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethod(ClassFunctionMethodKind)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(DispatcherMetaclass Self)
		{
			ClassReference result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethod(ClassFunctionMethodKind)]
		public static System.Type ClassInfo(DispatcherMetaclass Self)
		{
			System.Type result = TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[TMethod(ClassFunctionMethodKind)]
		public static bool InheritsFrom(DispatcherMetaclass Self, ClassReference AClass)
		{
			bool result = TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[TMethod(ClassFunctionMethodKind)]
		public static System.Reflection.MemberInfo MethodAddress(DispatcherMetaclass Self, [In] string AName)
		{
			System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[TMethod(ClassFunctionMethodKind)]
		public static string MethodName(DispatcherMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			string result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
