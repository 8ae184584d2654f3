/*
 * Describes one merged block of grid cells by four bounds, which a caller loads from an XML node's
 * attributes with Charger or sets through the properties. Clone builds the copy through
 * TmrComponent and then carries the bounds across. FusionFactory lets TmrComponent's class
 * machinery create merges with any of the constructors; its static constructor also starts
 * TmrFusion's class constructor, which in turn starts the mrFusion unit.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;

namespace mrFusion
{
    /// <summary>
    /// A merge of grid cells, from its first row and column to its last row and column, both
    /// ends included (rows and columns count from 1).
    /// </summary>
    [TUnitName("mrFusion")]
    public partial class TmrFusion : TmrComponent
    {
        /// <summary>
        /// Bounds as loaded or set; nothing in this class checks that a first bound stays at or
        /// below its last one, so PremiereLigne 5 with DerniereLigne 3 is stored as is.
        /// </summary>
        protected internal int FPremiereLigne;
        protected internal int FPremiereColonne;
        protected internal int FDerniereLigne;
        protected internal int FDerniereColonne;

        /// <summary>
        /// Forwards to TmrComponent; the bounds start at 0 until Charger or the setters fill them.
        /// </summary>
        public TmrFusion(Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
        }

        /// <summary>
        /// The copy keeps this merge's owner and name.
        /// </summary>
        public new TmrFusion Clone()
        {
            TmrFusion result;
            // The base class makes the copy with this merge's owner and name; the four bounds
            // below are then set on it from this merge.
            result = (TmrFusion)base.Clone(TComponentHelper.get_Owner(this), FNom);
            result.FPremiereLigne = FPremiereLigne;
            result.FPremiereColonne = FPremiereColonne;
            result.FDerniereLigne = FDerniereLigne;
            result.FDerniereColonne = FDerniereColonne;
            return result;
        }

        /// <summary>
        /// The bounds are the node's attributes; a missing or non-numeric one makes StrToInt raise.
        /// </summary>
        public void Charger(IXMLNode aXMLNode)
        {
            // Bounds are parsed and stored one at a time, so if a later attribute fails the
            // earlier fields already hold the new values: a bad last-row attribute leaves both
            // first bounds changed and both last bounds as before.
            FPremiereLigne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cClePremiereLigne]));
            FPremiereColonne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cClePremiereColonne]));
            FDerniereLigne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleDerniereLigne]));
            FDerniereColonne = SysUtils.StrToInt(Convert.ToString(aXMLNode[mrConstante.Units.mrConstante.cCleDerniereColonne]));
        }

        [BrowsableAttribute(true)]
        public int PremiereLigne
        {
            get { return FPremiereLigne; }
            set { FPremiereLigne = value; }
        }

        [BrowsableAttribute(true)]
        public int PremiereColonne
        {
            get { return FPremiereColonne; }
            set { FPremiereColonne = value; }
        }

        [BrowsableAttribute(true)]
        public int DerniereLigne
        {
            get { return FDerniereLigne; }
            set { FDerniereLigne = value; }
        }

        [BrowsableAttribute(true)]
        public int DerniereColonne
        {
            get { return FDerniereColonne; }
            set { FDerniereColonne = value; }
        }

        /// <summary>
        /// Starts the mrFusion unit's static setup before the type is first used.
        /// </summary>
        static TmrFusion()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrFusion).TypeHandle);
        }

        public TmrFusion(Component aOwner) : base(aOwner)
        {
        }

        public TmrFusion(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
        }

        public TmrFusion(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrFusion()
        {
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class FusionFactory : TmrComponent.ComponentClass
        {
            public static FusionFactory fusionFactoryInstance;
            public FusionFactory()
            {
                FInstanceTypeHandle = typeof(TmrFusion).TypeHandle;
                // Links this factory to the component factory it descends from, as TmrFusion
                // descends from TmrComponent.
                FClassParent = TmrComponent.ComponentClass.componentClass;
            }

            /// <summary>
            /// Creates the shared instance, then starts TmrFusion's class constructor so the unit's
            /// setup has run before the factory creates anything.
            /// </summary>
            static FusionFactory()
            {
                fusionFactoryInstance = new FusionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TmrFusion).TypeHandle);
            }

            /// <summary>
            /// Each CreateInstance override calls the TmrFusion constructor that takes the same
            /// arguments and returns the new merge as object.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TmrFusion();
                return result;
            }

            public override object CreateInstance(Component aOwner)
            {
                object result = new TmrFusion(aOwner);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object result = new TmrFusion(aOwner, aList);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object result = new TmrFusion(aOwner, aList, aNom);
                return result;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object result = new TmrFusion(aOwner, aList, aNom, aTraductionListCommaText);
                return result;
            }
        }
    }
}
