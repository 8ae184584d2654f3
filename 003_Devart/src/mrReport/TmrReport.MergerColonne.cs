/*
 * Merges and formats the column-header block of a report grid, working one header row at a time.
 * Adjacent cells in that row with the same placement type and the same text form a group, and the
 * group's column span decides what happens next. Value groups can be merged on the sheet and
 * drilled. Each value group then hands its span to the next field's row, so child headers are only
 * merged inside their parent's columns. Total and subtotal groups are merged down through the
 * remaining header rows, and their column positions are added to the caller's total and subtotal
 * index lists.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using mrFormatCellule;
using mrModele;
using mrMoteurDimension;

namespace mrReport {
    public partial class TmrReport : TmrOwnerFormule {
        /// <summary>
        /// Runs over header row aIndexChamp + aDecalageLibelle of aTableauSimple, for columns
        /// aColonneDebut up to but not including aColonneFin. Sheet coordinates are offset by
        /// aLigne0 and aColonne0. When aIsMergerPourDeVrai is false, nothing is selected, merged or
        /// formatted, but total and subtotal columns are still recorded.
        /// </summary>
        public void MergerColonne(mrFormatCellule.TmrTableur aTableur, mrMoteurDimension.TmrIndexList aIndexTotalColonne, mrMoteurDimension.TmrIndexList aIndexSsTotalColonne, mrMoteurDimension.TmrTableauSimple aTableauSimple, int aIndexChamp, int aColonneDebut, int aColonneFin, int aLigne0, int aColonne0, int aDecalageLibelle, bool aIsMergerPourDeVrai, bool aIsAppliquerDrillColonne) {
            // First column of the group being built; it moves past each group once that group is
            // closed.
            int colonneDebut = aColonneDebut;
            bool isSelectionne;
            // Set once any group ends on a non-null cell; if none does, the fallback recursion
            // after the loop may run.
            bool isTrouve = false;
            // When true, the drill test for this row looks at the previous field (aIndexChamp - 1)
            // instead of the current one.
            bool isDecalageAmont = this.GetIsDecalageIndicateurAmontColonne();
            for (int colonne = aColonneDebut; colonne <= aColonneFin - 1; colonne++) {
                // A group ends at the last column, at a null cell, or where the next cell differs
                // in Emplacement or in Valeur, compared ordinally. Thanks to short-circuiting,
                // column + 1 is only read when it is below aColonneFin. Example: values A, A, B
                // over columns 0 to 2 give the groups 0..1 and 2..2.
                if ((colonne == (aColonneFin - 1)) || ((aTableauSimple[aIndexChamp + aDecalageLibelle, colonne] == null) || ((aTableauSimple[aIndexChamp + aDecalageLibelle, colonne + 1] == null) || ((aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement != aTableauSimple[aIndexChamp + aDecalageLibelle, colonne + 1].Emplacement) || (string.CompareOrdinal(aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Valeur, aTableauSimple[aIndexChamp + aDecalageLibelle, colonne + 1].Valeur) != 0))))) {
                    // A null cell still closes the group, but it records nothing and is not
                    // merged.
                    if (aTableauSimple[aIndexChamp + aDecalageLibelle, colonne] != null) {
                        isTrouve = true;
                        switch (aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement) {
                        case TDispositionCelluleType.rnpColonneValeur:
                            // Value headers are only handled for real passes, and only when the
                            // indicator upstream position is active or this row belongs to a
                            // visible checked column field.
                            if (aIsMergerPourDeVrai && (this.GetIsPositionIndicateurAmontActif() || (aIndexChamp < this.FmrChampColonneList.CountCheckedVisible()))) {
                                isSelectionne = false;
                                // A single-column group is never merged; the isSelectionne flag
                                // lets the drill step reuse the selection made here.
                                if ((this.FIsFusion && (colonneDebut < colonne))) {
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.SelectionnerRange(aTableur, (aLigne0 + (aIndexChamp + aDecalageLibelle)), (aColonne0 + colonneDebut), 1, (colonne - colonneDebut + 1), true);
                                    isSelectionne = true;
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.Merger();
                                }
                                if ((aIndexChamp <= (this.FmrChampColonneList.CountCheckedVisible() - 1))) {
                                    // Without the upstream shift, the drill depends on the current
                                    // field; with it, on the previous field. In both cases that
                                    // field must not be the last checked field.
                                    if ((!isDecalageAmont && this.FmrChampColonneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown && (aIndexChamp < (this.FmrChampColonneList.CountChecked() - 1))) || (isDecalageAmont && (aIndexChamp > 0) && this.FmrChampColonneList.get_CheckedVisible(aIndexChamp - 1).IsDrillUpDown && ((aIndexChamp - 1) < (this.FmrChampColonneList.CountChecked() - 1)))) {
                                        if (!isSelectionne) {
                                            this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.SelectionnerRange(aTableur, (aLigne0 + (aIndexChamp + aDecalageLibelle)), (aColonne0 + colonneDebut), 1, (colonne - colonneDebut + 1), true);
                                        }
                                        if (aIsAppliquerDrillColonne) {
                                            this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.DrillUp(false);
                                        }
                                    }
                                    // Goes down into the next field's row, limited to this group's
                                    // columns (colonne + 1 is the exclusive end). This is skipped
                                    // when, with no upstream shift, this is the last visible
                                    // field, or when the group is a single column whose field has
                                    // no drill.
                                    if (!((!isDecalageAmont && (aIndexChamp >= (this.FmrChampColonneList.CountCheckedVisible() - 1))) || ((colonneDebut >= colonne) && !this.FmrChampColonneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown))) {
                                        this.MergerColonne(aTableur, aIndexTotalColonne, aIndexSsTotalColonne, aTableauSimple, aIndexChamp + 1, colonneDebut, colonne + 1, aLigne0, aColonne0, aDecalageLibelle, aIsMergerPourDeVrai, aIsAppliquerDrillColonne);
                                    }
                                }
                            }
                            break;
                        case TDispositionCelluleType.rnpColonneSsTotal:
                        case TDispositionCelluleType.rnpColonneTotal:
                            if (aIsMergerPourDeVrai) {
                                // A total group covers every remaining header row. One extra row
                                // is added when indicator labels are shown in column alignment and
                                // either the upstream position is active or there are no visible
                                // column fields. Example: with 3 visible fields at aIndexChamp 1,
                                // the height is 2, or 3 with the extra row.
                                if ((this.FIsAfficheLibelleIndicateur && (this.FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne)) && (this.GetIsPositionIndicateurAmontActif() || (this.FmrChampColonneList.CountCheckedVisible() == 0))) {
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.SelectionnerRange(aTableur, (aLigne0 + (aIndexChamp + aDecalageLibelle)), (aColonne0 + colonneDebut), (this.FmrChampColonneList.CountCheckedVisible() - aIndexChamp + 1), (colonne - colonneDebut + 1), true);
                                } else {
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.SelectionnerRange(aTableur, (aLigne0 + (aIndexChamp + aDecalageLibelle)), (aColonne0 + colonneDebut), (this.FmrChampColonneList.CountCheckedVisible() - aIndexChamp), (colonne - colonneDebut + 1), true);
                                }
                                if (this.FIsFusion) {
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.Merger();
                                }
                                // Selects the range again with the indicator-label row included,
                                // so the formatting below also covers that row even when the merge
                                // did not.
                                if ((this.FIsAfficheLibelleIndicateur && (this.FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne))) {
                                    this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.SelectionnerRange(aTableur, (aLigne0 + (aIndexChamp + aDecalageLibelle)), (aColonne0 + colonneDebut), (this.FmrChampColonneList.CountCheckedVisible() - aIndexChamp + 1), (colonne - colonneDebut + 1), true);
                                }
                                mrConstante.TFormatageType x = this.FFormatage;
                                // Cell formats are only assigned in the two assignment formatting
                                // modes, and never when the spreadsheet type is web.
                                if (((x == mrConstante.TFormatageType.fAffecter) || (x == mrConstante.TFormatageType.fAffecterUneFois))) {
                                    if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)) {
                                        this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)].mrRange.AffecterFormatALaRange(aTableur, this.FmrFormatReportArray[((int)aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement)], this.FIsAffecterMasque, false, true);
                                    }
                                }
                            }
                            // Every column of the group is added to the matching index list,
                            // whether or not this is a real pass.
                            if (aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement == TDispositionCelluleType.rnpColonneSsTotal) {
                                for (int i = colonneDebut; i <= colonne; i++) {
                                    aIndexSsTotalColonne.Add(new mrMoteurDimension.TmrIndex(i));
                                }
                            } else if (aTableauSimple[aIndexChamp + aDecalageLibelle, colonne].Emplacement == TDispositionCelluleType.rnpColonneTotal) {
                                for (int i = colonneDebut; i <= colonne; i++) {
                                    aIndexTotalColonne.Add(new mrMoteurDimension.TmrIndex(i));
                                }
                            }
                            break;
                        case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                            // Indicator subtotal placements are not merged here; only their
                            // columns are recorded as subtotal columns.
                            for (int i = colonneDebut; i <= colonne; i++) {
                                aIndexSsTotalColonne.Add(new mrMoteurDimension.TmrIndex(i));
                            }
                            break;
                        case TDispositionCelluleType.rnpIndicTotalLigne:
                        case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        case TDispositionCelluleType.rnpIndicTotalCroise:
                            for (int i = colonneDebut; i <= colonne; i++) {
                                aIndexTotalColonne.Add(new mrMoteurDimension.TmrIndex(i));
                            }
                            break;
                        }
                    }
                    // The next group starts right after the column that closed this one, including
                    // when that column was null.
                    colonneDebut = colonne + 1;
                }
            }
            // If this row had no usable cell and the sparkline column position is ptTete, the
            // whole range is passed on to the next field's row. Without the upstream shift, this
            // only happens while a later visible field exists.
            if ((!isTrouve && this.FSparklinePositionColonne == mrConstante.TPositionTotalType.ptTete) && (isDecalageAmont || (aIndexChamp < (this.FmrChampColonneList.CountCheckedVisible() - 1))) && (aIndexChamp < this.FmrChampColonneList.CountCheckedVisible())) {
                this.MergerColonne(aTableur, aIndexTotalColonne, aIndexSsTotalColonne, aTableauSimple, aIndexChamp + 1, aColonneDebut, aColonneFin, aLigne0, aColonne0, aDecalageLibelle, aIsMergerPourDeVrai, aIsAppliquerDrillColonne);
            }
        }
    }
}
