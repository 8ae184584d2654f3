/*
 * Empty unit class whose static constructor only calls InitializeErrorUni, which has no body.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart;
using Devart.Dac.Units;
using Devart.ODBCDac.Units;
using System.Runtime.CompilerServices;

namespace Devart.ODBCDac.Units
{
    public sealed class ODBCErrorUni
    {
        static ODBCErrorUni()
        {
            InitializeErrorUni();
        }

        public static void InitializeErrorUni()
        {
        }
    }
}
