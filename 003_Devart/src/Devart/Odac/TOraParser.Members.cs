using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Devart.Odac
{
  // The UniDac provider's SQL parser is the standalone components' OraParser3 (its class
  // reference is in Devart.Odac.OraClassesUni.Factories.cs); the two units' keyword tables hold the same words and codes.
  public partial class TOraParser
  {
    static TOraParser()
    {
      RuntimeHelpers.RunClassConstructor( typeof(Devart.Odac.Units.OraParserUni).TypeHandle );
    }
    public TOraParser([In]string Text) : base( Text)
    {
    }
    public TOraParser([In]Elrevia.Vcl.TStream Stream, [DefaultParameterValue(null)]System.Text.Encoding AEncoding) : base( Stream, AEncoding)
    {
    }
    public TOraParser()
    {
    }
  }
}
