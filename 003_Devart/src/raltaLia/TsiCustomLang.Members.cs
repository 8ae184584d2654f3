using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace raltaLia
{
	/// <summary>
	/// The state, the properties and the component plumbing of TsiCustomLang, and the members its
	/// other parts call: the translation of one kind of strings onto the owner's components, the
	/// upkeep of the string tables, and the dialogs of the translated forms.
	/// </summary>
	public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
	{
		protected internal TsiLangDispatcher FLangDispatcher;
		protected internal int FActLang;
		protected internal int FNumLang;
		/// <summary>
		/// -1 translates every kind on the next ChangeLanguage; another value only the kind of
		/// that index.
		/// </summary>
		protected internal int FPropForChange;
		protected internal bool FSysChange;
		protected internal bool FDontChange;
		protected internal bool FSIBLoading;
		protected internal bool FRaiseExc;
		protected internal bool FOverrideActionsValues;
		protected internal bool FNeedAllDlgs;
		protected internal bool FOnInher;
		protected internal bool FDontHandleFonts;
		protected internal bool FTranslateExtendedFirst;
		protected internal bool FUseInheritedData;
		protected internal bool FHandleResourceStrings;
		protected internal byte FLangDelim;
		protected internal string FVersion;
		protected internal TTranslateType FTranslateType;
		protected internal TStrings FCaptions;
		protected internal TStrings FHints;
		protected internal TStrings FDisplayLabels;
		protected internal TStrings FStrings;
		protected internal TStrings FFonts;
		protected internal TStrings FMultiLines;
		protected internal TStrings FOthers;
		protected internal TStrings FDlgsCaptions;
		protected internal TStrings FSystem;
		protected internal TStrings FCharSets;
		protected internal TStrings FCollections;
		protected internal TStrings FDoNotList;
		protected internal TStrings FLangNames;
		protected internal TStrings FExProps;
		protected internal TStrings FStringsTypes;
		protected internal TStrings FSmartProps;
		protected internal TStrings FFixedLanguages;
		protected internal TStrings FTmpStrings;
		protected internal string FLanguage;
		protected internal TsiLangOptions fOptions;
		protected internal TCursor FChangingCursor;
		protected internal TsiStringsCollection FStringsColl;
		protected internal TsiStringsCollection FLangStringsColl;
		protected internal TsiExtendedItems FExtendedTranslations;
		protected internal ushort FResourceLanguageIndex;
		protected internal TNotifyEvent FOnChangeLanguage;
		/// <summary>
		/// The process locale values at creation, in the order of raltaLia.LocalesNames.
		/// </summary>
		protected internal string[] MyLocales;
		protected internal TFontCharset CurrentCharset;
		/// <summary>
		/// Set, rows of a removed component stay in the tables.
		/// </summary>
		protected internal bool IgnoreRemoval;
		/// <summary>
		/// Set, SaveToStream writes after what it read instead of replacing the stream's content.
		/// </summary>
		protected internal bool DoNotEmptyStream;
		protected internal bool Disposed_;

		static TsiCustomLang()
		{
			RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}

		#region Properties

		protected internal TStrings Captions
		{
			get { return FCaptions; }
			set { SetCaptions(value); }
		}

		protected internal bool stored_Captions()
		{
			return FCaptions.Count > 0;
		}

		protected internal TStrings Hints
		{
			get { return FHints; }
			set { SetHints(value); }
		}

		protected internal bool stored_Hints()
		{
			return FHints.Count > 0;
		}

		protected internal TStrings DisplayLabels
		{
			get { return FDisplayLabels; }
			set { SetLabels(value); }
		}

		protected internal bool stored_DisplayLabels()
		{
			return FDisplayLabels.Count > 0;
		}

		protected internal TStrings Strings
		{
			get { return FStrings; }
			set { SetStrings(value); }
		}

		protected internal bool stored_Strings()
		{
			return FStrings.Count > 0;
		}

		protected internal TStrings Fonts
		{
			get { return FFonts; }
			set { SetFonts(value); }
		}

		protected internal bool stored_Fonts()
		{
			return FFonts.Count > 0;
		}

		protected internal TStrings MultiLines
		{
			get { return FMultiLines; }
			set { SetMultiLines(value); }
		}

		protected internal bool stored_MultiLines()
		{
			return FMultiLines.Count > 0;
		}

		protected internal TStrings DlgsCaptions
		{
			get { return FDlgsCaptions; }
			set { SetDlgsCaptions(value); }
		}

		protected internal bool stored_DlgsCaptions()
		{
			return FDlgsCaptions.Count > 0;
		}

		protected internal TStrings OtherStrings
		{
			get { return FOthers; }
			set { SetOthers(value); }
		}

		protected internal bool stored_OtherStrings()
		{
			return FOthers.Count > 0;
		}

		protected internal TStrings Locales
		{
			get { return FSystem; }
			set { SetSystem(value); }
		}

		protected internal bool stored_Locales()
		{
			return FSystem.Count > 0;
		}

		protected internal TStrings CharSets
		{
			get { return FCharSets; }
			set { SetCharSets(value); }
		}

		protected internal bool stored_CharSets()
		{
			return FCharSets.Count > 0;
		}

		protected internal TStrings Collections
		{
			get { return FCollections; }
			set { SetCollections(value); }
		}

		protected internal bool stored_Collections()
		{
			return FCollections.Count > 0;
		}

		protected internal int NumOfLanguages
		{
			get { return FNumLang; }
			set { SetNumLang(value); }
		}

		protected internal int ActiveLanguage
		{
			get { return FActLang; }
			set { SetActLang(value); }
		}

		protected internal bool ChangeLocales
		{
			get { return FSysChange; }
			set { SetChangeLocales(value); }
		}

		protected internal TsiLangDispatcher LangDispatcher
		{
			get { return FLangDispatcher; }
			set { SetLangDispatcher(value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnChangeLanguage()
		{
			return FOnChangeLanguage;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnChangeLanguage(TNotifyEvent Value)
		{
			FOnChangeLanguage = Value;
		}

		/// <summary>
		/// One handler only: adding replaces it, removing the same delegate clears it.
		/// </summary>
		protected internal event TNotifyEvent OnChangeLanguage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnChangeLanguage(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChangeLanguage() == (object)value)
				{
					set_OnChangeLanguage(null);
				}
			}
		}

		protected internal byte LangDelim
		{
			get { return FLangDelim; }
			set { SetLangDelim(value); }
		}

		protected internal TStrings DoNotTranslate
		{
			get { return FDoNotList; }
			set { SetDoNotList(value); }
		}

		protected internal bool stored_DoNotTranslate()
		{
			return DoStoreDNT();
		}

		protected internal TStrings LangNames
		{
			get { return FLangNames; }
			set { SetLangNames(value); }
		}

		protected internal string Language
		{
			get { return FLanguage; }
			set { SetLanguage(value); }
		}

		protected internal TTranslateType TranslateType
		{
			get { return FTranslateType; }
			set { FTranslateType = value; }
		}

		protected internal TsiLangOptions Options
		{
			get { return fOptions; }
			set { SetOptions(value); }
		}

		protected internal bool NeedAllDlgs
		{
			get { return FNeedAllDlgs; }
			set { SetNeedAllDlgs(value); }
		}

		protected internal TCursor ChangingCursor
		{
			get { return FChangingCursor; }
			set { FChangingCursor = value; }
		}

		protected internal TStrings ExcludedProperties
		{
			get { return FExProps; }
			set { SetExProps(value); }
		}

		protected internal bool stored_ExcludedProperties()
		{
			return DoStoreExcluded();
		}

		protected internal bool DoRaiseExceptions
		{
			get { return FRaiseExc; }
			set { FRaiseExc = value; }
		}

		protected internal TsiExtendedItems ExtendedTranslations
		{
			get { return FExtendedTranslations; }
			set { SetExtendedTranslations(value); }
		}

		protected internal bool stored_ExtendedTranslations()
		{
			return DoStoreExtended();
		}

		/// <summary>
		/// False when the owner's class name is listed in DoNotTranslate.
		/// </summary>
		protected internal bool TranslateOwner
		{
			get { return GetTranslateOwner(); }
		}

		protected internal bool UseInheritedData
		{
			get { return FUseInheritedData; }
			set { FUseInheritedData = value; }
		}

		#endregion Properties

		#region Strings of the program and dialogs

		/// <summary>
		/// The text of the user string TextID in the active language, or in language 1 when that
		/// one is empty.
		/// </summary>
		public string GetTextOrDefault(string TextID)
		{
			return GetTextFrom(FStrings, TextID, true);
		}

		/// <summary>
		/// Asks for a value with the runtime's input dialog. PasswordChar is not used by it.
		/// </summary>
		public bool InputQuery(string ACaption, string APrompt, ref string Value, char PasswordChar)
		{
			return Elrevia.Vcl.Units.Dialogs.InputQuery(ACaption, APrompt, ref Value);
		}

		public void ShowMessage(string Msg)
		{
			Elrevia.Vcl.Units.Dialogs.ShowMessage(Msg);
		}

		/// <summary>
		/// Adds to the dialog captions a row for each button of the message dialogs, keyed by the
		/// button's name; its text, in every language, is the name without its "mb" prefix.
		/// </summary>
		protected internal void FillDialogs()
		{
			for (TMsgDlgBtn B = TMsgDlgBtn.mbYes; B <= TMsgDlgBtn.mbHelp; B++)
			{
				AddDialogRow(B.ToString());
			}
		}

		/// <summary>
		/// With NeedAllDlgs set, adds the captions of the message dialog kinds too.
		/// </summary>
		protected internal void FillNewDialogs()
		{
			FillDialogs();
			if (FNeedAllDlgs)
			{
				foreach (TMsgDlgType T in Enum.GetValues(typeof(TMsgDlgType)))
				{
					AddDialogRow(T.ToString());
				}
			}
		}

		private void AddDialogRow(string Key)
		{
			string Delim = ((char)FLangDelim).ToString();
			for (int I = 0; I < FDlgsCaptions.Count; I++)
			{
				if (SysUtils.AnsiCompareText(ExtractLangKey(this, FDlgsCaptions.get_Strings(I)), Key) == 0)
				{
					return;
				}
			}
			string Row = Key + Delim;
			for (int L = 1; L <= FNumLang; L++)
			{
				Row += Key.Substring(2) + Delim;
			}
			FDlgsCaptions.Add(Row);
		}

		#endregion Strings of the program and dialogs

		#region Table upkeep

		/// <summary>
		/// The language part of a row whose language PP (from 1) holds Value and the others are
		/// empty: one slot per language, each followed by the delimiter.
		/// </summary>
		protected internal string BuildStringByOne(string Value, int PP)
		{
			string Result = "";
			for (int I = 1; I <= FNumLang; I++)
			{
				if (I == PP)
				{
					Result += Value;
				}
				Result += ((char)FLangDelim).ToString();
			}
			return Result;
		}

		/// <summary>
		/// Rebuilds the two collections of user strings from Strings: by identifier for
		/// GetTextFrom, and by the text of language ResourceLanguageIndex.
		/// </summary>
		protected internal void UpdateStrCollections()
		{
			TsiStringsCollection[] Collections = new TsiStringsCollection[] { FStringsColl, FLangStringsColl };
			foreach (TsiStringsCollection Coll in Collections)
			{
				Coll.BeginUpdate();
				try
				{
					Coll.Clear();
					for (int I = 0; I < FStrings.Count; I++)
					{
						string Row = FStrings.get_Strings(I);
						TsiStringsCollectionItem Item = Coll.Add();
						Item.ID = MemIni.Units.MemIni.ExtractTranslation(Row, FLangDelim, 0);
						for (int L = 1; L <= FNumLang; L++)
						{
							Item.Values.Add(MemIni.Units.MemIni.ExtractTranslation(Row, FLangDelim, L));
						}
					}
				}
				finally
				{
					Coll.EndUpdate();
				}
			}
			FStringsColl.SortID = 0;
			FStringsColl.Sort();
			FLangStringsColl.SortID = FResourceLanguageIndex;
			FLangStringsColl.Sort();
		}

		/// <summary>
		/// Gives every row of every table one slot per language.
		/// </summary>
		protected internal void NormalizeStrings()
		{
			TStringsType I = TStringsType.stCaptions;
			do
			{
				TStrings List = GetPropListByType(I);
				if (List != null)
				{
					PadLangColumns(this, List);
				}
				I = (TStringsType)((byte)I + 1);
			}
			while ((byte)I != StringsTypeCount);
		}

		protected internal void ChangeDelimOnStrs(byte OldDelim, byte NewDelim, TStrings AStrings)
		{
			for (int I = 0; I < AStrings.Count; I++)
			{
				AStrings.set_Strings(I, (AStrings.get_Strings(I) ?? "").Replace((char)OldDelim, (char)NewDelim));
			}
		}

		/// <summary>
		/// Drops the rows whose property is gone from its component, in the tables read from
		/// component properties.
		/// </summary>
		protected internal void CheckRmdProps()
		{
			TStringsType[] Kinds = new TStringsType[] { TStringsType.stCaptions, TStringsType.stHints, TStringsType.stDisplayLabels, TStringsType.stFonts, TStringsType.stMultiLines, TStringsType.stOtherStrings, TStringsType.stCollections, TStringsType.stCharSets };
			foreach (TStringsType Kind in Kinds)
			{
				TStrings List = GetPropListByType(Kind);
				if (List != null)
				{
					PruneLanguageEntries(this, List, Kind);
				}
			}
		}

		/// <summary>
		/// The type kinds a property of the kind Propty may have: class kinds for fonts, character
		/// sets and multi-line strings, string kinds otherwise.
		/// </summary>
		private static TTypeKinds GetPropTypeKinds(TStringsType Propty)
		{
			if (Propty == TStringsType.stFonts || Propty == TStringsType.stCharSets || Propty == TStringsType.stMultiLines)
			{
				return TTypeKinds.tkClass;
			}
			return (TTypeKinds)(int)(uint)raltaLia.Units.raltaLia.tkStrings;
		}

		/// <summary>
		/// Drops from AStrings the rows of the excluded properties (ExcludedProperties); rows are
		/// keyed "Component.Property..." and, for collections, "Component.Property[N]...".
		/// </summary>
		private static void ExcludeFromList(TsiCustomLang Self, TStrings AStrings, bool IsCollection)
		{
			if (AStrings == null)
			{
				return;
			}
			for (int I = AStrings.Count - 1; I >= 0; I--)
			{
				string Key = ExtractLangKey(Self, AStrings.get_Strings(I));
				string Prop = CopyString(Key, SysUtils.AnsiPos(".", Key) + 1, int.MaxValue);
				if (IsCollection && SysUtils.AnsiPos("[", Prop) > 0)
				{
					Prop = CopyString(Prop, 1, SysUtils.AnsiPos("[", Prop) - 1);
				}
				else if (SysUtils.AnsiPos(".", Prop) > 0 && SysUtils.AnsiPos("Properties.", Prop) != 1)
				{
					Prop = CopyString(Prop, 1, SysUtils.AnsiPos(".", Prop) - 1);
				}
				if (Self.FExProps.IndexOf(Prop) >= 0)
				{
					AStrings.Delete(I);
				}
			}
		}

		/// <summary>
		/// True when the property PropName of the component CompName is not translated: excluded
		/// by name (ExcludedProperties) or as "CompName.PropName" among the smart exclusions.
		/// </summary>
		protected internal bool NotHandledProperty(string CompName, string PropName)
		{
			return FExProps.IndexOf(PropName) >= 0 || FSmartProps.IndexOf(CompName + "." + PropName) >= 0;
		}

		/// <summary>
		/// True when the class TypeName is one of the TStrings descendants handled as multi-line
		/// strings (StringsTypes).
		/// </summary>
		protected internal bool IsHandledTStrings(string TypeName)
		{
			return FStringsTypes.IndexOf(TypeName) >= 0;
		}

		/// <summary>
		/// Drops from AStrings the rows of the property PropName of the component CompName: for
		/// the kinds keyed by component, the row of the component; otherwise the rows keyed
		/// "CompName.PropName" or starting with it (PropName may end with "[" for collections).
		/// </summary>
		protected internal void RemoveSmartExcl(TStrings AStrings, string CompName, string PropName, TStringsType Propty)
		{
			bool ByComponent = Propty <= TStringsType.stFonts || Propty == TStringsType.stCharSets;
			string Path = CompName + "." + PropName;
			for (int I = AStrings.Count - 1; I >= 0; I--)
			{
				string Key = ExtractLangKey(this, AStrings.get_Strings(I));
				bool Match;
				if (ByComponent)
				{
					Match = SysUtils.AnsiCompareText(Key, CompName) == 0;
				}
				else
				{
					Match = SysUtils.AnsiCompareText(Key, Path) == 0
						|| SysUtils.AnsiPos(SysUtils.AnsiUpperCase(Path + "."), SysUtils.AnsiUpperCase(Key)) == 1
						|| (Path.EndsWith("[") && SysUtils.AnsiPos(SysUtils.AnsiUpperCase(Path), SysUtils.AnsiUpperCase(Key)) == 1);
				}
				if (Match)
				{
					AStrings.Delete(I);
				}
			}
		}

		/// <summary>
		/// On the removal of AComponent, drops its rows from AStrings (the owner's rows are keyed
		/// by its class name, a component's by its name).
		/// </summary>
		protected internal void MakeNotification(TStrings AStrings, Component AComponent, TOperation Operation, TStringsType Propty)
		{
			if (Operation != TOperation.opRemove || AComponent == null)
			{
				return;
			}
			string Name = object.Equals(AComponent, Owner) ? ClassNameOf(AComponent) : TComponentHelper.get_Name(AComponent);
			if (string.IsNullOrEmpty(Name))
			{
				return;
			}
			for (int I = AStrings.Count - 1; I >= 0; I--)
			{
				string Key = ExtractLangKey(this, AStrings.get_Strings(I));
				if (SysUtils.AnsiCompareText(Key, Name) == 0 || SysUtils.AnsiPos(SysUtils.AnsiUpperCase(Name + "."), SysUtils.AnsiUpperCase(Key)) == 1)
				{
					AStrings.Delete(I);
				}
			}
		}

		#endregion Table upkeep

		#region Translation

		/// <summary>
		/// The component a row key names: the owner for its class name or its name, else the
		/// owner's component of that name.
		/// </summary>
		private Component FindKeyComponent(string Name)
		{
			if (Owner == null || string.IsNullOrEmpty(Name))
			{
				return null;
			}
			if (SysUtils.AnsiCompareText(Name, ClassNameOf(Owner)) == 0 || SysUtils.AnsiCompareText(Name, TComponentHelper.get_Name(Owner)) == 0)
			{
				return Owner;
			}
			return TComponentHelper.FindComponent(Owner, Name);
		}

		/// <summary>
		/// The object that holds the last property of Path ("Component.Prop",
		/// "Component.Coll[N].Prop", "Component.Properties.Prop" ...), or null when a step of the
		/// path is missing. PropName receives the last property's name.
		/// </summary>
		private object ResolvePath(string Path, out string PropName)
		{
			PropName = "";
			int P = SysUtils.AnsiPos(".", Path ?? "");
			if (P == 0)
			{
				return null;
			}
			object Obj = FindKeyComponent(CopyString(Path, 1, P - 1));
			string Rest = CopyString(Path, P + 1, int.MaxValue);
			while (Obj != null && SysUtils.AnsiPos(".", Rest) > 0)
			{
				MemberInfoHolder Holder = default(MemberInfoHolder);
				Obj = ResolvePathObject(ref Holder, Rest, Obj);
				Rest = CopyString(Rest, SysUtils.AnsiPos(".", Rest) + 1, int.MaxValue);
			}
			PropName = Rest;
			return Obj;
		}

		/// <summary>
		/// The object holding the property at Path when that property exists, else null.
		/// </summary>
		protected internal object GetObjByPath(string Path)
		{
			string PropName;
			object Obj = ResolvePath(Path, out PropName);
			if (Obj == null)
			{
				return null;
			}
			TsiPropInfoList List = new TsiPropInfoList(Obj, PropertyKinds);
			try
			{
				return List.Find(PropName) != null ? Obj : null;
			}
			finally
			{
				List.Free();
			}
		}

		/// <summary>
		/// The text of the property at Path; "" when it does not exist.
		/// </summary>
		protected internal string GetPropValueByPath(string Path)
		{
			string PropName;
			object Obj = ResolvePath(Path, out PropName);
			if (Obj == null)
			{
				return "";
			}
			System.Reflection.MemberInfo PInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(Obj, PropName);
			return PInfo != null ? Elrevia.Vcl.Units.TypInfo.GetStrProp(Obj, PInfo) : "";
		}

		private void SetPropValueByPath(string Path, string Value)
		{
			string PropName;
			object Obj = ResolvePath(Path, out PropName);
			if (Obj == null)
			{
				return;
			}
			System.Reflection.MemberInfo PInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(Obj, PropName);
			if (PInfo == null)
			{
				return;
			}
			object Current = raltaLia.Units.raltaLia.siGetObjectProp(Obj, PInfo);
			if (Current is TStrings)
			{
				(Current as TStrings).CommaText = Value;
			}
			else if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo)) != TTypeKind.tkClass)
			{
				siSetStrProp(Obj, PInfo, Value);
			}
		}

		/// <summary>
		/// Applies the texts of the active language of the extended translations.
		/// </summary>
		protected internal void ChangeLangForExtended()
		{
			for (int I = 0; I < FExtendedTranslations.Count; I++)
			{
				string Value = raltaLia.Units.raltaLia.ExtractWord(FActLang, FExtendedTranslations[I].Values, LangDelimSet());
				if (string.IsNullOrEmpty(Value) && FTranslateType == TTranslateType.ttGetDefault)
				{
					Value = raltaLia.Units.raltaLia.ExtractWord(1, FExtendedTranslations[I].Values, LangDelimSet());
				}
				if (!string.IsNullOrEmpty(Value))
				{
					try
					{
						SetPropValueByPath(FExtendedTranslations[I].Identifier, Value);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Sets the locale value named Name (one of raltaLia.LocalesNames) of the process.
		/// </summary>
		private static void SetLocale(string Name, string Value)
		{
			string[] Names = raltaLia.Units.raltaLia.LocalesNames;
			int Index = Array.FindIndex(Names, N => string.Equals(N, Name, StringComparison.OrdinalIgnoreCase));
			switch (Index)
			{
				case 0: SysUtils.CurrencyString = Value; break;
				case 1: SysUtils.ThousandSeparator = Value; break;
				case 2: SysUtils.DecimalSeparator = Value; break;
				case 3: SysUtils.DateSeparator = Value; break;
				case 4: SysUtils.ShortDateFormat = Value; break;
				case 5: SysUtils.LongDateFormat = Value; break;
				case 6: SysUtils.TimeSeparator = Value; break;
				case 7: SysUtils.TimeAMString = Value; break;
				case 8: SysUtils.TimePMString = Value; break;
				case 9: SysUtils.ShortTimeFormat = Value; break;
				case 10: SysUtils.LongTimeFormat = Value; break;
				case 11: SysUtils.ShortMonthNames = Value.Split(','); break;
				case 12: SysUtils.LongMonthNames = Value.Split(','); break;
				case 13: SysUtils.ShortDayNames = Value.Split(','); break;
				case 14: SysUtils.LongDayNames = Value.Split(','); break;
			}
		}

		/// <summary>
		/// Applies the texts of the active language of one table to the owner's components. A row
		/// whose text is empty falls back to test text (test mode, languages after the first) and
		/// then, with TranslateType ttGetDefault, to language 1; a row left empty is skipped. A
		/// caption or hint of a control driven by an Action is left to the Action unless
		/// OverrideActionsValues is set.
		/// </summary>
		private static void DoTranslate(ref TestModeHolder Frame, TsiCustomLang Self, TStrings AStrings, TStringsType Propty)
		{
			for (int I = 0; I < AStrings.Count; I++)
			{
				string Row = AStrings.get_Strings(I);
				string Key = ExtractLangKey(Self, Row);
				if (string.IsNullOrEmpty(Key))
				{
					continue;
				}
				string Value = MemIni.Units.MemIni.ExtractTranslation(Row, Self.FLangDelim, Self.FActLang);
				if (Frame.TestMode && string.IsNullOrEmpty(Value) && Self.FActLang > 1)
				{
					Value = Self.CreateStrForTestMode(Row, Self.FLangDelim);
				}
				if (string.IsNullOrEmpty(Value) && Self.FTranslateType == TTranslateType.ttGetDefault)
				{
					Value = MemIni.Units.MemIni.ExtractTranslation(Row, Self.FLangDelim, 1);
				}
				if (string.IsNullOrEmpty(Value))
				{
					continue;
				}
				try
				{
					switch (Propty)
					{
						case TStringsType.stCaptions:
						case TStringsType.stHints:
						case TStringsType.stDisplayLabels:
						{
							Component Comp = Self.FindKeyComponent(Key);
							// The owner's own caption and hint are set by ChangeLanguage.
							if (Comp == null || object.Equals(Comp, Self.Owner))
							{
								break;
							}
							if (Propty != TStringsType.stDisplayLabels && !Self.FOverrideActionsValues && Comp is TControl && ((TControl)(object)Comp).Action != null)
							{
								break;
							}
							Self.SetObjectStrProperty(Comp, raltaLia.Units.raltaLia.PropNames[(byte)Propty], Value);
							break;
						}
						case TStringsType.stFonts:
						{
							Component Comp = Self.FindKeyComponent(Key);
							if (Comp == null || object.Equals(Comp, Self.Owner))
							{
								break;
							}
							TFont Font = raltaLia.Units.raltaLia.siGetObjectProp(Comp, Elrevia.Vcl.Units.TypInfo.GetPropInfo(Comp, "Font")) as TFont;
							if (Font == null)
							{
								break;
							}
							Font.Name = Value;
							string Charset = Self.GetStringValue(Self.FCharSets, Key, Self.FActLang);
							for (int C = 0; C < raltaLia.Units.raltaLia.CHARSETSTR.Length; C++)
							{
								if (raltaLia.Units.raltaLia.CHARSETSTR[C] == Charset)
								{
									Font.Charset = (TFontCharset)raltaLia.Units.raltaLia.CHARSETVALS[C];
									break;
								}
							}
							break;
						}
						case TStringsType.stLocales:
							SetLocale(Key, Value);
							break;
						default:
							Self.SetPropValueByPath(Key, Value);
							break;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion Translation

		#region Binary file

		/// <summary>
		/// Writes this component into the binary translation file FileName, keeping the other
		/// forms' data it already holds.
		/// </summary>
		public void SaveAllToBinaryFile(string FileName)
		{
			TSIBFileManager Manager = new TSIBFileManager(FileName, default(CompareMode));
			try
			{
				Manager.Add(this);
				Manager.SaveToFile(FileName);
			}
			finally
			{
				for (int I = 0; I < Manager.CompCount; I++)
				{
					if (object.ReferenceEquals(Manager[I], this))
					{
						Manager.siList[I] = null;
					}
				}
				Manager.Free();
			}
		}

		/// <summary>
		/// Writes the extended translations into the translation text file AFileName.
		/// </summary>
		public void SaveExtendedToFile(string AFileName, string Delimiter)
		{
			TFileStream OutFile;
			if (SysUtils.FileExists(AFileName))
			{
				OutFile = new TFileStream(AFileName, 2);
			}
			else
			{
				OutFile = new TFileStream(AFileName, 65535);
			}
			try
			{
				SaveExtendedToStream(OutFile, Delimiter);
			}
			finally
			{
				OutFile.Free();
			}
		}

		#endregion Binary file

		#region Component plumbing

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[TMethod(TMethodKind.Static)]
		public static string ClassName(ClassFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		/// <summary>
		/// After the component is read: outside the designer, the user-string collections are
		/// built and the component joins its dispatcher, or takes its active language.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
			{
				UpdateStrCollections();
				if (FLangDispatcher != null && Owner != null && !FSIBLoading)
				{
					FLangDispatcher.AddReference(this);
				}
				else
				{
					FPropForChange = -1;
					ChangeLanguage();
				}
			}
		}

		void IComponentHost.Loaded()
		{
			Loaded();
		}

		/// <summary>
		/// Forgets a dispatcher that is removed; in the designer, unless IgnoreRemoval is set, drops
		/// the rows of a removed component.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (object.Equals(AComponent, FLangDispatcher))
				{
					FLangDispatcher = null;
				}
				else if (!IgnoreRemoval && !object.Equals(AComponent, this) && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				{
					MakeNotification(FCaptions, AComponent, Operation, TStringsType.stCaptions);
					MakeNotification(FHints, AComponent, Operation, TStringsType.stHints);
					MakeNotification(FDisplayLabels, AComponent, Operation, TStringsType.stDisplayLabels);
					MakeNotification(FFonts, AComponent, Operation, TStringsType.stFonts);
					MakeNotification(FMultiLines, AComponent, Operation, TStringsType.stMultiLines);
					MakeNotification(FOthers, AComponent, Operation, TStringsType.stOtherStrings);
					MakeNotification(FCharSets, AComponent, Operation, TStringsType.stFonts);
					MakeNotification(FCollections, AComponent, Operation, TStringsType.stCollections);
				}
			}
		}

		void IComponentHost.Notification(Component AComponent, TOperation Operation)
		{
			Notification(AComponent, Operation);
		}

		protected internal virtual void SetName([In] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentHost.SetName(string NewName)
		{
			SetName(NewName);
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

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHost.WriteState(TWriter Writer)
		{
			WriteState(Writer);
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

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentObject.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void IPersistentObject.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentObject.GetOwner()
		{
			return GetOwner();
		}

		#endregion Component plumbing
	}
}
