/*
 * Holds an ordered list of TmrEnregistrement records that share a list of selected report fields,
 * and runs passes over such lists: finding a matching record, merging a second query's records
 * into this list in place, the static two-report merge that builds a wider list, running
 * operations on an indicator column, and narrowing records to fewer fields. Both merges sort with
 * comparators from the mrMoteurDimension unit and then walk the two sorted sequences in step, so
 * the sort must come before the walk. ClassFusionner_MultiReport passes one DimensionMergeState
 * through BuildGroups, MergeGroups and AreJoinsMatching, which share its field lists, its tempo
 * staging list and its Result list. Values are compared as ordinal strings with null treated as
 * empty, and indicator strings are converted to doubles and back according to the indicator's
 * return type.
 */
namespace mrMoteurDimension {
    using Elrevia.Vcl.Units;

    public partial class TmrEnregistrementList : Elrevia.Vcl.TList, System.IDisposable {
        // <exclude/>
        internal mrChampReport.TmrChampReportList FmrChampSelectList;
        // <exclude/>
        protected internal bool Disposed_;
        
        // <summary>
        // Recherche s'il existe dans la TmrEnregistrementList un TmrEnregistrement
        // dont les 'n' premiers éléments correspondent aux 'n' premiers éléments
        // du TmrEnregistrement passé en paramètre
        // </summary>
        internal TmrEnregistrement GetReference(mrMoteurDimension.TmrEnregistrement aEnregistrement)
        {
            // Scans records from index 1 onward for the first one whose leading n values agree
            // with aEnregistrement. Record 0 is never a candidate but serves as a pattern:
            // wherever record 0 holds cAll, the candidate must hold cAll too, whatever
            // aEnregistrement holds there. With fewer than two records the loop never runs and
            // null is returned.
            TmrEnregistrement result = null;
            // n is the report's count of line dimensions plus column dimensions, so only those
            // leading positions take part in the match. If n is 0 the inner loop is skipped and
            // record 1, when present, is returned.
            int n = (((mrReport.TmrReport)(aEnregistrement.FReport)).mrMoteurLigne.CountDimensionLigne + ((mrReport.TmrReport)(aEnregistrement.FReport)).mrMoteurLigne.CountDimensionColonne);
            int iEnregistrement;
            int iChamp;
            bool estOk;
            int tmpLoopChamp;
            int tmpLoopEnregistrement;
            tmpLoopEnregistrement = 1;
            iEnregistrement = tmpLoopEnregistrement;
            tmpLoopEnregistrement = (Count - 1);
            if (iEnregistrement <= tmpLoopEnregistrement)
            {
                tmpLoopEnregistrement += 1;
                do {
                    estOk = true;
                    tmpLoopChamp = 0;
                    iChamp = tmpLoopChamp;
                    tmpLoopChamp = (n - 1);
                    if (iChamp <= tmpLoopChamp)
                    {
                        tmpLoopChamp += 1;
                        do {
                            // Example with n = 2: record 0 holds (cAll, 'X'). A candidate ('A',
                            // 'B') fails at position 0 because it is not cAll. A candidate (cAll,
                            // 'B') passes position 0, and then 'B' must equal aEnregistrement's
                            // second value.
                            if (ComparerChaines(this[0][iChamp], mrConstante.Units.mrConstante.cAll) == 0) {
                                if (ComparerChaines(this[iEnregistrement][iChamp], mrConstante.Units.mrConstante.cAll) != 0) {
                                    estOk = false;
                                    break;
                                }
                            } else if (ComparerChaines(this[iEnregistrement][iChamp], aEnregistrement[iChamp]) != 0) {
                                estOk = false;
                                break;
                            }
                            iChamp += 1;
                        } while (iChamp != tmpLoopChamp);
                    }
                    // The first passing record wins, so list order decides among several matches.
                    if (estOk) {
                        result = this[iEnregistrement];
                        break;
                    }
                    iEnregistrement += 1;
                } while (iEnregistrement != tmpLoopEnregistrement);
            }
            return result;
        }
        
        /// <summary>
        /// Casts the untyped base item to TmrEnregistrement; the indexer, and through it every loop
        /// in this class, reads records here.
        /// </summary>
        protected internal TmrEnregistrement GetItem(int Index) {
            TmrEnregistrement result;
            result = ((mrMoteurDimension.TmrEnregistrement)(base.get_Items(Index)));
            return result;
        }
        
        /// <summary>
        /// Writes through to the base list; the indexer setter comes here.
        /// </summary>
        protected internal void SetItem(int Index, [System.Runtime.InteropServices.In()] mrMoteurDimension.TmrEnregistrement Value) {
            base.set_Items(Index, Value);
        }
        
        protected internal int GetCount() {
            int result;
            result = base.Count;
            return result;
        }
        
        /// <summary>
        /// Builds its own TmrChampReportList and adds each entry of aChpSelectList to it in order,
        /// so later additions to or removals from the caller's list do not change this one.
        /// ClassFusionner_MultiReport relies on this when it frees its temporary field list right
        /// after building tempo and Result.
        /// </summary>
        public TmrEnregistrementList(mrChampReport.TmrChampReportList aChpSelectList) : 
                base() {
            int iChp;
            int tmpLoopChp;
            FmrChampSelectList = new mrChampReport.TmrChampReportList();
            tmpLoopChp = 0;
            iChp = tmpLoopChp;
            tmpLoopChp = (aChpSelectList.Count - 1);
            if (iChp <= tmpLoopChp)
            {
                tmpLoopChp += 1;
                do {
                    FmrChampSelectList.Add(aChpSelectList[iChp]);
                    iChp += 1;
                } while (iChp != tmpLoopChp);
            }
        }
        
