/*
 * Translates the properties of an owner's components between languages and keeps the language
 * settings consistent with one another. Each stored entry holds the values of every language in
 * one string, with the values separated by the FLangDelim byte. The language-count and delimiter
 * setters rewrite those entries when their settings change. The setters for the translation lists
 * copy the new list in, record which list changed in FPropForChange, and call ChangeLanguage. Many
 * setters check csLoading and csDesigning, so that streaming only stores values and design time
 * rebuilds lists while run time applies translations. The reflection helpers look up properties by
 * name through TsiPropInfoList and free that list in a finally block.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace raltaLia
{
    [TUnitNameAttribute("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
    {
		/// <summary>
		/// Bit mask of property kinds that the reflection helpers may look up. Subtracting 2 from 1
		/// &lt;&lt; (tkDynArray + 1) sets every bit from 1 up to tkDynArray and clears bit 0. The
		/// tkMethod bit is then cleared, so event properties are never found.
		/// </summary>
		private static readonly TTypeKinds PropertyKinds = (TTypeKinds)(((1 << ((int)TTypeKind.tkDynArray + 1)) - 2) & ~(1 << (int)TTypeKind.tkMethod));

		/// <summary>
		/// Detaches this component from the previous dispatcher before switching. During streaming
		/// it only copies the dispatcher's language count into FNumLang, bypassing SetNumLang.
		/// Otherwise it registers with the dispatcher, but only when this component has an owner
		/// and FSIBLoading is not set.
		/// </summary>
		internal void SetLangDispatcher([In()] TsiLangDispatcher Value)
		{
			if (!object.Equals(FLangDispatcher, Value) && FLangDispatcher != null) 
				FLangDispatcher.RemovePossibleReference(this);
			FLangDispatcher = Value;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0) 
			{
				if (FLangDispatcher != null)
					FNumLang = FLangDispatcher.NumOfLanguages;
			}
			else
			{
				if (((FLangDispatcher != null && TComponentHelper.get_Owner(this) != null && !FSIBLoading)))
					FLangDispatcher.AddReference(this);
			}
		}

		/// <summary>
		/// Switches to a 1-based language index. Values outside [1..FNumLang] throw, except during
		/// loading, where they are silently ignored.
		/// </summary>
		internal void SetActLang(int Value)
		{
			TCursor OldCursor = TCursor.crNone;

			if (Value != FActLang)
			{
				if ((Value > 0 && Value <= FNumLang)) 
				{
					// -1 marks a whole-language switch, whereas the list setters below store
					// indices 0 to 10 for a single changed list.
					FPropForChange = -1;
					// Shows the busy cursor only at run time, and only when the screen cursor is
					// the default one, so a cursor that another operation has set is not
					// overwritten.
					if (FChangingCursor != TCursor.crNone && Elrevia.Vcl.Units.Forms.Screen.Cursor == TCursor.crDefault && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)) 
					{
						OldCursor = Elrevia.Vcl.Units.Forms.Screen.Cursor;
						Elrevia.Vcl.Units.Forms.Screen.Cursor = FChangingCursor;
					}

					try 
					{
						// The outer test passes unless the component is loading with no
						// dispatcher, and the list is rebuilt only at design time.
						if ((((FLangDispatcher != null) || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))) 
							if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) 
								BuildList();

						FActLang = Value;
						// FLanguage follows the index only when a matching name exists. For
						// example, index 2 with names [English, German] gives German.
						if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && FLangNames.Count >= FActLang)) 
							FLanguage = FLangNames.get_Strings(FActLang - 1);

						if ((((FLangDispatcher != null) || (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))) 
							ChangeLanguage();

					} 
					finally
					{
						// Restores the cursor only when it was swapped above, because OldCursor
						// stays crNone otherwise.
						if (FChangingCursor != TCursor.crNone && (OldCursor != TCursor.crNone && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)) 
							Elrevia.Vcl.Units.Forms.Screen.Cursor = OldCursor;
					}
				}
				else
				{
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
					{
						throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorFactory.StringNotFound, "%d - is not a valid property value!" + ("\r") + "Value must be within [1..%d]!", new System.Object[] { Value, NumOfLanguages });
					}
				}
			}
		}
		/// <summary>
		/// Changes the number of languages. Zero or a negative value throws. Shrinking first cuts
		/// every stored entry down to its first Value + 1 delimited words.
		/// </summary>
		internal void SetNumLang(int Value)
		{
            TStrings LocStringsColl;
			int I;

			if (Value != FNumLang)
			{
				if (Value > 0) 
				{
					if (Value < FNumLang)
					{
						// A 256-bit set that holds only the delimiter byte. Its byte index is
						// FLangDelim / 8 and its bit is FLangDelim mod 8.
						byte[] DelimSet = new byte[32];
						DelimSet[FLangDelim >> 3] |= (byte)(1 << (FLangDelim & 7));

						foreach (TStringsType stType in Enum.GetValues(typeof(TStringsType)))
						{
							LocStringsColl = GetPropListByType(stType);
							if ((LocStringsColl != null)) 
								for (I = 0; I <= LocStringsColl.Count - 1; I++)
								{
									// The length is the position of word Value + 2 minus one, so
									// the cut keeps the delimiter that precedes it. For
									// "Btn|A|B|C|" and Value 1, word 3 starts at 7, which leaves
									// "Btn|A|". A non-positive length empties the entry.
									int CopyLen = raltaLia.Units.raltaLia.WordPosition(Value + 2, LocStringsColl.get_Strings(I), DelimSet) - 1;
									LocStringsColl.set_Strings(I, CopyLen > 0 ? LocStringsColl.get_Strings(I).Substring(0, CopyLen) : "");
								}
						}
					}

					FNumLang = Value;
					// At design time the strings are normalized before the name list is resized.
					// At run time this happens after the resize, together with
					// UpdateStrCollections.
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0 && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
						NormalizeStrings();

					if (FNumLang > FLangNames.Count)
					{
						// Pads the name list with generated names. For example, 2 names and Value
						// 4 add "Language N3" and "Language N4".
						while(FNumLang > FLangNames.Count)
						{
							FLangNames.Add("Language N" + Elrevia.Vcl.Units.SysUtils.IntToStr(FLangNames.Count + 1));
						}
					}
				
					if (FNumLang < FLangNames.Count)
					{
						while (FNumLang < FLangNames.Count)
						{
							FLangNames.Delete(FLangNames.Count - 1);
						}
					}
				
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
					{
						NormalizeStrings();
						UpdateStrCollections();
					}
				}
				else
				{
					throw new ELanguageError(Elrevia.Vcl.Units.SysUtils.IntToStr(Value) + " - is not a valid property value !" + ("\r") + "Value must be more than ZERO !");
				}
			}
		}
		/// <summary>
		/// Each list setter below follows the same pattern: it assigns the list, records the list's
		/// index in FPropForChange, and calls ChangeLanguage to reapply it. An Equals test skips
		/// assigning a list to itself.
		/// </summary>
		internal void SetCaptions(TStrings Value)
		{
			if (!object.Equals(Value, FCaptions))
			{
				FCaptions.Assign(Value);
				FPropForChange = 0;
				ChangeLanguage();
			}
		}
		internal void SetHints(TStrings Value)
		{
			if (!object.Equals(Value, FHints))
			{
				FHints.Assign(Value);
				FPropForChange = 1;
				ChangeLanguage();
			}
		}
		internal void SetLabels(TStrings Value)
		{
			if (!object.Equals(Value, FDisplayLabels))
			{
				FDisplayLabels.Assign(Value);
				FPropForChange = 2;
				ChangeLanguage();
			}
		}
		internal void SetStrings(TStrings Value)
		{
			if (!object.Equals(Value, FStrings))
			{
				FStrings.Assign(Value);
				FPropForChange = 6;
				ChangeLanguage();
			}
		}
		internal void SetFonts(TStrings Value)
		{
			if (!object.Equals(Value, FFonts))
			{
				FFonts.Assign(Value);
				FPropForChange = 3;
				ChangeLanguage();
			}
		}
		internal void SetMultiLines(TStrings Value)
		{
			if (!object.Equals(Value, FMultiLines))
			{
				FMultiLines.Assign(Value);
				FPropForChange = 4;
				ChangeLanguage();
			}
		}
		/// <summary>
		/// Unlike the other list setters, this one only stores the dialog captions and triggers no
		/// language change.
		/// </summary>
		internal void SetDlgsCaptions(TStrings Value)
		{
			if (!object.Equals(Value, FDlgsCaptions))
			{
				FDlgsCaptions.Assign(Value);
			}
		}
		internal void SetOthers(TStrings Value)
		{
			if (!object.Equals(Value, FOthers))
			{
				FOthers.Assign(Value);
				FPropForChange = 7;
				ChangeLanguage();
			}
		}
		internal void SetSystem(TStrings Value)
		{
			if (!object.Equals(Value, FSystem))
			{
				FSystem.Assign(Value);
				FPropForChange = 8;
				ChangeLanguage();
			}
		}
		internal void SetCharSets(TStrings Value)
		{
			if (!object.Equals(Value, FCharSets))
			{
				FCharSets.Assign(Value);
				FPropForChange = 10;
				ChangeLanguage();
			}
		}
		internal void SetCollections(TStrings Value)
		{
			if (!object.Equals(Value, FCollections))
			{
				FCollections.Assign(Value);
				FPropForChange = 9;
				ChangeLanguage();
			}
		}
		/// <summary>
		/// ChangeLangDelim is called before FLangDelim is overwritten, so it still receives the old
		/// delimiter. While loading, only the value is stored.
		/// </summary>
		internal void SetLangDelim(System.Byte Value)
		{
			if (FLangDelim != Value)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) 
					ChangeLangDelim(FLangDelim, Value);

				FLangDelim = Value;
			}
		}
		internal void SetDoNotList(TStrings Value)
		{
			if (!object.Equals(Value, FDoNotList))
			{
				FDoNotList.Assign(Value);
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
					ReBuildDoNotList();
			}
		}
		internal void SetVersion([In()] string Value)
		{
			FVersion = "6.0";
		}
		/// <summary>
		/// Replaces the names and sets FNumLang to their count without trimming the stored
		/// translations. FLanguage is refreshed when the active index is still in range.
		/// </summary>
		internal void SetLangNames([In()] TStrings Value)
		{
			if (!object.Equals(FLangNames, Value))
			{
				FLangNames.Assign(Value);
				FNumLang = FLangNames.Count;
				if (FActLang > 0 && FActLang <= FLangNames.Count)
					FLanguage = FLangNames.get_Strings(FActLang - 1);
			}
		}
		/// <summary>
		/// A language name must already exist in LangNames. Outside loading, the name is turned
		/// into a 1-based ActiveLanguage, so the second name selects 2.
		/// </summary>
		internal void SetLanguage([In()] string Value)
		{
			if ((FLanguage != Value))
			{
				if (FLangNames.IndexOf(Value) < 0)
				{
					throw new ELanguageError("Language name shall be included in LangNames property!");
				}

				FLanguage = Value;
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && !FSIBLoading && FLangNames.IndexOf(FLanguage) > -1)) 
					ActiveLanguage = FLangNames.IndexOf(FLanguage) + 1;
			}
		}
		internal void SetOptions([In()] TsiLangOptions Value)
		{
			if (fOptions != Value)
			{
				fOptions = Value;
				// At design time, turning on the external common strings option empties the local
				// dialog-caption and system lists.
				if ((fOptions & TsiLangOptions.loUseExtCommonStrings) != 0 && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) 
				{
					FDlgsCaptions.Clear();
					FSystem.Clear();
				}
			}
		}
		internal void SetNeedAllDlgs([In()] Boolean Value)
		{
			if (Value != FNeedAllDlgs)
			{
				FNeedAllDlgs = Value;
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
					FillNewDialogs();
			}
		}
		/// <summary>
		/// Outside loading, the excluded properties are applied first and the property list is
		/// rebuilt after that.
		/// </summary>
		internal void SetExProps(TStrings Value)
		{
			if (!object.Equals(Value, FExProps))
			{
				FExProps.Assign(Value);
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
				{
					ExcludeProperties();
					BuildList();
				}
			}
		}
		/// <summary>
		/// True when the owner's class name is not listed in FDoNotList.
		/// </summary>
		internal Boolean GetTranslateOwner()
		{
			Boolean Result = FDoNotList.IndexOf(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) < 0;
			
			return Result;
		}
		internal void SetStringsTypes(TStrings Value)
		{
			if (!object.Equals(Value, FStringsTypes))
			{
				FStringsTypes.Assign(Value);
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
					BuildList();
			}
		}
		internal void SetSmartProps(TStrings Value)
		{
			if (!object.Equals(Value, FSmartProps))
			{
				FSmartProps.Assign(Value);
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
					BuildList();
			}
		}
		internal void SetFixedLanguages(TStrings Value)
		{
			FFixedLanguages.Assign(Value);
		}
		internal void SetHandleResourceStrings([In()] Boolean Value)
		{
			FHandleResourceStrings = Value;
		}
		/// <summary>
		/// 1-based index of the resource language. The range check is skipped while loading. At run
		/// time the string collection is re-sorted on the new index.
		/// </summary>
		internal void SetResourceLanguageIndex([In()] System.UInt16 Value)
		{
			if (FResourceLanguageIndex != Value)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					if (Value < 1 || Value > FNumLang)
					{
						throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorFactory.StringNotFound, "%d - is not a valid property value!" + ("\r") + "Value must be within [1..%d]!", new System.Object[] { Value, NumOfLanguages });
					}
				}
				FResourceLanguageIndex = Value;
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)) 
				{
					FLangStringsColl.SortID = Value;
					FLangStringsColl.Sort();
				}
			}
		}
		internal void SetExtendedTranslations([In()] TsiExtendedItems Value)
		{
			FExtendedTranslations = Value;
		}
		/// <summary>
		/// Replaces every character equal to OldDelim with NewDelim in each extended item's Values,
		/// comparing the character codes numerically. Null values stay null.
		/// </summary>
		internal void ChangeDelimOnExtended(System.Byte OldDelim, System.Byte NewDelim)
		{
		    string LocString;
			int I;
			int J;

			for (I = 0; I <= FExtendedTranslations.Count - 1; I++)
			{
                LocString = FExtendedTranslations[I].Values;

				if (LocString != null)
				{
					char[] LocChars = LocString.ToCharArray();
					for (J = 1; J <= LocChars.Length; J++)
					{
						if (LocChars[J - 1] == OldDelim)
							LocChars[J - 1] = (System.Char)NewDelim;
					}
					LocString = new string(LocChars);
				}

				FExtendedTranslations[I].Values = LocString;
			}
		}
		/// <summary>
		/// True only if the object has the named property, the bit for the property's kind is set
		/// in PropTypes, and, when PropTypeName is not empty, the type name matches it without
		/// regard to case.
		/// </summary>
		internal Boolean ObjectHasProperty([In()] System.Object AObject, [In()] System.String PropName, [In()] System.String PropTypeName, [In()] TTypeKinds PropTypes)
		{
			TsiPropInfoList Pl;
			System.Reflection.MemberInfo PInfo;
			Boolean Result = false;

			if (AObject != null)
			{
				Pl = new TsiPropInfoList(AObject, PropertyKinds);
			
				try 
				{
					PInfo = Pl.Find(PropName);
			
					if (PInfo == null)
					{
						return false;
					}

					TTypeKind Kind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo));
					if (((int)PropTypes & (1 << (int)Kind)) == 0 || (!string.IsNullOrEmpty(PropTypeName) && Elrevia.Vcl.Units.SysUtils.CompareText(TPropInfoHelper.PropType(PInfo).Name, PropTypeName) != 0))
					{   
						Result = false;
					}
					else
					{
						Result = true;
					}
				} 
				finally
				{
					// Runs also after the early return above, so the list is freed on every path.
					Pl.Free();
				}
			}
			
			return Result;
		}
		/// <summary>
		/// Returns "" when the object is null or lacks the property.
		/// </summary>
		internal System.String GetObjectStrProperty([In()] System.Object AObject, [In()] System.String PropName)
		{
			System.Reflection.MemberInfo PInfo;
			TsiPropInfoList Pl;
			System.String Result = "";

			if (AObject != null)
			{
                Pl = new TsiPropInfoList(AObject, PropertyKinds);
			
				try 
				{
					PInfo = Pl.Find(PropName);
			
					if (PInfo == null)
					{
						return "";
					}
			
					Result = siGetStrprop(AObject, PInfo);
				} 
				finally
				{
					Pl.Free();
				}
			}

			return Result;
		}
		/// <summary>
		/// Reads Font.Name through reflection. The result is "" when there is no Font property or
		/// its value is not a TFont.
		/// </summary>
		internal System.String GetObjectFontName([In()] System.Object AObject)
		{
			System.Reflection.MemberInfo PInfo;
			TsiPropInfoList Pl;
			TFont LocFont;
			System.String Result = "";

			if (AObject != null)
			{
                Pl = new TsiPropInfoList(AObject, PropertyKinds);
			
				try 
				{
					PInfo = Pl.Find("Font");
			
					if (PInfo == null)
					{
						return "";
					}
			
					LocFont = raltaLia.Units.raltaLia.siGetObjectProp(AObject, PInfo) as TFont;
					if (LocFont != null)
						Result = LocFont.Name;
				} 
				finally
				{
					Pl.Free();
				}
			}

			return Result;
		}
		/// <summary>
		/// Same lookup as GetObjectFontName, but returns the font's charset, or 0 when no font is
		/// found.
		/// </summary>
		internal System.Byte GetObjectFontCharset([In()] System.Object AObject)
		{
			System.Reflection.MemberInfo PInfo;
			TsiPropInfoList Pl;
			TFont LocFont;
			System.Byte Result = 0;

			if (AObject != null)
			{
                Pl = new TsiPropInfoList(AObject, PropertyKinds);
			
				try 
				{
					PInfo = Pl.Find("Font");
			
					if (PInfo == null)
					{
						return 0;
					}
			
					LocFont = raltaLia.Units.raltaLia.siGetObjectProp(AObject, PInfo) as TFont;
					if (LocFont != null)
						Result = (System.Byte)LocFont.Charset;
				} 
				finally
				{
					Pl.Free();
				}
			}
            
            return Result;
		}
		/// <summary>
		/// Does nothing when the object is null or the property is not found.
		/// </summary>
		internal void SetObjectStrProperty([In()] System.Object AObject, [In()] System.String PropName, [In()] System.String PropValue)
		{
			System.Reflection.MemberInfo PInfo;
			TsiPropInfoList Pl;

			if (AObject != null)
			{
                Pl = new TsiPropInfoList(AObject, PropertyKinds);
			
				try 
				{
					PInfo = Pl.Find(PropName);
			
					if (PInfo == null)
					{
						return;
					}

					siSetStrProp(AObject, PInfo, PropValue);
				} 
				finally
				{
					Pl.Free();
				}
			}
		}
		/// <summary>
		/// Turning locale changes on when FSystem is empty seeds 15 entries, each of the form name,
		/// delimiter, value, delimiter, taken from LocalesNames and MyLocales.
		/// </summary>
		internal void SetChangeLocales([In()] Boolean Value)
		{
			if (FSysChange != Value)
			{
				FSysChange = Value;
				if (FSysChange && FSystem.Count == 0)
				{
					for (int I = 1; I <= 15; I++)
    				{
					    FSystem.Add(raltaLia.Units.raltaLia.LocalesNames[I - 1] + ((char)FLangDelim).ToString() + MyLocales[I - 1] + ((char)FLangDelim).ToString());
    				}
				}
			}
		}
		/// <summary>
		/// The DoStore methods below return true only when the related list is non-empty.
		/// </summary>
		internal Boolean DoStoreDNT()
		{
			Boolean Result = FDoNotList.Count > 0;

			return Result;
		}
		internal Boolean DoStoreExcluded()
		{
			Boolean Result = FExProps.Count > 0;

			return Result;
		}
		internal Boolean DoStoreExtended()
		{
			Boolean Result = FExtendedTranslations.Count > 0;

			return Result;
		}
		internal Boolean DoStoreSmart()
		{
			Boolean Result = FSmartProps.Count > 0;

			return Result;
		}
		/// <summary>
		/// Takes the first language's text from a delimited translation string. When that text is
		/// non-empty, it is distorted for the current test mode.
		/// </summary>
		internal System.String CreateStrForTestMode([In()] System.String ATranslations, [In()] System.Byte ALangDelim)
		{
			System.String Result = MemIni.Units.MemIni.ExtractTranslation(ATranslations, ALangDelim, 1);
			if (!string.IsNullOrEmpty(Result))
			{
				Result = CreateTestFromString(Result);
			}

			return Result;
		}
		internal System.String CreateTestFromString([In()] System.String S)
		{
			System.String Result = S;
			int LocLen;
			int I;
			TCanvas LocCanvas;

			// Any other mode kind returns S unchanged.
			switch (FLangDispatcher.FTestModeInfo.FKind)
			{
				case TTestModeKind.tmkFlipCase:
					Result = raltaLia.Units.raltaLia.siFlipCase(S);
					break;
				case TTestModeKind.tmkExpandWidth:
					Result = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(S);
					I = 0;
					if (FLangDispatcher != null)
						I = FLangDispatcher.FTestModeInfo.FExpandWidthPercent;
					LocCanvas = new TCanvas();
					var LocDC = Elrevia.Vcl.Units.Windows.GetDC(0);
					try 
					{
						LocCanvas.Handle = LocDC;
						LocCanvas.Font.Name = "Tahoma";
						LocCanvas.Font.Size = 8;
						LocLen = Result == null ? 0 : Result.Length;
						while (LocCanvas.TextWidth(Result) < LocCanvas.TextWidth(S) + (LocCanvas.TextWidth(S) * I) / 100)
						{
							Result = (Result ?? "").Insert(Math.Min(Math.Max(LocLen - 1, 0), (Result ?? "").Length), FLangDispatcher.FTestModeInfo.FPaddingChar.ToString());
							LocLen -= 2;
							if (LocLen <= 1)
								LocLen = Result.Length - 1;
						}
					} 
					finally
					{
						// Freed together with the screen DC in the finally block, so the DC is
						// released even if measuring throws.
						LocCanvas.Free();
						Elrevia.Vcl.Units.Windows.ReleaseDC(0, LocDC);
					}
					break;
				case TTestModeKind.tmkExpandChars:
					Result = raltaLia.Units.raltaLia.siExpandStringByChars(S, FLangDispatcher.FTestModeInfo.FExpandCharsPercent, FLangDispatcher.FTestModeInfo.FPaddingChar);
					break;
			}

			return Result;
		}
		/// <summary>
		/// For WideString properties, the value is encoded with Encoding.Default and then converted
		/// to a wide string using the code page of CurrentCharset. Other string kinds are set
		/// directly.
		/// </summary>
		internal void siSetStrProp([In()] object AObject, [In()] System.Reflection.MemberInfo PInfo, [In()] System.String PropValue)
		{
            if (AObject != null)
			{
				if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo)) == TTypeKind.tkWString)
				{
				    AnsiString Astr = new AnsiString();
				    Astr.Data = System.Text.Encoding.Default.GetBytes(PropValue ?? "");

				    Elrevia.Vcl.Units.TypInfo.SetWideStrProp(AObject, PInfo, raltaLia.Units.raltaLia.AnsiStringToWideStringCP(Astr, CurrentCharset));
				}
				else
				{
					Elrevia.Vcl.Units.TypInfo.SetStrProp(AObject, PInfo, PropValue);
				}
			}
		}
		/// <summary>
		/// A null object yields null rather than "".
		/// </summary>
		internal System.String siGetStrprop([In()] System.Object AObject, [In()] System.Reflection.MemberInfo PInfo)
		{
			System.String Result = default(System.String);

			if (AObject != null)
			{
				if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo)) == TTypeKind.tkWString)
				{
					Result = Elrevia.Vcl.Units.TypInfo.GetStrProp(AObject, PInfo);
				}
				else
				{
					Result = Elrevia.Vcl.Units.TypInfo.GetStrProp(AObject, PInfo);
				}
			}

			return Result;
		}
    }
}
