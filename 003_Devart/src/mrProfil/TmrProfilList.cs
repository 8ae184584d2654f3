namespace mrProfil
{
	/// <summary>
	/// List of licence profiles (TmrProfil), ordered with mrProfil.CompareProfil.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("mrProfil")]
	public class TmrProfilList : mrComponent.TmrList
	{
		static TmrProfilList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProfil.Units.mrProfil).TypeHandle);
		}
	}
}
