using System;

namespace Center.Classes
{
    /// <summary>
    /// Verrou proposé à la désactivation ; gardé dans le ViewState. Les deux propriétés que la
    /// liste lie portent les noms que le contrôle lui donne (DataValueField, DataTextField).
    /// </summary>
    [Serializable]
    public class DesactivationAutoSource
    {
        public DesactivationAutoSource(string cle, string libelle)
        {
            // The engine's deactivation key (TmrVerrouProduit.GenererCleDesactivation): the
            // activation key under the lock cipher.
            CleDesactivation = mrVerrou.TmrVerrou.ClassCrypterVerrou(null, cle);
            s38099117 = libelle;
        }

        public string CleDesactivation { get; private set; }

        public string s38099124
        {
            get { return CleDesactivation; }
        }

        public string s38099117 { get; private set; }
    }
}
