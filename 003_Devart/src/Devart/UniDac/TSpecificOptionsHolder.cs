/*
 * Wraps a TSpecificOptionsList and sets IsModified whenever the list raises its change event.
 * Callers can clear IsModified after consuming the options. The holder owns the list and frees it
 * on the first Dispose call only. The static class-reflection helpers all delegate to
 * TObjectHelper. The static constructor forces the Uni unit's class initializer to run before the
 * type is used.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Devart.UniDac {
  [TUnitNameAttribute("Devart.UniDac.Uni")]
  public partial class TSpecificOptionsHolder : global::System.IDisposable {
    internal TSpecificOptionsList FValues;
    internal bool FIsModified;
    protected internal bool Disposed_;
    /// <summary>
    /// Hook for the list's OnChanging event; it does nothing here, and derived classes may override
    /// it.
    /// </summary>
    protected internal virtual void ValuesChanging(global::System.Object Sender) {
    }

    /// <summary>
    /// Hook for the list's OnChange event. It only sets the flag, so nothing is reset here when the
    /// list changes back.
    /// </summary>
    protected internal virtual void ValuesChanged(global::System.Object Sender) {
      FIsModified = true;
    }

    public TSpecificOptionsHolder(TGetUniProviderFunc GetUniProviderFunc) {
      #region Instance Initializer
      FValues = new TSpecificOptionsList(GetUniProviderFunc);
      FValues.OnChanging = ValuesChanging;
      FValues.OnChange = ValuesChanged;
      #endregion
    }

    /// <summary>
    /// Disposed_ guards against freeing the owned list twice.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        FValues.Free();
        Disposed_ = true;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public TSpecificOptionsList Values {
      get {
        return FValues;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool IsModified {
      get {
        return FIsModified;
      }

      set {
        FIsModified = value;
      }
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4)]
    public static string ClassName(OptionsHolderRef Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4)]
    public static bool ClassNameIs(OptionsHolderRef Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4)]
    [return: TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(OptionsHolderRef Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4)]
    public static global::System.Type ClassInfo(OptionsHolderRef Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4)]
    public static bool InheritsFrom(OptionsHolderRef Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4)]
    public static global::System.Reflection.MemberInfo MethodAddress(OptionsHolderRef Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4)]
    public static string MethodName(OptionsHolderRef Self, global::System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TSpecificOptionsHolder() {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Units.Uni).TypeHandle);
    }
  }
}
