/*
 * Reads and writes translated strings stored as text lines, each holding an identifier and then
 * one field per language (language 1 being the default), separated by the single-character
 * FLangDelim. The lookups either pick a field straight from such a list or, at run time for
 * FStrings, go through FStringsColl, and ReplaceStringValue edits one field in both places.
 * LoadFromStream and SaveToStream convert one list to and from an INI section, with a
 * multi-character delimiter and CR/LF encoded as control characters so each entry fits on one INI
 * line. ReBuildDoNotList and ExcludeProperties prune lists by component name or by property kind.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace raltaLia
{
	[Elrevia.Delphi.TUnitName("raltaLia")]
	public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
	{
		/// <summary>
		/// Bit tested against the component state; while it is set, FStrings is read and written as
		/// plain text instead of through FStringsColl.
		/// </summary>
		private const int ComponentStateDesigning = 16;

		/// <summary>
		/// Delphi-style Copy with 1-based Index: an Index below 1 is raised to 1 and Count is
		/// clipped to the remaining length, so StrCopy("abcdef", 3, 10) gives "cdef", and null,
		/// Count &lt;= 0 or an Index past the end give "".
		/// </summary>
		private static string StrCopy(string S, int Index, int Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if ((Index > S.Length) || (Count <= 0))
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
		/// 1-based delete that leaves S untouched when Index is out of range or Count &lt;= 0, and
		/// clips Count at the end of the string.
		/// </summary>
		private static void StrDelete(ref string S, int Index, int Count)
		{
			if ((S == null) || (Index < 1) || (Index > S.Length) || (Count <= 0))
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
		/// Unlike the two helpers above, Index here is 0-based, which is why callers pass yy - 1
		/// and j - 1.
		/// </summary>
		private static void StrSetChar(ref string S, int Index, char C)
		{
			char[] Chars = S.ToCharArray();
			Chars[Index] = C;
			S = new string(Chars);
		}

		private string OwnerName()
		{
			// An owner with a null name yields "" so the prefix tests below never see null.
			return TComponentHelper.get_Name(TComponentHelper.get_Owner(this)) ?? "";
		}

		private string OwnerClassName()
		{
			return TComponentHelper.get_Owner(this).GetType().Name;
		}

		/// <summary>
		/// Sets the field for language ALang (1-based) of entry AName, matched without regard to
		/// case; only the first match in each collection and in AStrings is changed.
		/// </summary>
		public virtual void ReplaceStringValue([In] Elrevia.Vcl.TStrings AStrings, string Value, string AName, int ALang)
		{
			int i;
			byte FirstTime, Add;
			int Count;
			string s1;
			string s2;
			int I1;
			int I2;
			// At run time FStrings is backed by the string collections, so their in-memory value
			// is updated as well; ALang - 1 converts the language number to a list index.
			if (System.Object.Equals(AStrings, FStrings) && (((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0))
			{
				for (Count = FStringsColl.Count - 1, i = 0; i <= Count; i++)
				{
					if (SysUtils.CompareText(AName, FStringsColl[i].ID) == 0)
					{
						FStringsColl[i].Values.set_Strings(ALang - 1, Value);
						break;
					}
				}
				for (Count = FLangStringsColl.Count - 1, i = 0; i <= Count; i++)
				{
					if (SysUtils.CompareText(AName, FLangStringsColl[i].ID) == 0)
					{
						FLangStringsColl[i].Values.set_Strings(ALang - 1, Value);
						break;
					}
				}
			}
			for (Count = AStrings.Count - 1, i = 0; i <= Count; i++)
			{
				// The identifier is the text before the first delimiter; a line with no delimiter
				// gives I2 = 0 and an empty identifier.
				I2 = SysUtils.AnsiPos(((char)FLangDelim).ToString(), AStrings.get_Strings(i));
				s1 = StrCopy(AStrings.get_Strings(i), 1, I2 - 1);
				if (SysUtils.CompareText(s1, AName) == 0)
				{
					// Walks the line counting delimiters, copying characters while Add is 0 or 2
					// and dropping the old field while Add is 1. Example with '~', ALang 2, Value
					// "X": "ID~a~b~c" becomes "ID~a~X~c". FirstTime is pushed past ALang + 1 so
					// the replacement is inserted once.
					Add = 0;
					FirstTime = 0;
					s2 = "";
					for (I1 = 1; I1 <= (AStrings.get_Strings(i) ?? "").Length; I1++)
					{
						if (AStrings.get_Strings(i)[I1 - 1] == FLangDelim)
						{
							FirstTime = (byte)(FirstTime + 1);
						}
						if (FirstTime == ALang)
						{
							Add = 1;
						}
						if (FirstTime == ALang + 1)
						{
							s2 = s2 + ((char)FLangDelim).ToString() + Value;
							Add = 2;
							FirstTime = (byte)(FirstTime + 1);
						}
						if ((Add == 0) | (Add == 2))
						{
							s2 = s2 + AStrings.get_Strings(i)[I1 - 1].ToString();
						}
					}
					// Add still 1 means the line ended inside the target field, so the new value
					// is appended: "ID~a~b" with ALang 2 gives "ID~a~X". A line with fewer than
					// ALang delimiters comes back unchanged.
					if (Add == 1)
					{
						AStrings.set_Strings(i, s2 + ((char)FLangDelim).ToString() + Value);
						break;
					}
					AStrings.set_Strings(i, s2);
					break;
				}
			}
		}
		/// <summary>
		/// Returns field ALang of the first line whose field 0 equals AName ignoring case, or "" if
		/// none matches; a line that cannot be read counts as empty.
		/// </summary>
		public string GetStringValue([In] Elrevia.Vcl.TStrings AStrings, string AName, int ALang)
		{
			int Count, I;
			string s;
			string result = "";
			for (Count = AStrings.Count - 1, I = 0; I <= Count; I++)
			{
				try
				{
					s = AStrings.get_Strings(I);
				}
				catch (EListError)
				{
					s = "";
				}
				string ss = MemIni.Units.MemIni.ExtractTranslation(s, FLangDelim, 0);
				if (SysUtils.CompareText(ss, AName) == 0)
				{
					result = MemIni.Units.MemIni.ExtractTranslation(s, FLangDelim, ALang);
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Resolves TextID to the active language FActLang; when GetDefault is set an empty result
		/// falls back to language 1.
		/// </summary>
		public string GetTextFrom([In] Elrevia.Vcl.TStrings AStrings, string TextID, bool GetDefault)
		{
			int Count, I;
			string result = "";
			// With shared common strings, the request is redirected to the first component
			// registered with the dispatcher whose list of the same kind is not empty; without a
			// dispatcher the result is "". If no component has entries, the code falls through to
			// the local lookup.
			if (((this.fOptions & raltaLia.TsiLangOptions.loUseExtCommonStrings) != 0) && System.Object.Equals(AStrings, FDlgsCaptions))
			{
				if (this.FLangDispatcher == null)
				{
					return result;
				}
				for (Count = FLangDispatcher.FSIComponents.Count - 1, I = 0; I <= Count; I++)
				{
					if ((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FDlgsCaptions.Count > 0)
					{
						result = GetTextFrom((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FDlgsCaptions, TextID, GetDefault);
						return result;
					}
				}
			}
			if (((this.fOptions & raltaLia.TsiLangOptions.loUseExtCommonStrings) != 0) && System.Object.Equals(AStrings, FSystem))
			{
				if (this.FLangDispatcher == null)
				{
					return result;
				}
				for (Count = FLangDispatcher.FSIComponents.Count - 1, I = 0; I <= Count; I++)
				{
					if ((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FSystem.Count > 0)
					{
						result = GetTextFrom((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FSystem, TextID, GetDefault);
						return result;
					}
				}
			}
			if (((this.fOptions & raltaLia.TsiLangOptions.loUseExtUDStrings) != 0) && System.Object.Equals(AStrings, FStrings))
			{
				if (this.FLangDispatcher == null)
				{
					return result;
				}
				for (Count = FLangDispatcher.FSIComponents.Count - 1, I = 0; I <= Count; I++)
				{
					if ((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FStrings.Count > 0)
					{
						result = GetTextFrom((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FStrings, TextID, GetDefault);
						return result;
					}
				}
			}
			
			// Run-time path for FStrings: the lookup goes through FStringsColl by identifier
			// rather than scanning text.
			if ((((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) == 0) 
				&& System.Object.Equals(
					AStrings
					, FStrings))
			{
				if (FRaiseExc && FStringsColl.GetIDIndex(TextID) == -1)
				{
					throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorFactory.StringNotFound, "String identifier \"%s\" not found!", new object[] { TextID });
				}
				result = FStringsColl.GetTranslationByID(TextID, FActLang);
				// In test mode a missing translation for a non-default language is built from the
				// language 1 text by CreateTestFromString.
				if ((FLangDispatcher != null) 
					&& FLangDispatcher.TestModeInfo.Active 
					&& (SysUtils.AnsiCompareText(result, "") == 0) 
					&& (FActLang > 1))
				{
					result = CreateTestFromString(FStringsColl.GetTranslationByID(TextID, 1));
				}
				if (SysUtils.AnsiCompareText(result, "") == 0 && GetDefault)
				{
					result = FStringsColl.GetTranslationByID(TextID, 1);
				}
			}
			else
			{
				// Text path: the identifier is found either at the very start of the text or right
				// after a line break, compared in upper case with the delimiter appended so that
				// "OK" does not match "OKButton".
				string Text = AStrings.Text;
				int P1;
				if (0 != SysUtils.AnsiCompareText(StrCopy(Text, 1, (TextID ?? "").Length + 1), TextID + ((char)FLangDelim).ToString()))
				{
					P1 = MemIni.Units.MemIni.SearchBM("\r\n" + SysUtils.AnsiUpperCase(TextID + ((char)FLangDelim).ToString()), SysUtils.AnsiUpperCase(Text));
				}
				else
				{
					P1 = 1;
				}
				// P1 of 0 means the identifier was not found; the result stays "" unless FRaiseExc
				// asks for an exception.
				if (P1 > 0)
				{
					// l1 runs from the match to the end of the text; ExtractTranslation picks the
					// requested field from it.
					string l1 = StrCopy(Text, P1, int.MaxValue);
					string s;
					s = MemIni.Units.MemIni.ExtractTranslation(l1, FLangDelim, FActLang);
					if ((FLangDispatcher != null) 
						&& FLangDispatcher.TestModeInfo.Active 
						&& (SysUtils.AnsiCompareText(s, "") == 0) 
						&& (FActLang > 1))
					{
						s = CreateStrForTestMode(l1, FLangDelim);
					}
					if (SysUtils.AnsiCompareText(s, "") == 0 && GetDefault)
					{
						s = MemIni.Units.MemIni.ExtractTranslation(l1, FLangDelim, 1);
					}
					result = s;
				}
				else if (FRaiseExc)
				{
					throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorFactory.StringNotFound, "String identifier \"%s\" not found!", new object[] { TextID });
				}
			}
			return result;
		}
		/// <summary>
		/// Like GetTextFrom, but ID is the 0-based line number in AStrings; an ID outside
		/// 0..Count-1 gives "".
		/// </summary>
		public string GetTextFromByIndex([In] Elrevia.Vcl.TStrings AStrings, int ID, bool GetDefault)
		{
			int Count, I;
			string result = "";
			if ((this.fOptions & raltaLia.TsiLangOptions.loUseExtCommonStrings) != 0 && System.Object.Equals(AStrings, FSystem))
			{
				if (this.FLangDispatcher == null)
				{
					return result;
				}
				for (Count = FLangDispatcher.FSIComponents.Count - 1, I = 0; I <= Count; I++)
				{
					if ((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FSystem.Count > 0)
					{
						result = GetTextFromByIndex((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FSystem, ID, GetDefault);
						return result;
					}
				}
			}
			if ((this.fOptions & raltaLia.TsiLangOptions.loUseExtCommonStrings) != 0 && System.Object.Equals(AStrings, FDlgsCaptions))
			{
				if (this.FLangDispatcher == null)
				{
					return result;
				}
				for (Count = FLangDispatcher.FSIComponents.Count - 1, I = 0; I <= Count; I++)
				{
					if ((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FDlgsCaptions.Count > 0)
					{
						result = GetTextFromByIndex((FLangDispatcher.FSIComponents.get_Items(I) as TsiCustomLang).FDlgsCaptions, ID, GetDefault);
						return result;
					}
				}
			}
			if ((ID < 0) || (ID > AStrings.Count - 1))
			{
				result = "";
			}
			else
			{
				string s;
				s = MemIni.Units.MemIni.ExtractTranslation(AStrings.get_Strings(ID), FLangDelim, FActLang);
				if ((SysUtils.AnsiCompareText(s, "") == 0) && GetDefault)
				{
					s = MemIni.Units.MemIni.ExtractTranslation(AStrings.get_Strings(ID), FLangDelim, 1);
				}
				result = s;
			}
			return result;
		}
		/// <summary>
		/// Rewrites the delimiter in every property list that exists, stopping before
		/// StringsTypeCount, then in the extended storage handled by ChangeDelimOnExtended.
		/// </summary>
		public void ChangeLangDelim(byte OldDelim, byte NewDelim)
		{
			TStringsType i;
			for (i = TStringsType.stCaptions; (byte)i != StringsTypeCount; i = (TStringsType)((byte)i + 1))
			{
				Elrevia.Vcl.TStrings p = GetPropListByType(i);
				if (!(p == null))
				{
					ChangeDelimOnStrs(OldDelim, NewDelim, p);
				}
			}
			ChangeDelimOnExtended(OldDelim, NewDelim);
		}
		/// <summary>
		/// Each FDoNotList entry names a component of the owner; its entries are dropped from every
		/// list through opRemove notifications. FCharSets is notified with the stFonts kind.
		/// </summary>
		public void ReBuildDoNotList()
		{
			int i, Count;
			System.ComponentModel.Component C;
			for (i = 0, Count = FDoNotList.Count - 1; i <= Count; i++)
			{
				C = TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), FDoNotList.get_Strings(i));
				if (!(C == null))
				{
					this.MakeNotification(FCaptions, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stCaptions);
					this.MakeNotification(FHints, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stHints);
					this.MakeNotification(FDisplayLabels, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stDisplayLabels);
					this.MakeNotification(FFonts, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stFonts);
					this.MakeNotification(FMultiLines, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stMultiLines);
					this.MakeNotification(FOthers, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stOtherStrings);
					this.MakeNotification(FCharSets, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stFonts);
					this.MakeNotification(FCollections, C, Elrevia.Vcl.TOperation.opRemove, TStringsType.stCollections);
				}
				else
					if (string.CompareOrdinal(FDoNotList.get_Strings(i) ?? "", OwnerClassName()) == 0)
				{
					this.MakeNotification(FCaptions, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stCaptions);
					this.MakeNotification(FHints, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stHints);
					this.MakeNotification(FDisplayLabels, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stDisplayLabels);
					this.MakeNotification(FFonts, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stFonts);
					this.MakeNotification(FMultiLines, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stMultiLines);
					this.MakeNotification(FOthers, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stOtherStrings);
					this.MakeNotification(FCharSets, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stFonts);
					this.MakeNotification(FCollections, TComponentHelper.get_Owner(this), Elrevia.Vcl.TOperation.opRemove, TStringsType.stCollections);
				}
			}
		}
		/// <summary>
		/// FExProps holds property names to exclude; "Font" clears character sets too, since they
		/// are stored alongside fonts.
		/// </summary>
		public void ExcludeProperties()
		{
			TStringsType Element1;
			StringsTypeFlags Props = StringsTypeFlags.stMultiLines | StringsTypeFlags.stOtherStrings | StringsTypeFlags.stCollections;
			if (FExProps.IndexOf("Caption") >= 0)
			{
				FCaptions.Clear(); 
			}
			if (FExProps.IndexOf("Hint") >= 0)
			{
				FHints.Clear();
			}
			if (FExProps.IndexOf("DisplayLabel") >= 0)
			{
				FDisplayLabels.Clear();
			}
			if (FExProps.IndexOf("Font") >= 0) 
			{
				FFonts.Clear();
				FCharSets.Clear(); 
			}
			if (FExProps.IndexOf("Charset") >= 0) 
			{
				FCharSets.Clear();
			}
			// The remaining kinds in Props (multi-lines, other strings, collections) are filtered
			// with ExcludeFromList; only ordinals below 16 are tested against the flag mask, and
			// collections get the extra flag.
			Element1 = raltaLia.TStringsType.stCaptions;
			do 
			{
				if (((byte)Element1 < 16) && (((int)Props & (1 << (byte)Element1)) != 0))
				{
					ExcludeFromList(this, GetPropListByType(Element1), (Element1 == raltaLia.TStringsType.stCollections));
				}
				Element1 = (TStringsType)((byte)Element1 + 1);
			} while ((byte)Element1 != StringsTypeCount);
		}
		/// <summary>
		/// Loads one property list from an INI image in AStream and returns the number of keys
		/// read, or -1 when the list does not exist or any exception occurs. Exceptions are
		/// swallowed, so the list may already be cleared (CanRewrite) and language names partly
		/// replaced when -1 comes back.
		/// </summary>
		public virtual int LoadFromStream(raltaLia.TStringsType PropType, Elrevia.Vcl.TStream AStream, bool CanRewrite)
		{
			int i;
			MemIni.TMemIniFile Ini;
			Elrevia.Vcl.TStringList S;
			string s;
			bool ByClassName;
			int result = -1;
			string dlm, l1;
			string Section = raltaLia.Units.raltaLia.IniNames[(byte)PropType];
			Elrevia.Vcl.TStrings l;
			Elrevia.Vcl.TStrings p = GetPropListByType(PropType);
			if (!(p == null))
			{
				l = p;
				if (CanRewrite)
				{
					l.Clear();
				} 
				S = new Elrevia.Vcl.TStringList();
				Elrevia.Vcl.TStrings SS = new Elrevia.Vcl.TStringList();
				Ini = new MemIni.TMemIniFile("");
				try
				{
					AStream.Position = 0L;
					SS.LoadFromStream(AStream);
					Ini.SetStrings(SS);
					SS.Clear();
					// The file's own multi-character delimiter, "~!@#" when absent, is later
					// turned into FLangDelim.
					dlm = Ini.ReadString("OPTIONS", "DELIMITER", "~!@#");
					i = 1;
					// Language names are read as Language_1, Language_2, ... until the first empty
					// value; existing names are cleared only when the section is present, and
					// FNumLang follows the resulting count.
					if (Ini.SectionExists("Language names - for internal use only!"))
					{
						FLangNames.Clear();
					}
					do 
					{
						l1 = Ini.ReadString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(i), "");
						if (!string.IsNullOrEmpty(l1))
						{
							FLangNames.Add(l1);
						}
						i++;
					} while (!string.IsNullOrEmpty(l1));
					FNumLang = FLangNames.Count;
					FFixedLanguages.Clear();
					for (i = 1; i <= FNumLang; i++)
					{
						if (Ini.ReadBool("OPTIONS", "Language_Fixed" + SysUtils.IntToStr(i), false))
						{
							FFixedLanguages.Add(FLangNames.get_Strings(i - 1));
						}
					}
					S.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
					Ini.ReadSection(Section, SS);
			
					s = SysUtils.AnsiUpperCase(S.Text);
				
					for (i = 0; i <= SS.Count - 1; i++)
					{
						if (MemIni.Units.MemIni.SearchBM(SysUtils.AnsiUpperCase(SS.get_Strings(i)) + "\r\n", s) == 0)
						{
							S.Add(SS.get_Strings(i));
						}
					}
					for (i = 0; i <= S.Count - 1; i++)
					{
						s = S.get_Strings(i) + ((char)FLangDelim).ToString();
						// Collection and item keys store '[' and ']' as '-' and '+' in the file;
						// this reverses the mapping done in SaveToStream.
						if ((PropType == TStringsType.stCollections) || (PropType == TStringsType.stListView_TreeView_Items))
						{
							s = raltaLia.Units.raltaLia.ReplaceStr(s, "-", "[", false);
							s = raltaLia.Units.raltaLia.ReplaceStr(s, "+", "]", false);
						}
						// Only keys prefixed by the owner's name or class name plus "." are taken
						// (case-insensitive). ByClassName uses a case-sensitive test, so a name
						// prefix differing only in case is handled as a class name. Example: owner
						// "Form1", key "Form1.Button1.Caption" leaves "Button1.Caption~" after the
						// prefix is stripped.
						if ((SysUtils.AnsiPos(SysUtils.UpperCase(
							OwnerName()) + ".", 
							SysUtils.UpperCase(s)) == 1) || 
							(SysUtils.AnsiPos(SysUtils.UpperCase(
							OwnerClassName()) + ".", 
							SysUtils.UpperCase(s)) == 1))
						{
							ByClassName = !(SysUtils.AnsiPos(OwnerName() + ".", s) == 1);
							if (!ByClassName)
							{
								s = StrCopy(s, OwnerName().Length + 2, int.MaxValue);
							}
							else
							{
								s = StrCopy(s, OwnerClassName().Length + 2, int.MaxValue);
							}
							// The component name is the text before the first "."; components
							// listed in FDoNotList are skipped.
							if (SysUtils.AnsiPos(".", s) == 0)
							{
								if (FDoNotList.IndexOf(StrCopy(s, 1, (s ?? "").Length - 1)) > -1)
								{
									continue;
								}
							}
							else
								if (FDoNotList.IndexOf(StrCopy(s, 1, SysUtils.AnsiPos(".", s) - 1)) > -1)
							{
								continue;
							}
							// "ÿ" marks a key with no value, which is skipped.
							l1 = Ini.ReadString(Section, S.get_Strings(i), "ÿ");
							if (l1 != "ÿ")
							{
								// A value without the file delimiter holds one language and is
								// written twice: "OK" gives "Button1.Caption~OK~OK~".
								if (SysUtils.AnsiPos(dlm, l1) == 0)
								{
									s = s + l1 + ((char)FLangDelim).ToString();
								}
								l1 = raltaLia.Units.raltaLia.ReplaceStr(l1, dlm, ((char)FLangDelim).ToString(), true);
								s += l1;
								// Restores the CR and LF that SaveToStream encoded as \x19 and
								// \x1a, then ensures the line ends with FLangDelim.
								s = raltaLia.Units.raltaLia.ReplaceStr(s, "\x19", "\r", true);
								s = raltaLia.Units.raltaLia.ReplaceStr(s, "\x1a", "\n", true);
								if (!string.IsNullOrEmpty(s))
								{
									if (s[s.Length - 1] != FLangDelim)
									{
										s += ((char)FLangDelim).ToString();
									}
								}
								// A line whose name part is the owner's own class name or name
								// goes to the front of the list; all others are appended.
								if (ByClassName)
								{
									if (SysUtils.AnsiPos(SysUtils.AnsiUpperCase(OwnerClassName()) + ((char)FLangDelim).ToString(), SysUtils.AnsiUpperCase(s)) != 1)
									{
										l.Add(s);
									}
									else
									{
										l.Insert(0, s);
									}
								}
								else
								{
									string SN = SysUtils.AnsiUpperCase(OwnerName()) + ((char)FLangDelim).ToString();
									if ((SysUtils.AnsiPos(SN, SysUtils.AnsiUpperCase(s)) != 1))
									{
										l.Add(s);
									}
									else
									{
										l.Insert(0, s);
									}
								}
							}
						}
					}
					// Unless FDontChange is set, stale names are removed, the string collections
					// are rebuilt for stStrings and the current language is reapplied to the
					// components.
					if (!FDontChange)
					{
						p = GetPropListByType(PropType);
						if (!(p == null))
						{
							DelOldNames(p, PropType);
						}
						if (PropType == TStringsType.stStrings)
						{
							UpdateStrCollections();
						}
						ChangeLanguage();
					}
					result = S.Count;
				}
				catch (System.Exception)
				{
				}
				finally
				{
					Ini.Free();
					SS.Free();
					S.Free();
				}
			}
			return result;
		}
		/// <summary>
		/// Merges one property list into the INI image already in AStream and writes it back,
		/// returning the number of lines saved or -1 when the list does not exist. Exceptions
		/// propagate after the helpers are freed.
		/// </summary>
		public virtual int SaveToStream(raltaLia.TStringsType PropType, Elrevia.Vcl.TStream AStream, string Delimiter)
		{
			int i, Count, II;
			Elrevia.Vcl.TStrings l;
			int result = -1;
			string s, l1;
			string Section = raltaLia.Units.raltaLia.IniNames[(byte)PropType];
			Elrevia.Vcl.TStrings p;
			Elrevia.Vcl.TStrings l3 = GetPropListByType(PropType);
			if (!(l3 == null))
			{
				p = l3;
				l = new Elrevia.Vcl.TStringList();
				MemIni.TMemIniFile Ini = new MemIni.TMemIniFile("");
				try
				{
					l.LoadFromStream(AStream);
					Ini.SetStrings(l);
					l.Clear();
					Ini.WriteString("OPTIONS", "DELIMITER", Delimiter);
					Ini.EraseSection("Language names - for internal use only!");		
					// Writes exactly FNumLang names, using "Language N" plus the number for any
					// that are missing or empty.
					for (i = 1, II = FNumLang; i <= II; i++)
					{
						if (FLangNames.Count >= i)
						{
							s = FLangNames.get_Strings(i - 1);
						}
						else
						{
							s = "";
						}
						if (string.IsNullOrEmpty(s))
						{
							s = "Language N" + SysUtils.IntToStr(i);
						}
						Ini.WriteString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(i), s);
					}
					// Removes a section with the spelling "intenal"; the section written just
					// above is left in place.
					Ini.EraseSection("Language names - for intenal use only!");
					for (i = 0, Count = p.Count - 1; i <= Count; i++)
					{
						l1 = p.get_Strings(i);
						// Each line is split into its name (before the first FLangDelim) and its
						// fields. Example with Delimiter "~!@#": "Button1.Caption~OK~Yes~" in a
						// form of class TForm1 is written as key "TForm1.Button1.Caption", value
						// "OK~!@#Yes~!@#".
						s = StrCopy(l1, 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), l1) - 1);
						if ((PropType == TStringsType.stCollections) || (PropType == TStringsType.stListView_TreeView_Items))
						{
							int yy;
							for (yy = 1; yy <= s.Length; yy++)
							{
								if (s[yy - 1] == '[')
								{
									StrSetChar(ref s, yy - 1, '-');
								}
								if (s[yy - 1] == ']')
								{
									StrSetChar(ref s, yy - 1, '+');
								}
							}
						}
						StrDelete(ref l1, 1, SysUtils.AnsiPos(((char)FLangDelim).ToString(), l1));
						l1 = raltaLia.Units.raltaLia.ReplaceStr(l1, ((char)FLangDelim).ToString(), Delimiter, true);
						int j;
						// CR and LF become \x19 and \x1a so a multi-line text stays on one INI
						// line; LoadFromStream reverses this.
						for (j = 1, II = (l1 ?? "").Length; j <= II; j++)
						{
							if (l1[j - 1] == '\r')
							{
								StrSetChar(ref l1, j - 1, '\x19');
							}
							else
							if (l1[j - 1] == '\n')
							{
								StrSetChar(ref l1, j - 1, '\x1a');
							}
						}
						Ini.WriteString(Section, OwnerClassName() + "." + s, l1);
					}
					Ini.GetStrings(l); 
					// Keys are saved with the class-name prefix, so older keys in this section
					// prefixed by the owner's instance name are deleted, stopping at the next
					// section header.
					i = l.IndexOf("[" + Section + "]") + 1;
					for (; i < l.Count - 1; i++)
					{
						string SN = OwnerName() + ".";
						if (SysUtils.AnsiPos(SN, l.get_Strings(i)) == 1)
						{
							l.Delete(i);
							i--;
						}
						else
							if (!string.IsNullOrEmpty(l.get_Strings(i)) && l.get_Strings(i)[0] == '[')
						{
							break;
						}
					}
					// Unless DoNotEmptyStream is set, the stream is truncated and rewound so the
					// merged image replaces the old contents rather than following them.
					if (!DoNotEmptyStream)
					{
						AStream.Size = 0L;
						AStream.Position = 0L;
					}
					l.SaveToStream(AStream);
					result = p.Count;
				}
				finally
				{
					l.Free();
					Ini.Free();
				}
			}
			return result;
		}
	}
}
