// The constructor halves of the exception classes whose class references (factories) are in IdExceptionCore.cs, and
// EIdSocksError, the base of the SOCKS server errors.
namespace IdExceptionCore {
    public partial class EIdAlreadyConnected : IdException.EIdException {
        /// <summary>
        /// Creates the exception with the default message from EIdException.
        /// </summary>
        public EIdAlreadyConnected() : base() {
        }

        public EIdAlreadyConnected(string AMsg) : base(AMsg) {
        }

        /// <summary>
        /// Keeps innerException as the cause.
        /// </summary>
        public EIdAlreadyConnected(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
    public partial class EIdSocksError : IdException.EIdException {
        /// <summary>
        /// Every SOCKS server error below derives from this class, so a handler for EIdSocksError
        /// catches all of them.
        /// </summary>
        public EIdSocksError() : base() {
        }

        public EIdSocksError(string AMsg) : base(AMsg) {
        }

        /// <summary>
        /// Passes both arguments to EIdException unchanged.
        /// </summary>
        public EIdSocksError(string message, System.Exception innerException) : base(message, innerException) {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public new partial class EIdSocksErrorFactory : IdException.EIdException.EIdExceptionFactory {
            /// <summary>
            /// Hides the base factory's Instance, so EIdSocksErrorFactory.Instance always gives
            /// this factory.
            /// </summary>
            public static new EIdSocksErrorFactory Instance;

            static EIdSocksErrorFactory() {
                // Assigned before the class constructor of EIdSocksError runs, so that constructor
                // can already reach Instance.
                Instance = new EIdSocksError.EIdSocksErrorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdSocksError).TypeHandle);
            }

            public EIdSocksErrorFactory() {
                FInstanceTypeHandle = typeof(EIdSocksError).TypeHandle;
                // Reading the parent's Instance runs the base factory's static setup first. This
                // links the chain from this factory up to EIdException's factory.
                FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
            }

            /// <summary>
            /// Each CreateInstance overload maps to the constructor with the same parameters. The
            /// object is always a plain EIdSocksError, returned as object.
            /// </summary>
            public override object CreateInstance(string AMsg) {
                object result = new IdExceptionCore.EIdSocksError(AMsg);
                return result;
            }

            public override object CreateInstance() {
                object result = new IdExceptionCore.EIdSocksError();
                return result;
            }

            /// <summary>
            /// Keeps innerException as the cause of the new error.
            /// </summary>
            public override object CreateInstance(string message, System.Exception innerException) {
                object result = new IdExceptionCore.EIdSocksError(message, innerException);
                return result;
            }
        }
    }

    public partial class EIdSocksServerGeneralError : EIdSocksError {
        /// <summary>
        /// Adds no members; only its type tells it apart when caught.
        /// </summary>
        public EIdSocksServerGeneralError() : base() {
        }

        public EIdSocksServerGeneralError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerGeneralError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerPermissionError : EIdSocksError {
        /// <summary>
        /// Takes the same three constructors as EIdSocksError; only the type differs.
        /// </summary>
        public EIdSocksServerPermissionError() : base() {
        }

        public EIdSocksServerPermissionError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerPermissionError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerNetUnreachableError : EIdSocksError {
        /// <summary>
        /// A catch clause for EIdSocksError also catches this type.
        /// </summary>
        public EIdSocksServerNetUnreachableError() : base() {
        }

        public EIdSocksServerNetUnreachableError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerNetUnreachableError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerHostUnreachableError : EIdSocksError {
        public EIdSocksServerHostUnreachableError() : base() {
        }

        public EIdSocksServerHostUnreachableError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerHostUnreachableError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerConnectionRefusedError : EIdSocksError {
        /// <summary>
        /// Passes its constructor arguments to EIdSocksError unchanged.
        /// </summary>
        public EIdSocksServerConnectionRefusedError() : base() {
        }

        public EIdSocksServerConnectionRefusedError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerConnectionRefusedError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerTTLExpiredError : EIdSocksError {
        public EIdSocksServerTTLExpiredError() : base() {
        }

        public EIdSocksServerTTLExpiredError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerTTLExpiredError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerCommandError : EIdSocksError {
        /// <summary>
        /// Adds no members; only its type tells it apart from the other SOCKS errors.
        /// </summary>
        public EIdSocksServerCommandError() : base() {
        }

        public EIdSocksServerCommandError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerCommandError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdSocksServerAddressError : EIdSocksError {
        public EIdSocksServerAddressError() : base() {
        }

        public EIdSocksServerAddressError(string AMsg) : base(AMsg) {
        }

        public EIdSocksServerAddressError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
