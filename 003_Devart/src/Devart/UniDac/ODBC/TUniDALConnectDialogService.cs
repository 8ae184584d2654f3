/*
 * Declares the UniGUI connect dialog service and its factory, the class reference through which
 * the type is created. The factory's static constructor builds the single Instance and then runs
 * the service's own class constructor. The factory is chained to the base service factory as its
 * parent.
 */
namespace Devart.UniDac.UniGUI
{
    /// <summary>
    /// Base of the connect dialog services the providers declare in their units; it adds nothing
    /// to TConnectDialogService.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Devart.UniDac.UniGUI")]
    public class TUniDALConnectDialogService : Devart.UniDac.TConnectDialogService
    {
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class UniDALConnectDialogServiceFactory : Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory
        {
            /// <summary>
            /// Hides the base factory's Instance, so this name always gives the factory of this
            /// class.
            /// </summary>
            public static new UniDALConnectDialogServiceFactory Instance;
            public UniDALConnectDialogServiceFactory()
            {
                FInstanceTypeHandle = typeof(TUniDALConnectDialogService).TypeHandle;
                // Reading the base factory's Instance here runs that factory's static setup first,
                // so the parent link is never left unset.
                FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory.Instance;
            }
            static UniDALConnectDialogServiceFactory()
            {
                Instance = new UniDALConnectDialogServiceFactory();
                // Runs only after Instance is assigned, so the service's class constructor can
                // already reach the factory.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniDALConnectDialogService).TypeHandle);
            }
            /// <summary>
            /// Builds an instance with the parameterless constructor.
            /// </summary>
            public override object CreateInstance() { return new TUniDALConnectDialogService(); }
        }
    }
}
