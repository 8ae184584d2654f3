using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace MyGlobal.Helpers
{
    /// <summary>
    /// Wraps the Win32 private-profile API for a single ini file. The path is fixed at
    /// construction.
    /// </summary>
    public class FichierIniHelper
    {
        #region "Fonctions externes"

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string Section, byte[] ReturnBuffer, int Size, string FilePath);

        #endregion

        #region "Variables et propriétés"

        private string _Path;

        /// <summary>
        /// Indique le chemin où se situe le fichier ini.
        /// </summary>
        public string Path
        {
            get { return _Path; }
        }

        #endregion

        #region "Méthodes d'instances"

        /// <summary>
        /// Constructeur avec le chemin en entrée du fichier ini
        /// </summary>
        public FichierIniHelper(string path)
        {
            _Path = path;
        }

		/// <summary>
		/// Ecrit dans une section pour une clé donnée la valeur spécifié du fichier ini
		/// </summary>
		public void IniWriteValue(string section, string key, string value)
        {
			try
			{
				// WritePrivateProfileString returns zero on failure. The inner throw is caught
				// just below, so every failure surfaces as one exception naming the path.
				if (0L == WritePrivateProfileString(section, key, value, _Path))
				{
					throw new Exception();
				}
			}
			catch
			{
				throw new Exception("Impossible d'ecrire la valeur dans le chemin : " + _Path);
			}
        }

        /// <summary>
        /// Retourne la valeur contenu dans le fichier ini
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            StringBuilder temp = new StringBuilder(255);
            // A missing section or key yields an empty string. Values longer than 254 characters
            // come back cut short, since the 255-character buffer includes the terminator.
            GetPrivateProfileString(section, key, string.Empty, temp, 255, _Path);
            return temp.ToString();
        }

        /// <summary>
        /// Retourne la liste trié des clés/valeurs d'un section donnée.
        /// </summary>
        public List<KeyValuePair<string, string>> ReadSectionValues(string section)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();

            Byte[] buffer = new Byte[2048];

            GetPrivateProfileSection(section, buffer, 2048, _Path);
            // The section arrives as null-separated "key=value" entries followed by unused zero
            // bytes. Trimming the nulls before splitting avoids empty entries. Only 2048 bytes are
            // read.
            String[] tmp = Encoding.Default.GetString(buffer).Trim('\0').Split('\0');

            foreach (String entry in tmp)
			{
				if (entry.IndexOf("=") < 0)
					continue;

				// Splits at the first '=', so "a=b=c" gives key "a" and value "b=c".
				result.Add(new KeyValuePair<string, string>(entry.Substring(0, entry.IndexOf("=")),
					entry.Substring(entry.IndexOf("=") + 1)));
			}
            return result;
        }

        #endregion

    }
}
