/*
 * Unit initializer: its static constructor makes sure the runtime, Classes, Registry, SysUtils,
 * TypInfo, constant and common units are initialized, in that order, before the empty Initialize
 * runs.
 */
using System.Runtime.CompilerServices;

namespace mrPreferenceBuilder.Units
{
    public sealed class mrPreferenceBuilder
    {
        static mrPreferenceBuilder()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            // A direct call to Initialize also triggers this static constructor first if it has
            // not yet run, so the dependencies are ready when its body executes.
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
