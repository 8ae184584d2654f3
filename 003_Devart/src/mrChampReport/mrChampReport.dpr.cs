/*
 * Holds an ordered list of TmrChampReport entries on top of TmrChampBIList and answers questions
 * about them: which entries are checked, visible or masked, how they are sorted, aggregated and
 * broken, and how to find one by label, slicer or function. Nearly every method runs the same
 * forward scan from index 0 to Count - 1. Scans that look for something stop at the first match,
 * and counting scans run over the whole list. The indexed accessors Checked, Visible and
 * CheckedVisible return the n-th entry that passes a filter. Tri, Agregation and Rupture fold the
 * list into one shared value, and NouveauLibelle calls GetByLibelle over and over to build a label
 * no entry uses yet. SetIsNotMasqued is the only shown method that writes to entries; Ecart reads
 * the IsMasqued flags it clears.
 */
namespace mrChampReport {
    [Elrevia.Delphi.TUnitNameAttribute("mrChampReport")]
    public class TmrChampReportList : mrChampBI.TmrChampBIList {
        /// <summary>
        /// True when any entry, checked or not, has Tri equal to tFixeSansAjout. HasFixerSansAjout
        /// below adds the IsChecked condition.
        /// </summary>
        internal bool GetIsExisteFixerSansAjout()
        {
            int i;
            bool res = false;
            int tmp = 0;
            // Common loop shape: i starts at Count - 1, so an empty list makes i equal -1 and the
            // guard skips the loop, leaving the default result. Inside the guard i becomes Count
            // and is the exclusive end of the do-while.
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].Tri == mrConstante.TTriType.tFixeSansAjout)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Stops at the first checked entry, so on a list of any length the result is false only
        /// when no entry is checked.
        /// </summary>
        internal bool GetHasChecked()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Counts every entry, checked or not, whose Fonction is fRupture and whose TypeRupture is
        /// rFeuille. Both conditions must hold.
        /// </summary>
        internal int GetCountRuptureFeuille()
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].Fonction == mrConstante.TFonctionType.fRupture && this[i_init].TypeRupture == mrConstante.TRuptureType.rFeuille)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Returns the aIndex-th checked entry, counting from zero, and null when fewer entries are
        /// checked. aIndex is decremented once for each checked entry passed. With IsChecked flags
        /// [F,T,T,F,T] and aIndex 1, the counter hits zero at the second checked entry, index 2. A
        /// negative aIndex never reaches zero and gives null.
        /// </summary>
        internal TmrChampReport GetChecked(int aIndex)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked)
                    {
                        if (aIndex == 0)
                        {
                            res = this[i_init];
                            break;
                        }
                        aIndex -= 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Same zero-based n-th selection as GetChecked, with IsVisible as the filter; the checked
        /// state is ignored.
        /// </summary>
        internal TmrChampReport GetVisible(int aIndex)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsVisible)
                    {
                        if (aIndex == 0)
                        {
                            res = this[i_init];
                            break;
                        }
                        aIndex -= 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// An entry counts only if it is both checked and visible, so GetCheckedVisible(k) is the
        /// k-th entry that GetChecked and GetVisible would both accept. It returns null past the
        /// last match.
        /// </summary>
        internal TmrChampReport GetCheckedVisible(int aIndex)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsVisible)
                    {
                        if (aIndex == 0)
                        {
                            res = this[i_init];
                            break;
                        }
                        aIndex -= 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Considers only checked entries. True if one of them uses any of the three fixed sort
        /// kinds: tFixeSansAjout, tFixeAjoutDebut or tFixeAjoutFin.
        /// </summary>
        internal bool GetIsAvecTriFixer()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked)
                    {
                        mrConstante.TTriType tri = this[i_init].Tri;
                        if (tri == mrConstante.TTriType.tFixeSansAjout || tri == mrConstante.TTriType.tFixeAjoutDebut || tri == mrConstante.TTriType.tFixeAjoutFin)
                        {
                            res = true;
                            break;
                        }
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        protected internal TmrChampReport GetItem(int Index)
        {
            // The base list stores items under its own element type. Every typed access in this
            // class goes through this cast, via the indexer below.
            TmrChampReport res = (TmrChampReport)base[Index];
            return res;
        }
        
        /// <summary>
        /// Returns the Tri shared by all entries, or the cast value 255 when the list is empty or
        /// any entry differs from the first. For example, sorts [A,A,B] give 255 and [A,A,A] give
        /// A.
        /// </summary>
        public mrConstante.TTriType Tri()
        {
            int i;
            mrConstante.TTriType res;
            if (this.Count == 0)
            {
                res = (mrConstante.TTriType)255;
            }
            else
            {
                res = this[0].Tri;
                // A single entry needs no comparison, so its Tri is returned directly.
                if (this.Count > 1)
                {
                    // The scan starts at index 1 because index 0 already supplied the reference
                    // value.
                    int tmp = 1;
                    i = this.Count - 1;
                    var i_init = tmp;
                    if (i >= i_init)
                    {
                        i += 1;
                        do
                        {
                            if (res != this[i_init].Tri)
                            {
                                res = (mrConstante.TTriType)255;
                                break;
                            }
                            i_init += 1;
                        }
                        while (i_init != i);
                    }
                }
            }
            return res;
        }
        
        /// <summary>
        /// Same folding rule as Tri, applied to Agregation: the common value of all entries, or 255
        /// when the list is empty or the entries disagree.
        /// </summary>
        public mrConstante.TAgregationType Agregation()
        {
            int i;
            mrConstante.TAgregationType res;
            if (this.Count == 0)
            {
                res = (mrConstante.TAgregationType)255;
            }
            else
            {
                res = this[0].Agregation;
                if (this.Count > 1)
                {
                    int tmp = 1;
                    i = this.Count - 1;
                    var i_init = tmp;
                    if (i >= i_init)
                    {
                        i += 1;
                        do
                        {
                            if (res != this[i_init].Agregation)
                            {
                                res = (mrConstante.TAgregationType)255;
                                break;
                            }
                            i_init += 1;
                        }
                        while (i_init != i);
                    }
                }
            }
            return res;
        }
        
        /// <summary>
        /// Same folding rule applied to TypeRupture. Callers can read 255 as "no single value" when
        /// they compare the result.
        /// </summary>
        public mrConstante.TRuptureType Rupture()
        {
            int i;
            mrConstante.TRuptureType res;
            if (this.Count == 0)
            {
                res = (mrConstante.TRuptureType)255;
            }
            else
            {
                res = this[0].TypeRupture;
                if (this.Count > 1)
                {
                    int tmp = 1;
                    i = this.Count - 1;
                    var i_init = tmp;
                    if (i >= i_init)
                    {
                        i += 1;
                        do
                        {
                            if (res != this[i_init].TypeRupture)
                            {
                                res = (mrConstante.TRuptureType)255;
                                break;
                            }
                            i_init += 1;
                        }
                        while (i_init != i);
                    }
                }
            }
            return res;
        }
        
        /// <summary>
        /// Builds a three-state checkbox value for one aggregation kind from each entry's
        /// FSousTotalArray. The first entry's flag decides Checked or Unchecked, and any later
        /// entry with a different flag makes the result Grayed.
        /// </summary>
        public Elrevia.Vcl.TCheckBoxState StateAgregation(mrConstante.TAgregationType aAgregation)
        {
            int i;
            Elrevia.Vcl.TCheckBoxState res;
            // The array is indexed by the aggregation's ordinal minus one, so ordinal 1 reads slot
            // 0.
            if (this[0].FSousTotalArray[(byte)(aAgregation) - 1])
            {
                res = Elrevia.Vcl.TCheckBoxState.cbChecked;
            }
            else
            {
                res = Elrevia.Vcl.TCheckBoxState.cbUnchecked;
            }
            if (this.Count > 1)
            {
                int tmp = 1;
                i = this.Count - 1;
                var i_init = tmp;
                if (i >= i_init)
                {
                    i += 1;
                    do
                    {
                        // Every entry is compared with entry 0, not with its neighbour, so one
                        // mismatch anywhere is enough to give Grayed.
                        if (this[i_init].FSousTotalArray[(byte)(aAgregation) - 1] != this[0].FSousTotalArray[(byte)(aAgregation) - 1])
                        {
                            res = Elrevia.Vcl.TCheckBoxState.cbGrayed;
                            break;
                        }
                        i_init += 1;
                    }
                    while (i_init != i);
                }
            }
            return res;
        }
        
        /// <summary>
        /// Counts the checked entries that come before aChampReport, which gives its position among
        /// checked entries. The match is tested before the entry's own flag is counted, so the
        /// target itself is never counted. With flags [T,F,T,target] the result is 2. If the entry
        /// is not in the list, the result is the total checked count.
        /// </summary>
        public int IndexCheckedOf(TmrChampReport aChampReport)
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (object.Equals(this[i_init], aChampReport))
                    {
                        break;
                    }
                    if (this[i_init].IsChecked)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Delegates to the inherited lookup with both flags set to true and casts the result to
        /// the typed entry.
        /// </summary>
        public TmrChampReport GetByNom(string aNom)
        {
            TmrChampReport res = (TmrChampReport)this.GetByNom(aNom, true, true);
            return res;
        }
        
        /// <summary>
        /// Returns the first entry whose Libelle matches aLibelle exactly, using ordinal and
        /// case-sensitive comparison, or null. Null is treated as an empty string on both sides, so
        /// a null argument matches an entry whose label is null or empty.
        /// </summary>
        public TmrChampReport GetByLibelle(string aLibelle)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (string.CompareOrdinal(this[i_init].Libelle ?? string.Empty, aLibelle ?? string.Empty) == 0)
                    {
                        res = this[i_init];
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Produces a label no entry has yet. The first try is aLibelleDefaut unchanged, and later
        /// tries append 2, 3 and so on; a suffix 1 is never used. If "Total" and "Total2" exist,
        /// the result is "Total3". Each try runs a full GetByLibelle scan.
        /// </summary>
        public string NouveauLibelle(string aLibelleDefaut)
        {
            int i;
            string res;
            i = 0;
            do
            {
                // res is reset from the default on every pass, so suffixes replace the previous
                // one and never pile up.
                res = aLibelleDefaut;
                i += 1;
                if (i > 1)
                {
                    res += Elrevia.Vcl.Units.SysUtils.IntToStr(i);
                }
            }
            while (this.GetByLibelle(res) != null);
            return res;
        }
        
        /// <summary>
        /// True when any entry, checked or not, reports IsCalculeAvecZone.
        /// </summary>
        public bool HasCalculeAvecZone()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsCalculeAvecZone())
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Unlike the *AvecZone checks around it, this one requires the entry to be checked as well
        /// as IsSymbole.
        /// </summary>
        public bool HasSymbole()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsSymbole)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Checks every entry regardless of IsChecked and stops at the first one whose
        /// IsSymboleBuilderAvecZone is true.
        /// </summary>
        public bool HasSymboleBuilderAvecZone()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsSymboleBuilderAvecZone())
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Checks every entry regardless of IsChecked and stops at the first one whose
        /// IsAlerteWebAvecZone is true.
        /// </summary>
        public bool HasAlerteWebAvecZone()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsAlerteWebAvecZone())
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True when a checked entry's Agregation is in aSetOfAgregation.
        /// </summary>
        public bool HasAgregation(mrConstante.SetOfAgregationType aSetOfAgregation)
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked)
                    {
                        mrConstante.TAgregationType agregation = this[i_init].Agregation;
                        // The set is tested as a byte bitmask, with the bit position equal to the
                        // aggregation ordinal. Ordinal 3 tests mask 8, for example. Ordinals of 8
                        // or more fall outside the byte and count as not in the set.
                        if (((byte)(agregation) < 8 ? (byte)(aSetOfAgregation) & (1 << (byte)(agregation)) : 0) != 0)
                        {
                            res = true;
                            break;
                        }
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Checks every entry regardless of IsChecked and stops at the first one for which
        /// IsFormulePossible is true.
        /// </summary>
        public bool HasCalculByMyReport()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsFormulePossible())
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        public bool HasCalculTotalBD()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    // All three conditions must hold: checked, IsCalculTotalBD set and CalculType
                    // equal to cBDD. A cBDD entry without the total flag does not count.
                    if (this[i_init].IsChecked && this[i_init].IsCalculTotalBD && this[i_init].CalculType == mrConstante.TCalculType.cBDD)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Checks every entry regardless of IsChecked and stops at the first one for which
        /// IsPodiumAvecZone is true.
        /// </summary>
        public bool HasPodiumAvecZone()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsPodiumAvecZone())
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Same test as IsExisteFixerSansAjout, except that unchecked entries are skipped here.
        /// </summary>
        public bool HasFixerSansAjout()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].Tri == mrConstante.TTriType.tFixeSansAjout)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True when a checked entry has exactly the requested TypeRupture.
        /// </summary>
        public bool HasRupture(mrConstante.TRuptureType aRupture)
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].TypeRupture == aRupture)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True when a checked, visible entry returns a date, time or date-time value. Other field
        /// types and hidden entries are ignored.
        /// </summary>
        public bool HasChampDateVisible()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsVisible)
                    {
                        mrConstante.TChampType typeChamp = this[i_init].TypeChampRetour;
                        if (typeChamp == mrConstante.TChampType.ftmrDate || typeChamp == mrConstante.TChampType.ftmrTime || typeChamp == mrConstante.TChampType.ftmrDateTime)
                        {
                            res = true;
                            break;
                        }
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Boolean form of CountCheckedVisible &gt; 0, but it stops at the first match.
        /// </summary>
        public bool HasCheckedVisible()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsVisible)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True when an entry is checked but not visible.
        /// </summary>
        public bool HasCheckedInvisible()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && !this[i_init].IsVisible)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True when a checked entry has IsAfficherZero set.
        /// </summary>
        public bool HasAfficherZero()
        {
            int i;
            bool res;
            res = false;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsAfficherZero)
                    {
                        res = true;
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Counts every entry with HasZoneListing, whether or not it is checked or visible.
        /// </summary>
        public int GetCountChampZoneListing()
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].HasZoneListing)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Only entries with IsAjouterSlicer set can match. NomSlicer is compared ordinally, with
        /// null treated as an empty string, and the first match wins.
        /// </summary>
        public TmrChampReport GetBySlicer(string aNomSlicer)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsAjouterSlicer && string.CompareOrdinal(this[i_init].NomSlicer ?? string.Empty, aNomSlicer ?? string.Empty) == 0)
                    {
                        res = this[i_init];
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Returns the first entry whose Fonction equals aFonction, checked or not, or null. Later
        /// entries with the same Fonction are never returned.
        /// </summary>
        public TmrChampReport GetConditionByFonction(mrConstante.TFonctionType aFonction)
        {
            int i;
            TmrChampReport res;
            res = null;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].Fonction == aFonction)
                    {
                        res = this[i_init];
                        break;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Counts every checked entry, visible or not.
        /// </summary>
        public int CountChecked()
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Counts every visible entry, checked or not.
        /// </summary>
        public int CountVisible()
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsVisible)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// Counts entries that are both checked and visible; this is the number of slots
        /// get_CheckedVisible can address.
        /// </summary>
        public int CountCheckedVisible()
        {
            int i;
            int res;
            res = 0;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    if (this[i_init].IsChecked && this[i_init].IsVisible)
                    {
                        res += 1;
                    }
                    i_init += 1;
                }
                while (i_init != i);
            }
            return res;
        }
        
        /// <summary>
        /// True only when the entry at aRang is checked and no entry after it is checked. The scan
        /// runs backward from the last index down to aRang inclusive and skips aRang itself. With
        /// Count 5 and aRang 2, indexes 4 and 3 are tested.
        /// </summary>
        public bool IsDernierChecked(int aRang)
        {
            bool res = this[aRang].IsChecked;
            int tmp = this.Count - 1;
            var i_init = aRang;
            if (i_init <= tmp)
            {
                // i_init becomes aRang - 1, so the backward loop stops just after it has processed
                // index aRang.
                i_init -= 1;
                do
                {
                    if (this[tmp].IsChecked && tmp != aRang)
                    {
                        res = false;
                        break;
                    }
                    tmp -= 1;
                }
                while (tmp != i_init);
            }
            return res;
        }
        
        /// <summary>
        /// Signed distance between two entries, measured in entries that are checked and not
        /// masked. aChp is counted and bChp is not. If aChp comes after bChp, the call swaps the
        /// arguments and negates the result.
        /// </summary>
        public int Ecart(TmrChampReport aChp, TmrChampReport bChp)
        {
            int i;
            int res;
            if (object.Equals(aChp, bChp))
            {
                res = 0;
            }
            else if (base.IndexOf(aChp) > base.IndexOf(bChp))
            {
                // After the swap the recursive call always takes the forward branch, so the
                // recursion is at most one level deep.
                res = -(this.Ecart(bChp, aChp));
            }
            else
            {
                res = 0;
                i = base.IndexOf(aChp);
                // This walk assumes bChp lies at or after aChp in the list; the index comparison
                // above makes that hold. Example: aChp at 1 and bChp at 4, with entry 1 checked,
                // entry 2 masked and entry 3 checked, gives 2.
                while (!object.Equals(this[i], bChp))
                {
                    if (!this[i].IsMasqued && this[i].IsChecked)
                    {
                        res += 1;
                    }
                    i += 1;
                }
            }
            return res;
        }
        
        /// <summary>
        /// Clears IsMasqued on every entry. After this call Ecart counts every checked entry.
        /// </summary>
        public void SetIsNotMasqued()
        {
            int i;
            int tmp = 0;
            i = this.Count - 1;
            var i_init = tmp;
            if (i >= i_init)
            {
                i += 1;
                do
                {
                    this[i_init].IsMasqued = false;
                    i_init += 1;
                }
                while (i_init != i);
            }
        }
        
        /// <summary>
        /// Typed default indexer, exposed under the name Items. It hides the base indexer, so
        /// this[i] everywhere in the class returns TmrChampReport.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TmrChampReport this[int Index] {
            get {
                TmrChampReport res = this.GetItem(Index);
                return res;
            }
        }
        
        /// <summary>
        /// The get_ prefix together with SpecialName makes this accessor take part in an indexed
        /// Checked property. It returns the same zero-based result as GetChecked.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TmrChampReport get_Checked(int aIndex)
        {
            TmrChampReport res = this.GetChecked(aIndex);
            return res;
        }
        
        /// <summary>
        /// Indexed Visible accessor that passes aIndex straight to GetVisible; it returns null when
        /// aIndex is past the last visible entry.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TmrChampReport get_Visible(int aIndex)
        {
            TmrChampReport res = this.GetVisible(aIndex);
            return res;
        }
        
        /// <summary>
        /// Indexed CheckedVisible accessor over GetCheckedVisible.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TmrChampReport get_CheckedVisible(int aIndex)
        {
            TmrChampReport res = this.GetCheckedVisible(aIndex);
            return res;
        }
        
        /// <summary>
        /// Recomputed by a full scan on every read; nothing is cached.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsExisteFixerSansAjout {
            get {
                bool res = this.GetIsExisteFixerSansAjout();
                return res;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool HasChecked {
            get {
                bool res = this.GetHasChecked();
                return res;
            }
        }
        
        /// <summary>
        /// Recomputed by a full count on every read, so reading it inside a loop costs one scan per
        /// read.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int CountRuptureFeuille {
            get {
                int res = this.GetCountRuptureFeuille();
                return res;
            }
        }
        
        /// <summary>
        /// Read-only wrapper over GetIsAvecTriFixer, so only checked entries are considered.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsAvecTriFixer {
            get {
                bool res = this.GetIsAvecTriFixer();
                return res;
            }
        }
        
        public TmrChampReportList()
        {
        }
    }
}
