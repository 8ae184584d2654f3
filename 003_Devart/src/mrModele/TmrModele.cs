/*
 * Holds one data model: its source tables, joins, virtual links, destination fields, filters and
 * requests, plus the settings for loading the result into a warehouse table or a CSV file. The
 * model's direct owner is its source connection, and the project is the owner's owner; the project
 * supplies the warehouse connection, the current user, the diffusion folders and the other models.
 * Setters compare before storing and then call SetIsModified, which records a change only for an
 * admin or the owner and, when asked, zeroes both last-ETL dates. Charger fills everything from an
 * XML file or an encrypted stream, and that load can be deferred until VerifierChargement. Other
 * methods fill tree views, sync table fields with the database, build CREATE TABLE text, and turn
 * bracketed field references and @-calls in formulas into SQL.
 */
namespace mrModele {
    public partial class TmrModele : TmrOwnerFormule {
        /// <summary>
        /// Response codes compared with the dialog result in MajmrChampList; once
        /// ReponseNonPourTous or ReponseOuiPourTous has been answered, no further question is asked
        /// for the rest of that call.
        /// </summary>
        private const int ReponseOui = 6;
        private const int ReponseNonPourTous = 9;
        private const int ReponseOuiPourTous = 10;
        /// <summary>
        /// Button sets are bit masks: each button's enum ordinal is shifted to its own bit and the
        /// bits are OR'ed, then cast back to the set type. BoutonsOuiNonTous offers the four
        /// answers that GetIsChampInexistantASuppr can return.
        /// </summary>
        private static readonly Elrevia.Vcl.TMsgDlgButtons BoutonsOK = (Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbOK);
        private static readonly Elrevia.Vcl.TMsgDlgButtons BoutonsOuiNonTous = (Elrevia.Vcl.TMsgDlgButtons)((1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbYes) | (1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbNo) | (1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbNoToAll) | (1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbYesToAll));
        // rfReplaceAll
        private static readonly Elrevia.Vcl.TReplaceFlags RemplacerTout = (Elrevia.Vcl.TReplaceFlags)1;
        // rfReplaceAll, rfIgnoreCase
        private static readonly Elrevia.Vcl.TReplaceFlags RemplacerToutSansCasse = (Elrevia.Vcl.TReplaceFlags)3;

        /// <summary>
        /// Treats null as empty and compares ordinally, so the test is case-sensitive:
        /// IsDifferent(null, "") is false, while IsDifferent("abc", "ABC") is true. Every string
        /// setter below relies on it to skip assignments that change nothing.
        /// </summary>
        private static bool IsDifferent(string aValeur1, string aValeur2) {
            return string.CompareOrdinal(aValeur1 ?? "", aValeur2 ?? "") != 0;
        }

        /// <summary>
        /// The model is owned by its connection, and the connection by the project, so two Owner
        /// steps reach the project component; ProjetProprietaire and the TmrProjetData casts
        /// elsewhere all start from this value.
        /// </summary>
        private object ComposantProjet() {
            return Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner(this));
        }

        /// <summary>
        /// Typed view of ComposantProjet, used for the warehouse connection mrConnDW, the current
        /// user, the diffusion folders and the user list.
        /// </summary>
        private mrProjet.TmrProjet ProjetProprietaire() {
            return (mrProjet.TmrProjet)ComposantProjet();
        }

        /// <summary>
        /// The direct owner is the source connection; it supplies the file directory for
        /// CheminModele, the prefix of NomArbre and the field metadata read by GetChampList.
        /// </summary>
        private mrConnexion.TmrConnexion ConnexionProprietaire() {
            return (mrConnexion.TmrConnexion)(object)Elrevia.Vcl.TComponentHelper.get_Owner(this);
        }

        /// <summary>
        /// Builds the delimited table name from NomTableSQL(false), which has no library part. When
        /// the warehouse connection is AS400, the delimited library and a slash are put in front:
        /// name VENTES with library LIB gives delimited LIB, "/", then delimited VENTES. With no
        /// warehouse connection the bare stored name is returned.
        /// </summary>
        internal string GetNomTableSQLAvecDelim() {
            var connDW = ProjetProprietaire().mrConnDW;
            string nomTable;
            if (connDW != null) {
                nomTable = connDW.AjouterDelimTable(NomTableSQL(false));
            } else {
                nomTable = NomTableSQL(false);
            }
            if (connDW != null && connDW.IsAS400()) {
                // The library is read from the connection's comma-separated parameters, parsed
                // into a temporary string list that is freed once the prefix is built.
                Elrevia.Vcl.TStringList parametres = new Elrevia.Vcl.TStringList();
                parametres.CommaText = connDW.ParametreCommaText;
                string bibliotheque = mrConnexion.TmrConnexion.ClassGetBibliothequeAS400(mrConnexion.TmrConnexion.ConnexionClass.sharedInstance, connDW.IsUniDAC, parametres);
                nomTable = connDW.AjouterDelimTable(bibliotheque) + "/" + nomTable;
                parametres.Free();
            }
            return nomTable;
        }

        /// <summary>
        /// False while the model is a loading model (FIsChargement), whatever the number of
        /// requests; otherwise true only when more than one request exists. Both Reaffecter methods
        /// do nothing unless this is true.
        /// </summary>
        internal bool GetIsMultiRequete() {
            return !FIsChargement && FmrRequeteList.Count > 1;
        }

        /// <summary>
        /// Returns the delete-insert values as one comma-separated string, in the sorted order the
        /// list keeps.
        /// </summary>
        internal string GetValeurDeleteInsertCommaText() {
            return FValeurDeleteInsert.CommaText;
        }

        /// <summary>
        /// True when the owner recorded at creation or load differs from the pending owner change
        /// held in ProprietaireModifie.
        /// </summary>
        internal bool GetIsProprietaireModified() {
            return IsDifferent(FProprietaire, FProprietaireModifie);
        }

