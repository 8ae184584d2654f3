/*
 * Holds the connection-level options for a TUniConnection. ConvertEOL keeps no value of its own:
 * it reads and writes straight through to the owning connection held in FOwner. The other
 * properties are re-declared with new only to carry their own DefaultValue and Browsable
 * attributes; each accessor hands off to the inherited member unchanged. The nested factory is
 * built once in its static constructor. It lets code working with the base options type create
 * these options for a given owner through CreateInstance.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;

namespace Devart.UniDac {
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Uni")]
public partial class TUniConnectionOptions : Devart.Dac.TDAConnectionOptions {
    /// <summary>
    /// The value lives on FOwner, so both accessors need the owner that the constructor passes to
    /// the base. On a null owner they throw NullReferenceException.
    /// </summary>
    internal System.Boolean GetConvertEOL() {
      System.Boolean Result = FOwner.ConvertEOL;
      return Result;
    }
    internal void SetConvertEOL(System.Boolean Value) {
      FOwner.ConvertEOL = Value;
    }
    /// <summary>
    /// Designers compare the current value with this DefaultValue to decide whether it counts as
    /// changed and needs to be serialized.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public System.Boolean ConvertEOL {
      get {
        System.Boolean Result = GetConvertEOL();
        return Result;
      }
      set {
        SetConvertEOL(value);
      }
    }
    /// <summary>
    /// Re-declared only to attach designer attributes; behaviour is exactly that of the inherited
    /// property.
    /// </summary>
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public new System.Boolean DisconnectedMode {
      get {
        System.Boolean Result = base.DisconnectedMode;
        return Result;
      }
      set {
        base.DisconnectedMode = value;
      }
    }
    [System.ComponentModel.DefaultValueAttribute((Int16)(-1))]
    [System.ComponentModel.BrowsableAttribute(true)]
    public new System.Boolean KeepDesignConnected {
      get {
        System.Boolean Result = base.KeepDesignConnected;
        return Result;
      }
      set {
        base.KeepDesignConnected = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    public new System.Boolean LocalFailover {
      get {
        System.Boolean Result = base.LocalFailover;
        return Result;
      }
      set {
        base.LocalFailover = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    public new Devart.Dac.TSortType DefaultSortType {
      get {
        Devart.Dac.TSortType Result = base.DefaultSortType;
        return Result;
      }
      set {
        base.DefaultSortType = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    public new System.Boolean EnableBCD {
      get {
        System.Boolean Result = base.EnableBCD;
        return Result;
      }
      set {
        base.EnableBCD = value;
      }
    }
    [System.ComponentModel.DefaultValueAttribute((Int16)0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    public new System.Boolean EnableFMTBCD {
      get {
        System.Boolean Result = base.EnableFMTBCD;
        return Result;
      }
      set {
        base.EnableFMTBCD = value;
      }
    }
    /// <summary>
    /// Runs the static constructor of the Uni unit type before this class is used, so that type's
    /// initialization is done first. RunClassConstructor does nothing if it has already run.
    /// </summary>
    static TUniConnectionOptions() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
    public TUniConnectionOptions(Devart.Dac.TCustomDAConnection Owner) : base(Owner) {
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class ConnectionOptionsFactory : Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass {
      /// <summary>
      /// Shared factory, assigned once by the static constructor below.
      /// </summary>
      public static ConnectionOptionsFactory Instance;
      public ConnectionOptionsFactory() {
        FInstanceTypeHandle = typeof(Devart.UniDac.TUniConnectionOptions).TypeHandle;
        // FClassParent links this factory to the base options factory's Instance, one level up the
        // chain.
        FClassParent = Devart.Dac.TDAConnectionOptions.ConnectionOptionsClass.Instance;
      }
      static ConnectionOptionsFactory() {
        Instance = new Devart.UniDac.TUniConnectionOptions.ConnectionOptionsFactory();
        // Instance is created first and the outer class's static constructor is then forced to
        // run. This way both are initialized whichever of the two types is touched first.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniConnectionOptions).TypeHandle);
      }
      /// <summary>
      /// Returned as Object so that callers going through the base factory type receive this
      /// subclass bound to Owner.
      /// </summary>
      public override System.Object CreateInstance(Devart.Dac.TCustomDAConnection Owner) {
        System.Object Result = new Devart.UniDac.TUniConnectionOptions(Owner);
        return Result;
      }
    }
  }
}
