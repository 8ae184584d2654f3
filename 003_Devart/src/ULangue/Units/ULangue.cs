/*
 * Holds the one shared reference to the language module. On the first use of the class, it forces
 * the static initialization of the listed units in a fixed order and then calls Initialize.
 */
using System.Runtime.CompilerServices;

namespace ULangue.Units
{
    public sealed class ULangue
    {
        /// <summary>
        /// The language module; made by TfLangue.ClassInitialiserLangue, null until then.
        /// </summary>
        public static global::ULangue.TfLangue fLangue;

        static ULangue()
        {
            // These calls ensure that each dependency's static constructor has run before this
            // unit's Initialize.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::raltaLia.Units.raltaLia).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Left empty and called once, at the end of the static constructor.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
