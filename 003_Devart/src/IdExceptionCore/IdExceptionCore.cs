#pragma warning disable 1574, 1723, 0109
namespace IdExceptionCore {
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdAlreadyConnected : IdException.EIdException
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdAlreadyConnectedFactory : IdException.EIdException.EIdExceptionFactory
    {
        /// <summary>
        /// Hides the inherited Instance with one typed to this factory.
        /// EIdAlreadyConnectedFactory.Instance gives the derived factory, while
        /// EIdExceptionFactory.Instance still gives the base one.
        /// </summary>
        public static new EIdAlreadyConnectedFactory Instance;
        /// <summary>
        /// Runs once per type, before Instance is first read. The CLR runs a static constructor at
        /// most once, even when several threads reach it together.
        /// </summary>
        static EIdAlreadyConnectedFactory()
        {
            // Instance is assigned before the owning class is initialized, so it is already set if
            // that initialization reads it.
            Instance = new EIdAlreadyConnected.EIdAlreadyConnectedFactory();
            // Forces EIdAlreadyConnected's own static initialization now, so it is complete before
            // any caller gets this factory. Once that initialization has run, later calls for the
            // same type do nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdAlreadyConnected).TypeHandle);
        }
        
        public EIdAlreadyConnectedFactory()
        {
            // Ties this factory to the concrete type it produces. The field is inherited and is
            // not declared in this class.
            FInstanceTypeHandle = typeof(EIdAlreadyConnected).TypeHandle;
            // Links to the factory of the base class EIdException. Reading
            // EIdExceptionFactory.Instance first triggers that factory's static constructor, so
            // the chain is built from the base upward.
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdAlreadyConnected
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            // The result is typed as object to match the base signature. Callers cast it to
            // EIdAlreadyConnected or to a base exception type.
            object result = new IdExceptionCore.EIdAlreadyConnected(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdAlreadyConnected
        /// </summary>
        public override object CreateInstance()
        {
            // Parameterless overload; it calls the parameterless EIdAlreadyConnected constructor.
            object result = new IdExceptionCore.EIdAlreadyConnected();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdAlreadyConnected
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            // Passes both arguments unchanged to the matching EIdAlreadyConnected constructor.
            object result = new IdExceptionCore.EIdAlreadyConnected(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerGeneralError : EIdSocksError
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdSocksServerGeneralErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        /// <summary>
        /// Typed Instance for the SOCKS general-error factory; it hides
        /// EIdSocksErrorFactory.Instance.
        /// </summary>
        public static new EIdSocksServerGeneralErrorFactory Instance;
        static EIdSocksServerGeneralErrorFactory()
        {
            Instance = new EIdSocksServerGeneralError.EIdSocksServerGeneralErrorFactory();
            // Initializes EIdSocksServerGeneralError's static state once Instance is in place.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerGeneralError).TypeHandle);
        }
        
        public EIdSocksServerGeneralErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerGeneralError).TypeHandle;
            // The parent is EIdSocksErrorFactory, not EIdExceptionFactory. This matches
            // EIdSocksServerGeneralError deriving from EIdSocksError, so the chain runs through
            // the SOCKS error factory before reaching the base exception.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerGeneralError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            // Builds the general SOCKS server error with the given message.
            object result = new IdExceptionCore.EIdSocksServerGeneralError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerGeneralError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerGeneralError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerGeneralError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerGeneralError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerPermissionError : EIdSocksError
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdSocksServerPermissionErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        /// <summary>
        /// Typed Instance for the permission-error factory.
        /// </summary>
        public static new EIdSocksServerPermissionErrorFactory Instance;
        static EIdSocksServerPermissionErrorFactory()
        {
            Instance = new EIdSocksServerPermissionError.EIdSocksServerPermissionErrorFactory();
            // Forces EIdSocksServerPermissionError's class initialization after the factory
            // exists.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerPermissionError).TypeHandle);
        }
        
        public EIdSocksServerPermissionErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerPermissionError).TypeHandle;
            // Same parent as the other SOCKS server errors, because EIdSocksServerPermissionError
            // also derives from EIdSocksError.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerPermissionError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerPermissionError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerPermissionError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerPermissionError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerPermissionError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            // Message and inner exception go straight to the matching constructor.
            object result = new IdExceptionCore.EIdSocksServerPermissionError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerNetUnreachableError : EIdSocksError
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdSocksServerNetUnreachableErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        /// <summary>
        /// Typed Instance for the network-unreachable error factory.
        /// </summary>
        public static new EIdSocksServerNetUnreachableErrorFactory Instance;
        static EIdSocksServerNetUnreachableErrorFactory()
        {
            Instance = new EIdSocksServerNetUnreachableError.EIdSocksServerNetUnreachableErrorFactory();
            // Runs EIdSocksServerNetUnreachableError's static constructor once Instance is set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerNetUnreachableError).TypeHandle);
        }
        
        public EIdSocksServerNetUnreachableErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerNetUnreachableError).TypeHandle;
            // Links to EIdSocksErrorFactory.Instance, which fires that factory's static
            // initialization if it has not run yet.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerNetUnreachableError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerNetUnreachableError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerNetUnreachableError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerNetUnreachableError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerNetUnreachableError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerNetUnreachableError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerHostUnreachableError : EIdSocksError
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdSocksServerHostUnreachableErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        public static new EIdSocksServerHostUnreachableErrorFactory Instance;
        static EIdSocksServerHostUnreachableErrorFactory()
        {
            // The one and only instance of this factory is created here.
            Instance = new EIdSocksServerHostUnreachableError.EIdSocksServerHostUnreachableErrorFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerHostUnreachableError).TypeHandle);
        }
        
        public EIdSocksServerHostUnreachableErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerHostUnreachableError).TypeHandle;
            // The parent link mirrors EIdSocksServerHostUnreachableError's base class,
            // EIdSocksError.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerHostUnreachableError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerHostUnreachableError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerHostUnreachableError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerHostUnreachableError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerHostUnreachableError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerHostUnreachableError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerConnectionRefusedError : EIdSocksError
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdSocksServerConnectionRefusedErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        public static new EIdSocksServerConnectionRefusedErrorFactory Instance;
        static EIdSocksServerConnectionRefusedErrorFactory()
        {
            // Singleton factory for connection-refused errors.
            Instance = new EIdSocksServerConnectionRefusedError.EIdSocksServerConnectionRefusedErrorFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerConnectionRefusedError).TypeHandle);
        }
        
        public EIdSocksServerConnectionRefusedErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerConnectionRefusedError).TypeHandle;
            // Chains to the SOCKS error factory, like the other SOCKS server errors.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerConnectionRefusedError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerConnectionRefusedError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerConnectionRefusedError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerConnectionRefusedError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerConnectionRefusedError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerConnectionRefusedError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerTTLExpiredError : EIdSocksError
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdSocksServerTTLExpiredErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        public static new EIdSocksServerTTLExpiredErrorFactory Instance;
        static EIdSocksServerTTLExpiredErrorFactory()
        {
            // Singleton factory for TTL-expired errors.
            Instance = new EIdSocksServerTTLExpiredError.EIdSocksServerTTLExpiredErrorFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerTTLExpiredError).TypeHandle);
        }
        
        public EIdSocksServerTTLExpiredErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerTTLExpiredError).TypeHandle;
            // Chains to EIdSocksErrorFactory, mirroring the class's base.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerTTLExpiredError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerTTLExpiredError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerTTLExpiredError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerTTLExpiredError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerTTLExpiredError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerTTLExpiredError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerCommandError : EIdSocksError
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdSocksServerCommandErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        public static new EIdSocksServerCommandErrorFactory Instance;
        static EIdSocksServerCommandErrorFactory()
        {
            // Singleton factory for command errors.
            Instance = new EIdSocksServerCommandError.EIdSocksServerCommandErrorFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerCommandError).TypeHandle);
        }
        
        public EIdSocksServerCommandErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerCommandError).TypeHandle;
            // Parent link through the SOCKS error factory.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerCommandError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerCommandError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerCommandError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerCommandError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerCommandError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdSocksServerCommandError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdSocksServerAddressError : EIdSocksError
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdSocksServerAddressErrorFactory : IdExceptionCore.EIdSocksError.EIdSocksErrorFactory
    {
        public static new EIdSocksServerAddressErrorFactory Instance;
        static EIdSocksServerAddressErrorFactory()
        {
            // Singleton factory for address errors; it is the last of the SOCKS server error
            // factories.
            Instance = new EIdSocksServerAddressError.EIdSocksServerAddressErrorFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksServerAddressError).TypeHandle);
        }
        
        public EIdSocksServerAddressErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdSocksServerAddressError).TypeHandle;
            // Chains to EIdSocksErrorFactory.Instance, mirroring EIdSocksServerAddressError's base
            // class.
            FClassParent = IdExceptionCore.EIdSocksError.EIdSocksErrorFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerAddressError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdSocksServerAddressError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerAddressError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdSocksServerAddressError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdSocksServerAddressError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            // Forwards message and inner exception to the two-argument constructor.
            object result = new IdExceptionCore.EIdSocksServerAddressError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
