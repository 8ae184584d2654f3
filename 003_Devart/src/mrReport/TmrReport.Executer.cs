/*
 * Runs a stored report into a spreadsheet and re-runs lists of reports already placed in sheets.
 * Executer resets per-run state on a first run, then picks the target cell and gathers filter
 * values from combos, invites and zones. It builds an array of result blocks with CreerReport,
 * clears the old area with Effacer, and writes each block at a position advanced according to
 * which break field changed from the previous block. Every range, cell and block it owns is
 * released in one finally. ClassMAJReportList walks a per-sheet list of report addresses and hands
 * each sheet to RunReportsOnCells, and ClassMAJReportWorksheet builds that list for one sheet and
 * delegates to it.
 */
namespace mrReport
{
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Math = Elrevia.Vcl.Units.Math;

using mrCommun;
using mrFormatCellule;
using mrProjet;
using mrConstante;
using mrRangeWeb;
using mrResourceString;
using mrFiltreReport;
using mrMoteurDimension;

[Elrevia.Delphi.TUnitNameAttribute("mrReport")]
public partial class TmrReport : mrModele.TmrOwnerFormule
{
    /// <summary>
    /// aIsMAJ marks an update of an existing report. When it is true the method skips the state
    /// reset, the progress message, SupprimerSheetSauvegarde, the zoom reset,
    /// MakeUniqueInviteLabels and the closing of the connection. When aCelluleExecution is null the
    /// active cell is used and released at the end; a cell passed in by the caller is never
    /// released here.
    /// </summary>
    public void Executer(TmrTableur aTableur, TmrRange aCelluleExecution, bool aIsMAJ, bool aIsAfficherPatience)
    {
        // Holder is built with default(...) and then has a field assigned, so CellHolder must be a
        // value type. It goes by ref to MakeUniqueInviteLabels, so any field that method changes
        // is seen by every later step.
        CellHolder Holder = default(CellHolder);
        // aMAD stays null until CreerReport returns, which is why both loops over it guard the
        // length with a null check.
        TmrTableauSimple[] aMAD = default(mrMoteurDimension.TmrTableauSimple[]);
        Holder.aTableur = aTableur;
        int I;
        TmrFeuille tmpFeuille;
		int ColonneEC, LigneEC, HauteurMax, l, c, Ligne;
        TRuptureType RTmp;
        TmrRange ACopie1, ACopie2;
        TRuptureType RType = TRuptureType.rLigne;
        TmrFiltreReportList LFiltre;
        bool Figee;
        TmrFiltreReportList FRLTMP;

        // On a first run only, the chart, pivot and slicer names are cleared, the combo filters'
        // Liste1 and Liste2 are emptied, and both sparkline settings are either created or put
        // back to their defaults.
        if (!aIsMAJ)
        {
            FNomGraphe = "";
            FNomTCD = "";
            FNomSlicerList.Clear();

            FRLTMP = new TmrFiltreReportList();
            RemplirFiltreComboList(true, FRLTMP, true, true, false);

            for (I = 0; I <= FRLTMP.Count - 1; I++)
            {
                FRLTMP[I].Liste1 = "";
                FRLTMP[I].Liste2 = "";
            }
            FRLTMP.Free();

            if (FSparklineProprieteColonne == null)
                FSparklineProprieteColonne = new TmrSparkline();
            else
                FSparklineProprieteColonne.MettreParDefaut();

            if (FSparklineProprieteLigne == null)
                FSparklineProprieteLigne = new TmrSparkline();
            else
                FSparklineProprieteLigne.MettreParDefaut();
        }

        // Runs on both paths because FmrChampRuptureTrieeList is read later to choose the layout
        // type and the sheet of each block.
        RemplirChampRuptureTrieeList();

        // Set before the try so the finally block can tell which ranges were actually obtained,
        // even after an early return or an exception.
        ACopie1 = null;
        ACopie2 = null;

        if (!aIsMAJ && aIsAfficherPatience && mrReport.Units.mrReport.mrReport_OnExecuter != null)
            mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_InsertionReport, false);

