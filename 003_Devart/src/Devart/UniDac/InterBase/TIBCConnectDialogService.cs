/*
 * Overrides the connect dialog service so UseDatabaseHistory always returns true.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.UniDac;
namespace Devart.UniDac.InterBase {
public partial class TIBCConnectDialogService: TConnectDialogService {
public override bool UseDatabaseHistory() {
  bool Result;
  Result = true;
  return Result;
}
}
}
