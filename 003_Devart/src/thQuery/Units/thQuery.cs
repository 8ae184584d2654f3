/*
 * Forces the System, Classes and Db unit classes to run their static constructors, in that order,
 * before this unit's empty Initialize is called.
 */
using System.Runtime.CompilerServices;

namespace thQuery.Units
{
    public sealed class thQuery
    {
        static thQuery()
        {
            // RunClassConstructor runs a type's static constructor at most once, so other units
            // can request the same units again without rerunning them.
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Db).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
