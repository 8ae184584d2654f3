using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Devart.Odac
{
  // The members of the UniDac provider's Oracle error (its class reference is in Ora.cs), in
  // the shape of the standalone components' OraError2 (OraParser.cs).
  public partial class EOraError
  {
    internal System.ComponentModel.Component FSender;
    protected internal bool Disposed_;
    public EOraError( int ErrorCode, string Msg, [DefaultParameterValue(null)]object Component) : base( ErrorCode, Msg)
    {
      this.FErrorCode = ErrorCode;
      // Sender stays null until it is set through the Sender property.
      this.FSender = null;
      this.FComponent = Component;
    }
    public virtual void Dispose()
    {
      if (  ( ! this.Disposed_ ) ) {
        this.Disposed_ = true;
      }
    }
    public override bool IsFatalError()
    {
      bool Result;
      // Only the eight listed error codes count as fatal. Every other code is non-fatal.
      Result =  ! (  ( this.ErrorCode != 28 ) && ( this.ErrorCode != 1012 ) && ( this.ErrorCode != 3113 ) && ( this.ErrorCode != 3114 ) && ( this.ErrorCode != 12203 ) && ( this.ErrorCode != 12571 ) && ( this.ErrorCode != 12514 ) && ( this.ErrorCode != 12152 ) );
      return Result;
    }
    public override bool IsKeyViolation()
    {
      bool Result;
      // Only error code 1 is treated as a key violation.
      Result = ( this.ErrorCode == 1 );
      return Result;
    }
    [Browsable(false)]
    public System.ComponentModel.Component Sender
    {
      get
      {
        System.ComponentModel.Component Result;
        Result = this.FSender;
        return Result;
      }
      set
      {
        this.FSender = value;
      }
    }
    static EOraError()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraErrorUni).TypeHandle );
    }
  }
}
