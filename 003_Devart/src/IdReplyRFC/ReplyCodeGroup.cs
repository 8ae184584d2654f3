/*
 * Declares a byte enum whose only member, Default, has the value zero.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdReplyRFC
{
    public enum ReplyCodeGroup : byte
    {
        Default = 0x0
    }
}
