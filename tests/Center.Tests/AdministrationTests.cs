using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The administration home and the settings page (App_Data/Parametrage.xml), kept for the
    /// site's administrator. A test that changes the settings puts the file back.
    /// </summary>
    public sealed class AdministrationTests
    {
        private static readonly string Fichier = Path.Combine(LoginTests.Site(), "App_Data", "Parametrage.xml");

        private static SiteClient Parametres()
        {
            SiteClient client = LoginTests.Connecter("s38108500", "admin");
            client.Get("Param.aspx");
            return client;
        }

        [Fact]
        public void AdministrationHomeForTheAdministratorRefusedToAProjectUser()
        {
            using (SiteClient client = LoginTests.Connecter("s38108500", "admin"))
            {
                client.Get("Administration.aspx");
                Assert.Equal("Center Plus - Administration", Regex.Match(client.Html, "<title>\\s*(.*?)\\s*</title>").Groups[1].Value);
                Assert.Contains("<h2>Center Plus administration</h2>", client.Html);
                Assert.Contains("href=\"Param.aspx\"", client.Html);
                Assert.Contains("href=\"Serialisation.aspx\"", client.Html);
                Assert.DoesNotContain("divAdministrationMessage", client.Html);
                client.Get("Administration.aspx?s38109142=s38109148");
                Assert.Contains("id=\"ctl00_MainContent_divAdministrationMessage\"", client.Html);
            }
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                foreach (string page in new[] { "Administration.aspx", "Param.aspx" })
                {
                    client.Get(page);
                    Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
                }
            }
        }

        [Fact]
        public void SettingsChangeShowsOnTheLoginPage()
        {
            string avant = File.ReadAllText(Fichier);
            try
            {
                using (SiteClient client = Parametres())
                {
                    Assert.Contains("value=\"Demo\" name=\"ctl00$MainContent$SiteParamsControl$CustomTitle\"", client.Html);
                    client.Post("Enregistrer", "CustomTitle", "Essai", "IsAfficherListeProjet", null);
                    client.Get("Login.aspx");
                    Assert.Contains("<div class=\"custom_title\">Essai</div>", client.Html);
                    Assert.DoesNotContain("listProjet", client.Html);
                    Assert.Contains("tbProjetName", client.Html);
                }
            }
            finally
            {
                File.WriteAllText(Fichier, avant);
            }
        }

        /// <summary>The file keeps the folder as it was given, not the path of this machine.</summary>
        [Fact]
        public void ProjectAddedAndRemoved()
        {
            string avant = File.ReadAllText(Fichier);
            try
            {
                using (SiteClient client = Parametres())
                {
                    client.Post("Ajouter", "nomProjet", "Essai", "dossierProjet", "App_Data/Demo");
                    Assert.Contains("<Projet Nom=\"Demo\" MySystem=\"App_Data/Demo/\" />", File.ReadAllText(Fichier));
                    Assert.Contains("<Projet Nom=\"Essai\" MySystem=\"App_Data/Demo\" />", File.ReadAllText(Fichier));
                    client.Post("Supprimer", "listeProjets", "Essai");
                    Assert.DoesNotContain("Essai", File.ReadAllText(Fichier));
                    client.Get("Login.aspx");
                    Assert.DoesNotContain("Essai", client.Html);
                }
            }
            finally
            {
                File.WriteAllText(Fichier, avant);
            }
        }

        [Fact]
        public void AdministratorPasswordChanged()
        {
            string avant = File.ReadAllText(Fichier);
            try
            {
                using (SiteClient client = Parametres())
                {
                    client.Post("Enregistrer", "motDePasse", "neuf", "confirmation", "neuf");
                }
                Assert.Contains("<Password>dc0b8b59edda83d91fc78bce5aa76cc8</Password>", File.ReadAllText(Fichier));
                using (SiteClient client = LoginTests.Connecter("s38108500", "admin"))
                {
                    Assert.Null(LoginTests.Cookie(client, ".ASPXAUTH"));
                }
                using (SiteClient client = LoginTests.Connecter("s38108500", "neuf"))
                {
                    client.Get("Param.aspx");
                    client.Post("Enregistrer", "motDePasse", "admin", "confirmation", "admin");
                }
                using (SiteClient client = LoginTests.Connecter("s38108500", "admin"))
                {
                    Assert.NotNull(LoginTests.Cookie(client, ".ASPXAUTH"));
                }
            }
            finally
            {
                File.WriteAllText(Fichier, avant);
            }
        }

        [Fact]
        public void RefusedSettings()
        {
            string avant = File.ReadAllText(Fichier);
            try
            {
                using (SiteClient client = Parametres())
                {
                    client.Post("Ajouter", "nomProjet", "Essai", "dossierProjet", "App_Data/Nulle");
                    Assert.Contains("This folder does not exist.</span>", client.Html);
                    client.Post("Ajouter", "nomProjet", "", "dossierProjet", "App_Data/Demo");
                    Assert.Contains("A name is needed.</span>", client.Html);
                    client.Post("Enregistrer", "motDePasse", "neuf", "confirmation", "autre");
                    Assert.Contains("The two passwords differ.</span>", client.Html);
                    client.Post("Enregistrer", "MenuBackGroundHoverColor", "");
                    Assert.Contains("A colour is needed.</span>", client.Html);
                    Assert.Equal(avant, File.ReadAllText(Fichier));
                }
            }
            finally
            {
                File.WriteAllText(Fichier, avant);
            }
        }
    }
}
