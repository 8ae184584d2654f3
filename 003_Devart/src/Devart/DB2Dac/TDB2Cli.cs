/*
 * Points the ODBC call layer at the DB2 CLI library by overriding the library name; setting up the
 * functions is left to the base class.
 */
using Elrevia.Vcl;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
    public class TDB2Cli : TODBCCli
    {
        public _SQLGetLength SQLGetLength;
        public _SQLGetSubString SQLGetSubString;

        public TDB2Cli(TCriticalSection Lock) : base(Lock)
        {
        }

        protected internal override string GetLibName()
        {
            return "db2cli.dll";
        }

        protected internal override void InitFunctions()
        {
            base.InitFunctions();
        }
    }
}
