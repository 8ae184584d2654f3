/*
 * Builds the header block that sits above a report's data. It holds one entry for each shown
 * filter, two for a between-style filter, one for each shown rupture field with its current value,
 * and one for each displayed alert threshold. The method first gathers three temporary lists from
 * the report's rupture fields, filters and alert-bearing fields, and removes the entries that are
 * not to be shown. If nothing remains, it returns with both outputs null. Otherwise
 * FDispositionFiltreRupture picks a layout and QuelTableur() picks a target, which together decide
 * whether a variant array or a TmrTableauSimple is created and how it is sized. Entries are then
 * written in a fixed order (filters, rupture values, alerts) with one running counter, and the
 * temporary lists are freed at the end.
 */
using System;
using Elrevia.Delphi;
using mrConstante;
using mrFiltreReport;
using mrChampReport;
using mrProjet;
using mrMoteurDimension;
using mrModele;

namespace mrReport
{
    /// <summary>
    /// Report component, owned by a TmrProjet. This part builds the filter, rupture and alert
    /// header block for spreadsheet or web output.
    /// </summary>
    [TUnitName("mrReport")]
    public partial class TmrReport : TmrOwnerFormule
    {
        /// <summary>
        /// Element type code handed to every VarArrayCreate call in this method.
        /// </summary>
        private const int cVarVariant = 12;

