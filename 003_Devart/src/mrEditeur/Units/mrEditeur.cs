/*
 * Maps one active brand, held in a single static field, to the display names, executable names,
 * install folders, settings paths, registry value names, licence levels and feature switches that
 * the suite's programs use. The static constructor forces the dependent units to initialize and
 * then leaves the brand at eAucun. InitialiserQuelEditeur turns a text code into a brand and
 * ResetEditeur clears it. Most getters read the brand through QuelEditeur() at call time, and
 * several also read mrProjet.QuelProduit, the licence level in mrVerrou.VerrouEC or state in
 * mrCommun, so their answers follow those values as they change. GetCodeEditeurCleActivation,
 * GetGamme and GetEditeurDepuisCode work in the other direction and map an activation code and a
 * licence level back to a brand without touching the active one, while the InitialiserNomProduit
 * methods write the application title instead of returning a value.
 */
namespace mrEditeur.Units
{
    using System;
    using System.Runtime.CompilerServices;

    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    using mrCommun;

    using mrConstante;

    using mrLogin;

    using mrProjet;

    using mrResourceString;

    using mrVerrouLicence;

    using mrVerrouProduit;

    /// <summary>
    /// Brand table for the whole suite. Almost every member switches on QuelEditeur(), so its
    /// answers depend on a brand chosen earlier through InitialiserQuelEditeur. ePeldaDex shares the
    /// eMyReport case in nearly every switch and so gets the same names, paths and switches;
    /// GetIsPossedePage is the exception. A new brand needs three things: a text code in
    /// InitialiserQuelEditeur, a case in every switch that has no default, and an ordinal no higher
    /// than ePeldaDex so that GetEditeurDepuisCode can find it.
    /// </summary>
    public sealed class mrEditeur
    {
        /// <summary>
        /// This eMyReport initializer never survives type initialization. C# runs field
        /// initializers before the static constructor body, and that body ends with ResetEditeur,
        /// so the starting value is always eAucun. Within this class only InitialiserQuelEditeur
        /// and ResetEditeur write the field.
        /// </summary>
        internal static mrConstante.TEditeurType mrEditeur_QuelEditeur = mrConstante.TEditeurType.eMyReport;

        /// <summary>
        /// Runs the class constructors of the units this one depends on before anything here reads
        /// them, in the order listed. RunClassConstructor does nothing for a type that is already
        /// initialized, so repeated calls cost nothing. ResetEditeur must stay last, after those
        /// units are ready.
        /// </summary>
        static mrEditeur()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // Forces the class constructor of mrCommun, whose GetIsNetworkService and mrLangueEC
            // are read later by GetKeyMyReport and GetSite.
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            // mrConstante supplies cAnneeEnCours, which many name getters and GetCopyRight append,
            // and the cOccurence names returned by GetNomGamme for brands outside the eRallaNia
            // and eTotem families.
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            // mrProjet holds QuelProduit, which GetCleBarreOutil, GetNomMenu, GetKeyMyReport,
            // GetNomLibrairieOOo and the two option getters read on every call instead of taking
            // the product as a parameter.
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            // Forms owns Application, whose Title every InitialiserNomProduit method overwrites.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            // SysUtils provides the SameText comparison that InitialiserQuelEditeur applies to
            // every brand code.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrLogin.Units.mrLogin).TypeHandle);
            // mrResourceString holds rs_ConsoleAdministration, which GetNomConsole returns for
            // every brand.
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrVerrouProduit.Units.mrVerrouProduit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
            // Leaves the brand at eAucun until InitialiserQuelEditeur recognizes a code. Until
            // then every getter takes its eAucun or default branch.
            ResetEditeur();
        }

