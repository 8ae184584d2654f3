// Stand-in for the runtime library's StdActns unit, which can't be had; written from its callers.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>An action that works on a form (its target).</summary>
    [TUnitName("Elrevia.Vcl.StdActns")]
    public class TWindowAction : TCustomAction
    {
        public TWindowAction(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// A plain property here: setting Form registers no free notification, so Form is not
        /// cleared when that form is destroyed, unlike the library's TWindowAction.
        /// </summary>
        public TCustomForm Form { get; set; }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class TWindowActionFactory : ClassReference
        {
            public static TWindowActionFactory Instance;

            public TWindowActionFactory()
            {
                FInstanceTypeHandle = typeof(TWindowAction).TypeHandle;
            }

            static TWindowActionFactory()
            {
                Instance = new TWindowActionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TWindowAction).TypeHandle);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                return new TWindowAction(AOwner);
            }
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class StdActns /* UNIT */
    {
        static StdActns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
