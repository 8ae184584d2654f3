/*
 * Holds GStack, the socket stack of the process. The static constructor loads the base units,
 * calls the empty Initialize, and runs the IdStackDotNet unit last; that unit's Initialize sets
 * GStack only while it is still null.
 */
using System.Runtime.CompilerServices;

namespace IdStack.Units
{
    public sealed class IdStack
    {
        /// <summary>
        /// The socket stack of the process; the IdStackDotNet unit makes it.
        /// </summary>
        public static global::IdStack.TIdStack GStack;

        static IdStack()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Initialize();
            RuntimeHelpers.RunClassConstructor(typeof(global::IdStackDotNet.Units.IdStackDotNet).TypeHandle);
        }

        public static void Initialize()
        {
        }
    }
}
