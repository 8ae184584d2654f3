/*
 * Update kinds; ukModify is 0 and therefore the default value.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;

public enum TUpdateKind : byte
{
  ukModify, ukInsert, ukDelete
}
}
