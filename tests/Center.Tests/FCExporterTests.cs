using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Http;
using Xunit;

namespace Center.Tests
{
    /// <summary>
    /// The chart export (FCExporter.aspx, open without log-in): the chart posts its pixels (resu: rows
    /// split by ';', runs "colour_count" split by ',', an empty colour leaves the background) and its
    /// parameters (des: "key=value|…"), and gets the file or, in save mode (gzip other than 0), the
    /// status text after saving under the site's Exports/ folder.
    /// </summary>
    public sealed class FCExporterTests
    {
        private const string Pixels = "ff0000_2,00ff00_1;_1,0000ff_2";

        private static HttpResponseMessage Exporter(string aDes, params string[] aChamps)
        {
            var champs = new Dictionary<string, string> { { "resu", Pixels }, { "des", aDes } };
            for (int i = 0; i < aChamps.Length; i += 2)
            {
                champs[aChamps[i]] = aChamps[i + 1];
            }
            using (var client = new HttpClient())
            {
                return client.PostAsync(new System.Uri(SiteClient.Site, "FCExporter.aspx"), new FormUrlEncodedContent(champs)).Result;
            }
        }

        private static string Enregistrer(string aDes, params string[] aChamps)
        {
            return Exporter("gzip=1|width=3|height=2|bgcolor=ffffff|" + aDes, aChamps).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void PngDownloadHasTheGivenSizeAndThePostedColours()
        {
            HttpResponseMessage reponse = Exporter("type=png|filename=graphe|saveAs=1|gzip=0|width=3|height=2|bgcolor=ffff00",
                "hDirectory", "Exports", "hFileName", "graphe");
            Assert.Equal("image/png", reponse.Content.Headers.ContentType.MediaType);
            Assert.Contains("attachment; filename=graphe.png;", string.Join(",", reponse.Content.Headers.GetValues("content-disposition")));
            using (var image = new Bitmap(reponse.Content.ReadAsStreamAsync().Result))
            {
                Assert.Equal(new Size(3, 2), image.Size);
                int[] attendus = { 0xff0000, 0xff0000, 0x00ff00, 0xffff00, 0x0000ff, 0x0000ff };
                for (int i = 0; i < attendus.Length; i++)
                {
                    Assert.Equal(attendus[i], image.GetPixel(i % 3, i / 3).ToArgb() & 0xffffff);
                }
            }
        }

        [Fact]
        public void DesWithoutTypeFileNameGzipOrSaveAsTakesTheDefaults()
        {
            HttpResponseMessage reponse = Exporter("width=3|height=2", "hDirectory", "Exports", "hFileName", "graphe");
            Assert.Equal("application/pdf", reponse.Content.Headers.ContentType.MediaType);
            Assert.Contains("attachment; filename=export.pdf;", string.Join(",", reponse.Content.Headers.GetValues("content-disposition")));
        }

        [Fact]
        public void PdfDownloadListsItsPageInThePageTree()
        {
            HttpResponseMessage reponse = Exporter("type=pdf|filename=graphe|saveAs=1|gzip=0|width=3|height=2|bgcolor=ffff00",
                "hDirectory", "Exports", "hFileName", "graphe");
            Assert.Equal("application/pdf", reponse.Content.Headers.ContentType.MediaType);
            Assert.Contains("3 0 obj\r\n<</Type /Pages /Kids [4 0 R ", reponse.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void SaveWritesUnderExportsAndRenamesOrOverwritesAnExistingFile()
        {
            string dossier = Path.Combine(LoginTests.Site(), "Exports");
            string[] avant = Directory.GetFiles(dossier);
            try
            {
                Assert.Contains("&newFileName=\\Exports\\grapheTest.gif&msg=saved",
                    Enregistrer("type=gif|filename=grapheTest", "hDirectory", "Exports", "hFileName", "grapheTest", "hOverwrite", "0"));
                Assert.True(File.Exists(Path.Combine(dossier, "grapheTest.gif")));

                string renomme = Enregistrer("type=gif|filename=grapheTest", "hDirectory", "Exports", "hFileName", "grapheTest", "hOverwrite", "0");
                Assert.Matches("File already existsRenaming fileUsing new File Name: grapheTest_\\w+\\.gif\\..*&newFileName=\\\\Exports\\\\grapheTest_\\w+\\.gif&msg=saved", renomme);
                Assert.Equal(avant.Length + 2, Directory.GetFiles(dossier).Length);

                Assert.Contains("&newFileName=\\Exports\\grapheTest.gif&msg=saved",
                    Enregistrer("type=gif|filename=grapheTest", "hDirectory", "Exports", "hFileName", "grapheTest", "hOverwrite", "1"));
                Assert.Equal(avant.Length + 2, Directory.GetFiles(dossier).Length);
            }
            finally
            {
                foreach (string fichier in Directory.GetFiles(dossier, "grapheTest*"))
                {
                    File.Delete(fichier);
                }
            }
        }

        [Fact]
        public void MissingFileNameMissingDirectoryAndUnknownTypeAreRefused()
        {
            Assert.Contains("&msg=Invalid Save File Name&", Enregistrer("type=png|filename=graphe", "hDirectory", "Exports"));
            Assert.Contains("&msg=Invalid Save Directory Path&", Enregistrer("type=png|filename=graphe", "hFileName", "graphe"));
            Assert.Contains("&msg=FatalError|Invalid output type.&", Enregistrer("type=tiff|filename=graphe", "hDirectory", "Exports", "hFileName", "graphe"));
        }
    }
}
