/*
 * Formats a cross-tab that is already written into a spreadsheet, one layer at a time: each step
 * selects a range on one of the FmrFormatReportArray entries, or on a field's own format, and then
 * writes that format over it. It first sizes the detail block and the total block from the table's
 * header sizes and total counts. It then formats and merges the row zone and the column zone, and
 * those merge calls fill the total and sub-total index lists that the later total, sub-total and
 * crossing passes read as offsets. Indicator formats, masks and alerts come next;
 * BuildBoundaryIndexes and ApplyIndicatorRange share the ranges structure by ref and leave their
 * result in ranges.IsRangeExiste. Later passes write some indicator formats again over the totals,
 * format the label rows, name the zone and add sparklines. Errors from most steps are wrapped
 * again as detailed exceptions carrying a message for that step, and a finally block releases the
 * lists built here.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace mrReport
{
    [Elrevia.Delphi.TUnitName("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Formats a cross-tab already written into aTableur with its top-left cell at (aLigneHaut,
        /// aColonneGauche). This covers the row and column zones, values, totals and sub-totals,
        /// masks, alerts, drill-up, the zone name and the sparklines. Every position below is an
        /// offset from that top-left cell. The two drill flags gate the drill-up of rows and
        /// columns and are also passed on to the merge calls.
        /// </summary>
        public void FormaterTableauCroise(mrFormatCellule.TmrTableur aTableur, [In] mrMoteurDimension.TmrTableauSimple aTableau, int aLigneHaut, int aColonneGauche, bool aIsAppliquerDrillColonne, bool aIsAppliquerDrillLigne)
        {
            // ranges carries the state handed by ref to BuildBoundaryIndexes and
            // ApplyIndicatorRange, including the loop index ranges.i and the IsRangeExiste result.
            // Nested loops therefore use b for their inner index, so that ranges.i is not
            // overwritten partway through a loop.
            ReportRangeIndexes ranges = new ReportRangeIndexes();
            // The sheet, the table and the top-left offsets are copied into ranges because
            // BuildBoundaryIndexes and ApplyIndicatorRange receive them only through that
            // structure. Every cell address written later is ranges.aLigneHaut or
            // ranges.aColonneGauche plus an offset computed from the table.
            ranges.aColonneGauche = aColonneGauche;
            ranges.aLigneHaut = aLigneHaut;
            ranges.aTableau = aTableau;
            ranges.aTableur = aTableur;
            // ChpCheckedList is reused three times, for row fields, then column fields, then
            // indicators. It is cleared before each reuse, so positions in it always refer to the
            // current filter, and it is freed in the outer finally.
            ranges.ChpCheckedList = new mrChampReport.TmrChampReportList();
            // These four lists are empty here and are filled only by MergerLigne and
            // MergerColonne. Each entry's Index is later added to aLigneHaut or aColonneGauche, so
            // it is an offset from the table's top-left cell and not a sheet position.
            ranges.IndexTotalLigneList = new mrMoteurDimension.TmrIndexList();
            ranges.IndexTotalColonneList = new mrMoteurDimension.TmrIndexList();
            ranges.IndexSsTotalLigneList = new mrMoteurDimension.TmrIndexList();
            ranges.IndexSsTotalColonneList = new mrMoteurDimension.TmrIndexList();
            // The four boundary lists start as null and are released in the finally block only if
            // something has set them.
            ranges.indexPremierLigneList = null;
            ranges.indexDernierLigneList = null;
            ranges.indexPremierColonneList = null;
            ranges.indexDernierColonneList = null;
            // c, e and f hold upper loop bounds. In each for header the bound is computed once,
            // when the loop starts, so the number of passes is fixed by the list's count at that
            // moment. b is the inner index of nested loops.
            int b = default(int),
             c = default(int),
             e = default(int),
             f = default(int);
            // TL and BR bound the detail block and TotalTL and TotalBR bound the total block. All
            // four are offsets from the top-left cell, with inclusive corners. They start at
            // (0,0), and a coordinate keeps that value when its position setting is neither ptTete
            // nor ptPied.
            Elrevia.Vcl.TPoint TL = default(Elrevia.Vcl.TPoint),
             BR = default(Elrevia.Vcl.TPoint),
             TotalTL = default(Elrevia.Vcl.TPoint),
             TotalBR = default(Elrevia.Vcl.TPoint);
            // hgMarge is used as the height of the total block and wgMarge as its width. hdMerge
            // and wdMerge are the height and width of the detail block. The last three are 0 or 1
            // flags that are added straight into offsets.
            int hgMarge = default(int),
             wgMarge = default(int),
             hdMerge = default(int),
             wdMerge = default(int),
             IsDecalageLibelleColonne = default(int),
             IsIndicateurAmontLigne = default(int),
             IsIndicateurAmontColonne = default(int);
            // Stored as 0 or 1 so the values can be added directly to cell offsets; 1 shifts the
            // row-field columns, or the column-field rows, by one place.
            if (GetIsDecalageIndicateurAmontLigne())
            {
                IsIndicateurAmontLigne = 1;
            }
            else
            {
                IsIndicateurAmontLigne = 0;
            }
            // The column counterpart is used only when the column-field rows are placed, where it
            // pushes each field's row down by one.
            if (GetIsDecalageIndicateurAmontColonne())
            {
                IsIndicateurAmontColonne = 1;
            }
            else
            {
                IsIndicateurAmontColonne = 0;
            }
            // Everything up to the end of the method runs inside this try, including the nested
            // sparkline try. The finally at the bottom therefore releases the index lists
            // whichever step throws.
            try
            {
                // A total count of 0 makes the total block empty. The later total, sub-total
                // crossing and grand-total passes test hgMarge > 0 or wgMarge > 0 and skip their
                // work in that case.
                hgMarge = GetTailleTotalColonne();
                wgMarge = GetTailleTotalLigne();
                // Sizes of the detail part, without the headers and the grand totals. For example,
                // a table height of 20 with a 3-row column header and 2 total rows gives hdMerge =
                // 20 - 3 - 2 = 15 detail rows. wdMerge is derived the same way across the columns.
                hdMerge = ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true) - hgMarge;
                // For example, a table width of 12 with a 2-column row header and 3 total columns
                // gives wdMerge = 12 - 2 - 3 = 7 detail columns.
                wdMerge = ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true) - wgMarge;
                // Places the detail block (TL..BR) and the total block (TotalTL..TotalBR) side by
                // side after the row header, and ptTete puts the totals first. With a row header 2
                // wide, wgMarge 1 and wdMerge 7, ptTete gives TotalTL.X 2 and TL.X 3, while ptPied
                // gives TL.X 2 and TotalTL.X 9. Any other value leaves both X at 0.
                switch (PositionTotalLigne)
                {
                    case mrConstante.TPositionTotalType.ptTete:
                        {
                            TotalTL.X = ranges.aTableau.GetLargeurLigne(true);
                            TL.X = TotalTL.X + wgMarge;
                        }
                        break;
                    case mrConstante.TPositionTotalType.ptPied:
                        {
                            TL.X = ranges.aTableau.GetLargeurLigne(true);
                            TotalTL.X = TL.X + wdMerge;
                        }
                        break;
                }
                // BR and TotalBR are inclusive, hence the -1. In the ptPied example BR.X = 2 + 7 -
                // 1 = 8 and TotalBR.X = 9 + 1 - 1 = 9. A total block of size 0 gives TotalBR one
                // before TotalTL, so a width computed as TotalBR - TotalTL + 1 comes out as 0.
                BR.X = TL.X + wdMerge - 1;
                TotalBR.X = TotalTL.X + wgMarge - 1;
                // Same layout vertically, below the column header; ptTete puts the total rows
                // above the detail rows.
                switch (PositionTotalColonne)
                {
                    // Vertical example with a 3-row column header, hgMarge 2 and hdMerge 15.
                    // ptTete gives TotalTL.Y 3 and TL.Y 5, while ptPied gives TL.Y 3 and TotalTL.Y
                    // 18.
                    case mrConstante.TPositionTotalType.ptTete:
                        {
                            TotalTL.Y = ranges.aTableau.GetHauteurColonne(true);
                            TL.Y = TotalTL.Y + hgMarge;
                        }
                        break;
                    case mrConstante.TPositionTotalType.ptPied:
                        {
                            TL.Y = ranges.aTableau.GetHauteurColonne(true);
                            TotalTL.Y = TL.Y + hdMerge;
                        }
                        break;
                }
                // Continuing the ptTete example, BR.Y = 5 + 15 - 1 = 19 and TotalBR.Y = 3 + 2 - 1
                // = 4, so the total rows are offsets 3 and 4 and the detail rows run from 5 to 19.
                BR.Y = TL.Y + hdMerge - 1;
                TotalBR.Y = TotalTL.Y + hgMarge - 1;
                // The outer test accepts any checked row field, so merging and the per-field
                // formats run even when every checked field is hidden. The zone format below needs
                // at least one visible field.
                if (FmrChampLigneList.HasChecked || FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne && FIsAfficheLibelleIndicateur && FmrChampIndicateurList.CountChecked() >= 1)
                {
                    // Zone formats are written only for fAffecter and fAffecterUneFois. The
                    // per-field formats and merges after this switch run for every FFormatage
                    // value.
                    switch (FFormatage)
                    {
                        case mrConstante.TFormatageType.fAffecter:
                        case mrConstante.TFormatageType.fAffecterUneFois:
                            {
                                if (FmrChampLigneList.HasCheckedVisible() || FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne && FIsAfficheLibelleIndicateur && FmrChampIndicateurList.CountChecked() >= 1)
                                {
                                    // Selection and formatting sit in separate try blocks so that
                                    // the wrapped message tells which one failed: a failed
                                    // selection reports the out-of-limits message, and a failed
                                    // format write reports the row-zone format message.
                                    try
                                    {
                                        // Row zone: from the first row below the column header
                                        // down to the bottom, across the row-header width.
                                        FmrFormatReportArray[0].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), ranges.aTableau.GetLargeurLigne(false), true);
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        // A detailed exception keeps its Detail and gets this
                                        // step's message in front of its own, on a new line. Any
                                        // other exception becomes a detailed one with its message
                                        // as the detail. Every handler below follows this pattern.
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, E.Message);
                                    }
                                    try
                                    {
                                        // The row zone takes the report-wide mask flag as its
                                        // third argument, whereas the value zone and the total
                                        // formats below always pass false there.
                                        FmrFormatReportArray[0].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[0], FIsAffecterMasque, false, true);
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        // Only the message is extended at each level, and E.Detail
                                        // is passed on unchanged. After several nested wraps the
                                        // message therefore holds one line per step, with the
                                        // outermost step first, while the detail is still the one
                                        // set by the first wrap.
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatLigneValeurReport + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatLigneValeurReport, E.Message);
                                    }
                                }
                            }
                            break;
                    }
                    ranges.ChpCheckedList.Clear();
                    // Only checked and visible row fields take a column, in list order. Position i
                    // in ChpCheckedList is the column offset used below, so hidden fields leave no
                    // gap.
                    for (ranges.i = 0, c = FmrChampLigneList.Count - 1; ranges.i <= c; ranges.i++)
                    {
                        // Row and column fields must be both checked and visible to take a place.
                        // The indicator filter further down tests IsChecked only.
                        if (FmrChampLigneList[ranges.i].IsChecked && FmrChampLigneList[ranges.i].IsVisible)
                        {
                            ranges.ChpCheckedList.Add(FmrChampLigneList[ranges.i]);
                        }
                    }
                    try
                    {
                        // The try covers the whole loop, so a failure on any field stops the loop.
                        // The fields after it are then left unformatted, and the error is reported
                        // with the row-field format message.
                        for (ranges.i = 0, c = ranges.ChpCheckedList.Count - 1; ranges.i <= c; ranges.i++)
                        {
                            // A field whose format is inactive is skipped, but its position still
                            // counts, because the column offset uses ranges.i. For example, with
                            // fields A (inactive) and B (active), B is formatted at column offset
                            // 1 and offset 0 is left alone.
                            if (ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif)
                            {
                                // One column per field. IsIndicateurAmontLigne moves every field
                                // one column to the right when the indicator label column comes
                                // first.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.i + IsIndicateurAmontLigne, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), 1, true);
                                // The field's own format is written over the range just selected
                                // on that same format object, with the report-wide mask flag as
                                // for the row zone.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterFormatALaRange(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule, FIsAffecterMasque, false, true);
                            }
                        }
                    }
                    catch (mrCommun.ExceptionDetail T)
                    {
                        mrCommun.ExceptionDetail E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatLigneValeurChamp + "\r" + "\n" + E.Message, E.Detail);
                    }
                    catch (Exception T)
                    {
                        Exception E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatLigneValeurChamp, E.Message);
                    }
                    // When the enclosing test fails, that is with no checked row field and no
                    // indicator labels on rows, MergerLigne is never called. The row total and
                    // sub-total lists then stay empty, and every later loop over them makes no
                    // pass.
                    try
                    {
                        // The total and sub-total index lists are empty when passed here. After
                        // the merge they are read as the offsets of the total and sub-total rows.
                        MergerLigne(ranges.aTableur, ranges.IndexTotalLigneList, ranges.IndexSsTotalLigneList, ranges.aTableau, 0, ranges.aTableau.GetHauteurColonne(false), ranges.aTableau.GetHauteur(true), ranges.aLigneHaut, ranges.aColonneGauche, true, aIsAppliquerDrillLigne);
                        // When row fields are visible, one total-row entry is released and then
                        // removed from the list: the first one when FSparklinePositionColonne is
                        // ptTete, the last one when it is ptPied. The later loops over
                        // IndexTotalLigneList then never touch that row. An empty list only raises
                        // a test message, and the method goes on.
                        if (FmrChampLigneList.HasCheckedVisible())
                        {
                            // Any value other than ptTete or ptPied leaves the row total list as
                            // the merge returned it.
                            switch (FSparklinePositionColonne)
                            {
                                case mrConstante.TPositionTotalType.ptTete:
                                    {
                                        if (ranges.IndexTotalLigneList.Count == 0)
                                        {
                                            mrCommun.Units.mrCommun.mrShowMessageTest("Interne : la liste des totaux des lignes est vide alors qu'elle ne devrait pas l'être");
                                        }
                                        else
                                        {
                                            // Release comes before Delete, since after Delete(0)
                                            // index 0 refers to the following entry.
                                            ranges.IndexTotalLigneList[0].Liberer();
                                            ranges.IndexTotalLigneList.Delete(0);
                                        }
                                    }
                                    break;
                                case mrConstante.TPositionTotalType.ptPied:
                                    {
                                        if (ranges.IndexTotalLigneList.Count == 0)
                                        {
                                            mrCommun.Units.mrCommun.mrShowMessageTest("La liste des totaux des lignes est vide alors qu'elle ne devrait pas l'être");
                                        }
                                        else
                                        {
                                            ranges.IndexTotalLigneList[ranges.IndexTotalLigneList.Count - 1].Liberer();
                                            ranges.IndexTotalLigneList.Delete(ranges.IndexTotalLigneList.Count - 1);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    catch (mrCommun.ExceptionDetail T)
                    {
                        mrCommun.ExceptionDetail E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFusionLigne + "\r" + "\n" + E.Message, E.Detail);
                    }
                    catch (Exception T)
                    {
                        Exception E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFusionLigne, E.Message);
                    }
                }
                // A value of 1 keeps the top row of the column header for column-field labels. The
                // column zone then starts one row lower, and the label row is formatted on its own
                // near the end.
                if (GetIsDecalageLibelleColonne())
                {
                    // The flag is set before the column block and is then used for the column
                    // zone, the column-field rows, MergerColonne and the label-row format near the
                    // end.
                    IsDecalageLibelleColonne = 1;
                }
                else
                {
                    IsDecalageLibelleColonne = 0;
                }
                // Mirrors the row block: any checked column field, or indicator labels shown on
                // columns with at least one checked indicator, opens it. Only the zone format
                // needs a visible field.
                if (FmrChampColonneList.HasChecked || FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne && FIsAfficheLibelleIndicateur && FmrChampIndicateurList.CountChecked() >= 1)
                {
                    switch (FFormatage)
                    {
                        case mrConstante.TFormatageType.fAffecter:
                        case mrConstante.TFormatageType.fAffecterUneFois:
                            {
                                if (FmrChampColonneList.HasCheckedVisible() || FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne && FIsAfficheLibelleIndicateur && FmrChampIndicateurList.CountChecked() >= 1)
                                {
                                    // For example, a 3-row column header with the label row
                                    // shifted starts the column zone at aLigneHaut + 1 with a
                                    // height of 2. The width is the whole table width less the row
                                    // header.
                                    try
                                    {
                                        // Column zone: the header rows, less the label row when it
                                        // is shifted, across every column right of the row header.
                                        FmrFormatReportArray[4].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + IsDecalageLibelleColonne, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), ranges.aTableau.GetHauteurColonne(false) - IsDecalageLibelleColonne, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, E.Message);
                                    }
                                    try
                                    {
                                        // The column zone also takes the report-wide mask flag as
                                        // its third argument.
                                        FmrFormatReportArray[4].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[4], FIsAffecterMasque, false, true);
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatColonneValeurReport + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatColonneValeurReport, E.Message);
                                    }
                                }
                            }
                            break;
                    }
                    ranges.ChpCheckedList.Clear();
                    // Same filter as for rows: only fields that are both checked and visible are
                    // listed, in list order.
                    for (ranges.i = 0, c = FmrChampColonneList.Count - 1; ranges.i <= c; ranges.i++)
                    {
                        if (FmrChampColonneList[ranges.i].IsChecked && FmrChampColonneList[ranges.i].IsVisible)
                        {
                            ranges.ChpCheckedList.Add(FmrChampColonneList[ranges.i]);
                        }
                    }
                    try
                    {
                        for (ranges.i = 0, c = ranges.ChpCheckedList.Count - 1; ranges.i <= c; ranges.i++)
                        {
                            // An inactive column field still keeps its row, since the row offset
                            // uses ranges.i. For example, with a shifted label row and indicator
                            // labels upstream, field 0 is at offset 2 and field 1 at offset 3.
                            if (ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif)
                            {
                                // One row per visible checked column field, placed below the label
                                // row and below the indicator label row whenever each of these
                                // applies.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.i + IsDecalageLibelleColonne + IsIndicateurAmontColonne, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                                // Written over the one-row range selected on the field's own
                                // format just before.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterFormatALaRange(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule, FIsAffecterMasque, false, true);
                            }
                        }
                    }
                    catch (mrCommun.ExceptionDetail T)
                    {
                        mrCommun.ExceptionDetail E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatColonneValeurChamp + "\r" + "\n" + E.Message, E.Detail);
                    }
                    catch (Exception T)
                    {
                        Exception E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatColonneValeurChamp, E.Message);
                    }
                    // Unlike MergerLigne, MergerColonne also receives IsDecalageLibelleColonne,
                    // and its last argument is the column drill flag.
                    try
                    {
                        // Same contract as MergerLigne, but for columns; the lists are read
                        // afterwards as column offsets.
                        MergerColonne(ranges.aTableur, ranges.IndexTotalColonneList, ranges.IndexSsTotalColonneList, ranges.aTableau, 0, ranges.aTableau.GetLargeurLigne(false), ranges.aTableau.GetLargeur(true), ranges.aLigneHaut, ranges.aColonneGauche, IsDecalageLibelleColonne, true, aIsAppliquerDrillColonne);
                        // Mirrors the row case, but here the entry dropped follows
                        // FSparklinePositionLigne.
                        if (FmrChampColonneList.HasCheckedVisible())
                        {
                            // Any value other than ptTete or ptPied leaves the column total list
                            // as the merge returned it.
                            switch (FSparklinePositionLigne)
                            {
                                case mrConstante.TPositionTotalType.ptTete:
                                    {
                                        if (ranges.IndexTotalColonneList.Count == 0)
                                        {
                                            mrCommun.Units.mrCommun.mrShowMessageTest("La liste des totaux des colonnes est vide alors qu'elle ne devrait pas l'être");
                                        }
                                        else
                                        {
                                            // Released first and then removed, so that both calls
                                            // target the same first entry.
                                            ranges.IndexTotalColonneList[0].Liberer();
                                            ranges.IndexTotalColonneList.Delete(0);
                                        }
                                    }
                                    break;
                                case mrConstante.TPositionTotalType.ptPied:
                                    {
                                        if (ranges.IndexTotalColonneList.Count == 0)
                                        {
                                            mrCommun.Units.mrCommun.mrShowMessageTest("La liste des totaux des colonnes est vide alors qu'elle ne devrait pas l'être");
                                        }
                                        else
                                        {
                                            // Both calls read the last position from Count at the
                                            // moment they run.
                                            ranges.IndexTotalColonneList[ranges.IndexTotalColonneList.Count - 1].Liberer();
                                            ranges.IndexTotalColonneList.Delete(ranges.IndexTotalColonneList.Count - 1);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    catch (mrCommun.ExceptionDetail T)
                    {
                        mrCommun.ExceptionDetail E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFusionColonne + "\r" + "\n" + E.Message, E.Detail);
                    }
                    catch (Exception T)
                    {
                        Exception E = T;
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFusionColonne, E.Message);
                    }
                }
                // From here on, ChpCheckedList holds the checked indicators, visible or not, and
                // keeps them until the end.
                ranges.ChpCheckedList.Clear();
                // e holds the bound here; c is reused by the loops that follow.
                for (ranges.i = 0, e = FmrChampIndicateurList.Count - 1; ranges.i <= e; ranges.i++)
                {
                    // Visibility is not tested, so hidden checked indicators still take a position
                    // in this list and still get formats, masks and alerts below.
                    if (FmrChampIndicateurList[ranges.i].IsChecked)
                    {
                        ranges.ChpCheckedList.Add(FmrChampIndicateurList[ranges.i]);
                    }
                }
                // The value zone is written only for fAffecter and fAffecterUneFois. For other
                // FFormatage values, format 8's range is selected only if the drill-up branch
                // below runs.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Value zone: every cell below the column header and right of the
                                // row header, totals included. The mask flag is false here because
                                // masks are set per indicator further down.
                                FmrFormatReportArray[8].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, E.Message);
                            }
                            try
                            {
                                // The format is written over the whole value zone, totals
                                // included; the total and sub-total passes later write their own
                                // formats over those cells.
                                FmrFormatReportArray[8].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[8], false, false, true);
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurValeurReport + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurValeurReport, E.Message);
                            }
                        }
                        break;
                }
                // With the upstream position active, no drill-up runs at all, whatever the two
                // flags say.
                if (!GetIsPositionIndicateurAmontActif())
                {
                    // & evaluates both sides, so both drill-up counts are read whatever the flags
                    // are. Drill-up is skipped entirely when the upstream indicator position is
                    // active.
                    if (CountDrillUpColonne() != 0 & aIsAppliquerDrillColonne || CountDrillUpLigne() != 0 & aIsAppliquerDrillLigne)
                    {
                        // Reselects the value range on the detail cells only, leaving out total
                        // rows and columns. A total block at the head moves the start by its size;
                        // a total block at the foot only shortens the range.
                        switch (FPositionTotalLigne)
                        {
                            // Worked example with height 20, width 10, a 3-row column header and a
                            // 2-column row header, 2 total rows at the head and 1 total column at
                            // the head. The range then starts at row offset 3 + 2 = 5 and column
                            // offset 2 + 1 = 3, with size 15 by 7.
                            case mrConstante.TPositionTotalType.ptTete:
                                {
                                    switch (FPositionTotalColonne)
                                    {
                                        case mrConstante.TPositionTotalType.ptTete:
                                            {
                                                FmrFormatReportArray[8].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true) + GetTailleTotalColonne(), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true) + GetTailleTotalLigne(), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true) - GetTailleTotalColonne(), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true) - GetTailleTotalLigne(), true);
                                            }
                                            break;
                                        // Total rows at the foot and total columns at the head:
                                        // only the column start moves, and the height is still
                                        // reduced by the total rows.
                                        case mrConstante.TPositionTotalType.ptPied:
                                            {
                                                FmrFormatReportArray[8].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true) + GetTailleTotalLigne(), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true) - GetTailleTotalColonne(), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true) - GetTailleTotalLigne(), true);
                                            }
                                            break;
                                    }
                                }
                                break;
                            // Total columns at the foot leave the column start at the row-header
                            // width, and the width is still reduced by GetTailleTotalLigne.
                            case mrConstante.TPositionTotalType.ptPied:
                                {
                                    switch (FPositionTotalColonne)
                                    {
                                        case mrConstante.TPositionTotalType.ptTete:
                                            {
                                                FmrFormatReportArray[8].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true) + GetTailleTotalColonne(), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true) - GetTailleTotalColonne(), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true) - GetTailleTotalLigne(), true);
                                            }
                                            break;
                                        case mrConstante.TPositionTotalType.ptPied:
                                            {
                                                // Both blocks at the foot: the range starts at the
                                                // header corner, and in the example above it spans
                                                // 15 by 7 from offsets (3, 2).
                                                FmrFormatReportArray[8].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true) - GetTailleTotalColonne(), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true) - GetTailleTotalLigne(), true);
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    // Rows and columns drill up on the same range selected above.
                    if (CountDrillUpLigne() != 0 & aIsAppliquerDrillLigne)
                    {
                        // DrillUp takes true for rows and false for columns. If both apply, both
                        // calls run on format 8's range, rows first.
                        FmrFormatReportArray[8].mrRange.DrillUp(true);
                    }
                    if (CountDrillUpColonne() != 0 & aIsAppliquerDrillColonne)
                    {
                        FmrFormatReportArray[8].mrRange.DrillUp(false);
                    }
                }
                // Needs at least one checked indicator, since entry 0 is read here without a
                // check. Indicator 0's mask is first written over the whole value zone, so
                // indicators that share its native mask need no mask call of their own.
                ranges.ChpCheckedList[0].mrFormatCellule.mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                // Without the mask flag, the range is still selected on indicator 0's format, and
                // the per-indicator loop below writes no mask either, since its mask step tests
                // the same flag.
                if (FIsAffecterMasque)
                {
                    ranges.ChpCheckedList[0].mrFormatCellule.mrRange.AffecterMasque(ranges.aTableur, ranges.ChpCheckedList[0].mrFormatCellule.mrMasque);
                }
                // Example with three indicators whose native masks are A, A and B, none with an
                // active format, alert or spreadsheet calculation. Indicator 0 enters, indicator 1
                // is skipped because it shares A, and indicator 2 enters because B differs.
                for (ranges.i = 0, c = ranges.ChpCheckedList.Count - 1; ranges.i <= c; ranges.i++)
                {
                    // Only indicators that need work of their own go through: those with an active
                    // format, the first one, one whose native mask differs from indicator 0's, or
                    // one with an alert, a 2007 alert or a spreadsheet calculation. The others
                    // keep what the value zone format and indicator 0's mask already gave them.
                    if (ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif || ranges.i == 0 || ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrMasque.MasqueNatif != ranges.ChpCheckedList[0].mrFormatCellule.mrMasque.MasqueNatif || ranges.ChpCheckedList[ranges.i].IsAlerteActive || ranges.ChpCheckedList[ranges.i].IsAlerte2007 || ranges.ChpCheckedList[ranges.i].CalculType == mrConstante.TCalculType.cTableur)
                    {
                        // Boundaries are rebuilt for each indicator before its range is computed.
                        // ApplyIndicatorRange leaves its result in ranges.IsRangeExiste, and every
                        // step below checks it.
                        BuildBoundaryIndexes(ref ranges);
                        // The false, false flags here are the ones the later passes use for a
                        // range with totals included. The mask step and the format step both read
                        // the IsRangeExiste this call leaves.
                        ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], false, false);
                        // The loop is also entered for reasons other than an active format, so
                        // IsActif is checked again before the format is written.
                        if (ranges.IsRangeExiste && ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif)
                        {
                            try
                            {
                                // Here the last argument is true. The second pass further down
                                // writes some of these same formats again with false.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterFormatALaRange(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule, false, false, true);
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurValeurReport + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurValeurReport, E.Message);
                            }
                        }
                        // IsRangeExiste still comes from the ApplyIndicatorRange call at the top
                        // of this iteration, because the mask step runs before any alert call can
                        // change it.
                        if (ranges.IsRangeExiste && FIsAffecterMasque)
                        {
                            // Indicators that share indicator 0's native mask already have it from
                            // the zone-wide call, so only the first indicator and those with a
                            // different mask are written here.
                            if (ranges.i == 0 || ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrMasque.MasqueNatif != ranges.ChpCheckedList[0].mrFormatCellule.mrMasque.MasqueNatif)
                            {
                                try
                                {
                                    // The mask goes over the range ApplyIndicatorRange left on
                                    // this indicator's format, so it applies only to that
                                    // indicator's cells and not to the whole value zone.
                                    ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterMasque(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrMasque);
                                }
                                catch (mrCommun.ExceptionDetail T)
                                {
                                    mrCommun.ExceptionDetail E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatMasqueAffichage + "\r" + "\n" + E.Message, E.Detail);
                                }
                                catch (Exception T)
                                {
                                    Exception E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatMasqueAffichage, E.Message);
                                }
                            }
                        }
                        // The classic alert runs before the 2007 alert because the 2007 step
                        // reuses the range and the IsRangeExiste left by this step.
                        if (ranges.ChpCheckedList[ranges.i].IsAlerteActive)
                        {
                            try
                            {
                                // The two flags are passed as true exactly when the alert leaves
                                // the totals out; otherwise the range from the format step above
                                // stays as it is.
                                if (!ranges.ChpCheckedList[ranges.i].IsAlerteInclureTotal)
                                {
                                    // After this call, both the indicator's range and
                                    // ranges.IsRangeExiste describe the range without totals. The
                                    // 2007 step below relies on that when it does not recompute.
                                    ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], true, true);
                                }
                                if (ranges.IsRangeExiste)
                                {
                                    ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterAlerte(ranges.aTableur, ranges.ChpCheckedList[ranges.i].Alerte1, ranges.ChpCheckedList[ranges.i].Alerte2, ranges.ChpCheckedList[ranges.i].Alerte3);
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, E.Message);
                            }
                        }
                        // Reuses the range left by the classic alert where there is one. With no
                        // classic alert, the range is recomputed only if the 2007 alert leaves
                        // totals out. With a classic alert, it is recomputed only when the two
                        // include-total settings differ, using the flags of the 2007 alert.
                        if (ranges.ChpCheckedList[ranges.i].IsAlerte2007)
                        {
                            // Worked cases with a classic alert: excluding totals in both leaves
                            // the range from the alert call as it is, and including totals in both
                            // leaves the range from the top of the iteration. Classic excluding
                            // and 2007 including recompute with false, false.
                            if (!ranges.ChpCheckedList[ranges.i].IsAlerteActive)
                            {
                                if (!ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal)
                                {
                                    ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], true, true);
                                }
                            }
                            else if (ranges.ChpCheckedList[ranges.i].IsAlerteInclureTotal != ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal)
                            {
                                // The flags are the negation of the 2007 include-total setting:
                                // true, true without totals, and false, false with totals.
                                ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], !ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal, !ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal);
                            }
                            if (ranges.IsRangeExiste)
                            {
                                // The 2007 alert is written with its main setting, its two details
                                // and its format, all taken from the indicator.
                                ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterAlerte2007(ranges.aTableur, ranges.ChpCheckedList[ranges.i].Alerte2007, ranges.ChpCheckedList[ranges.i].Alerte2007_Detail1, ranges.ChpCheckedList[ranges.i].Alerte2007_Detail2, ranges.ChpCheckedList[ranges.i].Alerte2007_Format);
                            }
                        }
                    }
                }
                // The total formats run after the indicator pass, so on total cells they cover
                // what the value zone and the indicator formats wrote.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Total rows, across the value columns. When indicators are
                                // aligned on rows and the upstream position is active, the total
                                // rows are scattered, so each one is added as a one-row piece.
                                // Otherwise they form the block from TotalTL.Y to TotalBR.Y.
                                if (hgMarge > 0)
                                {
                                    if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne && GetIsPositionIndicateurAmontActif())
                                    {
                                        // The last argument is true only for the first piece and
                                        // false afterwards, and a single format call follows the
                                        // loop, so all the pieces are formatted together.
                                        for (ranges.i = 0, c = ranges.IndexTotalLigneList.Count - 1; ranges.i <= c; ranges.i++)
                                        {
                                            // Index is the total row's offset from aLigneHaut.
                                            // Each piece is one row high and spans every column
                                            // right of the row header.
                                            FmrFormatReportArray[13].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexTotalLigneList[ranges.i].Index, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), ranges.i == 0);
                                        }
                                        FmrFormatReportArray[13].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[13], false, false, true);
                                    }
                                    else
                                    {
                                        // For example, TotalTL.Y 3 and TotalBR.Y 4 give a block
                                        // two rows high starting at aLigneHaut + 3.
                                        FmrFormatReportArray[13].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + TotalTL.Y, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), TotalBR.Y - TotalTL.Y + 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                                        FmrFormatReportArray[13].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[13], false, false, true);
                                    }
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotColonne + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotColonne, E.Message);
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // The total-column counterpart: format 12 over the total columns,
                                // across every row below the column header.
                                if (wgMarge > 0)
                                {
                                    if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne && GetIsPositionIndicateurAmontActif())
                                    {
                                        for (ranges.i = 0, c = ranges.IndexTotalColonneList.Count - 1; ranges.i <= c; ranges.i++)
                                        {
                                            // Index is the total column's offset from
                                            // aColonneGauche. Each piece is one column wide and
                                            // covers the full value height.
                                            FmrFormatReportArray[12].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.IndexTotalColonneList[ranges.i].Index, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), 1, ranges.i == 0);
                                        }
                                        // With no total columns nothing was selected, so the
                                        // format is not written.
                                        if (ranges.IndexTotalColonneList.Count != 0)
                                        {
                                            FmrFormatReportArray[12].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[12], false, false, true);
                                        }
                                    }
                                    else
                                    {
                                        // The width TotalBR.X - TotalTL.X + 1 equals wgMarge. In
                                        // the earlier ptPied example, TotalTL.X 9 and TotalBR.X 9
                                        // give one column at aColonneGauche + 9.
                                        FmrFormatReportArray[12].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + TotalTL.X, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), TotalBR.X - TotalTL.X + 1, true);
                                        FmrFormatReportArray[12].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[12], false, false, true);
                                    }
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotLigne + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotLigne, E.Message);
                            }
                        }
                        break;
                }
                // The crossing formats 15, 14, 11 and 16 come after the total and sub-total
                // formats that cover the same cells, so on those cells they are written last. This
                // order must be kept.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Nothing is selected or written when the merge found no sub-total
                                // columns.
                                if (ranges.IndexSsTotalColonneList.Count > 0)
                                {
                                    // Each sub-total column adds one full-height column to format
                                    // 9, and its cells on the total rows to format 15.
                                    for (ranges.i = 0, c = ranges.IndexSsTotalColonneList.Count - 1; ranges.i <= c; ranges.i++)
                                    {
                                        FmrFormatReportArray[9].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.IndexSsTotalColonneList[ranges.i].Index, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), 1, ranges.i == 0);
                                        if (hgMarge > 0)
                                        {
                                            if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne && GetIsPositionIndicateurAmontActif())
                                            {
                                                for (b = 0, f = ranges.IndexTotalLigneList.Count - 1; b <= f; b++)
                                                {
                                                    // The first piece is only the one where both indices
                                                    // are 0, so every cell of every sub-total column
                                                    // accumulates in one selection. For example, 2
                                                    // sub-total columns and 3 total rows give 6 one-cell
                                                    // pieces.
                                                    FmrFormatReportArray[15].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexTotalLigneList[b].Index, ranges.aColonneGauche + ranges.IndexSsTotalColonneList[ranges.i].Index, 1, 1, ranges.i == 0 && b == 0);
                                                }
                                            }
                                            else
                                            {
                                                // In the block case each sub-total column adds one
                                                // piece as high as the total block, at TotalTL.Y.
                                                FmrFormatReportArray[15].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + TotalTL.Y, ranges.aColonneGauche + ranges.IndexSsTotalColonneList[ranges.i].Index, TotalBR.Y - TotalTL.Y + 1, 1, ranges.i == 0);
                                            }
                                        }
                                    }
                                    // Format 9 is written once, after the loop, over all the
                                    // sub-total columns selected above.
                                    FmrFormatReportArray[9].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[9], false, false, true);
                                    if (hgMarge > 0)
                                    {
                                        FmrFormatReportArray[15].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[15], false, false, true);
                                    }
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotLigne + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotLigne, E.Message);
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Nothing is selected or written when the merge found no sub-total
                                // rows.
                                if (ranges.IndexSsTotalLigneList.Count > 0)
                                {
                                    // Each sub-total row adds one full-width row to format 10, and
                                    // its cells in the total columns to format 14.
                                    for (ranges.i = 0, c = ranges.IndexSsTotalLigneList.Count - 1; ranges.i <= c; ranges.i++)
                                    {
                                        FmrFormatReportArray[10].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexSsTotalLigneList[ranges.i].Index, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), ranges.i == 0);
                                        if (wgMarge > 0)
                                        {
                                            if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne && GetIsPositionIndicateurAmontActif())
                                            {
                                                for (b = 0, f = ranges.IndexTotalColonneList.Count - 1; b <= f; b++)
                                                {
                                                    // As with the sub-total columns, the selection
                                                    // restarts only at i = 0 and b = 0, so all these
                                                    // cells are formatted together by format 14.
                                                    FmrFormatReportArray[14].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexSsTotalLigneList[ranges.i].Index, ranges.aColonneGauche + ranges.IndexTotalColonneList[b].Index, 1, 1, ranges.i == 0 && b == 0);
                                                }
                                            }
                                            else
                                            {
                                                // Each sub-total row adds one piece as wide as the
                                                // total block. For example, TotalTL.X 2 and
                                                // TotalBR.X 2 give a single cell at column offset 2.
                                                FmrFormatReportArray[14].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexSsTotalLigneList[ranges.i].Index, ranges.aColonneGauche + TotalTL.X, 1, TotalBR.X - TotalTL.X + 1, ranges.i == 0);
                                            }
                                        }
                                    }
                                    // Format 10 is written once over all the sub-total rows.
                                    FmrFormatReportArray[10].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[10], false, false, true);
                                    if (wgMarge > 0)
                                    {
                                        FmrFormatReportArray[14].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[14], false, false, true);
                                    }
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotColonne + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotColonne, E.Message);
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Cells where a sub-total row meets a sub-total column; both lists
                                // must be non-empty.
                                if (ranges.IndexSsTotalColonneList.Count > 0 && ranges.IndexSsTotalLigneList.Count > 0)
                                {
                                    for (ranges.i = 0, c = ranges.IndexSsTotalColonneList.Count - 1; ranges.i <= c; ranges.i++)
                                    {
                                        for (b = 0, f = ranges.IndexSsTotalLigneList.Count - 1; b <= f; b++)
                                        {
                                            // For example, 2 sub-total columns and 3 sub-total
                                            // rows give 6 single cells, all gathered in one
                                            // selection before the single format call.
                                            FmrFormatReportArray[11].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexSsTotalLigneList[b].Index, ranges.aColonneGauche + ranges.IndexSsTotalColonneList[ranges.i].Index, 1, 1, ranges.i == 0 && b == 0);
                                        }
                                    }
                                    FmrFormatReportArray[11].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[11], false, false, true);
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotCroise + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurSsTotCroise, E.Message);
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            try
                            {
                                // Grand-total cells, where the total rows meet the total columns.
                                // With the upstream position active, the totals are scattered
                                // along the indicator axis, so one strip is added per total column
                                // or per total row.
                                if (wgMarge > 0 && hgMarge > 0)
                                {
                                    if (GetIsPositionIndicateurAmontActif())
                                    {
                                        switch (FAlignementIndicateurTableau)
                                        {
                                            case mrConstante.TAlignementIndicateurType.alColonne:
                                                {
                                                    for (b = 0, c = ranges.IndexTotalColonneList.Count - 1; b <= c; b++)
                                                    {
                                                        // One strip per total column, as high as the total
                                                        // block, at TotalTL.Y.
                                                        FmrFormatReportArray[16].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + TotalTL.Y, ranges.aColonneGauche + ranges.IndexTotalColonneList[b].Index, TotalBR.Y - TotalTL.Y + 1, 1, b == 0);
                                                    }
                                                }
                                                break;
                                            case mrConstante.TAlignementIndicateurType.alLigne:
                                                {
                                                    for (ranges.i = 0, c = ranges.IndexTotalLigneList.Count - 1; ranges.i <= c; ranges.i++)
                                                    {
                                                        // One strip per total row, as wide as the total
                                                        // block, at TotalTL.X.
                                                        FmrFormatReportArray[16].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexTotalLigneList[ranges.i].Index, ranges.aColonneGauche + TotalTL.X, 1, TotalBR.X - TotalTL.X + 1, ranges.i == 0);
                                                    }
                                                }
                                                break;
                                        }
                                        FmrFormatReportArray[16].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[16], false, false, true);
                                    }
                                    else
                                    {
                                        // In the block case the grand-total cells form one
                                        // rectangle. For example, TotalTL (9, 3) and TotalBR (9,
                                        // 4) give 2 rows by 1 column.
                                        FmrFormatReportArray[16].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + TotalTL.Y, ranges.aColonneGauche + TotalTL.X, TotalBR.Y - TotalTL.Y + 1, TotalBR.X - TotalTL.X + 1, true);
                                        FmrFormatReportArray[16].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[16], false, false, true);
                                    }
                                }
                            }
                            catch (mrCommun.ExceptionDetail T)
                            {
                                mrCommun.ExceptionDetail E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotCroise + "\r" + "\n" + E.Message, E.Detail);
                            }
                            catch (Exception T)
                            {
                                Exception E = T;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatIndicateurTotCroise, E.Message);
                            }
                        }
                        break;
                }
                // Second pass, after the total formats. Indicators with symbols, and those with an
                // active format and a classic alert that leaves totals out, get their format
                // written again with the last argument false.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            // This pass runs after the total, sub-total and crossing formats, so
                            // the formats it writes land over theirs.
                            for (ranges.i = 0, c = ranges.ChpCheckedList.Count - 1; ranges.i <= c; ranges.i++)
                            {
                                // && binds tighter than ||, so IsSymbole alone is enough. The
                                // alert branch needs an active classic alert that leaves totals
                                // out and an active format.
                                if (ranges.ChpCheckedList[ranges.i].IsSymbole || ranges.ChpCheckedList[ranges.i].IsAlerteActive && !ranges.ChpCheckedList[ranges.i].IsAlerteInclureTotal && ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif)
                                {
                                    // When the 2007 alert includes totals, the range is first
                                    // recomputed without totals. Otherwise ranges.IsRangeExiste is
                                    // read as the last ApplyIndicatorRange call left it.
                                    if (ranges.ChpCheckedList[ranges.i].IsAlerte2007 && ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal)
                                    {
                                        ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], true, true);
                                    }
                                    if (ranges.IsRangeExiste)
                                    {
                                        // The last argument is false here, unlike the first
                                        // indicator pass and the include-total pass.
                                        ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterFormatALaRange(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule, false, false, false);
                                    }
                                }
                                // Spreadsheet-calculated indicators that have a symbol, or an
                                // alert leaving totals out, run ApplyIndicatorRange again with
                                // totals included. No format call follows, so only the effects of
                                // that call apply.
                                if (ranges.ChpCheckedList[ranges.i].CalculType == mrConstante.TCalculType.cTableur)
                                {
                                    // An indicator can go through both this step and the one
                                    // above, in that order within the same iteration.
                                    if (ranges.ChpCheckedList[ranges.i].IsSymbole || (ranges.ChpCheckedList[ranges.i].IsAlerteActive && !ranges.ChpCheckedList[ranges.i].IsAlerteInclureTotal || ranges.ChpCheckedList[ranges.i].IsAlerte2007 && !ranges.ChpCheckedList[ranges.i].IsAlerte2007InclureTotal))
                                    {
                                        ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], false, false);
                                    }
                                }
                            }
                        }
                        break;
                }
                // Indicators whose format includes totals are written again over a range that
                // takes in the totals. This runs after the total formats, so on total cells the
                // indicator format is the last one written.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            // The last layer on indicator cells: it runs after the second pass and
                            // after every total format, so on total cells these indicators keep
                            // their own format.
                            for (ranges.i = 0, c = ranges.ChpCheckedList.Count - 1; ranges.i <= c; ranges.i++)
                            {
                                if (ranges.ChpCheckedList[ranges.i].mrFormatCellule.IsActif && ranges.ChpCheckedList[ranges.i].IsFormatInclureTotal)
                                {
                                    // Recomputed for each qualifying indicator, so IsRangeExiste
                                    // below always comes from this indicator's call.
                                    ApplyIndicatorRange(this, ref ranges, ranges.ChpCheckedList[ranges.i], false, false);
                                    if (ranges.IsRangeExiste)
                                    {
                                        ranges.ChpCheckedList[ranges.i].mrFormatCellule.mrRange.AffecterFormatALaRange(ranges.aTableur, ranges.ChpCheckedList[ranges.i].mrFormatCellule, false, false, true);
                                    }
                                }
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            // Needs visible checked row fields and the row-label setting.
                            if (FmrChampLigneList.HasCheckedVisible() && FIsAfficheLibelleLigne)
                            {
                                try
                                {
                                    if (!GetIsPositionIndicateurAmontActif())
                                    {
                                        // Row-label row: the row just above whichever of the
                                        // detail and total blocks comes first. For example, a
                                        // 3-row header with one total row at the head gives
                                        // TotalTL.Y 3 and TL.Y 4, so the label row is at offset 2.
                                        // When indicator labels are shown on rows, their column is
                                        // left out: at the right end normally, and at the left
                                        // when the upstream position is active.
                                        FmrFormatReportArray[3].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + Elrevia.Vcl.Units.Math.Min(TL.Y, TotalTL.Y) - 1, ranges.aColonneGauche, 1, ranges.aTableau.GetLargeurLigne(false) - Elrevia.Vcl.Units.Math.IfThen(FIsAfficheLibelleIndicateur && FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne, 1, 0), true);
                                        // The label row takes true as its third argument, like the
                                        // column label row below.
                                        FmrFormatReportArray[3].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[3], true, false, true);
                                    }
                                    else
                                    {
                                        // For example, a row header 3 wide with indicator labels
                                        // on rows starts at aColonneGauche + 1 with a width of 2,
                                        // so the indicator label column on the left is skipped.
                                        FmrFormatReportArray[3].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + Elrevia.Vcl.Units.Math.Min(TL.Y, TotalTL.Y) - 1, ranges.aColonneGauche + Elrevia.Vcl.Units.Math.IfThen(FIsAfficheLibelleIndicateur && FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne, 1, 0), 1, ranges.aTableau.GetLargeurLigne(false) - Elrevia.Vcl.Units.Math.IfThen(FIsAfficheLibelleIndicateur && FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne, 1, 0), true);
                                        FmrFormatReportArray[3].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[3], true, false, true);
                                    }
                                }
                                catch (mrCommun.ExceptionDetail T)
                                {
                                    mrCommun.ExceptionDetail E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + E.Message, E.Detail);
                                }
                                catch (Exception T)
                                {
                                    Exception E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, E.Message);
                                }
                            }
                        }
                        break;
                }
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        {
                            // Runs only when the label row was kept free at the top.
                            if (FmrChampColonneList.HasCheckedVisible() && IsDecalageLibelleColonne == 1)
                            {
                                try
                                {
                                    // Label row for the column fields: the top row kept free when
                                    // IsDecalageLibelleColonne is 1. Its width comes from
                                    // CountCelluleLibelleColonne applied to the value width.
                                    FmrFormatReportArray[7].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, CountCelluleLibelleColonne(ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true)), true);
                                    // The column label row also takes true as its third argument.
                                    FmrFormatReportArray[7].mrRange.AffecterFormatALaRange(ranges.aTableur, FmrFormatReportArray[7], true, false, true);
                                }
                                catch (mrCommun.ExceptionDetail T)
                                {
                                    mrCommun.ExceptionDetail E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + E.Message, E.Detail);
                                }
                                catch (Exception T)
                                {
                                    Exception E = T;
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, E.Message);
                                }
                            }
                        }
                        break;
                }
                // Named zone over the whole table. The name goes through Syntaxer with
                // cTailleNomZoneMax as the maximum length.
                if (FHasZoneReport)
                {
                    // RAN covers the whole table, headers included, from the top-left cell over
                    // GetHauteur(false) rows and GetLargeur(false) columns. It is released right
                    // after CreerZone.
                    mrRangeWeb.TmrRangeWeb RAN = new mrRangeWeb.TmrRangeWeb();
                    RAN.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut, ranges.aColonneGauche, ranges.aTableau.GetHauteur(false), ranges.aTableau.GetLargeur(false), true);
                    // The zone name passes through Syntaxer before CreerZone receives it.
                    ranges.aTableur.CreerZone(RAN, mrCommun.Units.mrCommun.Syntaxer(FNomZoneReport, mrConstante.Units.mrConstante.cTailleNomZoneMax));
                    RAN.Liberer();
                }
                // RanSP is the sparkline source. It is selected once for rows and then selected
                // again for columns, so the row sparklines are added before their source is
                // replaced.
                mrRangeWeb.TmrRangeWeb RanSP = new mrRangeWeb.TmrRangeWeb();
                try
                {
                    // Source for the row sparklines: every row below the column header, total rows
                    // included, but only the wdMerge detail columns starting at TL.X, so total
                    // columns never feed the lines.
                    RanSP.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + TL.X, ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), wdMerge, true);
                    // Row sparklines need checked column fields. Their target is a single column:
                    // at the row-header width (false variant) for ptTete, or just right of the
                    // table for ptPied.
                    if (mrChampColonneList.CountChecked() > 0)
                    {
                        // Any other position adds no row sparkline.
                        switch (SparklinePositionLigne)
                        {
                            case mrConstante.TPositionTotalType.ptTete:
                                {
                                    try
                                    {
                                        // The target is a single column as high as the value rows,
                                        // so each row of the source feeds the sparkline cell on
                                        // the same row.
                                        FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(false), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), 1, true);
                                        // The target is selected before AjouterSparkline, since
                                        // the call receives the target's range.
                                        ranges.aTableur.AjouterSparkline(RanSP, FmrFormatReportArray[23].mrRange, FSparklineProprieteLigne);
                                        // The cell format comes from the sparkline properties and
                                        // not from a format report entry.
                                        FmrFormatReportArray[23].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteLigne.FormatCellule, false, false, true);
                                        // When total rows exist, the sparkline cells facing them
                                        // get the sparkline cell format written again. This is
                                        // done either as one cell per scattered total row or over
                                        // the whole total block.
                                        if (GetTailleTotalColonne() > 0)
                                        {
                                            // In the scattered case there is one cell per
                                            // remaining total row. The entry dropped after
                                            // MergerLigne is not among them.
                                            if (GetIsPositionIndicateurAmontActif())
                                            {
                                                for (ranges.i = 0, e = ranges.IndexTotalLigneList.Count - 1; ranges.i <= e; ranges.i++)
                                                {
                                                    FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexTotalLigneList[ranges.i].Index, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(false), 1, 1, ranges.i == 0);
                                                }
                                            }
                                            else
                                            {
                                                switch (PositionTotalColonne)
                                                {
                                                    case mrConstante.TPositionTotalType.ptTete:
                                                        {
                                                            // Height TL.Y - header = hgMarge. For example, a
                                                            // 3-row header with hgMarge 2 gives TL.Y 5, so 2
                                                            // rows starting at offset 3.
                                                            FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(false), TL.Y - ranges.aTableau.GetHauteurColonne(true), 1, true);
                                                        }
                                                        break;
                                                    case mrConstante.TPositionTotalType.ptPied:
                                                        {
                                                            // Rows from BR.Y + 1 to the bottom, which again
                                                            // number hgMarge. For example, a 3-row header, 10
                                                            // detail rows and 2 total rows give a height of 15,
                                                            // BR.Y 12, a start at 13 and a height of 2.
                                                            FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + BR.Y + 1, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(false), ranges.aTableau.GetHauteur(false) - (BR.Y + 1), 1, true);
                                                        }
                                                        break;
                                                }
                                            }
                                            // Written once, over the total-row cells selected just
                                            // before in the sparkline column.
                                            FmrFormatReportArray[23].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteLigne.FormatCellule, false, false, true);
                                        }
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline + "\n" + "\r" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline, E.Message);
                                    }
                                }
                                break;
                            case mrConstante.TPositionTotalType.ptPied:
                                {
                                    try
                                    {
                                        // The target column is at offset GetLargeur(false), the
                                        // first column past the table. For example, a width of 10
                                        // puts it at aColonneGauche + 10.
                                        FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeur(false), ranges.aTableau.GetHauteur(false) - ranges.aTableau.GetHauteurColonne(true), 1, true);
                                        ranges.aTableur.AjouterSparkline(RanSP, FmrFormatReportArray[23].mrRange, FSparklineProprieteLigne);
                                        FmrFormatReportArray[23].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteLigne.FormatCellule, false, false, true);
                                        // As for ptTete, the sparkline cells facing total rows get
                                        // the sparkline cell format written again, here in the
                                        // column past the table.
                                        if (GetTailleTotalColonne() > 0)
                                        {
                                            if (GetIsPositionIndicateurAmontActif())
                                            {
                                                for (ranges.i = 0, e = ranges.IndexTotalLigneList.Count - 1; ranges.i <= e; ranges.i++)
                                                {
                                                    // One cell per total row in the column past the
                                                    // table, gathered into a single selection.
                                                    FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.IndexTotalLigneList[ranges.i].Index, ranges.aColonneGauche + ranges.aTableau.GetLargeur(false), 1, 1, ranges.i == 0);
                                                }
                                            }
                                            else
                                            {
                                                switch (PositionTotalColonne)
                                                {
                                                    case mrConstante.TPositionTotalType.ptTete:
                                                        {
                                                            // The height TL.Y - header again equals hgMarge,
                                                            // from the first row below the column header.
                                                            FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(true), ranges.aColonneGauche + ranges.aTableau.GetLargeur(false), TL.Y - ranges.aTableau.GetHauteurColonne(true), 1, true);
                                                        }
                                                        break;
                                                    case mrConstante.TPositionTotalType.ptPied:
                                                        {
                                                            // The same foot calculation as for ptTete, from BR.Y
                                                            // + 1 down to the bottom of the table.
                                                            FmrFormatReportArray[23].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + BR.Y + 1, ranges.aColonneGauche + ranges.aTableau.GetLargeur(false), ranges.aTableau.GetHauteur(false) - (BR.Y + 1), 1, true);
                                                        }
                                                        break;
                                                }
                                            }
                                            FmrFormatReportArray[23].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteLigne.FormatCellule, false, false, true);
                                        }
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline, E.Message);
                                    }
                                }
                                break;
                        }
                    }
                    // Source for the column sparklines: only the hdMerge detail rows starting at
                    // TL.Y, but every column right of the row header, total columns included.
                    RanSP.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + TL.Y, ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), hdMerge, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                    // Column sparklines need checked row fields. Their target is a single row: at
                    // GetHauteurColonne(false) for ptTete, or just below the table for ptPied.
                    if (mrChampLigneList.CountChecked() > 0)
                    {
                        // Any other position adds no column sparkline.
                        switch (SparklinePositionColonne)
                        {
                            case mrConstante.TPositionTotalType.ptTete:
                                {
                                    try
                                    {
                                        // The target is a single row across the value columns, so
                                        // each column of the source feeds the sparkline cell in
                                        // the same column.
                                        FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(false), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                                        // Uses RanSP as just selected, on the detail rows and with
                                        // total columns included.
                                        ranges.aTableur.AjouterSparkline(RanSP, FmrFormatReportArray[24].mrRange, FSparklineProprieteColonne);
                                        FmrFormatReportArray[24].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteColonne.FormatCellule, false, false, true);
                                        // As for rows, when total columns exist the sparkline
                                        // cells facing them get the sparkline cell format written
                                        // again.
                                        if (GetTailleTotalLigne() > 0)
                                        {
                                            if (GetIsPositionIndicateurAmontActif())
                                            {
                                                for (ranges.i = 0, e = ranges.IndexTotalColonneList.Count - 1; ranges.i <= e; ranges.i++)
                                                {
                                                    // One cell per remaining total column, on the
                                                    // sparkline row. The entry dropped after
                                                    // MergerColonne is not among them.
                                                    FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(false), ranges.aColonneGauche + ranges.IndexTotalColonneList[ranges.i].Index, 1, 1, ranges.i == 0);
                                                }
                                            }
                                            else
                                            {
                                                switch (PositionTotalLigne)
                                                {
                                                    case mrConstante.TPositionTotalType.ptTete:
                                                        {
                                                            // Width TL.X - row header = wgMarge, the total
                                                            // columns placed at the head.
                                                            FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(false), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, TL.X - ranges.aTableau.GetLargeurLigne(true), true);
                                                        }
                                                        break;
                                                    case mrConstante.TPositionTotalType.ptPied:
                                                        {
                                                            // From BR.X + 1 to the right edge, which again spans
                                                            // wgMarge columns.
                                                            FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteurColonne(false), ranges.aColonneGauche + BR.X + 1, 1, ranges.aTableau.GetLargeur(false) - (BR.X + 1), true);
                                                        }
                                                        break;
                                                }
                                            }
                                            FmrFormatReportArray[24].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteColonne.FormatCellule, false, false, true);
                                        }
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline, E.Message);
                                    }
                                }
                                break;
                            case mrConstante.TPositionTotalType.ptPied:
                                {
                                    try
                                    {
                                        // The target row is at offset GetHauteur(false), the first
                                        // row below the table. For example, a height of 20 puts it
                                        // at aLigneHaut + 20.
                                        FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteur(false), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, ranges.aTableau.GetLargeur(false) - ranges.aTableau.GetLargeurLigne(true), true);
                                        ranges.aTableur.AjouterSparkline(RanSP, FmrFormatReportArray[24].mrRange, FSparklineProprieteColonne);
                                        FmrFormatReportArray[24].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteColonne.FormatCellule, false, false, true);
                                        if (GetTailleTotalLigne() > 0)
                                        {
                                            if (GetIsPositionIndicateurAmontActif())
                                            {
                                                for (ranges.i = 0, e = ranges.IndexTotalColonneList.Count - 1; ranges.i <= e; ranges.i++)
                                                {
                                                    // One cell per total column on the row below the
                                                    // table.
                                                    FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteur(false), ranges.aColonneGauche + ranges.IndexTotalColonneList[ranges.i].Index, 1, 1, ranges.i == 0);
                                                }
                                            }
                                            else
                                            {
                                                switch (PositionTotalLigne)
                                                {
                                                    case mrConstante.TPositionTotalType.ptTete:
                                                        {
                                                            // The width TL.X - row header equals wgMarge, from
                                                            // the first column right of the row header.
                                                            FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteur(false), ranges.aColonneGauche + ranges.aTableau.GetLargeurLigne(true), 1, TL.X - ranges.aTableau.GetLargeurLigne(true), true);
                                                        }
                                                        break;
                                                    case mrConstante.TPositionTotalType.ptPied:
                                                        {
                                                            // From the first column after the detail block to
                                                            // the right edge, as for ptTete.
                                                            FmrFormatReportArray[24].mrRange.SelectionnerRange(ranges.aTableur, ranges.aLigneHaut + ranges.aTableau.GetHauteur(false), ranges.aColonneGauche + BR.X + 1, 1, ranges.aTableau.GetLargeur(false) - (BR.X + 1), true);
                                                        }
                                                        break;
                                                }
                                            }
                                            // Written once over the cells selected just before on
                                            // the row below the table.
                                            FmrFormatReportArray[24].mrRange.AffecterFormatALaRange(ranges.aTableur, SparklineProprieteColonne.FormatCellule, false, false, true);
                                        }
                                    }
                                    catch (mrCommun.ExceptionDetail T)
                                    {
                                        mrCommun.ExceptionDetail E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline + "\r" + "\n" + E.Message, E.Detail);
                                    }
                                    catch (Exception T)
                                    {
                                        Exception E = T;
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationSparkline, E.Message);
                                    }
                                }
                                break;
                        }
                    }
                }
                finally
                {
                    // RanSP is released even when a sparkline step throws.
                    RanSP.Liberer();
                }
            }
            finally
            {
                // Runs on every exit, including after the rethrown errors. The boundary lists are
                // released only when they were set.
                ranges.ChpCheckedList.Free();
                // The four index lists always exist, since they were created before the try, so
                // they are released without a null test.
                ranges.IndexTotalLigneList.Liberer();
                ranges.IndexTotalColonneList.Liberer();
                ranges.IndexSsTotalLigneList.Liberer();
                ranges.IndexSsTotalColonneList.Liberer();
                if (ranges.indexPremierLigneList != null)
                {
                    ranges.indexPremierLigneList.Liberer();
                }
                if (ranges.indexDernierLigneList != null)
                {
                    ranges.indexDernierLigneList.Liberer();
                }
                if (ranges.indexPremierColonneList != null)
                {
                    ranges.indexPremierColonneList.Liberer();
                }
                if (ranges.indexDernierColonneList != null)
                {
                    ranges.indexDernierColonneList.Liberer();
                }
            }
        }
    }
}
