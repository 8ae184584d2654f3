/*
 * Provides the ADS pool manager. Every pool it creates is a TADSLocalConnectionPool built from the
 * given parameters, and Clear empties the unit-wide manager when one exists.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac;
using Devart.ADSDac.Units;
using Devart.Dac.Units;
namespace Devart.ADSDac
{
    [TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
    public partial class TADSConnectionPoolManager : TCRConnectionPoolManager
    {
        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            TCRConnectionPool Result = new TADSLocalConnectionPool(this, ConnectionParameters);
            return Result;
        }
        public static void Clear()
        {
            // The shared manager may not have been created yet; in that case Clear does nothing
            // instead of failing.
            if (Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager != null) {
                Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.InternalClear();
            }
        }
        static TADSConnectionPoolManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.ADSDac.Units.ADSConnectionPoolUni).TypeHandle);
        }
        public TADSConnectionPoolManager()
        {
        }
    } // TADSConnectionPoolManager
}
