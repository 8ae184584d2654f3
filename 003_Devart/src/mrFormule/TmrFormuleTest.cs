/*
 * Builds and evaluates a boolean comparison formula such as "A<=B" or "X<>Y".
 * ClassConstruireFormule normalises the text with OterParentheseInutile and locates '<', '>' and
 * '='. It picks one of six operators from those positions, then builds the left and right operands
 * recursively through the base TmrFormule metaclass, and rejects the result if BonType finds the
 * operand types incompatible. ResultatBooleen and ResultatPrecedentBooleen evaluate the current or
 * previous row. They handle nulls first, then compare values according to the left operand's
 * return type. Tree-wide operations (field collection, Liberer, Supprimer) are forwarded to both
 * operands, and Liberer and Supprimer then run the base implementation.
 */
#pragma warning disable 1591

namespace mrFormule
{
	using Elrevia.Delphi;
	using mrCommun;
	using mrConstante;
	using mrFormule;
	using mrResourceString;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Type which maps to Delphi class TmrFormuleTest
	/// </summary>
	[Elrevia.Delphi.TUnitName("mrFormule")]
	public partial class TmrFormuleTest : TmrFormule
	{
		/// <summary>
		/// Left operand, parsed from the text before the operator; released by Liberer and
		/// Supprimer together with FElement2.
		/// </summary>
		protected internal TmrFormule FElement1;
		/// <summary>
		/// Right operand, parsed from the text after the operator (past both characters for
		/// "&lt;&gt;", "&lt;=" and "&gt;=").
		/// </summary>
		protected internal TmrFormule FElement2;
		/// <summary>
		/// Comparison chosen during parsing; every evaluation switches on it and throws
		/// rs_CasNonPrevu for any value outside the six handled cases.
		/// </summary>
		protected internal TOperateurType FOperateur;
		/// <summary>
		/// Metaclass-style factory: ClassConstruireFormule receives it as Self and calls
		/// CreateInstance, so the concrete class created is decided by the factory passed in.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class TmrFormuleTestFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Single shared factory instance, created by the static constructor below.
			/// </summary>
			public static TmrFormuleTestFactory prototype;
			public TmrFormuleTestFactory()
			{
				// Records the type the factory produces, and chains to the base formula metaclass
				// as its parent class.
				FInstanceTypeHandle = typeof(TmrFormuleTest).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			
			static TmrFormuleTestFactory()
			{
				prototype = new TmrFormuleTest.TmrFormuleTestFactory();
				// Forces TmrFormuleTest's static constructor to run, which in turn initialises the
				// mrFormule unit before any instance exists.
				RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleTest).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object Result = new TmrFormuleTest(aOwner);
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new TmrFormuleTest();
				return Result;
			}
		}

