/*
 * Holds the ODBC-specific connection settings, DSN type and connection timeout, on top of the
 * shared connection parameters. A nested singleton factory creates empty instances. Values arrive
 * through SetProp by numeric property id and are copied by AssignTo. They also take part in
 * Equals, so two parameter sets that differ only in timeout or DSN type compare unequal. Ids this
 * class does not handle fall through to the base class.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Devart.Dac;

namespace Devart.ODBCDac
{
  [Elrevia.Delphi.TUnitName("Devart.ODBCDac.ODBCConnectionPoolUni")]
  public class TODBCConnectionParameters : TCRConnectionParameters
  {
    public TDSNType DSNType;
    public int ConnectionTimeout;

    [ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public class ODBCConnectionParametersFactory : TCRConnectionParameters.ConnectionParametersMetaclass
    {
      public ODBCConnectionParametersFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TODBCConnectionParameters).TypeHandle; 
        FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
      }
      
      static public ODBCConnectionParametersFactory Instance;
      static ODBCConnectionParametersFactory()
      {
        Instance = new TODBCConnectionParameters.ODBCConnectionParametersFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectionParameters).TypeHandle);
      }

      public override object CreateInstance()
      {
        object Result;
        Result = new TODBCConnectionParameters();
        return Result;
      }
    }

    /// <summary>
    /// Base fields are copied first. The two ODBC fields are copied only when Dest is also ODBC
    /// parameters, so assigning into a plain base object keeps just the shared fields.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      base.AssignTo(Dest);
      if (Dest is TODBCConnectionParameters)
      {
        ((TODBCConnectionParameters)(Dest)).DSNType = DSNType;
        ((TODBCConnectionParameters)(Dest)).ConnectionTimeout = ConnectionTimeout;
      }
    }

    /// <summary>
    /// Starts from the base comparison and can only narrow it. If Obj is not ODBC parameters the
    /// base result stands. Otherwise DSNType and ConnectionTimeout must both match as well.
    /// </summary>
    public override bool Equals(TCRConnectionParameters Obj)
    {
      bool Result;
      Result = base.Equals(Obj);
      if (Result && (Obj is TODBCConnectionParameters))
        Result = !((DSNType != ((TODBCConnectionParameters)(Obj)).DSNType) || (ConnectionTimeout != ((TODBCConnectionParameters)(Obj)).ConnectionTimeout));
      return Result;
    }

    /// <summary>
    /// Returns true for the two ids handled here and the base result for any other id. Example:
    /// SetProp(1002, "30") stores 30, because Convert.ToInt32 accepts strings as well as numeric
    /// types.
    /// </summary>
    public override bool SetProp(int Prop, [In][Variant] Object Value)
    {
      bool Result;
      Result = true;
      switch (Prop)
      {
        case 1002:
          ConnectionTimeout = Convert.ToInt32(Value);
          break;
        case 1004:
          // Unlike the timeout, Value is unboxed straight to TDSNType, so it must arrive as that
          // enum or its underlying integer type.
          DSNType = (TDSNType)(Value);
          break;
        default:
          Result = base.SetProp(Prop, Value);
          break;
      };
      return Result;
    }
    
    static TODBCConnectionParameters()
    {
      // Forces the pool unit's static initializer to run before this class is first used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCConnectionPoolUni).TypeHandle);
    }

    public TODBCConnectionParameters()
      : base()
    {
    }
  }
}
