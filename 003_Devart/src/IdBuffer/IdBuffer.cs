/*
 * Declares the delegate raised with a sender and a count of bytes removed from a buffer.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdBuffer
{
    public delegate void TIdBufferBytesRemoved(object ASender, int ABytes);
}
