/*
 * A typed list of reportings. The indexer and GetItem cast the base list's items to TmrReporting.
 * GetPageByReport searches every reporting's header page and then its other pages for the page
 * that holds a given report.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrComponent;

namespace mrReporting
{
    /// <summary>
    /// The reportings of a project.
    /// </summary>
    [TUnitNameAttribute("mrReporting")]
    public partial class TmrReportingList : TmrList
    {
        protected internal new TmrReporting GetItem(int Index)
        {
            // The cast is unchecked, so an item of another type throws InvalidCastException here.
            return (TmrReporting)base[Index];
        }

        public TmrReporting GetByNom(string aNom, TmrReporting aReportingExclu)
        {
            return (TmrReporting)GetByNom(aNom, aReportingExclu, true);
        }

        /// <summary>
        /// The page (header page included) of any reporting of the list that holds aReport; null
        /// when none does.
        /// </summary>
        public mrPage.TmrPage GetPageByReport(mrReport.TmrReport aReport)
        {
            mrPage.TmrPage Result = null;
            int i;
            int j;
            // Both loop conditions stop at the first match. Reportings are searched in list order,
            // and in each one the header page comes before mrPageList, so a report listed on
            // several pages yields the first page found.
            for (i = 0; i < Count && Result == null; i++)
            {
                if (this[i].mrPageEntete.mrReportList.IndexOf(aReport) != -1)
                {
                    Result = this[i].mrPageEntete;
                }
                for (j = 0; j < this[i].mrPageList.Count && Result == null; j++)
                {
                    if (this[i].mrPageList[j].mrReportList.IndexOf(aReport) != -1)
                    {
                        Result = this[i].mrPageList[j];
                    }
                }
            }
            return Result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrReporting this[int Index]
        {
            get { return GetItem(Index); }
        }
    }
}
