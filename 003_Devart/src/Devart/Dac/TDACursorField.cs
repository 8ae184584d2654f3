/*
 * Reads a cursor value out of a dataset field. GetValue passes a one-pointer native buffer to
 * GetData, and the pointer written there is resolved as a GCHandle to the TCRCursor object.
 * AsCursor and GetAsCursor wrap this and give null when no data is returned. The nested class-info
 * singleton lets callers create the field by class reference rather than by calling its
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Devart.Dac {
[TUnitName("Devart.Dac.DBAccess")]
public class TDACursorField : TField 
{

internal TCRCursor GetAsCursor() 
{
    TCRCursor Result = null;

     // When GetData reports no data, Value may still hold an earlier assignment, so the result is
     // forced back to null.
     if (!GetValue(ref Result)) 
      Result = null; 
    return Result;
}


protected internal unsafe bool GetValue(ref TCRCursor Value)
{
    bool Result;

    // The slot is zeroed first so a GetData that writes nothing leaves IntPtr.Zero rather than
    // uninitialised memory.
    IntPtr pVal = Marshal.AllocHGlobal(sizeof(IntPtr));
    Marshal.WriteIntPtr(pVal, IntPtr.Zero);
    try {
    Result = GetData(pVal, true);
    // The stored pointer is a GCHandle; the `as` cast yields null if its target is not a
    // TCRCursor.
    if (Result)
        Value = Units.MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pVal)) as TCRCursor;
    }
    finally {
      // The native buffer is released even when GetData throws.
      Marshal.FreeHGlobal(pVal);
    }
    return Result;
}

static TDACursorField()
{
    // Runs the DBAccess unit's static constructor before this type is used.
    RuntimeHelpers.RunClassConstructor(typeof(Units.DBAccess).TypeHandle);
}

public TDACursorField(System.ComponentModel.Component Owner) : base(Owner)
{
    SetDataType(TFieldType.ftCursor);
}

[Browsable(false)]
public TCRCursor AsCursor 
{
    get { return GetAsCursor(); } 
}
[CLSCompliant(false), ComVisible(false)]
public class DACursorFieldClassInfo : TField.FieldClass
{
    public static DACursorFieldClassInfo Prototype => Instance;
    public static DACursorFieldClassInfo Instance;

    static DACursorFieldClassInfo()
    {
        Instance = new TDACursorField.DACursorFieldClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TDACursorField).TypeHandle);
    }

    public DACursorFieldClassInfo() {
        FInstanceTypeHandle = typeof(TDACursorField).TypeHandle;
FClassParent = TField.FieldClass.Instance;
    }

    public override object CreateInstance(System.ComponentModel.Component Owner)
    {
        object Result = new TDACursorField(Owner);
        return Result;
    }

}

}
}
