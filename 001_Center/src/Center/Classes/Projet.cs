using System;
using System.IO;

namespace Center.Classes
{
    /// <summary>
    /// A project the site offers at log-in: its name and its folder (MySystem, where utilisateurs.sys
    /// lies). A relative folder is taken from the site's folder; MySystem ends with a separator.
    /// </summary>
    public class Projet
    {
        public Projet(string nom, string mySystem)
        {
            Nom = nom;
            Dossier = MySystem = mySystem;
            if (!string.IsNullOrEmpty(mySystem))
                MySystem = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mySystem).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public string Nom { get; private set; }

        public string MySystem { get; private set; }

        /// <summary>The folder as given, which the settings file keeps.</summary>
        public string Dossier { get; private set; }
    }
}
