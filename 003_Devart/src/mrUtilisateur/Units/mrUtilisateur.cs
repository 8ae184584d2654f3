using System.Runtime.CompilerServices;

namespace mrUtilisateur.Units
{
    public sealed class mrUtilisateur
    {
        /// <summary>
        /// The DES key (and IV) of TmrUtilisateur.ClassCrypter/ClassDecrypter, for the users'
        /// dates, attempts and blocked state and for the streams of a TCP login. It is a
        /// placeholder like mrCommun's keys, so the engine reads only what it wrote itself.
        /// </summary>
        public static byte[] Key;

        static mrUtilisateur()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            Key = System.Text.Encoding.ASCII.GetBytes("KEY_PLAC");
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
