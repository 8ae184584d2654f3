/*
 * Unit tests for the MyGlobal helpers: product names, resource texts per language,
 * isolated-storage persistence with and without encryption, RC2, timeout tasks, StringList comma
 * text, culture-aware number parsing and lock request codes. Each test class stands alone.
 * Language selection is global, so within TraductionTests the last Valider call decides which
 * texts are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using MyGlobal.Annexe;
using MyGlobal.CompatibiliteDelphi;
using MyGlobal.Cryptage;
using MyGlobal.Helpers;
using MyGlobal.MultiThreading;
using MyGlobal.Persistance;
using Xunit;

namespace MyGlobal.Tests
{
    public class EditeurTests
    {
        [Fact]
        public void ProductNamesComeFromTheAssemblyAttributes()
        {
            Assert.Equal("Center", Editeur.NomProduits[EnumProduit.Center]);
            // Value 10 is reached by a cast and is named Page.
            Assert.Equal("Page", Editeur.NomProduits[(EnumProduit)10]);
            // There is one name for each enum member.
            Assert.Equal(Enum.GetNames(typeof(EnumProduit)).Length, Editeur.NomProduits.Count);
            Assert.False(string.IsNullOrEmpty(Editeur.Nom));
            Assert.StartsWith("1.0.0.0", Editeur.Version);
        }
    }

    public class TraductionTests
    {
        [Fact]
        public void TextsFollowTheChosenLanguage()
        {
            // Valider selects the language, so Francais.FRANCAIS.Valider below makes rs_English
            // read "Anglais".
            Anglais.ANGLAIS.Valider();
            Assert.Equal("English", Anglais.ANGLAIS.ToString());
            Francais.FRANCAIS.Valider();
            Assert.Equal("Anglais", Traduction.rs_English);
            // a text the resources lack gives its own name
            Assert.Equal("Connexion", Traduction.rs_Connexion);
            // each option reads its own caption
            Assert.Equal("PropIsMajValeurAuto", Traduction.rs_PropIsMajValeurAuto);
        }
    }

    public class PersistanceTests
    {
        private static List<KeyValuePair<string, string>> Valeurs(params string[] cleValeur)
        {
            var liste = new List<KeyValuePair<string, string>>();
            // Arguments are taken two at a time as key and value, so an odd count would index past
            // the end.
            for (int i = 0; i < cleValeur.Length; i += 2) liste.Add(new KeyValuePair<string, string>(cleValeur[i], cleValeur[i + 1]));
            return liste;
        }

        private static void EcrireRelireModifier(IsolatedStoragePersistance store)
        {
            try
            {
                store.ListeEnregistrement = Valeurs("Serveur", "s1", "Port", "5432");
                store.Enregistrer();
                Assert.Equal("s1", store.LireValeur("Serveur"));
                Assert.Equal("5432", store.LireValeur("Port"));

                // The second save changes Serveur, adds Base and Serv, and leaves out Port. Port
                // still reads 5432 afterwards, so saving merges into the stored values. Serv, a
                // prefix of Serveur, and the value "$1x" must both come back unchanged.
                store.ListeEnregistrement = Valeurs("Serveur", "s2", "Base", "$1x", "Serv", "v");
                store.Enregistrer();
                var lu = Valeurs("Serveur", "", "Port", "", "Base", "", "Serv", "");
                // Charger fills the values of the keys listed in lu and keeps their order.
                store.Charger(lu);
                Assert.Equal(Valeurs("Serveur", "s2", "Port", "5432", "Base", "$1x", "Serv", "v"), lu);
            }
            finally { store.DeleteConfig(); }
            Assert.False(store.ExistConfig());
        }

        [Fact]
        public void PlainStoreWritesReadsBackAndUpdates()
        {
            // A GUID without hyphens gives each run its own store name.
            EcrireRelireModifier(new IsolatedStoragePersistance("t" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void CryptedStoreWritesReadsBackAndUpdates()
        {
            var nom = "t" + Guid.NewGuid().ToString("N");
            // Same scenario through the encrypted store with a key.
            EcrireRelireModifier(new CryptedIsolatedStoragePersistance(nom, "cle12345"));
        }
    }

    public class CryptageTests
    {
        [Fact]
        public void Rc2RoundTrip()
        {
            var rc2 = new MyRC2Encryption("abcdefgh", "hgfedcba");
            byte[] crypte = rc2.Encrypter("Mot de passe é");
            // The é checks that a non-ASCII character survives the round trip, and the cipher
            // bytes must differ from the plain UTF-8 bytes.
            Assert.NotEqual(System.Text.Encoding.UTF8.GetBytes("Mot de passe é"), crypte);
            Assert.Equal("Mot de passe é", rc2.Decrypter(crypte));
        }
    }

    public class TimeoutTaskTests
    {
        [Fact]
        public void ResultTimeoutAndWorkerException()
        {
            // The arguments are the work, the timeout in milliseconds, and the value returned on
            // timeout.
            var rapide = new MyTimeoutTask<int>(() => 42, 2000, -1);
            Assert.Equal(42, rapide.ExecuteTask());
            Assert.False(rapide.IsTimedOut);

            var lent = new MyTimeoutTask<int>(() => { Thread.Sleep(3000); return 42; }, 100, -1);
            // The 3000 ms sleep exceeds the 100 ms limit, so -1 comes back and IsTimedOut is set.
            Assert.Equal(-1, lent.ExecuteTask());
            Assert.True(lent.IsTimedOut);

            var action = new MyTimeoutTask(() => Thread.Sleep(3000), 100);
            action.ExecuteTask();
            Assert.True(action.IsTimedOut);

            var erreur = new MyTimeoutTask<int>(() => { throw new InvalidOperationException("panne"); }, 2000, -1);
            // An exception thrown by the work arrives wrapped in AggregateException;
            // GetBaseException returns the original.
            var ex = Assert.Throws<AggregateException>(() => erreur.ExecuteTask());
            Assert.IsType<InvalidOperationException>(ex.GetBaseException());
        }
    }

    public class StringListTests
    {
        [Fact]
        public void CommaTextQuotingAndValues()
        {
            var sl = new StringList();
            // Quoted items may contain commas, and a doubled quote inside quotes stands for one
            // quote.
            sl.CommaText = "a=1,\"b=x,y\",\"c=\"\"q\"\"\"";
            Assert.Equal(new[] { "a=1", "b=x,y", "c=\"q\"" }, sl.ToArray());
            Assert.Equal("x,y", sl.GetValue("b"));
            sl.SetValue("a", "2");
            // Setting an empty value removes item c, so CommaText then lists two items.
            sl.SetValue("c", "");
            // Only the item containing a comma is quoted.
            Assert.Equal("a=2,\"b=x,y\"", sl.CommaText);
        }

        [Fact]
        public void CommaTextReadsBackAnItemWithAQuoteAndAComma()
        {
            var sl = new StringList { "x=a\"b,c", "y=2" };
            // An item containing a quote and a comma is wrapped in quotes, with its inner quote
            // doubled.
            Assert.Equal("\"x=a\"\"b,c\",y=2", sl.CommaText);
            var lu = new StringList();
            lu.CommaText = sl.CommaText;
            Assert.Equal(new[] { "x=a\"b,c", "y=2" }, lu.ToArray());
        }
    }

    public class CultureParserTests
    {
        [Fact]
        public void ParsesInTheFirstCultureThatFits()
        {
            double d;
            // The default cultures read "1234,5" with a comma as the decimal separator. With en-US
            // given, the comma in "1,234.5" is a thousands separator.
            Assert.True(CultureParser.DoubleParser("1234,5", out d));
            Assert.Equal(1234.5, d);
            Assert.True(CultureParser.DoubleParser("1,234.5", out d, new List<string> { "en-US" }));
            Assert.Equal(1234.5, d);
            Assert.False(CultureParser.DoubleParser("abc", out d));
        }
    }

    public class VerrouHelperTests
    {
        [Fact]
        public void RequestCodeRoundTrip()
        {
            string code = VerrouHelper.CrypterVerrou("12345ABCZ");
            // Nine characters give a ten-character code, and decoding returns them in lower case.
            Assert.Equal(10, code.Length);
            Assert.Equal("12345abcz", VerrouHelper.DecrypterVerrou(code));
            Assert.Equal("", VerrouHelper.CrypterVerrou(""));
            string longue = new string('7', 60);
            // Sixty characters come back as fifty, so input past fifty characters is dropped.
            Assert.Equal(new string('7', 50), VerrouHelper.DecrypterVerrou(VerrouHelper.CrypterVerrou(longue)));
        }
    }
}
