/*
 * Forces a fixed set of unit types to initialize in a set order the first time the MyReportDotNet
 * class is touched, then runs its own initialization hook. The static constructor builds an array
 * of unit types and asks the runtime to run each one's type initializer in array order. Only after
 * that loop finishes does it call InitializeReportUnits. The runtime-level units come first in the
 * list, so their static state is in place before the report units that follow are initialized.
 */
using System;
using System.Runtime.CompilerServices;

namespace MyReportDotNet.Units
{
    /// <summary>
    /// Sealed, with no instance members; all its work happens in the static constructor, which the
    /// runtime runs once, before the first access to a static member or the first instance.
    /// </summary>
    public sealed class MyReportDotNet
    {
        static MyReportDotNet()
        {
            // The order of this array is the initialization order: the three runtime units run
            // before the mr* units and ULangue, so a type placed later finds the earlier ones
            // already initialized.
            Type[] requiredUnits = new Type[]
            {
                typeof(global::Elrevia.Delphi.Units.System),
                typeof(global::Elrevia.Vcl.Units.SysUtils),
                typeof(global::Elrevia.Vcl.Units.Classes),
                typeof(global::mrADOConnection.Units.mrADOConnection),
                typeof(global::mrAssistantTransfo.Units.mrAssistantTransfo),
                typeof(global::mrChamp.Units.mrChamp),
                typeof(global::mrChampBI.Units.mrChampBI),
                typeof(global::mrChampConso.Units.mrChampConso),
                typeof(global::mrChampDico.Units.mrChampDico),
                typeof(global::mrChampReport.Units.mrChampReport),
                typeof(global::mrCommun.Units.mrCommun),
                typeof(global::mrComponent.Units.mrComponent),
                typeof(global::mrConnection.Units.mrConnection),
                typeof(global::mrConnexion.Units.mrConnexion),
                typeof(global::mrConstante.Units.mrConstante),
                typeof(global::mrDossierDiffuse.Units.mrDossierDiffuse),
                typeof(global::mrDossierDW.Units.mrDossierDW),
                typeof(global::mrEditeur.Units.mrEditeur),
                typeof(global::mrFiltre.Units.mrFiltre),
                typeof(global::mrFiltreReport.Units.mrFiltreReport),
                typeof(global::mrFiltreUtilisateur.Units.mrFiltreUtilisateur),
                typeof(global::mrFormatCellule.Units.mrFormatCellule),
                typeof(global::mrFormule.Units.mrFormule),
                typeof(global::mrFusion.Units.mrFusion),
                typeof(global::mrGenerateurSQL.Units.mrGenerateurSQL),
                typeof(global::mrGestionPassword.Units.mrGestionPassword),
                typeof(global::mrIBConnection.Units.mrIBConnection),
                typeof(global::mrInstantane.Units.mrInstantane),
                typeof(global::mrJointure.Units.mrJointure),
                typeof(global::mrLogin.Units.mrLogin),
                typeof(global::mrMasque.Units.mrMasque),
                typeof(global::mrModele.Units.mrModele),
                typeof(global::mrModeleAutorise.Units.mrModeleAutorise),
                typeof(global::mrModeleConso.Units.mrModeleConso),
                typeof(global::mrModeleDW.Units.mrModeleDW),
                typeof(global::mrModeleExcel.Units.mrModeleExcel),
                typeof(global::mrModeleFichier.Units.mrModeleFichier),
                typeof(global::mrModeleTexte.Units.mrModeleTexte),
                typeof(global::mrMoteurDimension.Units.mrMoteurDimension),
                typeof(global::mrOptionRegionale.Units.mrOptionRegionale),
                typeof(global::mrOwnerFiltre.Units.mrOwnerFiltre),
                typeof(global::mrPage.Units.mrPage),
                typeof(global::mrProjet.Units.mrProjet),
                typeof(global::mrProjetBuilder.Units.mrProjetBuilder),
                typeof(global::mrProjetData.Units.mrProjetData),
                typeof(global::mrProjetWeb.Units.mrProjetWeb),
                typeof(global::mrRangeWeb.Units.mrRangeWeb),
                typeof(global::mrReport.Units.mrReport),
                typeof(global::mrReporting.Units.mrReporting),
                typeof(global::mrRequete.Units.mrRequete),
                typeof(global::mrResourceString.Units.mrResourceString),
                typeof(global::mrSQLConnection.Units.mrSQLConnection),
                typeof(global::mrTable.Units.mrTable),
                typeof(global::mrTableCorres.Units.mrTableCorres),
                typeof(global::mrTableDW.Units.mrTableDW),
                typeof(global::mrTaille.Units.mrTaille),
                typeof(global::mrTimer.Units.mrTimer),
                typeof(global::mrUtilisateur.Units.mrUtilisateur),
                typeof(global::mrVerrou.Units.mrVerrou),
                typeof(global::mrVerrouLicence.Units.mrVerrouLicence),
                typeof(global::mrVerrouProduit.Units.mrVerrouProduit),
                typeof(global::mrVisuelTable.Units.mrVisuelTable),
                typeof(global::mrUniDACConnection.Units.mrUniDACConnection),
                typeof(global::mrORAConnection.Units.mrORAConnection),
                typeof(global::ULangue.Units.ULangue)
            };
            // RunClassConstructor runs a type initializer only if it has not already run, so units
            // shared with other unit classes (mrTableCorres lists several of the same ones) are
            // initialized once, whichever class triggers them first.
            foreach (Type unit in requiredUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            // Called only after the loop, so the hook sees every listed unit already initialized.
            InitializeReportUnits();
        }

        /// <summary>
        /// Public hook for report-level setup that the static constructor calls last; its body
        /// performs no work, so calling it directly does nothing beyond triggering the static
        /// constructor if it has not yet run.
        /// </summary>
        public static void InitializeReportUnits()
        {
        }
    }
}
