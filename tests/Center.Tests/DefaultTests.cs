using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The portal (Default.aspx) as Julie of the sample project sees it: her reportings, her
    /// distributed folder Commercial, her tags and her password. Tag files are the site's own
    /// (Sources and AppSettings): the user's tags and publication tags beside her folder, a folder's
    /// tags in the folder; the tests remove those they make.
    /// </summary>
    public sealed class DefaultTests
    {
        private static readonly string Julie = Path.Combine(LoginTests.Site(), "Diffusion", "demo", "julie");
        private static readonly string FichierTags = Julie + "s38108562";
        private static readonly string FichierPublications = Julie + "s38108604";
        private static readonly string Commercial = Path.Combine(Julie, "Fichiers", "Commercial");

        /// <summary>The __doPostBack target of the link showing aTexte whose target holds aPartie.</summary>
        private static string Cible(SiteClient aClient, string aTexte, string aPartie)
        {
            return Regex.Matches(aClient.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\"[^>]*>" + Regex.Escape(aTexte) + "</a>")
                .Cast<Match>().Select(m => m.Groups[1].Value).Single(c => c.Contains(aPartie));
        }

        private static void Nettoyer()
        {
            File.Delete(FichierTags);
            File.Delete(FichierPublications);
            File.Delete(Path.Combine(Commercial, "s38108562"));
        }

        [Fact]
        public void PortalListsTheReportingsTheFoldersAndTheirFilesAndSearchesByName()
        {
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                Assert.Contains(">My profile</a>", client.Html);
                Assert.Contains(">Reportingss38108441Page</a>", client.Html);
                Assert.Contains(">Distributions38108441Center</a>", client.Html);
                Assert.Matches("lvReportings\\$ctl\\d+\\$s38108325&#39;,&#39;&#39;\\)\">Ventes</a>", client.Html);
                Assert.Contains("Commercial", client.Html);
                Assert.Contains("href=\"Diffusion/demo/julie/Fichiers/Commercial/Tarifs.txt\">Tarifs.txt</a>", client.Html);
                Assert.Contains(">Catalogue.txt</a>", client.Html);
                Assert.Contains("#ctl00_MainContent_panListeTag a:hover{background-color:#C0D8F0}", client.Html);

                client.Post("Button1", "tbRecherche", "VEN");
                Assert.Contains(">Ventes</a>", client.Html);
                client.Post("Button1", "tbRecherche", "ventes nord");
                Assert.DoesNotContain(">Ventes</a>", client.Html);
            }
        }

        /// <summary>
        /// Admin, the project's administrator, has every right by the engine's rule and no
        /// distribution folder: the portal opens with its distribution tab empty.
        /// </summary>
        [Fact]
        public void AUserWithoutADistributionFolderReachesThePortal()
        {
            using (SiteClient client = LoginTests.Connecter("Admin", "admin"))
            {
                Assert.EndsWith("/Default.aspx", client.Url.AbsolutePath);
                Assert.Contains(">Distributions38108441Center</a>", client.Html);
                Assert.DoesNotContain("panEnteteDossier", client.Html);
            }
        }

        [Fact]
        public void DescriptionShowsAndOpeningAReportingGoesToItsViewer()
        {
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                Assert.DoesNotContain("Ventes par région", client.Html);
                client.PostBack(Cible(client, "Ventes", "lvReportings").Replace("s38108325", "lkbDescription"));
                Assert.Contains("Ventes par région", client.Html);
                client.PostBack("lkbCloseDescription");
                Assert.DoesNotContain("Ventes par région", client.Html);

                client.PostBack(Cible(client, "Ventes", "lvReportings"));
                Assert.Equal("/Reporting.aspx?Nom=Ventes", client.Url.PathAndQuery);
            }
        }

        [Fact]
        public void DeletingADocumentThenItsFolder()
        {
            string dossier = Path.Combine(Julie, "Fichiers", "Essai");
            Directory.CreateDirectory(dossier);
            File.WriteAllText(Path.Combine(dossier, "Note.txt"), "note");
            File.WriteAllText(Path.Combine(dossier, "Autre.txt"), "autre");
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    client.Post(Regex.Match(client.Html, ">Note.txt</a>\\s*<input type=\"image\" name=\"([^\"]+)\"").Groups[1].Value);
                    Assert.False(File.Exists(Path.Combine(dossier, "Note.txt")));
                    Assert.Contains(">Autre.txt</a>", client.Html);
                    Assert.DoesNotContain(">Note.txt</a>", client.Html);

                    client.Post(Regex.Match(client.Html, "Essai\\s*<input type=\"image\" name=\"([^\"]+)\"").Groups[1].Value);
                    Assert.False(Directory.Exists(dossier));
                    Assert.DoesNotContain(">Autre.txt</a>", client.Html);
                    Assert.Contains(">Tarifs.txt</a>", client.Html);
                }
            }
            finally
            {
                if (Directory.Exists(dossier))
                    Directory.Delete(dossier, true);
            }
        }

        private static string Tags(params string[] aTags)
        {
            return "<Tags>" + string.Concat(aTags.Select((nom, i) => "<Tag><s38108975>" + (2 * i + 1) + "</s38108975><s38108287>" + nom
                + "</s38108287><s38108361>navy</s38108361><s38108387>white</s38108387></Tag>")) + "</Tags>";
        }

        private static XElement Tag(string aNom)
        {
            return XElement.Load(FichierTags).Elements().SingleOrDefault(t => (string)t.Element("s38108287") == aNom);
        }

        [Fact]
        public void TagsAreAddedWithTheSmallestFreeIdEditedAndDeleted()
        {
            File.WriteAllText(FichierTags, Tags("A", "C"));
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    Assert.Contains("id=\"ctl00_MainContent_panAjouterTag\" class=\"popup\" style=\"display:none;\"", client.Html);
                    client.PostBack("lkbAjouterTagLocal");
                    Assert.Contains("id=\"ctl00_MainContent_panAjouterTag\" class=\"popup\">", client.Html);
                    client.Post("btAjouterTag", "tbNomTag", "B", "hfCouleurTag", "blue", "hfCouleurTexteTag", "white");
                    Assert.Equal("2", (string)Tag("B").Element("s38108975"));
                    Assert.Contains("style=\"background-color:blue;color:white\">B</a>", client.Html);

                    client.PostBack(Cible(client, "B", "lvTagLocal").Replace("lkbTag", "lkbModifierTag"));
                    Assert.Contains("value=\"B\" name=\"ctl00$MainContent$tbNomTag\"", client.Html);
                    client.Post("btModifierTag", "tbNomTag", "B2");
                    Assert.Equal("2", (string)Tag("B2").Element("s38108975"));
                    Assert.Contains(">B2</a>", client.Html);

                    // A publications file without the publications element does not stop the deletion.
                    File.WriteAllText(FichierPublications, "<Publications />");
                    client.PostBack(Cible(client, "B2", "lvTagLocal").Replace("lkbTag", "s38108260"));
                    Assert.Null(Tag("B2"));
                    Assert.NotNull(Tag("C"));
                    Assert.DoesNotContain(">B2</a>", client.Html);
                }
            }
            finally
            {
                Nettoyer();
            }
        }

        [Fact]
        public void ATagAppliedToTheCheckedRowsOfEachTabFiltersThemTillTheFilterIsCleared()
        {
            File.WriteAllText(FichierTags, Tags("Urgent", "Autre"));
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    string ventes = Cible(client, "Ventes", "lvReportings");
                    client.PostBack(Cible(client, "Urgent", "ListeTagCombo"), "", ventes.Replace("s38108325", "s38108292"), "on");
                    Assert.Matches(">Ventes</a>(?:(?!</li>).)*>Urgent</span>", client.Html.Replace("\n", ""));

                    client.PostBack("tcPrincipal", "1");
                    string dossier = Regex.Match(client.Html, "name=\"([^\"]*lvDiffusion\\$ctl\\d+\\$s38108292)\"").Groups[1].Value;
                    client.PostBack(Cible(client, "Urgent", "ListeTagCombo"), "", dossier, "on");
                    client.PostBack(Cible(client, "Urgent", "ListeTagCombo"), "", dossier, "on");
                    Assert.Single(XElement.Load(Path.Combine(Commercial, "s38108562")).Elements());
                    Assert.Matches("Commercial\\s*<span class=\"tag\"[^>]*>Urgent</span>", client.Html);

                    client.PostBack(Cible(client, "Autre", "lvTagLocal"));
                    Assert.DoesNotContain(">Ventes</a>", client.Html);
                    Assert.DoesNotContain("Commercial", client.Html);
                    client.PostBack(Cible(client, "Urgent", "lvTagLocal"));
                    Assert.Contains(">Ventes</a>", client.Html);
                    Assert.Contains("Commercial", client.Html);
                    client.PostBack("lkbTousDocument");
                    client.Post("Button1", "tbRecherche", "zzz");
                    Assert.DoesNotContain(">Ventes</a>", client.Html);
                    client.PostBack("lkbTousDocument");
                    Assert.Contains(">Ventes</a>", client.Html);

                    client.PostBack(Cible(client, "Urgent", "lvTagLocal").Replace("lkbTag", "s38108260"));
                    Assert.DoesNotContain(">1<", File.ReadAllText(Path.Combine(Commercial, "s38108562")));
                    Assert.DoesNotContain(">1<", File.ReadAllText(FichierPublications));
                    Assert.DoesNotContain(">Urgent</span>", client.Html);
                }
            }
            finally
            {
                Nettoyer();
            }
        }

        [Fact]
        public void PasswordChangeIsSavedAndTheNewOneLogsIn()
        {
            string utilisateurs = Path.Combine(LoginTests.Site(), "App_Data", "Demo", "utilisateurs.sys");
            byte[] avant = File.ReadAllBytes(utilisateurs);
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    Assert.DoesNotContain("ChangePasswordPushButton", client.Html);
                    client.PostBack("lkbMonProfil");
                    client.Post("ChangePasswordPushButton", "CurrentPassword", "julie", "NewPassword", "nouveau", "ConfirmNewPassword", "nouveau");
                    Assert.Contains("Your password has been changed.", client.Html);
                }
                Assert.NotEqual(avant, File.ReadAllBytes(utilisateurs));
                using (SiteClient client = LoginTests.Connecter("Julie", "nouveau"))
                {
                    Assert.NotNull(LoginTests.Cookie(client, ".ASPXAUTH"));
                }
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    Assert.Null(LoginTests.Cookie(client, ".ASPXAUTH"));
                }
            }
            finally
            {
                File.WriteAllBytes(utilisateurs, avant);
            }
        }

        [Fact]
        public void RefusedTagNamesAndPasswords()
        {
            File.WriteAllText(FichierTags, Tags("A"));
            string utilisateurs = Path.Combine(LoginTests.Site(), "App_Data", "Demo", "utilisateurs.sys");
            byte[] avant = File.ReadAllBytes(utilisateurs);
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    client.PostBack("lkbAjouterTagLocal");
                    client.Post("btAjouterTag", "tbNomTag", "A");
                    Assert.Contains("This tag name is already used.", client.Html);
                    client.Post("btAjouterTag", "tbNomTag", "");
                    Assert.Contains("The tag needs a name.", client.Html);
                    Assert.Single(XElement.Load(FichierTags).Elements());

                    client.PostBack("lkbMonProfil");
                    client.Post("ChangePasswordPushButton", "CurrentPassword", "faux", "NewPassword", "nouveau", "ConfirmNewPassword", "nouveau");
                    Assert.Contains("The current password is wrong.", client.Html);
                    client.Post("ChangePasswordPushButton", "CurrentPassword", "julie", "NewPassword", "julie", "ConfirmNewPassword", "julie");
                    Assert.Contains("The new password must differ from the current one.", client.Html);
                    Assert.Equal(avant, File.ReadAllBytes(utilisateurs));
                }
            }
            finally
            {
                File.WriteAllBytes(utilisateurs, avant);
                Nettoyer();
            }
        }

        [Fact]
        public void PanelStatesGoToTheirCookieAndAnEmptyTabIsHiddenByTheSettings()
        {
            string parametrage = Path.Combine(LoginTests.Site(), "App_Data", "Parametrage.xml");
            string avant = File.ReadAllText(parametrage);
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    client.Post("Button1", "s38108417_ClientState", "true");
                    Assert.Matches("s38108417\\w*s38108638true$", LoginTests.Cookie(client, "s38108614").Value);

                    File.WriteAllText(parametrage, avant.Replace("<IsAfficherDiffusionVide>true", "<IsAfficherDiffusionVide>false"));
                    client.Post("Button1", "tbSelectTag", "99");
                    Assert.DoesNotContain(">Distributions38108441Center</a>", client.Html);
                    Assert.Contains(">Reportingss38108441Page</a>", client.Html);
                }
            }
            finally
            {
                File.WriteAllText(parametrage, avant);
            }
        }

        [Fact]
        public void ReloadingShowsAReportingAddedToTheProject()
        {
            string reportings = Path.Combine(LoginTests.Site(), "App_Data", "Demo", "Reporting");
            try
            {
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    File.Copy(Path.Combine(reportings, "Ventes.rep"), Path.Combine(reportings, "Achats.rep"));
                    client.Get("Default.aspx");
                    Assert.DoesNotContain(">Achats</a>", client.Html);
                    client.PostBack("MajProjet");
                    Assert.Contains(">Achats</a>", client.Html);
                    Assert.True(client.Html.IndexOf(">Achats</a>") < client.Html.IndexOf(">Ventes</a>"));
                }
            }
            finally
            {
                File.Delete(Path.Combine(reportings, "Achats.rep"));
            }
        }
    }
}
