/*
 * Holds proxy settings (host name, port, user name and password) behind plain properties that read
 * and write the matching fields without any checks. AssignTo copies all four fields straight into
 * another TProxyOptions and hands any other target to TPersistentHelper. Assign, naming and
 * ownership calls also go through that helper. The nested metaclass and static class-query methods
 * forward to TObjectHelper, and the static constructors make sure the CRVio unit's class
 * constructor runs before first use.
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
  [TUnitName("Devart.Dac.CRVio")]
  public partial class TProxyOptions : System.MarshalByRefObject, IPersistentObject
  {
    /// <summary>
    /// The string fields start empty rather than null and FPort starts at 0, so a new instance
    /// reports empty settings.
    /// </summary>
    protected internal string FHostname = "";
    protected internal string FPassword = "";
    protected internal int FPort;
    protected internal string FUsername = "";
    /// <summary>
    /// Writes the fields directly. It copies all four values when Dest is a TProxyOptions,
    /// subclasses included, and passes any other target to TPersistentHelper.AssignTo.
    /// </summary>
    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TProxyOptions _this = this;
      if (Dest is TProxyOptions)
      {
        (Dest as TProxyOptions).FHostname = _this.FHostname;
        (Dest as TProxyOptions).FPort = _this.FPort;
        (Dest as TProxyOptions).FUsername = _this.FUsername;
        (Dest as TProxyOptions).FPassword = _this.FPassword;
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

    [global::System.ComponentModel.BrowsableAttribute(true)]
    public string Hostname
    {
      get
      {
        return FHostname;
      }
      set
      {
        FHostname = value;
      }
    }

    /// <summary>
    /// DefaultValue(0) matches the field's initial value, so component-model tools treat a port of
    /// 0 as the unchanged default.
    /// </summary>
    [global::System.ComponentModel.BrowsableAttribute(true)]
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    public int Port
    {
      get
      {
        return FPort;
      }
      // There is no range check, so any int, including negative values, is stored as given.
      set
      {
        FPort = value;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(true)]
    public string Username
    {
      get
      {
        return FUsername;
      }
      set
      {
        FUsername = value;
      }
    }

    [global::System.ComponentModel.BrowsableAttribute(true)]
    public string Password
    {
      get
      {
        return FPassword;
      }
      set
      {
        FPassword = value;
      }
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

    /// <summary>
    /// Only runs the persistence helper's set-up; the fields keep their initializer values.
    /// </summary>
    public TProxyOptions() : base()
    {
      TPersistentHelper.Create(this);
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
    public static string ClassName(ProxyOptionsMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(ProxyOptionsMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(ProxyOptionsMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(ProxyOptionsMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(ProxyOptionsMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(ProxyOptionsMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(ProxyOptionsMetaclass Self, MemberInfo ACode)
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

    static TProxyOptions()
    {
      // Runs the CRVio unit's class constructor before this type is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ProxyOptionsMetaclass : ClassReference
    {
      public static ProxyOptionsMetaclass Prototype;
      public ProxyOptionsMetaclass()
      {
        FInstanceTypeHandle = typeof(TProxyOptions).TypeHandle;
      }

      static ProxyOptionsMetaclass()
      {
        // Prototype is created first; then TProxyOptions' static constructor is forced to run.
        Prototype = new ProxyOptionsMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProxyOptions).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        // Builds through the parameterless constructor, so the instance has empty strings and port
        // 0.
        object result = new TProxyOptions();
        return result;
      }
    }
  }
}
