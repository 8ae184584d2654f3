/*
 * Drives the main page, which lists reportings and distribution folders in two tabs, the tags that
 * classify them, and the user's password popup. OnPreInit loads the current project, and OnLoad
 * uses it to decide whether the profile link shows; a session flag keeps the password popup open
 * across postbacks. Tags live in an XML file under the connected reporting folder, which the add,
 * edit and validation handlers read and rewrite. Applying a tag writes either to a folder's own
 * tag file or to the publications file. Each list's DataBound event decides whether its tab stays
 * visible, using display settings read in Page_Load.
 */
namespace Center
{
    using MyGlobal;
    using Center.Classes;
    using Center.Classes.MyReportDotNet;
    using AjaxControlToolkit;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Drawing;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml;

    public class _Default : Page
    {
        /// <summary>
        /// Holds the data index of the reporting whose description is shown, with -1 for none.
        /// lvReportings_ItemCommand sets it and rebinds, and lvReportings_OnItemDataBound then
        /// fills labDescription from that item only.
        /// </summary>
        private int _indexActifReporting = -1;
        private MyProjet _project;

        /// <summary>
        /// These flags come from Parametrage in Page_Load and let DisplayOnglets keep a tab visible
        /// even with no items. They stay true until Page_Load reads the settings.
        /// </summary>
        private bool _afficherDiffVide = true;
        private bool _afficherReportVide = true;

        protected HyperLink MenuAccueil;
        protected UpdatePanel UpdatePanel_Menu;
        protected LinkButton lkbMonProfil;
        protected LinkButton MajProjet;
        protected Panel pnMonProfil;
        protected Panel wctlChangeMyPassword;
        protected Literal litUser;
        protected LoginName UserName1;
        protected Label lblcurrentpassword;
        protected TextBox CurrentPassword;
        protected Label lblNewPassword;
        protected TextBox NewPassword;
        protected CompareValidator ConfirmNewPasswordCompare;
        protected Label lblConfirmNewPassword;
        protected TextBox ConfirmNewPassword;
        protected CompareValidator newpasswordcompare;
        protected Button ChangePasswordPushButton;
        protected Button CancelPushButton;
        protected AjaxValidationSummary ValidationSummary1;
        protected Label litWrongPass;
        protected Label litPasswordOK;
        protected Button btFermerMonProfil;
        protected ModalPopupExtender mpeMonProfil;
        protected UpdatePanel UpdatePanel_MajReporting;
        protected Panel panMenuTag;
        protected LinkButton lkbTousDocument;
        protected TextBox tbSelectTag;
        protected LinkButton lkbAjouterTagLocal;
        protected ListView lvTagLocal;
        protected ObjectDataSource odsTagLocal;
        protected Panel panAjouterTag;
        protected TextBox tbIdTag;
        protected TextBox tbNomEdit;
        protected Label lbNomTag;
        protected TextBox tbNomTag;
        protected RequiredFieldValidator rfvTbNomTag;
        protected CustomValidator cvNomTag;
        protected Label lbCouleurTag;
        protected HiddenField hfCouleurTag;
        protected Label lbCouleurTexteTag;
        protected HiddenField hfCouleurTexteTag;
        protected Button btAjouterTag;
        protected Button btModifierTag;
        protected Button btCancelTag;
        protected AjaxValidationSummary vsPanTag;
        protected ModalPopupExtender mpeAjouterTagLocal;
        protected Panel panMenuDocuments;
        protected HyperLink lkbAppliquerTag;
        protected DropDownExtender lkbAppliquerTag_DropDownExtender;
        protected Panel panListeTag;
        protected ListView ListeTagCombo;
        protected Button Button1;
        protected TextBox tbRecherche;
        protected UpdatePanel upanTab;
        protected TabContainer tcPrincipal;
        protected TabPanel tabReporting;
        protected Panel panPublications;
        protected Panel panDescription;
        protected LinkButton lkbCloseDescription;
        protected System.Web.UI.WebControls.Image closeDescription;
        protected Label labDescription;
        protected ListView lvReportings;
        protected ObjectDataSource odsReporting;
        protected TabPanel tabDiffusion;
        protected Panel panDiffusions;
        protected ListView lvDiffusion;
        protected ObjectDataSource odsDiffusion;
        protected Panel panelUpdateProgress;
        protected UpdateProgress UpdateProg1;
        protected ModalPopupExtender ModalProgress;