		/// <summary>
		/// Ensures the mrFormule unit's class constructor has run before this type is used.
		/// </summary>
		static TmrFormuleTest()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}

		/// <summary>
		/// Does not assign FType; only the owner constructor below sets it to mrTest.
		/// </summary>
		public TmrFormuleTest()
		{
		}

		/// <summary>
		/// 1-based substring with clamping. An index below 1 becomes 1, and a count reaching past
		/// the end is cut. A null text, an index past the end or a count of zero or less yields "".
		/// Example: ("A&lt;=B", 3, 10) gives Longueur 4, count clamped to 4-3+1=2, result "=B".
		/// </summary>
		private static string CopierTexte(string aTexte, int aIndex, int aCount)
		{
			int Longueur = (aTexte == null) ? 0 : aTexte.Length;
			if (aIndex < 1)
			{
				aIndex = 1;
			}
			if (aCount > Longueur - aIndex + 1)
			{
				aCount = Longueur - aIndex + 1;
			}
			if (aCount <= 0)
			{
				return "";
			}
			return aTexte.Substring(aIndex - 1, aCount);
		}

		/// <summary>
		/// Ordinal (char-code, case-sensitive) comparison in which null is treated as "", so a null
		/// text and an empty text compare equal.
		/// </summary>
		private static int ComparerTexte(string aTexte1, string aTexte2)
		{
			return string.CompareOrdinal(aTexte1 ?? "", aTexte2 ?? "");
		}

		/// <summary>
		/// A comparison always yields a boolean, whatever its operands' types.
		/// </summary>
		internal override TChampType GetTypeRetour()
		{
			TChampType Result = default(TChampType);
			Result = TChampType.ftmrBooleen;
			return Result;
		}

		/// <summary>
		/// Requires FElement1 to be assigned; it reads the operand's TypeRetour directly.
		/// </summary>
		internal TChampType GetElement1Type()
		{
			TChampType Result = default(TChampType);
			Result = FElement1.TypeRetour;
			return Result;
		}

		internal TChampType GetElement2Type()
		{
			TChampType Result = default(TChampType);
			Result = FElement2.TypeRetour;
			return Result;
		}

		public TmrFormuleTest(System.ComponentModel.Component aOwner)
			: base(aOwner)
		{
			FType = TmrTypeFormule.mrTest;
		}

		/// <summary>
		/// Returns a fully built comparison or throws. On failure after the operands are created,
		/// they are released before the exception propagates. Operator positions are treated as
		/// 1-based, and PositionCaractere returning -1 means the character is absent.
		/// </summary>
		[Elrevia.Delphi.TMethod(4)]
		public static TmrFormuleTest ClassConstruireFormule(TmrFormuleTest.TmrFormuleTestFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			TmrFormuleTest LFormule = default(TmrFormuleTest);
			int PosInferieur = 0;
			int PosSuperieur = 0;
			int PosEgal = 0;
			int LongueurOperateur = 0;
			int PosOperateur = 0;
			string Message = "";
			// The instance is created first so the operator and operands can be stored on it as
			// parsing proceeds.
			LFormule = (TmrFormuleTest)(Self.CreateInstance(aOwner));
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			PosInferieur = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '<', 1, 0, 1);
			PosSuperieur = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '>', 1, 0, 1);
			PosEgal = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '=', 1, 0, 1);
			// No comparison character at all: the text is not a test.
			if (PosInferieur == -1 && PosSuperieur == -1 && PosEgal == -1)
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_OperateurLogiqueIntrouvable, new System.Object[] { aTexte }));
			}
			// Rejected only when all three characters appear; any two of them are resolved by the
			// adjacency rules below.
			if (PosInferieur != -1 && PosSuperieur != -1 && PosEgal != -1)
			{
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TropOperateurLogique, new System.Object[] { aTexte }));
			}
			// Single-character operators are the default; the two-character forms set this to 2 so
			// the right operand starts after both characters.
			LongueurOperateur = 1;
			// Without '=': only '>' gives oSuperieur, only '<' gives oInferieur, and both must
			// form "<>" with '>' right after '<'. Example: "A<>B" has '<' at 2 and '>' at 3,
			// giving oDifferent with length 2. "A><B" throws.
			if (PosEgal == -1)
			{
				if (PosInferieur == -1)
				{
					LFormule.FOperateur = TOperateurType.oSuperieur;
				}
				if (PosSuperieur == -1)
				{
					LFormule.FOperateur = TOperateurType.oInferieur;
				}
				if (PosInferieur != -1 && PosSuperieur != -1)
				{
					if (PosSuperieur != PosInferieur + 1)
					{
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_EcritureDifferentDe);
					}
					LFormule.FOperateur = TOperateurType.oDifferent;
					LongueurOperateur = 2;
				}
			}
			else
			{
				// With '=': a '<' must sit immediately before '=' and a '>' likewise; the case
				// with both '<' and '>' was rejected above. Example: "A>=B" has '>' at 2 and '='
				// at 3, giving oSuperieurEgal. "A=>B" throws because '=' at 2 is not '>'+1.
				if (PosInferieur != -1)
				{
					if (PosEgal != PosInferieur + 1)
					{
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_EcritureInferieurEgal);
					}
					LFormule.FOperateur = TOperateurType.oInferieurEgal;
					LongueurOperateur = 2;
				}
				if (PosSuperieur != -1)
				{
					if (PosEgal != PosSuperieur + 1)
					{
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_EcritureSuperieurEgal);
					}
					LFormule.FOperateur = TOperateurType.oSuperieurEgal;
					LongueurOperateur = 2;
				}
				if (PosInferieur == -1 && PosSuperieur == -1)
				{
					LFormule.FOperateur = TOperateurType.oEgal;
				}
			}
			// The operator starts at its first character. '<' wins because it comes first in "<>"
			// and "<=", and '>' comes first in ">=", so '=' is used only when it stands alone.
			if (PosInferieur != -1)
			{
				PosOperateur = PosInferieur;
			}
			else
			{
				if (PosSuperieur != -1)
				{
					PosOperateur = PosSuperieur;
				}
				else
				{
					PosOperateur = PosEgal;
				}
			}
			// Left text runs from 1 to PosOperateur-1. For "A<=B", PosOperateur 2 gives Copy(1,1)
			// = "A". The right text starts at 2+2=4 with count 4-2-2+1=1, giving "B". Both sides
			// go through the base metaclass, so either may be any formula kind.
			LFormule.FElement1 = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopierTexte(aTexte, 1, PosOperateur - 1), aIsAutoriserPreviousRecord);
			// If building the right operand throws, the already-built left operand is released
			// before the exception is rethrown.
			try
			{
				LFormule.FElement2 = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopierTexte(aTexte, PosOperateur + LongueurOperateur, ((aTexte == null) ? 0 : aTexte.Length) - PosOperateur - LongueurOperateur + 1), aIsAutoriserPreviousRecord);
			}
			catch (System.Exception)
			{
				LFormule.FElement1.Liberer();
				throw;
			}
			// Type compatibility is checked only once both operands exist. On mismatch, the
			// message quotes both operand texts and both operands are released before throwing.
			if (!LFormule.BonType())
			{
				Message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementnnFonctionMauvaisType, new System.Object[] { CopierTexte(aTexte, 1, PosOperateur - 1), CopierTexte(aTexte, PosOperateur + LongueurOperateur, ((aTexte == null) ? 0 : aTexte.Length) - PosOperateur - LongueurOperateur + 1) });
				LFormule.FElement1.Liberer();
				LFormule.FElement2.Liberer();
				throw new System.Exception(Message);
			}
			return LFormule;
		}

		/// <summary>
		/// True when either operand reads the previous record.
		/// </summary>
		public override bool IsUtilisePreviousRecord()
		{
			bool Result = false;
			Result = (FElement1.IsUtilisePreviousRecord()) || (FElement2.IsUtilisePreviousRecord());
			return Result;
		}

		/// <summary>
		/// A comparison is never null itself: null operands are turned into a true or false result
		/// by ResultatBooleen.
		/// </summary>
		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result = false;
			Result = false;
			return Result;
		}

		/// <summary>
		/// Null rule: a null equals only another null. So =, &gt;= and &lt;= are true only when
		/// both sides are null, &gt; and &lt; are always false, and &lt;&gt; is true when exactly
		/// one side is null. Example: left null, right 5, oInferieurEgal gives IsNull1 true,
		/// IsNull2 false, result false.
		/// </summary>
		public override bool ResultatBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result = false;
			bool IsNull1 = FElement1.IsNull(aNoLigne);
			bool IsNull2 = FElement2.IsNull(aNoLigne);
			if (IsNull1 || IsNull2)
			{
				switch (FOperateur)
				{
					case TOperateurType.oEgal:
					case TOperateurType.oSuperieurEgal:
					case TOperateurType.oInferieurEgal:
						Result = IsNull1 == IsNull2;
						break;
					case TOperateurType.oSuperieur:
					case TOperateurType.oInferieur:
						Result = false;
						break;
					case TOperateurType.oDifferent:
						Result = IsNull1 != IsNull2;
						break;
					default:
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
				return Result;
			}
			// Dispatch uses only the left operand's type; BonType has already required the right
			// one to match, or to be a compatible date/time type.
			switch (GetElement1Type())
			{
				// Text is compared ordinally, so "a" > "B" because lowercase letters have higher
				// codes.
				case TChampType.ftmrTexte:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) == 0);
							break;
						case TOperateurType.oSuperieur:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) > 0);
							break;
						case TOperateurType.oInferieur:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) < 0);
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) >= 0);
							break;
						case TOperateurType.oInferieurEgal:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) <= 0);
							break;
						case TOperateurType.oDifferent:
							Result = (ComparerTexte(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne)) != 0);
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				// Booleans are ordered by mapping false to 0 and true to 1. Example: true > false
				// gives 1 > 0, which is true; false >= true gives 0 >= 1, which is false.
				case TChampType.ftmrBooleen:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatBooleen(aNoLigne)) == (FElement2.ResultatBooleen(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (Convert.ToUInt32(FElement1.ResultatBooleen(aNoLigne) == true ? 1 : 0) > Convert.ToUInt32(FElement2.ResultatBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oInferieur:
							Result = (Convert.ToUInt32(FElement1.ResultatBooleen(aNoLigne) == true ? 1 : 0) < Convert.ToUInt32(FElement2.ResultatBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (Convert.ToUInt32(FElement1.ResultatBooleen(aNoLigne) == true ? 1 : 0) >= Convert.ToUInt32(FElement2.ResultatBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (Convert.ToUInt32(FElement1.ResultatBooleen(aNoLigne) == true ? 1 : 0) <= Convert.ToUInt32(FElement2.ResultatBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oDifferent:
							Result = !((FElement1.ResultatBooleen(aNoLigne)) == (FElement2.ResultatBooleen(aNoLigne)));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				// Each branch evaluates both operands once, for the current row only.
				case TChampType.ftmrNumerique:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatNumerique(aNoLigne)) == (FElement2.ResultatNumerique(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (FElement1.ResultatNumerique(aNoLigne)) > (FElement2.ResultatNumerique(aNoLigne));
							break;
						case TOperateurType.oInferieur:
							Result = (FElement1.ResultatNumerique(aNoLigne)) < (FElement2.ResultatNumerique(aNoLigne));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (FElement1.ResultatNumerique(aNoLigne)) >= (FElement2.ResultatNumerique(aNoLigne));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (FElement1.ResultatNumerique(aNoLigne)) <= (FElement2.ResultatNumerique(aNoLigne));
							break;
						case TOperateurType.oDifferent:
							Result = !((FElement1.ResultatNumerique(aNoLigne)) == (FElement2.ResultatNumerique(aNoLigne)));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				// Date, Time and DateTime operands are all read through ResultatDateTime, which
				// lets mixed date/time pairs accepted by BonType compare as DateTime values.
				case TChampType.ftmrDateTime:
				case TChampType.ftmrDate:
				case TChampType.ftmrTime:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatDateTime(aNoLigne)) == (FElement2.ResultatDateTime(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (FElement1.ResultatDateTime(aNoLigne)) > (FElement2.ResultatDateTime(aNoLigne));
							break;
						case TOperateurType.oInferieur:
							Result = (FElement1.ResultatDateTime(aNoLigne)) < (FElement2.ResultatDateTime(aNoLigne));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (FElement1.ResultatDateTime(aNoLigne)) >= (FElement2.ResultatDateTime(aNoLigne));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (FElement1.ResultatDateTime(aNoLigne)) <= (FElement2.ResultatDateTime(aNoLigne));
							break;
						case TOperateurType.oDifferent:
							Result = (FElement1.ResultatDateTime(aNoLigne)) != (FElement2.ResultatDateTime(aNoLigne));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				default:
					throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
			}
			return Result;
		}

		/// <summary>
		/// Same rules as ResultatBooleen, applied to the previous row through the Precedent
		/// variants of IsNull and the Resultat methods; the two methods must be changed together to
		/// stay consistent.
		/// </summary>
		public override bool ResultatPrecedentBooleen(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result = false;
			bool IsNull1 = FElement1.IsPrecedentNull(aNoLigne);
			bool IsNull2 = FElement2.IsPrecedentNull(aNoLigne);
			if (IsNull1 || IsNull2)
			{
				switch (FOperateur)
				{
					case TOperateurType.oEgal:
					case TOperateurType.oSuperieurEgal:
					case TOperateurType.oInferieurEgal:
						Result = IsNull1 == IsNull2;
						break;
					case TOperateurType.oSuperieur:
					case TOperateurType.oInferieur:
						Result = false;
						break;
					case TOperateurType.oDifferent:
						Result = IsNull1 != IsNull2;
						break;
					default:
						throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
				}
				return Result;
			}
			// Type dispatch again follows the left operand; the null cases have already returned
			// above.
			switch (GetElement1Type())
			{
				case TChampType.ftmrTexte:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) == 0);
							break;
						case TOperateurType.oSuperieur:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) > 0);
							break;
						case TOperateurType.oInferieur:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) < 0);
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) >= 0);
							break;
						case TOperateurType.oInferieurEgal:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) <= 0);
							break;
						case TOperateurType.oDifferent:
							Result = (ComparerTexte(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne)) != 0);
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				// Same 0/1 ordering of booleans as the current-row evaluation.
				case TChampType.ftmrBooleen:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatPrecedentBooleen(aNoLigne)) == (FElement2.ResultatPrecedentBooleen(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (Convert.ToUInt32(FElement1.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0) > Convert.ToUInt32(FElement2.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oInferieur:
							Result = (Convert.ToUInt32(FElement1.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0) < Convert.ToUInt32(FElement2.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (Convert.ToUInt32(FElement1.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0) >= Convert.ToUInt32(FElement2.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (Convert.ToUInt32(FElement1.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0) <= Convert.ToUInt32(FElement2.ResultatPrecedentBooleen(aNoLigne) == true ? 1 : 0));
							break;
						case TOperateurType.oDifferent:
							Result = !((FElement1.ResultatPrecedentBooleen(aNoLigne)) == (FElement2.ResultatPrecedentBooleen(aNoLigne)));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				case TChampType.ftmrNumerique:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatPrecedentNumerique(aNoLigne)) == (FElement2.ResultatPrecedentNumerique(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (FElement1.ResultatPrecedentNumerique(aNoLigne)) > (FElement2.ResultatPrecedentNumerique(aNoLigne));
							break;
						case TOperateurType.oInferieur:
							Result = (FElement1.ResultatPrecedentNumerique(aNoLigne)) < (FElement2.ResultatPrecedentNumerique(aNoLigne));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (FElement1.ResultatPrecedentNumerique(aNoLigne)) >= (FElement2.ResultatPrecedentNumerique(aNoLigne));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (FElement1.ResultatPrecedentNumerique(aNoLigne)) <= (FElement2.ResultatPrecedentNumerique(aNoLigne));
							break;
						case TOperateurType.oDifferent:
							Result = !((FElement1.ResultatPrecedentNumerique(aNoLigne)) == (FElement2.ResultatPrecedentNumerique(aNoLigne)));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				// Mixed Date, Time and DateTime operands are compared through
				// ResultatPrecedentDateTime.
				case TChampType.ftmrDateTime:
				case TChampType.ftmrDate:
				case TChampType.ftmrTime:
					switch (FOperateur)
					{
						case TOperateurType.oEgal:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) == (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						case TOperateurType.oSuperieur:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) > (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						case TOperateurType.oInferieur:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) < (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						case TOperateurType.oSuperieurEgal:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) >= (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						case TOperateurType.oInferieurEgal:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) <= (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						case TOperateurType.oDifferent:
							Result = (FElement1.ResultatPrecedentDateTime(aNoLigne)) != (FElement2.ResultatPrecedentDateTime(aNoLigne));
							break;
						default:
							throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
					}
					break;
				default:
					throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
			}
			return Result;
		}

		/// <summary>
		/// Numeric, text and boolean require identical types on both sides. DateTime on the left
		/// accepts DateTime, Date or Time on the right. Date or Time on the left accepts its own
		/// type or DateTime. Example: Date left and Time right gives false; any other left type
		/// gives false.
		/// </summary>
		public bool BonType()
		{
			bool Result = false;
			switch (FElement1.TypeRetour)
			{
				case TChampType.ftmrNumerique:
				case TChampType.ftmrTexte:
				case TChampType.ftmrBooleen:
					Result = FElement1.TypeRetour == FElement2.TypeRetour;
					break;
				case TChampType.ftmrDateTime:
					Result = ((FElement1.TypeRetour == FElement2.TypeRetour) || (FElement2.TypeRetour == TChampType.ftmrDate)) || (FElement2.TypeRetour == TChampType.ftmrTime);
					break;
				case TChampType.ftmrDate:
				case TChampType.ftmrTime:
					Result = (FElement1.TypeRetour == FElement2.TypeRetour) || (FElement2.TypeRetour == TChampType.ftmrDateTime);
					break;
				default:
					Result = false;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Collects the source fields of both operands into the same list, left first.
		/// </summary>
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
			FElement2.RemplirChampSourceUtilise(aChampList, aIsPourTable);
		}

		/// <summary>
		/// Both operands add every field they use to the shared list; the flag is passed through
		/// unchanged.
		/// </summary>
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
			FElement2.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
		}

		/// <summary>
		/// Releases both operands before the node itself; both fields must be assigned when this
		/// runs.
		/// </summary>
		public override void Liberer()
		{
			FElement1.Liberer();
			FElement2.Liberer();
			base.Liberer();
		}

		/// <summary>
		/// Deletes both operands first, then the node through the base implementation.
		/// </summary>
		public override void Supprimer()
		{
			FElement1.Supprimer();
			FElement2.Supprimer();
			base.Supprimer();
		}

		#region Property accessors
		/// <summary>
		/// The setter assigns the reference directly; it neither checks types with BonType nor
		/// releases the previous operand.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TmrFormule Element1
		{
			get
			{
				TmrFormule Result = default(TmrFormule);
				Result = FElement1;
				return Result;
			}
			set
			{
				FElement1 = value;
			}
		}

		/// <summary>
		/// Derived on each read from FElement1's return type.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TChampType Element1Type
		{
			get
			{
				TChampType Result = default(TChampType);
				Result = GetElement1Type();
				return Result;
			}
		}

		/// <summary>
		/// Derived on each read from FElement2's return type.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TChampType Element2Type
		{
			get
			{
				TChampType Result = default(TChampType);
				Result = GetElement2Type();
				return Result;
			}
		}

		/// <summary>
		/// Like Element1, the setter replaces the reference without a type check or release.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TmrFormule Element2
		{
			get
			{
				TmrFormule Result = default(TmrFormule);
				Result = FElement2;
				return Result;
			}
			set
			{
				FElement2 = value;
			}
		}

		/// <summary>
		/// The setter stores any operator value; evaluation throws rs_CasNonPrevu for values
		/// outside the six handled cases.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TOperateurType Operateur
		{
			get
			{
				TOperateurType Result = default(TOperateurType);
				Result = FOperateur;
				return Result;
			}
			set
			{
				FOperateur = value;
			}
		}
	
		#endregion Property accessors
	}
}
#pragma warning restore 1591
