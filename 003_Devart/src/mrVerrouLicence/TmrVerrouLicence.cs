/*
 * Holds the licence settings of a lock component derived from TmrVerrou: product, range, version,
 * editor, activation key, rental end date and the raw licence string, all exposed as Browsable
 * properties. The letter codes for product and range and the six-character rental end code are not
 * stored; they are computed on each read from the fields, through static Class* helpers that take
 * a descriptor as Self. Assigning Licence also runs the base class decryption and caches its
 * result. ClassCrypterV4 and ClassDecrypterV4 are a reversible substitution over a 36-symbol
 * alphabet, with a random shift carried in the first output symbol. The nested descriptor serves
 * as the metaclass: it holds a singleton and creates instances.
 */
using System;
using Elrevia.Vcl;
using mrConstante;
using mrVerrou;

namespace mrVerrouLicence
{
    public class TmrVerrouLicence : TmrVerrou
    {
        protected internal string FLicence;
        /// <summary>
        /// Written only by SetLicence, so it stays in step with FLicence only when the licence is
        /// assigned through that setter or the Licence property.
        /// </summary>
        protected internal string FLicenceDecryptee_Old;
        protected internal string FCleActivation;
        protected internal string FEditeur;
        protected internal string FVersion;
        protected internal mrConstante.TProduitType FProduit;
        protected internal mrConstante.TGamme FGamme;
        /// <summary>
        /// Compared with ClassDateLimiteBasFinLocation in GetCodeDateFinLocation; a value not above
        /// that floor counts as having no rental end date.
        /// </summary>
        protected internal Elrevia.Delphi.TDateTime FDateFinLocation;

        /// <summary>
        /// The 36-symbol alphabet of the V4 cipher (it works modulo 36 and its key is upper case):
        /// the upper-case licence symbols of mrConstante. Both directions use the same set.
        /// </summary>
        private static class LettresCrypterV4
        {
            internal static readonly string Lettres = mrConstante.Units.mrConstante.cCharLicence;
        }

        /// <summary>
        /// Decryption looks up positions in this string, so it must hold the same symbols in the
        /// same order as LettresCrypterV4.Lettres for a round trip to work.
        /// </summary>
        private static class LettresDecrypterV4
        {
            internal static readonly string Lettres = mrConstante.Units.mrConstante.cCharLicence;
        }

        protected internal String GetLettreProduit()
        {
            String result = null;
            // Passes this object's metaclass cast to the descriptor type; the static helper does
            // not read Self, so only FProduit decides the letter.
            result = ClassGetLettreProduit(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrVerrouLicenceDescriptor, FProduit);
            return result;
        }

        protected internal String GetLettreGamme()
        {
            String result = null;
            // Reads the range through the virtual GetGamme rather than FGamme, so a subclass
            // override changes this letter as well.
            result = ClassGetLettreGamme(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrVerrouLicenceDescriptor, GetGamme());
            return result;
        }

        protected internal String GetLettreTableur()
        {
            String result = null;
            // The same letter is returned whatever the object's state.
            result = "e";
            return result;
        }

