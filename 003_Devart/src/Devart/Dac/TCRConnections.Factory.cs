/*
 * Gives TCRConnections its shared factory as a child of the plain list factory, so list-creating
 * code handed this reference produces a connections list.
 */
namespace Devart.Dac
{
    using System.Runtime.InteropServices;
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRConnections : TDAList
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ConnectionsFactory : ListFactory
        {
            public static new ConnectionsFactory Instance;
            public ConnectionsFactory()
            {
                // The inherited ListFactory constructor has already stored TDAList's handle. This
                // line overwrites it, so the final handle names TCRConnections.
                FInstanceTypeHandle = typeof(TCRConnections).TypeHandle;
                FClassParent = ListFactory.Instance;
            }

            static ConnectionsFactory()
            {
                Instance = new ConnectionsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnections).TypeHandle);
            }

            /// <summary>
            /// ListFactory lf = ConnectionsFactory.Instance; lf.CreateInstance() dispatches here
            /// and returns a TCRConnections.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TCRConnections();
                return result;
            }
        }
    }
}
