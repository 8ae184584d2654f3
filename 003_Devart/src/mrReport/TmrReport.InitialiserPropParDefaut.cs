/*
 * Loads the report's settings from a fixed registry key, one setting at a time, and falls back to
 * mrConstante defaults when a value is absent or cannot be read. Most settings wrap a single read
 * in try/catch. Others test ValueExists first, and a few do both. Enumerated settings are stored
 * as names and converted with GetEnumValue. Some defaults depend on context: the Excel flag passed
 * in, whether the report has a condition, the target spreadsheet kind, and the owning project's
 * languages. GererIncompatibilite runs once every field is set, and then the key is closed and
 * freed.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrReport {
    [
    Elrevia.Delphi.TUnitName("mrReport")
    ]
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Overwrites the report's setting fields with the stored values and returns nothing;
        /// callers read the fields afterwards. aIsExcel2007OuSuperieur only changes the fallback
        /// for FIsListeAvecMacro. When a non-empty language id is stored and the user-language flag
        /// is not set, the component's owner must be a TmrProjet, because the owner is cast to
        /// reach its language list.
        /// </summary>
        public void InitialiserPropParDefaut(bool aIsExcel2007OuSuperieur) {
            var Registry = new Elrevia.Vcl.TRegistry();
            Registry.RootKey = 0x80000001u;
            // Opens the key named by GetKeyReportProp, passing true as the second argument. Every
            // read below goes to this key until CloseKey at the end.
            Registry.OpenKey(mrCommun.Units.mrCommun.GetKeyReportProp(), true);
            // This is the pattern for most boolean and integer settings. Any exception thrown by
            // the read, whatever its cause, is swallowed and the matching cDefaut constant is used
            // instead, so one missing or badly typed value does not stop the rest from loading.
            try {
                FIsHorodate = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsHorodate);
            }
            catch (System.Exception)
            {
                FIsHorodate = mrConstante.Units.mrConstante.cDefautIsHorodate;
            }
            try {
                FIsHorodateMax = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsHorodateMax);
            }
            catch (System.Exception)
            {
                FIsHorodateMax = mrConstante.Units.mrConstante.cDefautIsHorodateMax;
            }
            try {
                FIsAutoFit = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAutoFit);
            }
            catch (System.Exception)
            {
                FIsAutoFit = mrConstante.Units.mrConstante.cDefautIsAutoFit;
            }
            try {
                FIsListeAvecMacro = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsListeAvecMacro);
            }
            catch (System.Exception)
            {
                FIsListeAvecMacro = mrConstante.Units.mrConstante.cDefautIsListeAvecMacro;
                // Only the fallback is adjusted here. When no value could be read and the caller
                // reports Excel 2007 or later, the flag is forced to false whatever
                // cDefautIsListeAvecMacro holds. A value that was read successfully is kept for
                // any version.
                if (aIsExcel2007OuSuperieur) {
                    FIsListeAvecMacro = false;
                }
            }
            try {
                FIsForcerCalcul = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsForcerCalcul);
            }
            catch (System.Exception)
            {
                FIsForcerCalcul = mrConstante.Units.mrConstante.cDefautIsForcerCalcul;
            }
            try {
                // Integer settings follow the same read-or-default pattern through ReadInteger.
                FNombreLignePourComboBox = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleNombreLignePourCombobox);
            }
            catch (System.Exception)
            {
                FNombreLignePourComboBox = mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox;
            }
            try {
                // Formatting has two sources. The first is cCleFormatage, stored as an enum name.
                // If it is absent, the boolean cCleIsAFormater decides, with true giving fAffecter
                // and false giving fNePasAffecter. If any read or the conversion throws,
                // cDefautFormatage applies.
                if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleFormatage)) {
                    // GetEnumValue yields an integer ordinal, which is narrowed to byte before the
                    // cast to the enum type. Every enumerated setting in this method uses the same
                    // conversion.
                    FFormatage = (mrConstante.TFormatageType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFormatageType),Registry.ReadString(mrConstante.Units.mrConstante.cCleFormatage));
                } else if (Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAFormater)) {
                    FFormatage = mrConstante.TFormatageType.fAffecter;
                }
                else {
                    FFormatage = mrConstante.TFormatageType.fNePasAffecter;
                }
            }
            catch (System.Exception)
            {
                FFormatage = mrConstante.Units.mrConstante.cDefautFormatage;
            }
            try {
                FIsAffecterMasque = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAffecterMasque);
            }
            catch (System.Exception)
            {
                FIsAffecterMasque = mrConstante.Units.mrConstante.cDefautIsAffecterMasque;
            }
            try {
                FIsMajValeurAuto = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsMajValeurAuto);
            }
            catch (System.Exception)
            {
                FIsMajValeurAuto = mrConstante.Units.mrConstante.cDefautIsMajValeurAuto;
            }
            try {
                FIsAfficheLibelleLigne = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficheLibelleLigne);
            }
            catch (System.Exception)
            {
                FIsAfficheLibelleLigne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne;
            }
            try {
                FIsAfficheLibelleColonne = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficheLibelleColonne);
            }
            catch (System.Exception)
            {
                FIsAfficheLibelleColonne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne;
            }
            try {
                FIsAfficheLibelleIndicateur = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficheLibelleIndicateur);
            }
            catch (System.Exception)
            {
                FIsAfficheLibelleIndicateur = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur;
            }
            try {
                // An absent value and a failed read or conversion both end at
                // cDefautAlignementIndicateurTableau.
                if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau)) {
                    FAlignementIndicateurTableau = (mrConstante.TAlignementIndicateurType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType),Registry.ReadString(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau));
                }
                else {
                    FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
                }
            }
            catch (System.Exception)
            {
                FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
            }
            try {
                // Same shape as the table alignment above: both the missing case and the failing
                // case give cDefautIsPositionIndicateurAmont.
                if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont)) {
                    FIsPositionIndicateurAmont__ = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont);
                }
                else {
                    FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
                }
            }
            catch (System.Exception)
            {
                FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
            }
            try {
                FIsFusion = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsFusion);
            }
            catch (System.Exception)
            {
                FIsFusion = mrConstante.Units.mrConstante.cDefautIsFusion;
            }
            try {
                FNbreLigneMaxFormatZebre = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleNbreLigneMaxFormatZebre);
            }
            catch (System.Exception)
            {
                FNbreLigneMaxFormatZebre = mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre;
            }
            try {
                FIsMaitre = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsMaitre);
            }
            catch (System.Exception)
            {
                FIsMaitre = mrConstante.Units.mrConstante.cDefautIsMaitre;
            }
            // The detail sheet name list is emptied here and is not refilled by this method, so
            // names left from earlier use are discarded.
            FNomFeuilleDetailList.Clear();
            try {
                FIsDetail = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsDetail);
            }
            catch (System.Exception)
            {
                FIsDetail = mrConstante.Units.mrConstante.cDefautIsDetail;
            }
            // Row totals are stored as a comma-separated list of TAgregationType names. They come
            // from cCleTotalLigne, or from cDefautTotalLigne when that value is absent.
            var TempList = new Elrevia.Vcl.TStringList();
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleTotalLigne)) {
                TempList.CommaText = Registry.ReadString(mrConstante.Units.mrConstante.cCleTotalLigne);
            }
            else {
                TempList.CommaText = mrConstante.Units.mrConstante.cDefautTotalLigne;
            }
            // The loop runs from 0 to Count - 1 inclusive, so an empty list gives stop = -1 and no
            // pass.
            for(int Index = 0, stop = TempList.Count - 1; Index <= stop; Index++) {
                // Each name sets one slot of FTotalLigneArray to true, at the name's ordinal minus
                // one. For example, names with ordinals 2 and 4 set slots 1 and 3. Slots are only
                // set here, never cleared, so entries already true before the call stay true.
                FTotalLigneArray[(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType),TempList.get_Strings(Index)) - 1] = true;
            }
            TempList.Free();
            // The positions and add/remove flags from here to the listing settings use ValueExists
            // alone, with no try/catch. An exception from ReadString, ReadBool or the enum
            // conversion therefore propagates to the caller, and the later fields are not loaded.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cClePositionTotalLigne)) {
                FPositionTotalLigne = (mrConstante.TPositionTotalType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType),Registry.ReadString(mrConstante.Units.mrConstante.cClePositionTotalLigne));
            }
            else {
                FPositionTotalLigne = mrConstante.Units.mrConstante.cDefautPositionTotalLigne;
            }
            // A fresh list is built for column totals. It follows the same name-to-slot rule,
            // writing into FTotalColonneArray.
            TempList = new Elrevia.Vcl.TStringList();
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleTotalColonne)) {
                TempList.CommaText = Registry.ReadString(mrConstante.Units.mrConstante.cCleTotalColonne);
            }
            else {
                TempList.CommaText = mrConstante.Units.mrConstante.cDefautTotalColonne;
            }
            for(int Index = 0, stop = TempList.Count - 1; Index <= stop; Index++) {
                FTotalColonneArray[(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType),TempList.get_Strings(Index)) - 1] = true;
            }
            TempList.Free();
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cClePositionTotalColonne)) {
                FPositionTotalColonne = (mrConstante.TPositionTotalType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType),Registry.ReadString(mrConstante.Units.mrConstante.cClePositionTotalColonne));
            }
            else {
                FPositionTotalColonne = mrConstante.Units.mrConstante.cDefautPositionTotalColonne;
            }
            // A stored value is read as a boolean; an absent one takes cDefautIsAjoutSupprLigne.
            // Column add/remove below follows the same rule.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne)) {
                FIsAjoutSupprLigne = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne);
            }
            else {
                FIsAjoutSupprLigne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne;
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne)) {
                FIsAjoutSupprColonne = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne);
            }
            else {
                FIsAjoutSupprColonne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne;
            }
            // The listing options return to the try/catch pattern, so an unreadable value falls
            // back silently again.
            try {
                FIsAfficheLibelleListing = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAfficheLibelleListing);
            }
            catch (System.Exception)
            {
                FIsAfficheLibelleListing = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing;
            }
            try {
                FIsDistinct = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsDistinct);
            }
            catch (System.Exception)
            {
                FIsDistinct = mrConstante.Units.mrConstante.cDefautListingIsDistinct;
            }
            try {
                FIsFiltreAuto = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsFiltreAuto);
            }
            catch (System.Exception)
            {
                FIsFiltreAuto = mrConstante.Units.mrConstante.cDefautIsFiltreAuto;
            }
            try {
                FIsCreerZoneListing = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsCreerZoneListing);
            }
            catch (System.Exception)
            {
                FIsCreerZoneListing = mrConstante.Units.mrConstante.cDefautIsCreerZoneListing;
            }
            try {
                FIsLienACreer = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsLienACreer);
            }
            catch (System.Exception)
            {
                FIsLienACreer = mrConstante.Units.mrConstante.cDefautIsLienACreer;
            }
            // When GetIsCondition is true, the stored value is ignored entirely and
            // cDefautCondIsAllAAfficher is used. Otherwise the usual read-or-default pattern
            // applies.
            if (GetIsCondition()) {
                FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautCondIsAllAAfficher;
            }
            else {
                try {
                    FIsAllAAfficher = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsAllAAfficher);
                }
                catch (System.Exception)
                {
                    FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautIsAllAAfficher;
                }
            }
            try {
                FIsEmptyAAfficher = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsEmptyAAfficher);
            }
            catch (System.Exception)
            {
                FIsEmptyAAfficher = mrConstante.Units.mrConstante.cDefautIsEmptyAAfficher;
            }
            try {
                FHasZoneNomChamp = Registry.ReadBool(mrConstante.Units.mrConstante.cCleHasZoneNomChamp);
            }
            catch (System.Exception)
            {
                FHasZoneNomChamp = mrConstante.Units.mrConstante.cDefautHasZoneNomChamp;
            }
            try {
                FHasTCD = Registry.ReadBool(mrConstante.Units.mrConstante.cCleHasTCD);
            }
            catch (System.Exception)
            {
                FHasTCD = mrConstante.Units.mrConstante.cDefautHasTCD;
            }
            try {
                FIsTCDACote = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsTCDACote);
            }
            catch (System.Exception)
            {
                FIsTCDACote = mrConstante.Units.mrConstante.cDefautIsTCDAcote;
            }
            // Cell alignment relies on ValueExists only, unlike table alignment above. A stored
            // name whose read or conversion throws is therefore not caught here.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule)) {
                FAlignementIndicateurCellule = (mrConstante.TAlignementIndicateurType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType),Registry.ReadString(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule));
            }
            else {
                FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
            }
            try {
                FIsExecuterAvecGraphe = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsExecuterAvecGraphe);
            }
            catch (System.Exception)
            {
                FIsExecuterAvecGraphe = mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe;
            }
            try {
                FIsGrapheSansSsTotaux = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsGrapheSansSsTotaux);
            }
            catch (System.Exception)
            {
                FIsGrapheSansSsTotaux = mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux;
            }
            try {
                // Graph height and width fall back to values computed by GetDefautHauteurGraphique
                // and GetDefautLargeurGraphique rather than to constants.
                FHauteurGraphe = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleHauteurGraphe);
            }
            catch (System.Exception)
            {
                FHauteurGraphe = GetDefautHauteurGraphique();
            }
            try {
                FLargeurGraphe = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleLargeurGraphe);
            }
            catch (System.Exception)
            {
                FLargeurGraphe = GetDefautLargeurGraphique();
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleAbscisseGraphe)) {
                string LAbscisseGraphe = Registry.ReadString(mrConstante.Units.mrConstante.cCleAbscisseGraphe);
                // Only the exact strings agColonne and agLigne are converted. They are compared
                // ordinally, so the match is case-sensitive. Any other stored text, including
                // AGLIGNE, gives cDefautAbscisseGraphe. The value is read a second time for the
                // conversion.
                if (System.String.CompareOrdinal(LAbscisseGraphe,"agColonne") != 0 && System.String.CompareOrdinal(LAbscisseGraphe,"agLigne") != 0) {
                    FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
                }
                else {
                    FAbscisseGraphe = (mrConstante.TAbscisseGrapheType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAbscisseGrapheType),Registry.ReadString(mrConstante.Units.mrConstante.cCleAbscisseGraphe));
                }
            }
            else {
                FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
            }
            // A stored chart type always wins. Without one, the default depends on QuelTableur:
            // tWeb gets cDefautTypeGraphiqueWeb and any other target gets cDefautTypeGraphique.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleTypeGraphique)) {
                FTypeGraphique = (mrConstante.TGraphiqueType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueType),Registry.ReadString(mrConstante.Units.mrConstante.cCleTypeGraphique));
            }
            else if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb) {
                FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphiqueWeb;
            }
            else {
                FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphique;
            }
            // Subtype, 3D and legend are each read only when present; otherwise each takes its own
            // constant, and these reads are not guarded against exceptions.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleSousTypeGraphique)) {
                FSousTypeGraphique = (mrConstante.TGraphiqueSousType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueSousType),Registry.ReadString(mrConstante.Units.mrConstante.cCleSousTypeGraphique));
            }
            else {
                FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsGraphique3D)) {
                FIsGraphique3D = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsGraphique3D);
            }
            else {
                FIsGraphique3D = mrConstante.Units.mrConstante.cDefautIsGraphique3D;
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsLegende)) {
                FIsLegende = Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsLegende);
            }
            else {
                FIsLegende = mrConstante.Units.mrConstante.cDefautIsLegende;
            }
            // Language selection is an ordered chain in which the first match wins. The cases are:
            // a user-language flag stored as true, no stored language id, an empty id, an id
            // unknown to the project, and a found language. Only the empty-id case leaves
            // FIsLangueUtilisateur false with FmrLangue null. Only the last case stores a language
            // object.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur) && Registry.ReadBool(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur)) {
                FIsLangueUtilisateur = true;
                FmrLangue = null;
            }
            else if (!Registry.ValueExists(mrConstante.Units.mrConstante.cCleLangueEC)) {
                FIsLangueUtilisateur = true;
                FmrLangue = null;
            }
            else if (System.String.CompareOrdinal(Registry.ReadString(mrConstante.Units.mrConstante.cCleLangueEC),"") == 0) {
                FIsLangueUtilisateur = false;
                FmrLangue = null;
            }
            else if (((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this)).mrLangueList.GetById(Registry.ReadString(mrConstante.Units.mrConstante.cCleLangueEC),null) == null) {
                FIsLangueUtilisateur = true;
                FmrLangue = null;
            }
            else {
                FIsLangueUtilisateur = false;
                // The lookup is repeated with the same id to fetch the object kept in FmrLangue.
                FmrLangue = ((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this)).mrLangueList.GetById(Registry.ReadString(mrConstante.Units.mrConstante.cCleLangueEC),null);
            }
            // The break distances are integers read only when present; otherwise each takes its
            // own constant.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture)) {
                FDistanceLargeurRupture = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture);
            }
            else {
                FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture)) {
                FDistanceHauteurRupture = Registry.ReadInteger(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture);
            }
            else {
                FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
            }
            // Sparkline positions reuse TPositionTotalType. Both axes share the single default
            // cDefautSparklinePosition when their value is absent.
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleSparklinePositionLigne)) {
                FSparklinePositionLigne = (mrConstante.TPositionTotalType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType),Registry.ReadString(mrConstante.Units.mrConstante.cCleSparklinePositionLigne));
            }
            else {
                FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
            }
            if (Registry.ValueExists(mrConstante.Units.mrConstante.cCleSparklinePositionColonne)) {
                FSparklinePositionColonne = (mrConstante.TPositionTotalType)(byte)Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType),Registry.ReadString(mrConstante.Units.mrConstante.cCleSparklinePositionColonne));
            }
            else {
                FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
            }
            // Runs only after every field above has been assigned, so it sees the complete
            // combination of loaded settings.
            GererIncompatibilite(null,null);
            Registry.CloseKey();
            Registry.Free();
        }
    }

}
