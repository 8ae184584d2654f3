/*
 * Stores provider-specific options as name=value strings whose names carry a provider prefix. Put
 * and InsertItem prefix any non-empty entry that lacks a dot before the separator with the current
 * provider's name and a dot. IndexOfName looks up an unprefixed name first as given, then with
 * that prefix. The provider comes from the function passed to the constructor. Lookups and writes
 * of unprefixed entries therefore fail with a database error when no provider can be obtained.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Devart.UniDac {
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public partial class TSpecificOptionsList : Elrevia.Vcl.TStringList {
    /// <summary>
    /// Raises a database error when no function was given or when it returns null.
    /// </summary>
    internal TUniProvider GetProvider() {
      TUniProvider @__result = null;
      if (FGetProviderFunc != null) {
        @__result = FGetProviderFunc();
      }
      if (@__result == null) {
        global::Elrevia.Vcl.Units.Db.DatabaseError(global::Elrevia.Delphi.Units.System.LoadResString(typeof(global::Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
      }
      return @__result;
    }

    /// <summary>
    /// Returns the text after the first separator of the matched line, or an empty string when the
    /// name is not found or the line has no separator.
    /// </summary>
    internal string GetValue([In] string Name) {
      int I = IndexOfName(Name);
      int N;
      string @__result;
      if (I >= 0) {
        string R = Get(I);
        N = global::Elrevia.Delphi.Units.System.Pos(global::Elrevia.Delphi.Units.System.CharToString(NameValueSeparator), R);
        if (N > 0) {
          @__result = global::Elrevia.Delphi.Units.System.Copy(R, N + 1, int.MaxValue);
        }
        else {
          @__result = "";
        }
      }
      else {
        @__result = "";
      }
      return @__result;
    }

    internal void SetValue([In] string Name, [In] string Value) {
      base.set_Values(Name, Value);
    }

    /// <summary>
    /// Uses 1-based positions. With separator '=', "P.Opt=1" has its dot at 2 and separator at 6,
    /// so it counts as prefixed. "Opt=a.b" has its dot at 6 after the separator at 4, so it does
    /// not. A string without a separator gives 0 and is also treated as unprefixed.
    /// </summary>
    internal bool IsProviderDefined([In] string Value) {
      int N = global::Elrevia.Delphi.Units.System.Pos(".", Value);
      bool @__result = (N > 0)&&(N < global::Elrevia.Delphi.Units.System.Pos(global::Elrevia.Delphi.Units.System.CharToString(NameValueSeparator), Value));
      return @__result;
    }

    /// <summary>
    /// Empty strings are stored unchanged. Otherwise unprefixed entries get "&lt;provider
    /// name&gt;." in front, so stored lines always carry a provider prefix.
    /// </summary>
    protected internal override void Put(int Index, [In] string S) {
      if ((global::Elrevia.Delphi.Units.System.CompareStr(S, "") == 0)||IsProviderDefined(S)) {
        base.Put(Index, S);
      }
      else {
        base.Put(Index, (global::Elrevia.Delphi.Units.System.GetMetaFromObject(GetProvider()) as global::Devart.UniDac.TUniProvider.UniProviderClass).GetProviderName() + "." + S);
      }
    }

    protected internal override void InsertItem(int Index, [In] string S, global::System.Object AObject) {
      if ((global::Elrevia.Delphi.Units.System.CompareStr(S, "") == 0)||IsProviderDefined(S)) {
        base.InsertItem(Index, S, AObject);
      }
      else {
        base.InsertItem(Index, (global::Elrevia.Delphi.Units.System.GetMetaFromObject(GetProvider()) as global::Devart.UniDac.TUniProvider.UniProviderClass).GetProviderName() + "." + S, AObject);
      }
    }

    public TSpecificOptionsList(TGetUniProviderFunc GetUniProviderFunc)
    :
      base()
    {
      FGetProviderFunc = GetUniProviderFunc;
    }

    /// <summary>
    /// The fallback applies only to non-empty names without any dot; a name that already contains a
    /// dot is looked up only as given.
    /// </summary>
    public override int IndexOfName([In] string Name) {
      int @__result = base.IndexOfName(Name);
      if ((@__result == -1)&&(global::Elrevia.Delphi.Units.System.CompareStr(Name, "") != 0)&&(global::Elrevia.Delphi.Units.System.Pos(".", Name) == 0)) {
        @__result = base.IndexOfName((global::Elrevia.Delphi.Units.System.GetMetaFromObject(GetProvider()) as global::Devart.UniDac.TUniProvider.UniProviderClass).GetProviderName() + "." + Name);
      }
      return @__result;
    }

    [global::System.Runtime.CompilerServices.IndexerName("Values")]
    [global::System.ComponentModel.Browsable(false)]
    public string this[[In] string Name] {
      get {
        return GetValue(Name);
      }

      [param: In]
      set {
        SetValue(Name, value);
      }
    }

    static TSpecificOptionsList() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
}
