/*
 * Holds provider-specific options for a TUniConnection and closes that connection when the option
 * values are about to change. The base holder keeps the callback used to look up the provider,
 * while this class keeps the owning connection in FOwner. The nested factory builds instances from
 * an owner plus that callback.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Devart.UniDac {
[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Uni")]
public partial class TUniConnectionSpecificOptions : Devart.UniDac.TSpecificOptionsHolder {
    /// <summary>
    /// Runs before option values change. If the owner is connected it is disconnected first; if it
    /// is already closed, nothing else happens. A null owner fails the assertion before the
    /// Connected check.
    /// </summary>
    protected internal override void ValuesChanging(System.Object Sender) {
      if (FOwner == null)
        Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\Uni.pas", 1258);
      if (FOwner.Connected)
        FOwner.Disconnect();
    }
    public TUniConnectionSpecificOptions(Devart.UniDac.TUniConnection AOwner, Devart.UniDac.TGetUniProviderFunc GetUniProviderFunc) : base(GetUniProviderFunc) {
      // FOwner must be set here, because ValuesChanging asserts that it is not null.
      FOwner = AOwner;
    }
    static TUniConnectionSpecificOptions() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
    }
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class SpecificOptionsFactory : Devart.UniDac.TSpecificOptionsHolder.OptionsHolderRef {
      public static SpecificOptionsFactory Instance;
      public SpecificOptionsFactory() {
        FInstanceTypeHandle = typeof(Devart.UniDac.TUniConnectionSpecificOptions).TypeHandle;
        FClassParent = Devart.UniDac.TSpecificOptionsHolder.OptionsHolderRef.Instance;
      }
      static SpecificOptionsFactory() {
        Instance = new Devart.UniDac.TUniConnectionSpecificOptions.SpecificOptionsFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniConnectionSpecificOptions).TypeHandle);
      }
      /// <summary>
      /// Declared virtual rather than as an override because it takes the provider callback as well
      /// as the owner. Callers must therefore use this factory type to supply both.
      /// </summary>
      public virtual System.Object CreateInstance(Devart.UniDac.TUniConnection AOwner, Devart.UniDac.TGetUniProviderFunc GetUniProviderFunc) {
        System.Object Result = new Devart.UniDac.TUniConnectionSpecificOptions(AOwner, GetUniProviderFunc);
        return Result;
      }
    }
  }
}
