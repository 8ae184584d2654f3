/*
 * Parses an additive expression of '+' and '-' terms into child formulas and evaluates their
 * signed sum over numbers and date/time values. ClassConstruireFormule splits the text at each
 * operator and builds one child per operand through TmrFormule.ClassConstruireFormule. It stores
 * each child in FElementList with +1 or -1 at the same index of FTableauSigne, and it refuses
 * operands or mixes of date and time terms that cannot be added. FCompteur and both arrays must
 * keep the same length, which SetCompteur maintains when it resizes. The evaluation, null, release
 * and field-collection methods walk those children, and GetTypeRetour derives the result type from
 * the signs of the date and time operands.
 */
namespace mrFormule
{
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrChamp;
    using mrConstante;

    [Elrevia.Delphi.TUnitName("mrFormule")]
    public class TmrFormuleAddition : TmrFormule
    {
		/// <summary>
		/// Number of operands. Every loop over the children runs from 0 to FCompteur - 1, so this
		/// must match the length SetCompteur gave both arrays.
		/// </summary>
		protected internal int FCompteur;
		/// <summary>
		/// Child formulas, one per operand in text order. This object releases and deletes them in
		/// Liberer and Supprimer.
		/// </summary>
		protected internal TmrFormule[] FElementList;
		/// <summary>
		/// Sign of each operand at the same index: 1 for the first operand and for terms after '+',
		/// and -1 for terms after '-'.
		/// </summary>
		protected internal int[] FTableauSigne;
        internal TmrFormule GetElementList(int Index)
        {
            TmrFormule result = FElementList[Index];
            return result;
        }

        internal int GetSigne(int Index)
        {
            int result = FTableauSigne[Index];
            return result;
        }

        /// <summary>
        /// Reads TypeRetour of an operand that is already stored, so the slot at Index must have
        /// been filled.
        /// </summary>
        internal TChampType GetElementListType(int Index)
        {
            TChampType result = FElementList[Index].TypeRetour;
            return result;
        }

