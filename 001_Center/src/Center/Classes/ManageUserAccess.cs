/*
 * Tracks, for the whole process, how many floating users are connected and which named-user logins
 * are connected, and decides whether a new floating connection fits under a lock's limit. Floating
 * users are a counter and named users a list, and each is guarded by its own private lock object.
 * SignOut finds the login from the request or from a name passed in, then calls DeconnecterUser.
 * That method releases the login from the named list when the named lock is active and the login
 * is both licensed and connected. Otherwise it takes one off the floating counter when the
 * floating lock is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;

namespace Center.Classes
{
    public static class ManageUserAccess
    {
        #region Utilisateurs flottants
        /// <summary>
        /// Current count of floating connections; read and written only through
        /// UtilisateurFlottant, which takes mutexFlottant.
        /// </summary>
        private static Int32 _NbUtilisateurFlottant = 0;

        private static readonly Object mutexFlottant = new Object();

        /// <summary>
        /// Diminue le nombre d'utilisateurs flottants
        /// </summary>
        public static void DecrementNbUtilisateurFlottant()
        {
            UtilisateurFlottant = UtilisateurFlottant - 1;
        }

        /// <summary>
        /// Augmente le nombre d'utilisateurs flottants
        /// </summary>
        public static void IncrementNbUtilisateurFlottant()
        {
            // A read and then a write through the locked property; no upper bound is checked here,
            // since CanConnectUtilisateurFlottant is where the count is compared with the limit.
            UtilisateurFlottant = UtilisateurFlottant + 1;
        }

        /// <summary>
        /// Obtient/définit le nombre d'utilisateurs flottants
        /// </summary>
        private static Int32 UtilisateurFlottant
        {
            get
            {
                // Monitor locks are reentrant, so CanConnectUtilisateurFlottant can read this
                // property while it already holds mutexFlottant.
                lock (mutexFlottant)
                {
                    return _NbUtilisateurFlottant;
                }
            }
            set
            {
                lock (mutexFlottant)
                {
                    _NbUtilisateurFlottant = value;
                }
            }
        }
        #endregion

        #region Utilisateurs Nommés
        private static readonly Object mutexNomme = new Object();

        /// <summary>
        /// Add does no duplicate check, so a login connected twice is listed twice, and each
        /// disconnect removes one occurrence.
        /// </summary>
        private static List<String> _ListeUtilisateursNommes = new List<String>();

        /// <summary>
        /// Ajoute un utilisateur nommé
        /// </summary>
        public static void ConnectUtilisateurNomme(String login)
        {
            lock (mutexNomme)
            {
                _ListeUtilisateursNommes.Add(login);
            }
        }

        /// <summary>
        /// Supprime un utilisateur nommé
        /// </summary>
        public static void DeconnectUtilisateurNomme(String login)
        {
            Int32 Index;

            lock (mutexNomme)
            {
                // IndexOf finds the first matching login by case-sensitive string equality. The
                // login must be present, because RemoveAt rejects the -1 that IndexOf returns for
                // a missing one.
                Index = _ListeUtilisateursNommes.IndexOf(login);
                _ListeUtilisateursNommes.RemoveAt(Index);
            }
        }
        #endregion

        #region Autorisation

        /// <summary>
        /// Autorisation pour des Utilisateurs Flottants
        /// </summary>
        public static bool CanConnectUtilisateurFlottant(Verrou verrou)
        {
            // Holding mutexFlottant keeps the counter from changing between the read and the
            // comparison. Example: with NbFlottant 5, four connected gives true and five gives
            // false; an inactive lock always gives false.
            lock (mutexFlottant)
            {
                //CAS 1: Vérifie actif
                if (verrou.IsActive)
                {

                    if (UtilisateurFlottant < verrou.NbFlottant)
                    {
                        return true;
                    }
                }

                return false;
            }

        }

        /// <summary>
        /// Autorisation pour des Utilisateurs Nommés
        /// </summary>
        public static bool IsAlreadyConnectUtilisateurNomme(String login)
        {
            lock (mutexNomme)
            {
                // Uses the same case-sensitive equality as the removal in
                // DeconnectUtilisateurNomme.
                return _ListeUtilisateursNommes.Contains(login);
            }
        }
        #endregion

        #region Déconnexion

        private static void DeconnecterUser(String loginUser)
        {
            VerrouNomme Verrou;

            // A login equal to this resource string returns at once and never touches the named
            // list or the floating counter.
            if (loginUser == StringResources.GetString(-38108500))
                return;
           

            //Cas des utilisateurs nommés
            Verrou = new VerrouNomme(Produits.AccesNomme);
            // Charger loads the lock state before IsActive is read.
            Verrou.Charger();
            if (Verrou.IsActive)
            {
                if( Verrou.Logins.Contains(loginUser) && IsAlreadyConnectUtilisateurNomme(loginUser) )
                {
                    DeconnectUtilisateurNomme(loginUser);
                    // Returning here ends the release, so a named user is never also taken off the
                    // floating counter.
                    return;
                }
            }

            //Cas des utilisateurs flottants: Login ne les compte que si le verrou flottant est actif
            global::Center.Classes.Verrou flottant = new global::Center.Classes.Verrou(Produits.AccesFlottant);
            flottant.Charger();
            // A named user who is not in the connected list, or whose named lock is inactive,
            // falls through to here and is released as a floating user if that lock is active.
            if (flottant.IsActive)
                DecrementNbUtilisateurFlottant();
        }

        /// <summary>
        /// Déconnecte un user qui sort de l'applicaiton proprement
        /// </summary>

        public static void SignOut(System.Web.HttpContext httpcontext)
        {
            // Passes no explicit name and asks for a forms sign-out, so the login comes from the
            // request's identity.
            SignOut(httpcontext, null, true);
        }

        public static void SignOut(System.Web.HttpContext httpcontext, bool PerformFormSignOut)
        {
            SignOut(httpcontext, null, PerformFormSignOut);
        }

        public static void SignOut(System.Web.HttpContext httpcontext, String username, bool PerformFormSignOut)
        {
            if (httpcontext != null)
            {
                // The forms ticket is cleared only for an authenticated request; anonymous
                // requests still go on to the release below.
                if (PerformFormSignOut && httpcontext.User.Identity.IsAuthenticated)
                {
                    FormsAuthentication.SignOut();
                }
            }

            // With a context, the identity name wins and username is ignored; without one,
            // username is used. Example: SignOut(null, "bob", true) releases "bob" and skips
            // cookie removal.
            String loginutilisateur = httpcontext == null ? username : httpcontext.User.Identity.Name;

            // An empty name, such as an anonymous request's, throws before any counter or list is
            // touched, but after the forms sign-out above has already run.
            if (String.IsNullOrEmpty(loginutilisateur))
                throw new ArgumentException();

            DeconnecterUser(loginutilisateur);

            if (httpcontext != null)
            {
                // Cookie removal needs the context, so it is skipped for name-only sign-outs; it
                // runs after the release, so an exception from DeconnecterUser leaves the cookie
                // in place.
                GestionCookie.SupprimerCookie(httpcontext);
            }

            // Called last with the resolved login, once the release has finished.
            ServerPaths.Info(StringResources.GetString(-38103781), loginutilisateur, String.Empty);
        }

        #endregion Déconnexion
    }
}
