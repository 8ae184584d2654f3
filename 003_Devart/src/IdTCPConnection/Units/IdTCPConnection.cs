using System.Runtime.CompilerServices;

namespace IdTCPConnection.Units
{
    /// <summary>
    /// The unit of the TCP connection of the networking library; of it, only its start-up is
    /// reached (from mrLogin).
    /// </summary>
    public sealed class IdTCPConnection
    {
        static IdTCPConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::IdStack.Units.IdStack).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
