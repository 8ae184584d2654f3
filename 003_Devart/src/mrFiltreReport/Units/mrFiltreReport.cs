/*
 * Brings up the static setup of the units it relies on, base units first and mrFiltre last, then
 * calls its empty Initialize; TmrFiltreReportList runs this from its own static constructor.
 */
using System.Runtime.CompilerServices;

namespace mrFiltreReport.Units
{
    public sealed class mrFiltreReport
    {
        static mrFiltreReport()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            // mrFiltre's own static constructor starts the six units above as well; the runtime
            // runs each class constructor at most once, so this repeats no work.
            RuntimeHelpers.RunClassConstructor(typeof(global::mrFiltre.Units.mrFiltre).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
