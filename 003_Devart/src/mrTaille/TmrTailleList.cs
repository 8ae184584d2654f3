using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrComponent;

namespace mrTaille
{
    /// <summary>
    /// The row or column sizes of a page, one entry per row or column in order.
    /// </summary>
    [TUnitNameAttribute("mrTaille")]
    public partial class TmrTailleList : TmrList
    {
        protected internal new TmrTaille GetItem(int Index)
        {
            return (TmrTaille)base[Index];
        }

        /// <summary>
        /// Appends one size per child node, owned by aOwner (the page).
        /// </summary>
        public void Charger(System.ComponentModel.Component aOwner, IXMLNode aXMLNode)
        {
            int i;
            TmrTaille lTaille;
            for (i = 0; i <= aXMLNode.ChildNodes.Count - 1; i++)
            {
                lTaille = new TmrTaille(aOwner, this);
                lTaille.Charger(aXMLNode.ChildNodes[i]);
                Add(lTaille);
            }
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TmrTaille this[int Index]
        {
            get { return GetItem(Index); }
        }

        static TmrTailleList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrTaille).TypeHandle);
        }
    }
}