        /// <summary>
        /// Builds the header that lists active filters, current rupture values and shown alert
        /// thresholds. It fills either aTabValeur (Excel, OpenOffice) or aTabCellule (web) in the
        /// layout chosen by FDispositionFiltreRupture. aTableau supplies the rupture values.
        /// </summary>
        public void /* procedure */ CreerVariantFiltreRuptureAlerte([Elrevia.Vcl.Variant] out object aTabValeur, out TmrTableauSimple aTabCellule, [System.Runtime.InteropServices.In] TmrTableauSimple aTableau)
        {
            // One index is shared by every loop in the method. Each for statement reassigns it at
            // its start, so no loop relies on the value another loop left behind.
            int i = 0;
            // Collects the filters of this report and, for a multi-report, those of its
            // sub-reports. Entries whose IsAfficher is false are removed before anything is
            // written.
            TmrFiltreReportList LmrFiltreList = default(TmrFiltreReportList);
            // Holds the rupture fields chosen for display, in FmrChampRuptureList order. Each one
            // gives exactly one entry, labelled with the field and valued from aTableau.
            TmrChampReportList LmrChampTrieList = default(TmrChampReportList);
            // Holds the fields of the current report type that have at least one alert both active
            // and displayed. Each field appears once here but can give up to three entries, one
            // for each qualifying alert.
            TmrChampReportList LmrChampAlerteAfficherList = default(TmrChampReportList);
            // Running entry index into whichever output is built. Every layout starts it at zero
            // and advances it after each written entry. The alert loops of the one-cell layout
            // advance it for spreadsheets even where no text is written, so its final value equals
            // the number of entries counted.
            int LCompteur = 0;
            // Receives the translated alert operator text and, in the one-cell layout, the joined
            // alert name. It is assigned only in web branches. The spreadsheet branches never read
            // it.
            string LValeurI18N = null;
            // The owning project is assigned inside the try. It is needed only for the two alert
            // translation calls, NomAlerteI18N and NomOperateurAlerteI18N.
            TmrProjet LmrProjet;
            // Both outputs are cleared first. On every path at most one of them is filled, and on
            // the empty and unknown-layout paths both stay null.
            aTabValeur = null;
            aTabCellule = null;
            // The try starts before the owner cast and before any list is created, so every later
            // step, including a failing cast, leads into the finally block.
            try
            {
                // The owner has to be a TmrProjet. The cast throws otherwise, and that happens
                // before any list is created. The project is only used to translate alert names
                // and operators.
                LmrProjet = (TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this);
                // The three working lists are created here and are owned by this method alone.
                // None of them is handed to the outputs or to the caller, which is why the finally
                // block can free them unconditionally once the outputs are built.
                LmrChampTrieList = new TmrChampReportList();
                LmrFiltreList = new TmrFiltreReportList();
                LmrChampAlerteAfficherList = new TmrChampReportList();
                // Every layout writes its first entry at index zero and then counts up without
                // gaps.
                LCompteur = 0;
                LmrChampTrieList.Clear();
                // Only rupture fields that are both checked and flagged IsAfficherRupture get a
                // row. They keep their order in FmrChampRuptureList.
                for (i = 0; i <= FmrChampRuptureList.Count - 1; i++)
                {
                    // A field that is checked but not flagged IsAfficherRupture, or flagged but
                    // not checked, gives no entry. No rupture value is ever read from aTableau for
                    // it.
                    if (FmrChampRuptureList[i].IsChecked && FmrChampRuptureList[i].IsAfficherRupture)
                    {
                        // The stored item is later looked up with IndexOf in
                        // FmrChampRuptureTrieeList to find which rupture value to read. The object
                        // placed here must therefore be one that the sorted list also holds.
                        LmrChampTrieList.Add(FmrChampRuptureList[i]);
                    }
                }

                // Each call is given the same list, so filter rows follow the order of these
                // calls. First come the where-filters of this report and then those of each
                // sub-report. After them come the having-filters in the same order.
                mrFiltreWhere.GetmrFiltreRecursifList(LmrFiltreList, true, false);

                // Sub-report filters are only gathered for a multi-report. Otherwise only this
                // report's own filters appear.
                if (FIsMultiReport)
                {
                    // The order of FmrSousReportList decides the order of the sub-report filter
                    // entries. Each sub-report appends its where-filters behind those already
                    // gathered.
                    for (i = 0; i <= FmrSousReportList.Count - 1; i++)
                    {
                        FmrSousReportList[i].mrFiltreWhere.GetmrFiltreRecursifList(LmrFiltreList, true, false);
                    }
                }

                // Having-filters are appended only after all where-filters, including those of
                // sub-reports. Every where-filter entry therefore comes before any having-filter
                // entry.
                mrFiltreHaving.GetmrFiltreRecursifList(LmrFiltreList, true, false);

                // The same multi-report test guards the having-filters, so a report that is not a
                // multi-report ignores its sub-reports' having-filters as well as their
                // where-filters.
                if (FIsMultiReport)
                {
                    for (i = 0; i <= FmrSousReportList.Count - 1; i++)
                    {
                        // Each sub-report's having-filters follow this report's having-filters, in
                        // FmrSousReportList order.
                        FmrSousReportList[i].mrFiltreHaving.GetmrFiltreRecursifList(LmrFiltreList, true, false);
                    }
                }

                // This loop walks backwards so that Delete(i) only shifts items that were already
                // visited. Walking forward would skip the item that slides into slot i after each
                // deletion.
                for (i = LmrFiltreList.Count - 1; i >= 0; i--)
                {
                    // IsAfficher is the only test applied to filters here. Their operator, their
                    // Choix and the FIsVider flag play no part in deciding whether they are kept.
                    if (!LmrFiltreList[i].IsAfficher)
                    {
                        // After this loop only displayed filters remain, and their relative order
                        // from the gathering calls is unchanged.
                        LmrFiltreList.Delete(i);
                    }
                }

                // The alert list starts empty, so only fields of the report type picked by
                // FEtatType can contribute alert entries.
                LmrChampAlerteAfficherList.Clear();
                // Alerts are taken from the field list that matches the report type: indicator
                // fields for etTableau, listing fields for etListing, cell fields for etCellule.
                // Any other type gives no alert rows.
                switch (FEtatType)
                {
                    // Example: an indicator field that is checked, with Alerte1 active but hidden
                    // and Alerte2 active and displayed, fails the first test and passes the
                    // second. It is added once and later gives one alert entry.
                    case mrConstante.TReportType.etTableau:
                        for (i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
                        {
                            // The else-if chain adds a field at most once, even when several of
                            // its alerts qualify. The output loops then emit one row per
                            // qualifying alert by testing Alerte1..3 again. Separate ifs here
                            // would list the field twice and duplicate its alert rows.
                            if (FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].Alerte1.IsActif && FmrChampIndicateurList[i].Alerte1.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampIndicateurList[i]);
                            }
                            else if (FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].Alerte2.IsActif && FmrChampIndicateurList[i].Alerte2.IsAfficher)
                            {
                                // Alerte2 is examined only when the Alerte1 test has failed for
                                // this field.
                                LmrChampAlerteAfficherList.Add(FmrChampIndicateurList[i]);
                            }
                            else if (FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].Alerte3.IsActif && FmrChampIndicateurList[i].Alerte3.IsAfficher)
                            {
                                // Alerte3 is examined only when both earlier tests have failed, so
                                // a field whose only shown alert is the third one is still picked
                                // up.
                                LmrChampAlerteAfficherList.Add(FmrChampIndicateurList[i]);
                            }
                        }

