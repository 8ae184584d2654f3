/*
 * Provides the SQL monitor component for TUniConnection and keeps at most one monitor registered
 * in the shared UniMonitor slot. SetMonitor claims the slot only when it is empty, so the first
 * monitor to call it holds it. Dispose frees the slot only if this instance holds it. The nested
 * factory reads the slot through GetMonitor, creates new monitors and reports their caption. The
 * remaining members re-declare inherited properties and events to set designer attributes and to
 * lock the event accessors.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.ComponentModel;

namespace Devart.UniDac {
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniSQLMonitor")]
public partial class TUniSQLMonitor : Devart.Dac.TCustomDASQLMonitor {
    /// <summary>
    /// A later monitor leaves an existing registration alone. For example, if monitor A and then
    /// monitor B call this, UniMonitor stays A until A is disposed.
    /// </summary>
    protected internal override void SetMonitor() {
      if (Devart.UniDac.Units.UniSQLMonitor.UniMonitor == null)
        Devart.UniDac.Units.UniSQLMonitor.UniMonitor = this;
    }
    public TUniSQLMonitor(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
    /// <summary>
    /// Disposed_ makes repeated calls harmless. The slot is cleared before base disposal, so
    /// GetMonitor stops returning this instance once teardown begins.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        // Only this instance's own registration is cleared; a slot held by another monitor is left
        // in place.
        if (System.Object.Equals(Devart.UniDac.Units.UniSQLMonitor.UniMonitor, this))
          Devart.UniDac.Units.UniSQLMonitor.UniMonitor = null;
        base.Dispose();
        Disposed_ = true;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)(-1))]
    public new System.Boolean Active {
      get {
        System.Boolean Result = base.Active;
        return Result;
      }
      set {
        base.Active = value;
      }
    }
    /// <summary>
    /// Designers treat this Int16 default as the unchanged value of the option set, so matching
    /// values are not serialized.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)15)]
    public new Devart.Dac.TMonitorOptions Options {
      get {
        Devart.Dac.TMonitorOptions Result = base.Options;
        return Result;
      }
      set {
        base.Options = value;
      }
    }
    [System.ComponentModel.BrowsableAttribute(true)]
    public new Devart.Dac.TDBMonitorOptions DBMonitorOptions {
      get {
        Devart.Dac.TDBMonitorOptions Result = base.DBMonitorOptions;
        return Result;
      }
      set {
        base.DBMonitorOptions = value;
      }
    }
    /// <summary>
    /// Same rule as Options: a value equal to this default is treated as unchanged.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((Int16)1643)]
    public new Devart.Dac.TDATraceFlags TraceFlags {
      get {
        Devart.Dac.TDATraceFlags Result = base.TraceFlags;
        return Result;
      }
      set {
        base.TraceFlags = value;
      }
    }
    /// <summary>
    /// Synchronized locks this instance for the call, so reading or replacing the handler cannot
    /// interleave with the add and remove accessors below.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new Devart.Dac.TOnSQLEvent get_OnSQL() {
      Devart.Dac.TOnSQLEvent Result = base.get_OnSQL();
      return Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public new void set_OnSQL(Devart.Dac.TOnSQLEvent Value) {
      base.set_OnSQL(Value);
    }
    public new event Devart.Dac.TOnSQLEvent OnSQL {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        base.OnSQL += value;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        base.OnSQL -= value;
      }
    }
    static TUniSQLMonitor() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniSQLMonitor).TypeHandle);
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class SQLMonitorFactory : Devart.Dac.TCustomDASQLMonitor.MonitorFactory {
      /// <summary>
      /// Hides the base factory's Instance; code that reaches the field through the base type still
      /// gets the base factory.
      /// </summary>
      public static new SQLMonitorFactory Instance;
      public SQLMonitorFactory() {
        FInstanceTypeHandle = typeof(Devart.UniDac.TUniSQLMonitor).TypeHandle;
        FClassParent = Devart.Dac.TCustomDASQLMonitor.MonitorFactory.Instance;
      }
      static SQLMonitorFactory() {
        Instance = new Devart.UniDac.TUniSQLMonitor.SQLMonitorFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniSQLMonitor).TypeHandle);
      }
      /// <summary>
      /// Returns whichever monitor holds the shared slot. It is null before any SetMonitor call and
      /// after the holder has been disposed.
      /// </summary>
      protected internal override Devart.Dac.TCustomDASQLMonitor GetMonitor() {
        Devart.Dac.TCustomDASQLMonitor Result = Devart.UniDac.Units.UniSQLMonitor.UniMonitor;
        return Result;
      }
      /// <summary>
      /// Returned as Object so that base-level callers get this subclass owned by AOwner.
      /// </summary>
      public override System.Object CreateMonitor(System.ComponentModel.Component AOwner) {
        System.Object Result = new Devart.UniDac.TUniSQLMonitor(AOwner);
        return Result;
      }
      public override System.String GetCaption() {
        System.String Result = "UniDAC";
        return Result;
      }
    }
  }
}
