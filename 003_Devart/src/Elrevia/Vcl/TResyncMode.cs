/*
 * rmExact and rmCenter occupy separate bits, so both may be combined.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

[Serializable]
[TSetElementType(typeof(ResyncModeKind))]
[Flags]
public enum TResyncMode : byte
{
  rmExact = 1, rmCenter = 2
}
}
