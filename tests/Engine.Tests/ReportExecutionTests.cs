using System.Collections.Generic;
using System.IO;
using Elrevia.Vcl;
using mrChampBI;
using mrConnexion;
using mrConstante;
using mrFiltreReport;
using mrFormatCellule;
using mrModele;
using mrMoteurDimension;
using mrProjetWeb;
using mrRangeWeb;
using mrReport;
using mrReporting;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// Reports run as Center runs them. The project holds a warehouse connection and a connection
    /// "Base" with the loaded model "Ventes" (fields Region, Annee, Montant), whose warehouse table
    /// the test fills with seven sales. Each report sits on a page of a reporting file the test
    /// writes (Reporting/Ventes.rep, a report's stored definition being the text
    /// TmrReport.Commentaire writes) and is loaded and run as Center does: the reporting's pages,
    /// then TmrReport.CreerReport through a web spreadsheet, which builds the SQL, reads the
    /// records, aggregates them by lines and columns and fills the grid (TmrTableauSimple).
    /// </summary>
    public abstract class ReportExecutionTests : ProjetBaseTestFolder
    {
        /// <summary>
        /// The warehouse connection, the connection "Base" with the loaded model "Ventes" and its
        /// warehouse table filled with the sales.
        /// </summary>
        private TmrModele CreerVentes(TmrProjetWeb aProjet)
        {
            aProjet.mrConnDW = NouvelleConnexion(aProjet, "Datawarehouse");
            TmrConnexion connexion = NouvelleConnexion(aProjet, "Base");

            TmrModele modele = new TmrModele(connexion, connexion.mrModeleList, "Ventes", false);
            connexion.mrModeleList.Add(modele);
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Region", TChampType.ftmrTexte, 20));
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Annee", TChampType.ftmrNumerique, 0));
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Montant", TChampType.ftmrNumerique, 0));
            Assert.True(modele.IsChargement);
            modele.Sauver();

            string table = modele.NomTableSQL(false);
            Executer(aProjet.mrConnDW, "DROP TABLE IF EXISTS " + table);
            Executer(aProjet.mrConnDW, "CREATE TABLE " + table + " (REGION VARCHAR(20), ANNEE INTEGER, MONTANT INTEGER)");
            foreach (string vente in new[] { "'Nord', 2021, 100", "'Nord', 2021, 50", "'Nord', 2022, 200", "'Sud', 2021, 300", "'Sud', 2022, 400", "'Sud', 2022, 25", "'Est', 2022, 70" })
            {
                Executer(aProjet.mrConnDW, "INSERT INTO " + table + " (REGION, ANNEE, MONTANT) VALUES (" + vente + ")");
            }
            return modele;
        }

        /// <summary>
        /// The project as Center opens it for Admin, with one reporting "Ventes" whose pages each
        /// hold one report of aDefinitions (its name, then its stored definition after the
        /// header): the display masks, the user's models, the number format of an English
        /// browser, the reporting list, the reports of the reporting.
        /// </summary>
        private TmrReport[] Ouvrir(out TmrProjetWeb aProjet, params string[] aDefinitions)
        {
            CreerProjet(CreerVentes);
            string pages = "";
            for (int i = 0; i < aDefinitions.Length; i += 2)
            {
                pages += "<TmrPage Nom=\"Page" + i / 2 + "\"><NombreLigne>1</NombreLigne><NombreColonne>1</NombreColonne><ReportList>"
                    + "<TmrReport Nom=\"" + aDefinitions[i] + "\" Ligne=\"1\" Colonne=\"1\">MyReport5.9.0.0\nVersion=7.0.2.1\n\nDossier=Commercial\nModele=Base/Ventes\n"
                    + aDefinitions[i + 1] + "</TmrReport></ReportList></TmrPage>";
            }
            Directory.CreateDirectory(_Dossier + "Reporting");
            File.WriteAllText(_Dossier + "Reporting" + Path.DirectorySeparatorChar + "Ventes.rep", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<TmrReporting>"
                + "<CreateurDiffusion>Admin</CreateurDiffusion><DestinataireList><Destinataire>Admin</Destinataire></DestinataireList>"
                + "<TmrPageList>" + pages + "</TmrPageList></TmrReporting>\n");

            TmrProjetWeb projet = Ouvrir("Admin");
            ChargerMasques();
            projet.ChargerToutWeb();
            projet.DefinirFormatSettingsUSA();
            projet.ChargerReportingList(null);
            TmrReporting reporting = projet.mrReportingList.GetByNom("Ventes", null);
            reporting.VerifierChargement();
            Assert.Equal("", reporting.ErreurChargement);
            TmrReport[] reports = new TmrReport[aDefinitions.Length / 2];
            for (int i = 0; i < reports.Length; i++)
            {
                reports[i] = reporting.mrPageList[i].mrReportList[0];
                Assert.Equal(aDefinitions[2 * i], reports[i].Nom);
                Assert.Equal("", reports[i].ErreurChargement);
            }
            aProjet = projet;
            return reports;
        }

        /// <summary>
        /// Builds the report as Center does (MyReport.CreerReport after a postback): through a web
        /// spreadsheet, with the report shown (IsVider false).
        /// </summary>
        private static TmrTableauSimple Executer(TmrReport aReport)
        {
            TmrTableurWeb tableur = new TmrTableurWeb(aReport);
            tableur.SeConnecter(false, false, string.Empty);
            try
            {
                aReport.RecupererValeur(tableur);
                aReport.IsVider = false;
                TmrTableauSimple[] tableaux = aReport.CreerReport(false);
                Assert.Single(tableaux);
                return tableaux[0];
            }
            finally
            {
                tableur.SeDeconnecter();
                tableur.Liberer();
            }
        }

        /// <summary>The grid's rows, each as its cells' values joined by "|" (null cells as ".").</summary>
        private static string[] Lignes(TmrTableauSimple aTableau)
        {
            List<string> lignes = new List<string>();
            for (int ligne = 0; ligne < aTableau.GetHauteur(true); ligne++)
            {
                List<string> cellules = new List<string>();
                for (int colonne = 0; colonne < aTableau.GetLargeur(true); colonne++)
                {
                    TmrCellule cellule = aTableau.get_Cellule(ligne, colonne);
                    cellules.Add(cellule == null ? "." : cellule.Valeur);
                }
                lignes.Add(string.Join("|", cellules));
            }
            return lignes.ToArray();
        }

        private const string Indicateur = "ChampIndicateurList=Nom=Montant,Libelle=Montant,NomSQL=MONTANT,Fonction=fIndicateur,Agregation=aSomme\n";

        private const string LigneRegion = "ChampLigneList=Nom=Region,Libelle=Region,NomSQL=REGION,Fonction=fLigne,Tri=tCroissant\n";

        private const string ColonneAnnee = "ChampColonneList=Nom=Annee,Libelle=Annee,NomSQL=ANNEE,Fonction=fColonne,Tri=tCroissant\n";

        private const string Totaux = "TotalLigne=aDefaut\nPositionTotalLigne=ptPied\nTotalColonne=aDefaut\nPositionTotalColonne=ptPied\n";

        /// <summary>A listing of the three fields, by region then by decreasing amount.</summary>
        private const string Listing =
            "EtatType=etListing\n"
            + "\"ChampListingList=Nom=Region,Libelle=Region,NomSQL=REGION,Fonction=fListing,Tri=tCroissant,Agregation=aAucune\n"
            + "Nom=Annee,Libelle=Annee,NomSQL=ANNEE,Fonction=fListing,Tri=tAucun,Agregation=aAucune\n"
            + "Nom=Montant,Libelle=Montant,NomSQL=MONTANT,Fonction=fListing,Tri=tDecroissant,Agregation=aAucune\"\n";

        protected void CrossTableGivesTheSumsOfItsCellsAndTheirTotals()
        {
            TmrProjetWeb projet;
            TmrReport report = Ouvrir(out projet, "Tableau", "EtatType=etTableau\n" + Totaux + Indicateur + LigneRegion + ColonneAnnee)[0];
            TmrTableauSimple tableau = Executer(report);
            // A header row (the years, then the column of the line totals), a row per region,
            // the row of the column totals; the empty cell shows zero (IsAfficherZero).
            Assert.Equal(new[]
            {
                ".|2021|2022|",
                "Est|0|70|70",
                "Nord|150|200|350",
                "Sud|300|425|725",
                "|450|695|1145",
            }, Lignes(tableau));
            Assert.Equal(1, tableau.GetHauteurColonne(true));
            Assert.Equal(1, tableau.GetLargeurLigne(true));
            Assert.Equal(TDispositionCelluleType.rnpIndicValeur, tableau.get_Cellule(2, 2).Emplacement);
            Assert.Equal(TDispositionCelluleType.rnpIndicTotalLigne, tableau.get_Cellule(2, 3).Emplacement);
            Assert.Equal(TDispositionCelluleType.rnpIndicTotalColonne, tableau.get_Cellule(4, 1).Emplacement);
            Assert.Equal(TDispositionCelluleType.rnpIndicTotalCroise, tableau.get_Cellule(4, 3).Emplacement);
            projet.Liberer();
        }

        protected void ListingGivesTheRowsInTheChosenOrder()
        {
            TmrProjetWeb projet;
            // Montant's saved mask is not among the shared masks: it loads all the same.
            TmrTableauSimple tableau = Executer(Ouvrir(out projet, "Liste", Listing.Replace("Tri=tDecroissant,", "Tri=tDecroissant,Masque=0.000,"))[0]);
            Assert.Equal(new[]
            {
                "Region|Annee|Montant",
                "Est|2022|70",
                "Nord|2022|200",
                "Nord|2021|100",
                "Nord|2021|50",
                "Sud|2022|400",
                "Sud|2021|300",
                "Sud|2022|25",
            }, Lignes(tableau));
            projet.Liberer();
        }

        protected void ReportFilterRestrictsTheRows()
        {
            TmrProjetWeb projet;
            TmrReport report = Ouvrir(out projet, "Liste", Listing
                + "\"FiltreList=TmrFiltreReportGroupe,IsNot=0,Nom=Racine,OperateurLogique=opEt\n"
                + "TmrFiltreReport,GroupeParent=Racine,IsNot=0,IsActif=-1,mrChamp=ANNEE,Agregation=aAucune,Operateur=opEgal,IsAvecEmpty=0,IsTenirComptePrecedent=-1,Valeur1=2022,ChoixType=cValeur,IsAfficherFiltre=0\"\n")[0];
            Assert.Equal(new[]
            {
                "Region|Annee|Montant",
                "Est|2022|70",
                "Nord|2022|200",
                "Sud|2022|400",
                "Sud|2022|25",
            }, Lignes(Executer(report)));
            projet.Liberer();
        }

        protected void RangePromptWithNeitherListFallsBackToItsDefaults()
        {
            TmrProjetWeb projet;
            // A Between on prompts that name no list report of the workbook: the stored bounds
            // give way to the default ones (2022).
            TmrReport report = Ouvrir(out projet, "Liste", Listing
                + "\"FiltreList=TmrFiltreReportGroupe,IsNot=0,Nom=Racine,OperateurLogique=opEt\n"
                + "TmrFiltreReport,GroupeParent=Racine,IsNot=0,IsActif=-1,mrChamp=ANNEE,Agregation=aAucune,Operateur=opComprisEntre,IsAvecEmpty=0,IsTenirComptePrecedent=-1,Valeur1=2021,Valeur2=2021,ChoixType=cInvite,IsNouvelle=0,IsAll=0,Invite=Debut,Invite2=Fin,Valeur1ParDefaut=2022,Valeur2ParDefaut=2022,IsAfficherFiltre=0\"\n")[0];
            Assert.Equal(new[]
            {
                "Region|Annee|Montant",
                "Est|2022|70",
                "Nord|2022|200",
                "Sud|2022|400",
                "Sud|2022|25",
            }, Lignes(Executer(report)));
            projet.Liberer();
        }

        protected void FormulaFieldsCompute()
        {
            TmrProjetWeb projet;
            // Double is computed by the database; Moitie by the report itself (cInterne), on
            // each line and on the total; so is Haut, a one-argument Max ended by a comment.
            TmrReport report = Ouvrir(out projet, "Formules", "EtatType=etTableau\nTotalColonne=aDefaut\nPositionTotalColonne=ptPied\n"
                + "\"ChampIndicateurList=Nom=Montant,Libelle=Montant,NomSQL=MONTANT,Fonction=fIndicateur,Agregation=aSomme\n"
                + "Nom=Double,Libelle=Double,NomSQL=DOUBLE,Fonction=fIndicateur,Agregation=aSomme,TexteFormule=[Montant]*2,TypeChamp=ftmrNumerique\n"
                + "Nom=Moitie,Libelle=Moitie,NomSQL=MOITIE,Fonction=fIndicateur,Agregation=aSomme,TexteFormule=[Montant]/2,TypeChamp=ftmrNumerique,Calcul=cInterne\n"
                + "Nom=Haut,Libelle=Haut,NomSQL=HAUT,Fonction=fIndicateur,Agregation=aSomme,TexteFormule=Max([Montant])//max,TypeChamp=ftmrNumerique,Calcul=cInterne\"\n"
                + LigneRegion)[0];
            Assert.Equal(TCalculType.cBDD, report.mrChampIndicateurList[1].CalculType);
            Assert.Equal(TCalculType.cInterne, report.mrChampIndicateurList[2].CalculType);
            Assert.Equal(new[]
            {
                "Est|70|140|35|70",
                "Nord|350|700|175|350",
                "Sud|725|1450|362.5|725",
                "|1145|2290|572.5|1145",
            }, Lignes(Executer(report)));
            projet.Liberer();
        }

        protected void PercentageAndDateAlertCoverHiddenAndEmptyValues()
        {
            TmrProjetWeb projet;
            // Each amount as a share of its year, the regions being a hidden column level.
            TmrReport[] reports = Ouvrir(out projet, "Parts", "EtatType=etTableau\n"
                + "ChampIndicateurList=Nom=Montant,Libelle=Montant,NomSQL=MONTANT,Fonction=fIndicateur,Agregation=aSomme,Affichage=aPourcentage,IsRefC=-1,RefChampC=Annee\n"
                + "\"ChampColonneList=Nom=Annee,Libelle=Annee,NomSQL=ANNEE,Fonction=fColonne,Tri=tCroissant\n"
                + "Nom=Region,Libelle=Region,NomSQL=REGION,Fonction=fColonne,Tri=tCroissant,IsVisible=0\"\n",
                // An empty date with an alert whose lower bound is empty: both read as the zero date.
                "Dates", "EtatType=etListing\n\"ChampListingList=Nom=Region,Libelle=Region,NomSQL=REGION,Fonction=fListing,Tri=tCroissant,Agregation=aAucune\n"
                + "Nom=Jour,Libelle=Jour,NomSQL=JOUR,Fonction=fListing,Agregation=aAucune,TexteFormule=NULL,TypeChamp=ftmrDate,A1Operateur=opaComprisEntre,A1Valeur1=,A1Valeur2=01/01/2030\"\n");
            Assert.Equal(new[]
            {
                "2021|2021|2022|2022|2022",
                "0.333333333333333|0.666666666666667|0.100719424460432|0.287769784172662|0.611510791366906",
            }, Lignes(Executer(reports[0])));
            TmrTableauSimple tableau = Executer(reports[1]);
            Assert.Equal("Est|", Lignes(tableau)[1]);
            Assert.True(tableau.get_Cellule(1, 1).IsAlerte1Enabled);
            projet.Liberer();
        }

        protected void MasterDetailZoomGivesTheDetailRowsOfOneCell()
        {
            TmrProjetWeb projet;
            TmrReport[] reports = Ouvrir(out projet, "Tableau", "EtatType=etTableau\nIsMaitre=-1\n" + Indicateur + LigneRegion + ColonneAnnee,
                "Liste", Listing.Replace("EtatType=etListing\n", "EtatType=etListing\nIsDetail=-1\n"));
            TmrReport maitre = reports[0];
            TmrReport detail = reports[1];
            Assert.True(maitre.IsMaitre);
            Assert.True(detail.IsDetail);
            TmrTableauSimple tableau = Executer(maitre);
            Assert.Equal("Nord|150|200", Lignes(tableau)[2]);

            // The cell Nord/2021 as Center sends it back (MyTableau.EnumererValeurEnregistrement,
            // then MyReport.ZoomerMaitreDetail).
            TStringList valeurs = new TStringList();
            for (int i = 0; i < tableau.CountChampCelluleGroupe(2, 1); i++)
            {
                valeurs.Add(tableau.get_ID_GroupeValeurEnregistrement(2, 1, i) ?? "NULL");
            }
            Assert.Equal("Nord,2021,150", valeurs.CommaText);
            TmrEnregistrement enregistrement = new TmrEnregistrement(valeurs.CommaText, null, maitre);
            maitre.InitialiserFiltreDetail(detail);
            TmrFiltreReportGroupe racineWhere = detail.CreerNouveauFiltreRacine(true);
            TmrFiltreReportGroupe racineHaving = detail.CreerNouveauFiltreRacine(false);
            TmrFiltreReportGroupe groupeWhere = new TmrFiltreReportGroupe(detail, racineWhere, detail.mrFiltreWhere.NouveauNomGroupe());
            racineWhere.mrFiltreList.Add(groupeWhere);
            TmrFiltreReportGroupe groupeHaving = new TmrFiltreReportGroupe(detail, racineHaving, detail.mrFiltreHaving.NouveauNomGroupe());
            racineHaving.mrFiltreList.Add(groupeHaving);
            maitre.Zoom_CreerFiltre(enregistrement, detail, groupeWhere, groupeHaving);

            Assert.Equal(new[]
            {
                "Region|Annee|Montant",
                "Nord|2021|100",
                "Nord|2021|50",
            }, Lignes(Executer(detail)));
            projet.Liberer();
        }

        protected void HeaderMergesStopAtTheLastLevelWithSparklinesAtTheHead()
        {
            TmrProjetWeb projet;
            // Regions without columns (each row's value cell is null), years without rows.
            TmrReport[] reports = Ouvrir(out projet, "Regions", "EtatType=etTableau\nSparklinePositionColonne=ptTete\n" + LigneRegion,
                "Annees", "EtatType=etTableau\nSparklinePositionLigne=ptTete\n" + ColonneAnnee);
            foreach (TmrReport report in reports)
            {
                // The merges as Center makes them after building the report (MyReport_.CreerMyReport).
                TmrTableurWeb tableur = new TmrTableurWeb(report);
                tableur.SeConnecter(false, false, string.Empty);
                report.IsVider = false;
                TmrTableauSimple tableau = report.CreerReport(false)[0];
                report.MergerLigne(tableur, new TmrIndexList(), new TmrIndexList(), tableau, 0, tableau.GetHauteurColonne(false), tableau.GetHauteur(true), 0, 0, true, false);
                report.MergerColonne(tableur, new TmrIndexList(), new TmrIndexList(), tableau, 0, tableau.GetLargeurLigne(false), tableau.GetLargeur(true), 0, 0, report.GetIsDecalageLibelleColonne() ? 1 : 0, true, false);
                tableur.SeDeconnecter();
                tableur.Liberer();
            }
            projet.Liberer();
        }

        protected void ConditionListShowsTheEmptyChoiceWhenNoEmptyValueIsKept()
        {
            TmrProjetWeb projet;
            // Only 2022 is kept: the 2021 sale without a region is left out, so the list gets
            // its synthetic empty choice all the same.
            TmrReport liste = Ouvrir(out projet, "Regions", "EtatType=etListe\nIsAllAAfficher=0\nIsEmptyAAfficher=-1\n"
                + "ChampConditionList=Nom=Region,Libelle=Region,NomSQL=REGION,Fonction=fCondition\n"
                + "ChampRuptureList=Nom=Annee,Libelle=Annee,NomSQL=ANNEE,Fonction=fRupture,Tri=tFixeSansAjout,Fixer=2022,Type=rLigne\n")[0];
            Executer(projet.mrConnDW, "INSERT INTO " + liste.mrModele.NomTableSQL(false) + " (REGION, ANNEE, MONTANT) VALUES (NULL, 2021, 10)");
            // The records as CreerReport reads them, through a web spreadsheet.
            TmrTableurWeb tableur = new TmrTableurWeb(liste);
            tableur.SeConnecter(false, false, string.Empty);
            try
            {
                liste.RecupererValeur(tableur);
                liste.IsVider = false;
                liste.PreparerFixer();
                TmrEnregistrementList enregistrements = liste.GenererEnregistrementList(true, null);
                List<string> valeurs = new List<string>();
                for (int i = 0; i < enregistrements.Count; i++)
                {
                    valeurs.Add(enregistrements[i][0]);
                }
                Assert.Equal(new[] { mrConstante.Units.mrConstante.cEmpty, "Est", "Nord", "Sud", "Sud" }, valeurs);
            }
            finally
            {
                tableur.SeDeconnecter();
                tableur.Liberer();
            }
            projet.Liberer();
        }
    }

    /// <summary>
    /// The reports over an SQLite database file in the project folder.
    /// </summary>
    public sealed class ReportExecutionSQLiteTests : ReportExecutionTests
    {
        protected override string Couche { get { return "SQLite"; } }

        protected override string Parametre { get { return "Database=" + _Dossier + "ventes.db"; } }

        [Fact]
        public void CrossTableGivesTheSumsOfItsCellsAndTheirTotalsOnSQLite()
        {
            CrossTableGivesTheSumsOfItsCellsAndTheirTotals();
        }

        [Fact]
        public void ListingGivesTheRowsInTheChosenOrderOnSQLite()
        {
            ListingGivesTheRowsInTheChosenOrder();
        }

        [Fact]
        public void ReportFilterRestrictsTheRowsOnSQLite()
        {
            ReportFilterRestrictsTheRows();
        }

        [Fact]
        public void RangePromptWithNeitherListFallsBackToItsDefaultsOnSQLite()
        {
            RangePromptWithNeitherListFallsBackToItsDefaults();
        }

        [Fact]
        public void FormulaFieldsComputeOnSQLite()
        {
            FormulaFieldsCompute();
        }

        [Fact]
        public void PercentageAndDateAlertCoverHiddenAndEmptyValuesOnSQLite()
        {
            PercentageAndDateAlertCoverHiddenAndEmptyValues();
        }

        [Fact]
        public void MasterDetailZoomGivesTheDetailRowsOfOneCellOnSQLite()
        {
            MasterDetailZoomGivesTheDetailRowsOfOneCell();
        }

        [Fact]
        public void HeaderMergesStopAtTheLastLevelWithSparklinesAtTheHeadOnSQLite()
        {
            HeaderMergesStopAtTheLastLevelWithSparklinesAtTheHead();
        }

        [Fact]
        public void ConditionListShowsTheEmptyChoiceWhenNoEmptyValueIsKeptOnSQLite()
        {
            ConditionListShowsTheEmptyChoiceWhenNoEmptyValueIsKept();
        }
    }

    /// <summary>
    /// The same cross table over the PostgreSQL server of the data-access tests (DEVART_PG_HOST,
    /// DEVART_PG_PORT, DEVART_PG_USER, DEVART_PG_PASSWORD, DEVART_PG_DATABASE).
    /// </summary>
    public sealed class ReportExecutionPostgreSQLTests : ReportExecutionTests
    {
        protected override string Couche { get { return "PostgreSQL"; } }

        protected override string Parametre { get { return ParametrePostgreSQL(); } }

        [Fact]
        public void CrossTableGivesTheSumsOfItsCellsAndTheirTotalsOnPostgreSQL()
        {
            CrossTableGivesTheSumsOfItsCellsAndTheirTotals();
        }
    }
}
