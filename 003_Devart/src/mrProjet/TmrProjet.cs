using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrConstante;
using mrLogin;
using mrUtilisateur;

namespace mrProjet
{
    /// <summary>
    /// A project: the folder CheminMySystem that holds its users (utilisateurs.sys), its
    /// connections and models (Modele), its reportings and its distributed folders. The project
    /// owns every object loaded from that folder.
    /// </summary>
    [TUnitNameAttribute("mrProjet")]
    public partial class TmrProjet : TmrComponent
    {
        protected internal TmrLogin FmrLogin;
        protected internal string FCheminMySystem;
        protected internal TmrUtilisateur FmrUtilisateur;
        protected internal TmrUtilisateurList FmrUtilisateurList;
        protected internal mrConnexion.TmrConnexion FmrConnDW;
        protected internal mrConnexion.TmrConnexionList FmrConnSourceList;
        protected internal mrDossierDiffuse.TmrDossierDiffuseList FmrDossierDiffuseList;
        protected internal TmrLangueList FmrLangueList;
        protected internal mrGestionPassword.TmrGestionPassword FmrGestionPassword;
        protected internal mrTableCorres.TmrTableCorresList FmrTableCorresList;
        protected internal TmrComponent[] FmrI18NArray;
        protected internal bool FIsETL;
        protected internal bool FIsLangueActif;
        protected internal bool FIsChargeVide;
        protected internal bool FIsAvertissementVersionModeleDejaFait;

        /// <summary>
        /// File names inside the project folder. The users file name is the one Center checks
        /// before logging in.
        /// </summary>
        internal const string cFichierUtilisateur = "utilisateurs.sys";
        internal const string cFichierDossierDiffuse = "dossiers.sys";
        internal const string cFichierReportingInf = "reporting.inf";
        internal const string cFichierLog = "Log.txt";
        internal const string cDossierReporting = "Reporting";
        internal const string cDossierCorrespondance = "Correspondance";
        internal const string cDossierModele = "Modele";

