/*
 * Wraps change-notification data read from Oracle descriptors into objects that carry Delphi-style
 * object helpers. The TNotifyChange constructor reads an event code from a change descriptor
 * through OraCallUni.OCIAttrGet2 and maps it to a TChangeNotifyEventType. Only for object-change
 * codes does it read a second attribute and build a TNotifyTableChanges from it, which the
 * instance then owns until Dispose. TNotifyRowChange holds a row id and an operation set behind
 * read-only properties. Both classes forward Free, class-reference queries and message dispatch to
 * Elrevia.Delphi.TObjectHelper.
 */
namespace Devart.Odac
{
using nint = System.IntPtr;

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using Devart.Odac.Units;
[Elrevia.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
public partial class TNotifyRowChange
{
  /// <summary>
  /// Because the field is internal and has no setter, only code in this assembly can fill it; RowId
  /// just returns it.
  /// </summary>
  internal string FRowId;
  internal TChangeNotifyOperations FOperations;
  [BrowsableAttribute(false)]
  public string RowId
  {
    get
    {
      string tmp_result = FRowId;
      return tmp_result;
    }
  }
  [BrowsableAttribute(false)]
  public TChangeNotifyOperations Operations
  {
    get
    {
      TChangeNotifyOperations tmp_result = FOperations;
      return tmp_result;
    }
  }
  public void Free()
  {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }
  [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
  public Elrevia.Delphi.ClassReference ClassType()
  {
    return Elrevia.Delphi.TObjectHelper.ClassType(this);
  }
  /// <summary>
  /// Each class-level query takes the class reference as Self instead of an instance and forwards
  /// it unchanged to TObjectHelper.
  /// </summary>
  [Elrevia.Delphi.TMethod(4u)]
  public static string ClassName(RowChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassName(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static bool ClassNameIs(RowChangeClassRef Self, [In]string Name)
  {
    return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }
  [Elrevia.Delphi.TMethod(4u)]
  [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
  public static Elrevia.Delphi.ClassReference ClassParent(RowChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static Type ClassInfo(RowChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static bool InheritsFrom(RowChangeClassRef Self, Elrevia.Delphi.ClassReference AClass)
  {
    return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(RowChangeClassRef Self, [In]string AName)
  {
    return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static string MethodName(RowChangeClassRef Self, System.Reflection.MemberInfo ACode)
  {
    return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress([In]string AName)
  {
    return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message)
  {
    Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Runs OraClassesUni's static constructor before this type is first used, so that unit-level
  /// state is set up first.
  /// </summary>
  static TNotifyRowChange()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
  }
}
[Elrevia.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
public partial class TNotifyChange: System.IDisposable
{
  internal TChangeNotifyEventType FNotifyType;
  internal TNotifyTableChanges FTableChanges;
  /// <summary>
  /// Makes Dispose idempotent, so the owned table changes are freed at most once.
  /// </summary>
  protected internal bool Disposed_ = false;
  public TNotifyChange(nint ChangeDescriptor)
  {
    // Filled through the ref argument. OraCallUni.Check receives the call's status before the
    // switch reads the code.
    int Cont = 0;
    OraCallUni.Check(OraCallUni.OCIAttrGet2(ChangeDescriptor, 77, ref Cont, IntPtr.Zero, 406, OraCallUni.hOCIError), IntPtr.Zero);
    // Codes 0 to 5 map one-to-one onto event types. Codes 6 and 7 both become cneObjChange; for
    // example, a code of 7 yields NotifyType cneObjChange and also triggers the table-change read
    // below.
    switch (Cont)
    {
      case 0:
        FNotifyType = TChangeNotifyEventType.cneNone;
        break;
      case 1:
        FNotifyType = TChangeNotifyEventType.cneStartup;
        break;
      case 2:
        FNotifyType = TChangeNotifyEventType.cneShutdown;
        break;
      case 3:
        FNotifyType = TChangeNotifyEventType.cneShutdownAny;
        break;
      case 4:
        FNotifyType = TChangeNotifyEventType.cneDropDB;
        break;
      case 5:
        FNotifyType = TChangeNotifyEventType.cneDereg;
        break;
      case 6:
        FNotifyType = TChangeNotifyEventType.cneObjChange;
        break;
      case 7:
        FNotifyType = TChangeNotifyEventType.cneObjChange;
        break;
      // Any other code fails an assertion and falls back to cneNone. Since such a code is also
      // outside the range tested below, FTableChanges stays null.
      default:
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 6075);
        FNotifyType = TChangeNotifyEventType.cneNone;
        break;
    }
    int hstmt = 0;
    // This is the same range as the two cneObjChange cases, so a table-change handle is read only
    // for object-change events.
    if ((Cont >= 6) && (Cont < 8))
    {
      OraCallUni.Check(OraCallUni.OCIAttrGet2(ChangeDescriptor, 77, ref hstmt, IntPtr.Zero, 408, OraCallUni.hOCIError), IntPtr.Zero);
      // The attribute value comes back as an int and is wrapped in an IntPtr for the
      // TNotifyTableChanges constructor.
      FTableChanges = new TNotifyTableChanges(new IntPtr(hstmt));
    }
    else
      FTableChanges = null;
  }
  /// <summary>
  /// Only the first call frees the owned TNotifyTableChanges; later calls return without doing
  /// anything. The field keeps its reference after freeing.
  /// </summary>
  public virtual void Dispose()
  {
    if (!Disposed_)
    {
      // FTableChanges is null for every event type other than cneObjChange, so this check is
      // needed to avoid calling Free on null.
      if (FTableChanges != null)
        FTableChanges.Free();
      Disposed_ = true;
    }
  }
  [BrowsableAttribute(false)]
  public TChangeNotifyEventType NotifyType
  {
    get
    {
      TChangeNotifyEventType tmp_result = FNotifyType;
      return tmp_result;
    }
  }
  [BrowsableAttribute(false)]
  public TNotifyTableChanges TableChanges
  {
    // Returns null unless NotifyType is cneObjChange.
    get
    {
      TNotifyTableChanges tmp_result = FTableChanges;
      return tmp_result;
    }
  }
  public void Free()
  {
    Elrevia.Delphi.TObjectHelper.Free(this);
  }
  [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
  public Elrevia.Delphi.ClassReference ClassType()
  {
    return Elrevia.Delphi.TObjectHelper.ClassType(this);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static string ClassName(ChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassName(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static bool ClassNameIs(ChangeClassRef Self, [In]string Name)
  {
    return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }
  [Elrevia.Delphi.TMethod(4u)]
  [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
  public static Elrevia.Delphi.ClassReference ClassParent(ChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static Type ClassInfo(ChangeClassRef Self)
  {
    return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static bool InheritsFrom(ChangeClassRef Self, Elrevia.Delphi.ClassReference AClass)
  {
    return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(ChangeClassRef Self, [In]string AName)
  {
    return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }
  [Elrevia.Delphi.TMethod(4u)]
  public static string MethodName(ChangeClassRef Self, System.Reflection.MemberInfo ACode)
  {
    return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress([In]string AName)
  {
    return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message)
  {
    Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Like TNotifyRowChange, this forces OraClassesUni's class constructor to run first.
  /// </summary>
  static TNotifyChange()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraClassesUni).TypeHandle);
  }
}
} // Devart.Odac
