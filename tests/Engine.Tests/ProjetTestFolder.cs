using System;
using System.IO;
using mrConnection;
using mrConnexion;
using mrConstante;
using mrDossierDiffuse;
using mrLogin;
using mrModele;
using mrProjetWeb;
using mrUtilisateur;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A project folder in the temporary folder, deleted after each test, opened as Center opens
    /// it (MyProjet, Login.aspx): the page product, a network login, a TmrProjetWeb on the folder.
    /// </summary>
    public abstract class ProjetTestFolder : IDisposable
    {
        protected readonly string _Dossier;

        protected ProjetTestFolder()
        {
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pPage;
            _Dossier = Path.Combine(Path.GetTempPath(), "EngineTests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_Dossier);
        }

        public void Dispose()
        {
            Directory.Delete(_Dossier, true);
        }

        /// <summary>The project on the folder, nothing loaded yet.</summary>
        protected TmrProjetWeb NouveauProjet()
        {
            TmrProjetWeb projet = new TmrProjetWeb(null, new TmrLogin(), null, string.Empty);
            projet.Nom = "Test";
            projet.CheminMySystem = _Dossier;
            return projet;
        }

        protected static TmrUtilisateur Ajouter(TmrProjetWeb aProjet, string aNom, string aMotDePasse)
        {
            TmrUtilisateur utilisateur = new TmrUtilisateur(aProjet, aProjet.mrUtilisateurList, null, aNom, false, aMotDePasse, "");
            aProjet.mrUtilisateurList.Add(utilisateur);
            return utilisateur;
        }

        /// <summary>
        /// Writes the users file with the engine's own writer: Admin (password admin), Julie
        /// (julie, with the Center right) and Marc (marc, without it).
        /// </summary>
        protected void EcrireUtilisateurs()
        {
            TmrProjetWeb projet = NouveauProjet();
            Ajouter(projet, "Admin", "admin").IsCenter = false;
            Ajouter(projet, "Julie", "julie").IsCenter = true;
            Ajouter(projet, "Marc", "marc").IsCenter = false;
            projet.SauverUtilisateurList(null, false, false);
            projet.Liberer();
        }

        /// <summary>
        /// The project with its users file read, logged in as aNomUtilisateur where one is given.
        /// </summary>
        protected TmrProjetWeb Ouvrir(string aNomUtilisateur = null)
        {
            TmrProjetWeb projet = NouveauProjet();
            Assert.True(projet.ChargerUtilisateurList(true));
            if (aNomUtilisateur != null)
            {
                projet.mrUtilisateur = projet.mrUtilisateurList.GetByNom(aNomUtilisateur, null);
            }
            return projet;
        }

        /// <summary>Center loads the display masks once, before the user's project (LoadCurrentUser).</summary>
        protected static void ChargerMasques()
        {
            if (!mrMasque.Units.mrMasque.mrMasque_IsMasqueAffichageCharged)
            {
                new mrRangeWeb.TmrHelperWeb().ChargerMasqueAffichageWeb();
            }
        }

        /// <summary>Gives the model to every user through the distributed folder "Commercial".</summary>
        protected static void Diffuser(TmrProjetWeb aProjet, TmrModele aModele)
        {
            TmrDossierDiffuse dossier = new TmrDossierDiffuse(aProjet, aProjet.mrDossierDiffuseList);
            dossier.Nom = "Commercial";
            aProjet.mrDossierDiffuseList.Add(dossier);
            dossier.AjouterModele(aModele, true);
        }
    }

    /// <summary>
    /// A project folder whose connections reach one test database: the subclass gives the layer
    /// name (CoucheDBExpress) and the parameters.
    /// </summary>
    public abstract class ProjetBaseTestFolder : ProjetTestFolder
    {
        protected abstract string Couche { get; }

        protected abstract string Parametre { get; }

        private static string Reglage(string aNom, string aDefaut)
        {
            string valeur = Environment.GetEnvironmentVariable(aNom);
            return string.IsNullOrEmpty(valeur) ? aDefaut : valeur;
        }

        /// <summary>
        /// The parameters of the PostgreSQL server of the data-access tests (DEVART_PG_HOST,
        /// DEVART_PG_PORT, DEVART_PG_USER, DEVART_PG_PASSWORD, DEVART_PG_DATABASE), on the
        /// database aBase where one is given.
        /// </summary>
        protected static string ParametrePostgreSQL(string aBase = null)
        {
            return "Database=" + (aBase ?? Reglage("DEVART_PG_DATABASE", "devart_test"))
                + ",HostName=" + Reglage("DEVART_PG_HOST", "127.0.0.1") + ",Port=" + Reglage("DEVART_PG_PORT", "5432")
                + ",User_name=" + Reglage("DEVART_PG_USER", "devart_test") + ",Password=" + Reglage("DEVART_PG_PASSWORD", "devart_test");
        }

        /// <summary>A connection of the project through UniDAC, its .inf written by TmrConnexion.Sauver.</summary>
        protected TmrConnexion NouvelleConnexion(TmrProjetWeb aProjet, string aNom, string aParametre = null)
        {
            TmrConnexion connexion = new TmrConnexion(aProjet, aProjet.mrConnSourceList, aNom, Couche, "");
            aProjet.mrConnSourceList.Add(connexion);
            connexion.IsUniDAC = true;
            connexion.SyntaxeSQL = TmrConnexion.ClassSyntaxeSQLParDefaut(TmrConnexion.ConnexionClass.sharedInstance, Couche, "");
            connexion.ParametreCommaText = aParametre ?? Parametre;
            connexion.ReInitialiserConnection(false);
            connexion.Sauver();
            return connexion;
        }

        protected static void Executer(TmrConnexion aConnexion, string aSQL)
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
        /// Writes the project with the engine's writers for the user Admin (password admin):
        /// aContenu adds the connections and the model, which the folder "Commercial" gives to
        /// every user.
        /// </summary>
        protected void CreerProjet(Func<TmrProjetWeb, TmrModele> aContenu)
        {
            TmrProjetWeb projet = NouveauProjet();
            projet.mrUtilisateur = Ajouter(projet, "Admin", "admin");
            Diffuser(projet, aContenu(projet));
            Assert.True(projet.SauverDossierDiffuseList());
            projet.SauverUtilisateurList(null, false, false);
            projet.Liberer();
        }
    }
}
