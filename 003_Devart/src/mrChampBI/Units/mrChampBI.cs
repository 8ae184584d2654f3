/*
 * Unit setup only: the class constructor runs the type initializers of seven units, mrChamp last,
 * before this unit's code, then calls the empty Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrChampBI.Units
{
    public sealed class mrChampBI
    {
        static mrChampBI()
        {
            // RunClassConstructor does nothing for a type whose initializer already ran, so units
            // shared with other setups start once.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
