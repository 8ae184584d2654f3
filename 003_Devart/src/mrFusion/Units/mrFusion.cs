/*
 * Forces the units mrFusion builds on to initialize before it. TmrFusionList's static constructor
 * runs this class's static constructor, which runs theirs in turn and then calls Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrFusion.Units
{
    public sealed class mrFusion
    {
        static mrFusion()
        {
            // The base units go first, then mrConstante and mrComponent, and each one runs at most
            // once.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
