/*
 * Builds and evaluates a chain of operands joined by '*' and '/', multiplying or dividing left to
 * right from a starting value of 1. ClassConstruireFormule sizes the arrays through SetCompteur,
 * cuts the text at each operator, builds each operand with the base formula parser and records a
 * sign for each one: 1 to multiply, -1 to divide. FCompteur, FElementList and FTableauSens stay
 * the same length, so index i in one matches index i in the others. Evaluation, null tests and
 * field collection walk the operands in order, while Liberer and Supprimer walk them in reverse
 * before calling the base.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.InteropServices;

namespace mrFormule
{

	/// <summary>
	/// TmrFormuleMultiplication = class(TmrFormule)
	/// </summary>
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrFormuleMultiplication : mrFormule.TmrFormule
	{
		/// <summary>
		/// Operand count; FElementList and FTableauSens are sized from it.
		/// </summary>
		protected internal int FCompteur;
		protected internal mrFormule.TmrFormule[] FElementList;
		/// <summary>
		/// Sign for each operand: 1 multiplies the running result by the operand, and any other
		/// value divides it.
		/// </summary>
		protected internal int[] FTableauSens;
		#region Méthodes d'accès

		internal mrFormule.TmrFormule GetElementList(int Index)
		{
			mrFormule.TmrFormule Result;
			Result = FElementList[Index];
			return Result;
		}

		internal void SetElementList(int Index, [In] mrFormule.TmrFormule Value)
		{
			FElementList[Index] = Value;
		}

		/// <summary>
		/// Resizes both arrays to Value, keeping existing entries up to the shorter length and
		/// leaving new slots null or 0. A negative value gives empty arrays but is still stored in
		/// FCompteur, so loops bounded by FCompteur-1 then run zero times.
		/// </summary>
		internal void SetCompteur([In] int Value)
		{
			mrFormule.TmrFormule[] NouvelleListe;
			int[] NouveauxSens;
			FCompteur = Value;
			NouvelleListe = new mrFormule.TmrFormule[Math.Max(FCompteur, 0)];
			if (FElementList != null)
			{
				Array.Copy(FElementList, NouvelleListe, Math.Min(FElementList.Length, NouvelleListe.Length));
			}
			FElementList = NouvelleListe;
			NouveauxSens = new int[Math.Max(FCompteur, 0)];
			if (FTableauSens != null)
			{
				Array.Copy(FTableauSens, NouveauxSens, Math.Min(FTableauSens.Length, NouveauxSens.Length));
			}
			FTableauSens = NouveauxSens;
		}

		internal int GetSigne(int Index)
		{
			int Result;
			Result = FTableauSens[Index];
			return Result;
		}

		internal void SetSigne(int Index, [In] int Value)
		{
			FTableauSens[Index] = Value;
		}

		/// <summary>
		/// Always numeric, even when the operands are DateTime values, which BonType also admits.
		/// </summary>
		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType Result;
			Result = mrConstante.TChampType.ftmrNumerique;
			return Result;
		}

		internal mrConstante.TChampType GetElementListType(int Index)
		{
			mrConstante.TChampType Result;
			Result = FElementList[Index].GetTypeRetour();
			return Result;
		}
		#endregion /* Méthodes d'accès*/


		#region constructeur

		public TmrFormuleMultiplication(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			this.FType = TmrTypeFormule.mrMultiplication;
		}

		public TmrFormuleMultiplication()
		{
		}
		#endregion /* constructeur*/


		[CLSCompliant(false), ComVisible(false)]
		public partial class MultiplicationFactory: mrFormule.TmrFormule.FormuleMetaclass
		{
			public static MultiplicationFactory prototype;
			public MultiplicationFactory() : base()
			{
				{
					FInstanceTypeHandle = typeof(mrFormule.TmrFormuleMultiplication).TypeHandle;

					FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;

				}
			}

			#region Constructeurs et Destructeurs de classe

			static MultiplicationFactory()
			{
				prototype = new MultiplicationFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.TmrFormuleMultiplication).TypeHandle);
			}
			#endregion /* Constructeurs et Destructeurs de classe*/

			public override  object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result = new mrFormule.TmrFormuleMultiplication(aOwner);
				return Result;
			}

			public override  object CreateInstance()
			{
				object Result = new mrFormule.TmrFormuleMultiplication();
				return Result;
			}
		}
		#region Méthodes de classe

		[TMethodAttribute(TMethodImplementationFlag.IsClassMethod)]
		public static mrFormule.TmrFormuleMultiplication ClassConstruireFormule(MultiplicationFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			mrFormule.TmrFormuleMultiplication Result = Self.CreateInstance(aOwner) as mrFormule.TmrFormuleMultiplication;
			int P = 0;
			int E = 0;
			int F = 0;
			int I = 0;
			string MessErreur = "";
			int Fin = 0;
			int J = 0;
			// The operand count is the number of '*' and '/' that CountCaractere reports, plus
			// one; "a*b/c" gives 3.
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			Result.SetCompteur(mrFormule.Units.mrFormule.CountCaractere(aTexte, new char[]{'*', '/'}) + 1);
			F = 1;
			// The first operand runs from position 1 up to the first operator, and its sign is
			// always 1.
			I = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '*', '/', 1, 0);
			Result.FElementList[0] = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, F, I - F), aIsAutoriserPreviousRecord);
			if ((!Result.BonType(0)))
			{
				MessErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime, new object[]{Elrevia.Delphi.Units.System.Copy(aTexte, F, I - F), Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElementList[0].TypeRetour)});
				// Only element 0 exists at this point, so only it is released before throwing.
				Result.FElementList[0].Liberer();
				throw new System.Exception(MessErreur);
			}
			Result.FTableauSens[0] = 1;
			Fin = Result.FCompteur - 1;
			J = 1;
			if (Fin >= J)
			{
				Fin++;
				do
				{
					F = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '*', '/', J, 0);
					if (J < Result.FCompteur - 1)
					{
						I = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '*', '/', J + 1, 0);
					}
					else
					{
						I = (aTexte == null ? 0 : aTexte.Length) + 1;
					}
					try
					{
						Result.FElementList[J] = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, F + 1, I - F - 1), aIsAutoriserPreviousRecord);
					}
					catch (System.Exception Erreur)
					{
						// Records the unwrapped exception in LastPascalException, releases
						// operands 0..J-1, which were already built, and rethrows the original
						// exception.
						Elrevia.Delphi.Units.System.LastPascalException = Erreur is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)Erreur).WrappedException : Erreur;
						E = 0;
						P = J - 1;
						if (P >= E)
						{
							P++;
							do
							{
								Result.FElementList[E].Liberer();
								E++;
							} while(E != P);
						}
						throw;
					}
					if ((!Result.BonType(J)))
					{
						MessErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime, new object[]{Elrevia.Delphi.Units.System.Copy(aTexte, F + 1, I - F - 1), Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElementList[J].TypeRetour)});
						// Here element J was built, so the release covers 0..J inclusive.
						E = 0;
						Fin = J;
						if (Fin >= E)
						{
							Fin++;
							do
							{
								Result.FElementList[E].Liberer();
								E++;
							} while(E != Fin);
						}
						throw new System.Exception(MessErreur);
					}
					// aTexte is indexed from 0, so index F-1 is the operator at 1-based position
					// F: '*' gives sign 1 and '/' gives -1. In the example "b" gets 1 and "c" gets
					// -1.
					if ((aTexte[(F - 1)] == '*'))
					{
						Result.FTableauSens[J] = 1;
					}
					else
					{
						Result.FTableauSens[J] = -1;
					}
					J++;
				}
				while(J != Fin);
			}
			return Result;
		}
		#endregion /* Méthodes de classe*/


		#region Méthodes d'instance

		/// <summary>
		/// True as soon as any operand uses the previous record.
		/// </summary>
		public override  bool IsUtilisePreviousRecord()
		{
			bool Result;
			int Fin;
			int i;
			Result = false;
			Fin = (FElementList == null ? 0 : FElementList.Length) - 1;
			i = 0;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					if (FElementList[i].IsUtilisePreviousRecord())
					{
						Result = true;
						break;
					}
					i++;
				} while(i != Fin);
			}
			return Result;
		}

		/// <summary>
		/// The product is null if any operand is null; the scan stops at the first null operand.
		/// </summary>
		public override  bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result;
			int Fin;
			int i;
			Result = false;
			Fin = (FElementList == null ? 0 : FElementList.Length) - 1;
			i = 0;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					if (FElementList[i].IsNull(aNoLigne))
					{
						Result = true;
						break;
					}
					i++;
				} while(i != Fin);
			}
			return Result;
		}

		/// <summary>
		/// Starts from 1 and applies each operand in order, so "a*b/c" with 6, 4 and 3 gives 1*6 =
		/// 6, 6*4 = 24, 24/3 = 8. A zero divisor raises the division-by-zero message, and an
		/// infinite or NaN intermediate result raises OverflowException.
		/// </summary>
		public override  double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Produit;
			double Quotient;
			double Result;
			int Fin;
			int i;
			Result = 1;
			i = 0;
			Fin = FCompteur - 1;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					if (FTableauSens[i] == 1)
					{
						Produit = Result * FElementList[i].ResultatNumerique(aNoLigne);
						if (double.IsInfinity(Produit) || double.IsNaN(Produit))
						{
							throw new System.OverflowException();
						}
						Result = Produit;
					}
					else
					{
						// The divisor is evaluated twice, once for the zero test and once for the
						// division.
						if (FElementList[i].ResultatNumerique(aNoLigne) == 0)
						{
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_DivisionZero);
						}
						Quotient = Result / FElementList[i].ResultatNumerique(aNoLigne);
						if (double.IsInfinity(Quotient) || double.IsNaN(Quotient))
						{
							throw new System.OverflowException();
						}
						Result = Quotient;
					}
					i++;
				} while(i != Fin);
			}
			return Result;
		}

		/// <summary>
		/// Same computation as ResultatNumerique, but using each operand's previous-record value.
		/// </summary>
		public override  double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne)
		{
			double Produit;
			double Quotient;
			double Result;
			int Fin;
			int i;
			Result = 1;
			i = 0;
			Fin = FCompteur - 1;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					if (FTableauSens[i] == 1)
					{
						Produit = Result * FElementList[i].ResultatPrecedentNumerique(aNoLigne);
						if (double.IsInfinity(Produit) || double.IsNaN(Produit))
						{
							throw new System.OverflowException();
						}
						Result = Produit;
					}
					else
					{
						if (FElementList[i].ResultatPrecedentNumerique(aNoLigne) == 0)
						{
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_DivisionZero);
						}
						Quotient = Result / FElementList[i].ResultatPrecedentNumerique(aNoLigne);
						if (double.IsInfinity(Quotient) || double.IsNaN(Quotient))
						{
							throw new System.OverflowException();
						}
						Result = Quotient;
					}
					i++;

				} while(i != Fin);
			}
			return Result;
		}

		/// <summary>
		/// Operands must return numeric or DateTime; the parser rejects any operand of another
		/// type.
		/// </summary>
		public bool BonType(int aIndex)
		{
			bool Result;
			mrConstante.TChampType TypeElement;
			switch((TypeElement = get_ElementListType(aIndex)))
			{
				case mrConstante.TChampType.ftmrNumerique: 
				case mrConstante.TChampType.ftmrDateTime: 
					Result = true;
					break;
				default:
					Result = false;
					break;
			}
			return Result;
		}

		public override  void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			int i;
			int Fin;
			Fin = FCompteur - 1;
			i = 0;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					FElementList[i].RemplirChampSourceUtilise(aChampList, aIsPourTable);
					i++;
				} while(i != Fin);
			}
		}

		public override  void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			int i;
			int Fin;
			Fin = FCompteur - 1;
			i = 0;
			if (Fin >= i)
			{
				Fin++;
				do
				{
					FElementList[i].RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
					i++;
				} while(i != Fin);
			}

		}

		/// <summary>
		/// Releases the operands from last to first, then the node itself through the base.
		/// </summary>
		public override  void Liberer()
		{
			int Fin;
			Fin = FCompteur - 1;
			if (Fin >= 0)
			{
				do
				{
					FElementList[Fin].Liberer();
					Fin--;
				}
				while(Fin != -1);
			}
			base.Liberer();
		}

		/// <summary>
		/// Deletes the operands in reverse order before the base deletion.
		/// </summary>
		public override  void Supprimer()
		{
			int Fin;
			Fin = FCompteur - 1;
			if (Fin >= 0)
			{
				do
				{
					FElementList[Fin].Supprimer();
					Fin--;
				}
				while(Fin != -1);
			}
			base.Supprimer();
		}
		#endregion /* Méthodes d'instance*/


		#region Proriétés d'accés

		/// <summary>
		/// Indexer exposed under the name ElementList; get and set go straight to the array, so
		/// Index must be below FCompteur.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Runtime.CompilerServices.IndexerNameAttribute("ElementList")]
		public mrFormule.TmrFormule this[int Index]
		{
			get
			{
				return GetElementList(Index);
			}
			set
			{
				SetElementList(Index, value);
			}
		}

		/// <summary>
		/// Reads a sign by index: 1 or -1, as set by the parser.
		/// </summary>
		public int get_Signe(int Index)
		{
			return GetSigne(Index);
		}

		public void set_Signe(int Index, [In] int Value)
		{
			SetSigne(Index, Value);
		}

		public mrConstante.TChampType get_ElementListType(int Index)
		{
			return GetElementListType(Index);

		}
		#endregion /* Proriétés d'accés*/


	}
}
