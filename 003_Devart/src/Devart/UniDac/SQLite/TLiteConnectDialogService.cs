/*
 * Configures the connect dialog with constant answers. Database history is turned on, and the
 * username, password and server inputs are all disabled.
 */
namespace Devart.UniDac.SQLite {
using Elrevia.Delphi;

using Devart.UniDac.SQLite.Units;

[TUnitName("Devart.UniDac.SQLite.SQLiteUniProvider")]
public partial class TLiteConnectDialogService : TConnectDialogService {
  public override bool UseDatabaseHistory()  {
  
    bool Result;
    Result = true;
    return Result;
  }

  public override bool UsernameEnabled()  {
  
    bool Result;
    Result = false;
    return Result;
  }

  public override bool PasswordEnabled()  {
  
    bool Result;
    Result = false;
    return Result;
  }

  public override bool ServerEnabled()  {
  
    bool Result;
    Result = false;
    return Result;
  }

  public TLiteConnectDialogService() {
  }
}
}
