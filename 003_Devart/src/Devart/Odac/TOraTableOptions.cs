/*
 * Defines options for an Oracle table dataset that make two inherited boolean settings browsable,
 * plus a factory that builds these options for an owner dataset. The factory's static constructor
 * creates one Prototype and runs the options type's static initialization. Each factory records
 * the options type handle and links to the parent SharedPrototype.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
  [TUnitNameAttribute("Devart.Odac.OraSmart")]
  public partial class TOraTableOptions : TSmartQueryOptions
  {
    /// <summary>
    /// Both settings are cleared here so that a new instance starts at the zero default that the
    /// properties below declare.
    /// </summary>
    public TOraTableOptions(TCustomDADataSet Owner)
      : base(Owner)
    {
      this.ExtendedFieldsInfo = false;
      this.SetFieldsReadOnly = false;
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool SetFieldsReadOnly
    {
      get
      {
        bool result = base.SetFieldsReadOnly;

        return result;
      }
      set
      {
        base.SetFieldsReadOnly = value;
      }
    }

    [DefaultValue((short)0)]
    [Browsable(true)]
    public bool ExtendedFieldsInfo
    {
      get
      {
        bool result = base.ExtendedFieldsInfo;

        return result;
      }
      set
      {
        base.ExtendedFieldsInfo = value;
      }
    }

    #region Nested type: OraTableOptionsFactory

    [CLSCompliant(false), ComVisible(false)]
    public partial class OraTableOptionsFactory : TSmartQueryOptions.SmartQueryOptionsClass
    {
      public static OraTableOptionsFactory Prototype;
      static OraTableOptionsFactory()
      {
        Prototype = new TOraTableOptions.OraTableOptionsFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TOraTableOptions).TypeHandle);
      }

      public OraTableOptionsFactory()
      {
        this.FInstanceTypeHandle = typeof(TOraTableOptions).TypeHandle;
        // Links this factory to the parent options factory's shared prototype, which places it one
        // level below that prototype in the chain.
        base.FClassParent = SharedPrototype;
      }

      public override object CreateInstance(TCustomDADataSet Owner)
      {
        object result = new TOraTableOptions(Owner);

        return result;
      }
    }

    #endregion
  }
}
