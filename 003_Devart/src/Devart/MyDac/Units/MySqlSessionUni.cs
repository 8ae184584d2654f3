using System.Runtime.CompilerServices;

namespace Devart.MyDac.Units
{
    /// <summary>Session (connect, authenticate, commands) of the direct protocol.</summary>
    public sealed class MySqlSessionUni
    {
        /// <summary>Size in bytes of a SHA-1 hash, as used by the 4.1 password scramble.</summary>
        public const int SHA1HashSize = 20;

        static MySqlSessionUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlNetUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySqlErrorsUni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
