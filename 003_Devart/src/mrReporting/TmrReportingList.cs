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
            return (TmrReporting)base[Index];
        }

        public TmrReporting GetByNom(string aNom, TmrReporting aReportingExclu)
        {
            return (TmrReporting)GetByNom(aNom, aReportingExclu, true);
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrReporting this[int Index]
        {
            get { return GetItem(Index); }
        }
    }
}
