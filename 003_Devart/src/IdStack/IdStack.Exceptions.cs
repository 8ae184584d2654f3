// The constructor halves of the exception classes whose class references (factories) are in IdStack.cs.
namespace IdException {
    public partial class EIdExceptionBase : System.Exception {
        /// <summary>
        /// EIdExceptionBase derives straight from System.Exception; every other exception class in
        /// these namespaces reaches it through EIdException, so catching EIdException catches them
        /// all.
        /// </summary>
        public EIdExceptionBase() : base() {
        }

        public EIdExceptionBase(string AMsg) : base(AMsg) {
        }

        /// <summary>
        /// Each class repeats the same three constructors because C# does not inherit constructors;
        /// each one only passes its arguments on to the base class.
        /// </summary>
        public EIdExceptionBase(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdException : EIdExceptionBase {
        public EIdException() : base() {
        }

        public EIdException(string AMsg) : base(AMsg) {
        }

        public EIdException(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdWrapperException : EIdException {
        public EIdWrapperException() : base() {
        }

        public EIdWrapperException(string AMsg) : base(AMsg) {
        }

        /// <summary>
        /// IdStackDotNet.BuildException uses this form for any exception that is not a
        /// SocketException, keeping the original as the inner exception and copying its message.
        /// </summary>
        public EIdWrapperException(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}

namespace IdStack {
    public partial class EIdSocketError : IdException.EIdException {
        /// <summary>
        /// This constructor and the next two leave FLastError at 0.
        /// </summary>
        public EIdSocketError() : base() {
        }

        public EIdSocketError(string AMsg) : base(AMsg) {
        }

        public EIdSocketError(string message, System.Exception innerException) : base(message, innerException) {
        }

        /// <summary>
        /// The socket error code the error was made from.
        /// </summary>
        protected internal int FLastError;

        /// <summary>
        /// BuildException calls this with a SocketException's ErrorCode and Message; it is the only
        /// constructor that stores a code in FLastError.
        /// </summary>
        public EIdSocketError(int AErr, string AMsg, StackOption AOption) : base(AMsg) {
            FLastError = AErr;
        }
    }
}

namespace IdBuffer {
    public partial class EIdTooMuchDataInBuffer : IdException.EIdException {
        /// <summary>
        /// EIdTooMuchDataInBuffer and EIdNotEnoughDataInBuffer both derive from EIdException
        /// directly, so a handler for one does not catch the other.
        /// </summary>
        public EIdTooMuchDataInBuffer() : base() {
        }

        public EIdTooMuchDataInBuffer(string AMsg) : base(AMsg) {
        }

        public EIdTooMuchDataInBuffer(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdNotEnoughDataInBuffer : IdException.EIdException {
        public EIdNotEnoughDataInBuffer() : base() {
        }

        public EIdNotEnoughDataInBuffer(string AMsg) : base(AMsg) {
        }

        public EIdNotEnoughDataInBuffer(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}

namespace IdStreamVCLBase {
    public partial class EIdEndOfStream : IdException.EIdException {
        /// <summary>
        /// EIdEndOfStream sits directly under EIdException, not under a stream-specific base.
        /// </summary>
        public EIdEndOfStream() : base() {
        }

        public EIdEndOfStream(string AMsg) : base(AMsg) {
        }

        public EIdEndOfStream(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}

namespace IdIntercept {
    public partial class EIdInterceptCircularLink : IdException.EIdException {
        /// <summary>
        /// EIdInterceptCircularLink also derives straight from EIdException and adds nothing but
        /// the three constructors.
        /// </summary>
        public EIdInterceptCircularLink() : base() {
        }

        public EIdInterceptCircularLink(string AMsg) : base(AMsg) {
        }

        public EIdInterceptCircularLink(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}

namespace IdExceptionCore {
    public partial class EIdTCPConnectionError : IdException.EIdException {
        public EIdTCPConnectionError() : base() {
        }

        public EIdTCPConnectionError(string AMsg) : base(AMsg) {
        }

        public EIdTCPConnectionError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdObjectTypeNotSupported : EIdTCPConnectionError {
        /// <summary>
        /// EIdObjectTypeNotSupported derives from EIdTCPConnectionError, so a handler for
        /// EIdTCPConnectionError catches it too.
        /// </summary>
        public EIdObjectTypeNotSupported() : base() {
        }

        public EIdObjectTypeNotSupported(string AMsg) : base(AMsg) {
        }

        public EIdObjectTypeNotSupported(string message, System.Exception innerException) : base(message, innerException) {
        }
    }

    public partial class EIdMaxCaptureLineExceeded : IdException.EIdException {
        /// <summary>
        /// EIdMaxCaptureLineExceeded derives from EIdException, not from EIdTCPConnectionError, so
        /// a connection-error handler does not catch it.
        /// </summary>
        public EIdMaxCaptureLineExceeded() : base() {
        }

        public EIdMaxCaptureLineExceeded(string AMsg) : base(AMsg) {
        }

        public EIdMaxCaptureLineExceeded(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
