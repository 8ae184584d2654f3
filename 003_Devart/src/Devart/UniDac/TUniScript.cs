/*
 * Specializes the script component for UniDAC: Connection, Transaction and DataSet narrow the base
 * class's values to their Uni types, and a string list holds provider-specific options. When a
 * processor is needed, the connection in use picks a provider. That provider supplies the
 * processor factory, then copies the specific options onto each processor once it is set. A nested
 * factory class lets the script be created through the base script class hierarchy.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.UniDac;
using Devart.UniDac.Units;
using System.Runtime.CompilerServices;

namespace Devart.UniDac
{
  [TUnitNameAttribute("Devart.UniDac.UniScript")]
  public partial class TUniScript : Devart.Dac.TDAScript
  {
    internal TUniConnection GetConnection()
    {
      // The as-cast yields null rather than throwing when the base connection is not a
      // TUniConnection.
      return base.Connection as TUniConnection;
    }

    internal void SetConnection(TUniConnection Value)
    {
      base.SetConnection(Value);
    }

    internal TUniTransaction GetTransaction()
    {
      return base.get_Transaction() as TUniTransaction;
    }

    internal void SetTransaction(TUniTransaction Value)
    {
      base.set_Transaction(Value);
    }

    internal TCustomUniDataSet GetDataSet()
    {
      return base.DataSet as TCustomUniDataSet;
    }

    internal void SetDataSet(TCustomUniDataSet Value)
    {
      base.DataSet = Value;
    }

    internal void SetSpecificOptions(Elrevia.Vcl.TStrings Value)
    {
      FSpecificOptions.Assign(Value);
    }

    protected internal override void AssignTo(System.MarshalByRefObject Dest)
    {
      base.AssignTo(Dest);

      // The base copies the shared properties. Specific options are copied only when the target is
      // also a TUniScript, since other targets have no such list.
      if (Dest is TUniScript)
        (Dest as TUniScript).SpecificOptions.Assign(SpecificOptions);
    }

    protected internal override Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory GetProcessorClass()
    {
      // Without a connection no provider can be looked up, so this raises the
      // connection-not-defined resource message before GetProvider is reached.
      if (UsedConnection() == null)
        throw new Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));

      return TUniUtils.GetProvider(TUniUtils.UniUtilsFactory.Instance, UsedConnection() as TUniConnection).GetScriptProcessorClass();
    }

    protected internal override void SetProcessor(TDAScriptProcessor Value)
    {
      base.SetProcessor(Value);

      // Options are pushed only when a processor is present, so each newly set processor picks up
      // the current SpecificOptions.
      if (FProcessor != null)
        TUniUtils.GetProvider(TUniUtils.UniUtilsFactory.Instance, UsedConnection() as TUniConnection).SetObjectProps(FProcessor, FSpecificOptions, true);
    }

    protected internal override TCustomDASQL CreateCommand()
    {
      // Each command is a TUniSQL created without an owner.
      return new TUniSQL(null);
    }

    public TUniScript(System.ComponentModel.Component Owner)
      : base(Owner)
    {
      // The script owns this list and frees it in Dispose. The SpecificOptions setter copies into
      // it through Assign instead of replacing it.
      FSpecificOptions = new TStringList();
    }

    public override void Dispose()
    {
      // The Disposed_ flag makes repeated calls no-ops, so the options list is freed only once,
      // and before the base disposal.
      if (!Disposed_)
      {
        FSpecificOptions.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    [BrowsableAttribute(true), DefaultValue((short)0)]
    public new bool AutoCommit
    {
      get
      {
        return base.AutoCommit;
      }

      set
      {
        base.AutoCommit = value;
      }
    }

    [BrowsableAttribute(true)]
    public new TUniConnection Connection
    {
      get
      {
        return GetConnection();
      }

      set
      {
        SetConnection(value);
      }
    }

    public TUniTransaction get_Transaction()
    {
      return GetTransaction();
    }

    public void set_Transaction(TUniTransaction Value)
    {
      SetTransaction(Value);
    }

    public bool stored_Transaction()
    {
      return IsTransactionStored();
    }

    [BrowsableAttribute(true)]
    public new TCustomUniDataSet DataSet
    {
      get
      {
        return GetDataSet();
      }

      set
      {
        SetDataSet(value);
      }
    }

    [BrowsableAttribute(true)]
    public Elrevia.Vcl.TStrings SpecificOptions
    {
      get
      {
        return FSpecificOptions;
      }

      set
      {
        SetSpecificOptions(value);
      }
    }

    static TUniScript()
    {
      // Forces the static constructor of the UniScript unit class to run before TUniScript is
      // used.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniScript).TypeHandle);
    }
  
    #region Nested classes

    [ComVisible(false), CLSCompliant(false)]
    public partial class ScriptFactory : Devart.Dac.TDAScript.TDAScriptClass
    {
      public static ScriptFactory Instance2;
      public ScriptFactory()
      {
        FInstanceTypeHandle = typeof(TUniScript).TypeHandle;
        FClassParent = Devart.Dac.TDAScript.TDAScriptClass.Instance;
      }

      static ScriptFactory()
      {
        // The single shared factory instance is created here, then TUniScript's own static
        // initialization is forced to run.
        Instance2 = new TUniScript.ScriptFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TUniScript).TypeHandle);
      }

      public override object CreateInstance(System.ComponentModel.Component Owner)
      {
        return new TUniScript(Owner);
      }
    }

    #endregion
  }
}
