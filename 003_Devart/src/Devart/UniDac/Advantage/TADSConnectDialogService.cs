/*
 * Tells the connect dialog for ADS connections to keep a database history and to disable the
 * server entry; both answers are fixed. The static constructor runs the provider unit's static
 * initialization first.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.UniDac.Advantage.Units;
using Devart.UniDac;
namespace Devart.UniDac.Advantage
{
    [TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
    public partial class TADSConnectDialogService : TConnectDialogService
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
        static TADSConnectDialogService()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
        }
        public TADSConnectDialogService()
        {
        }
    } // TADSConnectDialogService
}
