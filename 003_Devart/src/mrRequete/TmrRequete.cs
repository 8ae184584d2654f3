using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp;
using mrComponent;
using mrConstante;
using mrModele;
using mrResourceString;
using mrTable;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;

namespace mrRequete
{
    [TUnitNameAttribute("mrRequete")]
    public partial class TmrRequete : TmrComponent
    {
        protected internal bool FIsUtile;

        protected internal TmrTableList FmrTableList;
        protected internal TBeforeSupprimer FOnBeforeSupprimer;

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class TmrRequeteFactory : ComponentClass
        {
            public static TmrRequeteFactory Instance;
            public TmrRequeteFactory()
                : base()
            {
                this.FInstanceTypeHandle = typeof(TmrRequete).TypeHandle;
                this.FClassParent = ComponentClass.componentClass;
            }

            static TmrRequeteFactory()
            {
                TmrRequeteFactory.Instance = new TmrRequete.TmrRequeteFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrRequete).TypeHandle);
            }

            public override object CreateInstance(Component aOwner)
            {
                object instance = new TmrRequete(aOwner);
                return instance;
            }

            public override object CreateInstance(Component aOwner, TmrList aList)
            {
                object instance = new TmrRequete(aOwner, aList);
                return instance;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
            {
                object instance = new TmrRequete(aOwner, aList, aNom);
                return instance;
            }

            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object instance = new TmrRequete(aOwner, aList, aNom, aTraductionListCommaText);
                return instance;
            }

            public override object CreateInstance()
            {
                object instance = new TmrRequete();
                return instance;
            }
        }

        /// <summary>
        /// Starts with an empty table list and an empty name.
        /// </summary>
        public TmrRequete(Component aOwner)
            : base(aOwner)
        {
            this.FmrTableList = new TmrTableList();
            this.FNom = "";
        }

        public TmrRequete(Component aOwner, TmrList aList)
            : base(aOwner, aList)
        {
            this.FmrTableList = new TmrTableList();
            this.FNom = "";
        }
        
        public override void Liberer()
        {
            this.FmrTableList.Free();
            base.Liberer();
        }
        
        public override void Supprimer()
        {
            // The handler runs before the inherited deletion, while the query is still intact.
            if (this.FOnBeforeSupprimer != null)
                this.FOnBeforeSupprimer(this);
            base.Supprimer();
        }
        
        public void Charger([In] IXMLNode aXMLNode)
        {
            // Loading replaces the table list rather than adding to it.
            this.FmrTableList.Clear();
            this.FNom = OleVariantHelper.op_Implicit(aXMLNode[mrConstante.Units.mrConstante.cCleNom]);
            int num1 = 0;
            int num2 = aXMLNode.ChildNodes.Count - 1;
            for (int num3 = num1; num3 <= num2; ++num3)
            {
                // Each child's alias attribute is looked up among the owner model's tables. The
                // first table whose Alias compares equal is added, and aliases with no table are
                // skipped. If the same alias is listed twice, its table is added twice. The owner
                // must be a TmrModele.
                int count = ((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList.Count;
                string str = OleVariantHelper.op_Implicit(aXMLNode.ChildNodes[OleVariantHelper.op_Implicit(num3)][mrConstante.Units.mrConstante.cCleAlias]);
                int num4 = 0;
                int num5 = count - 1;
                for (int num6 = num4; num6 <= num5; ++num6)
                {
                    if (Elrevia.Delphi.Units.System.CompareStr(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num6].Alias, str) == 0)
                    {
                        this.FmrTableList.Add(((TmrModele)(object)TComponentHelper.get_Owner(this)).mrTableList[num6]);
                        break;
                    }
                }
            }
        }
        
        public bool IsContientTousChamp(TmrChampList aChampList)
        {
            bool flag = true;
            for (int index2 = 0; index2 <= aChampList.Count - 1; ++index2)
            {
                // Fields not owned by a TmrTable are not checked and never make the result false.
                // An empty list returns true. The loop stops at the first field whose table is not
                // in the query.
                if (TComponentHelper.get_Owner(aChampList[index2]) is TmrTable && this.FmrTableList.IndexOf(TComponentHelper.get_Owner(aChampList[index2])) == -1)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
        
        public string Texte()
        {
            // Builds the name, then " : ", then each alias followed by a space, and finally drops
            // the last character. Name Ventes with aliases CLI and FAC gives "Ventes : CLI FAC";
            // with no tables it gives "Ventes :".
            string str = this.FNom + " : ";
            int num1 = 0;
            int num2 = this.FmrTableList.Count - 1;
            for (int num3 = num1; num3 <= num2; ++num3)
                str = str + this.FmrTableList[num3].Alias + " ";
            return Elrevia.Vcl.Units.StrUtils.LeftStr(str, str.Length - 1);
        }

        public string Debug()
        {
            string str = mrResourceString.Units.mrResourceString.rs_Requete + " : " + this.GetNom() + "\r" + "\n" + "\r" + "\n" + this.FmrTableList.Debug();
            return str;
        }

        [BrowsableAttribute(true)]
        public TmrTableList mrTableList
        {
            get
            {
                return this.FmrTableList;
            }
            // Liberer frees whichever list is current, so a list assigned here is freed along with
            // the query.
            set
            {
                this.FmrTableList = value;
            }
        }

        /// <summary>
        /// Marks the queries a report reads from, among those of a multi-query model.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool IsUtile
        {
            get
            {
                return this.FIsUtile;
            }
            set
            {
                this.FIsUtile = value;
            }
        }

        /// <summary>
        /// Only one handler is held. Adding replaces the current one, and removing clears it only
        /// when the same delegate is passed.
        /// </summary>
        public event TBeforeSupprimer OnBeforeSupprimer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnBeforeSupprimer(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object)this.get_OnBeforeSupprimer() == (object)value)
                    this.set_OnBeforeSupprimer(null);
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeSupprimer get_OnBeforeSupprimer()
        {
            TBeforeSupprimer fOnBeforeSupprimer = this.FOnBeforeSupprimer;
            return fOnBeforeSupprimer;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeSupprimer(TBeforeSupprimer Value)
        {
            this.FOnBeforeSupprimer = Value;
        }

        static TmrRequete()
		{
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrRequete).TypeHandle);
		}
	
		public TmrRequete(Component aOwner, TmrList aList, string aNom)
			: base(aOwner, aList, aNom)
		{
			this.FmrTableList = new TmrTableList();
		}
	
		public TmrRequete(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			: base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			this.FmrTableList = new TmrTableList();
		}

		public TmrRequete()
			: base()
        {
            this.FmrTableList = new TmrTableList();
        }
    }
}
