/*
 * Class-reference singletons for the connect-dialog service and the UniDac SQL formatter. Each
 * static constructor assigns Instance and then runs the described class's static constructor, so
 * that class's initialization can rely on the factory. Neither reference sets FClassParent, and
 * each CreateInstance returns a new object built with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Devart.UniDac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TConnectDialogService
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ConnectDialogServiceFactory : ClassReference
        {
            public static ConnectDialogServiceFactory Instance;
            public ConnectDialogServiceFactory()
            {
                // Records the dialog service type; no parent link is set.
                FInstanceTypeHandle = typeof(Devart.UniDac.TConnectDialogService).TypeHandle;
            }
            static  ConnectDialogServiceFactory()
            {
                Instance = new Devart.UniDac.TConnectDialogService.ConnectDialogServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TConnectDialogService).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // A new service object is built on every call; the singleton itself holds no
                // service.
                object Result = new TConnectDialogService();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TUniSqlFormatter : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class FormatterClassType : ClassReference
        {
            public static FormatterClassType Instance;
            public FormatterClassType()
            {
                // Records the formatter type that CreateInstance builds.
                FInstanceTypeHandle = typeof(Devart.UniDac.TUniSqlFormatter).TypeHandle;
            }
            static  FormatterClassType()
            {
                Instance = new Devart.UniDac.TUniSqlFormatter.FormatterClassType();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniSqlFormatter).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Every call returns a separate formatter object.
                object Result = new TUniSqlFormatter();
                return Result;
            }

        }
    }
}