        [Elrevia.Delphi.TMethod(CC.Register)]
        public static TmrFormuleAddition ClassConstruireFormule(AdditionFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
        {
            TmrFormuleAddition result = Self.CreateInstance(aOwner) as TmrFormuleAddition;
            
            aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            // A leading sign would leave the first operand empty, so "-a+b" becomes "0-a+b" and
            // the first operand is built from the text "0" with sign 1.
            if (aTexte[0] == '+' || aTexte[0] == '-')
            {
                aTexte = "0" + aTexte;
            }
            // One more operand than the operators counted by CountCaractere. This call sizes
            // FElementList and FTableauSigne together.
            result.SetCompteur(mrFormule.Units.mrFormule.CountCaractere(aTexte, new char[] { '+', '-' }) + 1);
            int x = 1;
            // p is the 1-based position of the first operator as PositionCaractere reports it, so
            // the first operand is the p - 1 characters before it. In "a+b-c", p is 2 and the
            // operand is "a".
            int p = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '+', '-', 1, 0);
            result.FElementList[0] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopyTexte(aTexte, x, p - x), aIsAutoriserPreviousRecord);
            // BonType admits only numeric, date, time and date-time operands. The message names
            // the operand text, this formula and the operand's type.
            if (!result.BonType(0))
            {
                string str1 = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime, new object[] { CopyTexte(aTexte, x, p - x), result.Nom, mrFormule.Units.mrFormule.NomChampType(result.FElementList[0].TypeRetour) });
                result.FElementList[0].Liberer();
                throw new System.Exception(str1);
            }
            result.FTableauSigne[0] = 1;
            int l;
            // Each later operand lies between the e-th operator at x and the next operator at l,
            // or the text end plus 1 for the last operand. In "a+b-c" with e = 2, x is 4, l is 6,
            // and CopyTexte(aTexte, 5, 1) gives "c".
            for (int e = 1, u = result.FCompteur - 1; e <= u; e++)
            {
                x = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '+', '-', e, 0);
                if (e < result.FCompteur - 1)
                {
                    l = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '+', '-', e + 1, 0);
                }
                else
                {
                    l = ((aTexte != null) ? aTexte.Length : 0) + 1;
                }
                try
                {
                    result.FElementList[e] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopyTexte(aTexte, x + 1, l - x - 1), aIsAutoriserPreviousRecord);
                }
                catch (System.Exception)
                {
                    // on est obligé de le traiter nous même car on sait que le FElementList[e] est inclu dans la liste des éléments à libérer Self.Liberer
                    for (int j = 0, u1 = e - 1; j <= u1; j++)
                    {
                        result.FElementList[j].Liberer();
                    }
                    throw;
                }
                if (!result.BonType(e))
                {
                    string str2 = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime, new object[] { CopyTexte(aTexte, x + 1, l - x - 1), result.Nom, mrFormule.Units.mrFormule.NomChampType(result.FElementList[e].TypeRetour) });
                    // Operand e was built here, so indices 0 through e are released instead of 0
                    // through e - 1.
                    for (int j = 0, u2 = e; j <= u2; j++)
                    {
                        result.FElementList[j].Liberer();
                    }
                    throw new System.Exception(str2);
                }
                // x is 1-based, so aTexte[x - 1] is the operator character itself, and it decides
                // the sign of this operand.
                if (aTexte[x - 1] == '+')
                {
                    result.FTableauSigne[e] = 1;
                }
                else
                {
                    result.FTableauSigne[e] = -1;
                }
            }
            // Checks the mix of date and time operands. signeNum adds the signs of Date and
            // DateTime operands, signeTime adds those of Time and DateTime, and each total must
            // end as 0 or 1. Date - Date gives 0 (a number), Date + Time gives 1 and 1 (a
            // date-time), and Date + Date gives 2 and is refused. Numeric operands do not count.
            int signeNum = 0;
            int signeTime = 0;
            for (int i1 = 0, u3 = result.FCompteur - 1; i1 <= u3; i1++)
            {
                switch (result.FElementList[i1].GetTypeRetour())
                {
                    case TChampType.ftmrDateTime:
                        signeNum += result.FTableauSigne[i1];
                        signeTime += result.FTableauSigne[i1];
                        break;

                    case TChampType.ftmrDate:
                        signeNum += result.FTableauSigne[i1];
                        break;

                    case TChampType.ftmrTime:
                        signeTime += result.FTableauSigne[i1];
                        break;
                }
            }
            if ((signeNum < 0) || (signeNum >= 2) || (signeTime < 0) || (signeTime >= 2))
            {
                for (int i1 = 0, u4 = result.FCompteur - 1; i1 <= u4; i1++)
                {
                    result.FElementList[i1].Liberer();
                }
                throw new System.Exception(mrResourceString.Units.mrResourceString.rs_AdditionTypeRetourImpossible);
            }
            return result;
        }

        /// <summary>
        /// Releases the children from last to first, then the base object. An FCompteur of 0 skips
        /// the loop.
        /// </summary>
        public override void Liberer()
        {
            if (FCompteur > 0)
            {
                for (int i = FCompteur - 1; i >= 0; i--)
                {
                    FElementList[i].Liberer();
                }
            }
            base.Liberer();
        }

        /// <summary>
        /// Text and every other type return false, which makes ClassConstruireFormule refuse the
        /// operand.
        /// </summary>
        public bool BonType(int aIndex)
        {
            bool result;
            switch (get_ElementListType(aIndex))
            {
                case TChampType.ftmrNumerique:
                    result = true;
                    break;

                case TChampType.ftmrDateTime:
                case TChampType.ftmrDate:
                case TChampType.ftmrTime:
                    result = true;
                    break;

                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Deletes the children from last to first, then this object through the base method.
        /// </summary>
        public override void Supprimer()
        {
            if (FCompteur > 0)
            {
                for (int i = FCompteur - 1; i >= 0; i--)
                {
                    FElementList[i].Supprimer();
                }
            }
            base.Supprimer();
        }

        /// <summary>
        /// True as soon as one child uses the previous record. The loop is bounded by the array
        /// length rather than by FCompteur.
        /// </summary>
        public override bool IsUtilisePreviousRecord()
        {
            bool result = false;
            TmrFormule[] f = FElementList;
            int t = ((f != null) ? f.Length : 0) - 1;
            for (int i = 0; i <= t; i++)
            {
                if (FElementList[i].IsUtilisePreviousRecord())
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// The sum is null when any single operand is null. An empty list gives false.
        /// </summary>
        public override bool IsNull(TmrNoLigne aNoLigne)
        {
            bool result = false;
            TmrFormule[] f = FElementList;
            int t = ((f != null) ? f.Length : 0) - 1;
            for (int i = 0; i <= t; i++)
            {
                if (FElementList[i].IsNull(aNoLigne))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds each operand times its sign, reading date and time operands through
        /// ResultatDateTime. Verifier runs after every step and turns an infinite or NaN running
        /// total into an OverflowException. Example: 10 - 4 goes 0 + 10 = 10, then 10 - 4 = 6.
        /// </summary>
        public override double ResultatNumerique(TmrNoLigne aNoLigne)
        {
            double result = 0.0;
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                switch (FElementList[i].TypeRetour)
                {
                    case TChampType.ftmrNumerique:
                        result = Verifier(result + FTableauSigne[i] * FElementList[i].ResultatNumerique(aNoLigne));
                        break;

                    case TChampType.ftmrDateTime:
                    case TChampType.ftmrDate:
                    case TChampType.ftmrTime:
                        result = Verifier(result + FTableauSigne[i] * FElementList[i].ResultatDateTime(aNoLigne));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the same signed sum but keeps it as a TDateTime. Only the numeric terms pass
        /// through Verifier, and each is checked on its own before it is added.
        /// </summary>
        public override TDateTime ResultatDateTime(TmrNoLigne aNoLigne)
        {
            TDateTime result = 0.0;
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                switch (FElementList[i].TypeRetour)
                {
                    case TChampType.ftmrNumerique:
                        result = result + Verifier(FTableauSigne[i] * FElementList[i].ResultatNumerique(aNoLigne));
                        break;

                    case TChampType.ftmrDateTime:
                    case TChampType.ftmrDate:
                    case TChampType.ftmrTime:
                        result = result + FTableauSigne[i] * FElementList[i].ResultatDateTime(aNoLigne);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same as ResultatNumerique, but over each operand's previous-record values.
        /// </summary>
        public override double ResultatPrecedentNumerique(TmrNoLigne aNoLigne)
        {
            double result = 0.0;
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                switch (FElementList[i].TypeRetour)
                {
                    case TChampType.ftmrNumerique:
                        result = Verifier(result + FTableauSigne[i] * FElementList[i].ResultatPrecedentNumerique(aNoLigne));
                        break;

                    case TChampType.ftmrDateTime:
                    case TChampType.ftmrDate:
                    case TChampType.ftmrTime:
                        result = Verifier(result + FTableauSigne[i] * FElementList[i].ResultatPrecedentDateTime(aNoLigne));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Same as ResultatDateTime, but over each operand's previous-record values.
        /// </summary>
        public override TDateTime ResultatPrecedentDateTime(TmrNoLigne aNoLigne)
        {
            TDateTime result = 0.0;
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                switch (FElementList[i].TypeRetour)
                {
                    case TChampType.ftmrNumerique:
                        result = result + Verifier(FTableauSigne[i] * FElementList[i].ResultatPrecedentNumerique(aNoLigne));
                        break;

                    case TChampType.ftmrDateTime:
                    case TChampType.ftmrDate:
                    case TChampType.ftmrTime:
                        result = result + FTableauSigne[i] * FElementList[i].ResultatPrecedentDateTime(aNoLigne);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Forwards the list and flag to every operand in order; the addition adds nothing of its
        /// own.
        /// </summary>
        public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
        {
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                FElementList[i].RemplirChampSourceUtilise(aChampList, aIsPourTable);
            }
        }

        /// <summary>
        /// Forwards the list and flag to every operand in order; the addition adds nothing of its
        /// own.
        /// </summary>
        public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                FElementList[i].RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
            }
        }

        /// <summary>
        /// Repeats the sign count of ClassConstruireFormule and maps the pair: (1,1) to date-time,
        /// (1,0) to date, (0,1) to time and (0,0) to numeric. Construction refuses every other pair
        /// with the same counting. For a formula built there, the exception needs operands whose
        /// types differ from when they were checked.
        /// </summary>
        internal override TChampType GetTypeRetour()
        {
            TChampType result;
            int signeNum = 0;
            int signeTime = 0;
            for (int i = 0, u = FCompteur -1; i <= u; i++)
            {
                switch (FElementList[i].GetTypeRetour())
                {
                    case TChampType.ftmrDateTime:
                        signeNum += FTableauSigne[i];
                        signeTime += FTableauSigne[i];
                        break;

                    case TChampType.ftmrDate:
                        signeNum += FTableauSigne[i];
                        break;

                    case TChampType.ftmrTime:
                        signeTime += FTableauSigne[i];
                        break;
                }
            }
            if (signeNum == 1 && signeTime == 1)
            {
                result = TChampType.ftmrDateTime;
            }
            else if (signeNum == 1 && signeTime == 0)
            {
                result = TChampType.ftmrDate;
            }
            else if (signeNum == 0 && signeTime == 1)
            {
                result = TChampType.ftmrTime;
            }
            else if (signeNum == 0 && signeTime == 0)
            {
                result = TChampType.ftmrNumerique;
            }
            else
            {
                throw new System.Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return result;
        }

        internal void SetElementList(int Index, [System.Runtime.InteropServices.In] TmrFormule Value)
        {
            FElementList[Index] = Value;
        }

        /// <summary>
        /// Resizes both arrays to Value and keeps existing entries up to the new length, so the
        /// counter and arrays stay matched. It must run before operands are written.
        /// </summary>
        internal void SetCompteur([System.Runtime.InteropServices.In] int Value)
        {
            FCompteur = Value;
            FElementList = NewArray<TmrFormule>(FElementList, this.FCompteur);
            FTableauSigne = NewArray<int>(FTableauSigne, this.FCompteur);
        }

        internal void SetSigne(int Index, [System.Runtime.InteropServices.In] int Value)
        {
            FTableauSigne[Index] = Value;
        }

        /// <summary>
        /// Returns a new array of aLongueur items, empty when aLongueur is negative, with the first
        /// min(old length, aLongueur) items of aTableau copied. A null source gives an array of
        /// default values.
        /// </summary>
        private static T[] NewArray<T>(T[] aTableau, int aLongueur)
        {
            T[] result = new T[(aLongueur < 0) ? 0 : aLongueur];
            if (aLongueur > 0 && aTableau != null)
            {
                int n = (aTableau.Length > aLongueur) ? aLongueur : aTableau.Length;
                if (n > 0)
                {
                    System.Array.Copy(aTableau, result, n);
                }
            }
            return result;
        }

        /// <summary>
        /// Takes a 1-based substring. An aIndex below 1 becomes 1, an index past the end or a
        /// length of 0 or less gives "", and the length is cut to what remains. CopyTexte("abc", 2,
        /// 5) returns "bc".
        /// </summary>
        private static string CopyTexte(string aTexte, int aIndex, int aLongueur)
        {
            int t = (aTexte != null) ? aTexte.Length : 0;
            if (aIndex < 1)
            {
                aIndex = 1;
            }
            if (aIndex > t || aLongueur <= 0)
            {
                return "";
            }
            if (aLongueur > t - aIndex + 1)
            {
                aLongueur = t - aIndex + 1;
            }
            return aTexte.Substring(aIndex - 1, aLongueur);
        }

        /// <summary>
        /// Lets finite values through and throws OverflowException for infinity or NaN, so a sum
        /// never carries them on.
        /// </summary>
        private static double Verifier(double aValeur)
        {
            if (double.IsInfinity(aValeur) || double.IsNaN(aValeur))
            {
                throw new System.OverflowException();
            }
            return aValeur;
        }

        /// <summary>
        /// Exposes FElementList by position. Writing stores the child as given, with no type check.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ElementList")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TmrFormule this[int Index]
        {
            get
            {
                TmrFormule result = GetElementList(Index);
                return result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                SetElementList(Index, value);
            }
        }

        /// <summary>
        /// Returns the stored sign at Index, which is 1 or -1 for a built formula.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Signe(int Index)
        {
            int result = GetSigne(Index);
            return result;
        }

        /// <summary>
        /// Writes a sign directly. The sums use it as a multiplier, and GetTypeRetour expects the
        /// date and time signs to keep both totals at 0 or 1.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Signe(int Index, [System.Runtime.InteropServices.In] int Value)
        {
            SetSigne(Index, Value);
        }

        /// <summary>
        /// Type of the operand at Index, as BonType reads it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TChampType get_ElementListType(int Index)
        {
            TChampType result = GetElementListType(Index);
            return result;
        }

        [System.CLSCompliantAttribute(false)]
        [ComVisible(false)]
        public class AdditionFactory : FormuleMetaclass
        {
            public static AdditionFactory prototype => factoryInstance;
            public AdditionFactory()
            {
                FInstanceTypeHandle = typeof(TmrFormuleAddition).TypeHandle;
                FClassParent = FormuleMetaclass.sharedInstance;
            }

            /// <summary>
            /// Creates the single instance returned by prototype. It also forces the static
            /// constructor of TmrFormuleAddition, which in turn runs the one of
            /// mrFormule.Units.mrFormule.
            /// </summary>
            static AdditionFactory()
            {
                factoryInstance = new AdditionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleAddition).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object result = new TmrFormuleAddition(aOwner);
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TmrFormuleAddition();
                return result;
            }

            readonly static AdditionFactory factoryInstance;
        }

        /// <summary>
        /// Marks the object as an addition through FType. The parameterless constructor does not
        /// set FType.
        /// </summary>
        public TmrFormuleAddition(System.ComponentModel.Component aOwner) : base(aOwner)
        {
            FType = TmrTypeFormule.mrAddition;
        }

        static TmrFormuleAddition()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        public TmrFormuleAddition()
        {
        }
    }
}
