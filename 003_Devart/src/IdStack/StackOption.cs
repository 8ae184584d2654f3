/*
 * Declares a byte enum whose only member, Default, has the value zero.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace IdStack
{
    public enum StackOption : byte
    {
        Default = 0x0
    }
}
