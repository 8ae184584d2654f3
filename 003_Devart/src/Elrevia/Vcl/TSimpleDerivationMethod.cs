/*
 * Lists derivation methods; sdmNone is 0, the default value.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;

public enum TSimpleDerivationMethod : byte
{
  sdmNone, sdmRestriction, sdmList, sdmUnion
}
}
