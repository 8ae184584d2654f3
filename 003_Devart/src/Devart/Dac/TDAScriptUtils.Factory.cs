/*
 * Class-reference singleton for TDAScriptUtils. Its static constructor assigns Instance and then
 * runs TDAScriptUtils's static constructor. CreateInstance returns a new TDAScriptUtils with no
 * arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DAScript")]
    public partial class TDAScriptUtils
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ScriptUtilsFactory : ClassReference
        {
            public static ScriptUtilsFactory Instance;
            public ScriptUtilsFactory()
            {
                // No parent link is set; this reference derives directly from ClassReference.
                FInstanceTypeHandle = typeof(Devart.Dac.TDAScriptUtils).TypeHandle;
            }
            static  ScriptUtilsFactory()
            {
                Instance = new Devart.Dac.TDAScriptUtils.ScriptUtilsFactory();
                // Runs TDAScriptUtils's static constructor, which initializes the DAScript unit.
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAScriptUtils).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Each call builds a separate helper object; the static methods on the class need
                // none.
                object Result = new TDAScriptUtils();
                return Result;
            }

        }
    }
}
