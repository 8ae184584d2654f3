/*
 * Serializes the settings of one report field into a single comma-text string of key=value pairs.
 * Commentaire fills a temporary TStringList through its Values setter in three stages. It first
 * writes identity, formula, source and calculation keys. It then branches on the field's function
 * type to add only the keys that function uses. It ends with keys shared by all functions. Many
 * flags and numbers are written only when they differ from a constant default, which keeps the
 * string short. Nested objects (cell format, alert formats, transformation assistant) contribute
 * their own Commentaire text as single values, and aIsReduireTaille is passed down to them.
 */
namespace mrChampReport
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using mrConstante;
    using mrReport;

    [TUnitNameAttribute("mrChampReport")]
    public partial class TmrChampReport : mrChampBI.TmrChampBI
    {
        /// <summary>
        /// Builds the string from scratch on each call and only reads state: this field, its owner
        /// report, the source field and the referenced sub-objects. aIsReduireTaille true drops the
        /// fixed-value list of sorted dimensions and is forwarded to every nested Commentaire call,
        /// so callers get a smaller string in both places. The result is the list's CommaText, so a
        /// value that itself holds commas or spaces, such as a nested format text, ends up quoted
        /// inside it.
        /// </summary>
        public string Commentaire(bool aIsReduireTaille)
        {
            // Holds the final text so that the list can be freed before the method returns.
            string c;
            // Copy of FFonction used only as the selector of the main switch below.
            TFonctionType f;
            // Loop variable for the subtotal lists: it walks the aggregation ordinals from aSomme
            // up to, but not including, aFin.
            TAgregationType b;
            // Each set_Values call adds the key, or replaces its value when the key is already in
            // the list. A key written twice therefore keeps only the later value, at the position
            // of its first write.
            TStringList a = new TStringList();
            // The name and the label keys both receive FNom. These identity keys and the SQL name
            // below are written for every function type, before any branching.
            a.set_Values(mrConstante.Units.mrConstante.cCleNom, this.FNom);
            a.set_Values(mrConstante.Units.mrConstante.cCleLibelle, this.FNom);
            // The SQL name is written unconditionally, even when it is empty or equal to the name.
            a.set_Values(mrConstante.Units.mrConstante.cCleNomSQL, this.FNomSQL);
            // The checked flag is written only when it differs from cDefautIsChecked. Every
            // boolean in this method is converted with BoolToStr and a false second argument, so
            // all flags share one textual form.
            if (this.FIsChecked != mrConstante.Units.mrConstante.cDefautIsChecked)
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleIsChecked, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsChecked, false));
            }
            // The function type is stored as the enum member's name from GetEnumName rather than
            // as its ordinal. Every enum value below is stored the same way, so renaming an enum
            // member changes the produced text.
            a.set_Values(mrConstante.Units.mrConstante.cCleFonction, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TFonctionType), (int)this.FFonction));
            // Formula keys apply only to non-symbol fields. IsCalcule(true) adds the formula text
            // and IsCalcule(false) adds the aggregation formula. The two tests are independent, so
            // a field can get either key, both or neither.
            if (!this.FIsSymbole)
            {
                if (this.IsCalcule(true))
                {
                    a.set_Values(mrConstante.Units.mrConstante.cCleTexteFormule, this.FTexteFormule);
                }
                if (this.IsCalcule(false))
                {
                    // The aggregation formula is read from FAgregationFormule and named through
                    // TAgregationFormuleType, not through the TAgregationType used for ordinary
                    // aggregations further down.
                    a.set_Values(mrConstante.Units.mrConstante.cCleAgregationFormule, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationFormuleType), (int)this.FAgregationFormule));
                }
            }
            // The field type is tied to IsCalcule(true) alone and sits outside the symbol test. It
            // is therefore written for symbol fields too, unlike the formula text above.
            if (this.IsCalcule(true))
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleTypeChamp, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TChampType), (int)this.FTypeChamp));
            }
            // The source report name and source SQL name are written only when a source field
            // exists and the owner report is a multi-report. The cast assumes this field's owner
            // is a TmrReport, and a different owner type makes the cast throw.
            if (this.mrChampSource != null)
            {
                if (((TmrReport)TComponentHelper.get_Owner(this)).IsMultiReport)
                {
                    // The report name comes from the source field's own owner, which is also cast
                    // to TmrReport. It may differ from this field's report in a multi-report.
                    a.set_Values(mrConstante.Units.mrConstante.cCleReport, ((TmrReport)TComponentHelper.get_Owner(this.mrChampSource)).Nom);
                    // The source field is referenced by its SQL name, not by its display name.
                    a.set_Values(mrConstante.Units.mrConstante.cClemrChampSource, this.mrChampSource.NomSQL);
                }
            }
            // The database-total flag is written only when it differs from cDefautIsCalculTotalBD.
            if (this.FIsCalculTotalBD != mrConstante.Units.mrConstante.cDefautIsCalculTotalBD)
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleIsCalculTotalBD, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsCalculTotalBD, false));
            }
            // The calculation type uses two different encodings. cInterne is stored by name under
            // cCleCalculType, while cTableur is stored as a true flag under cCleIsCalculTableur.
            // Any other calculation type writes neither key.
            switch (this.FCalculType)
            {
                case TCalculType.cInterne:
                    a.set_Values(mrConstante.Units.mrConstante.cCleCalculType, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TCalculType), (int)this.FCalculType));
                    break;
                case TCalculType.cTableur:
                    a.set_Values(mrConstante.Units.mrConstante.cCleIsCalculTableur, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                    break;
            }
            // The zero-display flag is compared with whatever IsAfficherZeroParDefaut() returns
            // rather than with a fixed constant, and the key appears only when the two differ.
            if (this.FIsAfficherZero != this.IsAfficherZeroParDefaut())
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherZero, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAfficherZero, false));
            }
            // The switch covers fLigne, fColonne, fIndicateur, fListing, fCellule, fCondition,
            // fRupture and fSeuilCouleur. A function type outside these adds no keys here and goes
            // straight to the common tail.
            f = this.FFonction;
            switch (f)
            {
                // Row and column dimensions share one branch, made of sort settings, display
                // flags, podium, subtotals, insert flags and page-layout size.
                case TFonctionType.fLigne:
                case TFonctionType.fColonne:
                    {
                        // The sort is written first. The extra sort keys then depend on its
                        // ordinal: 1 and 2 add the sorting indicator's name, and 3 to 5 add the
                        // fixed-values block. Ordinal 0 and ordinals of 6 or more add neither. For
                        // example, ordinal 4 fails the first test and passes the second.
                        a.set_Values(mrConstante.Units.mrConstante.cCleTri, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TTriType), (int)this.FTri));
                        if ((byte)this.FTri >= 1 && (byte)this.FTri < 3)
                        {
                            // With a sort ordinal of 1 or 2 but no sorting indicator set, only the
                            // sort name is written and no indicator key appears.
                            if (this.FIndicateurTri != null)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIndicTri, this.FIndicateurTri.Nom);
                            }
                        }
                        // In the fixed-values block, the fixer-on-zone flag is always written. It
                        // is followed either by the zone name when the flag is set or by the fixed
                        // value list when it is not. The show-items-without-value flag closes the
                        // block in both cases.
                        if ((byte)this.FTri >= 3 && (byte)this.FTri < 6)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsFixerSurZone, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsFixerSurZone, false));
                            if (this.FIsFixerSurZone)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleFixerSurZoneNom, this.FFixerSurZoneNom);
                            }
                            else
                            {
                                // aIsReduireTaille true omits the fixed value list from the
                                // string. The fixer flag written above stays false, so the result
                                // keeps the flag but has no zone name and no values.
                                if (!aIsReduireTaille)
                                {
                                    // CommaText turns the fixed value list into a single
                                    // comma-separated value, which the outer CommaText quotes
                                    // again when the method returns.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleFixer, this.FValeurFixer.CommaText);
                                }
                            }
                            // The show-items-without-value flag belongs only to sort ordinals 3 to
                            // 5. Other sorts drop it even when it is set.
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAfficherElementSansValeur, false));
                        }
                        // The drill up/down and visibility flags are written on every row or
                        // column field, whatever their value.
                        a.set_Values(mrConstante.Units.mrConstante.cCleHasDrillUpDown, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsDrillUpDown, false));
                        a.set_Values(mrConstante.Units.mrConstante.cCleIsVisible, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsVisible, false));
                        // Podium keys are written only when the podium is enabled, and then all
                        // eight are written together. FPodium.Indicateur is dereferenced without a
                        // null test, so an enabled podium needs an indicator.
                        if (this.FIsPodium)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsPodium, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsPodium, false));
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumType, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPodiumType), (int)this.FPodium.PodiumType));
                            // The podium sort direction is named through TSensType, and the podium
                            // type through TPodiumType on the line above.
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumSens, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TSensType), (int)this.FPodium.Sens));
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumIndicateur, this.FPodium.Indicateur.Nom);
                            // The podium value and the other-items label are stored as their raw
                            // strings, with no default comparison.
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumValeur, this.FPodium.Valeur);
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumIsAllValues, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FPodium.IsAllValues, false));
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumIsAutre, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FPodium.IsAutre, false));
                            a.set_Values(mrConstante.Units.mrConstante.cClePodiumLibelleAutre, this.FPodium.LibelleAutre);
                        }
                        // The subtotal position is written on every row or column field, even when
                        // no subtotal is selected.
                        a.set_Values(mrConstante.Units.mrConstante.cClePositionSousTotal, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPositionTotalType), (int)this.FPositionSousTotal));
                        // Subtotals are collected into one value that lists aggregation names. The
                        // loop visits each aggregation from aSomme up to the member before aFin
                        // and reads FSousTotalArray at the member's ordinal minus one. Each
                        // selected name is appended with a trailing comma, so two selected
                        // aggregations A and B give "A,B,".
                        if (this.GetCountSousTotal() > 0)
                        {
                            b = TAgregationType.aSomme;
                            do
                            {
                                if (this.FSousTotalArray[(byte)b - 1])
                                {
                                    // The key is read back and extended in place, so the list
                                    // itself accumulates the names. A missing key is concatenated
                                    // as empty.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleSousTotal, a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal) + Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)b) + ",");
                                }
                                // The enum is advanced through its byte ordinal. The do-while
                                // stops when the value reaches aFin, so aFin itself is never
                                // tested.
                                b = (TAgregationType)((byte)b + 1);
                            } while (b != TAgregationType.aFin);
                            // LeftStr keeps all but the last character, which removes the trailing
                            // comma the loop leaves. In the example above, "A,B," becomes "A,B".
                            // The ?? operator lets the length be read even when the value is null.
                            a.set_Values(mrConstante.Units.mrConstante.cCleSousTotal, Elrevia.Vcl.Units.StrUtils.LeftStr(a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal), (a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal) ?? "").Length - 1));
                        }
                        // The insert-line and insert-page-break flags are written on every row or
                        // column field, whatever their value.
                        a.set_Values(mrConstante.Units.mrConstante.cCleIsInsererLigne, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsInsererLigne, false));
                        a.set_Values(mrConstante.Units.mrConstante.cCleIsInsererSautPage, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsInsererSautPage, false));
                        // Height and width are written only when the running product is pPage. The
                        // same test also closes the indicator and listing branches.
                        if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleHauteurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FHauteur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleLargeurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FLargeur));
                        }
                        break;
                    }
                // Indicators write their aggregation first. They then write either the
                // numeric-display block, for non-symbol fields, or the symbol block. The page-size
                // keys close the branch.
                case TFonctionType.fIndicateur:
                    {
                        // The aggregation is read through the Agregation property rather than a
                        // field, in this branch and in the others.
                        a.set_Values(mrConstante.Units.mrConstante.cCleAgregation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)this.Agregation));
                        // The symbol flag is written only when it differs from cDefautIsSymbole.
                        if (this.FIsSymbole != mrConstante.Units.mrConstante.cDefautIsSymbole)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsSymbole, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsSymbole, false));
                        }
                        if (!this.FIsSymbole)
                        {
                            // The native mask is read through FmrFormatCellule.mrMasque, so a
                            // non-symbol indicator needs both objects to exist.
                            a.set_Values(mrConstante.Units.mrConstante.cCleMasque, this.FmrFormatCellule.mrMasque.MasqueNatif);
                            // The coefficient is compared ordinally with cDefautCoeff, with a null
                            // coefficient treated as the empty string, and it is written only when
                            // it differs.
                            if (string.CompareOrdinal(this.FCoefficient ?? "", mrConstante.Units.mrConstante.cDefautCoeff) != 0)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleCoeff, this.FCoefficient);
                            }
                            // For percentages, the display mode and the three reference flags
                            // (row, column, indicator) are always written. A reference name
                            // follows its flag only when the flag is set, and for row and column
                            // only when the reference is not null.
                            a.set_Values(mrConstante.Units.mrConstante.cCleAffichage, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)this.FPourcentage.Mode));
                            a.set_Values(mrConstante.Units.mrConstante.cClePourcentIsLigneNew, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FPourcentage.IsReferenceLigne, false));
                            if (this.FPourcentage.IsReferenceLigne)
                            {
                                if (this.FPourcentage.ReferenceLigne != null)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cClePourcentChampLigneNew, this.FPourcentage.ReferenceLigne.Nom);
                                }
                            }
                            a.set_Values(mrConstante.Units.mrConstante.cClePourcentIsColonneNew, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FPourcentage.IsReferenceColonne, false));
                            if (this.FPourcentage.IsReferenceColonne)
                            {
                                if (this.FPourcentage.ReferenceColonne != null)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cClePourcentChampColonneNew, this.FPourcentage.ReferenceColonne.Nom);
                                }
                            }
                            a.set_Values(mrConstante.Units.mrConstante.cClePourcentIsIndicateurNew, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FPourcentage.IsReferenceIndicateur, false));
                            // The indicator reference is dereferenced without a null test, unlike
                            // the row and column references, so a set indicator flag needs a
                            // reference.
                            if (this.FPourcentage.IsReferenceIndicateur)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cClePourcentChampIndicateurNew, this.FPourcentage.ReferenceIndicateur.Nom);
                            }
                            // Cumulative and difference/variation settings are stored in one of
                            // three layouts. Cumulative alone, with a variation mode of 0, fills
                            // the shared ...NewOld keys from FCumul. Variation alone, with a cumul
                            // mode of 0 and a variation ordinal of 3 or 4, fills the same shared
                            // keys from FDifferenceVariation. When both are set, each gets its own
                            // separate keys. Any other combination writes none of these keys.
                            if (this.FCumul.Mode == TOperationIndicateurType.aCumul && this.FDifferenceVariation.Mode == 0)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)this.FCumul.Mode));
                                // Each reference flag key is written only when the flag is true.
                                // The reference name then follows only if the reference object
                                // exists, so a set flag with a null reference leaves just the
                                // flag.
                                if (this.FCumul.IsReferenceLigne)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FCumul.IsReferenceLigne, false));
                                }
                                if (this.FCumul.IsReferenceLigne)
                                {
                                    if (this.FCumul.ReferenceLigne != null)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld, this.FCumul.ReferenceLigne.Nom);
                                    }
                                }
                                // The column reference follows the same rule as the row reference
                                // above: the flag only when true, and the name only when the
                                // reference is not null.
                                if (this.FCumul.IsReferenceColonne)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FCumul.IsReferenceColonne, false));
                                }
                                if (this.FCumul.IsReferenceColonne)
                                {
                                    if (this.FCumul.ReferenceColonne != null)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld, this.FCumul.ReferenceColonne.Nom);
                                    }
                                }
                            }
                            else
                            {
                                // Here the shared ...NewOld keys carry the variation mode instead
                                // of the cumul mode. The same key names therefore describe a
                                // different operation than in the cumulative-only layout, and the
                                // stored mode name is what distinguishes the two.
                                if (this.FCumul.Mode == 0 && (byte)this.FDifferenceVariation.Mode >= 3 && (byte)this.FDifferenceVariation.Mode < 5)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleOperationIndicateurNewOld, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)this.FDifferenceVariation.Mode));
                                    // The row and column references of the variation follow the
                                    // flag-then-name rule used for the cumul.
                                    if (this.FDifferenceVariation.IsReferenceLigne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleOperationIsLigneNewOld, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FDifferenceVariation.IsReferenceLigne, false));
                                    }
                                    if (this.FDifferenceVariation.IsReferenceLigne)
                                    {
                                        if (this.FDifferenceVariation.ReferenceLigne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleOperationChampLigneNewOld, this.FDifferenceVariation.ReferenceLigne.Nom);
                                        }
                                    }
                                    if (this.FDifferenceVariation.IsReferenceColonne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleOperationIsColonneNewOld, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FDifferenceVariation.IsReferenceColonne, false));
                                    }
                                    if (this.FDifferenceVariation.IsReferenceColonne)
                                    {
                                        if (this.FDifferenceVariation.ReferenceColonne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleOperationChampColonneNewOld, this.FDifferenceVariation.ReferenceColonne.Nom);
                                        }
                                    }
                                    // The hide-first-item flag is written only in the two
                                    // variation layouts, and only when it differs from
                                    // cDefautIsCacherElement1. Cumulative alone never writes it.
                                    if (this.FIsCacherElement1 != mrConstante.Units.mrConstante.cDefautIsCacherElement1)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleIsCacherElement1, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsCacherElement1, false));
                                    }
                                }
                                else if (this.FCumul.Mode == TOperationIndicateurType.aCumul && (byte)this.FDifferenceVariation.Mode >= 3 && (byte)this.FDifferenceVariation.Mode < 5)
                                {
                                    // When both operations are present, the cumul and the
                                    // variation each get their own dedicated keys. Both follow the
                                    // same flag-then-name rule as the shared layout.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleCumul, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)this.FCumul.Mode));
                                    if (this.FCumul.IsReferenceLigne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleCumulIsLigne, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FCumul.IsReferenceLigne, false));
                                    }
                                    if (this.FCumul.IsReferenceLigne)
                                    {
                                        if (this.FCumul.ReferenceLigne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleCumulChampLigne, this.FCumul.ReferenceLigne.Nom);
                                        }
                                    }
                                    if (this.FCumul.IsReferenceColonne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleCumulIsColonne, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FCumul.IsReferenceColonne, false));
                                    }
                                    if (this.FCumul.IsReferenceColonne)
                                    {
                                        if (this.FCumul.ReferenceColonne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleCumulChampColonne, this.FCumul.ReferenceColonne.Nom);
                                        }
                                    }
                                    // The variation part uses its own DifferenceVariation keys, so
                                    // it does not collide with the Cumul keys written just above.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleDifferenceVariation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperationIndicateurType), (int)this.FDifferenceVariation.Mode));
                                    if (this.FDifferenceVariation.IsReferenceLigne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsLigne, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FDifferenceVariation.IsReferenceLigne, false));
                                    }
                                    if (this.FDifferenceVariation.IsReferenceLigne)
                                    {
                                        if (this.FDifferenceVariation.ReferenceLigne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationChampLigne, this.FDifferenceVariation.ReferenceLigne.Nom);
                                        }
                                    }
                                    if (this.FDifferenceVariation.IsReferenceColonne)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationIsColonne, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FDifferenceVariation.IsReferenceColonne, false));
                                    }
                                    if (this.FDifferenceVariation.IsReferenceColonne)
                                    {
                                        if (this.FDifferenceVariation.ReferenceColonne != null)
                                        {
                                            a.set_Values(mrConstante.Units.mrConstante.cCleDifferenceVariationChampColonne, this.FDifferenceVariation.ReferenceColonne.Nom);
                                        }
                                    }
                                    // As in the variation-alone layout, the hide-first-item flag
                                    // appears only when it differs from its default.
                                    if (this.FIsCacherElement1 != mrConstante.Units.mrConstante.cDefautIsCacherElement1)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleIsCacherElement1, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsCacherElement1, false));
                                    }
                                }
                            }
                            // Each of the three alerts writes its operator, two values, nested
                            // format text and style name only when it is active, and adds the show
                            // flag only when that flag is set. An inactive alert leaves no keys at
                            // all.
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte1.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FAlerte1.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FAlerte1.Valeur2);
                                // The nested format's Commentaire result becomes one value in this
                                // list and receives the same aIsReduireTaille. It is passed null
                                // as its second argument.
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                                if (this.FAlerte1.IsAfficher)
                                {
                                    // The show flag is written only as true. When the flag is
                                    // unset, the key is absent rather than written as false.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte2.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte2.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FAlerte2.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FAlerte2.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                                if (this.FAlerte2.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte3.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte3.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur1, this.FAlerte3.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur2, this.FAlerte3.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                                if (this.FAlerte3.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            // The alert include-total flag is tied to alert 1 alone, so it is
                            // dropped when only alert 2 or alert 3 is active.
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                            }
                            // The conditional-format flag is written only when it differs from
                            // cDefautIsAlerte2007.
                            if (this.FIsAlerte2007 != mrConstante.Units.mrConstante.cDefautIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007, false));
                            }
                            // The conditional-format rule is stored by name, then its details by
                            // ordinal. Below 13, the numeric format is written. Below 11, Detail1
                            // is also written. Among ordinals below 13, aSurbrillanceEntre also
                            // gets Detail2. For example, ordinal 11 or 12 gets only the format,
                            // and ordinal 13 or more gets no detail at all. The include-total flag
                            // is written for any rule.
                            if (this.FIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlerte2007Type), (int)this.FAlerte2007));
                                if ((byte)this.FAlerte2007 < 13)
                                {
                                    if ((byte)this.FAlerte2007 < 11)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1, this.FAlerte2007_Detail1);
                                    }
                                    if (this.FAlerte2007 == TAlerte2007Type.aSurbrillanceEntre)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2, this.FAlerte2007_Detail2);
                                    }
                                    // The format of the rule is an integer converted with
                                    // IntToStr, unlike the alert formats, which are nested comma
                                    // texts.
                                    a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FAlerte2007_Format));
                                }
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007InclureTotal, false));
                            }
                        }
                        else
                        {
                            // Symbol fields write the symbol, the field it is based on and a fixed
                            // set of alert keys. A referenced field that is a TmrChampReport is
                            // named by Nom, and any other by NomSQL. FmrChampSymbole is
                            // dereferenced without a null test.
                            a.set_Values(mrConstante.Units.mrConstante.cCleSymbole, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TSymbole), (int)this.FSymbole));
                            if (this.FmrChampSymbole is TmrChampReport)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.Nom);
                            }
                            else
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.NomSQL);
                            }
                            // The cell format is written here without testing IsActif. If the
                            // common tail later writes cCleFormatCellule again, that later value
                            // replaces this one.
                            a.set_Values(mrConstante.Units.mrConstante.cCleFormatCellule, this.FmrFormatCellule.Commentaire(aIsReduireTaille, null));
                            // Symbol thresholds reuse the alert keys. Operators and values for A1
                            // and A2 come from Symbole1 and FSymbole2, while all three formats and
                            // style names come from FAlerte1 to FAlerte3. A3 gets no operator or
                            // values, and the include-total flag is written whether or not alert 1
                            // is active.
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.Symbole1.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FSymbole1.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FSymbole1.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FSymbole2.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FSymbole2.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FSymbole2.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                        }
                        // Indicators get the same page-size keys as dimensions, under the same
                        // pPage condition.
                        if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleHauteurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FHauteur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleLargeurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FLargeur));
                        }
                        break;
                    }
                // Listing columns write sort, aggregation and mask unconditionally. They add the
                // symbol flag and the coefficient only when these differ from their defaults, and
                // the zone-listing flag with its name when set. They then use the same non-symbol
                // or symbol blocks as indicators, without the percentage and cumulative settings,
                // and with subtotals added on the non-symbol side.
                case TFonctionType.fListing:
                    {
                        // The sort is stored by name only. Listings do not apply the ordinal
                        // ranges that add the indicator name or the fixed values for dimensions.
                        a.set_Values(mrConstante.Units.mrConstante.cCleTri, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TTriType), (int)this.FTri));
                        a.set_Values(mrConstante.Units.mrConstante.cCleAgregation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)this.Agregation));
                        a.set_Values(mrConstante.Units.mrConstante.cCleMasque, this.FmrFormatCellule.mrMasque.MasqueNatif);
                        if (this.FIsSymbole != mrConstante.Units.mrConstante.cDefautIsSymbole)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsSymbole, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsSymbole, false));
                        }
                        if (string.CompareOrdinal(this.FCoefficient ?? "", mrConstante.Units.mrConstante.cDefautCoeff) != 0)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleCoeff, this.FCoefficient);
                        }
                        // The zone-listing flag is always written. The zone name, read through the
                        // NomZoneListing property, follows only when the flag is set.
                        a.set_Values(mrConstante.Units.mrConstante.cCleHasZoneListing, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FHasZoneListing, false));
                        if (this.FHasZoneListing)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleNomZoneListing, this.NomZoneListing);
                        }
                        if (!this.FIsSymbole)
                        {
                            // This builds the same trimmed, comma-separated subtotal list as for
                            // dimensions, but only for non-symbol listing fields.
                            if (this.GetCountSousTotal() > 0)
                            {
                                b = TAgregationType.aSomme;
                                do
                                {
                                    if (this.FSousTotalArray[(byte)b - 1])
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleSousTotal, a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal) + Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)b) + ",");
                                    }
                                    b = (TAgregationType)((byte)b + 1);
                                } while (b != TAgregationType.aFin);
                                a.set_Values(mrConstante.Units.mrConstante.cCleSousTotal, Elrevia.Vcl.Units.StrUtils.LeftStr(a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal), (a.get_Values(mrConstante.Units.mrConstante.cCleSousTotal) ?? "").Length - 1));
                            }
                            // The alerts and the conditional-format rule follow exactly the
                            // indicator rules: keys only for active alerts, include-total tied to
                            // alert 1, and details chosen by rule ordinal.
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte1.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FAlerte1.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FAlerte1.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                                if (this.FAlerte1.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte2.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte2.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FAlerte2.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FAlerte2.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                                if (this.FAlerte2.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte3.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte3.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur1, this.FAlerte3.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur2, this.FAlerte3.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                                if (this.FAlerte3.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                            }
                            if (this.FIsAlerte2007 != mrConstante.Units.mrConstante.cDefautIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007, false));
                            }
                            if (this.FIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlerte2007Type), (int)this.FAlerte2007));
                                if ((byte)this.FAlerte2007 < 13)
                                {
                                    if ((byte)this.FAlerte2007 < 11)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1, this.FAlerte2007_Detail1);
                                    }
                                    if (this.FAlerte2007 == TAlerte2007Type.aSurbrillanceEntre)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2, this.FAlerte2007_Detail2);
                                    }
                                    a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FAlerte2007_Format));
                                }
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007InclureTotal, false));
                            }
                        }
                        else
                        {
                            // The symbol block is identical to the indicator one, including the
                            // fixed A1/A2 keys and the unconditional cell format.
                            a.set_Values(mrConstante.Units.mrConstante.cCleSymbole, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TSymbole), (int)this.FSymbole));
                            if (this.FmrChampSymbole is TmrChampReport)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.Nom);
                            }
                            else
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.NomSQL);
                            }
                            a.set_Values(mrConstante.Units.mrConstante.cCleFormatCellule, this.FmrFormatCellule.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.Symbole1.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FSymbole1.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FSymbole1.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FSymbole2.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FSymbole2.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FSymbole2.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                        }
                        // The sort order number is written only when it differs from
                        // cDefautNoOrdreTri, with the comparison written constant-first.
                        if (mrConstante.Units.mrConstante.cDefautNoOrdreTri != this.FNoOrdreTri)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleNoOrdreTri, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FNoOrdreTri));
                        }
                        // The slicer flag is written only as true, together with the slicer name.
                        // A listing without a slicer gets neither key.
                        if (this.FIsAjouterSlicer)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAjouterSlicer, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                            a.set_Values(mrConstante.Units.mrConstante.cCleNomSlicer, this.FNomSlicer);
                        }
                        // Listing fields get the same page-size keys under the pPage condition.
                        if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleHauteurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FHauteur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleLargeurChamp, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FLargeur));
                        }
                        break;
                    }
                // Cells mirror the indicator branch without percentages, cumulation or page size.
                // They write the aggregation, the mask, and the coefficient and symbol flag when
                // these differ from their defaults, then the alert block or the symbol block.
                case TFonctionType.fCellule:
                    {
                        a.set_Values(mrConstante.Units.mrConstante.cCleAgregation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)this.Agregation));
                        a.set_Values(mrConstante.Units.mrConstante.cCleMasque, this.FmrFormatCellule.mrMasque.MasqueNatif);
                        if (string.CompareOrdinal(this.FCoefficient ?? "", mrConstante.Units.mrConstante.cDefautCoeff) != 0)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleCoeff, this.FCoefficient);
                        }
                        if (this.FIsSymbole != mrConstante.Units.mrConstante.cDefautIsSymbole)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsSymbole, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsSymbole, false));
                        }
                        // The non-symbol alert rules here match those of the indicator and listing
                        // branches key for key.
                        if (!this.FIsSymbole)
                        {
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte1.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FAlerte1.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FAlerte1.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                                if (this.FAlerte1.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte1, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte2.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte2.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FAlerte2.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FAlerte2.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                                if (this.FAlerte2.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte2, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte3.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FAlerte3.Operateur));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur1, this.FAlerte3.Valeur1);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Valeur2, this.FAlerte3.Valeur2);
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                                a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                                if (this.FAlerte3.IsAfficher)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherAlerte3, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                }
                            }
                            if (this.FAlerte1.IsActif)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                            }
                            if (this.FIsAlerte2007 != mrConstante.Units.mrConstante.cDefautIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007, false));
                            }
                            if (this.FIsAlerte2007)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlerte2007Type), (int)this.FAlerte2007));
                                if ((byte)this.FAlerte2007 < 13)
                                {
                                    if ((byte)this.FAlerte2007 < 11)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail1, this.FAlerte2007_Detail1);
                                    }
                                    if (this.FAlerte2007 == TAlerte2007Type.aSurbrillanceEntre)
                                    {
                                        a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Detail2, this.FAlerte2007_Detail2);
                                    }
                                    a.set_Values(mrConstante.Units.mrConstante.cCleAlerte2007_Format, Elrevia.Vcl.Units.SysUtils.IntToStr(this.FAlerte2007_Format));
                                }
                                a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerte2007InclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerte2007InclureTotal, false));
                            }
                        }
                        else
                        {
                            // The symbol block matches the other branches. A cell with symbols
                            // also gets the format text written unconditionally here.
                            a.set_Values(mrConstante.Units.mrConstante.cCleSymbole, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TSymbole), (int)this.FSymbole));
                            if (this.FmrChampSymbole is TmrChampReport)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.Nom);
                            }
                            else
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleChampSymbole, this.FmrChampSymbole.NomSQL);
                            }
                            a.set_Values(mrConstante.Units.mrConstante.cCleFormatCellule, this.FmrFormatCellule.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.Symbole1.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur1, this.FSymbole1.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Valeur2, this.FSymbole1.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1Format, this.FAlerte1.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA1OOoStyleName, this.FAlerte1.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Operateur, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TOperateurAlerte), (int)this.FSymbole2.Operateur));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur1, this.FSymbole2.Valeur1);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Valeur2, this.FSymbole2.Valeur2);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2Format, this.FAlerte2.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA2OOoStyleName, this.FAlerte2.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3Format, this.FAlerte3.Format.Commentaire(aIsReduireTaille, null));
                            a.set_Values(mrConstante.Units.mrConstante.cCleA3OOoStyleName, this.FAlerte3.OOoStyleName);
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAlerteInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAlerteInclureTotal, false));
                        }
                        break;
                    }
                // Conditions store only their aggregation, and only when the owner is a TmrReport
                // whose EtatType is etZoneChamp. The is test lets this branch run for an owner of
                // another type, where it then writes nothing.
                case TFonctionType.fCondition:
                    {
                        if (TComponentHelper.get_Owner(this) is TmrReport)
                        {
                            if (((TmrReport)TComponentHelper.get_Owner(this)).EtatType == TReportType.etZoneChamp)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleAgregation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)this.Agregation));
                            }
                        }
                        break;
                    }
                // Breaks reuse the dimension sort logic, including the ordinal ranges 1–2 and 3–5
                // and the aIsReduireTaille omission of fixed values. They then add the break type
                // and the show-break flag.
                case TFonctionType.fRupture:
                    {
                        a.set_Values(mrConstante.Units.mrConstante.cCleTri, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TTriType), (int)this.FTri));
                        if ((byte)this.FTri >= 1 && (byte)this.FTri < 3)
                        {
                            if (this.FIndicateurTri != null)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleIndicTri, this.FIndicateurTri.Nom);
                            }
                        }
                        if ((byte)this.FTri >= 3 && (byte)this.FTri < 6)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsFixerSurZone, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsFixerSurZone, false));
                            if (this.FIsFixerSurZone)
                            {
                                a.set_Values(mrConstante.Units.mrConstante.cCleFixerSurZoneNom, this.FFixerSurZoneNom);
                            }
                            else
                            {
                                // As for dimensions, aIsReduireTaille true leaves out only the
                                // fixed value list, while the flag and the show-items key remain.
                                if (!aIsReduireTaille)
                                {
                                    a.set_Values(mrConstante.Units.mrConstante.cCleFixer, this.FValeurFixer.CommaText);
                                }
                            }
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheElementSansValeurNew, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAfficherElementSansValeur, false));
                        }
                        // The break type is stored by its TRuptureType name under the generic
                        // cCleType key.
                        a.set_Values(mrConstante.Units.mrConstante.cCleType, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TRuptureType), (int)this.FTypeRupture));
                        a.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherRupture, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsAfficherRupture, false));
                        break;
                    }
                // Colour thresholds write their aggregation and the colour cast to an integer and
                // converted with IntToStr.
                case TFonctionType.fSeuilCouleur:
                    {
                        a.set_Values(mrConstante.Units.mrConstante.cCleAgregation, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType), (int)this.Agregation));
                        a.set_Values(mrConstante.Units.mrConstante.cCleCouleur, Elrevia.Vcl.Units.SysUtils.IntToStr((int)this.FCouleurSeuil));
                        break;
                    }
            }
            // The common tail runs for every function type, including types not handled by the
            // switch. The dynamic-label flag is always written.
            a.set_Values(mrConstante.Units.mrConstante.cCleIsLibelleDynamique, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsLibelleDynamique, false));
            // The transformation assistant contributes its own Commentaire text, which takes no
            // arguments and so ignores aIsReduireTaille. Without an assistant, the key is absent.
            if (this.FmrAssistantTransfo != null)
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleAssistantTransfo, this.FmrAssistantTransfo.Commentaire());
            }
            // The cell format is written here only when the format is active, the owner is not a
            // sub-report and the owner's Formatage is 0. On a symbol field, this replaces the
            // format value written in the symbol block, keeping that key's position. The format
            // include-total flag is written only together with the format, and only when it
            // differs from its default.
            if (this.FmrFormatCellule.IsActif)
            {
                // Both casts assume the owner is a TmrReport; they are reached only when the cell
                // format is active.
                if (!((TmrReport)TComponentHelper.get_Owner(this)).IsSousReport)
                {
                    if (((TmrReport)TComponentHelper.get_Owner(this)).Formatage == 0)
                    {
                        a.set_Values(mrConstante.Units.mrConstante.cCleFormatCellule, this.FmrFormatCellule.Commentaire(aIsReduireTaille, null));
                        if (this.FIsFormatInclureTotal != mrConstante.Units.mrConstante.cDefautIsFormatInclureTotal)
                        {
                            a.set_Values(mrConstante.Units.mrConstante.cCleIsFormatInclureTotal, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsFormatInclureTotal, false));
                        }
                    }
                }
            }
            // Translations are written only for static labels, and only when the returned comma
            // text is non-empty. The helper is called twice, once for the test and once for the
            // value.
            if (!this.IsLibelleDynamique && !string.IsNullOrEmpty(this.GetmrTraductionListCommaText()))
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleTraduction, this.GetmrTraductionListCommaText());
            }
            // The in-chart flag is written only when it differs from cDefautIsDansLeGraphe.
            if (this.FIsDansLeGraphe != mrConstante.Units.mrConstante.cDefautIsDansLeGraphe)
            {
                a.set_Values(mrConstante.Units.mrConstante.cCleIsDansLeGraphe, Elrevia.Vcl.Units.SysUtils.BoolToStr(this.FIsDansLeGraphe, false));
            }
            // CommaText flattens every key=value entry into one string, in the order in which the
            // keys were first written. The text is copied out before the list is freed.
            c = a.CommaText;
            a.Free();
            return c;
        }
    }
}
