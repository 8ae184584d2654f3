using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Center.Classes.MyReportDotNet;
using MyGlobal.CompatibiliteDelphi;

namespace Center
{
    /// <summary>
    /// Le reporting que l'utilisateur ouvre par son nom (AppSettings.REPORT_URL) : la page le charge
    /// par MyProjet parmi ceux qu'il peut voir et donne ses pages à son balisage. Un clic sur une
    /// ligne d'un report maître (le champ Zoom : le maître, puis les valeurs de la ligne) filtre ses
    /// détails, que le balisage remplit.
    /// </summary>
    public class Reporting : Page
    {
        protected MyClasseur Classeur;
        protected IEnumerable<MyPage> Pages;
        protected List<string> Zooms = new List<string>();

        protected void Page_Load(object sender, EventArgs e)
        {
            MyProjet projet = MyProjet.Get(Context);
            string nom = Request.QueryString["Nom"];
            Classeur = projet.GetClasseurs().Find(c => c.Nom == nom);
            if (Classeur == null)
            {
                return;
            }
            Classeur.LoadFromReporting(projet.FindReportingByName(nom));
            Pages = Classeur.GetIsSansEntete() ? Classeur.GetPages() : Classeur.listePage;
            if (Request.Form["Zoom"] != null)
            {
                StringList valeurs = new StringList();
                valeurs.CommaText = Server.UrlDecode(Request.Form["Zoom"]);
                MyReport_ maitre = Classeur.GetReports().Find(r => r.Nom == valeurs[0]);
                valeurs.RemoveAt(0);
                Zooms = maitre.ZoomerMaitreDetail(valeurs);
            }
        }

        /// <summary>
        /// La fusion qui couvre la case (ligne, colonne), ou null
        /// </summary>
        protected static MyFusion Fusion(List<MyFusion> fusions, int ligne, int colonne)
        {
            return fusions.FirstOrDefault(f => f.PremiereLigne <= ligne && ligne <= f.DerniereLigne && f.PremiereColonne <= colonne && colonne <= f.DerniereColonne);
        }
    }
}
