// The constructor halves of the classes whose class references (factories) are in IdIOHandlerStack.cs.
namespace IdExceptionCore {
    public partial class EIdConnectException : IdException.EIdException {
        /// <summary>
        /// Derives straight from EIdException, not from EIdSocksError, so a SOCKS error handler
        /// does not catch it.
        /// </summary>
        public EIdConnectException() : base() {
        }

        public EIdConnectException(string AMsg) : base(AMsg) {
        }

        public EIdConnectException(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdConnectTimeout : IdException.EIdException {
        /// <summary>
        /// All three constructors pass their arguments to EIdException unchanged.
        /// </summary>
        public EIdConnectTimeout() : base() {
        }

        public EIdConnectTimeout(string AMsg) : base(AMsg) {
        }

        public EIdConnectTimeout(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdClosedSocket : IdException.EIdException {
        /// <summary>
        /// Adds no members; only its type tells it apart when caught.
        /// </summary>
        public EIdClosedSocket() : base() {
        }

        public EIdClosedSocket(string AMsg) : base(AMsg) {
        }

        public EIdClosedSocket(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdReadTimeout : IdException.EIdException {
        /// <summary>
        /// A handler for EIdException catches it as well.
        /// </summary>
        public EIdReadTimeout() : base() {
        }

        public EIdReadTimeout(string AMsg) : base(AMsg) {
        }

        public EIdReadTimeout(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}

namespace IdIOHandlerStack {
    internal partial class TIdConnectThread : Elrevia.Vcl.TThread {
        /// <summary>
        /// Passes CreateSuspended unchanged to TThread.
        /// </summary>
        public TIdConnectThread(bool CreateSuspended) : base(CreateSuspended) {
        }
    }
}

namespace IdThreadSafe {
    public partial class TIdThreadSafe : System.IDisposable {
        /// <summary>
        /// Virtual and empty, so disposing a plain TIdThreadSafe releases nothing; it is a point to
        /// override.
        /// </summary>
        public virtual void Dispose() {
        }
    }
}
