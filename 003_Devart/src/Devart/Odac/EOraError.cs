using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Devart.Odac
{
  // The UniDac provider's Oracle error is the standalone components' OraError2 (OraParser.cs)
  // under its own name and class reference (Devart.Odac.OraClassesUni.Factories.cs).
  public partial class EOraError
  {
    public EOraError( int ErrorCode, string Msg, [DefaultParameterValue(null)]object Component) : base( ErrorCode, Msg, Component)
    {
    }
    static EOraError()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraErrorUni).TypeHandle );
    }
  }
}
