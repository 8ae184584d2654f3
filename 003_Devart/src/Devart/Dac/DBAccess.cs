/*
 * Holds two component types of a data-access layer: an options object owned by a dataset, and a
 * dataset that lists database metadata. TDADataSetOptions keeps each option in a field. Many of
 * its setters push the new value at once to the owning dataset, its record set or its command, and
 * several refuse to run while the owner is open. TDAMetaData binds to a connection and an optional
 * transaction. It opens by asking a connection-supplied metadata object for a record set of the
 * chosen kind, filtered by restriction strings. Each type has a nested class-reference type with a
 * shared instance and a CreateInstance factory.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac {

  //TDADataSetOptions

	public partial class TDADataSetOptions: MarshalByRefObject, IPersistentObject 
	{
	  /// <summary>
	  /// The dataset these options belong to. Most setters dereference it, so it must be assigned
	  /// before any property is set, which is why the constructor assigns it first.
	  /// </summary>
	  protected internal TCustomDADataSet FOwner;
	  protected internal bool FAutoPrepare;
	  protected internal bool FDefaultValues;
	  protected internal bool FEnableBCD;
	  protected internal bool FEnableFMTBCD;
	  protected internal bool FExtendedFieldsInfo;
	  protected internal bool FFieldsOrigin;
	  protected internal bool FFlatBuffers;
	  protected internal bool FFullRefresh;
	  protected internal bool FLocalMasterDetail;
	  protected internal bool FLongStrings;
	  protected internal bool FNumberRange;
	  protected internal bool FPrepareUpdateSQL;
	  protected internal bool FQueryRecCount;
	  protected internal bool FQuoteNames;
	  protected internal bool FRemoveOnRefresh;
	  protected internal bool FRequiredFields;
	  protected internal bool FReturnParams;
	  protected internal bool FSetEmptyStrToNull;
	  protected internal bool FSetFieldsReadOnly;
	  protected internal bool FStrictUpdate;
	  protected internal bool FTrimFixedChar;
	  protected internal bool FTrimVarChar;
	  protected internal bool FUpdateAllFields;
	  /// <summary>
	  /// Number of updates sent per batch. The constructor sets it to 1, and nothing here checks
	  /// its range.
	  /// </summary>
	  protected internal int FUpdateBatchSize;

	  /// <summary>
	  /// Acts only on a real change. Copies the flag to the owner's local-constraint flag and marks
	  /// field definitions stale. If the owner is open they are rebuilt at once; otherwise they
	  /// only stay marked stale.
	  /// </summary>
	  internal void SetRequiredFields(bool Value)
	  {
	    if (FRequiredFields != Value)
	    {
	      FRequiredFields = Value;
	      FOwner.FLocalConstraints = FRequiredFields;
	      FOwner.FieldDefs.Updated = false;
	      
	      if (FOwner.Active)
	        FOwner.FieldDefs.Update();
	    }
	  }

	  /// <summary>
	  /// Has no change check: the value is always mirrored into the owner's own flag.
	  /// </summary>
	  internal void SetNumberRange(bool Value)
	  {
	    FNumberRange = Value;
	    FOwner.FNumberRange = FNumberRange;
	  }

	  /// <summary>
	  /// If the owner has no data object yet, only the field is set. TrimVarChar and
	  /// SetEmptyStrToNull follow the same pattern.
	  /// </summary>
	  internal void SetTrimFixedChar(bool Value)
	  {
	    FTrimFixedChar = Value;
	    
	    if (FOwner.Data != null)
	      FOwner.Data.TrimFixedChar = FTrimFixedChar;
	  }

	  internal void SetTrimVarChar(bool Value)
	  {
	    FTrimVarChar = Value;
	    
	    if (FOwner.Data != null)
	      FOwner.Data.TrimVarChar = FTrimVarChar;
	  }

	  internal void SetSetEmptyStrToNull(bool Value)
	  {
	    FSetEmptyStrToNull = Value;
	    
	    if (FOwner.Data != null)
	      FOwner.Data.SetEmptyStrToNull = FSetEmptyStrToNull;
	  }

	  /// <summary>
	  /// CheckInactive rejects the call while the owner is open, with no change check, so even
	  /// setting the current value fails on an open dataset. The record set, when present, gets the
	  /// value under a numeric property code, and field definitions are marked stale.
	  /// </summary>
	  internal void SetLongStrings(bool Value)
	  {
	    FOwner.CheckInactive();
	    FLongStrings = Value;
	    
	    if (FOwner.FIRecordSet != null)
	      FOwner.FIRecordSet.SetProp(25, FLongStrings);
	      
	    FOwner.FieldDefs.Updated = false;
	  }

	  /// <summary>
	  /// On a real change, unprepares the owner before storing the flag, so a statement prepared
	  /// under the old setting is not kept.
	  /// </summary>
	  internal void SetAutoPrepare(bool Value)
	  {
	    if (FAutoPrepare != Value)
	    {
	      FOwner.UnPrepare();
	      FAutoPrepare = Value;
	    }
	  }

	  /// <summary>
	  /// Like LongStrings, it checks inactivity without comparing values first and forwards to the
	  /// record set when one exists.
	  /// </summary>
	  internal void SetFlatBuffers([In] bool Value)
	  {
	    FOwner.CheckInactive();
	    FFlatBuffers = Value;
	    
	    if (FOwner.FIRecordSet != null)
	      FOwner.FIRecordSet.SetProp(27, Value);
	  }

	  /// <summary>
	  /// The delay is stored on the owner, not in this class, so both accessors go through FOwner.
	  /// </summary>
	  internal int GetDetailDelay()
	  {
	    int Result = FOwner.DetailDelay;
	    return Result;
	  }

	  internal void SetDetailDelay(int Value)
	  {
	    FOwner.DetailDelay = Value;
	  }

	  /// <summary>
	  /// On a real change, requires a closed owner, stores the flag, then refreshes the owner's
	  /// local detail filter. Only switching on also reassembles the SQL text.
	  /// </summary>
	  internal void SetLocalMasterDetail(bool Value)
	  {
	    if (Value != FLocalMasterDetail)
	    {
	      FOwner.CheckInactive();
	      FLocalMasterDetail = Value;
	      FOwner.SetLocalDetailFilter();
	      
	      if (Value)
	        FOwner.AssembleSQL();
	    }
	  }

	  /// <summary>
	  /// Like DetailDelay, this value lives on the owner rather than in a field here.
	  /// </summary>
	  internal bool GetCacheCalcFields()
	  {
	    bool Result = FOwner.FCacheCalcFields;
	    return Result;
	  }

	  /// <summary>
	  /// Compares through the CacheCalcFields property, which reads the owner's field, and requires
	  /// a closed owner only when the value actually changes.
	  /// </summary>
	  internal void SetCacheCalcFields(bool Value)
	  {
	    if (CacheCalcFields != Value)
	    {
	      FOwner.CheckInactive();
	      FOwner.FCacheCalcFields = Value;
	    }
	  }
	  
	  /// <summary>
	  /// Has no CheckInactive, so it can change on an open dataset. When a command exists, it
	  /// receives the value and the owner is told its master-detail properties changed; without a
	  /// command only the field is set.
	  /// </summary>
	  internal void SetQuoteNames(bool Value)
	  {
	    if (QuoteNames != Value)
	    {
	      FQuoteNames = Value;
	      
	      if (FOwner.FICommand != null)
	      {
	        FOwner.FICommand.SetProp(34, Value);
	        FOwner.MDPropertiesChanged();
	      }
	    }
	  }

	  /// <summary>
	  /// Same pattern as DefaultValues and ExtendedFieldsInfo: act only on change, require a closed
	  /// owner, store the flag, forward it to the record set if one exists.
	  /// </summary>
	  internal void SetFieldsOrigin(bool Value)
	  {
	    if (FFieldsOrigin != Value)
	    {
	      FOwner.CheckInactive();
	      FFieldsOrigin = Value;
	      
	      if (FOwner.FIRecordSet != null)
	        FOwner.FIRecordSet.SetProp(53, Value);
	    }
	  }

	  internal void SetDefaultValues(bool Value)
	  {
	    if (FDefaultValues != Value)
	    {
	      FOwner.CheckInactive();
	      FDefaultValues = Value;
	      
	      if (FOwner.FIRecordSet != null)
	        FOwner.FIRecordSet.SetProp(52, Value);
	    }
	  }

	  internal void SetExtendedFieldsInfo(bool Value)
	  {
	    if (FExtendedFieldsInfo != Value)
	    {
	      FOwner.CheckInactive();
	      FExtendedFieldsInfo = Value;
	      
	      if (FOwner.FIRecordSet != null)
	        FOwner.FIRecordSet.SetProp(51, Value);
	    }
	  }

	  /// <summary>
	  /// EnableBCD and EnableFMTBCD forward to the command rather than the record set, still only
	  /// on change and only with a closed owner.
	  /// </summary>
	  internal void SetEnableBCD(bool Value)
	  {
	    if (FEnableBCD != Value)
	    {
	      FOwner.CheckInactive();
	      FEnableBCD = Value;
	      
	      if (FOwner.FICommand != null)
	        FOwner.FICommand.SetProp(41, Value);
	    }
	  }

	  internal void SetEnableFMTBCD(bool Value)
	  {
	    if (FEnableFMTBCD != Value)
	    {
	      FOwner.CheckInactive();
	      FEnableFMTBCD = Value;
	      
	      if (FOwner.FICommand != null)
	        FOwner.FICommand.SetProp(42, Value);
	    }
	  }

	  /// <summary>
	  /// Copies through Dest's public properties, so every destination setter runs with its own
	  /// checks. For example, LongStrings and FlatBuffers always call CheckInactive, so copying
	  /// into options whose owner is open raises. DetailDelay and CacheCalcFields carry owner-held
	  /// values over to Dest's owner. Any other target type falls back to the persistent helper.
	  /// </summary>
	  protected internal 
	  virtual void AssignTo(MarshalByRefObject Dest)
	  {
	    if (Dest is TDADataSetOptions)
	    {
	        (Dest as TDADataSetOptions).SetFieldsReadOnly = SetFieldsReadOnly;
	        (Dest as TDADataSetOptions).RequiredFields = RequiredFields;
	        (Dest as TDADataSetOptions).StrictUpdate = StrictUpdate;
	        (Dest as TDADataSetOptions).NumberRange = NumberRange;
	        (Dest as TDADataSetOptions).QueryRecCount = QueryRecCount;
	        (Dest as TDADataSetOptions).AutoPrepare = AutoPrepare;
	        (Dest as TDADataSetOptions).ReturnParams = ReturnParams;
	        (Dest as TDADataSetOptions).TrimFixedChar = TrimFixedChar;
	        (Dest as TDADataSetOptions).LongStrings = LongStrings;
	        (Dest as TDADataSetOptions).FlatBuffers = FlatBuffers;
	        (Dest as TDADataSetOptions).RemoveOnRefresh = RemoveOnRefresh;
	        (Dest as TDADataSetOptions).QuoteNames = QuoteNames;
	        (Dest as TDADataSetOptions).DetailDelay = DetailDelay;
	        (Dest as TDADataSetOptions).LocalMasterDetail = LocalMasterDetail;
	        (Dest as TDADataSetOptions).CacheCalcFields = CacheCalcFields;
	        (Dest as TDADataSetOptions).FieldsOrigin = FieldsOrigin;
	        (Dest as TDADataSetOptions).DefaultValues = DefaultValues;
	        (Dest as TDADataSetOptions).UpdateBatchSize = UpdateBatchSize;
	        (Dest as TDADataSetOptions).UpdateAllFields = UpdateAllFields;
	        (Dest as TDADataSetOptions).FullRefresh = FullRefresh;
	        (Dest as TDADataSetOptions).TrimVarChar = TrimVarChar;
	        (Dest as TDADataSetOptions).SetEmptyStrToNull = SetEmptyStrToNull;
	        (Dest as TDADataSetOptions).PrepareUpdateSQL = PrepareUpdateSQL;
	        (Dest as TDADataSetOptions).ExtendedFieldsInfo = ExtendedFieldsInfo;
	        (Dest as TDADataSetOptions).EnableBCD = EnableBCD;
	        (Dest as TDADataSetOptions).EnableFMTBCD = EnableFMTBCD;
	    }
	    else
	      TPersistentHelper.AssignTo(this, Dest);
	  }

	  /// <summary>
	  /// Routes the interface call to the virtual method so subclass overrides are honoured.
	  /// </summary>
	  void IPersistentObject.AssignTo(MarshalByRefObject Dest)
	  {
	    AssignTo(Dest);
	  }

	    /// <summary>
	    /// FullRefresh is plain storage with no side effects. The properties below it wrap setters
	    /// that forward to the owner.
	    /// </summary>
	    protected internal bool FullRefresh { get {return FFullRefresh;} set {FFullRefresh = value;}  }
	    protected internal bool TrimVarChar { get {return FTrimVarChar;} set {SetTrimVarChar(value);}  }
	    protected internal bool SetEmptyStrToNull { get {return FSetEmptyStrToNull;} set {SetSetEmptyStrToNull(value);}  }
	    protected internal bool ExtendedFieldsInfo { get {return FExtendedFieldsInfo;} set {SetExtendedFieldsInfo(value);}  }
	    protected internal bool EnableBCD { get {return FEnableBCD;} set {SetEnableBCD(value);}  }
	    protected internal bool EnableFMTBCD { get {return FEnableFMTBCD;} set {SetEnableFMTBCD(value);}  }

	      
	  /// <summary>
	  /// FOwner is assigned before the defaults because the setters use it. Setting LongStrings and
	  /// FlatBuffers calls CheckInactive, so the owner must be closed when its options are created.
	  /// RequiredFields = true changes the default false, so it also turns on the owner's local
	  /// constraints.
	  /// </summary>
	  public TDADataSetOptions(TCustomDADataSet Owner)
	  {
	    TPersistentHelper.Create(this);
	    FOwner = Owner;
	    SetFieldsReadOnly = true;
	    RequiredFields = true;
	    StrictUpdate = true;
	    TrimFixedChar = true;
	    LongStrings = true;
	    FlatBuffers = false;
	    RemoveOnRefresh = true;
	    UpdateBatchSize = 1;
	  }

	  [Browsable(false)]
	  public bool SetFieldsReadOnly 
	  {
	    get 
	    {
	      return FSetFieldsReadOnly;
	    }
	    set 
	    {
	      FSetFieldsReadOnly = value;
	    }
	  }
	  
	  /// <summary>
	  /// The setter goes through SetRequiredFields so the owner's constraints and field definitions
	  /// follow the flag.
	  /// </summary>
	  [Browsable(false)]
	  public bool RequiredFields 
	  {
	    get 
	    {
	      return FRequiredFields;
	    }
	    set 
	    {
	      SetRequiredFields(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool StrictUpdate 
	  {
	    get 
	    {
	      return FStrictUpdate;
	    }
	    set 
	    {
	      FStrictUpdate = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool PrepareUpdateSQL 
	  {
	    get 
	    {
	      return FPrepareUpdateSQL;
	    }
	    set 
	    {
	      FPrepareUpdateSQL = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool NumberRange 
	  {
	    get 
	    {
	      return FNumberRange;
	    }
	    set 
	    {
	      SetNumberRange(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool QueryRecCount 
	  {
	    get 
	    {
	      return FQueryRecCount;
	    }
	    set 
	    {
	      FQueryRecCount = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool AutoPrepare 
	  {
	    get 
	    {
	      return FAutoPrepare;
	    }
	    set 
	    {
	      SetAutoPrepare(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool ReturnParams 
	  {
	    get 
	    {
	      return FReturnParams;
	    }
	    set 
	    {
	      FReturnParams = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool TrimFixedChar 
	  {
	    get 
	    {
	      return FTrimFixedChar;
	    }
	    set 
	    {
	      SetTrimFixedChar(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool LongStrings 
	  {
	    get 
	    {
	      return FLongStrings;
	    }
	    set 
	    {
	      SetLongStrings(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool FlatBuffers 
	  {
	    get 
	    {
	      return FFlatBuffers;
	    }
	    [param: In]
	    set 
	    {
	      SetFlatBuffers(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool RemoveOnRefresh 
	  {
	    get 
	    {
	      return FRemoveOnRefresh;
	    }
	    set 
	    {
	      FRemoveOnRefresh = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool QuoteNames 
	  {
	    get 
	    {
	      return FQuoteNames;
	    }
	    set 
	    {
	      SetQuoteNames(value);
	    }
	  }
	  
	  /// <summary>
	  /// Backed entirely by the owner's DetailDelay; assigning it changes the owning dataset
	  /// directly.
	  /// </summary>
	  [Browsable(false)]
	  public int DetailDelay 
	  {
	    get 
	    {
	      return GetDetailDelay();
	    }
	    set 
	    {
	      SetDetailDelay(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool LocalMasterDetail 
	  {
	    get 
	    {
	      return FLocalMasterDetail;
	    }
	    set 
	    {
	      SetLocalMasterDetail(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool CacheCalcFields 
	  {
	    get 
	    {
	      return GetCacheCalcFields();
	    }
	    set 
	    {
	      SetCacheCalcFields(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool FieldsOrigin 
	  {
	    get 
	    {
	      return FFieldsOrigin;
	    }
	    set 
	    {
	      SetFieldsOrigin(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public bool DefaultValues 
	  {
	    get 
	    {
	      return FDefaultValues;
	    }
	    set 
	    {
	      SetDefaultValues(value);
	    }
	  }
	  
	  /// <summary>
	  /// Stored as given, with no bounds check; the constructor default is 1.
	  /// </summary>
	  [Browsable(false)]
	  public int UpdateBatchSize 
	  {
	    get 
	    {
	      return FUpdateBatchSize;
	    }
	    set 
	    {
	      FUpdateBatchSize = value;
	    }
	  }
	  
	  [Browsable(false)]
	  public bool UpdateAllFields 
	  {
	    get 
	    {
	      return FUpdateAllFields;
	    }
	    set 
	    {
	      FUpdateAllFields = value;
	    }
	  }
	  
	  /// <summary>
	  /// The persistence plumbing from here on delegates to the shared helper, passing this object
	  /// as the instance.
	  /// </summary>
	  protected internal 
	  virtual void DefineProperties(TFiler Filer)
	  {
	    TPersistentHelper.DefineProperties(this, Filer);
	  }

	  void IPersistentObject.DefineProperties(TFiler Filer)
	  {
	    DefineProperties(Filer);
	  }

	  protected internal 
	  virtual MarshalByRefObject GetOwner()
	  {
	    MarshalByRefObject Result = TPersistentHelper.GetOwner(this);
	    return Result;
	  }

	  MarshalByRefObject IPersistentObject.GetOwner()
	  {
	    return GetOwner();
	  }

	  public virtual void Assign(MarshalByRefObject Source)
	  {
	    TPersistentHelper.Assign(this, Source);
	  }

	  public virtual string GetNamePath()
	  {
	    string Result = TPersistentHelper.GetNamePath(this);
	    return Result;
	  }

	  public virtual IDesignerNotify GetRootDesigner()
	  {
	    IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
	    return Result;
	  }

	  /// <summary>
	  /// Object-level services such as Free, ClassType and Dispatch forward to TObjectHelper with
	  /// this instance.
	  /// </summary>
	  public void Free()
	  {
	    TObjectHelper.Free(this);
	  }

	  public ClassReference ClassType()
	  {
	    ClassReference Result = TObjectHelper.ClassType(this);
	    return Result;
	  }

	  /// <summary>
	  /// Class-level members receive the class reference as Self and forward it to TObjectHelper.
	  /// </summary>
	  [TMethod(4)]
	  public static string ClassName(DataSetOptionsClass Self)
	  {
	    string Result = TObjectHelper.ClassName(Self);
	    return Result;
	  }

	  [TMethod(4)]
	  public static bool ClassNameIs(DataSetOptionsClass Self, [In] string Name)
	  {
	    bool Result = TObjectHelper.ClassNameIs(Self, Name);
	    return Result;
	  }

	  [TMethod(4)]
	  public static ClassReference ClassParent(DataSetOptionsClass Self)
	  {
	    ClassReference Result = TObjectHelper.ClassParent(Self);
	    return Result;
	  }

	  [TMethod(4)]
	  public static Type ClassInfo(DataSetOptionsClass Self)
	  {
	    Type Result = TObjectHelper.ClassInfo(Self);
	    return Result;
	  }

	  [TMethod(4)]
	  public static bool InheritsFrom(DataSetOptionsClass Self, ClassReference AClass)
	  {
	    bool Result = TObjectHelper.InheritsFrom(Self, AClass);
	    return Result;
	  }

	  [TMethod(4)]
	  public static MemberInfo MethodAddress(DataSetOptionsClass Self, [In] string AName)
	  {
	    MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
	    return Result;
	  }

	  [TMethod(4)]
	  public static string MethodName(DataSetOptionsClass Self, MemberInfo ACode)
	  {
	    string Result = TObjectHelper.MethodName(Self, ACode);
	    return Result;
	  }

	  public object FieldAddress([In] string AName)
	  {
	    object Result = TObjectHelper.FieldAddress(this, AName);
	    return Result;
	  }

	  public void Dispatch(ref object Message)
	  {
	    TObjectHelper.Dispatch(this, ref Message);
	  }

	  /// <summary>
	  /// Forces the unit type's static constructor to run before this type is first used.
	  /// </summary>
	  static TDADataSetOptions()
	  {
	    RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
	  }

		/// <summary>
		/// Class reference for TDADataSetOptions. One shared instance is built in the static
		/// constructor, and CreateInstance makes options for a given dataset.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
	  public class DataSetOptionsClass: ClassReference
	  {

	    internal static DataSetOptionsClass ClassInstance;

	    public DataSetOptionsClass(): base()
		{
	      FInstanceTypeHandle = typeof(TDADataSetOptions).TypeHandle;
		}
		

	    /// <summary>
	    /// Creates the shared instance, then makes sure the options type's own static constructor
	    /// has run.
	    /// </summary>
	    static DataSetOptionsClass()
		{
			ClassInstance = new DataSetOptionsClass();
	    RuntimeHelpers.RunClassConstructor(typeof(TDADataSetOptions).TypeHandle);
		}
		

			public virtual object CreateInstance(TCustomDADataSet Owner)
			{
				object result = new TDADataSetOptions(Owner);
				return result;
			}

	  }
	}
	
  //TDAMetaData

	public partial class TDAMetaData: TMemDataSet 
	{
	  /// <summary>
	  /// Connection assigned through the Connection property; UsedConnection returns it unchanged.
	  /// </summary>
	  protected internal TCustomDAConnection FConnection;
	  protected internal bool FDesignCreate;
	  protected internal TCRMetaData FIMetaData;
	  /// <summary>
	  /// Empty until set. Changing it through SetMetaDataKind closes the dataset.
	  /// </summary>
	  protected internal string FMetaDataKind = "";
	  /// <summary>
	  /// Owned string list created in the constructor. Its OnChange is hooked to
	  /// RestrictionsChanged, so editing it closes the dataset.
	  /// </summary>
	  protected internal TStrings FRestrictions;
	  protected internal TDATransaction FTransaction;

	  /// <summary>
	  /// Bit masks tested against the component state: one for streaming in progress, one for
	  /// design mode.
	  /// </summary>
	  private const int ComponentStateReading = 2;
	  private const int ComponentStateDesigning = 16;

	  /// <summary>
	  /// Acts only when the value differs from the current connection. It detaches from the old
	  /// connection first, closing the dataset unless properties are being read from a stream, and
	  /// then unregisters. It then registers with the new connection so that ConnectChange hears
	  /// connect and disconnect events. Assigning null only detaches.
	  /// </summary>
	  internal void SetConnection(TCustomDAConnection Value)
	  {
	    if ( !(Equals(Value, FConnection)) || !(Equals(Value, UsedConnection())) )
	    {
	      if (UsedConnection() != null)
	      {
	        if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateReading) == 0)
	          Close();
	        UsedConnection().UnRegisterClient(this);
	      }
	      
	      FConnection = Value;
	      
	      if (FConnection != null)
	        Value.RegisterClient(this, ConnectChange);
	    }
	  }

	  /// <summary>
	  /// Called back by the registered connection. Connecting does nothing. On disconnect, the
	  /// dataset closes unless the connection is in disconnected mode; in that mode a TCRRecordSet
	  /// data object is disconnected instead and the dataset stays open.
	  /// </summary>
	  internal void ConnectChange(object Sender, bool Connecting)
	  {
	    if (!Connecting)
	    {
	      if (!(Sender as TCustomDAConnection).Options.DisconnectedMode)
	      {
	        Close();
	      }
	      else
	      if (Data is TCRRecordSet)
	      {
	        (Data as TCRRecordSet).Disconnect();
	      }
	    }
	  }

	  /// <summary>
	  /// CompareStr detects a change. The dataset closes so the next open fetches the new kind, but
	  /// not while properties are being read from a stream.
	  /// </summary>
	  internal void SetMetaDataKind([In] string Value)
	  {
	    if (SysUtils.CompareStr(Value, FMetaDataKind) != 0)
	    {
	      if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateReading) == 0)
	        Close();
	      FMetaDataKind = Value;
	    }
	  }

	  /// <summary>
	  /// Copies the contents into the owned list, so the caller keeps ownership of Value.
	  /// </summary>
	  internal void SetRestrictions(TStrings Value)
	  {
	    FRestrictions.Assign(Value);
	  }

	  internal void RestrictionsChanged(object Sender)
	  {
	    if (((int)TComponentHelper.get_ComponentState(this) & ComponentStateReading) == 0)
	    {
	      Close();
	    }
	  }

		/// <summary>
		/// Design-time creation ends once loading completes, so the flag set in the constructor is
		/// cleared.
		/// </summary>
		protected internal override void Loaded()
	  {
	    base.Loaded();
	    FDesignCreate = false;
	  }
		
	  /// <summary>
	  /// When the linked connection or transaction component is removed, the reference is cleared
	  /// through its property. This lets SetConnection unregister and SetTransaction drop its free
	  /// notification.
	  /// </summary>
	  protected internal override void Notification(Component AComponent, TOperation Operation)
	  {
	    base.Notification(AComponent, Operation);
	    
	    if (Operation == TOperation.opRemove)
	    {
	      if (Equals(AComponent, FConnection))
	      {
	        Connection = null;
	      }
	      else
	      if (Equals(AComponent, FTransaction))
	      {
	        Transaction = null;
	      }
	    }
	  }

	  protected internal TCustomDAConnection UsedConnection()
	  {
	    TCustomDAConnection Result = FConnection;
	    return Result;
	  }

	  /// <summary>
	  /// Uses the dataset's own Transaction only when the connection supports multiple
	  /// transactions; otherwise, or when none is assigned, it falls back to the connection's. For
	  /// example, a single-transaction connection with Transaction set to T still returns the
	  /// connection's transaction. Without a connection it returns null.
	  /// </summary>
	  protected internal virtual TDATransaction UsedTransaction()
	  {
	    TDATransaction Result;
	    TCustomDAConnection LConnection;
	    LConnection = UsedConnection();
	    
	    if (LConnection != null)
	    {
	      if (LConnection.IsMultipleTransactionsSupported())
	        Result = Transaction;
	      else
	        Result = null;
	        
	      if (Result == null)
	        Result = LConnection.UsedTransaction();
	    }
	    else
	      Result = null;
	    
	    return Result;
	  }

	  protected internal virtual TDATransaction GetTransaction()
	  {
	    TDATransaction Result = FTransaction;
	    return Result;
	  }

	  /// <summary>
	  /// Moves free notification from the old transaction to the new one, so Notification can clear
	  /// the reference if that component is removed.
	  /// </summary>
	  protected internal virtual void SetTransaction(TDATransaction Value)
	  {
	    if (!(Equals(FTransaction, Value)))
	    {
	      if (this.FTransaction != null)
	      {
	        RemoveFreeNotification(FTransaction);
	      }
	      FTransaction = Value;
	      if (this.FTransaction != null)
	      {
	        FreeNotification(FTransaction);
	      }
	    }
	  }

	  protected internal bool IsTransactionStored()
	  {
	    bool Result = FTransaction != null;
	    return Result;
	  }

	  /// <summary>
	  /// Reports a database error when no connection is set, then connects. When multiple
	  /// transactions are supported, a transaction must resolve, or an assertion failure is raised;
	  /// that transaction is then gained. EndConnection mirrors these steps, so the two are paired
	  /// in OpenCursor.
	  /// </summary>
	  protected internal virtual void BeginConnection()
	  {
	    TCustomDAConnection Cn = UsedConnection();
	    
	    if (Cn == null)
	      Db.DatabaseError(DAConsts.SConnectionNotDefined, null);
	    
	    Cn.InternalConnect();
	    
	    if (Cn.IsMultipleTransactionsSupported())
	    {
	      TDATransaction Trans = UsedTransaction();
	      if (Trans == null)
	        throw new EAssertionFailed("Assertion failure");
	      Trans.GainTransaction();
	    }
	  }

	  /// <summary>
	  /// Reverses BeginConnection: disconnects internally, then releases the transaction when
	  /// multiple transactions are supported. It assumes a connection exists.
	  /// </summary>
	  protected internal virtual void EndConnection()
	  {
	    TCustomDAConnection Cn;
	    Cn = UsedConnection();
	    
	    Cn.InternalDisconnect();
	    
	    if (Cn.IsMultipleTransactionsSupported())
	    {
	      TDATransaction Trans;
	      Trans = UsedTransaction();
	      Trans.ReleaseTransaction();
	    }
	  }

	  /// <summary>
	  /// Needs a connection. Replaces the metadata object whenever it is not an instance of the
	  /// class the connection provides. This covers the first call, because IsInstanceOfType is
	  /// false for null, and a switch to another kind of connection.
	  /// </summary>
	  protected internal void CheckIMetaData()
	  {
	    if (UsedConnection() == null)
	      throw new EAssertionFailed("Assertion failure");
	    
	    TCRMetaData.CRMetaDataFactory LClass;
	    LClass = UsedConnection().GetIMetaDataClass();
	    
	    if (!(LClass.InstanceType().IsInstanceOfType(FIMetaData)))
	    {
	      TObjectHelper.Free(FIMetaData);
		      FIMetaData = LClass.CreateInstance() as TCRMetaData;
	    }
	  }

	  /// <summary>
	  /// Pushes an open operation onto the connection, with fail-over allowed as the connection
	  /// reports, and pops it in the outer finally. The inner loop retries the base open after each
	  /// EFailOver once the connection is restored, with no retry limit. Other exceptions propagate
	  /// after EndConnection runs.
	  /// </summary>
	  protected internal override void OpenCursor(bool InfoQuery)
	  {
	    if (UsedConnection() != null)
	      UsedConnection().PushOperation(TConnLostCause.clOpen, UsedConnection().IsFailOverAllowed());
	    
	    try
	    {
	      BeginConnection();
	      try
	      {
	        bool Again;

		        do
		        {
		          Again = false;
		          try
		          {
		            base.OpenCursor(InfoQuery);
		          }
		          catch (EFailOver)
		          {
		            UsedConnection().RestoreAfterFailOver();
		            Again = true;
		          }
		        }
		        while(!(!Again));
	      }
	      finally
	      {
	        EndConnection();
	      }
	    }
	    finally
	    {
	      if (UsedConnection() != null)
	        UsedConnection().PopOperation();
	    }
	  }

	  /// <summary>
	  /// Ensures the metadata object, then asks it for a record set of the current kind and
	  /// restrictions, using the native connection and transaction; UsedTransaction must not be
	  /// null here. The record set is installed before the base open so field definitions come from
	  /// it.
	  /// </summary>
	  protected internal override void InternalOpen()
	  {
	    CheckIMetaData();
	    
	    TData LISource;
	    LISource = FIMetaData.GetMetaData(UsedConnection().FIConnection, UsedTransaction().FITransaction, FMetaDataKind, FRestrictions);
	    
	    SetIRecordSet(LISource);
	      
	    base.InternalOpen();
	  }

	  /// <summary>
	  /// After the base close, field definitions are marked stale and the record set is detached,
	  /// so the next open rebuilds both from a fresh metadata result.
	  /// </summary>
	  protected internal override void CloseCursor()
	  {
	    base.CloseCursor();
	    
	    FieldDefs.Updated = false;
	    SetIRecordSet(null);
	  }

	  protected internal TDATransaction Transaction
	  {
	    get
	    {
	      return GetTransaction();
	    }
	    set
	    {
	      SetTransaction(value);
	    }
	  }

		/// <summary>
		/// Streaming rule: the transaction is written only when one is assigned.
		/// </summary>
		protected internal bool stored_Transaction()
		{
	    bool Result = IsTransactionStored();
	    return Result;
		}

	  /// <summary>
	  /// Frees the record set the base constructor made and leaves none; InternalOpen supplies one
	  /// from the metadata object. FDesignCreate is true when created in design mode and cleared in
	  /// Loaded.
	  /// </summary>
	  public TDAMetaData(Component AOwner): base(AOwner)
	  {
	    FreeIRecordSet();
	    SetIRecordSet(null);
	    FRestrictions = new TStringList();
	    (FRestrictions as TStringList).OnChange = RestrictionsChanged;
	    FDesignCreate = ((int)TComponentHelper.get_ComponentState(this) & ComponentStateDesigning) != 0;
	  }

	  /// <summary>
	  /// Guarded by Disposed_, so repeated calls do nothing. It closes first, frees the metadata
	  /// object and restrictions, detaches the record set and unregisters from the connection
	  /// before base disposal.
	  /// </summary>
	  public override void Dispose()
	  {
	    if (!Disposed_)
	    {
	      Close();
	      TObjectHelper.Free(FIMetaData);
	      FRestrictions.Free();
	      SetIRecordSet(null);
	      
	      if ((this.FConnection != null))
	        FConnection.UnRegisterClient(this);
	      
	      base.Dispose();
	      Disposed_ = true;
	    }
	  }

	  /// <summary>
	  /// Both list queries create the metadata object on demand, so they need a connection but not
	  /// an open dataset.
	  /// </summary>
	  public void GetMetaDataKinds(TStrings List)
	  {
	    CheckIMetaData();
	    FIMetaData.GetMetaDataKindsList(List);
	  }

	  public void GetRestrictions(TStrings List, [In] string MetaDataKind)
	  {
	    CheckIMetaData();
	    FIMetaData.GetRestrictionsList(List, MetaDataKind);
	  }

	  [Browsable(false)]
	  public TCustomDAConnection Connection 
	  {
	    get 
	    {
	      return FConnection;
	    }
	    set 
	    {
	      SetConnection(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public string MetaDataKind 
	  {
	    get 
	    {
	      return FMetaDataKind;
	    }
	    [param: In]
	    set 
	    {
	      SetMetaDataKind(value);
	    }
	  }
	  
	  [Browsable(false)]
	  public TStrings Restrictions 
	  {
	    get 
	    {
	      return FRestrictions;
	    }
	    set 
	    {
	      SetRestrictions(value);
	    }
	  }

	  static TDAMetaData()
	  {
	    RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
	  }

		/// <summary>
		/// Factory class reference for TDAMetaData. Prototype and sharedInstance both return the
		/// one ClassInstance, and its parent is the base factory's instance.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
	  public class MetaDataClass: TMemDataSet.MemDataSetFactory
	  {
	    public static MetaDataClass Prototype => ClassInstance;
	    public static MetaDataClass sharedInstance => ClassInstance;

	    internal static MetaDataClass ClassInstance;

	    public MetaDataClass(): base()
		{
	      FInstanceTypeHandle = typeof(TDAMetaData).TypeHandle;
	      FClassParent = TMemDataSet.MemDataSetFactory.Instance;
		}
		

	    /// <summary>
	    /// Creates the shared instance, then runs the dataset type's static constructor.
	    /// </summary>
	    static MetaDataClass()
		{
			ClassInstance = new MetaDataClass();
	    RuntimeHelpers.RunClassConstructor(typeof(TDAMetaData).TypeHandle);
		}
		

			public override object CreateInstance(Component AOwner)
			{
				object result = new TDAMetaData(AOwner);
				return result;
			}

	  }
	}

}
