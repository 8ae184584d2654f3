
namespace mrUtilisateur
{
    // Private event: CreerUtilisateur
    public delegate void TCreerUtilisateur(bool aIsGroupe, string aNom, string aEmail);

    // Private event: ImporterUserDommaineList
    public delegate void TImporterUserDommaineList(object Sender, string aDescription);
}
