/*
 * Builds the site settings form in code and moves values between its controls and a Parametrage by
 * reflection. On the first request, and again on Save, each public Parametrage property is matched
 * to the child control that has its name as ID, and the control's type sets the value type: bool
 * for a CheckBox, int index for a DropDownList, string for a TextBox. Adding or removing a project
 * loads a fresh Parametrage, changes only its Projets, saves it at once and rebinds the list. The
 * "Projet" validation group belongs to Add and the "Param" group to Save, while Remove validates
 * nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Center.Classes;

namespace Center.Controls
{
    /// <summary>
    /// The site settings editor of Param.aspx, built in code. A project is added or removed at once;
    /// the other settings are saved by the Save button. The control of a setting has the ID of its
    /// Parametrage property, so both are read and written by name.
    /// </summary>
    public class SiteParamsControl : CompositeControl
    {
        /// <summary>
        /// Order matters: a repeat is stored as its index in this array, so "repeat-y" is saved as
        /// 2, and reordering would change what saved values mean.
        /// </summary>
        private static readonly string[] Repetitions = { "repeat", "repeat-x", "repeat-y", "no-repeat" };

        /// <summary>
        /// Kept as fields because the handlers read them directly; the settings controls are found
        /// by ID instead.
        /// </summary>
        private ListBox listeProjets;
        private TextBox nomProjet;
        private TextBox dossierProjet;
        private TextBox motDePasse;
        private Label message;

        protected override void CreateChildControls()
        {
            Controls.Clear();
            listeProjets = new ListBox { ID = "listeProjets", Rows = 5 };
            nomProjet = Texte("nomProjet", TextBoxMode.SingleLine);
            dossierProjet = Texte("dossierProjet", TextBoxMode.SingleLine);
            motDePasse = Texte("motDePasse", TextBoxMode.Password);
            // ValidateEmptyText makes the check run on an empty folder too; the folder is valid
            // only when the path Projet gives as MySystem for it exists on the server.
            CustomValidator dossierValide = new CustomValidator { ControlToValidate = dossierProjet.ID, ValidateEmptyText = true, ValidationGroup = "Projet", Text = " This folder does not exist." };
            dossierValide.ServerValidate += (s, e) => e.IsValid = Directory.Exists(new Projet(string.Empty, e.Value).MySystem);

            // Each Ligne call adds one div, so the order of these calls is the order on the page.
            Ligne("Projects", listeProjets, Bouton("Supprimer", "Remove", null, SupprimerProjet_Click));
            Ligne("Project name", nomProjet, new RequiredFieldValidator { ControlToValidate = nomProjet.ID, ValidationGroup = "Projet", Text = " A name is needed." });
            Ligne("Project folder", dossierProjet, dossierValide, Bouton("Ajouter", "Add", "Projet", AjouterProjet_Click));
            Ligne("Show the project list on the log-in page", Case(nameof(Parametrage.IsAfficherListeProjet)));
            Ligne("New administrator password", motDePasse);
            // ControlToCompare names the TextBox created here with ID "confirmation"; a
            // CompareValidator passes when the new password is empty, so leaving it empty lets
            // Save go through without a new password.
            Ligne("Confirm it", Texte("confirmation", TextBoxMode.Password), new CompareValidator { ControlToValidate = motDePasse.ID, ControlToCompare = "confirmation", ValidationGroup = "Param", Text = " The two passwords differ." });
            Ligne("Show the logo", Case(nameof(Parametrage.IsAfficherLogo)));
            Ligne("Show the banner image", Case(nameof(Parametrage.IsAfficherBanniere)), Texte(nameof(Parametrage.ImageBanniere), TextBoxMode.SingleLine), Repetition(nameof(Parametrage.RepetitionImageBanniere)));
            Ligne("Show the page image", Case(nameof(Parametrage.IsAfficherImagePage)), Texte(nameof(Parametrage.ImagePage), TextBoxMode.SingleLine), Repetition(nameof(Parametrage.RepetitionImagePage)));
            Ligne("Show the body image", Case(nameof(Parametrage.IsAfficherImageBody)), Texte(nameof(Parametrage.ImageBody), TextBoxMode.SingleLine), Repetition(nameof(Parametrage.RepetitionImageBody)));
            Ligne("Custom title", Texte(nameof(Parametrage.CustomTitle), TextBoxMode.SingleLine));
            // The validator needs the pattern to cover the whole value, so "ff8800" passes and
            // "#ff8800" fails; it accepts empty text, hence the RequiredFieldValidator beside it.
            Ligne("Menu hover colour (hexadecimal)", Texte(nameof(Parametrage.MenuBackGroundHoverColor), TextBoxMode.SingleLine),
                new RegularExpressionValidator { ControlToValidate = nameof(Parametrage.MenuBackGroundHoverColor), ValidationExpression = "[0-9A-Fa-f]{6}", ValidationGroup = "Param", Text = " Six hexadecimal digits, without #." },
                new RequiredFieldValidator { ControlToValidate = nameof(Parametrage.MenuBackGroundHoverColor), ValidationGroup = "Param", Text = " A colour is needed." });
            Ligne("Show the reporting tab when empty", Case(nameof(Parametrage.IsAfficherReportingVide)));
            Ligne("Show the distribution tab when empty", Case(nameof(Parametrage.IsAfficherDiffusionVide)));
            Ligne(string.Empty, Bouton("Enregistrer", "Save", "Param", Enregistrer_Click), message = new Label());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // On a postback the controls keep the posted values, so stored settings are shown only
            // on the first request.
            if (Page.IsPostBack)
                return;

            // The children must exist before FindControl can see them.
            EnsureChildControls();
            Parametrage parametrage = new Parametrage(true);
            // Properties with no control of that ID, such as Projets and Password, are skipped; a
            // matched property must have the type the cast expects for its control.
            foreach (PropertyInfo reglage in typeof(Parametrage).GetProperties())
            {
                object valeur = reglage.GetValue(parametrage, null);
                Control controle = FindControl(reglage.Name);
                if (controle is CheckBox)
                    ((CheckBox)controle).Checked = (bool)valeur;
                else if (controle is DropDownList)
                    ((DropDownList)controle).SelectedIndex = (int)valeur;
                else if (controle is TextBox)
                    ((TextBox)controle).Text = (string)valeur;
            }

            LierProjets(parametrage);
        }

        private void Enregistrer_Click(object sender, EventArgs e)
        {
            // Only the "Param" validators ran, as set by the Save button; if any fails, nothing is
            // saved.
            if (!Page.IsValid)
                return;

            // Built with false, unlike the loads in OnLoad and the project handlers; each property
            // that has a control is then set from the posted value.
            Parametrage parametrage = new Parametrage(false);
            foreach (PropertyInfo reglage in typeof(Parametrage).GetProperties())
            {
                Control controle = FindControl(reglage.Name);
                if (controle is CheckBox)
                    reglage.SetValue(parametrage, ((CheckBox)controle).Checked, null);
                else if (controle is DropDownList)
                    reglage.SetValue(parametrage, ((DropDownList)controle).SelectedIndex, null);
                else if (controle is TextBox)
                    reglage.SetValue(parametrage, ((TextBox)controle).Text, null);
            }

            // The password is replaced only when a new one was typed, and is stored as the
            // CryptageMD5.Crypter result rather than the typed text.
            if (motDePasse.Text.Length > 0)
                parametrage.Password = CryptageMD5.Crypter(motDePasse.Text);
            parametrage.Enregistrer();
            message.Text = " The settings are saved.";
        }

        private void AjouterProjet_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;

            Parametrage parametrage = new Parametrage(true);
            // The new project goes after the existing ones; names are not checked for repeats.
            parametrage.Projets = parametrage.Projets.Concat(new[] { new Projet(nomProjet.Text, dossierProjet.Text) }).ToList();
            parametrage.Enregistrer();
            LierProjets(parametrage);
            nomProjet.Text = dossierProjet.Text = string.Empty;
        }

        private void SupprimerProjet_Click(object sender, EventArgs e)
        {
            Parametrage parametrage = new Parametrage(true);
            // Removal matches on name, the list item's value, so every project with the selected
            // name goes.
            parametrage.Projets = parametrage.Projets.Where(p => p.Nom != listeProjets.SelectedValue).ToList();
            parametrage.Enregistrer();
            LierProjets(parametrage);
        }

        private void LierProjets(Parametrage parametrage)
        {
            listeProjets.Items.Clear();
            foreach (Projet projet in parametrage.Projets)
                listeProjets.Items.Add(new ListItem(projet.Nom + " (" + projet.MySystem + ")", projet.Nom));
        }

        private void Ligne(string libelle, params Control[] controles)
        {
            // The label is HTML-encoded because it goes into raw markup; the Save row's empty
            // label gives a div with only a space before its controls.
            Controls.Add(new LiteralControl("<div>" + HttpUtility.HtmlEncode(libelle) + " "));
            foreach (Control controle in controles)
                Controls.Add(controle);
            Controls.Add(new LiteralControl("</div>"));
        }

        private static TextBox Texte(string id, TextBoxMode mode)
        {
            return new TextBox { ID = id, TextMode = mode };
        }

        private static CheckBox Case(string id)
        {
            return new CheckBox { ID = id };
        }

        private static DropDownList Repetition(string id)
        {
            DropDownList liste = new DropDownList { ID = id };
            foreach (string repetition in Repetitions)
                liste.Items.Add(repetition);
            return liste;
        }

        private static Button Bouton(string id, string texte, string groupe, EventHandler clic)
        {
            // A null group means the button validates nothing, so Remove posts even while the
            // project fields are empty or invalid.
            Button bouton = new Button { ID = id, Text = texte, ValidationGroup = groupe, CausesValidation = groupe != null };
            bouton.Click += clic;
            return bouton;
        }
    }
}
