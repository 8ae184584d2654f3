/*
 * Tells the connect dialog for Access connections to keep a database history and to disable the
 * server entry; both answers are fixed. The static constructor runs the provider unit's static
 * initialization first.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using Devart.Dac.Units;
using Devart.UniDac.Access.Units;
using Devart.UniDac;
namespace Devart.UniDac.Access
{
    [TUnitName("Devart.UniDac.Access.AccessUniProvider")]
    public partial class TAccessConnectDialogService : TConnectDialogService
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
        static TAccessConnectDialogService()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
        }
        public TAccessConnectDialogService()
        {
        }
    } // TAccessConnectDialogService
}
