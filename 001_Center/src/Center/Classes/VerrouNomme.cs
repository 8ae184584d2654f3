namespace Center.Classes
{
    /// <summary>
    /// Verrou des accès nommés : il garde en plus la liste des logins autorisés
    /// </summary>
    public class VerrouNomme : Verrou
    {
        private const string LOGINS = "Logins";

        public VerrouNomme(Produits produit) : base(produit)
        {
        }

        public string[] Logins { get; set; }

        public override void Charger()
        {
            base.Charger();
            // The logins are kept in list order, empty rows included, separated by commas.
            Fichier(fichier => Logins = fichier.ReadString(Section, LOGINS, string.Empty).Split(','));
        }

        public override void Enregistrer()
        {
            base.Enregistrer();
            Fichier(fichier => fichier.WriteString(Section, LOGINS, string.Join(",", Logins)));
        }
    }
}
