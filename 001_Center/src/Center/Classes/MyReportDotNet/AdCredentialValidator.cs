using System;

namespace Center.Classes.MyReportDotNet
{
    /// <summary>
    /// Contrôle le mot de passe d'un utilisateur du projet, par le moteur (mot de passe local ou Active Directory)
    /// </summary>
    public static class AdCredentialValidator
    {
        public static Boolean ValidateCredentials(mrUtilisateur.TmrUtilisateurList list, mrUtilisateur.TmrUtilisateur user, String password)
        {
            return list.IsPasswordValide(user, password);
        }
    }
}