        // Fonctions 
        public static string GetCheminExeParDefaut()
        {
            // Default install folder per brand. It always ends with a backslash, so a file name
            // can be appended directly. The eRallaNia members share one folder and the eTotem
            // members another, and eMyReport, ePeldaDex and eEnseignement share one too.
            string result = default;
            // The brand is read once through QuelEditeur(), so a call made before a successful
            // InitialiserQuelEditeur, or after ResetEditeur, lands on the eAucun case at the end
            // and returns null. A caller that builds a file path from the result has to deal with
            // null itself, because in C# concatenating null with a file name gives just the file
            // name, which is then a relative path.
            switch(QuelEditeur())
            {
                // ePeldaDex is stacked on the eMyReport label, so both brands get the same folder.
                // Giving ePeldaDex its own folder means taking it off this label and writing a
                // separate case, and the same split then has to be made in every other switch
                // where it shares the label.
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "C:\\Program Files\\CalvaNo\\MyReport5\\";
                    break;

                }
                // The eZalneren folder repeats, after the program files root, the same three
                // segments that GetKeyMyReport returns under Software for this brand. The two are
                // separate literals, so a change to one list of segments is not carried over to
                // the other.
                case TEditeurType.eZalneren:
                {
                    result = "C:\\Program Files\\Zalneren\\Rapports\\Outils\\";
                    break;

                }
                // The three eRallaNia members each have their own case but the same literal, so
                // all three install into one folder. They are told apart by other tables, such as
                // the executable names in GetNomBuilderExe, GetNomDataExe and GetNomServerExe, not
                // by where they are installed.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "C:\\Program Files\\RallaNia\\Décisionnel\\";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "C:\\Program Files\\RallaNia\\Décisionnel\\";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "C:\\Program Files\\RallaNia\\Décisionnel\\";
                    break;

                }
                // The eBrideZa folder ends with the same two segments as its GetKeyMyReport path,
                // under a vendor segment that differs from its GetNomCalvaNo publisher name. The
                // three tables are independent literals and have to be edited one by one.
                case TEditeurType.eBrideZa:
                {
                    result = "C:\\Program Files\\DorbeVex\\MgReport5\\";
                    break;

                }
                // The eTotem folder sits directly under the drive root, not under the program
                // files folder, and all three members share it. They also share one GetKeyMyReport
                // path, which is why the GetCle methods number most value names per member.
                case TEditeurType.eTotem1:
                {
                    result = "C:\\Dallerio\\";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "C:\\Dallerio\\";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "C:\\Dallerio\\";
                    break;

                }
                // eEnseignement has its own case but the same folder as eMyReport and ePeldaDex.
                // It also shares their GetKeyMyReport path and GetNomCheminExe value name. What
                // keeps it apart on disk is its executable names, which carry an Ens prefix in
                // GetNomBuilderExe, GetNomDataExe, GetNomServerExe and the other exe getters.
                case TEditeurType.eEnseignement:
                {
                    result = "C:\\Program Files\\CalvaNo\\MyReport5\\";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "C:\\Program Files\\Dalnorel\\AltiReport\\";
                    break;

                }
                // The eTalsatro1 folder nests the eMyReport folder segments under an extra first
                // segment, and GetKeyMyReport nests the settings key the same way. The folder
                // segment contains a space that the key segment does not, so the two cannot be
                // produced from one shared string.
                case TEditeurType.eTalsatro1:
                {
                    result = "C:\\Program Files\\Talsatro 1\\CalvaNo\\MyReport5\\";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "C:\\Program Files\\BrareMex\\CometReport\\";
                    break;

                }
                // From this case on, the literals spell the program files segment with a
                // lower-case f. Windows file paths compare without regard to case, so this reaches
                // the same folder as the capitalized spelling used above.
                case TEditeurType.eSynaps:
                {
                    result = "C:\\Program files\\VPME\\Vision Reporting\\";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    // eFenvelia keeps the eMyReport vendor segment but ends in a folder of its
                    // own, matching its own GetKeyMyReport path, so its files are kept apart from
                    // those of eMyReport.
                    result = "C:\\Program files\\CalvaNo\\EcoMyReport5\\";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "C:\\Program files\\DalvaTor\\IBIS\\";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "C:\\Program files\\SyrazoPlus\\Synoptic-BI\\";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "C:\\Program files\\Evrenix Solutions\\Evrenix Report\\";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    // eLanlerex, like eFenvelia, reuses the eMyReport vendor segment with a folder
                    // of its own. The same final segment appears in its GetKeyMyReport path, and
                    // its suffix after the underscore appears again in its executable names.
                    result = "C:\\Program files\\CalvaNo\\MyReport_foract\\";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "C:\\Program files\\Ixmemex\\Helios\\";
                    break;

                }
                // eTellaLix, like the eTotem members, installs directly under the drive root
                // rather than under the program files folder.
                case TEditeurType.eTellaLix:
                {
                    result = "C:\\TellaLix\\PBCReport\\";
                    break;

                }
                case TEditeurType.eAucun:
                    // eAucun has an explicit empty case, so the result stays null.
                    break;
            }
            return result;
        }

        /// <summary>
        /// Toolbar key: one name for the viewer and another for every other product. The product
        /// comes from mrProjet.QuelProduit rather than a parameter, so it must be set before the
        /// call. eAucun leaves the result null.
        /// </summary>
        public static string GetCleBarreOutil()
        {
            string result = default;
            // Two inputs decide the key: the brand switched on here and mrProjet.QuelProduit, read
            // inside each case. The test is an equality with pViewer only, so pData, pMessenger,
            // pConsole, pPage and every other product take the builder-side key. A process must
            // therefore have set its product in mrProjet before asking, or it gets the key of
            // whatever product is stored there.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // Example: with eMyReport active, a viewer process gets the viewer key, while
                    // a data or console process gets the builder key, since any product other than
                    // pViewer falls to the else branch.
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;

                }
                // For eZalneren the two keys equal the GetNomMacro base names for the same brand
                // and are also its GetNomMenu captions. These are three separate copies of one
                // pair of literals, so renaming one does not rename the others.
                case TEditeurType.eZalneren:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;

                }
                // Each eRallaNia member has its own pair of keys, while its folder and settings
                // path are shared with the other two. The keys match, letter for letter, the plain
                // base names that GetNomBuilderExe and GetNomViewerExe return for the same member
                // when aTableur is not tOpenOffice, and also the GetNomMacro base names.
                case TEditeurType.eRallaNiaStd:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerStd";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerPro";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerEnt";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "MgViewer";
                    }
                    else
                    {
                        result = "MgBuilder";
                    }
                    break;

                }
                // The eTotem keys carry no suffix, Plus and Int for the three members. GetNomMacro
                // uses the very same base names, while the executables from GetNomBuilderExe and
                // GetNomViewerExe use numbered names instead, so the keys cannot be derived from
                // the executable names.
                case TEditeurType.eTotem1:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewer";
                    }
                    else
                    {
                        result = "TotemBuilder";
                    }
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewerPlus";
                    }
                    else
                    {
                        result = "TotemBuilderPlus";
                    }
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewerInt";
                    }
                    else
                    {
                        result = "TotemBuilderInt";
                    }
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "EnsViewer";
                    }
                    else
                    {
                        result = "EnsBuilder";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "AltiViewer";
                    }
                    else
                    {
                        result = "AltiBuilder";
                    }
                    break;

                }
                // The eTalsatro1 keys contain spaces and accented letters and are the same texts
                // as the eTalsatro1 captions in GetNomMenu. They are not short identifiers like
                // most of the other keys here.
                case TEditeurType.eTalsatro1:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Visualisation des états";
                    }
                    else
                    {
                        result = "Editeur de requêtes";
                    }
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "CometViewer";
                    }
                    else
                    {
                        result = "CometBuilder";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "VisionViewer";
                    }
                    else
                    {
                        result = "VisionBuilder";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Eco Viewer";
                    }
                    else
                    {
                        result = "Eco Builder";
                    }
                    break;

                }
                case TEditeurType.eIFR:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "IBIS Viewer";
                    }
                    else
                    {
                        result = "IBIS Builder";
                    }
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Synoptic-BI Viewer";
                    }
                    else
                    {
                        result = "Synoptic-BI Builder";
                    }
                    break;

                }
                // eEvrenix returns exactly the eMyReport pair, so the two brands use the same
                // toolbar key names. The brands still differ in GetKeyMyReport, which returns a
                // different settings path for each.
                case TEditeurType.eEvrenix:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;

                }
                // The eLanlerex keys are the same texts as its GetNomMenu captions, and its
                // builder key is also its GetMenuBuilder label.
                case TEditeurType.eLanlerex:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer for Sage Act!";
                    }
                    else
                    {
                        result = "Builder for Sage Act!";
                    }
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "HViewer";
                    }
                    else
                    {
                        result = "HBuilder";
                    }
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;

                }
                // eAucun writes nothing, so result keeps its null default and reaches the caller
                // unchanged. A member with no case does the same, since there is no default.
                case TEditeurType.eAucun:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Value name for the system path. Each eTotem member gets its own name, so their stored
        /// values stay apart even though GetKeyMyReport gives them one shared path. Every other
        /// brand uses the plain name.
        /// </summary>
        public static string GetCleCheminMySystem()
        {
            string result;
            // Three equality tests against the eTotem members, each calling QuelEditeur() again.
            // Any other value, eAucun included, ends in the final else and gets the shared name.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                // The digit follows the member, 1 for eTotem1, matching the suffix rule of
                // GetClePort and GetCleTypeLogin. Without it the three eTotem members would all
                // address one value under their shared GetKeyMyReport path.
                result = "mrCheminMySystemDallerio1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "mrCheminMySystemDallerio2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "mrCheminMySystemDallerio3";
            }
            else
            {
                // Every brand outside the eTotem family gets this one name. Brands that also share
                // a GetKeyMyReport path, such as eMyReport, ePeldaDex and eEnseignement, therefore
                // address the same stored value.
                result = "mrCheminMySystem";
            }
            return result;
        }

        /// <summary>
        /// List counterpart of GetCleCheminMySystem, with the digit placed before "List".
        /// </summary>
        public static string GetCleCheminMySystemList()
        {
            string result;
            // Same three tests as GetCleCheminMySystem. Example: eTotem3 gives the base with the
            // digit 3 placed just before List, and eRallaNiaPro gives the base with List alone.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "CheminMySystemDallerio1List";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "CheminMySystemDallerio2List";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "CheminMySystemDallerio3List";
            }
            else
            {
                // Unlike GetCleCheminMySystem, the base here has no leading mr, so neither name
                // can be built from the other by appending List.
                result = "CheminMySystemList";
            }
            return result;
        }

        /// <summary>
        /// The only key name here with no per-eTotem variant: every brand reads the same value.
        /// </summary>
        public static string GetCleIsAutoriserListeProjet()
        {
            // Nothing here depends on the brand. The three eTotem members, which share one
            // GetKeyMyReport path, therefore also share this one value, unlike the values named by
            // the other GetCle methods.
            string result = "IsAutoriserListeProjet";
            return result;
        }

        /// <summary>
        /// Numbered per eTotem member like the other GetCle methods; every other brand shares the
        /// plain name.
        /// </summary>
        public static string GetCleIsDiffuseList()
        {
            string result;
            // Example: eTotem2 gives the base with 2 appended; eAucun, eMyReport and every other
            // brand outside the eTotem family get the base alone. The returned text carries no
            // List suffix.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "Diffuser1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "Diffuser2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "Diffuser3";
            }
            else
            {
                result = "Diffuser";
            }
            return result;
        }

        /// <summary>
        /// Same eTotem numbering as GetCleIsDiffuseList.
        /// </summary>
        public static string GetCleIsETLList()
        {
            string result;
            // The digit is appended straight to the base with no separator. eTotem1 gives the base
            // followed by 1, and every other brand, eAucun included, gets the base alone.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "ETL1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "ETL2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "ETL3";
            }
            else
            {
                result = "ETL";
            }
            return result;
        }

        /// <summary>
        /// Same eTotem numbering; GetCleHostIPList keeps this base name and adds "List".
        /// </summary>
        public static string GetCleHostIP()
        {
            string result;
            // Example: eTotem3 gives the base followed by 3. GetCleHostIPList puts List between
            // the base and the digit, so for each brand the two names differ by that word alone.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "Host1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "Host2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "Host3";
            }
            else
            {
                result = "Host";
            }
            return result;
        }

        /// <summary>
        /// Here the digit comes after "List", unlike GetCleCheminMySystemList, which puts it
        /// before.
        /// </summary>
        public static string GetCleHostIPList()
        {
            string result;
            // Example: eTotem1 gives the base, then List, then 1. Any brand outside the eTotem
            // family gets the base and List with no digit.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "HostList1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "HostList2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "HostList3";
            }
            else
            {
                result = "HostList";
            }
            return result;
        }

        /// <summary>
        /// Same eTotem numbering as the other GetCle methods.
        /// </summary>
        public static string GetCleIP()
        {
            string result;
            // Same numbering as GetCleHostIP with a different base. Example: eTotem2 gives the
            // base followed by 2, and eIFR gives the base alone.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "AdresseIP1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "AdresseIP2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "AdresseIP3";
            }
            else
            {
                result = "AdresseIP";
            }
            return result;
        }

        /// <summary>
        /// Value name for a product's port. The product picks the base name, then the eTotem
        /// members append their digit. The three messenger products share one port name. Products
        /// without a case here, for example pServer, leave result at its default before the suffix
        /// step.
        /// </summary>
        public static string GetClePort(TProduitType aProduit)
        {
            string result = default;
            // The switch is on the parameter, not on mrProjet.QuelProduit, so a caller can ask for
            // another product's port name. pDataRun and pDataRunWin have no case here, although
            // GetGamme groups them with pData.
            switch(aProduit)
            {
                case TProduitType.pData:
                {
                    result = "PortData";
                    break;

                }
                case TProduitType.pBuilder:
                {
                    result = "PortBuilder";
                    break;

                }
                case TProduitType.pViewer:
                {
                    result = "PortViewer";
                    break;

                }
                // The three messenger products resolve to one value name and so share one stored
                // port. Giving pMessengerRun a port of its own means giving it its own literal
                // here, and GetCleTypeLogin groups the three the same way.
                case TProduitType.pMessenger:
                {
                    result = "PortMessenger";
                    break;

                }
                case TProduitType.pMessengerRun:
                {
                    result = "PortMessenger";
                    break;

                }
                case TProduitType.pMessengerRunWin:
                {
                    result = "PortMessenger";
                    break;

                }
                case TProduitType.pConsole:
                {
                    result = "PortConsole";
                    break;

                }
                // pPage has its own name. pServer, pDataRun, pDataRunWin and mPassword have none
                // and reach the suffix step with result still null.
                case TProduitType.pPage:
                {
                    result = "PortPage";
                    break;

                }
            }
            // The digits must match the other GetCle methods: eTotem1 is 1, eTotem2 is 2, eTotem3
            // is 3. Example: pViewer under eTotem2 gives "PortViewer2"; under any other brand it
            // gives "PortViewer".
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                // Concatenating a null base is legal in C# and treats null as empty. A product
                // without a case therefore yields just the digit under an eTotem member, for
                // example pServer under eTotem1 gives 1, and stays null under every other brand.
                result = result + "1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = result + "2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = result + "3";
            }
            return result;
        }

        /// <summary>
        /// Value name for a product's connection type, numbered for the eTotem members like
        /// GetClePort. pConsole has a port name but no case here. Example: pData under eTotem3
        /// gives "TypeConnexionData3".
        /// </summary>
        public static string GetCleTypeLogin(TProduitType aProduit)
        {
            string result = default;
            // As in GetClePort, the product is the parameter. The three messenger products share
            // one name, while pDataRun, pDataRunWin, pServer and pConsole have no case and leave
            // result null before the suffix step.
            switch(aProduit)
            {
                case TProduitType.pData:
                {
                    result = "TypeConnexionData";
                    break;

                }
                case TProduitType.pBuilder:
                {
                    result = "TypeConnexionBuilder";
                    break;

                }
                case TProduitType.pViewer:
                {
                    result = "TypeConnexionViewer";
                    break;

                }
                case TProduitType.pMessenger:
                {
                    result = "TypeConnexionMessenger";
                    break;

                }
                case TProduitType.pMessengerRun:
                {
                    result = "TypeConnexionMessenger";
                    break;

                }
                case TProduitType.pMessengerRunWin:
                {
                    result = "TypeConnexionMessenger";
                    break;

                }
                case TProduitType.pPage:
                {
                    result = "TypeConnexionPage";
                    break;

                }
            }
            // Same suffix rule as GetClePort. Example: pConsole under eTotem2 yields just the
            // digit 2, because the null base concatenates as empty; under any other brand it stays
            // null.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = result + "1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = result + "2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = result + "3";
            }
            return result;
        }

        /// <summary>
        /// One connection-type name for all products, unlike GetCleTypeLogin, with the same eTotem
        /// digits.
        /// </summary>
        public static string GetCleTypeLoginOld()
        {
            string result;
            // One name that does not depend on the product, so every product of a brand shares it.
            // Example: eTotem1 gives the base with 1 appended, and eAucun gets the base alone.
            if(QuelEditeur() == TEditeurType.eTotem1)
            {
                result = "TypeConnexion1";
            }
            else if(QuelEditeur() == TEditeurType.eTotem2)
            {
                result = "TypeConnexion2";
            }
            else if(QuelEditeur() == TEditeurType.eTotem3)
            {
                result = "TypeConnexion3";
            }
            else
            {
                result = "TypeConnexion";
            }
            return result;
        }

        /// <summary>
        /// Two-letter code per brand that GetEditeurDepuisCode matches against, compared
        /// case-sensitively. Codes are shared within a family, so a code alone does not identify a
        /// member. For the reverse lookup to pick one member, GetGamme has to place the sharing
        /// members on distinct levels; where their levels overlap, the lowest ordinal is returned.
        /// A new brand needs a code no other member uses, or a level set that keeps it apart.
        /// </summary>
        public static string GetCodeEditeurCleActivation(TEditeurType aEditeur)
        {
            string result;
            // The brand is a parameter here rather than the value of QuelEditeur(). That is what
            // lets GetEditeurDepuisCode try every member in turn without changing the active
            // brand.
            switch(aEditeur)
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "ro";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "ps";
                    break;

                }
                // All three eRallaNia members return one code. GetGamme places them on gLight,
                // gStandard and gAdvanced, so for any product other than mPassword a code and
                // level pair picks exactly one of them. Example: this code with gAdvanced and
                // pBuilder resolves to eRallaNiaEnt.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "ws";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "ws";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "ws";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "mg";
                    break;

                }
                // The eTotem members share one code in the same way and are kept apart by gLight,
                // gStandard and gAdvanced. Example: this code with gLight resolves to eTotem1 for
                // any product other than mPassword.
                case TEditeurType.eTotem1:
                {
                    result = "ac";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "ac";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "ac";
                    break;

                }
                // The GetGamme set of eEnseignement is empty for every product except mPassword,
                // so outside mPassword this shared code never resolves to it. With mPassword and
                // gStandard all three members that share the code pass, and the lowest ordinal
                // among them is returned.
                case TEditeurType.eEnseignement:
                {
                    result = "ro";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "al";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    // eTalsatro1 passes the gamme test at gAdvanced for data and builder products
                    // and at gStandard for viewer, messenger and page products. Its code is its
                    // own, so there is no contest between ordinals for it.
                    result = "so";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "cn";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "sy";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "ke";
                    break;

                }
                // The eIFR code is unique, so in GetEditeurDepuisCode the only question for this
                // brand is whether GetGamme lists the licence level for the product.
                case TEditeurType.eIFR:
                {
                    result = "if";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "pp";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "co";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "ck";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "ur";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "pb";
                    break;

                }
                // Every member without a case, eAucun included, gets "xx", so this method never
                // returns null.
                default:
                {
                    result = "xx";
                    break;

                }
            }
            return result;
        }

        public static string GetCopyRight()
        {
            string result;
            // Two shapes of text: a range form, which is a fixed start followed by cAnneeEnCours,
            // and a single-year form with the brand's own wording after the year. The year comes
            // entirely from mrConstante.cAnneeEnCours; nothing here reads the current date.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    // The three eTotem members build the same single-year text, joined from the
                    // prefix, the year constant and one shared wording.
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " CalvaNo & Dallerio Développement";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " CalvaNo & Dallerio Développement";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " CalvaNo & Dallerio Développement";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    // The single-year brands differ only in the wording after the year. Each is a
                    // separate literal, so a wording change for a family has to be made in each
                    // member's case.
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Dalnorel powered by MyReport";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " powered by MyReport";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " powered by MyReport";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Fenvelia powered by MyReport";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " VELVOTIA";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Syrazo-Plus";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Evrenix powered by MyReport";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " Lanlerex powered by MyReport";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " IXMEMEX powered by MyReport";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "Copyright " + mrConstante.Units.mrConstante.cAnneeEnCours + " TellaLix";
                    break;

                }
                // eAucun and any member without a case take the range form, so this method never
                // returns null.
                default:
                {
                    result = "Copyright 2001-" + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Returns 1 for any brand without its own value, eAucun included, so the result is never
        /// below 1.
        /// </summary>
        public static int GetCountConnexionBrided()
        {
            int result;
            // Two fixed exceptions, tested one after the other. Read alongside
            // GetIsConnexionBrided: eSyrazoPlus is not restricted there yet gets 2 here, while
            // eLanlerex is restricted there and gets 3.
            if(QuelEditeur() == TEditeurType.eSyrazoPlus)
            {
                result = 2;
            }
            else if(QuelEditeur() == TEditeurType.eLanlerex)
            {
                result = 3;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Maps an activation code and a licence gamme back to a brand. It tries every ordinal from
        /// eAucun up to ePeldaDex and returns the first member whose code equals aCode and whose
        /// GetGamme set contains aGamme. It returns eAucun when nothing matches. The code
        /// comparison is ordinal and case-sensitive, so "RO" does not match "ro".
        /// </summary>
        public static TEditeurType GetEditeurDepuisCode(string aCode, TGamme aGamme, TProduitType aProduit)
        {
            // Also the value returned when no member passes both tests.
            TEditeurType result = TEditeurType.eAucun;
            // A do-while, so eAucun itself is tried first. Its code is "xx" and its gamme set is
            // empty except for mPassword. It can therefore only match with aProduit mPassword and
            // code "xx", and then the result is the same eAucun that means not found.
            do
            {
                // SetOfGamme is read as a bit set indexed by TGamme ordinals: a member passes when
                // bit (1 << aGamme) is set in its set. Example: a TGamme of ordinal 2 tests mask
                // 4. The < 8 guard keeps the shift inside the byte the set is cast to; larger
                // ordinals never match. Several members share a code: "ws" for the three eRallaNia
                // members, "ac" for the three eTotem members, and "ro" for eMyReport,
                // eEnseignement and ePeldaDex. This gamme test is what separates them. Where two
                // sharing members both pass, the lower ordinal is returned, so ePeldaDex, whose sets
                // equal those of eMyReport, is never the answer for "ro".
                if((((byte)aGamme < 8) ? ((byte)GetGamme(result, aProduit) & (1 << (byte)aGamme)) : 0) != 0 && GetCodeEditeurCleActivation(result) == aCode)
                {
                    // Returning from inside the loop stops the search at the first member that
                    // passes, and aProduit matters as much as the code. Example: the eTalsatro1
                    // code with gStandard matches for pViewer, whose set there is gStandard, but
                    // not for pBuilder, whose set there is gAdvanced alone, so the pBuilder call
                    // ends with eAucun.
                    return result;
                }
                // Relies on TEditeurType being contiguous and ordered from eAucun to ePeldaDex. A
                // member placed after ePeldaDex is never tried.
                result++;
            }
            while(result <= TEditeurType.ePeldaDex);
            // Reached only when no ordinal passed; the loop variable has gone one past ePeldaDex.
            result = TEditeurType.eAucun;
            // A null or empty aCode never equals a member's code, since
            // GetCodeEditeurCleActivation always returns a two-letter text, so such a call always
            // ends here with eAucun.
            return result;
        }

        /// <summary>
        /// Licence levels in which a brand is sold for a product, as a SetOfGamme. Brands sold at
        /// one fixed level return that level whatever the product, one level per variant. For the
        /// eRallaNia members these are gLight, gStandard and gAdvanced, and the same holds for the
        /// eTotem members. This is what lets GetEditeurDepuisCode tell apart variants that share an
        /// activation code. eZalneren, eBrideZa, eEnseignement, eAucun and any member without a case
        /// get the empty set, so they pass no gamme test except through mPassword.
        /// </summary>
        public static SetOfGamme GetGamme(TEditeurType aEditeur, TProduitType aProduit)
        {
            // default(SetOfGamme) is the empty set, the value that makes every bit test in
            // GetEditeurDepuisCode fail. Every branch below assigns result explicitly.
            SetOfGamme result = default;
            // mPassword is tested before the brand, so it yields gStandard for every member,
            // eAucun included. In GetEditeurDepuisCode this means that with mPassword and
            // gStandard only the code decides, and the lowest sharing ordinal wins.
            if(aProduit == TProduitType.mPassword)
            {
                result = SetOfGamme.gStandard;
            }
            else
            {
                // Reached for every product other than mPassword. Three patterns follow: a table
                // that depends on the product for the main group and for eTalsatro1 and eIFR, one
                // fixed level for each eRallaNia and eTotem member, and the empty set for the
                // rest.
                switch(aEditeur)
                {
                    case TEditeurType.eMyReport:
                    case TEditeurType.eDalnorel:
                    case TEditeurType.eComet:
                    case TEditeurType.eSynaps:
                    case TEditeurType.eFenvelia:
                    case TEditeurType.eSyrazoPlus:
                    case TEditeurType.eEvrenix:
                    case TEditeurType.eLanlerex:
                    case TEditeurType.eIxmemex:
                    case TEditeurType.eTellaLix:
                    case TEditeurType.ePeldaDex:
                    {
                        // In this group the data and builder products cover two levels, while the
                        // viewer, messenger and page products cover only gStandard. Any product
                        // without a case here, such as pServer or pConsole, gets the empty set.
                        switch(aProduit)
                        {
                            default:
                            {
                                result = default(SetOfGamme);
                                break;

                            }
                            case TProduitType.pData:
                            case TProduitType.pDataRun:
                            case TProduitType.pDataRunWin:
                            {
                                // Two levels at once. Example: eComet with pData and a gStandard
                                // or gAdvanced level resolves back to eComet in
                                // GetEditeurDepuisCode, while gLight does not.
                                result = SetOfGamme.gStandard | SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pBuilder:
                            {
                                result = SetOfGamme.gStandard | SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pViewer:
                            {
                                // The viewer is offered only at gStandard, so in this group a
                                // viewer licence at gAdvanced finds no matching brand; the
                                // builder, by contrast, matches at both levels.
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pMessenger:
                            case TProduitType.pMessengerRun:
                            case TProduitType.pMessengerRunWin:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pPage:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                        }
                        break;

                    }
                    // eZalneren gets the empty set, so GetEditeurDepuisCode can return it only
                    // when the product is mPassword. Its activation code is its own, so with
                    // mPassword and gStandard it is found.
                    case TEditeurType.eZalneren:
                    {
                        result = default(SetOfGamme);
                        break;

                    }
                    // A fixed level for eRallaNiaStd whatever the product. Together with gStandard
                    // for eRallaNiaPro and gAdvanced for eRallaNiaEnt, this gives each member that
                    // shares the code one bit of its own.
                    case TEditeurType.eRallaNiaStd:
                    {
                        result = SetOfGamme.gLight;
                        break;

                    }
                    case TEditeurType.eRallaNiaPro:
                    {
                        result = SetOfGamme.gStandard;
                        break;

                    }
                    case TEditeurType.eRallaNiaEnt:
                    {
                        result = SetOfGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eBrideZa:
                    {
                        result = default(SetOfGamme);
                        break;

                    }
                    // The same fixed-level scheme for the eTotem members. Example: the shared
                    // eTotem code with gAdvanced resolves to eTotem3 for any product other than
                    // mPassword.
                    case TEditeurType.eTotem1:
                    {
                        result = SetOfGamme.gLight;
                        break;

                    }
                    case TEditeurType.eTotem2:
                    {
                        result = SetOfGamme.gStandard;
                        break;

                    }
                    case TEditeurType.eTotem3:
                    {
                        result = SetOfGamme.gAdvanced;
                        break;

                    }
                    // eEnseignement gets the empty set even though it shares a code with
                    // eMyReport. Outside mPassword that code can therefore only resolve to
                    // eMyReport, when the level is in eMyReport's set, or to eAucun.
                    case TEditeurType.eEnseignement:
                    {
                        result = default(SetOfGamme);
                        break;

                    }
                    case TEditeurType.eTalsatro1:
                    {
                        // Same product split as the first group, except that the data and builder
                        // products get gAdvanced alone instead of gStandard with gAdvanced.
                        switch(aProduit)
                        {
                            default:
                            {
                                result = default(SetOfGamme);
                                break;

                            }
                            case TProduitType.pData:
                            case TProduitType.pDataRun:
                            case TProduitType.pDataRunWin:
                            {
                                result = SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pBuilder:
                            {
                                result = SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pViewer:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pMessenger:
                            case TProduitType.pMessengerRun:
                            case TProduitType.pMessengerRunWin:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pPage:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                        }
                        break;

                    }
                    case TEditeurType.eIFR:
                    {
                        // Same table as eTalsatro1; keep the two in step if either changes.
                        switch(aProduit)
                        {
                            default:
                            {
                                result = default(SetOfGamme);
                                break;

                            }
                            case TProduitType.pData:
                            case TProduitType.pDataRun:
                            case TProduitType.pDataRunWin:
                            {
                                result = SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pBuilder:
                            {
                                result = SetOfGamme.gAdvanced;
                                break;

                            }
                            case TProduitType.pViewer:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pMessenger:
                            case TProduitType.pMessengerRun:
                            case TProduitType.pMessengerRunWin:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                            case TProduitType.pPage:
                            {
                                result = SetOfGamme.gStandard;
                                break;

                            }
                        }
                        break;

                    }
                    default:
                    {
                        // Reached by eAucun and by any member not listed above; the result is the
                        // same empty set that eZalneren gets.
                        result = default(SetOfGamme);
                        break;

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only eZalneren, eIFR, eLanlerex and eTellaLix hide it. eSynaps has no case and, like
        /// eAucun, takes the default true.
        /// </summary>
        public static bool GetIsAfficherFAQ()
        {
            bool result;
            // The answer depends on the brand only, not on the product or the licence. No member
            // of the eRallaNia or eTotem families hides the FAQ.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = true;
                    break;

                }
                // eZalneren is the only brand that is off here and also off in
                // GetIsAfficherImageFond.
                case TEditeurType.eZalneren:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = true;
                    break;

                }
                // eIFR, eLanlerex and eTellaLix are the other three brands that hide the FAQ, each
                // through a fixed false with no licence test.
                case TEditeurType.eIFR:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = false;
                    break;

                }
                default:
                {
                    // eSynaps and eAucun land here and show the FAQ. Hiding it for eSynaps needs a
                    // case of its own, since this default is shared.
                    result = true;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// eZalneren alone turns it off; the answer is also true when no brand is set.
        /// </summary>
        public static bool GetIsAfficherImageFond()
        {
            bool result;
            // A single comparison, so any brand added to TEditeurType shows the image unless this
            // test is widened.
            if(QuelEditeur() == TEditeurType.eZalneren)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// False for eZalneren, eBrideZa, eTotem1, eEnseignement, eTalsatro1 and eTellaLix. eTotem1
        /// differs here from the other two eTotem members. eSynaps has no case and, like eAucun,
        /// takes the default true.
        /// </summary>
        public static bool GetIsAvecEvaluation()
        {
            bool result;
            // Brand only, with no product or licence test. The false cases overlap with
            // GetIsAvecLogin: eBrideZa and eTotem1 are false in both methods.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = false;
                    break;

                }
                // eTotem1 is also the gLight member in GetGamme and the one eTotem member without
                // a login in GetIsAvecLogin.
                case TEditeurType.eTotem1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = true;
                    break;

                }
                // eTellaLix has no evaluation here but still asks for a login in GetIsAvecLogin.
                case TEditeurType.eTellaLix:
                {
                    result = false;
                    break;

                }
                default:
                {
                    // Reached by eSynaps, which has no case, and by eAucun.
                    result = true;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// aIsProjetSeul matters only for eZalneren, which skips the login when it is true. eBrideZa
        /// and eTotem1 never ask for one. Every other brand always asks, eAucun included.
        /// </summary>
        public static bool GetIsAvecLogin(bool aIsProjetSeul)
        {
            bool result;
            // Only eZalneren looks at aIsProjetSeul; for every other brand the parameter is
            // ignored.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    // Example: aIsProjetSeul true gives false, so no login is asked; false gives
                    // true.
                    result = !aIsProjetSeul;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                // eBrideZa never asks for a login, whatever aIsProjetSeul holds.
                case TEditeurType.eBrideZa:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = true;
                    break;

                }
                default:
                {
                    result = true;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Three kinds of answer. Some brands depend on the licence and are true only when
        /// VerrouEC.Gamme is gAdvanced. Some are always true, and eTalsatro1 alone is always false.
        /// eAucun takes the default true, without looking at the licence.
        /// </summary>
        public static bool GetIsAS400Autorise()
        {
            bool result;
            // Three kinds of case: a test on mrVerrou.VerrouEC.Gamme, a fixed true and a fixed
            // false. The licence is read at call time, so the answer follows the level VerrouEC
            // holds when the getter runs.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // Example: eMyReport with a gStandard licence gives false, and with gAdvanced
                    // gives true; gLight also gives false.
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                // eZalneren, the eTotem and eRallaNia members and eIFR get a fixed true without
                // looking at the licence.
                case TEditeurType.eZalneren:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                default:
                {
                    result = true;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// False for eRallaNiaStd, eTotem1, eTotem2 and eLanlerex, and true for every other brand and
        /// for eAucun. Within each family the answer follows the GetGamme level: only the lowest
        /// eRallaNia member and the two lower eTotem members are refused.
        /// </summary>
        public static bool GetIsConnexionFichierAutorise()
        {
            bool result;
            // Brand only, with the licence never consulted, unlike GetIsConnexionBrided, whose
            // default reads VerrouEC.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = true;
                    break;

                }
                // eLanlerex is the only brand outside the two families that is refused here. It is
                // also restricted in GetIsConnexionBrided and has the highest
                // GetCountConnexionBrided value.
                case TEditeurType.eLanlerex:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = true;
                    break;

                }
                default:
                {
                    result = true;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Fixed answers for the brands listed. The brands without a case, and eAucun, follow the
        /// licence instead: they count as restricted unless VerrouEC.Gamme is gAdvanced. Those
        /// brands are eMyReport, ePeldaDex, eDalnorel, eComet, eSynaps and eFenvelia. The licence
        /// sense here is the reverse of the gAdvanced tests in the other getters.
        /// </summary>
        public static bool GetIsConnexionBrided()
        {
            bool result;
            switch(QuelEditeur())
            {
                case TEditeurType.eZalneren:
                {
                    result = true;
                    break;

                }
                // The eRallaNia members are never restricted here, eRallaNiaStd included, even
                // though GetIsConnexionFichierAutorise refuses eRallaNiaStd.
                case TEditeurType.eRallaNiaStd:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = false;
                    break;

                }
                // eTotem1 and eTotem2 are restricted while eTotem3 is not. The same two members
                // are refused in GetIsConnexionFichierAutorise, so for this family the two getters
                // agree.
                case TEditeurType.eTotem1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = false;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = true;
                    break;

                }
                // eIxmemex and eTellaLix are restricted whatever the licence, unlike the brands in
                // the default branch, which stop being restricted at gAdvanced.
                case TEditeurType.eIxmemex:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = true;
                    break;

                }
                default:
                {
                    // Any level other than gAdvanced counts as restricted.
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme != TGamme.gAdvanced;
                    // Example: eComet with gAdvanced is not restricted; with gStandard or gLight
                    // it is.
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Same table as GetIsOptionReportAutorise; keep the two in step. Among brands, only eAucun
        /// reaches the refusing default.
        /// </summary>
        public static bool GetIsOptionChampReportAutorise()
        {
            bool result;
            // Tested before the brand, so the page product is allowed under every brand, even with
            // no brand set.
            if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
            {
                result = true;
            }
            else
            {
                switch(QuelEditeur())
                {
                    case TEditeurType.eMyReport:
                    case TEditeurType.ePeldaDex:
                    {
                        // Example: eMyReport with gAdvanced allows the option, with gStandard or
                        // gLight it refuses. This brand table matches GetIsSansChargementAutorise
                        // case for case; only the pPage test above differs.
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    // The brands with a fixed true here, eZalneren, the eRallaNia and eTotem
                    // members, eTalsatro1 and eIFR, never read the licence.
                    case TEditeurType.eZalneren:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaStd:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaPro:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaEnt:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eBrideZa:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTotem1:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eTotem2:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eTotem3:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eEnseignement:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eDalnorel:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTalsatro1:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eComet:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eSynaps:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eFenvelia:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eIFR:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eSyrazoPlus:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eEvrenix:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eLanlerex:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eIxmemex:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTellaLix:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    default:
                    {
                        // Only eAucun, or a member without a case, reaches this branch and is
                        // refused, although the default of GetIsAS400Autorise allows the same
                        // brand.
                        result = false;
                        break;

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same rules as GetIsOptionChampReportAutorise.
        /// </summary>
        public static bool GetIsOptionReportAutorise()
        {
            bool result;
            // Tested before the brand, as in GetIsOptionChampReportAutorise.
            if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
            {
                result = true;
            }
            else
            {
                // Every case mirrors GetIsOptionChampReportAutorise; changing a brand in one
                // switch without the other makes the two options disagree for that brand.
                switch(QuelEditeur())
                {
                    case TEditeurType.eMyReport:
                    case TEditeurType.ePeldaDex:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eZalneren:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaStd:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaPro:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eRallaNiaEnt:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eBrideZa:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTotem1:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eTotem2:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eTotem3:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eEnseignement:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eDalnorel:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTalsatro1:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eComet:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eSynaps:
                    {
                        // Example: eSynaps with gAdvanced returns true; with any other level it
                        // returns false.
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eFenvelia:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eIFR:
                    {
                        result = true;
                        break;

                    }
                    case TEditeurType.eSyrazoPlus:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eEvrenix:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eLanlerex:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eIxmemex:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    case TEditeurType.eTellaLix:
                    {
                        result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                        break;

                    }
                    default:
                    {
                        result = false;
                        break;

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only these three members have the page product. ePeldaDex is not among them, although it
        /// follows eMyReport almost everywhere else.
        /// </summary>
        public static bool GetIsPossedePage()
        {
            // Read once into a local, so all three comparisons see one value.
            TEditeurType editeur = QuelEditeur();
            // eTotem3 and eIFR are also the brands with a page name of their own in GetNomPage.
            // eTotem1 and eTotem2 get the eTotem page name there, even though this getter answers
            // false for them.
            bool result = editeur == TEditeurType.eMyReport || editeur == TEditeurType.eTotem3 || editeur == TEditeurType.eIFR;
            return result;
        }

        /// <summary>
        /// Always true for eZalneren, the eRallaNia and eTotem members, eTalsatro1 and eIFR.
        /// Every other brand depends on the licence and is true only at gAdvanced. With no brand
        /// set the answer is false.
        /// </summary>
        public static bool GetIsSansChargementAutorise()
        {
            bool result;
            // The brand table is identical to GetIsOptionChampReportAutorise, but without the
            // pPage shortcut, so the page product gets no exemption here.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // Example: ePeldaDex with gAdvanced gives true and with gStandard gives false.
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = true;
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = mrVerrou.Units.mrVerrou.VerrouEC.Gamme == TGamme.gAdvanced;
                    break;

                }
                default:
                {
                    // eAucun is refused, as in the two option getters.
                    result = false;
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Settings key path for the brand, relative to a registry root chosen by the caller; it
        /// always starts with "Software\". The three eRallaNia members share one path, and so do the
        /// three eTotem members. The eTotem members are kept apart only by the numbered value names
        /// from the GetCle methods; the eRallaNia members share those names too.
        /// </summary>
        public static string GetKeyMyReport()
        {
            string result;
            // eMyReport and ePeldaDex have no case and take the default path, as they do in
            // GetIsConnexionBrided and the two GetPrefixe switches.
            switch(QuelEditeur())
            {
                case TEditeurType.eZalneren:
                {
                    result = "Software\\Zalneren\\Rapports\\Outils";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "Software\\RallaNia\\Décisionnel";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "Software\\RallaNia\\Décisionnel";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "Software\\RallaNia\\Décisionnel";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "Software\\DorbeVex\\MgReport5";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "Software\\CalvaNo\\TotemReport";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "Software\\CalvaNo\\TotemReport";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "Software\\CalvaNo\\TotemReport";
                    break;

                }
                // The eEnseignement case repeats the default path, so it shares its settings key
                // with eMyReport and ePeldaDex. None of the GetCle methods number value names for
                // these brands, so their stored values coincide.
                case TEditeurType.eEnseignement:
                {
                    result = "Software\\CalvaNo\\MyReport5";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    // The eDalnorel path follows a layout unlike the others, with upper-case final
                    // segments; registry key names match without regard to case.
                    result = "Software\\VB and VBA Program Settings\\DALNOREL\\ALTIREPORT";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Software\\Talsatro1\\CalvaNo\\MyReport5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "Software\\BrareMex\\CometReport";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    // The eSynaps key has a leading segment that its install folder lacks and no
                    // space in its last segment; the two are built from separate literals.
                    result = "Software\\Fennorio\\VPME\\VisionReporting";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Software\\CalvaNo\\EcoMyReport5";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "Software\\DalvaTor\\IBIS";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Software\\SyrazoPlus\\Synoptic-BI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Software\\Evrenix Solutions\\Evrenix Report";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Software\\CalvaNo\\MyReport_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Software\\Ixmemex\\Helios";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "Software\\TellaLix\\PBCReport";
                    break;

                }
                // eMyReport, ePeldaDex and eAucun all reach this shared path.
                default:
                {
                    result = "Software\\CalvaNo\\MyReport5";
                    break;

                }
            }
            // The console product gets a hive name in front of the path. S-1-5-20 is the
            // well-known SID of the Windows network service account, and .DEFAULT is the
            // default-user hive; both are subkeys of HKEY_USERS. The prefixed path is therefore a
            // path below HKEY_USERS, not below a user's own root. Other products get the path
            // unprefixed.
            if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pConsole)
            {
                if(mrCommun.Units.mrCommun.GetIsNetworkService())
                {
                    // Example: eComet with pConsole, when GetIsNetworkService() is true, gives the
                    // SID segment, a backslash and then the eComet path; when it is false, the
                    // default-user segment takes its place.
                    result = "S-1-5-20\\" + result;
                }
                else
                {
                    result = ".DEFAULT\\" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Short brand letters. They are empty for eAucun, eMyReport, ePeldaDex and eEnseignement, so
        /// those four cannot be told apart by this value. These letters are not the activation
        /// codes: eTalsatro1, for one, has different letters here and in
        /// GetCodeEditeurCleActivation.
        /// </summary>
        public static string GetLettreEditeur()
        {
            string result = default;
            // No default case. A member without a case keeps null, whereas eAucun has an explicit
            // case and gets an empty string, so null here means an unlisted member, not a missing
            // brand.
            switch(QuelEditeur())
            {
                case TEditeurType.eAucun:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "P";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    // Each eRallaNia member has letters of its own, unlike
                    // GetCodeEditeurCleActivation, where the three share one code, so these
                    // letters tell the members apart on their own.
                    result = "WS";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WP";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WE";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MG";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    // Likewise the eTotem members get distinct letters, ending in their number.
                    result = "T1";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T2";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T3";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AL";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "S1";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CN";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "SY";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "KE";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IF";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "PP";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "CO";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "CK";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "UR";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PB";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Builder label with no product check, unlike GetNomMenu. eAucun leaves the result null.
        /// </summary>
        public static string GetMenuBuilder()
        {
            string result = default;
            // Reads only the brand; mrProjet.QuelProduit plays no part, so a viewer process gets
            // the builder label too.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport Builder";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Gestionnaire";
                    break;

                }
                // All three eRallaNia members share one label, whereas GetNomMenu adds the
                // member's level for eRallaNiaPro and eRallaNiaEnt.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WS Builder";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WS Builder";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WS Builder";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgBuilder";
                    break;

                }
                // The eTotem members also share one label here, while GetNomMenu appends Plus or
                // Integrale for the two higher members.
                case TEditeurType.eTotem1:
                {
                    result = "Totem Builder";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "Totem Builder";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "Totem Builder";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport Builder";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport Architecte";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Editeur de requêtes";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport Builder";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "Vision Builder";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Eco Builder";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Builder";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic-BI Builder";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Builder";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Builder for Sage Act!";
                    break;

                }
                // The eIxmemex label is spelled with an accented letter that the GetNomMenu
                // caption for the same brand lacks, so the two texts do not compare equal.
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Builder";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "Builder";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Name of the stored value holding the executable folder. All eRallaNia members share one
        /// name, all eTotem members another, and most other brands share the plain name. eAucun
        /// leaves the result null.
        /// </summary>
        public static string GetNomCheminExe()
        {
            string result = default;
            // The value name depends on the brand only. Brands that share both a name and a
            // GetKeyMyReport path, such as eMyReport, ePeldaDex and eEnseignement, address one
            // stored folder.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "mrCheminExeZalneren";
                    break;

                }
                // One name for all three eRallaNia members, who also share one GetKeyMyReport path
                // and one default folder, so they address a single stored folder.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "mrCheminExeRallaNia";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "mrCheminExeRallaNia";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "mrCheminExeRallaNia";
                    break;

                }
                // eBrideZa uses the plain name, but under its own GetKeyMyReport path, so its
                // stored folder is separate from the one for eMyReport.
                case TEditeurType.eBrideZa:
                {
                    result = "mrCheminExe";
                    break;

                }
                // The eTotem members share one name and one key path, so unlike
                // GetCleCheminMySystem there is no value per member here.
                case TEditeurType.eTotem1:
                {
                    result = "mrCheminExeDallerio";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "mrCheminExeDallerio";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "mrCheminExeDallerio";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "mrCheminExe";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "mrCheminExe";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Display name of a licence level, in three schemes. The eRallaNia members use short level
        /// words, the eTotem members name only gAdvanced, and every other brand uses the
        /// mrConstante occurrence constants. A TGamme outside the three levels leaves the result
        /// null.
        /// </summary>
        public static string GetNomGamme(TGamme aGamme)
        {
            string result = default;
            // Read once for the eRallaNia range test; the else branch reads QuelEditeur() again
            // into a second local.
            TEditeurType editeur = QuelEditeur();
            // This range test relies on the eRallaNia members being contiguous from eRallaNiaStd to
            // eRallaNiaEnt in TEditeurType. A member inserted between them would fall into this
            // branch.
            if(editeur >= TEditeurType.eRallaNiaStd && editeur <= TEditeurType.eRallaNiaEnt)
            {
                // The word follows aGamme, not the active member; the member only picks the
                // family. Example: with eRallaNiaEnt active and aGamme gLight, the result is the
                // word for the Std level.
                switch(aGamme)
                {
                    case TGamme.gLight:
                    {
                        result = "Std";
                        break;

                    }
                    case TGamme.gStandard:
                    {
                        result = "Pro";
                        break;

                    }
                    case TGamme.gAdvanced:
                    {
                        result = "Ent";
                        break;

                    }
                }
            }
            else
            {
                TEditeurType editeurTotem = QuelEditeur();
                // Same reliance on eTotem1 to eTotem3 being contiguous.
                if(editeurTotem >= TEditeurType.eTotem1 && editeurTotem <= TEditeurType.eTotem3)
                {
                    // Example: eTotem1 with gAdvanced still returns the word for the top level,
                    // although GetGamme places eTotem1 on gLight.
                    switch(aGamme)
                    {
                        case TGamme.gLight:
                        {
                            // gLight and gStandard give an empty name for the eTotem members, so
                            // only the top level shows a word.
                            result = "";
                            break;

                        }
                        case TGamme.gStandard:
                        {
                            result = "";
                            break;

                        }
                        case TGamme.gAdvanced:
                        {
                            result = "Intégrale";
                            break;

                        }
                    }
                }
                else
                {
                    // The values come from mrConstante at call time, so renaming a level there
                    // changes the name for every brand outside the two families at once.
                    switch(aGamme)
                    {
                        case TGamme.gLight:
                        {
                            // Every brand outside the two families, eAucun included, uses the
                            // shared constants.
                            result = mrConstante.Units.mrConstante.cOccurenceLight;
                            break;

                        }
                        case TGamme.gStandard:
                        {
                            result = mrConstante.Units.mrConstante.cOccurenceStandard;
                            break;

                        }
                        case TGamme.gAdvanced:
                        {
                            result = mrConstante.Units.mrConstante.cOccurenceAdvanced;
                            break;

                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Family name of the product for the brand; the eRallaNia names carry the year constant.
        /// eAucun leaves the result null.
        /// </summary>
        public static string GetNomMyReport()
        {
            string result = default;
            // Brand only. The eRallaNia names carry cAnneeEnCours, while their executable names
            // and settings path do not, so a change of that constant alters display text without
            // touching paths or keys.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Dalvevik";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport";
                    break;

                }
                // The eTotem members share one family name; the variant shows instead in the
                // titles, menu captions and executable names.
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Analyse et Reporting";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Eco Report";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Evrenix Report";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCReport";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// For the tableur types other than tWeb, only tOpenOffice changes the name, and only for
        /// the brands that test it; the eTotem members and most partner brands ignore aTableur.
        /// eAucun leaves the result null.
        /// </summary>
        public static string GetNomBuilder(TTableurType aTableur)
        {
            string result = default;
            // Tested before the brand, so tWeb returns the page name even with no brand set.
            if(aTableur == TTableurType.tWeb)
            {
                result = GetNomPage();
            }
            else
            {
                switch(QuelEditeur())
                {
                    // With no brand the result stays null.
                    case TEditeurType.eAucun:
                        break;
                    case TEditeurType.eMyReport:
                    case TEditeurType.ePeldaDex:
                    {
                        // Only tOpenOffice adds the suffix; any other value except tWeb gives the
                        // plain name. InitialiserNomProduitBuilder tests tExcel instead, so a
                        // tableur value that is neither gets the plain name here and the OOo title
                        // there.
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "MyReport Builder OpenOffice.org";
                        }
                        else
                        {
                            result = "MyReport Builder";
                        }
                        break;

                    }
                    case TEditeurType.eZalneren:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "Gestionnaire OpenOffice.org";
                        }
                        else
                        {
                            result = "Gestionnaire";
                        }
                        break;

                    }
                    // The eRallaNia names carry cAnneeEnCours before the suffix, so the
                    // tOpenOffice form is the plain form with the suffix added after the year.
                    case TEditeurType.eRallaNiaStd:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                        }
                        else
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours;
                        }
                        break;

                    }
                    case TEditeurType.eRallaNiaPro:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                        }
                        else
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours;
                        }
                        break;

                    }
                    case TEditeurType.eRallaNiaEnt:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                        }
                        else
                        {
                            result = "RallaNia Décisionnel Builder " + mrConstante.Units.mrConstante.cAnneeEnCours;
                        }
                        break;

                    }
                    case TEditeurType.eBrideZa:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "MgReport Builder OpenOffice.org";
                        }
                        else
                        {
                            result = "MgReport Builder";
                        }
                        break;

                    }
                    // The eTotem members ignore aTableur and share one name.
                    case TEditeurType.eTotem1:
                    {
                        result = "T.O.T.E.M report builder";
                        break;

                    }
                    case TEditeurType.eTotem2:
                    {
                        result = "T.O.T.E.M report builder";
                        break;

                    }
                    case TEditeurType.eTotem3:
                    {
                        result = "T.O.T.E.M report builder";
                        break;

                    }
                    case TEditeurType.eEnseignement:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "MyReport Builder OpenOffice.org";
                        }
                        else
                        {
                            result = "MyReport Builder";
                        }
                        break;

                    }
                    case TEditeurType.eDalnorel:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "AltiReport Architecte OpenOffice.org";
                        }
                        else
                        {
                            result = "AltiReport Architecte";
                        }
                        break;

                    }
                    case TEditeurType.eTalsatro1:
                    {
                        if(aTableur == TTableurType.tOpenOffice)
                        {
                            result = "Editeur de requêtes OpenOffice.org";
                        }
                        else
                        {
                            result = "Editeur de requêtes";
                        }
                        break;

                    }
                    // The brands from eComet down ignore aTableur: tOpenOffice and tExcel give the
                    // same name.
                    case TEditeurType.eComet:
                    {
                        result = "CometReport Builder";
                        break;

                    }
                    case TEditeurType.eSynaps:
                    {
                        result = "VisionReporting Builder";
                        break;

                    }
                    case TEditeurType.eFenvelia:
                    {
                        result = "Eco Builder";
                        break;

                    }
                    case TEditeurType.eIFR:
                    {
                        result = "IBIS Builder";
                        break;

                    }
                    case TEditeurType.eSyrazoPlus:
                    {
                        result = "Synoptic - BI (Builder)";
                        break;

                    }
                    case TEditeurType.eEvrenix:
                    {
                        result = "EvrenixReport Builder";
                        break;

                    }
                    case TEditeurType.eLanlerex:
                    {
                        result = "Builder for Sage Act!";
                        break;

                    }
                    case TEditeurType.eIxmemex:
                    {
                        result = "Hélios Builder";
                        break;

                    }
                    case TEditeurType.eTellaLix:
                    {
                        result = "PBCReport Builder";
                        break;

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Executable base name without extension. Only some brands have a separate tOpenOffice
        /// executable, and any other tableur value, tWeb included, gets the plain one. The eTotem
        /// members have one executable per variant and ignore aTableur. eAucun leaves the result
        /// null.
        /// </summary>
        public static string GetNomBuilderExe(TTableurType aTableur)
        {
            string result = default;
            // Unlike GetNomBuilder, tWeb is not tested first, so a web tableur still gets a
            // builder executable name, the plain one for the brands that test tOpenOffice.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "BuilderOOo5";
                    }
                    else
                    {
                        result = "Builder5";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "GestionnaireOOo";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderStdOOo";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderProOOo";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "WSBuilderEntOOo";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MgBuilderOOo5";
                    }
                    else
                    {
                        result = "MgBuilder5";
                    }
                    break;

                }
                // The eTotem executables differ only in their final digit, which follows the
                // member order, and aTableur is ignored.
                case TEditeurType.eTotem1:
                {
                    result = "TotemBuilder51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemBuilder52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemBuilder53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "EnsBuilderOOo5";
                    }
                    else
                    {
                        result = "EnsBuilder5";
                    }
                    break;

                }
                // eDalnorel has one executable for every tableur, though GetNomBuilder and
                // InitialiserNomProduitBuilder give it two display names.
                case TEditeurType.eDalnorel:
                {
                    result = "Architecte5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1Builder5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometBuilder5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionBuilder5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "EcoBuilder";
                    break;

                }
                // Several brands below use an underscore or a hyphen rather than a trailing digit,
                // so no single pattern builds these names; each is a literal.
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Builder";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Builder-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportBuilder";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Builder_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HBuilder";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCBuilder";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// The eTotem members and eIFR have their own name. Every other member, eAucun
        /// included, shares the default, so the result is never null. The range test relies on the
        /// eTotem members being contiguous.
        /// </summary>
        public static string GetNomCenter()
        {
            string result;
            // Read once into a local for both tests.
            TEditeurType editeur = QuelEditeur();
            if(editeur >= TEditeurType.eTotem1 && editeur <= TEditeurType.eTotem3)
            {
                result = "Totem Report Center";
            }
            else if(editeur == TEditeurType.eIFR)
            {
                result = "IBIS Center";
            }
            else
            {
                result = "MyReport Center";
            }
            return result;
        }

        /// <summary>
        /// The same localized resource string for every brand; it does not read QuelEditeur().
        /// </summary>
        public static string GetNomConsole()
        {
            // GetNomProduit routes pConsole here, so the console name is the same under every
            // brand, including eAucun, where most product names are null.
            string result = mrResourceString.Units.mrResourceString.rs_ConsoleAdministration;
            return result;
        }

        /// <summary>
        /// Display name of the data product. It is empty for eTalsatro1, eFenvelia and eTellaLix and
        /// null for eAucun, so "no such product" and "no brand" give different results.
        /// </summary>
        public static string GetNomData()
        {
            string result = default;
            // Brand only; aTableur and mrProjet.QuelProduit play no part, which is why
            // GetNomProduit passes nothing for pData.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport Data";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Données";
                    break;

                }
                // The three eRallaNia members share one name carrying cAnneeEnCours, while
                // InitialiserNomProduitData gives each of them a different title.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel Data " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel Data " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel Data " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport Data";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report data";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report data";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report data";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport Data";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport Conception";
                    break;

                }
                // An empty string, not null, for eTalsatro1. GetNomDataExe and
                // InitialiserNomProduitData use empty values for the same three brands.
                case TEditeurType.eTalsatro1:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport Data";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting Data";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Data";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (Data)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Data";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport Data for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Data";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Empty for exactly the brands where GetNomData is empty; keep the two tables in step.
        /// eAucun leaves the result null.
        /// </summary>
        public static string GetNomDataExe()
        {
            string result = default;
            // Brand only. Each eRallaNia and eTotem member has its own executable, unlike
            // GetNomData, where each family shares one name.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "Data5";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Donnees";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSDataStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSDataPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSDataEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgData5";
                    break;

                }
                // The eTotem names end in two digits, the last following the member order, the
                // same scheme as the other eTotem executables.
                case TEditeurType.eTotem1:
                {
                    result = "TotemData51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemData52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemData53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "EnsData5";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Conception5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometData5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionData5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Data";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Data-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportData";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Data_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HData";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// No brand has an empty name here, unlike GetNomData. eAucun leaves the result null.
        /// </summary>
        public static string GetNomDatarun()
        {
            string result = default;
            // Brand only. eZalneren and eTalsatro1 return the same text here as in
            // GetNomDatarunWin, so for them the two run products share one display name.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport Datarun";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Rafraichissement des données";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel Datarun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel Datarun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel Datarun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport Datarun";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report datarun";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report datarun";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report datarun";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport Datarun";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport Chargeur";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Extractions de données";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport Datarun";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting Datarun";
                    break;

                }
                // The eFenvelia display name is the same text as its GetNomDatarunExe base name.
                case TEditeurType.eFenvelia:
                {
                    result = "Ecorun";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Datarun";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (Datarun)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Datarun";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport Datarun for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Datarun";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCReport Datarun";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// The eTotem members have one executable per variant. eAucun leaves the result null.
        /// </summary>
        public static string GetNomDatarunExe()
        {
            string result = default;
            // Brand only, with no tableur variant. eZalneren and eLanlerex return the same base
            // name here as in GetNomDatarunWinExe, so for them both run products map to one
            // executable name.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "Datarun5";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "RafraichissementDonnees";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSDatarunStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSDatarunPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSDatarunEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgDatarun5";
                    break;

                }
                // eTotem names numbered by member, as in GetNomDataExe.
                case TEditeurType.eTotem1:
                {
                    result = "TotemDatarun51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemDatarun52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemDatarun53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "EnsDatarun5";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Chargeur5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1Datarun5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometDatarun5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionDatarun5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Ecorun";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Datarun";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Datarun-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportDatarun";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Datarunwin_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HDatarun";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCDatarun";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Window-run counterpart of GetNomDatarun. eAucun leaves the result null.
        /// </summary>
        public static string GetNomDatarunWin()
        {
            string result = default;
            // Brand only. For eFenvelia the text equals its GetNomDatarunWinExe base name, just as
            // GetNomDatarun does for the run product.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport DatarunWin";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Rafraichissement des données";
                    break;

                }
                // One name for all three eRallaNia members, again with cAnneeEnCours, while
                // InitialiserNomProduitDataRunWin gives each member its own title.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel DatarunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel DatarunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel DatarunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport DatarunWin";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report datarunwin";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report datarunwin";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report datarunwin";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport DatarunWin";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport ChargeurWin";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Extractions de données";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport DatarunWin";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting DatarunWin";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Ecorunwin";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Datarunwin";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (DatarunWin)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport DatarunWin";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport DatarunWin for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios DatarunWin";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCReport DatarunWin";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// The eTotem members have one executable per variant. eAucun leaves the result null.
        /// </summary>
        public static string GetNomDatarunWinExe()
        {
            string result = default;
            // Brand only; each eRallaNia and eTotem member has its own executable, as in
            // GetNomDatarunExe.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "DatarunWin5";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "RafraichissementDonnees";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSDatarunWinStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSDatarunWinPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSDatarunWinEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgDatarunWin5";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "TotemDatarunwin51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemDatarunwin52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemDatarunwin53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "EnsDatarunWin5";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "ChargeurWin5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1DatarunWin5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometDatarunWin5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionDatarunWin5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Ecorunwin";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Datarunwin";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Datarunwin-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportDataRunWin";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Datarunwin_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HDatarunWin";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCDatarunWin";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Gives a library name only for eMyReport, ePeldaDex and eEnseignement, and only when
        /// mrProjet.QuelProduit is pBuilder or pViewer. Every other case returns null.
        /// </summary>
        public static string GetNomLibrairieOOo()
        {
            string result = default;
            // Read once for the first test; the else-if calls QuelEditeur() again, which returns
            // the same field value.
            TEditeurType editeur = QuelEditeur();
            if(editeur == TEditeurType.eMyReport || editeur == TEditeurType.ePeldaDex)
            {
                // Only pBuilder and pViewer yield a name, so eMyReport with pData returns null.
                // The names equal the GetNomMacro base names for these brands, and
                // GetNomMacroBuilderOOo adds .zip to the builder one.
                if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pBuilder)
                {
                    result = "Builder5";
                }
                else if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                {
                    result = "Viewer5";
                }
            }
            else if(QuelEditeur() == TEditeurType.eEnseignement)
            {
                // eEnseignement uses the same scheme with its Ens prefix; every other brand skips
                // both branches and returns null.
                if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pBuilder)
                {
                    result = "EnsBuilder5";
                }
                else if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                {
                    result = "EnsViewer5";
                }
            }
            return result;
        }

        /// <summary>
        /// Add-in file name. The brand picks the base name, and aQuelProduit picks the viewer name
        /// for pViewer and the builder name for anything else. The extension is then added for
        /// every brand. Example: eMyReport with pBuilder and aIsRuban true gives "Builder5.xlam".
        /// </summary>
        public static string GetNomMacro(TProduitType aQuelProduit, bool aIsRuban)
        {
            string result = default;
            // The product is the parameter aQuelProduit, not mrProjet.QuelProduit as in
            // GetCleBarreOutil and GetNomMenu, so a caller can ask for the viewer add-in from any
            // process.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // Equality with pViewer only; pData, pMessenger and any other product get the
                    // builder name.
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer5";
                    }
                    else
                    {
                        result = "Builder5";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerStd";
                    }
                    else
                    {
                        result = "WSBuilderStd";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerPro";
                    }
                    else
                    {
                        result = "WSBuilderPro";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "WSViewerEnt";
                    }
                    else
                    {
                        result = "WSBuilderEnt";
                    }
                    break;

                }
                // For eBrideZa, and also for eMyReport, the add-in bases equal the plain
                // executable names from GetNomBuilderExe and GetNomViewerExe for the same brand.
                case TEditeurType.eBrideZa:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "MgViewer5";
                    }
                    else
                    {
                        result = "MgBuilder5";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewer";
                    }
                    else
                    {
                        result = "TotemBuilder";
                    }
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewerPlus";
                    }
                    else
                    {
                        result = "TotemBuilderPlus";
                    }
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "TotemViewerInt";
                    }
                    else
                    {
                        result = "TotemBuilderInt";
                    }
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "EnsViewer5";
                    }
                    else
                    {
                        result = "EnsBuilder5";
                    }
                    break;

                }
                // The eDalnorel add-in names differ from its executable names, which lack the
                // prefix used here.
                case TEditeurType.eDalnorel:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "AltiVision5";
                    }
                    else
                    {
                        result = "AltiArchitecte5";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "Talsatro1Viewer5";
                    }
                    else
                    {
                        result = "Talsatro1Builder5";
                    }
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "CometViewer5";
                    }
                    else
                    {
                        result = "CometBuilder5";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "VisionViewer5";
                    }
                    else
                    {
                        result = "VisionBuilder5";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "EcoViewer";
                    }
                    else
                    {
                        result = "EcoBuilder";
                    }
                    break;

                }
                case TEditeurType.eIFR:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "IBIS_Viewer";
                    }
                    else
                    {
                        result = "IBIS_Builder";
                    }
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer_SBI";
                    }
                    else
                    {
                        result = "Builder_SBI";
                    }
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "EvrenixReportViewer";
                    }
                    else
                    {
                        result = "EvrenixReportBuilder";
                    }
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer_foract";
                    }
                    else
                    {
                        result = "Builder_foract";
                    }
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "HViewer";
                    }
                    else
                    {
                        result = "HBuilder";
                    }
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    if(aQuelProduit == TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;

                }
            }
            // aIsRuban false gives the .xla add-in format; true gives .xlam.
            if(!aIsRuban)
            {
                // With eAucun, or a member without a case, result is still null, and concatenating
                // null in C# yields just the extension.
                result = result + ".xla";
            }
            else
            {
                result = result + ".xlam";
            }
            return result;
        }

        /// <summary>
        /// Zipped macro package for the tOpenOffice builder. It exists only for eMyReport, ePeldaDex
        /// and eEnseignement; every other brand gets an empty string, never null.
        /// </summary>
        public static string GetNomMacroBuilderOOo()
        {
            string result;
            // Read once for the first test; the eEnseignement test calls QuelEditeur() again.
            TEditeurType editeur = QuelEditeur();
            if(editeur == TEditeurType.eMyReport || editeur == TEditeurType.ePeldaDex)
            {
                // The name is the GetNomLibrairieOOo builder name for the same brand with .zip
                // appended.
                result = "Builder5.zip";
            }
            else if(QuelEditeur() == TEditeurType.eEnseignement)
            {
                result = "EnsBuilder5.zip";
            }
            else
            {
                // An empty string rather than null for every other brand, eAucun included, unlike
                // GetNomLibrairieOOo.
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Viewer counterpart of GetNomMacroBuilderOOo, with the same three brands and the same
        /// empty result elsewhere.
        /// </summary>
        public static string GetNomMacroViewerOOo()
        {
            string result;
            TEditeurType editeur = QuelEditeur();
            if(editeur == TEditeurType.eMyReport || editeur == TEditeurType.ePeldaDex)
            {
                // The viewer name from GetNomLibrairieOOo for the same brand, with .zip appended.
                result = "Viewer5.zip";
            }
            else if(QuelEditeur() == TEditeurType.eEnseignement)
            {
                result = "EnsViewer5.zip";
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Menu caption. It reads mrProjet.QuelProduit, so the viewer gets the viewer caption and
        /// every other product the builder caption. eAucun leaves the result null.
        /// </summary>
        public static string GetNomMenu()
        {
            string result = default;
            // The captions match the GetCleBarreOutil keys for most brands, but not for the
            // eRallaNia and eTotem members, eDalnorel, eSynaps, eEvrenix and eIxmemex, so one
            // method cannot stand in for the other.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // Equality with pViewer only; every other product gets the builder caption, as
                    // in GetCleBarreOutil.
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer";
                    }
                    else
                    {
                        result = "Builder";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Utilisateur";
                    }
                    else
                    {
                        result = "Gestionnaire";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WS Viewer";
                    }
                    else
                    {
                        result = "WS Builder";
                    }
                    break;

                }
                // eRallaNiaPro and eRallaNiaEnt add their level word, which GetMenuBuilder leaves
                // out.
                case TEditeurType.eRallaNiaPro:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WS Viewer Pro";
                    }
                    else
                    {
                        result = "WS Builder Pro";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "WS Viewer Entreprise";
                    }
                    else
                    {
                        result = "WS Builder Entreprise";
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "MgViewer";
                    }
                    else
                    {
                        result = "MgBuilder";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Totem Viewer";
                    }
                    else
                    {
                        result = "Totem Builder";
                    }
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Totem Viewer Plus";
                    }
                    else
                    {
                        result = "Totem Builder Plus";
                    }
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Totem Viewer Integrale";
                    }
                    else
                    {
                        result = "Totem Builder Integrale";
                    }
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "EnsViewer";
                    }
                    else
                    {
                        result = "EnsBuilder";
                    }
                    break;

                }
                // The eDalnorel captions match the tExcel titles that InitialiserNomProduitViewer
                // and InitialiserNomProduitBuilder set for the same brand.
                case TEditeurType.eDalnorel:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Vision";
                    }
                    else
                    {
                        result = "Architecte";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Visualisation des états";
                    }
                    else
                    {
                        result = "Editeur de requêtes";
                    }
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "CometViewer";
                    }
                    else
                    {
                        result = "CometBuilder";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "VisionReporting Viewer";
                    }
                    else
                    {
                        result = "VisionReporting Builder";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Eco Viewer";
                    }
                    else
                    {
                        result = "Eco Builder";
                    }
                    break;

                }
                case TEditeurType.eIFR:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "IBIS Viewer";
                    }
                    else
                    {
                        result = "IBIS Builder";
                    }
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Synoptic-BI Viewer";
                    }
                    else
                    {
                        result = "Synoptic-BI Builder";
                    }
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "EvrenixReport Viewer";
                    }
                    else
                    {
                        result = "EvrenixReport Builder";
                    }
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Viewer for Sage Act!";
                    }
                    else
                    {
                        result = "Builder for Sage Act!";
                    }
                    break;

                }
                // The eIxmemex captions have no accented letter, unlike GetMenuBuilder and
                // GetNomViewer for the same brand.
                case TEditeurType.eIxmemex:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "Helios Viewer";
                    }
                    else
                    {
                        result = "Helios Builder";
                    }
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    if(mrProjet.Units.mrProjet.QuelProduit == TProduitType.pViewer)
                    {
                        result = "PBCViewer";
                    }
                    else
                    {
                        result = "PBCBuilder";
                    }
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Empty for eTalsatro1, eFenvelia and eTellaLix, which have no messenger name, and null for
        /// eAucun. tOpenOffice changes the name only for the brands that test it.
        /// </summary>
        public static string GetNomMessenger(TTableurType aTableur)
        {
            string result = default;
            // Brand and aTableur only. The three messenger getters share this shape and differ in
            // the product word inside each literal.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport Messenger";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "Messenger";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MgReport Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "MgReport Messenger";
                    }
                    break;

                }
                // The eTotem members share one name and ignore aTableur; the variant appears in
                // the title set by InitialiserNomProduitMessenger.
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report messenger";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report messenger";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report messenger";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport Messenger";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "AltiReport Messager OpenOffice.org";
                    }
                    else
                    {
                        result = "AltiReport Messager";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "CometReport Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "CometReport Messenger";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting Messenger OpenOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting Messenger";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                // eIFR and the brands listed after it ignore aTableur.
                case TEditeurType.eIFR:
                {
                    result = "IBIS Messenger";
                    break;

                }
                // eSyrazoPlus names its messenger with a different word, which
                // InitialiserNomProduitMessenger sets as the title too.
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (Planificateur)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Messenger";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport Messenger for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Messenger";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Same empty and null cases as GetNomMessenger.
        /// </summary>
        public static string GetNomMessengerRun(TTableurType aTableur)
        {
            string result = default;
            // Brand and aTableur only. The eRallaNia names place cAnneeEnCours before the
            // tOpenOffice suffix, as in GetNomMessenger.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MgReport MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "MgReport MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report messengerrun";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report messengerrun";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report messengerrun";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "AltiReport MessagerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "AltiReport MessagerRun";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "CometReport MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "CometReport MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting MessengerRun OpenOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting MessengerRun";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS MessengerRun";
                    break;

                }
                // eSyrazoPlus again uses its own word, with Run appended.
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (PlanificateurRun)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport MessengerRun";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport MessengerRun for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios MessengerRun";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Same empty and null cases as GetNomMessenger.
        /// </summary>
        public static string GetNomMessengerRunWin(TTableurType aTableur)
        {
            string result = default;
            // Each literal is the GetNomMessengerRun text with Win appended to the product word,
            // so a name change has to be repeated in all three messenger getters.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours + " OpenOffice.org";
                    }
                    else
                    {
                        result = "RallaNia Décisionnel MessengerRunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    }
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MgReport MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "MgReport MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report messengerrunwin";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report messengerrunwin";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report messengerrunwin";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "AltiReport MessagerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "AltiReport MessagerRunWin";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "CometReport MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "CometReport MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "VisionReporting MessengerRunWin OpenOffice.org";
                    }
                    else
                    {
                        result = "VisionReporting MessengerRunWin";
                    }
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS MessengerRunWin";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (PlanificateurRunWin)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport MessengerRunWin";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport MessengerRunWin for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios MessengerRunWin";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Same three-way split as GetNomCenter; never null.
        /// </summary>
        public static string GetNomPage()
        {
            string result;
            // Read once for both tests; the eTotem range relies on those members being contiguous,
            // as in GetNomCenter.
            TEditeurType editeur = QuelEditeur();
            if(editeur >= TEditeurType.eTotem1 && editeur <= TEditeurType.eTotem3)
            {
                result = "Totem Report Page";
            }
            else if(editeur == TEditeurType.eIFR)
            {
                result = "IBIS Page";
            }
            else
            {
                result = "MyReport Page";
            }
            return result;
        }

        /// <summary>
        /// Dispatches to the per-product getter and passes aTableur only to those that take it.
        /// mPassword and any other product without a case give null.
        /// </summary>
        public static string GetNomProduit(TProduitType aProduit, TTableurType aTableur)
        {
            string result = default;
            // Example: pBuilder with tWeb returns the GetNomPage result, since GetNomBuilder
            // checks tWeb before the brand, while pViewer with tWeb gets the plain viewer name, as
            // GetNomViewer does not test tWeb.
            switch(aProduit)
            {
                case TProduitType.pData:
                {
                    // The data and run getters take no tableur, so aTableur is dropped for pData,
                    // pDataRun and pDataRunWin.
                    result = GetNomData();
                    break;

                }
                case TProduitType.pDataRun:
                {
                    result = GetNomDatarun();
                    break;

                }
                case TProduitType.pDataRunWin:
                {
                    result = GetNomDatarunWin();
                    break;

                }
                case TProduitType.pBuilder:
                {
                    result = GetNomBuilder(aTableur);
                    break;

                }
                case TProduitType.pViewer:
                {
                    result = GetNomViewer(aTableur);
                    break;

                }
                case TProduitType.pMessenger:
                {
                    result = GetNomMessenger(aTableur);
                    break;

                }
                case TProduitType.pMessengerRun:
                {
                    result = GetNomMessengerRun(aTableur);
                    break;

                }
                case TProduitType.pMessengerRunWin:
                {
                    result = GetNomMessengerRunWin(aTableur);
                    break;

                }
                // pServer has a name here, although GetClePort and GetCleTypeLogin have no case
                // for it.
                case TProduitType.pServer:
                {
                    result = GetNomServer();
                    break;

                }
                case TProduitType.pConsole:
                {
                    // Under eAucun, pConsole and pPage are the only products with a name, apart
                    // from pBuilder with tWeb, because GetNomConsole ignores the brand and
                    // GetNomPage has a default.
                    result = GetNomConsole();
                    break;

                }
                case TProduitType.pPage:
                {
                    result = GetNomPage();
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Publisher name. It is empty for eZalneren and null for eAucun.
        /// </summary>
        public static string GetNomCalvaNo()
        {
            string result = default;
            // The eComet publisher text is the same as its GetNomMyReport family name, and the
            // eSynaps one appears as a segment of its GetKeyMyReport path and as its
            // InitialiserQuelEditeur code.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "CalvaNo";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "CalvaNo";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "Dallerio";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "Dallerio";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "Dallerio";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "CalvaNo";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Dalnorel";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "CalvaNo";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "Fennorio";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Fenvelia";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "VELVOTIA";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Syrazo-Plus";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Evrenix";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Lanlerex";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Ixmemex";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "TellaLix";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Each eRallaNia member names its own level here. eFenvelia gets an empty string and eAucun
        /// null.
        /// </summary>
        public static string GetNomServer()
        {
            string result = default;
            // The eRallaNia names differ here, though they coincide in GetNomData and
            // GetNomViewer; GetNomServerExe and GetNomService also split the three members.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "MyReport Server";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Server";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel Serveur Standard " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel Serveur Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel Serveur Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport Serveur";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report serveur";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report serveur";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report serveur";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "MyReport Server";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport Serveur";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1 Server";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport Server";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting Server";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Server";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (Server)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Server";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport Server for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Server";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCReport Server";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// eBrideZa has no case and gets null, like eAucun, whereas eFenvelia gets an empty string.
        /// </summary>
        public static string GetNomServerExe()
        {
            string result = default;
            // The eRallaNia names differ from the GetNomService names only in the letter case of
            // their second character.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "Server5";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    result = "Server";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WsServerStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WsServerPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WsServerEnt";
                    break;

                }
                // eTotem executables numbered by member, as in the other exe getters.
                case TEditeurType.eTotem1:
                {
                    result = "TotemServer51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemServer52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemServer53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "EnsServer5";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Serveur5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1Server5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometServer5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionServer5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Server";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Server-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportServer";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Server_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HServer";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCServer";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Service name. eZalneren, eBrideZa and eEnseignement have no case and get null, like
        /// eAucun, while eFenvelia gets an empty string. Each eTotem and eRallaNia member has its
        /// own name.
        /// </summary>
        public static string GetNomService()
        {
            string result = default;
            // The eTotem service names end in a single digit, whereas the eTotem server
            // executables from GetNomServerExe end in two.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    result = "sService";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSServerStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSServerPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSServerEnt";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "TotemService1";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemService2";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemService3";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "sDalnorelService";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "sTalsatro1";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometService";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "FennorioService";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Service";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Service_SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportService";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Server_foract_Service";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HServer_Service";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCServerService";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Only eMyReport, ePeldaDex, eZalneren and eEnseignement look at aTableur. eAucun leaves the
        /// result null.
        /// </summary>
        public static string GetNomViewer(TTableurType aTableur)
        {
            string result = default;
            // The eRallaNia members share one name with cAnneeEnCours and ignore aTableur here,
            // unlike in GetNomBuilder, where they test it.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport Viewer OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport Viewer";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "Utilisateur OpenOffice.org";
                    }
                    else
                    {
                        result = "Utilisateur";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "RallaNia Décisionnel Viewer " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "RallaNia Décisionnel Viewer " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "RallaNia Décisionnel Viewer " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgReport Viewer";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "T.O.T.E.M report viewer";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "T.O.T.E.M report viewer";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "T.O.T.E.M report viewer";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "MyReport Viewer OpenOffice.org";
                    }
                    else
                    {
                        result = "MyReport Viewer";
                    }
                    break;

                }
                // eDalnorel ignores aTableur here, although InitialiserNomProduitViewer gives it
                // an OOo title.
                case TEditeurType.eDalnorel:
                {
                    result = "AltiReport Vision";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Etats d'analyse";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometReport Viewer";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionReporting Viewer";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Eco Viewer";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS Viewer";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Synoptic - BI (Viewer)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReport Viewer";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "MyReport Viewer for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Hélios Viewer";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCReport Viewer";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Only eMyReport, ePeldaDex, eZalneren and eEnseignement have a separate tOpenOffice
        /// executable. eAucun leaves the result null.
        /// </summary>
        public static string GetNomViewerExe(TTableurType aTableur)
        {
            string result = default;
            // Brand and aTableur. For the eRallaNia members these names equal the viewer keys from
            // GetCleBarreOutil.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "ViewerOOo5";
                    }
                    else
                    {
                        result = "Viewer5";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "UtilisateurOOo";
                    }
                    else
                    {
                        result = "Utilisateur";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSViewerStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSViewerPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSViewerEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "MgViewer5";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "TotemViewer51";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemViewer52";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemViewer53";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tOpenOffice)
                    {
                        result = "EnsViewerOOo5";
                    }
                    else
                    {
                        result = "EnsViewer5";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Vision5";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "Talsatro1Viewer5";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "CometViewer5";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "VisionViewer5";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "EcoViewer";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IBIS_Viewer";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Viewer-SBI";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "EvrenixReportViewer";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Viewer_foract";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "HViewer";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "PBCViewer";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Same table as GetPrefixeMacro, except that eBrideZa and eIFR get different prefixes
        /// there. The result is empty, never null, for eMyReport, ePeldaDex, eEnseignement and
        /// eAucun.
        /// </summary>
        public static string GetPrefixeCombo()
        {
            string result;
            switch(QuelEditeur())
            {
                case TEditeurType.eZalneren:
                {
                    result = "Pub";
                    break;

                }
                // The eRallaNia prefixes end in the same level suffix as the member's executable
                // names, such as those from GetNomBuilderExe.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "Mg";
                    break;

                }
                // eTotem1 has the bare prefix, while the higher members add Plus and Integrale,
                // the same words GetNomMenu uses.
                case TEditeurType.eTotem1:
                {
                    result = "Totem";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemPlus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemIntegrale";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Alti";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "S1";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "Co";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "Sy";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Eco";
                    break;

                }
                // Example: eIFR gets a prefix ending in an underscore here and a two-letter one in
                // GetPrefixeMacro, while eBrideZa gains an underscore only in GetPrefixeMacro.
                case TEditeurType.eIFR:
                {
                    result = "IBIS_";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Syno";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Cr";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Ck";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Ur";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "Pb";
                    break;

                }
                default:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// See GetPrefixeCombo for the two brands whose prefixes differ.
        /// </summary>
        public static string GetPrefixeMacro()
        {
            string result;
            // Brand only. Apart from eBrideZa and eIFR every case returns the GetPrefixeCombo
            // text, so editing a shared prefix means editing both switches.
            switch(QuelEditeur())
            {
                case TEditeurType.eZalneren:
                {
                    result = "Pub";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    result = "WSStd";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "WSPro";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "WSEnt";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    // The eBrideZa macro prefix ends with an underscore, unlike its combo prefix.
                    result = "Mg_";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "Totem";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "TotemPlus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "TotemIntegrale";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "Alti";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "S1";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "Co";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "Sy";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "Eco";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "IB";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "Syno";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "Cr";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "Ck";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "Ur";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "Pb";
                    break;

                }
                default:
                {
                    result = "";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Only eEnseignement has a prefix. Every other brand, eMyReport and ePeldaDex included, gets
        /// an empty string.
        /// </summary>
        public static string GetPrefixeMacroOOo()
        {
            string result;
            // Read once for the first test; the eEnseignement test calls QuelEditeur() again.
            TEditeurType editeur = QuelEditeur();
            if(editeur == TEditeurType.eMyReport || editeur == TEditeurType.ePeldaDex)
            {
                result = "";
            }
            else if(QuelEditeur() == TEditeurType.eEnseignement)
            {
                // The same prefix starts the eEnseignement names from GetNomMacroBuilderOOo and
                // GetNomMacroViewerOOo, while the eMyReport package names have no prefix, matching
                // the empty result above.
                result = "Ens";
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Web site for the brand. Only eMyReport and ePeldaDex depend on mrCommun.mrLangueEC: the
        /// value 2 picks one address and any other value the other. eZalneren and eEvrenix get an
        /// empty string, and eAucun gets null.
        /// </summary>
        public static string GetSite()
        {
            string result = default;
            // mrCommun.mrLangueEC is read only for eMyReport and ePeldaDex. eEnseignement and
            // eTalsatro1 get, without that test, the address that eMyReport gets when the value is
            // 2.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(mrCommun.Units.mrCommun.mrLangueEC == 2)
                    {
                        result = "http://www.vendor.example";
                    }
                    else
                    {
                        result = "http://www.vendor-fr.example";
                    }
                    break;

                }
                // eZalneren gets an empty string rather than null, and so does eEvrenix.
                case TEditeurType.eZalneren:
                {
                    result = "";
                    break;

                }
                // The three eRallaNia members share one address, and the three eTotem members
                // share another.
                case TEditeurType.eRallaNiaStd:
                {
                    result = "http://www.partner-a.example";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    result = "http://www.partner-a.example";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    result = "http://www.partner-a.example";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    result = "http://www.partner-b.example";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    result = "http://www.partner-c.example";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    result = "http://www.partner-c.example";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    result = "http://www.partner-c.example";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    result = "http://www.vendor.example";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    result = "http://www.partner-d.example";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    result = "http://www.vendor.example";
                    break;

                }
                case TEditeurType.eComet:
                {
                    result = "http://www.partner-e.example";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    result = "http://www.partner-f.example";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    result = "http://www.partner-g.example";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    result = "http://www.partner-h.example";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    result = "http://www.partner-i.example";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    result = "";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    result = "http://www.partner-j.example";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    result = "http://www.partner-k.example";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    result = "http://www.partner-l.example";
                    break;

                }
            }
            return result;
        }

        /// <summary>
        /// Sets the application title for the data product. There is no default case, so with
        /// eAucun the title keeps its previous value. Brands without a data product name
        /// (eTalsatro1, eFenvelia, eTellaLix) get an empty title.
        /// </summary>
        public static void InitialiserNomProduitData()
        {
            // Writes Application.Title and returns nothing. The title is not stored here, so a
            // later call to another InitialiserNomProduit method replaces it.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Data";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Données";
                    break;

                }
                // Each eRallaNia member gets its own title with cAnneeEnCours, whereas GetNomData
                // gives the three one shared name.
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Data " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Data Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Data Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Mg Data";
                    break;

                }
                // The eTotem titles add nothing, plus and intégrale for the three members, while
                // GetNomData has one name for all three.
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report data";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report data plus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report data intégrale";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Data";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Conception";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Data";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Data";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Data";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Data)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Data";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Data for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Data";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
            }
        }

        /// <summary>
        /// The titles form a separate table from GetNomDatarun and differ from it for some brands;
        /// edit each table on its own. eAucun leaves the title unchanged.
        /// </summary>
        public static void InitialiserNomProduitDataRun()
        {
            // Same shape as InitialiserNomProduitData: one title per brand, no default, nothing
            // returned.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "DataRun";
                    break;

                }
                // eZalneren gets an empty title here, although GetNomDatarun gives it a name and
                // InitialiserNomProduitDataRunWin gives it a non-empty title.
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Datarun " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Datarun Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Datarun Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Mg Datarun";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report datarun";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report datarun plus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report datarun intégrale";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "DataRun";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Chargeur";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Extractions de données";
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Datarun";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Datarun";
                    break;

                }
                // The eFenvelia title equals its GetNomDatarun and GetNomDatarunExe texts.
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Ecorun";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Datarun";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Datarun)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Datarun";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Datarun for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Datarun";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "PBCReport Datarun";
                    break;

                }
            }
        }

        /// <summary>
        /// Empty title for the three eTotem members. eAucun leaves the title unchanged.
        /// </summary>
        public static void InitialiserNomProduitDataRunWin()
        {
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "DataRunWin";
                    break;

                }
                // The eZalneren title is the same text as its GetNomDatarunWinExe base name.
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "RafraichissementDonnees";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS DatarunWin " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS DatarunWin Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS DatarunWin Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Mg DatarunWin";
                    break;

                }
                // The eTotem members get an empty title here, though GetNomDatarunWin gives them a
                // name and InitialiserNomProduitDataRun gives each a title.
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "DataRunWin";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "ChargeurWin";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Extractions de données";
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Datarunwin";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Datarunwin";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Ecorunwin";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Datarunwin";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (DatarunWin)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport DatarunWin";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport DatarunWin for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios DatarunWin";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "PBCReport DatarunWin";
                    break;

                }
            }
        }

        /// <summary>
        /// Only tExcel counts as the main tableur here. Any other value, tWeb included, gets the
        /// OOo title for the brands that test aTableur; the other brands ignore it. eAucun leaves
        /// the title unchanged.
        /// </summary>
        public static void InitialiserNomProduitBuilder(TTableurType aTableur)
        {
            // GetNomBuilder tests tOpenOffice instead of tExcel, so for tWeb the two disagree:
            // this method sets the OOo title, while GetNomBuilder returns the page name.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    // The test is for tExcel, not tOpenOffice, so every other tableur value takes
                    // the second branch.
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Builder";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Builder OOo";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Gestionnaire ";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Gestionnaire OOo";
                    }
                    break;

                }
                // The eRallaNia members ignore aTableur and get one title each, carrying
                // cAnneeEnCours.
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Builder " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Builder Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Builder Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Mg Builder";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Mg Builder OOo";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report builder";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report builder plus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report builder intégrale";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Builder";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Builder OOo";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Architecte";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Architecte OOo";
                    }
                    break;

                }
                // eTalsatro1 gets an empty title for any value other than tExcel.
                case TEditeurType.eTalsatro1:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Editeur de requêtes";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "";
                    }
                    break;

                }
                // From eComet on, the brands ignore aTableur.
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Buider";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionsReporting Builder";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Eco Builder";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Builder";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Builder)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Builder";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Builder for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Builder";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "PBCReport Builder";
                    break;

                }
            }
        }

        /// <summary>
        /// Same tExcel rule as InitialiserNomProduitBuilder. eAucun leaves the title unchanged.
        /// </summary>
        public static void InitialiserNomProduitViewer(TTableurType aTableur)
        {
            // The brands that test tExcel here are eMyReport, ePeldaDex, eZalneren, eBrideZa,
            // eEnseignement, eDalnorel and eTalsatro1, a wider set than the brands whose
            // GetNomViewer name changes with tOpenOffice.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Viewer";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Viewer OOo";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Utilisateur";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Utilisateur OOo";
                    }
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Viewer " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Viewer Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Viewer Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Mg Viewer";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Mg Viewer OOo";
                    }
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report viewer";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report viewer plus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report viewer intégrale";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Viewer";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Viewer OOo";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Vision";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Vision OOo";
                    }
                    break;

                }
                // eTalsatro1 again gets an empty title outside tExcel.
                case TEditeurType.eTalsatro1:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Etats d'analyse";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "";
                    }
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Viewer";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Viewer";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Eco Viewer";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Viewer";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Viewer)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Viewer";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Viewer for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Viewer";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "PBCReport Viewer";
                    break;

                }
            }
        }

        /// <summary>
        /// For eMyReport, ePeldaDex, eEnseignement and eDalnorel, any value other than tExcel gets the
        /// OOo title. eTalsatro1 writes an empty title in both branches. eAucun leaves the title
        /// unchanged.
        /// </summary>
        public static void InitialiserNomProduitMessenger(TTableurType aTableur)
        {
            // eZalneren and eBrideZa ignore aTableur here, though they test it for the builder and
            // viewer titles.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Messenger";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Messenger OOo";
                    }
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Messenger";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Messenger " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Messenger Professionnel " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "WS Messenger Entreprise " + mrConstante.Units.mrConstante.cAnneeEnCours;
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Mg Messenger";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report messenger";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report messenger plus";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "T.O.T.E.M report messenger intégrale";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Messenger";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Messenger OOo";
                    }
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Messager";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "Messager OOo";
                    }
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    if(aTableur == TTableurType.tExcel)
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "";
                    }
                    else
                    {
                        Elrevia.Vcl.Units.Forms.Application.Title = "";
                    }
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Messenger";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Messenger";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Messenger";
                    break;

                }
                // The eSyrazoPlus title is its GetNomMessenger name.
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Planificateur)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Messenger";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Messenger for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Messenger";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
            }
        }

        /// <summary>
        /// Most brands write an empty title. There is no default, so eAucun keeps the previous
        /// title.
        /// </summary>
        public static void InitialiserNomProduitConsole()
        {
            // Unrelated to GetNomConsole, which returns one resource string for every brand;
            // eDalnorel and eTalsatro1 share one title here.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Server Console";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Console d'administration";
                    break;

                }
                case TEditeurType.eTalsatro1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Console d'administration";
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometServer Console";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Server Console";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = " IBIS Server Console";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Console)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Console";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Console d\'Administration de MyReport Server for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Console d\'Administration de Hélios Server";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Console d\'Administration de PBCReport Server";
                    break;

                }
            }
        }

        /// <summary>
        /// Most brands write an empty title. There is no default, so eAucun keeps the previous
        /// title.
        /// </summary>
        public static void InitialiserNomProduitServeur()
        {
            // The eMyReport title equals its GetNomServer name, as do the titles of eComet,
            // eSynaps, eIFR and several other brands. Most brands with an empty title, eFenvelia
            // aside, still have a non-empty GetNomServer name.
            switch(QuelEditeur())
            {
                case TEditeurType.eMyReport:
                case TEditeurType.ePeldaDex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Server";
                    break;

                }
                case TEditeurType.eZalneren:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaStd:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaPro:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eRallaNiaEnt:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eBrideZa:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem2:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eTotem3:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eEnseignement:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eDalnorel:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Serveur";
                    break;

                }
                // The eTalsatro1 title differs from its GetNomServer name in one word.
                case TEditeurType.eTalsatro1:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Talsatro1 Serveur";
                    break;

                }
                case TEditeurType.eComet:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "CometReport Server";
                    break;

                }
                case TEditeurType.eSynaps:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "VisionReporting Server";
                    break;

                }
                case TEditeurType.eFenvelia:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "";
                    break;

                }
                case TEditeurType.eIFR:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "IBIS Server";
                    break;

                }
                case TEditeurType.eSyrazoPlus:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Synoptic - BI (Server)";
                    break;

                }
                case TEditeurType.eEvrenix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "EvrenixReport Server";
                    break;

                }
                case TEditeurType.eLanlerex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "MyReport Server for Sage Act!";
                    break;

                }
                case TEditeurType.eIxmemex:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "Hélios Server";
                    break;

                }
                case TEditeurType.eTellaLix:
                {
                    Elrevia.Vcl.Units.Forms.Application.Title = "PBCReport Server";
                    break;

                }
            }
        }

        /// <summary>
        /// Sets the active brand from a text code and returns true when the code was recognized.
        /// SameText ignores case. The text is not always the member name: two of the codes select
        /// eMyReport and eComet under other words. Any other text, an empty string included, sets
        /// eAucun, so a failed call also discards a brand chosen earlier.
        /// </summary>
        public static bool InitialiserQuelEditeur(string nom)
        {
            bool result;
            string nomRef = nom;
            // The texts are tested in turn and the first SameText match wins. No two texts here
            // are equal when case is ignored, so the order does not change the outcome.
            if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"CalvaNo"))
            {
                // The code text differs from the member name here.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eMyReport;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Totem1"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTotem1;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Totem2"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTotem2;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Totem3"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTotem3;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"RallaniaStd"))
            {
                // The three eRallaNia texts differ only in their last three letters, the same
                // level words that GetNomGamme returns for this family.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaStd;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"RallaniaPro"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaPro;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"RallaniaEnt"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eRallaNiaEnt;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Enseignement"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eEnseignement;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Zalneren"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eZalneren;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"BrideZa"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eBrideZa;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Dalnorel"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eDalnorel;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Talsatro1"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTalsatro1;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"BrareMex"))
            {
                // The code text differs from the member name here as well.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eComet;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Fennorio"))
            {
                // This text does not match the member name either; it is the eSynaps publisher
                // from GetNomCalvaNo and a segment of its GetKeyMyReport path.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eSynaps;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Fenvelia"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eFenvelia;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"DORLARIO"))
            {
                // The eIFR text also differs from the member name and is written in capitals,
                // which SameText disregards.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eIFR;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"SyrazoPlus"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eSyrazoPlus;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Evrenix"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eEvrenix;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Lanlerex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eLanlerex;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"Ixmemex"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eIxmemex;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"TellaLix"))
            {
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eTellaLix;
            }
            else if(Elrevia.Vcl.Units.SysUtils.SameText(nomRef,"PeldaDex"))
            {
                // ePeldaDex is the last member GetEditeurDepuisCode tries; setting it here gives
                // the eMyReport answers in almost every getter.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.ePeldaDex;
            }
            else
            {
                // Unrecognized text clears whatever brand was active before this call.
                mrEditeur_QuelEditeur = mrConstante.TEditeurType.eAucun;
            }
            // Derived from the field just written, so the return value and QuelEditeur() always
            // agree.
            result = mrEditeur_QuelEditeur != mrConstante.TEditeurType.eAucun;
            return result;
        }

        /// <summary>
        /// The single reader used by every getter. It returns eAucun before any successful
        /// InitialiserQuelEditeur and after ResetEditeur.
        /// </summary>
        public static TEditeurType QuelEditeur()
        {
            // A plain read of the static field. C# runs the static constructor before the first
            // access to a static member, so even the first read sees eAucun rather than the field
            // initializer's value.
            TEditeurType result = mrEditeur_QuelEditeur;
            return result;
        }

        /// <summary>
        /// Clears the brand. The getters then fall to their eAucun or default branch, which for
        /// many string getters leaves the result null.
        /// </summary>
        public static void ResetEditeur()
        {
            // Calling it again leaves eAucun in place; after it, only InitialiserQuelEditeur with
            // a recognized text sets a brand.
            mrEditeur_QuelEditeur = mrConstante.TEditeurType.eAucun;
        }
    }
}
