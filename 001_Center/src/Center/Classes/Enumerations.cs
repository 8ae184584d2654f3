/*
 * Declares product values as bit flags and a list of serialisation states.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Center.Classes
{
    public enum Produits
    {
        /// <summary>
        /// Each product is a distinct bit, so Acces equals 0x06 and a single product can be tested
        /// with bitwise AND.
        /// </summary>
        Center = 0x01,
        AccesFlottant = 0x02,
        AccesNomme = 0x04,
        // Both access locks
        Acces = AccesFlottant | AccesNomme
    }

    public enum EtatSerialisation
    {
        NonDefini,
        Active,
        EvaluationEnCours,
        EvaluationTermine,
        ActionCredit
    }
}
