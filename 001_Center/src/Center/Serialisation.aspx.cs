namespace Center
{
    using Center.HttpModule;
    using System.Web.UI;

    /// <summary>
    /// Page d'administration de la licence : elle porte le contrôle de sérialisation
    /// (Center.Controls.SerialisationControl) ; réservée à l'administrateur
    /// </summary>
    [CenterSecurity(IsAdminHandler = true)]
    public class Serialisation : Page
    {
    }
}
