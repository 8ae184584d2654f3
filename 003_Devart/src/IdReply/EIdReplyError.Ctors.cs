// The constructor halves of EIdReplyError, whose class reference (factory) is in EIdReplyError.cs.
namespace IdReply {
    public partial class EIdReplyError : IdException.EIdException {
        public EIdReplyError() : base() {
        }

        public EIdReplyError(string AMsg) : base(AMsg) {
        }

        public EIdReplyError(string message, System.Exception innerException) : base(message, innerException) {
        }
    }
}
