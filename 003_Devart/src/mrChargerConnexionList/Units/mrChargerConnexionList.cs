/*
 * Forces the static constructors of the runtime, VCL, XML and project units it depends on to run
 * in the order listed, then calls an empty Initialize. It keeps no data of its own apart from a
 * private nested holder class with one TmrChargerConnexionList field.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using IdTCPConnection;
using mrCommun;
using mrComponent;
using mrConnexion;
using mrConstante;
using mrDossierDW;
using mrEditeur;
using mrModele;
using mrModeleConso;
using mrModeleDW;
using mrModeleExcel;
using mrModeleTexte;
using mrProjet;
using mrResourceString;
using mrUtilisateur;

namespace mrChargerConnexionList.Units
{
    public sealed class mrChargerConnexionList
    {
        static mrChargerConnexionList()
        {
            // Each RunClassConstructor call runs a type's static constructor at most once per
            // application domain. Units already initialized by an earlier caller are skipped, so
            // the order here only matters for those not yet run.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            // mrProjet's static constructor requests this class again. That request comes back on
            // the same thread while this constructor is still running, so the runtime returns
            // immediately and mrProjet continues with this class only partly initialized.
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrDossierDW.Units.mrDossierDW).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleConso.Units.mrModeleConso).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleDW.Units.mrModeleDW).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleExcel.Units.mrModeleExcel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleTexte.Units.mrModeleTexte).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            // mrLogin and mrModeleAutorise have no using directive here; their fully qualified
            // names are enough for typeof.
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            Initialize();
        }

        /// <summary>
        /// Called last by the static constructor, so code added here can rely on every unit listed
        /// above having at least started its initialization.
        /// </summary>
        public static void Initialize()
        {
        }

        private class ChargerConnexionListHolder
        {
            private TmrChargerConnexionList TmrChargerConnexionList;
        }
    }
}
