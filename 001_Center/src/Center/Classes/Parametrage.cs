using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Center.Classes
{
    /// <summary>
    /// The site's settings, kept in App_Data/Parametrage.xml under the site's folder: one element
    /// per setting, named as its property, and one Projet element (attributes Nom and MySystem) per
    /// project. The project list is read only when the constructor is asked for it; otherwise
    /// Projets is empty and Enregistrer leaves the stored list as it is.
    /// </summary>
    public class Parametrage
    {
        private static readonly string Fichier = Path.Combine(ServerPaths.RepertoireGestion, "Parametrage.xml");

        private readonly XElement racine;
        private readonly bool chargerProjets;

        public Parametrage(bool chargerProjets)
        {
            this.chargerProjets = chargerProjets;
            racine = File.Exists(Fichier) ? XElement.Load(Fichier) : new XElement("Parametrage");
            foreach (PropertyInfo reglage in Reglages())
            {
                XElement element = racine.Element(reglage.Name);
                if (element != null)
                    reglage.SetValue(this, Convert.ChangeType(element.Value, reglage.PropertyType, CultureInfo.InvariantCulture), null);
            }

            Projets = chargerProjets
                ? racine.Elements("Projet").Select(p => new Projet((string)p.Attribute("Nom"), (string)p.Attribute("MySystem"))).ToList()
                : new List<Projet>();
        }

        public IEnumerable<Projet> Projets { get; set; }

        public bool IsAfficherListeProjet { get; set; }

        /// <summary>The administrator's password, as its MD5 hash (CryptageMD5).</summary>
        public string Password { get; set; }

        public bool IsAfficherDiffusionVide { get; set; }

        public bool IsAfficherReportingVide { get; set; }

        /// <summary>Hexadecimal colour, without its prefix.</summary>
        public string MenuBackGroundHoverColor { get; set; }

        public bool IsAfficherLogo { get; set; }

        public bool IsAfficherBanniere { get; set; }

        public string ImageBanniere { get; set; }

        /// <summary>0 repeat, 1 repeat-x, 2 repeat-y, 3 no-repeat (as Site.Master reads it).</summary>
        public int RepetitionImageBanniere { get; set; }

        public bool IsAfficherImagePage { get; set; }

        public string ImagePage { get; set; }

        public int RepetitionImagePage { get; set; }

        public bool IsAfficherImageBody { get; set; }

        public string ImageBody { get; set; }

        public int RepetitionImageBody { get; set; }

        public string CustomTitle { get; set; }

        public void Enregistrer()
        {
            foreach (PropertyInfo reglage in Reglages())
                racine.SetElementValue(reglage.Name, reglage.GetValue(this, null));

            if (chargerProjets)
            {
                racine.Elements("Projet").Remove();
                racine.Add(Projets.Select(p => new XElement("Projet", new XAttribute("Nom", p.Nom), new XAttribute("MySystem", p.Dossier))));
            }

            Directory.CreateDirectory(Path.GetDirectoryName(Fichier));
            racine.Save(Fichier);
        }

        private static IEnumerable<PropertyInfo> Reglages()
        {
            return typeof(Parametrage).GetProperties().Where(p => p.Name != nameof(Projets));
        }
    }
}
