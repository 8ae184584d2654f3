/*
 * Declares the empty partial unit class mrChampReport.Units.mrChampReport and two plain data
 * structs. The static constructor of each struct forces the unit class's static constructor to run
 * first.
 */
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

using mrConstante;
using mrModele;
using mrComponent;
using mrReport;
using mrChamp;
using mrChampBI;
using mrTable;
using mrChampReport;


namespace mrChampReport
{
	namespace Units
	{
		public partial class mrChampReport
		{
		}
	}
}

namespace mrChampReport
{
	/// <summary>
	/// Podium settings: a type and direction, an indicator field, text and numeric values, plus
	/// flags and a label for the "other" group and for all values.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	public struct
		TPodium
	{
		public mrConstante.TPodiumType PodiumType;
		public mrConstante.TSensType Sens;
		public TmrChampReport Indicateur;
		public string Valeur;
		public string ValeurNum;
		public bool IsAutre;
		public bool IsAllValues;
		public string LibelleAutre;

		
		static TPodium() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.Units.mrChampReport).TypeHandle);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	public struct
		TOperationIndicateur
	{
		public mrConstante.TOperationIndicateurType Mode;
		public bool IsReferenceLigne;
		public bool IsReferenceColonne;
		public bool IsReferenceIndicateur;
		/// <summary>
		/// Row, column and indicator references each come as a flag, an object and a name string,
		/// so they can be matched by name when the object is not set.
		/// </summary>
		public mrChampBI.TmrChampBI ReferenceLigne;
		public mrChampBI.TmrChampBI ReferenceColonne;
		public mrChampBI.TmrChampBI ReferenceIndicateur;
		public string NomChampLigne;
		public string NomChampColonne;
		public string NomChampIndicateur;

		
		static TOperationIndicateur() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.Units.mrChampReport).TypeHandle);
		}
	}
}
