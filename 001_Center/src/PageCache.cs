/*
 * Extension methods that turn the report library's indexed lists into lazy sequences of wrapper
 * objects, plus three shared settings arrays and a field-visibility test. Each Enumerer is an
 * iterator, so it does no work until enumerated, and every pass builds new wrappers. Each one
 * reads Count again on every step, so a list that changes mid-loop changes the loop.
 */
using System.Collections.Generic;


using mrChampReport;

using mrMoteurDimension;

using mrReport;

using mrReporting;

using mrTaille;

using mrFusion;

using mrComponent;

using mrPage;

using mrFormatCellule;

using Center.Classes.MyReportDotNet;

internal static class PageCache
{
    /// <summary>
    /// There is no initializer here, so these arrays stay null until other code assigns them.
    /// </summary>
    internal static TDispositionCelluleType[] Settings;
    internal static TDispositionCelluleType[] Settings2;
    internal static TDispositionCelluleType[] Settings3;

    internal static IEnumerable<MyClasseur> Enumerer(this TmrReportingList list)
    {
        for(int i = 0; i < list.Count; i++)
        {
            TmrReporting reporting = list[i];
            // The label uses the reporting's language object, but the descriptions are looked up
            // by its language id. The load error is carried into the wrapper.
            yield return new MyClasseur(reporting.Nom, reporting.GetLibelle(reporting.mrLangue), reporting.DescriptionList.get_Values(reporting.GetIdLangue()), reporting.ErreurChargement);
        }
    }

    /// <summary>
    /// Each page is named in the reporting's language and numbered by its position.
    /// </summary>
    internal static IEnumerable<MyPage> Enumerer(this TmrPageList list, TmrLangue langue, string idLangue)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The page number is the zero-based index, so the first page gets 0.
            yield return new MyPage(list[i], list[i].GetLibelle(langue), i, idLangue);
        }
    }

    internal static IEnumerable<MyReport_> Enumerer(this TmrReportList list, string idLangue)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return new MyReport_(list[i], idLangue);
        }
    }

    internal static IEnumerable<MyTableau> Enumerer(this TmrTableauSimple[] list)
    {
        // A null array throws only when enumeration starts, not when Enumerer is called.
        for (int i = 0; i < list.GetLength(0); i++)
        {
            yield return new MyTableau(list[i], false);
        }
    }

    internal static IEnumerable<ReportField> Enumerer(this TmrChampReportList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return new ReportField(list[i]);
        }
    }

    internal static IEnumerable<MyFusion> Enumerer(this TmrFusionList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The merge corners are passed with the column before the row, first corner then last.
            yield return new MyFusion(list[i].PremiereColonne, list[i].PremiereLigne, list[i].DerniereColonne, list[i].DerniereLigne);
        }
    }

    /// <summary>
    /// Yields the sizes, in the order of the rows or columns.
    /// </summary>
    internal static IEnumerable<int> Enumerer(this TmrTailleList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return list[i].Taille;
        }
    }

    internal static IEnumerable<MyEnregistrement> Enumerer(this TmrEnregistrementList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // The wrapper gets its position and the whole list, not the record itself.
            yield return new MyEnregistrement(i, list);
        }
    }

    internal static bool isVisible(TmrChampReport item)
    {
        // Both flags must be set. For example, a field that is checked but not visible gives
        // false.
        return item.IsChecked && item.IsVisible;
    }
}
