/*
 * Reads one saved comment of comma-separated key=value pairs into a TmrChampReport and adds the
 * field to its owning report. ChargerViaCommentaire parses the comment into a temporary list and
 * first settles name, type, qualification and formula, either from a source field or from the
 * comment. It then appends the field to the owner list chosen by its function and switches on that
 * function to read only the keys that apply. After the switch it settles the label, zero display,
 * transformation assistant, cell format, symbol fonts and chart flag, and frees its two temporary
 * lists. It reads and writes state held by the owner report (its field, indicator and sub-report
 * lists) and the global mask list, which it may extend.
 */
using System;

namespace mrChampReport
{
    [Elrevia.Delphi.TUnitNameAttribute("mrChampReport")]
    public partial class TmrChampReport : mrChampBI.TmrChampBI
    {
        /// <summary>
        /// Loads this field's settings from one saved comment of comma-separated key=value pairs
        /// and registers the field in the owner report's list for its function. The owner must be a
        /// TmrReport, because every owner access casts to it. aTableur may be null; it is used only
        /// to translate masks and to load formats. The drill and zone-listing flags are
        /// report-level defaults that apply only when the comment does not carry its own key. Most
        /// settings whose key is absent are not reset, so an object that is loaded again keeps its
        /// earlier values for them.
        /// </summary>
        public void ChargerViaCommentaire(mrFormatCellule.TmrTableur aTableur, string aCommentaire, bool aHasDrillLigne, bool aHasDrillColonne, bool aHasZoneListing)
        {
            // Holds the comment split into name=value entries, and every setting below is read
            // from it by key. Through get_Values, an absent key and a key present with an empty
            // value both read back as an empty string, so most tests cannot tell them apart. Only
            // the tests that call IndexOfName react to presence alone.
            Elrevia.Vcl.TStringList TempStrList;
            // Scratch list for the subtotal key, used by both the row-and-column path and the
            // listing path. Each assignment to its CommaText replaces its entries, so a previous
            // subtotal list never carries into the next membership tests.
            Elrevia.Vcl.TStringList TempSousTotaLStringList;
            // Assigned only in the multi-report branch. When the named sub-report is not found it
            // is null and the source lookup is skipped.
            mrReport.TmrReport TempSousReport;
            // For OpenOffice the fixed symbol values below are wrapped in double quotes; for any
            // other spreadsheet they are left bare.
            string TempGuillemet = ((global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tOpenOffice) ? ("\"") : (""));
            FIsChecked = true;
            // Both temporary lists are created here and freed as the last two steps of the method.
            // Nothing else holds them.
            TempStrList = new Elrevia.Vcl.TStringList();
            TempSousTotaLStringList = new Elrevia.Vcl.TStringList();
            (TempStrList).CommaText = aCommentaire;
            // The label key takes precedence over the name key. The name set here is also what the
            // error message at the model check shows, and it is the FNom used for the default
            // slicer name.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLibelle), "") != 0)
            {
                // For example, a comment that holds both a label "Total sales" and a name "S1"
                // leaves FNom as "Total sales" at this point.
                FNom = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLibelle);
            }
            else
            {
                // Reached when the label key is absent or empty. The name key may be absent too,
                // and then FNom is empty here and also in any exception message raised below.
                FNom = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleNom);
            }
            // Taken as written, and empty when the key is absent. Outside a multi-report it is the
            // only key used to find the source field in the owner's field list.
            FNomSQL = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleNomSQL);
            // A missing key or a value that is not a boolean yields cDefautIsChecked.
            FIsChecked = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsChecked), mrConstante.Units.mrConstante.cDefautIsChecked, false);
            // Read before the branch that follows, because it chooses between the source lookup,
            // the symbol defaults and the formula path. A true value sends the field to the symbol
            // path even when the comment also carries a formula.
            FIsSymbole = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsSymbole), mrConstante.Units.mrConstante.cDefautIsSymbole, false);
            // This branch runs only for a field with no formula that is not a symbol, so its type,
            // qualification and translations come from a source field. Formula fields and symbol
            // fields take theirs from the comment.
            if (((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTexteFormule), "") == 0) && (!FIsSymbole)))
            {
                // In a multi-report the source is looked up by name in the named sub-report's
                // listing fields. Otherwise it is looked up by this field's SQL name in the
                // owner's field list. If no sub-report matches, mrChampSource keeps whatever value
                // it held before this call.
                if (((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).IsMultiReport)
                {
                    // The sub-report is looked up by the value of the report key, not by this
                    // field's own name.
                    TempSousReport = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrSousReportList.GetByNom((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleReport), null);
                    // When no sub-report matches, the lookup is skipped entirely. The
                    // qualification and type set below then depend on whether the value left in
                    // mrChampSource is null.
                    if (TempSousReport != null)
                    {
                        // Inside the sub-report the lookup key is the comment's source key, so
                        // FNomSQL plays no part in a multi-report lookup. The two boolean
                        // arguments are the same ones the single-report lookup passes.
                        mrChampSource = TempSousReport.mrChampListingList.GetByNomSQL((TempStrList).get_Values(mrConstante.Units.mrConstante.cClemrChampSource), true, false);
                    }
                }
                else
                {
                    // The owner's mrChampBIList is searched with the SQL name read above. Whatever
                    // GetByNomSQL returns, null included, replaces any source held from an earlier
                    // load.
                    mrChampSource = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrChampBIList.GetByNomSQL((FNomSQL), true, false);
                }
                // Everything in this branch depends on a source having been found. Qualification,
                // type and translations are then copied from it, so a type key in the comment is
                // ignored for such a field.
                if (mrChampSource != null)
                {
                    FQualification = ((mrChampBI.TmrChampBI)mrChampSource).Qualification;
                    FTypeChamp = mrChampSource.TypeChamp;
                    // A source that is itself a report field contributes its return type, which
                    // replaces the type copied just above.
                    if (mrChampSource is TmrChampReport)
                    {
                        FTypeChamp = ((TmrChampReport)(object)(mrChampSource)).TypeChampRetour;
                    }
                    (FmrTraductionList).CommaText = mrChampSource.mrTraductionList.CommaText;
                }
                else
                {
                    // With no source, the field defaults to a dimension of text type, unless the
                    // comment names a type.
                    FQualification = mrConstante.TQualificationType.qDimension;
                    if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp), "") == 0)
                    {
                        FTypeChamp = mrConstante.TChampType.ftmrTexte;
                    }
                    else
                    {
                        // GetEnumValue returns -1 for an unknown name, and the byte cast turns
                        // that into 255. An unknown type name therefore yields an out-of-range
                        // ordinal instead of raising. The same holds for every enum read in this
                        // way below.
                        FTypeChamp = (mrConstante.TChampType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TChampType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp))));
                    }
                    // A missing source raises only when the report is attached to a model. The
                    // message carries this field's name and the model's name. Without a model the
                    // field still loads, with the defaults above.
                    if (((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrModele != null)
                    {
                        // The throw leaves the object partly loaded. FNom, FNomSQL, the two flags,
                        // FQualification and FTypeChamp are already set. The field has not yet
                        // been added to any owner list, and none of the later settings are read.
                        throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampExistePlusDansModele, new object[] { FNom, (
                                ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrModele.Nom) }));
                    }
                }
                // The formula and aggregation are copied only from a database-calculated source
                // that is owned by a model not currently loading. In every other case
                // FTexteFormule keeps its previous value.
                if (mrChampSource != null && ((mrChampBI.TmrChampBI)mrChampSource).CalculType == mrConstante.TCalculType.cBDD && (
                    Elrevia.Vcl.TComponentHelper.get_Owner(mrChampSource) is mrModele.TmrModele))
                {
                    // IsChargement is checked on the owner of the source, not on this field's
                    // owner report.
                    if (!((mrModele.TmrModele)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(mrChampSource))).IsChargement)
                    {
                        // The formula text is the source's own. A formula key in the comment
                        // cannot lead here, because a non-empty formula key sends the field to the
                        // formula path instead.
                        FTexteFormule = ((mrChampBI.TmrChampBI)mrChampSource).TexteFormule;
                        // The aggregation copied here can still be replaced by the aggregation key
                        // that is read after the three branches.
                        FAgregationFormule = ((mrChampBI.TmrChampBI)mrChampSource).AgregationFormule;
                    }
                }
            }
            else if (FIsSymbole)
            {
                // A symbol without a type key becomes numeric. An explicit key is parsed like
                // every other enum in this method.
                if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp), "") == 0)
                {
                    FTypeChamp = mrConstante.TChampType.ftmrNumerique;
                }
                else
                {
                    FTypeChamp = (mrConstante.TChampType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TChampType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp))));
                }
                // Symbols are always indicators, whatever the comment holds, and their aggregation
                // starts as afChamp.
                FQualification = mrConstante.TQualificationType.qIndicateur;
                FAgregationFormule = mrConstante.TAgregationFormuleType.afChamp;
            }
            else
            {
                // The formula text comes straight from the comment. It is non-empty here, since
                // this path is reached only when the formula key holds a value and the field is
                // not a symbol. Neither the symbol path nor the formula path touches
                // mrChampSource, so it keeps whatever it held before the call, and that value
                // later feeds the dynamic-label test.
                FTexteFormule = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTexteFormule);
                if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp), "") == 0)
                {
                    // Like a symbol, a formula field with no type key is numeric. Unlike a symbol,
                    // its aggregation is left as it was unless the aggregation key below sets it.
                    FTypeChamp = mrConstante.TChampType.ftmrNumerique;
                }
                else
                {
                    FTypeChamp = (mrConstante.TChampType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TChampType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTypeChamp))));
                }
                // Formula fields are indicators regardless of the comment. No qualification key is
                // read anywhere in this method.
                FQualification = mrConstante.TQualificationType.qIndicateur;
            }
            // This comes after all three branches, so an aggregation key in the comment overrides
            // the value taken from the source or set for a symbol.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregationFormule), "") != 0)
            {
                // For example, a symbol whose comment also holds an aggregation name ends with
                // that value instead of afChamp. An unknown name gives ordinal 255.
                FAgregationFormule = (mrConstante.TAgregationFormuleType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationFormuleType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregationFormule))));
            }
            // The function must be read before registration, because it selects which of the
            // owner's lists receives this field.
            FFonction = (mrConstante.TFonctionType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TFonctionType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFonction))));
            // The list returned for this function is stored in FList before the field is appended
            // to it.
            FList = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).GetChampReportList(FFonction);
            // The field is added on every call, and nothing here removes an earlier entry.
            FList.Add(this);
            // A missing or non-boolean key gives cDefautIsCalculTotalBD. Unlike the settings in
            // the switch below, this flag is read for every function.
            FIsCalculTotalBD = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsCalculTotalBD), mrConstante.Units.mrConstante.cDefautIsCalculTotalBD, false);
            // The calculation type is decided in priority order. A true spreadsheet flag wins,
            // then an explicit type, then a database calculation when a formula text is present,
            // and otherwise none. A spreadsheet flag set to false falls through to the next test.
            if ((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsCalculTableur), "") != 0) && Elrevia.Vcl.Units.SysUtils.StrToBoolDef(
                (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsCalculTableur),
                mrConstante.Units.mrConstante.cDefautIsCalculTableur, false))
            {
                // For example, a true spreadsheet flag together with an explicit calculation type
                // still gives cTableur, because this test runs first.
                FCalculType = mrConstante.TCalculType.cTableur;
            }
            else if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCalculType), "") != 0)
            {
                // Reached when the spreadsheet flag is absent or parses as false. An explicit type
                // then wins over any formula text.
                FCalculType = (mrConstante.TCalculType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TCalculType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCalculType))));
            }
            else if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTexteFormule), "") != 0)
            {
                // For example, a comment with a formula text and neither of the two keys above
                // gets cBDD. The test reads the comment's formula key, so a formula copied from a
                // source does not count here.
                FCalculType = mrConstante.TCalculType.cBDD;
            }
            else
            {
                // No spreadsheet flag, no explicit type and no formula key leave the field with no
                // calculation. The calculation type settled here is the one passed later to the
                // assistant's SQL call.
                FCalculType = mrConstante.TCalculType.cAucun;
            }
            // With no mask key, the field gets its own copy of the default native mask.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleMasque), "") == 0)
            {
                SetMasque(MasqueNatifParDefaut().Clone());
            }
            else
            {
                // The shared mask list is searched by the native mask string. A hit is cloned
                // before it is handed to SetMasque, and a miss passes null through the ?.
                // operator. The null test that follows reads the mask back from FmrFormatCellule.
                SetMasque(global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleMasque))?.Clone());
                // If the shared mask list has no match, a mask is built from the native string,
                // translated for the open spreadsheet. A clone of it is then added to the shared
                // list, so later fields with the same mask find it there. Without a spreadsheet,
                // the default mask is used instead.
                if (((FmrFormatCellule)).mrMasque == null)
                {
                    // aTableur is tested for null only here. The format loaders called later
                    // receive it as it was passed, null or not.
                    if (aTableur == null)
                    {
                        SetMasque(MasqueNatifParDefaut().Clone());
                    }
                    else
                    {
                        // The mask is built from two strings: the native text from the comment and
                        // its local translation for this spreadsheet, both produced through the
                        // shared factory instance. It is assigned to FmrFormatCellule directly
                        // rather than through SetMasque.
                        FmrFormatCellule.mrMasque = global::mrMasque.TmrMasque.ClassCreerMasque(global::mrMasque.TmrMasque.TmrMasqueFactory.Instance, (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleMasque), global::mrMasque.TmrMasque.ClassTraduireNatifLocal(global::mrMasque.TmrMasque.TmrMasqueFactory.Instance, aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleMasque)));
                        // The list receives a clone, so the field and the shared list never hold
                        // the same mask instance.
                        global::mrMasque.Units.mrMasque.mrMasqueList.Add((FmrFormatCellule.mrMasque.Clone()));
                    }
                }
            }
            // Each function reads only its own keys. Keys that belong to other functions are
            // ignored even if they are present.
            switch (FFonction)
            {
                // Rows and columns share one path. Where they differ, as for the drill flag, the
                // code tests FFonction again inside.
                case mrConstante.TFonctionType.fLigne:
                case mrConstante.TFonctionType.fColonne:
                    // The sort is read on every load. A missing or unknown name becomes ordinal
                    // 255, which matches none of the cases in the two switches on FTri, so neither
                    // the sort indicator nor the fixed values are read.
                    FTri = (mrConstante.TTriType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TTriType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTri))));
                    // This first switch handles sorts by indicator, and a second one further down
                    // handles fixed sorts. The drill flag is read between them and does not depend
                    // on the sort.
                    switch (FTri)
                    {
                        // For a row or column field sorted by an indicator, the sort indicator is
                        // looked up by name among the owner's indicators, and only when the key is
                        // non-empty. Otherwise FIndicateurTri keeps its previous value.
                        case mrConstante.TTriType.tCroissant:
                        case mrConstante.TTriType.tDecroissant:
                            // An empty sort-indicator key leaves FIndicateurTri unchanged, so a
                            // value resolved on an earlier load survives.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIndicTri), "") != 0)
                            {
                                // The name is resolved against the owner's mrChampIndicateurList
                                // as it stands at this moment. Only indicators already in that
                                // list can be found.
                                FIndicateurTri = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrChampIndicateurList.GetByNom((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIndicTri));
                            }
                            break;
                    }
                    // A row or column field is visible unless the comment says otherwise.
                    FIsVisible = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsVisible), true, false);
                    // An explicit drill key wins whenever it is non-empty. Without it, the
                    // report-level flag applies, the row flag to row fields and the column flag to
                    // column fields. Failing both, the constant default stays.
                    FIsDrillUpDown = mrConstante.Units.mrConstante.cDefautIsDrillUpDown;
                    // For example, with aHasDrillLigne true and the drill key set to False, a row
                    // field ends with FIsDrillUpDown false, because the explicit key is tested
                    // first.
                    if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHasDrillUpDown), "") != 0)
                    {
                        // A non-empty value that is not a boolean yields false here, not the
                        // constant default set just above.
                        FIsDrillUpDown = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHasDrillUpDown), false, false);
                    }
                    else if ((aHasDrillLigne && (FFonction == mrConstante.TFonctionType.fLigne)))
                    {
                        // A row field takes the report's row drill flag only when the comment says
                        // nothing about drilling.
                        FIsDrillUpDown = true;
                    }
                    else if ((aHasDrillColonne && (FFonction == mrConstante.TFonctionType.fColonne)))
                    {
                        // The column flag reaches only column fields. A row field with
                        // aHasDrillColonne true and no key keeps cDefautIsDrillUpDown.
                        FIsDrillUpDown = true;
                    }
                    switch (FTri)
                    {
                        // Only the three fixed sorts read fixed values. Either a zone name
                        // is stored, or the name is cleared and the fixed value list is loaded.
                        // For the other sorts both are left unchanged.
                        case mrConstante.TTriType.tFixeSansAjout:
                        case mrConstante.TTriType.tFixeAjoutDebut:
                        case mrConstante.TTriType.tFixeAjoutFin:
                            // A missing or non-boolean key gives cDefautIsFixerSurZone.
                            FIsFixerSurZone = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsFixerSurZone), mrConstante.Units.mrConstante.cDefautIsFixerSurZone, false);
                            if (FIsFixerSurZone)
                            {
                                // The zone name is stored as written and may be empty.
                                // FValeurFixer is not touched on this branch, so it keeps any list
                                // loaded before.
                                FFixerSurZoneNom = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFixerSurZoneNom);
                            }
                            else
                            {
                                // The zone name is cleared, and FValeurFixer takes the fixed
                                // values from the comment, replacing its previous entries. An
                                // absent key leaves it empty.
                                FFixerSurZoneNom = "";
                                (FValeurFixer).CommaText = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFixer);
                            }
                            // The newer key is preferred whenever it is non-empty. The older key
                            // is read only as a fallback, so both spellings load.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew), "") != 0)
                            {
                                // For example, a newer key "True" with an older key "False" gives
                                // true, and an absent newer key with an older key "True" also
                                // gives true.
                                FIsAfficherElementSansValeur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew),
                                    false, false);
                            }
                            else
                            {
                                // Reached only when the newer key is absent or empty. A
                                // non-boolean value gives false.
                                FIsAfficherElementSansValeur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurOld),
                                    false, false);
                            }
                            break;
                    }
                    // A missing or non-boolean key gives cDefautIsPodium. When the flag is false,
                    // the podium settings below are skipped and FPodium keeps its earlier values.
                    FIsPodium = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsPodium), mrConstante.Units.mrConstante.cDefautIsPodium, false);
                    if (FIsPodium)
                    {
                        // Podium type and direction are parsed as enum names. An absent key
                        // becomes ordinal 255 instead of raising.
                        FPodium.PodiumType = (mrConstante.TPodiumType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPodiumType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumType))));
                        FPodium.Sens = (mrConstante.TSensType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TSensType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumSens))));
                        // The podium indicator is resolved by name among the owner's indicators at
                        // load time.
                        FPodium.Indicateur = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrChampIndicateurList.GetByNom((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumIndicateur));
                        // The podium value is kept as text, and no numeric parse happens during
                        // loading.
                        FPodium.Valeur = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumValeur);
                        // StrToBool has no default, so it raises on an empty or non-boolean value.
                        // A comment with the podium enabled must carry this key.
                        FPodium.IsAllValues = Elrevia.Vcl.Units.SysUtils.StrToBool(
                            (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumIsAllValues), false);
                        // Unlike IsAllValues just above, this flag has a default,
                        // cDefautPodiumIsAutre, so its key is optional.
                        FPodium.IsAutre = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumIsAutre),
                            mrConstante.Units.mrConstante.cDefautPodiumIsAutre, false);
                        // The label for the remaining group is stored as is, and is empty when the
                        // key is absent.
                        FPodium.LibelleAutre = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePodiumLibelleAutre);
                    }
                    if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePositionSousTotal), "") == 0)
                    {
                        // Row fields and column fields both use cDefautPositionTotalLigne when the
                        // key is absent.
                        FPositionSousTotal = mrConstante.Units.mrConstante.cDefautPositionTotalLigne;
                    }
                    else
                    {
                        // An unknown name becomes ordinal 255 here as well.
                        FPositionSousTotal = (mrConstante.TPositionTotalType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePositionSousTotal))));
                    }
                    // Each subtotal flag is true exactly when its enum name appears in the list.
                    // For example, "aSomme,aMaximum" sets those two flags and clears the other
                    // five. When the key is absent, all seven flags keep their previous values.
                    if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSousTotal), "") != 0)
                    {
                        (TempSousTotaLStringList).CommaText = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSousTotal);
                        // Membership is tested per whole entry through IndexOf, and entries that
                        // name none of the seven values are ignored. For example,
                        // "aMoyenne,aInconnu" sets only the average flag.
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aSomme)] = TempSousTotaLStringList.IndexOf("aSomme") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aMoyenne)] = TempSousTotaLStringList.IndexOf("aMoyenne") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aNombreDe)] = TempSousTotaLStringList.IndexOf("aNombreDe") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aNombreDeSansDoublon)] = TempSousTotaLStringList.IndexOf("aNombreDeSansDoublon") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aMaximum)] = TempSousTotaLStringList.IndexOf("aMaximum") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aMinimum)] = TempSousTotaLStringList.IndexOf("aMinimum") != -1;
                        FSousTotalArray[(byte)(mrConstante.TAgregationType.aDefaut)] = TempSousTotaLStringList.IndexOf("aDefaut") != -1;
                    }
                    // Inserting a line and inserting a page break both default to false when the
                    // key is absent or not a boolean.
                    FIsInsererLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsInsererLigne), false, false);
                    FIsInsererSautPage = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsInsererSautPage), false, false);
                    // Height and width are read only for the page product. Otherwise FHauteur and
                    // FLargeur keep their previous values.
                    if (global::mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
                    {
                        // StrToIntDef falls back to cDefautHauteurChamp and cDefautLargeurChamp on
                        // an empty or non-integer value, so a bad size never raises.
                        FHauteur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHauteurChamp), mrConstante.Units.mrConstante.cDefautHauteurChamp);
                        FLargeur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLargeurChamp), mrConstante.Units.mrConstante.cDefautLargeurChamp);
                    }
                    break;
                // Indicators set their aggregation through SetAgregation, while listing and cell
                // fields assign the Agregation property. Condition fields also use the property,
                // but only when the key is present.
                case mrConstante.TFonctionType.fIndicateur:
                    // The aggregation key is read without an emptiness test, so an absent key
                    // passes ordinal 255 to SetAgregation.
                    SetAgregation((mrConstante.TAgregationType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation)))));
                    // The test goes through the IsSymbole property. Everything up to the else
                    // reads plain indicator settings, and the else handles symbol indicators.
                    if (!IsSymbole)
                    {
                        // Dots are first swapped for the mask decimal separator, so that saved
                        // values parse locally, and the result is formatted back to text. An empty
                        // or unparsable value gives 1, so FCoefficient becomes "1". For example,
                        // "0.5" with a comma separator parses as one half.
                        FCoefficient = Elrevia.Vcl.Units.SysUtils.FloatToStr(Elrevia.Vcl.Units.SysUtils.StrToFloatDef(
                            Elrevia.Vcl.Units.SysUtils.StringReplace((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCoeff),
                             ".", global::mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, (Elrevia.Vcl.TReplaceFlags)(1 << (int)(Elrevia.Vcl.TReplaceFlag.rfReplaceAll))), (double)(1d)));
                        // The display mode is read on every non-symbol load, and an absent key
                        // gives ordinal 255.
                        FPourcentage.Mode = (mrConstante.TOperationIndicateurType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperationIndicateurType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAffichage))));
                        // For example, a newer key "False" with an older key "True" gives false,
                        // since a non-empty newer key hides the older one entirely.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsLigneNew), "") != 0)
                        {
                            FPourcentage.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsLigneNew), false, false);
                        }
                        else
                        {
                            FPourcentage.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsLigneOld), false, false);
                        }
                        // Only the reference names are stored. The reference objects are cleared
                        // here rather than looked up.
                        FPourcentage.ReferenceLigne = null;
                        // The name is cleared before the flag test. A field loaded without a row
                        // reference therefore ends with an empty name, whatever an earlier load
                        // stored.
                        FPourcentage.NomChampLigne = "";
                        if (FPourcentage.IsReferenceLigne)
                        {
                            // Presence of the key is enough, so a key that is present but empty
                            // yields an empty name. If both keys are present, the older key wins
                            // because it is read second.
                            if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cClePourcentChampLigneNew)) != -1)
                            {
                                FPourcentage.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampLigneNew);
                            }
                            // For example, a newer key "Region" and an older key "Zone" end as
                            // "Zone", while a newer key "Region" alone ends as "Region".
                            if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cClePourcentChampLigneOld)) != -1)
                            {
                                FPourcentage.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampLigneOld);
                            }
                        }
                        // The column reference follows the same rules as the row reference. The
                        // newer flag key comes first with the older as fallback, and presence
                        // alone decides between the two name keys.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsColonneNew), "") != 0)
                        {
                            FPourcentage.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsColonneNew), false, false);
                        }
                        else
                        {
                            FPourcentage.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsColonneOld), false, false);
                        }
                        FPourcentage.ReferenceColonne = null;
                        FPourcentage.NomChampColonne = "";
                        if (FPourcentage.IsReferenceColonne)
                        {
                            if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cClePourcentChampColonneNew)) != -1)
                            {
                                FPourcentage.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampColonneNew);
                            }
                            if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cClePourcentChampColonneOld)) != -1)
                            {
                                FPourcentage.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampColonneOld);
                            }
                        }
                        // The indicator reference flag uses the same newer-then-older fallback as
                        // the row and column flags.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsIndicateurNew), "") != 0)
                        {
                            FPourcentage.IsReferenceIndicateur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsIndicateurNew), false, false);
                        }
                        else
                        {
                            FPourcentage.IsReferenceIndicateur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentIsIndicateurOld), false, false);
                        }
                        FPourcentage.ReferenceIndicateur = null;
                        FPourcentage.NomChampIndicateur = "";
                        if (FPourcentage.IsReferenceIndicateur)
                        {
                            // For the indicator reference, the older key overrides only when it is
                            // non-empty, unlike the row and column references above, where
                            // presence alone decides.
                            FPourcentage.NomChampIndicateur = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampIndicateurNew);
                            // For example, a newer key "Margin" with an empty older key keeps
                            // "Margin", and an older key "Sales" replaces it. A present but empty
                            // older key never clears the name.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampIndicateurOld), "") != 0)
                            {
                                FPourcentage.NomChampIndicateur = (TempStrList).get_Values(mrConstante.Units.mrConstante.cClePourcentChampIndicateurOld);
                            }
                        }
                        // Running-total and difference settings are reset to a plain value with no
                        // references. Only the keys read below can turn them on.
                        FCumul.Mode = mrConstante.TOperationIndicateurType.aValeur;
                        FCumul.IsReferenceLigne = false;
                        FCumul.ReferenceLigne = null;
                        FCumul.NomChampLigne = "";
                        FCumul.IsReferenceColonne = false;
                        FCumul.ReferenceColonne = null;
                        FCumul.NomChampColonne = "";
                        FDifferenceVariation.Mode = mrConstante.TOperationIndicateurType.aValeur;
                        FDifferenceVariation.IsReferenceLigne = false;
                        FDifferenceVariation.ReferenceLigne = null;
                        FDifferenceVariation.NomChampLigne = "";
                        FDifferenceVariation.IsReferenceColonne = false;
                        FDifferenceVariation.ReferenceColonne = null;
                        FDifferenceVariation.NomChampColonne = "";
                        // A running total is recognised when either the newer or the older
                        // operation key holds the enum name of aCumul.
                        if ((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aCumul))) == 0) ||
                                (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurOldOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aCumul))) == 0))
                        {
                            // A running total found on either generic key sets the mode here,
                            // before its reference flags are read from the generic reference keys.
                            FCumul.Mode = mrConstante.TOperationIndicateurType.aCumul;
                            // The generic reference keys are shared by this running-total block
                            // and the difference block below. If the newer operation key holds
                            // aCumul and the older one holds aDifference, both blocks run and both
                            // take the same references.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld), "") != 0)
                            {
                                FCumul.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld), false, false);
                            }
                            else
                            {
                                FCumul.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneOldOld), false, false);
                            }
                            // The names are read only when the flag is true. Otherwise they stay
                            // empty from the reset above.
                            if (FCumul.IsReferenceLigne)
                            {
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld)) != -1)
                                {
                                    FCumul.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld);
                                }
                                // When both name keys are present, the older one is read last and
                                // wins, as with the percentage references.
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampLigneOldOld)) != -1)
                                {
                                    FCumul.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneOldOld);
                                }
                            }
                            // Column references repeat the row logic with the column keys.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld), "") != 0)
                            {
                                FCumul.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld), false, false);
                            }
                            else
                            {
                                FCumul.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneOldOld), false, false);
                            }
                            if (FCumul.IsReferenceColonne)
                            {
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld)) != -1)
                                {
                                    FCumul.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld);
                                }
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampColonneOldOld)) != -1)
                                {
                                    FCumul.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneOldOld);
                                }
                            }
                        }
                        // One block serves both difference and variation. When the two operation
                        // keys disagree, variation wins because it is assigned second.
                        if ((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aDifference))) == 0) ||
                                (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurOldOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aDifference))) == 0)
                            || (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aVariation))) == 0) ||
                                (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurOldOld),
                            Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aVariation))) == 0))
                        {
                            // For example, a newer operation key aDifference and an older key
                            // aVariation end as aVariation.
                            if ((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld),
                                Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aDifference))) == 0) ||
                                (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurOldOld),
                                Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aDifference))) == 0))
                            {
                                FDifferenceVariation.Mode = mrConstante.TOperationIndicateurType.aDifference;
                            }
                            if ((Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld),
                                Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aVariation))) == 0) ||
                                (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurOldOld),
                                Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TOperationIndicateurType), (int)(mrConstante.TOperationIndicateurType.aVariation))) == 0))
                            {
                                FDifferenceVariation.Mode = mrConstante.TOperationIndicateurType.aVariation;
                            }
                            // The difference reads its reference flags and names from the same
                            // generic keys as the running total, preferring the newer flag key
                            // when it is non-empty.
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld), "") != 0)
                            {
                                FDifferenceVariation.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld), false, false);
                            }
                            else
                            {
                                FDifferenceVariation.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneOldOld), false, false);
                            }
                            // The names stay empty unless the matching flag is true.
                            if (FDifferenceVariation.IsReferenceLigne)
                            {
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld)) != -1)
                                {
                                    FDifferenceVariation.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld);
                                }
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampLigneOldOld)) != -1)
                                {
                                    FDifferenceVariation.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneOldOld);
                                }
                            }
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld), "") != 0)
                            {
                                FDifferenceVariation.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld), false, false);
                            }
                            else
                            {
                                FDifferenceVariation.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneOldOld), false, false);
                            }
                            if (FDifferenceVariation.IsReferenceColonne)
                            {
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld)) != -1)
                                {
                                    FDifferenceVariation.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld);
                                }
                                if ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleOperationChampColonneOldOld)) != -1)
                                {
                                    FDifferenceVariation.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneOldOld);
                                }
                            }
                        }
                        // These dedicated keys are read after the generic operation keys, so they
                        // override the mode that was set there. A reference flag whose key is
                        // empty keeps the value set earlier.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumul), "") != 0)
                        {
                            // Any non-empty value of the dedicated running-total key turns the
                            // mode on, because the value itself is not parsed. For example, "0"
                            // still sets aCumul.
                            FCumul.Mode = mrConstante.TOperationIndicateurType.aCumul;
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulIsLigne), "") != 0)
                            {
                                FCumul.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulIsLigne), false, false);
                            }
                            if (FCumul.IsReferenceLigne)
                            {
                                // Unlike on the generic path, the name is read without a presence
                                // test. An absent dedicated name key therefore replaces any name
                                // taken from the generic keys with an empty string.
                                FCumul.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulChampLigne);
                            }
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulIsColonne), "") != 0)
                            {
                                FCumul.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulIsColonne), false, false);
                            }
                            if (FCumul.IsReferenceColonne)
                            {
                                // The column name follows the same rule, so an absent key empties
                                // it whenever the column flag is true.
                                FCumul.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCumulChampColonne);
                            }
                        }
                        // Here the mode is taken directly from the key, so any operation name is
                        // accepted. An unknown name becomes ordinal 255.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariation), "") != 0)
                        {
                            FDifferenceVariation.Mode = (mrConstante.TOperationIndicateurType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperationIndicateurType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariation))));
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsLigne), "") != 0)
                            {
                                FDifferenceVariation.IsReferenceLigne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsLigne), false, false);
                            }
                            if (FDifferenceVariation.IsReferenceLigne)
                            {
                                // As with the running total, the name is read whenever the flag is
                                // true, so an absent key clears a name taken from the generic
                                // keys.
                                FDifferenceVariation.NomChampLigne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationChampLigne);
                            }
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsColonne), "") != 0)
                            {
                                FDifferenceVariation.IsReferenceColonne = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsColonne), false, false);
                            }
                            if (FDifferenceVariation.IsReferenceColonne)
                            {
                                FDifferenceVariation.NomChampColonne = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationChampColonne);
                            }
                        }
                        // A missing or non-boolean key gives cDefautIsCacherElement1.
                        FIsCacherElement1 = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsCacherElement1), mrConstante.Units.mrConstante.cDefautIsCacherElement1, false);
                        // An alert becomes active only when its operator key is non-empty.
                        // Otherwise FAlerte1 keeps its previous state. The same rule applies to
                        // alerts 2 and 3.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur), "") != 0)
                        {
                            // This method never sets an alert back to inactive. A later load
                            // without the operator key leaves IsActif true.
                            FAlerte1.IsActif = true;
                            // The operator, both values and the format are all read as soon as the
                            // operator key is non-empty. Value keys that are absent give empty
                            // strings.
                            FAlerte1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                            FAlerte1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                            FAlerte1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                            // The numeric comparison values start as plain copies of the text
                            // values.
                            FAlerte1.ValeurNum1 = (FAlerte1).Valeur1;
                            FAlerte1.ValeurNum2 = (FAlerte1).Valeur2;
                            // The alert's own format object parses its part of the comment and
                            // receives aTableur as passed, even when it is null.
                            FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                            // OOoStyleName and IsAfficher are read only on non-symbol paths, and
                            // symbol alerts never set them.
                            FAlerte1.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName);
                            // A missing or non-boolean key gives cDefautIsAfficherAlerte.
                            FAlerte1.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur), "") != 0)
                        {
                            // Alert 2 follows the alert 1 pattern, with its own keys and its own
                            // format.
                            FAlerte2.IsActif = true;
                            FAlerte2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                            FAlerte2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                            FAlerte2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                            FAlerte2.ValeurNum1 = (FAlerte2).Valeur1;
                            FAlerte2.ValeurNum2 = (FAlerte2).Valeur2;
                            FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                            FAlerte2.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName);
                            FAlerte2.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur), "") != 0)
                        {
                            FAlerte3.IsActif = true;
                            FAlerte3.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur))));
                            FAlerte3.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur1);
                            FAlerte3.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur2);
                            FAlerte3.ValeurNum1 = (FAlerte3).Valeur1;
                            FAlerte3.ValeurNum2 = (FAlerte3).Valeur2;
                            FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                            FAlerte3.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName);
                            FAlerte3.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        // Absent, this flag takes the compatibility default rather than false.
                        FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                            mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        // The conditional-format flag defaults to cDefautIsAlerte2007. When it is
                        // false, the type, details and format keep their previous values.
                        FIsAlerte2007 = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007), mrConstante.Units.mrConstante.cDefautIsAlerte2007, false);
                        if (FIsAlerte2007)
                        {
                            // An absent type name becomes ordinal 255. That fails the test below
                            // and skips the details and the format, but the include-total flag is
                            // still read.
                            FAlerte2007 = (mrConstante.TAlerte2007Type)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlerte2007Type), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007))));
                            // Types with ordinal 13 or above read neither details nor a format.
                            // Those below 11 also read the first detail. Only aSurbrillanceEntre
                            // reads the second detail. An unknown type, cast to 255, skips all of
                            // them.
                            if ((byte)(FAlerte2007) < 13)
                            {
                                // Worked ordinals: 5 reads the first detail and the format, and 14
                                // reads neither details nor format.
                                if ((byte)(FAlerte2007) < 11)
                                {
                                    FAlerte2007_Detail1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1);
                                }
                                if (FAlerte2007 == mrConstante.TAlerte2007Type.aSurbrillanceEntre)
                                {
                                    // Because this test sits inside the outer one, the second
                                    // detail is read only when aSurbrillanceEntre also has an
                                    // ordinal below 13. Any other type keeps the earlier second
                                    // detail.
                                    FAlerte2007_Detail2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2);
                                }
                                // StrToInt raises on an empty or non-numeric format, so this key
                                // is required for ordinals below 13.
                                FAlerte2007_Format = Elrevia.Vcl.Units.SysUtils.StrToInt((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format));
                            }
                            // Read whenever the conditional format is on, whatever its type. A
                            // missing key gives cDefautIsInclureTotalCompatibilite.
                            FIsAlerte2007InclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal), mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        }
                    }
                    else
                    {
                        // For a symbol, the thresholds from the A1 and A2 keys go into FSymbole1
                        // and FSymbole2 only; the A3 keys are not read into a third threshold. All
                        // three alerts are then forced active, with an equality test against a
                        // fixed character.
                        FSymbole = (mrConstante.TSymbole)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TSymbole), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSymbole))));
                        // The symbol type read here also selects the comparison characters below
                        // and the font set at the end of the method. An unknown name becomes 255
                        // and matches none of those cases.
                        FNomChampSymbole = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleChampSymbole);
                        // The comment's thresholds go into FSymbole1 and FSymbole2, while FAlerte1
                        // to FAlerte3 receive the fixed equality tests set below.
                        FSymbole1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                        FSymbole1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                        FSymbole1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                        FSymbole1.ValeurNum1 = (FSymbole1).Valeur1;
                        FSymbole1.ValeurNum2 = (FSymbole1).Valeur2;
                        FAlerte1.IsActif = true;
                        FAlerte1.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                // These characters pair with the font name set for the same symbol
                                // at the end of the method, so keep the two in step. A symbol
                                // outside the three cases leaves Valeur1 as it was.
                                FAlerte1.Valeur1 = TempGuillemet + "J" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte1.Valeur1 = TempGuillemet + "æ" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte1.Valeur1 = TempGuillemet + "Å" + TempGuillemet;
                                break;
                        }
                        // The alert formats are still loaded from the A1 to A3 format keys, so a
                        // symbol keeps per-alert formatting from the comment.
                        FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                        FSymbole2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                        FSymbole2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                        FSymbole2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                        FSymbole2.ValeurNum1 = (FSymbole2).Valeur1;
                        FSymbole2.ValeurNum2 = (FSymbole2).Valeur2;
                        FAlerte2.IsActif = true;
                        FAlerte2.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte2.Valeur1 = TempGuillemet + "L" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte2.Valeur1 = TempGuillemet + "è" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                // For Excel this value is a different character, and it is not
                                // wrapped in quotes.
                                FAlerte2.Valeur1 = (string)(((global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel)) ? ("˜") : ((TempGuillemet + "Â" + TempGuillemet)));
                                break;
                        }
                        FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                        FAlerte3.IsActif = true;
                        FAlerte3.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte3.Valeur1 = TempGuillemet + "K" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte3.Valeur1 = TempGuillemet + "â" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte3.Valeur1 = TempGuillemet + "Ã" + TempGuillemet;
                                break;
                        }
                        // The A3 format is the only A3 key that a symbol still reads.
                        FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                        // The listing and cell paths read this flag only when alert 1 is active.
                        // Alert 1 was just made active, so here the flag is always read.
                        FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                            mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                    }
                    // Indicators read height and width under the same product test as rows and
                    // columns, with the same integer defaults.
                    if (global::mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
                    {
                        FHauteur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHauteurChamp), mrConstante.Units.mrConstante.cDefautHauteurChamp);
                        FLargeur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLargeurChamp), mrConstante.Units.mrConstante.cDefautLargeurChamp);
                    }
                    break;
                // Listing fields read their sort, aggregation and coefficient whatever the symbol
                // flag, then split into non-symbol and symbol settings as indicators do.
                case mrConstante.TFonctionType.fListing:
                    // The sort is stored but not switched on here, so no sort indicator and no
                    // fixed values are read for a listing field.
                    FTri = (mrConstante.TTriType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TTriType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTri))));
                    // Assigned through the Agregation property, and an absent key gives ordinal
                    // 255.
                    Agregation = (mrConstante.TAgregationType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation))));
                    // Unlike on the indicator and cell paths, the coefficient is read for symbol
                    // listing fields too.
                    FCoefficient = Elrevia.Vcl.Units.SysUtils.FloatToStr(Elrevia.Vcl.Units.SysUtils.StrToFloatDef(Elrevia.Vcl.Units.SysUtils.StringReplace((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCoeff),
                         ".", global::mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, (Elrevia.Vcl.TReplaceFlags)(1 << (int)(Elrevia.Vcl.TReplaceFlag.rfReplaceAll))),
                     (double)(1d)));
                    // The zone name is cleared before the flag is decided, so it ends empty unless
                    // the read below runs.
                    FNomZoneListing = ("");
                    // TempChampReport is another reference to this same object, so writes through
                    // it change this field.
                    mrChampReport.TmrChampReport TempChampReport = this;
                    // The zone listing is off when the report has none, or when the key is present
                    // and false. It is on otherwise, including when the key is absent.
                    if (((!aHasZoneListing) || (((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleHasZoneListing)) != -1) && (!Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHasZoneListing), mrConstante.Units.mrConstante.cDefautHasZoneListing, false)))))
                    {
                        TempChampReport.FHasZoneListing = false;
                    }
                    else
                    {
                        // For example, with the report's zone listing on, an absent key gives
                        // true, "False" gives false and "True" gives true.
                        TempChampReport.FHasZoneListing = true;
                    }
                    // The zone name is read only when the key is present. For example, with a
                    // report-level zone listing and no key, FHasZoneListing is true and
                    // FNomZoneListing stays empty.
                    if ((TempChampReport.FHasZoneListing) && ((TempStrList.IndexOfName(mrConstante.Units.mrConstante.cCleHasZoneListing)) != -1))
                    {
                        // Presence is tested on the has-zone key, not on the name key, so a name
                        // key on its own is never read. When the read runs, an absent name key
                        // gives an empty name.
                        FNomZoneListing = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleNomZoneListing);
                    }
                    // Non-symbol listing fields read subtotals, alerts, the conditional format and
                    // a sort order number. Symbol listing fields read the symbol settings instead.
                    if (!IsSymbole)
                    {
                        // Subtotal flags are parsed exactly as for rows and columns, through the
                        // same scratch list.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSousTotal), "") != 0)
                        {
                            (TempSousTotaLStringList).CommaText = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSousTotal);
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aSomme)] = TempSousTotaLStringList.IndexOf("aSomme") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aMoyenne)] = TempSousTotaLStringList.IndexOf("aMoyenne") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aNombreDe)] = TempSousTotaLStringList.IndexOf("aNombreDe") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aNombreDeSansDoublon)] = TempSousTotaLStringList.IndexOf("aNombreDeSansDoublon") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aMaximum)] = TempSousTotaLStringList.IndexOf("aMaximum") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aMinimum)] = TempSousTotaLStringList.IndexOf("aMinimum") != -1;
                            FSousTotalArray[(byte)(mrConstante.TAgregationType.aDefaut)] = TempSousTotaLStringList.IndexOf("aDefaut") != -1;
                        }
                        // Alerts load as for indicators, including each alert's format, style name
                        // and display flag.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur), "") != 0)
                        {
                            FAlerte1.IsActif = true;
                            FAlerte1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                            FAlerte1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                            FAlerte1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                            FAlerte1.ValeurNum1 = (FAlerte1).Valeur1;
                            FAlerte1.ValeurNum2 = (FAlerte1).Valeur2;
                            FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                            FAlerte1.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName);
                            FAlerte1.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur), "") != 0)
                        {
                            FAlerte2.IsActif = true;
                            FAlerte2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                            FAlerte2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                            FAlerte2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                            FAlerte2.ValeurNum1 = (FAlerte2).Valeur1;
                            FAlerte2.ValeurNum2 = (FAlerte2).Valeur2;
                            FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                            FAlerte2.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName);
                            FAlerte2.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur), "") != 0)
                        {
                            FAlerte3.IsActif = true;
                            FAlerte3.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur))));
                            FAlerte3.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur1);
                            FAlerte3.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur2);
                            FAlerte3.ValeurNum1 = (FAlerte3).Valeur1;
                            FAlerte3.ValeurNum2 = (FAlerte3).Valeur2;
                            FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                            FAlerte3.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName);
                            FAlerte3.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        // The include-total flag is read only when alert 1 is active. Otherwise it
                        // keeps its previous value.
                        if (FAlerte1.IsActif)
                        {
                            FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                                mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        }
                        // From here the conditional format follows the indicator rules, down to
                        // the required integer format key for ordinals below 13.
                        FIsAlerte2007 = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007), mrConstante.Units.mrConstante.cDefautIsAlerte2007, false);
                        if (FIsAlerte2007)
                        {
                            FAlerte2007 = (mrConstante.TAlerte2007Type)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlerte2007Type), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007))));
                            if ((byte)(FAlerte2007) < 13)
                            {
                                if ((byte)(FAlerte2007) < 11)
                                {
                                    FAlerte2007_Detail1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1);
                                }
                                if (FAlerte2007 == mrConstante.TAlerte2007Type.aSurbrillanceEntre)
                                {
                                    FAlerte2007_Detail2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2);
                                }
                                FAlerte2007_Format = Elrevia.Vcl.Units.SysUtils.StrToInt((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format));
                            }
                            FIsAlerte2007InclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal), mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        }
                        // The sort order number falls back to cDefautNoOrdreTri on an empty or
                        // non-integer value. It is read only for non-symbol listing fields.
                        FNoOrdreTri = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleNoOrdreTri), mrConstante.Units.mrConstante.cDefautNoOrdreTri);
                    }
                    else
                    {
                        // These symbol settings repeat the indicator symbol path: two thresholds
                        // from the comment, three forced alerts with fixed characters, and alert
                        // formats from the comment.
                        FSymbole = (mrConstante.TSymbole)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TSymbole), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSymbole))));
                        FNomChampSymbole = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleChampSymbole);
                        FSymbole1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                        FSymbole1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                        FSymbole1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                        FSymbole1.ValeurNum1 = (FSymbole1).Valeur1;
                        FSymbole1.ValeurNum2 = (FSymbole1).Valeur2;
                        FAlerte1.IsActif = true;
                        FAlerte1.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte1.Valeur1 = TempGuillemet + "J" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte1.Valeur1 = TempGuillemet + "æ" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte1.Valeur1 = TempGuillemet + "Å" + TempGuillemet;
                                break;
                        }
                        FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                        FSymbole2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                        FSymbole2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                        FSymbole2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                        FSymbole2.ValeurNum1 = (FSymbole2).Valeur1;
                        FSymbole2.ValeurNum2 = (FSymbole2).Valeur2;
                        FAlerte2.IsActif = true;
                        FAlerte2.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte2.Valeur1 = TempGuillemet + "L" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte2.Valeur1 = TempGuillemet + "è" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte2.Valeur1 = (string)(((global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel)) ? ("˜") : ((TempGuillemet + "Â" + TempGuillemet)));
                                break;
                        }
                        FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                        FAlerte3.IsActif = true;
                        FAlerte3.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte3.Valeur1 = TempGuillemet + "K" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte3.Valeur1 = TempGuillemet + "â" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte3.Valeur1 = TempGuillemet + "Ã" + TempGuillemet;
                                break;
                        }
                        FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                        // Always read here, as on the indicator symbol path.
                        FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                            mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                    }
                    // A missing or non-boolean key gives cDefautIsAjouterSlicer. Of all the
                    // functions, only listing fields read slicer settings.
                    FIsAjouterSlicer = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAjouterSlicer), mrConstante.Units.mrConstante.cDefautIsAjouterSlicer, false);

                    // The default slicer name uses FNom as it stands here, before the label is
                    // settled further down. When the slicer is enabled, the key replaces it, even
                    // with an empty value.
                    FNomSlicer = (mrConstante.Units.mrConstante.cDefautNomSlicer + FNom);
                    // For example, with the slicer off and FNom "City", the slicer name is
                    // cDefautNomSlicer followed by "City".
                    if (FIsAjouterSlicer)
                    {
                        FNomSlicer = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleNomSlicer);
                    }
                    // Listing fields read height and width under the same product test and with
                    // the same defaults.
                    if (global::mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
                    {
                        FHauteur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleHauteurChamp), mrConstante.Units.mrConstante.cDefautHauteurChamp);
                        FLargeur = Elrevia.Vcl.Units.SysUtils.StrToIntDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLargeurChamp), mrConstante.Units.mrConstante.cDefautLargeurChamp);
                    }
                    break;
                // Cell fields skip the sort, subtotals and sort order number, and go straight to
                // the aggregation.
                case mrConstante.TFonctionType.fCellule:
                    // Assigned through the property with no emptiness test, so an absent key gives
                    // ordinal 255.
                    Agregation = (mrConstante.TAgregationType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation))));
                    // A cell field reads its coefficient, alerts and conditional format exactly as
                    // an indicator does, but it has no percentage or running-total settings.
                    if (!IsSymbole)
                    {
                        // For a cell, the coefficient is read only when the field is not a symbol,
                        // as for indicators.
                        FCoefficient = Elrevia.Vcl.Units.SysUtils.FloatToStr(Elrevia.Vcl.Units.SysUtils.StrToFloatDef(
                            Elrevia.Vcl.Units.SysUtils.StringReplace((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCoeff),
                         ".", global::mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, (Elrevia.Vcl.TReplaceFlags)(1 << (int)(Elrevia.Vcl.TReplaceFlag.rfReplaceAll))),
                     (double)(1d)));
                        // The three alerts and the include-total rule follow the listing path,
                        // where the flag is read only when alert 1 is active.
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur), "") != 0)
                        {
                            FAlerte1.IsActif = true;
                            FAlerte1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                            FAlerte1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                            FAlerte1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                            FAlerte1.ValeurNum1 = (FAlerte1).Valeur1;
                            FAlerte1.ValeurNum2 = (FAlerte1).Valeur2;
                            FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                            FAlerte1.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName);
                            FAlerte1.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur), "") != 0)
                        {
                            FAlerte2.IsActif = true;
                            FAlerte2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                            FAlerte2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                            FAlerte2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                            FAlerte2.ValeurNum1 = (FAlerte2).Valeur1;
                            FAlerte2.ValeurNum2 = (FAlerte2).Valeur2;
                            FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                            FAlerte2.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName);
                            FAlerte2.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur), "") != 0)
                        {
                            FAlerte3.IsActif = true;
                            FAlerte3.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Operateur))));
                            FAlerte3.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur1);
                            FAlerte3.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3Valeur2);
                            FAlerte3.ValeurNum1 = (FAlerte3).Valeur1;
                            FAlerte3.ValeurNum2 = (FAlerte3).Valeur2;
                            FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                            FAlerte3.OOoStyleName = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName);
                            FAlerte3.IsAfficher = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3), mrConstante.Units.mrConstante.cDefautIsAfficherAlerte, false);
                        }
                        if (FAlerte1.IsActif)
                        {
                            FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                                mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        }
                        // Conditional-format reading matches the indicator and listing paths.
                        FIsAlerte2007 = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007), mrConstante.Units.mrConstante.cDefautIsAlerte2007, false);
                        if (FIsAlerte2007)
                        {
                            FAlerte2007 = (mrConstante.TAlerte2007Type)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAlerte2007Type), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007))));
                            if ((byte)(FAlerte2007) < 13)
                            {
                                if ((byte)(FAlerte2007) < 11)
                                {
                                    FAlerte2007_Detail1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1);
                                }
                                if (FAlerte2007 == mrConstante.TAlerte2007Type.aSurbrillanceEntre)
                                {
                                    FAlerte2007_Detail2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2);
                                }
                                FAlerte2007_Format = Elrevia.Vcl.Units.SysUtils.StrToInt((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format));
                            }
                            FIsAlerte2007InclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal), mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                        }
                    }
                    else
                    {
                        // Symbol cell fields receive the same fixed alerts and the same fonts as
                        // symbol indicators.
                        FSymbole = (mrConstante.TSymbole)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TSymbole), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleSymbole))));
                        FNomChampSymbole = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleChampSymbole);
                        FSymbole1.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Operateur))));
                        FSymbole1.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur1);
                        FSymbole1.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA1Valeur2);
                        FSymbole1.ValeurNum1 = (FSymbole1).Valeur1;
                        FSymbole1.ValeurNum2 = (FSymbole1).Valeur2;
                        FAlerte1.IsActif = true;
                        FAlerte1.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte1.Valeur1 = TempGuillemet + "J" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte1.Valeur1 = TempGuillemet + "æ" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte1.Valeur1 = TempGuillemet + "Å" + TempGuillemet;
                                break;
                        }
                        FAlerte1.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA1Format));
                        FSymbole2.Operateur = (mrConstante.TOperateurAlerte)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TOperateurAlerte), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Operateur))));
                        FSymbole2.Valeur1 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur1);
                        FSymbole2.Valeur2 = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleA2Valeur2);
                        FSymbole2.ValeurNum1 = (FSymbole2).Valeur1;
                        FSymbole2.ValeurNum2 = (FSymbole2).Valeur2;
                        FAlerte2.IsActif = true;
                        FAlerte2.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte2.Valeur1 = TempGuillemet + "L" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte2.Valeur1 = TempGuillemet + "è" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte2.Valeur1 = (string)(((global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel)) ? ("˜") : ((TempGuillemet + "Â" + TempGuillemet)));
                                break;
                        }
                        FAlerte2.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA2Format));
                        FAlerte3.IsActif = true;
                        FAlerte3.Operateur = mrConstante.TOperateurAlerte.opaEgalA;
                        switch (FSymbole)
                        {
                            case mrConstante.TSymbole.sSmiley:
                                FAlerte3.Valeur1 = TempGuillemet + "K" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFleche:
                                FAlerte3.Valeur1 = TempGuillemet + "â" + TempGuillemet;
                                break;
                            case mrConstante.TSymbole.sFeu:
                                FAlerte3.Valeur1 = TempGuillemet + "Ã" + TempGuillemet;
                                break;
                        }
                        FAlerte3.Format.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleA3Format));
                        FIsAlerteInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal),
                            mrConstante.Units.mrConstante.cDefautIsInclureTotalCompatibilite, false);
                    }
                    break;
                // Condition fields read only the aggregation. Sort, coefficient, alerts and sizes
                // are left as they were.
                case mrConstante.TFonctionType.fCondition:
                    // A condition keeps its previous aggregation unless the comment names one.
                    if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation), "") != 0)
                    {
                        // Set through the property and only for a non-empty key, so an absent key
                        // never produces ordinal 255 here, though an unknown name still does.
                        Agregation = (mrConstante.TAgregationType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation))));
                    }
                    break;
                // Break fields read a sort, a break type, fixed values and a display flag.
                case mrConstante.TFonctionType.fRupture:
                    // An absent sort name becomes 255 and skips both of the switches that follow.
                    FTri = (mrConstante.TTriType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TTriType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTri))));
                    switch (FTri)
                    {
                        case mrConstante.TTriType.tCroissant:
                        case mrConstante.TTriType.tDecroissant:
                            // Unlike rows and columns, this lookup runs even when the sort
                            // indicator key is empty.
                            FIndicateurTri = ((mrReport.TmrReport)(object)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrChampIndicateurList.GetByNom((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIndicTri));
                            break;
                    }
                    // The break type comes from the generic type key, and an absent key becomes
                    // ordinal 255.
                    FTypeRupture = (mrConstante.TRuptureType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TRuptureType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleType))));
                    switch (FTri)
                    {
                        case mrConstante.TTriType.tFixeSansAjout:
                        case mrConstante.TTriType.tFixeAjoutDebut:
                        case mrConstante.TTriType.tFixeAjoutFin:
                            // Fixed values follow the row and column rules exactly, including the
                            // newer-then-older keys for showing elements without a value.
                            FIsFixerSurZone = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsFixerSurZone), mrConstante.Units.mrConstante.cDefautIsFixerSurZone, false);
                            if (FIsFixerSurZone)
                            {
                                FFixerSurZoneNom = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFixerSurZoneNom);
                            }
                            else
                            {
                                // As for rows and columns, clearing the zone name goes together
                                // with reloading FValeurFixer from the comment.
                                FFixerSurZoneNom = "";
                                (FValeurFixer).CommaText = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFixer);
                            }
                            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew), "") != 0)
                            {
                                FIsAfficherElementSansValeur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew),
                                    false, false);
                            }
                            else
                            {
                                FIsAfficherElementSansValeur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurOld),
                                    false, false);
                            }
                            break;
                    }
                    // A missing or non-boolean key gives cDefautIsAfficherRupture.
                    FIsAfficherRupture = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherRupture), mrConstante.Units.mrConstante.cDefautIsAfficherRupture, false);
                    break;
                // Colour-threshold fields read their aggregation through SetAgregation, as
                // indicators do, and then a colour.
                case mrConstante.TFonctionType.fSeuilCouleur:
                    SetAgregation((mrConstante.TAgregationType)((byte)(Elrevia.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAgregation)))));
                    // StrToInt raises when the colour key is missing or not an integer.
                    FCouleurSeuil = (Elrevia.Vcl.TColor)(Elrevia.Vcl.Units.SysUtils.StrToInt((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleCouleur)));
                    break;
            }
            // With no key, the label is dynamic exactly when a source exists and its name equals
            // FNom. For example, a source named "Ville" and FNom "Ville" gives true; FNom "City"
            // gives false.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsLibelleDynamique), "") == 0)
            {
                // Loading continues here for every function, including one that matched no case
                // above.
                mrChampReport.TmrChampReport TempChampReport = this;
                // mrChampSource may hold a value left from an earlier load, since only the
                // plain-field path assigns it.
                if (((mrChampSource == null) || (Elrevia.Delphi.Units.System.CompareString(mrChampSource.Nom, FNom) != 0)))
                {
                    TempChampReport.FIsLibelleDynamique = false;
                }
                else
                {
                    TempChampReport.FIsLibelleDynamique = true;
                }
            }
            else
            {
                // A non-empty key that is not a boolean gives cDefautIsLibelleDynamique, and the
                // source comparison is not used.
                FIsLibelleDynamique = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsLibelleDynamique), mrConstante.Units.mrConstante.cDefautIsLibelleDynamique, false);
            }
            // A dynamic label takes both the name and the translations from the source. Otherwise
            // the name is read again, from the label key only, with no fallback to the name key.
            // The translations then stay as they are unless the comment carries some.
            if (mrChampSource != null && FIsLibelleDynamique)
            {
                // NomEtTraduction is passed to SetNomEtTraduction, which replaces the FNom settled
                // at the top. The default slicer name built earlier still holds the older FNom.
                SetNomEtTraduction(mrChampSource.NomEtTraduction);
            }
            else
            {
                // For example, a comment with the name key "S1", no label key and no dynamic label
                // ends with an empty FNom, although the name key had set "S1" at the start.
                FNom = (TempStrList).get_Values(mrConstante.Units.mrConstante.cCleLibelle);
                if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTraduction), "") != 0)
                {
                    // Translations change only through SetmrTraductionListCommaText, and only for
                    // a non-empty key. A field that copied translations from its source keeps them
                    // otherwise.
                    SetmrTraductionListCommaText((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleTraduction)
                        );
                }
            }
            // IsAfficherZeroParDefaut is called only after the function settings and the label
            // have been loaded.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherZero), "") == 0)
            {
                // With no key, the field-specific default is used. The parse below falls back to
                // the same default when the value is not a boolean.
                FIsAfficherZero = IsAfficherZeroParDefaut();
            }
            else
            {
                FIsAfficherZero = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsAfficherZero), IsAfficherZeroParDefaut(), false);
            }
            // This must come after the calculation type is set, because the generated SQL depends
            // on it. It replaces any formula loaded earlier. When the key is absent, an existing
            // assistant is released and cleared.
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleAssistantTransfo), "") != 0)
            {
                // The assistant is created lazily and reused across loads, so an existing one
                // reloads from the new text.
                if (FmrAssistantTransfo == null)
                {
                    FmrAssistantTransfo = new mrAssistantTransfo.TmrAssistantTransfo();
                }
                // The assistant parses its own nested comment text.
                FmrAssistantTransfo.ChargerViaCommentaire(TempStrList.get_Values(mrConstante.Units.mrConstante.cCleAssistantTransfo));
                // The SQL is built from FCalculType and the current spreadsheet type. For example,
                // a comment with both a formula and an assistant key ends with the assistant's
                // SQL.
                FTexteFormule = FmrAssistantTransfo.SQL(FCalculType, global::mrFormatCellule.Units.mrFormatCellule.QuelTableur());
            }
            else if (FmrAssistantTransfo != null)
            {
                // Liberer releases the assistant before the reference is dropped.
                FmrAssistantTransfo.Liberer();
                // Setting the reference to null lets a later load with an assistant key create a
                // new one.
                FmrAssistantTransfo = null;
            }
            // The flag is reset before reading, so it reverts to the default when no cell format
            // is saved.
            FIsFormatInclureTotal = mrConstante.Units.mrConstante.cDefautIsFormatInclureTotal;
            if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleFormatCellule), "") != 0)
            {
                // The cell format is marked active only when a format key is present. Otherwise
                // IsActif is left unchanged.
                FmrFormatCellule.IsActif = true;
                // The cell format parses its own nested text and receives aTableur as it was
                // passed to this method.
                FmrFormatCellule.ChargerViaCommentaire(aTableur, TempStrList.get_Values(mrConstante.Units.mrConstante.cCleFormatCellule));
                if (Elrevia.Delphi.Units.System.CompareString((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsFormatInclureTotal), "") != 0)
                {
                    // A non-boolean value falls back to cDefautIsFormatInclureTotal.
                    FIsFormatInclureTotal = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsFormatInclureTotal),
                        mrConstante.Units.mrConstante.cDefautIsFormatInclureTotal, false);
                }
            }
            // The symbol fonts are set after the cell format has been loaded, so they override any
            // font name that came from the saved format.
            if (FIsSymbole)
            {
                // FSymbole is read only on the symbol paths of indicator, listing and cell fields.
                // For a symbol with any other function it holds its previous value here.
                switch (FSymbole)
                {
                    case mrConstante.TSymbole.sSmiley:
                        FmrFormatCellule.Police.Name = "Wingdings";
                        break;
                    case mrConstante.TSymbole.sFleche:
                        FmrFormatCellule.Police.Name = "Wingdings 3";
                        break;
                    case mrConstante.TSymbole.sFeu:
                        FmrFormatCellule.Police.Name = "Wingdings 2";
                        break;
                }
            }
            // Read last, and for every function. A missing or non-boolean key gives
            // cDefautIsDansLeGraphe.
            FIsDansLeGraphe = Elrevia.Vcl.Units.SysUtils.StrToBoolDef((TempStrList).get_Values(mrConstante.Units.mrConstante.cCleIsDansLeGraphe), mrConstante.Units.mrConstante.cDefautIsDansLeGraphe, false);
            ((TempStrList)).Free();
            ((TempSousTotaLStringList)).Free();
        }
    }
}
