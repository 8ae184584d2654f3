/*
 * Models a data-warehouse table fed from a source model. It works out whether that source is
 * itself a warehouse model or one owned by a connection, and derives the source name from the
 * model or, when none is set, by parsing the table name. It supplies the SQL name, preferring the
 * source model's table name over the one loaded from XML. Loading reads the SQL name and the last
 * ETL date. ChangerSource relinks each BI field to parents in the new source before the base
 * change runs. TableFactory creates these tables within the table factory hierarchy.
 */
namespace mrTableDW {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrChampBI;
    using mrCommun.Units;
    using mrComponent;
    using mrConnexion;
    using mrConstante.Units;
    using mrModele;
    using mrModeleDW;
    using mrProjet;
    using mrResourceString.Units;
    using mrTable;
    
    
    [TUnitNameAttribute("mrTableDW")]
    public partial class TmrTableDW : TmrTable {
        /// <summary>
        /// SQL name read by Charger; GetNomSQL uses it only when no source model is set.
        /// </summary>
        protected internal string FNomSQL;
        /// <summary>
        /// Date of the last ETL run; set to 0 when the stored text is empty.
        /// </summary>
        protected internal TDateTime FDateDernierETL;
        /// <summary>
        /// Source model. Reading it through mrModeleSource writes a journal entry each time it is
        /// null.
        /// </summary>
        protected internal TmrModele FmrModeleSource;

        
        /// <summary>
        /// With a source model, its type decides; without one, the table name must begin with
        /// "DW/". The read goes through mrModeleSource, so a null source also writes a journal line
        /// on each call.
        /// </summary>
        internal bool GetIsSourceDW() {
            bool v_Resultat;
            if (this.mrModeleSource != null) {
                v_Resultat = this.mrModeleSource is TmrModeleDW;
            }
            else {
                v_Resultat = (StrUtils.LeftStr(GetNom(), 3) == "DW/");
            }
            return v_Resultat;
        }
        
        internal string GetNomSource() {
            int i1;
            int i2;
            string v_Resultat;
            if (this.mrModeleSource != null) {
                if (this.GetIsSourceDW()) {
                    v_Resultat = ((TmrModeleDW)(this.mrModeleSource)).NomDossierDW;
                }
                else {
                    // For a source that is not a warehouse model, the model's owner is cast to
                    // TmrConnexion and its Nom is returned.
                    v_Resultat = ((TmrConnexion)(TComponentHelper.get_Owner(this.mrModeleSource))).Nom;
                }
            }
            else {
                if (this.GetIsSourceDW()) {
                    // i1 and i2 are taken as the slash positions found by PositionCaractere, and
                    // MidStr keeps the text between them. Example: "DW/abc/t" gives i1 = 3 and i2
                    // = 7, and MidStr(name, 4, 3) yields "abc".
                    i1 = mrCommun.PositionCaractere(GetNom(), '/', 1, 0, 1);
                    i2 = mrCommun.PositionCaractere(GetNom(), '/', 2, 0, 1);
                    v_Resultat = StrUtils.MidStr(GetNom(), (i1 + 1), i2 - i1 - 1);
                }
                else {
                    // LeftStr keeps what lies before position i1. Example: "Conn/t" with i1 = 5
                    // yields "Conn".
                    i1 = mrCommun.PositionCaractere(GetNom(), '/', 1, 0, 1);
                    v_Resultat = StrUtils.LeftStr(GetNom(), i1 - 1);
                }
            }
            return v_Resultat;
        }
        
