/*
 * Holds one row or column size for a page grid, which is either loaded from an XML attribute or
 * assigned directly.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;

namespace mrTaille
{
    [TUnitName("mrTaille")]
    public partial class TmrTaille : TmrComponent
    {
        protected internal int FTaille;

        public TmrTaille(System.ComponentModel.Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
            FTaille = 0;
        }

        public new TmrTaille Clone()
        {
            TmrTaille result;
            // The copy keeps the original's owner and name, then takes its size.
            result = (TmrTaille)base.Clone(TComponentHelper.get_Owner(this), FNom);
            result.FTaille = FTaille;
            return result;
        }

        public void Charger(Elrevia.Vcl.IXMLNode aXMLNode)
        {
            // An empty attribute falls back to cDefautTailleLigneColonne; any other text goes
            // through StrToInt.
            if (Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleTailleLigneColonne]) != "")
            {
                FTaille = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleTailleLigneColonne]));
            }
            else
            {
                FTaille = mrConstante.Units.mrConstante.cDefautTailleLigneColonne;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public int Taille
        {
            get
            {
                return FTaille;
            }
            // Unlike the page setters, this stores the value without flagging any owner as
            // modified.
            set
            {
                FTaille = value;
            }
        }
    }
}
