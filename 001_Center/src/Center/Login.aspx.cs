/*
 * Runs the login page: each load shows any session-expiry message from the query string, loads the
 * default, floating and named licence locks, and derives an evaluation state that may show a
 * banner. Authentication has two paths. The API access account is checked against the password
 * held by Parametrage. Any other user needs a readable project, valid credentials and the Center
 * flag, then passes activation-key, named-login and floating-seat checks unless evaluation is in
 * progress or in credit state. Page_Load fills the lock fields and evaluationEtatSerialisation
 * that LoginUser_Authenticate later reads.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq;
using Center.Classes;
using Center.Classes.MyReportDotNet;

namespace Center
{
    public partial class Login : Page
    {
        /// <summary>
        /// Each lock is created and loaded in Page_Load, then read both when computing the
        /// evaluation state and during the licence checks at authentication.
        /// </summary>
        private Verrou defaultVerrou;
        private Verrou flottantVerrou;
        private VerrouNomme nommeVerrou;
        /// <summary>
        /// Recomputed on every load; while it equals EvaluationTermine, every login other than the
        /// API account is refused without a message being set.
        /// </summary>
        private EtatSerialisation evaluationEtatSerialisation;

        protected void Page_Load(object sender, EventArgs e)
        {
            Title = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];

            this.lbSessionExpire.CssClass = Resource.Verrou_MsgErr;
            // Only the first query-string value is compared with "NotLogged"; otherwise a project
            // code parameter selects the project-specific expiry message.
            if (Request.QueryString.Count > 0)
            {
                if (Request.QueryString[0] == "NotLogged")
                {
                    this.lbSessionExpire.Text = Resources2.Login_MsgErrAccesCenterSessionExp;
                }
                else
                    if (Request.QueryString[Reponse.CodeProjet] != null)
                    {
                        string projetName = HttpUtility.UrlDecode(Request.QueryString[Reponse.CodeProjet]);
                        // The project name comes from the query string and the label renders its
                        // text as markup, so it is HTML-encoded before formatting.
                        this.lbSessionExpire.Text = string.Format(Resources2.Login_MsgErrAccesProjetSessionExp, HttpUtility.HtmlEncode(projetName));
                    }
            }
            this.defaultVerrou = new Verrou(Produits.Center);
            this.flottantVerrou = new Verrou(Produits.AccesFlottant);
            this.nommeVerrou = new VerrouNomme(Produits.AccesNomme);
            // Charger must run on every lock before GetEvaluationEtatSerialisation, which reads
            // their IsActive flags and serialisation states.
            this.defaultVerrou.Charger();
            this.flottantVerrou.Charger();
            this.nommeVerrou.Charger();
            this.evaluationEtatSerialisation = GetEvaluationEtatSerialisation();
        }

        protected void AfficherListeProjet(object sender, EventArgs e)
        {
            // Shared by two panels: the one with ID panelListeProjet is visible when the setting
            // is on and the other when it is off, so the project list and the free-text name field
            // toggle opposite each other.
            Panel panel = (Panel)sender;
            Parametrage parametrage = new Parametrage(false);
            if (panel.ID.Equals("panelListeProjet"))
            {
                panel.Visible = parametrage.IsAfficherListeProjet;
            }
            else
            {
                panel.Visible = !parametrage.IsAfficherListeProjet;
            }
        }

        protected void LoginUser_Authenticate(object sender, AuthenticateEventArgs e)
        {
            // The "Login" validation group runs first; if any validator fails, e.Authenticated
            // stays false and nothing else is checked.
            this.Page.Validate("Login");
            if (!this.Page.IsValid)
                return;

            // Compared case-insensitively, and this account skips project selection and every
            // licence check.
            if (Resource.APIAccess.ToLower().Equals(this.LoginUser.UserName.ToLower()))
            {
                Parametrage parm = new Parametrage(false);
                if (CryptageMD5.IsIdentique(this.LoginUser.Password, parm.Password))
                {
                    // The user name is rewritten to the exact casing of the configured API account
                    // name.
                    this.LoginUser.UserName = Resource.APIAccess;
                    e.Authenticated = true;
                    // The evaluation start date is recorded only on the first successful login;
                    // later logins leave it unchanged.
                    if (!Verrou.DateDebutEvaluation.HasValue)
                        Verrou.DateDebutEvaluation = DateTime.Today;
                }
            }
            else if (EtatSerialisation.EvaluationTermine != this.evaluationEtatSerialisation)
            {
                //initialiser les globals du global access
                new mrLogin.TmrLogin();
                mrEditeur.Units.mrEditeur.InitialiserQuelEditeur(MyGlobal.Annexe.Editeur.Nom);
                mrProjet.Units.mrProjet.QuelProduit = mrConstante.TProduitType.pPage;
                // Journal path is the mapped management directory followed by the journal file
                // name.
                mrCommun.Units.mrCommun.mrCommun_CheminJournal = HttpContext.Current.Server.MapPath(Resource.RepertoireGestion) + Center.Logs.EvenementTypes.JOURNAL_FILE;

                //connexion du nommé
                string selectedProjetName = string.Empty;
                // The project name is read from whichever input AfficherListeProjet made visible:
                // the drop-down list or the text box.
                DropDownList listProjet = (DropDownList)LoginUser.FindControl("listProjet");
                if (listProjet.Visible)
                {
                    selectedProjetName = listProjet.SelectedValue;
                }
                else
                {
                    TextBox tbProjetName = (TextBox)LoginUser.FindControl("tbProjetName");
                    selectedProjetName = tbProjetName.Text;
                }

                // An empty name does nothing here; for non-API users the project validators
                // already reject an empty value.
                if (!string.Empty.Equals(selectedProjetName))
                {
                    var projets = GetNomProjetList();
                    // Exact, case-sensitive match on the project name; with no match the "project
                    // not found" message is shown.
                    Projet projet = projets.FirstOrDefault(projetToCompare => projetToCompare.Nom == selectedProjetName);
                    if (projet != null)
                    {
                        MyProjet myProjet = new MyProjet(selectedProjetName, projet.MySystem, this.LoginUser.UserName);

                        //tenter d'acceder au fichier du projet.
                        try
                        {
                            // The project's utilisateurs.sys is opened and closed at once only to
                            // prove it is readable; any exception shows the empty-or-corrupt list
                            // message and stops the login.
                            using (System.IO.File.OpenRead(myProjet.MySystem + "utilisateurs.sys")) { }
                        }
                        catch
                        {
                            this.LoginUser.FailureText = Resources2.Login_MsgListProjetVideOuCorrot;
                            return;
                        }

                        myProjet.ChargeUserList();
                        // Recherche l'utilisateur correspondant
                        mrUtilisateur.TmrUtilisateur tmrUtilisateur = myProjet.FindUserByName(LoginUser.UserName);
                        // Récupère la liste des utilisateur
                        mrUtilisateur.TmrUtilisateurList nommesList = myProjet.GetUserList();

                        // The user must exist in the project list and AdCredentialValidator must
                        // accept the password; otherwise nothing is authenticated and no failure
                        // text is set here.
                        if (tmrUtilisateur != null && AdCredentialValidator.ValidateCredentials(nommesList, tmrUtilisateur, LoginUser.Password))
                        {
                            //  si l'utilisateur est un utilisateur center alors pas de condition
                            if (!tmrUtilisateur.IsCenter)
                            {
                                this.LoginUser.FailureText = Resources2.Login_MsgUserIntrouvable;
                                return;
                            }
                            else if (evaluationEtatSerialisation != EtatSerialisation.EvaluationEnCours && evaluationEtatSerialisation != EtatSerialisation.ActionCredit)
                            {
                                //on controle la cle d'activation
                                foreach (Verrou verrou in new[] { defaultVerrou, flottantVerrou, nommeVerrou })
                                {
                                    // Reached only outside evaluation and credit states. Inactive
                                    // locks are skipped; any active lock whose activation key is
                                    // invalid refuses the login.
                                    if (verrou.IsActive && !verrou.IsCleActivationValide)
                                    {
                                        this.LoginUser.FailureText = Resources2.Login_MsgCleActiverInvalide;
                                        return;
                                    }
                                }

                              //si l'utilisateur nommé essaye de se connecter:
                              //     - si son login est dans la liste des logins autorisés
                              //         - si l'utilisateur est déjà connecté ailleur on lui renvoit un message d'erreur 
                              //         sinon on ajoute son login à la liste des personnes connectée
                              //     - on regarde si l'utilisateur flottant peu se connecter
                              //         - si on ne peut pas on retourne un message d'erreur 
                              //         - si on peut on incrémente le nb d'utilisateur flottant
                                if (nommeVerrou.IsActive)
                                {
                                    // A listed named user may hold only one connection at a time;
                                    // if not already connected, the login is recorded as a named
                                    // connection.
                                    if (nommeVerrou.Logins.Contains(this.LoginUser.UserName))
                                    {
                                        if (ManageUserAccess.IsAlreadyConnectUtilisateurNomme(this.LoginUser.UserName))
                                        {
                                            this.LoginUser.FailureText = Resources2.Login_MsgVerrouPerimeAutreUtilisateurConnecte;
                                            return;
                                        }
                                        else
                                            ManageUserAccess.ConnectUtilisateurNomme(this.LoginUser.UserName);
                                    }
                                    else if (!flottantVerrou.IsActive)
                                    {
                                        // A user who is not on the named list can still enter only
                                        // through an active floating lock.
                                        this.LoginUser.FailureText = Resources2.Login_MsgVerrouPerimeLoginNonAutorise;
                                        return;
                                    }
                                }

                                // A floating seat is taken only if the user holds no named
                                // connection, including one recorded just above. Example: a listed
                                // named user who has just connected gets true from
                                // IsAlreadyConnectUtilisateurNomme, so no floating seat is
                                // counted.
                                if (flottantVerrou.IsActive && !ManageUserAccess.IsAlreadyConnectUtilisateurNomme(this.LoginUser.UserName))
                                {
                                    if (ManageUserAccess.CanConnectUtilisateurFlottant(flottantVerrou))
                                        ManageUserAccess.IncrementNbUtilisateurFlottant();
                                    else
                                    {
                                        this.LoginUser.FailureText = Resources2.Login_MsgUtilisateurFlottantMaxConCenter;
                                        return;
                                    }
                                }
                            }

                            //ajout du login en session
                            Session[Resource.Login] = this.LoginUser.UserName;

                            // The project is cached and its current user loaded before the login
                            // is marked as authenticated.
                            myProjet.SetCache(HttpContext.Current);
                            myProjet.LoadCurrentUser();
                            e.Authenticated = true;

                            if (!Verrou.DateDebutEvaluation.HasValue)
                                Verrou.DateDebutEvaluation = DateTime.Today;

                            // With "remember me", the project cookie is saved and the user name
                            // goes under LastUserLoginCookieName; without it, only
                            // LastUserCookieName is written.
                            if (this.LoginUser.RememberMeSet)
                            {
                                GestionCookie.EnregistrerProjetCookie(myProjet);
                                ServerPaths.SavetUserIntoCookie(Resource.LastUserLoginCookieName, this.LoginUser.UserName.ToString(), string.Empty);
                            }
                            else
                            {
                                // on ne se souvient pas du login
                                ServerPaths.SavetUserIntoCookie(Resource.LastUserCookieName, this.LoginUser.UserName.ToString(), string.Empty);
                            }
                        }
                    }
                    else
                        this.LoginUser.FailureText = Resources2.Login_MsgProjetIntrouvable;
                }
            }
        }

        /// <summary>
        /// Récupère la liste des projets
        /// </summary>
        public static List<Projet> GetNomProjetList()
        {
            List<Projet> projets = new List<Projet>();
            // Projects come from Parametrage(true).
            Parametrage parametrage = new Parametrage(true);
            projets.AddRange(parametrage.Projets);

            // on ne propose un choix liste vide si il y a plusieurs projets 
            if (projets.Count > 1)
                projets.Insert(0, new Projet(string.Empty, string.Empty));

            // With two or more projects a blank entry sits at index 0, so the list opens with no
            // choice made; a single project is returned alone. Example: 3 configured projects give
            // 4 entries.
            return projets;
        }

        protected void ControlProjet_ServerValidate(object source, ServerValidateEventArgs e)
        {
            // The API account needs no project, so the check always passes for it; for anyone else
            // only an empty value fails.
            if (Resource.APIAccess.ToLower().Equals(this.LoginUser.UserName.ToLower()))
            {
                e.IsValid = true;
                return;
            }

            if (string.Empty.Equals(e.Value))
                e.IsValid = false;
            else
                e.IsValid = true;
        }

        protected void ProjetName_ServerValidate(object source, ServerValidateEventArgs e)
        {
            if (Resource.APIAccess.ToLower().Equals(this.LoginUser.UserName.ToLower()))
            {
                e.IsValid = true;
                return;
            }

            if (string.Empty.Equals(e.Value))
            {
                e.IsValid = false;
                return;
            }

            // Valid only if a project name equals the text box content exactly; the blank
            // placeholder entry cannot match because an empty value was already rejected above.
            e.IsValid = GetNomProjetList().Any(IsProjetFromName);
        }

        private EtatSerialisation GetEvaluationEtatSerialisation()
        {
            // On reverifie les cles pour actualiser les pop-up d'evaluation
            EtatSerialisation evenementSerialisation = EtatSerialisation.NonDefini;
            // Both states are read even when only one is used.
            EtatSerialisation verrouEtatSerialisation = this.defaultVerrou.RecupererEtatSerialisation();
            EtatSerialisation flottantVerrouEtatSerialisation = this.flottantVerrou.RecupererEtatSerialisation();

            // si l'état sérialization n'est pas actif on prend l'état sérialisation
            if (EtatSerialisation.Active != verrouEtatSerialisation)
            {
                // If the default lock's state is not Active, that state wins outright. If it is
                // Active, the result stays Active when the floating or named lock is active;
                // otherwise the floating lock's state is used. Example: a default state of
                // EvaluationEnCours returns EvaluationEnCours and shows the warning banner.
                evenementSerialisation = verrouEtatSerialisation;
            }
            else if (this.flottantVerrou.IsActive || this.nommeVerrou.IsActive)
            {
                evenementSerialisation = EtatSerialisation.Active;
            }
            else
            {
                evenementSerialisation = flottantVerrouEtatSerialisation;
            }

            // Force l'affichage du bandeau d'evaluation lors de l'accueil
            if (evenementSerialisation == EtatSerialisation.EvaluationTermine)
            {
                // An ended evaluation shows the error banner and an evaluation in progress shows
                // the warning; every other state shows no banner.
                this.AfficherMessageBandeauInformation(Resources2.Login_MsgErrAccesCenter, Resource.Login_MsgErrAccesCenterDetail);
            }
            else
            {
                if (evenementSerialisation == EtatSerialisation.EvaluationEnCours)
                    this.AfficherMessageBandeauInformation(Resources2.Login_MsgWarnAccesCenterEval, Resource.Login_MsgErrAccesCenterEval);
            }

            return evenementSerialisation;
        }

        private void AfficherMessageBandeauInformation(string msg, string css)
        {
            // Reveals the master page's hidden banner; the css argument also decides whether the
            // evaluation text is added.
            HtmlGenericControl hideControl = Master.FindControl("hideControl") as HtmlGenericControl;
            Label msgInfo = hideControl.FindControl("msgInfoGeneral") as Label;
            hideControl.Visible = true;

            // pour les evaluations on écrit le nb de jour restant
            if (css == Resource.Login_MsgErrAccesCenterEval)
            {
                // For an evaluation, the message also gets the remaining day count and a purchase
                // link that opens in a new window.
                msgInfo.Text = msg + "<br />" + Resource.Login_NbJourRestant + @" : " + Verrou.GetNbJourEvaluationRestant() + @" <a href=""" + Resource.AchatUrl + @""" target=""_blank"">" + Resources2.Login_AllerEnLigneAchat;
            }
            else
            {
                msgInfo.Text = msg;
            }

            msgInfo.CssClass = css;
        }

        private bool IsProjetFromName(Projet projet)
        {
            // Predicate used by ProjetName_ServerValidate; it reads the text box again on each
            // call.
            return (projet.Nom == ((TextBox)this.LoginUser.FindControl("tbProjetName")).Text);
        }
    }
}
