/*
 * Opens new pooled ADS connections. CreateNewConnector builds a TADSConnection and copies the
 * database, connection timeout and server types from the pool's parameters into it by property
 * code. It then passes on the error handler and the credentials and connects, all inside a wait
 * bracket.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.ADSDac.Units;
using Devart.Dac.Units;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
    public partial class TADSLocalConnectionPool : TCRLocalConnectionPool
    {
        protected internal override TCRConnection CreateNewConnector()
        {
            TCRConnection Result = new TADSConnection();
            try {
                // StopWait in the finally block pairs with this call, so the wait state ends
                // whether connecting succeeds or throws.
                Devart.Dac.Units.MemData.StartWait();
                try {
                    Result.SetProp(38, Convert.ToString((ConnectionParameters as TADSConnectionParameters).Database));
                    Result.SetProp(1002, Convert.ToInt32((ConnectionParameters as TADSConnectionParameters).ConnectionTimeout));
                    Result.SetProp(2001, (ConnectionParameters as TADSConnectionParameters).ServerTypes);
                    Result.set_OnError(ConnectionParameters.OnError);
                    Result.SetUsername(ConnectionParameters.Username);
                    Result.SetPassword(ConnectionParameters.Password);
                    Result.Connect("");
                }
                finally {
                    Devart.Dac.Units.MemData.StopWait();
                }
            }
            catch (System.Exception E) {
                // The exception object is unwrapped if a non-Exception value was thrown, then
                // recorded as the current exception. The unconnected connection is freed before
                // the rethrow, so a failed attempt hands nothing to the pool.
                object RaisedObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Elrevia.Delphi.Units.System.CurrentException = RaisedObject;
                Result.Free();
                throw;
            }
            return Result;
        }
        static TADSLocalConnectionPool()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);
        }
        public TADSLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            : base(Manager, ConnectionParameters)
        {
        }
    } // TADSLocalConnectionPool
}
