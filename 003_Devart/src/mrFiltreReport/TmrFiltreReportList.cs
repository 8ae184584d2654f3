using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrFiltre;

namespace mrFiltreReport
{
    /// <summary>
    /// A list of report filters, as the reports fill it (combo, prompt and zone filters).
    /// </summary>
    [TUnitNameAttribute("mrFiltreReport")]
    public partial class TmrFiltreReportList : TmrFiltreList
    {
        protected internal new TmrFiltreReport GetItem(int Index)
        {
            return (TmrFiltreReport)base[Index];
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrFiltreReport this[int Index]
        {
            get { return GetItem(Index); }
        }

        static TmrFiltreReportList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrFiltreReport).TypeHandle);
        }
    }
}
