using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The viewer page (Reporting.aspx?Nom=...) as Julie opens the sample reportings: Ventes (a
    /// cross table Region × Annee of the sums of Montant from 2020 on, and a listing) and Zoom (a
    /// master table of the sums by region, whose detail lists the sales by year). The first load
    /// shows the reports empty and posts itself back; the postback fills them.
    /// </summary>
    public sealed class ReportingTests
    {
        /// <summary>The rows of a report's grids, each as its cells' texts joined by "|".</summary>
        private static string[] Lignes(string aHtml, string aReport)
        {
            string report = Regex.Match(aHtml, "<div id=\"[^\"]*s38107227" + aReport + "\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
            return Regex.Matches(report, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(tr => string.Join("|", Regex.Matches(tr.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(td => HttpUtility.HtmlDecode(Regex.Replace(td.Groups[1].Value, "<[^>]*>", "").Trim()))))
                .ToArray();
        }

        [Fact]
        public void ReportingOpensWithItsPagesAndTheSumsOfTheSampleRows()
        {
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                client.Get("Reporting.aspx?Nom=Ventes");
                Assert.Equal(new[] { "|", "|" }, Lignes(client.Html, "Tableau"));
                client.Post(null);
                Assert.Contains("<h2>Condition</h2>", client.Html);
                Assert.Contains("<h2>Synthese</h2>", client.Html);
                Assert.Contains("<td rowspan=\"1\" colspan=\"2\" style=\"width:120px\">", client.Html);
                Assert.Equal(new[]
                {
                    "|2022|2021",
                    "Est|70|",
                    "Nord|200|150",
                    "Sud|425|300",
                }, Lignes(client.Html, "Tableau"));
                Assert.Equal(new[] { "Region|Montant", "Nord|100", "Nord|50", "Nord|200", "Sud|300", "Sud|400", "Sud|25", "Est|70" }, Lignes(client.Html, "Liste"));
                Assert.Contains("class=\"Tableau_rnpIndicValeur Tableau_fMONTANT_2_IN0\"", client.Html);
                Assert.Matches(@"\.Tableau_rnpIndicValeur\{\s*background-color:#FFFFFF;\s*font-family:Arial;\s*font-size:8pt;\s*color:#000000;\s*white-space: pre;\s*text-align:left;\s*vertical-align:top;", client.Html);
            }
        }

        [Fact]
        public void ChoosingARowOfTheMasterShowsItsDetailByBreak()
        {
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                client.Get("Reporting.aspx?Nom=Zoom");
                client.Post(null);
                Assert.Equal(new[] { "Est|70", "Nord|350", "Sud|725", "|1145" }, Lignes(client.Html, "Regions"));
                Assert.Equal(new[] { "Annee", "_Empty_", "Region|Montant" }, Lignes(client.Html, "Lignes"));
                client.Post(null, "Zoom", "Regions,Nord,350");
                Assert.Equal(new[] { "Annee", "2021", "Region|Montant", "Nord|100", "Nord|50", "Annee", "2022", "Region|Montant", "Nord|200" }, Lignes(client.Html, "Lignes"));
                Assert.Equal(new[] { "Est|70", "Nord|350", "Sud|725", "|1145" }, Lignes(client.Html, "Regions"));
                client.Post(null, "Zoom", HttpUtility.HtmlDecode(Regex.Match(client.Html, "name=\"Zoom\" value=\"([^\"]*)\">1145<").Groups[1].Value));
                Assert.Equal(HttpStatusCode.OK, client.Status);
                Assert.Equal(new[] { "Annee", "2021", "Region|Montant", "Sud|300", "Nord|100", "Nord|50", "Annee", "2022", "Region|Montant", "Sud|400", "Nord|200", "Est|70", "Sud|25" }, Lignes(client.Html, "Lignes"));
            }
        }

        /// <summary>
        /// A name that no reporting has and a reporting addressed to someone else are refused with
        /// a message; a reporting whose report names a model that does not exist shows its load
        /// error (the engine's texts are not in the repository: the message is its line breaks).
        /// </summary>
        [Fact]
        public void UnknownOrForeignReportingsAreRefusedAndALoadErrorIsShown()
        {
            string dossier = Path.Combine(LoginTests.Site(), "App_Data", "Demo", "Reporting");
            string ventes = File.ReadAllText(Path.Combine(dossier, "Ventes.rep"));
            try
            {
                File.WriteAllText(Path.Combine(dossier, "Autre.rep"), ventes.Replace("<Destinataire>Julie</Destinataire>", "<Destinataire>Admin</Destinataire>"));
                File.WriteAllText(Path.Combine(dossier, "Erreur.rep"), ventes.Replace("Modele=Base/Ventes", "Modele=Base/Inconnu"));
                using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
                {
                    foreach (string nom in new[] { "Inconnu", "Autre" })
                    {
                        client.Get("Reporting.aspx?Nom=" + nom);
                        Assert.Equal(HttpStatusCode.OK, client.Status);
                        Assert.Contains("<p class=\"erreur\">This reporting does not exist or is not addressed to you.</p>", client.Html);
                    }
                    client.Get("Reporting.aspx?Nom=Erreur");
                    Assert.Equal(HttpStatusCode.OK, client.Status);
                    Assert.Matches("<p class=\"erreur\">\\s+</p>", client.Html);
                    Assert.DoesNotContain("<h1>", client.Html);
                }
            }
            finally
            {
                File.Delete(Path.Combine(dossier, "Autre.rep"));
                File.Delete(Path.Combine(dossier, "Erreur.rep"));
            }
        }
    }
}
