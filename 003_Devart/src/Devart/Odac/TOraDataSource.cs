/*
 * Defines a data source component whose type initializer forces a unit's static initialization,
 * plus a nested descriptor singleton that records the component's type, links to the parent
 * descriptor and builds instances for a given owner.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.Odac{
  [TUnitNameAttribute("Devart.Odac.Ora")]
  public class TOraDataSource :  Devart.Dac.TCRDataSource  {
    static TOraDataSource () {
      // Runs the unit's static constructor before any instance exists, so its setup is in place
      // first.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
    }
    public TOraDataSource (System.ComponentModel.Component Owner) : base (Owner) {}
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class ClassDescriptor : Devart.Dac.TCRDataSource.DataSourceClass {
      /// <summary>
      /// Hides the parent's Instance; assigned once by the static constructor below.
      /// </summary>
      public new static ClassDescriptor Instance2;
      public ClassDescriptor () : base () {
        FInstanceTypeHandle = typeof(TOraDataSource).TypeHandle;
        // Chains this descriptor to the parent class's descriptor.
        FClassParent = Devart.Dac.TCRDataSource.DataSourceClass.Instance;
      }
      static ClassDescriptor () {
        Instance2 = new TOraDataSource.ClassDescriptor();
        // Touching the descriptor also triggers the outer type's initializer, and through it the
        // unit's.
        RuntimeHelpers.RunClassConstructor(typeof(TOraDataSource).TypeHandle);
      }
      public override object CreateInstance (System.ComponentModel.Component Owner) {
        object Result = new TOraDataSource(Owner);
         return Result;
      }
    } // TOraDataSource.ClassDescriptor
  } // TOraDataSource
} // Devart.Odac
