using System.Runtime.CompilerServices;

namespace mrVerrou.Units
{
    public sealed class mrVerrou
    {
        /// <summary>
        /// The product lock in use, and the lock of the password product; both stay null until a
        /// product lock is made, and mrVerrouProduit's finalization frees them.
        /// </summary>
        public static mrVerrouProduit.TmrVerrouProduit VerrouEC;

        public static mrVerrouProduit.TmrVerrouProduit VerrouPassword;

        static mrVerrou()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
