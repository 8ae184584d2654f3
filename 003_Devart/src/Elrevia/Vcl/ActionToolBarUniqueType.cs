/*
 * Declares ActionToolBarUniqueType, an empty subclass of TUniqueTypeModifier that adds no members.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	#pragma warning disable 1591

	public class ActionToolBarUniqueType : TUniqueTypeModifier { }

	#pragma warning restore 1591
}
