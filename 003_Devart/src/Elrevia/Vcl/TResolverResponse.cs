/*
 * Resolver response choices, and a remote event passing OwnerData by reference.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;

public enum TResolverResponse : byte
{
  rrSkip, rrAbort, rrMerge, rrApply, rrIgnore
}
public delegate void TRemoteEvent(object Sender, [OleVariant] ref 
    object OwnerData);
}
