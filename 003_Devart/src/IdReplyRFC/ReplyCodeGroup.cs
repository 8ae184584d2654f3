using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.VclRtl;
namespace IdReplyRFC
{
    public enum ReplyCodeGroup : byte
    {
        /// <summary>
        /// Only member, so every default-initialised value of this type equals Default.
        /// </summary>
        Default = 0x0
    }
}
