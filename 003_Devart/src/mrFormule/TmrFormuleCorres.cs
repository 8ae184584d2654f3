/*
 * Implements a lookup function in formulas. It evaluates a first argument, turns its value into
 * text and maps it through a named correspondence table of the project, falling back to the
 * table's default value when no key matches. ClassConstruireFormule parses the call text, builds
 * the first argument as a sub-formula, reads the table name from a constant-text second argument
 * and copies the table's keys and values into two parallel lists. ResultatTexte and
 * ResultatPrecedentTexte then look the current or previous value up in those lists, while the
 * other members forward field lists, previous-record use and release to the first argument.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using mrChamp;
using mrConstante;
using mrFormule.Units;
using mrProjet;
using mrCommun.Units;
using mrTableCorres;
using mrResourceString.Units;
using System.ComponentModel;


namespace mrFormule
{
	[TUnitNameAttribute("mrFormule")]
	public partial class TmrFormuleCorres : TmrFormule
	{
		/// <summary>
		/// Sub-formula whose value is the lookup key; it is owned here and released or deleted
		/// together with this object.
		/// </summary>
		protected internal TmrFormule FElement1;
		/// <summary>
		/// Table keys in sorted order so Find can binary-search them; FValueList holds the value
		/// for the key at the same index.
		/// </summary>
		protected internal Elrevia.Vcl.TStringList FNameList;
		protected internal Elrevia.Vcl.TStringList FValueList;
		/// <summary>
		/// Copied from the table at construction and returned whenever the key is not found in
		/// FNameList.
		/// </summary>
		protected internal string FValeurParDefaut;
		protected internal mrTableCorres.TmrTableCorres FmrTableCorres;
		protected internal string FNomTableCorres;

		internal override mrConstante.TChampType GetTypeRetour()
	{
		mrConstante.TChampType GetTypeRetourRet = default;
		GetTypeRetourRet = mrConstante.TChampType.ftmrTexte;
		return GetTypeRetourRet;
	}


		public TmrFormuleCorres(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FType = TmrTypeFormule.mrCorres;
		}

		[TMethodAttribute(4u)]
		public static TmrFormuleCorres ClassConstruireFormule(TmrFormuleCorres.CorresFormuleFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
		{
			TmrFormuleCorres result = default;
			int no = 0;
			int p1 = 0;
			int p2 = 0;
			string strChamp = null;
			bool trouve = false;
			int i2 = 0;
			result = Self.CreateInstance(aOwner) as TmrFormuleCorres;
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			p1 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
			if (p1 == -1)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new object[]{result.Nom}));
			}
			p2 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
			if (p2 == -1)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new object[]{result.Nom}));
			}
			// For aTexte "F(a;b)" with the opening parenthesis at 2, the separator at 4 and the
			// closing one at 6, strChamp is Copy(aTexte, 3, 3) = "a;b", the first argument is
			// Copy(aTexte, 3, 1) = "a" and the second is Copy(aTexte, 5, 1) = "b".
			strChamp = Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, p2 - p1 - 1);
			// Exactly one separator is required between the parentheses, so the call always has
			// two arguments.
			if (mrFormule.Units.mrFormule.CountCaractere(strChamp, new char[]{';'}) != 1)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_PtVirgule1Necessaire, new object[]{result.Nom}));
			}
			// The closing parenthesis must be the last character; any text after it is quoted in
			// the error message.
			if (p2 != (aTexte == null ? 0 : aTexte.Length))
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TexteInutileFonction, new object[]{Elrevia.Delphi.Units.System.Copy(aTexte, p2 + 1, (aTexte == null ? 0 : aTexte.Length) - p2), result.Nom}));
			}
			i2 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 1, 1, 1);
			// The first argument may be any formula, built through the shared base metaclass with
			// the caller's previous-record permission.
			result.FElement1 = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, i2 - p1 - 1), aIsAutoriserPreviousRecord);
			// Only text or numeric keys are accepted. The first argument, already built, is
			// released before throwing, as it is on every later failure involving the second
			// argument.
			if (!result.BonType1())
			{
				strChamp = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisTypeOu, new object[]{Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, i2 - p1 - 1), result.Nom, mrFormule.Units.mrFormule.NomChampType(result.FElement1.TypeRetour), mrFormule.Units.mrFormule.NomChampType(mrConstante.TChampType.ftmrTexte), mrFormule.Units.mrFormule.NomChampType(mrConstante.TChampType.ftmrNumerique)});
				result.FElement1.Liberer();
				throw new Exception(strChamp);
			}
			TmrFormule tmrFormule = default;
			// If the second argument fails to parse, the first is released and the original
			// exception propagates unchanged.
			try
			{
				tmrFormule = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, i2 + 1, p2 - i2 - 1), aIsAutoriserPreviousRecord);
			}
			catch (Exception)
			{
				result.FElement1.Liberer();
				throw;
			}
			// The table name must be constant text, so it is read once here with
			// ResultatTexte(null) instead of per row.
			if (!(tmrFormule is TmrTexte))
			{
				result.FElement1.Liberer();
				tmrFormule.Liberer();
				throw new Exception(mrResourceString.Units.mrResourceString.rs_FormuleNonTableCorresConstante);
			}
			result.FNomTableCorres = tmrFormule.ResultatTexte(null);
			trouve = false;
			// The project is reached four owners up from this formula. Its table list is searched
			// by name with SameText, ignoring case, and the first match is kept.
			mrTableCorres.TmrTableCorresList corresList = ((mrProjet.TmrProjet)(object)Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(result))))).mrTableCorresList;
			for (no = 0; no <= corresList.Count - 1; no++)
			{
				if (SysUtils.SameText(corresList[no].Nom, result.FNomTableCorres))
				{
					result.FmrTableCorres = corresList[no];
					trouve = true;
					break;
				}
			}
			if (!trouve)
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableCorrespondanceIntrouvable, new object[]{result.FNomTableCorres}));
			}
			// Keys are added in table order and only then sorted. The values are filled afterwards
			// by looking up each sorted key by name, so the two lists stay aligned index for
			// index.
			result.FNameList = new Elrevia.Vcl.TStringList();
			result.FValueList = new Elrevia.Vcl.TStringList();
			for (no = 0; no <= result.FmrTableCorres.Valeur.Count - 1; no++)
			{
				result.FNameList.Add(result.FmrTableCorres.Valeur.get_Names(no));
			}
			result.FNameList.Sorted = true;
			result.FValeurParDefaut = result.FmrTableCorres.ValeurParDefaut;
			for (no = 0; no <= result.FNameList.Count - 1; no++)
			{
				result.FValueList.Add(result.FmrTableCorres.Valeur.get_Values(result.FNameList.get_Strings(no)));
			}
			return result;
		}

		public override bool IsUtilisePreviousRecord()
		{
			bool IsUtilisePreviousRecordRet = default;
			IsUtilisePreviousRecordRet = FElement1.IsUtilisePreviousRecord();
			return IsUtilisePreviousRecordRet;
		}

		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool IsNullRet = default;
			IsNullRet = string.IsNullOrEmpty(ResultatTexte(aNoLigne));
			return IsNullRet;
		}

		public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string ResultatTexteRet = default;
			int i = 0;
			// A null key is looked up as the empty name, so a table entry with an empty key can
			// supply the value for nulls; otherwise the default is returned.
			if (FElement1.IsNull(aNoLigne))
			{
				if (FNameList.Find("", ref i))
				{
					ResultatTexteRet = FValueList.get_Strings(i);
				}
				else
				{
					ResultatTexteRet = FValeurParDefaut;
				}
			}
			else
			{
				// Each return type is converted to text with the matching SysUtils function before
				// the lookup, so a numeric 3 becomes the key "3". A return type outside these
				// cases leaves the result null.
				switch (FElement1.TypeRetour)
				{
					case mrConstante.TChampType.ftmrTexte : 
						if (FNameList.Find(FElement1.ResultatTexte(aNoLigne), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrBooleen : 
						if (FNameList.Find(SysUtils.BoolToStr(FElement1.ResultatBooleen(aNoLigne), false), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrNumerique : 
						if (FNameList.Find(SysUtils.FloatToStr(FElement1.ResultatNumerique(aNoLigne)), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrDateTime : 
						if (FNameList.Find(SysUtils.DateTimeToStr(FElement1.ResultatDateTime(aNoLigne)), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrDate : 
						if (FNameList.Find(SysUtils.DateToStr(FElement1.ResultatDateTime(aNoLigne)), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrTime : 
						if (FNameList.Find(SysUtils.TimeToStr(FElement1.ResultatDateTime(aNoLigne)), ref i))
						{
							ResultatTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatTexteRet = FValeurParDefaut;
						} 
						break;
				}
			}
			return ResultatTexteRet;
		}

		public override string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne)
		{
			string ResultatPrecedentTexteRet = default;
			int i = 0;
			// Same lookup as ResultatTexte, but using the first argument's previous-row null test
			// and previous-row values.
			if (FElement1.IsPrecedentNull(aNoLigne))
			{
				if (FNameList.Find("", ref i))
				{
					ResultatPrecedentTexteRet = FValueList.get_Strings(i);
				}
				else
				{
					ResultatPrecedentTexteRet = FValeurParDefaut;
				}
			}
			else
			{
				switch (FElement1.TypeRetour)
				{
					case mrConstante.TChampType.ftmrTexte : 
						if (FNameList.Find(FElement1.ResultatPrecedentTexte(aNoLigne), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrBooleen : 
						if (FNameList.Find(SysUtils.BoolToStr(FElement1.ResultatPrecedentBooleen(aNoLigne), false), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrNumerique : 
						if (FNameList.Find(SysUtils.FloatToStr(FElement1.ResultatPrecedentNumerique(aNoLigne)), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrDateTime : 
						if (FNameList.Find(SysUtils.DateTimeToStr(FElement1.ResultatPrecedentDateTime(aNoLigne)), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrDate : 
						if (FNameList.Find(SysUtils.DateToStr(FElement1.ResultatPrecedentDateTime(aNoLigne)), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
					case mrConstante.TChampType.ftmrTime : 
						if (FNameList.Find(SysUtils.TimeToStr(FElement1.ResultatPrecedentDateTime(aNoLigne)), ref i))
						{
							ResultatPrecedentTexteRet = FValueList.get_Strings(i);
						}
						else
						{
							ResultatPrecedentTexteRet = FValeurParDefaut;
						} 
						break;
				}
			}
			return ResultatPrecedentTexteRet;
		}

		/// <summary>
		/// Used at construction to restrict the key to text or numeric results.
		/// </summary>
		public bool BonType1()
		{
			bool BonType1Ret = default;
			BonType1Ret = ((FElement1.TypeRetour == mrConstante.TChampType.ftmrTexte) || (FElement1.TypeRetour == mrConstante.TChampType.ftmrNumerique));
			return BonType1Ret;
		}

		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
			FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
		}

		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
		}

		/// <summary>
		/// Releases the owned first argument and both lists before the base release; Supprimer
		/// follows the same order but calls Supprimer on the first argument.
		/// </summary>
		public override void Liberer()
		{
			FElement1.Liberer();
			FNameList.Free();
			FValueList.Free();
			base.Liberer();
		}

		public override void Supprimer()
		{
			FElement1.Supprimer();
			FNameList.Free();
			FValueList.Free();
			base.Supprimer();
		}

		[System.ComponentModel.Browsable(false)]
		public TmrFormule Element1
		{
			get
			{
				TmrFormule Element1Ret = default;
				Element1Ret = FElement1;
				return Element1Ret;
			}
			set
			{
				FElement1 = value;
			}
		}

		static TmrFormuleCorres()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
		}

		public TmrFormuleCorres()
		{
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class CorresFormuleFactory : TmrFormule.FormuleMetaclass
		{
			public static CorresFormuleFactory prototype => instance;

			internal static CorresFormuleFactory instance;

			public CorresFormuleFactory()
			{
				FInstanceTypeHandle = typeof(TmrFormuleCorres).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}

			static CorresFormuleFactory()
			{
				// Creates the single factory exposed by prototype, then runs TmrFormuleCorres's
				// static constructor, which in turn runs the mrFormule unit's.
				instance = new TmrFormuleCorres.CorresFormuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleCorres).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				object CreateRet = default;
				CreateRet = new TmrFormuleCorres(aOwner);
				return CreateRet;
			}

			public override object CreateInstance()
			{
				object CreateRet = default;
				CreateRet = new TmrFormuleCorres();
				return CreateRet;
			}

		}

	}
}
