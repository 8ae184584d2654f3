using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

namespace Center.Tests
{
    /// <summary>
    /// A browser for the tests: keeps its cookies, GETs a page, and posts the page's form back with
    /// its fields as the page gave them (hidden state included), the fields the test sets and the
    /// button it presses. Fields and buttons are named by the end of their name, as the pages give
    /// their controls' ids.
    /// </summary>
    public sealed class SiteClient : IDisposable
    {
        public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("CENTER_URL") ?? "http://127.0.0.1:8080/");

        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient _client;

        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public HttpStatusCode Status { get; private set; }

        public SiteClient()
        {
            _client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true });
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Site, path)));
        }

        /// <summary>
        /// Posts the current page's form: its fields, then aChamps (name end, value; a null value
        /// leaves the field out, as an unchecked box), then the button.
        /// </summary>
        public string Post(string aBouton, params string[] aChamps)
        {
            Dictionary<string, string> champs = Champs();
            for (int i = 0; i < aChamps.Length; i += 2)
            {
                champs.Remove(Nom(aChamps[i]));
                if (aChamps[i + 1] != null)
                {
                    champs[Nom(aChamps[i])] = aChamps[i + 1];
                }
            }
            if (aBouton != null && Regex.IsMatch(Html, "<input type=\"image\" name=\"" + Regex.Escape(Nom(aBouton)) + "\""))
            {
                // An image button sends the point clicked, as name.x and name.y.
                champs[Nom(aBouton) + ".x"] = "1";
                champs[Nom(aBouton) + ".y"] = "1";
            }
            else if (aBouton != null)
            {
                champs[Nom(aBouton)] = Valeur(Nom(aBouton)) ?? "";
            }
            Match form = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            var requete = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, HttpUtility.HtmlDecode(form.Groups[1].Value)));
            requete.Content = new FormUrlEncodedContent(champs);
            return Send(requete);
        }

        /// <summary>Posts back the event of a link (its __doPostBack target and argument).</summary>
        public string PostBack(string aCible, string aArgument = "", params string[] aChamps)
        {
            string cible = Regex.Match(Html, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(aCible) + ")&#39;").Groups[1].Value;
            return Post(null, new[] { "__EVENTTARGET", cible, "__EVENTARGUMENT", aArgument }.Concat(aChamps).ToArray());
        }

        /// <summary>The full name of the one field or button whose name ends with aFin.</summary>
        public string Nom(string aFin)
        {
            if (aFin.StartsWith("__"))
            {
                return aFin;
            }
            string[] noms = Regex.Matches(Html, "name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value)
                .Where(n => n == aFin || n.EndsWith("$" + aFin)).Distinct().ToArray();
            if (noms.Length != 1)
            {
                throw new InvalidOperationException(noms.Length + " fields end with " + aFin);
            }
            return noms[0];
        }

        private string Valeur(string aNom)
        {
            Match input = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(aNom) + "\"[^>]*>");
            Match valeur = Regex.Match(input.Value, "value=\"([^\"]*)\"");
            return valeur.Success ? HttpUtility.HtmlDecode(valeur.Groups[1].Value) : null;
        }

        /// <summary>The form's fields as a browser sends them: inputs, checked boxes, selected options, text areas.</summary>
        private Dictionary<string, string> Champs()
        {
            var champs = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string balise = input.Value;
                string nom = Attribut(balise, "name");
                string type = (Attribut(balise, "type") ?? "text").ToLowerInvariant();
                if (nom == null || type == "submit" || type == "image" || type == "button"
                    || ((type == "checkbox" || type == "radio") && !balise.Contains("checked")))
                {
                    continue;
                }
                champs[nom] = Attribut(balise, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"");
                if (!option.Success)
                {
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                }
                if (!option.Success)
                {
                    continue; // a list without options sends nothing
                }
                champs[select.Groups[1].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
            }
            foreach (Match zone in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                champs[zone.Groups[1].Value] = HttpUtility.HtmlDecode(zone.Groups[2].Value);
            }
            return champs;
        }

        private static string Attribut(string aBalise, string aNom)
        {
            Match m = Regex.Match(aBalise, "\\s" + aNom + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private string Send(HttpRequestMessage aRequete)
        {
            using (HttpResponseMessage reponse = _client.SendAsync(aRequete).Result)
            {
                Status = reponse.StatusCode;
                Url = reponse.RequestMessage.RequestUri;
                Html = reponse.Content.ReadAsStringAsync().Result;
                return Html;
            }
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
