/*
 * Registers an Oracle change-notification subscription through OCI and turns the change
 * descriptors the server sends into .NET objects. TOCIChangeNotification collects its settings
 * through SetProp and the constructor defaults, and applies them only when Register allocates the
 * subscription handle, sets its attributes and registers it on a connection's service context;
 * GetSubscriptionHandle registers on first use. For each notification, CallbackChangeNotify wraps
 * the descriptor in a TNotifyChange, drops the subscription handle when the server deregisters,
 * and posts a message to the shared ODAC window carrying GC handles of the subscription object and
 * the notification. TCustomNotifyChanges copies an OCI collection of descriptors into an item
 * array, with TNotifyTableChanges and TNotifyRowChanges choosing the item class through
 * CreateItem.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Devart.Odac
{
  // The change-notification classes of the UniDac Oracle provider (their class references are in
  // Devart.Odac.OraClassesUni.Factories.cs), in the shape of the standalone components' ones (OraParser.cs).
  public partial class TOCIChangeNotification
  {
    /// <summary>
    /// Created lazily by GetGCHandle and released in Dispose; the same handle is set on the
    /// subscription in Register and posted as the first message parameter by CallbackChangeNotify.
    /// </summary>
    internal IntPtr FGCHandle;
    /// <summary>
    /// The wanted state; SetEnabled records it even while no subscription exists and compares
    /// against it to decide whether OCI must be called at all.
    /// </summary>
    internal bool FEnabled;
    internal bool FPersistent;
    internal int FTimeOut;
    internal bool FQueryResultOnly;
    internal TChangeNotifyDMLOperations FOperations;
    internal TChangeNotifyCallback FOnChange;
    /// <summary>
    /// Nonzero only between a successful Register and either Unregister or a deregistration
    /// notification; IsActive and GetSubscriptionHandle test it against zero.
    /// </summary>
    internal IntPtr hOCISubscription;
    protected internal bool Disposed_;
    /// <summary>
    /// Allocates the handle on the first call only, so every later caller, including Register and
    /// the callback, gets the same value until Dispose.
    /// </summary>
    internal IntPtr GetGCHandle()
    {
      IntPtr Result;
      if (  ( this.FGCHandle == IntPtr.Zero ) ) {
        this.FGCHandle = Devart.Dac.Units.MemUtils.AllocGCHandle(this, false);
      }
      Result = this.FGCHandle;
      return Result;
    }
    /// <summary>
    /// Only a real change reaches OCI: true to false calls disable, false to true calls enable, an
    /// equal value makes no call; if the OCI call fails, Check throws before FEnabled is updated.
    /// </summary>
    internal void SetEnabled( bool Value)
    {
      if (  ( this.hOCISubscription != IntPtr.Zero ) ) {
        if (  ( ( this.FEnabled ) && ( ! Value ) ) ) {
          Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCISubscriptionDisable.Invoke( this.hOCISubscription, Devart.Odac.Units.OraCallUni.hOCIError, 0u), IntPtr.Zero);
        }
        if (  ( ( ! this.FEnabled ) && ( Value ) ) ) {
          Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCISubscriptionEnable.Invoke( this.hOCISubscription, Devart.Odac.Units.OraCallUni.hOCIError, 0u), IntPtr.Zero);
        }
      }
      this.FEnabled = Value;
    }
    /// <summary>
    /// The int result is always 0, and the payload arguments are not read; only the descriptor is
    /// turned into a TNotifyChange.
    /// </summary>
    internal int CallbackChangeNotify( IntPtr pCtx, IntPtr pSubscrHp, IntPtr pPayload, uint iPayloadLen, IntPtr pDescriptor, uint iMode)
    {
      int Result = 0;
      TNotifyChange Notification;
      Notification = new TNotifyChange( pDescriptor);
      // Once the server deregisters, the handle is freed and zeroed here, so a later Unregister
      // skips it and GetSubscriptionHandle registers a new subscription.
      if (  ( Notification.NotifyType == TChangeNotifyEventType.cneDereg ) ) {
        Devart.Odac.Units.OraCallUni.OCIHandleFree.Invoke( this.hOCISubscription, 13u);
        this.hOCISubscription = IntPtr.Zero;
      }
      // With no handler attached nothing is posted and the notification object is not handed on;
      // with one, a fresh GC handle for the notification travels as the second message parameter.
      if (  ( this.FOnChange != null ) ) {
        Elrevia.Vcl.Units.Windows.PostMessage( Devart.Odac.Units.OraClassesUni.hODACWindow, 1029u, (int)this.GCHandle, (int)Devart.Dac.Units.MemUtils.AllocGCHandle(Notification, false));
      }
      return Result;
    }
    protected internal IntPtr GCHandle
    {
      get
      {
        IntPtr Result;
        Result = this.GetGCHandle();
        return Result;
      }
    }
    /// <summary>
    /// Defaults: enabled, reporting all three DML kinds, not limited to query results; timeout
    /// stays 0 and persistence off until SetProp changes them.
    /// </summary>
    public TOCIChangeNotification()
    {
      this.FEnabled = true;
      this.FQueryResultOnly = false;
      this.FOperations = (TChangeNotifyDMLOperations.cnoInsert | TChangeNotifyDMLOperations.cnoUpdate | TChangeNotifyDMLOperations.cnoDelete);
    }
    /// <summary>
    /// Releases only the GC handle and only once; the subscription handle is left to Unregister or
    /// to the deregistration callback.
    /// </summary>
    public virtual void Dispose()
    {
      if (  ( ! this.Disposed_ ) ) {
        if (  ( this.FGCHandle != IntPtr.Zero ) ) {
          Devart.Dac.Units.MemUtils.FreeGCHandle( this.FGCHandle);
        }
        this.Disposed_ = true;
      }
    }
    /// <summary>
    /// Maps property numbers to fields and returns false for any number it does not handle; values
    /// go through System.Convert, so a value that cannot be converted throws.
    /// </summary>
    public bool SetProp( int Prop, [In, Elrevia.Vcl.Variant]object Value)
    {
      bool Result = true;
      switch ( Prop )
      {
        case 1035:
        {
          // Goes through SetEnabled so an existing subscription is switched at once; the other
          // properties take effect only at the next Register.
          this.SetEnabled( System.Convert.ToBoolean( Value));
          break;
        }
        case 1036:
        {
          this.FTimeOut = System.Convert.ToInt32( Value);
          break;
        }
        case 1037:
        {
          this.FPersistent = System.Convert.ToBoolean( Value);
          break;
        }
        case 1038:
        {
          // The integer is cut to a byte before the enum cast, so 263 and 7 give the same set.
          this.FOperations = (TChangeNotifyDMLOperations)(byte)System.Convert.ToInt32( Value);
          break;
        }
        case 1066:
        {
          this.FQueryResultOnly = System.Convert.ToBoolean( Value);
          break;
        }
        default:
        {
          Elrevia.Delphi.Units.System._Assert( Elrevia.Vcl.Units.SysUtils.IntToStr( Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClassesUni.pas", 6273);
          Result = false;
          break;
        }
      }
      return Result;
    }
    public bool GetProp( int Prop, [Elrevia.Vcl.Variant]ref object Value)
    {
      Elrevia.Delphi.Units.System._Assert( Elrevia.Vcl.Units.SysUtils.IntToStr( Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClassesUni.pas", 6280);
      bool Result = false;
      return Result;
    }
    /// <summary>
    /// Registers with the given connection only when no handle exists; afterwards the argument is
    /// ignored and the existing handle is returned.
    /// </summary>
    public IntPtr GetSubscriptionHandle( TOCIConnection Connection)
    {
      IntPtr Result;
      if (  ( this.hOCISubscription == IntPtr.Zero ) ) {
        this.Register( Connection);
      }
      Result = this.hOCISubscription;
      return Result;
    }
    public void Register( TOCIConnection Connection)
    {
      // These three checks throw before any handle is allocated, so nothing needs freeing:
      // direct-only call style, or a client or server version below 10200, is refused.
      if (  ( Devart.Odac.Units.OraCallUni.PossibleOCICallStyles == TOCICallStyleSet.OCI80 ) ) {
        Devart.Odac.Units.OraErrorUni.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SChangeNotifyNotSupportedWithDirect"));
      }
      if (  ( Devart.Odac.Units.OraCallUni.OCIVersion < 10200u ) ) {
        Devart.Odac.Units.OraErrorUni.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SChangeNotifyOCIVersion"));
      }
      if (  ( Connection.GetOracleVersion() < 10200u ) ) {
        Devart.Odac.Units.OraErrorUni.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SChangeNotifyServerVersion"));
      }
      IntPtr SubscriptionHandle = IntPtr.Zero;
      int Value;
      Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIHandleAlloc.Invoke( Devart.Odac.Units.OraCallUni.hOCIEnv, ref SubscriptionHandle, 13u, 0u, IntPtr.Zero), IntPtr.Zero);
      try
      {
        // From here every failing Check jumps to the catch below, which frees the still
        // unregistered handle.
        Value = 2;
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 4u, 98u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet1.Invoke( SubscriptionHandle, 13u, Devart.Odac.Units.OraClassesUni.OCICallbackChangeNotifyPtr, 0u, 95u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        Value = 1;
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 4u, 402u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        // An empty operation set is rejected inside the try so the handle allocated above is still
        // freed.
        if (  ( this.FOperations == (TChangeNotifyDMLOperations)0 ) ) {
          throw new System.Exception( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SChangeNotifyOperationsCannotBeEmpty"));
        }
        // When the set as a byte is 7 the value stays 0; otherwise insert, update and delete add
        // 2, 4 and 8, so insert plus delete gives 2 | 8 = 10.
        Value = 0;
        if (  ( (byte)this.FOperations != 7 ) ) {
          if (  ( ( this.FOperations & TChangeNotifyDMLOperations.cnoInsert ) != (TChangeNotifyDMLOperations)0 ) ) {
            Value = 2;
          }
          if (  ( ( this.FOperations & TChangeNotifyDMLOperations.cnoUpdate ) != (TChangeNotifyDMLOperations)0 ) ) {
            Value = Value | 4;
          }
          if (  ( ( this.FOperations & TChangeNotifyDMLOperations.cnoDelete ) != (TChangeNotifyDMLOperations)0 ) ) {
            Value = Value | 8;
          }
        }
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 403u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        // Reading GCHandle allocates the object's GC handle here if it does not exist yet.
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet1.Invoke( SubscriptionHandle, 13u, this.GCHandle, 0u, 96u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref this.FTimeOut, 0u, 227u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        if (  this.FQueryResultOnly) {
          Value = 1;
        }
        else
        {
          Value = 0;
        }
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 229u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        if (  this.FPersistent) {
          Value = 1;
        }
        else
        {
          Value = 0;
        }
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 225u, Devart.Odac.Units.OraCallUni.hOCIError), IntPtr.Zero);
        // The shared window is created before registering, so CallbackChangeNotify has a target
        // for PostMessage.
        if (  ( Devart.Odac.Units.OraClassesUni.hODACWindow == 0u ) ) {
          Devart.Odac.Units.OraClassesUni.AllocODACWnd();
        }
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCISubscriptionRegister.Invoke( Connection.GetSvcCtx(), ref SubscriptionHandle, 1, Devart.Odac.Units.OraCallUni.hOCIError, 0u), IntPtr.Zero);
      }
      catch (System.Exception)
      {
        // The handle is freed and the exception rethrown; hOCISubscription keeps its earlier
        // value.
        Devart.Odac.Units.OraCallUni.OCIHandleFree.Invoke( SubscriptionHandle, 13u);
        throw;
      }
      // Stored only after registration succeeded, so IsActive never reports a half-built
      // subscription.
      this.hOCISubscription = SubscriptionHandle;
    }
    public void Unregister( TOCIConnection Connection)
    {
      // The unregister status is not checked; the handle is freed and zeroed whichever way that
      // call goes.
      if (  ( this.hOCISubscription != IntPtr.Zero ) ) {
        Devart.Odac.Units.OraCallUni.OCISubscriptionUnRegister.Invoke( Connection.GetSvcCtx(), this.hOCISubscription, Devart.Odac.Units.OraCallUni.hOCIError, 0u);
        Devart.Odac.Units.OraCallUni.OCIHandleFree.Invoke( this.hOCISubscription, 13u);
        this.hOCISubscription = IntPtr.Zero;
      }
    }
    public bool IsActive()
    {
      bool Result;
      Result =  !( this.hOCISubscription == IntPtr.Zero );
      return Result;
    }
    /// <summary>
    /// Both accessors lock on the instance, the same lock the event's add and remove take.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TChangeNotifyCallback get_OnChange()
    {
      TChangeNotifyCallback Result;
      Result = this.FOnChange;
      return Result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange( TChangeNotifyCallback Value)
    {
      this.FOnChange = Value;
    }
    /// <summary>
    /// Holds one handler only: add replaces the current one, remove clears it only when given that
    /// same delegate; after adding A then B, removing A leaves B in place.
    /// </summary>
    [Browsable(false)]
    public event TChangeNotifyCallback OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)] add
      {
        this.set_OnChange( value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if (  (object)this.get_OnChange() == (object)value ) {
          this.set_OnChange(null);
        }
      }
    }
    public void Free()
    {
      TObjectHelper.Free( this);
    }
    /// <summary>
    /// Forces OraClassesUni's static initialization to run before this class is used, as the other
    /// static constructors here do.
    /// </summary>
    static TOCIChangeNotification()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClassesUni).TypeHandle );
    }
  }
  /// <summary>
  /// Exposes each element of the OCI collection as an TNotifyTableChange.
  /// </summary>
  public partial class TNotifyTableChanges
  {
    /// <summary>
    /// The as cast yields null for an item of another class; an index outside 0..Count-1 throws
    /// from the array.
    /// </summary>
    internal TNotifyTableChange GetChanges( int Index)
    {
      TNotifyTableChange Result;
      Result = this.FItems[Index] as TNotifyTableChange;
      return Result;
    }
    /// <summary>
    /// Called by the base constructor for each collection element, in collection order.
    /// </summary>
    protected internal override object CreateItem( IntPtr ChangeDescriptor)
    {
      object Result;
      Result = new TNotifyTableChange(ChangeDescriptor);
      return Result;
    }
    [IndexerName("Changes")]
    [Browsable(false)]
    public TNotifyTableChange this[int Index]
    {
      get
      {
        TNotifyTableChange Result;
        Result = this.GetChanges(Index);
        return Result;
      }
    }
    static TNotifyTableChanges()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClassesUni).TypeHandle );
    }
    public TNotifyTableChanges( IntPtr OCIColl) : base( OCIColl)
    {
    }
  }
  public abstract partial class TCustomNotifyChanges
  {
    /// <summary>
    /// One item per collection element, in element order; GetCount treats null as empty.
    /// </summary>
    protected internal object[] FItems;
    protected internal bool Disposed_;
    protected internal abstract object CreateItem( IntPtr ChangeDescriptor);
    internal int GetCount()
    {
      int Result;
      Result = ( this.FItems != null ? this.FItems.Length : 0 );
      return Result;
    }
    /// <summary>
    /// Wraps the @OCIColl pointer to OCI collection.
    /// </summary>
    public TCustomNotifyChanges( IntPtr OCIColl)
    {
      int Size = 0;
      int Exists = 0;
      IntPtr Element = IntPtr.Zero;
      IntPtr ElementIndicator = IntPtr.Zero;
      // FItems is still null when the constructor runs, so the block below only allocates Size
      // slots (a negative size gives none) and its copy branch never runs.
      Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCICollSize.Invoke( Devart.Odac.Units.OraCallUni.hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError, OCIColl, ref Size), IntPtr.Zero);
      {
        object[] OldItems = this.FItems;
        int NewLength = Size;
        if ( NewLength < 0 )
          NewLength = 0;
        object[] NewItems = new object[NewLength];
        if (  ( Size > 0 ) && ( OldItems != null ) )
        {
          int CopyCount;
          {
            CopyCount = OldItems.Length;
            if ( CopyCount > Size )
              CopyCount = Size;
            if ( CopyCount > 0 )
              Array.Copy(OldItems, NewItems, CopyCount);
          }
        }
        this.FItems = NewItems;
      };
      // Each element slot holds a pointer to the descriptor, hence the ReadIntPtr; CreateItem is
      // virtual and runs before the subclass constructor body.
      for (int Index = 0; Index <= Size - 1; Index++)
      {
        Devart.Odac.Units.OraCallUni.Check( Devart.Odac.Units.OraCallUni.OCICollGetElem.Invoke( Devart.Odac.Units.OraCallUni.hOCIEnv, Devart.Odac.Units.OraCallUni.hOCIError, OCIColl, Index, ref Exists, ref Element, ref ElementIndicator), IntPtr.Zero);
        this.FItems[Index] = this.CreateItem( Marshal.ReadIntPtr(Element));
      }
    }
    /// <summary>
    /// Frees every item once through TObjectHelper.Free; the array itself is kept.
    /// </summary>
    public virtual void Dispose()
    {
      if (  ( ! this.Disposed_ ) ) {
        int Count = ( this.FItems != null ? this.FItems.Length : 0 );
        for (int i = 0; i <= Count - 1; i++)
        {
          TObjectHelper.Free( this.FItems[i]);
        }
        this.Disposed_ = true;
      }
    }
    [Browsable(false)]
    public int Count
    {
      get
      {
        int Result;
        Result = this.GetCount();
        return Result;
      }
    }
    public void Free()
    {
      TObjectHelper.Free( this);
    }
    static TCustomNotifyChanges()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClassesUni).TypeHandle );
    }
  }
  public partial class TNotifyTableChange
  {
    /// <summary>
    /// Set by the constructor in the other part of this class; FRowChanges stays null for all-rows
    /// changes or when the server sent no row collection.
    /// </summary>
    internal string FTableName;
    internal TChangeNotifyOperations FOperations;
    internal TNotifyRowChanges FRowChanges;
    protected internal bool Disposed_;
    [Browsable(false)]
    public string TableName
    {
      get
      {
        string Result;
        Result = this.FTableName;
        return Result;
      }
    }
    [Browsable(false)]
    public TChangeNotifyOperations Operations
    {
      get
      {
        TChangeNotifyOperations Result;
        Result = this.FOperations;
        return Result;
      }
    }
    [Browsable(false)]
    public TNotifyRowChanges RowChanges
    {
      get
      {
        TNotifyRowChanges Result;
        Result = this.FRowChanges;
        return Result;
      }
    }
    public void Free()
    {
      TObjectHelper.Free( this);
    }
    static TNotifyTableChange()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClassesUni).TypeHandle );
    }
  }
  /// <summary>
  /// Exposes each element of the OCI collection as an TNotifyRowChange.
  /// </summary>
  public class TNotifyRowChanges : TCustomNotifyChanges
  {
    /// <summary>
    /// Same as the table indexer: null for an item of another class, and an exception for an index
    /// out of range.
    /// </summary>
    internal TNotifyRowChange GetChanges( int Index)
    {
      TNotifyRowChange Result;
      Result = this.FItems[Index] as TNotifyRowChange;
      return Result;
    }
    protected internal override object CreateItem( IntPtr ChangeDescriptor)
    {
      object Result;
      Result = new TNotifyRowChange(ChangeDescriptor);
      return Result;
    }
    [IndexerName("Changes")]
    [Browsable(false)]
    public TNotifyRowChange this[int Index]
    {
      get
      {
        TNotifyRowChange Result;
        Result = this.GetChanges(Index);
        return Result;
      }
    }
    static TNotifyRowChanges()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClassesUni).TypeHandle );
    }
    public TNotifyRowChanges( IntPtr OCIColl) : base( OCIColl)
    {
    }
  }
}
