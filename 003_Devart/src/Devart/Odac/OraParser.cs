/*
 * Adds change notification through OCI, a lexer variant and an error class. ChangeSubscription
 * collects options through SetProp, then allocates and configures an OCI subscription handle in
 * Register. When OCI calls back, CallbackChangeNotify posts a window message that carries GC
 * handles for the subscription and the new notification. OciCollection subclasses copy every
 * element of an OCI collection into managed wrappers built by the virtual CreateItem:
 * OraCollection builds OraChangeDescriptor items and OraCollection2 builds OraChangeNotifier
 * items. OraParser3 gives the SQL lexer its keyword table, comment markers and clause codes, and
 * turns macros off inside a wrapped region. OraError2 sorts error codes into fatal errors and key
 * violations.
 */
using System;
using Acme.Odac;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Devart.Odac
{
  public partial class OraParser3 : Devart.Dac.TSQLParser
  {
    /// <summary>
    /// True from the lexem whose code is 1026 until a "/" lexem whose previous column is 0. While
    /// it is set, IsMacroAllowed refuses every macro.
    /// </summary>
    internal bool FInWrapped;
    /// <summary>
    /// base.InitParser runs first, so every setting after it replaces a base default rather than
    /// being overwritten by one.
    /// </summary>
    protected internal override void InitParser()
    {
      base.InitParser();
      this.FKeywordLexems = Devart.Odac.Units.OraParser.OraKeywordLexems;
      this.CommentBegin = "/*";
      this.CommentEnd = "*/";
      this.AlternativeQuoting = true;
      {
        // Resizes FClauses to exactly 10 entries and keeps at most the first 10 old values. A null
        // array gives 10 zeros, and a 12-entry array loses its last two. All 10 slots are then
        // overwritten below.
        int[] OldClauses;
        int[] NewClauses;
        OldClauses = this.FClauses;
        NewClauses = new int[10];
        if ( OldClauses != null )
        {
          int CopyCount;
          {
            CopyCount = OldClauses.Length;
            if ( CopyCount > 10 )
              CopyCount = 10;
            if ( CopyCount > 0 )
              Array.Copy( OldClauses, NewClauses, CopyCount);
          }
        }
        this.FClauses = NewClauses;
      };
      // Clause codes in the order this parser expects them. Their values come from the lexer's
      // code table, so leave them as they are.
      this.FClauses[0] = 144;
      this.FClauses[1] = 1021;
      this.FClauses[2] = 1002;
      this.FClauses[3] = 114;
      this.FClauses[4] = 115;
      this.FClauses[5] = 142;
      this.FClauses[6] = 118;
      this.FClauses[7] = 125;
      this.FClauses[8] = 131;
      this.FClauses[9] = 111;
    }
    /// <summary>
    /// Forces the static constructor of the OraParser unit type to run, so OraKeywordLexems is
    /// initialized before InitParser reads it.
    /// </summary>
    static OraParser3()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraParser).TypeHandle );
    }
    public OraParser3([In]string Text) : base( Text)
    {
    }
    public OraParser3([In]Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)]System.Text.Encoding AEncoding) : base( Stream, AEncoding)
    {
    }
    public OraParser3()
    {
    }
    /// <summary>
    /// Calls the base lexer first, then updates FInWrapped from the code and text it returned. The
    /// caller gets that code and lexem unchanged.
    /// </summary>
    public override int GetNext(out string Lexem)
    {
      int Result;
      Result = base.GetNext( out Lexem);
      if (  ( Result == 1026 ) ) {
        this.FInWrapped = true;
      }
      else
      {
        // The region ends only on a "/" whose previous column is 0. A "/" anywhere else, such as
        // inside an expression, leaves the region open.
        if (  ( ( this.FInWrapped ) && ( Lexem == "/" ) && ( this.PrevCol() == 0 ) ) ) {
          this.FInWrapped = false;
        }
      };
      return Result;
    }
    /// <summary>
    /// Inside a wrapped region every code is rejected. Outside it, the base parser decides.
    /// </summary>
    public override bool IsMacroAllowed( int Code)
    {
      bool Result;
      if (  this.FInWrapped) {
        Result = false;
      }
      else
      {
        Result = base.IsMacroAllowed( Code);
      };
      return Result;
    }
  }
  public partial class ChangeSubscription : IDisposable
  {
    /// <summary>
    /// Zero until GetGCHandle first allocates it. The same handle then serves as the subscription
    /// context attribute and as the sender value in posted messages, and Dispose frees it.
    /// </summary>
    internal IntPtr FGCHandle;
    internal bool FEnabled;
    internal bool FPersistent;
    internal int FTimeOut;
    internal bool FQueryResultOnly;
    internal ChangeNotifyDmlFlags FOperations;
    internal TableChangeNotifyHandler FOnChange;
    /// <summary>
    /// Zero while no subscription is registered. Register sets it only after every OCI call has
    /// succeeded, and Unregister or a deregistration callback clears it.
    /// </summary>
    internal IntPtr hOCISubscription;
    protected internal bool Disposed_;
    /// <summary>
    /// Allocates lazily, so repeated calls return the same handle until Dispose frees it.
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
    /// OCI is called only when a subscription exists and the state actually changes. Calling with
    /// the current value does nothing, and the value is stored even when nothing is registered.
    /// </summary>
    internal void SetEnabled( bool Value)
    {
      if (  ( this.hOCISubscription != IntPtr.Zero ) ) {
        if (  ( ( this.FEnabled ) && ( ! Value ) ) ) {
          Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCISubscriptionDisable.Invoke( this.hOCISubscription, Devart.Odac.Units.OraCall.hOCIError, 0u), IntPtr.Zero);
        }
        if (  ( ( ! this.FEnabled ) && ( Value ) ) ) {
          Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCISubscriptionEnable.Invoke( this.hOCISubscription, Devart.Odac.Units.OraCall.hOCIError, 0u), IntPtr.Zero);
        }
      }
      this.FEnabled = Value;
    }
    /// <summary>
    /// Called back from OCI with the subscription context. It wraps the descriptor in a
    /// ChangeNotification2 and always returns 0.
    /// </summary>
    internal int CallbackChangeNotify( IntPtr pCtx, IntPtr pSubscrHp, IntPtr pPayload, uint iPayloadLen, IntPtr pDescriptor, uint iMode)
    {
      int Result = 0;
      ChangeNotification2 Notification;
      Notification = new ChangeNotification2( pDescriptor);
      // On a deregistration event the OCI handle is freed and zeroed here. After that IsActive
      // returns false and GetSubscriptionHandle registers again.
      if (  ( Notification.NotifyType == ChangeNotifyEventKind.cneDereg ) ) {
        Devart.Odac.Units.OraCall.OCIHandleFree.Invoke( this.hOCISubscription, 13u);
        this.hOCISubscription = IntPtr.Zero;
      }
      if (  ( this.FOnChange != null ) ) {
        // Posts message 1029 to the shared window instead of raising OnChange on this thread. The
        // first value is this subscription's GC handle and the second is a newly allocated GC
        // handle for the notification.
        Elrevia.Vcl.Units.Windows.PostMessage( Devart.Odac.Units.OraClasses.hODACWindow, 1029u, (int)this.GCHandle, (int)Devart.Dac.Units.MemUtils.AllocGCHandle(Notification, false));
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
    /// By default a new subscription is enabled, is not limited to query results, and watches
    /// insert, update and delete.
    /// </summary>
    public ChangeSubscription()
    {
      this.FEnabled = true;
      this.FQueryResultOnly = false;
      this.FOperations = (ChangeNotifyDmlFlags.cnoInsert | ChangeNotifyDmlFlags.cnoUpdate | ChangeNotifyDmlFlags.cnoDelete);
    }
    /// <summary>
    /// Only the GC handle is freed here, and only once. The OCI subscription itself is released by
    /// Unregister or by a deregistration callback.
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
    /// Returns true for the five known property codes. Values are converted with System.Convert, so
    /// a value that cannot be converted throws. An unknown code asserts with the code text and
    /// returns false.
    /// </summary>
    public bool SetProp( int Prop, [In, Elrevia.Vcl.Variant]object Value)
    {
      bool Result = true;
      switch ( Prop )
      {
        case 1035:
        {
          // Goes through SetEnabled, so an already registered subscription is enabled or disabled
          // at once. The other properties only take effect at the next Register.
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
          this.FOperations = (ChangeNotifyDmlFlags)(byte)System.Convert.ToInt32( Value);
          break;
        }
        case 1066:
        {
          this.FQueryResultOnly = System.Convert.ToBoolean( Value);
          break;
        }
        default:
        {
          Elrevia.Delphi.Units.System._Assert( Elrevia.Vcl.Units.SysUtils.IntToStr( Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 6273);
          Result = false;
          break;
        }
      }
      return Result;
    }
    public bool GetProp( int Prop, [Elrevia.Vcl.Variant]ref object Value)
    {
      Elrevia.Delphi.Units.System._Assert( Elrevia.Vcl.Units.SysUtils.IntToStr( Prop), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 6280);
      bool Result = false;
      return Result;
    }
    /// <summary>
    /// Registers on first use, so the first call may raise any error that Register raises.
    /// </summary>
    public IntPtr GetSubscriptionHandle( OraConnection Connection)
    {
      IntPtr Result;
      if (  ( this.hOCISubscription == IntPtr.Zero ) ) {
        this.Register( Connection);
      }
      Result = this.hOCISubscription;
      return Result;
    }
    /// <summary>
    /// Checks come first: the direct call style alone is rejected, and both the client version
    /// (OCIVersion) and the server version (GetOracleVersion) must be at least 10200.
    /// </summary>
    public void Register( OraConnection Connection)
    {
      if (  ( Devart.Odac.Units.OraCall.PossibleOCICallStyles == CallStyleFlags.Oci80 ) ) {
        Devart.Odac.Units.OraError.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SChangeNotifyNotSupportedWithDirect"));
      }
      if (  ( Devart.Odac.Units.OraCall.OCIVersion < 10200u ) ) {
        Devart.Odac.Units.OraError.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SChangeNotifyOCIVersion"));
      }
      if (  ( Connection.GetOracleVersion() < 10200u ) ) {
        Devart.Odac.Units.OraError.RaiseError( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SChangeNotifyServerVersion"));
      }
      IntPtr SubscriptionHandle = IntPtr.Zero;
      int Value;
      // The handle is held in a local until registration succeeds, so a failure never leaves a
      // half-configured handle in hOCISubscription.
      Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIHandleAlloc.Invoke( Devart.Odac.Units.OraCall.hOCIEnv, ref SubscriptionHandle, 13u, 0u, IntPtr.Zero), IntPtr.Zero);
      try
      {
        Value = 2;
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 4u, 98u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet1.Invoke( SubscriptionHandle, 13u, Devart.Odac.Units.OraClasses.OCICallbackChangeNotifyPtr, 0u, 95u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        Value = 1;
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 4u, 402u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        // An empty operation set throws inside the try block, so the catch still frees the
        // allocated handle.
        if (  ( this.FOperations == (ChangeNotifyDmlFlags)0 ) ) {
          throw new System.Exception( Elrevia.Delphi.Units.System.LoadResString( typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SChangeNotifyOperationsCannotBeEmpty"));
        }
        // A mask of 0 is sent when the flags equal 7 as a byte. Otherwise each selected operation
        // adds a bit: insert gives 2, update 4 and delete 8, so insert plus delete gives 10.
        Value = 0;
        if (  ( (byte)this.FOperations != 7 ) ) {
          if (  ( ( this.FOperations & ChangeNotifyDmlFlags.cnoInsert ) != (ChangeNotifyDmlFlags)0 ) ) {
            Value = 2;
          }
          if (  ( ( this.FOperations & ChangeNotifyDmlFlags.cnoUpdate ) != (ChangeNotifyDmlFlags)0 ) ) {
            Value = Value | 4;
          }
          if (  ( ( this.FOperations & ChangeNotifyDmlFlags.cnoDelete ) != (ChangeNotifyDmlFlags)0 ) ) {
            Value = Value | 8;
          }
        }
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 403u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        // Passes this object's GC handle as context, which keeps the object reachable for the
        // callback. It also means the handle must not be freed while the subscription is
        // registered.
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet1.Invoke( SubscriptionHandle, 13u, this.GCHandle, 0u, 96u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref this.FTimeOut, 0u, 227u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        if (  this.FQueryResultOnly) {
          Value = 1;
        }
        else
        {
          Value = 0;
        }
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 229u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        if (  this.FPersistent) {
          Value = 1;
        }
        else
        {
          Value = 0;
        }
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCIAttrSet2.Invoke( SubscriptionHandle, 13u, ref Value, 0u, 225u, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        // Creates the shared message window if it is missing, so messages posted by
        // CallbackChangeNotify have a target.
        if (  ( Devart.Odac.Units.OraClasses.hODACWindow == 0u ) ) {
          Devart.Odac.Units.OraClasses.AllocODACWnd();
        }
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCISubscriptionRegister.Invoke( Connection.GetSvcCtx(), ref SubscriptionHandle, 1, Devart.Odac.Units.OraCall.hOCIError, 0u), IntPtr.Zero);
      }
      catch (System.Exception)
      {
        // Any failure after allocation frees the local handle and rethrows the original exception.
        // hOCISubscription stays zero.
        Devart.Odac.Units.OraCall.OCIHandleFree.Invoke( SubscriptionHandle, 13u);
        throw;
      }
      this.hOCISubscription = SubscriptionHandle;
    }
    /// <summary>
    /// Does nothing when nothing is registered. Otherwise it unregisters through the connection's
    /// service context, then frees and zeroes the handle.
    /// </summary>
    public void Unregister( OraConnection Connection)
    {
      if (  ( this.hOCISubscription != IntPtr.Zero ) ) {
        Devart.Odac.Units.OraCall.OCISubscriptionUnRegister.Invoke( Connection.GetSvcCtx(), this.hOCISubscription, Devart.Odac.Units.OraCall.hOCIError, 0u);
        Devart.Odac.Units.OraCall.OCIHandleFree.Invoke( this.hOCISubscription, 13u);
        this.hOCISubscription = IntPtr.Zero;
      }
    }
    /// <summary>
    /// True exactly while a registered OCI handle is held.
    /// </summary>
    public bool IsActive()
    {
      bool Result;
      Result =  !( this.hOCISubscription == IntPtr.Zero );
      return Result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TableChangeNotifyHandler get_OnChange()
    {
      TableChangeNotifyHandler Result;
      Result = this.FOnChange;
      return Result;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange( TableChangeNotifyHandler Value)
    {
      this.FOnChange = Value;
    }
    /// <summary>
    /// Only one handler can be attached: adding a handler replaces the current one, and removing
    /// clears it only when the same delegate is passed. Both accessors lock on the instance.
    /// </summary>
    [Browsable(false)]
    public event TableChangeNotifyHandler OnChange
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
    /// <summary>
    /// These class-information helpers all forward to TObjectHelper with this instance or the class
    /// reference.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free( this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType( this);
    }
    [TMethod(4u)]
    public static string ClassName(ChangeSubscriptionClassRef Self)
    {
      return TObjectHelper.ClassName( Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(ChangeSubscriptionClassRef Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs( Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ChangeSubscriptionClassRef Self)
    {
      return TObjectHelper.ClassParent( Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(ChangeSubscriptionClassRef Self)
    {
      return TObjectHelper.ClassInfo( Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(ChangeSubscriptionClassRef Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom( Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(ChangeSubscriptionClassRef Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress( Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(ChangeSubscriptionClassRef Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName( Self, ACode);
    }
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress( this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch( this, ref Message);
    }
    static ChangeSubscription()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClasses).TypeHandle );
    }
  }
  public partial class OraCollection : OciCollection
  {
    /// <summary>
    /// Returns null when the item is not an OraChangeDescriptor. An index outside 0..Count-1 throws
    /// from the array access.
    /// </summary>
    internal OraChangeDescriptor GetChanges( int Index)
    {
      OraChangeDescriptor Result;
      Result = this.FItems[Index] as OraChangeDescriptor;
      return Result;
    }
    /// <summary>
    /// Called from the OciCollection constructor, before any body of this class has run. It builds
    /// one descriptor wrapper per collection element.
    /// </summary>
    protected internal override object CreateItem( IntPtr ChangeDescriptor)
    {
      object Result;
      Result = new OraChangeDescriptor(ChangeDescriptor);
      return Result;
    }
    [IndexerName("Changes")]
    [Browsable(false)]
    public OraChangeDescriptor this[int Index]
    {
      get
      {
        OraChangeDescriptor Result;
        Result = this.GetChanges(Index);
        return Result;
      }
    }
    static OraCollection()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClasses).TypeHandle );
    }
    public OraCollection( IntPtr OCIColl) : base( OCIColl)
    {
    }
  }
  public abstract partial class OciCollection : IDisposable
  {
    protected internal object[] FItems;
    protected internal bool Disposed_;
    /// <summary>
    /// Called from the base constructor, so an override must not rely on fields that a derived
    /// constructor sets.
    /// </summary>
    protected internal abstract object CreateItem( IntPtr ChangeDescriptor);
    /// <summary>
    /// An array that was never allocated counts as 0.
    /// </summary>
    internal int GetCount()
    {
      int Result;
      Result = ( this.FItems != null ? this.FItems.Length : 0 );
      return Result;
    }
    /// <summary>
    /// Wraps the @OCIColl pointer to OCI collection.
    /// </summary>
    public OciCollection( IntPtr OCIColl)
    {
      // Size comes from OCICollSize. FItems gets that length (a negative size becomes 0), and each
      // element is then wrapped by index.
      int Size = 0;
      int Exists = 0;
      IntPtr Element = IntPtr.Zero;
      IntPtr ElementIndicator = IntPtr.Zero;
      Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCICollSize.Invoke( Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCIColl, ref Size), IntPtr.Zero);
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
      // Each element comes back as a pointer to a pointer. ReadIntPtr dereferences it, and the
      // resulting descriptor is handed to CreateItem. A failed OCI call throws and stops the loop,
      // so later slots stay null.
      for (int Index = 0; Index <= Size - 1; Index++)
      {
        Devart.Odac.Units.OraCall.Check( Devart.Odac.Units.OraCall.OCICollGetElem.Invoke( Devart.Odac.Units.OraCall.hOCIEnv, Devart.Odac.Units.OraCall.hOCIError, OCIColl, Index, ref Exists, ref Element, ref ElementIndicator), IntPtr.Zero);
        this.FItems[Index] = this.CreateItem( Marshal.ReadIntPtr(Element));
      }
    }
    /// <summary>
    /// Frees every wrapped item once, guarded by Disposed_. The underlying OCI collection is not
    /// touched.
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
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType( this);
    }
    [TMethod(4u)]
    public static string ClassName(OciCollectionClassRef Self)
    {
      return TObjectHelper.ClassName( Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(OciCollectionClassRef Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs( Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(OciCollectionClassRef Self)
    {
      return TObjectHelper.ClassParent( Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(OciCollectionClassRef Self)
    {
      return TObjectHelper.ClassInfo( Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(OciCollectionClassRef Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom( Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OciCollectionClassRef Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress( Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(OciCollectionClassRef Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName( Self, ACode);
    }
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress( this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch( this, ref Message);
    }
    static OciCollection()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClasses).TypeHandle );
    }
  }
  public class OraError2 : Devart.Dac.EDAError, IDisposable
  {
    internal System.ComponentModel.Component FSender;
    protected internal bool Disposed_;
    /// <summary>
    /// The sender starts as null, and the caller sets it later through Sender.
    /// </summary>
    public OraError2( int ErrorCode, string Msg, [DefaultParameterValue(null)]object Component) : base( ErrorCode, Msg)
    {
      this.FErrorCode = ErrorCode;
      this.FSender = null;
      this.FComponent = Component;
    }
    public virtual void Dispose()
    {
      if (  ( ! this.Disposed_ ) ) {
        this.Disposed_ = true;
      }
    }
    /// <summary>
    /// True only for codes 28, 1012, 3113, 3114, 12203, 12571, 12514 and 12152. For example, 3113
    /// is fatal and 1 is not.
    /// </summary>
    public override bool IsFatalError()
    {
      bool Result;
      Result =  ! (  ( this.ErrorCode != 28 ) && ( this.ErrorCode != 1012 ) && ( this.ErrorCode != 3113 ) && ( this.ErrorCode != 3114 ) && ( this.ErrorCode != 12203 ) && ( this.ErrorCode != 12571 ) && ( this.ErrorCode != 12514 ) && ( this.ErrorCode != 12152 ) );
      return Result;
    }
    /// <summary>
    /// Only error code 1 counts as a key violation.
    /// </summary>
    public override bool IsKeyViolation()
    {
      bool Result;
      Result = ( this.ErrorCode == 1 );
      return Result;
    }
    [Browsable(false)]
    public System.ComponentModel.Component Sender
    {
      get
      {
        System.ComponentModel.Component Result;
        Result = this.FSender;
        return Result;
      }
      set
      {
        this.FSender = value;
      }
    }
    static OraError2()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraError).TypeHandle );
    }
  }
  public partial class OraChangeDescriptor : IDisposable
  {
    /// <summary>
    /// Holds the table name, the operation flags and the per-row changes for one change descriptor.
    /// The public properties below are read-only views of these fields.
    /// </summary>
    internal string FTableName;
    internal ChangeNotifyOperationFlags FOperations;
    internal OraCollection2 FRowChanges;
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
    public ChangeNotifyOperationFlags Operations
    {
      get
      {
        ChangeNotifyOperationFlags Result;
        Result = this.FOperations;
        return Result;
      }
    }
    [Browsable(false)]
    public OraCollection2 RowChanges
    {
      get
      {
        OraCollection2 Result;
        Result = this.FRowChanges;
        return Result;
      }
    }
    public void Free()
    {
      TObjectHelper.Free( this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType( this);
    }
    [TMethod(4u)]
    public static string ClassName(OraChangeDescriptorFactory Self)
    {
      return TObjectHelper.ClassName( Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(OraChangeDescriptorFactory Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs( Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(OraChangeDescriptorFactory Self)
    {
      return TObjectHelper.ClassParent( Self);
    }
    [TMethod(4u)]
    public static Type ClassInfo(OraChangeDescriptorFactory Self)
    {
      return TObjectHelper.ClassInfo( Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(OraChangeDescriptorFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom( Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(OraChangeDescriptorFactory Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress( Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(OraChangeDescriptorFactory Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName( Self, ACode);
    }
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress( this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch( this, ref Message);
    }
    static OraChangeDescriptor()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClasses).TypeHandle );
    }
  }
  /// <summary>
  /// Works the same way as OraCollection, except that every element becomes an OraChangeNotifier.
  /// </summary>
  public class OraCollection2 : OciCollection
  {
    /// <summary>
    /// Returns null when the item is not an OraChangeNotifier. An index out of range throws from
    /// the array access.
    /// </summary>
    internal OraChangeNotifier GetChanges( int Index)
    {
      OraChangeNotifier Result;
      Result = this.FItems[Index] as OraChangeNotifier;
      return Result;
    }
    protected internal override object CreateItem( IntPtr ChangeDescriptor)
    {
      object Result;
      Result = new OraChangeNotifier(ChangeDescriptor);
      return Result;
    }
    [IndexerName("Changes")]
    [Browsable(false)]
    public OraChangeNotifier this[int Index]
    {
      get
      {
        OraChangeNotifier Result;
        Result = this.GetChanges(Index);
        return Result;
      }
    }
    static OraCollection2()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraClasses).TypeHandle );
    }
    public OraCollection2( IntPtr OCIColl) : base( OCIColl)
    {
    }
  }
}
