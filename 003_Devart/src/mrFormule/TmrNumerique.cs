/*
 * A numeric constant inside a formula. ClassConstruireFormule parses the value once from text into
 * FElement, and every evaluation returns it unchanged, for the current row and the previous one
 * alike. It reports a numeric return type, reads no previous record and uses no field, so the
 * field-collecting overrides add nothing. Instances come from NumeriqueFactory, whose shared
 * prototype is built in its static constructor and names the TmrFormule metaclass as its parent.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace mrFormule
{

	/// <summary>
	/// TmrNumerique = class(TmrFormule)
	/// </summary>
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrNumerique : mrFormule.TmrFormule
	{
		/// <summary>
		/// Set by ClassConstruireFormule or through Element; every result method returns it as is.
		/// </summary>
		protected internal double FElement;
		#region Méthodes d'accès

		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType Result;
			Result = mrConstante.TChampType.ftmrNumerique;
			return Result;
		}
		#endregion /* Méthodes d'accès*/


		#region constructeur

		public TmrNumerique(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			// Only this owner constructor sets FType; the parameterless one leaves FType as the
			// base class sets it.
			this.FType = TmrTypeFormule.mrNumerique;
		}

		public TmrNumerique()
		{
		}
		#endregion /* constructeur*/


		[CLSCompliant(false), ComVisible(false)]
		public partial class NumeriqueFactory: mrFormule.TmrFormule.FormuleMetaclass
		{
			public static NumeriqueFactory prototype;
			public NumeriqueFactory() : base()
			{
				{
					// Records which type this factory stands for and links it to the shared parent
					// metaclass.
					FInstanceTypeHandle = typeof(mrFormule.TmrNumerique).TypeHandle;

					FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;

				}
			}

			#region Constructeurs et Destructeurs de classe

			static NumeriqueFactory()
			{
				prototype = new NumeriqueFactory();
				// Forces the static constructor of TmrNumerique to run now, after prototype has
				// been assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.TmrNumerique).TypeHandle);
			}
			#endregion /* Constructeurs et Destructeurs de classe*/

			public override  object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result = new mrFormule.TmrNumerique(aOwner);
				return Result;
			}

			public override  object CreateInstance()
			{
				object Result = new mrFormule.TmrNumerique();
				return Result;
			}
		}
		#region Méthodes de classe

		/// <summary>
		/// Parses a numeric constant. Surrounding parentheses are stripped, and the text passes
		/// through ChangerDecimalOperator before StrToFloat. StrToFloat accepts the decimal
		/// separator of the current format settings. A conversion failure is rethrown as a plain
		/// exception carrying the offending text; other exception types pass through unchanged.
		/// </summary>
		[TMethodAttribute(TMethodImplementationFlag.IsClassMethod)]
		public static mrFormule.TmrNumerique ClassConstruireFormule(NumeriqueFactory Self, System.ComponentModel.Component aOwner, string aTexte)
		{
			mrFormule.TmrNumerique Result = Self.CreateInstance(aOwner) as mrFormule.TmrNumerique;
			// Example: the text "(12)" loses its parentheses before conversion and yields 12.0.
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			aTexte = mrFormule.Units.mrFormule.ChangerDecimalOperator(aTexte);
			try
			{
				Result.FElement = Elrevia.Vcl.Units.SysUtils.StrToFloat(aTexte);
			}
			catch (Elrevia.Delphi.EConvertError Erreur)
			{
				// The conversion error is recorded as LastPascalException before it is replaced,
				// so it can still be reached after the plain exception is thrown.
				Elrevia.Delphi.Units.System.LastPascalException = Erreur;
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ValeurPasNum, new object[]{aTexte}));
			}
			return Result;
		}
		#endregion /* Méthodes de classe*/


		#region Méthodes d'instance

		public override  bool IsUtilisePreviousRecord()
		{
			bool Result;
			Result = false;
			return Result;
		}

		/// <summary>
		/// A constant is never null and never reads the previous row.
		/// </summary>
		public override  bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			Result = false;
			return Result;
		}

		public override  double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Result;
			Result = FElement;
			return Result;
		}

		/// <summary>
		/// The previous-row value is the same constant.
		/// </summary>
		public override  double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Result;

			Result = FElement;
			return Result;
		}

		/// <summary>
		/// A constant reads no field, so neither field list receives anything from it.
		/// </summary>
		public override  void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
		}

		public override  void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{

		}
		#endregion /* Méthodes d'instance*/


		#region Proriétés d'accés

		/// <summary>
		/// No check on assignment: a new value changes what every later evaluation returns.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public double Element
		{
			get
			{return FElement;
			}
			set
			{FElement = value;
			}
		}
		#endregion /* Proriétés d'accés*/


	}
}
