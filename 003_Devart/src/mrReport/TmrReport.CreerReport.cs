/*
 * Builds a report's result tables in one pass. CreerReport generates the global record list,
 * computes the fields the report computes itself and, for crossed-table kinds, creates a row
 * engine and a column engine through CreerMoteurDimension. It then splits the records into one
 * group per distinct set of rupture values, or takes them all when there is no rupture, and hands
 * each group to CreerTableauCroise, CreerListing or CreerCellule according to the report type. The
 * fields FmrGlobaleEnregistrementList, FmrEnregistrementSousTotauxList, FmrMoteurLigne and
 * FmrMoteurColonne carry state between these steps. Temporary field lists, formulas and engines
 * are released in a finally block on every exit.
 */
using System;


using Elrevia.Vcl;

namespace mrReport {
    [Elrevia.Delphi.TUnitNameAttribute("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule {
        /// <summary>
        /// Declenche la concretisation des domensions du Report
        /// </summary>
        /// <param name="aIsSupprimerObjet"> Supprime les objets intermédiaires sauf le(s) mrTableauSimple
        /// </param>
        /// <returns>Un tableau de mrTableauSimple
        /// </returns>
        public mrMoteurDimension.TmrTableauSimple[] CreerReport(bool aIsSupprimerObjet) {
            // Stays null when the run is cancelled; otherwise it is sized to the number of rupture
            // groups, or to one without rupture, and a slot stays null for any report type that no
            // builder case handles.
            mrMoteurDimension.TmrTableauSimple[] _Result;

            int ichp;
            int j;
            // Receives the number of fields outside the ruptures; rupture values sit right after
            // those fields in each record, so rupture k is read at column i + k.
            int i;
            int ii;
            mrMoteurDimension.TmrEnregistrementListList _TableauSimpleList;
            mrMoteurDimension.TmrEnregistrementList _EnregistListTriParChampRupture;
            mrMoteurDimension.TmrEnregistrementList _EnregistrementSousTotal;
            // Only its ChpAgregedList is used, chosen by report type just before the zero filling.
            AggregatedFieldHolder _AggregatedFieldHolder = default(AggregatedFieldHolder);
            // Created before the try so that the finally block can always destroy its formulas and
            // free it; every record list created below is built on it.
            mrChampReport.TmrChampReportList ppChpagregedList;


            _Result = null;

            // Cleared first so that the finally block never frees a list left by an earlier call
            // when generation fails before assigning a new one.
            FmrGlobaleEnregistrementList = null;
            PreparerFixer();          // Initiale la liste des formule des champs aux etats null 
            MajOperateurSymbole();    // Renseigne les operateurs de formule_symbole 
            InitialiserChampDupliqued();
            ppChpagregedList = new mrChampReport.TmrChampReportList();
            RemplirChampSelectList(ppChpagregedList);

            try {
                // The global list stays referenced by the field after return unless
                // aIsSupprimerObjet makes the finally block free it.
                FmrGlobaleEnregistrementList = GenererEnregistrementList(true, null);
                // A cancelled run returns null, but the finally block still destroys the formulas,
                // releases the engines and, when asked, frees the global list.
                if (ClassGetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReport.TmrReportFactory))
                {
                    _Result = null;
                    return _Result;
                }
                if (ppChpagregedList.HasCalculByMyReport())
                {
                    ppChpagregedList.CreerFormule();
                    // The fields the report computes itself get their value in every record read;
                    // the engines compute them again on their totals.
                    FmrGlobaleEnregistrementList.CalculerChampInterne(ppChpagregedList);
                }
                // Progress notice through the global hook; it is skipped when no handler is
                // attached.
                if (Units.mrReport.mrReport_OnExecuter != null)
                    Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_CreationReport, false);
                //Pas de trie
                i = (GetCountChampHorsRupture()  );
                // Number of sorted rupture fields; zero selects the single-pass branch below.
                j = (FmrChampRuptureTrieeList.Count  );
                try {
                    // Only the crossed-table kinds need the row and column engines, and the
                    // finally block releases them for the same kinds.
                    switch (EtatType) {
                        case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge: 
                            {
                                CreerMoteurDimension(ppChpagregedList);
                                break;
                            }
                    }
                }
                catch (mrCommun.ExceptionDetail ex)
                {
                    // An ExceptionDetail is rethrown as ExceptionDetail keeping its Detail, with
                    // the engine error text prefixed; any other exception becomes a plain
                    // Exception carrying only the combined message. The builder calls below wrap
                    // errors the same way with their own text.
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationMoteur+"\r\n"+ex.Message, ex.Detail);
                }
                catch (Exception ex)
                {
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationMoteur+"\r\n"+ ex.Message);
                }
                //Gestion des Ruptures
                if (j > 0) {
                    try {
                        // Sorting with the rupture comparer puts records with equal rupture values
                        // next to each other, which the grouping loop relies on.
                        FmrGlobaleEnregistrementList.Sort(new TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRupture));
                    }
                    catch (Exception ex)
                    {
                        // A sort failure is reported as ExceptionDetail, with the original message
                        // as its detail.
                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrTriGlobaleEnregistrementList, ex.Message);
                    }
                    // Holds one record list per distinct set of rupture values, in sorted order.
                    _TableauSimpleList = new mrMoteurDimension.TmrEnregistrementListList();
                    //Creation de la premiere liste des enregistrement dont le tri correspond a la premiere rupture
                    _EnregistListTriParChampRupture = new mrMoteurDimension.TmrEnregistrementList(ppChpagregedList);

                    // The first group is added even when there are no records, so an empty report
                    // still yields one result slot, with empty rupture values.
                    _TableauSimpleList.Add(_EnregistListTriParChampRupture);
                    if (FmrGlobaleEnregistrementList.Count > 0)
                        _EnregistListTriParChampRupture.Add(FmrGlobaleEnregistrementList[0]);
                    // A new group starts each time a record's rupture values differ from the
                    // previous record's; for rupture values A, A, B, C, C this gives the groups
                    // [A, A], [B], [C, C], hence three results.
                    for (ichp = 1; ichp <= FmrGlobaleEnregistrementList.Count - 1; ichp++) {
                        //il faut avoir tous lesenregistrement differents de la premiere rupture pour les stocker dans chacune des liste
                        if (mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRupture(FmrGlobaleEnregistrementList[ichp - 1], FmrGlobaleEnregistrementList[ichp]) != 0) {
                            //creation de la M ieme liste des enregistrement
                            _EnregistListTriParChampRupture = new mrMoteurDimension.TmrEnregistrementList(ppChpagregedList);
                            _TableauSimpleList.Add(_EnregistListTriParChampRupture);
                        }
                        _EnregistListTriParChampRupture.Add(FmrGlobaleEnregistrementList[ichp]);
                    }
                    // Resizing the null array allocates exactly one slot per group.
                    System.Array.Resize(ref _Result, _TableauSimpleList.Count);

                    for (ii = 0; ii <= _TableauSimpleList.Count - 1; ii++) {
                        //Trie des premiers champ en liste
                        if (FEtatType == mrConstante.TReportType.etListing) {
                            FmrChampTrieeListingList = new mrChampReport.TmrChampReportList();
                            try {
                                FmrChampListingList.GetChampTriList(FmrChampTrieeListingList);
                                // When no listing field is a sort field, the group keeps the order
                                // it had after the rupture sort.
                                if (FmrChampTrieeListingList.Count > 0)
                                    _TableauSimpleList[ii].Sort(new TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementListing));
                            }
                            finally {
                                FmrChampTrieeListingList.Free();
                                FmrChampTrieeListingList = null;
                            }
                        }
                        //Affecte la les valeurs des ruptures aux derniers champs en ajoutant le nombre de champ hors rupture
                        for (ichp = 0; ichp <= FmrChampRuptureTrieeList.Count - 1; ichp++) {
                            // All records of a group share the same rupture values, so the first
                            // record supplies them; with 3 fields outside the ruptures and 2
                            // ruptures, columns 3 and 4 are read. An empty group sets empty text.
                            if (_TableauSimpleList[ii].Count > 0)
                                FmrChampRuptureTrieeList[ichp].SetValeurTexte(_TableauSimpleList[ii][0][i + ichp]);
                            else
                                FmrChampRuptureTrieeList[ichp].SetValeurTexte("");
                        }
                        //Creation d'une liste d'enregistrement pour ce sous total specifique
                        _EnregistrementSousTotal = new mrMoteurDimension.TmrEnregistrementList(ppChpagregedList);
                        // Each group gets a fresh subtotal list, published through the field
                        // before the builder for this group runs.
                        FmrEnregistrementSousTotauxList = _EnregistrementSousTotal;
                        // Zone, combo and list kinds reach no case here and leave the slot null.
                        switch (FEtatType) {
                            case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge: 
                                {
                                    try {
                                        _Result[ii] = CreerTableauCroise(_TableauSimpleList[ii]);
                                    }
                                    catch (mrCommun.ExceptionDetail ex)
                                    {
                                        // Same wrapping as for the engines, prefixed with the
                                        // crossed-table error text.
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise+"\r\n"+ ex.Message, ex.Detail);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise+"\r\n"+ ex.Message);
                                    }
                                    break;
                                }
                            case mrConstante.TReportType.etListing: 
                                {
                                    try {
                                        _Result[ii] = CreerListing(_TableauSimpleList[ii]);
                                    }
                                    catch (mrCommun.ExceptionDetail ex)
                                    {
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationListing+"\r\n"+ex.Message, ex.Detail);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationListing+"\r\n"+ ex.Message);
                                    }
                                    break;
                                }
                            case mrConstante.TReportType.etCellule: 
                                {
                                    try {
                                        _Result[ii] = CreerCellule(_TableauSimpleList[ii]);
                                    }
                                    catch (mrCommun.ExceptionDetail ex)
                                    {
                                        throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule+"\r\n"+ ex.Message, ex.Detail);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule+"\r\n"+ ex.Message);
                                    }
                                    break;
                                }
                        }
                        // The subtotal list is released only when intermediate objects are to be
                        // removed; the result table for the group is kept either way.
                        if (aIsSupprimerObjet) {
                            _EnregistrementSousTotal.Liberer();
                        }
                        // Rupture labels are written only when a builder produced a table for this
                        // group.
                        if (_Result[ii] != null) {
                            for (ichp = 0; ichp <= FmrChampRuptureTrieeList.Count - 1; ichp++) {
                                // Each rupture value is stored on the result by its index; an
                                // empty group or an empty value is stored as the marker _Empty_
                                // instead of an empty string.
                                if (_TableauSimpleList[ii].Count > 0 && !string.IsNullOrEmpty(_TableauSimpleList[ii][0][i + ichp]))
                                    _Result[ii].set_ValeurRupture(ichp, _TableauSimpleList[ii][0][i + ichp]);
                                else
                                    _Result[ii].set_ValeurRupture(ichp, "_Empty_");
                            }
                        }
                    }
                    //Liberer les liste d'enregistrement
                    for (ii = 0; ii <= _TableauSimpleList.Count - 1; ii++) {
                        // The group containers are freed once every result has been built.
                        _TableauSimpleList[ii].Free();
                    }
                    _TableauSimpleList.Free();
                }
                else {
                    //Si y a pas eu de rupture on fais un passage unique
                    System.Array.Resize(ref _Result, 1);
                    //on est dans le cas ou il n'ya pas de rupture
                    _EnregistrementSousTotal = new mrMoteurDimension.TmrEnregistrementList(ppChpagregedList);
                    FmrEnregistrementSousTotauxList = _EnregistrementSousTotal;
                    // Without rupture the whole global list goes to the builder once, with the
                    // same type dispatch and error wrapping as the grouped branch.
                    switch (FEtatType) {
                        case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge: 
                            {
                                try {
                                    _Result[0] = CreerTableauCroise(FmrGlobaleEnregistrementList);
                                }
                                catch (mrCommun.ExceptionDetail ex)
                                {
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise+"\r\n"+ex.Message, ex.Detail);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise+"\r\n"+ ex.Message);
                                }
                                break;
                            }
                        case mrConstante.TReportType.etListing: 
                            {
                                try {
                                    _Result[0] = CreerListing(FmrGlobaleEnregistrementList);
                                }
                                catch (mrCommun.ExceptionDetail ex)
                                {
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationListing+"\r\n"+ ex.Message, ex.Detail);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationListing+"\r\n"+ ex.Message);
                                }
                                break;
                            }
                        case mrConstante.TReportType.etCellule: 
                            {
                                try {
                                    _Result[0] = CreerCellule(FmrGlobaleEnregistrementList);
                                }
                                catch (mrCommun.ExceptionDetail ex)
                                {
                                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule+"\r\n"+ ex.Message, ex.Detail);
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule+"\r\n"+ ex.Message);
                                }
                                break;
                            }
                    }
                    if (aIsSupprimerObjet) {
                        _EnregistrementSousTotal.Liberer();
                    }
                }

                // Chooses the field list whose display-zero option decides the zero filling:
                // indicators for crossed kinds, listing fields, cell fields, or condition fields
                // for zone, combo and list kinds.
                switch (FEtatType) {
                    case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge: 
                        {
                            _AggregatedFieldHolder.ChpAgregedList = FmrChampIndicateurList;
                            break;
                        }
                    case mrConstante.TReportType.etListing: 
                        {
                            _AggregatedFieldHolder.ChpAgregedList = FmrChampListingList;
                            break;
                        }
                    case mrConstante.TReportType.etCellule: 
                        {
                            _AggregatedFieldHolder.ChpAgregedList = FmrChampCelluleList;
                            break;
                        }
                    case mrConstante.TReportType.etZoneChamp: case mrConstante.TReportType.etComboBox: case mrConstante.TReportType.etListe: 
                        {
                            _AggregatedFieldHolder.ChpAgregedList = FmrChampConditionList;
                            break;
                        }
                    default: 
                        {
                            _AggregatedFieldHolder.ChpAgregedList = null;
                            break;
                        }
                }
                // FillIndicatorZeros is called for every result slot, including slots that a
                // builder left null.
                if (_AggregatedFieldHolder.ChpAgregedList.HasAfficherZero()) {
                    for (ichp = 0; ichp <= (_Result != null ? _Result.Length : 0) - 1; ichp++) {
                        FillIndicatorZeros(this, ref _AggregatedFieldHolder, _Result[ichp]);
                    }
                }
            }
            finally {
                // Runs on every exit, normal, cancelled or failing; the formulas are destroyed
                // before the field list itself is freed.
                ppChpagregedList.DetruireFormule();
                ppChpagregedList.Free();

                // Engines are released and set to null only for the kinds that created them, so a
                // later call starts without them.
                switch (EtatType) {
                    case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge: 
                        {
                            if (FmrMoteurLigne != null)
                            {
                                FmrMoteurLigne.Liberer();
                                FmrMoteurLigne = null;
                            }
                            if (FmrMoteurColonne != null)
                            {
                                FmrMoteurColonne.Liberer();
                                FmrMoteurColonne = null;
                            }
                            break;
                        }
                }
                // Without aIsSupprimerObjet the global record list stays referenced by
                // FmrGlobaleEnregistrementList after return.
                if (aIsSupprimerObjet) {
                    if (FmrGlobaleEnregistrementList != null)
                    {
                        FmrGlobaleEnregistrementList.Liberer();
                        FmrGlobaleEnregistrementList = null;
                    }
                }
            }
            // One table per rupture group, or a single table without rupture; slots may be null.
            return _Result;
        }

        /// <summary>
        /// Builds a listing table from aEnregistrementList, with one column per checked listing
        /// field. For each aggregation type that some checked field uses, one aggregate row is
        /// appended to aEnregistrementList itself, so the list keeps those rows after return. An
        /// optional title row of field labels comes first.
        /// </summary>
        public mrMoteurDimension.TmrTableauSimple CreerListing(mrMoteurDimension.TmrEnregistrementList aEnregistrementList) {
            mrMoteurDimension.TmrTableauSimple Result;
            int ichpList;
            int i;
            // Set to 1 when the title row is shown and 0 otherwise; serves as the row offset and
            // enters the zebra parity.
            int lIsAfficheLibelleListing;
            int ii;
            // Groups the source list, the checked fields and the aggregate row under construction,
            // passed by reference to ComputeAdvancedAggregate.
            RecordListState _ListingState = default(RecordListState);
            mrMoteurDimension.TmrEnregistrementList _OldEnreg;
            // Entry k flags the aggregation type with ordinal k + 1, counting from aSomme, for
            // seven types in all.
            bool[] _IsAggrega = new bool[7];
            mrConstante.TAgregationType _AgregationType;
            _ListingState.aEnregistrementList = aEnregistrementList;
            _ListingState.ChpCheckedList = new mrChampReport.TmrChampReportList();
            //Remplire la liste des champ  valeurs chekés
            for (ichpList = 0; ichpList <= FmrChampListingList.Count - 1; ichpList++) {
                if (FmrChampListingList[ichpList].IsChecked)
                    _ListingState.ChpCheckedList.Add(FmrChampListingList[ichpList]);
            }
            // Clears every flag, walking the types upward from aSomme while the index stays inside
            // the array.
            for (_AgregationType = mrConstante.TAgregationType.aSomme; (byte)_AgregationType - 1 < _IsAggrega.Length; _AgregationType++) {
                _IsAggrega[(byte)_AgregationType-1] = false;
            }
            // A type is flagged as soon as one checked field has it enabled; the break skips the
            // remaining fields for that type.
            for (_AgregationType = mrConstante.TAgregationType.aSomme; (byte)_AgregationType - 1 < _IsAggrega.Length; _AgregationType++) {
                for (ichpList = 0; ichpList <= _ListingState.ChpCheckedList.Count - 1; ichpList++) {
                    if (_ListingState.ChpCheckedList[ichpList][_AgregationType]) {
                        _IsAggrega[(byte)_AgregationType-1] = true;
                        break;
                    }
                }
            }
            //Calcul des symboles non agregées avant les aggregations
            for (ichpList = 0; ichpList <= FmrChampListingList.Count - 1; ichpList++) {
                // Gestion du calcul symbole 
                if (FmrChampListingList[ichpList].IsChecked && FmrChampListingList[ichpList].IsSymbole && FmrChampListingList[ichpList].CalculSymboleType() == mrConstante.TCalculType.cInterne)
                {
                    // Symbols are computed on the global record list, not on aEnregistrementList,
                    // and only for checked symbol fields with an internal calculation.
                    FmrGlobaleEnregistrementList.CalculerSymbole(FmrChampListingList[ichpList]);
                }
            }
            // Aggregate rows are first collected here so that every aggregation reads only the
            // data rows; adding them to aEnregistrementList at once would let a later type, such
            // as the average after the sum, include the earlier aggregate rows.
            _OldEnreg = new mrMoteurDimension.TmrEnregistrementList(_ListingState.aEnregistrementList.mrChampSelectList);
            //Calcul des agrégation à la même et unique position, tout en conservant aEnregistrementList
            for (_AgregationType = mrConstante.TAgregationType.aSomme; (byte)_AgregationType - 1 < _IsAggrega.Length; _AgregationType++) {
                // One aggregate row per flagged type, sized like the first data record.
                if (_IsAggrega[(byte)_AgregationType-1]) {
                    //Si agregation nécessaire
                    _ListingState.Enregistrement = new mrMoteurDimension.TmrEnregistrement((_ListingState.aEnregistrementList[0].Taille()  ), _ListingState.aEnregistrementList, this);
                    // The rupture copy below needs more than two records in the list; rupture k
                    // goes to column ChpCheckedList.Count + k, so with 4 checked fields and one
                    // rupture, column 4 is copied.
                    _OldEnreg.Add(_ListingState.Enregistrement);
                    //Copier les enreg courants dans cette nouvelle ligne
                    if (_ListingState.aEnregistrementList.Count > 2) {
                        //Copier ruptures
                        for (i = 0; i <= FmrChampRuptureTrieeList.Count - 1; i++)
                            _ListingState.Enregistrement[_ListingState.ChpCheckedList.Count + i] = _ListingState.aEnregistrementList[0][_ListingState.ChpCheckedList.Count + i];
                    }
                    // Only columns whose field has the current type enabled are filled; other
                    // columns of the aggregate row keep the values the row was created with.
                    for (ichpList = 0; ichpList <= _ListingState.ChpCheckedList.Count-1; ichpList++) {
                        if (_ListingState.ChpCheckedList[ichpList][_AgregationType]) {
                            // For a calculated field totalled by the database, the value comes
                            // from ComputeAdvancedAggregate when its calculation type is cBDD,
                            // otherwise from the field's current text value.
                            if (_ListingState.ChpCheckedList[ichpList].IsCalcule(false) && _ListingState.ChpCheckedList[ichpList].IsCalculTotalBD) {
                                if (_ListingState.ChpCheckedList[ichpList].CalculType == mrConstante.TCalculType.cBDD)
                                    _ListingState.Enregistrement[ichpList] = ComputeAdvancedAggregate(ref _ListingState, this, _ListingState.ChpCheckedList[ichpList], ichpList, _AgregationType);
                                else
                                    _ListingState.Enregistrement[ichpList] = _ListingState.ChpCheckedList[ichpList].GetValeurTexte(null);
                            }
                            else
                                if (_AgregationType == mrConstante.TAgregationType.aSomme || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aSomme))) {
                                    // In the aDefaut row each field uses its own Agregation
                                    // setting, so a field set to sum also gets its sum there.
                                    mrMoteurDimension.TmrGroupe.ClassCalculerSomme(mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, _ListingState.Enregistrement, _ListingState.aEnregistrementList, ichpList, _ListingState.ChpCheckedList[ichpList].TypeChampRetour, true);
                                }
                                else
                                    if (_AgregationType == mrConstante.TAgregationType.aMoyenne || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aMoyenne))) {
                                        mrMoteurDimension.TmrGroupe.ClassCalculerMoyenne(mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, _ListingState.Enregistrement, _ListingState.aEnregistrementList, ichpList, _ListingState.ChpCheckedList[ichpList].TypeChampRetour, true);
                                    }
                                    else
                                        if (_AgregationType == mrConstante.TAgregationType.aNombreDe || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aNombreDe))) {
                                            mrMoteurDimension.TmrGroupe.ClassCalculerNombreDe(mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, _ListingState.Enregistrement, _ListingState.aEnregistrementList, ichpList, _ListingState.ChpCheckedList[ichpList].TypeChampRetour, true);
                                        }
                                        else
                                            if (_AgregationType == mrConstante.TAgregationType.aNombreDeSansDoublon || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aNombreDeSansDoublon))) {
                                                // Distinct count passes aNombreDeSansDoublon
                                                // explicitly, so the aDefaut row also gets a
                                                // distinct count when that is the field's setting.
                                                _ListingState.Enregistrement[ichpList] = ComputeAdvancedAggregate(ref _ListingState, this, _ListingState.ChpCheckedList[ichpList], ichpList, mrConstante.TAgregationType.aNombreDeSansDoublon);
                                            }
                                            else
                                                if (_AgregationType == mrConstante.TAgregationType.aMaximum || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aMaximum))) {
                                                    // Maximum and minimum are called without the
                                                    // trailing true that sum, average and count receive.
                                                    mrMoteurDimension.TmrGroupe.ClassCalculerMaximum(mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, _ListingState.Enregistrement, _ListingState.aEnregistrementList, ichpList, _ListingState.ChpCheckedList[ichpList].TypeChampRetour);
                                                }
                                                else
                                                    if (_AgregationType == mrConstante.TAgregationType.aMinimum || ((_AgregationType == mrConstante.TAgregationType.aDefaut) && (_ListingState.ChpCheckedList[ichpList].Agregation == mrConstante.TAgregationType.aMinimum))) {
                                                        mrMoteurDimension.TmrGroupe.ClassCalculerMinimum(mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, _ListingState.Enregistrement, _ListingState.aEnregistrementList, ichpList, _ListingState.ChpCheckedList[ichpList].TypeChampRetour);
                                                    }
                        }
                    }
                    //fin for ichpList
                }
            }
            //Ajouter les lignes agrégées après avoir calculer les agrégations
            for (ichpList = 0; ichpList <= _OldEnreg.Count - 1; ichpList++) {
                // Aggregate rows land after the data rows in type order from aSomme upward; with
                // sum and maximum flagged, the sum row comes first.
                _ListingState.aEnregistrementList.Add(_OldEnreg[ichpList]);
            }
            _OldEnreg.Free();
            //Créer le tableau d'après les valeurs du listing
            if (FIsAfficheLibelleListing)
                lIsAfficheLibelleListing = 1;
            else
                lIsAfficheLibelleListing = 0;
            // Creation et remplissage du tableau
            Result = new mrMoteurDimension.TmrTableauSimple(this, _ListingState.aEnregistrementList.Count + lIsAfficheLibelleListing //Nb lignes
                , _ListingState.ChpCheckedList.Count  //Nb colonnes
                , FmrChampRuptureTrieeList.Count, mrConstante.TPositionTotalType.ptAucune, mrConstante.TPositionTotalType.ptAucune, 0, 0);
            // Row 0 holds the field labels when the title row is on, and data rows then start at
            // row 1.
            if (FIsAfficheLibelleListing) {
                for (ichpList = 0; ichpList <= _ListingState.ChpCheckedList.Count - 1; ichpList++) {
                    Result.Alimenter(0, ichpList, _ListingState.ChpCheckedList[ichpList].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleListing
                        , null, _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                }
            }
            // Counts data rows; it always equals i, and its parity drives the zebra styling.
            ii = 0;
            for (i = 0; i <= _ListingState.aEnregistrementList.Count - 1; i++) {
                for (ichpList = 0; ichpList <= _ListingState.ChpCheckedList.Count - 1; ichpList++) {
                    {
                        // Without zebra format every data row uses the first listing style.
                        if (!FIsFormatZebre)
                            Result.Alimenter(lIsAfficheLibelleListing + i, ichpList, _ListingState.aEnregistrementList[i][ichpList], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, _ListingState.aEnregistrementList[i], _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                        else
                            if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage && mrCommun.Units.mrCommun.mrCommun_IsSDK)
                                switch (ii % 2) {
                                    // For the pPage product in SDK mode the parity ignores the
                                    // title row, so the first data row always gets the first
                                    // style.
                                    case 0: 
                                        {
                                            Result.Alimenter(lIsAfficheLibelleListing + i, ichpList, _ListingState.aEnregistrementList[i][ichpList], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, _ListingState.aEnregistrementList[i], _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                                            break;
                                        }
                                    case 1: 
                                        {
                                            Result.Alimenter(lIsAfficheLibelleListing + i, ichpList, _ListingState.aEnregistrementList[i][ichpList], mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing, _ListingState.aEnregistrementList[i], _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                                            break;
                                        }
                                }
                            else
                                switch ((lIsAfficheLibelleListing + ii) % 2) {
                                    // Otherwise the title offset enters the parity: with the title
                                    // row shown, the first data row gets the second style and the
                                    // next one the first.
                                    case 0: 
                                        {
                                            Result.Alimenter(lIsAfficheLibelleListing + i, ichpList, _ListingState.aEnregistrementList[i][ichpList], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, _ListingState.aEnregistrementList[i], _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                                            break;
                                        }
                                    case 1: 
                                        {
                                            Result.Alimenter(lIsAfficheLibelleListing + i, ichpList, _ListingState.aEnregistrementList[i][ichpList], mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing, _ListingState.aEnregistrementList[i], _ListingState.ChpCheckedList[ichpList], mrConstante.TAlignementIndicateurType.alColonne, true);
                                            break;
                                        }
                                }
                    }
                }
                ii++;
            }
            _ListingState.ChpCheckedList.Free();
            return Result;
        }

        /// <summary>
        ///  Crée le résultat
        /// </summary>
        public mrMoteurDimension.TmrTableauSimple CreerCellule(mrMoteurDimension.TmrEnregistrementList aEnregistrementList) {
            mrMoteurDimension.TmrTableauSimple Result;
            int j;
            int jj;
            int CountCol = 0;
            int CountLigne = 0;
            // The alignment decides which table dimension carries the checked cell fields; any
            // other alignment gives a single cell.
            switch (FAlignementIndicateurCellule) {
                case mrConstante.TAlignementIndicateurType.alColonne: 
                    {
                        // With alColonne and 3 checked fields, the table is created with 1 and 3
                        // as its first two sizes and filled at (0,0), (0,1), (0,2) from record
                        // columns 0 to 2.
                        CountCol = 1;
                        CountLigne = FmrChampCelluleList.CountChecked();
                        break;
                    }
                case mrConstante.TAlignementIndicateurType.alLigne: 
                    {
                        // With alLigne the sizes swap, and 3 checked fields fill (0,0), (1,0),
                        // (2,0).
                        CountCol = FmrChampCelluleList.CountChecked();
                        CountLigne = 1;
                        break;
                    }
                default: 
                    {
                        // Only checked field 0 is placed, at (0,0).
                        CountCol = 1;
                        CountLigne = 1;
                        break;
                    }
            }
            //3 D
            Result = new mrMoteurDimension.TmrTableauSimple(this, CountCol //Nb lignes
                , CountLigne //Nb colonnes
                , FmrChampRuptureTrieeList.Count, mrConstante.TPositionTotalType.ptAucune, mrConstante.TPositionTotalType.ptAucune, 0, 0);
            // Creation et remplissage du tableau
            for (j = 0; aEnregistrementList.Count > 0 && j <= CountCol - 1; j++) {
                // One of j and jj is always 0, so j + jj walks the checked fields in order.
                for (jj = 0; jj <= CountLigne - 1; jj++) {
                    // Only the first record is read; nothing is filled when aEnregistrementList is empty.
                    // Record column k holds checked field k.
                    Result.Alimenter(j, jj, aEnregistrementList[0][j + jj], mrFormatCellule.TDispositionCelluleType.rnpCellule, aEnregistrementList[0], FmrChampCelluleList.get_Checked(j + jj), FAlignementIndicateurCellule, true);
                }
            }
            return Result;
        }

        /// <summary>
        /// Crée le moteur dimension
        /// </summary>
        public void CreerMoteurDimension(mrChampReport.TmrChampReportList aChpSelectList) {
            int iDim;
            int iIndic;
            int iRupt;

            // Both engines get the same field list, dimensions, indicators and ruptures and differ
            // only by their TMoteurType; CreerReport releases them in its finally block.
            FmrMoteurLigne = new mrMoteurDimension.TmrMoteurDimension(this, mrMoteurDimension.TMoteurType.mLigne, aChpSelectList);
            FmrMoteurColonne = new mrMoteurDimension.TmrMoteurDimension(this, mrMoteurDimension.TMoteurType.mColonne, aChpSelectList);
            //Déclaration des dimensions
            for (iDim = 0; iDim <= FmrChampLigneList.Count - 1; iDim++) {
                if (FmrChampLigneList[iDim].IsChecked) {
                    FmrMoteurLigne.mrChampDimensionList.Add(FmrChampLigneList[iDim]);
                    FmrMoteurColonne.mrChampDimensionList.Add(FmrChampLigneList[iDim]);
                }
            }
            // The line counts are read before any column dimension is appended; taken after the
            // next loop, they would include the column dimensions.
            FmrMoteurLigne.CountDimensionLigne = FmrMoteurLigne.mrChampDimensionList.Count;
            FmrMoteurColonne.CountDimensionLigne = FmrMoteurLigne.mrChampDimensionList.Count;
            FmrMoteurLigne.CountDimensionLigneVisible = FmrMoteurLigne.mrChampDimensionList.CountVisible();
            FmrMoteurColonne.CountDimensionLigneVisible = FmrMoteurLigne.CountDimensionLigneVisible;
            for (iDim = 0; iDim <= FmrChampColonneList.Count - 1; iDim++) {
                if (FmrChampColonneList[iDim].IsChecked) {
                    FmrMoteurColonne.mrChampDimensionList.Add(FmrChampColonneList[iDim]);
                    FmrMoteurLigne.mrChampDimensionList.Add(FmrChampColonneList[iDim]);
                }
            }
            // Column counts are the totals minus the line counts: with 2 checked line fields and 3
            // checked column fields the list holds 5 entries, so CountDimensionColonne is 3.
            FmrMoteurColonne.CountDimensionColonne = FmrMoteurColonne.mrChampDimensionList.Count - FmrMoteurColonne.CountDimensionLigne;
            FmrMoteurLigne.CountDimensionColonne = FmrMoteurColonne.CountDimensionColonne;
            // The visible counts use the same subtraction, with CountVisible on the full list.
            FmrMoteurLigne.CountDimensionColonneVisible = FmrMoteurColonne.mrChampDimensionList.CountVisible() - FmrMoteurColonne.CountDimensionLigneVisible;
            FmrMoteurColonne.CountDimensionColonneVisible = FmrMoteurLigne.CountDimensionColonneVisible;
            //Déclaration des indicateurs
            for (iIndic = 0; iIndic <= FmrChampIndicateurList.Count - 1; iIndic++) {
                // Only checked indicators are added, in list order, to both engines.
                if (FmrChampIndicateurList[iIndic].IsChecked) {
                    FmrMoteurLigne.mrChampIndicateurList.Add(FmrChampIndicateurList[iIndic]);
                    FmrMoteurColonne.mrChampIndicateurList.Add(FmrChampIndicateurList[iIndic]);
                }
            }
            //Déclaration des sous totaux
            for (iRupt = 0; iRupt <= FmrChampRuptureTrieeList.Count - 1; iRupt++) {
                // Every sorted rupture field is added to both engines, with no IsChecked test.
                FmrMoteurLigne.mrChampRuptureList.Add(FmrChampRuptureTrieeList[iRupt]);
                FmrMoteurColonne.mrChampRuptureList.Add(FmrChampRuptureTrieeList[iRupt]);
            }
        }
    }
}
