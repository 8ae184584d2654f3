/*
 * Gives EIdReplyError, a direct subclass of EIdException, a nested factory in the same
 * class-reference style as the other exceptions. Its static Instance records EIdReplyError's type
 * handle and links to EIdExceptionFactory.Instance as its parent. Three CreateInstance overrides
 * build the exception from no arguments, a message, or a message plus an inner exception.
 */
#pragma warning disable 1574, 1723, 0109
namespace IdReply {
[Elrevia.Delphi.TUnitNameAttribute("IdReply")]
public partial class EIdReplyError : IdException.EIdException
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdReplyErrorFactory : IdException.EIdException.EIdExceptionFactory
    {
        public static new EIdReplyErrorFactory Instance;
        static EIdReplyErrorFactory()
        {
            Instance = new EIdReplyError.EIdReplyErrorFactory();
            // Runs EIdReplyError's static constructor right after Instance is assigned, so the
            // class is initialized before the factory is handed out.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdReplyError).TypeHandle);
        }
        
        public EIdReplyErrorFactory()
        {
            FInstanceTypeHandle = typeof(EIdReplyError).TypeHandle;
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdReplyError
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdReply.EIdReplyError(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdReplyError
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdReply.EIdReplyError();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdReplyError
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdReply.EIdReplyError(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
