using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using MyGlobal.Helpers;

namespace MyGlobal.Annexe
{
	public class Anglais : Langue
	{
		/// <summary>
		/// The private constructor leaves ANGLAIS as the only instance, so languages can be
		/// compared by reference.
		/// </summary>
		private Anglais() { }
		public static Anglais ANGLAIS = new Anglais();

        /// <summary>
        /// Langue.Initialiser compares this code with the registry value or with
        /// CultureInfo.TwoLetterISOLanguageName.
        /// </summary>
        public override string ISOCulture { get { return "en"; } }

        public override string ToString()
        {
            return Traduction.rs_English;
        }
    }

    ///<summary>Regroupe les informations concernant l'éditeur</summary>
    public static class Editeur
    {
        #region "Propriétés statiques"
        public static string LettreSerialisation { get; private set; }
        public static string Nom { get; private set; }
        public static string Copyright { get; private set; }
        public static Dictionary<EnumProduit, string> NomProduits { get; private set; }
        public static string NomExpress { get; private set; }
        public static string Version { get; private set; }
        public static string CleRegistre { get; private set; }
        /// <summary>
        /// Derived from CleRegistre on every read; for example, CleRegistre "X" gives
        /// "X\Parametre".
        /// </summary>
        public static string CleRegistreParametre { get { return CleRegistre + "\\Parametre"; } }
        public static string CleRegistrePreferenceExpress { get { return CleRegistre + "\\Express_preference"; } }
        public static string NomProduit { get; private set; }
		#endregion

		/// <summary>Constructeur statique</summary>
		static Editeur()
		{
			// Runs once, on first access to any Editeur member. An exception thrown here reaches
			// callers as a TypeInitializationException, and Editeur stays unusable for the rest of
			// the process.
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			object[] attributes;

			// Attribut EditeurAttribute
			attributes = assembly.GetCustomAttributes(typeof(EditeurAttribute), false);
			// Only the first EditeurAttribute is used; AllowMultiple = false means the compiler
			// allows just one.
			if (attributes.Length == 0) throw new Exception("Attribut manquant");
			LettreSerialisation = (attributes[0] as EditeurAttribute).LettreSerialisation;
			CleRegistre = (attributes[0] as EditeurAttribute).CleRegistre;

			// Attribut AssemblyCompanyAttribute
			attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
			if (attributes.Length == 0) throw new Exception("Attribut manquant");
			Nom = (attributes[0] as System.Reflection.AssemblyCompanyAttribute).Company;

			// Attribut AssemblyCopyrightAttribute
			attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
			if (attributes.Length == 0) throw new Exception("Attribut manquant");
			Copyright = (attributes[0] as System.Reflection.AssemblyCopyrightAttribute).Copyright;

			// Attribut ProduitAttribute
			NomProduits = new Dictionary<EnumProduit, string>();
			attributes = assembly.GetCustomAttributes(typeof(ProduitAttribute), false);
			// The assembly must carry exactly one ProduitAttribute per EnumProduit name. A
			// duplicate product would make the Add below throw an ArgumentException, even when the
			// count matches.
			if (Enum.GetNames(typeof(EnumProduit)).Length != attributes.Length) throw new Exception("Attribut manquant");
			foreach (ProduitAttribute produitAttribute in attributes) NomProduits.Add(produitAttribute.Produit, produitAttribute.NomProduit);
			// Needs an Express entry in the dictionary; if it is missing, the indexer throws
			// KeyNotFoundException.
			NomExpress = NomProduits[EnumProduit.Express];

			// Attribut AssemblyVersionAttribute
			Version = assembly.GetName().Version.ToString();
			// Attribut SuffixeVersionAttribute
			attributes = assembly.GetCustomAttributes(typeof(SuffixeVersionAttribute), false);
			if (attributes.Length == 0) throw new Exception("Attribut manquant");
			Version = Version + (attributes[0] as SuffixeVersionAttribute).Suffixe;
		}
	}

    ///<summary>EditeurAttribute : permet de sauvegarder des informations sur l'éditeur dans l'assembly.  Les valeurs sont ensuite récupéréesàl'exécution par la class Editeur</summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class EditeurAttribute : Attribute
    {
        #region "Propriétés privées"
        /// <summary>
        /// Starts as an empty string, so the getters return "" rather than null before the
        /// constructor assigns a value.
        /// </summary>
        private string _lettre = string.Empty;
        private string _cle = string.Empty;
        #endregion

        #region "Propriétés publiques"
        public string LettreSerialisation { get { return this._lettre; } private set { this._lettre = value; } }
        public string CleRegistre { get { return this._cle; } private set { this._cle = value; } }
        #endregion

        #region "Constructeurs"
        public EditeurAttribute(string lettre, string cleRegistre)
        {
            this.LettreSerialisation = lettre;
            this.CleRegistre = cleRegistre;
        }
        #endregion
    }

    public class Francais : Langue
	{
		/// <summary>
		/// The private constructor leaves FRANCAIS as the only instance.
		/// </summary>
		Francais() { }
		public static Francais FRANCAIS = new Francais();

