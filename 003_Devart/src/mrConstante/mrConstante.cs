using System;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace mrConstante
{
    // Legend position
    public enum TPositionLegendeType : byte
    {
        /// <summary>
        /// Every enum here is byte-backed with fixed explicit values, so any stored or compared
        /// numeric form depends on members keeping their numbers.
        /// </summary>
        pDroite = 0,                 // Right
        pBas = 1                     // Bottom
    }

    // Types of total position in a crosstab
    public enum TPositionTotalType : byte
    {
        /// <summary>
        /// ptAucune is zero, so a default-initialized total position means no total.
        /// </summary>
        ptAucune = 0,                // None
        ptTete = 1,                  // Header
        ptPied = 2                   // Footer
    }

    // Types of products
    public enum TProduitType : byte
    {
        /// <summary>
        /// Values run 0 to 23 without gaps, and pAucun is the default-initialized value. Center runs
        /// as pPage (the web page product).
        /// </summary>
        pAucun = 0,                  // None
        pData = 1,                   // Data
        pDataRun = 2,                // DataRun
        pDataRunWin = 3,             // DataRunWin
        pBuilder = 4,                // Builder
        pViewer = 5,                 // Viewer
        pMessenger = 6,              // Messenger
        pMessengerRun = 7,           // MessengerRun
        pMessengerRunWin = 8,        // MessengerRunWin
        pServer = 9,                 // Server
        pConsole = 10,               // Console
        pPage = 11,                  // Page
        mPassword = 12,              // Password
        pSDK = 13,                   // SDK
        /// <summary>
        /// Products that callers test for and that none of the values above stands for; no
        /// product of this build sets them.
        /// </summary>
        pWeb = 14,                   // Web
        pWebServer = 15,             // Web server
        pDisque = 16,                // Disk
        pR = 17,                     // R
        pEdit = 18,                  // Edit
        tpPowerPoint = 19,           // PowerPoint
        tpWord = 20,                 // Word
        /// <summary>
        /// Products that only the licence checks of mrVerrouProduit name. Their places in the
        /// original order can't be told from the code, so they stand where the checks' ranges
        /// hold no product of this build: [pReport..pData) and [pIconeur..pTableur) then take in no
        /// product of this build, and pNetExec shares pConsole's ordinal, the place of the
        /// pBuilder..pConsole span where the spreadsheet-letter check is skipped for the fewest
        /// products.
        /// </summary>
        pReport = 21,                // Report
        pIconeur = 22,               // Icon maker
        pTableur = 23,               // Spreadsheet
        pNetExec = pConsole          // Network executor
    }

    // Qualification types
    public enum TQualificationType : byte
    {
        qDimension = 0,              // Dimension
        qIndicateur = 1              // Indicator
    }

    // Field repetition types
    public enum TRepetitionType : byte
    {
        rNoRepeat = 0,               // No repetition
        rRepeat = 1,                 // Repeat
        rRepeatX = 2,                // Repeat on X-axis
        rRepeatY = 3                 // Repeat on Y-axis
    }

    // Report display modes
    public enum TReportType : byte
    {
        /// <summary>
        /// etListing (1) and etListe (6) are distinct modes despite their similar names.
        /// </summary>
        etTableau = 0,               // Table (summary display)
        etListing = 1,               // List (detail display)
        etCellule = 2,               // Cell
        etZoneLibre = 3,             // Text Area
        etZoneChamp = 4,             // Field Area
        etComboBox = 5,              // Combo Box
        etListe = 6,                 // List Box
        etCamembert = 7,             // Pie Chart
        etGraphique = 8,             // Graph
        etJauge = 9,                 // Gauge / Speedometer
        etTitre = 10,                // Title Block
        /// <summary>
        /// A mode that only the report text writer names (with the text area and the title, as a
        /// type without a field list); no code builds one.
        /// </summary>
        etTableauCroise = 11         // Crossed table
    }

    // Break types (breaks applied to a report)
    public enum TRuptureType : byte
    {
        rLigne = 0,                  // Line break
        rColonne = 1,                // Column break
        rFeuille = 2                 // Sheet break
    }

    // Selection modes. The report is then duplicated at the chosen level.
    public enum TSelectionType : byte
    {
        /// <summary>
        /// Levels widen from selection to sheet to workbook as the value rises.
        /// </summary>
        sSelection = 0,              // Selection level
        sFeuille = 1,                // Sheet level (worksheet)
        sClasseur = 2                // Workbook level
    }

    // Direction of navigation
    public enum TSensType : byte
    {
        sHaut = 0,                   // Up
        sBas = 1                     // Down
    }

    // Preview source
    public enum TSourcePrevisualisation : byte
    {
        spEnTete = 0,                // Header
        spReportList = 1,            // Report list
        spReportingList = 2,         // Reporting list
    }

    // Sparkline display modes
    public enum TSparklineType : byte
    {
        /// <summary>
        /// slSparklineLigne is zero and so is the default mode.
        /// </summary>
        slSparklineLigne = 0,        // Line sparkline
        slSparklineHistogramme = 1,  // Histogram sparkline
        slSparklineHistogrammeEmpile100 = 2 // Stacked 100% histogram sparkline
    }

    // Delete mode for unused tables
    public enum TSupprimerTableModele : byte
    {
        /// <summary>
        /// stmDemander is zero, so a default-initialized setting asks before deleting.
        /// </summary>
        stmDemander = 0,             // Ask
        stmSupprimer = 1,            // Delete
        stmGarder = 2                // Keep
    }

    // Multi-value field display mode
    public enum TSymbole : byte
    {
        sSmiley = 0,                 // Smiley face
        sFleche = 1,                 // Arrow
        sFeu = 2                     // Traffic light
    }

    // Target spreadsheet
    public enum TTableurType : byte
    {
        /// <summary>
        /// tExcel is zero, so a default-initialized target is Excel.
        /// </summary>
        tExcel = 0,                  // Excel
        tOpenOffice = 1,             // OpenOffice
        tWeb = 2                     // Web
    }

    // Field sorting mode
    public enum TTriType : byte
    {
        /// <summary>
        /// Values 1 and 2 order by value. Values 3 to 5 keep a fixed order and differ only in
        /// whether entries shift, and whether at the start or the end.
        /// </summary>
        tAucun = 0,                  // No sorting
        tCroissant = 1,              // Ascending
        tDecroissant = 2,            // Descending
        tFixeSansAjout = 3,          // Fixed without shift
        tFixeAjoutDebut = 4,         // Fixed with shift at start
        tFixeAjoutFin = 5            // Fixed with shift at end
    }
}
