/*
 * Represents a formula node that combines a variable number of child formulas with one operator
 * chosen by FType: concatenation, AND, OR, maximum, minimum, or rebuilding a date from text.
 * ClassConstruireFormule parses text of the form NAME(a;b;c) through XElemFactory. It sizes the
 * child array through Compteur, builds each argument as its own formula, and rejects any argument
 * whose return type BonType refuses. Evaluation methods (Resultat*, ResultatPrecedent*, IsNull)
 * walk the children in index order and fold their values. Liberer, Supprimer and the
 * field-collection methods forward to every child, so all FCompteur slots must hold a formula
 * before those are called.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

using mrFormule.Units;
using mrChamp;
using mrConstante;
using mrCommun.Units;
using mrResourceString.Units;
using static mrResourceString.Units.mrResourceString;


namespace mrFormule
{
	[TUnitName("mrFormule")]
	public class TmrFormuleXElem : TmrFormule
	{
		/// <summary>
		/// Number of child formulas; loops run to FCompteur - 1, so a zero or negative count skips
		/// every loop.
		/// </summary>
		protected internal int FCompteur;
		/// <summary>
		/// Child formulas, in argument order; its length is kept equal to Math.Max(FCompteur, 0) by
		/// SetCompteur.
		/// </summary>
		protected internal TmrFormule[] FElementList;
		#region Constructeur / Destructeur
		public TmrFormuleXElem(Component AOwner)
			: base(AOwner)
		{
		}

		public TmrFormuleXElem()
			: base()
		{
		}
		#endregion

		#region Indexeur / Propriété
		[BrowsableAttribute(false)]
		public int Compteur
		{
			get
			{
				int Result = FCompteur;
				return Result;
			}

			set
			{
				SetCompteur(value);
			}
		}

		/// <summary>
		/// Returns the type expected for argument Index, not the child itself; children are read
		/// through get_ElementList.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("ElementListType"), BrowsableAttribute(false)]
		public TChampType this[int Index]
		{
			get
			{
				TChampType Result = GetElementListType(Index);
				return Result;
			}
		}

		internal TmrFormule GetElementList(int Index)
		{
			TmrFormule Result = FElementList[Index];
			return Result;
		}

		/// <summary>
		/// Assigns only when the slot does not already hold an equal object.
		/// </summary>
		internal void SetElementList(int Index, [In]TmrFormule Value)
		{
			if (!object.Equals(FElementList[Index], Value))
			{
				FElementList[Index] = Value;
			}
		}

		public TmrFormule get_ElementList(int Index)
		{
			TmrFormule Result = GetElementList(Index);
			return Result;
		}

		public void set_ElementList(int Index, [In]TmrFormule Value)
		{
			SetElementList(Index, Value);
		}

		/// <summary>
		/// Computes the type argument Index must return for the current operator. For MAX/MIN the
		/// first argument sets the family: a numeric or time first argument makes every argument
		/// expect that same type. A date or datetime first argument lets each argument keep its own
		/// date or datetime type, and any other type then maps to DateTime. Any other first
		/// argument expects numeric. For the date-rebuilding operator, arguments 0 and 1 are text
		/// and the rest numeric. Operators not listed throw.
		/// </summary>
		internal TChampType GetElementListType(int Index)
		{
			TChampType Result;
			switch (FType)
			{
				case TmrTypeFormule.mrConcat:
					Result = TChampType.ftmrTexte;
					break;
				case TmrTypeFormule.mrOr:
				case TmrTypeFormule.mrAnd:
					Result = TChampType.ftmrBooleen;
					break;
				case TmrTypeFormule.mrMax:
				case TmrTypeFormule.mrMin:
					// Reads element 0, so the array must already hold at least one built child.
					if (FElementList[0].TypeRetour == TChampType.ftmrNumerique ||
						FElementList[0].TypeRetour == TChampType.ftmrTime)
						Result = FElementList[0].TypeRetour;
					else
					{
						if (FElementList[0].TypeRetour == TChampType.ftmrDateTime || FElementList[0].TypeRetour == TChampType.ftmrDate)
						{
							if (FElementList[Index].TypeRetour == TChampType.ftmrDateTime || FElementList[Index].TypeRetour == TChampType.ftmrDate)
								Result = FElementList[Index].TypeRetour;
							else
								Result = TChampType.ftmrDateTime;
						}
						else
							Result = TChampType.ftmrNumerique;
					}
					break;
				case TmrTypeFormule.mrReEncodeDate:
					if ((Index >= 0) && (Index < 2))
						Result = TChampType.ftmrTexte;
					else
						Result = TChampType.ftmrNumerique;
					break;
				default:
					throw new Exception(rs_CasNonPrevu);
			}
			return Result;
		}

		/// <summary>
		/// MAX/MIN return numeric or time when the first child does. Otherwise they return DateTime
		/// if any child returns DateTime, and Date if none does. Example: children Date and
		/// DateTime give DateTime; two Date children give Date.
		/// </summary>
		internal override TChampType GetTypeRetour()
		{
			TChampType Result;
			switch (FType)
			{
				case TmrTypeFormule.mrConcat:
					Result = TChampType.ftmrTexte;
					break;
				case TmrTypeFormule.mrOr:
				case TmrTypeFormule.mrAnd:
					Result = TChampType.ftmrBooleen;
					break;
				case TmrTypeFormule.mrMax:
				case TmrTypeFormule.mrMin:
					if (FElementList[0].TypeRetour == TChampType.ftmrNumerique ||
						FElementList[0].TypeRetour == TChampType.ftmrTime)
						Result = FElementList[0].TypeRetour;
					else
					{
						Boolean vIsDateTime = false;
						{
							// Scans all children, not just the first, so a single DateTime child
							// lifts the whole result to DateTime.
							int vForEndTMP4 = FCompteur - 1;
							for (int vForCounter = 0; vForCounter <= vForEndTMP4; vForCounter++)
							{
								if (FElementList[vForCounter].GetTypeRetour() == TChampType.ftmrDateTime)
								{
									vIsDateTime = true;
									break;
								}
							}
						}
						if (vIsDateTime)
							Result = TChampType.ftmrDateTime;
						else
							Result = TChampType.ftmrDate;
					}
					break;
				case TmrTypeFormule.mrReEncodeDate:
					Result = TChampType.ftmrDate;
					break;
				default:
					throw new Exception(rs_CasNonPrevu);
			}
			return Result;
		}
		#endregion

		#region Méthodes Set
		/// <summary>
		/// Resizes the child array while keeping the existing prefix. Example: going from 3 to 5
		/// keeps slots 0..2 and adds two null slots; going from 5 to 2 keeps slots 0..1. A negative
		/// value is stored in FCompteur but gives an empty array.
		/// </summary>
		internal void SetCompteur([In]int Value)
		{
			if (FCompteur != Value)
			{
				FCompteur = Value;
				TmrFormule[] vAncienneListe = FElementList;
				TmrFormule[] vNouvelleListe = new TmrFormule[Math.Max(FCompteur, 0)];
				if (vAncienneListe != null)
					Array.Copy(vAncienneListe, vNouvelleListe, Math.Min(vAncienneListe.Length, vNouvelleListe.Length));
				FElementList = vNouvelleListe;
			}
		}
		#endregion

		#region Méthodes de classe
		/// <summary>
		/// Builds the node from text such as NAME(a;b). The argument count is the number of ';'
		/// between the parentheses plus one. Each argument is then cut out between its delimiters
		/// and built recursively. Arguments are built in order, and each is type-checked against
		/// GetElementListType before the next one is built. This order matters because MAX/MIN
		/// expectations depend on element 0. On any failure, the children built so far are released
		/// before the exception propagates.
		/// </summary>
		public static mrFormule.TmrFormuleXElem ClassConstruireFormule(XElemFactory Self, Component aOwner, TmrTypeFormule TypeFormule, string aTexte, Boolean aIsAutoriserPreviousRecord)
		{
			int vNumeroF;
			// The factory decides the concrete instance; a factory that does not produce
			// TmrFormuleXElem yields null here.
			mrFormule.TmrFormuleXElem Result = Self.CreateInstance(aOwner) as mrFormule.TmrFormuleXElem;
			Result.FType = TypeFormule;
			aTexte = Units.mrFormule.OterParentheseInutile(aTexte);
			int vPositionParenthOuvrante = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
			if (vPositionParenthOuvrante == -1)
				throw new Exception(SysUtils.Format(rs_ParentheseOuvIntrouvableFonction, new Object[] { Result.Nom }));
			int vPositionParenthFermante = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
			if (vPositionParenthFermante == -1)
				throw new Exception(SysUtils.Format(rs_ParentheseFerIntrouvableFonction, new Object[] { Result.Nom }));
			// Counts separators only in the text strictly between the two parentheses. Example:
			// with '(' at 4 and ')' at 8 in "MAX(a;b)", Copy takes 3 characters from 5, "a;b",
			// giving one ';' and a count of 2.
			Result.Compteur = mrFormule.Units.mrFormule.CountCaractere(Elrevia.Delphi.Units.System.Copy(aTexte, vPositionParenthOuvrante + 1, vPositionParenthFermante - vPositionParenthOuvrante - 1), new char[] { ';' }) + 1;
			// The date-rebuilding operator reads exactly elements 0 to 4 when evaluated, so any
			// other count is refused here.
			if (Result.FType == TmrTypeFormule.mrReEncodeDate && Result.FCompteur != 5)
			{
				throw new Exception(rs_FormuleNbParamIncorrect);
			}
			else
			{
				// Start delimiter for argument 0 is the opening parenthesis itself; the argument
				// text begins one character after it.
				vNumeroF = vPositionParenthOuvrante + 1 - 1;
				// Argument 0 ends at the first ';' when there are several arguments, otherwise at
				// the closing parenthesis. In "MAX(a;b)" that is position 6, so Copy(5, 1) gives
				// "a".
				int vPositionVirF = Result.FCompteur > 1 ? mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 1, 1, 1) : vPositionParenthFermante;
				Result.FElementList[0] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, vNumeroF + 1, vPositionVirF - vNumeroF - 1), aIsAutoriserPreviousRecord);
				// Element 0 is checked alone before the loop because later MAX/MIN type
				// expectations are derived from it.
				if (!Result.BonType(0))
				{
					String vTmpStr1 =
rs_Element1FonctionMauvaisType;
					String vTmpStr2 = Elrevia.Delphi.Units.System.Copy(aTexte, vNumeroF + 1, vPositionVirF - vNumeroF - 1);
					object[] tempVar1 = new object[] {vTmpStr2, Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElementList[0].TypeRetour), mrFormule.Units.mrFormule.NomChampType(Result[0])};
					String vMessage = SysUtils.Format(vTmpStr1, tempVar1);
					Result.FElementList[0].Liberer();
					throw new Exception(vMessage);
				}
				{
					int vForEndTMP1 = Result.FCompteur - 1;
					// Argument p runs from the p-th ';' to the next ';', or to ')' for the last
					// one. Example: in "MAX(a;b)", argument 1 runs from position 6 to 8, giving
					// "b".
					for (int vNumeroP = 1; vNumeroP <= vForEndTMP1; vNumeroP++)
					{
						// The occurrence number is passed as the third argument, so vNumeroP picks
						// the vNumeroP-th separator.
						vNumeroF = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', vNumeroP, 1, 1);
						if (vNumeroP < Result.FCompteur - 1)
							vPositionVirF = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', vNumeroP + 1, 1, 1);
						else
							vPositionVirF = vPositionParenthFermante;
						try
						{
							Result.FElementList[vNumeroP] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, vNumeroF + 1, vPositionVirF - vNumeroF - 1), aIsAutoriserPreviousRecord);
						}
						catch
						{
							// The child at vNumeroP was not created, so only slots 0..vNumeroP-1
							// are released before rethrowing.
							int vForEndTMP3 = vNumeroP - 1;
							for (int vNumeroP_Lib = 0; vNumeroP_Lib <= vForEndTMP3; vNumeroP_Lib++)
								Result.FElementList[vNumeroP_Lib].Liberer();
							throw;
						}
						if (!Result.BonType(vNumeroP))
						{
							String vTmpStr3 =
rs_ElementnFonctionMauvaisType;
							String vTmpStr4 = SysUtils.IntToStr(vNumeroP + 1);
							String vTmpStr5 = Elrevia.Delphi.Units.System.Copy(aTexte, vNumeroF + 1, vPositionVirF - vNumeroF - 1);
							object[] tempVar2 = new object[] {vTmpStr4, vTmpStr5, Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElementList[vNumeroP].TypeRetour), mrFormule.Units.mrFormule.NomChampType(Result[vNumeroP])};
							String vMessage = SysUtils.Format(vTmpStr3, tempVar2);
							// Here the child at vNumeroP exists but has the wrong type, so it is
							// released together with all earlier ones.
							int vForEndTMP2 = vNumeroP;
							for (int vNumeroP_Lib = 0; vNumeroP_Lib <= vForEndTMP2; vNumeroP_Lib++)
								Result.FElementList[vNumeroP_Lib].Liberer();
							throw new Exception(vMessage);
						}
					}
				}
			}
			return Result;
		}
		#endregion

		#region Méthodes Liberer / Supprimer
		/// <summary>
		/// Releases children from last to first, then the node itself; every slot below FCompteur
		/// must be non-null.
		/// </summary>
		public override void Liberer()
		{
			if (FCompteur > 0)
			{
				for (int vNumeroP = FCompteur - 1; vNumeroP >= 0; vNumeroP--)
					FElementList[vNumeroP].Liberer();
			}
			base.Liberer();
		}

		/// <summary>
		/// Same reverse-order walk as Liberer, but calling Supprimer on each child before the base.
		/// </summary>
		public override void Supprimer()
		{
			if (FCompteur > 0)
			{
				for (int vNumeroP = FCompteur - 1; vNumeroP >= 0; vNumeroP--)
					FElementList[vNumeroP].Supprimer();
			}
			base.Supprimer();
		}
		#endregion

		/// <summary>
		/// True as soon as any child reports use of the previous record; a null array gives false.
		/// </summary>
		public override Boolean IsUtilisePreviousRecord()
		{
			Boolean Result = false;
            if (FElementList != null)
                foreach (TmrFormule vFormule in FElementList)
                    if (vFormule.IsUtilisePreviousRecord())
                    {
                        Result = true;
                        break;
                    }
			return Result;

		}

		/// <summary>
		/// Concatenation is null only when every child is null, so an empty list counts as null.
		/// The other listed operators are null as soon as one child is null. Any other type is
		/// never null.
		/// </summary>
		public override bool IsNull(TmrNoLigne aNoLigne)
		{
			bool Result;
			switch (FType)
			{
				case TmrTypeFormule.mrConcat:
					Result = true; //Si on rencontre une condition fausse on arrête de calculer
            if (FElementList != null)
                foreach (TmrFormule fElementInList in FElementList)
                    if (!fElementInList.IsNull(aNoLigne))
						{
							Result = false;
							break;
						}
					break;
				case TmrTypeFormule.mrOr:
				case TmrTypeFormule.mrAnd:
				case TmrTypeFormule.mrMax:
				case TmrTypeFormule.mrMin:
				case TmrTypeFormule.mrReEncodeDate:
					Result = false;
            if (FElementList != null)
                foreach (TmrFormule fElementInList in FElementList)
                    if (fElementInList.IsNull(aNoLigne))
						{
							Result = true;
							break;
						}
					break;
				default:
					Result = false;
					break;
			}
			return Result;
		}

        /// <summary>
        /// Folds children with &amp;&amp; or ||. The operator short-circuits, so after the first
        /// false (AND) or true (OR) the remaining children are not evaluated. With no children, AND
        /// gives true and OR gives false.
        /// </summary>
        public override bool ResultatBooleen(TmrNoLigne aNoLigne)
        {
            bool Result;
            switch (FType)
            {
                case TmrTypeFormule.mrAnd:
                    Result = true;    //Si on rencontre une condition fausse on arrête de calculer
                    int vForEndTMP2 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP2; vForCounter++)
                        Result = Result && FElementList[vForCounter].ResultatBooleen(aNoLigne);
                    break;
                case TmrTypeFormule.mrOr:
                    Result = false;   // Si on rencontre une condition vraie on arrête de calculer
                    int vForEndTMP4 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP4; vForCounter++)
                    {
                        Result = Result || FElementList[vForCounter].ResultatBooleen(aNoLigne);
                    }
                    break;
                default:
                    {
                        throw new Exception(rs_CasNonPrevu);
                    }
            }
            return Result;
        }

		/// <summary>
		/// Seeds the fold with element 0, so MAX/MIN need at least one child; the loop then
		/// compares every child, element 0 included. Example: children 4, 9, 2 give 9 for MAX and 2
		/// for MIN.
		/// </summary>
		public override double ResultatNumerique(TmrNoLigne aNoLigne)
		{
			double Result;
			switch (FType)
			{
				case TmrTypeFormule.mrMax:
                    Result = FElementList[0].ResultatNumerique(aNoLigne);//Recherche le max
					int vForEndTMP3 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP3; vForCounter++)
						Result = Math.Max(Result, FElementList[vForCounter].ResultatNumerique(aNoLigne));//On compare à la valeur précédente
					break;
				case TmrTypeFormule.mrMin:
                    Result = FElementList[0].ResultatNumerique(aNoLigne);//Recherche le min
                    int vForEndTMP1 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
						Result = Math.Min(Result, FElementList[vForCounter].ResultatNumerique(aNoLigne));//On compare à la valeur précédente
					break;
				default:
					throw new Exception(rs_CasNonPrevu);
			}
			return Result;
		}

		/// <summary>
		/// Appends each non-null child's text in order, skipping null children instead of adding
		/// anything for them. Operators other than concatenation return null.
		/// </summary>
		public override string ResultatTexte(TmrNoLigne aNoLigne)
		{
			string Result;
			switch (FType)
			{
				case TmrTypeFormule.mrConcat:
					Result = "";
					int vForEndTMP2 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP2; vForCounter++)
					{
						if (!FElementList[vForCounter].IsNull(aNoLigne))
							Result += FElementList[vForCounter].ResultatTexte(aNoLigne);
					}
					break;
				default:
					Result = null;
					break;
			}
			return Result;
		}

		/// <summary>
		/// MAX/MIN compare dates through their double value and cast back.
		/// </summary>
		public override TDateTime ResultatDateTime(TmrNoLigne aNoLigne)
		{
			TDateTime Result;
			switch (FType)
			{
				case TmrTypeFormule.mrMax:
                    Result = FElementList[0].ResultatDateTime(aNoLigne);//Recherche le max
					int vForEndTMP3 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP3; vForCounter++)
						Result = (TDateTime)Math.Max((double)Result, (double)FElementList[vForCounter].ResultatDateTime(aNoLigne));//On compare à la valeur précédente
					break;
				case TmrTypeFormule.mrMin:
                    Result = FElementList[0].ResultatDateTime(aNoLigne);//Recherche le min
					int vForEndTMP1 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
						Result = (TDateTime)Math.Min((double)Result, (double)FElementList[vForCounter].ResultatDateTime(aNoLigne));//On compare à la valeur précédente
					break;
				case TmrTypeFormule.mrReEncodeDate:
					// The word list is created here and freed in the finally block, even when
					// parsing or encoding throws.
					TStringList vListeMot = new TStringList();
					try
					{
						// Splits element 0's text using the first character of element 1's text.
						// An empty separator text fails on the [0] index.
						mrCommun.Units.mrCommun.DonnerListeMot(FElementList[1].ResultatTexte(aNoLigne)[0], FElementList[0].ResultatTexte(aNoLigne), ref vListeMot);
						// Elements 2, 3 and 4 are rounded and used as 1-based word positions for
						// year, month and day in EncodeDate's order. Example: if element 2
						// evaluates to 3.0, the year is the third word. Each chosen word must
						// parse as an integer and the three together must form a valid date, or
						// StrToInt or EncodeDate throws.
						Result = SysUtils.EncodeDate((ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[2].ResultatNumerique(aNoLigne)) - 1)),
							(ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[3].ResultatNumerique(aNoLigne)) - 1)),
							(ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[4].ResultatNumerique(aNoLigne)) - 1)));
					}
					finally
					{
						vListeMot.Free();
					}
					break;
				default:
					// Operators without a date meaning return the default TDateTime instead of
					// throwing.
					Result = default(TDateTime);
					break;
			}
			return Result;
		}


        /// <summary>
        /// Mirrors ResultatBooleen but asks each child for its previous-record value.
        /// </summary>
        public override bool ResultatPrecedentBooleen(TmrNoLigne aNoLigne)
        {
            bool Result;
            switch (FType)
            {
                case TmrTypeFormule.mrAnd:
                    Result = true;    //Si on rencontre une condition fausse on arrête de calculer
                    int vForEndTMP2 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP2; vForCounter++)
                        Result = Result && FElementList[vForCounter].ResultatPrecedentBooleen(aNoLigne);
                    break;
                case TmrTypeFormule.mrOr:
                    Result = false;   // Si on rencontre une condition vraie on arrête de calculer
                    int vForEndTMP4 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP4; vForCounter++)
                        Result = Result || FElementList[vForCounter].ResultatPrecedentBooleen(aNoLigne);
                    break;
                default:
                    throw new Exception(rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Same folds as ResultatDateTime, reading previous-record values from the children,
        /// including the text and numbers used to rebuild the date.
        /// </summary>
        public override TDateTime ResultatPrecedentDateTime(TmrNoLigne aNoLigne)
        {
            TDateTime Result;
            switch (FType)
            {
                case TmrTypeFormule.mrMax: //Recherche la valeur maxi
                    Result = FElementList[0].ResultatPrecedentDateTime(aNoLigne);
                    int vForEndTMP3 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP3; vForCounter++)
                        Result = (TDateTime)Math.Max((double)Result, (double)FElementList[vForCounter].ResultatPrecedentDateTime(aNoLigne));//On compare à la valeur précédente
                    break;
                case TmrTypeFormule.mrMin://Recherche la valeur mini
                    Result = FElementList[0].ResultatPrecedentDateTime(aNoLigne);//Recherche le min
                    int vForEndTMP1 = FCompteur - 1;
                    for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
                        Result = (TDateTime)Math.Min((double)Result, (double)FElementList[vForCounter].ResultatPrecedentDateTime(aNoLigne));//On compare à la valeur précédente
                    break;
                case TmrTypeFormule.mrReEncodeDate: //Calcul la date à partir des éléments
                    TStringList vListeMot = new TStringList();
                    try
                    {
                        mrCommun.Units.mrCommun.DonnerListeMot(FElementList[1].ResultatPrecedentTexte(aNoLigne)[0], FElementList[0].ResultatPrecedentTexte(aNoLigne), ref vListeMot);
                        Result = SysUtils.EncodeDate((ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[2].ResultatPrecedentNumerique(aNoLigne)) - 1)),
                            (ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[3].ResultatPrecedentNumerique(aNoLigne)) - 1)),
                            (ushort)SysUtils.StrToInt(vListeMot.get_Strings((int)Math.Round(FElementList[4].ResultatPrecedentNumerique(aNoLigne)) - 1)));
                    }
                    finally
                    {
                        vListeMot.Free();
                    }
                    break;
                default:
                    Result = default(TDateTime);
                    break;
            }
            return Result;
        }

		/// <summary>
		/// Previous-record counterpart of ResultatNumerique; it also needs at least one child and
		/// throws for non-MAX/MIN operators.
		/// </summary>
		public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
		{
			double Result;
			switch (FType)
			{
				case TmrTypeFormule.mrMax://Recherche la valeur maxi
                    Result = FElementList[0].ResultatPrecedentNumerique(aNoLigne);//Recherche le max
                    int vForEndTMP3 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP3; vForCounter++)
						Result = Math.Max(Result, FElementList[vForCounter].ResultatPrecedentNumerique(aNoLigne));//On compare à la valeur précédente
					break;
				case TmrTypeFormule.mrMin: //Recherche la valeur mini
                    Result = FElementList[0].ResultatPrecedentNumerique(aNoLigne);//Recherche le min
                    int vForEndTMP1 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
						Result = Math.Min(Result, FElementList[vForCounter].ResultatPrecedentNumerique(aNoLigne));//On compare à la valeur précédente
					break;
				default:
					throw new Exception(rs_CasNonPrevu);
			}
			return Result;
		}

		/// <summary>
		/// Previous-record counterpart of ResultatTexte. It skips children for which IsNull on
		/// aNoLigne is true and appends their previous-record text.
		/// </summary>
		public override string ResultatPrecedentTexte(TmrNoLigne aNoLigne)
		{
			string Result;
			switch (FType)
			{
				case TmrTypeFormule.mrConcat:
					Result = "";
					int vForEndTMP2 = FCompteur - 1;
					for (int vForCounter = 0; vForCounter <= vForEndTMP2; vForCounter++)
					{
						if (!FElementList[vForCounter].IsNull(aNoLigne))
							Result += FElementList[vForCounter].ResultatPrecedentTexte(aNoLigne);
					}
					break;
				default:
					Result = null;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Accepts child aIndex when its return type suits the expected type for that slot. For
		/// MAX/MIN, numeric and time must match exactly, while date or datetime slots also accept
		/// DateTime. For the other operators, text, numeric, boolean and datetime must match
		/// exactly, while date and time slots also accept a DateTime child. Any other expected type
		/// is refused.
		/// </summary>
		public bool	BonType(int aIndex)
		{
			bool Result;
			switch (FType)
			{
				case TmrTypeFormule.mrMax:
				case TmrTypeFormule.mrMin:
					switch (this[aIndex])
					{
						case TChampType.ftmrNumerique:
						case TChampType.ftmrTime:
							Result = FElementList[aIndex].TypeRetour == this[aIndex];
							break;
						case TChampType.ftmrDate:
						case TChampType.ftmrDateTime:
							Result = FElementList[aIndex].TypeRetour == this[aIndex] || FElementList[aIndex].TypeRetour == TChampType.ftmrDateTime;
							break;
						default:
							Result = false;
							break;
					}
					break;
				default:
					switch (this[aIndex])
					{
						case TChampType.ftmrTexte:
						case TChampType.ftmrNumerique:
						case TChampType.ftmrBooleen:
						case TChampType.ftmrDateTime:
							Result = FElementList[aIndex].TypeRetour == this[aIndex];
							break;
						case TChampType.ftmrDate:
						case TChampType.ftmrTime:
							Result = FElementList[aIndex].TypeRetour == this[aIndex] || FElementList[aIndex].TypeRetour == TChampType.ftmrDateTime;
							break;
						default:
							Result = false;
							break;
					}
					break;
			}
			return Result;
		}

		/// <summary>
		/// Each child adds the fields it uses to the same shared list, so the result accumulates
		/// across all arguments.
		/// </summary>
		public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
		{
			int vForEndTMP1 = FCompteur - 1;
			for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
				FElementList[vForCounter].RemplirChampSourceUtilise(aChampList, aIsPourTable);
		}

		/// <summary>
		/// Same forwarding as RemplirChampSourceUtilise, passing IsDescendDansChampBDD through
		/// unchanged to every child.
		/// </summary>
		public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
			int vForEndTMP1 = FCompteur - 1;
			for (int vForCounter = 0; vForCounter <= vForEndTMP1; vForCounter++)
				FElementList[vForCounter].RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
		}

		#region ClassCharg classes internes
		/// <summary>
		/// Factory used by the parser to create TmrFormuleXElem instances; it links to the shared
		/// base formula factory as its parent.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class XElemFactory : TmrFormule.FormuleMetaclass
		{
			/// <summary>
			/// Single instance created by the static constructor.
			/// </summary>
			public static XElemFactory prototype;
			#region Constructeur de classe
			static XElemFactory()
			{
				prototype = new TmrFormuleXElem.XElemFactory();
			}

			public XElemFactory()
			{
				// Records the type this factory produces and chains to the base formula factory.
				FInstanceTypeHandle = typeof(TmrFormuleXElem).TypeHandle;
				FClassParent = TmrFormule.FormuleMetaclass.sharedInstance;
			}
			#endregion

			public override object CreateInstance(Component AOwner)
			{
				object Result = new TmrFormuleXElem(AOwner);
				return Result;
			}

			public override object CreateInstance()
			{
				object Result = new TmrFormuleXElem();
				return Result;
			}
		}
		#endregion
	}
}
