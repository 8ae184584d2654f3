// The constructor halves of the exception classes whose class references (factories) are in this folder.
namespace IdTCPServer {
    public partial class EIdTCPServerError : IdException.EIdException {
        /// <summary>
        /// Each of the exception classes below has these same three constructors, and each one
        /// passes its arguments unchanged to the base constructor.
        /// </summary>
        public EIdTCPServerError() : base() {
        }

        public EIdTCPServerError(string AMsg) : base(AMsg) {
        }

        /// <summary>
        /// Keeps innerException as the cause, so a caught failure can be raised again as this type
        /// without losing it.
        /// </summary>
        public EIdTCPServerError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdNoExecuteSpecified : EIdTCPServerError {
        /// <summary>
        /// Derives from EIdTCPServerError, so a handler for that type also catches this one.
        /// </summary>
        public EIdNoExecuteSpecified() : base() {
        }

        public EIdNoExecuteSpecified(string AMsg) : base(AMsg) {
        }

        public EIdNoExecuteSpecified(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdTerminateThreadTimeout : EIdTCPServerError {
        /// <summary>
        /// Derives from EIdTCPServerError as well, so one handler for the base type covers both
        /// errors of this file.
        /// </summary>
        public EIdTerminateThreadTimeout() : base() {
        }

        public EIdTerminateThreadTimeout(string AMsg) : base(AMsg) {
        }

        public EIdTerminateThreadTimeout(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
