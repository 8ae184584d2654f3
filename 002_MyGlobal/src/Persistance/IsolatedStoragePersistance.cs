/*
 * Keeps key=value settings as lines of one text file in the assembly's machine-wide isolated
 * storage. Reads load the whole file and pick each value out with a regex. Saves take the pending
 * pairs from ListeEnregistrement and either create the file from them or merge them into the
 * existing text, then truncate and rewrite the file. Charger refreshes a caller's list from the
 * file. The protected virtual stream methods let subclasses change how content is read and
 * written.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using MyGlobal.Interface;
using System.IO;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MyGlobal.Persistance
{
	public class IsolatedStoragePersistance : IPersisterConfig<string, string>, IEnregistrable<List<KeyValuePair<string, string>>>
	{

		#region "Variables et Propriétés"

		private IsolatedStorageFile _IsolatedStore;
		private string _Localisationinfos;
        private List<KeyValuePair<string, string>> _Listeenregistrement;

        /// <summary>
        /// Each written pair becomes one line, e.g. ("port","80") gives "port=80\r\n".
        /// </summary>
        protected static string _RegexFormatWriteValue = "{0}={1}\r\n";

		public List<KeyValuePair<string, string>> ListeEnregistrement
		{
			get
			{
				return _Listeenregistrement;
			}
			set
			{
                _Listeenregistrement = value;
			}
		}

		public string Localisationinfos
		{
			get { return _Localisationinfos; }
		}

		#endregion

		#region "Methodes d'instances "

		public IsolatedStoragePersistance(string localisationinfos)
		{
			_Localisationinfos = localisationinfos;
			// The machine store is shared by every user on the machine running this assembly.
			_IsolatedStore = IsolatedStorageFile.GetMachineStoreForAssembly();
		}

		public bool ExistConfig()
		{
			string[] fileNames = null;
			try
			{
				// The path is used as a search pattern, and a missing directory in it throws,
				// which counts as no config.
				fileNames = _IsolatedStore.GetFileNames(_Localisationinfos);
			}
			catch (DirectoryNotFoundException)
			{
				return false;
			}

			return !(0 == fileNames.Length);
		}

		public void DeleteConfig()
		{
			if (ExistConfig())
			{
				_IsolatedStore.DeleteFile(_Localisationinfos);
			}
		}

        public string LireConfig()
        {
            if (!ExistConfig())
                return string.Empty;

            using (Stream fileStream = new IsolatedStorageFileStream(_Localisationinfos, FileMode.Open, FileAccess.Read, _IsolatedStore))
            {
                return this.LireFichier(fileStream);
            }
        }

        public string LireValeur(string cle)
        {
            // The lookbehind requires a word boundary before "key=", and the value runs to the end
            // of the line. The first match wins: for "port=80\r\nhost=x" and "port", it returns
            // "80". An absent key and an empty value give the same empty result.
            Regex regex = new Regex(string.Format(@"(?<=\b{0}=)([^\r\n]*)", cle), RegexOptions.Multiline);
            Match match = regex.Match(this.LireConfig());
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            return string.Empty;
        }

        public List<KeyValuePair<string, string>> Enregistrer()
        {
            // A null or empty list writes nothing and is returned as is.
            if (null != ListeEnregistrement && 0 < ListeEnregistrement.Count)
            {
				if (!ExistConfig())
				{
					this.EcrireDansDonnees(this.ListeEnregistrement);
				}
				else
				{
					this.ModifierDonnees(this.ListeEnregistrement);
				}
            }
            return ListeEnregistrement;
        }

        /// <summary>
        /// Only the keys of cles are used. Each value is re-read from the file, with one full file
        /// read per key. The list is refilled in place so the caller sees the stored values.
        /// </summary>
        public void Charger(List<KeyValuePair<string, string>> cles)
        {
            var liste = new List<KeyValuePair<string, string>>();
            foreach (var cle in cles.Select(kvp=>kvp.Key))
            {
                liste.Add(new KeyValuePair<string, string>(cle, this.LireValeur(cle)));
            }

            cles.Clear();
            cles.AddRange(liste);
        } 

        private void ModifierDonnees(List<KeyValuePair<string, string>> contenu)
        {
            var builderTemporaire = new StringBuilder(this.LireConfig());
            var builderTexte = new StringBuilder();

            var texteInitial = builderTemporaire.ToString();

            foreach (var element in contenu)
            {
                bool b_clesuppr = false;

                using (StringReader SR = new StringReader(builderTemporaire.ToString()))
                {

                    builderTexte = new StringBuilder();
                    // ReadLine strips line endings, and AppendLine adds Environment.NewLine back.
                    while (0 < SR.Peek())
                    {
                        var recuperationtexte = SR.ReadLine();

                        if (Regex.IsMatch(recuperationtexte, string.Format(@"\b{0}=", element.Key)))
                        {
                            b_clesuppr = true;
                            recuperationtexte = Regex.Replace(recuperationtexte,
                                                                string.Format(@"(?<=\b{0}=)(.*)", element.Key),
                                                                element.Value.Replace("$", "$$"));
                        }

                        builderTexte.AppendLine(recuperationtexte);
                    }
                }

                // A key found on no line is appended as a new line.
                if (!b_clesuppr)
                {
                    builderTemporaire.AppendLine(string.Format("{0}={1}", element.Key, element.Value));
                }
                else
                {
                    // The edited text becomes the base for the next pair, so later pairs see
                    // earlier edits.
                    builderTemporaire = new StringBuilder(builderTexte.ToString());
                }
            }

            // The file is only rewritten when the text changed. Saving unchanged values leaves it
            // untouched.
            if (string.Compare(texteInitial, builderTemporaire.ToString()) != 0)
                this.ModifierDonnees(builderTemporaire.ToString());
        }

        private void ModifierDonnees(string contenu)
        {
            // Truncate needs the file to exist, which Enregistrer checked before reaching this
            // path.
            using (Stream fileStream = new IsolatedStorageFileStream(_Localisationinfos, FileMode.Truncate, FileAccess.Write, _IsolatedStore))
            {
                this.ImplementationModifierFichier(fileStream, contenu);
            }
        }

        private void EcrireDansDonnees(List<KeyValuePair<string, string>> valeurs)
        {
            // CreateNew throws if the file already exists, so this is only reached after
            // ExistConfig returned false.
            using (Stream fileStream = new IsolatedStorageFileStream(_Localisationinfos, FileMode.CreateNew, FileAccess.Write, _IsolatedStore))
            {
                this.EcrireFichier(fileStream, valeurs);
            }
        }

        protected virtual string LireFichier(Stream stream)
        {
            string contenu = string.Empty;

            // Disposing the reader also closes the underlying stream.
            using (StreamReader sw = new StreamReader(stream))
            {
                contenu = sw.ReadToEnd();
            }

            return contenu;
        }

        protected virtual void EcrireFichier(Stream stream,List<KeyValuePair<string, string>> valeurs)
        {
            using (StreamWriter sw = new StreamWriter(stream))
            {
                foreach (var element in valeurs)
                {
                    sw.Write(string.Format(_RegexFormatWriteValue, element.Key, element.Value));
                }
            }
        }

         protected virtual void ImplementationModifierFichier(Stream stream, string contenu)
         {
             using (StreamWriter sw = new StreamWriter(stream))
             {
                 sw.Write(contenu);
             }
         }


        #endregion

    }
}