        protected override void OnPreInit(EventArgs e)
        {
            this.Title = MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.CenterPlus];

            this._indexActifReporting = -1;

            // A user whose name equals the fixed text is redirected. Response.Redirect ends the
            // response, so that user never reaches the project lookup below.
            if (StringResources.GetString(-38108500).Equals(this.User.Identity.Name))
            {
                this.Response.Redirect(StringResources.GetString(-38108485));
            }

            // Every handler on this page that uses _project relies on this lookup having run
            // before them.
            this._project = Center.Classes.MyReportDotNet.MyProjet.Get(HttpContext.Current);

            base.OnPreInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!string.IsNullOrEmpty(HttpContext.Current.User.Identity.Name))
            {
                // The session flag is set by MonProfil_Click and cleared by
                // CancelPasswordPushButton_OnClick. Reading it on each load keeps the popup open
                // across postbacks; when the flag is missing, the popup stays closed.
                if (this.Session[StringResources.GetString(-38108539)] != null)
                {
                    this.DisplayPanelMonProfil((bool)this.Session[StringResources.GetString(-38108539)]);
                }
                else
                {
                    this.DisplayPanelMonProfil(false);
                }
            }

            // The profile link, which opens the password popup, appears only when the project's
            // IsUserLocal check holds.
            this.lkbMonProfil.Visible = this._project.IsUserLocal();

