/*
 * Runs MySQL transactions on one connection by sending plain SQL text. StartTransaction sets the
 * isolation level and then issues BEGIN, Commit and Rollback send COMMIT or ROLLBACK, and the
 * savepoint methods send their statements with a backtick-quoted name. Every one of these gets its
 * connection through GetConnection, which accepts only a single, connected entry in FConnections.
 * TParamInfo is a plain record of a parameter's name, direction, type text, unsigned flag and
 * size.
 */
using System;
using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Devart.MyDac
{
  [StructLayout(LayoutKind.Auto)]
  public struct TParamInfo
  {
    public string Name;
    public TParamDirection Direction;
    public string ParamType;
    public bool Unsigned;
    public int Size;
  }

  [TUnitName("Devart.MyDac.MyClassesUni")]
  public partial class TMySQLTransaction : TCRTransaction
  {
    public TMySQLTransaction()
    {
    }

    protected internal TMySQLConnection GetConnection()
    {
      TMySQLConnection Result = null;

      if (FConnections.Count == 0)
        throw new Exception(DelphiSystem.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNoConnectionsInTransaction"));

      if (FConnections.Count > 1)
        throw new Exception("multiple transaction");

      // The cast goes through object first; a null entry or a connection that is not connected is
      // rejected on the next line.
      Result = (TMySQLConnection)(object)FConnections[0];
      if (Result == null || !Result.GetConnected())
        throw new Exception(DelphiSystem.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));

      return Result;
    }

    public override void Dispose()
    {
      // Disposed_ keeps the base Dispose from running a second time when Dispose is called again.
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override void StartTransaction()
    {
      if (FReadOnly)
        throw new Exception(DelphiSystem.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SReadOnlyTransactionNotSupported"));

      CheckInactive();

      TMySQLConnection connection = GetConnection();

      string sql;
      switch (FIsolationLevel)
      {
        case TCRIsolationLevel.ilReadCommitted:
          sql = "SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
          break;
        case TCRIsolationLevel.ilReadUnCommitted:
          sql = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED";
          break;
        case TCRIsolationLevel.ilRepeatableRead:
          sql = "SET TRANSACTION ISOLATION LEVEL REPEATABLE READ";
          break;
        case TCRIsolationLevel.ilIsolated:
          sql = "SET TRANSACTION ISOLATION LEVEL SERIALIZABLE";
          break;
        default:
          {
            throw new Exception(DelphiSystem.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnsupportedIsolationLevel"));
          }
      }
      // Either way the SET statement runs before BEGIN, so the isolation level applies to the
      // transaction that BEGIN opens; with the 4.1 flag both go in one call joined by a semicolon.
      if (connection.GetIsServer41())
        connection.ExecStatement(sql + "; BEGIN");
      else
      {
        connection.ExecStatement(sql);
        connection.ExecStatement("BEGIN");
      }
      FActive = true;
      // Commit and Rollback send SQL only when this flag is set.
      FNativeTransaction = true;
    }

    public override void Commit()
    {
      CheckActive();

      if (FNativeTransaction)
        GetConnection().ExecStatement("COMMIT");

      // If COMMIT throws, this line is not reached and the transaction stays marked active.
      FActive = false;
    }

    public override void Rollback()
    {
      CheckActive();
      if (FNativeTransaction)
        GetConnection().ExecStatement("ROLLBACK");

      FActive = false;
    }

    public override void Savepoint([In] string Name)
    {
      CheckActive();
      GetConnection().ExecStatement("SAVEPOINT " + QuoteSavepointName(Name));
    }

    public override void ReleaseSavepoint([In] string Name)
    {
      CheckActive();
      GetConnection().ExecStatement("RELEASE SAVEPOINT " + QuoteSavepointName(Name));
    }

    public override void RollbackToSavepoint([In] string Name)
    {
      CheckActive();
      GetConnection().ExecStatement("ROLLBACK TO SAVEPOINT " + QuoteSavepointName(Name));
    }

    private static string QuoteSavepointName(string Name)
    {
      // A backtick inside the name is doubled, so a`b becomes `a``b`, and a null name is treated
      // as empty.
      return "`" + (Name ?? "").Replace("`", "``") + "`";
    }
  }
}
