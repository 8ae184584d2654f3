/*
 * Holds a report title in one language as text that may contain HTML markup, together with the
 * language identifier. Commentaire and ChargerViaCommentaire write and read the two values as
 * comma text under fixed keys, so a title can be stored in a comment and rebuilt from it.
 * TitreBrut and IsVide derive plain text and emptiness from the raw title on each read, with no
 * cached result. A nested factory builds instances through the shared component factory chain.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

//----------------------------------------------------------------------------------------------------------------------

namespace mrTitre
{
    [TUnitName("mrTitre")]
    public partial class TmrTitre : mrComponent.TmrComponent
    {
        /// <summary>
        /// Language identifier stored with the title and copied by Clone and by the comment round
        /// trip.
        /// </summary>
        protected internal string FIdLangue;
        /// <summary>
        /// Raw title text, possibly with tags and entities; the derived properties read it
        /// directly.
        /// </summary>
        protected internal string FTitre;

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TitreFactory : mrComponent.TmrComponent.ComponentClass
        {
            public static TitreFactory titreFactoryInstance;
            public TitreFactory()
            {
                FInstanceTypeHandle = typeof(TmrTitre).TypeHandle;
                // Chains to the base component factory so a lookup along the parent chain reaches
                // TmrComponent.
                FClassParent = mrComponent.TmrComponent.ComponentClass.componentClass;
            }
            static TitreFactory()
            {
                titreFactoryInstance = new TitreFactory();
                // Runs TmrTitre's static constructor, which in turn initialises the mrTitre unit.
                RuntimeHelpers.RunClassConstructor(typeof (TmrTitre).TypeHandle);
            }

            /// <summary>
            /// Each CreateInstance overload forwards its arguments to the TmrTitre constructor with
            /// the same signature.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
            {
                object result = new TmrTitre(aOwner, aList);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object result = new TmrTitre(aOwner);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
            {
                object result = new TmrTitre(aOwner, aList, aNom);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object result = new TmrTitre(aOwner, aList, aNom, aTraductionListCommaText);
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TmrTitre();
                return result;
            }
        }

        internal string GetTitreBrut()
        {
            string result;
            int mi_i;
            int mi_j;
            string mi_h;
            mi_h = FTitre;
            // Repeatedly removes the text from the first "<" to the next ">" after it. For
            // "a<b>c", mi_i = 2, the search in "<b>c" gives 3, so mi_j = 3 + 2 - 1 = 4 and "<b>"
            // is removed, leaving "ac".
            mi_i = Elrevia.Delphi.Units.System.Pos("<", mi_h);
            while (mi_i != 0)
            {
                mi_j = Elrevia.Delphi.Units.System.Pos(">", Elrevia.Vcl.Units.StrUtils.MidStr(mi_h, mi_i, mi_h.Length)) + mi_i - 1;
                // With no ">" after the "<", Pos returns 0 and mi_j becomes mi_i - 1, so the loop
                // stops and the rest of the text is kept as it is.
                if (mi_j < mi_i)
                {
                    break;
                }
                // A single replacement removes exactly this span, because no earlier copy of text
                // starting with "<" can exist before the first "<".
                mi_h = SysUtils.StringReplace(mi_h, Elrevia.Vcl.Units.StrUtils.MidStr(mi_h, mi_i, mi_j - mi_i + 1), "", default(Elrevia.Vcl.TReplaceFlags));
                mi_i = Elrevia.Delphi.Units.System.Pos("<", mi_h);
            }

            // Tags are stripped before entities are decoded, so an encoded "&lt;b&gt;" ends up as
            // visible "<b>" text instead of being removed.
            mi_h = SysUtils.StringReplace(mi_h, "&nbsp;", " ", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&quot;", "\"", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&amp;", "&", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&euro;", "€", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&lt;", "<", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&gt;", ">", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&oelig;", "œ", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&pound;", "£", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&copy;", "©", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&iquest;", "¿", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&agrave;", "à", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&aelig;", "æ", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ccedil;", "ç", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&egrave;", "è", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&eacute;", "é", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ecirc;", "ê", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&euml;", "ë", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&iuml;", "ï", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ntilde;", "ñ", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ocirc;", "ô", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ouml;", "ö", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ugrave;", "ù", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&ucirc;", "û", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_h = SysUtils.StringReplace(mi_h, "&uuml;", "ü", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            // Line breaks are deleted, not replaced by spaces, so "a\r\nb" becomes "ab".
            mi_h = SysUtils.StringReplace(mi_h, "\r", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
            mi_h = SysUtils.StringReplace(mi_h, "\n", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
            result = SysUtils.Trim(mi_h);
            return result;
        }

        internal bool GetIsVide()
        {
            bool result;
            int mi_i;
            int mi_j;
            string mi_t;
            mi_t = FTitre;
            // Any "<img" makes the title count as non-empty before any stripping, since an image
            // has no text but is still content.
            if (Elrevia.Delphi.Units.System.Pos("<img", mi_t) != 0)
            {
                result = false;
                return result;
            }

            // Uses the same tag-stripping loop as GetTitreBrut, including its stop when a "<" has
            // no closing ">".
            mi_i = Elrevia.Delphi.Units.System.Pos("<", mi_t);
            while (mi_i != 0)
            {
                mi_j = Elrevia.Delphi.Units.System.Pos(">", Elrevia.Vcl.Units.StrUtils.MidStr(mi_t, mi_i, mi_t.Length)) + mi_i - 1;
                if (mi_j < mi_i)
                {
                    break;
                }
                mi_t = SysUtils.StringReplace(mi_t, Elrevia.Vcl.Units.StrUtils.MidStr(mi_t, mi_i, mi_j - mi_i + 1), "", default(Elrevia.Vcl.TReplaceFlags));
                mi_i = Elrevia.Delphi.Units.System.Pos("<", mi_t);
            }

            // Here &nbsp; is removed rather than turned into a space. Other entities, such as
            // "&amp;", still count as content.
            mi_t = SysUtils.StringReplace(mi_t, "&nbsp;", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            mi_t = SysUtils.StringReplace(mi_t, "\r", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
            mi_t = SysUtils.StringReplace(mi_t, "\n", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
            // Empty only when nothing but whitespace remains: "<p>&nbsp;</p>" reduces to "" and
            // gives true.
            result = (Elrevia.Delphi.Units.System.CompareStr(SysUtils.Trim(mi_t), "") == 0);
            return result;
        }

        /// <summary>
        /// Plain assignment; the Titre setter goes through here, so TitreBrut and IsVide reflect
        /// the new text on their next read.
        /// </summary>
        internal void SetTitre([System.Runtime.InteropServices.In] string Value)
        {
            FTitre = Value;
        }

        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
        {
        }

        public TmrTitre Clone()
        {
            TmrTitre result;
            // Copies the base component with the same owner and name, then the two title fields.
            // The cast throws InvalidCastException if base.Clone returns a type other than
            // TmrTitre.
            result = (mrTitre.TmrTitre)(object)base.Clone(Elrevia.Vcl.TComponentHelper.get_Owner(this),  this.FNom);
            result.FTitre = this.FTitre;
            result.FIdLangue = this.FIdLangue;
            return result;
        }

        public void ChargerViaCommentaire(string aCommentaire)
        {
            Elrevia.Vcl.TStringList b;
            b = new Elrevia.Vcl.TStringList();
            // Parses the comment as comma text and overwrites both the language and the title,
            // reading the same keys that Commentaire writes.
            b.CommaText = aCommentaire;
            this.FIdLangue = b.get_Values(mrConstante.Units.mrConstante.cCleId);
            this.FTitre = b.get_Values(mrConstante.Units.mrConstante.cCleTitre);
            b.Free();
        }

        /// <summary>
        /// Writes the language and title under their keys as comma text; quoting by CommaText keeps
        /// commas inside the title from splitting the value on reload.
        /// </summary>
        public string Commentaire()
        {
            string result;
            Elrevia.Vcl.TStringList mi_h;
            mi_h = new Elrevia.Vcl.TStringList();
            mi_h.set_Values(mrConstante.Units.mrConstante.cCleId, this.FIdLangue);
            mi_h.set_Values(mrConstante.Units.mrConstante.cCleTitre, this.FTitre);
            result = mi_h.CommaText;
            mi_h.Free();
            return result;
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string Titre
        {
            get
            {
                string result;
                result = FTitre;
                return result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetTitre(value);
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string IdLangue
        {
            get
            {
                string result;
                result = FIdLangue;
                return result;
            }

            set
            {
                this.FIdLangue = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public string TitreBrut
        {
            get
            {
                string result;
                result = this.GetTitreBrut();
                return result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public bool IsVide
        {
            get
            {
                bool result;
                result = this.GetIsVide();
                return result;
            }
        }

        static TmrTitre()
        {
            // Ensures the mrTitre unit's static state is initialised before the class is first
            // used.
            RuntimeHelpers.RunClassConstructor(typeof (Units.mrTitre).TypeHandle);
        }

        public TmrTitre(System.ComponentModel.Component aOwner) : base(aOwner)
        {
        }

        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
        }

        public TmrTitre(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrTitre() : base()
        {
        }
    }
}
