/*
 * Keeps the translation lists of a language component in step with its owner and the owner's
 * components. BuildList does nothing while loading or when there is no owner. Otherwise it first
 * makes row 0 of the caption, hint, font and charset lists describe the owner itself, keyed by its
 * class name. It then prunes and re-collects each list, and finally calls UpdateExtended to bring
 * extended translations into line with live property values. Rows built here are a key followed by
 * per-language fields separated by FLangDelim, with FActLang choosing the active field, counted
 * from 1. UpdateCurrentCharset turns the owner's stored charset name into a font charset value,
 * and the three private helpers do ordinal comparison, 1-based substrings and a one-character
 * delimiter set.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MemIni.Units;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

namespace raltaLia
{
  [TUnitName("raltaLia")]
  public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, IComponentHost, IPersistentObject
  {
    /// <summary>
    /// Walks FExtendedTranslations from the last index down, so deleting an entry never shifts one
    /// not yet visited. The do/while with I-- != 0 visits Count-1 down to 0, and the I&gt;=0 test
    /// skips an empty list. Entries whose path no longer resolves to an object are dropped.
    /// </summary>
    protected internal void UpdateExtended ()
    {
      int I = FExtendedTranslations.Count-1;
      if (I>=0)
      do
      {
        if (GetObjByPath(FExtendedTranslations[I].Identifier) == null)
          FExtendedTranslations.Delete(I);
        else
        {
          int K, J;
          // sNew is the active language's field of the stored values; sOld is the value the
          // property holds now.
          string sNew = raltaLia.Units.raltaLia.ExtractWord(FActLang, FExtendedTranslations[I].Values, LangDelimSet());
          string sOld = GetPropValueByPath(FExtendedTranslations[I].Identifier);
          if (!SameString(sOld, sNew))
          {
            // The value string is rebuilt field by field for K from 1 to FNumLang: the active
            // field takes sOld and every other field is copied from FValues, each followed by the
            // delimiter. With three languages and language 2 active, fields a, b, c become a,
            // sOld, c plus a trailing delimiter.
            sNew = "";
            J = FNumLang;
            K = 1;
            if (J>=K)
            do
            {
              if (K == FActLang)
                sNew = sNew+sOld+((char)FLangDelim).ToString();
              else
                sNew = sNew+raltaLia.Units.raltaLia.ExtractWord(K, FExtendedTranslations[I].FValues, LangDelimSet())+((char)FLangDelim).ToString();
            }
            while (K++!=J);
            FExtendedTranslations[I].FValues = sNew;
          }
        }
      }
      while (I-- != 0);
    }

    /// <summary>
    /// The reset comes first, so the charset stays default when nothing is stored for the owner or
    /// the stored name is not in the table.
    /// </summary>
    protected internal void UpdateCurrentCharset ()
    {
      CurrentCharset = TFontCharset.DEFAULT_CHARSET;
      string sSCharset = GetStringValue(FCharSets, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)), FActLang);
      int I = 1;
      do
      {
        if (SameString(raltaLia.Units.raltaLia.CHARSETSTR[I-1],sSCharset))
        {
          CurrentCharset = (TFontCharset)raltaLia.Units.raltaLia.CHARSETVALS[I-1];
          break;
        }
      }
      while (++I!=20);
    }

    /// <summary>
    /// FRaiseExc is switched off for the whole rebuild. Because the catch is empty, any exception
    /// silently ends the rebuild and skips the remaining steps. Restoring the flag and releasing
    /// FTmpStrings run after the catch either way.
    /// </summary>
    public virtual void BuildList ()
    {
      int V, K;
      bool W;
      if (!FSIBLoading && TComponentHelper.get_Owner(this) != null)
      {
        W = FRaiseExc;
        try
        {
          string sVal = default(string);
          string sVal2 = default(string);
          FRaiseExc = false;
          // A smart-property entry for ClassName.Caption takes precedence and only removes smart
          // exclusions. Otherwise the owner's row is maintained only when Caption is not in
          // FExProps and TranslateOwner is set.
          if (ObjectHasProperty(TComponentHelper.get_Owner(this),"Caption","",(TTypeKinds)raltaLia.Units.raltaLia.tkStrings))
          {
            if (FSmartProps.IndexOf(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+".Caption") >= 0)
              RemoveSmartExcl(FCaptions,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),"Caption",TStringsType.stCaptions);
            else
            {
              if ((FExProps.IndexOf("Caption") < 0) && TranslateOwner)
              {
                sVal = GetObjectStrProperty(TComponentHelper.get_Owner(this),"Caption");
                // The new row is the class name, then the caption as the first field, then
                // FNumLang-1 extra delimiters. With class TForm1, caption Main, delimiter '|' and
                // three languages it reads TForm1|Main|||.
                sVal = TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+((char)FLangDelim).ToString()+sVal+((char)FLangDelim).ToString();
                for (K = 2; K <= FNumLang; K++)
                  sVal = sVal+((char)FLangDelim).ToString();
                if (FCaptions.Count>0)
                {
                  // sVal2 is the key of row 0, the text before the first delimiter. With no
                  // delimiter AnsiPos gives 0, the count becomes -1 and CopyString returns "".
                  sVal2 = CopyString(FCaptions.get_Strings(0),1,(SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCaptions.get_Strings(0)) - 1));
                  // A row 0 keyed by something other than the class or component name is re-keyed
                  // to the class name when its first-language field equals the current caption and
                  // is not empty. The text from the first delimiter on is kept.
                  if (!SameString(sVal2,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) && !SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                  {
                    sVal2 = MemIni.Units.MemIni.ExtractTranslation(FCaptions.get_Strings(0),FLangDelim,1);
                    if (SameString(sVal2,GetObjectStrProperty(TComponentHelper.get_Owner(this),"Caption")) && !SameString(sVal2,""))
                      FCaptions.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FCaptions.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCaptions.get_Strings(0)),int.MaxValue));
                  }
                  // By now sVal2 may hold either the key or the first-language field; if it equals
                  // the component's Name, the row is re-keyed to the class name too.
                  if (SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                    FCaptions.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FCaptions.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCaptions.get_Strings(0)),int.MaxValue));
                }
                // A new owner row goes on top only when row 0 contains neither the class name nor
                // the component name anywhere, since AnsiPos searches for a substring rather than
                // comparing keys.
                if (((FCaptions.Count>0)) && ((SysUtils.AnsiPos(TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FCaptions.get_Strings(0))) == 0))
                  if ((SysUtils.AnsiPos(TComponentHelper.get_Name(TComponentHelper.get_Owner(this)),FCaptions.get_Strings(0))) == 0)
                    FCaptions.Insert(0, sVal);
                // After this, row 0 exists and is treated as the owner's row.
                if (FCaptions.Count == 0)
                  FCaptions.Add(sVal);
                // The live caption is written into the active-language field of the owner's row
                // when the two differ.
                sVal = GetObjectStrProperty(TComponentHelper.get_Owner(this),"Caption");
                sVal2 = MemIni.Units.MemIni.ExtractTranslation(FCaptions.get_Strings(0),FLangDelim,FActLang);
                if (!SameString(sVal,sVal2))
                  ReplaceStringValue(FCaptions,sVal,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FActLang);
              }
            }
          }
          // Hints follow the caption steps, except the new row gets no extra delimiters and reads
          // class name, delimiter, hint, delimiter.
          if (ObjectHasProperty(TComponentHelper.get_Owner(this),"Hint","",(TTypeKinds)raltaLia.Units.raltaLia.tkStrings))
          {
            if (FSmartProps.IndexOf(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+".Hint") >= 0)
              RemoveSmartExcl(FHints,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),"Hint",TStringsType.stHints);
            else
            {
              if ((FExProps.IndexOf("Hint") < 0) && TranslateOwner)
              {
                sVal = GetObjectStrProperty(TComponentHelper.get_Owner(this),"Hint");
                sVal = TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+((char)FLangDelim).ToString()+sVal+((char)FLangDelim).ToString();
                if (FHints.Count>0)
                {
                  sVal2 = CopyString(FHints.get_Strings(0),1,(SysUtils.AnsiPos(((char)FLangDelim).ToString(),FHints.get_Strings(0)) - 1));
                  if (!SameString(sVal2,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) && !SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                  {
                    sVal2 = MemIni.Units.MemIni.ExtractTranslation(FHints.get_Strings(0),FLangDelim,1);
                    if (SameString(sVal2,GetObjectStrProperty(TComponentHelper.get_Owner(this),"Hint")) && !SameString(sVal2,""))
                      FHints.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FHints.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FHints.get_Strings(0)),int.MaxValue));
                  }
                  if (SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                    FHints.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FHints.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FHints.get_Strings(0)),int.MaxValue));
                }
                if (((FHints.Count>0)) && ((SysUtils.AnsiPos(TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FHints.get_Strings(0))) == 0))
                  if ((SysUtils.AnsiPos(TComponentHelper.get_Name(TComponentHelper.get_Owner(this)),FHints.get_Strings(0))) == 0)
                    FHints.Insert(0, sVal);
                if (FHints.Count == 0)
                  FHints.Add(sVal);
                sVal = GetObjectStrProperty(TComponentHelper.get_Owner(this),"Hint");
                sVal2 = MemIni.Units.MemIni.ExtractTranslation(FHints.get_Strings(0),FLangDelim,FActLang);
                if (!SameString(sVal,sVal2))
                  ReplaceStringValue(FHints,sVal,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FActLang);
              }
            }
          }
          // The check asks for a class-typed property of type TFont. A smart-property entry for
          // ClassName.Font clears smart exclusions in both the font and charset lists.
          if (ObjectHasProperty(TComponentHelper.get_Owner(this),"Font","TFont",(TTypeKinds)(1 << (int)TTypeKind.tkClass)))
          {
            if (FSmartProps.IndexOf(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+".Font") >= 0)
            {
              RemoveSmartExcl(FFonts,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),"Font",TStringsType.stFonts);
              RemoveSmartExcl(FCharSets,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),"Charset",TStringsType.stCharSets);
            }
            else
            {
              if ((FExProps.IndexOf("Font") < 0) && TranslateOwner)
              {
                if (FFonts.Count>0)
                {
                  sVal2 = CopyString(FFonts.get_Strings(0),1,(SysUtils.AnsiPos(((char)FLangDelim).ToString(),FFonts.get_Strings(0)) - 1));
                  if (!SameString(sVal2,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) && !SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                  {
                    sVal2 = MemIni.Units.MemIni.ExtractTranslation(FFonts.get_Strings(0),FLangDelim,1);
                    // Unlike captions, the font re-key has no non-empty test; the first-language
                    // field is compared with the owner's font name.
                    if (SameString(sVal2,GetObjectFontName(TComponentHelper.get_Owner(this))))
                      FFonts.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FFonts.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FFonts.get_Strings(0)),int.MaxValue));
                  }
                  if (SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                    FFonts.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FFonts.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FFonts.get_Strings(0)),int.MaxValue));
                }
                if (FCharSets.Count>0)
                {
                  sVal2 = CopyString(FCharSets.get_Strings(0),1,(SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCharSets.get_Strings(0)) - 1));
                  if (!SameString(sVal2,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) && !SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                  {
                    sVal2 = MemIni.Units.MemIni.ExtractTranslation(FCharSets.get_Strings(0),FLangDelim,1);
                    // The owner's charset byte is turned into a name by scanning the first 19
                    // CHARSETVALS entries and taking CHARSETSTR at the same index. The charset row
                    // is re-keyed when its first-language field equals that name.
                    byte Charset = GetObjectFontCharset(TComponentHelper.get_Owner(this));
                    for (V = 1; V != 20; V++)
                      if (raltaLia.Units.raltaLia.CHARSETVALS[V-1] == Charset)
                      {
                        sVal = raltaLia.Units.raltaLia.CHARSETSTR[V-1];
                        break;
                      }
                    if (SameString(sVal2,sVal))
                      FCharSets.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FCharSets.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCharSets.get_Strings(0)),int.MaxValue));
                  }
                  if (SameString(sVal2,TComponentHelper.get_Name(TComponentHelper.get_Owner(this))))
                    FCharSets.set_Strings(0,TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+CopyString(FCharSets.get_Strings(0),SysUtils.AnsiPos(((char)FLangDelim).ToString(),FCharSets.get_Strings(0)),int.MaxValue));
                }
                // The padded charset row is built like the caption row, and only when Charset is
                // not in FExProps; it is added to FCharSets only under the same condition.
                if (FExProps.IndexOf("Charset") < 0 && TranslateOwner)
                {
                  byte Charset = GetObjectFontCharset(TComponentHelper.get_Owner(this));
                  for (V = 1; V != 20; V++)
                    if (raltaLia.Units.raltaLia.CHARSETVALS[V-1] == Charset)
                    {
                      sVal2 = raltaLia.Units.raltaLia.CHARSETSTR[V-1];
                      break;
                    }
                  sVal2 = TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+((char)FLangDelim).ToString()+sVal2+((char)FLangDelim).ToString();
                  for (K = 2; K <= FNumLang; K++)
                    sVal2 = sVal2+((char)FLangDelim).ToString();
                }
                sVal = TObjectHelper.ClassName(TComponentHelper.get_Owner(this))+((char)FLangDelim).ToString()+GetObjectFontName(TComponentHelper.get_Owner(this))+((char)FLangDelim).ToString();
                for (K = 2; K <= FNumLang; K++)
                  sVal = sVal+((char)FLangDelim).ToString();
                // Font and charset rows are inserted together, so row 0 of both lists refers to
                // the owner.
                if (((FFonts.Count>0)) && ((SysUtils.AnsiPos(TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FFonts.get_Strings(0))) == 0))
                  if ((SysUtils.AnsiPos(TComponentHelper.get_Name(TComponentHelper.get_Owner(this)),FFonts.get_Strings(0))) == 0)
                  {
                    FFonts.Insert(0, sVal);
                    if (FExProps.IndexOf("Charset") < 0)
                      FCharSets.Insert(0, sVal2);
                  }
                // When fonts already had rows but the charset list is empty, the charset row is
                // added on its own.
                if (FFonts.Count == 0)
                {
                  FFonts.Add(sVal);
                  if (FExProps.IndexOf("Charset") < 0)
                    FCharSets.Add(sVal2);
                }
                else if (FCharSets.Count == 0 && FExProps.IndexOf("Charset") < 0)
                    FCharSets.Add(sVal2);
                // Only the font name is synced to the active language here; the charset row is
                // left as it is.
                sVal = GetObjectFontName(TComponentHelper.get_Owner(this));
                sVal2 = MemIni.Units.MemIni.ExtractTranslation(FFonts.get_Strings(0),FLangDelim,FActLang);
                if (!SameString(sVal,sVal2))
                  ReplaceStringValue(FFonts,sVal,TObjectHelper.ClassName(TComponentHelper.get_Owner(this)),FActLang);
              }
            }
          }
          // FTmpStrings exists only for this run. It is cleared after each category, so each
          // CollectComponentStrings call starts with it empty.
          if (FTmpStrings!= null) FTmpStrings.Free();
          FTmpStrings = new Elrevia.Vcl.TStringList();
          // Each category has DelOldNames prune its list before CollectComponentStrings refills
          // it, and categories named in FExProps are skipped.
          if (FExProps.IndexOf("Caption") < 0)
          {
            DelOldNames(FCaptions,TStringsType.stCaptions);
            CollectComponentStrings(this ,FCaptions,TStringsType.stCaptions);
            FTmpStrings.Clear();
          }
          if (FExProps.IndexOf("Hint") < 0)
          {
            DelOldNames(FHints,TStringsType.stHints);
            CollectComponentStrings(this ,FHints,TStringsType.stHints);
            FTmpStrings.Clear();
          }
          if (FExProps.IndexOf("DisplayLabel") < 0)
          {
            DelOldNames(FDisplayLabels,TStringsType.stDisplayLabels);
            CollectComponentStrings(this ,FDisplayLabels,TStringsType.stDisplayLabels);
            FTmpStrings.Clear();
          }
          // Fonts are also skipped when FDontHandleFonts is set. The charset list is pruned after
          // the fonts are collected, but it is not collected itself.
          if (FExProps.IndexOf("Font") < 0 && !FDontHandleFonts)
          {
            DelOldNames(FFonts,TStringsType.stFonts);
            CollectComponentStrings(this ,FFonts,TStringsType.stFonts);
            DelOldNames(FCharSets,TStringsType.stCharSets);
            FTmpStrings.Clear();
          }
          // Multi-line, other and collection strings are processed regardless of FExProps.
          // SyncOwnedComponents runs between the multi-line collection and the clearing of
          // FTmpStrings.
          DelOldNames(FMultiLines, TStringsType.stMultiLines);
          CollectComponentStrings(this ,FMultiLines, TStringsType.stMultiLines);
          SyncOwnedComponents(this);
          FTmpStrings.Clear();
          DelOldNames(FOthers, TStringsType.stOtherStrings);
          CollectComponentStrings(this ,FOthers, TStringsType.stOtherStrings);
          FTmpStrings.Clear();
          DelOldNames (FCollections, TStringsType.stCollections);
          CollectComponentStrings (this, FCollections, TStringsType.stCollections);
          FTmpStrings.Clear ();
          CheckRmdProps ();
          // Runs after every list has been rebuilt.
          UpdateExtended ();
        }
        catch (System.Exception)
        {
        }
        FRaiseExc = W;
        if (FTmpStrings != null) FTmpStrings.Free();
        FTmpStrings = null;
      }
    }

    /// <summary>
    /// Ordinal, case-sensitive comparison in which null and "" count as equal.
    /// </summary>
    private static bool SameString (string S1, string S2)
    {
      return string.CompareOrdinal(S1 ?? "", S2 ?? "") == 0;
    }

    /// <summary>
    /// Follows 1-based Copy rules: an Index below 1 becomes 1, and an Index past the end or a
    /// non-positive Count gives "". Count is cut to what remains, so CopyString("abc", 2, 10) gives
    /// "bc".
    /// </summary>
    private static string CopyString (string S, int Index, int Count)
    {
      if (S == null)
        return "";
      if (Index < 1)
        Index = 1;
      if (Index > S.Length || Count <= 0)
        return "";
      if (Count > S.Length - Index + 1)
        Count = S.Length - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>
    /// Builds a 256-bit set as 32 bytes with only the delimiter's bit set, using just the low 8
    /// bits of FLangDelim. For a delimiter of 59, byte 59&gt;&gt;3 = 7 gets bit 59&amp;7 = 3, which
    /// is the value 8.
    /// </summary>
    private byte[] LangDelimSet ()
    {
      byte[] Result = new byte[32];
      int Delim = FLangDelim & 255;
      Result[Delim >> 3] |= (byte)(1 << (Delim & 7));
      return Result;
    }
  }
}
