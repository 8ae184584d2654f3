/*
 * Applies the active language to a form or data module and its child components by reading
 * per-language text out of delimited string lists and writing it into published properties.
 * ChangeLanguage handles the owner's own Caption, Hint and Font from the first entry of each list,
 * passes each list to DoTranslate for the child components, and may run the extended translations
 * before or after that pass. The constructor allows only one such component per owner and seeds
 * the lists and the locale snapshot. DelOldNames moves out entries whose component or collection
 * item no longer exists. The GetPropList methods map a TStringsType to one of these lists by
 * property name.
 */
namespace raltaLia;

using MemIni;

using Elrevia.Vcl.Units;

using System;
[Elrevia.Delphi.TUnitNameAttribute("raltaLia")]
public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
{
	/// <summary>
	/// Reads the owning component through the component helper; ChangeLanguage does nothing while
	/// it is null.
	/// </summary>
	private System.ComponentModel.Component Owner
	{
		get { return Elrevia.Vcl.TComponentHelper.get_Owner(this); }
	}

	/// <summary>
	/// Returns the runtime class name of Obj; list entries for the owner are keyed by this name.
	/// </summary>
	private static string ClassNameOf(object Obj)
	{
		return Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.TObjectHelper.ClassType(Obj));
	}

	/// <summary>
	/// Copies with 1-based Index, like Pascal Copy; Index below 1 becomes 1 and Count is cut to the
	/// remaining length, so CopyStr("abc", 2, 10) gives "bc". Count of zero or less gives "", which
	/// is what callers get when AnsiPos finds no delimiter and they pass 0 - 1.
	/// </summary>
	private static string CopyStr(string S, int Index, int Count)
	{
		if (S == null)
		{
			return "";
		}
		if (Index < 1)
		{
			Index = 1;
		}
		if (Count <= 0 || Index > S.Length)
		{
			return "";
		}
		if (Count > S.Length - Index + 1)
		{
			Count = S.Length - Index + 1;
		}
		return S.Substring(Index - 1, Count);
	}

	/// <summary>
	/// Removes Count characters from 1-based Index in place, doing nothing when the range starts
	/// outside the string; DeleteStr(ref s, s.Length, 1) on "a,b," leaves "a,b".
	/// </summary>
	private static void DeleteStr(ref string S, int Index, int Count)
	{
		if (S == null || Index < 1 || Index > S.Length || Count <= 0)
		{
			return;
		}
		if (Count > S.Length - Index + 1)
		{
			Count = S.Length - Index + 1;
		}
		S = S.Remove(Index - 1, Count);
	}

	/// <summary>
	/// Reads a length-prefixed short string: byte 0 holds the length and the text follows, decoded
	/// with Encoding.Default, with the length clamped to the bytes actually present.
	/// </summary>
	private static string ShortStrToString(byte[] Data)
	{
		if (Data == null || Data.Length == 0)
		{
			return "";
		}
		return System.Text.Encoding.Default.GetString(Data, 1, System.Math.Min(Data[0], Data.Length - 1));
	}

	/// <summary>
	/// Runs only when not loading and when there is an owner. FPropForChange selects the lists to
	/// process: -1 does all of them, and 0 to 4 and 7 to 10 each pick a single list.
	/// </summary>
	public virtual void ChangeLanguage()
	{
		if (!FSIBLoading)
		{
			if (this.Owner != null)
			{
				TestModeHolder Frame = default(TestModeHolder);
				// Test mode comes from the dispatcher, so without one it is always off, and the
				// frame carries it into each DoTranslate call.
				Frame.TestMode = (FLangDispatcher is object && FLangDispatcher.TestModeInfo.Active);
				UpdateCurrentCharset();
				// Extended translations run here only on a full pass (-1); otherwise they run near
				// the end, so this flag decides which side wins when both set the same property.
				if (FTranslateExtendedFirst && FPropForChange == -1)
				{
					ChangeLangForExtended();
				}
				// Exceptions raised while setting the owner's Caption or Hint are swallowed, so
				// the per-list translation below still runs.
				try 
				{
					if (FCaptions.Count > 0)
					{
						// Index 0 of FCaptions is treated as the owner's entry. It is skipped when
						// "Class.Caption" appears in FSmartProps or when the owner has no string
						// Caption property.
						if (TranslateOwner && FSmartProps.IndexOf(ClassNameOf(this.Owner) + ".Caption") == -1 && ObjectHasProperty(this.Owner, "Caption", "", (Elrevia.Vcl.TTypeKinds)(int)(uint)raltaLia.Units.raltaLia.tkStrings))
						{
							var temp195 = FCaptions.get_Strings(0);
							// The name part runs up to the first delimiter character, whose code
							// is FLangDelim, and is compared case-insensitively with the owner's
							// class name, so an entry with no delimiter never matches.
							if (SysUtils.CompareText(CopyStr(temp195, 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), temp195) - 1), ClassNameOf(this.Owner)) == 0)
							{
								string Str = MemIni.Units.MemIni.ExtractTranslation(temp195, FLangDelim, FActLang);
								// Missing text falls back in order: a test-mode string (only for
								// languages after the first), then the default text when
								// FTranslateType is ttGetDefault. Empty text leaves Caption
								// untouched.
								if (Frame.TestMode && string.IsNullOrEmpty(Str) && FActLang > 1)
								{
									Str = CreateStrForTestMode(temp195, FLangDelim);
								}
								if (string.IsNullOrEmpty(Str) && FTranslateType == TTranslateType.ttGetDefault)
								{
									Str = GetTextFromByIndex(FCaptions, 0, true);
								}
								if (!string.IsNullOrEmpty(Str))
								{
									// Caption is written only if action values may be overridden,
									// the owner has no Action property, or its Action is null, so
									// a linked action's caption is kept.
									if (FOverrideActionsValues || !ObjectHasProperty(this.Owner, "Action", "", (Elrevia.Vcl.TTypeKinds)(1 << (int)Elrevia.Vcl.TTypeKind.tkClass)) || ((Elrevia.Vcl.TControl)(object)Owner).Action == null)
									{
										SetObjectStrProperty(this.Owner, "Caption", Str);
									}
								}
							}
						}
					}
					if (FHints.Count > 0)
					{
						if (TranslateOwner && FSmartProps.IndexOf(ClassNameOf(this.Owner) + ".Hint") == -1 && ObjectHasProperty(this.Owner, "Hint", "", (Elrevia.Vcl.TTypeKinds)(int)(uint)raltaLia.Units.raltaLia.tkStrings))
						{
							var temp196 = FHints.get_Strings(0);
							if (SysUtils.AnsiCompareText(CopyStr(temp196, 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), temp196) - 1), ClassNameOf(this.Owner)) == 0)
							{
								string Str = MemIni.Units.MemIni.ExtractTranslation(temp196, FLangDelim, FActLang);
								if (Frame.TestMode && string.IsNullOrEmpty(Str) && FActLang > 1)
								{
									Str = CreateStrForTestMode(temp196, FLangDelim);
								}
								if (string.IsNullOrEmpty(Str) && FTranslateType == TTranslateType.ttGetDefault)
								{
									Str = GetTextFromByIndex(FHints, 0, true);
								}
								if (!string.IsNullOrEmpty(Str))
								{
									if (FOverrideActionsValues || !ObjectHasProperty(this.Owner, "Action", "", (Elrevia.Vcl.TTypeKinds)(1 << (int)Elrevia.Vcl.TTypeKind.tkClass)) || ((Elrevia.Vcl.TControl)(object)Owner).Action == null)
									{
										SetObjectStrProperty(this.Owner, "Hint", Str);
									}
								}
							}
						}
					}
				}
				catch (System.Exception)
				{
				}
				// Each list is translated with the frame passed by ref, so a change DoTranslate
				// makes to it carries over to the next list.
				if (FPropForChange == -1 || FPropForChange == 0)
				{
					DoTranslate(ref Frame, this, FCaptions, TStringsType.stCaptions);
				}
				if (FPropForChange == -1 || FPropForChange == 1)
				{
					DoTranslate(ref Frame, this, FHints, TStringsType.stHints);
				}
				if (FPropForChange == -1 || FPropForChange == 2)
				{
					DoTranslate(ref Frame, this, FDisplayLabels, TStringsType.stDisplayLabels);
				}
				// Fonts are handled for selector 3 or 10, and only when the owner has a TFont Font
				// property, as the constructor records in FDontHandleFonts.
				if (FPropForChange == -1 || FPropForChange == 3 || FPropForChange == 10)
				{
					if (!FDontHandleFonts)
					{
						DoTranslate(ref Frame, this, FFonts, TStringsType.stFonts);
					}
				}
				// The owner's own font entry is applied whenever FFonts has entries, whatever
				// FPropForChange holds; its text becomes the font Name.
				if (FFonts.Count > 0)
				{
					if (TranslateOwner && FSmartProps.IndexOf(ClassNameOf(this.Owner) + ".Font") == -1 && ObjectHasProperty(this.Owner, "Font", "TFont", (Elrevia.Vcl.TTypeKinds)(1 << (int)Elrevia.Vcl.TTypeKind.tkClass)))
					{
						var temp197 = FFonts.get_Strings(0);
						if (SysUtils.AnsiCompareText(CopyStr(temp197, 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), temp197) - 1), ClassNameOf(this.Owner)) == 0)
						{
							string Str = MemIni.Units.MemIni.ExtractTranslation(temp197, FLangDelim, FActLang);
							if (string.IsNullOrEmpty(Str) && FTranslateType == TTranslateType.ttGetDefault)
							{
								Str = GetTextFromByIndex(FFonts, 0, true);
							}
							if (!string.IsNullOrEmpty(Str))
							{
								((Elrevia.Vcl.TFont)raltaLia.Units.raltaLia.siGetObjectProp(this.Owner, TypInfo.GetPropInfo(this.Owner, "Font", default(Elrevia.Vcl.TTypeKinds)))).Name = Str;
							}
							// The charset name for the owner's class and active language is found
							// by a linear search of CHARSETSTR at indices 0 to 18. The first match
							// sets Font.Charset from CHARSETVALS at the same index; with no match
							// the charset stays unchanged.
							Str = GetStringValue(FCharSets, ClassNameOf(this.Owner), FActLang);
							var I = 1;
							do
							{
								if ((raltaLia.Units.raltaLia.CHARSETSTR[I - 1] ?? "") == (Str ?? ""))
								{
									((Elrevia.Vcl.TFont)raltaLia.Units.raltaLia.siGetObjectProp(this.Owner, TypInfo.GetPropInfo(this.Owner, "Font", default(Elrevia.Vcl.TTypeKinds)))).Charset = (Elrevia.Vcl.TFontCharset)(int)raltaLia.Units.raltaLia.CHARSETVALS[I - 1];
									break;
								}
								++I;
							}
							while (I != 20);
						}
					}
				}
				if (FPropForChange == -1 || FPropForChange == 4)
				{
					DoTranslate(ref Frame, this, FMultiLines, TStringsType.stMultiLines);
				}
				if (FPropForChange == -1 || FPropForChange == 7)
				{
					DoTranslate(ref Frame, this, FOthers, TStringsType.stOtherStrings);
				}
				if (FPropForChange == -1 || FPropForChange == 8)
				{
					if (FSysChange)
					{
						DoTranslate(ref Frame, this, FSystem, TStringsType.stLocales);
					}
				}
				if (FPropForChange == -1 || FPropForChange == 9)
				{
					DoTranslate(ref Frame, this, FCollections, TStringsType.stCollections);
				}
				// On a full pass without FTranslateExtendedFirst, extended translations come last
				// and override earlier values.
				if (!FTranslateExtendedFirst && FPropForChange == -1)
				{
					ChangeLangForExtended();
				}
				// The event fires after every list has been applied, so handlers see the
				// translated state.
				if (FOnChangeLanguage is object)
				{
					FOnChangeLanguage(this);
				}
			}
		}
	}
	
	/// <summary>
	/// Scans the owner's components before this one registers itself; any existing TsiCustomLang
	/// makes the constructor throw, so an owner holds at most one.
	/// </summary>
	public TsiCustomLang(System.ComponentModel.Component AOwner)
	{
		MyLocales = new string[15];
		FSIBLoading = false;
		int ComponentCount;
		int I;
		if (AOwner != null)
		{
			I = 0;
			ComponentCount = Elrevia.Vcl.TComponentHelper.get_ComponentCount(AOwner);
			while (I < ComponentCount)
			{
				if (Elrevia.Vcl.TComponentHelper.get_Components(AOwner, I) is TsiCustomLang)
				{
					throw new System.Exception("Only one TsiCustomLang component per Form/DataModule allowed!");
				}
				++I;
			}
		}
		// Registration with the owner comes after the duplicate check so this instance is not
		// counted against itself.
		Elrevia.Vcl.TComponentHelper.Create(this, AOwner);
		FLangDispatcher = null;
		FActLang = 1;
		FNumLang = 1;
		FPropForChange = -1;
		FSysChange = false;
		FDontChange = false;
		FLangDelim = 1;
		FVersion = "6.0";
		FTranslateType = TTranslateType.ttNoChange;
		FCaptions = new Elrevia.Vcl.TStringList();
		FHints = new Elrevia.Vcl.TStringList();
		FDisplayLabels = new Elrevia.Vcl.TStringList();
		FStrings = new Elrevia.Vcl.TStringList();
		FFonts = new Elrevia.Vcl.TStringList();
		FMultiLines = new Elrevia.Vcl.TStringList();
		FOthers = new Elrevia.Vcl.TStringList();
		FDlgsCaptions = new Elrevia.Vcl.TStringList();
		FSystem = new Elrevia.Vcl.TStringList();
		FCharSets = new Elrevia.Vcl.TStringList();
		FCollections = new Elrevia.Vcl.TStringList();
		FDoNotList = new Elrevia.Vcl.TStringList();
		FLangNames = new Elrevia.Vcl.TStringList();
		FLangNames.Add("Language N1");
		FLanguage = FLangNames.get_Strings(0);
		FillDialogs();
		// Snapshots the current SysUtils format settings into MyLocales slots 0 to 10.
		MyLocales[0] = SysUtils.CurrencyString;
		MyLocales[1] = SysUtils.ThousandSeparator;
		MyLocales[2] = SysUtils.DecimalSeparator;
		MyLocales[3] = SysUtils.DateSeparator;
		MyLocales[4] = SysUtils.ShortDateFormat;
		MyLocales[5] = SysUtils.LongDateFormat;
		MyLocales[6] = SysUtils.TimeSeparator;
		MyLocales[7] = SysUtils.TimeAMString;
		MyLocales[8] = SysUtils.TimePMString;
		MyLocales[9] = SysUtils.ShortTimeFormat;
		MyLocales[10] = SysUtils.LongTimeFormat;
		MyLocales[11] = "";
		// Slots 11 to 14 hold comma-joined names (12 months, 7 days); each loop leaves a trailing
		// comma that DeleteStr then removes, giving for example "Jan,…,Dec".
		I = 1;
		do
		{
			MyLocales[11] += SysUtils.ShortMonthNames[I - 1] + ",";
			++I;
		}
		while (!(I == 13));
		DeleteStr(ref MyLocales[11], MyLocales[11].Length, 1);
		MyLocales[12] = "";
		I = 1;
		do
		{
			MyLocales[12] += SysUtils.LongMonthNames[I - 1] + ",";
			++I;
		}
		while (!(I == 13));
		DeleteStr(ref MyLocales[12], MyLocales[12].Length, 1);
		MyLocales[13] = "";
		I = 1;
		do
		{
			MyLocales[13] += SysUtils.ShortDayNames[I - 1] + ",";
			++I;
		}
		while (!(I == 8));
		DeleteStr(ref MyLocales[13], MyLocales[13].Length, 1);
		MyLocales[14] = "";
		I = 1;
		do
		{
			MyLocales[14] += SysUtils.LongDayNames[I - 1] + ",";
			++I;
		}
		while (!(I == 8));
		DeleteStr(ref MyLocales[14], MyLocales[14].Length, 1);
		fOptions = default(TsiLangOptions);
		FNeedAllDlgs = false;
		FChangingCursor = unchecked(Elrevia.Vcl.TCursor.crNone);
		FExProps = new Elrevia.Vcl.TStringList();
		FRaiseExc = false;
		FOverrideActionsValues = false;
		FStringsTypes = new Elrevia.Vcl.TStringList();
		// Loads two entries, from AdditionalNames[0] and [1], each decoded as a length-prefixed
		// short string.
		I = 1;
		do
		{
			FStringsTypes.Add(ShortStrToString(raltaLia.Units.raltaLia.AdditionalNames[I - 1].Data));
			++I;
		}
		while (!(I == 3));
		FSmartProps = new Elrevia.Vcl.TStringList();
		FOnInher = false;
		FFixedLanguages = new Elrevia.Vcl.TStringList();
		FStringsColl = new TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemFactory.Instance, this);
		FLangStringsColl = new TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemFactory.Instance, this);
		FExtendedTranslations = new TsiExtendedItems(TsiExtendedItem.ExtendedItemFactory.Instance, this);
		FResourceLanguageIndex = 1;
		IgnoreRemoval = false;
		// Fonts are skipped when the owner exposes no TFont Font property; without an owner they
		// stay enabled.
		if (AOwner != null)
		{
			FDontHandleFonts = !ObjectHasProperty(AOwner, "Font", "TFont", (Elrevia.Vcl.TTypeKinds)(1 << (int)Elrevia.Vcl.TTypeKind.tkClass));
		}
		else
		{
			FDontHandleFonts = false;
		}
		FTranslateExtendedFirst = false;
		DoNotEmptyStream = false;
		FUseInheritedData = false;
		FExProps.Text = "Category" + "\r\n" + "SecondaryShortCuts" + "\r\n" + "HelpKeyword" + "\r\n" + "InitialDir" + "\r\n" + "HelpKeyword" + "\r\n" + "ActivePage" + "\r\n" + "ImeName" + "\r\n" + "DefaultExt" + "\r\n" + "FileName" + "\r\n" + "FieldName" + "\r\n" + "PickList" + "\r\n" + "DisplayFormat" + "\r\n" + "EditMask" + "\r\n" + "KeyList" + "\r\n" + "LookupDisplayFields" + "\r\n" + "DropDownSpecRow" + "\r\n" + "TableName" + "\r\n" + "DatabaseName" + "\r\n" + "IndexName" + "\r\n" + "MasterFields";
	}
	
	/// <summary>
	/// Disposed_ makes repeated calls do nothing. The dispatcher is told first so it drops its
	/// reference before the lists are freed.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			if (FLangDispatcher is object)
			{
				FLangDispatcher.RemovePossibleReference(this);
			}
			FLangNames.Free();
			FCaptions.Free();
			FHints.Free();
			FDisplayLabels.Free();
			FStrings.Free();
			FFonts.Free();
			FMultiLines.Free();
			FDlgsCaptions.Free();
			FOthers.Free();
			FSystem.Free();
			FCharSets.Free();
			FCollections.Free();
			FDoNotList.Free();
			FExProps.Free();
			// FTmpStrings is created only lazily by DelOldNames, so it may still be null here.
			if (FTmpStrings is object)
			{
				FTmpStrings.Free();
			}
			FStringsTypes.Free();
			FSmartProps.Free();
			FFixedLanguages.Free();
			FStringsColl.Free();
			FLangStringsColl.Free();
			FExtendedTranslations.Free();
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	/// <summary>
	/// Moves entries that no longer match a live component into FTmpStrings and deletes them from
	/// AStrings. Caption and Hint entries for components bound to an action are deleted without
	/// being kept.
	/// </summary>
	public void DelOldNames(Elrevia.Vcl.TStrings AStrings, TStringsType Propty)
	{
		// Acts on types up to stMultiLines and on stOtherStrings onward except stLocales; other
		// types are left untouched.
		if (Propty <= TStringsType.stMultiLines || Propty >= TStringsType.stOtherStrings && Propty != TStringsType.stLocales)
		{
			if (FTmpStrings is null)
			{
				FTmpStrings = new Elrevia.Vcl.TStringList();
			}
			int I;
			int J;
			// Collection entries look like "Comp.Prop[Index].Rest" or
			// "Comp.Properties.Prop[Index].Rest". An entry is moved out when Comp is missing or
			// the collection has Index or fewer items.
			if (Propty == TStringsType.stCollections)
			{
				for (I = 0; I <= AStrings.Count - 1; I++)
				{
					string Str = CopyStr(AStrings.get_Strings(I), 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(I)) - 1);
					Str = CopyStr(Str, 1, SysUtils.AnsiPos(".", Str) - 1);
					if (Elrevia.Vcl.TComponentHelper.FindComponent(Owner, Str) is null)
					{
						FTmpStrings.Add(AStrings.get_Strings(I));
						AStrings.Delete(I);
						I--;
					}
					else
					{
						Str = CopyStr(AStrings.get_Strings(I), 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(I)) - 1);
						string Str2 = CopyStr(Str, 1, SysUtils.AnsiPos(".", Str) - 1);
						Str = CopyStr(Str, SysUtils.AnsiPos(".", Str) + 1, 0x7fffffff);
						bool NeedPropName = false;
						// For "Edit1.Properties.Items[2].Text", Str is "Properties.Items[2].Text".
						// The leading "Properties." is stripped to give "Items[2]", and the lookup
						// moves to Edit1's Properties object. Without that prefix,
						// "Grid1.Columns[3].Title" gives "Columns[3]".
						if (SysUtils.AnsiPos("Properties.", Str) != 1)
						{
							Str = CopyStr(Str, 1, SysUtils.AnsiPos(".", Str) - 1);
						}
						else
						{
							NeedPropName = true;
							DeleteStr(ref Str, 1, Elrevia.Delphi.Units.System.Pos(".", Str));
							Str = CopyStr(Str, 1, Elrevia.Delphi.Units.System.Pos(".", Str) - 1);
						}
						// The index is the text between "[" and the final character: for
						// "Columns[3]", "[" is at 8 and the length is 10, so one character from
						// position 9 gives 3 and Str becomes "Columns". Non-numeric text makes
						// StrToInt throw.
						int Index = SysUtils.StrToInt(CopyStr(Str, SysUtils.AnsiPos("[", Str) + 1, Str.Length - SysUtils.AnsiPos("[", Str) - 1));
						Str = CopyStr(Str, 1, SysUtils.AnsiPos("[", Str) - 1);
						object MyComp = null;
						TsiPropInfoList PropList;
						if (!NeedPropName)
						{
							MyComp = Elrevia.Vcl.TComponentHelper.FindComponent(Owner, Str2);
							PropList = new TsiPropInfoList(MyComp, PropertyKinds);
						}
						else
						{
							MyComp = Elrevia.Vcl.TComponentHelper.FindComponent(Owner, Str2);
							MyComp = raltaLia.Units.raltaLia.siGetObjectProp(MyComp, TypInfo.GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.TObjectHelper.ClassType(MyComp)), "Properties"));
							PropList = new TsiPropInfoList(MyComp, PropertyKinds);
						}
						try 
						{
							int PropCount = PropList.Count;
							for (J = 0; J < PropCount; J++)
							{
								// Only the first property with that name that holds a TCollection
								// is checked; an index below its Count keeps the entry.
								if (PropList[J].Name == Str && raltaLia.Units.raltaLia.siGetObjectProp(MyComp, PropList[J]) is Elrevia.Vcl.TCollection)
								{
									if (Index < ((Elrevia.Vcl.TCollection)raltaLia.Units.raltaLia.siGetObjectProp(MyComp, PropList[J])).Count)
									{
										break;
									}
									FTmpStrings.Add(AStrings.get_Strings(I));
									AStrings.Delete(I);
									I--;
									break;
								}
							}
						}
						finally 
						{
							PropList.Free();
						}
					}
				}
			}
			else
			{
				// For captions, hints, fonts and charsets, index 0 is the owner's own entry and
				// scanning starts at 1, unless the owner lacks the matching property, in which
				// case the owner entry is scanned like the others.
				if (Propty <= TStringsType.stHints || Propty == TStringsType.stFonts || Propty == TStringsType.stCharSets)
				{
					J = 1;
				}
				else
				{
					J = 0;
				}
				if (J == 1)
				{
					switch (Propty)
					{
						case TStringsType.stCaptions:
							if (!ObjectHasProperty(Owner, "Caption", "", (Elrevia.Vcl.TTypeKinds)(int)(uint)raltaLia.Units.raltaLia.tkStrings))
							{
								J--;
							}
							break;
						case TStringsType.stHints:
							if (!ObjectHasProperty(Owner, "Hint", "", (Elrevia.Vcl.TTypeKinds)(int)(uint)raltaLia.Units.raltaLia.tkStrings))
							{
								J--;
							}
							break;
						case TStringsType.stFonts:
						case TStringsType.stCharSets:
							if (!ObjectHasProperty(Owner, "Font", "TFont", (Elrevia.Vcl.TTypeKinds)(1 << (int)Elrevia.Vcl.TTypeKind.tkClass)))
							{
								J--;
							}
							break;
					}
				}
				var Comp = Owner;
				I = J;
				while (I <= AStrings.Count - 1)
				{
					// Entries for these types name "Comp.Something" and survive if Comp is the
					// owner's class name or a component the owner finds. The other types use the
					// whole name before the delimiter as the component name.
					if (Propty == TStringsType.stMultiLines || Propty == TStringsType.stOtherStrings || Propty == TStringsType.stCollections || Propty == TStringsType.stListView_TreeView_Items)
					{
						string sL = CopyStr(AStrings.get_Strings(I), 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(I)) - 1);
						sL = CopyStr(sL, 1, SysUtils.AnsiPos(".", sL) - 1);
						if (!(ClassNameOf(Comp) == sL || Elrevia.Vcl.TComponentHelper.FindComponent(Comp, sL) is object))
						{
							FTmpStrings.Add(AStrings.get_Strings(I));
							AStrings.Delete(I);
							continue;
						}
					}
					else if (Elrevia.Vcl.TComponentHelper.FindComponent(Comp, CopyStr(AStrings.get_Strings(I), 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(I)) - 1)) is null)
					{
						FTmpStrings.Add(AStrings.get_Strings(I));
						AStrings.Delete(I);
						continue;
					}
					System.ComponentModel.Component AComp = Elrevia.Vcl.TComponentHelper.FindComponent(Comp, CopyStr(AStrings.get_Strings(I), 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(I)) - 1));
					// When action values are not overridden, caption and hint entries are dropped
					// for a control whose Action is set, or for any component with an Action
					// property holding a component.
					if (Propty <= TStringsType.stHints && !FOverrideActionsValues && (AComp is Elrevia.Vcl.TControl && ((Elrevia.Vcl.TControl)(object)AComp).Action is object || TypInfo.GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.TObjectHelper.ClassType(AComp)), "Action") is object && raltaLia.Units.raltaLia.siGetObjectProp(AComp, TypInfo.GetPropInfo(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.TObjectHelper.ClassType(AComp)), "Action")) is System.ComponentModel.Component))
					{
						AStrings.Delete(I);
						continue;
					}
					I++;
				}
			}
		}
	}
	
	/// <summary>
	/// Drops the first two characters of the enum name, so stCaptions looks up a published property
	/// "Captions" on this instance. The result is null when that property is missing or is not a
	/// TStrings.
	/// </summary>
	public virtual Elrevia.Vcl.TStrings GetPropListByType(TStringsType PropType)
	{
		Elrevia.Vcl.TStrings Result = default(Elrevia.Vcl.TStrings);
		// 0x7fffffff copies to the end of the name, because CopyStr clamps Count.
		string propName = CopyStr(TypInfo.GetEnumName(typeof(TStringsType), (int)PropType), 3, 0x7fffffff);
		var propList = new TsiPropInfoList(this, PropertyKinds);
		try 
		{
			Result = null;
			if (propList.Find(propName) is object)
			{
				Result = raltaLia.Units.raltaLia.siGetObjectProp(this, propList.Find(propName)) as Elrevia.Vcl.TStrings;
			}
		}
		finally 
		{
			propList.Free();
		}
		return Result;
	}
	
	/// <summary>
	/// Compares AName case-insensitively with each enum name minus its first two characters, so
	/// "hints" resolves like stHints. The result is null when nothing matches.
	/// </summary>
	public Elrevia.Vcl.TStrings GetPropListByName(string AName)
	{
		Elrevia.Vcl.TStrings Result = default(Elrevia.Vcl.TStrings);
		TStringsType I;
		Result = null;
		I = TStringsType.stCaptions;
		// Steps upward from stCaptions and stops when the ordinal value reaches 12.
		do
		{
			string aString = CopyStr(TypInfo.GetEnumName(typeof(TStringsType), (int)I), 3, 0x7fffffff);
			if (SysUtils.CompareText(aString, AName) == 0)
			{
				Result = GetPropListByType(I);
				break;
			}
			I += 1;
		}
		while ((byte)I != 12);
		return Result;
	}
}
