using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.VclRtl;
namespace Devart.UniDac
{
}
