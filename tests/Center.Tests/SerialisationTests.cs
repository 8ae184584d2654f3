/*
 * Drives the administrator's licence page through SiteClient and checks three things: the texts of
 * its labels, which buttons appear in the HTML, and the contents of the Verrou.ini store. Every
 * test that changes the store reads it first and writes it back in a finally block, so later tests
 * find the file as before. AvecStore extends the store with a licence line and a lock section
 * before running its test body. Label reads the text that follows an element's opening tag, found
 * by the end of its id.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The licence page (Serialisation.aspx with its SerialisationControl), for the site's
    /// administrator, against the licence service's stand-in, which refuses everything. No valid
    /// key exists: where a job needs an active lock, the store is given an activation key that no
    /// check accepts (the lock counts as active, its key stays invalid), and is put back afterwards.
    /// </summary>
    public sealed class SerialisationTests
    {
        /// <summary>
        /// The same value serves two ways: it is written into the store as a lock's Cle, and it is
        /// typed into key fields. The tests expect it to be refused both times.
        /// </summary>
        private const string CleRefusee = "0123456789abcdefghij";

        /// <summary>
        /// The tests read and rewrite this file directly, so the site's folder given by
        /// LoginTests.Site() must be reachable from the test machine.
        /// </summary>
        private static readonly string Store = Path.Combine(LoginTests.Site(), "App_Data", "Verrou.ini");

        /// <summary>
        /// Logs in as the account s38108500 and opens the page; the caller owns the returned client
        /// and disposes it.
        /// </summary>
        private static SiteClient Page()
        {
            SiteClient client = LoginTests.Connecter("s38108500", "admin");
            client.Get("Serialisation.aspx");
            return client;
        }

        /// <summary>Runs aTest with the store as the log-in left it plus the licence and the key of the lock aVerrou, then puts it back.</summary>
        private static void AvecStore(string aLicence, string aVerrou, Action aTest)
        {
            // Opening and closing a page first brings the store to the state a log-in leaves
            // before it is captured in avant.
            using (Page())
            {
            }
            string avant = File.ReadAllText(Store);
            try
            {
                // Example: with aLicence "ABCDEFGHIJ" and aVerrou "c", every "[Verrou]" becomes
                // "[Verrou]\nLicence=ABCDEFGHIJ", and "\n[c]\nCle=0123456789abcdefghij\n" is
                // appended. A store without a [Verrou] header gets only the appended section.
                File.WriteAllText(Store, avant.Replace("[Verrou]", "[Verrou]\nLicence=" + aLicence) + "\n[" + aVerrou + "]\nCle=" + CleRefusee + "\n");
                aTest();
            }
            finally
            {
                // Runs even when the test body throws, so a failing test still leaves the store as
                // it was.
                File.WriteAllText(Store, avant);
            }
        }

        private static string Label(SiteClient aClient, string aId)
        {
            // Takes the text up to the first '<' after the opening tag whose id ends with "_" plus
            // aId. When nothing matches, the group's value is "", so absent labels compare as
            // empty.
            return Regex.Match(aClient.Html, "id=\"[^\"]*_" + aId + "\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void StateOfTheThreeLocksAndTheButtonsItAllows()
        {
            using (SiteClient client = Page())
            {
                foreach (string verrou in new[] { "s38098992", "s38099166", "s38099146" })
                {
                    // Each of the three labels must end with the evaluation text and a day count;
                    // InRange then bounds that count to 1..30.
                    Match jours = Regex.Match(Label(client, verrou), "s38099176 evaluation, (\\d+) days left$");
                    Assert.InRange(int.Parse(jours.Groups[1].Value), 1, 30);
                }
                Assert.StartsWith("Center", Label(client, "s38098992"));
                Assert.StartsWith("Named access", Label(client, "s38099146"));
                // Buttons are checked by the end of their name attribute: two must be offered and
                // two must be absent while no lock is active.
                Assert.Contains("$s38100695\"", client.Html);
                Assert.Contains("$s38100640\"", client.Html);
                Assert.DoesNotContain("s38100723", client.Html);
                Assert.DoesNotContain("s38100745", client.Html);
            }
            using (SiteClient client = LoginTests.Connecter("Julie", "julie"))
            {
                // SiteClient follows redirects, so Url is the final address: a non-administrator
                // is sent on to Login.aspx.
                client.Get("Serialisation.aspx");
                Assert.EndsWith("/Login.aspx", client.Url.AbsolutePath);
            }
            string avant = File.ReadAllText(Store);
            try
            {
                // Every Install date is moved 40 days back, past the 30 days bounded above, so the
                // next page should report the evaluation as over.
                File.WriteAllText(Store, Regex.Replace(avant, "Install=[0-9-]+", "Install=" + DateTime.Today.AddDays(-40).ToString("yyyy-MM-dd")));
                using (SiteClient client = Page())
                {
                    Assert.Equal("Floating accesss38099176 evaluation over", Label(client, "s38099166"));
                }
            }
            finally
            {
                File.WriteAllText(Store, avant);
            }
        }

        [Fact]
        public void RequestShowsTheEncryptedSerialNumberAndRefusesAWrongReactivationCode()
        {
            using (SiteClient client = Page())
            {
                // Captured before any post, so the final comparison proves that a refused code
                // leaves the store untouched.
                string avant = File.ReadAllText(Store);
                client.Post("s38100640");
                // The read-only field must hold exactly ten characters of digits and lowercase
                // letters.
                Assert.Matches("^[0-9a-z]{10}$", Regex.Match(client.Html, "value=\"([^\"]*)\" readonly=\"ReadOnly\" name=\"[^\"]*s38099681\"").Groups[1].Value);
                client.Post("s38100125", "s38098190", "abcdefghijk");
                Assert.Equal("The evaluation could not be reactivated.", Label(client, "s38099435"));
                Assert.Equal(avant, File.ReadAllText(Store));
            }
        }

        /// <summary>
        /// The licence's validation pattern is hidden: it reads as its key (s38099222), the only text it
        /// accepts. A real licence stops there; past it, the service is asked and refuses, and the error
        /// branch shows its (hidden) format.
        /// </summary>
        [Fact]
        public void OnlineActivationRefused()
        {
            using (SiteClient client = Page())
            {
                client.Post("s38100695");
                client.Post("s38100841", "s38099912", "ABCDEFGHIJ");
                // The first value fails the field's validator, which shows a red "*"; since
                // nothing is submitted, the message label stays empty.
                Assert.Contains("_s38099733\" style=\"color:Red;\">*", client.Html);
                Assert.Equal("", Label(client, "s38099435"));
                client.Post("s38100841", "s38099912", "s38099222", "s38099852", "s38099222");
                Assert.Equal("s38099380", Label(client, "s38099435"));
                Assert.DoesNotContain("Licence=", File.ReadAllText(Store));
            }
        }

        [Fact]
        public void ManualActivationRefusesAnInvalidKey()
        {
            using (SiteClient client = Page())
            {
                client.Post("s38100695");
                // The "ctl01$" prefix picks the first key row, because Nom throws unless exactly
                // one name ends with the given text.
                client.Post("s38100147", "s38099912", "ABCDEFGHIJ", "ctl01$s38100355", CleRefusee);
                Assert.Equal("s38098398", Label(client, "s38099435"));
                Assert.Contains("src=\"Controls/Templates/s38100389\"", client.Html);
                // After the refusal, the typed key is still in its field.
                Assert.Contains("value=\"" + CleRefusee + "\"", client.Html);
                Assert.DoesNotContain("Licence=", File.ReadAllText(Store));
            }
        }

        /// <summary>With the Center lock active, activation goes on to the access: key rows are added and removed, the profiles come from the service, which has none, and every key is refused.</summary>
        [Fact]
        public void AccessActivationKeyRowsProfilesAndRefusedKeys()
        {
            // Lock "c" gets the refused key, which makes the Center lock count as active so
            // activation moves on to the access.
            AvecStore("ABCDEFGHIJ", "c", () =>
            {
                using (SiteClient client = Page())
                {
                    Assert.Equal("Centers38099176 active", Label(client, "s38098992"));
                    client.Post("s38100695");
                    Assert.Equal("Floating and named access", Label(client, "s38099802"));
                    client.PostBack("s38099760");
                    client.PostBack("ctl02$s38099326");
                    client.PostBack("s38099760");
                    client.PostBack("s38100950");
                    Assert.DoesNotContain("<option", client.Html);
                    // Keys are posted to rows ctl01 and ctl02, so two "Invalid key." results are
                    // expected, one per row.
                    client.Post("s38100147", "ctl01$s38100355", CleRefusee, "ctl02$s38100355", "abcdefghij0123456789");
                    Assert.Equal(2, Regex.Matches(client.Html, "LibelleResultat_\\d\">Invalid key.<").Count);
                    Assert.Equal("s38098398", Label(client, "s38099435"));
                }
            });
        }

        [Fact]
        public void CenterDeactivatedOnlineWhateverTheServiceAnswers()
        {
            AvecStore("ABCDEFGHIJ", "c", () =>
            {
                using (SiteClient client = Page())
                {
                    client.Post("s38100723");
                    Assert.Contains("selected=\"selected\" value=\"", client.Html);
                    client.Post("s38100823");
                    Assert.Equal("Center deactivated.", Label(client, "s38099435"));
                    // Deactivation writes a DCle of twenty digits or lowercase letters into the
                    // store, even though the service refuses.
                    Assert.Matches("DCle=[0-9a-z]{20}", File.ReadAllText(Store));
                    // A fresh GET reloads the page state, which now shows evaluation again and no
                    // longer offers s38100723.
                    client.Get("Serialisation.aspx");
                    Assert.Contains("evaluation, ", Label(client, "s38098992"));
                    Assert.DoesNotContain("s38100723", client.Html);
                }
            });
        }

        [Fact]
        public void NamedLoginsSavedAndReadBack()
        {
            // An empty licence leaves the line "Licence=" with no value; lock "n" receives the
            // refused key.
            AvecStore("", "n", () =>
            {
                using (SiteClient client = Page())
                {
                    client.Post("s38100745");
                    Assert.Equal("At most 0 named logins.", Label(client, "s38099876"));
                    client.PostBack("s38099474", "", "ctl01$s38098263", "Julie");
                    client.PostBack("s38099474", "", "ctl02$s38098263", "Marc");
                    // Trace: rows are Julie (ctl01) and Marc (ctl02); removing ctl02 while Paul is
                    // typed in ctl03 leaves Julie and Paul. The reopened page must therefore show
                    // them at ctl01 and ctl02, with no ctl03.
                    client.PostBack("ctl02$s38099636", "", "ctl03$s38098263", "Paul");
                    client.Post("s38099522");
                    Assert.Contains("$s38099560\"", client.Html);
                }
                using (SiteClient client = Page())
                {
                    client.Post("s38100745");
                    Assert.Matches("value=\"Julie\" name=\"[^\"]*ctl01\\$s38098263\"", client.Html);
                    Assert.Matches("value=\"Paul\" name=\"[^\"]*ctl02\\$s38098263\"", client.Html);
                    Assert.DoesNotContain("ctl03$s38098263", client.Html);
                }
            });
        }
    }
}