        /// <summary>
        /// Frees only the copied field list, and only once, because Disposed_ turns a second call
        /// into a no-op. Records are not released here; Liberer or Vider does that.
        /// </summary>
        public  virtual void Dispose() {
            if (!Disposed_) {
                FmrChampSelectList.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Releases every record from last to first through its own Liberer, then frees the list
        /// itself, so the list must not be used afterwards. Vider runs the same release pass but
        /// keeps the list.
        /// </summary>
        public  void Liberer() {
            int tmpLoopEnregistrement;
            tmpLoopEnregistrement = (Count - 1);
            if (tmpLoopEnregistrement >= 0)
            {
                do {
                    this[tmpLoopEnregistrement].Liberer();
                    tmpLoopEnregistrement -= 1;
                } while (tmpLoopEnregistrement != -1);
            }
            base.Free();
        }
        
        /// <summary>
        /// Same release pass as Liberer, but it ends with Clear, so the now-empty list stays
        /// usable. On an empty list only Clear runs.
        /// </summary>
        public  void Vider() {
            int tmpLoopEnregistrement;
            tmpLoopEnregistrement = (Count - 1);
            if (tmpLoopEnregistrement >= 0)
            {
                do {
                    this[tmpLoopEnregistrement].Liberer();
                    tmpLoopEnregistrement -= 1;
                } while (tmpLoopEnregistrement != -1);
            }
            Clear();
        }
        
        // <exclude/>
        public void Fusionner_MultiRequete(mrMoteurDimension.TmrEnregistrementList aList, mrChampReport.TmrChampReportList aChpList) {
            // Merges aList into this list in place. Both lists are sorted first with
            // CompareEnregistrementFusionMultiRequete, which also reorders aList for the caller.
            // They are then walked like a merge: iEnregistrementTrouve is a cursor into this list
            // that only moves forward, so the walk depends on both lists being in that same order.
            int iEnregistrementTrouve = 0;
            int i;
            int compare;
            int tmpLoopEnregistrement;
            int tmpLoopChp;
            tmpLoopEnregistrement = 0;
            int s = tmpLoopEnregistrement;
            Sort(new Elrevia.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiRequete));
            aList.Sort(new Elrevia.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiRequete));
            // When this list is empty, every record of aList is cloned in with this list passed to
            // Clone; aList's own record objects are not added.
            if (Count == 0) {
                tmpLoopEnregistrement = 0;
                i = tmpLoopEnregistrement;
                tmpLoopEnregistrement = (aList.Count - 1);
                if (i <= tmpLoopEnregistrement)
                {
                    tmpLoopEnregistrement += 1;
                    do {
                        base.Add(aList[i].Clone(this));
                        i += 1;
                    } while (i != tmpLoopEnregistrement);
                }
            } else if ((aList.Count) != 0) {
                // Example, if the comparator orders A < B < C < D: this = [A, C] and aList = [B,
                // C, D]. For B the cursor moves past A to C, and C > B, so B is inserted at 1 and
                // the cursor now points at B. For C the cursor moves on to C, the keys are equal,
                // and values are merged. For D the cursor stops at the last record C with D still
                // greater, so D is appended, giving [A, B, C, D].
                for (tmpLoopEnregistrement = iEnregistrementTrouve, s = (aList.Count - 1); tmpLoopEnregistrement<=s; tmpLoopEnregistrement++) {
                    compare = mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiRequete(this[iEnregistrementTrouve], aList[tmpLoopEnregistrement]);
                    // The cursor stops at the last record, so a compare that is still negative
                    // afterwards means the aList record sorts after everything already here.
                    while ((compare < 0) && (iEnregistrementTrouve < (Count - 1))) {
                        iEnregistrementTrouve += 1;
                        compare = mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiRequete(this[iEnregistrementTrouve], aList[tmpLoopEnregistrement]);
                    }
                    // Equal keys: for each field not flagged by IsNeededMR, an empty value here is
                    // filled from a non-empty value in aList, and values already present are never
                    // overwritten. The index i serves both aChpList and the record's positions, so
                    // aChpList must line up with record positions.
                    if (compare == 0) {
                        tmpLoopChp = 0;
                        i = tmpLoopChp;
                        tmpLoopChp = (aChpList.Count - 1);
                        if (i <= tmpLoopChp)
                        {
                            tmpLoopChp += 1;
                            do {
                                if (!aChpList[i].IsNeededMR()) {
                                    if (ComparerChaines(this[iEnregistrementTrouve][i], "") == 0 && ComparerChaines(aList[tmpLoopEnregistrement][i], "") != 0) {
                                        this[iEnregistrementTrouve][i] = aList[tmpLoopEnregistrement][i];
                                    }
                                }
                                i += 1;
                            } while (i != tmpLoopChp);
                        }
                    } else if (compare > 0) {
                        // Inserting at the cursor keeps the list sorted. The cursor then points at
                        // the inserted clone, and the next aList record is compared against it.
                        base.Insert(iEnregistrementTrouve, aList[tmpLoopEnregistrement].Clone(this));
                    } else {
                        // Reached only when the cursor sits on the last record and the incoming
                        // record still sorts after it.
                        base.Add(aList[tmpLoopEnregistrement].Clone(this));
                    }
                }
            }
        }
        
