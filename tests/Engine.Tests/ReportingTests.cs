/*
 * Tests how the engine loads a reporting from a hand-written Ventes.rep. The constructor copies
 * that file into a fresh project folder and writes the users. OuvrirReportings opens the project
 * as one user, builds the Ventes connection and model with three fields, passes the model to
 * Diffuser, and only then loads the reporting list. The tests check the condition-name rule, which
 * users see the reporting's description, and that VerifierChargement fills in the pages, sizes,
 * merges, reports, fields and filters.
 */
using System.IO;
using System.Runtime.CompilerServices;
using mrChampBI;
using mrConnexion;
using mrConstante;
using mrFiltre;
using mrModele;
using mrPage;
using mrProjetWeb;
using mrReport;
using mrReporting;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A project folder with one reporting of two pages (Data/Reporting/Ventes.rep, written by hand;
    /// its report texts come from TmrReport.Commentaire), opened as Center opens it: the page
    /// product, a network login, the users the engine wrote, the display masks, the folder
    /// "Commercial" holding the model "Ventes/Ventes" with the fields Region, Annee and Montant,
    /// then the reporting list.
    /// </summary>
    public sealed class ReportingTests : ProjetTestFolder
    {
        public ReportingTests()
        {
            // File.Copy does not create folders, so the Reporting subfolder has to exist before
            // the copy.
            Directory.CreateDirectory(_Dossier + "Reporting");
            // The destination is built by concatenation, so _Dossier has to end with a directory
            // separator; the copy throws if the Data file is missing.
            File.Copy(Path.Combine(DonneesDossier(), "Reporting", "Ventes.rep"), _Dossier + "Reporting" + Path.DirectorySeparatorChar + "Ventes.rep");
            EcrireUtilisateurs();
        }

        private static string DonneesDossier([CallerFilePath] string aFichierSource = "")
        {
            // CallerFilePath fills aFichierSource with this source file's path at compile time.
            // Data is therefore found next to the test source, not next to the build output.
            return Path.Combine(Path.GetDirectoryName(aFichierSource), "Data");
        }

        /// <summary>
        /// The project as the user aNomUtilisateur sees it, with its reporting list loaded.
        /// </summary>
        private TmrProjetWeb OuvrirReportings(string aNomUtilisateur)
        {
            TmrProjetWeb projet = Ouvrir(aNomUtilisateur);
            ChargerMasques();

            // A connection named Ventes holding a model named Ventes gives the tree name
            // "Ventes/Ventes", which the loaded report is later checked against.
            TmrConnexion connexion = new TmrConnexion(projet, projet.mrConnSourceList, "Ventes", "", "");
            projet.mrConnSourceList.Add(connexion);
            TmrModele modele = new TmrModele(connexion, connexion.mrModeleList, "Ventes", false);
            connexion.mrModeleList.Add(modele);
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Region", TChampType.ftmrTexte, 50));
            // Annee is numeric, as is Montant, and the reporting's where-filter compares Annee
            // with 2020.
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Annee", TChampType.ftmrNumerique, 0));
            modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, "Montant", TChampType.ftmrNumerique, 0));
            Diffuser(projet, modele);

            // The list is loaded last, so the model and its fields are already in place when the
            // reporting file is read.
            projet.ChargerReportingList(null);
            return projet;
        }

        [Fact]
        public void ConditionNameCheckRefusesAnEmptyName()
        {
            // An empty name is refused, a plain word is accepted, and a name with a leading
            // underscore is refused.
            Assert.False(TmrReport.ClassIsNomConditionValide(TmrReport.TmrReportFactory.reportFactoryInstance, ""));
            Assert.True(TmrReport.ClassIsNomConditionValide(TmrReport.TmrReportFactory.reportFactoryInstance, "Total"));
            Assert.False(TmrReport.ClassIsNomConditionValide(TmrReport.TmrReportFactory.reportFactoryInstance, "_x"));
        }

        [Fact]
        public void ReportingListShowsTheReportingToItsRecipientOnly()
        {
            TmrProjetWeb projet = OuvrirReportings("Julie");
            Assert.Equal(1, projet.mrReportingList.Count);
            TmrReporting reporting = projet.mrReportingList.GetByNom("Ventes", null);
            Assert.NotNull(reporting);
            Assert.True(reporting.IsPubliable);
            Assert.Equal("Admin", reporting.Proprietaire);
            Assert.NotNull(reporting.mrDestinataireList.GetByNom("Julie", null));
            // The description is read in the reporting's own language id.
            Assert.Equal("Ventes par région", reporting.DescriptionList.get_Values(reporting.GetIdLangue()));
            projet.Liberer();

            // Marc is no recipient: the reporting is listed, but Center's list (publishable and
            // addressed to the user) leaves it out, and its description is not read.
            projet = OuvrirReportings("Marc");
            reporting = projet.mrReportingList.GetByNom("Ventes", null);
            Assert.NotNull(reporting);
            Assert.True(reporting.IsPubliable);
            Assert.Null(reporting.mrDestinataireList.GetByNom("Marc", null));
            Assert.Equal("", reporting.DescriptionList.get_Values(reporting.GetIdLangue()));
            projet.Liberer();
        }

        [Fact]
        public void VerifierChargementGivesPagesSizesMergesAndReports()
        {
            TmrProjetWeb projet = OuvrirReportings("Julie");
            TmrReporting reporting = projet.mrReportingList.GetByNom("Ventes", null);
            // Loading the list brings in no pages; they appear only after VerifierChargement.
            Assert.Equal(0, reporting.mrPageList.Count);
            reporting.VerifierChargement();
            // An empty ErreurChargement means the load succeeded.
            Assert.Equal("", reporting.ErreurChargement);
            Assert.Equal(2, reporting.mrPageList.Count);

            TmrPage synthese = reporting.mrPageList[0];
            Assert.Equal("Synthese", synthese.Nom);
            Assert.Equal(2, synthese.NombreLigne);
            Assert.Equal(2, synthese.NombreColonne);
            // Row heights are 20 and 0, and column widths are 120 and 80.
            Assert.Equal(new[] { 20, 0 }, new[] { synthese.mrTailleLigneList[0].Taille, synthese.mrTailleLigneList[1].Taille });
            Assert.Equal(new[] { 120, 80 }, new[] { synthese.mrTailleColonneList[0].Taille, synthese.mrTailleColonneList[1].Taille });
            Assert.Equal(1, synthese.mrFusionList.Count);
            // The merge runs from column 1 to column 2 of row 1. On a two-column page this shows
            // that positions are 1-based and that the merge covers the whole first row.
            Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { synthese.mrFusionList[0].PremiereLigne, synthese.mrFusionList[0].PremiereColonne, synthese.mrFusionList[0].DerniereLigne, synthese.mrFusionList[0].DerniereColonne });

            Assert.Equal(1, synthese.mrReportList.Count);
            TmrReport tableau = synthese.mrReportList[0];
            Assert.Equal("Tableau", tableau.Nom);
            // The table sits at 1,1, the origin of that merged cell.
            Assert.Equal(new[] { 1, 1 }, new[] { tableau.PositionLigne, tableau.PositionColonne });
            Assert.Equal(TReportType.etTableau, tableau.EtatType);
            Assert.Equal("Ventes/Ventes", tableau.mrModele.NomArbre(""));
            Assert.Equal("Region", tableau.mrChampLigneList[0].Nom);
            Assert.Equal("Annee", tableau.mrChampColonneList[0].Nom);
            Assert.Equal("Montant", tableau.mrChampIndicateurList[0].Nom);
            Assert.Equal(TAgregationType.aSomme, tableau.mrChampIndicateurList[0].Agregation);
            // The cast is needed because mrFiltreList is not typed as TmrFiltre. The filter reads
            // Annee >= 2020, with 2020 kept as the first string of Valeur1.
            TmrFiltre filtre = (TmrFiltre)tableau.mrFiltreWhere.mrFiltreList[0];
            Assert.Equal("Annee", filtre.mrChamp.Nom);
            Assert.Equal(TFiltreOperateurType.opSuperieurEgal, filtre.Operateur);
            Assert.Equal("2020", filtre.Valeur1.get_Strings(0));

            TmrPage detail = reporting.mrPageList[1];
            Assert.Equal("Detail", detail.Nom);
            Assert.Equal(1, detail.NombreLigne);
            Assert.Equal(1, detail.NombreColonne);
            Assert.Equal(0, detail.mrFusionList.Count);
            TmrReport liste = detail.mrReportList[0];
            Assert.Equal("Liste", liste.Nom);
            Assert.Equal(TReportType.etListing, liste.EtatType);
            Assert.Equal(new[] { "Region", "Montant" }, new[] { liste.mrChampListingList[0].Nom, liste.mrChampListingList[1].Nom });
            // A listing with no where condition has an empty filter list.
            Assert.Equal(0, liste.mrFiltreWhere.mrFiltreList.Count);
            projet.Liberer();
        }
    }
}
