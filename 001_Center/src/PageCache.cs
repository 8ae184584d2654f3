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
    internal static TDispositionCelluleType[] Settings;
    internal static TDispositionCelluleType[] Settings2;
    internal static TDispositionCelluleType[] Settings3;

    /// <summary>
    /// Count is read again on every pass, so items added or removed during enumeration change how
    /// far the loop goes.
    /// </summary>
    internal static IEnumerable<MyClasseur> each(this TmrReportingList list)
    {
        for(int i = 0; i < list.Count; i++)
        {
            yield return list.item(i);
        }
    }

    /// <summary>
    /// Yields only pages whose Langue and Type both match; Type uses string equality, which is
    /// ordinal and case-sensitive.
    /// </summary>
    internal static IEnumerable<MyPage> each(this TmrPageList list, TmrLangue langue, string type)
    {
        for (int i = 0; i < list.Count; i++)
        {
            MyPage page=list.item(i);

            if (page.Langue == langue && page.Type == type)
            {
                yield return page;
            }
        }
    }

    internal static IEnumerable<MyReport_> each(this TmrReportList list, string type_)
    {
        for (int i = 0; i < list.Count; i++)
        {
            MyReport_ item= list.item(i);

            // Keeps only items whose CompareTo against type_ returns zero.
            if (item.CompareTo(type_) == 0)
            {
                yield return item;
            }
        }
    }

    internal static IEnumerable<MyTableau> each(this TmrTableauSimple[] list)
    {
        // A null array throws only when enumeration starts, not when each is called.
        for (int i = 0; i < list.GetLength(0); i++)
        {
            yield return list[i];
        }
    }

    internal static IEnumerable<ReportField> each(this TmrChampReportList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return list.item(i);
        }
    }

    internal static IEnumerable<MyFusion> each(this TmrFusionList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return list.item(i);
        }
    }

    /// <summary>
    /// Yields the positions 0 to Count-1, not the sizes themselves, so callers must index the list.
    /// </summary>
    internal static IEnumerable<int> each(this TmrTailleList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return i;
        }
    }

    internal static IEnumerable<MyEnregistrement> each(this TmrEnregistrementList list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            yield return list.item(i);
        }
    }

    internal static bool isVisible(TmrChampReport item)
    {
        // IsChecked is tested first, so an unchecked item is never cast; a checked item that is
        // not a TmrChampBI throws InvalidCastException.
        return item.IsChecked && ((mrChampBI.TmrChampBI)item).IsVisible;
    }
}