        protected internal String GetCodeDateFinLocation()
        {
            String result = null;
            // Both branches give six characters: two for the day, two for the month, then two from
            // the year, or the six-letter marker.
            if (FDateFinLocation > ClassDateLimiteBasFinLocation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrVerrouLicenceDescriptor))
            {
                // The day is zero-padded to two digits: day 7 gives "07", day 21 gives "21". The
                // month below follows the same rule.
                result = Elrevia.Vcl.Units.StrUtils.IfThen(Elrevia.Vcl.Units.DateUtils.DayOf(FDateFinLocation) < 10, "0" + Elrevia.Vcl.Units.SysUtils.IntToStr((int)Elrevia.Vcl.Units.DateUtils.DayOf(FDateFinLocation)), Elrevia.Vcl.Units.SysUtils.IntToStr((int)Elrevia.Vcl.Units.DateUtils.DayOf(FDateFinLocation)));
                result =
                     result + Elrevia.Vcl.Units.StrUtils.IfThen(Elrevia.Vcl.Units.DateUtils.MonthOf(FDateFinLocation) < 10, "0" + Elrevia.Vcl.Units.SysUtils.IntToStr((int)Elrevia.Vcl.Units.DateUtils.MonthOf(FDateFinLocation)), Elrevia.Vcl.Units.SysUtils.IntToStr((int)Elrevia.Vcl.Units.DateUtils.MonthOf(FDateFinLocation)));
                // LeftStr keeps the first two digits of the four-digit year, so day 7 and month 3
                // give "0703" followed by those two digits.
                result = result + Elrevia.Vcl.Units.StrUtils.LeftStr(Elrevia.Vcl.Units.SysUtils.IntToStr((int)Elrevia.Vcl.Units.DateUtils.YearOf(FDateFinLocation)), 2);
            }
            else
            {
                result = ClassAucuneDateFinLocation(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrVerrouLicenceDescriptor);
            }
            return result;
        }

        protected internal virtual mrConstante.TGamme GetGamme()
        {
            mrConstante.TGamme result = FGamme;
            return result;
        }

        protected internal void SetLicence(string Value)
        {
            FLicence = Value;
            // Caches the base class decryption of the new value so that LicenceDecryptee_Old can
            // return it without recomputing.
            FLicenceDecryptee_Old = TmrVerrou.ClassDecrypterVerrou(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrVerrouLicenceDescriptor, FLicence);
        }

        /// <summary>
        /// Reverses ClassGetLettreGamme for "l", "s" and "a". Any other text, "z" included, and
        /// upper-case letters as well since the comparison is exact, becomes gStandard.
        /// </summary>
        protected internal void SetLettreGamme(string Value)
        {
            if (Value == "l")
            {
                FGamme = mrConstante.TGamme.gLight;
            }
            else if (Value == "s")
            {
                FGamme = mrConstante.TGamme.gStandard;
            }
            else if (Value == "a")
            {
                FGamme = mrConstante.TGamme.gAdvanced;
            }
            else
            {
                FGamme = mrConstante.TGamme.gStandard;
            }
        }

        protected internal virtual void SetCleActivation(string Value)
        {
            FCleActivation = Value;
        }

        protected internal virtual void SetGamme(mrConstante.TGamme Value)
        {
            FGamme = Value;
        }

        protected internal void SetEditeur(string Value)
        {
            FEditeur = Value;
        }

        public TmrVerrouLicence(System.ComponentModel.Component aOwner)
            : base(aOwner)
        {
            // Only this constructor sets a default range; the parameterless constructor leaves
            // FGamme at the enum's default value.
            FGamme = mrConstante.TGamme.gAdvanced;
        }

        public virtual void Liberer()
        {
            Free();
        }

        /// <summary>
        /// Returns x unchanged when it is null or empty. Otherwise it returns one shift symbol
        /// followed by one symbol for each of the first 19 input characters, so a 5-character input
        /// gives 6 characters.
        /// </summary>
        public static string ClassCrypterV4(TmrVerrouLicenceDescriptor Self, string x)
        {
            int tmpBoucle;
            int i;
            int a;
            string tmpLicence;
            string result = x;
            a = ((x) != null ? ((x)).Length : 0);
            if (a > 0)
            {
                // Reseeds on every call, so encrypting the same text twice usually gives different
                // output; ClassDecrypterV4 still recovers it because the shift travels in the
                // output.
                Elrevia.Delphi.Units.System.Randomize();
                // Shift in the range 0 to 29.
                i = Elrevia.Delphi.Units.System.Random(30);
                tmpLicence = "LICENCEKEYPLACEHOLD";
                // The key string in tmpLicence is 19 symbols long, so truncating x to 19 keeps
                // tmpLicence[tmpBoucle - 1] in range.
                if ((((x) != null ? ((x)).Length : 0) > 19))
                {
                    x = Elrevia.Delphi.Units.System.Copy(x, 1, 19);
                    a = 19;
                }
                result = "";
                for (tmpBoucle = 1; tmpBoucle <= a; tmpBoucle++)
                {
                    // Pos is 1-based, and the sum modulo 36 indexes the alphabet from 0. Example:
                    // input position 3, key position 10 and shift 5 give (3+10+5) % 36 = 18, so
                    // the symbol emitted is Lettres[18].
                    result = result + LettresCrypterV4.Lettres[(Elrevia.Delphi.Units.System.Pos(x[tmpBoucle - 1].ToString(), LettresCrypterV4.Lettres) + Elrevia.Delphi.Units.System.Pos(tmpLicence[tmpBoucle - 1].ToString(), LettresCrypterV4.Lettres) + i) % 36].ToString();
                }
                // Prefixes Lettres[i + 3], which has index 3 to 32 because i is at most 29; the
                // decrypter subtracts 4 from its 1-based position to recover i.
                result = LettresCrypterV4.Lettres[i + 4 - 1].ToString() + result;
            }
            return result;
        }