        /// <summary>
        /// Combines two reports' record lists into a new list whose records hold all of aChpList's
        /// fields followed by all of bChpList's. Each side is sorted and cut into groups of equal
        /// key. The two group sequences are walked in step, matching groups are crossed record by
        /// record, and unmatched groups are padded. Records breaking a virtual link are dropped,
        /// and non-simple links then fill empty values from their partner field. aList and bList
        /// are reordered, and their values are copied into new records.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static mrMoteurDimension.TmrEnregistrementList ClassFusionner_MultiReport(mrMoteurDimension.TmrEnregistrementList.EnregistrementListFactory Self, mrMoteurDimension.TmrEnregistrementList aList, mrMoteurDimension.TmrEnregistrementList bList, mrJointure.TmrLienVirtuelList aLienVirtuelList, mrChampReport.TmrChampReportList aChpList, mrChampReport.TmrChampReportList bChpList, mrOwnerFiltre.TmrOwnerFiltre aReport) {
            // state carries the report, both field lists, and the tempo and Result lists, and it
            // is passed by ref to each helper below.
            DimensionMergeState state = new DimensionMergeState();
            state.aReport = aReport;
            state.bChpList = bChpList;
            state.aChpList = aChpList;
            state.aLienVirtuelList = aLienVirtuelList;
            int i;
            int b;
            int j;
            int tmpFor;
            int tmpLoopEnregistrement;
            int tmpLoopGroupe;
            int compare;
            int tmpLoopLien;
            tmpFor = 0;
            j = tmpFor;
            // tmpList concatenates the two field lists with A first. This order fixes the layout
            // of every merged record: B's field k sits at position aChpList.Count + k.
            mrChampReport.TmrChampReportList tmpList = new mrChampReport.TmrChampReportList();
            int tmpLoopChpA;
            tmpLoopChpA = 0;
            i = tmpLoopChpA;
            tmpLoopChpA = (state.aChpList.Count - 1);
            if (i <= tmpLoopChpA)
            {
                tmpLoopChpA += 1;
                do {
                    tmpList.Add(state.aChpList[i]);
                    i += 1;
                } while (i != tmpLoopChpA);
            }
            int tmpLoopChpB;
            tmpLoopChpB = 0;
            i = tmpLoopChpB;
            tmpLoopChpB = (state.bChpList.Count - 1);
            if (i <= tmpLoopChpB)
            {
                tmpLoopChpB += 1;
                do {
                    tmpList.Add(state.bChpList[i]);
                    i += 1;
                } while (i != tmpLoopChpB);
            }
            // tempo stages every merged record, and Result receives those that pass the link
            // check. Each copies tmpList's entries into its own list, which is why tmpList can be
            // freed on the next line.
            state.tempo = new TmrEnregistrementList(tmpList);
            state.Result = new TmrEnregistrementList(tmpList);
            tmpList.Free();
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList1 = state.aChpList;
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList2 = state.bChpList;
            // The report's mrMultiReport_ChpList1/2 are set to (A, B) around the sort and grouping
            // of aList, swapped to (B, A) around those of bList, and restored to (A, B)
            // afterwards. Moving a sort or BuildGroups call outside its pair of assignments
            // changes which field lists are set on the report while it runs.
            aList.Sort(new Elrevia.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiReportHomogene));
            // BuildGroups compares only neighbours, so the list must already be sorted by the same
            // homogeneous comparator.
            mrMoteurDimension.TmrGroupeList tmpGroupList1 = BuildGroups(ref state, aList, state.aChpList);
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList1 = state.bChpList;
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList2 = state.aChpList;
            bList.Sort(new Elrevia.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiReportHomogene));
            mrMoteurDimension.TmrGroupeList tmpGroupList2 = BuildGroups(ref state, bList, state.bChpList);
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList1 = state.aChpList;
            ((mrReport.TmrReport)(state.aReport)).mrMultiReport_ChpList2 = state.bChpList;
            // i walks A's groups and j walks B's groups. Each pass advances at least one side, and
            // the loop ends when both are exhausted.
            i = 0;
            while ((i <= (tmpGroupList1.Count - 1)) || (j <= (tmpGroupList2.Count - 1))) {
                // Once one side is exhausted, compare is forced so the other side's remaining
                // groups are emitted alone: 1 emits a B group and -1 an A group.
                if ((i <= (tmpGroupList1.Count - 1)) && (j <= (tmpGroupList2.Count - 1))) {
                    compare = mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeFusionMultiReport(tmpGroupList1[i], tmpGroupList2[j]);
                } else if (j <= (tmpGroupList2.Count - 1)) {
                    compare = 1;
                } else {
                    compare = -1;
                }
                // Equal group keys: every A record is combined with every B record. The
                // GLOBAL_TEST checks call mrShowMessageTest only when an index is past its list's
                // end.
                if (compare == 0) {
                    if (mrConstante.Units.mrConstante.GLOBAL_TEST) {
                        if (i > (tmpGroupList1.Count - 1)) {
                            mrCommun.Units.mrCommun.mrShowMessageTest("IndexA trop grand");
                        }
                        if (j > (tmpGroupList2.Count - 1)) {
                            mrCommun.Units.mrCommun.mrShowMessageTest("IndexB trop grand");
                        }
                    }
                    MergeGroups(ref state, tmpGroupList1[i], tmpGroupList2[j]);
                    i += 1;
                    j += 1;
                } else if (compare < 0) {
                    if (mrConstante.Units.mrConstante.GLOBAL_TEST & (i > (tmpGroupList1.Count - 1))) {
                        mrCommun.Units.mrCommun.mrShowMessageTest("IndexA trop grand");
                    }
                    // This A group compares lower than B's current group and has no partner, so
                    // its records receive only A values.
                    MergeGroups(ref state, tmpGroupList1[i], null);
                    i += 1;
                } else {
                    if (mrConstante.Units.mrConstante.GLOBAL_TEST & (j > (tmpGroupList2.Count - 1))) {
                        mrCommun.Units.mrCommun.mrShowMessageTest("IndexB trop grand");
                    }
                    // This B group has no A partner, so its values go into the B half of new
                    // records, starting at offset aChpList.Count.
                    MergeGroups(ref state, null, tmpGroupList2[j]);
                    j += 1;
                }
            }
            // tempo's records are split. Records for which AreJoinsMatching returns false go to
            // Result, and the others go to tmpEnregistrementList, which is released together with
            // its records.
            mrMoteurDimension.TmrEnregistrementList tmpEnregistrementList = new TmrEnregistrementList(state.tempo.mrChampSelectList);
            tmpLoopEnregistrement = 0;
            i = tmpLoopEnregistrement;
            tmpLoopEnregistrement = (state.tempo.Count - 1);
            if (i <= tmpLoopEnregistrement)
            {
                tmpLoopEnregistrement += 1;
                do {
                    if (!AreJoinsMatching(ref state, state.tempo[i], state.tempo.mrChampSelectList)) {
                        state.Result.Add(state.tempo[i]);
                    } else {
                        tmpEnregistrementList.Add(state.tempo[i]);
                    }
                    i += 1;
                } while (i != tmpLoopEnregistrement);
            }
            // By now every record of tempo is also held by Result or by tmpEnregistrementList.
            // Only the latter's records are released, on the next line.
            state.tempo.Free();
            tmpEnregistrementList.Liberer();
            // For each non-simple virtual link whose two fields are both in Result's field list,
            // each record fills an empty side from the other side, copying both the value and its
            // ValeurBis. Example: b = '' and j = 'X' leave both as 'X', and the second test then
            // finds both filled and does nothing. If both are empty or both are filled, nothing
            // changes.
            tmpLoopLien = 0;
            i = tmpLoopLien;
            tmpLoopLien = (state.aLienVirtuelList.Count - 1);
            if (i <= tmpLoopLien)
            {
                tmpLoopLien += 1;
                do {
                    if (state.aLienVirtuelList[i].TypeJointure != mrConstante.TJointureType.tjSimple) {
                        b = state.Result.mrChampSelectList.IndexOf(state.aLienVirtuelList[i].mrChamp1);
                        // j is reused here as a field index, since the group walk that used it has
                        // finished.
                        j = state.Result.mrChampSelectList.IndexOf(state.aLienVirtuelList[i].mrChamp2);
                        if (b != -1 && j != -1) {
                            for (tmpLoopEnregistrement = 0, tmpLoopGroupe = (state.Result.Count - 1); tmpLoopEnregistrement<=tmpLoopGroupe; tmpLoopEnregistrement++) {
                                if (ComparerChaines(state.Result[tmpLoopEnregistrement][b], "") == 0 && ComparerChaines(state.Result[tmpLoopEnregistrement][j], "") != 0) {
                                    state.Result[tmpLoopEnregistrement][b] = state.Result[tmpLoopEnregistrement][j];
                                    state.Result[tmpLoopEnregistrement].set_ValeurBis(b, state.Result[tmpLoopEnregistrement].get_ValeurBis(j));
                                }
                                if (ComparerChaines(state.Result[tmpLoopEnregistrement][b], "") != 0 && ComparerChaines(state.Result[tmpLoopEnregistrement][j], "") == 0) {
                                    state.Result[tmpLoopEnregistrement][j] = state.Result[tmpLoopEnregistrement][b];
                                    state.Result[tmpLoopEnregistrement].set_ValeurBis(j, state.Result[tmpLoopEnregistrement].get_ValeurBis(b));
                                }
                            }
                        }
                    }
                    i += 1;
                } while (i != tmpLoopLien);
            }
            // The caller receives Result together with its records, which MergeGroups created with
            // Result as their owner argument.
            return state.Result;
        }
        
        /// <summary>
        /// Computes the fields the report calculates itself (cInterne) in every record of the
        /// list (TmrEnregistrement.CalculerChampInterne).
        /// </summary>
        public void CalculerChampInterne(mrChampReport.TmrChampReportList aChpList)
        {
            int i;
            // Records are processed in list order, and an empty list does nothing.
            for (i = 0; i <= Count - 1; i++)
            {
                this[i].CalculerChampInterne(aChpList);
            }
        }

        /// <summary>
        /// Passes aChpSymbole to each record's CalculerSymbole in list order; an empty list does
        /// nothing.
        /// </summary>
        public  void CalculerSymbole(mrChampReport.TmrChampReport aChpSymbole) {
            int i;
            int tmpLoopEnregistrement;
            tmpLoopEnregistrement = 0;
            i = tmpLoopEnregistrement;
            tmpLoopEnregistrement = (Count - 1);
            if (i <= tmpLoopEnregistrement)
            {
                tmpLoopEnregistrement += 1;
                do {
                    this[i].CalculerSymbole(aChpSymbole);
                    i += 1;
                } while (i != tmpLoopEnregistrement);
            }
        }
        
        /// <summary>
        /// Rewrites the indicator column at aIndic.PlaceDansRequete in every record, in list order,
        /// as a running sum, a difference from the previous record, or a relative variation from
        /// it, depending on aOperation.Mode. An empty or unparseable cell counts as 0 and sets
        /// oAfficher. dTemp holds the running total or the previous value, and bFirstIndic is true
        /// while there is no usable earlier value. Other modes only parse the cells and write
        /// nothing.
        /// </summary>
        public  void Operer(mrChampReport.TmrChampReport aIndic, mrChampReport.TOperationIndicateur aOperation) {
            double dNumberElem1;
            bool oAfficher;
            double dTemp;
            bool bFirstIndic;
            int tmpLoopEnregistrement;
            // state holds only the indicator's return type, which ParseValue and FormatValue read
            // to choose the conversion.
            IndicatorTypeHolder state = new IndicatorTypeHolder();
            state.typeIndic = aIndic.TypeChampRetour;
            switch (aOperation.Mode) {
                case mrConstante.TOperationIndicateurType.aCumul:
                    {
                        // Cumul starts with no earlier value and a total of 0.
                        bFirstIndic = true;
                        dTemp = 0;
                        break;
                    }
                case mrConstante.TOperationIndicateurType.aDifference:
                case mrConstante.TOperationIndicateurType.aVariation:
                    {
                        // Difference and variation seed the previous value from record 0 itself,
                        // so the loop compares record 0 with itself. That gives a difference of 0,
                        // and a variation of 0, or '' when the value is 0. Any exception while
                        // reading or parsing record 0 leaves no previous value.
                        bFirstIndic = false;
                        try {
                            if (ComparerChaines(this[0][aIndic.PlaceDansRequete], "") == 0) {
                                dTemp = 0;
                                bFirstIndic = true;
                            } else {
                                dTemp = ParseValue(ref state, this[0][aIndic.PlaceDansRequete]);
                            }
                        } catch (System.Exception) {
                            dTemp = 0;
                            bFirstIndic = true;
                        }
                        break;
                    }
                default :
                    {
                        bFirstIndic = true;
                        dTemp = 0;
                        break;
                    }
            }
            int tmpLoopFin;
            tmpLoopFin = (Count - 1);
            tmpLoopEnregistrement = 0;
            if (tmpLoopEnregistrement <= tmpLoopFin)
            {
                tmpLoopFin += 1;
                do {
                    // oAfficher is set when the cell is empty or when reading or parsing it
                    // throws, and the value then counts as 0.
                    oAfficher = false;
                    try {
                        if (ComparerChaines(this[tmpLoopEnregistrement][aIndic.PlaceDansRequete], "") == 0) {
                            dNumberElem1 = 0;
                            oAfficher = true;
                        } else {
                            dNumberElem1 = ParseValue(ref state, this[tmpLoopEnregistrement][aIndic.PlaceDansRequete]);
                        }
                    } catch (System.Exception) {
                        dNumberElem1 = 0;
                        oAfficher = true;
                    }
                    switch (aOperation.Mode) {
                        // Cumul example with cells '', '2', '', '3': the first stays '' because
                        // nothing has been summed yet, then '2', then the empty cell shows the
                        // total '2', then '5'. bFirstIndic stays true only until the first filled
                        // cell.
                        case mrConstante.TOperationIndicateurType.aCumul:
                            {
                                if (oAfficher & !bFirstIndic) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, dTemp);
                                } else if (!oAfficher & bFirstIndic) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, dNumberElem1);
                                } else if (!oAfficher && !bFirstIndic) {
                                    // VerifierFini throws OverflowException on NaN or infinity.
                                    // This call is outside the try, so the exception leaves
                                    // Operer, and records already rewritten keep their new values.
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, VerifierFini(dNumberElem1 + dTemp));
                                }
                                dTemp = VerifierFini(dTemp + dNumberElem1);
                                bFirstIndic = bFirstIndic & oAfficher;
                                break;
                            }
                        // Difference example with cells '5', '8', '', '4': 0 (record 0 against
                        // itself), then 3, then -8 for the empty cell (0 minus the previous 8),
                        // then '4' because the previous cell was empty. Two empty cells in a row
                        // give ''.
                        case mrConstante.TOperationIndicateurType.aDifference:
                            {
                                if (oAfficher) {
                                    if (bFirstIndic) {
                                        this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = "";
                                    } else {
                                        this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, VerifierFini(-dTemp));
                                    }
                                } else if (bFirstIndic) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, dNumberElem1);
                                } else {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, VerifierFini(dNumberElem1 - dTemp));
                                }
                                dTemp = dNumberElem1;
                                bFirstIndic = oAfficher;
                                // IsCacherElement1 blanks record 0 after its result is written.
                                // dTemp has already taken record 0's value, so the next record
                                // still compares against it.
                                if ((tmpLoopEnregistrement == 0) && aIndic.IsCacherElement1) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = "";
                                }
                                break;
                            }
                        // Variation is (current - previous) / |previous|, a ratio, written only
                        // when both cells are filled and the previous value is not 0, and ''
                        // otherwise. Example with cells '4', '5', '', '2': 0, 0.25, '', ''.
                        case mrConstante.TOperationIndicateurType.aVariation:
                            {
                                // & binds tighter than && and != binds tighter than &, so this
                                // reads: current cell filled, and previous cell filled and not 0.
                                if (!oAfficher && !bFirstIndic & dTemp != 0) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = FormatValue(ref state, VerifierFini((dNumberElem1 - dTemp) / VerifierFini(System.Math.Abs(dTemp))));
                                } else {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = "";
                                }
                                dTemp = dNumberElem1;
                                bFirstIndic = oAfficher;
                                if ((tmpLoopEnregistrement == 0) && aIndic.IsCacherElement1) {
                                    this[tmpLoopEnregistrement][aIndic.PlaceDansRequete] = "";
                                }
                                break;
                            }
                    }
                    tmpLoopEnregistrement += 1;
                } while (tmpLoopEnregistrement != tmpLoopFin);
            }
        }
        
        /// <summary>
        /// Narrows every record to the fields of aChpSelectList, in that list's order. Position k
        /// takes a clone of the old value at aChpSelectList[k].PlaceDansRequete, or a new empty
        /// TmrValeur when that place lies beyond the old array or holds null. Example: old values
        /// [a, b, c] with places 2, 0 give [clone of c, clone of a]. The old values are released
        /// once they have been copied.
        /// </summary>
        public  void ReduireTaille(mrChampReport.TmrChampReportList aChpSelectList) {
            int iChamp;
            int iEnregistrement;
            int tmpLoopChp0;
            int tmpLoopChp;
            int tmpLoopEnregistrement0;
            mrMoteurDimension.TmrValeur[] tmpValeur;
            mrMoteurDimension.TmrValeur[] tableau;
            if (Count > 0) {
                tableau = this[0].FTableau;
                // One scratch array, sized from record 0's array, is reused for every record. No
                // record may have a longer array than record 0.
                tmpValeur = new mrMoteurDimension.TmrValeur[tableau != null ? tableau.Length : 0];
                tmpLoopEnregistrement0 = 0;
                iEnregistrement = tmpLoopEnregistrement0;
                tmpLoopEnregistrement0 = (Count - 1);
                if (iEnregistrement <= tmpLoopEnregistrement0)
                {
                    tmpLoopEnregistrement0 += 1;
                    do {
                        iChamp = 0;
                        tableau = this[iEnregistrement].FTableau;
                        tmpLoopChp0 = (tableau != null ? tableau.Length : 0) - 1;
                        if (iChamp <= tmpLoopChp0)
                        {
                            tmpLoopChp0 += 1;
                            do {
                                tmpValeur[iChamp] = this[iEnregistrement].FTableau[iChamp];
                                iChamp += 1;
                            } while (iChamp != tmpLoopChp0);
                        }
                        // The snapshot in tmpValeur is taken before ChangerTaille, so the old
                        // values can still be read after resizing. Every new position is then
                        // assigned in the loop below.
                        this[iEnregistrement].ChangerTaille(aChpSelectList.Count);
                        tmpLoopChp = 0;
                        iChamp = tmpLoopChp;
                        tmpLoopChp = (aChpSelectList.Count - 1);
                        if (iChamp <= tmpLoopChp)
                        {
                            tmpLoopChp += 1;
                            do {
                                if ((tmpValeur.Length > aChpSelectList[iChamp].PlaceDansRequete) && tmpValeur[aChpSelectList[iChamp].PlaceDansRequete] != null) {
                                    this[iEnregistrement].FTableau[iChamp] = tmpValeur[aChpSelectList[iChamp].PlaceDansRequete].Clone();
                                } else {
                                    this[iEnregistrement].FTableau[iChamp] = new mrMoteurDimension.TmrValeur();
                                }
                                iChamp += 1;
                            } while (iChamp != tmpLoopChp);
                        }
                        // Releases each old value of this record and nulls its slot, so the
                        // scratch array starts clean for the next record. Slots beyond a shorter
                        // record's length stay null and therefore yield empty values.
                        iChamp = 0;
                        tmpLoopChp0 = tmpValeur.Length - 1;
                        if (iChamp <= tmpLoopChp0)
                        {
                            tmpLoopChp0 += 1;
                            do {
                                if (tmpValeur[iChamp] != null) {
                                    tmpValeur[iChamp].Liberer();
                                    tmpValeur[iChamp] = null;
                                }
                                iChamp += 1;
                            } while (iChamp != tmpLoopChp0);
                        }
                        iEnregistrement += 1;
                    } while (iEnregistrement != tmpLoopEnregistrement0);
                }
            }
        }
        
        /// <summary>
        /// Joins each record's Debug text, each followed by CR LF; an empty list gives an empty
        /// string.
        /// </summary>
        public  string Debug() {
            string result = "";
            int i;
            int tmpLoopEnregistrement;
            tmpLoopEnregistrement = 0;
            i = tmpLoopEnregistrement;
            tmpLoopEnregistrement = (Count - 1);
            if (i <= tmpLoopEnregistrement)
            {
                tmpLoopEnregistrement += 1;
                do {
                    result = result + this[i].Debug() + "\r" + "\n";
                    i += 1;
                } while (i != tmpLoopEnregistrement);
            }
            return result;
        }
        /// <exclude/>
        /// <summary>
        /// Récupère la valeur d'un item dans le tableau
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public TmrEnregistrement this[int Index] {
            // Reads go through GetItem and writes go through SetItem, so both use the base list.
            get {
                TmrEnregistrement result = GetItem(Index);
                return result;
            }
            [param: System.Runtime.InteropServices.In()]
            set {
                SetItem(Index, value);
            }
        }
        /// <exclude/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public mrChampReport.TmrChampReportList mrChampSelectList {
            // The setter only swaps the reference, and Dispose frees whichever list is held at the
            // time.
            get {
                mrChampReport.TmrChampReportList result = FmrChampSelectList;
                return result;
            }
            set {
                FmrChampSelectList = value;
            }
        }
        /// <exclude/>
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Count {
            // Returns the base list's count, which every loop here uses as its bound.
            get {
                int result = GetCount();
                return result;
            }
        }
        /// <summary>
        /// Runs the class constructor of mrMoteurDimension.Units.mrMoteurDimension before this type
        /// is used, since the sorts and merges here use that class's comparators.
        /// </summary>
        static TmrEnregistrementList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }
        
        // <summary>
        // Permet de savoir si deux éléments d'un enregistrement sont jointifs.
        // </summary>
        // <param name="aEnregistrement">L'enregistrement a testé.</param>
        // <param name="aChpSelectList">Liste des champs sélectionnés.</param>
        private static bool AreJoinsMatching([System.Runtime.InteropServices.In()] ref DimensionMergeState state, mrMoteurDimension.TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReportList aChpSelectList) {
            // Returns true as soon as one virtual link, with both fields selected, is broken by
            // this record. Returns false when no link is broken, including when there are no
            // links. Simple: the two values differ. tjGauche: they differ and the second is not
            // empty. tjDroite: they differ and the first is not empty. tjTotale: never broken. The
            // caller keeps records that get false.
            bool result = true;
            int i;
            int c1;
            int c2;
            // TestOk carries over past links whose fields are not both selected. Because the loop
            // stops at the first true, the carried value is always false.
            bool TestOk = false;
            int tmpLoopLien;
            tmpLoopLien = 0;
            i = tmpLoopLien;
            tmpLoopLien = (state.aLienVirtuelList.Count - 1);
            if (i <= tmpLoopLien)
            {
                tmpLoopLien += 1;
                do {
                    c1 = aChpSelectList.IndexOf(state.aLienVirtuelList[i].mrChamp1);
                    c2 = aChpSelectList.IndexOf(state.aLienVirtuelList[i].mrChamp2);
                    if (c1 != -1 && c2 != -1) {
                        switch (state.aLienVirtuelList[i].TypeJointure) {
                            case mrConstante.TJointureType.tjSimple:
                                // Example: 'A' and 'B' break a simple link, but 'A' and '' do not
                                // break a tjGauche link, so a record without a second-side value
                                // passes that link.
                                TestOk = ComparerChaines(aEnregistrement[c1], aEnregistrement[c2]) != 0;
                                break;
                            case mrConstante.TJointureType.tjGauche:
                                TestOk = ComparerChaines(aEnregistrement[c1], aEnregistrement[c2]) != 0 && ComparerChaines(aEnregistrement[c2], "") != 0;
                                break;
                            case mrConstante.TJointureType.tjDroite:
                                TestOk = ComparerChaines(aEnregistrement[c1], aEnregistrement[c2]) != 0 && ComparerChaines(aEnregistrement[c1], "") != 0;
                                break;
                            case mrConstante.TJointureType.tjTotale:
                                TestOk = false;
                                break;
                        }
                    }
                    // result is the constant true and serves as the loop's stop value.
                    if (TestOk == result)
                        break;
                    i += 1;
                } while (i != tmpLoopLien);
            }
            return TestOk;
        }
        
        /// <summary>
        /// Splits an already sorted list into runs of neighbours that
        /// CompareEnregistrementFusionMultiReportHomogene rates equal, and puts each run into one
        /// TmrGroupe's record list. Example: keys X, X, Y give groups [X, X] and [Y]. An empty list
        /// gives an empty group list. Equal keys that are not adjacent end up in separate groups.
        /// </summary>
        private static TmrGroupeList BuildGroups([System.Runtime.InteropServices.In()] ref DimensionMergeState state, mrMoteurDimension.TmrEnregistrementList aEnregistrementList, mrChampReport.TmrChampReportList aChpList) {
            mrMoteurDimension.TmrGroupeList result = new TmrGroupeList();
            mrMoteurDimension.TmrGroupe groupe;
            if (aEnregistrementList.Count > 0) {
                groupe = new mrMoteurDimension.TmrGroupe(state.aReport, null, 0, "", null, aChpList);
                result.Add(groupe);
                groupe.mrEnregistrementList.Add(aEnregistrementList[0]);
                int tmpLoopEnreg;
                tmpLoopEnreg = 1;
                int s = tmpLoopEnreg;
                tmpLoopEnreg = (aEnregistrementList.Count - 1);
                if (s <= tmpLoopEnreg)
                {
                    tmpLoopEnreg += 1;
                    do {
                        if (mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementFusionMultiReportHomogene(aEnregistrementList[s - 1], aEnregistrementList[s]) != 0) {
                            groupe = new mrMoteurDimension.TmrGroupe(state.aReport, null, 0, "", null, aChpList);
                            result.Add(groupe);
                        }
                        groupe.mrEnregistrementList.Add(aEnregistrementList[s]);
                        s += 1;
                    } while (s != tmpLoopEnreg);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Appends merged records to state.tempo. Each record is sized for A's fields plus B's
        /// fields and is created with state.Result as owner. With only aGroupe, each A record
        /// yields one record with A values in the first aChpList.Count positions. With only
        /// bGroupe, B values go at offset aChpList.Count. With both, every A record is paired with
        /// every B record, A-major. The caller never passes two nulls.
        /// </summary>
        private static void MergeGroups([System.Runtime.InteropServices.In()] ref DimensionMergeState state, mrMoteurDimension.TmrGroupe aGroupe, mrMoteurDimension.TmrGroupe bGroupe) {
            int iChp;
            mrMoteurDimension.TmrEnregistrement tmpEnregistrementElem;
            int iEnregistALocal;
            int iEnregistBLocal;
            mrMoteurDimension.TmrEnregistrementList locEnregistrement1;
            mrMoteurDimension.TmrEnregistrementList locEnregistrement2;
            int tmpLoopChp1;
            int tmpLoopChp2;
            if (bGroupe == null) {
                int tmpLoopEnregistrement1;
                tmpLoopEnregistrement1 = 0;
                iEnregistALocal = tmpLoopEnregistrement1;
                tmpLoopEnregistrement1 = (aGroupe.mrEnregistrementList.Count - 1);
                if (iEnregistALocal <= tmpLoopEnregistrement1)
                {
                    tmpLoopEnregistrement1 += 1;
                    do {
                        tmpEnregistrementElem = new mrMoteurDimension.TmrEnregistrement(state.aChpList.Count + state.bChpList.Count, state.Result, state.aReport);
                        state.tempo.Add(tmpEnregistrementElem);
                        tmpLoopChp1 = 0;
                        iChp = tmpLoopChp1;
                        tmpLoopChp1 = (state.aChpList.Count - 1);
                        if (iChp <= tmpLoopChp1)
                        {
                            tmpLoopChp1 += 1;
                            do {
                                tmpEnregistrementElem[iChp] = aGroupe.mrEnregistrementList[iEnregistALocal][iChp];
                                tmpEnregistrementElem.set_ValeurBis(iChp, aGroupe.mrEnregistrementList[iEnregistALocal].get_ValeurBis(iChp));
                                iChp += 1;
                            } while (iChp != tmpLoopChp1);
                        }
                        iEnregistALocal += 1;
                    } while (iEnregistALocal != tmpLoopEnregistrement1);
                }
            } else if (aGroupe == null) {
                int tmpLoopEnregistrement2;
                tmpLoopEnregistrement2 = 0;
                iEnregistBLocal = tmpLoopEnregistrement2;
                tmpLoopEnregistrement2 = (bGroupe.mrEnregistrementList.Count - 1);
                if (iEnregistBLocal <= tmpLoopEnregistrement2)
                {
                    tmpLoopEnregistrement2 += 1;
                    do {
                        tmpEnregistrementElem = new mrMoteurDimension.TmrEnregistrement(state.aChpList.Count + state.bChpList.Count, state.Result, state.aReport);
                        state.tempo.Add(tmpEnregistrementElem);
                        tmpLoopChp2 = 0;
                        iChp = tmpLoopChp2;
                        tmpLoopChp2 = (state.bChpList.Count - 1);
                        if (iChp <= tmpLoopChp2)
                        {
                            tmpLoopChp2 += 1;
                            do {
                                tmpEnregistrementElem[iChp + state.aChpList.Count] = bGroupe.mrEnregistrementList[iEnregistBLocal][iChp];
                                tmpEnregistrementElem.set_ValeurBis(iChp + state.aChpList.Count, bGroupe.mrEnregistrementList[iEnregistBLocal].get_ValeurBis(iChp));
                                iChp += 1;
                            } while (iChp != tmpLoopChp2);
                        }
                        iEnregistBLocal += 1;
                    } while (iEnregistBLocal != tmpLoopEnregistrement2);
                }
            } else {
                // locEnregistrement1[iA] collects the record built from A record iA and the first
                // B record, and locEnregistrement2[iB] the one built from the first A record and B
                // record iB. These lists only index those first copies and are freed at the end,
                // while the records stay in tempo.
                locEnregistrement1 = new mrMoteurDimension.TmrEnregistrementList(state.tempo.mrChampSelectList);
                locEnregistrement2 = new mrMoteurDimension.TmrEnregistrementList(state.tempo.mrChampSelectList);
                int tmpLoopEnregistrement3;
                tmpLoopEnregistrement3 = 0;
                iEnregistALocal = tmpLoopEnregistrement3;
                tmpLoopEnregistrement3 = (aGroupe.mrEnregistrementList.Count - 1);
                if (iEnregistALocal <= tmpLoopEnregistrement3)
                {
                    tmpLoopEnregistrement3 += 1;
                    do {
                        int tmpLoopEnreg;
                        tmpLoopEnreg = 0;
                        iEnregistBLocal = tmpLoopEnreg;
                        tmpLoopEnreg = (bGroupe.mrEnregistrementList.Count - 1);
                        if (iEnregistBLocal <= tmpLoopEnreg)
                        {
                            tmpLoopEnreg += 1;
                            do {
                                tmpEnregistrementElem = new mrMoteurDimension.TmrEnregistrement(state.aChpList.Count + state.bChpList.Count, state.Result, state.aReport);
                                state.tempo.Add(tmpEnregistrementElem);
                                // Example with A records a0, a1 and B records b0, b1, b2: six
                                // records, in the order (a0,b0), (a0,b1), (a0,b2), (a1,b0),
                                // (a1,b1), (a1,b2). In (a1,b2) the A half is marked duplicated
                                // with original (a1,b0), and the B half with original (a0,b2).
                                // Both originals already exist because the loop built them
                                // earlier.
                                if (iEnregistBLocal == 0) {
                                    locEnregistrement1.Add(tmpEnregistrementElem);
                                }
                                if (iEnregistALocal == 0) {
                                    locEnregistrement2.Add(tmpEnregistrementElem);
                                }
                                int tmpLoopChp3;
                                tmpLoopChp3 = 0;
                                iChp = tmpLoopChp3;
                                tmpLoopChp3 = (state.aChpList.Count - 1);
                                if (iChp <= tmpLoopChp3)
                                {
                                    tmpLoopChp3 += 1;
                                    do {
                                        tmpEnregistrementElem[iChp] = aGroupe.mrEnregistrementList[iEnregistALocal][iChp];
                                        tmpEnregistrementElem.set_ValeurBis(iChp, aGroupe.mrEnregistrementList[iEnregistALocal].get_ValeurBis(iChp));
                                        // A values repeat for every B record after the first, so
                                        // they are flagged as duplicated there, and the field's
                                        // HasDuplicata is set in aChpList.
                                        tmpEnregistrementElem.set_IsDupliqued(iChp, iEnregistBLocal != 0);
                                        if (tmpEnregistrementElem.get_IsDupliqued(iChp)) {
                                            tmpEnregistrementElem.set_mrEnregistrementOriginal(iChp, locEnregistrement1[iEnregistALocal]);
                                        }
                                        if (tmpEnregistrementElem.get_IsDupliqued(iChp)) {
                                            state.aChpList[iChp].HasDuplicata = true;
                                        }
                                        iChp += 1;
                                    } while (iChp != tmpLoopChp3);
                                }
                                int tmpLoopChp4;
                                tmpLoopChp4 = 0;
                                iChp = tmpLoopChp4;
                                tmpLoopChp4 = (state.bChpList.Count - 1);
                                if (iChp <= tmpLoopChp4)
                                {
                                    tmpLoopChp4 += 1;
                                    do {
                                        tmpEnregistrementElem[iChp + state.aChpList.Count] = bGroupe.mrEnregistrementList[iEnregistBLocal][iChp];
                                        tmpEnregistrementElem.set_ValeurBis(iChp + state.aChpList.Count, bGroupe.mrEnregistrementList[iEnregistBLocal].get_ValeurBis(iChp));
                                        // B values repeat for every A record after the first; they
                                        // are marked the same way, against locEnregistrement2, and
                                        // HasDuplicata is set in bChpList.
                                        tmpEnregistrementElem.set_IsDupliqued(iChp + state.aChpList.Count, iEnregistALocal != 0);
                                        if (tmpEnregistrementElem.get_IsDupliqued(iChp + state.aChpList.Count)) {
                                            tmpEnregistrementElem.set_mrEnregistrementOriginal(iChp + state.aChpList.Count, locEnregistrement2[iEnregistBLocal]);
                                        }
                                        if (tmpEnregistrementElem.get_IsDupliqued(iChp + state.aChpList.Count)) {
                                            state.bChpList[iChp].HasDuplicata = true;
                                        }
                                        iChp += 1;
                                    } while (iChp != tmpLoopChp4);
                                }
                                iEnregistBLocal += 1;
                            } while (iEnregistBLocal != tmpLoopEnreg);
                        }
                        iEnregistALocal += 1;
                    } while (iEnregistALocal != tmpLoopEnregistrement3);
                }
                locEnregistrement1.Free();
                locEnregistrement2.Free();
            }
        }
        
        /// <summary>
        /// Converts a cell string to a double by indicator type. Date, date-time and time go
        /// through SysUtils to a TDateTime cast to double, and numbers go through StrToFloat; any
        /// other type gives 0. Operer calls it only inside try blocks and treats any exception like
        /// an empty cell.
        /// </summary>
        private static double ParseValue([System.Runtime.InteropServices.In()] ref IndicatorTypeHolder state, string aString) {
            double result;
            switch (state.typeIndic) {
                case mrConstante.TChampType.ftmrDateTime:
                    result = (double)(SysUtils.StrToDateTime(aString));
                    break;
                case mrConstante.TChampType.ftmrDate:
                    result = (double)(SysUtils.StrToDate(aString));
                    break;
                case mrConstante.TChampType.ftmrTime:
                    result = (double)(SysUtils.StrToTime(aString));
                    break;
                case mrConstante.TChampType.ftmrNumerique:
                    result = SysUtils.StrToFloat(aString);
                    break;
                default :
                    result = 0;
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Reverses ParseValue for the same types. Any other type gives null, which ComparerChaines
        /// treats as empty.
        /// </summary>
        private static string FormatValue([System.Runtime.InteropServices.In()] ref IndicatorTypeHolder state, double aFloat) {
            string result = null;
            switch (state.typeIndic) {
                case mrConstante.TChampType.ftmrDateTime:
                    result = SysUtils.DateTimeToStr((Elrevia.Delphi.TDateTime)aFloat);
                    break;
                case mrConstante.TChampType.ftmrDate:
                    result = SysUtils.DateToStr((Elrevia.Delphi.TDateTime)aFloat);
                    break;
                case mrConstante.TChampType.ftmrTime:
                    result = SysUtils.TimeToStr((Elrevia.Delphi.TDateTime)aFloat);
                    break;
                case mrConstante.TChampType.ftmrNumerique:
                    result = SysUtils.FloatToStr(aFloat);
                    break;
                default :
                    break;
            }
            return result;
        }
        
        /// <summary>
        /// Ordinal, culture-independent comparison with null treated as '', so null and '' compare
        /// equal. Callers use only the sign or zero of the result.
        /// </summary>
        private static int ComparerChaines(string aChaine1, string aChaine2) {
            return string.CompareOrdinal(aChaine1 ?? "", aChaine2 ?? "");
        }
        
        /// <summary>
        /// Throws OverflowException for NaN or infinity, such as a sum beyond the double range, and
        /// returns finite values unchanged.
        /// </summary>
        private static double VerifierFini(double aValeur) {
            if (double.IsNaN(aValeur) || double.IsInfinity(aValeur))
                throw new System.OverflowException();
            return aValeur;
        }
        /// <summary>
        /// Factory object for TmrEnregistrementList: it records this type's handle and sets
        /// FClassParent to the base TList factory.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class EnregistrementListFactory : Elrevia.Vcl.TList.ListFactory
        {
            public static new EnregistrementListFactory Instance;
            public EnregistrementListFactory()
            {
                FInstanceTypeHandle = typeof(TmrEnregistrementList).TypeHandle;
                FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
            }
            /// <summary>
            /// Creates the single Instance when the factory type is first used, then forces
            /// TmrEnregistrementList's class constructor, which in turn runs the comparator class's
            /// constructor.
            /// </summary>
            static EnregistrementListFactory()
            {
                Instance = new EnregistrementListFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrEnregistrementList).TypeHandle);
            }
        }
    }
}
