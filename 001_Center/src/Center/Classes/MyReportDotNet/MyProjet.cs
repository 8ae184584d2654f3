/*
 * Wraps one TmrProjetWeb for a single user of a named project and keeps it in the ASP.NET session.
 * The constructor sets process-wide editor, product and journal-path settings, creates the project
 * with its name and system path, and picks format settings from the current thread's culture.
 * Users are then loaded in one of two ways. LoginCenterUser succeeds only for a user marked
 * IsCenter; LoadReports loads the users and then the reportings. GetClasseurs turns the
 * publishable reportings this user receives into MyClasseur objects and caches them until
 * ResetClasseurs is called. Password checks and changes act on the user named at construction.
 */
using Elrevia.Vcl;
using mrConstante;
using mrProjet;
using mrProjetWeb;
using mrReporting;
using mrUtilisateur;
using MyGlobal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace Center.Classes.MyReportDotNet
{
    public class MyProjet
    {
        #region Private Variables
        private NameHolder _Logger;
        /// <summary>
        /// The wrapped project; every loading and lookup method below goes through it.
        /// </summary>
        private mrProjetWeb.TmrProjetWeb _MyProjet;
        /// <summary>
        /// Null until GetClasseurs first runs, and null again after ResetClasseurs.
        /// </summary>
        private List<MyClasseur> _ListeClasseurs;
        private String _NomProjet;
        private String _MySystem;
        private String _UserName;
        private String _CurrentCulture;
        #endregion

        #region Constructor
        public MyProjet(String nomProjet,String mySystem, String nomUser)
        {
            // The three names are stored before the logger is built, because its name joins
            // NomProjet and NomUser.
            SetUserName(nomUser);
            SetMySystem(mySystem);
            SetNomProjet(nomProjet);

            _Logger=new NameHolder("MyProjet." + NomProjet + "." + NomUser);

            mrLogin.TmrLogin login = new mrLogin.TmrLogin();

            // These three assignments change static members shared by the whole process, so every
            // new MyProjet overwrites them for all sessions.
            mrEditeur.Units.mrEditeur.InitialiserQuelEditeur(MyGlobal.Annexe.Editeur.Nom);
            mrProjet.Units.mrProjet.QuelProduit=TProduitType.pPage;
            // Needs HttpContext.Current, so the constructor works only on a thread that is serving
            // a web request. The journal path is the mapped Resource.RepertoireGestion folder with
            // JOURNAL_FILE appended by plain concatenation.
            mrCommun.Units.mrCommun.mrCommun_CheminJournal = HttpContext.Current.Server.MapPath(Resource.RepertoireGestion) + Center.Logs.EvenementTypes.JOURNAL_FILE;

            // The project is created with a fresh TmrLogin; its name and system path are set right
            // after, before any loading method can use them.
            _MyProjet = new TmrProjetWeb(null, login, null, String.Empty);
            _MyProjet.Nom = NomProjet;
            _MyProjet.CheminMySystem = MySystem;

            DefinirFormatSettings();
        }
        #endregion

        #region Getters & Setters
        public String NomProjet
        {
            get
            {
                return _NomProjet;
            }
        }

        private void SetNomProjet(String nomprojet)
        {
            _NomProjet = nomprojet;
        }

        public String MySystem
        {
            get
            {
                return _MySystem;
            }
        }

        private void SetMySystem(String mysystem)
        {
            _MySystem = mysystem;
        }

        public String NomUser
        {
            get
            {
                return _UserName;
            }
        }

        private void SetUserName(String userName)
        {
            _UserName = userName;
        }

        public String CurrentCulture
        {
            get
            {
                return _CurrentCulture;
            }
        }

        private void SetCurrentCulture(String currentCulture)
        {
            _CurrentCulture = currentCulture;
        }

        #endregion

        public void DefinirFormatSettings()
        {
            // Compares the resource string with the two-letter language of the current thread; any
            // language that does not match gets the French settings.
            if( StringResources.GetString(-38102205) == System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName )
               _MyProjet.DefinirFormatSettingsUSA();
           else 
               _MyProjet.DefinirFormatSettingsFrancais();
        }
        

        public void SetCache(System.Web.HttpContext contexte)
        {
            // One MyProjet per session, stored under a key taken from the string resources; a
            // later SetCache replaces the earlier object.
            contexte.Session[StringResources.GetString(-38103226)] = this;
        }

        public static MyProjet Get(System.Web.HttpContext contexte)
        {
            // Returns null when nothing has been stored for the session; IsExiste relies on this.
            return (MyProjet)contexte.Session[StringResources.GetString(-38103226)];
        }

        public static Boolean IsExiste(System.Web.HttpContext contexte)
        {
            return null != Get(contexte);
        }

        internal Boolean ChargeUserList()
        {
            // Loads with the flag set to true, where LoadReports passes false; the result is
            // passed straight back.
            return _MyProjet.ChargerUtilisateurList(true);
        }

        /// <summary>
        /// Liste les classeurs accessibles
        /// </summary>
        internal List<MyClasseur> GetClasseurs()
        {
            // Built once and then reused; later changes to the project's reportings are seen only
            // after ResetClasseurs.
            if (_ListeClasseurs == null)
            {
                // A reporting is kept only if it is publishable and NomUser is among its
                // recipients; a user listed on no reporting gets an empty list, not null.
                TmrReportingList mylist = new TmrReportingList();

                //Parcourt la liste des reportings
                foreach (mrReporting.TmrReporting mysource in _MyProjet.mrReportingList)
                {
                    //Cas d'une source active qu'on a le droit de voir
                    if (mysource.IsPubliable && 
                        mysource.mrDestinataireList.GetByNom(NomUser,null) != null
                        )
                        mylist.Add(mysource);
                }
                _ListeClasseurs = PageCache.Enumerer(mylist).ToList();
            }
            return _ListeClasseurs;
        }

        internal void LoadCurrentUser()
        {
            var UserCenter = FindUserByName(NomUser);
            // The display mask is loaded only while mrMasque reports it is not loaded, so it loads
            // once for all projects as long as that flag stays set.
            if (!mrMasque.Units.mrMasque.mrMasque_IsMasqueAffichageCharged)
            {
                var helper = new mrRangeWeb.TmrHelperWeb(); 
                helper.ChargerMasqueAffichageWeb();
            }
            // An unknown user leaves the project's current user and data unchanged; ChargerToutWeb
            // runs only for a user found in the list.
            if (UserCenter != null)
            {
                _MyProjet.mrUtilisateur = UserCenter;
                _MyProjet.ChargerToutWeb();
            }
        }

        internal mrUtilisateur.TmrUtilisateurList GetUserList()
        {
            return _MyProjet.mrUtilisateurList;
        }

        internal mrUtilisateur.TmrUtilisateur FindUserByName(string nomUtilisateur)
        {
            // Searches the user list as it is currently loaded; callers in this class treat null
            // as not found.
            return _MyProjet.mrUtilisateurList.GetByNom(nomUtilisateur, null);
        }

        internal TmrReporting FindReportingByName(string nomReporting)
        {
            return _MyProjet.mrReportingList.GetByNom(nomReporting, null);
        }

        internal void SaveUserList()
        {
            _MyProjet.SauverUtilisateurList(null, false, false);
        }

        internal void LoadReports()
        {
            _MyProjet.ChargerUtilisateurList(false);
            _MyProjet.mrUtilisateurList.NettoyerModeleAutoriseList();
            // The current user is set before the parent filters are added and the reportings are
            // loaded; it is null if NomUser is not in the reloaded list.
            _MyProjet.mrUtilisateur = _MyProjet.mrUtilisateurList.GetByNom(NomUser, null);
            // Visits every user, from the last index down to index 0.
            for (Int32 i = _MyProjet.mrUtilisateurList.Count - 1; i >= 0; i--)
            {
                _MyProjet.mrUtilisateurList[i].RajouterFiltreUtilisateurParent(); 
            }
            // Reportings load after the users and their filters; GetClasseurs still returns its
            // cached list until ResetClasseurs is called.
            _MyProjet.ChargerReportingList(null);
        }

        internal void ResetClasseurs()
        {
            _ListeClasseurs = null;
        }

        internal Boolean LoginCenterUser()
        {
            //Charge la liste des utilisateurs du projet
            ChargeUserList();
            // Searches the list just loaded; the return value of ChargeUserList is not checked.
            TmrUtilisateur UserCenter = FindUserByName(NomUser);
            // A user who exists but lacks IsCenter is refused just like an unknown one, and
            // nothing more is loaded.
            if (UserCenter != null && UserCenter.IsCenter)
            {
                LoadCurrentUser();
                return true;
            }
            return false;
        }

        internal bool IsUserLocal()
        {
            TmrUtilisateur user = FindUserByName(NomUser);
            // A name missing from the list counts as local, as does any user not from Active
            // Directory.
            return user == null || !user.IsFromActiveDirectory;
        }

        internal bool CheckPassword(String motdepassesaisi)
        {
            TmrUtilisateur user = FindUserByName(NomUser);
            // NomUser must be in the loaded list, since a missing user makes this throw
            // NullReferenceException; the comparison is an exact, case-sensitive match against the
            // clear-text password.
            return motdepassesaisi == user.MotDePasseClair;
        }

        internal void ChangePassword(string nouveaumotdepasse)
        {
            TmrUtilisateur user = FindUserByName(NomUser);
            // NomUser must be in the loaded list here too; a missing user makes this throw
            // NullReferenceException.
            user.ChangerMotDePasse(nouveaumotdepasse);
        }
    }
}