        /// <summary>
        /// Null or empty input yields null, not the input. If reading the shift symbol throws, the
        /// input is returned unchanged.
        /// </summary>
        public static string ClassDecrypterV4(TmrVerrouLicenceDescriptor Self, string x)
        {
            string result = null;
            int tmp;
            int tmpBoucle;
            int i;
            int a;
            string tmpReponse;
            string tmpLicence;
            tmpReponse = "";
            tmpLicence = "LICENCEKEYPLACEHOLD";
            tmp = ((x) != null ? ((x)).Length : 0);
            if (tmp > 0)
            {
                try
                {
                    // Recovers the encryption shift: the prefix Lettres[i + 3] has Pos i + 4 when
                    // that symbol occurs once in the alphabet, so subtracting 4 gives i.
                    a = Elrevia.Delphi.Units.System.Pos(Elrevia.Delphi.Units.System.Copy(x, 1, 1), LettresDecrypterV4.Lettres) - 4;
                }
                catch (Exception e)
                {
                    Elrevia.Delphi.Units.System.ExceptObject = e;
                    result = x;
                    Elrevia.Delphi.Units.System.ExceptObject = null;
                    return result;
                }
                // The count exceeds what remains after the first symbol, so Copy returns the whole
                // rest of the string, and the loop then runs once for each remaining symbol.
                x = Elrevia.Delphi.Units.System.Copy(x, 2, tmp + 1);
                for (tmpBoucle = 1; tmpBoucle <= tmp - 1; tmpBoucle++)
                {
                    // Undoes the shift. With the example from ClassCrypterV4, Lettres[18] has Pos
                    // 19, and 19 - 10 - 5 - 1 = 3, which is the original 1-based position.
                    i = Elrevia.Delphi.Units.System.Pos(x[tmpBoucle - 1].ToString(), LettresDecrypterV4.Lettres) - Elrevia.Delphi.Units.System.Pos(tmpLicence[tmpBoucle - 1].ToString(), LettresDecrypterV4.Lettres) - a - 1;
                    // Adds 36 until the value lies in 1 to 36, the valid 1-based range for
                    // Lettres[i - 1], because the subtraction can go to zero or below.
                    if (i <= 0)
                    {
                        do
                        {
                            i = i + 36;
                        }
                        while (!(i > 0));
                    }
                    tmpReponse = tmpReponse + LettresDecrypterV4.Lettres[i - 1].ToString();
                }
                result = tmpReponse;
            }
            return result;
        }

        public static string ClassAucuneDateFinLocation(TmrVerrouLicenceDescriptor Self)
        {
            string result = null;
            // Six characters, the same length as a date code from GetCodeDateFinLocation.
            result = "xxxxxx";
            return result;
        }

        public static Elrevia.Delphi.TDateTime ClassDateLimiteBasFinLocation(TmrVerrouLicenceDescriptor Self)
        {
            Elrevia.Delphi.TDateTime result = default(Elrevia.Delphi.TDateTime);
            result = Elrevia.Vcl.Units.SysUtils.EncodeDate(2000, 1, 1);
            return result;
        }

