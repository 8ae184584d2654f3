using System.Runtime.CompilerServices;

namespace Devart.UniDac.Units
{
    /// <summary>
    /// The unit of the provider layer's messages. Callers load them by key ("Devart.UniDac.UniConsts:Name").
    /// </summary>
    public sealed class UniConsts
    {
        static UniConsts()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
