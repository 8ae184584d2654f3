/*
 * Unit of the connection classes: its class constructor starts seven units, mrCommun last, before
 * calling the empty Initialize, and it holds the partner executable's name and the comparison used
 * to order connections by name.
 */
using System.Runtime.CompilerServices;

namespace mrConnexion.Units
{
    public sealed class mrConnexion
    {
        /// <summary>
        /// The partner tool started beside the executable (see TmrConnexion).
        /// </summary>
        public const string MyVP_Exe = "MyVP.exe";

        static mrConnexion()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// Orders connections by name, ignoring case.
        /// </summary>
        public static int CompareConnexion(object Item1, object Item2)
        {
            // Both items must be TmrConnexion objects, else the cast throws; the sign of
            // CompareText gives the order, so "alpha" against "Beta" is negative and "Base"
            // against "BASE" is 0.
            return Elrevia.Vcl.Units.SysUtils.CompareText(((global::mrConnexion.TmrConnexion)Item1).Nom, ((global::mrConnexion.TmrConnexion)Item2).Nom);
        }
    }
}
