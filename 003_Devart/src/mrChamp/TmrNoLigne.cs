using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace mrChamp
{
	/// <summary>
	/// Row cursor handed to the value getters of fields and to formulas: NoLigne is the number of
	/// the row being read, 1 for the first row. Getters of previous values treat a row number of 1
	/// or less as "no previous row".
	/// </summary>
	[TUnitName("mrChamp")]
	public class TmrNoLigne
	{
		private int FNoLigne;

		static TmrNoLigne()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
		}

		/// <summary>
		/// A new cursor stands before the first row.
		/// </summary>
		public TmrNoLigne()
		{
			FNoLigne = 0;
		}

		public void Liberer()
		{
			TObjectHelper.Free(this);
		}

		[Browsable(true)]
		public int NoLigne
		{
			get { return FNoLigne; }
			set { FNoLigne = value; }
		}
	}
}
