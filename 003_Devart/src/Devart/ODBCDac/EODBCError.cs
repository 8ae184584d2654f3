/*
 * Carries an ODBC failure as an exception, keeping the SQLSTATE string and the driver's native
 * error code next to the base error code and message. Key violations are recognized from the
 * SQLSTATE class, and no error of this type reports itself as fatal.
 */
namespace Devart.ODBCDac {
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Devart.Dac;



using Devart.ODBCDac.Units;

[TUnitName("Devart.ODBCDac.ODBCErrorUni")]
public class EODBCError : EDAError, IDisposable {
  internal string FState;
  internal int FNativeErrorCode;
  protected internal bool Disposed_;

  public EODBCError(int ErrorCode, string ErrorMsg, string State, int NativeErrorCode)
  : base(ErrorCode, ErrorMsg) {
    FErrorCode = ErrorCode;
    FState = State;
    FNativeErrorCode = NativeErrorCode;
  }

  public virtual void Dispose()  {
    
    if (! Disposed_) {
      Disposed_ = true;
    }
  }

  public override bool IsFatalError()  {
  
    
    bool Result;
    // Always false, whatever the state or native code.
    Result = false;
    return Result;
  }

  public override bool IsKeyViolation()  {
  
    
    bool Result;
    // ODBC SQLSTATE class "23" means integrity constraint violation; a null state counts as no
    // violation.
    Result = FState != null && FState.StartsWith("23", StringComparison.Ordinal);
    return Result;
  }
  [System.ComponentModel.Browsable(false)]
  public string State { get {return (FState);} }
}
}