        public TmrProjet(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
            : base(aOwner, aProjetList, aNom)
        {
            int I;
            FmrLogin = aLogin;
            FCheminMySystem = "";
            FmrUtilisateur = null;
            FmrUtilisateurList = new TmrUtilisateurList();
            FmrConnDW = null;
            FmrConnSourceList = new mrConnexion.TmrConnexionList();
            FmrDossierDiffuseList = new mrDossierDiffuse.TmrDossierDiffuseList(this);
            FmrLangueList = new TmrLangueList();
            FmrGestionPassword = new mrGestionPassword.TmrGestionPassword(this);
            FmrTableCorresList = new mrTableCorres.TmrTableCorresList();
            // One translatable label per TI18NType entry (alert, operators, aggregations, total);
            // the name is the default text and the translations come with the project's
            // languages.
            FmrI18NArray = new TmrComponent[(int)TI18NType.i18nTotal + 1];
            for (I = 0; I < FmrI18NArray.Length; I++)
            {
                FmrI18NArray[I] = new TmrComponent(this, null, NomI18NParDefaut((TI18NType)I));
            }
            FIsETL = false;
            FIsLangueActif = false;
            FIsChargeVide = false;
            FIsAvertissementVersionModeleDejaFait = false;
        }

        static TmrProjet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrProjet).TypeHandle);
        }

        /// <summary>
        /// The default text of each label, from the resource strings. The filter operators and
        /// the alert operators share their text.
        /// </summary>
        private static string NomI18NParDefaut(TI18NType aType)
        {
            switch (aType)
            {
                case TI18NType.i18nAlerte: return mrResourceString.Units.mrResourceString.rs_Alerte;
                case TI18NType.i18nEgalAFiltre: return mrResourceString.Units.mrResourceString.rs_EgalA;
                case TI18NType.i18nDifferentDeFiltre: return mrResourceString.Units.mrResourceString.rs_DifferentDe;
                case TI18NType.i18nSuperieurAFiltre: return mrResourceString.Units.mrResourceString.rs_SuperieurA;
                case TI18NType.i18nSuperieurOuEgalAFiltre: return mrResourceString.Units.mrResourceString.rs_SuperieurOuEgalA;
                case TI18NType.i18nInferieurAFiltre: return mrResourceString.Units.mrResourceString.rs_InferieurA;
                case TI18NType.i18nInferieurOuEgalAFiltre: return mrResourceString.Units.mrResourceString.rs_InferieurOuEgalA;
                case TI18NType.i18nCommenceParFiltre: return mrResourceString.Units.mrResourceString.rs_CommencePar;
                case TI18NType.i18nNeCommencePasParFiltre: return mrResourceString.Units.mrResourceString.rs_NeCommencePasPar;
                case TI18NType.i18nComprisEntreFiltre: return mrResourceString.Units.mrResourceString.rs_ComprisEntre;
                case TI18NType.i18nNonComprisEntreFiltre: return mrResourceString.Units.mrResourceString.rs_NonComprisEntre;
                case TI18NType.i18nContientFiltre: return mrResourceString.Units.mrResourceString.rs_Contient;
                case TI18NType.i18nNeContientPasFiltre: return mrResourceString.Units.mrResourceString.rs_NeContientPas;
                case TI18NType.i18nFinitParFiltre: return mrResourceString.Units.mrResourceString.rs_FinitPar;
                case TI18NType.i18nNeFinitPasParFiltre: return mrResourceString.Units.mrResourceString.rs_NeFinitPasPar;
                case TI18NType.i18nEgalA: return mrResourceString.Units.mrResourceString.rs_EgalA;
                case TI18NType.i18nDifferentDe: return mrResourceString.Units.mrResourceString.rs_DifferentDe;
                case TI18NType.i18nSuperieurA: return mrResourceString.Units.mrResourceString.rs_SuperieurA;
                case TI18NType.i18nSuperieurOuEgalA: return mrResourceString.Units.mrResourceString.rs_SuperieurOuEgalA;
                case TI18NType.i18nInferieurA: return mrResourceString.Units.mrResourceString.rs_InferieurA;
                case TI18NType.i18nInferieurOuEgalA: return mrResourceString.Units.mrResourceString.rs_InferieurOuEgalA;
                case TI18NType.i18nComprisEntre: return mrResourceString.Units.mrResourceString.rs_ComprisEntre;
                case TI18NType.i18nNonComprisEntre: return mrResourceString.Units.mrResourceString.rs_NonComprisEntre;
                case TI18NType.i18nSomme: return mrResourceString.Units.mrResourceString.rs_Somme;
                case TI18NType.i18nMoyenne: return mrResourceString.Units.mrResourceString.rs_Moyenne;
                case TI18NType.i18nNombreDe: return mrResourceString.Units.mrResourceString.rs_NombreDe;
                case TI18NType.i18nNombreDeSsDoublon: return mrResourceString.Units.mrResourceString.rs_NombreDeSsDoublon;
                case TI18NType.i18nMaximum: return mrResourceString.Units.mrResourceString.rs_Maximum;
                case TI18NType.i18nMinimum: return mrResourceString.Units.mrResourceString.rs_Minimum;
                default: return mrResourceString.Units.mrResourceString.rs_Total;
            }
        }

        /// <summary>
        /// Frees the project's content first (Vider), then the lists themselves.
        /// </summary>
        public override void Liberer()
        {
            int I;
            Vider();
            FmrUtilisateurList.Liberer();
            FmrConnSourceList.Liberer();
            FmrDossierDiffuseList.Liberer();
            FmrLangueList.Liberer();
            FmrTableCorresList.Liberer();
            FmrGestionPassword.Liberer();
            for (I = 0; I < FmrI18NArray.Length; I++)
            {
                FmrI18NArray[I].Liberer();
            }
            base.Liberer();
        }

        /// <summary>
        /// Empties the project: users, connections and models, warehouse, distributed folders and
        /// correspondence tables. The current user goes with the user list, after the models,
        /// whose release still asks whether the current user may modify them.
        /// </summary>
        public virtual void Vider()
        {
            if (FmrConnDW != null)
            {
                FmrConnDW.Liberer();
                FmrConnDW = null;
            }
            FmrConnSourceList.Vider(false);
            FmrUtilisateur = null;
            FmrUtilisateurList.Vider(false);
            FmrDossierDiffuseList.Vider(false);
            FmrTableCorresList.Vider(false);
        }

        /// <summary>
        /// Reads the product's preferences; a plain project has none.
        /// </summary>
        public virtual void ChargerPreference()
        {
        }

        /// <summary>
        /// Whether deleted project files go to the recycle bin rather than being removed.
        /// </summary>
        public virtual bool IsSupprimerDansCorbeille()
        {
            return true;
        }

        /// <summary>
        /// Loads the whole project: preferences; with aIsChargerAvecUtilisateur the users by name
        /// (the current user is found again by name) so that only the current user's models are
        /// loaded and linked; the connections and models; the distributed folders; the current
        /// user's folders and forbidden fields; the correspondence tables when asked. The welcome
        /// window, when given, names each step.
        /// </summary>
        public virtual void ChargerTout(UAccueil.TfAccueil aAccueil, bool aIsChargerAvecUtilisateur, bool aIsAfficherAccueil, string aCompteurProjet, bool aIsServeurCrypte, TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance)
        {
            string lNomUtilisateur;
            mrChargerConnexionList.TmrChargerConnexionList lChargerConnexionList;
            ChargerPreference();
            if (aAccueil != null)
            {
                aAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_ChargementUtilisateurDossierDiffuse);
            }
            if (aIsChargerAvecUtilisateur)
            {
                lNomUtilisateur = (FmrUtilisateur != null) ? FmrUtilisateur.Nom : "";
                ChargerUtilisateurList(true);
                FmrUtilisateur = FmrUtilisateurList.GetByNom(lNomUtilisateur, null);
            }
            lChargerConnexionList = new mrChargerConnexionList.TmrChargerConnexionList(this, aCompteurProjet, aIsChargerAvecUtilisateur && FmrUtilisateur != null, true, aIsServeurCrypte, aGererErreurChargement);
            try
            {
                lChargerConnexionList.Charger(FmrLogin, null, false);
            }
            finally
            {
                lChargerConnexionList.Liberer();
            }
            // The folders name models by their tree name, so they are read once the models are.
            ChargerDossierDiffuseList();
            if (aIsChargerAvecUtilisateur && FmrUtilisateur != null)
            {
                FmrUtilisateur.ChargerDossierEtChampInterdit(FmrLogin, aIsServeurCrypte, false);
            }
            if (aIsChargerCorrespondance)
            {
                if (aAccueil != null)
                {
                    aAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_ChargementTableCorrespondance);
                }
                ChargerTableCorresList();
            }
            if (aAccueil != null)
            {
                aAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_ChargementFini);
            }
        }

        /// <summary>
        /// One correspondence table per ".cor" file of the correspondence folder.
        /// </summary>
        internal void ChargerTableCorresList()
        {
            TSearchRec lSearchRec = new TSearchRec();
            int lResult;
            FmrTableCorresList.Vider(false);
            try
            {
                lResult = SysUtils.FindFirst(CheminCorrespondance() + "*.cor", 63, ref lSearchRec);
                while (lResult == 0)
                {
                    FmrTableCorresList.Add(new mrTableCorres.TmrTableCorres(this, FmrTableCorresList, CheminCorrespondance() + lSearchRec.Name));
                    lResult = SysUtils.FindNext(ref lSearchRec);
                }
            }
            finally
            {
                SysUtils.FindClose(ref lSearchRec);
            }
        }

        /// <summary>
        /// Where the users file is read from: the file in the project folder for a network login;
        /// a TCP login gets its users from the server, which this client does not reach, so it
        /// gets a TChargementInfo with no file set.
        /// </summary>
        public TChargementInfo GetFichierUtilisateurList(bool aIsJusteLesNoms, TmrUtilisateur aUtilisateur)
        {
            TChargementInfo Result = new TChargementInfo();
            if (FmrLogin.IsReseau())
            {
                Result.IsStream = false;
                Result.Fichier = CheminUtilisateur();
                Result.Nom = mrCommun.Units.mrCommun.DonnerFichierSansExtension(Result.Fichier);
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds the user list from the users file: the root element holds the directory
        /// settings as attributes and one child per user, parents before the users of their group.
        /// With aIsJusteLesNoms the users' filters and the links of their models are not resolved
        /// (TmrUtilisateur.Charger). Returns false, leaving the list as it was, when there is no
        /// file. A right missing from a user's entry is read as not granted.
        /// </summary>
        public bool ChargerUtilisateurList(bool aIsJusteLesNoms)
        {
            bool Result = false;
            int I;
            TStream lStream;
            IXMLNode lRacine;
            TmrUtilisateur lUtilisateur;
            TChargementInfo lChargementInfo = GetFichierUtilisateurList(aIsJusteLesNoms, null);
            TXMLDocument lXMLDocument = new TXMLDocument(this);
            lXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXMLDocument.Active = true;
            try
            {
                if (lChargementInfo.IsStream)
                {
                    lStream = mrCommun.Units.mrCommun.DecrypterStream(lChargementInfo.Stream);
                    lXMLDocument.LoadFromStream(lStream, TXMLEncodingType.xetUnknown);
                    lChargementInfo.Stream.Free();
                    lStream.Free();
                }
                else if (!SysUtils.FileExists(lChargementInfo.Fichier))
                {
                    return Result;
                }
                else
                {
                    try
                    {
                        lXMLDocument.LoadFromFile(lChargementInfo.Fichier);
                    }
                    catch (Exception E)
                    {
                        throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { lChargementInfo.Fichier }), E.Message);
                    }
                }
                FmrUtilisateur = null;
                FmrUtilisateurList.Vider(false);
                lRacine = lXMLDocument.DocumentElement;
                FmrUtilisateurList.IsActiveDirectory = SysUtils.StrToBoolDef(LireAttribut(lRacine, mrConstante.Units.mrConstante.cCleIsActiveDirectory), mrConstante.Units.mrConstante.cDefautIsActiveDirectory, false);
                FmrUtilisateurList.NomDomaine = LireAttribut(lRacine, mrConstante.Units.mrConstante.cCleNomDomaine);
                FmrUtilisateurList.IsImporterEmail = SysUtils.StrToBoolDef(LireAttribut(lRacine, mrConstante.Units.mrConstante.cCleIsImporterEmail), mrConstante.Units.mrConstante.cDefautIsImporterEmail, false);
                for (I = 0; I < lRacine.ChildNodes.Count; I++)
                {
                    lUtilisateur = new TmrUtilisateur(this, FmrUtilisateurList);
                    FmrUtilisateurList.Add(lUtilisateur);
                    lUtilisateur.Charger(lRacine.ChildNodes[I], aIsJusteLesNoms, true);
                }
                Result = true;
            }
            finally
            {
                lXMLDocument.Free();
            }
            return Result;
        }

        /// <summary>
        /// Writes the users into the users file, in the form ChargerUtilisateurList reads. The
        /// file is read first and each user's entry is updated in place, so what is not written
        /// again stays as it was: a user's authorised models only with aIsSauverModeleAutorise, and
        /// a user's filters only with aIsSauverFiltre (the filters in memory may hold the
        /// group's filters added by RajouterFiltreUtilisateurParent). A new entry gets everything.
        /// With aUtilisateur, only that user's entry is written; otherwise the entries of users no
        /// longer in the list are removed. Only a network login writes the file.
        /// </summary>
        public void SauverUtilisateurList(TmrUtilisateur aUtilisateur, bool aIsSauverModeleAutorise, bool aIsSauverFiltre)
        {
            int I;
            IXMLNode lRacine;
            IXMLNode lNoeud;
            bool lIsNouveau;
            string lFichier;
            TXMLDocument lXMLDocument;
            if (!FmrLogin.IsReseau())
            {
                return;
            }
            lFichier = CheminUtilisateur();
            lXMLDocument = new TXMLDocument(this);
            lXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXMLDocument.Active = true;
            lXMLDocument.Options = lXMLDocument.Options | TXMLDocOptions.doNodeAutoIndent;
            try
            {
                if (SysUtils.FileExists(lFichier))
                {
                    try
                    {
                        lXMLDocument.LoadFromFile(lFichier);
                    }
                    catch (Exception E)
                    {
                        throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { lFichier }), E.Message);
                    }
                }
                if (lXMLDocument.DocumentElement == null)
                {
                    lXMLDocument.DocumentElement = lXMLDocument.CreateElement(FmrUtilisateurList.GetType().Name, "");
                }
                lRacine = lXMLDocument.DocumentElement;
                lRacine[mrConstante.Units.mrConstante.cCleIsActiveDirectory] = SysUtils.BoolToStr(FmrUtilisateurList.IsActiveDirectory, true);
                lRacine[mrConstante.Units.mrConstante.cCleNomDomaine] = FmrUtilisateurList.NomDomaine;
                lRacine[mrConstante.Units.mrConstante.cCleIsImporterEmail] = SysUtils.BoolToStr(FmrUtilisateurList.IsImporterEmail, true);
                if (aUtilisateur == null)
                {
                    for (I = lRacine.ChildNodes.Count - 1; I >= 0; I--)
                    {
                        if (FmrUtilisateurList.GetByNom(LireAttribut(lRacine.ChildNodes[I], mrConstante.Units.mrConstante.cCleNom), null) == null)
                        {
                            lRacine.ChildNodes.Delete(I);
                        }
                    }
                }
                for (I = 0; I < FmrUtilisateurList.Count; I++)
                {
                    if (aUtilisateur != null && !object.Equals(FmrUtilisateurList[I], aUtilisateur))
                    {
                        continue;
                    }
                    lNoeud = TrouverNoeudUtilisateur(lRacine, FmrUtilisateurList[I].Nom);
                    lIsNouveau = lNoeud == null;
                    if (lIsNouveau)
                    {
                        lNoeud = lRacine.AddChild(FmrUtilisateurList[I].GetType().Name, -1);
                    }
                    FmrUtilisateurList[I].Sauver(lNoeud, lIsNouveau || aIsSauverModeleAutorise, lIsNouveau || aIsSauverFiltre);
                }
                mrCommun.Units.mrCommun.SauverXMLDocument(lXMLDocument, lFichier);
            }
            finally
            {
                lXMLDocument.Free();
            }
        }

        private static IXMLNode TrouverNoeudUtilisateur(IXMLNode aRacine, string aNom)
        {
            int I;
            for (I = 0; I < aRacine.ChildNodes.Count; I++)
            {
                if (string.CompareOrdinal(LireAttribut(aRacine.ChildNodes[I], mrConstante.Units.mrConstante.cCleNom), aNom) == 0)
                {
                    return aRacine.ChildNodes[I];
                }
            }
            return null;
        }

        /// <summary>
        /// The attribute's text, or "" when the node does not have it.
        /// </summary>
        private static string LireAttribut(IXMLNode aNoeud, string aNom)
        {
            string Result = "";
            if (aNoeud.HasAttribute(aNom))
            {
                Result = OleVariantHelper.op_Implicit(aNoeud[aNom]);
            }
            return Result;
        }

        /// <summary>
        /// Rebuilds the distributed folders from their file (one child per folder, see
        /// TmrDossierDiffuse.Charger); the folders that users' models name are added by
        /// TmrUtilisateur.ChargerDossierEtChampInterdit. No file leaves the list empty.
        /// </summary>
        public void ChargerDossierDiffuseList()
        {
            int I;
            mrDossierDiffuse.TmrDossierDiffuse lDossierDiffuse;
            TXMLDocument lXMLDocument;
            string lFichier = FCheminMySystem + cFichierDossierDiffuse;
            FmrDossierDiffuseList.Vider(false);
            if (!FmrLogin.IsReseau() || !SysUtils.FileExists(lFichier))
            {
                return;
            }
            lXMLDocument = new TXMLDocument(this);
            lXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXMLDocument.Active = true;
            try
            {
                try
                {
                    lXMLDocument.LoadFromFile(lFichier);
                }
                catch (Exception E)
                {
                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { lFichier }), E.Message);
                }
                for (I = 0; I < lXMLDocument.DocumentElement.ChildNodes.Count; I++)
                {
                    lDossierDiffuse = new mrDossierDiffuse.TmrDossierDiffuse(this, FmrDossierDiffuseList);
                    FmrDossierDiffuseList.Add(lDossierDiffuse);
                    lDossierDiffuse.Charger(lXMLDocument.DocumentElement.ChildNodes[I]);
                }
            }
            finally
            {
                lXMLDocument.Free();
            }
        }

        /// <summary>
        /// Writes the distributed folders in the form ChargerDossierDiffuseList reads: per folder
        /// its name, one TmrModele child per model (tree name) and its translations. Returns
        /// whether the file was written.
        /// </summary>
        public bool SauverDossierDiffuseList()
        {
            bool Result = false;
            int I;
            int J;
            IXMLNode lNoeud;
            IXMLNode lNoeudTraduction;
            IXMLNode lNoeudFils;
            TXMLDocument lXMLDocument;
            if (!FmrLogin.IsReseau())
            {
                return Result;
            }
            lXMLDocument = new TXMLDocument(this);
            lXMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXMLDocument.Active = true;
            lXMLDocument.Options = lXMLDocument.Options | TXMLDocOptions.doNodeAutoIndent;
            try
            {
                lXMLDocument.DocumentElement = lXMLDocument.CreateElement(FmrDossierDiffuseList.GetType().Name, "");
                for (I = 0; I < FmrDossierDiffuseList.Count; I++)
                {
                    lNoeud = lXMLDocument.DocumentElement.AddChild(FmrDossierDiffuseList[I].GetType().Name, -1);
                    lNoeud[mrConstante.Units.mrConstante.cCleNom] = FmrDossierDiffuseList[I].Nom;
                    for (J = 0; J < FmrDossierDiffuseList[I].mrModeleList.Count; J++)
                    {
                        lNoeud.AddChild("TmrModele", -1)[mrConstante.Units.mrConstante.cCleNom] = FmrDossierDiffuseList[I].mrModeleList[J].NomArbre("");
                    }
                    lNoeudTraduction = lNoeud.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
                    for (J = 0; J < FmrDossierDiffuseList[I].mrTraductionList.Count; J++)
                    {
                        lNoeudFils = lNoeudTraduction.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
                        lNoeudFils[mrConstante.Units.mrConstante.cCleId] = FmrDossierDiffuseList[I].mrTraductionList.get_Names(J);
                        lNoeudFils[mrConstante.Units.mrConstante.cCleValeur] = FmrDossierDiffuseList[I].mrTraductionList.get_ValueFromIndex(J);
                    }
                }
                Result = mrCommun.Units.mrCommun.SauverXMLDocument(lXMLDocument, FCheminMySystem + cFichierDossierDiffuse);
            }
            finally
            {
                lXMLDocument.Free();
            }
            return Result;
        }

        /// <summary>
        /// The number of model files of the project's connections, counted on disk, so it can be
        /// announced before the models are loaded.
        /// </summary>
        public int CountModele()
        {
            int Result = 0;
            int lResult;
            int lResultModele;
            TSearchRec lSearchRec = new TSearchRec();
            TSearchRec lSearchRecModele;
            string lChemin = FCheminMySystem + cDossierModele + Path.DirectorySeparatorChar;
            try
            {
                lResult = SysUtils.FindFirst(lChemin + "*", 63, ref lSearchRec);
                while (lResult == 0)
                {
                    if ((lSearchRec.Attr & SysUtils.faDirectory) != 0 && lSearchRec.Name != "." && lSearchRec.Name != "..")
                    {
                        lSearchRecModele = new TSearchRec();
                        try
                        {
                            lResultModele = SysUtils.FindFirst(lChemin + lSearchRec.Name + Path.DirectorySeparatorChar + "*" + mrConstante.Units.mrConstante.cExtensionModele, 63, ref lSearchRecModele);
                            while (lResultModele == 0)
                            {
                                Result++;
                                lResultModele = SysUtils.FindNext(ref lSearchRecModele);
                            }
                        }
                        finally
                        {
                            SysUtils.FindClose(ref lSearchRecModele);
                        }
                    }
                    lResult = SysUtils.FindNext(ref lSearchRec);
                }
            }
            finally
            {
                SysUtils.FindClose(ref lSearchRec);
            }
            return Result;
        }

        public string CheminUtilisateur()
        {
            return FCheminMySystem + cFichierUtilisateur;
        }

        public string CheminReporting()
        {
            return ClassCheminReporting(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as ProjetFactoryBase, FCheminMySystem);
        }

        public string CheminCorrespondance()
        {
            return FCheminMySystem + cDossierCorrespondance + Path.DirectorySeparatorChar;
        }

        public string FichierReportingInf()
        {
            return CheminReporting() + cFichierReportingInf;
        }

        public string FichierLog()
        {
            return FCheminMySystem + cFichierLog;
        }

        /// <summary>
        /// The name followed by the folder, as project lists show it: "Ventes (C:\Ventes\)".
        /// </summary>
        public string NomAvecMySystem()
        {
            return GetNom() + " (" + FCheminMySystem + ")";
        }

        /// <summary>
        /// Names a project that has none after its folder: "C:\Projets\Ventes\" gives "Ventes".
        /// </summary>
        public void RetrouverNom()
        {
            string lChemin = (FCheminMySystem ?? "").TrimEnd('\\', '/');
            SetNom(lChemin.Substring(lChemin.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
        }

        /// <summary>
        /// The alert label with its {field} placeholder replaced by the alert's label.
        /// </summary>
        public string NomAlerteI18N(string aLibelle, TmrLangue aLangue)
        {
            string Result = this[TI18NType.i18nAlerte].GetLibelle(aLangue);
            Result = SysUtils.StringReplace(Result, mrConstante.Units.mrConstante.cMotCleField, aLibelle, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            return SysUtils.Trim(Result);
        }

        /// <summary>
        /// The alert operator's label followed by its value, or by both bounds for the two
        /// "between" operators. The alert operators are in the same order as their labels.
        /// </summary>
        public string NomOperateurAlerteI18N(TmrLangue aLangue, TOperateurAlerte aOperateur, string aValeur1, string aValeur2)
        {
            string Result = this[(TI18NType)((int)TI18NType.i18nEgalA + (int)aOperateur)].GetLibelle(aLangue) + " " + aValeur1;
            if (aOperateur == TOperateurAlerte.opaComprisEntre || aOperateur == TOperateurAlerte.opaNonComprisEntre)
            {
                Result = Result + " - " + aValeur2;
            }
            return Result;
        }

        /// <summary>
        /// The reporting folder of a project folder.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassCheminReporting(ProjetFactoryBase Self, string aChemin)
        {
            return aChemin + cDossierReporting + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Opens the connection key of the registry (the default root, or aRootKey); null when it
        /// cannot be opened. The caller closes and frees it.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TRegistry ClassOuvrirRegistreConnexion(ProjetFactoryBase Self, bool aIsRootKeyParDefaut, [HKEY] uint aRootKey)
        {
            return OuvrirRegistre(mrCommun.Units.mrCommun.GetKeyConnexion(), aIsRootKeyParDefaut, aRootKey);
        }

        /// <summary>
        /// Same as ClassOuvrirRegistreConnexion for the parameter key.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TRegistry ClassOuvrirRegistreParametre(ProjetFactoryBase Self, bool aIsRootKeyParDefaut, [HKEY] uint aRootKey)
        {
            return OuvrirRegistre(mrCommun.Units.mrCommun.GetKeyParametre(), aIsRootKeyParDefaut, aRootKey);
        }

        private static TRegistry OuvrirRegistre(string aCle, bool aIsRootKeyParDefaut, uint aRootKey)
        {
            TRegistry Result = new TRegistry();
            if (!aIsRootKeyParDefaut)
            {
                Result.RootKey = aRootKey;
            }
            if (!Result.OpenKey(aCle, true))
            {
                Result.Free();
                Result = null;
            }
            return Result;
        }

        [IndexerName("mrI18N")]
        [Browsable(false)]
        public TmrComponent this[TI18NType aType]
        {
            get { return FmrI18NArray[(int)aType]; }
        }

        [Browsable(false)]
        public string CheminMySystem
        {
            get { return FCheminMySystem; }
            set { FCheminMySystem = value; }
        }

        [Browsable(false)]
        public TmrUtilisateur mrUtilisateur
        {
            get { return FmrUtilisateur; }
            set { FmrUtilisateur = value; }
        }

        [Browsable(false)]
        public TmrUtilisateurList mrUtilisateurList
        {
            get { return FmrUtilisateurList; }
        }

        [Browsable(false)]
        public mrConnexion.TmrConnexion mrConnDW
        {
            get { return FmrConnDW; }
            set { FmrConnDW = value; }
        }

        [Browsable(false)]
        public mrConnexion.TmrConnexionList mrConnSourceList
        {
            get { return FmrConnSourceList; }
        }

        [Browsable(false)]
        public mrDossierDiffuse.TmrDossierDiffuseList mrDossierDiffuseList
        {
            get { return FmrDossierDiffuseList; }
        }

        [Browsable(false)]
        public TmrLangueList mrLangueList
        {
            get { return FmrLangueList; }
        }

        [Browsable(false)]
        public mrGestionPassword.TmrGestionPassword mrGestionPassword
        {
            get { return FmrGestionPassword; }
        }

        [Browsable(false)]
        public mrTableCorres.TmrTableCorresList mrTableCorresList
        {
            get { return FmrTableCorresList; }
        }

        [Browsable(false)]
        public bool IsETL
        {
            get { return FIsETL; }
            set { FIsETL = value; }
        }

        [Browsable(false)]
        public bool IsLangueActif
        {
            get { return FIsLangueActif; }
            set { FIsLangueActif = value; }
        }

        [Browsable(false)]
        public bool IsChargeVide
        {
            get { return FIsChargeVide; }
            set { FIsChargeVide = value; }
        }

        [Browsable(false)]
        public bool IsAvertissementVersionModeleDejaFait
        {
            get { return FIsAvertissementVersionModeleDejaFait; }
            set { FIsAvertissementVersionModeleDejaFait = value; }
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class ProjetFactoryBase : TmrComponent.ComponentClass
        {
            public static ProjetFactoryBase Prototype;

            public static ProjetFactoryBase SharedPrototype
            {
                get { return Prototype; }
            }

            public ProjetFactoryBase()
            {
                this.FInstanceTypeHandle = typeof(TmrProjet).TypeHandle;
                this.FClassParent = TmrComponent.ComponentClass.componentClass;
            }

            static ProjetFactoryBase()
            {
                Prototype = new ProjetFactoryBase();
                RuntimeHelpers.RunClassConstructor(typeof(TmrProjet).TypeHandle);
            }

            public virtual object CreateInstance(Component aOwner, TmrLogin aLogin, TmrProjetList aProjetList, string aNom)
            {
                object Result = new TmrProjet(aOwner, aLogin, aProjetList, aNom);
                return Result;
            }
        }
    }
}
