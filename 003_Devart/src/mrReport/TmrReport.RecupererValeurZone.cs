/*
 * Fills a report's zone-driven values from the spreadsheet: filter bounds, computed fields, symbol
 * thresholds, web alert thresholds and podium fields. Each method reads zone contents through the
 * sheet's GetValeurZone, giving it the table start cell and the current
 * GetIsAlignedHorizontalPossible and GetIsAlignedVerticalPossible flags, and stores the result in
 * the matching filter or field object. FEtatType decides which field lists are visited. When
 * FIsMultiReport is set, the computed-field, symbol, web-alert and podium methods repeat the same
 * work on each entry of FmrSousReportList, and each sub-report then uses its own report type and
 * lists.
 */
namespace mrReport
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.Runtime.CompilerServices;
    
    
    //===
    // Unit mrReport
    //===
    
    [TUnitNameAttribute("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        //--
        // Procedures
        //--
        
        public void RecupererValeurZoneFiltreZone(mrFormatCellule.TmrTableur aTableur, bool aIsFiltreWhere, mrFormatCellule.TmrRange aCelluleDebutTableau)
        {
            // Builds the filter list, reads each filter's Zone1 (and Zone2 for range operators)
            // from the sheet, and reduces the zone's values to what the operator needs: all
            // values, one bound, or the first value. An empty zone or a failed read puts cAll in
            // place of the value. Any exception is rethrown, so filters after the failing one are
            // not processed.
            int i;
            // This list is created locally and filled by RemplirFiltreZoneList from
            // aIsFiltreWhere. It is released at the end of the method on the normal path.
            mrFiltreReport.TmrFiltreReportList vFiltre = new mrFiltreReport.TmrFiltreReportList();
            RemplirFiltreZoneList(aIsFiltreWhere, vFiltre, true);
            int filterStart = 0;
            TStringList vStringList;
            int j;
            string str;
            // This is a counted loop over the filters. The bound is taken once here, so filters
            // added during the loop are not visited. With zero filters the bound is -1, and the
            // test below skips the body entirely.
            int filterEnd = (vFiltre.Count - 1);
            i = filterStart;
            if ((i <= filterEnd))
            {
                // The bound is raised by one because the do-while tests i != bound after
                // incrementing. For example, 3 filters give bound 2, which becomes 3, so i takes
                // the values 0, 1 and 2.
                filterEnd = (filterEnd + 1);
                do
                {
                    // Each filter gets a fresh list. It holds the parsed zone values for Zone1 and
                    // then for Zone2, and is freed once both have been used.
                    vStringList = new TStringList();
                    int betweenEnd;
                    int maxEnd;
                    int minEnd;
                    try
                    {
                        // Valeur1 is cleared first because most operator cases below use Add.
                        // Without the clear, they would append to whatever RemplirFiltreZoneList
                        // left there instead of leaving one value.
                        vFiltre[i].Valeur1.Clear();
                        // GetValeurZone returns the zone's values as comma text, evaluated with
                        // cBDD and the current alignment flags. Assigning the text to CommaText
                        // splits it into one list item per value.
                        vStringList.CommaText = aTableur.GetValeurZone(vFiltre[i].Zone1, aCelluleDebutTableau, true, mrConstante.TCalculType.cBDD, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), true);
                        // When the zone yields no values, Valeur1 gets the cAll constant rather
                        // than staying empty.
                        if ((vStringList.Count == 0))
                            vFiltre[i].Valeur1.CommaText = mrConstante.Units.mrConstante.cAll;
                        else
                        {
                            // The operator decides how many zone values survive. Operators with no
                            // case here leave Valeur1 empty after the clear.
                            switch (vFiltre[i].Operateur)
                            {
                                case mrConstante.TFiltreOperateurType.opEgal:
                                case mrConstante.TFiltreOperateurType.opDifferentDe:
                                    // Equality and inequality keep every zone value. For example,
                                    // a zone giving "A,B,C" leaves three items in Valeur1.
                                    vFiltre[i].Valeur1.CommaText = vStringList.CommaText;
                                    break;
                                case mrConstante.TFiltreOperateurType.opSuperieur:
                                case mrConstante.TFiltreOperateurType.opSuperieurEgal:
                                    // This is a fold. It starts from the first value and, for each
                                    // later value, calls CompareMin with the running value and
                                    // that value, keeping the result. For zone values 5, 2, 8 it
                                    // evaluates CompareMin(CompareMin(5,2),8). With a single value
                                    // the loop is skipped and that value is used as is.
                                    str = vStringList[0];
                                    int minStart = 1;
                                    minEnd = (vStringList.Count - 1);
                                    j = minStart;
                                    if ((j <= minEnd))
                                    {
                                        minEnd = (minEnd + 1);
                                        do
                                        {
                                            // The field's TypeChamp is passed so that CompareMin
                                            // compares the two strings according to the field's
                                            // type.
                                            str = mrFiltre.Units.mrFiltre.CompareMin(str, vStringList[j], vFiltre[i].mrChamp.TypeChamp);
                                            j = (j + 1);
                                        }
                                        while ((j != minEnd));
                                    }
                                    vFiltre[i].Valeur1.Add(str);
                                    break;
                                case mrConstante.TFiltreOperateurType.opInferieur:
                                case mrConstante.TFiltreOperateurType.opInferieurEgal:
                                    // Same fold as the case above, but through CompareMax. Only
                                    // the single resulting value is added to Valeur1.
                                    str = vStringList[0];
                                    int maxStart = 1;
                                    maxEnd = (vStringList.Count - 1);
                                    j = maxStart;
                                    if ((j <= maxEnd))
                                    {
                                        maxEnd = (maxEnd + 1);
                                        do
                                        {
                                            str = mrFiltre.Units.mrFiltre.CompareMax(str, vStringList[j], vFiltre[i].mrChamp.TypeChamp);
                                            j = (j + 1);
                                        }
                                        while ((j != maxEnd));
                                    }
                                    vFiltre[i].Valeur1.Add(str);
                                    break;
                                case mrConstante.TFiltreOperateurType.opComprisEntre:
                                case mrConstante.TFiltreOperateurType.opNonComprisEntre:
                                    // For range operators, Valeur1 receives the CompareMin fold of
                                    // Zone1's values as the lower bound. The upper bound comes
                                    // from Zone2 further down and goes into Valeur2.
                                    str = vStringList[0];
                                    int betweenStart = 1;
                                    betweenEnd = (vStringList.Count - 1);
                                    j = betweenStart;
                                    if ((j <= betweenEnd))
                                    {
                                        betweenEnd = (betweenEnd + 1);
                                        do
                                        {
                                            str = mrFiltre.Units.mrFiltre.CompareMin(str, vStringList[j], vFiltre[i].mrChamp.TypeChamp);
                                            j = (j + 1);
                                        }
                                        while ((j != betweenEnd));
                                    }
                                    vFiltre[i].Valeur1.Add(str);
                                    break;
                                case mrConstante.TFiltreOperateurType.opCommencePar:
                                case mrConstante.TFiltreOperateurType.opNeCommencePasPar:
                                    // The text-matching operators use only the first zone value;
                                    // any other values are ignored.
                                    vFiltre[i].Valeur1.Add(vStringList[0]);
                                    break;
                                case mrConstante.TFiltreOperateurType.opContient:
                                case mrConstante.TFiltreOperateurType.opNeContientPas:
                                    vFiltre[i].Valeur1.Add(vStringList[0]);
                                    break;
                                case mrConstante.TFiltreOperateurType.opFinitPar:
                                case mrConstante.TFiltreOperateurType.opNeFinitPasPar:
                                    vFiltre[i].Valeur1.Add(vStringList[0]);
                                    break;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Non-Exception objects arrive wrapped in RuntimeWrappedException. This
                        // line unwraps them so CurrentException holds the thrown object itself.
                        object exception = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                        global::Elrevia.Delphi.Units.System.CurrentException = exception;
                        // The failing filter is left with cAll in Valeur1 before the exception is
                        // rethrown, rather than with the empty list left by the clear.
                        vFiltre[i].Valeur1.CommaText = mrConstante.Units.mrConstante.cAll;
                        throw;
                    }
                    // Only range operators read a second zone. This happens even when Zone1 was
                    // empty and Valeur1 became cAll.
                    if (((vFiltre[i].Operateur == mrConstante.TFiltreOperateurType.opComprisEntre) 
                                || (vFiltre[i].Operateur == mrConstante.TFiltreOperateurType.opNonComprisEntre)))
                    {
                        try
                        {
                            // Assigning CommaText replaces the Zone1 values already in
                            // vStringList, so the list now holds only Zone2's values.
                            vStringList.CommaText = aTableur.GetValeurZone(vFiltre[i].Zone2, aCelluleDebutTableau, true, mrConstante.TCalculType.cBDD, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), true);
                            if ((vStringList.Count == 0))
                                vFiltre[i].Valeur2 = mrConstante.Units.mrConstante.cAll;
                            else
                            {
                                // Valeur2 is a single string. It starts at the first Zone2 value
                                // and is folded through CompareMax with each later value. For
                                // example, values 10, 40, 20 keep CompareMax's result at each
                                // step.
                                vFiltre[i].Valeur2 = vStringList[0];
                                int secondStart = 1;
                                int secondEnd = (vStringList.Count - 1);
                                j = secondStart;
                                if ((j <= secondEnd))
                                {
                                    secondEnd = (secondEnd + 1);
                                    do
                                    {
                                        vFiltre[i].Valeur2 = mrFiltre.Units.mrFiltre.CompareMax(vFiltre[i].Valeur2, vStringList[j], vFiltre[i].mrChamp.TypeChamp);
                                        j = (j + 1);
                                    }
                                    while ((j != secondEnd));
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            object exception1 = (ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                            global::Elrevia.Delphi.Units.System.CurrentException = exception1;
                            // Same fallback as for Zone1: a failed read of Zone2 leaves cAll in
                            // Valeur2, and then the exception is rethrown.
                            vFiltre[i].Valeur2 = mrConstante.Units.mrConstante.cAll;
                            throw;
                        }
                    }
                    // The per-filter value list is freed only after both zones have been handled.
                    vStringList.Free();
                    i = (i + 1);
                }
                while ((i != filterEnd));
            }
            vFiltre.Free();
        }
        
        /// <summary>
        /// Evaluates zone-based computed fields for the field lists that apply to the current
        /// report type, then does the same for each sub-report of a multi-report.
        /// </summary>
        public void RecupererValeurZoneChampCalcule(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCelluleDebutTableau)
        {
            // The holder bundles the sheet and the start cell. It is passed by ref to each
            // ComputeZoneFields call, so all calls share one instance.
            TableStartCellHolder vCellHolder = new TableStartCellHolder();
            vCellHolder.aCelluleDebutTableau = aCelluleDebutTableau;
            vCellHolder.aTableur = aTableur;
            // The report type picks which lists are processed, and in what order. For example,
            // etCamembert processes indicators and then lines, and etJauge processes indicators
            // and then colour thresholds. Report types with no case here process none of this
            // report's own lists.
            switch (FEtatType)
            {
                case mrConstante.TReportType.etTableau:
                case mrConstante.TReportType.etGraphique:
                    // For tables and charts, the order is indicators, then columns, then lines.
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampIndicateurList);
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampColonneList);
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampLigneList);
                    break;
                case mrConstante.TReportType.etListing:
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampListingList);
                    break;
                case mrConstante.TReportType.etCellule:
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampCelluleList);
                    break;
                case mrConstante.TReportType.etCamembert:
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampIndicateurList);
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampLigneList);
                    break;
                case mrConstante.TReportType.etJauge:
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampIndicateurList);
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampSeuilCouleurList);
                    break;
                case mrConstante.TReportType.etZoneChamp:
                case mrConstante.TReportType.etComboBox:
                case mrConstante.TReportType.etListe:
                    global::mrReport.TmrReport.ComputeZoneFields(this, ref vCellHolder, FmrChampConditionList);
                    break;
            }
            // Sub-reports are handled after this report's own fields. Each sub-report applies its
            // own FEtatType.
            if (FIsMultiReport)
            {
                int subStart = 0;
                int subEnd = (FmrSousReportList.Count - 1);
                int i = subStart;
                if ((i <= subEnd))
                {
                    subEnd = (subEnd + 1);
                    do
                    {
                        // The sheet and start cell are read back from the holder, which was passed
                        // by ref to ComputeZoneFields above.
                        FmrSousReportList[i].RecupererValeurZoneChampCalcule(vCellHolder.aTableur, vCellHolder.aCelluleDebutTableau);
                        i = (i + 1);
                    }
                    while ((i != subEnd));
                }
            }
        }
        
        /// <summary>
        /// For each field flagged as a symbol builder with zones, evaluates the zone formulas
        /// behind the two symbols' threshold values into their numeric slots, then repeats this for
        /// sub-reports.
        /// </summary>
        public void RecupererValeurZoneSymbole(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCelluleDebutTableau)
        {
            int i;
            mrChampReport.TmrChampReportList vChampReportList;
            // Only tables, listings and cell reports have symbol fields to scan. Every other type
            // gets null.
            switch (FEtatType)
            {
                case mrConstante.TReportType.etTableau:
                    vChampReportList = FmrChampIndicateurList;
                    break;
                case mrConstante.TReportType.etListing:
                    vChampReportList = FmrChampListingList;
                    break;
                case mrConstante.TReportType.etCellule:
                    vChampReportList = FmrChampCelluleList;
                    break;
                default:
                    vChampReportList = null;
                    break;
            }
            int fieldStart = 0;
            // A null list maps to -1, so the loop is skipped, just as it is for an empty list.
            // This check keeps Count from being read on null.
            int fieldEnd = (vChampReportList == null) ? -1 : (vChampReportList.Count - 1);
            i = fieldStart;
            if ((i <= fieldEnd))
            {
                fieldEnd = (fieldEnd + 1);
                do
                {
                    // Fields that do not pass IsSymboleBuilderAvecZone keep their numeric values
                    // untouched.
                    if (vChampReportList[i].IsSymboleBuilderAvecZone())
                    {
                        // A threshold is evaluated only when ClassIsFormulePossedeName accepts its
                        // text. The text is evaluated after StripNameMarkers, using cInterne and
                        // false flags, unlike the filter path's cBDD and true. Otherwise
                        // ValeurNum1 keeps its previous value.
                        if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Symbole1.Valeur1))
                            vChampReportList[i].Symbole1.ValeurNum1 = aTableur.GetValeurZone(StripNameMarkers(vChampReportList[i].Symbole1.Valeur1), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        // The second threshold matters only for range operators, so Valeur2 is
                        // evaluated only in that case.
                        if (((vChampReportList[i].Symbole1.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre) 
                                    || (vChampReportList[i].Symbole1.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)))
                        {
                            if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Symbole1.Valeur2))
                                vChampReportList[i].Symbole1.ValeurNum2 = aTableur.GetValeurZone(StripNameMarkers(vChampReportList[i].Symbole1.Valeur2), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        }
                        // Symbole2 is handled independently of Symbole1, using the same rules.
                        if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Symbole2.Valeur1))
                            vChampReportList[i].Symbole2.ValeurNum1 = aTableur.GetValeurZone(StripNameMarkers(vChampReportList[i].Symbole2.Valeur1), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        if (((vChampReportList[i].Symbole2.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre) 
                                    || (vChampReportList[i].Symbole2.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)))
                        {
                            if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Symbole2.Valeur2))
                                vChampReportList[i].Symbole2.ValeurNum2 = aTableur.GetValeurZone(StripNameMarkers(vChampReportList[i].Symbole2.Valeur2), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        }
                    }
                    i = (i + 1);
                }
                while ((i != fieldEnd));
            }
            // Sub-reports are processed after this report's own fields, each with its own report
            // type.
            if (FIsMultiReport)
            {
                int subStart = 0;
                int subEnd = (FmrSousReportList.Count - 1);
                i = subStart;
                if ((i <= subEnd))
                {
                    subEnd = (subEnd + 1);
                    do
                    {
                        FmrSousReportList[i].RecupererValeurZoneSymbole(aTableur, aCelluleDebutTableau);
                        i = (i + 1);
                    }
                    while ((i != subEnd));
                }
            }
        }
        
        /// <summary>
        /// Evaluates the zone formulas behind web alert thresholds into their numeric slots, for
        /// fields flagged as web alerts with zones. It then repeats this for sub-reports.
        /// </summary>
        public void RecupererValeurZoneAlerteWeb(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCelluleDebutTableau)
        {
            int i;
            mrChampReport.TmrChampReportList vChampReportList;
            // List selection is identical to the symbol method: only tables, listings and cell
            // reports are scanned.
            switch (FEtatType)
            {
                case mrConstante.TReportType.etTableau:
                    vChampReportList = FmrChampIndicateurList;
                    break;
                case mrConstante.TReportType.etListing:
                    vChampReportList = FmrChampListingList;
                    break;
                case mrConstante.TReportType.etCellule:
                    vChampReportList = FmrChampCelluleList;
                    break;
                default:
                    vChampReportList = null;
                    break;
            }
            int fieldStart = 0;
            int fieldEnd = (vChampReportList == null) ? -1 : (vChampReportList.Count - 1);
            i = fieldStart;
            if ((i <= fieldEnd))
            {
                fieldEnd = (fieldEnd + 1);
                do
                {
                    // Only fields passing IsAlerteWebAvecZone are evaluated. The others keep their
                    // numeric values.
                    if (vChampReportList[i].IsAlerteWebAvecZone())
                    {
                        // Alert thresholds are stripped with StripNameMarkersLegacy, whereas
                        // symbol thresholds use StripNameMarkers. The remaining evaluation
                        // arguments match the symbol path.
                        if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte1.Valeur1))
                            vChampReportList[i].Alerte1.ValeurNum1 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte1.Valeur1), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        if (((vChampReportList[i].Alerte1.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre) 
                                    || (vChampReportList[i].Alerte1.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)))
                        {
                            if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte1.Valeur2))
                                vChampReportList[i].Alerte1.ValeurNum2 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte1.Valeur2), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                        }
                        // Alert1 is always evaluated for a qualifying field. Alert2 is evaluated
                        // only when it is active.
                        if (vChampReportList[i].Alerte2.IsActif)
                        {
                            if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte2.Valeur1))
                                vChampReportList[i].Alerte2.ValeurNum1 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte2.Valeur1), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                            if (((vChampReportList[i].Alerte2.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre) 
                                        || (vChampReportList[i].Alerte2.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)))
                            {
                                if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte2.Valeur2))
                                    vChampReportList[i].Alerte2.ValeurNum2 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte2.Valeur2), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                            }
                            // Alert3 is nested inside the Alert2 check. An inactive Alert2
                            // therefore skips Alert3 even when Alert3 is active.
                            if (vChampReportList[i].Alerte3.IsActif)
                            {
                                if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte3.Valeur1))
                                    vChampReportList[i].Alerte3.ValeurNum1 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte3.Valeur1), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                                if (((vChampReportList[i].Alerte3.Operateur == mrConstante.TOperateurAlerte.opaComprisEntre) 
                                            || (vChampReportList[i].Alerte3.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)))
                                {
                                    if (global::mrChampReport.TmrChampReport.ClassIsFormulePossedeName(global::mrChampReport.TmrChampReport.ChampReportClass.Instance, vChampReportList[i].Alerte3.Valeur2))
                                        vChampReportList[i].Alerte3.ValeurNum2 = aTableur.GetValeurZone(StripNameMarkersLegacy(vChampReportList[i].Alerte3.Valeur2), aCelluleDebutTableau, false, mrConstante.TCalculType.cInterne, GetIsAlignedHorizontalPossible(), GetIsAlignedVerticalPossible(), false);
                                }
                            }
                        }
                    }
                    i = (i + 1);
                }
                while ((i != fieldEnd));
            }
            if (FIsMultiReport)
            {
                int subStart = 0;
                int subEnd = (FmrSousReportList.Count - 1);
                i = subStart;
                if ((i <= subEnd))
                {
                    subEnd = (subEnd + 1);
                    do
                    {
                        FmrSousReportList[i].RecupererValeurZoneAlerteWeb(aTableur, aCelluleDebutTableau);
                        i = (i + 1);
                    }
                    while ((i != subEnd));
                }
            }
        }
        
        /// <summary>
        /// Computes podium values for line and column fields that have podium zones, then repeats
        /// this for sub-reports.
        /// </summary>
        public void RecupererValeurZonePodium(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCelluleDebutTableau)
        {
            // The holder carries the sheet and start cell and is shared by ref across all
            // ComputePodiumValue calls below.
            TableStartCellHolderAlt vCellHolder = new TableStartCellHolderAlt();
            vCellHolder.aCelluleDebutTableau = aCelluleDebutTableau;
            vCellHolder.aTableur = aTableur;
            int i;
            int lineStart = 0;
            // Line fields are scanned first and column fields second. Indicator fields are not
            // scanned here.
            int lineEnd = (FmrChampLigneList.Count - 1);
            i = lineStart;
            if ((i <= lineEnd))
            {
                lineEnd = (lineEnd + 1);
                do
                {
                    // Only fields passing IsPodiumAvecZone are computed; other fields are not
                    // passed to ComputePodiumValue.
                    if (FmrChampLigneList[i].IsPodiumAvecZone())
                        global::mrReport.TmrReport.ComputePodiumValue(this, ref vCellHolder, FmrChampLigneList[i]);
                    i = (i + 1);
                }
                while ((i != lineEnd));
            }
            int columnStart = 0;
            int columnEnd = (FmrChampColonneList.Count - 1);
            i = columnStart;
            if ((i <= columnEnd))
            {
                columnEnd = (columnEnd + 1);
                do
                {
                    if (FmrChampColonneList[i].IsPodiumAvecZone())
                        global::mrReport.TmrReport.ComputePodiumValue(this, ref vCellHolder, FmrChampColonneList[i]);
                    i = (i + 1);
                }
                while ((i != columnEnd));
            }
            // Sub-reports run after both lists. The sheet and start cell are read back from the
            // by-ref holder.
            if (FIsMultiReport)
            {
                int subStart = 0;
                int subEnd = (FmrSousReportList.Count - 1);
                i = subStart;
                if ((i <= subEnd))
                {
                    subEnd = (subEnd + 1);
                    do
                    {
                        FmrSousReportList[i].RecupererValeurZonePodium(vCellHolder.aTableur, vCellHolder.aCelluleDebutTableau);
                        i = (i + 1);
                    }
                    while ((i != subEnd));
                }
            }
        }
    }
}