            // Each tab header is the resource text, a fixed separator and the product name.
            this.tabReporting.HeaderText = Resources2.Default_TabReporting() + StringResources.GetString(-38108441) +
                MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Page];
            this.tabDiffusion.HeaderText = Resources2.Default_TabDiffusion() + StringResources.GetString(-38108441) +
                MyGlobal.Annexe.Editeur.NomProduits[MyGlobal.Annexe.EnumProduit.Center];
            // Load handlers run inside base.OnLoad, so they come after the profile and tab setup
            // above.
            base.OnLoad(e);
        }

        protected void lvReportings_OnItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Only the item whose data index equals the stored index fills the description. For
            // example, after item 3 is chosen, items 0 to 2 return here and item 3 sets
            // labDescription.
            if (-1 == this._indexActifReporting || this._indexActifReporting != e.Item.DataItemIndex)
            {
                return;
            }

            this.labDescription.Text = ((MyClasseur)e.Item.DataItem).GetNormalizedDescription();
        }

        private void DisplayPanelMonProfil(bool display)
        {
            // The extender is disabled and the panel hidden when display is false; Show is called
            // only when display is true.
            this.mpeMonProfil.Enabled = display;
            this.pnMonProfil.Visible = display;
            if (display)
            {
                this.mpeMonProfil.Show();
            }
        }

        protected void MonProfil_Click(object sender, EventArgs e)
        {
            this.DisplayPanelMonProfil(true);

            // Resets the form to its editable state and clears the messages, undoing what a
            // previous successful change locked or hid.
            this.CurrentPassword.Enabled = true;
            this.NewPassword.Enabled = true;
            this.ConfirmNewPassword.Enabled = true;
            this.litWrongPass.Text = string.Empty;
            this.litPasswordOK.Text = string.Empty;
            this.ChangePasswordPushButton.Visible = true;
            this.CancelPushButton.Text = Resources2.Default_BoutonAnnuler();
            // Remembered in session so that OnLoad reopens the popup on the following postbacks.
            this.Session[StringResources.GetString(-38108539)] = true;
        }

        protected void ChangePasswordPushButton_OnClick(object sender, EventArgs e)
        {
            // The checks run in order: the new password must differ from the current one, then the
            // current one must pass CheckPassword. Only after both does the password change.
            if (this.CurrentPassword.Text != this.NewPassword.Text)
            {
                if (this._project.CheckPassword(this.CurrentPassword.Text))
                {
                    this._project.ChangePassword(this.NewPassword.Text);
                    // ChangePassword is followed by SaveUserList, which is the step that persists
                    // the new password.
                    this._project.SaveUserList();

                    // After a successful change the fields are locked, the change button is hidden
                    // and the cancel button is relabelled to close, until MonProfil_Click resets
                    // them.
                    this.CurrentPassword.Enabled = false;
                    this.NewPassword.Enabled = false;
                    this.ConfirmNewPassword.Enabled = false;
                    this.litWrongPass.Text = string.Empty;
                    this.litPasswordOK.Text = Resources2.Default_MsgMotDePasseModifie();
                    this.CancelPushButton.Text = Resources2.Default_BoutonFermer();
                    this.ChangePasswordPushButton.Visible = false;
                }
                else
                {
                    this.litWrongPass.Text = Resources2.Default_MsgMotDePasseActuelFaux();
                }
            }
            else
            {
                this.litWrongPass.Text = Resources2.Default_MsgNouveauMotDePasseIdentique();
            }
        }

        protected void CancelPasswordPushButton_OnClick(object sender, EventArgs e)
        {
            this.DisplayPanelMonProfil(false);
            // Clearing the flag stops OnLoad from reopening the popup on the next postback.
            this.Session[StringResources.GetString(-38108539)] = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (lvDiffusion != null)
            {
                // Mise à jour des cookies contenant l'état de chaque panel de cette page
                string id = string.Empty;
                string state = string.Empty;
                string cookieValue = string.Empty;
                // Builds one cookie value from the state of each item's collapsible extender.
                // Items whose extender has no client state are left out, and the cookie is written
                // on every load, even when the value is empty.
                foreach (ListViewItem item in this.lvDiffusion.Items)
                {
                    if (((CollapsiblePanelExtender)item.FindControl(StringResources.GetString(-38108417))).ClientID != null)
                    {
                        if (((CollapsiblePanelExtender)item.FindControl(StringResources.GetString(-38108417))).ClientState != null)
                        {
                            id = ((CollapsiblePanelExtender)item.FindControl(StringResources.GetString(-38108417))).ClientID.ToString();
                            state = ((CollapsiblePanelExtender)item.FindControl(StringResources.GetString(-38108417))).ClientState.ToString();
                            if (cookieValue != string.Empty)
                            {
                                cookieValue += StringResources.GetString(-38108630);
                            }

                            // Entries are joined with one separator, and each ID is paired with
                            // its state by another. With items a and b, the value is a, the pair
                            // separator, a's state, the entry separator, b, the pair separator and
                            // b's state.
                            cookieValue += id + StringResources.GetString(-38108638) + state;
                        }
                    }
                }
                 
                // On récupère l'état de la page (maximisé/minimisé...) en le stockant dans un cookie
                HttpContext.Current.Response.Cookies.Add(new HttpCookie(StringResources.GetString(-38108614), cookieValue));
            }
            {
                // Besides the two display flags, the hover colour setting is parsed as base-16.
                // For example, "336699" gives 0x336699, whose top byte makes alpha 0 in
                // Color.FromArgb(int), so the outer FromArgb(255, …) makes the colour opaque.
                Parametrage param = new Parametrage(false);
                this._afficherDiffVide = param.IsAfficherDiffusionVide;
                this._afficherReportVide = param.IsAfficherReportingVide;

                // The setting holds the colour's hex digits without their prefix; the prefix that
                // FromHtml needs is hidden text (-38108663), so the digits are read as they are.
                this.lkbAppliquerTag_DropDownExtender.HighlightBackColor = Color.FromArgb(255, Color.FromArgb(Convert.ToInt32(param.MenuBackGroundHoverColor, 16)));
            }
        }

        public void ValiderNomTag(object sender, ServerValidateEventArgs args)
        {
            // tbNomEdit holds the name a tag had when lvTagLocal_ItemCommand opened it for
            // editing, so keeping that name passes without a lookup.
            if (this.tbNomEdit.Text == this.tbNomTag.Text)
            {
                args.IsValid = true;
                return;
            }

            bool isValid = false;

            string fileTagLoc = Sources.RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_TAGS;

            // With no tag file yet, any name is free.
            if (!File.Exists(fileTagLoc))
            {
                isValid = true;
            }
            else
            {
                XElement root = XElement.Load(fileTagLoc);
                List<string> listeTagLoc = (from tag in root.Elements()
                                            select (string)tag.Element(StringResources.GetString(-38108287))).ToList();
                // The match is exact and case-sensitive. With names A and B, B fails while b
                // passes. A tag element without a name child yields null and never matches.
                if (listeTagLoc.IndexOf(args.Value) == -1)
                {
                    isValid = true;
                }
            }

            args.IsValid = isValid;

            // Reopening the popup keeps it on screen after the postback, so the validation result
            // is shown in it. The unchanged-name path returns before reaching this.
            this.mpeAjouterTagLocal.Show();
        }

        /// <summary>
        /// Adds a tag id to a folder's XML file (pDossier is the folder's Chemin), creating the root
        /// when there is no file; an id already present is left alone, so the entry is never duplicated.
        /// </summary>
        protected void AddTagDossier(string pIdTag, string pDossier)
        {
            // Unlike the other tag files, this path starts from the mapped web root rather than
            // from RepertoireReportingConnecte.
            string fileTagLoc = Server.MapPath(AppSettings.WEB_ROOT) + pDossier + AppSettings.CONFIG_FILE_TAGS;

            //fichier XML de stockage
            XElement root;
            if (System.IO.File.Exists(fileTagLoc))
            {
                root = XElement.Load(fileTagLoc);
            }
            else
            {
                root = new XElement(StringResources.GetString(-38108545));
            }

            // A cast to string takes an element's whole text, so a child matches only when its
            // text equals the id exactly.
            XElement tagDossier = root.Elements().FirstOrDefault(r => (string)r == pIdTag);

            if (tagDossier == null)
            {
                root.Add(new XElement(StringResources.GetString(-38108598), pIdTag));
            }

            // The file is saved even when nothing was added, which also creates it on the first
            // call.
            root.Save(fileTagLoc);
        }

        protected void AddTagPublication(string pIdTag, string pPage)
        {
            // Records that a page carries a tag in the publications file under the connected
            // reporting folder.
            string fileName = Sources.RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_PUBLICATIONS;

            //fichier XML de stockage
            XmlDocument doc = new XmlDocument();
            if (File.Exists(fileName))
            {
                doc.Load(fileName);
            }
            else
            {
                doc = new XmlDocument();
                XmlNode root = doc.CreateNode(XmlNodeType.Element, StringResources.GetString(-38108243), string.Empty);
                doc.AppendChild(root);
                // A missing file is first created with just its root and saved at once; the final
                // Save below rewrites it with the new entry.
                doc.Save(fileName);
            }

            XmlNode docNode = doc.CreateNode(XmlNodeType.Element, StringResources.GetString(-38108239), string.Empty);
            // The query uses the same text as the root's name, and the first match receives the
            // new entry.
            doc.SelectNodes(StringResources.GetString(-38108243))[0].AppendChild(docNode);
            Sources.AddChildToTag(doc, docNode, pIdTag, StringResources.GetString(-38108598));
            // The entry holds the tag id and the page name, under the child names that
            // AddTagDossier uses for ids and that the tag file uses for names. Nothing checks for
            // an existing pair, so applying one tag twice to the same page adds two entries.
            Sources.AddChildToTag(doc, docNode, pPage, StringResources.GetString(-38108287));
            doc.Save(fileName);
        }

        protected void lvTagLocal_OnItemDataBound(object sender, ListViewItemEventArgs e)
        {
            LinkButton lkb = e.Item.FindControl(StringResources.GetString(-38108260)) as LinkButton;
            // Attaches a client-side confirmation, built from a shared format and the localized
            // message, to the delete link.
            lkb.OnClientClick = string.Format(StringResources.GetString(-38108185), Resources2.Default_ConfirmSupprimerTag());
        }

        /// <summary>
        /// Without a distribution folder GetDossiers returns null, which Mono's ObjectDataSource
        /// hands to the list as one item: the select is cancelled instead, so the list is empty.
        /// </summary>
        protected void odsDiffusion_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.Cancel = !Directory.Exists(Sources.RepertoireReportingConnecte() + AppSettings.FOLDER_DEFAULT);
        }

        protected void lvDiffusion_OnItemDataBound(object sender, ListViewItemEventArgs e)
        {
            ImageButton imb = e.Item.FindControl(StringResources.GetString(-38108220)) as ImageButton;
            // Uses the same confirmation format as the tag list, with the folder message.
            imb.OnClientClick = string.Format(StringResources.GetString(-38108185), Resources2.Default_ConfirmSupprimerDossier());
        }

        protected void ListViewDocuments_OnItemDataBound(object sender, ListViewItemEventArgs e)
        {
            ImageButton imbErasePub = e.Item.FindControl(StringResources.GetString(-38108220)) as ImageButton;
            // Uses the same confirmation format, with the document message.
            imbErasePub.OnClientClick = string.Format(StringResources.GetString(-38108185), Resources2.Default_ConfirmSupprimerDocument());
        }

        protected void lvTagLocal_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            // The first command only stores the chosen tag id as the current tag selection.
            if (e.CommandName == StringResources.GetString(-38108201))
            {
                this.tbSelectTag.Text = e.CommandArgument.ToString();
            }
            else if (e.CommandName == StringResources.GetString(-38108356))
            {
                // The second command loads the tag with this id from the tag file into the edit
                // fields.
                this.tbIdTag.Text = e.CommandArgument.ToString();

                // Récupération de l'élément correspondant
                string fileTagLoc = Sources.RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_TAGS;
                XElement root = XElement.Load(fileTagLoc);
                XElement element =
                    root.Elements().FirstOrDefault(el => el.Element(StringResources.GetString(-38108975)).Value == this.tbIdTag.Text);

                if (element != null)
                {
                    this.tbNomTag.Text = element.Element(StringResources.GetString(-38108287)).Value;
                    // tbNomEdit keeps the original name so that ValiderNomTag accepts saving
                    // without a rename.
                    this.tbNomEdit.Text = this.tbNomTag.Text;
                    this.hfCouleurTag.Value = element.Element(StringResources.GetString(-38108361)).Value;
                    this.hfCouleurTexteTag.Value = element.Element(StringResources.GetString(-38108387)).Value;
                }

                // The file is rewritten unchanged here, since this path only reads it.
                root.Save(fileTagLoc);

                // Switches the popup to edit mode; btModifierTag_Click and btCancelTag_Click
                // switch it back.
                this.btAjouterTag.Visible = false;
                this.btModifierTag.Visible = true;
                this.mpeAjouterTagLocal.Show();
            }
        }

        protected void ListeTagCombo_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            if (e.CommandName == StringResources.GetString(-38108307))
            {
                // The tag goes to the checked rows of the active tab only: folders on the
                // distribution tab, pages otherwise.
                if (this.tcPrincipal.ActiveTab == this.tabDiffusion)
                {
                    foreach (ListViewItem li in this.lvDiffusion.Items)
                    {
                        CheckBox cb = li.FindControl(StringResources.GetString(-38108292)) as CheckBox;
                        if (cb.Checked)
                        {
                            // The label's text is passed as the folder path that AddTagDossier
                            // appends to the web root.
                            this.AddTagDossier(e.CommandArgument.ToString(), (li.FindControl(StringResources.GetString(-38108340)) as Label).Text);
                        }
                    }

                    this.odsDiffusion.Update();
                }
                else
                {
                    foreach (ListViewItem li in this.lvReportings.Items)
                    {
                        CheckBox cb = li.FindControl(StringResources.GetString(-38108292)) as CheckBox;
                        if (cb.Checked)
                        {
                            // The link's text is used as the page name stored in the publication
                            // entry.
                            this.AddTagPublication(
                                e.CommandArgument.ToString(), ((LinkButton)li.FindControl(StringResources.GetString(-38108325))).Text);
                        }
                    }

                    this.odsReporting.Update();
                }
            }
        }

        protected void lvReportings_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            // The first command shows the description panel. The description is filled only when
            // the reporting tab is active, through the stored index and a rebind.
            if (e.CommandName == StringResources.GetString(-38109016))
            {
                this.panDescription.Visible = true;

                if (this.tcPrincipal.ActiveTab == this.tabReporting)
                {
                    this._indexActifReporting = e.Item.DataItemIndex;
                    this.lvReportings.DataBind();
                }
            }
            else if (e.CommandName == StringResources.GetString(-38108993))
            {
                // The redirect ends the response, so nothing after it runs.
                new Sources().AfficherReporting(e.CommandArgument.ToString());
            }
        }

        protected void CloseDescriptionClick(object sender, EventArgs e)
        {
            this.panDescription.Visible = false;
        }

        protected void btAjouterTag_Click(object sender, EventArgs e)
        {
            if (!this.Page.IsValid)
            {
                return;
            }

            string fileTag = Sources.RepertoireReportingConnecte();
            if (!Directory.Exists(fileTag))
            {
                Directory.CreateDirectory(fileTag);
            }

            string fileTagLoc = fileTag + AppSettings.CONFIG_FILE_TAGS;

            // The new id is the smallest positive integer not yet used, compared as text. A
            // missing file gives 1; with ids 1, 2 and 4, the loop tries 1 and 2, both taken, and
            // stops at 3.
            int idTag = 0;

            //Calcul du nouvel ID et vérification qu'il n'existe pas encore
            if (!File.Exists(fileTagLoc))
            {
                idTag++;
            }
            else
            {
                XElement root = XElement.Load(fileTagLoc);
                List<string> listeTag = (from el in root.Elements() select (string)el.Element(StringResources.GetString(-38108975))).ToList();
                do
                {
                    idTag++;
                }
                while (listeTag.IndexOf(idTag.ToString()) != -1);
            }

            // Sources.AddTag receives only the id, name and colours, and writes the same file
            // from its own path.
            Sources.AddTag(idTag.ToString(), this.tbNomTag.Text, this.hfCouleurTag.Value, this.hfCouleurTexteTag.Value);

            // Clears the edit fields and hides the popup.
            this.DisplayPanelAjouterTagLocal(true, false);
        }

        protected void btModifierTag_Click(object sender, EventArgs e)
        {
            if (!this.Page.IsValid)
            {
                return;
            }

            string fileTagLoc = Sources.RepertoireReportingConnecte() + AppSettings.CONFIG_FILE_TAGS;

            XElement root = XElement.Load(fileTagLoc);
            // Finds the tag by the id that lvTagLocal_ItemCommand put in tbIdTag. When nothing
            // matches, the file is saved unchanged.
            XElement element =
                root.Elements().FirstOrDefault(el => el.Element(StringResources.GetString(-38108975)).Value == this.tbIdTag.Text);

            if (element != null)
            {
                // SetElementValue replaces each child's value and adds the child if it is missing.
                element.SetElementValue(StringResources.GetString(-38108287), this.tbNomTag.Text);
                element.SetElementValue(StringResources.GetString(-38108361), this.hfCouleurTag.Value);
                element.SetElementValue(StringResources.GetString(-38108387), this.hfCouleurTexteTag.Value);
            }

            root.Save(fileTagLoc);

            // Restores add mode, clears the fields and hides the popup, then calls Update on both
            // data sources.
            this.btAjouterTag.Visible = true;
            this.btModifierTag.Visible = false;

            this.DisplayPanelAjouterTagLocal(true, true);

            this.odsDiffusion.Update();
            this.odsReporting.Update();
        }

        protected void btCancelTag_Click(object sender, EventArgs e)
        {
            this.btAjouterTag.Visible = true;
            this.btModifierTag.Visible = false;

            // Passing false clears the fields but skips Hide, so the popup itself is not closed
            // here.
            this.DisplayPanelAjouterTagLocal(false, true);
        }

        protected void lvTag_ItemDeleted(object sender, ListViewDeletedEventArgs e)
        {
            this.odsDiffusion.Update();
            this.odsReporting.Update();
        }

        private void DisplayPanelAjouterTagLocal(bool isCocherTous, bool isAjout)
        {
            //Vidage des zones d'édition au cas où
            this.tbIdTag.Text = string.Empty;
            this.tbNomTag.Text = string.Empty;
            this.tbNomEdit.Text = string.Empty;
            this.hfCouleurTag.Value = string.Empty;
            this.hfCouleurTexteTag.Value = string.Empty;

            // Only the first argument decides whether the popup is hidden; the fields are always
            // cleared.
            if (isCocherTous)
            {
                this.mpeAjouterTagLocal.Hide();
            }
        }

        protected void lvReportings_DataBound(object sender, EventArgs e)
        {
            this.DisplayOnglets(sender, e);
        }

        protected void lvDiffusion_DataBound(object sender, EventArgs e)
        {
            this.DisplayOnglets(sender, e);
        }

        private void DisplayOnglets(object sender, EventArgs e)
        {
            if (sender == this.lvDiffusion)
            {
                // A tab is visible when its setting shows empty lists or its list has at least one
                // item.
                this.tabDiffusion.Visible = this._afficherDiffVide || (this.lvDiffusion.Items.Count > 0);
            }
            else if (sender == this.lvReportings)
            {
                this.tabReporting.Visible = this._afficherReportVide || (this.lvReportings.Items.Count > 0);
            }

            // When exactly one tab is visible it becomes active. When both or neither are visible,
            // the active tab is left unchanged.
            if (this.tabDiffusion.Visible && (!this.tabReporting.Visible))
            {
                this.tcPrincipal.ActiveTab = this.tabDiffusion;
            }
            else if ((!this.tabDiffusion.Visible) && this.tabReporting.Visible)
            {
                this.tcPrincipal.ActiveTab = this.tabReporting;
            }
        }

        protected void MajProjet_Click(object sender, EventArgs e)
        {
            // The project is fetched again from the context, and its classeurs are reset before
            // the reports are reloaded.
            MyProjet myProjet = MyProjet.Get(HttpContext.Current);
            myProjet.ResetClasseurs();
            myProjet.LoadReports();

            // Rebinding the list and updating the tab panel show the reloaded reports after this
            // postback.
            this.lvReportings.DataBind();
            this.upanTab.Update();
        }

        protected void lkbTousDocument_Click(object sender, EventArgs e)
        {
            // Clears both the tag chosen through lvTagLocal_ItemCommand and the search text.
            this.tbSelectTag.Text = string.Empty;
            this.tbRecherche.Text = string.Empty;
        }
    }
}
