using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
  /// <summary>
  /// A server error: ErrorCode is the SQL code, ErrorNumber the first status code of the client
  /// library, SQLErrorMsg the text of the SQL code.
  /// </summary>
  public partial class EIBCError
  {
    internal int FErrorNumber;
    internal string FSQLErrorMsg;
    protected internal bool Disposed_;

    static EIBCError()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IBCErrorUni).TypeHandle);
    }

    public EIBCError(int ErrorCode, int ErrorNumber, [In] string ErrorMsg, [In] string SQLErrorMsg)
      : base(ErrorCode, ErrorMsg)
    {
      FErrorNumber = ErrorNumber;
      FSQLErrorMsg = SQLErrorMsg;
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Disposed_ = true;
      }
    }

    /// <summary>
    /// A lost or broken network connection is fatal.
    /// </summary>
    [TMethod(4u)]
    public static bool IsFatalError(IBCErrorFactory Self, int ErrorNumber)
    {
      bool Result;
      Result = (ErrorNumber == unchecked((int)IBCErrorUni.isc_network_error)) ||
        (ErrorNumber == unchecked((int)IBCErrorUni.isc_lost_db_connection)) ||
        (ErrorNumber == unchecked((int)IBCErrorUni.isc_conn_lost));
      return Result;
    }

    public override bool IsFatalError()
    {
      bool Result;
      Result = IsFatalError(IBCErrorFactory.Instance, FErrorNumber);
      return Result;
    }

    public override bool IsKeyViolation()
    {
      bool Result;
      Result = (FErrorNumber == unchecked((int)IBCErrorUni.isc_no_dup)) ||
        (FErrorNumber == unchecked((int)IBCErrorUni.isc_unique_key_violation));
      return Result;
    }
  }
}
