using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The log-in page, the master page and log-out, against the running site with its sample
    /// project Demo (users Julie/julie with the Center right, Marc/marc without it) and its
    /// administrator (s38108500/admin).
    /// </summary>
    public sealed class LoginTests
    {
        internal static SiteClient Connecter(string aUtilisateur, string aMotDePasse, bool aSeSouvenir = false)
        {
            SiteClient client = new SiteClient();
            client.Get("Login.aspx");
            client.Post("LoginButton", "UserName", aUtilisateur, "Password", aMotDePasse, "listProjet", "Demo",
                "RememberMe", aSeSouvenir ? "on" : null);
            return client;
        }

        internal static Cookie Cookie(SiteClient aClient, string aNom)
        {
            return aClient.Cookies.GetCookies(SiteClient.Site).Cast<Cookie>().FirstOrDefault(c => c.Name == aNom);
        }

        [Fact]
        public void LoginPageShowsTheFormTheProjectsAndTheSessionExpiredMessages()
        {
            using (SiteClient client = new SiteClient())
            {
                client.Get("Login.aspx");
                Assert.Contains("<option value=\"Demo\">Demo</option>", client.Html);
                Assert.Contains("Your session has expired.", client.Get("Login.aspx?NotLogged"));
                Assert.Contains("Your session on the project Demo has expired.", client.Get("Login.aspx?CodeProjet=Demo"));
            }
        }

        [Fact]
        public void MasterPageShowsTheEvaluationBannerTheLogoAndTheTitle()
        {
            using (SiteClient client = new SiteClient())
            {
                client.Get("Login.aspx");
                Match jours = Regex.Match(client.Html, "Days left : (\\d+)");
                Assert.True(jours.Success);
                Assert.InRange(int.Parse(jours.Groups[1].Value), 1, 30);
                Assert.Contains("src=\"RessourcesCommunes/Logo.png\"", client.Html);
                Assert.Contains("<div class=\"custom_title\">Demo</div>", client.Html);
            }
        }

        [Fact]
        public void AboutBoxShowsTheProductItsVersionAndCopyright()
        {
            using (SiteClient client = new SiteClient())
            {
                client.Get("Login.aspx");
                Assert.Contains("id=\"ctl00_pnAPropos\" class=\"popup\" style=\"display:none;\"", client.Html);
                client.PostBack("lkbAPropos");
                Assert.Contains("id=\"ctl00_pnAPropos\" class=\"popup\">", client.Html);
                Assert.Contains("<span id=\"ctl00_lbVersion\">1.0.0.0 Contenu 7.0.2.1", client.Html);
                Assert.Contains("Copyright © Center", client.Html);
            }
        }

        [Fact]
        public void LanguageSwitchGivesTheFrenchTexts()
        {
            using (SiteClient client = new SiteClient())
            {
                client.Get("Login.aspx");
                Assert.Contains("Evaluation version.", client.Html);
                client.PostBack("ListView_Langues$ctl01$Langue");
                Assert.Contains("Version d'évaluation.", client.Html);
                Assert.Contains("id=\"ctl00_Image_LangueCourante\" src=\"../Nat_Interface/images/flags/FR.gif\"", client.Html);
            }
        }

        [Fact]
        public void ProjectUserLogsInAndOut()
        {
            using (SiteClient client = Connecter("Julie", "julie"))
            {
                Assert.EndsWith("/Default.aspx", client.Url.AbsolutePath);
                Assert.NotNull(Cookie(client, ".ASPXAUTH"));
                client.Get("Login.aspx");
                Assert.Contains("Julie", client.Html);
                client.PostBack("HeadLoginStatus$ctl00");
                Assert.Null(Cookie(client, ".ASPXAUTH"));
                Assert.DoesNotContain("Julie", client.Html);
            }
        }

        /// <summary>
        /// A new session (only the log-in cookie kept): with "remember me" the portal rebuilds the
        /// project from the project cookie; without it the user is sent to the log-in page, told the
        /// session expired. Log-out deletes the project cookie.
        /// </summary>
        [Fact]
        public void LostSessionIsRebuiltFromTheRememberedProjectOrSentToLogIn()
        {
            foreach (bool seSouvenir in new[] { true, false })
            {
                using (SiteClient client = Connecter("Julie", "julie", seSouvenir))
                using (SiteClient nouvelle = new SiteClient())
                {
                    Cookie projet = Cookie(client, "s38103226");
                    Assert.Equal(seSouvenir, projet != null);
                    nouvelle.Cookies.Add(SiteClient.Site, Cookie(client, ".ASPXAUTH"));
                    if (seSouvenir)
                    {
                        Assert.True(Cookie(client, ".ASPXAUTH").Expires > DateTime.Now);
                        nouvelle.Cookies.Add(SiteClient.Site, projet);
                        nouvelle.Get("Default.aspx");
                        Assert.Contains(">Ventes</a>", nouvelle.Html);
                        client.Get("Login.aspx");
                        client.PostBack("HeadLoginStatus$ctl00");
                        Assert.Null(Cookie(client, "s38103226"));
                    }
                    else
                    {
                        nouvelle.Get("Default.aspx");
                        Assert.EndsWith("/Login.aspx", nouvelle.Url.AbsolutePath);
                        Assert.Contains("Your session has expired.", nouvelle.Html);
                    }
                }
            }
        }

        [Fact]
        public void AdministratorLogsInWithTheSettingsPassword()
        {
            using (SiteClient client = Connecter("s38108500", "admin"))
            {
                Assert.NotNull(Cookie(client, ".ASPXAUTH"));
            }
        }

        /// <summary>The site's folder, beside the tests in the repository.</summary>
        internal static string Site([CallerFilePath] string aFichierSource = "")
        {
            return Path.Combine(Path.GetDirectoryName(aFichierSource), "..", "..", "001_Center", "src", "Center");
        }

        /// <summary>
        /// The licence store made to say the evaluation began 40 days ago (it lasts 30): only the
        /// administrator still logs in. The store is put back afterwards.
        /// </summary>
        [Fact]
        public void EvaluationOverLetsOnlyTheAdministratorIn()
        {
            using (SiteClient client = Connecter("s38108500", "admin"))
            {
            }
            string store = Path.Combine(Site(), "App_Data", "Verrou.ini");
            string avant = File.ReadAllText(store);
            try
            {
                File.WriteAllText(store, Regex.Replace(avant, "Install=[0-9-]+", "Install=" + DateTime.Today.AddDays(-40).ToString("yyyy-MM-dd")));
                using (SiteClient client = Connecter("Julie", "julie"))
                {
                    Assert.Null(Cookie(client, ".ASPXAUTH"));
                    Assert.Contains("The evaluation period is over: only the administrator can log in.", client.Html);
                }
                using (SiteClient client = Connecter("s38108500", "admin"))
                {
                    Assert.NotNull(Cookie(client, ".ASPXAUTH"));
                }
            }
            finally
            {
                File.WriteAllText(store, avant);
            }
        }

        [Fact]
        public void RefusedLogins()
        {
            foreach (string[] refus in new[] { new[] { "Julie", "wrong" }, new[] { "Nobody", "julie" }, new[] { "s38108500", "wrong" } })
            {
                using (SiteClient client = Connecter(refus[0], refus[1]))
                {
                    Assert.Null(Cookie(client, ".ASPXAUTH"));
                    Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
                }
            }
            using (SiteClient client = Connecter("Marc", "marc"))
            {
                Assert.Null(Cookie(client, ".ASPXAUTH"));
                Assert.Contains("This user has no access to the portal.", client.Html);
            }
        }
    }
}
