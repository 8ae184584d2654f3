/*
 * Wraps an Oracle OCI object reference. The ref handle lives in a pointer-sized unmanaged slot
 * allocated at construction, and FOCIRef reads and writes through that slot, so its address can be
 * handed out via OCIRefPtr. Replacing the handle through SetOCIRef or Assign, or clearing it, also
 * resets InvalidObject. SetOCIRef and Assign first release any pinned object instance. Pin
 * dereferences the handle into the base class's instance and indicator, and GetIsNull treats a
 * failed pin as null.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Odac.Units;

namespace Devart.Odac {
[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.OraObjectsUni")]
public class TOraRef : TOraObject {

  /// <summary>
  /// Set when OCIObjectPin fails, so the reference reports null until the handle is replaced or
  /// cleared.
  /// </summary>
  internal bool InvalidObject;
  protected internal IntPtr FpOCIRef;

  internal IntPtr GethOCIRef() {
    return Marshal.ReadIntPtr(FpOCIRef);
  }
  internal void SethOCIRef(IntPtr Value) {
    Marshal.WriteIntPtr(FpOCIRef, Value);
  }
  /// <summary>
  /// Frees the pinned object only when the handle actually changes; setting the same handle keeps
  /// the current pin.
  /// </summary>
  internal void SetOCIRef(IntPtr Value) {
    if (Value != FOCIRef) {
      FreeObject(true);
      FOCIRef = Value;
      InvalidObject = false;
    }
  }
  internal IntPtr GetOCIRefPtr() {
    return FpOCIRef;
  }

  protected internal override bool GetIsNull() {
    if (FOCIRef != IntPtr.Zero)
      return (RefIsNull() || InvalidObject);
    return true;
  }

  protected internal override void SetIsNull(bool Value) {
    if (Value)
      Clear();
  }

  protected internal string GetAsHex() {
    if (FOCIRef != IntPtr.Zero) {
      // Goes in as the buffer capacity in bytes; OCIRefToHex overwrites it with the length
      // written, which bounds the string read back.
      uint n = 1000;
      IntPtr p = Marshal.AllocHGlobal((int)n);
      try {
        Check(OraCallUni.OCIRefToHex(FOCIEnv, FOCIError, FOCIRef, p, ref n));
        return Marshal.PtrToStringAnsi(p, (int)n);
      }
      finally {
        Marshal.FreeHGlobal(p);
      }
    }
    else
      return "";
  }

  protected internal IntPtr FOCIRef
  {
    get { return GethOCIRef(); }
    set { SethOCIRef(value); }
  }

  static TOraRef() {
    RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjectsUni).TypeHandle);
  }

  public unsafe TOraRef(TOraType ObjectType) : base(ObjectType) {
    FpOCIRef = Marshal.AllocHGlobal(sizeof(IntPtr));
    Marshal.WriteIntPtr(FpOCIRef, IntPtr.Zero);
  }

  public override void Dispose() {
    // This guard keeps the unmanaged slot from being freed twice.
    if (!(Disposed_)) {
      Marshal.FreeHGlobal(FpOCIRef);
      base.Dispose();
      Disposed_ =  true;
    }
  }

  public void Pin() {
    if (FInstance != IntPtr.Zero) {
      // Pin expects no instance to be held already; call Unpin first to re-pin.
      Elrevia.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 3110);
    }
    if (IsNull) {
      OraErrorUni.RaiseError("OCIRef is not assigned");
    }
    if (FInstance == IntPtr.Zero) {
      int tempVar_49 = (OraCallUni.OCIObjectPin(FOCIEnv, FOCIError, FOCIRef, IntPtr.Zero, 
        3, 10, 1, FInstancePtr));
      // A failed pin raises no error: the reference is marked invalid and the indicator is not
      // fetched.
      if (tempVar_49 != 0) {
        InvalidObject = true;
        return;
      }
    }
    if (FIndicator == IntPtr.Zero) {
      Check(OraCallUni.OCIObjectGetInd(FOCIEnv, FOCIError, FInstance, FIndicatorPtr));
    }
  }

  public void Unpin() {
    FreeObject(true);
  }

  public bool RefIsNull() {
    return (OraCallUni.OCIRefIsNull(FOCIEnv, FOCIRef) == 1);
  }

  public void Clear() {
    if (FOCIRef != IntPtr.Zero) {
      Check(OraCallUni.OCIRefClear(FOCIEnv, FOCIRef));
      FOCIRef = IntPtr.Zero;
      InvalidObject = false;
    }
  }

  [BrowsableAttribute(false)]
  public IntPtr OCIRef
  {
    get { return GethOCIRef(); }
    set { SetOCIRef(value); }
  }

  public override void Assign(TOraObject Source) {
    if (Source is TOraRef) {
      if ((Source as TOraRef).RefIsNull()) {
        Clear();
      }
      else {
        IntPtr tempRef;
        FreeObject(true);
        InvalidObject = false;
        tempRef = FOCIRef;
        // The current handle is passed by reference and the handle OCI leaves there is written
        // back into the slot.
        Check(OraCallUni.OCIRefAssign(FOCIEnv, FOCIError, (Source as TOraRef).OCIRef, ref tempRef));
        FOCIRef = tempRef;
      }
    }
    else
      base.Assign(Source);
  }

  [BrowsableAttribute(false)]
  public IntPtr OCIRefPtr
  {
    get { return GetOCIRefPtr(); }
  }

  [BrowsableAttribute(false)]
  public string AsHex
  {
    get { return GetAsHex(); }
  }

}
}
