/*
 * Empty marker class that carries the unit-name attribute for this unit.
 */
namespace mrORAConnection.Units
{
	[Elrevia.Delphi.TUnitNameAttribute("mrORAConnection")]
	sealed public class mrORAConnection
	{
	}
}
