/*
 * Loads a project's connections and their models from a folder tree on disk. Each subfolder of the
 * "Modele" folder under the project's system path becomes a connection, and the model files it
 * holds are parsed and attached to it; for the data warehouse connection, the model files sit in
 * its subfolders instead. Charger drives the load: it resets the project's lists, walks the tree
 * through ParcourirDossier and then, when a warehouse connection was found, renames clashing
 * warehouse tables, hooks model deletion to the warehouse, links BI parent fields, sorts the
 * connections and computes owner flags. A progress callback kept in FOnLoadingModele receives a
 * running count held in FIndexModele. When loading with a user, only models in the user's
 * authorized list are read, and edition and product checks may free connections after they are
 * built.
 */
using System;
using Elrevia.Delphi;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrChargerConnexionList
{
    [TUnitName("mrChargerConnexionList")]
    public partial class TmrChargerConnexionList
    {
        /// <summary>
        /// Project that receives the result: its CheminMySystem gives the root folder, and Charger
        /// rebuilds its mrConnSourceList and mrConnDW.
        /// </summary>
        internal mrProjet.TmrProjet FmrProjet;
        /// <summary>
        /// Error handler handed to every model's Charger call.
        /// </summary>
        internal mrComponent.TGererErreurChargement FGererErreurChargement;

        /// <summary>
        /// Only stores settings and derives the root folder; nothing is read from disk until
        /// Charger. CheminMySystem is joined without an added separator, so a value such as C:\Sys\
        /// gives C:\Sys\Modele\ on Windows.
        /// </summary>
        public TmrChargerConnexionList(mrProjet.TmrProjet aProjet, string aCompteurProjet, bool aIsChargerAvecUtilisateur, bool aIsAvecAvertissementVersion, bool aIsServeurCrypte, mrComponent.TGererErreurChargement aGererErreurChargement)
        {
            FmrProjet = aProjet;
            FCompteurProjet = aCompteurProjet;
            FIsChargerAvecUtilisateur = aIsChargerAvecUtilisateur;
            FIsAvecAvertissementVersion = aIsAvecAvertissementVersion;
            FIsServeurCrypte = aIsServeurCrypte;
            FGererErreurChargement = aGererErreurChargement;
            FCheminConnList = FmrProjet.CheminMySystem + "Modele" + System.IO.Path.DirectorySeparatorChar;
            // The progress count starts at zero here; Charger does not reset it.
            FIndexModele = 0;
        }

        public void Liberer()
        {
            Free();
        }

        /// <summary>
        /// Rebuilds the project's connections from disk, then post-processes them. The callback
        /// first receives (0, total) and then one call per loaded model.
        /// </summary>
        public void Charger(mrLogin.TmrLogin aLogin, mrConnexion.TLoadingModele aLoadingModele, bool aIsServeur521) 
        {
            FOnLoadingModele = aLoadingModele;
            // The warehouse reference is cleared so TraiterConnexion sets it again only if a
            // Datawarehouse folder is found; all post-processing below depends on that.
            FmrProjet.mrConnDW = null;
            FmrProjet.mrConnSourceList.Vider(false);
            int aNbModele;
            // The total reported to the callback comes from the user's model count or the
            // project's, matching which files ChargerModele accepts.
            if (FIsChargerAvecUtilisateur)
                aNbModele = FmrProjet.mrUtilisateur.CountModele();
            else
                aNbModele = FmrProjet.CountModele();
            if (FOnLoadingModele != null)
                FOnLoadingModele(0, aNbModele, "", "", "", "");
            ParcourirDossier(aNbModele);
            if (FmrProjet.mrConnDW != null)
            {
                // Runs only after the whole tree is loaded, so warehouse and source models all
                // exist when they are linked.
                FmrProjet.mrConnDW.LinkerTableDWModeleDW();
                for (int i = 0; i <= FmrProjet.mrConnSourceList.Count - 1; i++)
                {
                    for (int j = 0; j <= FmrProjet.mrConnSourceList[i].mrModeleList.Count - 1; j++)
                    {
                        // A loading model that targets the warehouse gets a new name through
                        // RegenererNomTableSQL(true) when its table name, NomTableSQL(false), is
                        // also found by GetModeleByNomTableSQL, which is given the model itself as
                        // its second argument.
                        if (FmrProjet.mrConnSourceList[i].mrModeleList[j].IsChargement
                            && FmrProjet.mrConnSourceList[i].mrModeleList[j].DestinationType == mrConstante.TModeleDestinationType.iDW
                            && FmrProjet.mrConnSourceList.GetModeleByNomTableSQL(FmrProjet.mrConnSourceList[i].mrModeleList[j].NomTableSQL(false), FmrProjet.mrConnSourceList[i].mrModeleList[j]) != null)
                            FmrProjet.mrConnSourceList[i].mrModeleList[j].RegenererNomTableSQL(true);
                    }
                }
                for (int i = 0; i <= FmrProjet.mrConnSourceList.Count - 1; i++)
                {
                    for (int j = 0; j <= FmrProjet.mrConnSourceList[i].mrModeleList.Count - 1; j++)
                    {
                        // Every model of every connection gets the warehouse's
                        // SupprimerTableCorrespondante as its before-delete hook; without a
                        // warehouse, no hook is set.
                        FmrProjet.mrConnSourceList[i].mrModeleList[j].set_OnBeforeSupprimer(new mrConstante.TBeforeSupprimer(FmrProjet.mrConnDW.SupprimerTableCorrespondante));
                    }
                }
                if (mrCommun.Units.mrCommun.GetIsDataAndCo())
                {
                    for (int i = 0; i <= FmrProjet.mrConnDW.mrModeleList.Count - 1; i++)
                    {
                        try
                        {
                            ((mrModeleDW.TmrModeleDW)FmrProjet.mrConnDW.mrModeleList[i]).LinkerChampBIPere(true, null);
                        }
                        catch (Exception E)
                        {
                            // Prepends the model's tree path on its own line so the message names
                            // the failing warehouse model; the original exception type is replaced
                            // by a plain Exception.
                            throw new Exception(FmrProjet.mrConnDW.mrModeleList[i].NomArbre("") + "\r\n" + E.Message);
                        }
                    }
                }
                // Sorting after loading makes the connection order follow CompareConnexion rather
                // than the directory enumeration order.
                FmrProjet.mrConnSourceList.Sort(new TListSortCompare(mrConnexion.Units.mrConnexion.CompareConnexion));
                if (mrCommun.Units.mrCommun.GetIsDataAndCo())
                {
                    for (int i = 0; i <= FmrProjet.mrConnSourceList.Count - 1; i++)
                    {
                        for (int j = 0; j <= FmrProjet.mrConnSourceList[i].mrModeleList.Count - 1; j++)
                        {
                            // For admins the flag is forced to false; for other users it is
                            // computed from the owners of child models.
                            if (FmrProjet.mrUtilisateur.IsAdmin)
                                FmrProjet.mrConnSourceList[i].mrModeleList[j].IsUtiliseAutreProprietaire = false;
                            else
                                CalculerIsUtiliseProprietaire(FmrProjet.mrConnSourceList[i].mrModeleList[j]);
                        }
                    }
                }

                // The callback is dropped only here, inside the warehouse branch.
                FOnLoadingModele = null;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Project counter passed to the progress callback.
        /// </summary>
        internal string FCompteurProjet;
        internal bool FIsChargerAvecUtilisateur;
        internal bool FIsAvecAvertissementVersion;
        /// <summary>
        /// Passed to each connection's Charger when its .inf file is read.
        /// </summary>
        internal bool FIsServeurCrypte;
        /// <summary>
        /// Root folder of the connection tree, ending with a separator.
        /// </summary>
        internal string FCheminConnList;
        internal mrConnexion.TLoadingModele FOnLoadingModele;
        /// <summary>
        /// Running count of loaded models across all connections, advanced only when ChargerModele
        /// returns true.
        /// </summary>
        internal int FIndexModele;

        /// <summary>
        /// Creates a connection for a folder name and fills it from
        /// &lt;root&gt;&lt;name&gt;/&lt;name&gt;.inf when that file exists. Otherwise only
        /// Datawarehouse, Demonstration, Demo and Demostracion get built-in content; any other name
        /// is returned as the constructor made it.
        /// </summary>
        internal mrConnexion.TmrConnexion TraiterConnexion(string aNomConnexion)
        {
            mrConnexion.TmrConnexion Resultat = new mrConnexion.TmrConnexion(FmrProjet, FmrProjet.mrConnSourceList, aNomConnexion, "", "");
            string path = FCheminConnList + aNomConnexion + System.IO.Path.DirectorySeparatorChar + aNomConnexion + ".inf";
            // The warehouse is recognized by name before loading, so a Datawarehouse folder
            // becomes the warehouse whether or not its .inf file exists.
            if (Resultat.Nom == "Datawarehouse")
                FmrProjet.mrConnDW = Resultat;

            if (SysUtils.FileExists(path))
            {
                Resultat.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(path), FIsServeurCrypte);
            }
            else if (aNomConnexion == "Datawarehouse")
            {
                Resultat.InitialiserDW();
            }
            else if (aNomConnexion == "Demonstration")
            {
                Resultat.InitialiserDemonstration("Demonstration");
            }
            else if (aNomConnexion == "Demo")
            {
                Resultat.InitialiserDemonstration("Demo");
            }
            else if (aNomConnexion == "Demostracion")
            {
                Resultat.InitialiserDemonstration("Demostracion");
            }
            return Resultat;
        }

        /// <summary>
        /// Maps the XML root element name to a model class. The constructor receives the negation
        /// of aIsToutCharger, and only the consolidation and warehouse kinds keep the warehouse
        /// folder name.
        /// </summary>
        internal mrModele.TmrModele CreerModele(string aType, bool aIsToutCharger, mrConnexion.TmrConnexion aConn, string aNom, string aNomDossierDW)
        {
            mrModele.TmrModele Resultat;
            if (aType == "TmrModele")
                Resultat = new mrModele.TmrModele(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
            else if (aType == "TmrModeleConso")
            {
                Resultat = new mrModeleConso.TmrModeleConso(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
                ((mrModeleDW.TmrModeleDW)Resultat).NomDossierDW = aNomDossierDW;
            }
            else if (aType == "TmrModeleExcel")
                Resultat = new mrModeleExcel.TmrModeleExcel(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
            else if (aType == "TmrModeleTexte")
                Resultat = new mrModeleTexte.TmrModeleTexte(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
            else if (aType == "TmrModeleDW")
            {
                Resultat = new mrModeleDW.TmrModeleDW(aConn, aConn.mrModeleList, aNom, !aIsToutCharger);
                ((mrModeleDW.TmrModeleDW)Resultat).NomDossierDW = aNomDossierDW;
            }
            else
            {
                // An unknown type shows a warning and returns null; nothing is added, and
                // ChargerModele then skips loading.
                mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TypeModInconnu, new object[] { aType }), TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, 0);
                return null;
            }

            // Added first, so the model is already in its connection's list when authorized
            // entries point to it.
            aConn.mrModeleList.Add(Resultat);

            if (FIsChargerAvecUtilisateur)
            {
                for (int i = 0; i <= FmrProjet.mrUtilisateur.mrModeleAutoriseList.Count - 1; i++)
                {
                    // Null names count as empty. Every matching authorized entry gets the model,
                    // not just the first one.
                    if ((FmrProjet.mrUtilisateur.mrModeleAutoriseList[i].NomModele ?? "") == (Resultat.NomArbre("") ?? ""))
                        FmrProjet.mrUtilisateur.mrModeleAutoriseList[i].mrModele = Resultat;
                }
            }
            return Resultat;
        }

        /// <summary>
        /// Returns false only when loading with a user and the file is not authorized. It still
        /// returns true when the file's type is unknown and no model is created, so callers count
        /// that file in the progress.
        /// </summary>
        internal bool ChargerModele(mrConnexion.TmrConnexion aConnOwner, string aNom, string aChem, string aNomDossierDW)
        {
            bool Resultat = true;
            if (FIsChargerAvecUtilisateur)
            {
                string NomCompleteFichierSansExt;
                // Builds the authorization key with "/" separators. For a file whose stem is
                // Ventes, this gives "DW/Stock/Ventes" inside warehouse folder Stock and
                // "Compta/Ventes" inside connection Compta.
                if (aConnOwner == FmrProjet.mrConnDW)
                    NomCompleteFichierSansExt = "DW/" + aNomDossierDW + "/" + mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom);
                else
                    NomCompleteFichierSansExt = aConnOwner.Nom + "/" + mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom);
                Resultat = false;
                for (int i = 0; i <= FmrProjet.mrUtilisateur.mrModeleAutoriseList.Count - 1; i++)
                {
                    // Exact string comparison, so a difference in case means the file is not
                    // authorized.
                    if (FmrProjet.mrUtilisateur.mrModeleAutoriseList[i].NomModele == NomCompleteFichierSansExt)
                    {
                        Resultat = true;
                        break;
                    }
                }
            }
            if (Resultat)
            {
                string NomCompleteFichier = aChem + aNom;
                // The document is read only for the root element name and the loading flag; the
                // model reads the same file again through its own Charger.
                TXMLDocument XMLFichier = new TXMLDocument(FmrProjet);
                XMLFichier.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                XMLFichier.Active = true;
                try
                {
                    XMLFichier.LoadFromFile(NomCompleteFichier);
                }
                catch (Exception E)
                {
                    if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
                        mrCommun.Units.mrCommun.Journal(E.Message, "");
                    // Read failures are logged when journaling is on and rethrown with the full
                    // path. No method in this class catches the exception, so it stops the whole
                    // walk.
                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { NomCompleteFichier }), E.Message);
                }
                string Type_ = XMLFichier.DocumentElement.NodeName;
                bool IsFonctionne;
                mrConstante.TProduitType Produit = mrProjet.Units.mrProjet.QuelProduit;
                // For the products from pBuilder to pViewer, and for pPage, the file's loading flag
                // decides whether the model loads fully, with false as the fallback. All other
                // products always load fully. The value is inverted again when it reaches the
                // model constructor.
                if (Produit >= mrConstante.TProduitType.pBuilder
                    && (Produit <= mrConstante.TProduitType.pViewer || Produit == mrConstante.TProduitType.pPage))
                    IsFonctionne = !SysUtils.StrToBool(XMLFichier.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsChargement].Text, false);
                else
                    IsFonctionne = true;
                // Freed before the model is built, since only the two values above are needed.
                XMLFichier.Free();

                mrModele.TmrModele Modele = CreerModele(Type_, IsFonctionne, aConnOwner, mrCommun.Units.mrCommun.DonnerFichierSansExtension(aNom), aNomDossierDW);

                if (Modele != null)
                    Modele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(aChem + aNom), FIsAvecAvertissementVersion, FGererErreurChargement);
            }
            return Resultat;
        }

        /// <summary>
        /// Creates a warehouse folder object with cAdmin as its last argument, loads
        /// &lt;aChemin&gt;&lt;aNom&gt;/&lt;aNom&gt;.inf and adds the folder to the connection's
        /// folder list.
        /// </summary>
        internal void CreerDossierDW(mrConnexion.TmrConnexion aConnexion, string aNom, string aChemin)
        {
            mrDossierDW.TmrDossierDW Dossier = new mrDossierDW.TmrDossierDW(aConnexion, aConnexion.mrDossierDWList, aNom, mrConstante.Units.mrConstante.cAdmin);
            Dossier.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(aChemin + aNom + System.IO.Path.DirectorySeparatorChar + aNom + ".inf"));
            aConnexion.mrDossierDWList.Add(Dossier);
        }

        /// <summary>
        /// Registers a warehouse folder, then loads each model file directly inside it, with
        /// subfolders ignored. Progress reports the folder name where source connections report the
        /// connection name.
        /// </summary>
        internal void ChargerDossier(mrConnexion.TmrConnexion aConnOwner, string aNom, string aChem, int aNbModele)
        {
            // Receives the connection's CheminRepertoire as the base for the folder's .inf file,
            // not aChem, the folder being scanned.
            CreerDossierDW(aConnOwner, aNom, aConnOwner.CheminRepertoire);
            TSearchRec RecSearch = new TSearchRec();
            // FindFirst returns 0 on a match; the loop then runs until FindNext returns non-zero.
            int iResult = SysUtils.FindFirst(aChem + "*.*", SysUtils.faAnyFile, ref RecSearch);
            if (iResult == 0)
            {
                do
                {
                    // Short-circuit: ChargerModele runs only for files with the model extension,
                    // and the counter moves only when it returns true.
                    if (mrCommun.Units.mrCommun.mrExtractFileExt(RecSearch.Name) == mrConstante.Units.mrConstante.cExtensionModele
                        && ChargerModele(aConnOwner, RecSearch.Name, aChem, aNom))
                    {
                        FIndexModele++;
                        if (FOnLoadingModele != null)
                            FOnLoadingModele(FIndexModele, aNbModele, FmrProjet.Nom, FCompteurProjet, aNom, RecSearch.Name);
                    }
                    iResult = SysUtils.FindNext(ref RecSearch);
                } while (iResult == 0);
            }
            // Closed whether or not FindFirst found anything.
            SysUtils.FindClose(ref RecSearch);
        }

        /// <summary>
        /// Walks the root folder. It turns each subfolder into a connection, loads that
        /// connection's models and then applies edition, product and connection-count limits, which
        /// may free the connection or empty its models.
        /// </summary>
        internal void ParcourirDossier(int aNbModele)
        {
            TSearchRec RecSearch = new TSearchRec();
            TSearchRec RecSearchBis = new TSearchRec();
            int NbFichier = 0;
            // In DataAndCo the root and warehouse folders are created, so the enumeration below
            // finds a Datawarehouse folder. Otherwise a missing root simply yields no connections.
            if (mrCommun.Units.mrCommun.GetIsDataAndCo())
            {
                if (!mrCommun.Units.mrCommun.mrDirectoryExists(FCheminConnList))
                    SysUtils.ForceDirectories(FCheminConnList);
                if (!mrCommun.Units.mrCommun.mrDirectoryExists(FCheminConnList + "Datawarehouse" + System.IO.Path.DirectorySeparatorChar))
                    SysUtils.ForceDirectories(FCheminConnList + "Datawarehouse" + System.IO.Path.DirectorySeparatorChar);
            }

            int iResult = SysUtils.FindFirst(FCheminConnList + "*.*", SysUtils.faAnyFile, ref RecSearch);
            if (iResult == 0)
            {
                do
                {
                    // Only subfolders count, skipping ".", ".." and ".svn"; files lying directly
                    // in the root are ignored.
                    if ((RecSearch.Attr & SysUtils.faDirectory) == SysUtils.faDirectory
                        && RecSearch.Name != "."
                        && RecSearch.Name != ".."
                        && RecSearch.Name != ".svn")
                    {
                        string Chem = FCheminConnList + RecSearch.Name + System.IO.Path.DirectorySeparatorChar;
                        if (!mrCommun.Units.mrCommun.mrDirectoryExists(Chem))
                            SysUtils.ForceDirectories(Chem);

                        mrConnexion.TmrConnexion TmpConn = TraiterConnexion(RecSearch.Name);
                        // The connection is added before the checks below, so a rejection later
                        // frees a connection that is already in the list.
                        FmrProjet.mrConnSourceList.Add(TmpConn);

                        int iResultBis = SysUtils.FindFirst(Chem + "*.*", SysUtils.faAnyFile, ref RecSearchBis);
                        if (iResultBis == 0)
                        {
                            do
                            {
                                // Inside the warehouse only subfolders are handled, each through
                                // ChargerDossier. In other connections only top-level model files
                                // are loaded, and their subfolders are ignored.
                                if (RecSearch.Name == "Datawarehouse"
                                    && (RecSearchBis.Attr & SysUtils.faDirectory) == SysUtils.faDirectory
                                    && RecSearchBis.Name != "."
                                    && RecSearchBis.Name != ".."
                                    && RecSearchBis.Name != ".svn")
                                {
                                    ChargerDossier(TmpConn, RecSearchBis.Name, Chem + RecSearchBis.Name + System.IO.Path.DirectorySeparatorChar, aNbModele);
                                }
                                else if (RecSearch.Name != "Datawarehouse"
                                    && mrCommun.Units.mrCommun.mrExtractFileExt(RecSearchBis.Name) == mrConstante.Units.mrConstante.cExtensionModele
                                    && ChargerModele(TmpConn, RecSearchBis.Name, Chem, ""))
                                {
                                    FIndexModele++;
                                    if (FOnLoadingModele != null)
                                        FOnLoadingModele(FIndexModele, aNbModele, FmrProjet.Nom, FCompteurProjet, TmpConn.Nom, RecSearchBis.Name);
                                }
                                iResultBis = SysUtils.FindNext(ref RecSearchBis);
                            } while (iResultBis == 0);
                        }

                        mrConstante.TProduitType Produit = mrProjet.Units.mrProjet.QuelProduit;
                        // The data products are the range from pData up to, but not including,
                        // pBuilder.
                        bool IsProduitData = Produit >= mrConstante.TProduitType.pData && Produit < mrConstante.TProduitType.pBuilder;
                        // Source connections are those that are neither the warehouse nor file
                        // connections; only they are restricted by edition or counted toward the
                        // limit.
                        bool IsConnexionSource = TmpConn != FmrProjet.mrConnDW && !TmpConn.IsConnexionFichier;

                        // File connections are freed outright when the editor does not allow them,
                        // and they are not counted.
                        if (TmpConn.IsConnexionFichier && !mrEditeur.Units.mrEditeur.GetIsConnexionFichierAutorise())
                        {
                            TmpConn.Liberer();
                        }
                        else
                        {
                            mrConstante.TEditeurType Editeur = mrEditeur.Units.mrEditeur.QuelEditeur();
                            bool IsInterdite;
                            // Each listed editor family forbids a source connection that fails the
                            // family's own test; warehouse and file connections are never
                            // forbidden, and other editors forbid nothing.
                            if (Editeur == mrConstante.TEditeurType.eRallaNiaStd || Editeur == mrConstante.TEditeurType.eRallaNiaPro || Editeur == mrConstante.TEditeurType.eRallaNiaEnt)
                                IsInterdite = IsConnexionSource && !TmpConn.IsRallaNia();
                            else if (Editeur == mrConstante.TEditeurType.eTotem1 || Editeur == mrConstante.TEditeurType.eTotem2 || Editeur == mrConstante.TEditeurType.eTotem3)
                                IsInterdite = IsConnexionSource && !TmpConn.IsTotem();
                            else if (Editeur == mrConstante.TEditeurType.eBrideZa)
                                IsInterdite = IsConnexionSource && !TmpConn.IsBrideZa();
                            else if (Editeur == mrConstante.TEditeurType.eTalsatro1)
                                IsInterdite = IsConnexionSource && !TmpConn.IsTalsatro1();
                            else if (Editeur == mrConstante.TEditeurType.eSynaps)
                                IsInterdite = IsConnexionSource && !TmpConn.IsFennorio();
                            else if (Editeur == mrConstante.TEditeurType.eFenvelia)
                                IsInterdite = IsConnexionSource && !TmpConn.IsFenvelia();
                            else if (Editeur == mrConstante.TEditeurType.eLanlerex)
                                IsInterdite = IsConnexionSource && !TmpConn.IsLanlerex();
                            else if (Editeur == mrConstante.TEditeurType.eIxmemex)
                                IsInterdite = IsConnexionSource && !TmpConn.IsIxmemex();
                            else if (Editeur == mrConstante.TEditeurType.eTellaLix)
                                IsInterdite = IsConnexionSource && !TmpConn.IsTellaLix();
                            else
                                IsInterdite = false;

                            if (IsInterdite)
                            {
                                // Data products keep a forbidden connection but empty its models,
                                // and it still counts toward NbFichier.
                                if (IsProduitData)
                                {
                                    TmpConn.mrModeleList.Vider(false);
                                    NbFichier++;
                                }
                                else
                                {
                                    // The message is shown except in pServer, and except for
                                    // BrideZa with pData; the connection is freed either way.
                                    if (Produit != mrConstante.TProduitType.pServer
                                        && (Editeur != mrConstante.TEditeurType.eBrideZa || Produit != mrConstante.TProduitType.pData))
                                        mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConnexionInterdite, new object[] { TmpConn.Nom }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                                    TmpConn.Liberer();
                                }
                            }
                            else if (mrCommun.Units.mrCommun.GetIsDataAndCo()
                                && mrEditeur.Units.mrEditeur.GetIsConnexionBrided()
                                && NbFichier >= mrEditeur.Units.mrEditeur.GetCountConnexionBrided()
                                && IsConnexionSource)
                            {
                                TmpConn.Liberer();
                            }
                            else if (IsConnexionSource)
                            {
                                NbFichier++;
                            }
                        }
                        // The inner search is closed once per connection folder, including when
                        // its FindFirst found nothing.
                        SysUtils.FindClose(ref RecSearchBis);
                    }
                    iResult = SysUtils.FindNext(ref RecSearch);
                } while (iResult == 0);
            }
            SysUtils.FindClose(ref RecSearch);
        }

        /// <summary>
        /// Sets IsUtiliseAutreProprietaire on aModele and returns it. The result is true when any
        /// child model, at any depth, has an owner other than the current user, with null treated
        /// as empty.
        /// </summary>
        internal bool CalculerIsUtiliseProprietaire(mrModele.TmrModele aModele)
        {
            bool Resultat = false;
            mrModele.TmrModeleList Liste = new mrModele.TmrModeleList();
            aModele.GetChildModeleList(Liste);
            for (int i = 0; i <= Liste.Count - 1; i++)
            {
                // Because of the short-circuit, a child whose owner already differs is not
                // recursed into, so this call does not set that child's flag. The loop also stops
                // at the first match.
                if ((Liste[i].Proprietaire ?? "") != (FmrProjet.mrUtilisateur.Nom ?? "")
                    || CalculerIsUtiliseProprietaire(Liste[i]))
                {
                    Resultat = true;
                    break;
                }
            }
            aModele.IsUtiliseAutreProprietaire = Resultat;

            // The temporary child list is freed once the flag is stored.
            Liste.Free();
            return Resultat;
        }
    }
}
