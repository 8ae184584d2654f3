using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using mrComponent;

namespace mrOwnerFiltre
{
    /// <summary>
    /// What reports, models and users share: a where-filter and a having-filter, each a tree of
    /// filters under a root group named "Racine". The subclasses load, replace and free them.
    /// </summary>
    [TUnitNameAttribute("mrOwnerFiltre")]
    public partial class TmrOwnerFiltre : TmrComponent
    {
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreWhere;
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreHaving;
        protected internal mrFiltre.TmrFiltreGroupe FmrFiltreParentEC;
        protected internal int FIndexDsParent;
        protected internal bool FIsTenirComptePrecedent;

        static TmrOwnerFiltre()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrOwnerFiltre).TypeHandle);
        }

        public TmrOwnerFiltre()
        {
        }

        public TmrOwnerFiltre(Component aOwner) : base(aOwner)
        {
            CreerFiltreRacine();
        }

        public TmrOwnerFiltre(Component aOwner, TmrList aList) : base(aOwner, aList)
        {
            CreerFiltreRacine();
        }

        public TmrOwnerFiltre(Component aOwner, TmrList aList, string aNom) : base(aOwner, aList, aNom)
        {
            CreerFiltreRacine();
        }

        public TmrOwnerFiltre(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            CreerFiltreRacine();
        }

        private void CreerFiltreRacine()
        {
            FmrFiltreWhere = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
            FmrFiltreHaving = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
            FmrFiltreParentEC = null;
            FIndexDsParent = 0;
            FIsTenirComptePrecedent = mrConstante.Units.mrConstante.cDefautIsTenirComptePrecedent;
        }

        public override void Liberer()
        {
            if (FmrFiltreWhere != null)
            {
                FmrFiltreWhere.Liberer();
                FmrFiltreWhere = null;
            }
            if (FmrFiltreHaving != null)
            {
                FmrFiltreHaving.Liberer();
                FmrFiltreHaving = null;
            }
            base.Liberer();
        }

        /// <summary>
        /// The model the filters apply to; a model returns itself, a report its model.
        /// </summary>
        public virtual mrModele.TmrModele GetModele()
        {
            return null;
        }

        /// <summary>
        /// Adds to aListe the fields the filters may use.
        /// </summary>
        public virtual void GetChampBIList(mrChampBI.TmrChampBIList aListe)
        {
        }

        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreWhere
        {
            get { return FmrFiltreWhere; }
            set { FmrFiltreWhere = value; }
        }

        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreHaving
        {
            get { return FmrFiltreHaving; }
            set { FmrFiltreHaving = value; }
        }

        /// <summary>
        /// The group whose filters are being evaluated, while a filter tests the filters before it.
        /// </summary>
        [Browsable(false)]
        public mrFiltre.TmrFiltreGroupe mrFiltreParentEC
        {
            get { return FmrFiltreParentEC; }
            set { FmrFiltreParentEC = value; }
        }

        /// <summary>
        /// The position, in mrFiltreParentEC, of the filter being evaluated; only the filters
        /// before it restrict its values.
        /// </summary>
        [Browsable(false)]
        public int IndexDsParent
        {
            get { return FIndexDsParent; }
            set { FIndexDsParent = value; }
        }

        /// <summary>
        /// Whether a filter's values are restricted by the filters before it.
        /// </summary>
        [Browsable(false)]
        public bool IsTenirComptePrecedent
        {
            get { return FIsTenirComptePrecedent; }
            set { FIsTenirComptePrecedent = value; }
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class OwnerFilterFactory : TmrComponent.ComponentClass
        {
            public static OwnerFilterFactory Instance;

            public OwnerFilterFactory()
            {
                this.FInstanceTypeHandle = typeof(TmrOwnerFiltre).TypeHandle;
                this.FClassParent = TmrComponent.ComponentClass.componentClass;
            }

            static OwnerFilterFactory()
            {
                Instance = new OwnerFilterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TmrOwnerFiltre).TypeHandle);
            }

            public override object CreateInstance()
            {
                return new TmrOwnerFiltre();
            }

            public override object CreateInstance(Component aOwner)
            {
                return new TmrOwnerFiltre(aOwner);
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                return new TmrOwnerFiltre(aOwner, aList);
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                return new TmrOwnerFiltre(aOwner, aList, aNom);
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                return new TmrOwnerFiltre(aOwner, aList, aNom, aTraductionListCommaText);
            }
        }
    }
}
