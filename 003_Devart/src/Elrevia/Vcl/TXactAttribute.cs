/*
 * The explicit ordinals 0 and 1 map to flag bits 1 and 2 in TXactAttributes.
 */
namespace Elrevia.Vcl {
using System;
using Elrevia.Delphi;

public enum TXactAttribute : byte
{
  xaCommitRetaining = 0, xaAbortRetaining = 1
}
[Serializable]
[Flags]
[TSetElementType(typeof(TXactAttribute))]
public enum TXactAttributes : byte
{
  xaCommitRetaining = 1, xaAbortRetaining = 2
}
}
