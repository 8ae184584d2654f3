/*
 * Parses a text concatenation written with '&' into child formulas and evaluates it by joining
 * their text results. ClassConstruireFormule splits the text at each '&' and builds each operand
 * with TmrFormule.ClassConstruireFormule into FElementList. It refuses any operand whose type
 * differs from ElementListType, which is always text. FCompteur must equal the array length that
 * SetCompteur sets. The result type is always text; null operands are skipped when joining, and
 * the formula counts as null only when every operand is null.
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
    public class TmrFormuleConcatene : TmrFormule
    {
		/// <summary>
		/// Number of operands, one more than the '&amp;' count. Loops run from 0 to FCompteur - 1.
		/// </summary>
		protected internal int FCompteur;
		/// <summary>
		/// Operands in text order, owned by this object: Liberer and Supprimer pass down to them.
		/// </summary>
		protected internal TmrFormule[] FElementList;
        [Elrevia.Delphi.TMethod(CC.Register)]
        public static TmrFormuleConcatene ClassConstruireFormule(ConcatenateFactory Self, System.ComponentModel.Component aOwner, string aTexte, bool aIsAutoriserPreviousRecord)
        {
            TmrFormuleConcatene result = Self.CreateInstance(aOwner) as TmrFormuleConcatene;
            
            aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            // No leading character is handled here, so text that starts with '&' gives an empty
            // first operand text.
            result.SetCompteur(mrFormule.Units.mrFormule.CountCaractere(aTexte, new char[] { '&' }) + 1);
            int i = 1;
            int p = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '&', 1, 0, 1);
            result.FElementList[0] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopyTexte(aTexte, i, p - i), aIsAutoriserPreviousRecord);
            if (!result.BonType(0))
            {
                // The message gives the operand text, this formula, the operand's type and the
                // expected type.
                string str1 = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisType, new object[] { CopyTexte(aTexte, i, p - i), result.Nom, mrFormule.Units.mrFormule.NomChampType(result.FElementList[0].TypeRetour), mrFormule.Units.mrFormule.NomChampType(result.ElementListType) });
                result.FElementList[0].Liberer();
                throw new System.Exception(str1);
            }
            int l;
            for (int e = 1, u = result.FCompteur - 1; e <= u; e++)
            {
                // p is the 1-based position of the e-th '&', and l is the position of the next one
                // or the text length plus 1. The operand is the l - p - 1 characters between them.
                p = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '&', e, 0, 1);
                if (e < result.FCompteur - 1)
                {
                    l = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '&', e + 1, 0, 1);
                }
                else
                {
                    l = ((aTexte != null) ? aTexte.Length : 0) + 1;
                }
                try
                {
                    result.FElementList[e] = TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, CopyTexte(aTexte, p + 1, l - p - 1), aIsAutoriserPreviousRecord);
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
                    // The operand number is shown 1-based (e + 1). Indices 0 through e are
                    // released because operand e was built.
                    string str2 = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ElementnFonctionMauvaisType, new object[] { SysUtils.IntToStr(e + 1), CopyTexte(aTexte, p + 1, l - p - 1), result.Nom, mrFormule.Units.mrFormule.NomChampType(result.FElementList[e].TypeRetour), mrFormule.Units.mrFormule.NomChampType(result.ElementListType) });
                    for (int j = 0, u2 = e; j <= u2; j++)
                    {
                        result.FElementList[j].Liberer();
                    }
                    throw new System.Exception(str2);
                }
            }
            return result;
        }

        internal TmrFormule GetElementList(int Index)
        {
            TmrFormule result = FElementList[Index];
            return result;
        }

        /// <summary>
        /// Always text, whatever the operands.
        /// </summary>
        internal override TChampType GetTypeRetour()
        {
            TChampType result = TChampType.ftmrTexte;
            return result;
        }

        internal TChampType GetElementListType()
        {
            TChampType result = TChampType.ftmrTexte;
            return result;
        }

        /// <summary>
        /// Releases the operands from last to first, then the base object.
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
        /// ElementListType is always ftmrTexte, so an operand passes only when its own TypeRetour
        /// is ftmrTexte. A numeric or date operand is refused.
        /// </summary>
        public bool BonType(int aIndex)
        {
            bool result;
            switch (ElementListType)
            {
                case TChampType.ftmrTexte:
                case TChampType.ftmrNumerique:
                case TChampType.ftmrDateTime:
                    result = FElementList[aIndex].TypeRetour == ElementListType;
                    break;

                case TChampType.ftmrDate:
                case TChampType.ftmrTime:
                    result = (FElementList[aIndex].TypeRetour == ElementListType) || (FElementList[aIndex].TypeRetour == TChampType.ftmrDateTime);
                    break;

                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Deletes the operands from last to first, then this object.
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
        /// True when any operand uses the previous record. The loop is bounded by the array length.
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
        /// Null only when every operand is null. One non-null operand makes the whole result
        /// non-null, and an empty list counts as null.
        /// </summary>
        public override bool IsNull(TmrNoLigne aNoLigne)
        {
            bool result = true;
            TmrFormule[] f = FElementList;
            int t = ((f != null) ? f.Length : 0) - 1;
            for (int i = 0; i <= t; i++)
            {
                if (!FElementList[i].IsNull(aNoLigne))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Joins the text of the non-null operands in order, so "a" &amp; null &amp; "c" gives
        /// "ac". Any exception from an operand is shown through mrShowMessageTest, and the whole
        /// result becomes "", including text gathered before the failure.
        /// </summary>
        public override string ResultatTexte(TmrNoLigne aNoLigne)
        {
            string result = "";
            try
            {
                for (int i = 0, u = FCompteur - 1; i <= u; i++)
                {
                    if (!FElementList[i].IsNull(aNoLigne))
                    {
                        result = result + FElementList[i].ResultatTexte(aNoLigne);
                    }
                }
            }
            catch (System.Exception exception)
            {
                mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message);
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Joins the same way over previous-record values, skipping operands whose previous value
        /// is null.
        /// </summary>
        public override string ResultatPrecedentTexte(TmrNoLigne aNoLigne)
        {
            string result = "";
            try
            {
                for (int i = 0, u = FCompteur - 1; i <= u; i++)
                {
                    if (!FElementList[i].IsPrecedentNull(aNoLigne))
                    {
                        result = result + FElementList[i].ResultatPrecedentTexte(aNoLigne);
                    }
                }
            }
            catch (System.Exception exception)
            {
                mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message);
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Forwards the list and flag to every operand in order; the concatenation adds nothing
        /// itself.
        /// </summary>
        public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsPourTable)
        {
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                FElementList[i].RemplirChampSourceUtilise(aChampList, aIsPourTable);
            }
        }

        public override void RemplirToutChampUtilise(TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            for (int i = 0, u = FCompteur - 1; i <= u; i++)
            {
                FElementList[i].RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
            }
        }

        internal void SetElementList(int Index, [System.Runtime.InteropServices.In] TmrFormule Value)
        {
            FElementList[Index] = Value;
        }

        /// <summary>
        /// Resizes FElementList to Value and keeps existing entries, so the counter and array stay
        /// matched.
        /// </summary>
        internal void SetCompteur([System.Runtime.InteropServices.In] int Value)
        {
            FCompteur = Value;
            FElementList = NewArray<TmrFormule>(FElementList, this.FCompteur);
        }

        /// <summary>
        /// Returns a new array of aLongueur items, empty when aLongueur is negative, with the
        /// overlapping start of aTableau copied.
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
        /// Takes a 1-based substring. An index below 1 becomes 1, an index past the end or a length
        /// of 0 or less gives "", and the length is cut to what remains.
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
        /// Expected operand type for BonType and the error messages, fixed at ftmrTexte.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TChampType ElementListType
        {
            get
            {
                TChampType result = GetElementListType();
                return result;
            }
        }

        [System.CLSCompliantAttribute(false)]
        [ComVisible(false)]
        public class ConcatenateFactory : FormuleMetaclass
        {
            public static ConcatenateFactory prototype => factoryInstance;
            public ConcatenateFactory()
            {
                FInstanceTypeHandle = typeof(TmrFormuleConcatene).TypeHandle;
                FClassParent = FormuleMetaclass.sharedInstance;
            }

            /// <summary>
            /// Also forces the static constructor of TmrFormuleConcatene, which runs the one of
            /// mrFormule.Units.mrFormule.
            /// </summary>
            static ConcatenateFactory()
            {
                factoryInstance = new ConcatenateFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormuleConcatene).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object result = new TmrFormuleConcatene(aOwner);
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TmrFormuleConcatene();
                return result;
            }

            readonly static ConcatenateFactory factoryInstance;
        }

        /// <summary>
        /// Marks the object as a concatenation through FType. The parameterless constructor does
        /// not set FType.
        /// </summary>
        public TmrFormuleConcatene(System.ComponentModel.Component aOwner) : base(aOwner)
        {
            FType = TmrTypeFormule.mrConcat;
        }

        static TmrFormuleConcatene()
        {
            
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle);
        }

        public TmrFormuleConcatene()
        {
        }
    }
}
