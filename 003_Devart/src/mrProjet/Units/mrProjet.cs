/*
 * Holds process-wide settings for the project layer: the current product type, the factory used to
 * create projects, a set of product-type constants and a release callback for the project list.
 * Its static constructor forces the listed units' static constructors to run, registers
 * Finalization with the runtime's finalization list and then clears the callback. Finalization
 * later invokes whatever callback is stored by then, once. CompareNomEtMySystem gives a two-key
 * ordering of projects.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrChargerConnexionList;
using mrCommun;
using mrComponent;
using mrConnexion;
using mrConstante;
using mrDossierDiffuse;
using mrDossierDW;
using mrEditeur;
using mrGestionPassword;
using mrLogin;
using mrMasque;
using mrModele;
using mrModeleAutorise;
using mrModeleConso;
using mrModeleDW;
using mrModeleExcel;
using mrModeleTexte;
using mrResourceString;
using mrTable;
using mrTableCorres;
using mrUtilisateur;
using UAccueil;
using mrRangeWeb;

namespace mrProjet.Units
{
    public sealed class mrProjet
    {
        /// <summary>
        /// Starts as pPage whenever the type is initialized. The field initializer runs before the
        /// static constructor body, so units reached recursively from that constructor already see
        /// this value.
        /// </summary>
        public static mrConstante.TProduitType QuelProduit = mrConstante.TProduitType.pPage;

        /// <summary>
        /// The project class the product works with (TmrProjetList.Charger creates its projects
        /// through it). Null until the product sets it.
        /// </summary>
        public static TmrProjet.ProjetFactoryBase mrProjetClass;

        /// <summary>
        /// Product bounds TmrProjetList.Charger compares QuelProduit with. Both ranges it tests
        /// stand for the data products (pData to pDataRunWin), the ones that run ETL projects and
        /// keep their project list in the registry.
        /// </summary>
        public static class TypeProduit
        {
            /// <summary>
            /// The four constants hold only two values: PgjPag and PgjPagEti both equal pData,
            /// while PgjEti and PgjPagRap both equal pBuilder. Code comparing against either name
            /// of a pair therefore gets the same result.
            /// </summary>
            public const mrConstante.TProduitType PgjPag = mrConstante.TProduitType.pData;
            public const mrConstante.TProduitType PgjEti = mrConstante.TProduitType.pBuilder;
            public const mrConstante.TProduitType PgjPagEti = mrConstante.TProduitType.pData;
            public const mrConstante.TProduitType PgjPagRap = mrConstante.TProduitType.pBuilder;
        }

        /// <summary>
        /// Finalization invokes this callback once and then sets it back to null. The static
        /// constructor clears it, so it stays null unless it is assigned after type initialization.
        /// </summary>
        public static TLiberer mrProjet_LibererProjetList;

        static mrProjet()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CheckLst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrDossierDiffuse.Units.mrDossierDiffuse).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrGestionPassword.Units.mrGestionPassword).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrTableCorres.Units.mrTableCorres).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            // UAccueil, mrChargerConnexionList and mrGestionPassword all request this class from
            // their own static constructors. Such a recursive request on the same thread returns
            // at once, so they may run while this class is only partly initialized.
            RuntimeHelpers.RunClassConstructor(typeof(UAccueil.Units.UAccueil).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChargerConnexionList.Units.mrChargerConnexionList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrEditeur.Units.mrEditeur).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrMasque.Units.mrMasque).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModeleAutorise.Units.mrModeleAutorise).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            // Finalization is registered here, before the callback is cleared, so it sits on the
            // finalization list even if nothing ever assigns a callback; in that case it finds
            // null and returns.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            ClearLibererProjetList();
        }

        /// <summary>
        /// Orders two projects by Nom with CompareStr, and only when the names are equal does it
        /// compare CheminMySystem. The result is negative, zero or positive; for example, names "A"
        /// and "B" give a negative value without looking at paths, while equal names with paths "x"
        /// and "y" fall through to the path compare. A null item throws when its Nom is read.
        /// </summary>
        public static int CompareNomEtMySystem(TmrProjet Item1, TmrProjet Item2)
        {
            int Result;
            Result = Elrevia.Vcl.Units.SysUtils.CompareStr(Item1.Nom, Item2.Nom);
            if (Result == 0)
            {
                Result = Elrevia.Vcl.Units.SysUtils.CompareStr(Item1.CheminMySystem, Item2.CheminMySystem);
            }
            return Result;
        }

        public static void Finalization()
        {
            try
            {
                {
                    // Reading, calling and then nulling the delegate in that order makes a second
                    // Finalization call a no-op. If the callback throws, the exception leaves
                    // through the empty finally and the field keeps its value.
                    if (mrProjet_LibererProjetList != null) {
                        mrProjet_LibererProjetList();
                        mrProjet_LibererProjetList = null;
                    }
                }
            }
            finally
            {
            }

        }

        private class ProjetListHolder
        {
            private TCharger TCharger;
            private TLiberer TLiberer;
            private TmrProjetList TmrProjetList;
        }

        /// <summary>
        /// Resets the callback to null so Finalization will skip it; the static constructor calls
        /// this as its last step.
        /// </summary>
        public static void ClearLibererProjetList()
        {
            mrProjet_LibererProjetList = null;
        }
    }
}
