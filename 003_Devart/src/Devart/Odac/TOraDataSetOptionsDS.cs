/*
 * Holds the Oracle-specific options of a TOraDataSet and keeps the owner's internal command,
 * record set and data set service in step with them. Each Ora-specific setter stores its value in
 * a field first. When the owner already has the matching internal object, the setter then pushes
 * the value to it through SetProp with a property code, so the option is kept until such an object
 * exists. The remaining get_/set_ pairs only re-expose inherited options, KeepPrepared is an alias
 * of AutoPrepare, and every stored_ method returns false. A nested factory builds instances for a
 * given owner, and static constructors force the unit initializers to run first.
 */
namespace Devart.Odac
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl;
  using System.Diagnostics.CodeAnalysis;
  using Devart.Dac;
  using Devart.Odac;
  
  [TUnitNameAttribute("Devart.Odac.Ora")]
  public partial class TOraDataSetOptionsDS : TDADataSetOptions
  {
    /// <summary>
    /// KeepPrepared has no field of its own: reading it returns the inherited AutoPrepare value and
    /// SetKeepPrepared writes that same property, so the two names always agree.
    /// </summary>
    internal new bool GetKeepPrepared()
    {
      bool Result;
      Result = AutoPrepare;
      return Result;
    }
    
    internal new void SetKeepPrepared(bool Value)
    {
      AutoPrepare = Value;
    }
    
    /// <summary>
    /// Every setter here casts FOwner to TOraDataSet, so the owner must be a TOraDataSet or the
    /// cast throws InvalidCastException. The field is written before the null check, so with no
    /// record set yet the value is only remembered and get_AutoClose still reports it.
    /// </summary>
    internal void SetAutoClose(bool Value)
    {
      FAutoClose = Value;
      if (((TOraDataSet)(FOwner)).FIRecordSet != null) 
        ((TOraDataSet)(FOwner)).FIRecordSet.SetProp(1003, FAutoClose);
    }
    
    /// <summary>
    /// FieldsAsString goes to the command object, not the record set; when FICommand is null only
    /// the field changes.
    /// </summary>
    internal new void SetFieldsAsString(bool Value)
    {
      FFieldsAsString = Value;
      if (((TOraDataSet)(FOwner)).FICommand != null) 
        ((TOraDataSet)(FOwner)).FICommand.SetProp(50, FFieldsAsString);
    }
    
    /// <summary>
    /// Forwarded to the record set, like AutoClose, and only remembered while FIRecordSet is null.
    /// </summary>
    internal new void SetDeferredLobRead(bool Value)
    {
      FDeferredLobRead = Value;
      if (((TOraDataSet)(FOwner)).FIRecordSet != null) 
        ((TOraDataSet)(FOwner)).FIRecordSet.SetProp(1007, FDeferredLobRead);
    }
    
    /// <summary>
    /// The owner's CheckInactive runs before the field changes, so this option is meant to be
    /// switched only while the data set is closed. Because the constructor calls this setter,
    /// construction itself goes through that check and the TOraDataSet cast.
    /// </summary>
    internal void SetCacheLobs(bool Value)
    {
      ((TOraDataSet)(FOwner)).CheckInactive();
      FCacheLobs = Value;
      if (((TOraDataSet)(FOwner)).FICommand != null) 
        ((TOraDataSet)(FOwner)).FICommand.SetProp(1010, FCacheLobs);
    }
    
    /// <summary>
    /// Also checked against an inactive owner. The value is pushed to two places, the command and
    /// the data set service (cast to OraDataSetService), each only if it exists, so both see the
    /// same setting.
    /// </summary>
    internal new void SetScrollableCursor(bool Value)
    {
      ((TOraDataSet)(FOwner)).CheckInactive();
      FScrollableCursor = Value;
      if (((TOraDataSet)(FOwner)).FICommand != null) 
        ((TOraDataSet)(FOwner)).FICommand.SetProp(1013, Value);
      if (((TOraDataSet)(FOwner)).FDataSetService != null) 
        ((OraDataSetService)(((TOraDataSet)(FOwner)).FDataSetService)).SetProp(1013, Value);
    }
    
    /// <summary>
    /// Forwarded to the command like FieldsAsString; no CheckInactive call is made here, so nothing
    /// in this setter blocks changing it while the data set is open.
    /// </summary>
    internal void SetRawAsString(bool Value)
    {
      FRawAsString = Value;
      if (((TOraDataSet)(FOwner)).FICommand != null) 
        ((TOraDataSet)(FOwner)).FICommand.SetProp(1019, FRawAsString);
    }
    
    /// <summary>
    /// base.AssignTo copies the inherited options first, then the Ora-specific ones follow. They
    /// are written through the destination's setters rather than its fields, so they are also
    /// forwarded to the destination owner's command or record set. Since set_CacheLobs and
    /// set_ScrollableCursor call CheckInactive, the destination's owner has to be inactive for the
    /// copy to get through.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      base.AssignTo(Dest);
      if (Dest is TOraDataSetOptionsDS) 
      {
        ((TOraDataSetOptions)(Dest)).set_AutoClose(this.get_AutoClose());
        ((TOraDataSetOptions)(Dest)).FieldsOrigin = this.FieldsOrigin;
        ((TOraDataSetOptions)(Dest)).DefaultValues = this.DefaultValues;
        ((TOraDataSetOptions)(Dest)).set_FieldsAsString(this.get_FieldsAsString());
        ((TOraDataSetOptions)(Dest)).set_CacheLobs(this.get_CacheLobs());
        ((TOraDataSetOptions)(Dest)).set_RawAsString(this.get_RawAsString());
        ((TOraDataSetOptions)(Dest)).set_DeferredLobRead(this.get_DeferredLobRead());
        ((TOraDataSetOptions)(Dest)).set_ScrollableCursor(this.get_ScrollableCursor());
      }
    }
    
    /// <summary>
    /// CacheLobs starts as true, set through the setter so an existing command receives it too; the
    /// owner must already be a TOraDataSet because the setter casts it.
    /// </summary>
    public TOraDataSetOptionsDS(TCustomDADataSet Owner) : 
        base(Owner)
    {
      set_CacheLobs(true);
    }
    
    [SpecialName]
    public bool get_KeepPrepared()
    {
      bool Result;
      Result = GetKeepPrepared();
      return Result;
    }
    
    [SpecialName]
    public void set_KeepPrepared(bool Value)
    {
      SetKeepPrepared(Value);
    }
    
    /// <summary>
    /// Every stored_ method in this class returns false whatever the current value, this one
    /// included.
    /// </summary>
    public bool stored_KeepPrepared()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_AutoClose()
    {
      bool Result;
      Result = FAutoClose;
      return Result;
    }
    
    [SpecialName]
    public void set_AutoClose(bool Value)
    {
      SetAutoClose(Value);
    }
    
    public bool stored_AutoClose()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_FieldsAsString()
    {
      bool Result;
      Result = FFieldsAsString;
      return Result;
    }
    
    [SpecialName]
    public new void set_FieldsAsString(bool Value)
    {
      SetFieldsAsString(Value);
    }
    
    public bool stored_FieldsAsString()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_DeferredLobRead()
    {
      bool Result;
      Result = FDeferredLobRead;
      return Result;
    }
    
    [SpecialName]
    public new void set_DeferredLobRead(bool Value)
    {
      SetDeferredLobRead(Value);
    }
    
    public bool stored_DeferredLobRead()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_CacheLobs()
    {
      bool Result;
      Result = FCacheLobs;
      return Result;
    }
    
    [SpecialName]
    public void set_CacheLobs(bool Value)
    {
      SetCacheLobs(Value);
    }
    
    public bool stored_CacheLobs()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_ScrollableCursor()
    {
      bool Result;
      Result = FScrollableCursor;
      return Result;
    }
    
    [SpecialName]
    public new void set_ScrollableCursor(bool Value)
    {
      SetScrollableCursor(Value);
    }
    
    public bool stored_ScrollableCursor()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_RawAsString()
    {
      bool Result;
      Result = FRawAsString;
      return Result;
    }
    
    [SpecialName]
    public void set_RawAsString(bool Value)
    {
      SetRawAsString(Value);
    }
    
    public bool stored_RawAsString()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    /// <summary>
    /// From here to DetailDelay each get_/set_ pair just reads or writes the inherited property of
    /// the same name, with no forwarding to internal objects.
    /// </summary>
    [SpecialName]
    public new bool get_FieldsOrigin()
    {
      bool Result;
      Result = base.FieldsOrigin;
      return Result;
    }
    
    [SpecialName]
    public new void set_FieldsOrigin(bool Value)
    {
      base.FieldsOrigin = Value;
    }
    
    public bool stored_FieldsOrigin()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_DefaultValues()
    {
      bool Result;
      Result = base.DefaultValues;
      return Result;
    }
    
    [SpecialName]
    public new void set_DefaultValues(bool Value)
    {
      base.DefaultValues = Value;
    }
    
    public bool stored_DefaultValues()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_RequiredFields()
    {
      bool Result;
      Result = base.RequiredFields;
      return Result;
    }
    
    [SpecialName]
    public new void set_RequiredFields(bool Value)
    {
      base.RequiredFields = Value;
    }
    
    public bool stored_RequiredFields()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_StrictUpdate()
    {
      bool Result;
      Result = base.StrictUpdate;
      return Result;
    }
    
    [SpecialName]
    public new void set_StrictUpdate(bool Value)
    {
      base.StrictUpdate = Value;
    }
    
    public bool stored_StrictUpdate()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_NumberRange()
    {
      bool Result;
      Result = base.NumberRange;
      return Result;
    }
    
    [SpecialName]
    public void set_NumberRange(bool Value)
    {
      base.NumberRange = Value;
    }
    
    public bool stored_NumberRange()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_QueryRecCount()
    {
      bool Result;
      Result = base.QueryRecCount;
      return Result;
    }
    
    [SpecialName]
    public new void set_QueryRecCount(bool Value)
    {
      base.QueryRecCount = Value;
    }
    
    public bool stored_QueryRecCount()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_AutoPrepare()
    {
      bool Result;
      Result = base.AutoPrepare;
      return Result;
    }
    
    [SpecialName]
    public new void set_AutoPrepare(bool Value)
    {
      base.AutoPrepare = Value;
    }
    
    public bool stored_AutoPrepare()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_ReturnParams()
    {
      bool Result;
      Result = base.ReturnParams;
      return Result;
    }
    
    [SpecialName]
    public new void set_ReturnParams(bool Value)
    {
      base.ReturnParams = Value;
    }
    
    public bool stored_ReturnParams()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_TrimFixedChar()
    {
      bool Result;
      Result = base.TrimFixedChar;
      return Result;
    }
    
    [SpecialName]
    public void set_TrimFixedChar(bool Value)
    {
      base.TrimFixedChar = Value;
    }
    
    public bool stored_TrimFixedChar()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public bool get_LongStrings()
    {
      bool Result;
      Result = base.LongStrings;
      return Result;
    }
    
    [SpecialName]
    public void set_LongStrings(bool Value)
    {
      base.LongStrings = Value;
    }
    
    public bool stored_LongStrings()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_RemoveOnRefresh()
    {
      bool Result;
      Result = base.RemoveOnRefresh;
      return Result;
    }
    
    [SpecialName]
    public new void set_RemoveOnRefresh(bool Value)
    {
      base.RemoveOnRefresh = Value;
    }
    
    public bool stored_RemoveOnRefresh()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new bool get_FlatBuffers()
    {
      bool Result;
      Result = base.FlatBuffers;
      return Result;
    }
    
    [SpecialName]
    public new void set_FlatBuffers([In] bool Value)
    {
      base.FlatBuffers = Value;
    }
    
    public bool stored_FlatBuffers()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    [SpecialName]
    public new int get_DetailDelay()
    {
      int Result;
      Result = base.DetailDelay;
      return Result;
    }
    
    [SpecialName]
    public new void set_DetailDelay(int Value)
    {
      base.DetailDelay = Value;
    }
    
    public bool stored_DetailDelay()
    {
      bool Result;
      Result = false;
      return Result;
    }
    
    /// <summary>
    /// Class-reference object for TOraDataSetOptionsDS: it records the type handle of the class it
    /// stands for and links to the parent options class through FClassParent, and CreateInstance
    /// turns it into a factory for Ora options.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class OraDataSetOptionsFactory : TDADataSetOptions.DataSetOptionsClass
    {
      /// <summary>
      /// Single shared factory, created once by the static constructor below.
      /// </summary>
      public static OraDataSetOptionsFactory Instance;
      public OraDataSetOptionsFactory()
      {
        FInstanceTypeHandle = typeof(TOraDataSetOptionsDS).TypeHandle;
        FClassParent = TDADataSetOptions.DataSetOptionsClass.ClassInstance;
      }
      
      /// <summary>
      /// Creates Instance and then forces TOraDataSetOptionsDS's static constructor, so the unit
      /// initialization that constructor triggers has run before the factory is used.
      /// </summary>
      static OraDataSetOptionsFactory()
      {
        Instance = new TOraDataSetOptionsDS.OraDataSetOptionsFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraDataSetOptionsDS).TypeHandle);
      }
      
      /// <summary>
      /// Each call builds a fresh options object for Owner; the constructor's cast means Owner has
      /// to be a TOraDataSet.
      /// </summary>
      public override object CreateInstance(TCustomDADataSet Owner)
      {
        object Result;
        Result = new TOraDataSetOptionsDS(Owner);
        return Result;
      }
    }
    
    /// <summary>
    /// Runs the class constructor of Devart.Odac.Units.Ora before this type is first used;
    /// RunClassConstructor does not run it a second time if it already ran.
    /// </summary>
    static TOraDataSetOptionsDS()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
    }
  }
}
