/*
 * Unit setup for mrComponent: touching any static member runs the class constructor once, which
 * starts the units it depends on in a fixed order and then calls Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrComponent.Units
{
    public sealed class mrComponent
    {
        /// <summary>
        /// Starts the units that TmrComponent, TmrList and TmrLangue use.
        /// </summary>
        static mrComponent()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            // Runs after every dependency above is started; its body is empty.
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
