/*
 * Reads, writes, lists and deletes named values under a registry path in one of five root hives
 * chosen by an enum. Each of the four methods maps the enum to a Registry root key with the same
 * switch, opens the subkey at the given path, acts on it, and closes the root key in a finally
 * block. Reads give null when the path or value is absent, writing creates a missing path first,
 * and deleting ignores a missing path or value.
 */
using Microsoft.Win32;

/// <summary>
/// Renvoi la valeur de la clé demandée
/// niveau = enum (HKCU ...)
/// cheminCle = @"MonRepertoire\Sous-Dossier\MonSous-Dossier"
/// nomCle = nom de la cle entree a l'interieur du sous dossier
/// </summary>

namespace MyGlobal.Helpers
{
    public static class RegistreHelper
    {
        /// <summary>
        /// Values run from 0 (HKCU) to 4 (HKCC) in declaration order; any other integer cast to
        /// this enum falls to the default branch of each switch.
        /// </summary>
        public enum NiveauRegistre
        {
            HKCU =0
            ,HKLM
            ,HKCR
            ,HKU
            ,HKCC
        }

        /// <summary>
        /// Returns the value's data as text through ToString, or null when either the path or the
        /// named value does not exist.
        /// </summary>
        public static string LireCle(NiveauRegistre niveau, string cheminCle, string nomCle)
        {
            RegistryKey keyBaseKey = null;
            RegistryKey subKey = null;

            try
            {
                switch (niveau)
                {
                    case NiveauRegistre.HKCU:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                    case NiveauRegistre.HKLM:
                        keyBaseKey = Registry.LocalMachine;
                        break;
                    case NiveauRegistre.HKCR:
                        keyBaseKey = Registry.ClassesRoot;
                        break;
                    case NiveauRegistre.HKU:
                        keyBaseKey = Registry.Users;
                        break;
                    case NiveauRegistre.HKCC:
                        keyBaseKey = Registry.CurrentConfig;
                        break;
                    // An out-of-range enum value is treated as HKCU rather than rejected.
                    default:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                }

                // Opened read-only; a missing path ends the lookup with null instead of an
                // exception.
                subKey = keyBaseKey.OpenSubKey(cheminCle);
                if (subKey == null)
                    return null;

                // GetValue returns null for an absent name, so the null test separates "no such
                // value" from an existing one before converting it.
                if (subKey.GetValue(nomCle) != null)
                    return subKey.GetValue(nomCle).ToString();
                else
                    return null;
            }
            finally
            {
                // Runs on every exit, including the early null returns, so the root key is closed
                // whichever branch returns.
                if (keyBaseKey != null)
                    keyBaseKey.Close();
            }
        }

        /// <summary>
        /// niveau = enum (HKCU ...)
        /// cheminCle = @"MonRepertoire\Sous-Dossier\MonSous-Dossier"
        /// nomCle = nom de la cle entree a l'interieur du sous dossier
        /// valeurCle = valeur de a cle entree a l'interieur du sous dossier
        /// </summary>
        public static void EcrireCle(NiveauRegistre niveau, string cheminCle, string nomCle, string valeurCle)
        {

            // Mirrors LireCle's structure, but the subkey is opened writable and created when
            // absent.
            RegistryKey keyBaseKey = null;
            RegistryKey subKey = null;

            try
            {
                switch (niveau)
                {
                    case NiveauRegistre.HKCU:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                    case NiveauRegistre.HKLM:
                        keyBaseKey = Registry.LocalMachine;
                        break;
                    case NiveauRegistre.HKCR:
                        keyBaseKey = Registry.ClassesRoot;
                        break;
                    case NiveauRegistre.HKU:
                        keyBaseKey = Registry.Users;
                        break;
                    case NiveauRegistre.HKCC:
                        keyBaseKey = Registry.CurrentConfig;
                        break;
                    default:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                }

                // The second argument requests write access, which SetValue needs.
                subKey = keyBaseKey.OpenSubKey(cheminCle, true);
                if (subKey == null)
                {
                    // CreateSubKey builds every missing level of the path; the key is then
                    // reopened writable so the same write path is used whether or not it had to be
                    // created.
                    keyBaseKey.CreateSubKey(cheminCle);
                    subKey = keyBaseKey.OpenSubKey(cheminCle, true);
                }

                // A string argument is stored as a string value, replacing any existing value with
                // the same name.
                if (subKey != null)
                    subKey.SetValue(nomCle, valeurCle);

            }
            finally
            {
                if (keyBaseKey != null)
                    keyBaseKey.Close();
            }

        }

        /// <summary>
        /// Lire toutes les valeurs d'un chemin 
        /// </summary>
        public static string[] LireEnsembleValeur(NiveauRegistre niveau, string cheminCle)
        {
            // Despite the summary, the result is the names of the values under the path, not their
            // data; null means the path does not exist.
            RegistryKey keyBaseKey = null;
            RegistryKey subKey = null;

            try
            {

                switch (niveau)
                {
                    case NiveauRegistre.HKCU:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                    case NiveauRegistre.HKLM:
                        keyBaseKey = Registry.LocalMachine;
                        break;
                    case NiveauRegistre.HKCR:
                        keyBaseKey = Registry.ClassesRoot;
                        break;
                    case NiveauRegistre.HKU:
                        keyBaseKey = Registry.Users;
                        break;
                    case NiveauRegistre.HKCC:
                        keyBaseKey = Registry.CurrentConfig;
                        break;
                    default:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                }

                subKey = keyBaseKey.OpenSubKey(cheminCle);

                // An existing key with no values yields an empty array, which callers must tell
                // apart from the null returned for a missing path.
                if (subKey != null)
                    return subKey.GetValueNames();
                else
                    return null;
            }
            finally
            {
                if (keyBaseKey != null)
                    keyBaseKey.Close();
            }
        }

        /// <summary>
        /// Supprimer la cle
        /// </summary>
        public static void SupprimerCle(NiveauRegistre niveau, string cheminCle, string nomCle)
        {
            // Removes one named value under the path, not the key itself.
            RegistryKey keyBaseKey = null;

            try
            {
                switch (niveau)
                {
                    case NiveauRegistre.HKCU:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                    case NiveauRegistre.HKLM:
                        keyBaseKey = Registry.LocalMachine;
                        break;
                    case NiveauRegistre.HKCR:
                        keyBaseKey = Registry.ClassesRoot;
                        break;
                    case NiveauRegistre.HKU:
                        keyBaseKey = Registry.Users;
                        break;
                    case NiveauRegistre.HKCC:
                        keyBaseKey = Registry.CurrentConfig;
                        break;
                    default:
                        keyBaseKey = Registry.CurrentUser;
                        break;
                }
                // Write access is required for DeleteValue to succeed.
                RegistryKey subKey = keyBaseKey.OpenSubKey(cheminCle, true);
                // The false argument makes deleting a value that does not exist a no-op instead of
                // an error.
                if (subKey != null)
                    subKey.DeleteValue(nomCle, false);
            }
            finally
            {
                if (keyBaseKey != null)
                    keyBaseKey.Close();
            }
        }

    }
}
