/*
 * Exposes a list of database connections through a typed indexer that reads each item from the
 * base list and casts it; static setup first runs the DBAccess unit's class constructor.
 */
namespace Devart.Dac
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TUnitName("Devart.Dac.DBAccess")]
    public class TDAConnections : TDAList
    {

        internal TCustomDAConnection GetItems(int Index)
        {
            // The as cast gives null, not an exception, for an item that is not a
            // TCustomDAConnection.
            TCustomDAConnection result = (base[Index] as TCustomDAConnection);
            return result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TCustomDAConnection this[int Index]
        {
            get
            {
                TCustomDAConnection result_ridx0 = this.GetItems(Index);
                return result_ridx0;
            }

        }


        static TDAConnections()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            return;
        }

        public TDAConnections()
            : base()
        {
            return;
        }
    }
}
