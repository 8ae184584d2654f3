using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrComponent;
using mrReporting;

namespace mrPage
{
    /// <summary>
    /// The pages of a reporting, in their order.
    /// </summary>
    [TUnitNameAttribute("mrPage")]
    public partial class TmrPageList : TmrList
    {
        protected internal new TmrPage GetItem(int Index)
        {
            return (TmrPage)base[Index];
        }

        /// <summary>
        /// Appends one page per child node, owned by the reporting. Each page is added to the list
        /// before it is loaded.
        /// </summary>
        public void Charger(TmrReporting aReporting, IXMLNode aXMLNode, TGererErreurChargement aGererErreurChargement)
        {
            int i;
            TmrPage lPage;
            for (i = 0; i <= aXMLNode.ChildNodes.Count - 1; i++)
            {
                lPage = new TmrPage(aReporting, this);
                Add(lPage);
                lPage.Charger(aXMLNode.ChildNodes[i], aGererErreurChargement);
            }
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrPage this[int Index]
        {
            get { return GetItem(Index); }
        }

        static TmrPageList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrPage).TypeHandle);
        }
    }
}
