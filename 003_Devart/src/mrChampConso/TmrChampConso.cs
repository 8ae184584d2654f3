using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrComponent;
using mrConstante;
using mrModele;
using mrModeleConso;
using mrResourceString;
using mrTable;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using mrCommun;

namespace mrChampConso
{
    [TUnitNameAttribute("mrChampConso")]
    public partial class TmrChampConso : TmrChampBI
    {
        protected internal TmrChampList FmrChampSourceList;
        protected internal int FNoChamp;

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class TmrChampConsoFactory : ChampBIFactoryBase
        {
            public static TmrChampConsoFactory Instance;
            public TmrChampConsoFactory()
                : base()
            {
                this.FInstanceTypeHandle = typeof(TmrChampConso).TypeHandle;
                this.FClassParent = ChampBIFactoryBase.champBIFactoryBase;
            }
            
            static TmrChampConsoFactory()
            {
                // The factory instance is created once, when the factory type is first used, and
                // then TmrChampConso's class constructor is forced to run.
                TmrChampConsoFactory.Instance = new TmrChampConso.TmrChampConsoFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampConso).TypeHandle);
            }
            
            /// <summary>
            /// Each CreateInstance overload forwards to the TmrChampConso constructor that takes
            /// the same parameters.
            /// </summary>
            public override object CreateInstance(Component aOwner)
            {
                object instance = new TmrChampConso(aOwner);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object instance = new TmrChampConso(aOwner, aList);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList)
            {
                object instance = new TmrChampConso(aOwner, aList);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [DefaultParameterValueAttribute(null), OptionalAttribute()] TmrChampBI aGroupeParent)
            {
                object instance = new TmrChampConso(aOwner, aList, aChampSource, aGroupeParent);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
            {
                object instance = new TmrChampConso(aOwner, aList, aChampBI);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList, 
            string aNom, 
            TChampType aTypeChamp, 
            string aTexteFormule, 
            byte aTaille, 
            TCalculType aCalculType)
            {
                object instance = new TmrChampConso(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList, 
            string aNom, [DefaultParameterValueAttribute(null), OptionalAttribute()] 
            TmrChampBI aGroupeParent)
            {
                object instance = new TmrChampConso(aOwner, aList, aNom, aGroupeParent);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrChampList aList, 
            string aNom, 
            TChampType aTypeChamp, 
            int aTaille)
            {
                object instance = new TmrChampConso(aOwner, aList, aNom, aTypeChamp, aTaille);
                return instance;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object instance = new TmrChampConso(aOwner, aList, aNom);
                return instance;
            }
            
            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object instance = new TmrChampConso(aOwner, aList, aNom, aTraductionListCommaText);
                return instance;
            }

            public override object CreateInstance()
            {
                object instance = new TmrChampConso();
                return instance;
            }
        }

        /// <summary>
        /// Creates the empty source list that Liberer, Charger and the value-list refresh work on.
        /// </summary>
        public TmrChampConso(Component aOwner)
            : base(aOwner)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public override void Liberer()
        {
            int num1 = 0;
            int num2 = this.FmrChampSourceList.Count - 1;
            int i = num1;
            if (num2 >= i)
            {
                do
                {
                    // Each source keeps a list of the fields built on it. This field is removed
                    // from all of those lists before the source list is freed, so no source keeps
                    // referring to it. With no sources the loop does not run.
                    this.FmrChampSourceList[i].mrChampDestList.Remove(this);
                    ++i;
                }
                while (i != num2 + 1);
            }
            this.FmrChampSourceList.Free();
            base.Liberer();
        }

