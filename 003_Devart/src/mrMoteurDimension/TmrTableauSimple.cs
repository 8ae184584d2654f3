/*
 * Holds a report grid of TmrCellule objects in a jagged [row][column] array. For spreadsheet
 * output it also keeps a variant array of the written values beside it. The constructor sizes both
 * from the row and column counts and from the kind QuelTableur reports: Excel gets a [row, col]
 * variant, OpenOffice a transposed [col, row] one, and web output gets no variant but a fusion
 * list. Alimenter fills each slot the first time it is written, cleans or converts the text, and
 * queues rows or columns to hide; CacherElement later removes those indices from both arrays.
 * Liberer or Dispose frees the cells and the index lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace mrMoteurDimension
{
    [TUnitNameAttribute("mrMoteurDimension")]
    public partial class TmrTableauSimple : System.IDisposable
    {
		/// <summary>
		/// The owning report. Alimenter casts it to mrReport.TmrReport for some symbol total cells,
		/// so it must be that type whenever such cells are written.
		/// </summary>
		protected internal mrOwnerFiltre.TmrOwnerFiltre FmrReport;
        /// <summary>
        /// Grid of cells indexed [row][column]. Slots stay null until Alimenter fills them, and
        /// after ExtendArray every row has the same length.
        /// </summary>
        internal TmrCellule[][] FaaTableau;

        /// <summary>
        /// Resizes the grid to Size rows of SubSize cells and keeps whatever fits in the top-left
        /// corner. Only references move, and no cell is freed here. For example, a 3x4 grid resized
        /// to 2x5 keeps rows 0 and 1, copies their 4 cells into new 5-wide rows with the fifth slot
        /// null, and drops row 2.
        /// </summary>
        private void ExtendArray(ref TmrCellule[][] Source, int Size, int SubSize)
        {
            TmrCellule[][] Result = Source;
            TmrCellule[][] A;
            TmrCellule[] Ligne;
            int I;
            int C;
            int Count;
            // A negative size is clamped to zero, so the result is an empty array, never null.
            A = new TmrCellule[Size < 0 ? 0 : Size][];
            if (Size > 0)
            {
                // Existing row references are copied first; rows past the old length stay null
                // until the loop below gives them a fresh array.
                if (Result != null)
                {
                    C = Result.Length;
                    if (C > Size)
                        C = Size;
                    if (C > 0)
                        System.Array.Copy(Result, A, C);
                }
                for (I = 0; I < Size; I++)
                {
                    // Every row, copied or not, is replaced by a new array of exactly SubSize
                    // cells, which keeps all rows the same width.
                    Ligne = new TmrCellule[SubSize < 0 ? 0 : SubSize];
                    if (SubSize > 0 && A[I] != null)
                    {
                        Count = A[I].Length;
                        if (Count > SubSize)
                            Count = SubSize;
                        if (Count > 0)
                            System.Array.Copy(A[I], Ligne, Count);
                    }
                    A[I] = Ligne;
                }
            }
            // The caller's field is swapped for the new array only after it is fully built.
            Source = A;
        }

        /// <summary>
        /// One string per break (rupture) value, sized by the constructor and read or written
        /// through ValeurRupture.
        /// </summary>
        internal string[] FValeurRuptureArray;

        /// <summary>
        /// Resizes a string array the same way, keeping the first min(old length, Size) entries;
        /// new entries are null and a negative Size gives an empty array.
        /// </summary>
        private void ExtendArray(ref string[] Source, int Size)
        {
            string[] Result = Source;
            if (Size < 0)
                Size = 0;
            string[] D = new string[Size];
            int B;
            if (Size > 0 && Result != null)
            {
                B = Result.Length;
                if (B > Size)
                    B = Size;
                if (B > 0)
                    System.Array.Copy(Result, D, B);
            }
            Source = D;
        }

        /// <summary>
        /// Created only when QuelTableur reports web output; for Excel and OpenOffice it stays
        /// null.
        /// </summary>
        internal mrFusion.TmrFusionList FmrFusionList;

        /// <summary>
        /// Row-header width passed to the constructor; GetLargeurLigne reads it and
        /// DecrementerLargeurLigne lowers it by one, with no floor at zero.
        /// </summary>
        internal int FLargeurLigne_;

        /// <summary>
        /// Column-header height passed to the constructor; GetHauteurColonne reads it and
        /// DecrementerHauteurColonne lowers it by one.
        /// </summary>
        internal int FHauteurColonne_;

        /// <summary>
        /// Only stored and returned through CountIndicateurEnLigne; nothing else here reads it.
        /// </summary>
        internal int FCountIndicateurEnLigne;

        /// <summary>
        /// Only stored and returned through CountIndicateurEnColonne.
        /// </summary>
        internal int FCountIndicateurEnColonne;

        /// <summary>
        /// Values for the spreadsheet: [row, col] for Excel, [col, row] for OpenOffice, unassigned
        /// for web. It stays null if QuelTableur reports any other kind.
        /// </summary>
        internal object FTableauVariant;

        /// <summary>
        /// Row indices Alimenter queues for hiding; CacherElement takes such lists, sorts them and
        /// removes duplicates.
        /// </summary>
        internal TmrIndexList FIndexCacherLigneList;

        /// <summary>
        /// Column indices Alimenter queues for hiding.
        /// </summary>
        internal TmrIndexList FIndexCacherColonneList;

        /// <summary>
        /// Where the row-side sparkline sits; ptPied shrinks GetLargeur and ptTete shrinks
        /// GetLargeurLigne when the sparkline is excluded.
        /// </summary>
        internal mrConstante.TPositionTotalType FPositionSparklineLigne;

        /// <summary>
        /// Where the column-side sparkline sits; ptPied shrinks GetHauteur and ptTete shrinks
        /// GetHauteurColonne when the sparkline is excluded.
        /// </summary>
        internal mrConstante.TPositionTotalType FPositionSparklineColonne;

        /// <summary>
        /// Set by Dispose so a second call does nothing.
        /// </summary>
        protected internal bool Disposed_;
        #region methods

        #region GetCellule

        /// <summary>
        /// No range check of its own: an index outside the grid throws IndexOutOfRangeException,
        /// and an unfilled slot returns null.
        /// </summary>
        internal mrMoteurDimension.TmrCellule GetCellule(int aIndexLigne, int aIndexColonne)
        {
            TmrCellule Result;
            Result = FaaTableau[aIndexLigne][aIndexColonne];
            return Result;
        }

        #endregion
        /// <summary>
        /// Returns 0 when the break array was never built, as with the parameterless constructor.
        /// </summary>
        internal int GetCountRupture()
        {
            int Result;
            string[] D;

            D = FValeurRuptureArray;
            Result = D != null ? D.Length : 0;
            return Result;
        }

        #region GetValeurRupture

        internal string GetValeurRupture(int aIndex)
        {
            string Result;
            Result = FValeurRuptureArray[aIndex];
            return Result;
        }

        #endregion
        #region SetCellule

        /// <summary>
        /// Replaces the slot directly; the variant array is not updated and the previous cell is
        /// not freed.
        /// </summary>
        internal void SetCellule(int aIndexLigne, int aIndexColonne, [In] TmrCellule Value)
        {
            FaaTableau[aIndexLigne][aIndexColonne] = Value;
        }

        #endregion
        #region SetValeurRupture

        internal void SetValeurRupture(int aIndex, [In] string Value)
        {
            FValeurRuptureArray[aIndex] = Value;
        }

        #endregion
        #endregion

        #region Create/Destroy
        #region Create

        /// <summary>
        /// Fusion list, sizes, grid and variant array all depend on the kind QuelTableur reports.
        /// The grid is aNbreLigne by aNbreColonne and the break array holds aNbreRupture entries.
        /// </summary>
        public TmrTableauSimple(mrOwnerFiltre.TmrOwnerFiltre aReport, int aNbreLigne, int aNbreColonne, int aNbreRupture, mrConstante.TPositionTotalType aPositionSparklineLigne, mrConstante.TPositionTotalType aPositionSparklineColonne, int aLargeurLigne, int aHauteurColonne)
        {
            int B;
            int C;
            int I;
            int E;
            int F;
            mrConstante.TTableurType D;

            FmrReport = aReport;
            // The fusion list is only needed for web output, so other kinds leave it null and
            // every user must check for null.
            if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
                FmrFusionList = new mrFusion.TmrFusionList();
            else
                FmrFusionList = null;
            FIndexCacherLigneList = new TmrIndexList();
            FIndexCacherColonneList = new TmrIndexList();
            FPositionSparklineLigne = aPositionSparklineLigne;
            FPositionSparklineColonne = aPositionSparklineColonne;
            FLargeurLigne_ = aLargeurLigne;
            FHauteurColonne_ = aHauteurColonne;
            // Builds the grid; with zero or negative counts the arrays come out empty.
            ExtendArray(ref this.FaaTableau, aNbreLigne, aNbreColonne);
            ExtendArray(ref this.FValeurRuptureArray, aNbreRupture);
            C = 0;
            E = aNbreLigne - 1;
            I = C;

            if (E >= I)
            {
                E = E + 1;
                do
                {
                    B = 0;
                    F = aNbreColonne - 1;
                    C = B;

                    if (F >= C)
                    {
                        F = F + 1;
                        do
                        {
                            // Every slot is set to null, so Alimenter treats each one as not yet
                            // written.
                            FaaTableau[I][C] = null;
                            C = C + 1;
                        } while (C != F);
                    }
                    I = I + 1;
                } while (I != E);
            }
            // QuelTableur is asked again here; the shape of the variant must match the branch
            // Alimenter and CacherElement choose later.
            D = mrFormatCellule.Units.mrFormatCellule.QuelTableur();
            switch (D)
            {
                case mrConstante.TTableurType.tExcel:
                    // Bounds are inclusive pairs: a 3x4 grid gives indices [0..2, 0..3]. Every
                    // element is then set to the empty string so unwritten cells export as empty
                    // text.
                    FTableauVariant = Variants.VarArrayCreate(new int[] { 0, aNbreLigne - 1, 0, aNbreColonne - 1 }, 12);
                    C = 0;
                    E = aNbreLigne - 1;
                    I = C;

                    if (E >= I)
                    {
                        E = E + 1;
                        do
                        {
                            B = 0;
                            F = aNbreColonne - 1;
                            C = B;

                            if (F >= C)
                            {
                                F = F + 1;
                                do
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { I, C }, VariantHelper.op_Implicit(""));
                                    C = C + 1;
                                } while (C != F);
                            }
                            I = I + 1;
                        } while (I != E);
                    }
                    break;
                case mrConstante.TTableurType.tOpenOffice:
                    // Variant of type Excel[row, col], but need to create, set and return Open Office[col, row]
                    FTableauVariant = Variants.VarArrayCreate(new int[] { 0, aNbreColonne - 1, 0, aNbreLigne - 1 }, 12);
                    C = 0;
                    E = aNbreColonne - 1;
                    I = C;

                    if (E >= I)
                    {
                        E = E + 1;
                        do
                        {
                            B = 0;
                            F = aNbreLigne - 1;
                            C = B;

                            if (F >= C)
                            {
                                F = F + 1;
                                do
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { I, C }, VariantHelper.op_Implicit(""));
                                    C = C + 1;
                                } while (C != F);
                            }
                            I = I + 1;
                        } while (I != E);
                    }
                    break;
                case mrConstante.TTableurType.tWeb:
                    // Web output builds no value array; Alimenter and CacherElement skip the
                    // variant for web.
                    FTableauVariant = Variants.Unassigned();
                    break;
            }
        }

        /// <summary>
        /// Frees both index lists, the fusion list if present and every non-null cell, then frees
        /// this object. The index lists are set to null, so calling it a second time would hit a
        /// null reference.
        /// </summary>
        public void Liberer()
        {
            int B;
            int C;
            int E;
            int F;

            FIndexCacherLigneList.Liberer();
            FIndexCacherLigneList = null;
            FIndexCacherColonneList.Liberer();
            FIndexCacherColonneList = null;
            if (FmrFusionList is object)
                FmrFusionList.Liberer();
            E = 0;
            // F becomes the row count minus one; an empty or null grid skips the loop.
            F = (FaaTableau != null ? FaaTableau.Length : 0) - 1;
            C = E;

            if (F >= C)
            {
                F = F + 1;
                do
                {
                    B = 0;
                    // The row width is taken from row 0 for every row, which holds because
                    // ExtendArray gives all rows the same length.
                    E = ((FaaTableau[0] != null ? FaaTableau[0].Length : 0)) - 1;
                    if (E >= B)
                    {
                        E = E + 1;
                        do
                        {
                            if (FaaTableau[C][B] != null)
                                FaaTableau[C][B].Free();
                            B = B + 1;
                        } while (B != E);
                    }
                    C = C + 1;
                } while (C != F);
            }
            FaaTableau = null;
            Free();
        }

        #region Destroy

        /// <summary>
        /// Releases the index lists and frees every non-null cell once, guarded by Disposed_.
        /// Unlike Liberer, it leaves the fields assigned and does not touch the fusion list.
        /// </summary>
        public virtual void Dispose()
        {
            if (! this.Disposed_)
            {
                int B;
                int C;
                int E;
                int F;

                if (this.FIndexCacherLigneList is object)
                    this.FIndexCacherLigneList.Liberer();
                if (this.FIndexCacherColonneList is object)
                    this.FIndexCacherColonneList.Liberer();
                // The null check lets Dispose run after Liberer has already cleared the grid.
                if (this.FaaTableau != null)
                {
                    E = 0;
                    F = (this.FaaTableau != null ? this.FaaTableau.Length : 0) - 1;
                    C = E;

                    if (F >= C)
                    {
                        F = F + 1;
                        do
                        {
                            B = 0;
                            E = ((this.FaaTableau[0] != null ? this.FaaTableau[0].Length : 0)) - 1;
                            if (E >= B)
                            {
                                E = E + 1;
                                do
                                {
                                    if (this.FaaTableau[C][B] != null)
                                        this.FaaTableau[C][B].Free();
                                    B = B + 1;
                                } while (B != E);
                            }
                            C = C + 1;
                        } while (C != F);
                    }
                }
                // Set even when nothing was freed, so later calls return at once.
                Disposed_ = true;
            }
        }

        #endregion
        #endregion

        #endregion
        /// <summary>
        /// Writes one value at [aLigne, aColonne]. The text is cleaned by field and nature, rows or
        /// columns may be queued for hiding, and the first write to a slot creates its cell and,
        /// except for web output, stores a typed value in the variant array.
        /// </summary>
        public void Alimenter(int aLigne, int aColonne, string aValeur, mrFormatCellule.TDispositionCelluleType aNature, TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReport aChamp, mrConstante.TAlignementIndicateurType aAlignementIndicateur, bool aIsCalculerAlerte)
        {
            mrConstante.TTableurType D;
            int A;
            int B;
            bool IsPrefixe = false;

            D = mrFormatCellule.Units.mrFormatCellule.QuelTableur();
            // A and B are the variant coordinates only; the cell grid always uses aLigne and
            // aColonne. For OpenOffice, row 2 and column 5 become [5, 2].
            switch (D)
            {
                case mrConstante.TTableurType.tExcel:
                    A = aLigne;
                    B = aColonne;
                    break;
                case mrConstante.TTableurType.tOpenOffice:
                    A = aColonne;
                    B = aLigne;
                    break;
                default:
                    A = aLigne;
                    B = aColonne;
                    break;
            }
            // Only for Excel and only for fields not calculated by the spreadsheet (cTableur);
            // such fields keep their leading '=' as a formula. For example, "=A1" becomes "'=A1"
            // and is shown as text.
            if (aChamp is object && aChamp.CalculType != mrConstante.TCalculType.cTableur && mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel)
            {
                // Une valeur commençant par une quote ou un égal est préfixée d'une quote pour ne pas être interprétée par le tableur.
                if (aValeur is object && aValeur.Length > 0 && (aValeur[0] == '\'' || aValeur[0] == '='))
                {
                    aValeur = "'" + aValeur;
                    IsPrefixe = true;
                }
            }
            // A value equal, by ordinal comparison, to mrConstante.cEmpty is stored as empty text;
            // null is compared as if empty. A value that was just prefixed is never replaced.
            if (! IsPrefixe && string.CompareOrdinal(aValeur ?? "", mrConstante.Units.mrConstante.cEmpty ?? "") == 0)
                aValeur = "";

            // This test relies on the enum order: every nature from rnpIndicSsTotalLigne to
            // rnpIndicTotalCroise counts as a total. For symbol fields that leave totals out of alerts,
            // the text is blanked. The row or column is queued for CacherElement only when it
            // matches the indicator alignment.
            if (aChamp is object && aChamp.IsSymbole && aChamp.IsAlerteInclureTotal == false && aNature >= mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne && aNature <= mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise)
            {
                aValeur = "";
                // Only total natures reach this switch. Plain totals hide the index that lies
                // across the indicator alignment, and a crossed total hides nothing.
                switch (aNature)
                {
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alColonne)
                            FIndexCacherColonneList.Add(new TmrIndex(aColonne));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alLigne)
                            FIndexCacherLigneList.Add(new TmrIndex(aLigne));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        // A total of column subtotals hides its row only when the report has no
                        // checked column fields.
                        if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alLigne && ((mrReport.TmrReport)FmrReport).mrChampColonneList.CountChecked() == 0)
                            FIndexCacherLigneList.Add(new TmrIndex(aLigne));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        // The mirror case: a total of row subtotals hides its column only when no
                        // row field is checked.
                        if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alColonne && ((mrReport.TmrReport)FmrReport).mrChampLigneList.CountChecked() == 0)
                            FIndexCacherColonneList.Add(new TmrIndex(aColonne));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        // A crossed subtotal tries the column first and falls back to the row, so
                        // at most one index is queued per call.
                        if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alColonne && ((mrReport.TmrReport)FmrReport).mrChampLigneList.CountChecked() == 0)
                            FIndexCacherColonneList.Add(new TmrIndex(aColonne));
                        else
                        {
                            if (aAlignementIndicateur == mrConstante.TAlignementIndicateurType.alLigne && ((mrReport.TmrReport)FmrReport).mrChampColonneList.CountChecked() == 0)
                                FIndexCacherLigneList.Add(new TmrIndex(aLigne));
                        }
                        break;
                }
            }

            if (aChamp is object)
            {
                if (aChamp.CalculType == mrConstante.TCalculType.cTableur)
                {
                    // For spreadsheet-calculated fields only value and label natures keep their
                    // text; every other nature is written empty.
                    if (aNature != mrFormatCellule.TDispositionCelluleType.rnpLigneValeur & aNature != mrFormatCellule.TDispositionCelluleType.rnpIndicValeur & aNature != mrFormatCellule.TDispositionCelluleType.rnpColonneValeur & aNature != mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing & aNature != mrFormatCellule.TDispositionCelluleType.rnpCellule & aNature != mrFormatCellule.TDispositionCelluleType.rnpLibelleListing)
                        aValeur = "";
                }
            }
            // Only the first write to a slot has an effect: a later Alimenter call on a filled
            // slot changes neither the cell nor the variant. Cells without a field are created as
            // text.
            if (FaaTableau[aLigne][aColonne] == null)
            {
                if (aChamp == null)
                    FaaTableau[aLigne][aColonne] = new TmrCellule(aValeur, aNature, aEnregistrement, mrConstante.TChampType.ftmrTexte, null);
                else
                    FaaTableau[aLigne][aColonne] = new TmrCellule(aValeur, aNature, aEnregistrement, aChamp.TypeChampRetour, aChamp);

                if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
                {
                    // Alert calculation is enabled only for web output, only when the caller asks
                    // for it and only for cells that have a field.
                    if (aIsCalculerAlerte && aChamp is object)
                        FaaTableau[aLigne][aColonne].CalculerAlerteEnabled();
                }
                if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)
                {
                    if (aChamp == null)
                    {
                        // Cells without a field always go into the variant as text.
                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                    }
                    else
                    {
                        // Booleans go in as text. Types not listed keep the empty string the
                        // constructor put there.
                        switch (aChamp.TypeChampRetour)
                        {
                            case mrConstante.TChampType.ftmrTexte:
                            case mrConstante.TChampType.ftmrBooleen:
                                VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                break;
                            case mrConstante.TChampType.ftmrNumerique:
                                // Numeric fields in value and label natures (rnpLigneValeur
                                // through rnpColonneLibelle, or rnpLibelleListing) go in as text;
                                // all other natures are converted to numbers.
                                if ((aNature >= mrFormatCellule.TDispositionCelluleType.rnpLigneValeur && aNature <= mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle) || (aNature >= mrFormatCellule.TDispositionCelluleType.rnpLibelleListing && aNature <= mrFormatCellule.TDispositionCelluleType.rnpLibelleListing))
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                }
                                else
                                {
                                    try
                                    {
                                        // Empty text stays an empty string, because StrToFloat
                                        // would raise on it.
                                        if (string.IsNullOrEmpty(aValeur))
                                            VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(""));
                                        else
                                            VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(SysUtils.StrToFloat(aValeur)));
                                    }
                                    // Pour les valeurs non numerique on prend la valeur en texte
                                    catch (Exception)
                                    {
                                        // Text StrToFloat rejects is stored unchanged as a string,
                                        // so the cell keeps its text instead of the call failing.
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                    }
                                }
                                break;
                            case mrConstante.TChampType.ftmrDateTime:
                                try
                                {
                                    // Uses the SysUtils date and time format settings; text it
                                    // cannot parse is stored as a string by the handler below.
                                    if (string.IsNullOrEmpty(aValeur))
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(""));
                                    else
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(SysUtils.StrToDateTime(aValeur)));
                                }
                                // Pour les valeurs non de type Date tout format donc on prend la valeur en texte
                                catch (Exception)
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                }
                                break;
                            case mrConstante.TChampType.ftmrDate:
                                try
                                {
                                    // Date-only conversion with StrToDate; the same empty and
                                    // unparsable fallbacks apply.
                                    if (string.IsNullOrEmpty(aValeur))
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(""));
                                    else
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(SysUtils.StrToDate(aValeur)));
                                }
                                // Pour les valeurs non de type Date tout format donc on prend la valeur en texte
                                catch (Exception)
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                }
                                break;
                            case mrConstante.TChampType.ftmrTime:
                                try
                                {
                                    // Time fields are parsed as a full date and time, and TimeOf
                                    // then drops the date part before the value is stored.
                                    if (string.IsNullOrEmpty(aValeur))
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(""));
                                    else
                                        VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(DateUtils.TimeOf(SysUtils.StrToDateTime(aValeur))));
                                }
                                // Pour les valeurs non de type Date tout format donc on prend la valeur en texte
                                catch (Exception)
                                {
                                    VariantHelper.set_Items(FTableauVariant, new int[] { A, B }, VariantHelper.op_Implicit(aValeur));
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compacts the grid and, for Excel and OpenOffice, the variant array by skipping the
        /// listed row and column indices. The remaining cells move up and left, and the grid is
        /// resized at the end.
        /// </summary>
        public void CacherElement(TmrIndexList aIndexCacherLigneList, TmrIndexList aIndexCacherColonneList)
        {
            int A;
            int B;
            int D;
            int F;
            int G;
            int H;
            object C = null;
            mrConstante.TTableurType E;

            aIndexCacherLigneList.Sort(new TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex));
            aIndexCacherColonneList.Sort(new TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex));
            // Duplicates are removed because the size arithmetic below uses Count as the number of
            // distinct hidden indices.
            aIndexCacherLigneList.SupprimerDoublon();
            aIndexCacherColonneList.SupprimerDoublon();
            D = 0;
            A = 0;
            E = mrFormatCellule.Units.mrFormatCellule.QuelTableur();
            switch (E)
            {
                case mrConstante.TTableurType.tExcel:
                    // The new variant is the current full size minus the hidden counts. A 5x4 grid
                    // hiding rows {1, 3} and column {0} gives bounds [0..2, 0..2].
                    C = Variants.VarArrayCreate(new int[] { 0, GetHauteur(true) - aIndexCacherLigneList.Count - 1, 0, GetLargeur(true) - aIndexCacherColonneList.Count - 1 }, 12);
                    break;
                case mrConstante.TTableurType.tOpenOffice:
                    // Variant de type Excel[row, col], mais il faut créer, modifier et retourner des données en Open office [col, row]
                    C = Variants.VarArrayCreate(new int[] { 0, GetLargeur(true) - aIndexCacherColonneList.Count - 1, 0, GetHauteur(true) - aIndexCacherLigneList.Count - 1 }, 12);
                    break;
                case mrConstante.TTableurType.tWeb:
                    C = Variants.Unassigned();
                    break;
            }

            // GetHauteur and GetLargeur still report the old size throughout the loop, because the
            // grid is resized only after it.
            G = GetHauteur(true) + aIndexCacherLigneList.Count;
            for (F = 0; F < G; F++)
            {
                // D counts hidden rows passed so far, so target row F reads source row F+D. With
                // rows {1, 3} hidden in 5 rows, targets 0, 1, 2 read sources 0, 2, 4.
                while (aIndexCacherLigneList.Has(F + D))
                    D = D + 1;
                // A restarts for each row, since every row skips the same columns.
                A = 0;
                H = GetLargeur(true) + aIndexCacherColonneList.Count;
                for (B = 0; B < H; B++)
                {
                    while (aIndexCacherColonneList.Has(B + A))
                        A = A + 1;
                    // Only targets inside the reduced size are copied; the extra iterations only
                    // let D and A step past hidden indices at the end.
                    if (F < GetHauteur(true) - aIndexCacherLigneList.Count && B < GetLargeur(true) - aIndexCacherColonneList.Count)
                    {
                        // Copying in place is possible because the source index is never below the
                        // target and indices rise, so no source is overwritten before it is read.
                        FaaTableau[F][B] = FaaTableau[F + D][B + A];
                        E = mrFormatCellule.Units.mrFormatCellule.QuelTableur();
                        switch (E)
                        {
                            case mrConstante.TTableurType.tExcel:
                                // The OpenOffice branch reads and writes with swapped coordinates
                                // to keep the [col, row] layout.
                                VariantHelper.set_Items(C, new int[] { F, B }, VariantHelper.get_Items(FTableauVariant, new int[] { F + D, B + A }));
                                break;
                            case mrConstante.TTableurType.tOpenOffice:
                                // Variant de type Excel[row, col], mais il faut créer, modifier et retourner des données en Open office [col, row]
                                VariantHelper.set_Items(C, new int[] { B, F }, VariantHelper.get_Items(FTableauVariant, new int[] { B + A, F + D }));
                                break;
                        }
                    }
                }
            }
            // Cuts the grid to the kept rows and columns. D and A hold the final skip counts,
            // which give the new height and width.
            ExtendArray(ref this.FaaTableau, GetHauteur(true) - D, GetLargeur(true) - A);

            // For web output the variant stays unassigned; only the grid is compacted.
            if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)
                FTableauVariant = C;
        }

        /// <summary>
        /// Width of row 0, minus one when the sparkline is excluded and sits at the foot (ptPied):
        /// a 6-wide grid gives 5. The grid needs at least one row; an empty or null array throws.
        /// </summary>
        public int GetLargeur(bool aIsAvecSparkline)
        {
            int Result = 0;
            Result = FaaTableau[0] is object ? FaaTableau[0].Length : 0;
            if (aIsAvecSparkline == false && FPositionSparklineLigne == mrConstante.TPositionTotalType.ptPied)
                Result--;
            return Result;
        }

        /// <summary>
        /// Row count, minus one when the sparkline is excluded and the column-side sparkline sits
        /// at the foot: 4 rows give 3. A null grid gives 0.
        /// </summary>
        public int GetHauteur(bool aIsAvecSparkline)
        {
            int Result = 0;
            Result = FaaTableau is object ? FaaTableau.Length : 0;
            if (aIsAvecSparkline == false && FPositionSparklineColonne == mrConstante.TPositionTotalType.ptPied)
                Result--;
            return Result;
        }

        /// <summary>
        /// Same adjustment as GetLargeur, but it applies when the sparkline sits at the head
        /// (ptTete), and it starts from FLargeurLigne_ instead of the grid.
        /// </summary>
        public int GetLargeurLigne(bool aIsAvecSparkline)
        {
            int Result = FLargeurLigne_;
            if (aIsAvecSparkline == false && FPositionSparklineLigne == mrConstante.TPositionTotalType.ptTete)
                Result--;
            return Result;
        }

        /// <summary>
        /// Head-sparkline adjustment applied to FHauteurColonne_.
        /// </summary>
        public int GetHauteurColonne(bool aIsAvecSparkline)
        {
            int Result = FHauteurColonne_;
            if (aIsAvecSparkline == false && FPositionSparklineColonne == mrConstante.TPositionTotalType.ptTete)
                Result--;
            return Result;
        }

        /// <summary>
        /// Each call lowers the header width by one; nothing stops it from going negative.
        /// </summary>
        public void DecrementerLargeurLigne()
        {
            FLargeurLigne_ -= 1;
        }

        public void DecrementerHauteurColonne()
        {
            FHauteurColonne_ -= 1;
        }
        #region Property TmrTableauSimple.Cellule
        [Browsable(false)]
        public TmrCellule this[int aIndexLigne, int aIndexColonne]
        {
            // Throws IndexOutOfRangeException outside the grid and returns null for slots
            // Alimenter never filled.
            get
            {
                TmrCellule Result = GetCellule(aIndexLigne, aIndexColonne);
                return Result;
            }
            // Writes the slot directly, bypassing Alimenter's cleaning and the variant array.
            [param: In]
            set
            {
                SetCellule(aIndexLigne, aIndexColonne, value);
            }
        }

        #endregion
        /// <summary>
        /// The cell at row aIndexLigne, column aIndexColonne (null where nothing was written); the
        /// same as the indexer, for callers that name the property's accessor.
        /// </summary>
        public TmrCellule get_Cellule(int aIndexLigne, int aIndexColonne)
        {
            // Same range rules as the indexer.
            return GetCellule(aIndexLigne, aIndexColonne);
        }

        /// <summary>
        /// How many values identify the group of the cell's record: every value of the record, in
        /// the order of the report's selected fields. A cell without a record has none.
        /// </summary>
        public int CountChampCelluleGroupe(int aIndexLigne, int aIndexColonne)
        {
            // Returns 0 instead of throwing when the slot is empty or the cell has no record.
            int Result = 0;
            TmrCellule Cellule = GetCellule(aIndexLigne, aIndexColonne);
            if (Cellule != null && Cellule.mrEnregistrement != null)
                Result = Cellule.mrEnregistrement.Taille();
            return Result;
        }

        /// <summary>
        /// Value aIndex of the cell's record; together they rebuild the record (its comma text) a
        /// master/detail zoom filters the details with.
        /// </summary>
        public string get_ID_GroupeValeurEnregistrement(int aIndexLigne, int aIndexColonne, int aIndex)
        {
            // Unlike CountChampCelluleGroupe, it does not check for null: an empty slot or a cell
            // without a record throws NullReferenceException.
            string Result = GetCellule(aIndexLigne, aIndexColonne).mrEnregistrement.GetValeur(aIndex);
            return Result;
        }

        #region Property TmrTableauSimple.ValeurRupture

        [System.Runtime.CompilerServices.SpecialName]
        public string get_ValeurRupture(int aIndex)
        {
            // aIndex must fall within the aNbreRupture entries built by the constructor.
            string Result = GetValeurRupture(aIndex);
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ValeurRupture(int aIndex, [In] string Value)
        {
            // Stores into the existing break array; it never grows, so indices beyond it throw.
            SetValeurRupture(aIndex, Value);
        }

        #endregion
        #region Property TmrTableauSimple.mrFusionList

        [Browsable(false)]
        public mrFusion.TmrFusionList mrFusionList
        {
            get
            {
                // Null unless the output is web.
                mrFusion.TmrFusionList Result = FmrFusionList;
                return Result;
            }
        }

        #endregion
        #region Property TmrTableauSimple.CountRupture

        [Browsable(false)]
        public int CountRupture
        {
            get
            {
                // Break count from the constructor, or 0 when the break array is null.
                int Result = GetCountRupture();
                return Result;
            }
        }

        #endregion
        #region Property TmrTableauSimple.CountIndicateurEnLigne

        [Browsable(false)]
        public int CountIndicateurEnLigne
        {
            get
            {
                int Result = FCountIndicateurEnLigne;
                return Result;
            }
            set
            {
                FCountIndicateurEnLigne = value;
            }
        }

        #endregion
        #region Property TmrTableauSimple.CountIndicateurEnColonne

        [Browsable(false)]
        public int CountIndicateurEnColonne
        {
            get
            {
                int Result = FCountIndicateurEnColonne;
                return Result;
            }
            set
            {
                FCountIndicateurEnColonne = value;
            }
        }

        #endregion
        #region Property TmrTableauSimple.TableauVariant

        [Browsable(false)]
        public object TableauVariant
        {
            [return: Variant]
            get
            {
                // Layout depends on the spreadsheet kind: [row, col] for Excel, [col, row] for
                // OpenOffice, unassigned for web. CacherElement replaces the array with a
                // compacted one.
                object Result = FTableauVariant;
                return Result;
            }
        }

        #endregion
        #region Property TmrTableauSimple.IndexCacherLigneList

        [Browsable(false)]
        public TmrIndexList IndexCacherLigneList
        {
            get
            {
                TmrIndexList Result = FIndexCacherLigneList;
                return Result;
            }
            // Replaces the reference only; Liberer and Dispose release whichever list is current
            // when they run.
            set
            {
                FIndexCacherLigneList = value;
            }
        }

        #endregion
        #region Property TmrTableauSimple.IndexCacherColonneList

        [Browsable(false)]
        public TmrIndexList IndexCacherColonneList
        {
            get
            {
                TmrIndexList Result = FIndexCacherColonneList;
                return Result;
            }
            // Replaces the reference only, as with IndexCacherLigneList.
            set
            {
                FIndexCacherColonneList = value;
            }
        }
        #endregion
        /// <summary>
        /// Delegates to TObjectHelper.Free; Liberer calls it as its last step.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result;
            // ClassType and the static helpers below forward to TObjectHelper, passing this object
            // or its ClassSelf.
            Result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static string ClassName(TmrTableauSimple.ClassSelf Self)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static bool ClassNameIs(TmrTableauSimple.ClassSelf Self, [In] string Name)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        [TMethodAttribute(4U)]
        public static ClassReference ClassParent(TmrTableauSimple.ClassSelf Self)
        {
            ClassReference Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static Type ClassInfo(TmrTableauSimple.ClassSelf Self)
        {
            Type Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static bool InheritsFrom(TmrTableauSimple.ClassSelf Self, ClassReference AClass)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static System.Reflection.MemberInfo MethodAddress(TmrTableauSimple.ClassSelf Self, [In] string AName)
        {
            System.Reflection.MemberInfo Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }

        [TMethodAttribute(4U)]
        public static string MethodName(TmrTableauSimple.ClassSelf Self, System.Reflection.MemberInfo ACode)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }

        #region FieldAddress
        /// <summary>
        /// Forwards to TObjectHelper.FieldAddress by field name.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            object Result;
            Result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return Result;
        }

        #endregion
        /// <summary>
        /// Message dispatch is handled by TObjectHelper.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TmrTableauSimple()
        {
            // Runs the class constructor of the mrMoteurDimension unit before this type is first
            // used, so the unit's setup, such as CompareIndex used by CacherElement, comes first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }

        /// <summary>
        /// Leaves every field at its default. Until the arrays exist, GetHauteur returns 0,
        /// CountRupture returns 0 and GetLargeur throws.
        /// </summary>
        public TmrTableauSimple() : base()
        {
        }
        /// <summary>
        /// Class reference for TmrTableauSimple, passed as Self to the static helpers.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class ClassSelf : Elrevia.Delphi.ClassReference
        {
            public static ClassSelf Instance;
            public ClassSelf()
            {
                FInstanceTypeHandle = typeof(TmrTableauSimple).TypeHandle;
            }
            static ClassSelf()
            {
                // Instance is created once, by the static constructor, and that constructor also
                // makes sure TmrTableauSimple's own static constructor has run.
                Instance = new ClassSelf();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrTableauSimple).TypeHandle);
            }
        }
    }
}