        public static mrConstante.TGamme ClassGetGamme(TmrVerrouLicenceDescriptor Self, string aGamme)
        {
            mrConstante.TGamme result;
            // Exact, case-sensitive comparison, unlike ClassGetSortie, which uses SameText.
            if (aGamme == mrConstante.Units.mrConstante.cOccurenceLight)
            {
                result = mrConstante.TGamme.gLight;
            }
            else if (aGamme == mrConstante.Units.mrConstante.cOccurenceStandard)
            {
                result = mrConstante.TGamme.gStandard;
            }
            else if (aGamme == mrConstante.Units.mrConstante.cOccurenceAdvanced)
            {
                result = mrConstante.TGamme.gAdvanced;
            }
            else
            {
                // For unknown text this returns 0xFF cast to TGamme instead of one of the three
                // named ranges.
                result = (mrConstante.TGamme)0xFF;
            }
            return result;
        }

        public static mrConstante.TTableurType ClassGetSortie(TmrVerrouLicenceDescriptor Self, string aSortie)
        {
            mrConstante.TTableurType result;
            // SameText ignores case. Text that matches neither constant also falls back to tExcel,
            // so this method always yields a spreadsheet type.
            if (Elrevia.Vcl.Units.SysUtils.SameText(aSortie, mrConstante.Units.mrConstante.cOccurenceExcel))
            {
                result = mrConstante.TTableurType.tExcel;
            }
            else if (Elrevia.Vcl.Units.SysUtils.SameText(aSortie, mrConstante.Units.mrConstante.cOccurenceOOo))
            {
                result = mrConstante.TTableurType.tOpenOffice;
            }
            else
            {
                result = mrConstante.TTableurType.tExcel;
            }
            return result;
        }

        public static string ClassGetLettreProduit(TmrVerrouLicenceDescriptor Self, mrConstante.TProduitType aProduit)
        {
            string result = null;
            switch (aProduit)
            {
                case mrConstante.TProduitType.pData:
                    result = mrConstante.Units.mrConstante.cLettreData;
                    break;
                // Both DataRun variants share one letter, and so do the three Messenger variants
                // below.
                case mrConstante.TProduitType.pDataRun:
                case mrConstante.TProduitType.pDataRunWin:
                    result = mrConstante.Units.mrConstante.cLettreDatarun;
                    break;
                case mrConstante.TProduitType.pBuilder:
                    result = mrConstante.Units.mrConstante.cLettreBuilder;
                    break;
                case mrConstante.TProduitType.pMessenger:
                case mrConstante.TProduitType.pMessengerRun:
                case mrConstante.TProduitType.pMessengerRunWin:
                    result = mrConstante.Units.mrConstante.cLettreMessenger;
                    break;
                case mrConstante.TProduitType.pViewer:
                    result = mrConstante.Units.mrConstante.cLettreViewer;
                    break;
                case mrConstante.TProduitType.pPage:
                    result = mrConstante.Units.mrConstante.cLettrePage;
                    break;
                case mrConstante.TProduitType.mPassword:
                    result = mrConstante.Units.mrConstante.cLettrePassword;
                    break;
                case mrConstante.TProduitType.pSDK:
                    result = mrConstante.Units.mrConstante.cLettreSDK;
                    break;
                // pAucun and any product without its own case get "z".
                case mrConstante.TProduitType.pAucun:
                default:
                    result = "z";
                    break;
            }
            return result;
        }

        public static string ClassGetLettreGamme(TmrVerrouLicenceDescriptor Self, mrConstante.TGamme aGamme)
        {
            string result = null;
            switch (aGamme)
            {
                case mrConstante.TGamme.gLight:
                    result = "l";
                    break;
                case mrConstante.TGamme.gStandard:
                    result = "s";
                    break;
                case mrConstante.TGamme.gAdvanced:
                    result = "a";
                    break;
                // Any other TGamme value, including the 0xFF from ClassGetGamme when it matches no
                // named member, gets "z".
                default:
                    result = "z";
                    break;
            }
            return result;
        }

