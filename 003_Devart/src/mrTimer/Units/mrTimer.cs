/*
 * Unit holder for mrTimer. The static constructor runs the System, SysUtils, Classes, mrConstante
 * and mrResourceString class constructors in turn, then calls the empty Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrTimer.Units
{
    public sealed class mrTimer
    {
        static mrTimer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            // This call comes last, so every unit listed above has already been initialised when
            // it runs.
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
