/*
 * Bulk-loads rows into a SQL Server table through an OLE DB fast-load rowset. SetProp stores the
 * load options, and Prepare reads them when it opens the rowset on TableName, so options must be
 * set before Prepare. Prepare also builds one binding per column over a single zero-filled data
 * buffer and creates an accessor for it. Each DoLoad call inserts that buffer's current contents
 * as one row, and Finish commits, releases the accessor, frees the buffer and resets the loader.
 * FillColumn records a per-column wide flag on TOLEDBLoaderColumn, and Prepare passes that flag on
 * when building the bindings.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Security;
using System.Data.Common;
using Devart.Dac;

namespace Devart.Sdac
{
public partial class TOLEDBLoader : Devart.Dac.TCRLoader {
  /// <summary>
  /// Typed copy of the base connection set by SetConnection; the as-cast leaves it null for any
  /// other connection class.
  /// </summary>
  internal TOLEDBConnection FConnection;
  internal IOpenRowset FIOpenRowset;
  internal IRowsetFastLoad FIRowsetFastLoad;
  /// <summary>
  /// Holds the bindings, the accessor, its handle and the row buffer; Prepare fills it, LoadRow
  /// reads it and Finish clears it.
  /// </summary>
  internal TParamsAccessorData FParamsAccessorData;
  internal Devart.Dac.TParamDescs FParamDescs;
  internal Elrevia.Vcl.TObjectList FBlobList;
  internal bool FKeepIdentity;
  internal bool FKeepNulls;
  /// <summary>
  /// Added to the rowset options only when greater than zero, so zero leaves the option out.
  /// </summary>
  internal int FRowsPerBatch;
  internal int FKilobytesPerBatch;
  internal bool FLockTable;
  internal bool FCheckConstraints;
  protected internal override void SetConnection(Devart.Dac.TCRConnection Value) {
    base.SetConnection(Value);
    FConnection = (Value as Devart.Sdac.TOLEDBConnection);
  }
  protected internal override void FillColumn(Devart.Dac.TCRLoaderColumn Column, Devart.Dac.TFieldDesc FieldDesc) {
    base.FillColumn(Column, FieldDesc);
    // FIsWide is true when bit 32768 of SubDataType is set; Prepare later passes it to
    // FillBindingForParam for this column.
    Devart.Sdac.TOLEDBLoaderColumn loaderColumn = (Column as Devart.Sdac.TOLEDBLoaderColumn); loaderColumn.FIsWide = (FieldDesc.SubDataType & 32768) != 0;
  }
  protected internal void LoadRow() {
    // Inserts whatever the row buffer holds now; FLoadedRows grows only after Check returns, so a
    // failed insert is not counted.
    FConnection.Check(FIRowsetFastLoad.InsertRow(FParamsAccessorData.ExecuteParams.HACCESSOR, FParamsAccessorData.ExecuteParams.pData), null, null, IntPtr.Zero);
    FLoadedRows++;
  }
  public TOLEDBLoader() : base() {
    FSkipReadOnlyFieldDescs = false;
  }
  public override void Dispose() {
    if (!Disposed_) {
      base.Dispose();
      Disposed_ = true;
    }
  }
  /// <summary>
  /// Codes 1060 to 1065 each map to one option field. Any other code fails a debug assertion,
  /// returns false and changes nothing. A new value only takes effect at the next Prepare.
  /// </summary>
  public override bool SetProp(int Prop, object Value) {
    bool result = true;
    switch (Prop) {
      case 1060: {
        FKeepIdentity = Convert.ToBoolean(Value);
        break;
      }
      case 1061: {
        FKeepNulls = Convert.ToBoolean(Value);
        break;
      }
      case 1062: {
        FRowsPerBatch = Convert.ToInt32(Value);
        break;
      }
      case 1063: {
        FKilobytesPerBatch = Convert.ToInt32(Value);
        break;
      }
      case 1064: {
        FLockTable = Convert.ToBoolean(Value);
        break;
      }
      case 1065: {
        FCheckConstraints = Convert.ToBoolean(Value);
        break;
      }
      default: {
        System.Diagnostics.Debug.Assert(false, Elrevia.Vcl.Units.SysUtils.IntToStr(Prop));
        result = false;
        break;
      }
    }
    return result;
  }
  /// <summary>
  /// Mirrors SetProp: the same six codes return the stored field, and other codes return false with
  /// Value untouched.
  /// </summary>
  public override bool GetProp(int Prop, ref object Value) {
    bool result = true;
    switch (Prop) {
      case 1060: {
        Value = FKeepIdentity;
        break;
      }
      case 1061: {
        Value = FKeepNulls;
        break;
      }
      case 1062: {
        Value = FRowsPerBatch;
        break;
      }
      case 1063: {
        Value = FKilobytesPerBatch;
        break;
      }
      case 1064: {
        Value = FLockTable;
        break;
      }
      case 1065: {
        Value = FCheckConstraints;
        break;
      }
      default: {
        System.Diagnostics.Debug.Assert(false, Elrevia.Vcl.Units.SysUtils.IntToStr(Prop));
        result = false;
        break;
      }
    }
    return result;
  }
  public override unsafe void Prepare() {
    int i;
    base.Prepare();
    object provider = null;
    // Property 1028 gives the provider kind, and the Compact provider is rejected before any
    // session is opened.
    FConnection.GetProp(1028, ref provider);
    if ((Devart.Sdac.TOLEDBProvider)provider == Devart.Sdac.TOLEDBProvider.prCompact)
      throw new Exception("TMSLoader does not support SQL Server Compact Edition");
    object rowsetObj;
    FConnection.Check(FConnection.GetIDBCreateSession().CreateSession(null, Devart.Sdac.Units.OleDbConstants.IID_IOpenRowset, out rowsetObj), null, null, IntPtr.Zero); FIOpenRowset = rowsetObj as IOpenRowset;
    IntPtr dbIDMem = Marshal.AllocHGlobal(sizeof(DBID));
    TDBIDAccessor dbID = new TDBIDAccessor(dbIDMem);
    Devart.Sdac.TOLEDBPropertiesSet props = new Devart.Sdac.TOLEDBPropertiesSet(FConnection, Devart.Sdac.Units.OleDbConstants.DBPROPSET_SQLSERVERROWSET);
    try {
      dbID.eKind = ((uint)(2));
      // Room for the UTF-16 name plus a two-byte terminator; for example "Orders" has 6 characters
      // and needs 6 * 2 + 2 = 14 bytes.
      dbID.pwszName = Marshal.AllocHGlobal(TableName.Length * 2 + 2);
      Devart.Dac.Units.MemUtils.CopyBuffer(Marshal.StringToHGlobalUni(TableName), dbID.pwszName, TableName.Length * 2 + 2);
      props.AddPropBool(11, FKeepIdentity, false);
      props.AddPropBool(10, FKeepNulls, false);
      // The options are joined with ", " by AppendOption. For example, FRowsPerBatch = 500 with
      // FLockTable set gives "ROWS_PER_BATCH = 500, TABLOCK". The string is added as property 9
      // only when it is not empty.
      string optionStr = "";
      if (FRowsPerBatch > 0)
        AppendOption(ref optionStr, "ROWS_PER_BATCH = " + Elrevia.Vcl.Units.SysUtils.IntToStr(FRowsPerBatch));
      if (FKilobytesPerBatch > 0)
        AppendOption(ref optionStr, "KILOBYTES_PER_BATCH = " + Elrevia.Vcl.Units.SysUtils.IntToStr(FKilobytesPerBatch));
      if (FLockTable)
        AppendOption(ref optionStr, "TABLOCK");
      if (FCheckConstraints)
        AppendOption(ref optionStr, "CHECK_CONSTRAINTS");
      if (optionStr != "")
        props.AddPropStr(9, optionStr, false);
      FConnection.Check(FIOpenRowset.OpenRowset(null, dbIDMem, IntPtr.Zero, Devart.Sdac.Units.OleDbConstants.IID_IRowsetFastLoad, (uint)1, props.InitPropSet, ref rowsetObj), null, null, IntPtr.Zero); FIRowsetFastLoad = rowsetObj as IRowsetFastLoad;
    }
    finally {
      // Runs whether or not OpenRowset succeeded, so the property set and the name buffers are
      // released on both paths.
      props.Free();
      Marshal.FreeHGlobal(dbID.pwszName);
      Marshal.FreeHGlobal(dbIDMem);
      dbID.Free();
    }
    // Four bytes per column for the binding statuses that CreateAccessor writes; freed in the
    // outer finally.
    IntPtr statusesMem = Marshal.AllocHGlobal(Columns.Count * 4);
    GCHandle rgBindingsHandle = new GCHandle();
    try {
      try {
        // Zeroing the handle and buffer first lets the catch below and Finish test pData to see
        // whether a buffer was allocated.
        FParamsAccessorData.ExecuteParams.HACCESSOR = ((uint)(0));
        FParamsAccessorData.ExecuteParams.pData = IntPtr.Zero;
        FParamsAccessorData.ExecuteParams.cParamSets = 1;
        Array.Resize(ref FParamsAccessorData.rgBindings, Columns.Count);
        // pObject starts at zero so that cleanup after a failure frees only the objects that were
        // allocated.
        for (i = 0; i <= Columns.Count - 1; i++)
          FParamsAccessorData.rgBindings[i].pObject = IntPtr.Zero;
        // FillBindingForParam adds each column's space to this total. After the loop it is the
        // size of the shared row buffer.
        uint dataBufferSize = 0;
        FBlobList = new Elrevia.Vcl.TObjectList();
        FParamDescs = new Devart.Dac.TParamDescs();
        for (i = 0; i <= Columns.Count - 1; i++) {
          Devart.Sdac.TOLEDBParamDesc paramDesc = new Devart.Sdac.TOLEDBParamDesc();
          try {
            paramDesc.SetName(Columns[i].Name);
            paramDesc.SetDataType(Columns[i].DataType);
            paramDesc.SetParamType(Devart.Dac.TParamDirection.pdInput);
            // Parameter ordinals start at 1, so column i binds as i + 1.
            Devart.Sdac.Units.OLEDBAccessUni.FillBindingForParam(i + 1, paramDesc, FConnection, ref FParamsAccessorData.rgBindings[i], ref dataBufferSize, false, ((Columns[i] as Devart.Sdac.TOLEDBLoaderColumn)).FIsWide);
            FParamsAccessorData.rgBindings[i].eParamIO = ((uint)(0));
            paramDesc.SetSize((int)(FParamsAccessorData.rgBindings[i].cbMaxLen));
            if (paramDesc.GetDataType() == 29)
              paramDesc.SetNull(true);
          }
          finally {
            // The descriptor is added even when setup throws, so FParamDescs still holds it and
            // Finish frees it.
            FParamDescs.Add(paramDesc);
          }
        }
        FParamsAccessorData.ExecuteParams.pData = Marshal.AllocHGlobal((int)(dataBufferSize));
        Devart.Dac.Units.MemUtils.FillChar(FParamsAccessorData.ExecuteParams.pData, (int)(dataBufferSize), 0);
        object accessorObj;
        Devart.Sdac.Units.OLEDBAccessUni.QueryIntf(FIRowsetFastLoad, typeof(IAccessor).TypeHandle, out accessorObj);
        FParamsAccessorData.Accessor = (accessorObj as IAccessor);
        // The binding array is pinned so the raw pointer handed to CreateAccessor stays valid
        // until the finally frees the handle.
        rgBindingsHandle = GCHandle.Alloc(FParamsAccessorData.rgBindings, GCHandleType.Pinned);
        IntPtr rgBindingsPtr = Marshal.UnsafeAddrOfPinnedArrayElement(FParamsAccessorData.rgBindings, 0);
        IntPtr[] paramsBuffers = null;
        for (i = 0; i <= Columns.Count - 1; i++) {
          // eParamIO is 1 only while SaveParamValue runs and goes back to 0 before CreateAccessor.
          FParamsAccessorData.rgBindings[i].eParamIO = ((uint)(1));
          Devart.Sdac.Units.OLEDBAccessUni.SaveParamValue(FParamDescs[i], FParamsAccessorData.rgBindings[i], ref FParamsAccessorData, ref paramsBuffers, FConnection.DBMSPrimaryVer, FConnection.ProviderPrimaryVer);
          FParamsAccessorData.rgBindings[i].eParamIO = ((uint)(0));
        }
        FConnection.Check(FParamsAccessorData.Accessor.CreateAccessor(2, (uint)(Columns.Count), rgBindingsPtr, dataBufferSize, ref FParamsAccessorData.ExecuteParams.HACCESSOR, statusesMem), null, null, IntPtr.Zero);
      }
      catch {
        // On any failure the row buffer and each non-zero pObject are freed and the bindings are
        // emptied before rethrowing.
        if (FParamsAccessorData.ExecuteParams.pData != IntPtr.Zero)
          Marshal.FreeHGlobal(FParamsAccessorData.ExecuteParams.pData);
        FParamsAccessorData.ExecuteParams.pData = IntPtr.Zero;
        if ((FParamsAccessorData.rgBindings != null ? FParamsAccessorData.rgBindings.Length : 0) != 0) {
          for (i = 0; i <= Columns.Count - 1; i++)
            if (FParamsAccessorData.rgBindings[i].pObject != IntPtr.Zero)
              Marshal.FreeHGlobal(FParamsAccessorData.rgBindings[i].pObject);
          FParamsAccessorData.rgBindings = new DBBINDING[0];
        }
        throw;
      }
    }
    finally {
      Marshal.FreeHGlobal(statusesMem);
      // The handle is freed only when GCHandle.Alloc was reached.
      if ((IntPtr)rgBindingsHandle != IntPtr.Zero)
        rgBindingsHandle.Free();
    }
  }
  public override void DoLoad() {
    // Inserts only while FLastRow has not fallen behind FLoadedRows.
    if (FLastRow >= FLoadedRows)
      LoadRow();
  }
  public override void Finish() {
    // The finally clears the accessor, buffer and rowset references and calls Reset even when
    // Commit or ReleaseAccessor throws.
    base.Finish();
    try {
      if (FIRowsetFastLoad != null)
        FConnection.Check(FIRowsetFastLoad.Commit(true), null, null, IntPtr.Zero);
      FBlobList.Free();
      FParamDescs.Free();
      // A non-zero pData shows that Prepare got as far as the accessor setup, so there is a handle
      // to release.
      if (FParamsAccessorData.ExecuteParams.pData != IntPtr.Zero)
        FConnection.Check(FParamsAccessorData.Accessor.ReleaseAccessor(FParamsAccessorData.ExecuteParams.HACCESSOR, IntPtr.Zero), null, null, IntPtr.Zero);
    }
    finally {
      FParamsAccessorData.ExecuteParams.HACCESSOR = 0;
      FParamsAccessorData.Accessor = null;
      if (FParamsAccessorData.ExecuteParams.pData != IntPtr.Zero)
        Marshal.FreeHGlobal(FParamsAccessorData.ExecuteParams.pData);
      FParamsAccessorData.ExecuteParams.pData = IntPtr.Zero;
      FIOpenRowset = null;
      FIRowsetFastLoad = null;
      Reset();
    }
  }
  private static void AppendOption(ref string OptionStr, string Value) {
    // Puts ", " between options only when the string already holds one.
    if (OptionStr != "")
      OptionStr = OptionStr + ", ";
    OptionStr = OptionStr + Value;
  }
}

} // Devart.Sdac

namespace Devart.Sdac
{
public partial class TOLEDBLoaderColumn : Devart.Dac.TCRLoaderColumn {
  /// <summary>
  /// Set by TOLEDBLoader.FillColumn from the field's SubDataType and read by Prepare when binding
  /// the column.
  /// </summary>
  internal bool FIsWide;
  [System.ComponentModel.Browsable(false)]
  public bool IsWide {
    get {
      bool result = FIsWide;
      return result;
    }
    set {
      FIsWide = value;
    }
  }
}

} // Devart.Sdac
