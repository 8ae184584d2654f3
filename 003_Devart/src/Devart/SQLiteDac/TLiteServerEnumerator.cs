using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;
namespace Devart.SQLiteDac
{
	/// <summary>
	/// This class allows you to get information about available SQLite databases and manage these databases.
	/// </summary>
	[TUnitName("Devart.SQLiteDac.LiteServicesUni")]
	public partial class TLiteServerEnumerator : Devart.Dac.TCRServerEnumerator
	{ 
		/// <summary>
		/// Adds nothing to TCRServerEnumerator; this only makes sure the unit's class constructor
		/// runs first.
		/// </summary>
		static TLiteServerEnumerator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteServicesUni).TypeHandle);
		}
		public TLiteServerEnumerator()
		{
		}
	}
}
