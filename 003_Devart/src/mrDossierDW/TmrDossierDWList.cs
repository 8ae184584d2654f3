using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrComponent;

namespace mrDossierDW
{
	/// <summary>
	/// The folders of the warehouse connection, one per sub-folder of its directory.
	/// </summary>
	[TUnitName("mrDossierDW")]
	public class TmrDossierDWList : TmrList
	{
		static TmrDossierDWList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrDossierDW.Units.mrDossierDW).TypeHandle);
		}

		/// <summary>
		/// The folder of that name, case-sensitively, or null.
		/// </summary>
		public TmrDossierDW GetByNom(string aNom)
		{
			return (TmrDossierDW)GetByNom(aNom, null, true);
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TmrDossierDW this[int Index]
		{
			get { return (TmrDossierDW)base[Index]; }
		}
	}
}
