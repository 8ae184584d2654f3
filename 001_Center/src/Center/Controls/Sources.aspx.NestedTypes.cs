namespace Center.Controls
{
    using Center.Classes;
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    public partial class SerialisationControl
    {
        private sealed partial class ResultRowBinder
        {
            /// <summary>
            /// Met le focus sur la saisie de la ligne
            /// </summary>
            public void afn()
            {
                ((TextBox)Item.Item.FindControl(StringResources.GetString(-38100450))).Focus();
            }
        }

        private sealed partial class LoginRowBinder
        {
            /// <summary>
            /// Met le focus sur la clé de la ligne
            /// </summary>
            public void afp()
            {
                ((TextBox)Item.Item.FindControl(StringResources.GetString(-38100355))).Focus();
            }
        }

        private sealed partial class ProductSelection
        {
            /// <summary>
            /// Vrai si le texte du profil sélectionné contient le libellé du produit
            /// </summary>
            public bool afs(KeyValuePair<char, string> produit)
            {
                return Page.profilesListBox.Items[SelectedIndex].Text.Contains(produit.Value);
            }
        }

        private sealed partial class LicenceKeyState
        {
            /// <summary>
            /// Refuse la clé : le verrou de la ligne est déjà dans l'état demandé
            /// </summary>
            public void afw(string label, CleEtat etat)
            {
                Success = false;
                Message = string.Format(label, etat.LabelResultat);
            }

            /// <summary>
            /// Refuse la clé : une clé du même verrou a déjà été retenue
            /// </summary>
            public void afw(CleEtat etat)
            {
                afw(Resources2.pz(), etat);
            }
        }

        private sealed partial class LicenceInput
        {
            /// <summary>
            /// Vrai si la clé est une clé d'accès flottants valide pour la licence saisie
            /// </summary>
            public bool afy(string cle)
            {
                return Verrou.IsCleActivationValide_New(LicenceBox.Text, cle, 'a');
            }

            /// <summary>
            /// Vrai si la clé est une clé d'accès nommés valide pour la licence saisie
            /// </summary>
            public bool afz(string cle)
            {
                return Verrou.IsCleActivationValide_New(LicenceBox.Text, cle, 'n');
            }
        }

        private sealed partial class SelectionCursor
        {
            /// <summary>
            /// Vrai si la ligne sélectionnée en cours est le verrou du produit
            /// </summary>
            public bool age(KeyValuePair<char, string> produit)
            {
                return produit.Value == Context.Owner.ListeDesactivations[Context.SelectedIndexes[Index]].s38099117;
            }
        }
    }
}
