/*
 * Tells the connect dialog for DBF connections to keep a database history and to disable the
 * server entry; both answers are fixed. The static constructor runs the DBF provider unit's static
 * initialization first.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.UniDac.DBF.Units;
using Devart.UniDac;
namespace Devart.UniDac.DBF
{
    [TUnitName("Devart.UniDac.DBF.DBFUniProvider")]
    public partial class TDBFConnectDialogService : TConnectDialogService
    {
        public override bool UseDatabaseHistory()
        {
            bool Result = true;
            return Result;
        }
        public override bool ServerEnabled()
        {
            bool Result = false;
            return Result;
        }
        static TDBFConnectDialogService()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.DBF.Units.DBFUniProvider).TypeHandle);
        }
        public TDBFConnectDialogService()
        {
        }
    } // TDBFConnectDialogService
}
