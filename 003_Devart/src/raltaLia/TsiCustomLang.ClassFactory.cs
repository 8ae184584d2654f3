/*
 * Provides the class reference that creates TsiCustomLang components, plus private static helpers
 * that each take the component explicitly as Self. SyncOwnedComponents walks the components of the
 * owner and reads each one's "Properties" object. For every TStrings sub-property it finds there,
 * it adds or updates a line in FMultiLines, made of a dotted path followed by delimiter-separated
 * per-language values. The extract and contains helpers read and match the path part before the
 * first delimiter, and PadLangColumns tops lines up with delimiters. ResolvePathObject steps one
 * level down a property path, and IsModifiedFromAncestor decides whether the string lists must be
 * written against an inherited form.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace raltaLia
{
  [TUnitName("raltaLia")]
  public partial class TsiCustomLang : Component, System.IDisposable, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class ClassFactory : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Shared factory, assigned once by the static constructor below.
      /// </summary>
      public static ClassFactory Instance2;
      public ClassFactory()
      {
        // Records the runtime type this class reference stands for, so the base class knows which
        // component type it describes.
        base.FInstanceTypeHandle = typeof(raltaLia.TsiCustomLang).TypeHandle;
      }

      static ClassFactory()
      {
        Instance2 = new raltaLia.TsiCustomLang.ClassFactory();
        // The factory instance is assigned before TsiCustomLang's static constructor is forced to
        // run, so that constructor already sees a non-null Instance2.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(raltaLia.TsiCustomLang).TypeHandle);
      }

      public virtual object CreateComponent(System.ComponentModel.Component AOwner)
      {
        // The owner is handed straight to the component constructor, and the new component is
        // returned as a plain object.
        object result = new raltaLia.TsiCustomLang(AOwner);
        return result;
      }

      protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In()]string ClassID, [System.Runtime.InteropServices.In()]string ProgID)
      {
        // Passes this reference itself to the shared helper, together with the register flag and
        // both identifiers.
        Elrevia.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }

    private static void SyncOwnedComponents([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self)
    {
      {
        // The upper bound is read once, before the loop starts; the owner and the component at
        // index i are fetched again on each helper call.
        for (int i = 0, last = Elrevia.Vcl.TComponentHelper.get_ComponentCount(Elrevia.Vcl.TComponentHelper.get_Owner(Self)) - 1; i <= last; i++)
        {
          // Other language components, dispatchers and any component whose name appears in
          // FDoNotList are passed over, so their properties never enter FMultiLines.
          if (!(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i) is raltaLia.TsiCustomLang) && !(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i) is raltaLia.TsiLangDispatcher) && Self.FDoNotList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i))) < 0)
          {
            TsiPropInfoList siPropInfoList = new TsiPropInfoList(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i), Elrevia.Vcl.TTypeKinds.tkClass);
            try
            {
              System.Reflection.MemberInfo propsInfo = siPropInfoList.Find("Properties");
              if (propsInfo == null)
              {
                // Each early exit clears CurrentException before moving on to the next component.
                Elrevia.Delphi.Units.System.CurrentException = null;
                continue;
              }

              // An "Properties" entry in FExProps excludes the whole sub-object for every
              // component, not only for this one.
              if (Self.FExProps.IndexOf("Properties") > -1)
              {
                Elrevia.Delphi.Units.System.CurrentException = null;
                continue;
              }

              // A value that is not a MarshalByRefObject is treated the same as a missing
              // property.
              System.MarshalByRefObject propsObject = raltaLia.Units.raltaLia.siGetObjectProp(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i), propsInfo) as System.MarshalByRefObject;
              if (propsObject == null)
              {
                Elrevia.Delphi.Units.System.CurrentException = null;
                continue;
              }

              TsiPropInfoList subPropList = new TsiPropInfoList(propsObject, Elrevia.Vcl.TTypeKinds.tkClass);
              try
              {
                {
                  // Only class-typed sub-properties are listed, and of those only TStrings values
                  // are handled below.
                  for (int j = 0, lastProp = subPropList.Count - 1; j <= lastProp; j++)
                  {
                    object prop = raltaLia.Units.raltaLia.siGetObjectProp(propsObject, subPropList[j]);
                    if (prop is Elrevia.Vcl.TStrings)
                    {
                      if (Self.FExProps.IndexOf("Properties." + subPropList[j].Name) > -1)
                      {
                        // An excluded sub-property has its entry for this component and path
                        // removed from FMultiLines instead of being updated.
                        Self.RemoveSmartExcl(Self.FMultiLines, Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)), "Properties." + subPropList[j].Name, raltaLia.TStringsType.stMultiLines);
                      }
                      else
                      {
                        // Paths listed in FSmartProps as "Component.Properties.Name" are left
                        // alone.
                        if (Self.FSmartProps.IndexOf(Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)) + ".Properties." + subPropList[j].Name) <= -1)
                        {
                          string commaText = (prop as Elrevia.Vcl.TStrings).CommaText;
                          int foundIndex = -1;
                          {
                            for (int k = 0, lastLine = Self.FMultiLines.Count - 1; k <= lastLine; k++)
                            {
                              Elrevia.Delphi.AnsiString subPath = new Elrevia.Delphi.AnsiString();
                              subPath.Data = Elrevia.Delphi.Units.System.StringToAnsi(Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)) + "." + propsInfo.Name + "." + subPropList[j].Name);
                              Elrevia.Delphi.AnsiString line = new Elrevia.Delphi.AnsiString();
                              line.Data = Elrevia.Delphi.Units.System.StringToAnsi(Self.FMultiLines.get_Strings(k));
                              // A line matches when the path is found at its very start, so the
                              // search stops at the first line that begins with this path.
                              if (Elrevia.Vcl.Units.SysUtils.AnsiPos(subPath, line) == 1)
                              {
                                foundIndex = k;
                                // Because && binds tighter than ||, the stored value is kept when
                                // not designing, when it already equals the current text, or when
                                // it is empty while FActLang is not 1; only otherwise is it
                                // overwritten.
                                if (((int)Elrevia.Vcl.TComponentHelper.get_ComponentState(Self) & (int)Elrevia.Vcl.TComponentState.csDesigning) == 0 || Elrevia.Delphi.Units.System.CompareStr(Self.GetTextFromByIndex(Self.FMultiLines, foundIndex, false), commaText) == 0 || Elrevia.Delphi.Units.System.CompareStr(Self.GetTextFromByIndex(Self.FMultiLines, foundIndex, false), "") == 0 && Self.FActLang != 1)
                                {
                                  break;
                                }

                                string path = Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)) + "." + propsInfo.Name + "." + subPropList[j].Name;
                                // Writes the current comma text into the column of the active
                                // language.
                                Self.ReplaceStringValue(Self.FMultiLines, commaText, path, Self.FActLang);
                                break;
                              }
                            }
                          }
                          if (foundIndex <= -1)
                          {
                            // When no line for this path exists yet, a line with the same value is
                            // looked up so its existing translations can be reused.
                            string tmpString = raltaLia.TsiCustomLang.FindTmpStringByValue(Self, commaText);
                            if (Elrevia.Delphi.Units.System.CompareStr(tmpString, "") != 0)
                            {
                              // Keeps everything after the first delimiter of the found line and
                              // puts this component's path in front, so the other language columns
                              // are copied.
                              tmpString = Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)) + "." + propsInfo.Name + "." + subPropList[j].Name + Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim) + Elrevia.Delphi.Units.System.Copy(tmpString, Elrevia.Vcl.Units.SysUtils.AnsiPos(Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim), tmpString) + 1, 2147483647);
                              Self.FMultiLines.Add(tmpString);
                            }
                            else
                            {
                              // With FNumLang 3 and comma text "a,b", this gives "a,b" followed by
                              // three delimiters, and the next step prefixes
                              // "Memo1.Properties.Lines" plus one delimiter, for FNumLang plus 1
                              // delimiters in total.
                              for (int l = 1; l <= Self.FNumLang; l++)
                              {
                                commaText += Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim);
                              }
                              commaText = Elrevia.Vcl.TComponentHelper.get_Name(Elrevia.Vcl.TComponentHelper.get_Components(Elrevia.Vcl.TComponentHelper.get_Owner(Self), i)) + "." + propsInfo.Name + "." + subPropList[j].Name + Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim) + commaText;
                              Self.FMultiLines.Add(commaText);
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
              finally
              {
                subPropList.Free();
              }
            }
            finally
            {
              siPropInfoList.Free();
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the text before the first language delimiter; when there is no delimiter, AnsiPos
    /// gives 0 and the count passed to Copy is -1.
    /// </summary>
    private static string ExtractLangKey([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, string AString)
    {
      string result = "";
      result = Elrevia.Delphi.Units.System.Copy(AString, 1, Elrevia.Vcl.Units.SysUtils.AnsiPos(Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim), AString) - 1);
      return result;
    }

    /// <summary>
    /// Compares case-insensitively against the key part of each line and stops at the first match;
    /// an empty list yields false.
    /// </summary>
    private static bool ContainsLangId([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, string ID, Elrevia.Vcl.TStrings AStrings)
    {
      bool result = default(bool);
      {
        for (int i = 0, last = AStrings.Count - 1; i <= last; i++)
        {
          if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ID, raltaLia.TsiCustomLang.ExtractLangKey(Self, AStrings.get_Strings(i))) == 0)
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Counts the delimiters in each line and appends one for every n from that count up to
    /// FNumLang. With FNumLang 2, a line holding one delimiter gets two more; one already holding
    /// two gets one more; one holding more than FNumLang is left unchanged.
    /// </summary>
    private static void PadLangColumns([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, Elrevia.Vcl.TStrings AList)
    {
      int cc = AList.Count - 1;
      {
        for (int i = 0; i <= cc; i++)
        {
          string s = AList.get_Strings(i);
          int C = raltaLia.Units.raltaLia.CharCount(s, Elrevia.Delphi.Units.System.ConvertSet(Elrevia.Delphi.Units.System.SetOfElement(Self.FLangDelim, 32), 32, 0, 32, 0));
          for (int n = C; n <= Self.FNumLang; n++)
          {
            s += Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim);
          }
          AList.set_Strings(i, s);
        }
      }
    }

    /// <summary>
    /// Resolves the first segment of Path on Obj and returns its value, also leaving the found
    /// property info in a.PP for the caller.
    /// </summary>
    private static object ResolvePathObject([System.Runtime.InteropServices.In()]ref MemberInfoHolder a, [System.Runtime.InteropServices.In()]
    string Path, [System.Runtime.InteropServices.In()]
    object Obj)
    {
      object result = null;
      TsiPropInfoList siPropInfoList = new TsiPropInfoList(Obj, Elrevia.Vcl.TTypeKinds.tkInteger | Elrevia.Vcl.TTypeKinds.tkChar | Elrevia.Vcl.TTypeKinds.tkEnumeration | Elrevia.Vcl.TTypeKinds.tkFloat | Elrevia.Vcl.TTypeKinds.tkString | Elrevia.Vcl.TTypeKinds.tkSet | Elrevia.Vcl.TTypeKinds.tkClass | Elrevia.Vcl.TTypeKinds.tkWChar | Elrevia.Vcl.TTypeKinds.tkLString | Elrevia.Vcl.TTypeKinds.tkWString | Elrevia.Vcl.TTypeKinds.tkVariant | Elrevia.Vcl.TTypeKinds.tkArray | Elrevia.Vcl.TTypeKinds.tkRecord | Elrevia.Vcl.TTypeKinds.tkInterface | Elrevia.Vcl.TTypeKinds.tkInt64 | Elrevia.Vcl.TTypeKinds.tkDynArray);
      try
      {
        // The name before "[" is tried first; for a path without "[" the count passed to Copy is
        // -1.
        a.PP = siPropInfoList.Find(Elrevia.Delphi.Units.System.Copy(Path, 1, Elrevia.Vcl.Units.SysUtils.AnsiPos("[", Path) - 1));
        if (a.PP == null)
          a.PP = siPropInfoList.Find(Elrevia.Delphi.Units.System.Copy(Path, 1, Elrevia.Vcl.Units.SysUtils.AnsiPos(".", Path) - 1));
        if (a.PP == null)
        {
          Elrevia.Delphi.Units.System.CurrentException = null;
          return result;
        }

        // A non-collection value is returned as it is; for a collection, the bracketed index then
        // selects one item.
        result = raltaLia.Units.raltaLia.siGetObjectProp(Obj, a.PP);
        if (result is Elrevia.Vcl.TCollection)
        {
          int b = Elrevia.Vcl.Units.SysUtils.AnsiPos("[", Path);
          int c = Elrevia.Vcl.Units.SysUtils.AnsiPos("]", Path);
          // For "Items[2].Caption", b is 6 and c is 8, so Copy takes one character from position
          // 7, giving index 2.
          int d = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Path, b + 1, c - b - 1));
          result = (result as Elrevia.Vcl.TCollection).get_Items(d);
        }
      }
      finally
      {
        // The property list is released on both exits, the early null return included.
        siPropInfoList.Free();
      }
      return result;
    }

    /// <summary>
    /// Returns true when there is no ancestor, so everything is written. With an ancestor and
    /// UseInheritedData set, it returns false. Otherwise it returns true only if some string list
    /// differs from the ancestor's.
    /// </summary>
    private static bool IsModifiedFromAncestor([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, [System.Runtime.InteropServices.In()]ref FilerSource a)
    {
      bool result;
      if (a.Filer.Ancestor == null)
        result = true;
      else
      {
        result = false;
        if (!Self.UseInheritedData)
        {
          TStringsType stringsType = raltaLia.TStringsType.stCaptions;
          // Walks the TStringsType values in declaration order, from stCaptions up to but not
          // including stInstallPath.
          do
          {
            Elrevia.Vcl.TStrings ap = Self.GetPropListByType(stringsType);
            Elrevia.Vcl.TStrings be = (a.Filer.Ancestor as raltaLia.TsiCustomLang).GetPropListByType(stringsType);
            // A list missing on either side is skipped; the text comparison is case-sensitive.
            if (ap != null && be != null && Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(ap.Text, be.Text) != 0)
            {
              result = true;
              break;
            }

            stringsType++;
          } while (stringsType != TStringsType.stInstallPath);
        }
      }
      return result;
    }

    /// <summary>
    /// Same result as ExtractLangKey: the text before the first language delimiter.
    /// </summary>
    private static string ExtractLangId([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, string AString)
    {
      string result = "";
      result = Elrevia.Delphi.Units.System.Copy(AString, 1, Elrevia.Vcl.Units.SysUtils.AnsiPos(Elrevia.Delphi.Units.System.CharToString((char)Self.FLangDelim), AString) - 1);
      return result;
    }

    /// <summary>
    /// Same matching as ContainsLangId: case-insensitive, first match wins, and false for an empty
    /// list.
    /// </summary>
    private static bool ContainsLangKey([System.Runtime.InteropServices.In()]raltaLia.TsiCustomLang Self, string ID, Elrevia.Vcl.TStrings AStrings)
    {
      bool result = default(bool);
      {
        for (int i = 0, last = AStrings.Count - 1; i <= last; i++)
        {
          if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(ID, raltaLia.TsiCustomLang.ExtractLangId(Self, AStrings.get_Strings(i))) == 0)
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }
  }
}
