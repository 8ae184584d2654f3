/*
 * Checks the users file the engine writes: before each test the constructor writes Admin, Julie
 * and Marc, then one test reopens the folder and checks names, passwords and the Center right,
 * while the other changes Julie's password, saves, reopens and checks which passwords pass.
 */
using System.IO;
using mrProjetWeb;
using mrUtilisateur;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// A project folder whose users file the engine writes itself, opened as Center opens it.
    /// </summary>
    public sealed class ProjetUtilisateurTests : ProjetTestFolder
    {
        public ProjetUtilisateurTests()
        {
            // xUnit builds a new instance for each test, so each test gets its own temporary
            // folder holding these three users.
            EcrireUtilisateurs();
        }

        [Fact]
        public void LoginReadsTheUsersTheEngineWrote()
        {
            Assert.True(File.Exists(_Dossier + "utilisateurs.sys"));
            TmrProjetWeb projet = Ouvrir();
            TmrUtilisateurList utilisateurs = projet.mrUtilisateurList;
            // Exactly the three users EcrireUtilisateurs wrote: loading adds none.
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
            TmrProjetWeb projet = NouveauProjet();
            projet.ChargerUtilisateurList(false);
            projet.mrUtilisateurList.GetByNom("Julie", null).ChangerMotDePasse("nouveau");
            projet.SauverUtilisateurList(null, false, false);
            // Freed before reopening, so the checks below read the saved file rather than this
            // project in memory.
            projet.Liberer();

            projet = Ouvrir();
            TmrUtilisateur julie = projet.mrUtilisateurList.GetByNom("Julie", null);
            Assert.True(projet.mrUtilisateurList.IsPasswordValide(julie, "nouveau"));
            Assert.False(projet.mrUtilisateurList.IsPasswordValide(julie, "julie"));
            // Marc's password still passes, so the save keeps the other users unchanged.
            Assert.True(projet.mrUtilisateurList.IsPasswordValide(projet.mrUtilisateurList.GetByNom("Marc", null), "marc"));
            // Julie's Center right survives the rewrite of the file.
            Assert.True(julie.IsCenter);
            projet.Liberer();
        }
    }
}