        Holder.aTableur.Figer();
        try
        {
            // For a spreadsheet type other than the two handled cases the switch does nothing, and
            // control goes straight to the finally block.
            if (Holder.aTableur.HasCelluleActive() == false)
                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                {
                    case TTableurType.tExcel: ClassMessageErreur(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL, "", true); break;
                    case TTableurType.tOpenOffice: ClassMessageErreur(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo, "", true); break;
                }
            else
            {
                // ExceptionDetail is caught before Exception so that its Detail survives into the
                // rethrown error. Other exceptions keep only their message text, prefixed with the
                // resource string. The same two-level wrapping is repeated around each later
                // stage.
                try
                {
                    if (aCelluleExecution == null)
                        Holder.aCellule = Holder.aTableur.GetCelluleActive();
                    else
                        Holder.aCellule = aCelluleExecution;
                }
                catch (ExceptionDetail E)
                {
                    throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ImpTrouverCelluleActive + "\r\n" + E.Message, E.Detail);
                }
                catch (Exception E)
                {
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ImpTrouverCelluleActive + "\r\n" + E.Message);
                }
                Figee = Holder.aTableur.IsFiged();
                // The active cell can exist yet GetCelluleActive can still yield null, so the
                // target cell is checked again after it has been resolved.
                if (Holder.aCellule == null)
                    switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                    {
                        case TTableurType.tExcel: ClassMessageErreur(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL, "", true); break;
                        case TTableurType.tOpenOffice: ClassMessageErreur(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo, "", true); break;
                    }
                else
                {
                    Holder.aTableur.ActiverFeuilleEC();

                    if (FIsForcerCalcul)
                        Holder.aTableur.ForcerCalcul();

                    // && binds tighter than ||, so this reads (aIsMAJ &&
                    // HasCombo(true,false,false)) || HasCombo(true,false,true). On a first run
                    // only the second call decides.
                    if (aIsMAJ && HasCombo(true, false, false) || HasCombo(true, false, true))
                    {
                        // The two Messenger product types do not read dropdown values. Instead,
                        // each combo filter's Valeur1 is reduced to the single value
                        // Valeur1ParDefaut and Valeur2 is set to Valeur2ParDefaut.
                        if (mrProjet.Units.mrProjet.QuelProduit != TProduitType.pMessenger && mrProjet.Units.mrProjet.QuelProduit != TProduitType.pMessengerRunWin)
                            Holder.aTableur.RecupererValeurDropDown(this, true);
                        else
                        {
                            LFiltre = new TmrFiltreReportList();
                            RemplirFiltreComboList(true, LFiltre, true, false, false);

                            for (I = 0; I <= LFiltre.Count - 1; I++)
                            {
                                LFiltre[I].Valeur1.Clear();
                                LFiltre[I].Valeur1.Add(LFiltre[I].Valeur1ParDefaut);
                                LFiltre[I].Valeur2 = LFiltre[I].Valeur2ParDefaut;
                            }
                            LFiltre.Free();
                        }
                    }

                    if (aIsMAJ && HasCombo(false, false, false) || HasCombo(false, false, true))
                    {
                        // Uses the order of the product enum rather than equality. Products
                        // ordered before pMessenger, or at pWeb and after, read the dropdowns,
                        // while everything from pMessenger up to just before pWeb falls back to
                        // defaults.
                        if (mrProjet.Units.mrProjet.QuelProduit < TProduitType.pMessenger || mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pWeb)
                            Holder.aTableur.RecupererValeurDropDown(this, false);
                        else
                        {
                            LFiltre = new TmrFiltreReportList();
                            RemplirFiltreComboList(false, LFiltre, true, false, false);

                            for (I = 0; I <= LFiltre.Count - 1; I++)
                            {
                                LFiltre[I].Valeur1.Clear();
                                LFiltre[I].Valeur1.Add(LFiltre[I].Valeur1ParDefaut);
                                LFiltre[I].Valeur2 = LFiltre[I].Valeur2ParDefaut;
                            }
                            LFiltre.Free();
                        }
                    }

                    // These reads of invite, zone, calculated-field, symbol, web-alert,
                    // fixed-field and podium values all happen before CreerReport builds the
                    // result blocks.
                    if (HasInvite(true, false, true))
                        Holder.aTableur.RecupererValeurInvite(this, true);

                    if (HasInvite(false, false, true))
                        Holder.aTableur.RecupererValeurInvite(this, false);

                    if (HasZone(true))
                        RecupererValeurZoneFiltreZone(Holder.aTableur, true, Holder.aCellule);

                    if (HasZone(false))
                        RecupererValeurZoneFiltreZone(Holder.aTableur, false, Holder.aCellule);

                    if (HasChampCalculeAvecZone())
                        RecupererValeurZoneChampCalcule(Holder.aTableur, Holder.aCellule);

                    if (HasSymboleBuilderAvecZone())
                        RecupererValeurZoneSymbole(Holder.aTableur, Holder.aCellule);

                    if (HasAlerteWebAvecZone())
                        RecupererValeurZoneAlerteWeb(Holder.aTableur, Holder.aCellule);

                    if (HasChampFixerSurZone())
                        Holder.aTableur.RecupererValeurZoneChampFixerSurZone(this);

                    if (HasPodiumAvecZone())
                        RecupererValeurZonePodium(Holder.aTableur, Holder.aCellule);

                    // Products in the pMessenger..pWeb range, or any report with FIsVider set,
                    // reset every invite filter (both lists go into one LFiltre) to its defaults.
                    // Otherwise the sheet is taken out of the Figer state around
                    // MakeUniqueInviteLabels, which runs only on a first run, and Figer is
                    // restored after it.
                    if (HasInvite(true, true, false) || HasInvite(false, true, false))
                    {
                        if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.pMessenger && mrProjet.Units.mrProjet.QuelProduit < TProduitType.pWeb || FIsVider)
                        {
                            LFiltre = new TmrFiltreReportList();
                            RemplirFiltreInviteList(true, LFiltre, true, true, false);
                            RemplirFiltreInviteList(false, LFiltre, true, true, false);

                            for (I = 0; I <= LFiltre.Count - 1; I++)
                            {
                                LFiltre[I].Valeur1.Clear();
                                LFiltre[I].Valeur1.Add(LFiltre[I].Valeur1ParDefaut);
                                LFiltre[I].Valeur2 = LFiltre[I].Valeur2ParDefaut;
                            }
                            LFiltre.Free();
                        }
                        else
                        {
                            Holder.aTableur.Defiger();
                            if (!aIsMAJ)
                                MakeUniqueInviteLabels(this, ref Holder);
                            Holder.aTableur.Figer();
                        }
                    }