		public override string ISOCulture { get { return "fr"; } }

		public override string ToString()
		{
            return Traduction.rs_Francais;
		}
	}

    /// <summary>
    /// Languages are fixed singletons, and LangueList exposes them in order. LangueEC holds the
    /// active one after Initialiser.
    /// </summary>
    public  abstract class Langue
	{
		public abstract string ISOCulture { get; }
		protected Langue() { }

		/// <summary>
		/// Builds a new read-only list on each read. Its order decides which language
		/// FirstOrDefault matches first in Initialiser.
		/// </summary>
		public static ReadOnlyCollection<Langue> LangueList
		{
			get
			{
				List<Langue> list = new List<Langue>();
				list.Add(Francais.FRANCAIS);
				list.Add(Anglais.ANGLAIS);
				return list.AsReadOnly();
			}
		}

        /// <summary>
        /// Stays null until Initialiser runs; after that it always holds a member of LangueList.
        /// </summary>
        public static Langue LangueEC { get; set; }

		/// <summary>
		/// The registry value written by EnregistrerCulture takes priority over the system culture.
		/// For example, if nothing is stored and the system culture is German, "de" matches no
		/// language and French is used.
		/// </summary>
		public static void Initialiser()
		{
			// //Regarde si la culture est sauvegardée dans le Registry, sinon prend la culture System. 
			string culture = RegistreHelper.LireCle(RegistreHelper.NiveauRegistre.HKCU, Editeur.CleRegistreParametre, "Culture");
			//Si elle n'existe pas on prend l'actuelle
			if (string.IsNullOrEmpty(culture)) culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

			// This is an exact, case-sensitive comparison, so a stored value of "EN" or "en-US"
			// matches nothing and falls back to French.
			LangueEC = Langue.LangueList.FirstOrDefault(l => l.ISOCulture == culture);
			//Si on n'a pas trouvé la langue dans la liste on en prend une valide, par exemple Francais
			if (LangueEC == null) LangueEC = Francais.FRANCAIS;

			//Maintenant on a une langue valide, on la valide
			LangueEC.Valider();
		}

		public void Valider()
		{
			// Changes the culture used for resource lookups from then on; text that was already
			// read is not reloaded.
			Resource.Culture = new CultureInfo(ISOCulture);
		}

		/// <summary>
		/// Only persists the choice; it does not call Valider, so the running culture changes only
		/// when Valider is called.
		/// </summary>
		public void EnregistrerCulture()
		{
			RegistreHelper.EcrireCle(RegistreHelper.NiveauRegistre.HKCU, Editeur.CleRegistreParametre, "Culture", ISOCulture);
		}
	}

    /// <summary>Wrapper pour l'objet WeakReference, donne en outre un typage de l'objet, vu la quantité de fois ou on doit caster
    /// les objets contenus dans les WeakReference</summary>
    /// <typeparam name="T">Correspond au type de l'objet contenu dans la weakreference, idéalement une interface</typeparam>
    public class MyWeakReference<T>
	{
		/// <summary>
		/// This is a short weak reference, so it does not keep the wrapped object alive.
		/// </summary>
		private WeakReference _weakReference;

		public MyWeakReference(T objet)
		{
			this._weakReference = new WeakReference(objet);
		}

		public bool IsAlive { get { return this._weakReference.IsAlive; } }

		/// <summary>
		/// Once the object has been collected, this returns null when T is a reference type.
		/// </summary>
		public T Target { get { return (T)this._weakReference.Target; } }
	}

	/// <summary>
	/// Multiple uses are allowed because Editeur expects one ProduitAttribute for each EnumProduit
	/// value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
	public sealed class ProduitAttribute : Attribute
	{
		#region "Propriétés publiques"
		public EnumProduit Produit { get; private set; }
		public string NomProduit { get; private set; }
		#endregion

		#region "Constructeurs"
		public ProduitAttribute(EnumProduit produit, string nom)
		{
			this.Produit = produit;
			this.NomProduit = nom;
		}
		#endregion
	}

    ///<summary>SuffixeVersionAttribute : permet de sauvegarder des informations sur le suffixe de version dans l'assembly.  Les valeurs sont ensuite récupéréesàl'exécution par la class Editeur</summary>
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public sealed class SuffixeVersionAttribute : Attribute
    {
        #region "Propriétés privées"
        private string _suffixe;
        #endregion

        #region "Propriétés publiques"
        public string Suffixe { get { return this._suffixe; } private set { this._suffixe = value; } }
        #endregion

		#region "Constructeurs"
        /// <param name="suffixe">pour suffixer la version globale, pour avoir, par exemple, 5.3 Beta</param>
        public SuffixeVersionAttribute(string suffixe)
        {
            // Suffixe starts as null, so a non-empty suffix becomes " " plus the suffix.
            // Concatenating two null or empty strings yields "", so Suffixe is never null
            // afterwards.
            if (!string.IsNullOrEmpty(suffixe)) this.Suffixe = this.Suffixe + " ";
            this.Suffixe = this.Suffixe + suffixe;
        }    
        #endregion
    }
}
