/*
 * Serves each localized text as a member whose own name is the resource key. Every property and
 * method calls Lire with no argument. The compiler supplies the caller's member name, and Lire
 * looks that key up in the shared ResourceManager for resourceCulture. Properties and methods
 * differ only in how callers write the access.
 */
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

/// <summary>
/// The site's texts, read from Resources2.resx (English, neutral) and Resources2.fr.resx in the
/// current UI culture, which Global.asax sets from the language the user chose. A text that the
/// resources lack gives its own name.
/// </summary>
internal sealed partial class Resources2
{
    /// <summary>
    /// Built once for the base name Center.Resources2 from this class's assembly and shared by
    /// every member; a text resolves only if the resources are embedded under that name.
    /// </summary>
    private static readonly ResourceManager textes = new ResourceManager("Center.Resources2", typeof(Resources2).Assembly);

    /// <summary>
    /// CallerMemberName makes nom the name of the calling property or method, e.g. Language_FR when
    /// called from that getter. GetString returns null for an absent key, and the key itself is
    /// returned instead, so a text with no entry shows its name rather than failing. With
    /// resourceCulture null, ResourceManager uses the current UI culture.
    /// </summary>
    private static string Lire([CallerMemberName] string nom = null)
    {
        return textes.GetString(nom, resourceCulture) ?? nom;
    }

    /// <summary>
    /// Renaming any of these changes the key it reads; the getter returns the new name until the
    /// resource files carry a matching entry.
    /// </summary>
    internal static string Login_MsgErrAccesCenterSessionExp { get { return Lire(); } }
    internal static string Login_MsgErrAccesProjetSessionExp { get { return Lire(); } }
    internal static string Login_MsgListProjetVideOuCorrot { get { return Lire(); } }
    internal static string Login_MsgUserIntrouvable { get { return Lire(); } }
    internal static string Login_MsgCleActiverInvalide { get { return Lire(); } }
    internal static string Login_MsgVerrouPerimeAutreUtilisateurConnecte { get { return Lire(); } }
    internal static string Login_MsgVerrouPerimeLoginNonAutorise { get { return Lire(); } }
    internal static string Login_MsgUtilisateurFlottantMaxConCenter { get { return Lire(); } }
    internal static string Login_MsgProjetIntrouvable { get { return Lire(); } }
    internal static string Login_MsgErrAccesCenter { get { return Lire(); } }
    internal static string Login_MsgWarnAccesCenterEval { get { return Lire(); } }
    internal static string Login_AllerEnLigneAchat { get { return Lire(); } }
    internal static string Language_FR { get { return Lire(); } }
    internal static string Language_EN { get { return Lire(); } }
    internal static string Param_PageTitle { get { return Lire(); } }

    /// <summary>
    /// These are read as method calls but resolved the same way as the properties above; each
    /// method's own name, short ones included, is the key looked up.
    /// </summary>
    internal static string Default_TabReporting() { return Lire(); }
    internal static string Default_TabDiffusion() { return Lire(); }
    internal static string Default_BoutonAnnuler() { return Lire(); }
    internal static string Default_BoutonFermer() { return Lire(); }
    internal static string Default_MsgMotDePasseModifie() { return Lire(); }
    internal static string Default_MsgMotDePasseActuelFaux() { return Lire(); }
    internal static string Default_MsgNouveauMotDePasseIdentique() { return Lire(); }
    internal static string Default_ConfirmSupprimerTag() { return Lire(); }
    internal static string Default_ConfirmSupprimerDossier() { return Lire(); }
    internal static string Default_ConfirmSupprimerDocument() { return Lire(); }
    internal static string Administration_PageTitle() { return Lire(); }
    internal static string Administration_Titre() { return Lire(); }
    internal static string nj() { return Lire(); }
    internal static string pv() { return Lire(); }
    internal static string py() { return Lire(); }
    internal static string px() { return Lire(); }
    internal static string pw() { return Lire(); }
    internal static string nv() { return Lire(); }
    internal static string pi() { return Lire(); }
    internal static string ph() { return Lire(); }
    internal static string kq() { return Lire(); }
    internal static string mt() { return Lire(); }
    internal static string ms() { return Lire(); }
    internal static string mm() { return Lire(); }
    internal static string ml() { return Lire(); }
    internal static string qp() { return Lire(); }
    internal static string pp() { return Lire(); }
    internal static string pn() { return Lire(); }
    internal static string pz() { return Lire(); }
    internal static string kr() { return Lire(); }
    internal static string nn() { return Lire(); }
    internal static string nk() { return Lire(); }
    internal static string mu() { return Lire(); }
    internal static string rd() { return Lire(); }
    internal static string ov() { return Lire(); }
    internal static string md() { return Lire(); }
    internal static string qh() { return Lire(); }
    internal static string lx() { return Lire(); }
}
