using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac
{
  /// <summary>
  /// Auto layout lets the runtime order these fields; all strings default to null and Flag to 0.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  public struct TExtTableInfo
  {
    public string Table;
    
    public string Schema;
    
    public string Catalog;
    
    public string DBLink;
    
    public string Synonym;
    
    public byte Flag;
  }
}
