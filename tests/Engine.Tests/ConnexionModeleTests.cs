using System;
using System.IO;
using Elrevia.Vcl;
using mrChampBI;
using mrConnection;
using mrConnexion;
using mrConstante;
using mrFiltre;
using mrModele;
using mrProjetWeb;
using mrTable;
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
    public abstract class ConnexionModeleTests : ProjetBaseTestFolder
    {
        /// <summary>
        /// Writes the project with the engine's own writers: the connection, the table client
        /// filled with three rows, and the model "Clients" (its fields read from the table, a
        /// where-filter ville = Lyon).
        /// </summary>
        private TmrModele CreerConnexionModele(TmrProjetWeb aProjet)
        {
            TmrConnexion connexion = NouvelleConnexion(aProjet, "Base");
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
            return modele;
        }

        protected void LoadedProjectGivesTheModelSqlAndRows()
        {
            CreerProjet(CreerConnexionModele);
            Assert.True(File.Exists(Path.Combine(_Dossier, "Modele", "Base", "Base.inf")));
            Assert.True(File.Exists(Path.Combine(_Dossier, "Modele", "Base", "Clients" + mrConstante.Units.mrConstante.cExtensionModele)));

            // The project as Center opens it for the user Admin.
            TmrProjetWeb projet = Ouvrir("Admin");
            projet.ChargerToutWeb();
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
                Assert.True(TmrQuery.ClassPatienceOpenQuery(TmrQuery.QueryFactory.Instance, donnees, false, false, (Elrevia.Delphi.TDateTime)0));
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

        protected override string Parametre { get { return ParametrePostgreSQL(); } }

        [Fact]
        public void LoadedProjectGivesTheModelSqlAndRowsOnPostgreSQL()
        {
            LoadedProjectGivesTheModelSqlAndRows();
        }

        [Fact]
        public void ConnectionToAMissingDatabaseReportsTheError()
        {
            string nomBase = "base_absente_" + Guid.NewGuid().ToString("N");
            TmrProjetWeb projet = NouveauProjet();
            TmrConnexion connexion = NouvelleConnexion(projet, "Absente", ParametrePostgreSQL(nomBase));
            TmrQuery requete = connexion.mrConnectionSource.CreerQuery();
            requete.SetSQL("SELECT 1");
            Exception erreur = Assert.ThrowsAny<Exception>(() => TmrQuery.ClassPatienceOpenQuery(TmrQuery.QueryFactory.Instance, requete.DataSet(), false, false, (Elrevia.Delphi.TDateTime)0));
            Assert.Contains(nomBase, erreur.Message);
            Assert.False(connexion.mrConnectionSource.IsConnected());
            requete.Liberer();
            projet.Liberer();
        }
    }
}
