using System.Runtime.CompilerServices;

namespace IdStackDotNet.Units
{
    public sealed class IdStackDotNet
    {
        static IdStackDotNet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::IdStack.Units.IdStack).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Makes the process's socket stack, the .NET one.
        /// </summary>
        public static void Initialize()
        {
            if (global::IdStack.Units.IdStack.GStack == null)
            {
                global::IdStack.Units.IdStack.GStack = new global::IdStackDotNet.TIdStackDotNet();
            }
        }

        /// <summary>
        /// The exception to raise for an error of the .NET sockets: a socket error keeps its
        /// code; any other error is wrapped.
        /// </summary>
        public static System.Exception BuildException(System.Exception AException)
        {
            System.Net.Sockets.SocketException SocketError = AException as System.Net.Sockets.SocketException;
            if (SocketError != null)
            {
                return new global::IdStack.EIdSocketError(SocketError.ErrorCode, SocketError.Message, default(global::IdStack.StackOption));
            }
            return new global::IdException.EIdWrapperException(AException.Message, AException);
        }
    }
}
