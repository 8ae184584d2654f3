using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrComponent;

namespace mrGestionPassword
{
    /// <summary>
    /// The project's password policy. Password management is off until it is switched on; when
    /// it is on, a changed password can be kept in the user's history, up to
    /// CountPasswordHistoriqueClair passwords.
    /// </summary>
    [TUnitNameAttribute("mrGestionPassword")]
    public class TmrGestionPassword : TmrComponent
    {
        internal bool FIsActif;
        internal bool FIsHistoriserPassword;
        internal int FCountPasswordHistorique;

        public TmrGestionPassword(Component aOwner) : base(aOwner)
        {
            FIsActif = false;
            FIsHistoriserPassword = mrConstante.Units.mrConstante.cDefautIsHistoriserPassword;
            FCountPasswordHistorique = mrConstante.Units.mrConstante.cDefautCountPasswordHistorique;
        }

        static TmrGestionPassword()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.mrGestionPassword).TypeHandle);
        }

        [Browsable(false)]
        public bool IsActifClair
        {
            get { return FIsActif; }
        }

        [Browsable(false)]
        public bool IsHistoriserPasswordClair
        {
            get { return FIsHistoriserPassword; }
        }

        [Browsable(false)]
        public int CountPasswordHistoriqueClair
        {
            get { return FCountPasswordHistorique; }
        }
    }
}
