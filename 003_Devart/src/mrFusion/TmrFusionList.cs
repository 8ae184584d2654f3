using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrComponent;

namespace mrFusion
{
    /// <summary>
    /// The merges of a page or of a grid.
    /// </summary>
    [TUnitNameAttribute("mrFusion")]
    public partial class TmrFusionList : TmrList
    {
        protected internal new TmrFusion GetItem(int Index)
        {
            return (TmrFusion)base[Index];
        }

        /// <summary>
        /// Appends one merge per child node; the merges have no owner.
        /// </summary>
        public void Charger(IXMLNode aXMLNode)
        {
            int i;
            TmrFusion lFusion;
            for (i = 0; i <= aXMLNode.ChildNodes.Count - 1; i++)
            {
                lFusion = new TmrFusion(null, this);
                lFusion.Charger(aXMLNode.ChildNodes[i]);
                Add(lFusion);
            }
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrFusion this[int Index]
        {
            get { return GetItem(Index); }
        }

        static TmrFusionList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrFusion).TypeHandle);
        }
    }
}
