/*
 * Triggers, in a set order, the static constructors of the runtime, VCL, ini-file and project
 * units it depends on, then calls its own Initialize, which does nothing; it holds no state.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrCommun;
using mrConstante;
using mrLogin;
using mrProjet;
using mrResourceString;
using mrUtilisateur;

namespace mrGestionPassword.Units
{
    public sealed class mrGestionPassword
    {
        static mrGestionPassword()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
            // mrProjet's static constructor also requests this class, so whichever of the two is
            // touched first runs while the other is still only partly initialized.
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