                        break;
                    // Listing reports apply the same three tests, in the same order, to
                    // FmrChampListingList.
                    case mrConstante.TReportType.etListing:
                        for (i = 0; i <= FmrChampListingList.Count - 1; i++)
                        {
                            if (FmrChampListingList[i].IsChecked && FmrChampListingList[i].Alerte1.IsActif && FmrChampListingList[i].Alerte1.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampListingList[i]);
                            }
                            else if (FmrChampListingList[i].IsChecked && FmrChampListingList[i].Alerte2.IsActif && FmrChampListingList[i].Alerte2.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampListingList[i]);
                            }
                            else if (FmrChampListingList[i].IsChecked && FmrChampListingList[i].Alerte3.IsActif && FmrChampListingList[i].Alerte3.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampListingList[i]);
                            }
                        }

                        break;
                    // Cell reports apply the same three tests to FmrChampCelluleList.
                    case mrConstante.TReportType.etCellule:
                        for (i = 0; i <= FmrChampCelluleList.Count - 1; i++)
                        {
                            if (FmrChampCelluleList[i].IsChecked && FmrChampCelluleList[i].Alerte1.IsActif && FmrChampCelluleList[i].Alerte1.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampCelluleList[i]);
                            }
                            else if (FmrChampCelluleList[i].IsChecked && FmrChampCelluleList[i].Alerte2.IsActif && FmrChampCelluleList[i].Alerte2.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampCelluleList[i]);
                            }
                            else if (FmrChampCelluleList[i].IsChecked && FmrChampCelluleList[i].Alerte3.IsActif && FmrChampCelluleList[i].Alerte3.IsAfficher)
                            {
                                LmrChampAlerteAfficherList.Add(FmrChampCelluleList[i]);
                            }
                        }

                        break;
                }

                // When there are no shown filters, rupture fields or alerts, nothing is built and
                // both outputs stay null. Callers have to accept null for both.
                if (LmrFiltreList.Count + LmrChampTrieList.Count + LmrChampAlerteAfficherList.Count > 0)
                {
                    // The disposition picks one of three layouts. Any other value builds nothing
                    // and leaves both outputs null.
                    switch (FDispositionFiltreRupture)
                    {
                        // Label-over-value layout: index 0 of the two-value dimension holds the
                        // label and index 1 the value. The entry index LCompteur goes in the other
                        // dimension. Excel puts the pair first, and OpenOffice and web follow
                        // their own sizing.
                        case mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur:
                            // QuelTableur() picks the output. Excel and OpenOffice fill
                            // aTabValeur; web fills aTabCellule and leaves aTabValeur null. Every
                            // later branch calls it again and writes to the output created here,
                            // so it must return the same value for the whole call. Any other
                            // result creates nothing, and every write below is skipped.
                            switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                            {
                                case mrConstante.TTableurType.tExcel:
                                    // The row count comes from
                                    // CountAfficherFiltreRuptureAlerte(true), but the loops below
                                    // write their own rows. The two must agree, or a later
                                    // set_Items or Alimenter call lands outside the bounds. The
                                    // loops write one row per shown filter, one more for each
                                    // opComprisEntre or opNonComprisEntre filter, one per shown
                                    // rupture field and one per active, displayed alert. Example:
                                    // two filters (one opComprisEntre), one rupture field and one
                                    // field with alerts 1 and 3 shown gives 2 + 1 + 1 + 2 = 6 rows,
                                    // so this dimension runs 0..5.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, 1, 0, CountAfficherFiltreRuptureAlerte(true) - 1 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tOpenOffice:
                                    // The OpenOffice array is the transpose of the Excel one, and
                                    // each OpenOffice write below swaps its two indices to match.
                                    // If you change the bounds of one, change its writes in the
                                    // same way.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, CountAfficherFiltreRuptureAlerte(true) - 1, 0, 1 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tWeb:
                                    // The first two size arguments bound the first two arguments
                                    // of Alimenter. Here they are 2 and n, so every call in this
                                    // layout passes the label/value index first and LCompteur
                                    // second. The other two layouts pass n and 2 and reverse the
                                    // call order.
                                    aTabCellule = new TmrTableauSimple(this, 2, CountAfficherFiltreRuptureAlerte(true), FmrChampRuptureTrieeList.Count, TPositionTotalType.ptAucune, TPositionTotalType.ptAucune, 0, 0);
                                    break;
                            }

                            // Filters are written first, starting at row 0.
                            for (i = 0; i <= LmrFiltreList.Count - 1; i++)
                            {
                                // The delimiter is set before DelimitedText is read, so a
                                // multi-value filter is shown as its items joined by ';'.
                                // TStrings.DelimitedText may also wrap items in quote characters.
                                LmrFiltreList[i].Valeur1.Delimiter = ';';
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // For Excel in this layout the label goes to [0,
                                        // LCompteur] and the value to [1, LCompteur]. Example: the
                                        // first filter, at LCompteur 0, fills [0,0] and [1,0].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrFiltreList[i].Libelle);
                                        // The value cell follows a fixed precedence. A comparison
                                        // with another field (cChamp) shows that field's label in
                                        // mrLangue, even when FIsVider is set. Otherwise FIsVider
                                        // writes cEmpty. Otherwise the filter's own value is
                                        // written.
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            // Field labels are translated with mrLangue here and
                                            // in every filter branch, while the alert texts
                                            // further down call GetmrLangue().
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            // When FIsVider is set, only the value is replaced by
                                            // cEmpty. The label cell of the same entry is still
                                            // written from the filter's Libelle.
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            // In this layout, Excel and OpenOffice take the value
                                            // text from GetValeur1AccoladeTraitee(). The web
                                            // branch here, and all outputs in the other two
                                            // layouts, write Valeur1.DelimitedText instead.
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].GetValeur1AccoladeTraitee());
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        // OpenOffice swaps the indices, so the label goes to
                                        // [LCompteur, 0] and the value to [LCompteur, 1].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrFiltreList[i].Libelle);
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].GetValeur1AccoladeTraitee());
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        // Web label cells are typed rnpLibelleFiltreRupture and
                                        // value cells rnpValeurFiltreRupture. Both pass null for
                                        // the two object arguments, alColonne for alignment and
                                        // false as the last argument.
                                        aTabCellule.Alimenter(0, LCompteur, LmrFiltreList[i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            aTabCellule.Alimenter(1, LCompteur, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else if (FIsVider)
                                        {
                                            aTabCellule.Alimenter(1, LCompteur, mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else
                                        {
                                            aTabCellule.Alimenter(1, LCompteur, LmrFiltreList[i].Valeur1.DelimitedText, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }

                                        break;
                                }

                                // LCompteur counts rows across all three sections of the layout,
                                // so filters, rupture values and alerts follow each other with no
                                // gaps.
                                LCompteur = LCompteur + 1;
                                // Example: a filter with opComprisEntre reached at LCompteur 2
                                // writes its first entry at 2 and its rs_Et entry at 3. It leaves
                                // LCompteur at 4 for whatever follows.
                                switch (LmrFiltreList[i].Operateur)
                                {
                                    // Two-bound operators take a second row. Its label is rs_Et
                                    // and its value is the second bound, mrChampDest2 or Valeur2,
                                    // with the same precedence as the first row. Every other
                                    // operator advances LCompteur only once.
                                    case TFiltreOperateurType.opComprisEntre:
                                    case TFiltreOperateurType.opNonComprisEntre:
                                        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                        {
                                            case mrConstante.TTableurType.tExcel:
                                                // The second entry's label is the rs_Et resource
                                                // string, not the filter label, so the second bound
                                                // reads as a continuation of the entry above it.
                                                Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, mrResourceString.Units.mrResourceString.rs_Et);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    // For a field comparison the second bound is the
                                                    // label of mrChampDest2 in mrLangue, mirroring
                                                    // mrChampDest1 on the first entry.
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    // Valeur2 is written as it stands. The delimiter and
                                                    // DelimitedText handling applies only to Valeur1.
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tOpenOffice:
                                                // OpenOffice writes the same second entry with its
                                                // indices swapped.
                                                Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, mrResourceString.Units.mrResourceString.rs_Et);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tWeb:
                                                // Web writes the rs_Et entry with the same cell
                                                // types and arguments as the filter's first entry.
                                                aTabCellule.Alimenter(0, LCompteur, mrResourceString.Units.mrResourceString.rs_Et, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    aTabCellule.Alimenter(1, LCompteur, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else if (FIsVider)
                                                {
                                                    aTabCellule.Alimenter(1, LCompteur, mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else
                                                {
                                                    aTabCellule.Alimenter(1, LCompteur, LmrFiltreList[i].Valeur2, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }

                                                break;
                                        }

                                        // Without this second increment, the next filter, rupture
                                        // or alert entry would overwrite the rs_Et entry just
                                        // written.
                                        LCompteur = LCompteur + 1;
                                        break;
                                }
                            }

                            // Rupture values follow the filters, continuing from the current
                            // LCompteur.
                            for (i = 0; i <= LmrChampTrieList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // Rupture entries continue from the counter the filters
                                        // left. For Excel the rupture label goes to [0, LCompteur]
                                        // and its current value to [1, LCompteur].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrChampTrieList[i].Libelle);
                                        // The value index is the field's position in
                                        // FmrChampRuptureTrieeList, not in FmrChampRuptureList,
                                        // which gave the selection order. The two lists may order
                                        // fields differently. aTableau is only read here, so it
                                        // has to be supplied whenever at least one rupture field
                                        // is shown.
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrChampTrieList[i].Libelle);
                                        // OpenOffice writes the same pair with the indices
                                        // swapped. The value comes from the same aTableau lookup.
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        aTabCellule.Alimenter(0, LCompteur, LmrChampTrieList[i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        // The web value cell is typed rnpValeurFiltreRupture, the
                                        // same as a filter value, so rupture values and filter
                                        // values are formatted alike.
                                        aTabCellule.Alimenter(1, LCompteur, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        break;
                                }

                                // Each rupture field takes exactly one entry whatever its value,
                                // so the rupture section is as long as LmrChampTrieList.
                                LCompteur = LCompteur + 1;
                            }

                            // Alerts come last. Each field in the list may give one to three rows,
                            // one for each alert that is both active and displayed.
                            for (i = 0; i <= LmrChampAlerteAfficherList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // For spreadsheets, an alert row gets only its label cell.
                                        // The value cell of that row is never assigned here and
                                        // keeps whatever VarArrayCreate put in it.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            // The label depends only on the field, so two or three
                                            // shown alerts on one field give rows with identical
                                            // labels. Only the web value cells tell them apart.
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            // Each qualifying alert takes its own entry. Example:
                                            // a field with Alerte1 and Alerte3 shown advances
                                            // LCompteur twice, and the skipped Alerte2 leaves no
                                            // gap.
                                            LCompteur = LCompteur + 1;
                                        }

                                        // IsChecked is not tested again here. A field is in this
                                        // list only because it was checked when the list was
                                        // built.
                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        // OpenOffice writes the alert name at [LCompteur, 0] and,
                                        // as for Excel, writes no value for the entry.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        // Web is the only target that receives an alert value in
                                        // this layout. It gets a label cell with the translated
                                        // alert name and a value cell with the translated operator
                                        // and bounds.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(0, LCompteur, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            // The value text is built from the alert's operator
                                            // and its two numeric bounds, in GetmrLangue(). The
                                            // cell is typed rnpIndicValeur and carries the field
                                            // itself, unlike the filter and rupture cells, which
                                            // pass null.
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte1.Operateur, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum2);
                                            aTabCellule.Alimenter(1, LCompteur, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            // The flag is set after Alimenter so that it lands on
                                            // the cell just filled. It marks which of the three
                                            // alerts the row stands for.
                                            aTabCellule[1, LCompteur].IsAlerte1Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        // Alerte2 repeats the Alerte1 steps with its own operator,
                                        // its own two numeric bounds and its own enabled flag.
                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(0, LCompteur, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte2.Operateur, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum2);
                                            aTabCellule.Alimenter(1, LCompteur, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            // Only IsAlerte2Enabled is set on this cell here. The
                                            // flags of the other two alerts are not touched by
                                            // this method.
                                            aTabCellule[1, LCompteur].IsAlerte2Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(0, LCompteur, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte3.Operateur, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum2);
                                            aTabCellule.Alimenter(1, LCompteur, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            aTabCellule[1, LCompteur].IsAlerte3Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                }
                            }

                            // Ends the label-over-value layout. The two layouts below repeat the
                            // same three sections with different indices and different ways of
                            // joining text.
                            break;
                        // Two-cell layout: one row per entry, label on the left and value on the
                        // right. Excel gets an n by 2 array and OpenOffice its transpose, the
                        // reverse of the label-over-value layout above.
                        case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules:
                            switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                            {
                                case mrConstante.TTableurType.tExcel:
                                    // Excel in the two-cell layout: the first dimension is the
                                    // entry, 0 to n-1, and the second is the label/value pair, 0
                                    // to 1. Example: n = 4 gives bounds 0..3 and 0..1.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, CountAfficherFiltreRuptureAlerte(true) - 1, 0, 1 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tOpenOffice:
                                    // OpenOffice gets the transpose, 0..1 by 0..n-1, so its writes
                                    // below put the pair index first.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, 1, 0, CountAfficherFiltreRuptureAlerte(true) - 1 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tWeb:
                                    // Size arguments are n and 2 here, so every Alimenter call in
                                    // this layout passes LCompteur first and the column second.
                                    aTabCellule = new TmrTableauSimple(this, CountAfficherFiltreRuptureAlerte(true), 2, FmrChampRuptureTrieeList.Count, TPositionTotalType.ptAucune, TPositionTotalType.ptAucune, 0, 0);
                                    break;
                            }

                            // Filters again come first, starting at index zero, with the same
                            // Choix, then FIsVider, then value precedence as in the first layout.
                            for (i = 0; i <= LmrFiltreList.Count - 1; i++)
                            {
                                // Only one of the three filter loops runs per call, so each layout
                                // has to set the delimiter itself before DelimitedText is read.
                                LmrFiltreList[i].Valeur1.Delimiter = ';';
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // For Excel in this layout the label goes to [LCompteur,
                                        // 0] and the value to [LCompteur, 1].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrFiltreList[i].Libelle);
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].Valeur1.DelimitedText);
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        // For OpenOffice the label goes to [0, LCompteur] and the
                                        // value to [1, LCompteur].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrFiltreList[i].Libelle);
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].Valeur1.DelimitedText);
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        // Web passes LCompteur first and the column second,
                                        // matching the n by 2 table built for this layout.
                                        aTabCellule.Alimenter(LCompteur, 0, LmrFiltreList[i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 1, LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else if (FIsVider)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 1, mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else
                                        {
                                            aTabCellule.Alimenter(LCompteur, 1, LmrFiltreList[i].Valeur1.DelimitedText, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }

                                        break;
                                }

                                LCompteur = LCompteur + 1;
                                // Between-style operators again take a second rs_Et entry right
                                // after the first, using mrChampDest2 or Valeur2 as the second
                                // bound.
                                switch (LmrFiltreList[i].Operateur)
                                {
                                    case TFiltreOperateurType.opComprisEntre:
                                    case TFiltreOperateurType.opNonComprisEntre:
                                        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                        {
                                            case mrConstante.TTableurType.tExcel:
                                                Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, mrResourceString.Units.mrResourceString.rs_Et);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tOpenOffice:
                                                Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, mrResourceString.Units.mrResourceString.rs_Et);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tWeb:
                                                aTabCellule.Alimenter(LCompteur, 0, mrResourceString.Units.mrResourceString.rs_Et, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 1, LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else if (FIsVider)
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 1, mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 1, LmrFiltreList[i].Valeur2, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }

                                                break;
                                        }

                                        // Advances past the rs_Et entry so the next entry starts
                                        // on a fresh index.
                                        LCompteur = LCompteur + 1;
                                        break;
                                }
                            }

                            // Rupture values follow the filters in the same order as in the first
                            // layout, with the indices reversed.
                            for (i = 0; i <= LmrChampTrieList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // For Excel the rupture label goes to [LCompteur, 0] and
                                        // its value from aTableau to [LCompteur, 1].
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrChampTrieList[i].Libelle);
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 1 }, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrChampTrieList[i].Libelle);
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 1, LCompteur }, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        aTabCellule.Alimenter(LCompteur, 0, LmrChampTrieList[i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        aTabCellule.Alimenter(LCompteur, 1, aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        break;
                                }

                                LCompteur = LCompteur + 1;
                            }

                            // Alerts come last. As in the first layout, spreadsheets receive only
                            // the alert name, while web receives the name and the operator text in
                            // separate cells.
                            for (i = 0; i <= LmrChampAlerteAfficherList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            // For Excel the alert name goes to [LCompteur, 0].
                                            // Nothing is written to [LCompteur, 1].
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            // For OpenOffice the alert name goes to [0,
                                            // LCompteur]. Nothing is written to [1, LCompteur].
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()));
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 0, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte1.Operateur, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum2);
                                            // The translated operator text fills the value cell at
                                            // column 1. It is typed rnpIndicValeur and carries the
                                            // field, like the alert value cells of the first
                                            // layout.
                                            aTabCellule.Alimenter(LCompteur, 1, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            // Indices follow the n by 2 table, so this flag sits
                                            // at [LCompteur, 1] rather than [1, LCompteur] as in
                                            // the label-over-value layout.
                                            aTabCellule[LCompteur, 1].IsAlerte1Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 0, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte2.Operateur, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum2);
                                            aTabCellule.Alimenter(LCompteur, 1, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            aTabCellule[LCompteur, 1].IsAlerte2Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 0, LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()), mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte3.Operateur, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum2);
                                            aTabCellule.Alimenter(LCompteur, 1, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            aTabCellule[LCompteur, 1].IsAlerte3Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                }
                            }

                            break;
                        // One-cell layout: each entry becomes one text with label and value
                        // joined. Excel and web write it at index 0 of the second dimension, and
                        // OpenOffice writes it at index 0 of the first.
                        case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule:
                            switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                            {
                                case mrConstante.TTableurType.tExcel:
                                    // One-cell layout: a single column of n rows for Excel, and
                                    // the transposed single row for OpenOffice. Each entry joins
                                    // its label and its value in one string.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, CountAfficherFiltreRuptureAlerte(true) - 1, 0, 0 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tOpenOffice:
                                    // Example: n = 5 gives OpenOffice bounds 0..0 and 0..4, one
                                    // line of five entries.
                                    aTabValeur = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, 0, 0, CountAfficherFiltreRuptureAlerte(true) - 1 }, cVarVariant);
                                    break;
                                case mrConstante.TTableurType.tWeb:
                                    // The web table is still sized n by 2, but this layout only
                                    // ever writes column 0.
                                    aTabCellule = new TmrTableauSimple(this, CountAfficherFiltreRuptureAlerte(true), 2, FmrChampRuptureTrieeList.Count, TPositionTotalType.ptAucune, TPositionTotalType.ptAucune, 0, 0);
                                    break;
                            }

                            // Filters come first, one joined text per entry, with the same Choix,
                            // then FIsVider, then value precedence.
                            for (i = 0; i <= LmrFiltreList.Count - 1; i++)
                            {
                                LmrFiltreList[i].Valeur1.Delimiter = ';';
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            // A field comparison joins the label and the field
                                            // label with a single space and no colon. Other cases
                                            // use " : ". Example: label "Region" and Valeur1
                                            // holding "North" and "South" gives "Region :
                                            // North;South".
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrFiltreList[i].Libelle + " " + LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            // With FIsVider set, the text is the label, " : " and
                                            // cEmpty, so the label still shows with a blank value.
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrFiltreList[i].Libelle + " : " + mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            // Example: label "Code" with a single-item Valeur1
                                            // holding "A" gives "Code : A".
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrFiltreList[i].Libelle + " : " + LmrFiltreList[i].Valeur1.DelimitedText);
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        // OpenOffice writes the same joined texts at [0,
                                        // LCompteur].
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrFiltreList[i].Libelle + " " + LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue));
                                        }
                                        else if (FIsVider)
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrFiltreList[i].Libelle + " : " + mrConstante.Units.mrConstante.cEmpty);
                                        }
                                        else
                                        {
                                            Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrFiltreList[i].Libelle + " : " + LmrFiltreList[i].Valeur1.DelimitedText);
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                        {
                                            // The label and value share one cell, so the cell is
                                            // typed as a value (rnpValeurFiltreRupture), not as a
                                            // label.
                                            aTabCellule.Alimenter(LCompteur, 0, LmrFiltreList[i].Libelle + " " + LmrFiltreList[i].mrChampDest1.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else if (FIsVider)
                                        {
                                            aTabCellule.Alimenter(LCompteur, 0, LmrFiltreList[i].Libelle + " : " + mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }
                                        else
                                        {
                                            aTabCellule.Alimenter(LCompteur, 0, LmrFiltreList[i].Libelle + " : " + LmrFiltreList[i].Valeur1.DelimitedText, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        }

                                        break;
                                }

                                LCompteur = LCompteur + 1;
                                // Between-style operators add a second joined text starting with
                                // rs_Et instead of the filter label.
                                switch (LmrFiltreList[i].Operateur)
                                {
                                    case TFiltreOperateurType.opComprisEntre:
                                    case TFiltreOperateurType.opNonComprisEntre:
                                        switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                        {
                                            case mrConstante.TTableurType.tExcel:
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    // For a field comparison the second text is rs_Et, a
                                                    // space and mrChampDest2's label, with no colon,
                                                    // which matches the join of the first entry.
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, mrResourceString.Units.mrResourceString.rs_Et + " " + LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, mrResourceString.Units.mrResourceString.rs_Et + " : " + mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    // Example: Valeur2 holding "100" gives rs_Et
                                                    // followed by " : 100".
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, mrResourceString.Units.mrResourceString.rs_Et + " : " + LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tOpenOffice:
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, mrResourceString.Units.mrResourceString.rs_Et + " " + LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue));
                                                }
                                                else if (FIsVider)
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, mrResourceString.Units.mrResourceString.rs_Et + " : " + mrConstante.Units.mrConstante.cEmpty);
                                                }
                                                else
                                                {
                                                    Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, mrResourceString.Units.mrResourceString.rs_Et + " : " + LmrFiltreList[i].Valeur2);
                                                }

                                                break;
                                            case mrConstante.TTableurType.tWeb:
                                                if (LmrFiltreList[i].Choix == TChoixType.cChamp)
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 0, mrResourceString.Units.mrResourceString.rs_Et + " " + LmrFiltreList[i].mrChampDest2.GetLibelle(mrLangue), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else if (FIsVider)
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 0, mrResourceString.Units.mrResourceString.rs_Et + " : " + mrConstante.Units.mrConstante.cEmpty, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }
                                                else
                                                {
                                                    aTabCellule.Alimenter(LCompteur, 0, mrResourceString.Units.mrResourceString.rs_Et + " : " + LmrFiltreList[i].Valeur2, mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                                }

                                                break;
                                        }

                                        LCompteur = LCompteur + 1;
                                        break;
                                }
                            }

                            // Rupture entries follow, each one the label, " : " and the value from
                            // aTableau at the field's position in FmrChampRuptureTrieeList.
                            for (i = 0; i <= LmrChampTrieList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // The value returned by get_ValeurRupture is joined by
                                        // string concatenation, so its string form is what appears
                                        // in the cell.
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { LCompteur, 0 }, LmrChampTrieList[i].Libelle + " : " + aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        Elrevia.Vcl.VariantHelper.set_Items(aTabValeur, new int[] { 0, LCompteur }, LmrChampTrieList[i].Libelle + " : " + aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])));
                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        // The rupture label and its value are joined into one cell
                                        // with " : ".
                                        aTabCellule.Alimenter(LCompteur, 0, LmrChampTrieList[i].Libelle + " : " + aTableau.get_ValeurRupture(FmrChampRuptureTrieeList.IndexOf(LmrChampTrieList[i])), mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture, null, null, TAlignementIndicateurType.alColonne, false);
                                        break;
                                }

                                LCompteur = LCompteur + 1;
                            }

                            // Alert entries close the block and still consume one index each,
                            // whether or not text is written for them.
                            for (i = 0; i <= LmrChampAlerteAfficherList.Count - 1; i++)
                            {
                                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                                {
                                    case mrConstante.TTableurType.tExcel:
                                        // Excel and OpenOffice get no alert text in this layout.
                                        // The counter still advances, so the rows counted for
                                        // alerts stay in the array with nothing written to them.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tOpenOffice:
                                        // OpenOffice follows the same rule as Excel: the entries
                                        // are counted and no text is written to them.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                    case mrConstante.TTableurType.tWeb:
                                        // Web builds the joined alert text in two steps. First the
                                        // operator text is computed, then the translated alert
                                        // name and " : " are put in front of it.
                                        if (LmrChampAlerteAfficherList[i].Alerte1.IsActif && LmrChampAlerteAfficherList[i].Alerte1.IsAfficher)
                                        {
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte1.Operateur, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte1.ValeurNum2);
                                            // Web shows the alert name and its operator text
                                            // together in the single column, joined by " : ".
                                            LValeurI18N = LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()) + " : " + LValeurI18N;
                                            // The single cell is typed rnpIndicValeur and carries
                                            // the field, as the alert value cells of the other
                                            // layouts do, even though it also contains the name.
                                            aTabCellule.Alimenter(LCompteur, 0, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            // Here the alert flag goes on column 0, because the
                                            // one-cell layout has no separate value cell.
                                            aTabCellule[LCompteur, 0].IsAlerte1Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte2.IsActif && LmrChampAlerteAfficherList[i].Alerte2.IsAfficher)
                                        {
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte2.Operateur, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte2.ValeurNum2);
                                            LValeurI18N = LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()) + " : " + LValeurI18N;
                                            aTabCellule.Alimenter(LCompteur, 0, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            aTabCellule[LCompteur, 0].IsAlerte2Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        if (LmrChampAlerteAfficherList[i].Alerte3.IsActif && LmrChampAlerteAfficherList[i].Alerte3.IsAfficher)
                                        {
                                            LValeurI18N = LmrProjet.NomOperateurAlerteI18N(GetmrLangue(), LmrChampAlerteAfficherList[i].Alerte3.Operateur, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum1, LmrChampAlerteAfficherList[i].Alerte3.ValeurNum2);
                                            LValeurI18N = LmrProjet.NomAlerteI18N(LmrChampAlerteAfficherList[i].Libelle, GetmrLangue()) + " : " + LValeurI18N;
                                            aTabCellule.Alimenter(LCompteur, 0, LValeurI18N, mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, null, LmrChampAlerteAfficherList[i], TAlignementIndicateurType.alColonne, false);
                                            aTabCellule[LCompteur, 0].IsAlerte3Enabled = true;
                                            LCompteur = LCompteur + 1;
                                        }

                                        break;
                                }
                            }

                            break;
                        // Unknown dispositions fall through here, with no output created.
                        default:
                            break;
                    }
                }
            }
            finally
            {
                // Only the three temporary lists are released here, also when an exception is
                // thrown. The array or table built above is passed out to the caller and not
                // freed.
                LmrChampTrieList.Free();
                LmrFiltreList.Free();
                LmrChampAlerteAfficherList.Free();
            }
        }
    }
}
