/*
 * Declares two TUniqueTypeModifier subclasses with no members; they differ only as distinct types.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;

    public class UniqueTypeMarker : TUniqueTypeModifier
    {

    }

    public class UniqueTypeMarkerAlt : TUniqueTypeModifier
    {

    }
}