        [global::System.ComponentModel.Browsable(true)]
        public string Licence
        {
            get
            {
                string result = FLicence;
                return result;
            }
            set
            {
                // Routed through SetLicence so the cached decryption is refreshed with each
                // assignment.
                SetLicence(value);
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string LicenceDecryptee_Old
        {
            get
            {
                string result = FLicenceDecryptee_Old;
                return result;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public mrConstante.TProduitType Produit
        {
            get
            {
                mrConstante.TProduitType result = FProduit;
                return result;
            }
            set
            {
                FProduit = value;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public mrConstante.TGamme Gamme
        {
            get
            {
                // Goes through the virtual GetGamme, so an override changes what this property
                // reports.
                mrConstante.TGamme result = GetGamme();
                return result;
            }
            set
            {
                SetGamme(value);
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string Version
        {
            get
            {
                string result = FVersion;
                return result;
            }
            set
            {
                FVersion = value;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string CleActivation
        {
            get
            {
                string result = FCleActivation;
                return result;
            }
            set
            {
                SetCleActivation(value);
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public string Editeur
        {
            get
            {
                string result = FEditeur;
                return result;
            }
            set
            {
                SetEditeur(value);
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public Elrevia.Delphi.TDateTime DateFinLocation
        {
            get
            {
                Elrevia.Delphi.TDateTime result = FDateFinLocation;
                return result;
            }
            set
            {
                FDateFinLocation = value;
            }
        }

        /// <summary>
        /// Computed on each read from Produit; it has no field of its own, and neither do the three
        /// letter and code properties that follow.
        /// </summary>
        [global::System.ComponentModel.Browsable(true)]
        public String LettreProduit
        {
            get
            {
                String result = GetLettreProduit();
                return result;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public String LettreGamme
        {
            get
            {
                String result = GetLettreGamme();
                return result;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public String LettreTableur
        {
            get
            {
                String result = GetLettreTableur();
                return result;
            }
        }

        [global::System.ComponentModel.Browsable(true)]
        public String CodeDateFinLocation
        {
            get
            {
                String result = GetCodeDateFinLocation();
                return result;
            }
        }

        /// <summary>
        /// Forces the class constructor of mrVerrouLicence.Units.mrVerrouLicence to run before this
        /// type is first used.
        /// </summary>
        static TmrVerrouLicence()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
        }

        public TmrVerrouLicence()
        {
        }

        public class TmrVerrouLicenceDescriptor : mrVerrou.TmrVerrou.TmrVerrouMetaclass
        {
            /// <summary>
            /// Singleton descriptor, created in the static constructor below and exposed through
            /// SharedInstance.
            /// </summary>
            public static TmrVerrouLicenceDescriptor fti;
            public static TmrVerrouLicenceDescriptor SharedInstance => fti;
            /// <summary>
            /// Factory used through the metaclass: it builds a TmrVerrouLicence with an owner, and
            /// that constructor sets the default range.
            /// </summary>
            public override object CreateInstance(global::System.ComponentModel.Component aOwner)
            {
                object result = new TmrVerrouLicence(aOwner);
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TmrVerrouLicence();
                return result;
            }

            /// <summary>
            /// Records the instance type this descriptor creates and links it to the TmrVerrou
            /// metaclass as its parent.
            /// </summary>
            public TmrVerrouLicenceDescriptor()
            {
                FInstanceTypeHandle = typeof(TmrVerrouLicence).TypeHandle;
                FClassParent = mrVerrou.TmrVerrou.TmrVerrouMetaclass.classTypeInstance;
            }

            /// <summary>
            /// Creates the singleton, then makes sure the static constructor of TmrVerrouLicence
            /// itself has run.
            /// </summary>
            static TmrVerrouLicenceDescriptor()
            {
                fti = new TmrVerrouLicence.TmrVerrouLicenceDescriptor();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVerrouLicence).TypeHandle);
            }
        }

    }
}
