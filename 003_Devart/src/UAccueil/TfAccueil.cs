using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace UAccueil
{
    /// <summary>
    /// Welcome window shown while a project loads; its label names the step under way.
    /// </summary>
    [TUnitNameAttribute("UAccueil")]
    public class TfAccueil : TForm
    {
        internal TLabel lbChargement;

        public TfAccueil(Component AOwner) : base(AOwner)
        {
            lbChargement = new TLabel(this);
            lbChargement.Parent = this;
        }

        /// <summary>
        /// Shows the step being loaded. Loading runs on the window's own thread, so the label is
        /// repainted at once rather than when messages are next pumped.
        /// </summary>
        public void ChangerLabel(string aTexte)
        {
            lbChargement.Caption = aTexte;
            lbChargement.Repaint();
        }

        static TfAccueil()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.UAccueil).TypeHandle);
        }
    }
}
