using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrComponent;

namespace mrTableCorres
{
	/// <summary>
	/// The correspondence tables of a project, one per ".cor" file of its correspondence folder.
	/// </summary>
	[TUnitName("mrTableCorres")]
	public class TmrTableCorresList : TmrList
	{
		static TmrTableCorresList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrTableCorres.Units.mrTableCorres).TypeHandle);
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TmrTableCorres this[int Index]
		{
			get { return (TmrTableCorres)base[Index]; }
		}
	}
}
