/*
 * Declares an empty internal marker class whose set-element attribute names byte.
 */
using Elrevia.Delphi;

namespace Devart.Sdac
{
    [TSetElementType(typeof(byte))]
    internal class ByteSetElement : TUniqueTypeModifier
    {
    }
}
