using System;
using System.IO;
using Elrevia.Vcl;
using mrChampBI;
using mrConnection;
using mrConnexion;
using mrConstante;
using mrDossierDiffuse;
using mrFiltre;
using mrLogin;
using mrModele;
using mrProjetWeb;
using mrTable;
using mrUtilisateur;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A project folder holding one connection (its .inf written by TmrConnexion.Sauver) to a
    /// database with a table client, and one model over that table (its .mdl written by
    /// TmrModele.Sauver), with a where-filter on the town; the project is then opened as Center
    /// opens it (page product, network login, the user's models loaded with ChargerToutWeb), the
    /// model's SQL is generated and run through the connection's TmrQuery.
    /// </summary>
    public abstract class ConnexionModeleTests : IDisposable
    {
        protected readonly string _Dossier;

        protected ConnexionModeleTests()
        {
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pPage;
            _Dossier = Path.Combine(Path.GetTempPath(), "EngineTests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_Dossier);
        }

        public void Dispose()
        {
            Directory.Delete(_Dossier, true);
        }

        /// <summary>The layer name (CoucheDBExpress) and the parameters of the test database.</summary>
        protected abstract string Couche { get; }

        protected abstract string Parametre { get; }

        protected static string Reglage(string aNom, string aDefaut)
        {
            string valeur = Environment.GetEnvironmentVariable(aNom);
            return string.IsNullOrEmpty(valeur) ? aDefaut : valeur;
        }

        private TmrProjetWeb NouveauProjet()
        {
            TmrProjetWeb projet = new TmrProjetWeb(null, new TmrLogin(), null, string.Empty);
            projet.Nom = "Test";
            projet.CheminMySystem = _Dossier;
            return projet;
        }

        private static void Executer(TmrConnexion aConnexion, string aSQL)
        {
            TmrQuery requete = aConnexion.mrConnectionSource.CreerQuery();
            try
            {
                requete.SetSQL(aSQL);
                requete.Executer();
            }
            finally
            {
                requete.Liberer();
            }
        }

        /// <summary>
        /// Writes the project with the engine's own writers: users, the connection, the table
        /// client filled with three rows, the model "Clients" (its fields read from the table, a
        /// where-filter ville = Lyon) and the distributed folder that gives it to every user.
        /// </summary>
        private void CreerProjet()
        {
            TmrProjetWeb projet = NouveauProjet();
            TmrUtilisateur admin = new TmrUtilisateur(projet, projet.mrUtilisateurList, null, "Admin", false, "admin", "");
            projet.mrUtilisateurList.Add(admin);
            projet.mrUtilisateur = admin;

            TmrConnexion connexion = new TmrConnexion(projet, projet.mrConnSourceList, "Base", Couche, "");
            projet.mrConnSourceList.Add(connexion);
            connexion.IsUniDAC = true;
            connexion.SyntaxeSQL = TmrConnexion.ClassSyntaxeSQLParDefaut(TmrConnexion.ConnexionClass.sharedInstance, Couche, "");
            connexion.ParametreCommaText = Parametre;
            connexion.ReInitialiserConnection(false);
            connexion.Sauver();

            Executer(connexion, "DROP TABLE IF EXISTS client");
            Executer(connexion, "CREATE TABLE client (id INTEGER, nom VARCHAR(50), ville VARCHAR(50))");
            Executer(connexion, "INSERT INTO client (id, nom, ville) VALUES (1, 'Dupont', 'Lyon')");
            Executer(connexion, "INSERT INTO client (id, nom, ville) VALUES (2, 'Martin', 'Paris')");
            Executer(connexion, "INSERT INTO client (id, nom, ville) VALUES (3, 'Durand', 'Lyon')");

            TmrModele modele = new TmrModele(connexion, connexion.mrModeleList, "Clients", false);
            connexion.mrModeleList.Add(modele);
            // A model reports read from directly, not one loading the warehouse.
            modele.IsChargement = false;
            TmrTable table = new TmrTable(modele, modele.mrTableList, null, "client", "client", 10, 10, 10, null);
            modele.mrTableList.Add(table);
            for (int i = 0; i < table.mrChampList.Count; i++)
            {
                modele.mrChampBIList.Add(new TmrChampBI(modele, modele.mrChampBIList, table.mrChampList[i], null));
            }
            TmrFiltre filtre = new TmrFiltre(modele);
            filtre.mrChamp = table.mrChampList.GetByNom("ville", true, false);
            filtre.Operateur = TFiltreOperateurType.opEgal;
            filtre.Valeur1.Add("Lyon");
            filtre.mrGroupeParent = modele.mrFiltreWhere;
            modele.mrFiltreWhere.mrFiltreList.Add(filtre);
            modele.Sauver();

            TmrDossierDiffuse dossier = new TmrDossierDiffuse(projet, projet.mrDossierDiffuseList);
            dossier.Nom = "Commercial";
            projet.mrDossierDiffuseList.Add(dossier);
            dossier.AjouterModele(modele, true);
            Assert.True(projet.SauverDossierDiffuseList());
            projet.SauverUtilisateurList(null, false, false);
            projet.Liberer();
        }

        /// <summary>
        /// The project as Center opens it for the user Admin.
        /// </summary>
        private TmrProjetWeb Ouvrir()
        {
            TmrProjetWeb projet = NouveauProjet();
            Assert.True(projet.ChargerUtilisateurList(true));
            projet.mrUtilisateur = projet.mrUtilisateurList.GetByNom("Admin", null);
            projet.ChargerToutWeb();
            return projet;
        }

        protected void LoadedProjectGivesTheModelSqlAndRows()
        {
            CreerProjet();
            Assert.True(File.Exists(Path.Combine(_Dossier, "Modele", "Base", "Base.inf")));
            Assert.True(File.Exists(Path.Combine(_Dossier, "Modele", "Base", "Clients" + mrConstante.Units.mrConstante.cExtensionModele)));

            TmrProjetWeb projet = Ouvrir();
            TmrConnexion connexion = projet.mrConnSourceList.GetByNom("Base", null);
            Assert.NotNull(connexion);
            Assert.Equal(Couche, connexion.CoucheDBExpress);
            Assert.True(connexion.IsUniDAC);
            Assert.Equal(1, connexion.mrModeleList.Count);

            TmrModele modele = connexion.mrModeleList[0];
            Assert.Equal("Base/Clients", modele.NomArbre(""));
            modele.VerifierChargement();
            Assert.Equal(new[] { "id", "nom", "ville" }, new[] { modele.mrChampBIList[0].Nom, modele.mrChampBIList[1].Nom, modele.mrChampBIList[2].Nom });
            Assert.Equal(1, modele.mrFiltreWhere.mrFiltreList.Count);

            string sql = modele.SQL(true, true, null);
            Assert.Equal(string.Format(SQLAttendu, connexion.SyntaxeSQL.DelimTexteG, connexion.SyntaxeSQL.DelimTexteD), sql);

            TmrQuery requete = connexion.mrConnectionSource.CreerQuery();
            try
            {
                requete.SetSQL(sql + "ORDER BY 1");
                TDataSet donnees = requete.DataSet();
                Assert.True(TmrQuery.ClassPatienceOpenQuery(TmrQuery.QueryFactory.emj, donnees, false, false, (Elrevia.Delphi.TDateTime)0));
                string lignes = "";
                donnees.First();
                while (!donnees.Eof)
                {
                    lignes += donnees.Fields[0].AsInteger + ":" + donnees.Fields[1].AsString + ":" + donnees.Fields[2].AsString + ";";
                    donnees.Next();
                }
                donnees.Close();
                Assert.Equal("1:Dupont:Lyon;3:Durand:Lyon;", lignes);
            }
            finally
            {
                requete.Liberer();
            }
            projet.Liberer();
        }

        /// <summary>
        /// The text TmrGenerateurSQL builds for the model: its three columns under the table's SQL
        /// alias, the table, and the filter with the value as a text literal of the connection
        /// ({0} and {1}, the text delimiters of its syntax).
        /// </summary>
        private const string SQLAttendu =
            "SELECT \r\n"
            + "\tCLIENT.id AS ID_0, \r\n"
            + "\tCLIENT.nom AS NOM_1, \r\n"
            + "\tCLIENT.ville AS VILLE_2\r\n"
            + "\r\n"
            + "FROM \r\n"
            + "\tclient\tCLIENT\r\n"
            + "\r\n"
            + "WHERE \r\n"
            + "\t(\r\n"
            + "\t\tCLIENT.ville = {0}Lyon{1}\r\n"
            + "\t)\r\n"
            + "\r\n";
    }

    /// <summary>
    /// The project over an SQLite database file in the project folder.
    /// </summary>
    public sealed class ConnexionModeleSQLiteTests : ConnexionModeleTests
    {
        protected override string Couche { get { return "SQLite"; } }

        protected override string Parametre { get { return "Database=" + _Dossier + "base.db"; } }

        [Fact]
        public void LoadedProjectGivesTheModelSqlAndRowsOnSQLite()
        {
            LoadedProjectGivesTheModelSqlAndRows();
        }
    }

    /// <summary>
    /// The same project over the PostgreSQL server of the data-access tests (DEVART_PG_HOST,
    /// DEVART_PG_PORT, DEVART_PG_USER, DEVART_PG_PASSWORD, DEVART_PG_DATABASE).
    /// </summary>
    public sealed class ConnexionModelePostgreSQLTests : ConnexionModeleTests
    {
        protected override string Couche { get { return "PostgreSQL"; } }

        protected override string Parametre
        {
            get
            {
                return "Database=" + Reglage("DEVART_PG_DATABASE", "devart_test")
                    + ",HostName=" + Reglage("DEVART_PG_HOST", "127.0.0.1") + ",Port=" + Reglage("DEVART_PG_PORT", "5432")
                    + ",User_name=" + Reglage("DEVART_PG_USER", "devart_test") + ",Password=" + Reglage("DEVART_PG_PASSWORD", "devart_test");
            }
        }

        [Fact]
        public void LoadedProjectGivesTheModelSqlAndRowsOnPostgreSQL()
        {
            LoadedProjectGivesTheModelSqlAndRows();
        }

        [Fact]
        public void ConnectionToAMissingDatabaseReportsTheError()
        {
            string nomBase = "base_absente_" + Guid.NewGuid().ToString("N");
            TmrProjetWeb projet = new TmrProjetWeb(null, new TmrLogin(), null, string.Empty);
            projet.CheminMySystem = _Dossier;
            TmrConnexion connexion = new TmrConnexion(projet, projet.mrConnSourceList, "Absente", Couche, "");
            projet.mrConnSourceList.Add(connexion);
            connexion.IsUniDAC = true;
            connexion.ParametreCommaText = Parametre.Replace("Database=" + Reglage("DEVART_PG_DATABASE", "devart_test"), "Database=" + nomBase);
            connexion.ReInitialiserConnection(false);
            TmrQuery requete = connexion.mrConnectionSource.CreerQuery();
            requete.SetSQL("SELECT 1");
            Exception erreur = Assert.ThrowsAny<Exception>(() => TmrQuery.ClassPatienceOpenQuery(TmrQuery.QueryFactory.emj, requete.DataSet(), false, false, (Elrevia.Delphi.TDateTime)0));
            Assert.Contains(nomBase, erreur.Message);
            Assert.False(connexion.mrConnectionSource.IsConnected());
            requete.Liberer();
            projet.Liberer();
        }
    }
}
