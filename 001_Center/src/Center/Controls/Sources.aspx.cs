namespace Center.Controls
{
    using Center.Classes;
    using Center.Controls.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Contrôle de sérialisation : activation, désactivation et évaluation des verrous du produit
    /// </summary>
    public partial class SerialisationControl : BaseTemplate.TemplatedControlBase
    {
        #region fields

        /// <summary>
        /// Clé du produit Center
        /// </summary>
        public const string PRODUIT_CENTER = "ProductCenter";

        /// <summary>
        /// Control générant plusieurs vues
        /// </summary>
        private MultiView multiView;

        /// <summary>
        /// Liste de vue des clés d'activation
        /// </summary>
        private ListView keysListView;

        /// <summary>
        /// Liste de vue des logins nommés
        /// </summary>
        private ListView loginsListView;

        /// <summary>
        /// Vue de demande (numéro de série)
        /// </summary>
        private View requestView;

        /// <summary>
        /// Vue d'activation
        /// </summary>
        private View activationView;

        /// <summary>
        /// Vue de désactivation
        /// </summary>
        private View deactivationView;

        /// <summary>
        /// Vue de saisie des logins nommés
        /// </summary>
        private View loginsView;

        /// <summary>
        /// Zone d'ajout de clé
        /// </summary>
        private HtmlGenericControl addKeyPanel;

        /// <summary>
        /// Tableau des zones dont la visibilité bascule à chaque changement de vue
        /// </summary>
        private HtmlGenericControl[] togglePanels;

        /// <summary>
        /// Zone visible lorsque le verrou nommé est actif
        /// </summary>
        private HtmlGenericControl namedPanel;

        /// <summary>
        /// ListBox des profils de la licence
        /// </summary>
        private ListBox profilesListBox;

        /// <summary>
        /// ListBox des désactivations
        /// </summary>
        private ListBox deactivationListBox;

        /// <summary>
        /// Bouton d'accès à l'activation
        /// </summary>
        private IButtonControl activateButton;

        /// <summary>
        /// Bouton d'accès à la désactivation
        /// </summary>
        private Button deactivateButton;

        /// <summary>
        /// Bouton d'accès à la demande
        /// </summary>
        private Button requestButton;

        /// <summary>
        /// Lien de réinitialisation de l'évaluation
        /// </summary>
        private LinkButton resetEvaluationLink;

        /// <summary>
        /// Lien d'ajout d'une clé d'activation
        /// </summary>
        private LinkButton addKeyLink;

        /// <summary>
        /// Lien d'ajout d'un login
        /// </summary>
        private LinkButton addLoginLink;

        /// <summary>
        /// Verrou du produit Center
        /// </summary>
        private Verrou verrouCenter;

        /// <summary>
        /// Verrou des accès flottants
        /// </summary>
        private Verrou verrouFlottant;

        /// <summary>
        /// Verrou des accès nommés
        /// </summary>
        private VerrouNomme verrouNomme;

        /// <summary>
        /// Indicateur pour actualiser le Data Binding des clés
        /// </summary>
        private bool keysChanged;

        /// <summary>
        /// Indicateur pour actualiser le Data Binding des logins
        /// </summary>
        private bool loginsChanged;

        /// <summary>
        /// Méthode à rappeler avant le rendu
        /// </summary>
        private Action preRenderAction;

        #endregion

        #region view state

        /// <summary>
        /// Indique si le texte fourni est affiché après une désactivation (vrai par défaut)
        /// </summary>
        private bool MessagePersonnalise
        {
            // An absent entry reads as true, so the custom text is shown until a deactivation sets
            // this to false.
            get { return ViewState[StringResources.GetString(-38100060)] == null || (bool)ViewState[StringResources.GetString(-38100060)]; }
            set { ViewState[StringResources.GetString(-38100060)] = value; }
        }

        /// <summary>
        /// Indique si la vue initiale a été chargée
        /// </summary>
        private bool VueInitialeChargee
        {
            // An absent entry reads as false, so the first load of a view is detected until the
            // flag is stored.
            get { return ViewState[StringResources.GetString(-38100096)] != null && (bool)ViewState[StringResources.GetString(-38100096)]; }
            set { ViewState[StringResources.GetString(-38100096)] = value; }
        }

        /// <summary>
        /// Visibilité mémorisée du lien d'ajout de clé
        /// </summary>
        private bool? AjoutCleVisible
        {
            // Three states: null means OnPreRender leaves the add-key link as the page set it,
            // true or false forces it.
            get
            {
                if (ViewState[StringResources.GetString(-38099991)] != null)
                {
                    return (bool)ViewState[StringResources.GetString(-38099991)];
                }

                return null;
            }
            set { ViewState[StringResources.GetString(-38099991)] = value; }
        }

        /// <summary>
        /// Indique si les clés ont été initialisées
        /// </summary>
        private bool ClesInitialisees
        {
            get { return ViewState[StringResources.GetString(-38099971)] != null && (bool)ViewState[StringResources.GetString(-38099971)]; }
            set { ViewState[StringResources.GetString(-38099971)] = value; }
        }

        /// <summary>
        /// Etat des clés saisies
        /// </summary>
        private List<CleEtat> ListViewClesEtats
        {
            get { return ViewState[StringResources.GetString(-38100004)] as List<CleEtat>; }
            set { ViewState[StringResources.GetString(-38100004)] = value; }
        }

        /// <summary>
        /// Logins saisis
        /// </summary>
        private List<DynaInput> ListeLogins
        {
            get { return ViewState[StringResources.GetString(-38100177)] as List<DynaInput>; }
            set { ViewState[StringResources.GetString(-38100177)] = value; }
        }

        /// <summary>
        /// Sources de désactivation proposées
        /// </summary>
        private List<DesactivationAutoSource> ListeDesactivations
        {
            get { return ViewState[StringResources.GetString(-38100173)] as List<DesactivationAutoSource>; }
            set { ViewState[StringResources.GetString(-38100173)] = value; }
        }

        /// <summary>
        /// Etape en cours
        /// </summary>
        private EtapeUI? ConfigurationStepCourante
        {
            // A null step means the Center lock has not been handled yet; activation and
            // deactivation both start there.
            get { return ViewState[StringResources.GetString(-38100208)] as EtapeUI?; }
            set { ViewState[StringResources.GetString(-38100208)] = value; }
        }

        #endregion

        #region logical & presentation members

        /// <summary>
        /// Méthode appelée pour effectuer les traitements de la classe SerialisationControl
        /// </summary>
        protected override void ImplementLogicControls()
        {
            if (Template == null)
            {
                return;
            }

            //on n'a pas du tout besoin du data-binding automatique
            PerformDataBinding = false;

            //on charge les verrous
            verrouCenter = new Verrou(Produits.Center);
            verrouFlottant = new Verrou(Produits.AccesFlottant);
            verrouNomme = new VerrouNomme(Produits.AccesNomme);

            verrouCenter.Charger();
            verrouFlottant.Charger();
            verrouNomme.Charger();

            Button _evaluationButton                    = this.FindControl<Button>(StringResources.GetString(-38100125));
            Button _activationClesButton                = this.FindControl<Button>(StringResources.GetString(-38100147));
            Button _desactivationEnLigneButton          = this.FindControl<Button>(StringResources.GetString(-38100823));
            Button _desactivationManuelleButton         = this.FindControl<Button>(StringResources.GetString(-38100856));
            Button _activationEnLigneButton             = this.FindControl<Button>(StringResources.GetString(-38100841));
            Button _loginsButton                        = this.FindControl<Button>(StringResources.GetString(-38100745));
            LinkButton _profilsLinkButton               = this.FindControl<LinkButton>(StringResources.GetString(-38100950));
            multiView                                   = this.FindControl<MultiView>(StringResources.GetString(-38100942));
            resetEvaluationLink                         = this.FindControl<LinkButton>(StringResources.GetString(-38100976));
            requestView                                 = this.FindControl<View>(StringResources.GetString(-38100869));
            activationView                              = this.FindControl<View>(StringResources.GetString(-38100925));
            deactivationView                            = this.FindControl<View>(StringResources.GetString(-38100563));
            loginsView                                  = this.FindControl<View>(StringResources.GetString(-38100554));
            addKeyPanel                                 = this.FindControl<HtmlGenericControl>(StringResources.GetString(-38100589));
            profilesListBox                             = this.FindControl<ListBox>(StringResources.GetString(-38100508));
            deactivationListBox                         = this.FindControl<ListBox>(StringResources.GetString(-38100535));
            activateButton                              = this.FindControl<IButtonControl>(StringResources.GetString(-38100695));
            deactivateButton                            = this.FindControl<Button>(StringResources.GetString(-38100723));
            requestButton                               = this.FindControl<Button>(StringResources.GetString(-38100640));
            //on récupère tous les controls HTML qui répondent aux règles définies par la méthode lambda
            togglePanels                                = this.SearchControls<HtmlGenericControl>().Where(e => e.ID.Contains(StringResources.GetString(-38098384))).ToArray();
            namedPanel                                  = this.FindControl<HtmlGenericControl>(StringResources.GetString(-38100658));

            //on branche les événements
            _evaluationButton.Click                     += new EventHandler(this.EvaluationButton_Click);
            _activationClesButton.Click                 += new EventHandler(this.ActivationClesButton_Click);
            _desactivationEnLigneButton.Click           += new EventHandler(this.DesactivationEnLigneButton_Click);
            _desactivationManuelleButton.Click          += new EventHandler(this.DesactivationManuelleButton_Click);
            _activationEnLigneButton.Click              += new EventHandler(this.ActivationEnLigneButton_Click);
            _loginsButton.Click                         += new EventHandler(this.LoginsButton_Click);
            _profilsLinkButton.Click                    += new EventHandler(this.ProfilsLinkButton_Click);
            activateButton.Click                        += new EventHandler(this.ActivationButton_Click);
            deactivateButton.Click                      += new EventHandler(this.DesactivationButton_Click);
            requestButton.Click                         += new EventHandler(this.DemandeButton_Click);
            // Click handlers are not kept between requests, so they are attached again on every
            // load, before the postback events are raised.
            if (Page.IsPostBack)
            {
                // Mono's GetActiveView throws where no view is active, so that case is tested first.
                View _currentView = multiView.ActiveViewIndex < 0 ? null : multiView.GetActiveView();
                // The reset link only gets its handler after a finished step: access activation
                // done, Center deactivation done, a partial access deactivation, or the request
                // view.
                if ((EtapeUI.AccesSuite == ConfigurationStepCourante && activationView == _currentView)
                    || (EtapeUI.CenterSuite == ConfigurationStepCourante && deactivationView == _currentView)
                    || !this.MessagePersonnalise
                    || requestView == _currentView)
                {
                    resetEvaluationLink.Click += new EventHandler(this.ResetEvaluationLink_Click);
                }
            }

            // Runs after the handlers are attached, so loading a view cannot miss the events of
            // this postback.
            ChargerVerrous();
        }

        /// <summary>
        /// Texte d'erreur lors du dévérouillage d'un verrou
        /// </summary>
        /// <param name="e">Exception</param>
        /// <returns>Affichage du problème</returns>
        private string ConfirmationDeverouillageErreurLabelText(Exception e)
        {
            return String.Format(StringResources.GetString(-38099288), Resources2.nj(), e.Message);
        }

        /// <summary>
        /// Vérifie chaque clé saisie et la classe par produit
        /// </summary>
        /// <param name="_fonctions">Tests des clés flottantes puis nommées</param>
        /// <param name="_cles">Clés retenues par lettre de produit</param>
        /// <param name="_activation">Etat d'activation attendu</param>
        /// <param name="labelText">Libellé transmis en cas d'erreur</param>
        /// <param name="etatRetour">Vrai si toutes les clés sont valides</param>
        /// <param name="messageRetour">Message de retour</param>
        private void PostDeverrouillage(Func<string, bool>[] _fonctions, Dictionary<char, string> _cles, bool _activation, String labelText, ref bool etatRetour, ref String messageRetour)
        {
            LicenceKeyState _etat = new LicenceKeyState();
            _etat.Matched = false;
            _etat.Message = messageRetour;
            _etat.Success = etatRetour;
            // Both handlers are bound to _etat, so whatever they write to Message and Success is
            // what gets copied back into the ref parameters at the end.
            Action<string, CleEtat> errorHandle = new Action<string, CleEtat>(_etat.afw);
            Action<CleEtat> errorHandleAlreadyExist = new Action<CleEtat>(_etat.afw);

            // The keys are tested in list order. Each key is tried as a floating key first and as
            // a named key second.
            for (int i = 0; i < ListViewClesEtats.Count; ++i)
            {
                _etat.Matched = false;
                // Only the first row may stay deletable once the keys have been checked.
                if (i > 0)
                {
                    ListViewClesEtats[i].CanDelete = false;
                }

                //clé flottante
                if (_etat.Matched = _fonctions[0](ListViewClesEtats[i].Cle))
                {
                    ListViewClesEtats[i].LabelResultat = Resources2.pv();
                    // A key for a lock that is already in the requested state is reported as an
                    // error instead of being kept.
                    if (_activation == verrouFlottant.IsActive)
                    {
                        errorHandle(labelText, ListViewClesEtats[i]);
                    }
                    else
                    {
                        try
                        {
                            // Letter 'a' stands for the floating lock. A second floating key makes
                            // Add throw ArgumentException, which is reported through the duplicate
                            // handler.
                            _cles.Add('a', ListViewClesEtats[i].Cle);
                            ListViewClesEtats[i].ImageResultat = StringResources.GetString(-38099272);
                        }
                        catch (ArgumentException)
                        {
                            errorHandleAlreadyExist(ListViewClesEtats[i]);
                        }
                    }
                }
                //sinon, c'est une clé flottante nommée
                else if (_etat.Matched = _fonctions[1](ListViewClesEtats[i].Cle))
                {
                    ListViewClesEtats[i].LabelResultat = Resources2.py();
                    if (_activation == verrouNomme.IsActive)
                    {
                        errorHandle(labelText, ListViewClesEtats[i]);
                    }
                    else
                    {
                        try
                        {
                            // Letter 'n' stands for the named lock. The dictionary allows one key
                            // per letter, so duplicates are caught the same way.
                            _cles.Add('n', ListViewClesEtats[i].Cle);
                            ListViewClesEtats[i].ImageResultat = StringResources.GetString(-38099272);
                        }
                        catch (ArgumentException)
                        {
                            errorHandleAlreadyExist(ListViewClesEtats[i]);
                        }
                    }
                }
                //clé non valide
                else
                {
                    // A single unrecognised key makes the whole check fail, but the other rows are
                    // still tested and marked.
                    _etat.Success = false;
                    ListViewClesEtats[i].ImageResultat = StringResources.GetString(-38100389);
                    ListViewClesEtats[i].LabelResultat = Resources2.nv();
                }

                // The row image is set from Matched only, which replaces the image chosen in the
                // branches above.
                this.SetResult(i, _etat.Matched);
            }

            // Makes OnPreRender rebind the keys list so the row results become visible.
            keysChanged = true;
            etatRetour = _etat.Success;
            messageRetour = _etat.Message;
        }

        /// <summary>
        /// Initialise une ligne de liste (validateur et événements)
        /// </summary>
        /// <param name="e">ListViewItem</param>
        /// <param name="_ctrlId">Control TextBox</param>
        /// <param name="_revId">Control Validator</param>
        /// <param name="_charMax">longueur de la saisie</param>
        private void InitializeView(ListViewItem e, string _ctrlId, string _revId, int _charMax)
        {
            TextBox _tb = e.FindControl(_ctrlId) as TextBox;
            RegularExpressionValidator _rev = e.FindControl(_revId) as RegularExpressionValidator;
            // The delete link only gets its handler on rows whose state allows deletion.
            if (((CleEtat)((ListViewDataItem)e).DataItem).CanDelete)
            {
                LinkButton _lb = e.FindControl(StringResources.GetString(-38099326)) as LinkButton;
                _lb.Click += this.RemoveKey_Click;
            }

            // The validation pattern is rebuilt from the maximum input length passed in: 20 for
            // keys, 21 for logins.
            _rev.ValidationExpression = String.Format(StringResources.GetString(-38099222), _charMax.ToString());
            _tb.TextChanged += this.KeyBox_TextChanged;
        }

        /// <summary>
        /// Renvoie l'indice de la ligne courante
        /// </summary>
        /// <param name="_ctrl">Contrôle </param>
        /// <returns>Renvoi le numéro de l'indice de la ligne courante</returns>
        private int GetCurrentInxed(Control _ctrl)
        {
            HiddenField _hf = _ctrl.Parent.FindControl(StringResources.GetString(-38099253)) as HiddenField;
            // The row index comes from a hidden field next to the control. A missing field fails
            // here, and so does a value that is not a number.
            return Int32.Parse(_hf.Value);
        }

        /// <summary>
        /// Met le résultat sur l’interface graphique
        /// </summary>
        /// <param name="_itemIndex">Numéro de l’élément de ligne</param>
        /// <param name="_isSuccess">Si vrai la clé à été vérifiée avec succès</param>
        private void SetResult(int _itemIndex, bool _isSuccess)
        {
            // Setting ShowResult makes the row show its image after the next binding.
            ListViewClesEtats[_itemIndex].ShowResult = true;
            if (_isSuccess)
            {
                ListViewClesEtats[_itemIndex].ImageResultat = StringResources.GetString(-38099272);
                return;
            }

            ListViewClesEtats[_itemIndex].ImageResultat = StringResources.GetString(-38100389);
        }

        /// <summary>
        /// Mettre à jour les boutons d'activation/désactivation
        /// </summary>
        /// <param name="_btnOk">Visibilité du bouton d'activation</param>
        /// <param name="_cancelSentinel">Visibilité du bouton de désactivation</param>
        /// <param name="_cancelEvaluation">Visibilité du bouton de demande</param>
        private void UpdateActivationButton(bool _btnOk, bool _cancelSentinel, bool _cancelEvaluation)
        {
            ((WebControl)this.activateButton).Visible = _btnOk;
            this.deactivateButton.Visible = _cancelSentinel;
            this.requestButton.Visible = _cancelEvaluation;
        }

        /// <summary>
        /// Change de vue et d'étape
        /// </summary>
        /// <param name="_changedView">Vue à afficher</param>
        /// <param name="_step">Etape en cours</param>
        private void UpdateViewPostbackState(View _changedView, EtapeUI? _step)
        {
            multiView.SetActiveView(_changedView);
            ConfigurationStepCourante = _step;
            // Every call flips each panel, so two view changes in one request bring the panels
            // back to where they started. Call this once per change.
            this.togglePanels.ForEach((e) => e.Visible = !e.Visible);
        }

        /// <summary>
        /// Enregistre les clés d'activation obtenues
        /// </summary>
        /// <param name="_licence">Licence saisie</param>
        /// <param name="_cles">Clés par lettre de produit</param>
        /// <param name="_labelResult">Controle Label</param>
        /// <param name="_produit">Produit activé</param>
        /// <param name="_step">Étape suivante</param>
        private void TryToActivateDesactivateExtraction(string _licence, Dictionary<char, string> _cles, Label _labelResult, Produits _produit, EtapeUI _step)
        {
            // The stored licence is only replaced during Center activation. Access activation
            // keeps the licence that is already stored.
            if (string.IsNullOrEmpty(Verrou.Licence) || _licence != Verrou.Licence)
            {
                if (Produits.Center == _produit)
                {
                    Verrou.Licence = _licence;
                }
            }

            if (Produits.Center == _produit)
            {
                //on enregistre seulement si nous avons la lettre 'c' pour un verrou Center
                if (_cles.ContainsKey('c'))
                {
                    this.verrouCenter.CleActivation = _cles['c'];
                    // Clearing the deactivation key marks the lock as newly activated.
                    this.verrouCenter.CleDesactivation = string.Empty;
                    this.verrouCenter.Enregistrer();
                }
                else
                {
                    throw new Exception(string.Format(Resources2.pi(), MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center]));
                }
            }
            else
            {
                // Floating and named keys are saved independently, so one of them is enough.
                if (_cles.ContainsKey('a'))
                {
                    this.verrouFlottant.CleActivation = _cles['a'];
                    this.verrouFlottant.CleDesactivation = string.Empty;
                    this.verrouFlottant.Enregistrer();
                }

                if (_cles.ContainsKey('n'))
                {
                    this.verrouNomme.CleActivation = _cles['n'];
                    this.verrouNomme.CleDesactivation = string.Empty;
                    this.verrouNomme.Enregistrer();
                }

                //si nous n'avons ni flottant, ni nommée, l'erreur d'activation
                if (!_cles.ContainsKey('a') && !_cles.ContainsKey('n'))
                {
                    throw new Exception(Resources2.ph());
                }

                // addKeyLink is only assigned when the activation view loads, and this is reached
                // from that view.
                this.addKeyLink.Visible = false;
            }

            string _libelleNomVerrou = this.ReturnLabelVerrou(_produit);

            _labelResult.Text = String.Format(Resources2.kq(), _libelleNomVerrou);
            this.ConfigurationStepCourante = _step;
            // The reset link appears after Center activation. The text given here is used only
            // when the step is Center done.
            this.UpdateVisibilityByEtapUI(EtapeUI.CenterSuite == ConfigurationStepCourante.Value, Resources2.mm());
            // Buttons in the finished view are disabled, so the same step cannot be submitted
            // again.
            this.DesactiverBoutons(activationView);
        }

        /// <summary>
        /// Enregistre les clés de désactivation obtenues
        /// </summary>
        /// <param name="_finalCleResults">Clés par lettre de produit</param>
        /// <param name="_labelResult">Control Label</param>
        /// <param name="_produit">Produit désactivé</param>
        /// <param name="_step">Étape suivante</param>
        /// <param name="_activation">Vrai pour une désactivation en ligne</param>
        private void TryToActivateDesactivateFrontal(Dictionary<char, string> _finalCleResults, Label _labelResult, Produits _produit, EtapeUI _step, bool _activation)
        {
            // Si on est sur le produit Center
            if (_produit == Produits.Center)
            {
                // Center deactivation expects the 'c' entry. If it is missing, the indexer throws
                // KeyNotFoundException.
                this.verrouCenter.CleDesactivation = _finalCleResults['c'];
                this.verrouCenter.Enregistrer();
            }
            else
            {
                // Counts how many of the two access locks got a deactivation key in this pass.
                int _checker = 0;
                // cle flottant ?
                if (_finalCleResults.ContainsKey('a'))
                {
                    this.verrouFlottant.CleDesactivation = _finalCleResults['a'];
                    this.verrouFlottant.Enregistrer();
                    _checker++;
                }

                // cle flottant nommé ?
                if (_finalCleResults.ContainsKey('n'))
                {
                    this.verrouNomme.CleDesactivation = _finalCleResults['n'];
                    this.verrouNomme.Enregistrer();
                    _checker++;
                }

                // When only one access lock was deactivated and one is still active, the generic
                // text replaces the custom one. The reset link is then also attached on later
                // postbacks.
                if (1 == _checker)
                {
                    if (this.verrouFlottant.IsActive || this.verrouNomme.IsActive)
                    {
                        this.MessagePersonnalise = false;
                    }
                }
            }

            _labelResult.Text = String.Format(Resources2.mt(), this.ReturnLabelVerrou(_produit));
            //on ajoute des instructions supplémentaires s'il ne s'agit pas d'une désactivation en ligne
            if (false == _activation)
            {
                _labelResult.Text = _labelResult.Text + StringResources.GetString(-38099454) + Resources2.ms();
            }

            this.ConfigurationStepCourante = _step;
            // The custom text is kept only after access deactivation and only while
            // MessagePersonnalise is still true.
            this.UpdateVisibilityByEtapUI(EtapeUI.AccesSuite == ConfigurationStepCourante.Value && this.MessagePersonnalise, Resources2.ml());
            this.DesactiverBoutons(deactivationView);
        }

        /// <summary>
        /// Désactivation des produits sélectionnés
        /// </summary>
        /// <param name="_enLigne">Si vrai la désactivation est effectuée en ligne</param>
        private void TryToActivateDesactivateSentinel(bool _enLigne)
        {
            Produits _produit;
            EtapeUI _step;
            string _message;
            bool _erreur = false;
            SelectionContext _context = new SelectionContext();
            _context.Owner = this;
            Label _lblResult = this.FindControl<Label>(StringResources.GetString(-38099435));
            Dictionary<char, string> _finalCleResults = new Dictionary<char, string>();

            // Deactivation runs in two steps: access locks first (null step), then Center (Acces
            // or AccesSuite). Any other step does nothing.
            if (false == ConfigurationStepCourante.HasValue)
            {
                _produit = Produits.Acces;
                _step = EtapeUI.AccesSuite;
            }
            else if (EtapeUI.Acces == ConfigurationStepCourante.Value || EtapeUI.AccesSuite == ConfigurationStepCourante.Value)
            {
                _produit = Produits.Center;
                _step = EtapeUI.CenterSuite;
            }
            else
            {
                return;
            }

            _message = string.Empty;
            // Only the rows selected in the list box are deactivated, in index order.
            _context.SelectedIndexes = deactivationListBox.GetSelectedIndices();
            Func<KeyValuePair<char, string>, bool> _test = null;
            SelectionCursor _cursor = new SelectionCursor();
            _cursor.Context = _context;
            _cursor.Index = 0;
            // One selected row gives one dictionary entry. Two rows that map to the same letter
            // make Add throw ArgumentException.
            while (_cursor.Index < _context.SelectedIndexes.Length)
            {
                if (_enLigne)
                {
                    bool _isSuccess = true;
                    try
                    {
                        _message = Verrou.DesactiverProfil(ListeDesactivations[_context.SelectedIndexes[_cursor.Index]].CleDesactivation);
                    }
                    catch (Exception ex)
                    {
                        _isSuccess = false;
                        _message = this.ConfirmationDeverouillageErreurLabelText(ex);
                    }

                    // An online failure stops the loop only when the message starts with the known
                    // error prefix. Any other failure message is kept, and that row's key is still
                    // recorded.
                    if (!_isSuccess && _message.StartsWith(StringResources.GetString(-38099329)))
                    {
                        _message = string.Format(StringResources.GetString(-38099380), _message, Resources2.pp());
                        _erreur = true;
                        break;
                    }
                }

                // The test delegate is created once. It is bound to the cursor, so it always reads
                // the current Index.
                if (_test == null)
                {
                    _test = new Func<KeyValuePair<char, string>, bool>(_cursor.age);
                }

                char? _lettre = Profil.GetLetterProductFromTest(_test);
                // When no product letter is found, the key is filed under 'c', the Center letter.
                _finalCleResults.Add(_lettre.HasValue ? _lettre.Value : 'c', ListeDesactivations[_context.SelectedIndexes[_cursor.Index]].CleDesactivation);
                _cursor.Index++;
            }

            // After an online error nothing is saved and only the message is shown.
            if (_erreur)
            {
                _lblResult.Text = _message;
                return;
            }

            this.TryToActivateDesactivateFrontal(_finalCleResults, _lblResult, _produit, _step, _enLigne);
        }

        /// <summary>
        /// Traiter le libellé de verrou
        /// </summary>
        /// <param name="_produit">Type de produits</param>
        /// <returns>Retourne le libellé pour un verrouillage donné</returns>
        private string ReturnLabelVerrou(Produits _produit)
        {
            string labelName = string.Empty;
            switch (_produit)
            {
                case Produits.Center:
                    labelName = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];
                    break;

                case Produits.Acces:
                    labelName = Resources2.px();
                    break;

                // Only Center and Acces have a label. Any other product throws.
                default:
                    throw new Exception(StringResources.GetString(-38099365));
            }

            return labelName;
        }

        /// <summary>
        /// Initialise la liste des clés avec une seule clé vide
        /// </summary>
        private void InitialiserClesEtats()
        {
            // A single empty row, so the list always has a first row that cannot be deleted.
            this.ListViewClesEtats = new List<CleEtat>(new CleEtat[] { new CleEtat() });
        }

        /// <summary>
        /// Charge la liste des profils flottants et nommés de la licence
        /// </summary>
        private void ChargerProfils()
        {
            string _clesProduits = string.Empty;
            List<Profil> _listProfiler = new List<Profil>();
            bool _isSuccess = true;
            Exception _catcherException = null;
            try
            {
                // The profiles are fetched with the stored licence, so Center activation must have
                // saved it first.
                _clesProduits = Verrou.ListeProfil(Verrou.Licence);
            }
            catch (Exception catchException)
            {
                _isSuccess = false;
                _catcherException = catchException;
            }

            if (_isSuccess)
            {
                // StringSplitOptions.None keeps empty pieces, and each one still becomes a Profil
                // before the product filter.
                foreach (string _cle in _clesProduits.Split(
                    new String[] { StringResources.GetString(-38109176) }, StringSplitOptions.None))
                {
                    Profil _profil = new Profil(_cle, StringResources.GetString(-38099047));

                    // Only floating ('a') and named ('n') profiles can be chosen.
                    if ('a' == _profil.Produit || 'n' == _profil.Produit)
                    {
                        _listProfiler.Add(_profil);
                    }
                }

                this.profilesListBox.DataSource = _listProfiler;
                this.profilesListBox.DataValueField = StringResources.GetString(-38108975);
                this.profilesListBox.DataTextField = StringResources.GetString(-38098965);
                // Binding happens in OnPreRender; here only the source and fields are set.
                return;
            }

            //si le service n'est pas accessible on met le message dans la première ligne
            this.profilesListBox.DataSource = new Tuple<string>[] { new Tuple<string>(this.ConfirmationDeverouillageErreurLabelText(_catcherException)) };
            this.profilesListBox.DataValueField = StringResources.GetString(-38098945);
            this.profilesListBox.DataTextField = StringResources.GetString(-38098945);
        }

        /// <summary>
        /// Mettre à jour le lien de réinitialisation en fonction de l’étape en cours
        /// </summary>
        /// <param name="_textePersonnalise">Si vrai le texte fourni est affiché</param>
        /// <param name="_texte">Texte à afficher</param>
        private void UpdateVisibilityByEtapUI(bool _textePersonnalise, string _texte)
        {
            LinkButton _find = this.FindControl<LinkButton>(StringResources.GetString(-38100976));
            // The reset link and the install text exist only after a finished step (CenterSuite or
            // AccesSuite). Otherwise the link is hidden.
            if (EtapeUI.CenterSuite == ConfigurationStepCourante.Value || EtapeUI.AccesSuite == ConfigurationStepCourante.Value)
            {
                _find.Visible = true;
                Label _lblInstallCenter = this.FindControl<Label>(StringResources.GetString(-38098997));
                // Without custom text a fixed message is shown instead of _texte.
                if (false == _textePersonnalise)
                {
                    _lblInstallCenter.Text = Resources2.qp();
                    return;
                }

                _lblInstallCenter.Text = _texte;
                return;
            }

            _find.Visible = false;
        }

        /// <summary>
        /// Charge l'état des verrous et la vue active
        /// </summary>
        private void ChargerVerrous()
        {
            bool _partialUpdate = true;
            // Button states and lock statuses are computed on the first request only; ViewState
            // keeps them on postbacks.
            if (!Page.IsPostBack)
            {
                bool _centerActive = this.verrouCenter.IsActive;
                bool _flottantActive = this.verrouFlottant.IsActive;
                bool _flottantNomme = this.verrouNomme.IsActive;

                // The activate button is hidden only when all three locks are active.
                if (_centerActive && _flottantActive && _flottantNomme)
                {
                    _partialUpdate = false;
                }

                //on choisit l'état des boutons en fonction de l’état de la licence
                if (string.IsNullOrEmpty(Verrou.Licence) || (!_centerActive && !_flottantActive && !_flottantNomme))
                {
                    this.UpdateActivationButton(_partialUpdate, false, true);
                }
                else if (_centerActive || _flottantActive || _flottantNomme)
                {
                    this.UpdateActivationButton(_partialUpdate, true, !_centerActive || !_flottantActive || !_flottantNomme);
                }

                // The named-login panel is shown only when the named lock is active.
                this.namedPanel.Visible = _flottantNomme;

                this.MyFixStatutCle();
            }

            // The active view is reloaded on every request so its dynamic handlers and bindings
            // exist again. With no active view nothing is loaded.
            View _activeView = multiView.ActiveViewIndex < 0 ? null : multiView.GetActiveView();
            if (null != _activeView)
            {
                if (activationView == _activeView)
                {
                    this.ChargerVueActivation();
                    return;
                }

                if (deactivationView == _activeView)
                {
                    this.ChargerVueDesactivation();
                    return;
                }

                if (requestView == _activeView)
                {
                    this.ChargerVueDemande();
                    return;
                }

                // Any other view is treated as the logins view.
                this.ChargerVueLogins();
            }
        }

        /// <summary>
        /// Mettre à jour l'état des verrous à l'écran
        /// </summary>
        private void MyFixStatutCle()
        {
            Label _centerStatut = this.FindControl<Label>(StringResources.GetString(-38098992));
            Label _flottantStatut = this.FindControl<Label>(StringResources.GetString(-38099166));
            Label _flottantnomStatut = this.FindControl<Label>(StringResources.GetString(-38099146));

            string _centerStrTemp = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center] + StringResources.GetString(-38099176);
            string _flottantStrTemp = Resources2.pv() + StringResources.GetString(-38099176);
            string _flottantnomStrTemp = Resources2.py() + StringResources.GetString(-38099176);

            _centerStatut.Text = this.ReturnFixVerrouByProduits(this.verrouCenter, _centerStrTemp);
            _flottantStatut.Text = this.ReturnFixVerrouByProduits(this.verrouFlottant, _flottantStrTemp);
            _flottantnomStatut.Text = this.ReturnFixVerrouByProduits(this.verrouNomme, _flottantnomStrTemp);
        }

        /// <summary>
        /// En fonction du verrou retourne le status
        /// </summary>
        /// <param name="_verrou">Verrou</param>
        /// <param name="_activationText">Texte en préfixe de l'état</param>
        /// <returns>retourne le libellé de l'état du verrou</returns>
        private string ReturnFixVerrouByProduits(Verrou _verrou, string _activationText)
        {
            // States other than the three listed add nothing to the prefix.
            EtatSerialisation _etat = _verrou.RecupererEtatSerialisation();
            switch (_etat)
            {
                case EtatSerialisation.Active:
                    {
                        _activationText += Resources2.kr();
                        break;
                    }
                case EtatSerialisation.EvaluationTermine:
                    {
                        _activationText += Resources2.nn();
                        break;
                    }
                case EtatSerialisation.EvaluationEnCours:
                    {
                        _activationText += String.Format(Resources2.nk(), Verrou.GetNbJourEvaluationRestant().ToString());
                        break;
                    }
            }

            // The deactivation key is shown only while the lock is under evaluation.
            if (EtatSerialisation.EvaluationTermine == _etat || EtatSerialisation.EvaluationEnCours == _etat)
            {
                if (!string.IsNullOrEmpty(_verrou.CleDesactivation))
                {
                    _activationText = _activationText + StringResources.GetString(-38099182) + String.Format(Resources2.mu(), _verrou.CleDesactivation);
                }
            }

            return _activationText;
        }

        /// <summary>
        /// Charge la vue de désactivation
        /// </summary>
        private void ChargerVueDesactivation()
        {
            Label _lblTitre = this.FindControl<Label>(StringResources.GetString(-38099093));
            // A null step means access deactivation; otherwise Center deactivation.
            if (false == ConfigurationStepCourante.HasValue)
            {
                _lblTitre.Text = Resources2.pw();

                //si la vue n’est pas chargée nous devons charger la liste
                if (false == this.VueInitialeChargee)
                {
                    this.ListeDesactivations = new List<DesactivationAutoSource>();

                    // Flottant
                    if (this.verrouFlottant.IsActive)
                    {
                        this.ListeDesactivations.Add(new DesactivationAutoSource(this.verrouFlottant.CleActivation, Profil.GetLibelleProduit('a')));
                    }

                    // Nommée
                    if (this.verrouNomme.IsActive)
                    {
                        this.ListeDesactivations.Add(new DesactivationAutoSource(this.verrouNomme.CleActivation, Profil.GetLibelleProduit('n')));
                    }

                    this.deactivationListBox.DataSource = this.ListeDesactivations;
                    this.deactivationListBox.DataValueField = StringResources.GetString(-38099124);
                    this.deactivationListBox.DataTextField = StringResources.GetString(-38099117);
                    this.deactivationListBox.DataBind();
                }

                this.VueInitialeChargee = true;
                return;
            }

            // The Center row is bound once: binding it again on a later load would drop the row
            // selected in the list before the deactivation buttons read it.
            if (false == this.ClesInitialisees)
            {
                this.ListeDesactivations = new List<DesactivationAutoSource>(new DesactivationAutoSource[] { new DesactivationAutoSource(verrouCenter.CleActivation, MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center]) });
                this.deactivationListBox.DataSource = this.ListeDesactivations;
                this.deactivationListBox.DataValueField = StringResources.GetString(-38099124);
                this.deactivationListBox.DataTextField = StringResources.GetString(-38099117);
                this.deactivationListBox.DataBind();
                this.ClesInitialisees = true;
            }

            _lblTitre.Text = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];
        }

        /// <summary>
        /// Charge la vue d'activation
        /// </summary>
        private void ChargerVueActivation()
        {
            Label _lblDeverrouillage = this.FindControl<Label>(StringResources.GetString(-38099802));
            RegularExpressionValidator _revCle = this.FindControl<RegularExpressionValidator>(StringResources.GetString(-38099816));
            RegularExpressionValidator _revCode = this.FindControl<RegularExpressionValidator>(StringResources.GetString(-38099733));

            // on change les expressions régulières en fonction du nombre de caractères souhaités
            _revCle.ValidationExpression = _revCode.ValidationExpression = String.Format(StringResources.GetString(-38099222), (10).ToString());
            this.keysListView = this.FindControl<ListView>(StringResources.GetString(-38099726));
            this.addKeyLink = this.FindControl<LinkButton>(StringResources.GetString(-38099760));
            // ItemCreated runs again when the rows are rebuilt on postback, which reattaches the
            // row handlers.
            this.keysListView.ItemCreated += new EventHandler<ListViewItemEventArgs>(this.ListViewCles_ItemCreated);
            this.LierCles();

            // A null step means Center activation: a single key, no add link, no profile list.
            if (false == ConfigurationStepCourante.HasValue)
            {
                this.addKeyPanel.Visible = false;
                _lblDeverrouillage.Text = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];
                this.addKeyLink.Visible = false;
                this.VueInitialeChargee = true;
            }
            else
            {
                // Access activation: the key list is reset once, and several keys can be entered.
                this.InitialiserClesActivation(new EventHandler<ListViewItemEventArgs>(this.ListViewCles_ItemDataBound));

                TextBox _txtLicence = this.FindControl<TextBox>(StringResources.GetString(-38099912));
                RequiredFieldValidator _rfvLicence = this.FindControl<RequiredFieldValidator>(StringResources.GetString(-38099954));
                CustomValidator _cvProfils = this.FindControl<CustomValidator>(StringResources.GetString(-38099864));
                this.addKeyLink.Click += new EventHandler(this.AddKey_Click);
                _cvProfils.ServerValidate += new ServerValidateEventHandler(this.ListGestAdmin_ServerValidate);
                this.addKeyLink.Visible = this.addKeyPanel.Visible = true;
                // The licence is already known at this step, so its validators are turned off and
                // the box is read-only.
                _revCode.Enabled = _rfvLicence.Enabled = false;

                // la licence est affichée en lecture seule
                _txtLicence.Text = Verrou.Licence;
                _txtLicence.ReadOnly = true;

                _lblDeverrouillage.Text = Resources2.pw();

                if (ConfigurationStepCourante.HasValue)
                {
                    if ((EtapeUI.Center == ConfigurationStepCourante.Value) || (EtapeUI.CenterSuite == ConfigurationStepCourante.Value))
                    {
                        this.ChargerProfils();
                    }
                }
            }

            TextBox _txtSerie = this.FindControl<TextBox>(StringResources.GetString(-38099852));
            // The encrypted serial number is filled only when the box is empty, so a value from a
            // postback is kept.
            if (string.IsNullOrEmpty(_txtSerie.Text))
            {
                _txtSerie.Text = MyGlobal.Helpers.VerrouHelper.CrypterVerrou(Verrou.GetNoSerie());
            }
        }

        /// <summary>
        /// Charge la vue de saisie des logins nommés
        /// </summary>
        private void ChargerVueLogins()
        {
            Label lblNumberWorkListAdmin = this.FindControl<Label>(StringResources.GetString(-38099876));
            Button btnEnregistrer = this.FindControl<Button>(StringResources.GetString(-38099522));
            Button btnTerminer = this.FindControl<Button>(StringResources.GetString(-38099560));
            this.addLoginLink = this.FindControl<LinkButton>(StringResources.GetString(-38099474));

            // on affiche le nombre maximum
            lblNumberWorkListAdmin.Text = string.Format(Resources2.rd(), this.verrouNomme.NbFlottant);
            this.loginsListView = this.FindControl<ListView>(StringResources.GetString(-38099512));
            this.loginsListView.ItemCreated += new EventHandler<ListViewItemEventArgs>(this.ListViewLogins_ItemCreated);
            btnEnregistrer.Click += new EventHandler(this.EnregistrerLoginsButton_Click);
            btnTerminer.Click += new EventHandler(this.TerminerButton_Click);

            // Logins are read from the lock only once. After that the list kept in ViewState is
            // used.
            if (null == ListeLogins)
            {
                string[] _logins = this.verrouNomme.Logins;
                // With no stored logins, one empty row is shown.
                if (0 == _logins.Length)
                {
                    this.ListeLogins = new List<DynaInput>(new DynaInput[] { new DynaInput() });
                }
                else
                {
                    this.ListeLogins = new List<DynaInput>();
                    for (int i = 0; i < _logins.Length; i++)
                    {
                        //le premier élément de la liste ne pourra pas être supprimé
                        this.ListeLogins.Add(new DynaInput(!(0 == i), _logins[i], false));
                    }
                }
            }

            this.loginsListView.DataSource = this.ListeLogins;
            this.loginsListView.DataBind();

            this.addLoginLink.Click += new EventHandler(this.AddLogin_Click);
            // The add link is hidden once the count reaches exactly NbFlottant.
            if (this.verrouNomme.NbFlottant == this.ListeLogins.Count)
            {
                this.addLoginLink.Visible = false;
            }
        }

        /// <summary>
        /// Initialise les clés d'activation lors du premier affichage
        /// </summary>
        /// <param name="_itemDataBound">Gestionnaire de liaison des lignes</param>
        private void InitialiserClesActivation(EventHandler<ListViewItemEventArgs> _itemDataBound)
        {
            // Runs only on a load after the initial view, and at most once: the key list is
            // replaced by one empty row.
            if (false == this.ClesInitialisees && this.VueInitialeChargee)
            {
                this.InitialiserClesEtats();
                this.keysListView.ItemDataBound += _itemDataBound;
                this.keysListView.DataSource = this.ListViewClesEtats;
                this.keysListView.DataBind();
            }

            // Set even when no binding happened, so the reset above cannot run later.
            if (!this.ClesInitialisees)
            {
                this.ClesInitialisees = true;
            }
        }

        /// <summary>
        /// Lie la liste des clés
        /// </summary>
        private void LierCles()
        {
            // The ViewState list is created on first use, so binding always has a source.
            if (this.ListViewClesEtats == null)
            {
                this.InitialiserClesEtats();
            }

            this.keysListView.DataSource = this.ListViewClesEtats;
            this.keysListView.DataBind();
        }

        /// <summary>
        /// Charge la vue de demande (numéro de série)
        /// </summary>
        private void ChargerVueDemande()
        {
            RegularExpressionValidator _revDemande = this.FindControl<RegularExpressionValidator>(StringResources.GetString(-38099501));
            // The request validator uses a length of 11.
            _revDemande.ValidationExpression = string.Format(StringResources.GetString(-38099651), (11).ToString());
            TextBox _txtSerie = this.FindControl<TextBox>(StringResources.GetString(-38099681));
            if (string.IsNullOrEmpty(_txtSerie.Text))
            {
                _txtSerie.Text = MyGlobal.Helpers.VerrouHelper.CrypterVerrou(Verrou.GetNoSerie());
            }
        }

        /// <summary>
        /// Désactive tous les boutons d'une vue
        /// </summary>
        /// <param name="_view">Vue</param>
        private void DesactiverBoutons(View _view)
        {
            this.SearchControls<Button>(_view).ForEach(b => b.Enabled = false);
        }

        #endregion logical & presentation members

        #region   OnPreRender & OnClick

        /// <summary>
        /// Method executed just before the rendering of the SerialisationControl class
        /// </summary>
        /// <param name="e">Event parameters</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The profile list is bound on every render, whichever source was set last.
            profilesListBox.DataBind();

            // Lists are rebound only when a handler changed them, so values typed into the rows
            // are otherwise kept.
            if (this.keysChanged)
            {
                keysListView.DataBind();
            }

            if (this.loginsChanged)
            {
                this.loginsListView.DataBind();
            }

            // Only the last assigned action runs. Each bound row replaces the previous one.
            if (null != this.preRenderAction)
            {
                this.preRenderAction();
            }

            //on sélectionne par défaut le premier élément de la liste
            if (0 < deactivationListBox.Items.Count && 0 > deactivationListBox.SelectedIndex)
            {
                deactivationListBox.SelectedIndex = 0;
            }

            // A stored value overrides the add-key link visibility that was set during loading.
            bool? result = AjoutCleVisible;
            if (result.HasValue)
            {
                addKeyLink.Visible = AjoutCleVisible.Value;
            }
        }

        /// <summary>
        /// Enregistre les logins nommés saisis
        /// </summary>
        /// <param name="sender">Source de l’événement</param>
        /// <param name="e">Event parameters</param>
        private void EnregistrerLoginsButton_Click(object sender, EventArgs e)
        {
            // Every row is saved, empty ones included, in list order.
            string[] all = ListeLogins.Select(el => el.LabelResultat).ToArray();
            Button pButton = (Button)sender;
            Button btnTerminer = this.FindControl<Button>(StringResources.GetString(-38099560));

            verrouNomme.Logins = all;
            verrouNomme.Enregistrer();
            // Saved rows show their result and can no longer be deleted.
            ListeLogins.ForEach(e1 => e1.CanDelete = !(e1.ShowResult = true));

            pButton.Visible = addLoginLink.Visible = false;
            btnTerminer.Visible = loginsChanged = true;
        }

        /// <summary>
        /// Termine la saisie
        /// </summary>
        /// <param name="sender">Source de l’événement</param>
        /// <param name="e">Event parameters</param>
        private void TerminerButton_Click(object sender, EventArgs e)
        {
            // Passing false to Redirect lets the request finish without a ThreadAbortException.
            Page.Response.Redirect(StringResources.GetString(-38108485), false);
        }

        /// <summary>
        /// Affiche la vue des logins nommés
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void LoginsButton_Click(object sender, EventArgs e)
        {
            multiView.SetActiveView(loginsView);
            // Only the first panel is hidden here; the other panels are left as they are, unlike
            // in UpdateViewPostbackState.
            togglePanels[0].Visible = false;
            this.ChargerVueLogins();
        }

        /// <summary>
        /// Initialise une ligne de la liste des logins
        /// </summary>
        /// <param name="sender">ListView control source of event</param>
        /// <param name="e">Event parameters</param>
        private void ListViewLogins_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            ListViewDataItem _dataItem = (ListViewDataItem)e.Item;
            Label lblLogin = e.Item.FindControl(StringResources.GetString(-38099590)) as Label;
            LinkButton lnkBtnDelete = e.Item.FindControl(StringResources.GetString(-38099636)) as LinkButton;
            TextBox txtLogin = e.Item.FindControl(StringResources.GetString(-38098263)) as TextBox;
            txtLogin.TextChanged += this.LoginBox_TextChanged;
            // The row index is stored in the delete link. The text-change handler and the delete
            // handler both use it to find the login.
            lnkBtnDelete.CommandArgument = _dataItem.DataItemIndex.ToString();
            lnkBtnDelete.Click += this.RemoveLogin_Click;
            // Logins are numbered from 1 on screen.
            lblLogin.Text = String.Format(StringResources.GetString(-38098243), Resources2.ov(), (_dataItem.DataItemIndex + 1));
        }

        /// <summary>
        /// Supprime un login
        /// </summary>
        /// <param name="sender">Source de l’événement</param>
        /// <param name="e">Event parameters</param>
        private void RemoveLogin_Click(object sender, EventArgs e)
        {
            LinkButton calledButton = sender as LinkButton;
            int _index = int.Parse(calledButton.CommandArgument);
            // Removing a row shifts the later indexes down. The stored arguments are fixed by the
            // rebind that loginsChanged triggers.
            this.ListeLogins.RemoveAt(_index);
            this.loginsChanged = true;
            // After a removal the count is below the maximum again, so the add link comes back.
            this.addLoginLink.Visible = true;
        }

        /// <summary>
        /// Initialise une ligne de la liste des clés
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event ListViewItemEventArgs</param>
        private void ListViewCles_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            this.InitializeView(e.Item, StringResources.GetString(-38100355), StringResources.GetString(-38098291), 20);
        }

        /// <summary>
        /// Initialise une ligne de la liste des logins avec validation
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event ListViewItemEventArgs</param>
        private void ListViewLoginsValidation_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            this.InitializeView(e.Item, StringResources.GetString(-38100450), StringResources.GetString(-38098282), 21);
        }

        /// <summary>
        /// Programme le traitement de résultat d'une ligne avant le rendu
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event ListViewItemEventArgs</param>
        private void ListViewResultat_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            ResultRowBinder _binder = new ResultRowBinder();
            _binder.Item = e;
            // Only the last row bound keeps its binder, because each call overwrites
            // preRenderAction.
            this.preRenderAction = new Action(_binder.afn);
        }

        /// <summary>
        /// Programme le traitement d'une ligne de clé avant le rendu
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event ListViewItemEventArgs</param>
        private void ListViewCles_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            LoginRowBinder _binder = new LoginRowBinder();
            _binder.Item = e;
            this.preRenderAction = new Action(_binder.afp);
        }

        /// <summary>
        /// Mise à jour d'une clé saisie
        /// </summary>
        /// <param name="sender">Source de l’événement</param>
        /// <param name="e">Event parameters</param>
        private void KeyBox_TextChanged(object sender, EventArgs e)
        {
            TextBox _txb = (TextBox)sender;
            int _idx = this.GetCurrentInxed((Control)_txb);
            // The key typed in the box is written to the row's state, so it survives the postback.
            this.ListViewClesEtats[_idx].Cle = _txb.Text;
        }

        /// <summary>
        /// Mise à jour d'un login saisi
        /// </summary>
        /// <param name="sender">TextBox source of event</param>
        /// <param name="e">Event parameters</param>
        private void LoginBox_TextChanged(object sender, EventArgs e)
        {
            TextBox _txb = (TextBox)sender;
            LinkButton _lnb = _txb.Parent.FindControl(StringResources.GetString(-38099636)) as LinkButton;
            int _index = int.Parse(_lnb.CommandArgument);
            this.ListeLogins[_index].LabelResultat = _txb.Text;
        }

        /// <summary>
        /// Supprime une clé
        /// </summary>
        /// <param name="sender">LinkButton source of event</param>
        /// <param name="e">Event parameters</param>
        private void RemoveKey_Click(object sender, EventArgs e)
        {
            int _index = this.GetCurrentInxed((Control)(LinkButton)sender);
            this.ListViewClesEtats.RemoveAt(_index);
            this.keysChanged = true;
            // The stored flag makes OnPreRender show the add link again.
            this.AjoutCleVisible = true;
            this.addKeyLink.Visible = true;
        }

        /// <summary>
        /// Ajoute une clé
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Event parameters</param>
        private void AddKey_Click(object sender, EventArgs e)
        {
            // Added rows can be deleted. The link stays hidden until a row is removed, so rows are
            // added one at a time.
            this.ListViewClesEtats.Add(new CleEtat() { CanDelete = true });
            this.keysChanged = true;
            this.AjoutCleVisible = false;
            this.addKeyLink.Visible = false;
        }

        /// <summary>
        /// Ajoute un login
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="e">Event parameters</param>
        private void AddLogin_Click(object sender, EventArgs e)
        {
            this.ListeLogins.Add(new DynaInput() { CanDelete = true });
            this.loginsChanged = true;

            if (this.verrouNomme.NbFlottant == this.ListeLogins.Count)
            {
                this.addLoginLink.Visible = false;
            }
        }

        /// <summary>
        /// Vérifie que l’utilisateur n'a pas sélectionné deux fois le même produit
        /// </summary>
        /// <param name="sender">Sender control</param>
        /// <param name="args">Event parameters</param>
        private void ListGestAdmin_ServerValidate(object sender, ServerValidateEventArgs args)
        {
            // Mono's GetSelectedIndices throws on a list without items, so that case is tested first.
            int[] _selection = 0 == this.profilesListBox.Items.Count ? new int[0] : this.profilesListBox.GetSelectedIndices();
            Dictionary<string, int> _occu = new Dictionary<string, int>();
            //au moins 2 éléments sélectionnés
            if (1 < _selection.Length)
            {
                List<String> _list = Profil.LibellesProduits;
                string _val = string.Empty;

                //sur la liste des items sélectionnés
                for (int i = 0; i < _selection.Length; i++)
                {
                    //sur la liste des produits
                    for (int e = 0; e < _list.Count; e++)
                    {
                        // A product is matched by its formatted label appearing in the item text.
                        // One item can count toward several products.
                        _val = string.Format(StringResources.GetString(-38100401), _list[e]);
                        if (this.profilesListBox.Items[_selection[i]].Text.Contains(_val))
                        {
                            if (_occu.ContainsKey(_val))
                            {
                                _occu[_val]++;
                            }
                            else
                            {
                                _occu.Add(_val, 1);
                            }
                        }
                    }
                }
            }

            // Invalid as soon as any product appears more than once among the selected items.
            args.IsValid = !_occu.Values.ToList<int>().Exists(e => 1 < e);
        }

        /// <summary>
        /// Affiche la vue de demande
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void DemandeButton_Click(object sender, EventArgs e)
        {
            // The request view always runs with no step.
            this.UpdateViewPostbackState(requestView, default(EtapeUI?));
            this.ChargerVueDemande();
        }

        /// <summary>
        /// Affiche la vue de désactivation
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void DesactivationButton_Click(object sender, EventArgs e)
        {
            EtapeUI? state = null;
            // When no access lock is active, the step is set to Acces so deactivation goes
            // straight to the Center lock.
            if (!this.verrouFlottant.IsActive && !this.verrouNomme.IsActive)
            {
                state = EtapeUI.Acces;
            }

            this.UpdateViewPostbackState(deactivationView, state);
            this.ChargerVueDesactivation();
        }

        /// <summary>
        /// Affiche la vue d'activation
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void ActivationButton_Click(object sender, EventArgs e)
        {
            EtapeUI? state = null;
            // An activated Center lock with no deactivation key moves activation on to the access
            // step.
            if (!string.IsNullOrEmpty(this.verrouCenter.CleActivation) && string.IsNullOrEmpty(this.verrouCenter.CleDesactivation))
            {
                state = EtapeUI.Center;
            }

            this.UpdateViewPostbackState(activationView, state);
            this.ChargerVueActivation();
        }

        /// <summary>
        /// Lien de réinitialisation de l'évaluation
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void ResetEvaluationLink_Click(object sender, EventArgs e)
        {
            Page.Response.Redirect(StringResources.GetString(-38108485), false);
        }

        /// <summary>
        /// Réactive l'évaluation
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void EvaluationButton_Click(object sender, EventArgs e)
        {
            TextBox _txtCode = this.FindControl<TextBox>(StringResources.GetString(-38098190));
            Label labelText = this.FindControl<Label>(StringResources.GetString(-38099435));
            LinkButton btnResetEvaluation = this.FindControl<LinkButton>(StringResources.GetString(-38100976));

            // On failure only the error text is shown, and the buttons stay enabled.
            if (!Verrou.ReactiverEvaluation(_txtCode.Text))
            {
                labelText.Text = Resources2.md();
                return;
            }

            Label _lblTempStatus = this.FindControl<Label>(StringResources.GetString(-38098997));
            labelText.Text = Resources2.qh();
            btnResetEvaluation.Visible = true;
            _lblTempStatus.Text = Resources2.qp();
            // After a successful reset, the request view's buttons are disabled.
            this.DesactiverBoutons(requestView);
        }

        /// <summary>
        /// Recharge la liste des profils
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void ProfilsLinkButton_Click(object sender, EventArgs e)
        {
            this.ChargerProfils();
        }

        /// <summary>
        /// Activation en ligne
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void ActivationEnLigneButton_Click(object sender, EventArgs e)
        {
            // Stops when a validator failed, including the duplicate-product check.
            if (!Page.IsValid)
            {
                return;
            }

            string _lettre = string.Empty;
            Produits _produit;
            string _identifiant = string.Empty;
            EtapeUI _step;
            // A null step activates Center. Center and CenterSuite activate access. Any other step
            // does nothing.
            if (false == ConfigurationStepCourante.HasValue)
            {
                _lettre = 'c'.ToString();
                _produit = Produits.Center;
                _identifiant = StringResources.GetString(-38098209);
                _step = EtapeUI.CenterSuite;
            }
            else if (EtapeUI.Center == ConfigurationStepCourante.Value || EtapeUI.CenterSuite == ConfigurationStepCourante.Value)
            {
                _lettre = 'a'.ToString();
                _produit = Produits.Acces;
                _step = EtapeUI.AccesSuite;
            }
            else
            {
                return;
            }

            TextBox _txtLicence = this.FindControl<TextBox>(StringResources.GetString(-38099912));
            Label _lblResult = this.FindControl<Label>(StringResources.GetString(-38099435));
            TextBox _txtSerie = this.FindControl<TextBox>(StringResources.GetString(-38099852));
            string _message = string.Empty;
            Dictionary<char, string> _cles = new Dictionary<char, string>();
            bool _erreur = false;

            if (_produit == Produits.Center)
            {
                bool _isSuccess = true;
                try
                {
                    _message = Verrou.ActiverProfil(_txtLicence.Text, _lettre, _identifiant, _txtSerie.Text);
                }
                catch (Exception ex)
                {
                    _isSuccess = false;
                    _message = this.ConfirmationDeverouillageErreurLabelText(ex);
                }

                // A reply counts as success only with the expected prefix. The key is what follows
                // the first four characters, and a reply shorter than four characters makes
                // Substring throw.
                if (_isSuccess && _message.StartsWith(StringResources.GetString(-38098392)))
                {
                    _cles.Add('c', _message.Substring(4));
                }
                else
                {
                    _erreur = true;
                    _message = string.Format(StringResources.GetString(-38099380), _message, Resources2.pn());
                }
            }
            else
            {
                Func<KeyValuePair<char, string>, bool> _test = null;
                ProductSelection _selection = new ProductSelection();
                _selection.Page = this;
                // Mono's GetSelectedIndices throws on a list without items, so that case is tested first.
                int[] _indexes = 0 == profilesListBox.Items.Count ? new int[0] : profilesListBox.GetSelectedIndices();
                // Each selected profile is activated in turn. The first failure stops the loop,
                // and keys obtained before it are not saved.
                for (int i = 0; i < _indexes.Length; i++)
                {
                    _selection.SelectedIndex = _indexes[i];
                    if (_test == null)
                    {
                        // The test delegate reads _selection, so it follows SelectedIndex as it
                        // changes.
                        _test = new Func<KeyValuePair<char, string>, bool>(_selection.afs);
                    }

                    char? _produitLettre = Profil.GetLetterProductFromTest(_test);
                    if (_produitLettre.HasValue)
                    {
                        //le produit est déjà actif
                        if ('a' == _produitLettre.Value && verrouFlottant.IsActive || 'n' == _produitLettre.Value && verrouNomme.IsActive)
                        {
                            _message = string.Format(Resources2.pz(), Profil.GetLibelleProduit(_produitLettre.Value));
                            _message = string.Format(StringResources.GetString(-38098398), _message, Resources2.pn());
                            _erreur = true;
                            break;
                        }

                        bool _isSuccess = true;
                        try
                        {
                            _message = Verrou.ActiverIdProfil(profilesListBox.Items[_selection.SelectedIndex].Value, _txtSerie.Text);
                        }
                        catch (Exception ex)
                        {
                            _isSuccess = false;
                            _message = this.ConfirmationDeverouillageErreurLabelText(ex);
                        }

                        if (_isSuccess && _message.StartsWith(StringResources.GetString(-38098392)))
                        {
                            // Two selected profiles with the same letter make Add throw. The
                            // server validator is meant to prevent that selection.
                            _cles.Add(_produitLettre.Value, _message.Substring(4));
                        }
                        else
                        {
                            _message = string.Format(StringResources.GetString(-38099380), _message, Resources2.pn());
                            _erreur = true;
                            break;
                        }
                    }
                }
            }

            if (_erreur)
            {
                _lblResult.Text = _message;
                return;
            }

            this.TryToActivateDesactivateExtraction(_txtLicence.Text, _cles, _lblResult, _produit, _step);
        }

        /// <summary>
        /// Activation à l'aide des clés saisies
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void ActivationClesButton_Click(object sender, EventArgs e)
        {
            EtapeUI _step;
            Produits _produit;
            LicenceInput _input = new LicenceInput();
            _input.LicenceBox = this.FindControl<TextBox>(StringResources.GetString(-38099912));
            Label lblResult = this.FindControl<Label>(StringResources.GetString(-38099435));
            string _message = Resources2.lx();
            Dictionary<char, string> finalCleResults = new Dictionary<char, string>();
            if (false == ConfigurationStepCourante.HasValue)
            {
                _step = EtapeUI.CenterSuite;
                _produit = Produits.Center;
                // Center activation uses only the first key row.
                finalCleResults.Add('c', ListViewClesEtats[0].Cle);
            }
            else if (EtapeUI.Center == ConfigurationStepCourante.Value || EtapeUI.CenterSuite == ConfigurationStepCourante.Value)
            {
                _step = EtapeUI.AccesSuite;
                _produit = Produits.Acces;
            }
            else
            {
                return;
            }

            bool isSuccess = true;
            if (Produits.Center == _produit)
            {
                // For Center the key is checked against the licence box locally, and the first row
                // shows the result.
                isSuccess = Verrou.IsCleActivationValide_New(_input.LicenceBox.Text, ListViewClesEtats[0].Cle, 'c');
                this.SetResult(0, isSuccess);
                this.keysChanged = true;
            }
            else
            {
                Func<string, bool>[] fonctionsTest = new Func<string, bool>[2];
                fonctionsTest[0] = new Func<string, bool>(_input.afy);
                fonctionsTest[1] = new Func<string, bool>(_input.afz);

                // true means activation is expected, so a key for a lock that is already active is
                // reported as an error.
                this.PostDeverrouillage(fonctionsTest, finalCleResults, true, Resources2.pz(), ref isSuccess, ref _message);
            }

            if (!isSuccess)
            {
                lblResult.Text = String.Format(StringResources.GetString(-38098398), _message, Resources2.pn());
                // On failure every row except the first becomes deletable and is flagged as an
                // error.
                this.ListViewClesEtats.ForEach((c) => { c.CanDelete = c.IsError = true; });
                this.ListViewClesEtats[0].CanDelete = false;
                return;
            }

            // On success no row can be deleted, and the error flags are cleared before saving.
            this.ListViewClesEtats.ForEach((c) => { c.CanDelete = c.IsError = false; });
            this.TryToActivateDesactivateExtraction(_input.LicenceBox.Text, finalCleResults, lblResult, _produit, _step);
        }

        /// <summary>
        /// Désactivation en ligne
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void DesactivationEnLigneButton_Click(object sender, EventArgs e)
        {
            this.TryToActivateDesactivateSentinel(true);
        }

        /// <summary>
        /// Désactivation manuelle
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event parameters</param>
        private void DesactivationManuelleButton_Click(object sender, EventArgs e)
        {
            this.TryToActivateDesactivateSentinel(false);
        }

        #endregion OnPreRender & OnClick

        #region nested types

        private sealed partial class ResultRowBinder
        {
            public ListViewItemEventArgs Item;
        }

        private sealed partial class LoginRowBinder
        {
            public ListViewItemEventArgs Item;
        }

        private sealed partial class ProductSelection
        {
            public int SelectedIndex;
            public SerialisationControl Page;
        }

        private sealed partial class LicenceKeyState
        {
            public bool Matched;
            public string Message;
            public bool Success;
        }

        private sealed partial class LicenceInput
        {
            public TextBox LicenceBox;
        }

        private sealed partial class SelectionContext
        {
            public int[] SelectedIndexes;
            public SerialisationControl Owner;
        }

        private sealed partial class SelectionCursor
        {
            public SelectionContext Context;
            public int Index;
        }

        /// <summary>
        /// Etapes de l'interface
        /// </summary>
        public enum EtapeUI : int
        {
            /// <summary>
            /// Order of steps: Center is being activated, Center done, access being deactivated,
            /// access done.
            /// </summary>
            Center = 0,
            CenterSuite = 1,
            Acces = 2,
            AccesSuite = 3,
        }

        #endregion nested types
    }
}
