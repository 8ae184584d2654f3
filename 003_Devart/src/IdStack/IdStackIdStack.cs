using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdStack
{
}