        public override void Charger([In] IXMLNode aXMLNode)
        {
            base.Charger(aXMLNode);
            // A light model keeps no source links, so mrChampSourceList stays empty and the field
            // behaves as one with no sources.
            if (((TmrModele)(object)TComponentHelper.get_Owner(this)).IsLight)
                return;
            int num1 = 0;
            int num2 = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit("mrChampSourceList")].ChildNodes.Count - 1;
            for (int num3 = num1; num3 <= num2; ++num3)
            {
                // Each entry names its table by the mrTableSource attribute and its field by the
                // node text. These are compared with the table Alias and the field NomSQL, and a
                // zero comparison result counts as a match.
                string str1 = OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[OleVariantHelper.op_Implicit("mrChampSourceList")].ChildNodes[OleVariantHelper.op_Implicit(num3)]["mrTableSource"]);
                string str2 = aXMLNode.ChildNodes[OleVariantHelper.op_Implicit("mrChampSourceList")].ChildNodes[OleVariantHelper.op_Implicit(num3)].Text;
                int num4 = 0;
                int num5 = ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList.Count - 1;
                // Every table with a matching alias is searched, not just the first one. Within a
                // table only the first field with a matching NomSQL is added. Entries that match
                // nothing are skipped without error.
                for (int num7 = num4; num7 <= num5; ++num7)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num7].Alias, str1) == 0)
                    {
                        int num8 = 0;
                        int num9 = ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num7].mrChampList.Count - 1;
                        for (int key = num8; key <= num9; ++key)
                        {
                            if (Elrevia.Delphi.Units.System.CompareStr(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num7].mrChampList[key].NomSQL, str2) == 0)
                            {
                                this.FmrChampSourceList.Add(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num7].mrChampList[key]);
                                break;
                            }
                        }
                    }
                }
            }
        }

        protected internal override int GetTaille()
        {
            int num = base.GetTaille();
            // For text fields the width is the largest of the field's own width and every source
            // width. For example, an own width of 10 with sources of 8 and 25 gives 25. Other
            // types keep the inherited width.
            if (this.FTypeChamp == TChampType.ftmrTexte)
            {
                int num1 = 0;
                int num2 = this.FmrChampSourceList.Count - 1;
                for (int num3 = num1; num3 <= num2; ++num3)
                {
                    if (num < this.FmrChampSourceList[num3].Taille)
                        num = this.FmrChampSourceList[num3].Taille;
                }
            }
            return num;
        }

        /// <summary>
        /// All value getters here use the same lookup order: a source field first, then a formula,
        /// then the fixed text. Fixed text that is not a boolean gives false instead of raising.
        /// </summary>
        public override bool GetValeurBooleen(TmrNoLigne aNoLigne)
        {
            bool flag;
            if (this.mrChampSource != null)
                flag = this.mrChampSource.GetValeurBooleen(aNoLigne);
            else if (this.Formule != null)
                flag = this.Formule.ResultatBooleen(aNoLigne);
            else
                flag = SysUtils.StrToBool(this.FValueTexte, false);
            return flag;
        }

        /// <summary>
        /// StrToDateTime raises when the fixed text cannot be converted, including when it is
        /// empty.
        /// </summary>
        public override TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
        {
            if (this.mrChampSource != null)
                return this.mrChampSource.GetValeurDateTime(aNoLigne);
            else if (this.Formule != null)
                return this.Formule.ResultatDateTime(aNoLigne);
            else 
                return SysUtils.StrToDateTime(this.FValueTexte);
        }

        /// <summary>
        /// StrToFloat raises when the fixed text cannot be converted, including when it is empty.
        /// </summary>
        public override double GetValeurNumerique(TmrNoLigne aNoLigne)
        {
            double flag;
            if (this.mrChampSource != null)
                flag = this.mrChampSource.GetValeurNumerique(aNoLigne);
            else if (this.Formule != null)
                flag = this.Formule.ResultatNumerique(aNoLigne);
            else
                flag = SysUtils.StrToFloat(this.FValueTexte);
            return flag;
        }

        public override string GetValeurTexte(TmrNoLigne aNoLigne)
        {
            string str;
            if (this.mrChampSource != null)
                str = this.mrChampSource.GetValeurTexte(aNoLigne);
            else if (this.Formule != null)
                str = this.Formule.ResultatTexte(aNoLigne);
            else
                str = this.FValueTexte;
            return str;
        }

        /// <summary>
        /// The previous-row getters follow the same order, with FValuePrecedenteTexte as the fixed
        /// text.
        /// </summary>
        public override bool GetValeurPrecedenteBooleen(TmrNoLigne aNoLigne)
        {
            bool flag;
            if (this.mrChampSource != null)
                flag = this.mrChampSource.GetValeurPrecedenteBooleen(aNoLigne);
            else if (this.Formule != null)
                flag = this.Formule.ResultatPrecedentBooleen(aNoLigne);
            else
                flag = SysUtils.StrToBool(this.FValuePrecedenteTexte, false);
            return flag;
        }

        public override TDateTime GetValeurPrecedenteDateTime(TmrNoLigne aNoLigne)
        {
            if (this.mrChampSource != null)
                return this.mrChampSource.GetValeurPrecedenteDateTime(aNoLigne);
            if (this.Formule != null)
                return this.Formule.ResultatPrecedentDateTime(aNoLigne);
            else 
                return SysUtils.StrToDateTime(this.FValuePrecedenteTexte);
        }

        public override double GetValeurPrecedenteNumerique(TmrNoLigne aNoLigne)
        {
            double flag;
            if (this.mrChampSource != null)
                flag = this.mrChampSource.GetValeurPrecedenteNumerique(aNoLigne);
            else if (this.Formule != null)
                flag = this.Formule.ResultatPrecedentNumerique(aNoLigne);
            else
                flag = SysUtils.StrToFloat(this.FValuePrecedenteTexte);
            return flag;
        }

        public override string GetValeurPrecedenteTexte(TmrNoLigne aNoLigne)
        {
            string str;
            if (this.mrChampSource != null)
                str = this.mrChampSource.GetValeurPrecedenteTexte(aNoLigne);
            else if (this.Formule != null)
                str = this.Formule.ResultatPrecedentTexte(aNoLigne);
            else
                str = this.FValuePrecedenteTexte;
            return str;
        }

        /// <summary>
        /// With neither a source nor a formula, the previous value counts as null when
        /// FValuePrecedenteTexte compares equal to an empty string.
        /// </summary>
        public override bool GetIsPrecedentNull(TmrNoLigne aNoLigne)
        {
            bool emptyValue;
            if (this.mrChampSource != null)
                emptyValue = this.mrChampSource.GetIsPrecedentNull(aNoLigne);
            else if (this.Formule != null)
                emptyValue = this.Formule.IsPrecedentNull(aNoLigne);
            else
                emptyValue = Elrevia.Delphi.Units.System.CompareStr(this.FValuePrecedenteTexte, "") == 0;
            return emptyValue;
        }

        public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsExclureAgreged, bool aIsPourTable)
        {
            // With no sources, the inherited fill runs with aIsExclureAgreged forced to true,
            // whatever the caller passed.
            if (this.FmrChampSourceList.Count == 0)
            {
                base.RemplirChampSourceUtilise(aChampList, true, aIsPourTable);
            }
            else
            {
                int num1 = 0;
                int num2 = this.FmrChampSourceList.Count - 1;
                for (int num3 = num1; num3 <= num2; ++num3)
                {
                    // In a consolidated model, only sources owned by the model's current table
                    // (mrTableList[NoTable]) are collected; in any other model all sources are.
                    // Fields already in aChampList are not added twice.
                    if ((!(TComponentHelper.get_Owner(this) is TmrModeleConso) || object.Equals(TComponentHelper.get_Owner(this.FmrChampSourceList[num3]), ((TmrModeleConso)(object)TComponentHelper.get_Owner(this)).mrTableList[((TmrModeleConso)(object)TComponentHelper.get_Owner(this)).NoTable])) && aChampList.IndexOf(this.FmrChampSourceList[num3]) == -1)
                        aChampList.Add(this.FmrChampSourceList[num3]);
                }
            }
        }

        public override bool RafraichirValeurList(TmrComponent aReport, string filtreSupp, bool aIsFiltrer1000, out string messageErreur)
        {
            bool success = true;
            // Source fields, and fields refreshed while the model loads in builder mode, use the
            // inherited refresh. Only the other fields merge their sources' value lists.
            if (this.IsChampSource() || ((TmrModele)(object)TComponentHelper.get_Owner(this)).IsChargement && mrCommun.Units.mrCommun.GetIsBuilderAndCo())
            {
                success = base.RafraichirValeurList(aReport, filtreSupp, aIsFiltrer1000, out messageErreur);
            }
            else
            {
                messageErreur = "";
                // An existing list is cleared and reused rather than replaced.
                if (this.FValeurList == null)
                    this.FValeurList = new TStringList();
                else
                    this.ValeurList.Clear();
                // Types ordered before ftmrBooleen get a sorted list that drops repeated values, so
                // a value shared by several sources appears once. Other types keep every value in
                // source order.
                if (this.FTypeChamp < TChampType.ftmrBooleen)
                {
                    this.FValeurList.Sorted = true;
                    this.FValeurList.Duplicates = TDuplicates.dupIgnore;
                }
                int num2 = 0;
                int num3 = this.FmrChampSourceList.Count - 1;
                for (int num4 = num2; num4 <= num3; ++num4)
                {
                    // FNoChamp must be set before the source refreshes, because the progress
                    // handler reads it to know which share it is reporting.
                    this.FNoChamp = num4;
                    // The handler is installed on each source before that source refreshes, so its
                    // progress is rescaled through IntercepterOnRafraichirValeurSourceList. It
                    // replaces any handler the source already had.
                    this.FmrChampSourceList[num4].set_OnRafraichirValeurList(new TRafraichirValeurList(this.IntercepterOnRafraichirValeurSourceList));
                    string messageErreur1;
                    // A failing source marks the whole refresh as failed, but the loop keeps
                    // going. messageErreur ends up holding the message of the last source that
                    // failed, and that source's values are still merged.
                    if (!this.FmrChampSourceList[num4].RafraichirValeurList(aReport, filtreSupp, aIsFiltrer1000, out messageErreur1))
                    {
                        success = false;
                        messageErreur = messageErreur1;
                    }
                        
                    int num5 = 0;
                    int num6 = this.FmrChampSourceList[num4].ValeurList.Count - 1;
                    for (int num7 = num5; num7 <= num6; ++num7)
                    {
                        this.FValeurList.Add(this.FmrChampSourceList[num4].ValeurList[num7]);
                    }
                }
            }
            return success;
        }

        public void IntercepterOnRafraichirValeurSourceList(object Sender, int aPosition)
        {
            if (this.FOnRafraichirValeurList == null)
                return;
            // Turns each source's progress into one overall figure. Source FNoChamp adds 100
            // points, and the total is shared over the source count. With 4 sources, source index
            // 2 at position 50 gives (50 + 200) / 4 = 62.5 before it is converted to int.
            this.FOnRafraichirValeurList(this, (int)Elrevia.Delphi.Units.System.Round((double)(aPosition + 100 * this.FNoChamp) / this.FmrChampSourceList.Count));
        }

        public void ViderFormule()
        {
            this.FTexteFormule = "";
        }

        [BrowsableAttribute(true)]
        public TmrChampList mrChampSourceList
        {
            get
            {
                return this.FmrChampSourceList;
            }
        }

        static TmrChampConso()
        {
            // Forces the unit's class constructor to run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrChampConso).TypeHandle);
        }

        public TmrChampConso(Component aOwner, TmrChampList aList)
            : base(aOwner, aList)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrChampList aList, TmrChamp aChampSource, [DefaultParameterValueAttribute(null), OptionalAttribute()] TmrChampBI aGroupeParent)
            : base(aOwner, aList, aChampSource, aGroupeParent)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrChampList aList, [In] TmrChampBI aChampBI)
            : base(aOwner, aList, aChampBI)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
            : base(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrChampList aList, string aNom, [DefaultParameterValueAttribute(null), OptionalAttribute()] TmrChampBI aGroupeParent)
            : base(aOwner, aList, aNom, aGroupeParent)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
            : base(aOwner, aList, aNom, aTypeChamp, aTaille)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrList aList, string aNom)
            : base(aOwner, aList, aNom)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            this.FmrChampSourceList = new TmrChampList();
        }

        public TmrChampConso()
            : base()
        {
            this.FmrChampSourceList = new TmrChampList();
        }
    }
}
