using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrReport.Units
{
    public sealed class mrReport
    {
        /// <summary>
        /// Progress handler of a run; every report constructed points it at its own QuandExecuter.
        /// </summary>
        public static global::mrReport.TExecuter mrReport_OnExecuter;
        public static global::mrReport.TUpdatingReportList mrReport_OnUpdatingReportList;
        public static bool mrReport_IsAnnuled;
        public static bool mrReport_IsMajEnCours;
        public static bool mrReport_IsSauvegarde;
        public static bool mrReport_IsAfficherTableur;
        public static bool mrReport_IsConnecterTableur;
        public static bool mrReport_IsTableurTachePlanified;

        static mrReport()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// A report's text is a key=value list with one entry per line (Commentaire writes it,
        /// Charger reads it back); values keep their spaces.
        /// </summary>
        public static void InitialiserSLCommentaire(TStringList aSL)
        {
            aSL.Delimiter = '\n';
            aSL.StrictDelimiter = true;
        }

        /// <summary>
        /// The reports to update: one sheet per line, its name then its comma list of cell
        /// addresses ("Feuille1=A1,C5").
        /// </summary>
        public static void InitialiserSLReportAMaj(TStringList aSL)
        {
            aSL.Delimiter = '\n';
            aSL.StrictDelimiter = true;
        }

        /// <summary>
        /// True when the text's first line is the header Commentaire writes first
        /// (cCleMyReport followed by the version).
        /// </summary>
        public static bool IsCommentaireMyReport(TStringList aslCommentaire)
        {
            return aslCommentaire.Count > 0 && Elrevia.Delphi.Units.System.Pos(mrConstante.Units.mrConstante.cCleMyReport, aslCommentaire.get_Strings(0)) == 1;
        }

        /// <summary>
        /// The report text without the keys that differ from one cell of the same report to
        /// another: the sizes (unless aIsGarderTaille) and the break value with its first-report
        /// flag (unless aIsGarderRupture).
        /// </summary>
        public static string NettoyerCommentaire(string aCommentaire, bool aIsGarderTaille, bool aIsGarderRupture)
        {
            string Result;
            TStringList lCommentaire = new TStringList();
            try
            {
                InitialiserSLCommentaire(lCommentaire);
                lCommentaire.DelimitedText = aCommentaire;
                if (!aIsGarderTaille)
                {
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLargeur, "");
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHauteur, "");
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLargeurLigne, "");
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHauteurColonne, "");
                }
                if (!aIsGarderRupture)
                {
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurRupture, "");
                    lCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsPremierReportRupture, "");
                }
                Result = lCommentaire.DelimitedText;
            }
            finally
            {
                lCommentaire.Free();
            }
            return Result;
        }

        /// <summary>
        /// Two texts are the same report when they match once sizes and break values are left out.
        /// </summary>
        public static bool IsCommentaireIdentique(string aCommentaire1, string aCommentaire2)
        {
            return string.CompareOrdinal(NettoyerCommentaire(aCommentaire1, false, false), NettoyerCommentaire(aCommentaire2, false, false)) == 0;
        }

        public static string GetConfigurationZoom(string aCommentaire)
        {
            string Result;
            TStringList lCommentaire = new TStringList();
            InitialiserSLCommentaire(lCommentaire);
            lCommentaire.DelimitedText = aCommentaire;
            Result = lCommentaire.get_Values(mrConstante.Units.mrConstante.cCleConfigurationZoom);
            lCommentaire.Free();
            return Result;
        }

        /// <summary>
        /// The model's last load date as Commentaire stores it (FloatToStr of the date); 0 when the
        /// text holds none.
        /// </summary>
        public static TDateTime GetDateDernierETL(string aCommentaire)
        {
            TDateTime Result;
            TStringList lCommentaire = new TStringList();
            InitialiserSLCommentaire(lCommentaire);
            lCommentaire.DelimitedText = aCommentaire;
            Result = (TDateTime)SysUtils.StrToFloatDef(lCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDateDernierETL), 0);
            lCommentaire.Free();
            return Result;
        }
    }
}
