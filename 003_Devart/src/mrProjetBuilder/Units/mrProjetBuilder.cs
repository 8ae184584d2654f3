/*
 * Forces the static constructors of the units this one depends on to run, in the listed order, and
 * then calls its own Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrProjetBuilder.Units
{
    public sealed class mrProjetBuilder
    {
        static mrProjetBuilder()
        {
            // RunClassConstructor runs a type's static constructor at most once, so a unit that
            // several unit classes list is still initialized only once.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrProjet.Units.mrProjet).TypeHandle);
            // Runs only after every unit listed above is ready; its body is empty.
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
