/*
 * Holds the settings that identify a pooled connection (user, password, server, I/O handler, HTTP
 * options) together with pool limits, and lets callers copy, compare and print them. A new
 * instance starts with MaxPoolSize 100, the other numbers at zero and a fresh HttpOptions object
 * that Dispose releases once. AssignTo copies every field into another instance, Equals compares
 * them, and AsString joins the connection text with the pool text. The nested metaclass and static
 * class-query methods forward to TObjectHelper, and the static constructors run the unit's class
 * constructor before the type is used.
 */
using System;
using System.Runtime;
using System.ComponentModel;
using System.Reflection;
using CRBase = Devart.Dac;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Devart.Dac
{
  [TUnitName("Devart.Dac.CRConnectionPool")]
  public partial class TCRConnectionParameters : System.MarshalByRefObject, IDisposable, IPersistentObject
  {
    /// <summary>
    /// Set by the first Dispose call, so a second call does not free FHttpOptions again.
    /// </summary>
    protected internal bool Disposed_;
    /// <summary>
    /// Created in the constructor and owned by this instance; AssignTo and Equals reach it through
    /// HttpOptions.
    /// </summary>
    protected internal THttpOptions FHttpOptions;
    public int MinPoolSize;
    public int MaxPoolSize;
    public int ConnectionLifeTime;
    public bool Validate;
    public string Username = "";
    public string Password = "";
    public string Server = "";
    public TCRIOHandler IOHandler;
    public TErrorProc OnError;
    /// <summary>
    /// For another TCRConnectionParameters, every public field is copied directly. IOHandler and
    /// OnError end up referring to the same handler and delegate, while Dest keeps its own
    /// HttpOptions object and has this one's options assigned into it. Any other destination type
    /// is handed to TPersistentHelper.AssignTo.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TCRConnectionParameters _this = this;
      if (Dest is TCRConnectionParameters)
      {
        (Dest as TCRConnectionParameters).MinPoolSize = _this.MinPoolSize;
        (Dest as TCRConnectionParameters).MaxPoolSize = _this.MaxPoolSize;
        (Dest as TCRConnectionParameters).Username = _this.Username;
        (Dest as TCRConnectionParameters).Password = _this.Password;
        (Dest as TCRConnectionParameters).Server = _this.Server;
        (Dest as TCRConnectionParameters).ConnectionLifeTime = _this.ConnectionLifeTime;
        (Dest as TCRConnectionParameters).Validate = _this.Validate;
        (Dest as TCRConnectionParameters).IOHandler = _this.IOHandler;
        (Dest as TCRConnectionParameters).OnError = _this.OnError;
        (Dest as TCRConnectionParameters).HttpOptions.Assign(_this.HttpOptions);
      }
      else
        TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>
    /// Forwards to the virtual method, so subclass overrides also apply when called through
    /// IPersistentObject.
    /// </summary>
    void IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    protected internal virtual string ConnectParamsToString()
    {
      string result = "";
      // Only the user name and server are written, each followed by a carriage return; Password is
      // left out.
      result = CRFunctions._Format("Username=%s\rServer=%s\r", new object[] {Username, Server});
      return result;
    }

    protected internal virtual string PoolParamsToString()
    {
      string result = "";
      // Validate is turned into text and joined into the format string itself, so only the three
      // integers fill the %d slots. With the defaults, the text starts MinPoolSize=0, then
      // MaxPoolSize=100, then ConnectionLifeTime=0, each ending in a carriage return.
      result = CRFunctions._Format("MinPoolSize=%d\rMaxPoolSize=%d\rConnectionLifeTime=%d\rValidate=" + SysUtils.BoolToStr(Validate, true) + "\r", new object[] {MinPoolSize, MaxPoolSize, ConnectionLifeTime});
      return result;
    }

    public TCRConnectionParameters() : base()
    {
      TPersistentHelper.Create(this);
      // MaxPoolSize is the only non-zero default; MinPoolSize and ConnectionLifeTime stay 0 and
      // Validate stays false.
      MaxPoolSize = 100;
      FHttpOptions = new THttpOptions();
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FHttpOptions.Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// This overloads object.Equals rather than overriding it, so it only runs when the argument's
    /// static type is TCRConnectionParameters; a null argument gives false. Username and Server go
    /// through _SameText, but Password goes through CompareStr. IOHandler is matched with
    /// object.Equals and HttpOptions with its own Equals, and OnError is not compared.
    /// </summary>
    public virtual bool Equals(TCRConnectionParameters ConnectionParameters)
    {
      bool result = false;
      if (ConnectionParameters != null)
        result = (MinPoolSize == ConnectionParameters.MinPoolSize && MaxPoolSize == ConnectionParameters.MaxPoolSize && ConnectionLifeTime == ConnectionParameters.ConnectionLifeTime && CRFunctions._SameText(Username, ConnectionParameters.Username) && CRFunctions._SameText(Server, ConnectionParameters.Server) && Elrevia.Delphi.Units.System.CompareStr(Password, ConnectionParameters.Password) == 0 && Validate == ConnectionParameters.Validate && object.Equals(IOHandler, ConnectionParameters.IOHandler) && HttpOptions.Equals(ConnectionParameters.HttpOptions));
      return result;
    }

    public virtual bool SetProp(int Prop, [In][Elrevia.Vcl.Variant] object Value)
    {
      bool result = false;
      Elrevia.Delphi.Units.System.Assert(SysUtils.IntToStr(Prop), "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRConnectionPool.pas", 0xf4);
      return result;
    }

    [global::System.ComponentModel.BrowsableAttribute(false)]
    public THttpOptions HttpOptions
    {
      get
      {
        return FHttpOptions;
      }
    }

    public virtual string AsString()
    {
      string result = "";
      // Puts the connection part first. Password, IOHandler and HttpOptions are absent from the
      // result even though Equals compares them.
      result = ConnectParamsToString() + PoolParamsToString();
      return result;
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void IPersistentObject.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IPersistentObject.GetOwner()
    {
      return this.GetOwner();
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(ConnectionParametersMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(ConnectionParametersMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ConnectionParametersMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(ConnectionParametersMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(ConnectionParametersMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(ConnectionParametersMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(ConnectionParametersMetaclass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static TCRConnectionParameters()
    {
      // Runs the CRConnectionPool unit's class constructor before this type is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ConnectionParametersMetaclass : ClassReference
    {
      public static ConnectionParametersMetaclass Prototype;
      public ConnectionParametersMetaclass()
      {
        FInstanceTypeHandle = typeof(TCRConnectionParameters).TypeHandle;
      }

      static ConnectionParametersMetaclass()
      {
        Prototype = new ConnectionParametersMetaclass();
        // Prototype is created first; then TCRConnectionParameters' static constructor, and
        // through it the unit's, is forced to run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnectionParameters).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        // Uses the parameterless constructor, so the instance gets MaxPoolSize 100 and its own new
        // HttpOptions.
        object result = new TCRConnectionParameters();
        return result;
      }
    }
  }
}
