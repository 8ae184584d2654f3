using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.UniDac
{
}