                    try
                    {
                        // If the run was cancelled during creation the method returns here, and
                        // the finally block still releases whatever blocks were returned.
                        aMAD = CreerReport(true);
                        if (ClassGetIsAnnuled(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory))
                            return;
                    }
                    catch (ExceptionDetail E)
                    {
                        throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationReport + "\r\n" + E.Message, E.Detail);
                    }
                    catch (Exception E)
                    {
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationReport + "\r\n" + E.Message);
                    }

                    if (mrReport.Units.mrReport.mrReport_OnExecuter != null)
                        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                        {
                            case TTableurType.tExcel: mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_EcritureDansXL, false); break;
                            case TTableurType.tOpenOffice: mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_EcritureDansOOo, false); break;
                        }

                    if (!aIsMAJ)
                        Holder.aTableur.SupprimerSheetSauvegarde((TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this));

                    try
                    {
                        // With break fields, Effacer gets -1 for both sizes. Without them it gets
                        // the first block's height and width, and one extra row when FIsHorodate
                        // is set, so a 10-row block clears 11 rows. That branch reads aMAD[0], so
                        // it needs CreerReport to have returned at least one block.
                        if (GetHasRupture())
                            ACopie1 = Holder.aTableur.Effacer(Holder.aCellule, aIsMAJ, FmrChampRuptureList.HasChecked, FIsExecuterAvecGraphe, true, FIsVider, FmrChampListingList, new TSetProprieteReport(SetProprieteReport), FIsAjoutSupprLigne, FIsAjoutSupprColonne, -1, -1);
                        else
                            ACopie1 = Holder.aTableur.Effacer(Holder.aCellule, aIsMAJ, FmrChampRuptureList.HasChecked, FIsExecuterAvecGraphe, !FHasTCD, FIsVider, FmrChampListingList, new TSetProprieteReport(SetProprieteReport), FIsAjoutSupprLigne, FIsAjoutSupprColonne, aMAD[0].GetHauteur(true) + Math.IfThen(FIsHorodate, 1, 0), aMAD[0].GetLargeur(true));
                    }
                    catch (ExceptionDetail E)
                    {
                        throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrEffacementReport + "\r\n" + E.Message, E.Detail);
                    }
                    catch (Exception E)
                    {
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrEffacementReport + "\r\n" + E.Message);
                    }

                    if (!aIsMAJ)
                        FConfigurationZoom = "";

                    // RType takes the type of the first sorted break field that is not a sheet
                    // break. If there is none, it keeps its initial value rLigne. It decides
                    // whether blocks are laid out down the sheet or across it.
                    for (I = 0; I <= FmrChampRuptureTrieeList.Count - 1; I++)
                        if (FmrChampRuptureTrieeList[I].TypeRupture != TRuptureType.rFeuille)
                        {
                            RType = FmrChampRuptureTrieeList[I].TypeRupture;
                            break;
                        }

                    // c and Ligne are the origin of the report as returned by Effacer. Later
                    // position resets and the isAtRow/isAtColumn flags passed to Ecrire compare
                    // against them.
                    c = ACopie1.GetIndexColonne();
                    Ligne = ACopie1.GetIndexLigne();
                    try
                    {
                        // When combos are written into the sheet, FIsComboDansRequete is false
                        // while AfficherCombo runs, and it is set back to true only if this step
                        // finishes without returning.
                        if (HasCombo(true, true, false))
                        {
                            FIsComboDansRequete = false;
                            tmpFeuille = Holder.aTableur.GetFeuilleEC();
                            Holder.aTableur.SauvegarderFeuille(tmpFeuille, FIsVider);
                            tmpFeuille.Liberer();

                            if (Holder.aTableur.AfficherCombo(this, c, Ligne, aIsMAJ) == false)
                                return;
                            // The report is pushed below the combo area: two rows per combo,
                            // capped at FNombreLignePourComboBox, plus one. With 3 combos and a
                            // cap of 5 this is 3*2+2-1 = 7 rows, so a start at row 4 becomes row
                            // 11.
                            Ligne = Ligne + (Math.Min(CountComboNouvelle(true), FNombreLignePourComboBox) * 2) + 2 - 1;
                        }
                    }
                    catch (ExceptionDetail E)
                    {
                        throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrEcritureCombo + "\r\n" + E.Message, E.Detail);
                    }
                    catch (Exception E)
                    {
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrEcritureCombo + "\r\n" + E.Message);
                    }
                    FIsComboDansRequete = true;

                    // ColonneEC and LigneEC are the write cursor. HauteurMax holds the tallest
                    // block in the current row band, and l holds the widest block in the current
                    // column band. Both grow after each write and are consumed when a break moves
                    // the cursor.
                    ColonneEC = c;
                    LigneEC = Ligne;
                    HauteurMax = 0;
                    l = 0;
                    FLargeurGrapheRupture = 0;
                    FHauteurGrapheRupture = 0;

                    // ACopie2 is passed to every Ecrire and Graphe call and is released in the
                    // finally block.
                    ACopie2 = new TmrRangeWeb();

                    for (I = 0; I <= (aMAD != null ? aMAD.Length : 0) - 1; I++)
                    {
                        if (I == 0)
                        {
                            // The first block only selects its sheet when sheet breaks exist.
                            // Later sheet breaks select the sheet with the second argument set to
                            // true.
                            if (FmrChampRuptureTrieeList.CountRuptureFeuille > 0)
                                Holder.aTableur.SelectionnerFeuille(JoinRuptureSheetNames(this, aMAD[I]), false);
                        }
                        else
                        {
                            // Placement depends on the type of the first break field whose value
                            // differs between the previous block and this one.
                            RTmp = DonnerPremierChampRuptureChangeOccurence(aMAD[I - 1], aMAD[I]).TypeRupture;
                            switch (RTmp)
                            {
                                // In a row layout, the cursor returns to column c and moves down
                                // by HauteurMax, plus one row for the label-over-value or
                                // value-over-label dispositions and one more with FIsHorodate. For
                                // example, HauteurMax 12 with both extras adds 14. In a column
                                // layout, the cursor instead moves down past the previous block or
                                // its graph, then by the filter-label rows (or 3) and
                                // DistanceHauteurRupture, without resetting the column.
                                case TRuptureType.rLigne:
                                    if (RType == mrConstante.TRuptureType.rLigne)
                                    {
                                        ColonneEC = c;
                                        LigneEC = LigneEC + HauteurMax + Math.IfThen(FDispositionFiltreRupture == TDispositionFiltreRupture.dfrLibelleSurValeur || FDispositionFiltreRupture == TDispositionFiltreRupture.dfrValeurSurLibelle, 1, 0) + Math.IfThen(FIsHorodate, 1, 0);
                                        HauteurMax = 0;
                                    }
                                    else
                                    {
                                        LigneEC = LigneEC + Math.Max(aMAD[I - 1].GetHauteur(true), FHauteurGrapheRupture) + Math.IfThen(FDispositionFiltreRupture == TDispositionFiltreRupture.dfrLibelleSurValeur || FDispositionFiltreRupture == TDispositionFiltreRupture.dfrValeurSurLibelle, CountAfficherFiltreRuptureAlerte(true) + 1, 3) + DistanceHauteurRupture;
                                    }
                                    break;
                                // In a column layout, the row returns to Ligne and the column
                                // advances by the band width l, which is then zeroed. In a row
                                // layout, the column advances past the previous block and its
                                // graph, or past the filter labels for label-over-value, then by
                                // DistanceLargeurRupture.
                                case TRuptureType.rColonne:
                                    if (RType == TRuptureType.rColonne)
                                    {
                                        LigneEC = Ligne;
                                        ColonneEC = ColonneEC + l;
                                        l = 0;
                                    }
                                    else
                                    {
                                        ColonneEC = ColonneEC + Math.Max(aMAD[I - 1].GetLargeur(true) + FLargeurGrapheRupture, Math.IfThen(FDispositionFiltreRupture == TDispositionFiltreRupture.dfrLibelleSurValeur, CountAfficherFiltreRuptureAlerte(true), 0)) + DistanceLargeurRupture;
                                    }
                                    break;
                                // A sheet break restarts the cursor and both band sizes at the
                                // report origin on the newly selected sheet.
                                case TRuptureType.rFeuille:
                                    ColonneEC = c;
                                    LigneEC = Ligne;
                                    HauteurMax = 0;
                                    l = 0;
                                    Holder.aTableur.SelectionnerFeuille(JoinRuptureSheetNames(this, aMAD[I]), true);
                                    break;
                            }
                        }

                        try
                        {
                            // The current sheet is saved before every block is written, not just
                            // once.
                            tmpFeuille = Holder.aTableur.GetFeuilleEC();
                            Holder.aTableur.SauvegarderFeuille(tmpFeuille, FIsVider);
                            tmpFeuille.Liberer();

                            // When Ecrire returns false the sheet is put back into the Figer
                            // state, the web spreadsheet factory is marked as cancelled, and the
                            // method returns. The finally block still releases all objects.
                            if (Holder.aTableur.Ecrire(this, aMAD[I], LigneEC, ColonneEC, ACopie2, I == 0, LigneEC == Ligne, ColonneEC == c) == false)
                            {
                                if (Holder.aTableur.IsFiged() == false)
                                    Holder.aTableur.Figer();

                                TmrTableurWeb.TableurWebFactory.tableurWebFactoryInstance.ClassAnnuler();
                                return;
                            }
                            if (Holder.aTableur.IsFiged() == false)
                                Holder.aTableur.Figer();

                            // Graphs are drawn per block, only for table reports run with
                            // FIsExecuterAvecGraphe.
                            if (FEtatType == TReportType.etTableau && FIsExecuterAvecGraphe)
                                Holder.aTableur.Graphe(this, aIsMAJ, ACopie2, false);
                        }
                        catch (ExceptionDetail E)
                        {
                            throw new ExceptionDetail((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tExcel ? mrResourceString.Units.mrResourceString.rs_ErrEcritureXL : mrResourceString.Units.mrResourceString.rs_ErrEcritureOOo) + "\r\n" + E.Message, E.Detail);
                        }
                        catch (Exception E)
                        {
                            throw new Exception((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tExcel ? mrResourceString.Units.mrResourceString.rs_ErrEcritureXL : mrResourceString.Units.mrResourceString.rs_ErrEcritureOOo) + "\r\n" + E.Message);
                        }

                        // Band sizes grow after each write. With label-over-value, a block 8 rows
                        // high with no graph and DistanceHauteurRupture 1 gives 8+1+3 = 12 rows.
                        // The two label-left dispositions add the count of displayed break filters
                        // instead. Any other disposition leaves HauteurMax and l unchanged.
                        if (CountAfficherFiltreRuptureAlerte(true) > 0)
                            switch (FDispositionFiltreRupture)
                            {
                                case TDispositionFiltreRupture.dfrLibelleSurValeur:
                                    HauteurMax = Math.Max(HauteurMax, Math.Max(aMAD[I].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + 3);
                                    l = Math.Max(Math.Max(l, aMAD[I].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), CountAfficherFiltreRuptureAlerte(true) + DistanceLargeurRupture);
                                    break;
                                case TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules:
                                    HauteurMax = Math.Max(HauteurMax, Math.Max(aMAD[I].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + CountAfficherFiltreRuptureAlerte(true));
                                    l = Math.Max(Math.Max(l, aMAD[I].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), 1);
                                    break;
                                case TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule:
                                    HauteurMax = Math.Max(HauteurMax, Math.Max(aMAD[I].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture + CountAfficherFiltreRuptureAlerte(true));
                                    l = Math.Max(Math.Max(l, aMAD[I].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), 0);
                                    break;
                            }
                        else
                        {
                            // Without displayed break filters, the height is the block or graph
                            // height plus the gap. The width is at least DistanceLargeurRupture,
                            // since the filter count added to it is zero.
                            HauteurMax = Math.Max(HauteurMax, Math.Max(aMAD[I].GetHauteur(true), FHauteurGrapheRupture) + DistanceHauteurRupture);
                            l = Math.Max(Math.Max(l, aMAD[I].GetLargeur(true) + FLargeurGrapheRupture + DistanceLargeurRupture), CountAfficherFiltreRuptureAlerte(true) + DistanceLargeurRupture);
                        }
                    }

                    // Drill levels are closed only for tables, rows before columns.
                    if (FEtatType == TReportType.etTableau && CountDrillUpLigne() != 0)
                        FmrFormatReportArray[8].mrRange.FermerDrill(true, CountDrillUpLigne());

                    if (FEtatType == TReportType.etTableau && CountDrillUpColonne() != 0)
                        FmrFormatReportArray[8].mrRange.FermerDrill(false, CountDrillUpColonne());

                    // The sheet of the starting cell is activated again only when the report has
                    // neither a pivot table nor a side pivot table.
                    if (FHasTCD == false && FIsTCDACote == false)
                        Holder.aTableur.ActiverFeuille(Holder.aCellule);
                }
            }
        }
        finally
        {
            // Only a cell obtained from GetCelluleActive is released here, because
            // aCelluleExecution belongs to the caller.
            if (aCelluleExecution == null && Holder.aCellule != null)
                Holder.aCellule.Liberer();

            if (ACopie1 != null)
                ACopie1.Liberer();

            // The connection is closed only on a first run that was not cancelled, and only when
            // it reports IsDoitFermerConnexion.
            if (!aIsMAJ && GetConnexion() != null && GetConnexion().IsDoitFermerConnexion() && ClassGetIsAnnuled(Elrevia.Delphi.Units.System.ClassTypeOf(this) as TmrReportFactory) == false)
                GetConnexion().FermerConnexion();

            // Elements may be null, so each is checked before it is released.
            for (I = 0; I <= (aMAD != null ? aMAD.Length : 0) - 1; I++)
                if (aMAD[I] != null)
                    aMAD[I].Liberer();

            if (ACopie2 != null)
                ACopie2.Liberer();
        }
    }

    /// <summary>
    /// Each entry of aslReportAMAJ is either "sheet=addresses" or a bare sheet name. For a bare
    /// name, the report addresses are read from the sheet itself. Reports are re-run sheet by
    /// sheet, and connections that ask to be closed are closed once at the end.
    /// </summary>
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static void ClassMAJReportList(TmrReportFactory Self, TmrTableur aTableur, TmrProjet aProjetOwner, TStringList aslReportAMAJ, bool aIsVider, TLabel aLabelTempsRestant = null)
    {
        // aTB carries the loop index and flags into RunReportsOnCells by ref. IsTermine is checked
        // at the top of each iteration, so a change there stops the loop at the next entry. That
        // return skips closing the connections and reactivating the starting sheet, but the outer
        // finally still runs.
        SheetUpdateState aTB = new SheetUpdateState();
        aTB.aIsVider = aIsVider;
        aTB.aslReportAMAJ = aslReportAMAJ;
        aTB.aProjetOwner = aProjetOwner;
        aTB.aTableur = aTableur;
        aTB.IsTermine = false;
        TmrFeuille FeuilleExecution;
        bool pasNomFeuille;
        int i;
        TmrFeuille Feuille;

        // One working list is reused for every sheet; its CommaText is replaced on each iteration.
        TStringList slReportAMAJ = new TStringList();
        mrReport.Units.mrReport.InitialiserSLReportAMaj(slReportAMAJ);

        aTableur.Figer();
        FeuilleExecution = aTableur.GetFeuilleEC();
        try
        {
            aTableur.SupprimerSheetSauvegarde(aTB.aProjetOwner);

            TDateTime d = SysUtils.Now();

            for (aTB.i = 0; aTB.i <= aTB.aslReportAMAJ.Count - 1; aTB.i++)
            {
                if (aTB.IsTermine)
                    return;
                // An entry with no name part is a bare sheet name, so the whole string is used as
                // the sheet name.
                pasNomFeuille = string.IsNullOrEmpty(aTB.aslReportAMAJ.get_Names(aTB.i));
                if (pasNomFeuille)
                    aTB.NomFeuille = aTB.aslReportAMAJ.get_Strings(aTB.i);
                else
                    aTB.NomFeuille = aTB.aslReportAMAJ.get_Names(aTB.i);
                Feuille = aTableur.GetFeuille(aTB.NomFeuille);
                try
                {
                    if (Feuille == null)
                        ClassMessageErreur(Self, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FeuilleInexistante, new object[] { aTB.NomFeuille }), "", true);
                    else
                    {
                        if (pasNomFeuille)
                        {
                            aTableur.GetAdresseReportDUneFeuille(slReportAMAJ, Feuille);
                            // GetAdresseReportDUneFeuille fills the list keyed by sheet name, and
                            // the value for this sheet is then split into the working list.
                            slReportAMAJ.CommaText = slReportAMAJ.get_Values(aTB.NomFeuille);
                        }
                        else
                            slReportAMAJ.CommaText = aTB.aslReportAMAJ.get_Values(aTB.NomFeuille);

                        RunReportsOnCells(ref aTB, Self, Feuille, slReportAMAJ);

                        // The remaining-time estimate scales the elapsed time per finished entry
                        // by the entries left, plus half a second. It is skipped at index 0 to
                        // avoid dividing by zero. With 4 entries and 10 s elapsed at index 2, the
                        // estimate is 10*(4-2+1)/2 = 15 s.
                        if (aLabelTempsRestant != null && aTB.i != 0)
                            aLabelTempsRestant.Caption = mrResourceString.Units.mrResourceString.rs_TempRestantEstime + SysUtils.FormatDateTime(" hh:nn:ss", ((SysUtils.Now() - d) * (aTB.aslReportAMAJ.Count - aTB.i + 1) / aTB.i) + mrConstante.Units.mrConstante.cUneDemiSeconde);

                        // On indexes 0, 10, 20 and so on, the sheet leaves and re-enters the Figer
                        // state between entries.
                        if (aTB.i % 10 == 0)
                        {
                            aTableur.Defiger();
                            aTableur.Figer();
                        }
                    }
                }
                finally
                {
                    // Runs even when an entry fails, so the UI keeps updating and each fetched
                    // sheet is released.
                    Forms.Application.ProcessMessages();
                    if (Feuille != null)
                        Feuille.Liberer();
                }
            }

            for (i = 0; i <= aTB.aProjetOwner.mrConnSourceList.Count - 1; i++)
                if (aTB.aProjetOwner.mrConnSourceList[i].IsDoitFermerConnexion())
                    aTB.aProjetOwner.mrConnSourceList[i].FermerConnexion();

            // Returns to the sheet that was current when the update started. The finally block
            // releases that sheet object.
            aTableur.ActiverFeuille(FeuilleExecution);
        }
        finally
        {
            FeuilleExecution.Liberer();
            slReportAMAJ.Free();
        }
    }

    /// <summary>
    /// Collects every report address on the named sheet and re-runs them through
    /// ClassMAJReportList, with aIsVider false and no time label.
    /// </summary>
    [Elrevia.Delphi.TMethodAttribute(4)]
    public static void ClassMAJReportWorksheet(TmrReportFactory Self, TmrTableur aTableur, TmrProjet aProjetOwner, string aNomFeuille)
    {
        TStringList slAdresseReport = new TStringList();
        mrReport.Units.mrReport.InitialiserSLReportAMaj(slAdresseReport);

        TmrFeuille Feuille = aTableur.GetFeuille(aNomFeuille);
        try
        {
            aTableur.GetAdresseReportDUneFeuille(slAdresseReport, Feuille);
        }
        finally
        {
            Feuille.Liberer();
        }
        ClassMAJReportList(Self, aTableur, aProjetOwner, slAdresseReport, false, null);
        slAdresseReport.Free();
    }
}
}
