/*
 * A value type that groups twenty public string settings a connection uses when it writes SQL, and
 * it has no methods. Because it is a struct, each assignment copies every field, and
 * RepercuterModifSyntaxeSQL relies on this to edit a copy.
 */
namespace mrConnexion
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[StructLayout(LayoutKind.Auto)]
	public struct TSyntaxeSQL
	{
		/// <summary>
		/// Forces the mrConnexion unit's class constructor to run first.
		/// </summary>
		static TSyntaxeSQL()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
		}
		
		public string DelimTexteG;

		public string DelimTexteD;

		public string DelimDateG;

		public string DelimDateD;

		public string SeparateurDate;

		public string FormatDate;

		public string DelimNumG;

		public string DelimNumD;

		public string DelimBoolG;

		public string DelimBoolD;

		public string DelimTableG;

		public string DelimTableD;

		public string DelimChampG;

		public string DelimChampD;

		public string JointureG;

		public string JointureD;

		public string JointureTotale;

		public string ParametreDropTable;

		public string ParametreCreateTable;

		public string SeparateurBiblioAS400;

	}
}
