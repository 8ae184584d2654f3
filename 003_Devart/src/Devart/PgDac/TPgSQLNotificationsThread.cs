/*
 * Runs a background loop that lets the connection's protocol read incoming server messages, such
 * as notifications, while the connection is otherwise idle. Each pass waits for the handler's
 * FAllowLockEvent, then holds the handler's FLockConnection while ProcessMessageQueue runs, so the
 * thread and other users of the connection never read from it at the same time. The loop ends when
 * the thread is terminated or when message processing throws.
 */
namespace Devart.PgDac
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Devart.PgDac.Units;
    using System;
    using System.Runtime.CompilerServices;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotificationsThread : TThread
    {
        internal TPgSQLNotificationsHandler FHandler;

        protected internal override void Execute()
        {
            TPgSQLProtocol protocol = this.FHandler.FConnection.GetProtocol();
            if (protocol == null)
            {
                DelphiSystem.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgClasses.pas", 0x21e4);
            }
            while (!base.Terminated)
            {
                // Blocks without timeout until the handler signals; Terminated is checked again
                // after waking so a stop request made during the wait ends the loop before the
                // lock is taken.
                this.FHandler.FAllowLockEvent.WaitFor(uint.MaxValue);
                if (base.Terminated)
                {
                    return;
                }
                this.FHandler.FLockConnection.Enter();
                try
                {
                    protocol.ProcessMessageQueue((AnsiChar) '\0', false, true);
                }
                catch (Exception E)
                {
                    // On any failure the lock is released and the thread exits silently; the
                    // exception is recorded in CurrentException only while Leave runs, then
                    // cleared.
                    object ExceptObject = E is RuntimeWrappedException ? ((RuntimeWrappedException) E).WrappedException : E;
                    DelphiSystem.CurrentException = ExceptObject;
                    this.FHandler.FLockConnection.Leave();
                    DelphiSystem.CurrentException = null;
                    return;
                }
                this.FHandler.FLockConnection.Leave();
            }
        }

        static TPgSQLNotificationsThread()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }

        public TPgSQLNotificationsThread(bool CreateSuspended) : base(CreateSuspended)
        {
        }
    }
}
