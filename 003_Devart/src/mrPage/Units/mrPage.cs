/*
 * Unit initializer for the page types: TmrPageList's static constructor runs this class's, which
 * runs the class constructors of the listed units, resource strings included, before the empty
 * Initialize.
 */
using System.Runtime.CompilerServices;

namespace mrPage.Units
{
    public sealed class mrPage
    {
        static mrPage()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            // RunClassConstructor does nothing for a type already initialized, so units shared
            // with other unit classes are set up only once.
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
