/*
 * Starts, on first use of this class, the base units, mrConstante, mrComponent, the resource
 * strings and mrModele, in that order, and then calls Initialize. This readies the units
 * mrModeleFichier depends on.
 */
using System.Runtime.CompilerServices;

namespace mrModeleFichier.Units
{
    public sealed class mrModeleFichier
    {
        static mrModeleFichier()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            // mrModele starts last, after the units above it, and each unit's static constructor
            // runs only once.
            RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
