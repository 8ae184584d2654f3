/*
 * Turns client-side error codes of the direct protocol into message text and gives EMySqlException
 * two constructors that use it. GetError(code) picks a fixed English template, with printf-style
 * %s and %d places for some codes; the three-argument GetError fills those places from Args and
 * appends the transport's own message, and the exception constructor with Args passes that result
 * to the base exception.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;

namespace Devart.MyDac
{
    public partial class EMySqlException
    {
        /// <summary>An error with the server's (or the transport's) own message text.</summary>
        public EMySqlException(int ErrorCode, string Msg)
            : base(Msg)
        {
            // The code is stored apart from the message, so callers can test it without parsing
            // text.
            FErrorCode = ErrorCode;
        }

        /// <summary>
        /// The message of the error code, formatted with Args; a non-empty Msg (the transport's
        /// last error) follows it.
        /// </summary>
        public EMySqlException(int ErrorCode, [In] object[] Args, string Msg)
            : base(Devart.MyDac.Units.MySqlErrorsUni.GetError(ErrorCode, Args, Msg))
        {
            FErrorCode = ErrorCode;
        }
    }
}

namespace Devart.MyDac.Units
{
    /// <summary>Messages of the errors the direct protocol raises on the client side.</summary>
    public sealed class MySqlErrorsUni
    {
        static MySqlErrorsUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static string GetError(int ErrorCode)
        {
            switch (ErrorCode)
            {
                case MyCallUni.CR_UNKNOWN_ERROR:
                    return "Unknown MySQL error";
                case MyCallUni.CR_CONNECTION_ERROR:
                    // Placeholders are filled in order from Args: here the socket name, then a
                    // number.
                    return "Can't connect to local MySQL server through socket '%s' (%d)";
                case MyCallUni.CR_CONN_HOST_ERROR:
                    return "Can't connect to MySQL server on '%s' (%d)";
                case MyCallUni.CR_SERVER_GONE_ERROR:
                    return "MySQL server has gone away";
                case MyCallUni.CR_VERSION_ERROR:
                    return "Protocol mismatch; server version is not supported";
                case MyCallUni.CR_SERVER_HANDSHAKE_ERR:
                    return "Error in server handshake";
                case MyCallUni.CR_SERVER_LOST:
                    return "Lost connection to MySQL server during query";
                case MyCallUni.CR_COMMANDS_OUT_OF_SYNC:
                    return "Commands out of sync; you can't run this command now";
                case MyCallUni.CR_NAMEDPIPEOPEN_ERROR:
                    return "Can't open named pipe to host: %s pipe: %s (%d)";
                case MyCallUni.CR_NET_PACKET_TOO_LARGE:
                    return "Got packet bigger than 'max_allowed_packet' bytes";
                case MyCallUni.NULL_POINTER:
                    return "Invalid use of null pointer";
                case MyCallUni.NO_PREPARE_STMT:
                    return "Statement not prepared";
                case MyCallUni.CONN_UNKNOW_PROTOCOL:
                    return "Wrong or unknown protocol";
                case MyCallUni.ER_NET_PACKETS_OUT_OF_ORDER:
                    return "Got packets out of order";
                // Codes not listed get the same text as CR_UNKNOWN_ERROR, so an unmapped code
                // never yields null.
                default:
                    return "Unknown MySQL error";
            }
        }

        public static string GetError(int ErrorCode, [In] object[] Args, string Msg)
        {
            string Result = GetError(ErrorCode);
            // Format runs only with arguments; with none, a template such as the host error keeps
            // its %s and %d as literal text.
            if (Args != null && Args.Length > 0)
                Result = SysUtils.Format(Result, Args);
            // Example: CR_CONN_HOST_ERROR with Args {"db1", 2} and Msg "timeout" gives "Can't
            // connect to MySQL server on 'db1' (2): timeout"; an empty or null Msg adds nothing.
            if (!string.IsNullOrEmpty(Msg))
                Result = Result + ": " + Msg;
            return Result;
        }
    }
}
