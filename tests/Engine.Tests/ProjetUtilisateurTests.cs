using System;
using System.IO;
using mrConstante;
using mrLogin;
using mrProjetWeb;
using mrUtilisateur;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A project folder whose users file the engine writes itself, opened as Center opens it
    /// (MyProjet, Login.aspx): the page product, a network login, a TmrProjetWeb on the folder.
    /// </summary>
    public sealed class ProjetUtilisateurTests : IDisposable
    {
        private readonly string _Dossier;

        public ProjetUtilisateurTests()
        {
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pPage;
            _Dossier = Path.Combine(Path.GetTempPath(), "EngineTests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_Dossier);

            TmrProjetWeb projet = Ouvrir();
            Ajouter(projet, "Admin", "admin", false);
            Ajouter(projet, "Julie", "julie", true);
            Ajouter(projet, "Marc", "marc", false);
            projet.SauverUtilisateurList(null, false, false);
            projet.Liberer();
        }

        public void Dispose()
        {
            Directory.Delete(_Dossier, true);
        }

        private TmrProjetWeb Ouvrir()
        {
            TmrProjetWeb projet = new TmrProjetWeb(null, new TmrLogin(), null, string.Empty);
            projet.Nom = "Test";
            projet.CheminMySystem = _Dossier;
            return projet;
        }

        private static void Ajouter(TmrProjetWeb aProjet, string aNom, string aMotDePasse, bool aIsCenter)
        {
            TmrUtilisateur utilisateur = new TmrUtilisateur(aProjet, aProjet.mrUtilisateurList, null, aNom, false, aMotDePasse, "");
            aProjet.mrUtilisateurList.Add(utilisateur);
            utilisateur.IsCenter = aIsCenter;
        }

        [Fact]
        public void LoginReadsTheUsersTheEngineWrote()
        {
            Assert.True(File.Exists(_Dossier + "utilisateurs.sys"));
            TmrProjetWeb projet = Ouvrir();
            Assert.True(projet.ChargerUtilisateurList(true));
            TmrUtilisateurList utilisateurs = projet.mrUtilisateurList;
            Assert.Equal(3, utilisateurs.Count);

            TmrUtilisateur julie = utilisateurs.GetByNom("Julie", null);
            Assert.NotNull(julie);
            Assert.Null(utilisateurs.GetByNom("Inconnu", null));
            Assert.True(utilisateurs.IsPasswordValide(julie, "julie"));
            Assert.False(utilisateurs.IsPasswordValide(julie, "marc"));

            // The administrator has every right; the others have the Center right they were given.
            Assert.True(utilisateurs.GetByNom("Admin", null).IsCenter);
            Assert.True(julie.IsCenter);
            Assert.False(utilisateurs.GetByNom("Marc", null).IsCenter);
            projet.Liberer();
        }

        [Fact]
        public void ChangedPasswordIsTheOneThatPassesAfterSaving()
        {
            TmrProjetWeb projet = Ouvrir();
            projet.ChargerUtilisateurList(false);
            projet.mrUtilisateurList.GetByNom("Julie", null).ChangerMotDePasse("nouveau");
            projet.SauverUtilisateurList(null, false, false);
            projet.Liberer();

            projet = Ouvrir();
            projet.ChargerUtilisateurList(true);
            TmrUtilisateur julie = projet.mrUtilisateurList.GetByNom("Julie", null);
            Assert.True(projet.mrUtilisateurList.IsPasswordValide(julie, "nouveau"));
            Assert.False(projet.mrUtilisateurList.IsPasswordValide(julie, "julie"));
            Assert.True(projet.mrUtilisateurList.IsPasswordValide(projet.mrUtilisateurList.GetByNom("Marc", null), "marc"));
            Assert.True(julie.IsCenter);
            projet.Liberer();
        }
    }
}
