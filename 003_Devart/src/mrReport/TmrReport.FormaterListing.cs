/*
 * Lays out and formats a report's field results on a spreadsheet, working for a listing, a cell
 * layout and the alert legend. Each method first gathers the checked fields from one of the
 * report's field lists. It then moves a range object over blocks of rows or columns with
 * SelectionnerRange, and follows each selection with one call that acts on it: a format, a mask,
 * an alert, a grid, a formula or a named zone. Because those calls work on the most recent
 * selection, the order of select-then-act steps matters throughout. Formatting calls run only when
 * FFormatage is fAffecter or fAffecterUneFois. Failures are rethrown as ExceptionDetail with a
 * resource message in front.
 */
namespace mrReport {
    using System;
    using mrCommun;
    using mrConstante;
    using mrChampReport;
    using mrModele;

[Elrevia.Delphi.TUnitNameAttribute("mrReport")]
    public partial class TmrReport : TmrOwnerFormule {
        /// <summary>
        /// Formats a listing block whose top-left cell is (aLigneHaut, aColonneGauche), with one
        /// column per checked field. The block is aTableau.GetHauteur(false) rows tall: an optional
        /// label row on top, then the data rows, then GetCountTotalListing() total rows at the
        /// bottom. It styles the label row, the body, the totals and zebra stripes, then handles
        /// each column on its own: mask, format, alerts, named zone and total cells.
        /// </summary>
        public void FormaterListing(
                    mrFormatCellule.TmrTableur aTableur, 
                    [System.Runtime.InteropServices.In()] mrMoteurDimension.TmrTableauSimple aTableau, 
                    int aLigneHaut, 
                    int aColonneGauche) {
            int vLoop;
            mrConstante.TAgregationType vAgregationType;
            mrChampReport.TmrChampReportList vChampReportList;
            int vNaturalHaut;
            int vNaturalBas;
            int vNbre;
            int vNbreTotal;
            int vLigne;
            bool vIsFormaterMasque;
            bool vIsFormater;
            // Only checked fields are kept, in list order, so a field's column offset is its
            // position among the checked fields, not its index in FmrChampListingList.
            vChampReportList = new mrChampReport.TmrChampReportList();
            
            for (vLoop = 0; (vLoop <= (FmrChampListingList.Count - 1)); vLoop++) {
                if (FmrChampListingList[vLoop].IsChecked) {
                    vChampReportList.Add(FmrChampListingList[vLoop]);
                }
            }
            // The finally frees the temporary list on every exit, including the rethrows below.
            try {
                // vNaturalHaut is the height of the label row, 1 or 0. Every later body selection
                // starts that many rows below aLigneHaut and is that much shorter.
                if (FIsAfficheLibelleListing) {
                    vNaturalHaut = 1;
                    if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                        try {
                            FmrFormatReportArray[17].mrRange.SelectionnerRange(aTableur, aLigneHaut, aColonneGauche, 1, vChampReportList.Count, true);
                        }
                        catch (mrCommun.ExceptionDetail E) {
                            // An ExceptionDetail keeps its Detail, and its message goes after the
                            // out-of-limits text, on a new line. Any other exception passes its
                            // message on as the detail.
                            ExceptionDetail error = E;
                            throw new mrCommun.ExceptionDetail((mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + ("\r" + ("\n" + error.Message))), error.Detail);
                        }
                        catch (System.Exception E) {
                            System.Exception error = E;
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, error.Message);
                        }
                        // Applies the index-17 format to the label row that was just selected. A
                        // failure here is reported with the listing-label error text, not the
                        // out-of-limits one.
                        try {
                            FmrFormatReportArray[17].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[17], FIsAffecterMasque, false, true);
                        }
                        catch (System.Exception E) {
                            System.Exception error = E;
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListingLibelle, error.Message);
                        }
                    }
                }
                else {
                    vNaturalHaut = 0;
                }
                // The body runs from below the label row to the bottom of the block and includes
                // the total rows. With height 12 and a label row, it is 11 rows starting at
                // aLigneHaut + 1.
                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                    try {
                        FmrFormatReportArray[18].mrRange.SelectionnerRange(aTableur, (aLigneHaut + vNaturalHaut), aColonneGauche, (aTableau.GetHauteur(false) - vNaturalHaut), vChampReportList.Count, true);
                    }
                    catch (mrCommun.ExceptionDetail E) {
                        ExceptionDetail error = E;
                        throw new mrCommun.ExceptionDetail((mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + ("\r" + ("\n" + error.Message))), error.Detail);
                    }
                    catch (System.Exception E) {
                        System.Exception error = E;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, error.Message);
                    }
                    try {
                        // This format has to be applied before the zone code below reselects the
                        // same index-18 range object, or it would land on the zone's rows.
                        FmrFormatReportArray[18].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[18], FIsAffecterMasque, false, true);
                    }
                    catch (System.Exception E) {
                        System.Exception error = E;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListing, error.Message);
                    }
                    // The zone leaves out the total rows. It drops the label row only when labels
                    // are shown and HasZoneNomChamp is false. With height 12, labels, 2 totals and
                    // no field-name zone, it covers 9 rows from aLigneHaut + 1. When
                    // HasZoneNomChamp is true, it covers 10 rows from aLigneHaut.
                    if (FIsCreerZoneListing) {
                        vLigne = aLigneHaut;
                        vNaturalBas = aTableau.GetHauteur(false);
                        if ((!(HasZoneNomChamp) && FIsAfficheLibelleListing)) {
                            vLigne = (vLigne + 1);
                            vNaturalBas = (vNaturalBas - 1);
                        }
                        vNaturalBas = (vNaturalBas - GetCountTotalListing());
                        FmrFormatReportArray[18].mrRange.SelectionnerRange(aTableur, vLigne, aColonneGauche, vNaturalBas, vChampReportList.Count, true);
                        aTableur.CreerZone(FmrFormatReportArray[18].mrRange, FNomZoneListing);
                    }
                }
                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                    // The totals are the last GetCountTotalListing() rows of the block. With
                    // height 12 and 2 totals, that is rows aLigneHaut + 10 and aLigneHaut + 11.
                    // Only a grid is drawn on them here.
                    if ((GetCountTotalListing() > 0)) {
                        FmrFormatReportArray[17].mrRange.SelectionnerRange(aTableur, ((aLigneHaut + aTableau.GetHauteur(false)) 
                                        - GetCountTotalListing()), aColonneGauche, GetCountTotalListing(), vChampReportList.Count, true);
                        FmrFormatReportArray[17].mrRange.AffecterGrilleALaRange();
                    }
                }
                try {
                    if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                        // Stripes are drawn only for blocks taller than 2 rows and no taller than
                        // FNbreLigneMaxFormatZebre. A zero height or a very long listing gets
                        // none.
                        if ((FIsFormatZebre 
                                    && ((aTableau.GetHauteur(false) > 2) 
                                    && (aTableau.GetHauteur(false) <= FNbreLigneMaxFormatZebre)))) {
                            // Selects every second body row, starting with the second one. With
                            // height 11 and a label row, (11 - 1) / 2 = 5 stripes, at aLigneHaut +
                            // 2, 4, 6, 8 and 10. The count comes from the height minus the label
                            // row only, so the total rows are not taken out of it.
                            for (vLoop = 1; (vLoop <= Elrevia.Delphi.Units.System.Round(((aTableau.GetHauteur(false) - vNaturalHaut) / 2d))); vLoop++) {
                                FmrFormatReportArray[19].mrRange.SelectionnerRange(aTableur, ((aLigneHaut + vNaturalHaut) 
                                                + ((vLoop * 2) - 1)), aColonneGauche, 1, vChampReportList.Count, (vLoop == 1));
                            }
                            // The stripe format is applied once, after the loop. The last argument
                            // of SelectionnerRange is true only for the first stripe.
                            FmrFormatReportArray[19].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[19], false, false, true);
                        }
                    }
                }
                catch (System.Exception E) {
                    System.Exception error = E;
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListingZebre, error.Message);
                }
                // vNbre counts the columns that have been given a named zone. It picks the next
                // name from FNomZoneListingList, so that list needs at least one name per field
                // with HasZoneListing.
                vNbre = 0;
                for (vLoop = 0; (vLoop <= (vChampReportList.Count - 1)); vLoop++) {
                    // A column's mask is applied only when masks are on and its native mask text
                    // differs, by CompareStr, from the mask of the index-18 format used for the
                    // body above.
                    vIsFormaterMasque = (FIsAffecterMasque 
                                && (Elrevia.Delphi.Units.System.CompareStr(vChampReportList[vLoop].mrFormatCellule.mrMasque.MasqueNatif, FmrFormatReportArray[18].mrMasque.MasqueNatif) != 0));
                    vIsFormater = (((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) 
                                && vChampReportList[vLoop].mrFormatCellule.IsActif);
                    // The column is selected only if at least one per-column step below will use
                    // it. Fields that need none of them, and are not cTableur fields, are skipped
                    // without any selection.
                    if (((vIsFormaterMasque || vIsFormater) 
                                || (vChampReportList[vLoop].IsAlerteActive 
                                || vChampReportList[vLoop].HasZoneListing))) {
                        // The whole body column, from below the label row through the total rows.
                        // The mask, the format and any alert that includes the totals act on this
                        // selection.
                        vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut + vNaturalHaut), (aColonneGauche + vLoop), (aTableau.GetHauteur(false) - vNaturalHaut), 1, true);
                        if (vIsFormaterMasque) {
                            vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterMasque(aTableur, vChampReportList[vLoop].mrFormatCellule.mrMasque);
                        }
                        if (vIsFormater) {
                            vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].mrFormatCellule, false, false, true);
                        }
                        if (vChampReportList[vLoop].IsAlerteActive) {
                            try {
                                // When the total is included, the alert reuses the selection made
                                // above, which runs from below the header through the total rows.
                                // Otherwise the range restarts below the header and ends before
                                // the totals. With height 12, a header and 2 totals, that is 9 rows.
                                if (vChampReportList[vLoop].IsAlerteInclureTotal) {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte(aTableur, vChampReportList[vLoop].Alerte1, vChampReportList[vLoop].Alerte2, vChampReportList[vLoop].Alerte3);
                                }
                                else {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut + vNaturalHaut), (aColonneGauche + vLoop), ((aTableau.GetHauteur(false) - vNaturalHaut) 
                                                    - GetCountTotalListing()), 1, true);
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte(aTableur, vChampReportList[vLoop].Alerte1, vChampReportList[vLoop].Alerte2, vChampReportList[vLoop].Alerte3);
                                }
                            }
                            catch (mrCommun.ExceptionDetail E) {
                                ExceptionDetail error = E;
                                throw new mrCommun.ExceptionDetail((mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte + ("\r" + ("\n" + error.Message))), error.Detail);
                            }
                            catch (System.Exception E) {
                                System.Exception error = E;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, error.Message);
                            }
                        }
                        // 2007-style alerts run only in formatting mode, and only for fields that
                        // passed the check above.
                        if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                            if (vChampReportList[vLoop].IsAlerte2007) {
                                // When the totals are included, no new selection is made, so this
                                // call acts on whatever the field's range holds at this point. If
                                // the classic alert above reselected without the totals, that
                                // shorter range is what it gets.
                                if (vChampReportList[vLoop].IsAlerte2007InclureTotal) {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, vChampReportList[vLoop].Alerte2007, vChampReportList[vLoop].Alerte2007_Detail1, vChampReportList[vLoop].Alerte2007_Detail2, vChampReportList[vLoop].Alerte2007_Format);
                                }
                                else {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut + vNaturalHaut), (aColonneGauche + vLoop), ((aTableau.GetHauteur(false) - vNaturalHaut) 
                                                    - GetCountTotalListing()), 1, true);
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, vChampReportList[vLoop].Alerte2007, vChampReportList[vLoop].Alerte2007_Detail1, vChampReportList[vLoop].Alerte2007_Detail2, vChampReportList[vLoop].Alerte2007_Format);
                                }
                            }
                        }
                        // The zone row offset comes from the IsAfficheLibelleListing property, not
                        // from vNaturalHaut, and the zone stops before the total rows.
                        if (vChampReportList[vLoop].HasZoneListing) {
                            vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut + Elrevia.Vcl.Units.Math.IfThen(IsAfficheLibelleListing, 1, 0)), (aColonneGauche + vLoop), ((aTableau.GetHauteur(false) - Elrevia.Vcl.Units.Math.IfThen(IsAfficheLibelleListing, 1, 0)) 
                                            - GetCountTotalListing()), 1, true);
                            // The stored name is passed through Syntaxer with cTailleNomZoneMax
                            // before the zone is created. vNbre moves on only after a zone has
                            // been made.
                            aTableur.CreerZone(vChampReportList[vLoop].mrFormatCellule.mrRange, mrCommun.Units.mrCommun.Syntaxer(FNomZoneListingList.get_Strings(vNbre), mrConstante.Units.mrConstante.cTailleNomZoneMax));
                            vNbre = (vNbre + 1);
                        }
                    }
                    // For fields calculated in the spreadsheet, selects the data cells of the
                    // column, without the label row and without the totals, then walks the total
                    // rows below them.
                    if ((vChampReportList[vLoop].CalculType == mrConstante.TCalculType.cTableur)) {
                        vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut + vNaturalHaut), (aColonneGauche + vLoop), ((aTableau.GetHauteur(false) - vNaturalHaut) 
                                        - GetCountTotalListing()), 1, true);
                        vNbreTotal = 0;
                        // Goes over every aggregation type from aSomme to aDefaut, in enum order.
                        // The total row for a type is the vNbreTotal-th of the last
                        // GetCountTotalListing() rows.
                        for (vAgregationType = mrConstante.TAgregationType.aSomme; (vAgregationType <= mrConstante.TAgregationType.aDefaut); vAgregationType++) {
                            if (vChampReportList[vLoop][vAgregationType]) {
                                vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, ((aLigneHaut + aTableau.GetHauteur(false)) 
                                                + (vNbreTotal - GetCountTotalListing())), (aColonneGauche + vLoop), 1, 1, false);
                            }
                            // The row counter moves on for each type the listing displays, whether
                            // or not this field uses it. With sum and another type both displayed,
                            // the field's sum cell is at aLigneHaut + height - 2 and the other one
                            // at height - 1.
                            if (GetIsAfficherTotalListing(vAgregationType)) {
                                vNbreTotal = (vNbreTotal + 1);
                            }
                        }
                    }
                }
            }
            finally {
                // Frees the temporary list made at the start.
                vChampReportList.Free();
            }
        }
        
        /// <summary>
        /// Formats a cell-layout block at (aLigneHaut, aColonneGauche). The checked fields repeat
        /// across it in turn, by column or by row. For each field it selects every column or row it
        /// owns, applies the mask as it goes, then applies the format, classic alert and 2007 alert
        /// to the final selection.
        /// </summary>
        public void FormaterCellule(
                    mrFormatCellule.TmrTableur aTableur, 
                    [System.Runtime.InteropServices.In()] mrMoteurDimension.TmrTableauSimple aTableau, 
                    int aLigneHaut, 
                    int aColonneGauche) {
            int vLoop;
            mrChampReport.TmrChampReportList vChampReportList;
            int vNumeration;
            // Holds the checked cell fields in list order. The division by its count below only
            // runs inside the per-field loop, so an empty list never reaches it.
            vChampReportList = new mrChampReport.TmrChampReportList();
            try {
                for (vLoop = 0; (vLoop <= (FmrChampCelluleList.Count - 1)); vLoop++) {
                    if (FmrChampCelluleList[vLoop].IsChecked) {
                        vChampReportList.Add(FmrChampCelluleList[vLoop]);
                    }
                }
                try {
                    for (vLoop = 0; (vLoop <= (vChampReportList.Count - 1)); vLoop++) {
                        // Columns are shared out in turn. With width 6 and 2 fields, the block
                        // holds 6 / 2 = 3 repeats: field 0 gets columns +0, +2 and +4, and field 1
                        // gets +1, +3 and +5, each the full height. Integer division drops any
                        // leftover columns.
                        if ((FAlignementIndicateurCellule == TAlignementIndicateurType.alColonne)) {
                            for (vNumeration = 0; (vNumeration <= ((aTableau.GetLargeur(false) / vChampReportList.Count) - 1)); vNumeration++) {
                                // The last argument is true only for a field's first column. The
                                // mask is applied after each column is selected.
                                vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut, (aColonneGauche 
                                                + (vLoop + (vNumeration * vChampReportList.Count))), aTableau.GetHauteur(false), 1, (vNumeration == 0));
                                if (FIsAffecterMasque) {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterMasque(aTableur, vChampReportList[vLoop].mrFormatCellule.mrMasque);
                                }
                            }
                        }
                        else if ((FAlignementIndicateurCellule == TAlignementIndicateurType.alLigne)) {
                            // Same sharing out, by row: with height 4 and 2 fields, field 0 gets
                            // rows +0 and +2 and field 1 gets rows +1 and +3, each the full width.
                            // With any other alignment value, nothing is selected here.
                            for (vNumeration = 0; (vNumeration <= ((aTableau.GetHauteur(false) / vChampReportList.Count) - 1)); vNumeration++) {
                                vChampReportList[vLoop].mrFormatCellule.mrRange.SelectionnerRange(aTableur, (aLigneHaut 
                                                + (vLoop + (vNumeration * vChampReportList.Count))), aColonneGauche, 1, aTableau.GetLargeur(false), (vNumeration == 0));
                                if (FIsAffecterMasque) {
                                    vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterMasque(aTableur, vChampReportList[vLoop].mrFormatCellule.mrMasque);
                                }
                            }
                        }
                        // Format, alert and 2007 alert come after the loop, so they act on the
                        // range as the last repeat left it. A format failure is reported with the
                        // alert error text.
                        try {
                            if (vChampReportList[vLoop].mrFormatCellule.IsActif) {
                                vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].mrFormatCellule, FIsAffecterMasque, false, true);
                            }
                        }
                        catch (System.Exception E) {
                            System.Exception error = E;
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, error.Message);
                        }
                        if (vChampReportList[vLoop].IsAlerteActive) {
                            try {
                                vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte(aTableur, vChampReportList[vLoop].Alerte1, vChampReportList[vLoop].Alerte2, vChampReportList[vLoop].Alerte3);
                            }
                            catch (System.Exception E) {
                                System.Exception error = E;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, error.Message);
                            }
                        }
                        if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                            if (vChampReportList[vLoop].IsAlerte2007) {
                                vChampReportList[vLoop].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, vChampReportList[vLoop].Alerte2007, vChampReportList[vLoop].Alerte2007_Detail1, vChampReportList[vLoop].Alerte2007_Detail2, vChampReportList[vLoop].Alerte2007_Format);
                            }
                        }
                    }
                }
                catch (mrCommun.ExceptionDetail E) {
                    ExceptionDetail error = E;
                    throw new mrCommun.ExceptionDetail((mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + ("\r" + ("\n" + error.Message))), error.Detail);
                }
                catch (System.Exception E) {
                    System.Exception error = E;
                    throw new System.Exception((mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + ("\r" + ("\n" + error.Message))));
                }
            }
            finally {
                // Frees the temporary list on every exit.
                vChampReportList.Free();
            }
        }
        
        /// <summary>
        /// Writes one legend cell for each displayed alert of each checked field, starting at
        /// aRange's top-left cell. Each cell gets the alert's own format, when formatting is on,
        /// and a formula built for the chosen disposition. vNaturalBas is the running offset of the
        /// next cell.
        /// </summary>
        public void FormaterAlerte(
                    mrFormatCellule.TmrTableur aTableur, 
                    mrFormatCellule.TmrRange aRange, 
                    mrConstante.TDispositionFiltreRupture aDisposition) {
            int vLoop;
            mrChampReport.TmrChampReportList vChampReportList = default(mrChampReport.TmrChampReportList);
            int vNaturalBas;
            int vLigne;
            int vCol;
            // The first legend cell comes after the CountAfficherFiltreRuptureAlerte(false) cells
            // already counted, so the offset starts at that count.
            vNaturalBas = CountAfficherFiltreRuptureAlerte(false);
            vLigne = aRange.GetIndexLigne();
            vCol = aRange.GetIndexColonne();
            // Picks the field list that matches the report type: indicators for a table, listing
            // fields or cell fields.
            switch (FEtatType) {
                case mrConstante.TReportType.etTableau:
                    vChampReportList = FmrChampIndicateurList;
                    break;
                case mrConstante.TReportType.etListing:
                    vChampReportList = FmrChampListingList;
                    break;
                case mrConstante.TReportType.etCellule:
                    vChampReportList = FmrChampCelluleList;
                    break;
            }
            // dfrLibelleSurValeur places the cells along the row. The two dfrLibelleGauche
            // dispositions place them down the column with the same code, and differ only in the
            // disposition passed to the formula builder.
            switch (aDisposition) {
                case mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur:
                    
                    // Order is field by field, then alert 1, 2 and 3. With a starting count of 2,
                    // field A showing alerts 1 and 3, and field B showing alert 2, the cells land
                    // at offsets 2, 3 and 4.
                    for (vLoop = 0; (vLoop <= (vChampReportList.Count - 1)); vLoop++) {
                        if (vChampReportList[vLoop].IsChecked) {
                            if ((vChampReportList[vLoop].Alerte1.IsActif && vChampReportList[vLoop].Alerte1.IsAfficher)) {
                                // Row stays at vLigne and the column moves right by the running
                                // offset.
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, vLigne, (vCol + vNaturalBas), 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte1.Format, true, true, true);
                                }
                                // The text is built by ClassSyntaxerAlerte, found through
                                // aTableur's runtime class. It is given the owner cast to
                                // TmrProjet, the language, the alert, the disposition and the
                                // field label. A non-project owner makes the cast throw.
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte1, aDisposition, vChampReportList[vLoop].Libelle), true);
                                // The offset moves on only when a cell has been written, so hidden
                                // or inactive alerts leave no gap.
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte2.IsActif && vChampReportList[vLoop].Alerte2.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, vLigne, (vCol + vNaturalBas), 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte2.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte2, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte3.IsActif && vChampReportList[vLoop].Alerte3.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, vLigne, (vCol + vNaturalBas), 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte3.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte3, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                        }
                    }
                    break;
                case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules:
                    
                    // Column stays at vCol and the row moves down by the running offset.
                    for (vLoop = 0; (vLoop <= (vChampReportList.Count - 1)); vLoop++) {
                        if (vChampReportList[vLoop].IsChecked) {
                            if ((vChampReportList[vLoop].Alerte1.IsActif && vChampReportList[vLoop].Alerte1.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte1.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte1, aDisposition, vChampReportList[vLoop].Libelle), true);
                                // One row further down for the next displayed alert.
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte2.IsActif && vChampReportList[vLoop].Alerte2.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte2.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte2, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte3.IsActif && vChampReportList[vLoop].Alerte3.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte3.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte3, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                        }
                    }
                    break;
                // Same downward layout as the two-cell case. The formula builder receives this
                // disposition value.
                case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule:
                    
                    for (vLoop = 0; (vLoop <= (vChampReportList.Count - 1)); vLoop++) {
                        if (vChampReportList[vLoop].IsChecked) {
                            if ((vChampReportList[vLoop].Alerte1.IsActif && vChampReportList[vLoop].Alerte1.IsAfficher)) {
                                // Each displayed alert takes the next row below vLigne.
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte1.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte1, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte2.IsActif && vChampReportList[vLoop].Alerte2.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte2.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte2, aDisposition, vChampReportList[vLoop].Libelle), true);
                                vNaturalBas = (vNaturalBas + 1);
                            }
                            if ((vChampReportList[vLoop].Alerte3.IsActif && vChampReportList[vLoop].Alerte3.IsAfficher)) {
                                FmrFormatReportArray[22].mrRange.SelectionnerRange(aTableur, (vLigne + vNaturalBas), vCol, 1, 1, true);
                                if ((FFormatage == TFormatageType.fAffecter) || (FFormatage == TFormatageType.fAffecterUneFois)) {
                                    FmrFormatReportArray[22].mrRange.AffecterFormatALaRange(aTableur, vChampReportList[vLoop].Alerte3.Format, true, true, true);
                                }
                                FmrFormatReportArray[22].mrRange.AffecterFormule((Elrevia.Delphi.Units.System.GetMetaFromObject(aTableur) as mrFormatCellule.TmrTableur.TmrTableurMetaclass).ClassSyntaxerAlerte(((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))), GetmrLangue(), vChampReportList[vLoop].Alerte3, aDisposition, vChampReportList[vLoop].Libelle), true);
                                // The offset also carries on into the next checked field, so the
                                // fields' alerts stack with no break.
                                vNaturalBas = (vNaturalBas + 1);
                            }
                        }
                    }
                    break;
            }
        }
    }
}
