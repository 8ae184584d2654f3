/*
 * Brings up the TUniScript unit: its static constructor runs the class constructors of the base,
 * VCL, data-access, script, Uni and provider units in that order, so they are loaded before it,
 * and then calls Initialize, which does nothing here.
 */
using System.Runtime.CompilerServices;

namespace Devart.UniDac.Units
{
    /// <summary>
    /// The unit of TUniScript.
    /// </summary>
    public sealed class UniScript
    {
        static UniScript()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
