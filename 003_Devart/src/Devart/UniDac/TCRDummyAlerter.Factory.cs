/*
 * Class-reference singleton for TCRDummyAlerter. It hides the base AlerterFactory.Instance with
 * its own singleton and links to it as FClassParent. Its CreateInstance override makes a
 * TCRDummyAlerter, so callers that hold this reference as an AlerterFactory get a concrete
 * alerter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.UniDac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TCRDummyAlerter : Devart.Dac.TCRAlerter
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class DummyAlerterFactory : Devart.Dac.TCRAlerter.AlerterFactory
        {
            public static new DummyAlerterFactory Instance;
            public DummyAlerterFactory()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TCRDummyAlerter).TypeHandle;
                // Reading the base Instance runs AlerterFactory's static constructor first, so the
                // parent link is set before this object is used.
                FClassParent = Devart.Dac.TCRAlerter.AlerterFactory.Instance;
            }
            static  DummyAlerterFactory()
            {
                Instance = new Devart.UniDac.TCRDummyAlerter.DummyAlerterFactory();
                // Runs TCRDummyAlerter's static constructor after Instance is assigned.
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TCRDummyAlerter).TypeHandle);
            }

            public override object CreateInstance()
            {
                // Replaces the base creation path with a direct constructor call on the dummy
                // type.
                object Result = new TCRDummyAlerter();
                return Result;
            }

        }
    }
}
