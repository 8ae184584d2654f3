/*
 * Unit setup for mrProjetData: TmrProjetData's static constructor runs this class constructor,
 * which starts six units, mrProjetBuilder last, and then calls the empty Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrProjetData.Units
{
    public sealed class mrProjetData
    {
        static mrProjetData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            // The unit of the builder project that TmrProjetData derives from is started before
            // this unit's own code can need it.
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjetBuilder.Units.mrProjetBuilder).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