        /// <summary>
        /// Pattern shared by the setters below: compare, store, then SetIsModified. The argument
        /// says whether the change makes earlier ETL runs obsolete; a description change passes
        /// false, so the last-ETL dates survive it.
        /// </summary>
        internal void SetDescription(string Value) {
            if (IsDifferent(FDescription, Value)) {
                FDescription = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// A new destination path passes true: when the user may modify the model, both last-ETL
        /// dates are zeroed, so the next run is not taken as already done.
        /// </summary>
        internal void SetCheminDestination(string Value) {
            if (IsDifferent(FCheminDestination, Value)) {
                FCheminDestination = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Timeout handling does not change the data produced, so the change is recorded without
        /// touching the ETL dates.
        /// </summary>
        internal void SetIsGererTimeOut(bool Value) {
            if (FIsGererTimeOut != Value) {
                FIsGererTimeOut = Value;
                SetIsModified(false);
            }
        }

        internal void SetIsInclureSourceETL(bool Value) {
            if (FIsInclureSourceETL != Value) {
                FIsInclureSourceETL = Value;
                SetIsModified(false);
            }
        }

        internal void SetIsCompterLigne(bool Value) {
            if (FIsCompterLigne != Value) {
                FIsCompterLigne = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// The CSV header option changes the output, so earlier ETL dates are reset.
        /// </summary>
        internal void SetIsCSVAvecLibelle(bool Value) {
            if (FIsCSVAvecLibelle != Value) {
                FIsCSVAvecLibelle = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Switching automatic naming on or off changes which table the data lands in, so earlier
        /// ETL dates are reset.
        /// </summary>
        internal void SetIsNommageAuto(bool Value) {
            if (FIsNommageAuto != Value) {
                FIsNommageAuto = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// DISTINCT changes the rows produced, so earlier ETL dates are reset.
        /// </summary>
        internal void SetIsDistinct(bool Value) {
            if (FIsDistinct != Value) {
                FIsDistinct = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Switching loading mode off forces IsTexteSQLAuto on, which discards any hand-written SQL
        /// text, before the change is recorded with an ETL reset. Switching it on leaves the SQL
        /// settings as they are.
        /// </summary>
        internal void SetIsChargement(bool Value) {
            if (FIsChargement != Value) {
                FIsChargement = Value;
                if (!FIsChargement) {
                    SetIsTexteSQLAuto(true);
                }
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Only stores the level; visual tables are resized by ZoomPlus and ZoomMoins, which call
        /// this through the Zoom property.
        /// </summary>
        internal void SetZoom(int Value) {
            if (FZoom != Value) {
                FZoom = Value;
                SetIsModified(false);
            }
        }

        internal void SetTimeOut(Elrevia.Delphi.TDateTime Value) {
            if (FTimeOut != Value) {
                FTimeOut = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// Compares calendar days only: going from 10:00 to 15:00 on the same day is ignored and
        /// the old time is kept, while a different day stores the full new value.
        /// </summary>
        internal void SetDateMAJ(Elrevia.Delphi.TDateTime Value) {
            if (Elrevia.Vcl.Units.DateUtils.DateOf(FDateMAJ) != Elrevia.Vcl.Units.DateUtils.DateOf(Value)) {
                FDateMAJ = Value;
                SetIsModified(false);
            }
        }

        internal void SetFrequenceMAJ(mrConstante.TFrequenceMAJType Value) {
            if (FFrequenceMAJ != Value) {
                FFrequenceMAJ = Value;
                SetIsModified(false);
            }
        }

        internal void SetModeInsertion(mrConstante.TModeInsertionType Value) {
            if (FModeInsertion != Value) {
                FModeInsertion = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// Choosing CSV also withdraws the model from diffusion: the project's folder and user
        /// lists are loaded, and when any folder holds this model it is removed from the folders
        /// and the lists are saved. Other destinations skip this, and every change resets the ETL
        /// dates.
        /// </summary>
        internal void SetDestinationType(mrConstante.TModeleDestinationType Value) {
            if (FDestinationType != Value) {
                FDestinationType = Value;
                if (Value == mrConstante.TModeleDestinationType.iCSV) {
                    mrProjet.TmrProjet projet = ProjetProprietaire();
                    projet.ChargerDossierDiffuseList();
                    projet.ChargerUtilisateurList(false);
                    if (projet.mrDossierDiffuseList != null && projet.mrDossierDiffuseList.HasModele(this)) {
                        // RetirerModele is called on every folder, not only on those that hold the
                        // model.
                        for (int i = 0, n = projet.mrDossierDiffuseList.Count; i < n; i++) {
                            projet.mrDossierDiffuseList[i].RetirerModele(this);
                        }
                        // The user list is saved only when saving the folder list reports success.
                        if (projet.SauverDossierDiffuseList()) {
                            projet.SauverUtilisateurList(null, true, false);
                        }
                    }
                }
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Pushes a last-ETL date to each table, in any model of the warehouse connection, whose
        /// mrModeleSource is this model; those tables are how child models read this model (see
        /// GetChildModeleList). The value is always written to the table's DateDernierETL.
        /// </summary>
        private void PropagerDateDernierETL(Elrevia.Delphi.TDateTime aDate) {
            var modeles = ProjetProprietaire().mrConnDW.mrModeleList;
            for (int i = 0, n = modeles.Count; i < n; i++) {
                var tables = modeles[i].mrTableList;
                for (int j = 0, nt = tables.Count; j < nt; j++) {
                    // Every table of those models is cast to TmrTableDW.
                    mrTableDW.TmrTableDW table = (mrTableDW.TmrTableDW)(object)tables[j];
                    if (object.Equals(table.mrModeleSource, this)) {
                        table.DateDernierETL = aDate;
                    }
                }
            }
        }

        /// <summary>
        /// The date is stored first, then SetIsModified(false) records the change without zeroing
        /// it, and only then are the dependent tables updated.
        /// </summary>
        internal void SetDateDernierETL(Elrevia.Delphi.TDateTime Value) {
            if (FDateDernierETL != Value) {
                FDateDernierETL = Value;
                SetIsModified(false);
                PropagerDateDernierETL(Value);
            }
        }

        /// <summary>
        /// Same path as SetDateDernierETL, with the same value sent to the dependent tables.
        /// </summary>
        internal void SetDateDernierETLOK(Elrevia.Delphi.TDateTime Value) {
            if (FDateDernierETLOK != Value) {
                FDateDernierETLOK = Value;
                SetIsModified(false);
                PropagerDateDernierETL(Value);
            }
        }

        /// <summary>
        /// Turning automatic SQL on clears the stored text, so SQL() regenerates from then on;
        /// turning it off leaves the text empty until SetTexteSQL fills it.
        /// </summary>
        internal void SetIsTexteSQLAuto(bool Value) {
            if (FIsTexteSQLAuto != Value) {
                FIsTexteSQLAuto = Value;
                if (FIsTexteSQLAuto) {
                    FTexteSQL = "";
                }
                SetIsModified(true);
            }
        }

        internal void SetIsFermerConnexion(bool Value) {
            if (FIsFermerConnexion != Value) {
                FIsFermerConnexion = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// Compared by reference, so assigning the field already in use records nothing.
        /// </summary>
        internal void SetChampDeleteInsert(mrChampBI.TmrChampBI Value) {
            if (!object.Equals(FmrChampDeleteInsert, Value)) {
                FmrChampDeleteInsert = Value;
                SetIsModified(false);
            }
        }

        internal void SetOperateurDeleteInsert(mrConstante.TFiltreOperateurType Value) {
            if (FOperateurDeleteInsert != Value) {
                FOperateurDeleteInsert = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// Compared with the list's current comma text; assigning reloads the sorted,
        /// duplicate-ignoring list, so the stored order can differ from the input: "b,a,a" becomes
        /// "a,b".
        /// </summary>
        internal void SetValeurDeleteInsertCommaText(string Value) {
            if (IsDifferent(FValeurDeleteInsert.CommaText, Value)) {
                FValeurDeleteInsert.CommaText = Value;
                SetIsModified(false);
            }
        }

        internal void SetValeurDeleteInsert2(string Value) {
            if (IsDifferent(FValeurDeleteInsert2, Value)) {
                FValeurDeleteInsert2 = Value;
                SetIsModified(false);
            }
        }

        internal void SetIsTexteAutomatiqueDeleteInsert(bool Value) {
            if (FIsTexteAutomatiqueDeleteInsert != Value) {
                FIsTexteAutomatiqueDeleteInsert = Value;
                SetIsModified(false);
            }
        }

        internal void SetTexteDeleteInsert(string Value) {
            if (IsDifferent(FTexteDeleteInsert, Value)) {
                FTexteDeleteInsert = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// SetIsModified runs before the new owner is stored, so its permission check compares the
        /// current user with the previous owner.
        /// </summary>
        internal void SetProprietaire(string Value) {
            if (IsDifferent(FProprietaire, Value)) {
                SetIsModified(false);
                FProprietaire = Value;
            }
        }

        internal void SetProprietaireModifie(string Value) {
            if (IsDifferent(FProprietaireModifie, Value)) {
                FProprietaireModifie = Value;
                SetIsModified(false);
            }
        }

        internal void SetIsDisponible(bool Value) {
            if (FIsDisponible != Value) {
                FIsDisponible = Value;
                SetIsModified(false);
            }
        }

        /// <summary>
        /// Base models report mnSimple; derived model kinds override it, and the Nature property
        /// reads it.
        /// </summary>
        protected internal virtual mrConstante.TModeleNature GetNature() {
            return mrConstante.TModeleNature.mnSimple;
        }

        /// <summary>
        /// Decides whether a field missing from the database is removed, returning one of the
        /// response codes. ETL runs, and projects whose preferences do not ask for delete
        /// confirmation, get OuiPourTous at once, so MajmrChampList asks nothing more. Otherwise a
        /// confirmation naming the field and then the table offers Yes, No, No to all and Yes to
        /// all.
        /// </summary>
        protected internal virtual int GetIsChampInexistantASuppr(bool aIsETL, string aNomTable, string aNomChamp) {
            if (aIsETL) {
                return ReponseOuiPourTous;
            }
            if (!((mrProjetData.TmrProjetData)ComposantProjet()).mrPreferenceData.IsConfirmerSuppression) {
                return ReponseOuiPourTous;
            }
            string message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTableVVSuppr, new object[] { aNomChamp, aNomTable });
            return mrCommun.Units.mrCommun.mrMessageDlg(message, Elrevia.Vcl.TMsgDlgType.mtConfirmation, BoutonsOuiNonTous, 0);
        }

        /// <summary>
        /// Hook called by Charger once the XML root is available and FNom is set, before the base
        /// keys are read; the base version reads nothing.
        /// </summary>
        protected internal virtual void InterneCharger(Elrevia.Vcl.IXMLNode aXMLNode, mrComponent.TGererErreurChargement aGererErreurChargement) {
        }

        /// <summary>
        /// Renames the model. The name must differ, be an allowed file name, and not clash with
        /// another model's tree name in the same list; a clash raises an exception before anything
        /// changes.
        /// </summary>
        protected internal override void SetNom(string Value) {
            if (IsDifferent(FNom, Value) && mrCommun.Units.mrCommun.IsNomFichierAutorise(Value)) {
                if (((TmrModeleList)(object)FList).IndexOfNomArbre(NomArbre(Value), null) != -1) {
                    throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ModExistChanger);
                }
                // Whether the old SQL table exists is checked only under automatic naming; any
                // error from the check counts as absent, so the rename goes on without dropping a
                // table.
                bool isTableExistante;
                try {
                    if (!FIsNommageAuto) {
                        isTableExistante = false;
                    } else {
                        isTableExistante = ProjetProprietaire().mrConnDW.IsTableBDExist(NomTableSQL(true));
                    }
                } catch (System.Exception) {
                    isTableExistante = false;
                }
                // Old path, old SQL name and old name are captured before FNom changes, because
                // CheminModele and NomTableSQL both derive from the current name.
                string ancienChemin = CheminModele();
                string ancienNomTableSQL = NomTableSQL(true);
                string ancienNom = FNom;
                FNom = Value;
                // Under automatic naming the SQL name follows the model name; the uniqueness test
                // makes RegenererNomTableSQL record the change with an ETL reset.
                if (IsNommageAuto) {
                    RegenererNomTableSQL(true);
                }
                // Under version control the file is copied to the new path, then the old path is
                // deleted and the new one added; otherwise the file is renamed in place.
                object composantProjet = ComposantProjet();
                if (composantProjet is mrProjetData.TmrProjetData && ((mrProjetData.TmrProjetData)composantProjet).IsSVN) {
                    mrProjetData.TmrProjetData projetData = (mrProjetData.TmrProjetData)composantProjet;
                    Elrevia.Vcl.Units.Windows.CopyFile(ancienChemin, CheminModele(), (Elrevia.Delphi.LongBool)0);
                    projetData.SVNDelete(ancienChemin);
                    projetData.SVNAdd(CheminModele());
                } else {
                    Elrevia.Vcl.Units.SysUtils.RenameFile(ancienChemin, CheminModele());
                }
                // Child models show this model as a visual table, whose caption is renamed from
                // the old name to the new one.
                if (HasModeleEnfant()) {
                    ProjetProprietaire().mrConnDW.RenommerVisuelTableModele(this, ancienNom, FNom);
                }
                // Last, the warehouse table under the old name is dropped, only when it existed
                // before the rename and naming is automatic.
                if (isTableExistante && FIsNommageAuto) {
                    ProjetProprietaire().mrConnDW.SupprimerTableBD(ancienNomTableSQL, this, true, false);
                }
            }
        }

        /// <summary>
        /// Returns a new list filled by the source connection with the table's current database
        /// fields; the caller owns it, and MajmrChampList frees it in its finally block.
        /// </summary>
        protected internal virtual mrChamp.TmrChampList GetChampList(mrTable.TmrTable aTable) {
            mrChamp.TmrChampList liste = new mrChamp.TmrChampList();
            ConnexionProprietaire().RemplirChampList(aTable, aTable.NomTable, liste);
            return liste;
        }

        /// <summary>
        /// Only a real change to the translation text is passed to the base and recorded, without
        /// an ETL reset.
        /// </summary>
        protected internal override void SetmrTraductionListCommaText(string Value) {
            if (IsDifferent(GetmrTraductionListCommaText(), Value)) {
                base.SetmrTraductionListCommaText(Value);
                SetIsModified(false);
            }
        }

        /// <summary>
        /// A light model gets only its destination field list; tables, joins, virtual links and
        /// requests stay null, and Charger skips them for light models. The owner is the current
        /// user of aOwner's owner, the project, and the remaining settings take the defaults from
        /// the constants unit.
        /// </summary>
        public TmrModele(System.ComponentModel.Component aOwner, TmrModeleList aList, string aNom, bool aIsLight) : base(aOwner, aList, aNom) {
            FIsLight = aIsLight;
            FmrChampBIList = new mrChampBI.TmrChampBIList();
            if (!FIsLight) {
                FmrTableList = new mrTable.TmrTableList();
                FmrJointureList = new mrJointure.TmrJointureList();
                FmrLienVirtuelList = new mrJointure.TmrLienVirtuelList();
                FmrRequeteList = new mrRequete.TmrRequeteList();
            }
            FDescription = "";
            FTimeOut = mrConstante.Units.mrConstante.cDefautTimeOut;
            FIsGererTimeOut = mrConstante.Units.mrConstante.cDefautIsGererTimeOut;
            FDateDernierETL = (Elrevia.Delphi.TDateTime)0;
            FDateDernierETLOK = (Elrevia.Delphi.TDateTime)0;
            FTexteSQL = "";
            FIsTexteSQLAuto = mrConstante.Units.mrConstante.cDefautIsTexteSQLAuto;
            FIsDistinct = mrConstante.Units.mrConstante.cDefautModeleIsDistinct;
            FIsChargement = mrConstante.Units.mrConstante.cDefautIsChargement;
            FModeInsertion = mrConstante.Units.mrConstante.cDefautModeInsertion;
            FIsNommageAuto = mrConstante.Units.mrConstante.cDefautIsNommageAuto;
            FZoom = mrConstante.Units.mrConstante.cDefautZoom;
            FFrequenceMAJ = mrConstante.Units.mrConstante.cDefautFrequenceMAJ;
            FDateMAJ = (Elrevia.Delphi.TDateTime)0;
            FPositionScrollHorizontal = mrConstante.Units.mrConstante.cDefautPositionScrollHorizontal;
            FPositionScrollVertical = mrConstante.Units.mrConstante.cDefautPositionScrollVertical;
            FIsInclureSourceETL = mrConstante.Units.mrConstante.cDefautIsInclureSourceETL;
            FIsModified = false;
            FDestinationType = mrConstante.Units.mrConstante.cDefautDestinationType;
            FIsCSVAvecLibelle = mrConstante.Units.mrConstante.cDefautIsCSVAvecLibelle;
            FIsCompterLigne = mrConstante.Units.mrConstante.cDefautIsCompterLigne;
            FIsFermerConnexion = mrConstante.Units.mrConstante.cDefautIsFermerConnexion;
            FIsClePrimaireModified = mrConstante.Units.mrConstante.cDefautIsClePrimaireModified;
            FIsConserverIndex = mrConstante.Units.mrConstante.cDefautIsConserverIndex;
            FmrFiltreDeleteInsert = null;
            FmrAncienRacine = null;
            FmrChampDeleteInsert = null;
            FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
            FIsTexteAutomatiqueDeleteInsert = mrConstante.Units.mrConstante.cDefautIsTexteAutomatiqueDeleteInsert;
            FTexteDeleteInsert = "";
            // Delete-insert values are kept sorted and case-sensitive, with duplicates dropped
            // silently, so adding "X" twice keeps one entry.
            FValeurDeleteInsert = new Elrevia.Vcl.TStringList();
            FValeurDeleteInsert.Sorted = true;
            FValeurDeleteInsert.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
            FValeurDeleteInsert.CaseSensitive = true;
            FValeurDeleteInsert2 = "";
            // The creator becomes the owner; ProprietaireModifie starts equal to it, so
            // IsProprietaireModified is false for a new model.
            FProprietaire = ((mrProjet.TmrProjet)(object)Elrevia.Vcl.TComponentHelper.get_Owner(aOwner)).mrUtilisateur.Nom;
            FProprietaireModifie = FProprietaire;
            FIsDisponible = mrConstante.Units.mrConstante.cDefautModeleIsDisponible;
            FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
            FIsOverrideCharger = mrConstante.Units.mrConstante.cDefautIsOverrideCharger;
        }

        /// <summary>
        /// Releases the owned lists, skipping those a light model never created, and the value
        /// list, then the base. Unlike Supprimer, nothing is removed from the project or from disk.
        /// </summary>
        public override void Liberer() {
            if (FmrJointureList != null) {
                FmrJointureList.Liberer();
                FmrJointureList = null;
            }
            if (FmrLienVirtuelList != null) {
                FmrLienVirtuelList.Liberer();
                FmrLienVirtuelList = null;
            }
            if (FmrChampBIList != null) {
                FmrChampBIList.Liberer();
                FmrChampBIList = null;
            }
            if (FmrTableList != null) {
                FmrTableList.Liberer();
                FmrTableList = null;
            }
            if (FmrRequeteList != null) {
                FmrRequeteList.Liberer();
            }
            FValeurDeleteInsert.Free();
            base.Liberer();
        }

        /// <summary>
        /// Deletes the model for good: the before-delete handler runs first, then filters and lists
        /// are deleted, then project references in diffusion folders and user authorisations are
        /// removed, then the file is removed from version control when used and from disk, and
        /// finally the base deletion runs.
        /// </summary>
        public override void Supprimer() {
            if (FOnBeforeSupprimer != null) {
                FOnBeforeSupprimer.Invoke(this);
            }
            FmrFiltreWhere.Supprimer();
            FmrFiltreWhere = null;
            FmrFiltreHaving.Supprimer();
            FmrFiltreHaving = null;
            if (FmrJointureList != null) {
                FmrJointureList.Supprimer();
            }
            FmrJointureList = null;
            if (FmrLienVirtuelList != null) {
                FmrLienVirtuelList.Supprimer();
            }
            FmrLienVirtuelList = null;
            FmrChampBIList.Supprimer();
            FmrChampBIList = null;
            if (FmrRequeteList != null) {
                FmrRequeteList.Supprimer();
            }
            FmrRequeteList = null;
            if (FmrTableList != null) {
                mrTableList.Supprimer();
            }
            FmrTableList = null;
            // References held by the project are dropped so that no folder or user authorisation
            // still points to the deleted model.
            mrProjet.TmrProjet projet = ProjetProprietaire();
            if (projet != null && projet.mrDossierDiffuseList != null) {
                for (int i = 0, n = projet.mrDossierDiffuseList.Count; i < n; i++) {
                    projet.mrDossierDiffuseList[i].mrModeleList.Remove(this);
                }
            }
            if (projet != null && projet.mrUtilisateurList != null) {
                for (int i = 0, n = projet.mrUtilisateurList.Count; i < n; i++) {
                    var autorises = projet.mrUtilisateurList[i].mrModeleAutoriseList;
                    // Iterates from the end so that indexes stay valid if Supprimer takes the
                    // entry out of autorises.
                    for (int j = autorises.Count - 1; j >= 0; j--) {
                        if (object.Equals(autorises[j].mrModele, this)) {
                            autorises[j].Supprimer();
                        }
                    }
                }
            }
            // Only a TmrProjetData project working under version control gets the version-control
            // delete.
            if (projet is mrProjetData.TmrProjetData && ((mrProjetData.TmrProjetData)(object)projet).IsSVN) {
                ((mrProjetData.TmrProjetData)(object)projet).SVNDelete(CheminModele());
            }
            // Whether the file goes to the recycle bin is a project setting.
            mrCommun.Units.mrCommun.SupprimerFichier(CheminModele(), ProjetProprietaire().IsSupprimerDansCorbeille());
            base.Supprimer();
        }

        /// <summary>
        /// Raises the zoom by one through the property, so the change is recorded, then resizes
        /// each visual table from the previous level, Zoom - 1, to the new one: zoom 6 becomes 7
        /// and every table is resized from 6 to 7.
        /// </summary>
        public void ZoomPlus() {
            Zoom += 1;
            for (int i = 0, n = mrTableList.Count; i < n; i++) {
                mrTableList[i].mrVisuelTable.Redimensionner(Zoom - 1, Zoom);
            }
        }

        /// <summary>
        /// Same in the other direction, but at 4 nothing happens, so this method never takes the
        /// zoom below 4.
        /// </summary>
        public void ZoomMoins() {
            if (Zoom != 4) {
                Zoom -= 1;
                for (int i = 0, n = mrTableList.Count; i < n; i++) {
                    mrTableList[i].mrVisuelTable.Redimensionner(Zoom + 1, Zoom);
                }
            }
        }

        /// <summary>
        /// Text of the root's child element named aCle; every key read in Charger goes through
        /// here.
        /// </summary>
        private static string TexteNoeud(Elrevia.Vcl.IXMLNode aRacine, string aCle) {
            return aRacine.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(aCle)].Text;
        }

        /// <summary>
        /// Formats aMessage with the model name, shows it with an OK button, and sets the flag that
        /// Charger copies into FIsModified at the end.
        /// </summary>
        private void SignalerErreurLecture(string aMessage, ref bool aIsModifie) {
            mrCommun.Units.mrCommun.mrMessageDlg(Elrevia.Vcl.Units.SysUtils.Format(aMessage, new object[] { Nom }), Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0);
            aIsModifie = true;
        }

        /// <summary>
        /// Reads a date in three tries, each re-reading the element: as a plain number; as a number
        /// after both '.' and ',' are turned into the locale decimal separator, so "45000.25"
        /// becomes "45000,25" under a comma locale; then as formatted date text. When all fail, the
        /// message is shown, aIsModifie is set and aDefaut is returned.
        /// </summary>
        private Elrevia.Delphi.TDateTime LireDateTime(Elrevia.Vcl.IXMLNode aRacine, string aCle, string aMessage, Elrevia.Delphi.TDateTime aDefaut, ref bool aIsModifie) {
            try {
                return (Elrevia.Delphi.TDateTime)Elrevia.Vcl.Units.SysUtils.StrToFloat(TexteNoeud(aRacine, aCle));
            } catch (System.Exception) {
            }
            try {
                string texte = Elrevia.Vcl.Units.SysUtils.StringReplace(TexteNoeud(aRacine, aCle), ".", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, RemplacerTout);
                texte = Elrevia.Vcl.Units.SysUtils.StringReplace(texte, ",", Elrevia.Vcl.Units.SysUtils.DecimalSeparator, RemplacerTout);
                return (Elrevia.Delphi.TDateTime)Elrevia.Vcl.Units.SysUtils.StrToFloat(texte);
            } catch (System.Exception) {
            }
            try {
                return Elrevia.Vcl.Units.SysUtils.StrToDateTime(TexteNoeud(aRacine, aCle));
            } catch (System.Exception) {
            }
            SignalerErreurLecture(aMessage, ref aIsModifie);
            return aDefaut;
        }

        /// <summary>
        /// Loads the model from XML. While FIsOverrideCharger is false the call only remembers
        /// aChargementInfo and leaves FIsCharged false; VerifierChargement later sets the flag and
        /// repeats the call with the saved info. Once past that gate FIsCharged is true, even if
        /// the file then turns out to be missing.
        /// </summary>
        public void Charger(mrConstante.TChargementInfo aChargementInfo, bool aIsAvecAvertissementVersion, mrComponent.TGererErreurChargement aGererErreurChargement) {
            if (!FIsOverrideCharger) {
                FIsCharged = false;
                FPourChargementSecondaireChargementInfo = aChargementInfo;
                return;
            }
            FIsCharged = true;
            // A missing file is not an error: the model keeps its current values.
            if (!aChargementInfo.IsStream && !Elrevia.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
                return;
            }
            Elrevia.Vcl.TXMLDocument document = new Elrevia.Vcl.TXMLDocument(Elrevia.Vcl.TComponentHelper.get_Owner(Elrevia.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this)));
            // The document belongs to the project component and uses the DOM vendor named in the
            // constants.
            document.DOMVendor = Elrevia.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            document.Active = true;
            if (aChargementInfo.IsStream) {
                // Stream input is decrypted into a new stream before parsing, and that stream is
                // freed after loading.
                Elrevia.Vcl.TStream flux = mrCommun.Units.mrCommun.DecrypterStream(aChargementInfo.Stream);
                document.LoadFromStream(flux, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
                flux.Free();
            } else {
                try {
                    document.LoadFromFile(aChargementInfo.Fichier);
                } catch (System.Exception erreur) {
                    // File errors are logged when journaling is on, then raised again with the
                    // file name as message and the original text as detail.
                    if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL) {
                        mrCommun.Units.mrCommun.Journal(erreur.Message, "");
                    }
                    string message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { aChargementInfo.Fichier });
                    throw new mrCommun.ExceptionDetail(message, erreur.Message);
                }
            }
            // The name comes from the load info, not from the XML, and is set before
            // InterneCharger and the reads below, since their messages use Nom.
            FNom = aChargementInfo.Nom;
            Elrevia.Vcl.IXMLNode racine = document.DocumentElement;
            InterneCharger(racine, aGererErreurChargement);
            bool isModifie = false;

            // Version check, done at most once per project: only outside the SDK, when the caller
            // asks, and when the root carries a version attribute. The first five characters of
            // both versions are compared ordinally; a model at "2.1.3" read by software at "2.0.9"
            // gets a warning, sent to the error callback when there is one and otherwise shown in
            // a dialog.
            if (!mrCommun.Units.mrCommun.mrCommun_IsSDK && aIsAvecAvertissementVersion && !ProjetProprietaire().IsAvertissementVersionModeleDejaFait && racine.HasAttribute(mrConstante.Units.mrConstante.cCleVersion)) {
                string versionModele = Elrevia.Vcl.Units.StrUtils.LeftStr(Elrevia.Vcl.OleVariantHelper.op_Implicit(racine[mrConstante.Units.mrConstante.cCleVersion]), 5);
                string versionLogiciel = Elrevia.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5);
                if (string.CompareOrdinal(versionLogiciel ?? "", versionModele ?? "") < 0) {
                    ProjetProprietaire().IsAvertissementVersionModeleDejaFait = true;
                    string message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleCreeVersionSuperieure, new object[] { versionModele, versionLogiciel });
                    if (aGererErreurChargement != null) {
                        aGererErreurChargement.Invoke(this, message);
                    } else {
                        mrCommun.Units.mrCommun.mrMessageDlg(message, Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0);
                    }
                }
            }

            // When the OK-date element is empty, it takes the value just read for the last-ETL
            // date.
            FDateDernierETL = LireDateTime(racine, mrConstante.Units.mrConstante.cCleDateDernierETL, mrResourceString.Units.mrResourceString.rs_ImpLireDateDernierETL, (Elrevia.Delphi.TDateTime)0, ref isModifie);
            if (string.IsNullOrEmpty(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleDateDernierETLOK))) {
                FDateDernierETLOK = FDateDernierETL;
            } else {
                FDateDernierETLOK = LireDateTime(racine, mrConstante.Units.mrConstante.cCleDateDernierETLOK, mrResourceString.Units.mrResourceString.rs_ImpLireDateDernierETL, (Elrevia.Delphi.TDateTime)0, ref isModifie);
            }

            // StrToBoolDef falls back to the default for text it cannot read, so keys read this
            // way never show a reading message.
            FIsNommageAuto = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsNommageAuto), mrConstante.Units.mrConstante.cDefautIsNommageAuto, false);
            // A missing table name only flags the model as modified; an empty name is then
            // regenerated without the uniqueness test, so no ETL reset happens during load.
            try {
                FNomTableSQL = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleNomTable);
            } catch (System.Exception) {
                isModifie = true;
            }
            if (string.IsNullOrEmpty(FNomTableSQL)) {
                RegenererNomTableSQL(false);
            }
            try {
                FDescription = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleDescription);
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireDescriptionMod, ref isModifie);
                FDescription = "";
            }
            // An unreadable timeout falls back to the default timeout rather than zero.
            FTimeOut = LireDateTime(racine, mrConstante.Units.mrConstante.cCleTimeOut, mrResourceString.Units.mrResourceString.rs_ImpLireTimeOut, mrConstante.Units.mrConstante.cDefautTimeOut, ref isModifie);
            FIsGererTimeOut = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsGererTimeOut), mrConstante.Units.mrConstante.cDefautIsGererTimeOut, false);
            try {
                // Enumerations are stored by name and turned back into values through type
                // information; an unknown name lands in the catch and takes the default.
                FFrequenceMAJ = (mrConstante.TFrequenceMAJType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFrequenceMAJType), TexteNoeud(racine, mrConstante.Units.mrConstante.cCleFrequenceMAJ));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireFreqMAJMod, ref isModifie);
                FFrequenceMAJ = mrConstante.Units.mrConstante.cDefautFrequenceMAJ;
            }
            FDateMAJ = LireDateTime(racine, mrConstante.Units.mrConstante.cCleDateMAJ, mrResourceString.Units.mrResourceString.rs_ImpLireDateMAJMod, (Elrevia.Delphi.TDateTime)0, ref isModifie);
            // Stored SQL keeps line breaks as the literal token "#13#10" and tabs as "#9"; both
            // are turned back into CR LF and tab.
            try {
                FTexteSQL = Elrevia.Vcl.Units.SysUtils.StringReplace(Elrevia.Vcl.Units.SysUtils.StringReplace(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleTexteSQL), "#13#10", "\r\n", RemplacerTout), "#9", "\t", RemplacerTout);
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireReqSQLMod, ref isModifie);
                FTexteSQL = "";
            }
            // Older files without this key get the default, as does text that cannot be read as a
            // boolean.
            string texteClePrimaire = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsClePrimaireModified);
            if (string.IsNullOrEmpty(texteClePrimaire)) {
                FIsClePrimaireModified = mrConstante.Units.mrConstante.cDefautIsClePrimaireModified;
            } else {
                FIsClePrimaireModified = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(texteClePrimaire, mrConstante.Units.mrConstante.cDefautIsClePrimaireModified, false);
            }
            // Files without this key are treated as automatic exactly when no SQL text is stored.
            string texteSQLAuto = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsTexteSQLAuto);
            if (string.IsNullOrEmpty(texteSQLAuto)) {
                FIsTexteSQLAuto = string.IsNullOrEmpty(FTexteSQL);
            } else {
                FIsTexteSQLAuto = Elrevia.Vcl.Units.SysUtils.StrToBool(texteSQLAuto, false);
            }
            try {
                FIsDistinct = Elrevia.Vcl.Units.SysUtils.StrToBool(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsDistinct), false);
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireDistinctMod, ref isModifie);
                FIsDistinct = mrConstante.Units.mrConstante.cDefautModeleIsDistinct;
            }
            try {
                FIsChargement = Elrevia.Vcl.Units.SysUtils.StrToBool(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsChargement), false);
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireChargementMod, ref isModifie);
                FIsChargement = mrConstante.Units.mrConstante.cDefautIsChargement;
            }
            // Only TmrModeleDW models carry the include-source flag; other models keep their
            // current value.
            if ((object)this is mrModeleDW.TmrModeleDW) {
                try {
                    FIsInclureSourceETL = Elrevia.Vcl.Units.SysUtils.StrToBool(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsInclureSourceETL), false);
                } catch (System.Exception) {
                    SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireIsInclureSourceETL, ref isModifie);
                    FIsInclureSourceETL = mrConstante.Units.mrConstante.cDefautIsInclureSourceETL;
                }
            }
            try {
                FModeInsertion = (mrConstante.TModeInsertionType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TModeInsertionType), TexteNoeud(racine, mrConstante.Units.mrConstante.cCleModeInsertion));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireModeInsertMod, ref isModifie);
                FModeInsertion = mrConstante.Units.mrConstante.cDefautModeInsertion;
            }
            try {
                FZoom = Elrevia.Vcl.Units.SysUtils.StrToInt(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleZoom));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireZoomMod, ref isModifie);
                FZoom = mrConstante.Units.mrConstante.cDefautZoom;
            }
            // An unreadable destination falls back to iDW, not to the constant default.
            try {
                FDestinationType = (mrConstante.TModeleDestinationType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TModeleDestinationType), TexteNoeud(racine, mrConstante.Units.mrConstante.cCleDestinationType));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireDestMod, ref isModifie);
                FDestinationType = mrConstante.TModeleDestinationType.iDW;
            }
            try {
                FCheminDestination = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleCheminDestination);
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLireChemDestMod, ref isModifie);
                FCheminDestination = "";
            }
            FIsCSVAvecLibelle = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsCSVAvecLibelle), mrConstante.Units.mrConstante.cDefautIsCSVAvecLibelle, false);
            try {
                FPositionScrollHorizontal = Elrevia.Vcl.Units.SysUtils.StrToInt(TexteNoeud(racine, mrConstante.Units.mrConstante.cClePositionScrollHorizontal));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLirePosHorzMod, ref isModifie);
                FPositionScrollHorizontal = mrConstante.Units.mrConstante.cDefautPositionScrollHorizontal;
            }
            try {
                FPositionScrollVertical = Elrevia.Vcl.Units.SysUtils.StrToInt(TexteNoeud(racine, mrConstante.Units.mrConstante.cClePositionScrollVertical));
            } catch (System.Exception) {
                SignalerErreurLecture(mrResourceString.Units.mrResourceString.rs_ImpLirePosVertMod, ref isModifie);
                FPositionScrollVertical = mrConstante.Units.mrConstante.cDefautPositionScrollVertical;
            }
            FIsCompterLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsCompterLigne), mrConstante.Units.mrConstante.cDefautIsCompterLigne, false);
            FIsFermerConnexion = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsFermerConnexion), mrConstante.Units.mrConstante.cDefautIsFermerConnexion, false);
            string texteConserverIndex = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsConserverIndex);
            if (string.IsNullOrEmpty(texteConserverIndex)) {
                FIsConserverIndex = mrConstante.Units.mrConstante.cDefautIsConserverIndex;
            } else {
                FIsConserverIndex = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(texteConserverIndex, mrConstante.Units.mrConstante.cDefautIsConserverIndex, false);
            }
            // Full models empty their joins, fields, filters and tables first, so a reload
            // replaces content instead of adding to it. The field list of a light model is not
            // emptied here, though its fields are still loaded below.
            if (!FIsLight) {
                FmrJointureList.Vider();
                FmrChampBIList.Vider(false);
                FmrFiltreWhere.Vider();
                FmrFiltreHaving.Vider();
                FmrTableList.Vider(false);
            }
            FIsDisponible = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleModeleIsDisponible), mrConstante.Units.mrConstante.cDefautModeleIsDisponible, false);
            // An empty owner element falls back to the default owner; the pending owner change
            // then starts equal to it.
            string proprietaire = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleProprietaire);
            if (!string.IsNullOrEmpty(proprietaire)) {
                FProprietaire = proprietaire;
            } else {
                FProprietaire = mrConstante.Units.mrConstante.cDefautModeleProprietaire;
            }
            FProprietaireModifie = FProprietaire;

            // Child elements are dispatched by name. Both table keys load into mrTableList and
            // both join keys into mrJointureList, but only the first join key can flag the model
            // as modified. Light models load only destination fields.
            int nbNoeuds = racine.ChildNodes.Count;
            for (int i = 0; i < nbNoeuds; i++) {
                Elrevia.Vcl.IXMLNode noeud = racine.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(i)];
                string nomNoeud = noeud.NodeName;
                if (nomNoeud == mrConstante.Units.mrConstante.cCleTableList) {
                    if (!FIsLight) {
                        mrTableList.Charger(this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleVisuelTableList) {
                    if (!FIsLight) {
                        mrTableList.Charger(this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleJointureList) {
                    if (!FIsLight) {
                        isModifie = mrJointureList.Charger(this, noeud) | isModifie;
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleVisuelJointureList) {
                    if (!FIsLight) {
                        mrJointureList.Charger(this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleLienVirtuelList) {
                    if (!FIsLight) {
                        FmrLienVirtuelList.Charger(this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleChampBIList) {
                    FmrChampBIList.Charger(this, noeud);
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleTmrFiltreList) {
                    if (!FIsLight) {
                        // The existing WHERE and HAVING filters are released and replaced with the
                        // lists built from the element.
                        mrFiltreWhere.Liberer();
                        mrFiltreWhere = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.sharedInstance, this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleTmrFiltreHaving) {
                    if (!FIsLight) {
                        mrFiltreHaving.Liberer();
                        mrFiltreHaving = mrFiltre.TmrFiltreList.ClassCharger(mrFiltre.TmrFiltreList.FiltreListFactory.sharedInstance, this, noeud);
                    }
                } else if (nomNoeud == mrConstante.Units.mrConstante.cCleRequeteList && !FIsLight) {
                    FmrRequeteList.Charger(this, noeud);
                }
            }

            // After every element is read, the WHERE filter is updated, visual tables take the
            // stored zoom (pData product outside the SDK), and each destination field is
            // registered in the mrChampDestList of each source it reads, so sources know which
            // fields use them.
            if (!FIsLight) {
                mrFiltreWhere.MAJ(true);
                if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pData && !mrCommun.Units.mrCommun.mrCommun_IsSDK) {
                    for (int i = 0, n = mrTableList.Count; i < n; i++) {
                        mrTableList[i].mrVisuelTable.Zoomer(Zoom);
                    }
                }
                // Consolidation models have several sources per field, one per entry of
                // mrChampSourceList, registered only for non-group TmrChampConso fields; other
                // models use the single mrChampSource.
                if (!((object)this is mrModeleConso.TmrModeleConso)) {
                    for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                        if (FmrChampBIList[i].mrChampSource != null) {
                            FmrChampBIList[i].mrChampSource.mrChampDestList.Add(FmrChampBIList[i]);
                        }
                    }
                } else {
                    for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                        if (!FmrChampBIList[i].IsGroupe && (object)FmrChampBIList[i] is mrChampConso.TmrChampConso) {
                            mrChampConso.TmrChampConso champConso = (mrChampConso.TmrChampConso)(object)FmrChampBIList[i];
                            for (int j = 0, ns = champConso.mrChampSourceList.Count; j < ns; j++) {
                                champConso.mrChampSourceList[j].mrChampDestList.Add(FmrChampBIList[i]);
                            }
                        }
                    }
                }
            }

            // Delete-insert settings are read only when GetIsDataAndCo is true; otherwise they
            // keep their previous values.
            if (mrCommun.Units.mrCommun.GetIsDataAndCo()) {
                string nomChampDeleteInsert = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleChampDeleteInsert);
                if (string.IsNullOrEmpty(nomChampDeleteInsert)) {
                    FmrChampDeleteInsert = null;
                } else {
                    // The criterion field is looked up by SQL name among destination fields; when
                    // absent the reference stays null, the user is told, and the model is flagged
                    // modified.
                    FmrChampDeleteInsert = FmrChampBIList.GetByNomSQL(nomChampDeleteInsert, true, false);
                    if (FmrChampDeleteInsert == null) {
                        string message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ImpLireChpSupprLigneInsert, new object[] { nomChampDeleteInsert, Nom });
                        mrCommun.Units.mrCommun.mrMessageDlg(message, Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0);
                        isModifie = true;
                    }
                }
                try {
                    string operateur = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleOperateurDeleteInsert);
                    if (!string.IsNullOrEmpty(operateur)) {
                        FOperateurDeleteInsert = (mrConstante.TFiltreOperateurType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFiltreOperateurType), operateur);
                    } else {
                        FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
                    }
                } catch (System.Exception) {
                    FOperateurDeleteInsert = mrConstante.Units.mrConstante.cDefautOperateurDeleteInsert;
                    isModifie = true;
                }
                // The "Bis" key holds the values in numeric form; with a criterion field they are
                // converted to date text using its type. When there is no criterion field or the
                // conversion returns null, the older key's text is used instead, and any error in
                // reading it is ignored.
                string valeursBis = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsertBis);
                if (!string.IsNullOrEmpty(valeursBis)) {
                    ((Elrevia.Vcl.TStrings)FValeurDeleteInsert).CommaText = valeursBis;
                    Elrevia.Vcl.TStringList valeursDates = (object)FmrChampDeleteInsert != null ? mrCommun.Units.mrCommun.ConvertirSLNumeriqueToDate(FValeurDeleteInsert, FmrChampDeleteInsert.TypeChamp) : null;
                    if (valeursDates != null) {
                        ((Elrevia.Vcl.TStrings)FValeurDeleteInsert).CommaText = ((Elrevia.Vcl.TStrings)valeursDates).CommaText;
                        ((Elrevia.Vcl.TStrings)valeursDates).Free();
                    } else {
                        try {
                            ((Elrevia.Vcl.TStrings)FValeurDeleteInsert).CommaText = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert);
                        } catch (System.Exception) {
                        }
                    }
                } else {
                    try {
                        ((Elrevia.Vcl.TStrings)FValeurDeleteInsert).CommaText = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert);
                    } catch (System.Exception) {
                    }
                }
                // cAll and cEmpty are kept as they are. Other values are parsed as numbers with
                // MyFormatSettings and written as date-time or date text for those field types;
                // for other types nothing is assigned here. Any exception, including one from a
                // null criterion field, falls back to the older key.
                string valeur2Bis = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert2Bis);
                if (!string.IsNullOrEmpty(valeur2Bis)) {
                    if (valeur2Bis == mrConstante.Units.mrConstante.cAll || valeur2Bis == mrConstante.Units.mrConstante.cEmpty) {
                        FValeurDeleteInsert2 = valeur2Bis;
                    } else {
                        try {
                            mrConstante.TChampType typeChamp = FmrChampDeleteInsert.TypeChamp;
                            if (typeChamp == mrConstante.TChampType.ftmrDateTime) {
                                FValeurDeleteInsert2 = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime)Elrevia.Vcl.Units.SysUtils.StrToFloat(valeur2Bis, mrCommun.Units.mrCommun.MyFormatSettings));
                            } else if (typeChamp == mrConstante.TChampType.ftmrDate) {
                                FValeurDeleteInsert2 = Elrevia.Vcl.Units.SysUtils.DateToStr((Elrevia.Delphi.TDateTime)Elrevia.Vcl.Units.SysUtils.StrToFloat(valeur2Bis, mrCommun.Units.mrCommun.MyFormatSettings));
                            }
                        } catch (System.Exception) {
                            try {
                                FValeurDeleteInsert2 = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert2);
                            } catch (System.Exception) {
                            }
                        }
                    }
                } else {
                    try {
                        FValeurDeleteInsert2 = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert2);
                    } catch (System.Exception) {
                    }
                }
                FIsTexteAutomatiqueDeleteInsert = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(TexteNoeud(racine, mrConstante.Units.mrConstante.cCleIsTexteAutomatiqueDeleteInsert), mrConstante.Units.mrConstante.cDefautIsTexteAutomatiqueDeleteInsert, false);
                // Manual criterion text is read only when automatic delete-insert text is off;
                // with it on, the text is cleared.
                if (!FIsTexteAutomatiqueDeleteInsert) {
                    FTexteDeleteInsert = TexteNoeud(racine, mrConstante.Units.mrConstante.cCleTexteDeleteInsert);
                } else {
                    FTexteDeleteInsert = "";
                }
            }

            // The modified flag reflects only the reading problems found during this load,
            // replacing whatever setters did earlier.
            FIsModified = isModifie;
            // Translations are rebuilt from the translation element as id=value pairs, each child
            // giving an id attribute and a value attribute.
            FmrTraductionList.Clear();
            Elrevia.Vcl.IXMLNode noeudTraduction = racine.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)];
            for (int i = 0, n = noeudTraduction.ChildNodes.Count; i < n; i++) {
                Elrevia.Vcl.IXMLNode traduction = noeudTraduction.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(i)];
                ((Elrevia.Vcl.TStrings)FmrTraductionList).set_Values(Elrevia.Vcl.OleVariantHelper.op_Implicit(traduction[mrConstante.Units.mrConstante.cCleId]), Elrevia.Vcl.OleVariantHelper.op_Implicit(traduction[mrConstante.Units.mrConstante.cCleValeur]));
            }
            // The document is freed only after every read, since every TexteNoeud call works on
            // its nodes.
            document.Free();
        }

        /// <summary>
        /// Completes a deferred load with the info saved by Charger, without version warning or
        /// error callback; nothing happens once the model is loaded.
        /// </summary>
        public void VerifierChargement() {
            if (!FIsCharged) {
                FIsOverrideCharger = true;
                Charger(FPourChargementSecondaireChargementInfo, false, null);
            }
        }

        /// <summary>
        /// Reloads from the model file path; it goes through the same deferred-load gate in Charger
        /// as any other call.
        /// </summary>
        public void Recharger() {
            Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(CheminModele()), false, null);
        }

        /// <summary>
        /// Fills a tree with destination fields under atn. Every MyTag is cleared first, then each
        /// shown field stores its node in MyTag, and a member of a group is added under its group's
        /// MyTag, so a group must come before its members in the list. Updates are batched and
        /// ended in the finally block.
        /// </summary>
        public void RemplirtvChampDest(Elrevia.Vcl.TTreeView atv, Elrevia.Vcl.TTreeNode atn, bool aIsAfficherInvisible, bool aIsAVider, bool aIsExclureTransformation) {
            atv.Items.BeginUpdate();
            try {
                if (aIsAVider) {
                    atv.ClearSelection(false);
                    atv.Items.Clear();
                }
                for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                    FmrChampBIList[i].MyTag = null;
                }
                for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                    mrChampBI.TmrChampBI champ = FmrChampBIList[i];
                    // With aIsExclureTransformation, non-group fields are skipped when internally
                    // computed, or when they are consolidation fields without one source per
                    // table, or that read a source whose parent field is internally computed in a
                    // source model that is not a loading model.
                    if (!champ.IsGroupe && aIsExclureTransformation) {
                        if (champ.CalculType == mrConstante.TCalculType.cInterne) {
                            continue;
                        }
                        if (champ is mrChampConso.TmrChampConso) {
                            mrChampConso.TmrChampConso champConso = (mrChampConso.TmrChampConso)(object)champ;
                            if (champConso.mrChampSourceList.Count != mrTableList.Count) {
                                continue;
                            }
                            bool isTransforme = false;
                            for (int j = 0, ns = champConso.mrChampSourceList.Count; j < ns; j++) {
                                var source = champConso.mrChampSourceList[j];
                                if (!((mrTableDW.TmrTableDW)(object)Elrevia.Vcl.TComponentHelper.get_Owner(source)).mrModeleSource.IsChargement && ((mrChampBI.TmrChampBI)(object)source).mrChampBIPere.CalculType == mrConstante.TCalculType.cInterne) {
                                    isTransforme = true;
                                    break;
                                }
                            }
                            if (isTransforme) {
                                continue;
                            }
                        }
                    }
                    // Groups are always shown; other fields need to be visible or
                    // aIsAfficherInvisible set, and must not use the previous record.
                    if ((champ.IsGroupe || aIsAfficherInvisible || champ.IsVisible) && (champ.IsGroupe || !champ.IsUtilisePreviousRecord)) {
                        Elrevia.Vcl.TTreeNode noeud;
                        if (champ.GroupeParent == null) {
                            noeud = atv.Items.AddChildObject(atn, champ.Nom, champ);
                        } else {
                            noeud = atv.Items.AddChildObject((Elrevia.Vcl.TTreeNode)FmrChampBIList[i].GroupeParent.MyTag, champ.Nom, champ);
                        }
                        FmrChampBIList[i].MyTag = noeud;
                        noeud.ImageIndex = champ.ImageIndex();
                        noeud.SelectedIndex = champ.ImageIndex();
                    }
                }
            } finally {
                atv.Items.EndUpdate();
            }
        }

        /// <summary>
        /// One root node per table, labelled with its alias, with visible fields underneath; BI
        /// fields that belong to a group go under that group's node, found through MyTag, which is
        /// cleared for each table first.
        /// </summary>
        public void RemplirTreeViewChampSource(Elrevia.Vcl.TTreeView atv) {
            atv.Items.BeginUpdate();
            atv.ClearSelection(false);
            atv.Items.Clear();
            for (int i = 0, n = mrTableList.Count; i < n; i++) {
                mrTable.TmrTable table = mrTableList[i];
                Elrevia.Vcl.TTreeNode noeudTable = atv.Items.AddObject(null, table.Alias, table);
                noeudTable.ImageIndex = table.ImageIndex();
                noeudTable.SelectedIndex = table.ImageIndex();
                for (int j = 0, nc = table.mrChampList.Count; j < nc; j++) {
                    table.mrChampList[j].MyTag = null;
                }
                for (int j = 0, nc = table.mrChampList.Count; j < nc; j++) {
                    mrChamp.TmrChamp champ = table.mrChampList[j];
                    if (champ.IsVisible) {
                        Elrevia.Vcl.TTreeNode noeud;
                        if (!(champ is mrChampBI.TmrChampBI) || ((mrChampBI.TmrChampBI)(object)champ).GroupeParent == null) {
                            noeud = atv.Items.AddChildObject(noeudTable, champ.NomAvecDescriptionBDD(""), champ);
                        } else {
                            noeud = atv.Items.AddChildObject((Elrevia.Vcl.TTreeNode)((mrChampBI.TmrChampBI)(object)champ).GroupeParent.MyTag, champ.NomAvecDescriptionBDD(""), champ);
                        }
                        champ.MyTag = noeud;
                        noeud.ImageIndex = champ.ImageIndex();
                        noeud.SelectedIndex = champ.ImageIndex();
                    }
                }
            }
            atv.Items.EndUpdate();
        }

        /// <summary>
        /// Fills aListe, cleared first, with what the generated SQL must select for each visible
        /// non-group destination field: the field itself when aggregated or computed in the
        /// database, else its direct source, else every source its formula uses. Duplicates are
        /// skipped.
        /// </summary>
        public void RemplirChampBesoinSQLList(mrChamp.TmrChampList aListe) {
            aListe.Clear();
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                mrChampBI.TmrChampBI champ = FmrChampBIList[i];
                if (!champ.IsGroupe && champ.IsVisible) {
                    if (champ.Agregation != mrConstante.TAgregationType.aAucune) {
                        AjouterChampSiAbsent(aListe, champ);
                    } else if (champ.CalculType == mrConstante.TCalculType.cBDD) {
                        AjouterChampSiAbsent(aListe, champ);
                    } else if (champ.mrChampSource != null) {
                        AjouterChampSiAbsent(aListe, champ.mrChampSource);
                    } else {
                        // The temporary source list is filled, copied without duplicates and freed
                        // for each field that needs it.
                        mrChamp.TmrChampList sources = new mrChamp.TmrChampList();
                        champ.RemplirChampSourceUtilise(sources, true, false);
                        for (int j = 0, ns = sources.Count; j < ns; j++) {
                            AjouterChampSiAbsent(aListe, sources[j]);
                        }
                        sources.Free();
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one model of the warehouse connection reads this model; builds and
        /// frees a temporary list through GetChildModeleList.
        /// </summary>
        public bool HasModeleEnfant() {
            TmrModeleList enfants = new TmrModeleList();
            GetChildModeleList(enfants);
            bool resultat = enfants.Count > 0;
            enfants.Free();
            return resultat;
        }

        /// <summary>
        /// Syncs aTable's field list with the database in three passes: adopt new fields and
        /// refresh known ones, remove fields the database no longer has, then reorder to match the
        /// database. Each added or removed field marks the model modified with an ETL reset. Errors
        /// collected in ETL mode are raised as one exception at the end.
        /// </summary>
        public virtual void MajmrChampList(bool aIsETL, mrTable.TmrTable aTable) {
            mrChamp.TmrChampList champsBase = null;
            mrChamp.TmrChamp champ = null;
            Elrevia.Vcl.TListBox lbChamp = null;
            string erreurs = "";
            try {
                champsBase = GetChampList(aTable);
                Elrevia.Vcl.TPanel panTable = aTable.mrVisuelTable.Prop_PanTable;
                // Pass one: a database field not in the table is adopted and its List set to the
                // table's list; a known one gets name, type and size copied, so only these three
                // properties follow the database.
                for (int i = champsBase.Count - 1; i >= 0; i--) {
                    int index = aTable.mrChampList.IndexOfNom(champsBase[i].Nom, false);
                    if (index == -1) {
                        aTable.mrChampList.Add(champsBase[i]);
                        champsBase[i].List = aTable.mrChampList;
                        if (!aIsETL && panTable.Parent != null) {
                            lbChamp.Items.AddObject(champsBase[i].Nom, champsBase[i]);
                            lbChamp.Constraints.MaxHeight = (Elrevia.Vcl.TConstraintSize)((int)lbChamp.Constraints.MaxHeight + lbChamp.ItemHeight);
                            panTable.Height = panTable.Height + lbChamp.ItemHeight;
                        }
                        SetIsModified(true);
                    } else {
                        champ = aTable.mrChampList[index];
                        champ.Nom = champsBase[i].Nom;
                        champ.TypeChamp = champsBase[i].TypeChamp;
                        champ.Taille = champsBase[i].Taille;
                    }
                }
                // Pass two: reponse starts at 0 and, once it is NonPourTous or OuiPourTous, no
                // more questions are asked; answering Yes to all on the first missing field
                // removes every later one without asking.
                int reponse = 0;
                for (int i = aTable.mrChampList.Count - 1; i >= 0; i--) {
                    if (champsBase.IndexOfNom(aTable.mrChampList[i].Nom, false) == -1) {
                        if (reponse != ReponseNonPourTous && reponse != ReponseOuiPourTous) {
                            reponse = GetIsChampInexistantASuppr(aIsETL, aTable.Nom, aTable.mrChampList[i].Nom);
                        }
                        if (reponse == ReponseOui || reponse == ReponseOuiPourTous) {
                            champ = aTable.mrChampList[i];
                            // Before the field goes, each destination field whose formula or
                            // source uses it is deleted; the loop runs backwards so indexes stay
                            // valid as entries are removed.
                            for (int j = FmrChampBIList.Count - 1; j >= 0; j--) {
                                mrChamp.TmrChampList sources = new mrChamp.TmrChampList();
                                FmrChampBIList[j].RemplirChampSourceUtilise(sources, true, false);
                                if (sources.IndexOf(champ) != -1) {
                                    FmrChampBIList[j].Supprimer();
                                }
                                sources.Free();
                            }
                            if (!aIsETL && panTable.Parent != null) {
                                for (int j = lbChamp.Items.Count - 1; j >= 0; j--) {
                                    if (object.Equals(lbChamp.Items.get_Objects(j), champ)) {
                                        lbChamp.Items.Delete(j);
                                        lbChamp.Constraints.MaxHeight = (Elrevia.Vcl.TConstraintSize)((int)lbChamp.Constraints.MaxHeight - lbChamp.ItemHeight);
                                        panTable.AutoSize = true;
                                        panTable.AutoSize = false;
                                    }
                                }
                            }
                            SetIsModified(true);
                            champ.Supprimer();
                        } else if (aIsETL) {
                            if (!string.IsNullOrEmpty(erreurs)) {
                                erreurs += "\r\n";
                            }
                            if (this is mrModeleFichier.TmrModeleFichier) {
                                erreurs += Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansFichier, new object[] { champ.Nom, ((mrModeleFichier.TmrModeleFichier)(object)this).CheminFichier });
                            } else {
                                erreurs += Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new object[] { champ.Nom, aTable.Nom });
                            }
                        }
                    }
                }
                // Pass three: each database field is moved to its database position, so the
                // table's field order ends equal to the database order.
                for (int i = 0, n = champsBase.Count; i < n; i++) {
                    aTable.mrChampList.Move(aTable.mrChampList.IndexOfNom(champsBase[i].Nom, false), i);
                    if (!aIsETL && panTable.Parent != null) {
                        int index = lbChamp.Items.IndexOf(champsBase[i].Nom);
                        if (index != -1) {
                            lbChamp.Items.Move(index, i);
                        }
                    }
                }
            } finally {
                // Fields the table adopted are taken out of champsBase before it is freed, so only
                // fields that were not adopted go with it. The collected errors are raised from
                // this finally block, after cleanup.
                if (champsBase != null) {
                    for (int i = champsBase.Count - 1; i >= 0; i--) {
                        if (aTable.mrChampList.IndexOf(champsBase[i]) != -1) {
                            champsBase.Delete(i);
                        }
                    }
                    champsBase.Free();
                }
                if (!string.IsNullOrEmpty(erreurs)) {
                    throw new System.Exception(erreurs);
                }
            }
        }

        /// <summary>
        /// Adds the model to a tree: under a parent whose data is another model it becomes a
        /// sibling of that node, otherwise a child, or a top node when there is no parent. Icons
        /// depend on the tree's name; with aIsVisible the node is scrolled into view and selected.
        /// </summary>
        public Elrevia.Vcl.TTreeNode CreerNoeud(Elrevia.Vcl.TTreeView atv, Elrevia.Vcl.TTreeNode aNodeParent, bool aIsVisible) {
            Elrevia.Vcl.TTreeNode noeud;
            if (aNodeParent == null) {
                noeud = atv.Items.AddChildObject(aNodeParent, Nom, this);
            } else {
                object donnee = aNodeParent.Data;
                if (donnee != null && donnee is TmrModele) {
                    noeud = atv.Items.AddObject(aNodeParent, Nom, this);
                } else {
                    noeud = atv.Items.AddChildObject(aNodeParent, Nom, this);
                }
            }
            noeud.ImageIndex = ImageIndex(atv.Name);
            noeud.SelectedIndex = SelectedIndex(atv.Name);
            if (aIsVisible) {
                noeud.MakeVisible();
                noeud.Selected = true;
            }
            return noeud;
        }

        /// <summary>
        /// Appends each model of the warehouse connection having at least one table whose
        /// mrModeleSource is this model; the break adds a model once even when several of its
        /// tables read this one.
        /// </summary>
        public void GetChildModeleList(TmrModeleList aModeleList) {
            var modeles = ProjetProprietaire().mrConnDW.mrModeleList;
            for (int i = 0, n = modeles.Count; i < n; i++) {
                var tables = modeles[i].mrTableList;
                for (int j = 0, nt = tables.Count; j < nt; j++) {
                    if (object.Equals(((mrTableDW.TmrTableDW)(object)tables[j]).mrModeleSource, this)) {
                        aModeleList.Add(modeles[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses a reference of the form "[(alias).(field)]". For "[(T1).(Code)]", 13 characters,
        /// the text after the first '(' is "T1).(Code)]", cut before ").(" to "T1"; the text after
        /// ").(" is "Code)]", cut before ')' to "Code". The field is looked up by database
        /// description first, then by name; null when the alias or the field is unknown.
        /// </summary>
        public mrChamp.TmrChamp GetChampByNomTableNomChamp(string aNomTableChamp) {
            mrChamp.TmrChamp champ = null;
            string alias = Elrevia.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Elrevia.Delphi.Units.System.Pos("(", aNomTableChamp));
            alias = Elrevia.Vcl.Units.StrUtils.LeftStr(alias, Elrevia.Delphi.Units.System.Pos(").(", alias) - 1);
            string nomChamp = Elrevia.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Elrevia.Delphi.Units.System.Pos(").(", aNomTableChamp) - 2);
            nomChamp = Elrevia.Vcl.Units.StrUtils.LeftStr(nomChamp, Elrevia.Delphi.Units.System.Pos(")", nomChamp) - 1);
            mrTable.TmrTable table = FmrTableList.GetByAlias(alias);
            if (table != null) {
                champ = table.mrChampList.GetByNomDescriptionBDD(nomChamp);
                if (champ == null) {
                    champ = table.mrChampList.GetByNom(nomChamp, true, true);
                }
            }
            return champ;
        }

        /// <summary>
        /// Same parsing as GetChampByNomTableNomChamp, but the second part is a label, matched in
        /// the given language.
        /// </summary>
        public mrChamp.TmrChamp GetChampByNomTableLibelleChamp(string aNomTableChamp, bool aIsLangueActive, mrComponent.TmrLangue aLangue) {
            mrChamp.TmrChamp champ = null;
            string alias = Elrevia.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Elrevia.Delphi.Units.System.Pos("(", aNomTableChamp));
            alias = Elrevia.Vcl.Units.StrUtils.LeftStr(alias, Elrevia.Delphi.Units.System.Pos(").(", alias) - 1);
            string libelle = Elrevia.Vcl.Units.StrUtils.RightStr(aNomTableChamp, (aNomTableChamp?.Length ?? 0) - Elrevia.Delphi.Units.System.Pos(").(", aNomTableChamp) - 2);
            libelle = Elrevia.Vcl.Units.StrUtils.LeftStr(libelle, Elrevia.Delphi.Units.System.Pos(")", libelle) - 1);
            mrTable.TmrTable table = FmrTableList.GetByAlias(alias);
            if (table != null) {
                champ = table.mrChampList.GetByLibelle(libelle, aIsLangueActive, aLangue);
            }
            return champ;
        }

        /// <summary>
        /// Maps a field type to a column type for a dialect name set by GetRequeteCreerTable; every
        /// non-empty result ends with a space. A text field of size 50 gives "VARCHAR2(50) " for
        /// "Oracle" and " VARCHAR(50) " for "Firebird"; field types not listed give an empty
        /// string.
        /// </summary>
        private static string TypeColonneSQL(string aDialecte, mrChampBI.TmrChampBI aChamp) {
            switch (aChamp.TypeChamp) {
            case mrConstante.TChampType.ftmrTexte:
                string taille = Elrevia.Vcl.Units.SysUtils.IntToStr(aChamp.Taille);
                switch (aDialecte) {
                case "Firebird":
                    return " VARCHAR(" + taille + ") ";
                case "SQLServer":
                    // Text longer than cTailleMaxSQLServer becomes VARCHAR(MAX).
                    if (aChamp.Taille > mrConstante.Units.mrConstante.cTailleMaxSQLServer) {
                        return " VARCHAR(MAX) ";
                    }
                    return " VARCHAR(" + taille + ") ";
                case "Oracle":
                    return "VARCHAR2(" + taille + ") ";
                case "Informix":
                    return "CHAR(" + taille + ") ";
                default:
                    return "VARCHAR(" + taille + ") ";
                }
            case mrConstante.TChampType.ftmrBooleen:
                switch (aDialecte) {
                case "Firebird":
                    return " MRBOOLEAN ";
                case "SQLServer":
                    return " BIT ";
                case "Oracle":
                case "AS400":
                    return "SMALLINT ";
                default:
                    return "BOOLEAN ";
                }
            case mrConstante.TChampType.ftmrNumerique:
                switch (aDialecte) {
                case "Firebird":
                case "SQLServer":
                    return " DOUBLE PRECISION ";
                case "Informix":
                    return "FLOAT ";
                default:
                    return "DOUBLE PRECISION ";
                }
            case mrConstante.TChampType.ftmrDateTime:
                switch (aDialecte) {
                case "Firebird":
                    return " TIMESTAMP ";
                case "SQLServer":
                    return " DATETIME ";
                case "Oracle":
                    return "DATE ";
                case "MySQL":
                    return "DATETIME ";
                case "Informix":
                    return "datetime year to second ";
                default:
                    return "TIMESTAMP ";
                }
            case mrConstante.TChampType.ftmrDate:
                switch (aDialecte) {
                case "Firebird":
                    return " TIMESTAMP ";
                case "SQLServer":
                    return " DATETIME ";
                default:
                    return "DATE ";
                }
            case mrConstante.TChampType.ftmrTime:
                switch (aDialecte) {
                case "Firebird":
                    return " TIMESTAMP ";
                case "SQLServer":
                    return " DATETIME ";
                case "Oracle":
                    return "DATE ";
                case "Informix":
                    return "datetime hour to second ";
                default:
                    return "TIME ";
                }
            default:
                return "";
            }
        }

        /// <summary>
        /// Builds CREATE TABLE text for the visible non-group fields, the dialect chosen from the
        /// warehouse connection type in a fixed order. Each column ends with " ,", and the last two
        /// characters are cut before ')' is added: CODE (text 10, key) and MONTANT (numeric) on
        /// "PostgreSQL" give "CREATE TABLE T (CODE VARCHAR(10)  NOT NULL ,MONTANT DOUBLE PRECISION
        /// ," and then "... ,MONTANT DOUBLE PRECISION)".
        /// </summary>
        public string GetRequeteCreerTable() {
            var connDW = ProjetProprietaire().mrConnDW;
            string requete = "CREATE TABLE " + NomTableSQL(true) + " (";
            string dialecte = "";
            if (connDW.IsFirebirdNatif() || connDW.IsFirebirdODBC()) {
                dialecte = "Firebird";
            } else if (connDW.IsSQLServer()) {
                dialecte = "SQLServer";
            } else if (connDW.IsOracle()) {
                dialecte = "Oracle";
            } else if (connDW.IsMySQL()) {
                dialecte = "MySQL";
            } else if (connDW.IsPostgreSQL()) {
                dialecte = "PostgreSQL";
            } else if (connDW.IsInformix()) {
                dialecte = "Informix";
            } else if (connDW.IsAS400()) {
                dialecte = "AS400";
            }
            if (dialecte != "") {
                for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                    mrChampBI.TmrChampBI champ = FmrChampBIList[i];
                    if (!champ.IsGroupe && champ.IsVisible) {
                        requete = requete + champ.NomSQL + " " + TypeColonneSQL(dialecte, champ);
                        // Keys get NOT NULL; in the SQLServer dialect non-text, non-key columns
                        // are declared NULL explicitly; other columns get no nullability clause.
                        if (champ.IsClePrimaire) {
                            requete += " NOT NULL ,";
                        } else if (dialecte == "SQLServer" && (champ.TypeChamp == mrConstante.TChampType.ftmrBooleen || champ.TypeChamp == mrConstante.TChampType.ftmrNumerique || champ.TypeChamp == mrConstante.TChampType.ftmrDateTime || champ.TypeChamp == mrConstante.TChampType.ftmrDate || champ.TypeChamp == mrConstante.TChampType.ftmrTime)) {
                            requete += "NULL ,";
                        } else {
                            requete += ",";
                        }
                    }
                }
            }
            requete = Elrevia.Vcl.Units.StrUtils.LeftStr(requete, (requete?.Length ?? 0) - 2) + ")";
            // The storage clause is added only for Oracle when the connection asks for it, then
            // any extra create-table parameters from the connection's syntax settings.
            if (connDW.IsOracle() && connDW.IsOracleGererTailleDW) {
                requete += " STORAGE ( INITIAL 1M NEXT 5M MINEXTENTS 1 MAXEXTENTS UNLIMITED PCTINCREASE 0 )";
            }
            if (!string.IsNullOrEmpty(connDW.SyntaxeSQL.ParametreCreateTable)) {
                requete = requete + " " + connDW.SyntaxeSQL.ParametreCreateTable;
            }
            return requete;
        }

        public void RetirerRequete(System.ComponentModel.Component aRequete) {
            FmrRequeteList.Remove(aRequete);
        }

        /// <summary>
        /// Path is the connection directory, then FNom, then the model extension, so it changes
        /// with the name; SetNom captures the old path first.
        /// </summary>
        public virtual string CheminModele() {
            return ConnexionProprietaire().CheminRepertoire + FNom + mrConstante.Units.mrConstante.cExtensionModele;
        }

        /// <summary>
        /// Tree name is the connection name, '/', then the model name; a non-empty aNouveauNom
        /// takes the model name's place, which is how SetNom tests a proposed name for clashes.
        /// </summary>
        public virtual string NomArbre(string aNouveauNom = "") {
            if (string.IsNullOrEmpty(aNouveauNom)) {
                return ConnexionProprietaire().Nom + "/" + Nom;
            }
            return ConnexionProprietaire().Nom + "/" + aNouveauNom;
        }

        /// <summary>
        /// Asks the project's source connection list for a name; with the uniqueness test the
        /// change is recorded with an ETL reset, without it (load and lazy naming) nothing is
        /// marked.
        /// </summary>
        public void RegenererNomTableSQL(bool aIsTesterUnicite) {
            FNomTableSQL = ProjetProprietaire().mrConnSourceList.GenererNomTableSQL(this, aIsTesterUnicite);
            if (aIsTesterUnicite) {
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Under automatic naming an empty name is generated on first use. With
        /// aIsPrefixeBibliotheque and an AS400 warehouse, the result is the delimited library, the
        /// syntax's library separator, then the delimited table name; otherwise the bare stored
        /// name.
        /// </summary>
        public string NomTableSQL(bool aIsPrefixeBibliotheque) {
            if (FIsNommageAuto && string.IsNullOrEmpty(FNomTableSQL)) {
                RegenererNomTableSQL(false);
            }
            string nomTable = FNomTableSQL;
            var connDW = ProjetProprietaire().mrConnDW;
            if (aIsPrefixeBibliotheque && connDW.IsAS400()) {
                Elrevia.Vcl.TStringList parametres = new Elrevia.Vcl.TStringList();
                parametres.CommaText = connDW.ParametreCommaText;
                string bibliotheque = mrConnexion.TmrConnexion.ClassGetBibliothequeAS400(mrConnexion.TmrConnexion.ConnexionClass.sharedInstance, connDW.IsUniDAC, parametres);
                nomTable = connDW.AjouterDelimTable(bibliotheque) + connDW.SyntaxeSQL.SeparateurBiblioAS400 + connDW.AjouterDelimTable(nomTable);
                parametres.Free();
            }
            return nomTable;
        }

        /// <summary>
        /// At most 27 characters of the name plus "_I", so at most 29 characters: "VENTES" gives
        /// "VENTES_I".
        /// </summary>
        public string GetNomTableSQLPourIndex() {
            return Elrevia.Vcl.Units.StrUtils.LeftStr(FNomTableSQL, 27) + "_I";
        }

        /// <summary>
        /// "A_" and the table name go through Syntaxer, then the result is cut to 30 characters
        /// when longer.
        /// </summary>
        public string GetAliasSQL() {
            string alias = mrCommun.Units.mrCommun.Syntaxer("A_" + FNomTableSQL, 0);
            if ((alias?.Length ?? 0) > 30) {
                alias = Elrevia.Vcl.Units.StrUtils.LeftStr(alias, 30);
            }
            return alias;
        }

        public virtual int Rang() {
            return 0;
        }

        /// <summary>
        /// True as soon as one visible field is an index or a primary key; group entries are not
        /// excluded.
        /// </summary>
        public bool HasIndexOuClePrimaire() {
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                if (FmrChampBIList[i].IsVisible && (FmrChampBIList[i].IsIndex || FmrChampBIList[i].IsClePrimaire)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Automatic models regenerate their SQL on every call, passing the options to
        /// GenererTexteSQL; manual models return the stored text as is.
        /// </summary>
        public virtual string SQL(bool aIsAvecIndentation, bool aIsExceptionSiVide, mrTable.TmrTableList aTableDisponibleList) {
            if (FIsTexteSQLAuto) {
                return GenererTexteSQL(aIsAvecIndentation, aIsExceptionSiVide, aTableDisponibleList);
            }
            return FTexteSQL;
        }

        /// <summary>
        /// Setting SQL text by hand resets the ETL dates; it does not switch IsTexteSQLAuto off,
        /// and while automatic SQL() ignores this text.
        /// </summary>
        public void SetTexteSQL(string Value) {
            if (IsDifferent(FTexteSQL, Value)) {
                FTexteSQL = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Looks for a visible non-group field with no direct source and internal calculation, the
        /// kind InterpreterChampDansFormule refuses inside SQL; one is enough.
        /// </summary>
        public bool HasChampTransformeData() {
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                mrChampBI.TmrChampBI champ = FmrChampBIList[i];
                if (!champ.IsGroupe && champ.IsVisible && champ.mrChampSource == null && champ.CalculType == mrConstante.TCalculType.cInterne) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites references in every non-group formula, ignoring case: renaming "Prix" to
        /// "PrixHT" turns "[prix]*2" into "[PrixHT]*2".
        /// </summary>
        public void RenommerChampDansTransformation(mrChampBI.TmrChampBI aChamp, string aAncienNom) {
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                if (!FmrChampBIList[i].IsGroupe && !string.IsNullOrEmpty(FmrChampBIList[i].TexteFormule)) {
                    FmrChampBIList[i].TexteFormule = Elrevia.Vcl.Units.SysUtils.StringReplace(FmrChampBIList[i].TexteFormule, "[" + aAncienNom + "]", "[" + aChamp.Nom + "]", RemplacerToutSansCasse);
                }
            }
        }

        /// <summary>
        /// Only a loading model whose destination is not the warehouse, such as CSV, cannot be
        /// diffused.
        /// </summary>
        public bool IsDiffusable() {
            return !(FIsChargement && FDestinationType != mrConstante.TModeleDestinationType.iDW);
        }

        /// <summary>
        /// True when any diffusion folder of the project lists this model; false when the folder
        /// list is not loaded.
        /// </summary>
        public bool IsDiffused() {
            mrProjet.TmrProjet projet = ProjetProprietaire();
            if (projet.mrDossierDiffuseList != null) {
                for (int i = 0, n = projet.mrDossierDiffuseList.Count; i < n; i++) {
                    if (projet.mrDossierDiffuseList[i].mrModeleList.IndexOf(this) != -1) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Base models allow SQL formulas; derived kinds can override.
        /// </summary>
        public virtual bool IsFormuleSQLAutorised() {
            return true;
        }

        /// <summary>
        /// Base models allow aggregation; derived kinds can override.
        /// </summary>
        public virtual bool IsAgregationAutorised() {
            return true;
        }

        /// <summary>
        /// Adds matching destination fields to aListe without clearing it; groups and invisible
        /// fields are included only when asked.
        /// </summary>
        public void RemplirChampDestinationList(mrChampBI.TmrChampBIList aListe, bool aIsInclureGroupe, bool aIsInclureInvisible) {
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                if ((aIsInclureGroupe || !FmrChampBIList[i].IsGroupe) && (aIsInclureInvisible || FmrChampBIList[i].IsVisible)) {
                    aListe.Add(FmrChampBIList[i]);
                }
            }
        }

        /// <summary>
        /// Records a change only for an admin or the owner; other users' edits leave FIsModified as
        /// it is. With aIsETLAnnuled true it also zeroes both last-ETL dates, marking earlier loads
        /// obsolete. The owner comparison uses IsDifferent, so it is case-sensitive.
        /// </summary>
        public void SetIsModified(bool aIsETLAnnuled) {
            mrProjet.TmrProjet projet = ProjetProprietaire();
            if (projet.mrUtilisateur.IsAdmin || !IsDifferent(projet.mrUtilisateur.Nom, FProprietaire)) {
                FIsModified = true;
                if (aIsETLAnnuled) {
                    FDateDernierETL = (Elrevia.Delphi.TDateTime)0;
                    FDateDernierETLOK = (Elrevia.Delphi.TDateTime)0;
                }
            }
        }

        /// <summary>
        /// Manual naming only; under automatic naming the call is ignored. The old warehouse table
        /// is dropped when present, child models are marked modified without an ETL reset, then the
        /// name is stored and the change recorded with an ETL reset.
        /// </summary>
        public void SetNomTableSQL(string Value) {
            if (!FIsNommageAuto && IsDifferent(FNomTableSQL, Value)) {
                var connDW = ProjetProprietaire().mrConnDW;
                if (connDW != null && connDW.IsTableBDExist(FNomTableSQL)) {
                    connDW.SupprimerTableBD(FNomTableSQL, this, true, false);
                }
                TmrModeleList enfants = new TmrModeleList();
                GetChildModeleList(enfants);
                for (int i = 0, n = enfants.Count; i < n; i++) {
                    enfants[i].SetIsModified(false);
                }
                enfants.Free();
                FNomTableSQL = Value;
                SetIsModified(true);
            }
        }

        /// <summary>
        /// Counts rows for the joins selected in the editor: gathers those joins and each distinct
        /// field they link, builds a COUNT(*) query with generated FROM and WHERE, and shows the
        /// count. A query error is shown with the SQL text. The finally block closes the dataset,
        /// frees the query and closes the source connection whenever it is connected at that point.
        /// </summary>
        public void TesterJointure() {
            mrConnexion.TmrConnexion connexion = ConnexionProprietaire();
            mrConnection.TmrConnection connection = connexion.mrConnectionSource;
            mrConnection.TmrQuery requete = connection.CreerQuery();
            if (!connection.IsConnected()) {
                connection.Open();
            }
            mrChamp.TmrChampList champs = new mrChamp.TmrChampList();
            mrJointure.TmrJointureList jointures = new mrJointure.TmrJointureList();
            try {
                for (int i = 0, n = FmrJointureList.Count; i < n; i++) {
                    if (FmrJointureList[i].IsSelected) {
                        if (champs.IndexOf(FmrJointureList[i].mrChamp1) == -1) {
                            champs.Add(FmrJointureList[i].mrChamp1);
                        }
                        if (champs.IndexOf(FmrJointureList[i].mrChamp2) == -1) {
                            champs.Add(FmrJointureList[i].mrChamp2);
                        }
                        jointures.Add(FmrJointureList[i]);
                    }
                }
                // The FROM clause is generated from the linked fields and the WHERE clause from
                // the selected joins; the remaining generator arguments are null.
                string texteSQL = "SELECT COUNT(*) \r\n"
                    + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.sharedInstance, true, connexion, champs, jointures)
                    + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.sharedInstance, null, true, jointures, null, null, null, null);
                requete.SetSQL(texteSQL);
                try {
                    requete.DataSet().Open();
                    requete.DataSet().First();
                    // The first column of the first row holds the count, shown in an information
                    // message.
                    string message = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_JointureRemonteElements, new object[] { Elrevia.Vcl.Units.SysUtils.IntToStr(requete.DataSet().Fields[0].AsInteger) });
                    mrCommun.Units.mrCommun.mrMessageDlg(message, Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0);
                } catch (System.Exception erreur) {
                    mrCommun.Units.mrCommun.mrMessageDlg(erreur.Message, Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0, texteSQL, "");
                }
            } finally {
                requete.DataSet().Close();
                requete.Liberer();
                if (connection.IsConnected()) {
                    connection.Close();
                }
                champs.Free();
                jointures.Free();
            }
        }

        /// <summary>
        /// Multi-request models only: for each field whose source sits in a table not available to
        /// this request but is joined by a virtual link, the source, or the formula reference, is
        /// switched to a linked field in an available table.
        /// </summary>
        public void ReaffecterChampDansLienVirtuel(mrTable.TmrTableList aTableDisponibleList, mrChampBI.TmrChampBIList aChampList) {
            if (IsMultiRequete) {
                for (int i = 0, n = aChampList.Count; i < n; i++) {
                    mrChamp.TmrChamp champLie;
                    if (aChampList[i].mrChampSource != null) {
                        if (mrLienVirtuelList.HasChampLied(aChampList[i].mrChampSource) && aTableDisponibleList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(aChampList[i].mrChampSource)) == -1) {
                            champLie = ChercherChampLieDisponible(this, aTableDisponibleList, aChampList[i].mrChampSource);
                            if (champLie != null) {
                                aChampList[i].mrChampSource = champLie;
                            }
                        }
                    } else {
                        // Formula fields: qualified references are gathered into a sorted list
                        // without duplicates, each resolved with GetChampByNomTableNomChamp, and
                        // replaced everywhere in the formula by the linked field's full name.
                        Elrevia.Vcl.TStringList references = new Elrevia.Vcl.TStringList();
                        references.Sorted = true;
                        references.Duplicates = Elrevia.Vcl.TDuplicates.dupIgnore;
                        // Matches '[' then the shortest text up to ").(" then the shortest text up
                        // to ']', as in "[(T1).(Code)]".
                        System.Text.RegularExpressions.Regex expression = new System.Text.RegularExpressions.Regex("(\\[.+?\\)\\.\\(.+?\\])");
                        System.Text.RegularExpressions.MatchCollection correspondances = expression.Matches(aChampList[i].TexteFormule);
                        for (int j = 0, nc = correspondances.Count; j < nc; j++) {
                            references.Add(correspondances[j].Value);
                        }
                        Elrevia.Delphi.TObjectHelper.Free(expression);
                        for (int j = 0, nr = references.Count; j < nr; j++) {
                            string reference = references.get_Strings(j);
                            mrChamp.TmrChamp champ = GetChampByNomTableNomChamp(reference);
                            if (champ != null && mrLienVirtuelList.HasChampLied(champ) && aTableDisponibleList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(champ)) == -1) {
                                champLie = ChercherChampLieDisponible(this, aTableDisponibleList, champ);
                                if (champLie != null) {
                                    aChampList[i].TexteFormule = Elrevia.Vcl.Units.SysUtils.StringReplace(aChampList[i].TexteFormule, reference, champLie.GetNomChampComplet(), RemplacerTout);
                                }
                            }
                        }
                        references.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of ReaffecterChampDansLienVirtuel for direct sources: each field of
        /// aChampList takes back the source of this model's field with the same full name. Formula
        /// text is not restored here.
        /// </summary>
        public void ReaffecterChampSourceInitial(mrChampBI.TmrChampBIList aChampList) {
            if (IsMultiRequete) {
                for (int i = 0, n = aChampList.Count; i < n; i++) {
                    if (mrChampBIList.GetByNomComplet(aChampList[i].NomComplet()).mrChampSource != null) {
                        aChampList[i].mrChampSource = mrChampBIList.GetByNomComplet(aChampList[i].NomComplet()).mrChampSource;
                    }
                }
            }
        }

        /// <summary>
        /// Icon index by tree control name, with a loading and a non-loading variant; an unknown
        /// name shows a message and returns 5.
        /// </summary>
        public virtual int ImageIndex(string aNomTV) {
            if (aNomTV == "tvDossier" || aNomTV == "tvModele" || aNomTV == "lvResultat" || aNomTV == "tvModeleUtilisateur" || aNomTV == "tvConn" || aNomTV == "tvTable") {
                return FIsChargement ? 5 : 13;
            }
            if (aNomTV == "tvSource") {
                return FIsChargement ? 50 : 54;
            }
            mrCommun.Units.mrCommun.mrMessageDlg("ImageIndex Modele Simple  " + aNomTV, Elrevia.Vcl.TMsgDlgType.mtInformation, BoutonsOK, 0);
            return 5;
        }

        /// <summary>
        /// Selected-icon counterpart; tvSource always gives 50, and an unknown name shows a message
        /// and returns 6.
        /// </summary>
        public virtual int SelectedIndex(string aNomTV) {
            if (aNomTV == "tvDossier" || aNomTV == "tvModele" || aNomTV == "tvModeleUtilisateur" || aNomTV == "tvConn" || aNomTV == "tvTable") {
                return FIsChargement ? 6 : 14;
            }
            if (aNomTV == "tvSource") {
                return 50;
            }
            Elrevia.Vcl.Units.Dialogs.ShowMessage("TmrModele.SelectedIndex, composant non reconnu : " + aNomTV);
            return 6;
        }

        /// <summary>
        /// Records the modified flag, both ETL dates and, on request, each field-to-source pair, so
        /// that RetablirInstantane can put them back.
        /// </summary>
        public mrInstantane.TmrInstantane SaisirInstantane(bool aIsInclureCoupleDestSource) {
            mrInstantane.TmrInstantane instantane = new mrInstantane.TmrInstantane(this);
            instantane.IsModified = FIsModified;
            instantane.DateDernierETL = FDateDernierETL;
            instantane.DateDernierETLOK = FDateDernierETLOK;
            if (aIsInclureCoupleDestSource) {
                for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                    if (FmrChampBIList[i].mrChampSource != null) {
                        instantane.mrUppletList.Add(new mrInstantane.TmrUpplet(FmrChampBIList[i], FmrChampBIList[i].mrChampSource));
                    }
                }
            }
            return instantane;
        }

        /// <summary>
        /// Restores sources first, then dates and flag, writing the fields directly so no setter
        /// records a change.
        /// </summary>
        public void RetablirInstantane(mrInstantane.TmrInstantane aInstantane) {
            for (int i = 0, n = aInstantane.mrUppletList.Count; i < n; i++) {
                ((mrChampBI.TmrChampBI)aInstantane.mrUppletList[i].Valeur1).mrChampSource = (mrChamp.TmrChamp)aInstantane.mrUppletList[i].Valeur2;
            }
            FDateDernierETL = aInstantane.DateDernierETL;
            FDateDernierETLOK = aInstantane.DateDernierETLOK;
            FIsModified = aInstantane.IsModified;
        }

        /// <summary>
        /// Replaces the placeholders cDate, cETLDate and cETLDateOK, in that order and ignoring
        /// case, with the names Date, ETLDate and ETLDateOK before the text reaches
        /// ClassConstruireFormule.
        /// </summary>
        public static string ClassRemplacerAccolade(TmrModele.ModeleClassInfo Self, string aFormule) {
            string resultat = Elrevia.Vcl.Units.SysUtils.StringReplace(aFormule, mrConstante.Units.mrConstante.cDate, "Date", RemplacerToutSansCasse);
            resultat = Elrevia.Vcl.Units.SysUtils.StringReplace(resultat, mrConstante.Units.mrConstante.cETLDate, "ETLDate", RemplacerToutSansCasse);
            resultat = Elrevia.Vcl.Units.SysUtils.StringReplace(resultat, mrConstante.Units.mrConstante.cETLDateOK, "ETLDateOK", RemplacerToutSansCasse);
            return resultat;
        }

        /// <summary>
        /// Evaluates a formula once and returns its value as an SQL literal. Placeholders are
        /// replaced, a throwaway field named Test hosts the formula, which is built and evaluated
        /// for a new line counter, and the connection formats the result for its type. Return types
        /// not listed leave the placeholder-replaced text as the result.
        /// </summary>
        public static string ClassInterpreterFormule(TmrModele.ModeleClassInfo Self, TmrModele aModele, string aFormule, bool aIsDeleteInsertSuppression) {
            string resultat = ClassRemplacerAccolade(Self, aFormule);
            mrConnexion.TmrConnexion connexion;
            // Delete-side filters run against the warehouse, so its connection formats the
            // literal; otherwise the model's source connection does.
            if (aIsDeleteInsertSuppression) {
                connexion = aModele.ProjetProprietaire().mrConnDW;
            } else {
                connexion = aModele.ConnexionProprietaire();
            }
            mrFormule.TmrFormule formule = null;
            mrChampBI.TmrChampBI champTest;
            // Snapshot around creating the test field, so any change it makes to the modified flag
            // or the ETL dates is undone.
            mrInstantane.TmrInstantane instantane = aModele.SaisirInstantane(false);
            try {
                champTest = new mrChampBI.TmrChampBI(aModele, aModele.mrChampBIList, "Test", null);
            } finally {
                aModele.RetablirInstantane(instantane);
                instantane.Liberer();
            }
            mrChamp.TmrNoLigne noLigne = new mrChamp.TmrNoLigne();
            try {
                formule = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, champTest, resultat, false);
                // Each branch turns the typed result into text first, booleans as "1" or "0",
                // numbers with FloatToStr, dates with the locale date and time functions, before
                // FormaterValeur applies the connection's literal syntax.
                switch (formule.TypeRetour) {
                case mrConstante.TChampType.ftmrTexte:
                    resultat = connexion.FormaterValeur(formule.ResultatTexte(noLigne), mrConstante.TChampType.ftmrTexte, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                case mrConstante.TChampType.ftmrBooleen:
                    resultat = connexion.FormaterValeur(Elrevia.Vcl.Units.StrUtils.IfThen(formule.ResultatBooleen(noLigne), "1", "0"), mrConstante.TChampType.ftmrBooleen, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                case mrConstante.TChampType.ftmrNumerique:
                    resultat = connexion.FormaterValeur(Elrevia.Vcl.Units.SysUtils.FloatToStr(formule.ResultatNumerique(noLigne)), mrConstante.TChampType.ftmrNumerique, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                case mrConstante.TChampType.ftmrDateTime:
                    resultat = connexion.FormaterValeur(Elrevia.Vcl.Units.SysUtils.DateTimeToStr(formule.ResultatDateTime(noLigne)), mrConstante.TChampType.ftmrDateTime, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                case mrConstante.TChampType.ftmrDate:
                    resultat = connexion.FormaterValeur(Elrevia.Vcl.Units.SysUtils.DateToStr(formule.ResultatDateTime(noLigne)), mrConstante.TChampType.ftmrDate, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                case mrConstante.TChampType.ftmrTime:
                    resultat = connexion.FormaterValeur(Elrevia.Vcl.Units.SysUtils.TimeToStr(formule.ResultatDateTime(noLigne)), mrConstante.TChampType.ftmrTime, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, false);
                    break;
                }
            } finally {
                // Formula, line counter and test field are freed whether evaluation succeeds or
                // raises.
                if (formule != null) {
                    formule.Liberer();
                }
                noLigne.Liberer();
                champTest.Liberer();
            }
            return resultat;
        }

        /// <summary>
        /// Two stages: bracketed field references become SQL through InterpreterChampDansFormule,
        /// then each '@' call is replaced by the SQL literal of the formula between its
        /// parentheses. The scan restarts from the beginning after each replacement and ends when
        /// no '@' remains; a missing parenthesis raises an error naming '@'.
        /// </summary>
        public string InterpreterTexte(mrComponent.TmrComponent aOwnerFormule, string aFormule, bool aIsFiltreDeleteInsertSuppression) {
            string texte = InterpreterChampDansFormule(aOwnerFormule, aFormule, aIsFiltreDeleteInsertSuppression, 1, null, 0);
            int positionFonction = Elrevia.Delphi.Units.System.Pos("@", texte);
            while (positionFonction != 0) {
                int positionOuvrante = mrCommun.Units.mrCommun.PositionCaractere(texte, '(', 1, 0, positionFonction);
                if (positionOuvrante == -1) {
                    throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new object[] { '@' }));
                }
                int positionFermante = mrCommun.Units.mrCommun.PositionCaractere(texte, ')', 1, 1, positionFonction);
                if (positionFermante == -1) {
                    throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new object[] { '@' }));
                }
                // The text before '@' is kept, the evaluated literal takes the call's place, and
                // the tail after the closing position follows.
                string interieur = Elrevia.Vcl.Units.StrUtils.MidStr(texte, positionOuvrante + 1, positionFermante - positionOuvrante - 1);
                texte = Elrevia.Vcl.Units.StrUtils.LeftStr(texte, positionFonction - 1)
                    + ClassInterpreterFormule(ModeleClassInfo.sharedInstance, this, interieur, aIsFiltreDeleteInsertSuppression)
                    + Elrevia.Vcl.Units.StrUtils.RightStr(texte, (texte?.Length ?? 0) - positionFermante - 1);
                positionFonction = Elrevia.Delphi.Units.System.Pos("@", texte);
            }
            return texte;
        }

        /// <summary>
        /// Adds the delete-insert criterion to the WHERE filter for one run;
        /// LibererFiltreDeleteInsert must follow before the next call, since FmrAncienRacine is
        /// overwritten. The filter targets the destination field on the deletion side, and its
        /// source field on the insert side when one exists.
        /// </summary>
        public virtual void CreerFiltreDeleteInsert(bool aIsSuppression) {
            // ETL dates are saved and put back after setting filter properties, so whatever those
            // setters change in them is undone.
            Elrevia.Delphi.TDateTime dateDernierETL = FDateDernierETL;
            Elrevia.Delphi.TDateTime dateDernierETLOK = FDateDernierETLOK;
            FmrFiltreDeleteInsert = new mrFiltre.TmrFiltre(this);
            if (!aIsSuppression && FmrChampDeleteInsert.mrChampSource != null) {
                FmrFiltreDeleteInsert.mrChamp = FmrChampDeleteInsert.mrChampSource;
            } else {
                FmrFiltreDeleteInsert.mrChamp = FmrChampDeleteInsert;
            }
            FmrFiltreDeleteInsert.Operateur = FOperateurDeleteInsert;
            FDateDernierETL = dateDernierETL;
            FDateDernierETLOK = dateDernierETLOK;
            // Each value becomes one entry of Valeur1, in the sorted order of FValeurDeleteInsert.
            for (int i = 0, n = FValeurDeleteInsert.Count; i < n; i++) {
                FmrFiltreDeleteInsert.Valeur1.Add(FValeurDeleteInsert.get_Strings(i));
            }
            FmrFiltreDeleteInsert.Valeur2 = FValeurDeleteInsert2;
            FDateDernierETL = dateDernierETL;
            FDateDernierETLOK = dateDernierETLOK;
            if (!FIsTexteAutomatiqueDeleteInsert) {
                FmrFiltreDeleteInsert.IsTexteAutomatique = false;
                FmrFiltreDeleteInsert.Texte = FTexteDeleteInsert;
            }
            // When the root is an OR group it is moved under a new root group and remembered in
            // FmrAncienRacine; the criterion is then added beside it instead of as one more OR
            // member.
            if (FmrFiltreWhere.OperateurLogique == mrConstante.TOperateurLogique.opOu) {
                FmrAncienRacine = FmrFiltreWhere;
                FmrFiltreWhere = new mrFiltre.TmrFiltreGroupe(this, (mrFiltre.TmrFiltreGroupe)null, FmrFiltreWhere.NouveauNomGroupe());
                FmrFiltreWhere.mrFiltreList.Add(FmrAncienRacine);
                FmrAncienRacine.mrGroupeParent = FmrFiltreWhere;
            } else {
                FmrAncienRacine = null;
            }
            // The criterion is added to whichever group is now the root.
            FmrFiltreWhere.mrFiltreList.Add(FmrFiltreDeleteInsert);
            FmrFiltreDeleteInsert.mrGroupeParent = FmrFiltreWhere;
        }

        /// <summary>
        /// Reverses CreerFiltreDeleteInsert: frees the criterion and, when a wrapper group was
        /// made, detaches the old root, frees the wrapper and restores the old root as top level. A
        /// second call finds both references null and does nothing.
        /// </summary>
        public virtual void LibererFiltreDeleteInsert() {
            if (FmrFiltreDeleteInsert != null) {
                FmrFiltreDeleteInsert.Liberer();
            }
            FmrFiltreDeleteInsert = null;
            if (FmrAncienRacine != null) {
                FmrFiltreWhere.mrFiltreList.Remove(FmrAncienRacine);
                FmrFiltreWhere.Liberer();
                FmrFiltreWhere = FmrAncienRacine;
                FmrFiltreWhere.mrGroupeParent = null;
                FmrAncienRacine = null;
            }
        }

        /// <summary>
        /// Only for a loading model in iSupprLigneInsert mode: true when the field is the criterion
        /// field, or when a manual criterion text contains "[name]" in any case, so "[annee]"
        /// matches a field named Annee.
        /// </summary>
        public bool IsCritereDeleteInsertUtiliseChamp(mrChampBI.TmrChampBI aChamp) {
            if (IsChargement && FModeInsertion == mrConstante.TModeInsertionType.iSupprLigneInsert) {
                if (object.Equals(FmrChampDeleteInsert, aChamp) || !FIsTexteAutomatiqueDeleteInsert && Elrevia.Delphi.Units.System.Pos("[" + Elrevia.Vcl.Units.SysUtils.LowerCase(aChamp.Nom) + "]", Elrevia.Vcl.Units.SysUtils.LowerCase(FTexteDeleteInsert)) != 0) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces each bracketed reference with the field's SQL expression, always handling the
        /// first '[' left. "[Nom]" is a destination field of this model; "[(alias).(field)]" is a
        /// field of the source table with that alias. Unknown tables or fields raise an error.
        /// </summary>
        public string InterpreterChampDansFormule(mrComponent.TmrComponent aOwnerFormule, string aFormule, bool aIsFiltreDeleteInsertSuppression, int aFormuleRC_DecalageIndicEnAmont = 1, mrChamp.TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0) {
            string texte = aFormule;
            int debut = Elrevia.Delphi.Units.System.Pos("[", texte);
            while (debut != 0) {
                int fin = Elrevia.Delphi.Units.System.Pos("]", texte);
                // The first ").(" found is moved from its ')' to the '.'; when none exists or it
                // lies after the first ']', the bracket holds a plain name.
                int separateur = Elrevia.Delphi.Units.System.Pos(").(", texte);
                if (separateur > 0) {
                    separateur++;
                }
                mrChamp.TmrChamp champ;
                if (separateur == 0 || separateur > fin) {
                    string nomChamp = Elrevia.Vcl.Units.StrUtils.MidStr(texte, debut + 1, fin - debut - 1);
                    // Plain names are looked up among destination fields only.
                    champ = FmrChampBIList.GetByNom(nomChamp, true, true);
                    if (champ == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[] { nomChamp, NomArbre("") }));
                    }
                    // A transformed field, with no source and internal calculation, cannot appear
                    // in SQL; the message depends on whether the formula belongs to a field, a
                    // filter or something else.
                    if (((mrChampBI.TmrChampBI)(object)champ).mrChampSource == null && ((mrChampBI.TmrChampBI)(object)champ).CalculType == mrConstante.TCalculType.cInterne) {
                        if (aOwnerFormule is mrChampBI.TmrChampBI) {
                            throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansCalculBD, new object[] { champ.Nom, aOwnerFormule.Nom }));
                        }
                        if (aOwnerFormule is mrFiltre.TmrFiltre) {
                            throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansFiltre, new object[] { champ.Nom }));
                        }
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpTransformeInterditDansFormule, new object[] { champ.Nom, aFormule }));
                    }
                } else {
                    // Trace for "[(T1).(Code)]": debut 1, fin 13, separateur 6; the alias is 2
                    // characters from position 3, "T1", and the field is 4 characters from
                    // position 8, "Code".
                    string alias = Elrevia.Vcl.Units.StrUtils.MidStr(texte, debut + 2, separateur - debut - 3);
                    mrTable.TmrTable table = FmrTableList.GetByAlias(alias);
                    if (table == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvable, new object[] { alias }));
                    }
                    string nomChamp = Elrevia.Vcl.Units.StrUtils.MidStr(texte, separateur + 2, fin - separateur - 3);
                    // Qualified fields are matched by database description first, then by name.
                    champ = table.mrChampList.GetByNomDescriptionBDD(nomChamp);
                    if (champ == null) {
                        champ = table.mrChampList.GetByNom(nomChamp, true, true);
                    }
                    if (champ == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new object[] { nomChamp, table.Alias }));
                    }
                }
                // Everything before '[' is kept, the SQL expression inserted, and everything after
                // ']' kept; the loop then rescans from the start.
                texte = Elrevia.Vcl.Units.StrUtils.LeftStr(texte, debut - 1)
                    + champ.FormuleSQL(false, aIsFiltreDeleteInsertSuppression, aFormuleRC_DecalageIndicEnAmont, aCompterCachedEntre, aIndex)
                    + Elrevia.Vcl.Units.StrUtils.RightStr(texte, (texte?.Length ?? 0) - fin);
                debut = Elrevia.Delphi.Units.System.Pos("[", texte);
            }
            return texte;
        }

        /// <summary>
        /// Collects into aListe each field referenced in the formula, using the same parsing and
        /// errors as InterpreterChampDansFormule but without the transformed-field check. Each
        /// reference is cut out of the local copy of the text, and repeated references are added
        /// again.
        /// </summary>
        public void RetrouverChampDansFormule(mrChamp.TmrChampList aListe, string aFormule) {
            int debut = Elrevia.Delphi.Units.System.Pos("[", aFormule);
            while (debut != 0) {
                int fin = Elrevia.Delphi.Units.System.Pos("]", aFormule);
                int separateur = Elrevia.Delphi.Units.System.Pos(").(", aFormule);
                if (separateur > 0) {
                    separateur++;
                }
                mrChamp.TmrChamp champ;
                if (separateur == 0 || separateur > fin) {
                    string nomChamp = Elrevia.Vcl.Units.StrUtils.MidStr(aFormule, debut + 1, fin - debut - 1);
                    champ = FmrChampBIList.GetByNom(nomChamp, true, true);
                    if (champ == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[] { nomChamp, NomArbre("") }));
                    }
                    aListe.Add(champ);
                } else {
                    string alias = Elrevia.Vcl.Units.StrUtils.MidStr(aFormule, debut + 2, separateur - debut - 3);
                    mrTable.TmrTable table = FmrTableList.GetByAlias(alias);
                    if (table == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TableIntrouvable, new object[] { alias }));
                    }
                    string nomChamp = Elrevia.Vcl.Units.StrUtils.MidStr(aFormule, separateur + 2, fin - separateur - 3);
                    champ = table.mrChampList.GetByNomDescriptionBDD(nomChamp);
                    if (champ == null) {
                        champ = table.mrChampList.GetByNom(nomChamp, true, true);
                    }
                    if (champ == null) {
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampInexistantDansTable, new object[] { nomChamp, table.Alias }));
                    }
                    aListe.Add(champ);
                }
                aFormule = Elrevia.Vcl.Units.StrUtils.LeftStr(aFormule, debut - 1) + Elrevia.Vcl.Units.StrUtils.RightStr(aFormule, (aFormule?.Length ?? 0) - fin);
                debut = Elrevia.Delphi.Units.System.Pos("[", aFormule);
            }
        }

        /// <summary>
        /// Formula owners reach their model through GetModele; for the model itself that is this
        /// instance.
        /// </summary>
        public override TmrModele GetModele() {
            return this;
        }

        /// <summary>
        /// Appends all destination fields, groups and invisible ones included, without clearing
        /// aListe.
        /// </summary>
        public override void GetChampBIList(mrChampBI.TmrChampBIList aListe) {
            for (int i = 0, n = FmrChampBIList.Count; i < n; i++) {
                aListe.Add(FmrChampBIList[i]);
            }
        }

        /// <summary>
        /// Same rule as SetIsModified, for any given user: an admin, or a user whose name equals
        /// the owner, case-sensitive.
        /// </summary>
        public bool IsProprioOuAdmin(mrComponent.TmrComponent aUtilisateur) {
            mrUtilisateur.TmrUtilisateur utilisateur = (mrUtilisateur.TmrUtilisateur)(object)aUtilisateur;
            return utilisateur.IsAdmin || !IsDifferent(utilisateur.Nom, Proprietaire);
        }

        [System.ComponentModel.Browsable(true)]
        public string NomTableSQLAvecDelim {
            get { return GetNomTableSQLAvecDelim(); }
        }

        [System.ComponentModel.Browsable(true)]
        public string Description {
            get { return FDescription; }
            set { SetDescription(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public string CheminDestination {
            get { return FCheminDestination; }
            set { SetCheminDestination(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public int Zoom {
            get { return FZoom; }
            set { SetZoom(value); }
        }

        /// <summary>
        /// Scroll positions are stored directly, so view changes never mark the model modified.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int PositionScrollHorizontal {
            get { return FPositionScrollHorizontal; }
            set { FPositionScrollHorizontal = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int PositionScrollVertical {
            get { return FPositionScrollVertical; }
            set { FPositionScrollVertical = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsTexteSQLAuto {
            get { return FIsTexteSQLAuto; }
            set { SetIsTexteSQLAuto(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsLight {
            get { return FIsLight; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsDistinct {
            get { return FIsDistinct; }
            set { SetIsDistinct(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsChargement {
            get { return FIsChargement; }
            set { SetIsChargement(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsInclureSourceETL {
            get { return FIsInclureSourceETL; }
            set { SetIsInclureSourceETL(value); }
        }

        /// <summary>
        /// Changed only by the constructor, SetIsModified, Charger and RetablirInstantane; there is
        /// no public setter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsModified {
            get { return FIsModified; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsProprietaireModified {
            get { return GetIsProprietaireModified(); }
        }

        /// <summary>
        /// Stored directly, without change tracking.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsClePrimaireModified {
            get { return FIsClePrimaireModified; }
            set { FIsClePrimaireModified = value; }
        }

        /// <summary>
        /// Stored directly, without change tracking.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsConserverIndex {
            get { return FIsConserverIndex; }
            set { FIsConserverIndex = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsCSVAvecLibelle {
            get { return FIsCSVAvecLibelle; }
            set { SetIsCSVAvecLibelle(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsNommageAuto {
            get { return FIsNommageAuto; }
            set { SetIsNommageAuto(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsGererTimeOut {
            get { return FIsGererTimeOut; }
            set { SetIsGererTimeOut(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsMultiRequete {
            get { return GetIsMultiRequete(); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsCompterLigne {
            get { return FIsCompterLigne; }
            set { SetIsCompterLigne(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsFermerConnexion {
            get { return FIsFermerConnexion; }
            set { SetIsFermerConnexion(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsCharged {
            get { return FIsCharged; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrConstante.TModeleNature Nature {
            get { return GetNature(); }
        }

        [System.ComponentModel.Browsable(true)]
        public Elrevia.Delphi.TDateTime TimeOut {
            get { return FTimeOut; }
            set { SetTimeOut(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public Elrevia.Delphi.TDateTime DateMAJ {
            get { return FDateMAJ; }
            set { SetDateMAJ(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public Elrevia.Delphi.TDateTime DateDernierETL {
            get { return FDateDernierETL; }
            set { SetDateDernierETL(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public Elrevia.Delphi.TDateTime DateDernierETLOK {
            get { return FDateDernierETLOK; }
            set { SetDateDernierETLOK(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public mrConstante.TFrequenceMAJType FrequenceMAJ {
            get { return FFrequenceMAJ; }
            set { SetFrequenceMAJ(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public mrConstante.TModeInsertionType ModeInsertion {
            get { return FModeInsertion; }
            set { SetModeInsertion(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public mrJointure.TmrJointureList mrJointureList {
            get { return FmrJointureList; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrJointure.TmrLienVirtuelList mrLienVirtuelList {
            get { return FmrLienVirtuelList; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrTable.TmrTableList mrTableList {
            get { return FmrTableList; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrChampBI.TmrChampBIList mrChampBIList {
            get { return FmrChampBIList; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrRequete.TmrRequeteList mrRequeteList {
            get { return FmrRequeteList; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrConstante.TModeleDestinationType DestinationType {
            get { return FDestinationType; }
            set { SetDestinationType(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public mrFiltre.TmrFiltre mrFiltreDeleteInsert {
            get { return FmrFiltreDeleteInsert; }
        }

        [System.ComponentModel.Browsable(true)]
        public mrChampBI.TmrChampBI mrChampDeleteInsert {
            get { return FmrChampDeleteInsert; }
            set { SetChampDeleteInsert(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public mrConstante.TFiltreOperateurType OperateurDeleteInsert {
            get { return FOperateurDeleteInsert; }
            set { SetOperateurDeleteInsert(value); }
        }

        /// <summary>
        /// The list itself is exposed; changes made through it skip SetIsModified, unlike
        /// ValeurDeleteInsertCommaText.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TStringList ValeurDeleteInsert {
            get { return FValeurDeleteInsert; }
        }

        [System.ComponentModel.Browsable(true)]
        public string ValeurDeleteInsertCommaText {
            get { return GetValeurDeleteInsertCommaText(); }
            set { SetValeurDeleteInsertCommaText(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public string ValeurDeleteInsert2 {
            get { return FValeurDeleteInsert2; }
            set { SetValeurDeleteInsert2(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsTexteAutomatiqueDeleteInsert {
            get { return FIsTexteAutomatiqueDeleteInsert; }
            set { SetIsTexteAutomatiqueDeleteInsert(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public string TexteDeleteInsert {
            get { return FTexteDeleteInsert; }
            set { SetTexteDeleteInsert(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public string Proprietaire {
            get { return FProprietaire; }
            set { SetProprietaire(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public string ProprietaireModifie {
            get { return FProprietaireModifie; }
            set { SetProprietaireModifie(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool IsDisponible {
            get { return FIsDisponible; }
            set { SetIsDisponible(value); }
        }

        /// <summary>
        /// Stored directly, without change tracking.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsUtiliseAutreProprietaire {
            get { return FIsUtiliseAutreProprietaire; }
            set { FIsUtiliseAutreProprietaire = value; }
        }

        /// <summary>
        /// Accessors lock on the instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public mrConstante.TBeforeSupprimer get_OnBeforeSupprimer() {
            return FOnBeforeSupprimer;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnBeforeSupprimer(mrConstante.TBeforeSupprimer Value) {
            FOnBeforeSupprimer = Value;
        }

        /// <summary>
        /// Holds a single handler: add replaces any previous one, and remove clears it only when
        /// given the current handler. Supprimer invokes it before deleting anything.
        /// </summary>
        public event mrConstante.TBeforeSupprimer OnBeforeSupprimer {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnBeforeSupprimer(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if ((object)get_OnBeforeSupprimer() == (object)value) {
                    set_OnBeforeSupprimer(null);
                }
            }
        }

        /// <summary>
        /// Recursive: a source field is available when its table is in the list; a destination
        /// field with a direct source when that source's table is; otherwise when every source used
        /// by its formula is available, checked the same way.
        /// </summary>
        private static bool IsChampDisponible(mrTable.TmrTableList aTableDisponibleList, mrChamp.TmrChamp aChamp) {
            bool resultat = true;
            if (aChamp.IsChampSource()) {
                if (aTableDisponibleList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(aChamp)) == -1) {
                    resultat = false;
                }
            } else if (((mrChampBI.TmrChampBI)(object)aChamp).mrChampSource != null) {
                if (aTableDisponibleList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(((mrChampBI.TmrChampBI)(object)aChamp).mrChampSource)) == -1) {
                    resultat = false;
                }
            } else {
                mrChamp.TmrChampList sources = new mrChamp.TmrChampList();
                ((mrChampBI.TmrChampBI)(object)aChamp).RemplirChampSourceUtilise(sources, true, true);
                for (int i = 0, n = sources.Count; i < n; i++) {
                    if (!IsChampDisponible(aTableDisponibleList, sources[i])) {
                        resultat = false;
                        break;
                    }
                }
                sources.Free();
            }
            return resultat;
        }

        /// <summary>
        /// Keeps aListe free of duplicates, compared by reference.
        /// </summary>
        private static void AjouterChampSiAbsent(mrChamp.TmrChampList aListe, mrChamp.TmrChamp aChamp) {
            if (aListe.IndexOf(aChamp) == -1) {
                aListe.Add(aChamp);
            }
        }

        /// <summary>
        /// Returns the first field linked to aChamp through a virtual link whose table is in
        /// aTableDisponibleList, or null when none is.
        /// </summary>
        private static mrChamp.TmrChamp ChercherChampLieDisponible(TmrModele aModele, mrTable.TmrTableList aTableDisponibleList, mrChamp.TmrChamp aChamp) {
            mrChamp.TmrChamp resultat = null;
            mrChamp.TmrChampList champsLies = new mrChamp.TmrChampList();
            aModele.mrLienVirtuelList.GetChampLiedList(champsLies, aChamp);
            for (int i = 0, n = champsLies.Count; i < n; i++) {
                if (aTableDisponibleList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(champsLies[i])) != -1) {
                    resultat = champsLies[i];
                    break;
                }
            }
            champsLies.Free();
            return resultat;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ModeleClassInfo : TmrOwnerFormule.TmrOwnerFormuleFactory {
            /// <summary>
            /// Single shared class-info instance, created by the static constructor; Prototype
            /// returns the same object.
            /// </summary>
            public static new ModeleClassInfo sharedInstance;
            public static ModeleClassInfo Prototype => sharedInstance;
            /// <summary>
            /// Records TmrModele as the instance type and the formula-owner class info as parent.
            /// </summary>
            public ModeleClassInfo() {
                FInstanceTypeHandle = typeof(TmrModele).TypeHandle;
                FClassParent = TmrOwnerFormule.TmrOwnerFormuleFactory.sharedInstance;
            }

            static ModeleClassInfo() {
                sharedInstance = new TmrModele.ModeleClassInfo();
            }

            /// <summary>
            /// Creates a model with the constructor's arguments, light or full.
            /// </summary>
            public virtual object CreateInstance(System.ComponentModel.Component aOwner, TmrModeleList aList, string aNom, bool aIsLight) {
                return new TmrModele(aOwner, aList, aNom, aIsLight);
            }
        }
    }
}