        /// <summary>
        /// A null source raises nothing. The project (three owners up from the table), the model
        /// tree name and the table name are written to the journal, and null is still returned.
        /// </summary>
        internal TmrModele GetmrModeleSource() {
            if (FmrModeleSource == null) {
                mrCommun.Journal(((((("Projet : " 
                                + (((TmrProjet)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(TComponentHelper.get_Owner(this)))))).Nom) 
                                + ", Modèle : ") 
                                + (((TmrModele)(TComponentHelper.get_Owner(this))).NomArbre(""))) 
                                + ", Table : ") 
                                + (GetNom())) 
                                + ". La propriété mrModeleSource est nil.", "");
            }
            TmrModele v_Resultat = FmrModeleSource;
            return v_Resultat;
        }
        
        /// <summary>
        /// Assigning the current value does nothing. A new value is stored, and the owning model's
        /// SetIsModified is called with false.
        /// </summary>
        internal void SetDateDernierETL(TDateTime Value) {
            if ((FDateDernierETL != Value)) {
                FDateDernierETL = Value;
                ((TmrModele)(TComponentHelper.get_Owner(this))).SetIsModified(false);
            }
        }
        
        /// <summary>
        /// The source model's NomTableSQL(true) takes precedence and FNomSQL is the fallback. The
        /// field is read directly, so no journal entry is written here.
        /// </summary>
        protected internal override string GetNomSQL() {
            string v_Resultat;
            if (FmrModeleSource != null) {
                v_Resultat = (FmrModeleSource).NomTableSQL(true);
            }
            else {
                v_Resultat = FNomSQL;
            }
            return v_Resultat;
        }
        
        public TmrTableDW(Component aOwner) : 
                base(aOwner) {
        }
        
        public TmrTableDW(Component aOwner, TmrTableList aList, TWinControl aParent, string aNom, string aAlias, int aHaut, int aGauche, int aZoom, [DefaultParameterValue(null)] TmrChampBIList aModeleSourceChampBIList) : 
                base(aOwner, aList, aParent, aNom, aAlias, aHaut, aGauche, aZoom, aModeleSourceChampBIList) {
        }
        
        /// <summary>
        /// Base loading runs first. If reading the SQL name fails, its message is shown in an
        /// information dialog and loading continues with the date.
        /// </summary>
        public override void Charger(IXMLNode aXMLNode) {
            base.Charger(aXMLNode);
            try {
                FNomSQL = (mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.cCleNomSQL));
            }
            catch (Exception e) {
                mrCommun.mrMessageDlg(e.Message, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
            }
            string v_str_DateDernierETL = null;
            try {
                v_str_DateDernierETL = mrCommun.GetNodeTextEtSuppression(aXMLNode.ChildNodes, mrConstante.cCleDateDernierETL);
                if (string.IsNullOrEmpty(v_str_DateDernierETL)) {
                    FDateDernierETL = (TDateTime)0.0;
                }
                else {
                    FDateDernierETL = (TDateTime)SysUtils.StrToFloat(v_str_DateDernierETL);
                }
            }
            catch (Exception) {
                // Retry for text written with another decimal separator: both ',' and '.' become
                // the local DecimalSeparator, so "45000.5" reads as 45000,5 under a comma locale.
                // If this also fails, the error is swallowed and FDateDernierETL keeps its
                // previous value.
                try {
                    FDateDernierETL = (TDateTime)SysUtils.StrToFloat(SysUtils.StringReplace(SysUtils.StringReplace(v_str_DateDernierETL, ",", SysUtils.DecimalSeparator, default(TReplaceFlags)), ".", SysUtils.DecimalSeparator, default(TReplaceFlags)));
                }
                catch {
                }
            }
        }
        
        /// <summary>
        /// The new source is stored first. Every BI field is then detached, relinked through the
        /// owning warehouse model and renamed, and only after that does the base change run.
        /// </summary>
        public override void ChangerSource(string aNouveauNom, TmrComponent aNouveauModeleSource) {
            this.FmrModeleSource = ((TmrModele)(aNouveauModeleSource));
            int v_i = 0;
            for (
            ; (v_i <= (FmrChampList.Count - 1)); 
            v_i = (v_i + 1)) {
                // Each field is removed from its parent's child list and its parent is cleared, so
                // no link from the old source remains before relinking.
                if (((TmrChampBI)(mrChampList[v_i])).mrChampBIPere != null) {
                    (((TmrChampBI)(mrChampList[v_i])).mrChampBIPere).mrChampBIFilsList.Remove(mrChampList[v_i]);
                    ((TmrChampBI)(mrChampList[v_i])).mrChampBIPere = null;
                }
            }
            ((TmrModeleDW)(TComponentHelper.get_Owner(this))).LinkerChampBIPere(false, this);
            for (
            v_i = 0; (v_i <= (FmrChampList.Count - 1)); v_i = (v_i + 1)) {
                // Fields that found a parent during relinking take that parent's Nom; fields left
                // without one keep their current name.
                if (((TmrChampBI)(mrChampList[v_i])).mrChampBIPere != null) {
                    ((TmrChampBI)(mrChampList[v_i])).Nom = (((TmrChampBI)(mrChampList[v_i])).mrChampBIPere).Nom;
                }
            }
            base.ChangerSource(aNouveauNom, aNouveauModeleSource);
        }
        
        [BrowsableAttribute(true)]
        public TmrModele mrModeleSource {
            get {
                TmrModele v_Resultat = GetmrModeleSource();
                return v_Resultat;
            }
            set {
                FmrModeleSource = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public bool IsSourceDW {
            get {
                bool v_Resultat = GetIsSourceDW();
                return v_Resultat;
            }
        }
        
        [BrowsableAttribute(true)]
        public string NomSource {
            get {
                string v_Resultat = GetNomSource();
                return v_Resultat;
            }
        }
        
        [BrowsableAttribute(true)]
        public TDateTime DateDernierETL {
            get {
                TDateTime v_Resultat = FDateDernierETL;
                return v_Resultat;
            }
            set {
                SetDateDernierETL(value);
            }
        }
        
        public TmrTableDW(Component aOwner, TmrList aList) : 
                base(aOwner, aList) {
        }
        
        public TmrTableDW(Component aOwner, TmrList aList, string aNom) : 
                base(aOwner, aList, aNom) {
        }
        
        public TmrTableDW(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : 
                base(aOwner, aList, aNom, aTraductionListCommaText) {
        }
        
        public TmrTableDW() {
        }
        
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TableFactory : mrTable.TmrTable.TmrTableFactory {
            public static TableFactory Instance;
            
            
            #region Constructeur TableFactory
            /// <summary>
            /// FClassParent points at the TmrTable factory, so this class reference descends from
            /// the base table class.
            /// </summary>
            public TableFactory() {
                FInstanceTypeHandle = typeof(TmrTableDW).TypeHandle;
                FClassParent = mrTable.TmrTable.TmrTableFactory.instance;
            }
            
            static TableFactory() {
                Instance = new TmrTableDW.TableFactory();
            }
            #endregion
            
            /// <summary>
            /// Each CreateInstance overload calls the TmrTableDW constructor with the same
            /// arguments and returns the new table typed as object.
            /// </summary>
            public override object CreateInstance(Component aOwner) {
                object v_Resultat = new TmrTableDW(aOwner);
                return v_Resultat;
            }
            
            public override object CreateInstance(Component aOwner, TmrTableList aList, TWinControl aParent, string aNom, string aAlias, int aHaut, int aGauche, int aZoom, [DefaultParameterValue(null)] TmrChampBIList aModeleSourceChampBIList) {
                object v_Resultat = new TmrTableDW(aOwner, aList, aParent, aNom, aAlias, aHaut, aGauche, aZoom, aModeleSourceChampBIList);
                return v_Resultat;
            }
            
            public override object CreateInstance(Component aOwner, TmrList aList) {
                object v_Resultat = new TmrTableDW(aOwner, aList);
                return v_Resultat;
            }
            
            public override object CreateInstance(Component aOwner, TmrList aList, string aNom) {
                object v_Resultat = new TmrTableDW(aOwner, aList, aNom);
                return v_Resultat;
            }
            
            public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) {
                object v_Resultat = new TmrTableDW(aOwner, aList, aNom, aTraductionListCommaText);
                return v_Resultat;
            }
            
            public override object CreateInstance() {
                object v_Resultat = new TmrTableDW();
                return v_Resultat;
            }
        }
    }
}
