/*
 * Presents the rows of a nested-table collection or an object reference as a navigable dataset.
 * The rows come either from a field of a parent dataset's current record or from a Table or Ref
 * assigned directly. The backing Data object is a TTableData or a TRefData, and the Table and Ref
 * setters swap between them, closing and reopening the dataset as needed. OpenCursor reads the
 * parent field through a one-pointer unmanaged cell holding a GC handle, and a parent scroll event
 * fetches the object again through GetObject. Posting or deleting a child row puts the parent into
 * edit and flags both the parent and its field as modified.
 */
namespace Devart.Odac
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Odac.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Elrevia.Vcl.Units;

[Elrevia.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
public partial class TOraNestedTable : TMemDataSet
{
  #region Class NestedTableClassInfo

  [ComVisible(false), CLSCompliant(false)]
  public partial class NestedTableClassInfo : TMemDataSet.MemDataSetFactory
  {
    /// <summary>
    /// Sole factory object, built by the static constructor; Factory returns this same instance
    /// rather than building a new one.
    /// </summary>
    public static new NestedTableClassInfo Instance;
    public static NestedTableClassInfo Factory => Instance;
    public NestedTableClassInfo()
      : base()
    {
      // Links the factory to the type it produces and to the base dataset factory as its parent.
      FInstanceTypeHandle = typeof(TOraNestedTable).TypeHandle;
      FClassParent = TMemDataSet.MemDataSetFactory.Instance;
    }

    /// <summary>
    /// Builds Instance first and then forces TOraNestedTable's static constructor to run, which in
    /// turn runs the Ora unit's class constructor, so that unit is set up before any instance
    /// exists.
    /// </summary>
    static NestedTableClassInfo()
    {
      Instance = new TOraNestedTable.NestedTableClassInfo();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraNestedTable).TypeHandle);
    }

    /// <summary>
    /// Each call returns a new component owned by Owner; no instance is cached or reused.
    /// </summary>
    public override object CreateInstance(Component Owner)
    {
      object Result;
      Result = new TOraNestedTable(Owner);
      return Result;
    }
  }

  #endregion
  #region Property Getters & Setters

  /// <summary>
  /// Yields the collection only while Data is a TTableData; a TRefData-backed dataset reports a
  /// null Table here.
  /// </summary>
  internal NestedTable GetTable()
  {
    NestedTable Result;
    if (Data is TTableData)
      Result = ((TTableData)Data).Table;
    else
      Result = null;
    return Result;
  }

  /// <summary>
  /// object.Equals stops a reassignment of the same instance from closing the dataset. A real
  /// change closes, unprepares, swaps the backing and restores the previous Active state, so an
  /// open dataset reopens on the new collection. Assigning the same non-null table to an active
  /// standalone dataset only refreshes it.
  /// </summary>
  internal void SetTable(NestedTable Value)
  {
    if (!object.Equals(Value, Table))
    {
      bool FWasActive = Active;
      Close();
      UnPrepare();
      // A TRefData backing is freed and replaced, so after this Ref reads null until it is
      // assigned again.
      if (!(Data is TTableData))
      {
        Data.Free();
        Data = new TTableData();
      }
      ((TTableData)Data).Table = Value;
      Active = FWasActive;
    }
    else
      if (DataSetField == null && Value != null && Active)
      Refresh();
  }

  /// <summary>
  /// Mirrors GetTable: returns null unless Data is a TRefData.
  /// </summary>
  internal OraRef GetRef()
  {
    OraRef Result;
    if (Data is TRefData)
      Result = ((TRefData)Data).Ref;
    else
      Result = null;
    return Result;
  }

  /// <summary>
  /// Unlike SetTable, the dataset is closed only when the reference is cleared or the backing has
  /// to change kind, and it is not reopened afterwards. When Data is already a TRefData and the new
  /// value is non-null, the reference is swapped in place and an open dataset is refreshed.
  /// </summary>
  internal void SetRef(OraRef Value)
  {
    if (!object.Equals(Value, Ref))
    {
      if ((Value == null) || !(Data is TRefData))
      {
        Close();
        UnPrepare();
        if (!(Data is TRefData))
        {
          Data.Free();
          Data = new TRefData();
        }
      }
      ((TRefData)Data).Ref = Value;
      // After a Close above Active is false, so the refresh only happens on the in-place swap
      // path.
      if (Value != null && Active)
        Refresh();
    }
  }

  #endregion
  #region Virtual Method Call Methods

  /// <summary>
  /// New instances therefore start with a TTableData backing, and Ref stays null until SetRef
  /// replaces it.
  /// </summary>
  protected internal override void CreateIRecordSet()
  {
    SetIRecordSet(new TTableData());
  }

  /// <summary>
  /// With a DataSetField, the parent is opened and its current record's field is read into Table or
  /// Ref before the base opens the cursor. A standalone dataset must already hold a Table or Ref,
  /// or the open fails.
  /// </summary>
  protected internal override void OpenCursor(bool InfoQuery)
  {
    TData ParentData;
    TFieldDesc FieldDesc;
    bool ForwardOnly;
    // The cell holds exactly one pointer and is zeroed first, so it never holds stale memory when
    // GetField leaves it untouched.
    IntPtr TempBuffer = Marshal.AllocHGlobal(IntPtr.Size);
    Marshal.WriteIntPtr(TempBuffer, System.IntPtr.Zero);
    IntPtr ParentBuffer = IntPtr.Zero;
    bool IsBlank = false;
    try
    {
      if (DataSetField != null)
      {
        // Cached in a field because DoBeforeInsert, GetCanModify and DataEvent read the parent
        // later without looking it up again.
        FParentDataSet = DataSetField.DataSet as TMemDataSet;
        OpenParentDataSet(FParentDataSet);
        // Only these two parent kinds expose their TData; any other parent leaves ParentData null,
        // and the field lookup is skipped.
        if (FParentDataSet is TOraDataSet)
          ParentData = ((TOraDataSet)FParentDataSet).GetData();
        else if (FParentDataSet is TOraNestedTable)
          ParentData = ((TOraNestedTable)FParentDataSet).Data;
        else
          ParentData = null;
        if (ParentData != null)
        {
          FieldDesc = ParentData.FieldByName(DataSetField.FieldName);
          // Only field types 16 and 18 are accepted for a child dataset; every other type raises
          // SNeedObjectType.
          switch (FieldDesc.DataType)
          {
            case 16:
              break;
            case 18:
              break;
            default:
              Db.DatabaseError(OraConsts.SNeedObjectType, null);
              break;
          }
          // An inactive or browsing parent has no active buffer to borrow, so a temporary record
          // buffer is allocated and filled from the parent's data.
          switch (FParentDataSet.State)
          {
            case TDataSetState.dsInactive:
            case TDataSetState.dsBrowse:
              ParentData.AllocRecBuf(ref ParentBuffer);
              try
              {
                // A parent still at Bof has fetched nothing, so the next record is fetched;
                // otherwise the current record is read again. If that leaves Bof or Eof true, no
                // record exists and Table and Ref are left as they are.
                ForwardOnly = ParentData.Bof;
                if (ForwardOnly)
                  ParentData.GetNextRecord(ParentBuffer);
                else
                  ParentData.GetRecord(ParentBuffer);
                if (!ParentData.Eof && !ParentData.Bof)
                {
                  // After a forward fetch the parent's position is reset to the start, so its own
                  // later navigation is not shifted by this read.
                  if (ForwardOnly)
                    ParentData.SetToBegin();
                  ParentData.GetField(FieldDesc.FieldNo, ParentBuffer, TempBuffer, ref IsBlank);
                  // The cell now holds a GC handle; its target is cast to the collection or
                  // reference type chosen by the field's declared type, and the cast gives null on
                  // a mismatch.
                  if (DataSetField.DataType == TFieldType.ftDataSet)
                    Table = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBuffer)) as NestedTable;
                  else
                    Ref = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBuffer)) as OraRef;
                }
              }
              finally
              {
                // Freed in finally so the temporary buffer is released even when GetField or the
                // cast path throws.
                ParentData.FreeRecBuf(ParentBuffer);
              }
              break;
            // A parent in edit, insert or another state exposes its active buffer, so unposted
            // values of the current parent row are read directly.
            default:
              if (FParentDataSet is TOraNestedTable
                ? ((TOraNestedTable)FParentDataSet).GetActiveRecBuf(ref ParentBuffer)
                : (FParentDataSet as TOraDataSet).GetActiveRecBuf(ref ParentBuffer))
              {
                ParentData.GetField(FieldDesc.FieldNo, ParentBuffer, TempBuffer, ref IsBlank);
                if (DataSetField.DataType == TFieldType.ftDataSet)
                  Table = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBuffer)) as NestedTable;
                else
                  Ref = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBuffer)) as OraRef;
              }
              break;
          }
          // When the parent field yielded no object, an empty one is built from the field's object
          // type so the dataset can still open with its structure; an object type of 18 gives a
          // collection, any other gives a reference.
          if (Table == null && Ref == null)
          {
            if (FieldDesc.ObjectType.DataType == 18)
            {
              Table = new NestedTable(FieldDesc.ObjectType as OraObjectType);
              Table.Release();
            }
            else
            {
              Ref = new OraRef(FieldDesc.ObjectType as OraObjectType);
              Ref.Release();
            }
          }
        }
        // Child field definitions follow the parent's HiddenFields setting.
        FieldDefs.HiddenFields = FParentDataSet.FieldDefs.HiddenFields;
      }

      if ((DataSetField == null) && (Table == null) && (Ref == null))
        Db.DatabaseError(OraConsts.SMissingDataSetField, this);
    }
    finally
    {
      // The unmanaged cell is released before base.OpenCursor runs, so the base never sees it.
      Marshal.FreeHGlobal(TempBuffer);
    }
    base.OpenCursor(InfoQuery);
  }

  /// <summary>
  /// Base close runs first; a child then drops its object so the next open reads it again from the
  /// parent's current record, while a standalone dataset keeps what was assigned.
  /// </summary>
  protected internal override void CloseCursor()
  {
    base.CloseCursor();
    if (DataSetField != null)
    {
      Table = null;
      Ref = null;
    }
  }

  /// <summary>
  /// Base field definitions are built only when an object is present. FieldNoOfs becomes 2 when the
  /// object field is not exposed and the first field has type 15; for example, a standalone table
  /// whose first field is type 15 gets 2. With IncludeObjectField set, or any other first field, it
  /// is 1.
  /// </summary>
  protected internal override void CreateFieldDefs()
  {
    if (Table != null || Ref != null)
      base.CreateFieldDefs();
    if (DataSetField == null || !DataSetField.IncludeObjectField)
      if (Data.FieldCount > 0)
      {
        if (Data.Fields[0].DataType == 15)
        {
          FieldNoOfs = 2;
          // Returning here keeps the final assignment from overwriting the offset of 2.
          return;
        }
      }
     FieldNoOfs = 1;
  }

  #endregion
  #region Changed Methods

  /// <summary>
  /// After a child row is posted, the parent enters edit and both the parent dataset and its field
  /// are flagged modified, so the change stays attached to the parent record. The parent must be a
  /// TOraNestedTable or TOraDataSet for the direct cast to succeed.
  /// </summary>
  protected internal override void DoAfterPost()
  {
    base.DoAfterPost();
    if (DataSetField != null)
    {
      DataSetField.DataSet.Edit();
      if (DataSetField.DataSet is TOraNestedTable)
        ((TOraNestedTable)DataSetField.DataSet).SetModified(true);
      else
        ((TOraDataSet)DataSetField.DataSet).SetModified(true);
      if (DataSetField is TOraDataSetField)
        ((TOraDataSetField)DataSetField).Modified = true;
      else
        if (DataSetField is TOraReferenceField)
        ((TOraReferenceField)DataSetField).Modified = true;
    }
    // A posted row means the collection now has content, so it is no longer marked null.
    if (Table != null)
      Table.IsNull = false;
  }

  /// <summary>
  /// Inserting into a collection while the parent row is itself being inserted posts the parent
  /// first, so the parent row exists before child rows are added. Reference fields skip this step.
  /// </summary>
  protected internal override void DoBeforeInsert()
  {
    base.DoBeforeInsert();
    if (DataSetField != null)
      if (DataSetField.DataType == TFieldType.ftDataSet && FParentDataSet.State == TDataSetState.dsInsert)
        FParentDataSet.Post();
  }

  /// <summary>
  /// Same flagging as DoAfterPost, done before the delete so the parent is already in edit when the
  /// row goes away.
  /// </summary>
  protected internal override void DoBeforeDelete()
  {
    base.DoBeforeDelete();
    if (DataSetField != null)
    {
      DataSetField.DataSet.Edit();
      if (DataSetField.DataSet is TOraNestedTable)
        ((TOraNestedTable)DataSetField.DataSet).SetModified(true);
      else
        ((TOraDataSet)DataSetField.DataSet).SetModified(true);
      if (DataSetField is TOraDataSetField)
        ((TOraDataSetField)DataSetField).Modified = true;
      else
        if (DataSetField is TOraReferenceField)
        ((TOraReferenceField)DataSetField).Modified = true;
    }
  }

  /// <summary>
  /// Reference children are always read-only, and collection children follow the parent's
  /// CanModify. A standalone dataset is writable only with a Table assigned, so a Ref-backed
  /// standalone dataset is read-only.
  /// </summary>
  protected internal override bool GetCanModify()
  {
    bool Result;
    if (DataSetField != null)
      if (DataSetField.DataType == TFieldType.ftReference)
        Result = false;
      else
        Result = FParentDataSet.CanModify;
    else
      Result = Table != null;
    return Result;
  }

  /// <summary>
  /// Detaching clears both objects. Attaching to a TCustomDADataSet copies its TrimFixedChar option
  /// into Data, so fixed-length text is trimmed the same way as in the parent.
  /// </summary>
  protected internal override void SetDataSetField(TDataSetField Value)
  {
    base.SetDataSetField(Value);
    if (Value == null)
    {
      Table = null;
      Ref = null;
    }
    else
      if (Value.DataSet is TCustomDADataSet && Data != null)
      Data.TrimFixedChar = ((TCustomDADataSet)Value.DataSet).Options.TrimFixedChar;
  }

  /// <summary>
  /// On a parent scroll, the object is fetched again from the parent's new current record and
  /// assigned through the Table or Ref setter, which reopens or refreshes this dataset. Every
  /// event, including the scroll, is then passed on to the base.
  /// </summary>
  protected internal override void DataEvent(TDataEvent Event, object Info)
  {
    if (Event == TDataEvent.deParentScroll)
      if (DataSetField.DataType == TFieldType.ftDataSet)
      {
        if (FParentDataSet is TOraNestedTable)
          Table = ((TOraNestedTable)FParentDataSet).GetObject(DataSetField.FieldName) as NestedTable;
        else
          Table = ((TOraDataSet)FParentDataSet).GetObject(DataSetField.FieldName) as NestedTable;
      }
      else
        if (FParentDataSet is TOraNestedTable)
        Ref = ((TOraNestedTable)FParentDataSet).GetObject(DataSetField.FieldName) as OraRef;
      else
        Ref = ((TOraDataSet)FParentDataSet).GetObject(DataSetField.FieldName) as OraRef;
    base.DataEvent(Event, Info);
  }

  #endregion
  #region Inherited Members

  /// <summary>
  /// Supplies the type map the base uses when translating field data types.
  /// </summary>
  protected internal override TDataTypesMap.DataTypesMapFactory GetDataTypesMap()
  {
    TDataTypesMap.DataTypesMapFactory Result;
    Result = TOraDataTypesMap.OraDataTypesMapClassInfo.Instance;
    return Result;
  }

  /// <summary>
  /// Field classes are chosen by the Ora unit's GetODACFieldClass, so this dataset creates the same
  /// field classes as the rest of the unit.
  /// </summary>
  protected internal override TField.FieldClass GetFieldClass(TFieldType FieldType)
  {
    TField.FieldClass Result;
    Result = Ora.GetODACFieldClass(FieldType);
    return Result;
  }

  #endregion
  /// <summary>
  /// ObjectView is turned on before the backing is created; CreateIRecordSet then gives the table
  /// backing.
  /// </summary>
  public TOraNestedTable(Component Owner)
    : base(Owner)
  {
    ObjectView = true;
    CreateIRecordSet();
  }

  /// <summary>
  /// Returns the object held in the named field of the active record, or null when there is no
  /// active record. Types 15 to 18 are accepted and any other raises SNeedObjectType. Child
  /// datasets call this from DataEvent when this dataset is their parent.
  /// </summary>
  public OraDbObject GetObject(string FieldName)
  {
    TFieldDesc FieldDesc;
    OraDbObject Result;
    bool IsBlank = false;
    IntPtr RecBuf = IntPtr.Zero;
    // Same one-pointer zeroed cell as in OpenCursor; GetField writes a GC handle into it that is
    // then resolved to the object.
    IntPtr TempBuffer = Marshal.AllocHGlobal(IntPtr.Size);
    Marshal.WriteIntPtr(TempBuffer, System.IntPtr.Zero);
    try
    {
      if (GetActiveRecBuf(ref RecBuf))
      {
        FieldDesc = Data.FieldByName(FieldName);
        switch (FieldDesc.DataType)
        {
          case 15:
          case 16:
          case 17:
          case 18:
            break;
          default:
            Db.DatabaseError(OraConsts.SNeedObjectType, null);
            break;
        }
        Data.GetField(FieldDesc.FieldNo, RecBuf, TempBuffer, ref IsBlank);
        Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(TempBuffer)) as OraDbObject;
      }
      else
        Result = null;
    }
    finally
    {
      // Freed in finally so the cell is released even when FieldByName or the type check raises.
      Marshal.FreeHGlobal(TempBuffer);
    }
    return Result;
  }

  #region Properties Redefinition

  /// <summary>
  /// Hidden from the designer; it is set in code and routed through SetTable, with all of its close
  /// and reopen behaviour.
  /// </summary>
  [Browsable(false)]
  public NestedTable Table
  {
    get { return GetTable(); }
    set { SetTable(value); }
  }

  /// <summary>
  /// Hidden from the designer; assignments go through SetRef.
  /// </summary>
  [Browsable(false)]
  public OraRef Ref
  {
    get { return GetRef(); }
    set { SetRef(value); }
  }

  /// <summary>
  /// Redeclared so the designer shows it; assignment still goes through the base, which calls the
  /// SetDataSetField override above.
  /// </summary>
  [Browsable(true)]
  public TDataSetField DataSetField
  {
    get { return base.DataSetField; }
    set { base.DataSetField = value; }
  }

  /// <summary>
  /// This and the following properties republish base members with designer attributes; reads and
  /// writes pass straight through to the base.
  /// </summary>
  [DefaultValue((short)0)]
  [Browsable(true)]
  public bool Active
  {
    get { return base.Active; }
    set { base.Active = value; }
  }

  [DefaultValue((short)(-1))]
  [Browsable(true)]
  public bool AutoCalcFields
  {
    get { return base.AutoCalcFields; }
    set { base.AutoCalcFields = value; }
  }

  [DefaultValue((short)0)]
  [Browsable(true)]
  public bool Filtered
  {
    get { return base.Filtered; }
    set { base.Filtered = value; }
  }

  [Browsable(true)]
  public string Filter
  {
    get { return base.Filter; }
    set { base.Filter = value; }
  }

  [DefaultValue((short)0)]
  [Browsable(true)]
  public TFilterOptions FilterOptions
  {
    get { return base.FilterOptions; }
    set { base.FilterOptions = value; }
  }

  [Browsable(true)]
  public string IndexFieldNames
  {
    get { return base.IndexFieldNames; }
    set { base.IndexFieldNames = value; }
  }

  [DefaultValue((short)(-1))]
  [Browsable(true)]
  public bool ObjectView
  {
    get { return base.ObjectView; }
    set { base.ObjectView = value; }
  }

  /// <summary>
  /// Each event below has get_/set_ methods and add/remove accessors that forward to the base
  /// event. All of them are marked Synchronized, so each takes the instance lock while running.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeOpen()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeOpen();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeOpen(TDataSetNotifyEvent Value)
  {
    base.set_BeforeOpen(Value);
  }

  /// <summary>
  /// Handlers added here are stored in the base event, so adding through either the base or this
  /// class reaches the same list.
  /// </summary>
  new public event TDataSetNotifyEvent BeforeOpen
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeOpen += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeOpen -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterOpen()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterOpen();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterOpen(TDataSetNotifyEvent Value)
  {
    base.set_AfterOpen(Value);
  }

  new public event TDataSetNotifyEvent AfterOpen
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterOpen += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterOpen -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeClose()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeClose();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeClose(TDataSetNotifyEvent Value)
  {
    base.set_BeforeClose(Value);
  }

  new public event TDataSetNotifyEvent BeforeClose
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeClose += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeClose -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterClose()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterClose();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterClose(TDataSetNotifyEvent Value)
  {
    base.set_AfterClose(Value);
  }

  new public event TDataSetNotifyEvent AfterClose
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterClose += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterClose -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeInsert()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeInsert();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeInsert(TDataSetNotifyEvent Value)
  {
    base.set_BeforeInsert(Value);
  }

  new public event TDataSetNotifyEvent BeforeInsert
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeInsert += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeInsert -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterInsert()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterInsert();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterInsert(TDataSetNotifyEvent Value)
  {
    base.set_AfterInsert(Value);
  }

  new public event TDataSetNotifyEvent AfterInsert
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterInsert += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterInsert -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeEdit()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeEdit();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeEdit(TDataSetNotifyEvent Value)
  {
    base.set_BeforeEdit(Value);
  }

  new public event TDataSetNotifyEvent BeforeEdit
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeEdit += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeEdit -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterEdit()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterEdit();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterEdit(TDataSetNotifyEvent Value)
  {
    base.set_AfterEdit(Value);
  }

  new public event TDataSetNotifyEvent AfterEdit
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterEdit += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterEdit -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforePost()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforePost();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforePost(TDataSetNotifyEvent Value)
  {
    base.set_BeforePost(Value);
  }

  new public event TDataSetNotifyEvent BeforePost
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforePost += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforePost -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterPost()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterPost();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterPost(TDataSetNotifyEvent Value)
  {
    base.set_AfterPost(Value);
  }

  new public event TDataSetNotifyEvent AfterPost
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterPost += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterPost -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeCancel()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeCancel();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeCancel(TDataSetNotifyEvent Value)
  {
    base.set_BeforeCancel(Value);
  }

  new public event TDataSetNotifyEvent BeforeCancel
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeCancel += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeCancel -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterCancel()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterCancel();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterCancel(TDataSetNotifyEvent Value)
  {
    base.set_AfterCancel(Value);
  }

  new public event TDataSetNotifyEvent AfterCancel
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterCancel += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterCancel -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeDelete()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeDelete();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeDelete(TDataSetNotifyEvent Value)
  {
    base.set_BeforeDelete(Value);
  }

  new public event TDataSetNotifyEvent BeforeDelete
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeDelete += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeDelete -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterDelete()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterDelete();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterDelete(TDataSetNotifyEvent Value)
  {
    base.set_AfterDelete(Value);
  }

  new public event TDataSetNotifyEvent AfterDelete
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterDelete += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterDelete -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeScroll()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeScroll();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeScroll(TDataSetNotifyEvent Value)
  {
    base.set_BeforeScroll(Value);
  }

  new public event TDataSetNotifyEvent BeforeScroll
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeScroll += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeScroll -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterScroll()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterScroll();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterScroll(TDataSetNotifyEvent Value)
  {
    base.set_AfterScroll(Value);
  }

  new public event TDataSetNotifyEvent AfterScroll
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterScroll += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterScroll -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_OnCalcFields()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_OnCalcFields();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnCalcFields(TDataSetNotifyEvent Value)
  {
    base.set_OnCalcFields(Value);
  }

  new public event TDataSetNotifyEvent OnCalcFields
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnCalcFields += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnCalcFields -= value;
    }

  }
  /// <summary>
  /// Error events use TDataSetErrorEvent rather than the notify type, but they forward to the base
  /// in the same way.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetErrorEvent get_OnDeleteError()
  {
    TDataSetErrorEvent Result;
    Result = base.get_OnDeleteError();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnDeleteError(TDataSetErrorEvent Value)
  {
    base.set_OnDeleteError(Value);
  }

  new public event TDataSetErrorEvent OnDeleteError
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnDeleteError += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnDeleteError -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetErrorEvent get_OnEditError()
  {
    TDataSetErrorEvent Result;
    Result = base.get_OnEditError();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnEditError(TDataSetErrorEvent Value)
  {
    base.set_OnEditError(Value);
  }

  new public event TDataSetErrorEvent OnEditError
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnEditError += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnEditError -= value;
    }

  }
  /// <summary>
  /// The filter event uses its own handler type; it forwards to the base like the others.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TFilterRecordEvent get_OnFilterRecord()
  {
    TFilterRecordEvent Result;
    Result = base.get_OnFilterRecord();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnFilterRecord(TFilterRecordEvent Value)
  {
    base.set_OnFilterRecord(Value);
  }

  new public event TFilterRecordEvent OnFilterRecord
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnFilterRecord += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnFilterRecord -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_OnNewRecord()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_OnNewRecord();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnNewRecord(TDataSetNotifyEvent Value)
  {
    base.set_OnNewRecord(Value);
  }

  new public event TDataSetNotifyEvent OnNewRecord
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnNewRecord += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnNewRecord -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetErrorEvent get_OnPostError()
  {
    TDataSetErrorEvent Result;
    Result = base.get_OnPostError();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_OnPostError(TDataSetErrorEvent Value)
  {
    base.set_OnPostError(Value);
  }

  new public event TDataSetErrorEvent OnPostError
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.OnPostError += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.OnPostError -= value;
    }

  }
  /// <summary>
  /// The refresh events follow the same forwarding pattern, including the Synchronized attribute.
  /// </summary>
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_AfterRefresh()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_AfterRefresh();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_AfterRefresh(TDataSetNotifyEvent Value)
  {
    base.set_AfterRefresh(Value);
  }

  new public event TDataSetNotifyEvent AfterRefresh
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.AfterRefresh += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.AfterRefresh -= value;
    }

  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  new public TDataSetNotifyEvent get_BeforeRefresh()
  {
    TDataSetNotifyEvent Result;
    Result = base.get_BeforeRefresh();
    return Result;
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  new public void set_BeforeRefresh(TDataSetNotifyEvent Value)
  {
    base.set_BeforeRefresh(Value);
  }

  new public event TDataSetNotifyEvent BeforeRefresh
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add
    {
      base.BeforeRefresh += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    remove
    {
      base.BeforeRefresh -= value;
    }

  }
  #endregion
  /// <summary>
  /// Runs the Ora unit's class constructor before this type is first used, so the unit's shared
  /// state is ready for GetFieldClass and the type map.
  /// </summary>
  static TOraNestedTable()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
  }

}

} // Devart.Odac
