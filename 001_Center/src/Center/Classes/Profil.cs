using System;
using System.Collections.Generic;
using System.Linq;

namespace Center.Classes
{
    /// <summary>
    /// Profil d'une licence tel que le service de licence le renvoie : des paires nom=valeur,
    /// séparées par le séparateur donné, sous les noms de TmrProfil (Id, Produit, Nb). Les deux
    /// propriétés que la liste des profils lie portent les noms que le contrôle lui donne.
    /// </summary>
    public class Profil
    {
        private readonly Dictionary<string, string> valeurs = new Dictionary<string, string>();

        public Profil(string cle, string sep)
        {
            foreach (string paire in cle.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries))
            {
                int egal = paire.IndexOf('=');
                valeurs[egal < 0 ? paire : paire.Substring(0, egal)] = egal < 0 ? string.Empty : paire.Substring(egal + 1);
            }
        }

        /// <summary>
        /// Lettre du produit du profil ('\0' s'il n'en a pas)
        /// </summary>
        public char Produit
        {
            get { return Valeur("Produit").FirstOrDefault(); }
        }

        /// <summary>
        /// Identifiant du profil (valeur de la liste)
        /// </summary>
        public string s38108975
        {
            get { return Valeur("Id"); }
        }

        /// <summary>
        /// Texte de la liste : le nombre d'accès et le libellé du produit, comme TmrProfil.Texte
        /// </summary>
        public string s38098965
        {
            get { return Valeur("Nb") + " " + GetLibelleProduit(Produit); }
        }

        /// <summary>
        /// Libellés des produits par lettre
        /// </summary>
        private static Dictionary<char, string> Libelles
        {
            get
            {
                return new Dictionary<char, string>
                {
                    { 'c', MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center] },
                    { 'a', Resources2.pv() },
                    { 'n', Resources2.py() }
                };
            }
        }

        public static List<string> LibellesProduits
        {
            get { return Libelles.Values.ToList(); }
        }

        /// <summary>
        /// Lettre du premier produit qui passe le test, null si aucun
        /// </summary>
        public static char? GetLetterProductFromTest(Func<KeyValuePair<char, string>, bool> test)
        {
            foreach (KeyValuePair<char, string> produit in Libelles)
            {
                if (test(produit))
                {
                    return produit.Key;
                }
            }

            return null;
        }

        public static string GetLibelleProduit(char lettre)
        {
            return Libelles[lettre];
        }

        private string Valeur(string nom)
        {
            string valeur;
            return valeurs.TryGetValue(nom, out valeur) ? valeur : string.Empty;
        }
    }
}
