/*
 * Pairs a notification event name with the array of callbacks registered for it; the static
 * constructor runs PgClassesUni's class initialization first.
 */
namespace Devart.PgDac
{
    using Devart.PgDac.Units;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Auto)]
    public struct TEventInfo
    {
        public string EventName;
        public TPgSQLNotificationEvent[] Callbacks;
        static TEventInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }
    }
}
