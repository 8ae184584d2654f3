/*
 * Drives the update of reports stored in spreadsheet cell comments and prepares the data each
 * report needs. A factory builds TmrReport instances for the parent factory chain.
 * RunReportsOnCells resolves every listed cell first, then loads, announces and runs one report
 * per cell. Its error handler reports a failure and moves to the next cell, but stops the loop on
 * an exception whose message contains a fixed text. The remaining helpers work on shared state
 * records: they fill zone and podium values for calculated fields, mark and prune a user's
 * authorised models, build drill filters and collect drill flags. LoadCommentMetadata must run for
 * every comment before DeleteUnmarkedModels, since the deletion relies on the Tag marks it leaves.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using mrChampReport;
using mrConstante;
using mrFormatCellule;
using mrModele;

//----------------------------------------------------------------------------------------------------------------------

namespace mrReport
{
    [TUnitName("mrReport")]
    public partial class TmrReport : TmrOwnerFormule
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TmrReportFactory : TmrOwnerFormule.TmrOwnerFormuleFactory
        {
            /// <summary>
            /// Shared factory object; the static constructor below assigns it once, when the type
            /// is first used.
            /// </summary>
            public static TmrReportFactory reportFactoryInstance;
            public TmrReportFactory()
            {
                FInstanceTypeHandle = typeof(TmrReport).TypeHandle;
                // Links this factory to the TmrOwnerFormule factory so a lookup that walks the
                // parent chain reaches the base class.
                FClassParent = TmrOwnerFormule.TmrOwnerFormuleFactory.sharedInstance;
            }
            static TmrReportFactory()
            {
                reportFactoryInstance = new TmrReportFactory();
                // Forces TmrReport's static constructor to run now, so the report class is
                // initialised whenever its factory is.
                RuntimeHelpers.RunClassConstructor(typeof (TmrReport).TypeHandle);
            }

            /// <summary>
            /// Each CreateInstance overload passes its arguments unchanged to the TmrReport
            /// constructor with the same signature and returns the new report as object.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object result = new TmrReport(aOwner);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom)
            {
                object result = new TmrReport(aOwner, aList, aNom);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList)
            {
                object result = new TmrReport(aOwner, aList);
                return result;
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object result = new TmrReport(aOwner, aList, aNom, aTraductionListCommaText);
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TmrReport();
                return result;
            }
        }

        private static void RunReportsOnCells([System.Runtime.InteropServices.In] ref SheetUpdateState a, [System.Runtime.InteropServices.In] TmrReport.TmrReportFactory Self, mrFormatCellule.TmrFeuille aFeuille, Elrevia.Vcl.TStringList aslReport)
        {
            int b;
            mrFormatCellule.TmrRange c;
            mrCommun.ExceptionDetail e;
            System.Exception f;
            // All ranges are resolved before any report runs, so range i[b] always lines up with
            // address aslReport[b]; the finally block below frees this list.
            mrFormatCellule.TmrRangeList i = new mrFormatCellule.TmrRangeList();
            int s = 0;
            // Delphi-style inclusive loop: Count 3 gives l = 2, l becomes 3, and b takes 0, 1, 2;
            // with Count 0, l = -1 < 0 and the loop is skipped.
            int l = aslReport.Count - 1;
            b = s;
            if (l >= b)
            {
                l++;
                do
                {
                    i.Add((object) aFeuille.GetRange( aslReport.get_Strings(b)));
                    b++;
                }
                while (b != l);
            }
            try
            {
                int t = 0;
                int m = aslReport.Count - 1;
                b = t;
                if (m >= b)
                {
                    m++;
                    do
                    {
                        c = i[b];
                        // Cancellation is checked before each cell; on cancel the whole update is
                        // flagged finished and the method leaves, with the finally still freeing
                        // the range list.
                        if (ClassGetIsAnnuled(Self))
                        {
                            a.IsTermine = true;
                            return;
                        }
                        a.aTableur.SelectionnerFeuille(aFeuille);
                        try
                        {
                            // The cell's address is stored in this static before anything that can
                            // throw, so it is already set when loading or executing this cell's
                            // report fails.
                            mrFiltre.Units.mrFiltre.CelluleErreur = c.AdresseString(true);
                            // A fresh report is built for each cell from the comment text and
                            // released at the end of the iteration.
                            a.report = new TmrReport(a.aProjetOwner);
                            a.report.ChargerViaCommentaire(a.aTableur, c.GetCommentaire(), false, false, null, null, null);
                            if (Units.mrReport.mrReport_OnUpdatingReportList != null)
                            {
                                switch (a.report.EtatType)
                                {
                                    case mrConstante.TReportType.etTableau:
                                        // Progress values: b + 1 of aslReport.Count for the cell
                                        // within this sheet and a.i + 1 of a.aslReportAMAJ.Count
                                        // for the outer position; for the third cell of five on
                                        // the second of four sheets this passes 3, 5, 2, 4.
                                        Units.mrReport.mrReport_OnUpdatingReportList((mrReport.TmrReport) (object) a.report, b + 1, aslReport.Count, a.i + 1, a.aslReportAMAJ.Count, string.Concat(mrResourceString.Units.mrResourceString.rs_Tableau, " ", aslReport.get_Strings(b)), a.NomFeuille);
                                        break;
                                    case mrConstante.TReportType.etListing:
                                        Units.mrReport.mrReport_OnUpdatingReportList((mrReport.TmrReport) (object) a.report, b + 1, aslReport.Count, a.i + 1, a.aslReportAMAJ.Count, string.Concat(mrResourceString.Units.mrResourceString.rs_Listing, " ", aslReport.get_Strings(b)), a.NomFeuille);
                                        break;
                                    case mrConstante.TReportType.etCellule:
                                        Units.mrReport.mrReport_OnUpdatingReportList((mrReport.TmrReport) (object) a.report, b + 1, aslReport.Count, a.i + 1, a.aslReportAMAJ.Count, string.Concat(mrResourceString.Units.mrResourceString.rs_Cellule, " ", aslReport.get_Strings(b)), a.NomFeuille);
                                        break;
                                    // Report types other than the three listed send no progress
                                    // notification.
                                    default:
                                        break;
                                }
                            }

                            // The handler may request cancellation, so the flag is checked again
                            // before the report runs.
                            if (ClassGetIsAnnuled(Self))
                            {
                                return;
                            }
                            // A detail report always empties its target and clears its filter
                            // first; any other report follows the caller's a.aIsVider choice.
                            if (a.report.IsDetail)
                            {
                                a.report.IsVider = true;
                                a.report.SiDetailViderFiltre();
                            }
                            else
                            {
                                a.report.IsVider = a.aIsVider;
                            }
                            try
                            {
                                a.report.Executer(a.aTableur, c, true, true);
                            }
                            finally
                            {
                            }
                        }
                        catch (mrCommun.ExceptionDetail v)
                        {
                            e = v;
                            // A message containing this text ends the whole cell loop instead of
                            // being reported; any other failure is shown with the cell address and
                            // sheet name and the loop continues.
                            if (Elrevia.Delphi.Units.System.Pos("Ecrasement non souhaité", e.Message) != 0)
                                break;
                            ClassMessageErreur(Self, string.Concat(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrMAJReportCelluleFeuille, new object[] { aslReport.get_Strings(b), a.NomFeuille }), "\r", "\n", e.Message), e.Detail, true);
                        }
                        catch (System.Exception ex)
                        {
                            // Non-ExceptionDetail failures are reported the same way but with an
                            // empty detail text.
                            f = ex;
                            if (Elrevia.Delphi.Units.System.Pos("Ecrasement non souhaité", f.Message) != 0)
                                break;
                            ClassMessageErreur(Self, string.Concat(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrMAJReportCelluleFeuille, new object[] { aslReport.get_Strings(b), a.NomFeuille }), "\r", "\n", f.Message), "", true);
                        }
                        // Reached after success or a reported error, so each processed cell
                        // releases its report before the next one starts.
                        a.report.Liberer();
                        b++;
                    }
                    while (b != m);
                }
            }
            finally
            {
                i.Liberer();
            }
        }

        /// <summary>
        /// For each field calculated over zones, rebuilds ValeurZoneList with one value per zone in
        /// the field's formula, in zone order, read relative to a.aCelluleDebutTableau and the
        /// report's alignment options.
        /// </summary>
        private static void ComputeZoneFields([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref TableStartCellHolder a, mrChampReport.TmrChampReportList ChampList)
        {
            int p = 0;
            int b;
            int f;
            int c;
            mrCommun.ExceptionDetail e;
            int i = ChampList.Count - 1;
            b = p;
            if (i >= b)
            {
                i++;
                do
                {
                    if (ChampList[b].IsCalculeAvecZone())
                    {
                        // The list is created on first use and emptied otherwise, so values from
                        // an earlier run never mix with the new ones.
                        if (ChampList[b].ValeurZoneList == null)
                        {
                            ChampList[b].ValeurZoneList = new TStringList();
                        }
                        else
                        {
                            ChampList[b].ValeurZoneList.Clear();
                        }
                        int q = 0;
                        f = ChampList[b].CountZoneDansFormule() - 1;
                        c = q;
                        if (f >= c)
                        {
                            f++;
                            do
                            {
                                try
                                {
                                    ChampList[b].ValeurZoneList.Add(a.aTableur.GetValeurZone(ChampList[b].get_ZoneDsFormule(c), a.aCelluleDebutTableau, false, ChampList[b].CalculType, Self.GetIsAlignedHorizontalPossible(), Self.GetIsAlignedVerticalPossible(), true));
                                }
                                catch (mrCommun.ExceptionDetail s)
                                {
                                    e = s;
                                    // The first unreadable zone aborts the whole method: the
                                    // message names the zone and the field label, and the original
                                    // message follows on a new line, keeping the original detail.
                                    throw new mrCommun.ExceptionDetail(string.Concat(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ZoneChampCalculeExistePas, new object[] { ChampList[b].get_ZoneDsFormule(c), ChampList[b].Libelle }), "\r", "\n", e.Message), e.Detail);
                                }
                                catch (System.Exception l)
                                {
                                    // For other exceptions, the original message becomes the
                                    // detail of the new ExceptionDetail.
                                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ZoneChampCalculeExistePas, new object[] { ChampList[b].get_ZoneDsFormule(c), ChampList[b].Libelle }), l.Message);
                                }
                                c++;
                            }
                            while (c != f);
                        }
                    }

                    b++;
                }
                while (b != i);
            }
        }

        /// <summary>
        /// Removes every occurrence of the five name prefixes, ignoring case, then drops the last
        /// character: "{name:Total}" becomes "Total}" and then "Total". Only one trailing character
        /// goes, so "{name:A}+{name:B}" ends as "A}+B".
        /// </summary>
        private static string StripNameMarkers(string aTexte)
        {
            string result;
            string a;
            a = SysUtils.StringReplace(aTexte, "{name:", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Text):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Date):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(DateTime):",
                "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Time):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = Elrevia.Vcl.Units.StrUtils.LeftStr(a, (a?.Length ?? 0) - 1);
            result = a;
            return result;
        }

        /// <summary>
        /// Applies the same five removals and final one-character cut as StripNameMarkers and so
        /// returns the same result for the same input.
        /// </summary>
        private static string StripNameMarkersLegacy(string aTexte)
        {
            string result;
            string a;
            a = SysUtils.StringReplace(aTexte, "{name:", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Text):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Date):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(DateTime):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = SysUtils.StringReplace(a, "{name(Time):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            a = Elrevia.Vcl.Units.StrUtils.LeftStr(a, (a?.Length ?? 0) - 1);
            result = a;
            return result;
        }

        private static void ComputePodiumValue([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref TableStartCellHolderAlt a, mrChampReport.TmrChampReport aChp)
        {
            string b;
            // Reduces the podium value to a bare zone reference by removing the name prefixes and
            // a closing brace, then reads that zone as an internal calculation from the table's
            // start cell.
            b = SysUtils.StringReplace(aChp.Podium.Valeur, "{name:", "", Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            b = SysUtils.StringReplace(b, "{name(Text):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            b = SysUtils.StringReplace(b, "{name(Date):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            b = SysUtils.StringReplace(b, "{name(DateTime):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            b = SysUtils.StringReplace(b, "{name(Time):", "", Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase);
            b = SysUtils.StringReplace(b, "}", "", default(Elrevia.Vcl.TReplaceFlags));
            // The podium is read into a local, changed and assigned back, so the new ValeurNum
            // reaches aChp.Podium whether TPodium is a value type or a reference type.
            mrChampReport.TPodium c = aChp.Podium;
            c.ValeurNum = a.aTableur.GetValeurZone(b, a.aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, Self.GetIsAlignedHorizontalPossible(), Self.GetIsAlignedVerticalPossible(), false);
            aChp.Podium = c;
        }

        /// <summary>
        /// Once every comment has been read, the user's authorised models that no comment marked
        /// (Tag 1) are taken out of the user's list.
        /// </summary>
        private static void DeleteUnmarkedModels([System.Runtime.InteropServices.In] ref ReportUserState a)
        {
            int i;
            // Walks from the last index down, so removing an item at i cannot shift the positions
            // of the lower items still to be checked.
            for (i = a.aUtilisateur.mrModeleAutoriseList.Count - 1; i >= 0; i--)
            {
                object lTag = a.aUtilisateur.mrModeleAutoriseList[i].Tag;
                // A model with no Tag, or with any Tag other than 1, is deleted.
                if (lTag == null || System.Convert.ToInt32(lTag) != 1)
                {
                    a.aUtilisateur.mrModeleAutoriseList[i].Supprimer();
                }
            }
        }

        /// <summary>
        /// Parses one report comment and marks with Tag 1 the first authorised model whose folder
        /// name and model name both equal the comment's values, compared case-sensitively. Comments
        /// that lack either value mark nothing.
        /// </summary>
        private static void LoadCommentMetadata([System.Runtime.InteropServices.In] ref ReportUserState a, string aCommentaire)
        {
            Elrevia.Vcl.TStringList b;
            int c, e;
            string i;
            int f;
            b = new Elrevia.Vcl.TStringList();
            // The list is prepared by InitialiserSLCommentaire before DelimitedText is assigned,
            // so the comment is split using that setup.
            mrReport.Units.mrReport.InitialiserSLCommentaire(b);
            b.DelimitedText = aCommentaire;
            if (Elrevia.Delphi.Units.System.CompareStr(b.get_Values(mrConstante.Units.mrConstante.cCleDossier), "") != 0 && Elrevia.Delphi.Units.System.CompareStr(b.get_Values(mrConstante.Units.mrConstante.cCleModele), "") != 0)
            {
                int h = 0;
                f = a.aUtilisateur.mrModeleAutoriseList.Count - 1;
                c = h;
                if (f >= c)
                {
                    f = f + 1;
                    do
                    {
                        i = b.get_Values(mrConstante.Units.mrConstante.cCleDossier);
                        if (Elrevia.Delphi.Units.System.CompareStr(a.aUtilisateur.mrModeleAutoriseList[c].NomDossierDiffuse, i) == 0 && Elrevia.Delphi.Units.System.CompareStr(a.aUtilisateur.mrModeleAutoriseList[c].NomModele, b.get_Values(mrConstante.Units.mrConstante.cCleModele)) == 0)
                        {
                            a.aUtilisateur.mrModeleAutoriseList[c].Tag = Elrevia.Vcl.VariantHelper.op_Implicit((sbyte) 1);
                            // Only the first match is marked; later duplicates keep their current
                            // Tag.
                            break;
                        }

                        c = c + 1;
                    }
                    while (c != f);
                }
            }

            // A multi-report comment holds nested sub-report comments under the sub-report key
            // suffixed 0, 1, 2 and so on; each is processed recursively with "#10" turned back
            // into a line break. The scan stops at the first empty index, so with keys 0 and 1 set
            // and 2 empty, two recursive calls are made.
            if (SysUtils.StrToBoolDef(b.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReport), false, false))
            {
                e = 0;
                for (; Elrevia.Delphi.Units.System.CompareStr(b.get_Values(string.Concat(mrConstante.Units.mrConstante.cCleSousReport, SysUtils.IntToStr(e))), "") != 0; e = e + 1)
                    LoadCommentMetadata(ref a, SysUtils.StringReplace(b.get_Values(string.Concat(mrConstante.Units.mrConstante.cCleSousReport, SysUtils.IntToStr(e))), "#10", "\n", Elrevia.Vcl.TReplaceFlags.rfReplaceAll));
            }

            b.Free();
        }

        /// <summary>
        /// Adds a filter on one dimension of the detail report, built from the clicked record's
        /// value. The dimension, or its source field when that is a TmrChampReport, must belong to
        /// a.aReportDetail; otherwise nothing is added.
        /// </summary>
        private static void AddDimensionFilter([System.Runtime.InteropServices.In] ref RecordHolder a, mrChampReport.TmrChampReport aDimension)
        {
            mrFiltre.TmrFiltre b;
            if (aDimension.mrChampSource == null)
            {
                if (aDimension != null && !object.Equals(Elrevia.Vcl.TComponentHelper.get_Owner(aDimension), a.aReportDetail))
                {
                    return;
                }
            }
            else if (aDimension.mrChampSource is mrChampReport.TmrChampReport && !object.Equals(Elrevia.Vcl.TComponentHelper.get_Owner((mrChampReport.TmrChampReport) (object) aDimension.mrChampSource), a.aReportDetail))
            {
                return;
            }

            // A record value equal to cAll means no restriction, so no filter is created.
            if (Elrevia.Delphi.Units.System.CompareStr(a.aEnregistrement[aDimension.PlaceDansRequete], mrConstante.Units.mrConstante.cAll) != 0)
            {
                b = new mrFiltreReport.TmrFiltreReport(a.aReportDetail);
                // A source field with a non-zero aggregation is filtered in the having group and
                // keeps that aggregation; every other case goes to the where group.
                if (aDimension.mrChampSource != null && aDimension.mrChampSource is mrChampReport.TmrChampReport && ((mrChampReport.TmrChampReport) (object) aDimension.mrChampSource).Agregation != 0)
                {
                    a.aGroupeParentHaving.mrFiltreList.Add(b);
                    b.mrGroupeParent = a.aGroupeParentHaving;
                    b.Agregation = ((mrChampReport.TmrChampReport) (object) aDimension.mrChampSource).Agregation;
                }
                else
                {
                    a.aGroupeParentWhere.mrFiltreList.Add(b);
                    b.mrGroupeParent = a.aGroupeParentWhere;
                }

                // The filter targets the source field when there is one, otherwise the dimension
                // itself.
                if (aDimension.mrChampSource == null)
                {
                    b.mrChamp = aDimension;
                }
                else
                {
                    b.mrChamp = aDimension.mrChampSource;
                }

                if (mrConstante.Units.mrConstante.GLOBAL_TEST && aDimension.PlaceDansRequete == -1)
                {
                    mrCommun.Units.mrCommun.mrShowMessageTest("PlaceDansRequete ne doit jamais être égal à -1");
                }
                // An empty record value is stored as the cEmpty marker, not as an empty string.
                if (Elrevia.Delphi.Units.System.CompareStr(a.aEnregistrement[aDimension.PlaceDansRequete], "") == 0)
                {
                    b.Valeur1.Add(mrConstante.Units.mrConstante.cEmpty);
                }
                else
                {
                    b.Valeur1.Add(a.aEnregistrement[aDimension.PlaceDansRequete]);
                }
            }
        }

        /// <summary>
        /// Clears every IsDrillUpDown flag in the list and sets a.HasDrill when at least one was
        /// set. HasDrill is never reset to false here, so a value already true stays true, and a
        /// second call on the same list finds no flags.
        /// </summary>
        private static void ConsumeDrillFlags([System.Runtime.InteropServices.In] ref DrillHolder a, mrChampReport.TmrChampReportList aListeChamp)
        {
            int e = 0;
            int b;
            int c;
            c = aListeChamp.Count - 1;
            b = e;
            if (c >= b)
            {
                c++;
                do
                {
                    if (aListeChamp[b].IsDrillUpDown)
                    {
                        aListeChamp[b].IsDrillUpDown = false;
                        a.HasDrill = true;
                    }

                    b++;
                }
                while (b != c);
            }

        }
    }
}
