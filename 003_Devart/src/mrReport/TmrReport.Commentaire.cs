/*
 * Serialises a report into key=value text, building it in one string list and packing nested
 * collections such as titles, fields and break fields into single values through a second list.
 * Each child object (title, field, filter tree, format, sub-report) supplies its own text through
 * its own Commentaire or RacineCommentaire, and sub-reports come back into this same method. Which
 * keys appear depends on the report type, the spreadsheet target, the product, and whether the
 * report is a sub-report or a multi-report. A report that was never loaded returns its stored text
 * unchanged. A single report with no published folder or no model stops after the general keys.
 * Both working lists are freed in one finally block. The default cell formats are created and
 * released inside the method, and only for reports that are not sub-reports.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using mrConstante;
using mrProjet;
using mrFormatCellule;
using mrModele;
namespace mrReport
{
    [TUnitName("mrReport")]
    public partial class TmrReport : TmrOwnerFormule
    {
        /// <summary>
        /// Serialises this report into key=value text that is stored with the report and read back
        /// to rebuild and refresh it. The sizes and break value are written as given.
        /// aIsReduireTaille drops the fixed rows and columns and is passed to every field's own
        /// Commentaire. aIsPremierReport is written only when break fields exist, and it is passed
        /// on to sub-reports.
        /// </summary>
        public string Commentaire(int aLargeur, int aHauteur, int aLargeurLigne, int aHauteurColonne,
               String aValeurRupture,
               bool aIsReduireTaille,
               bool aIsPremierReport)
        {
            // Holds the text produced by the finally block. It is what the method returns at the
            // end, except on the early return inside the try, where the value is read from l
            // before the finally block runs.
            string result = default;
            // Stays at its default unless the pPage branch further down fills it with locale 1033
            // settings. It is used only as the output format when the locale-neutral copy of the
            // default condition is written.
            TFormatSettings fs = default;

            // Collects every key and blank spacing line in output order. Its DelimitedText is the
            // result on every path except the never-loaded one, and it is freed in the finally
            // block.
            TStringList l = null;
            // A single loop counter shared by every list loop below. Each loop starts it again
            // from 0, so reusing it across the blocks is harmless.
            int i = 0;
            // Walks TDispositionCelluleType by ordinal in three places: creating the default
            // formats, writing format keys, and releasing the formats in reverse order.
            TDispositionCelluleType j = default;
            // Packs one nested collection at a time into a single value. Each collection clears it
            // before filling it, so entries from one collection never leak into the next key.
            TStringList dataList = null;
            // Loop variable over TAgregationType, used to turn the row and column total arrays
            // into a list of aggregation names.
            TAgregationType agregationType = default;
            // A new list is created for row totals and again for column totals. Each is freed as
            // soon as its CommaText has been stored.
            TStringList lCombo = null;
            // Holds one default cell format per TDispositionCelluleType ordinal. Slots are filled
            // only on the path that is not a sub-report, and the same path releases them before
            // the method ends.
            TmrFormatCellule[] lFormatCellule = new TmrFormatCellule[25];
            // Prepares the format settings record before it is passed by ref to
            // GetLocaleFormatSettings further down.
            fs.__Initialize__();
            // A report that was never loaded still holds the text it was read from, so that text
            // is returned as it is. None of the arguments take effect on this path, so sizes and
            // break values passed in are not recorded.
            if (!FIsLoaded && FCommentaire != null)
            {
                // Neither string list exists on this path, and the try/finally below is never
                // entered, so nothing has to be freed.
                return FCommentaire.DelimitedText;
            }
            else
            {
                // The output list is created before the try, so the finally block can always read
                // and free it once the try has been entered.
                l = new TStringList();
                // Prepares l before any line is added. Any delimiter or quote settings it applies
                // decide the form of l.DelimitedText, both at the early return and in the finally
                // block.
                mrReport.Units.mrReport.InitialiserSLCommentaire(l);
                // A separate list, so nested collections can use their own newline delimiter and
                // '*' quote character without changing how l is joined.
                dataList = new TStringList();
                // Nested lists such as titles and fields are gathered here and stored as one value
                // each, one item per line, with '*' as the quote character. A reader must split
                // them with the same delimiter and quote character.
                dataList.Delimiter = '\n';
                dataList.QuoteChar = '*';
                try
                {
                    if (Elrevia.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 1) == "5")
                    {
                        // Added with Add rather than set_Values, so this code inserts no '=' and
                        // the key text and version are simply concatenated on one line.
                        l.Add(mrConstante.Units.mrConstante.cCleMyReport + mrConstante.Units.mrConstante.GetVersion());
                    }
                    else
                    {
                        // Whatever the running version, this line then records 5.9.0.0. The real
                        // version is still written on its own key just below.
                        l.Add(mrConstante.Units.mrConstante.cCleMyReport + "5.9.0.0");
                    }

                    // 5.5.0000.0 c_est possible car commence par 5
                    // 5.4.136.0 c'est toujours possible
                    // 4.0.250.0 cela ne collera pas car version inférieure à 5
                    l.set_Values(mrConstante.Units.mrConstante.cCleVersion, mrConstante.Units.mrConstante.GetVersion());

                    // Blank entries only space the text into groups. Keys are looked up by name,
                    // so blank entries never clash with a key.
                    l.Add("");
                    // set_Values replaces an existing key where it stands and appends a new key at
                    // the end, so the order of keys follows their first write. Setting a key to an
                    // empty string removes it rather than writing "key=". Any value below that
                    // comes out empty is therefore absent from the text.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleEtatType,
                                   Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TReportType),
                                   (int)FEtatType
                                   )
                );
                    // Under OpenOffice the style names are stored, and listings with an automatic
                    // filter also store that filter's name.
                    if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tOpenOffice)
                    {
                        // A blank line opens the OpenOffice group.
                        l.Add("");
                        // The style names are computed at save time by OOoStyleNameList. If that
                        // returns an empty string, the key is absent from the text.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleOOoStyleName,
                                       OOoStyleNameList()
                    );


                        // Only listings can carry the automatic filter name. The filter flag
                        // itself is written later in the listing case for every spreadsheet
                        // target.
                        if (FEtatType == TReportType.etListing)
                        {
                            // When the listing has no automatic filter, no filter name is stored,
                            // even if FNomFiltreAutoOOo still holds one.
                            if (FIsFiltreAuto)
                            {
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleNomFiltreAutoOOo,
                                               FNomFiltreAutoOOo
                            );
                            }
                        }
                    }
                    // Condition reports (free zone, combo box, list) store their default condition
                    // and displayed value. The three display flags below apply to combo boxes and
                    // lists only.
                    switch (FEtatType)
                    {
                        // The switch has no default case, so every other report type skips the
                        // condition keys entirely.
                        case TReportType.etZoneLibre:
                        case TReportType.etComboBox:
                        case TReportType.etListe:
                        {
                            // For a free zone this is the value exactly as typed. The
                            // locale-neutral copy, when one is made, goes to a separate key
                            // further down.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleValeurDefautCondition,
                                           FValeurDefautCondition
                        );
                            // Stored next to the condition value so a reader can show the
                            // displayed text without computing it again. An empty value omits the
                            // key.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleValeurDefautAffiche,
                                           FValeurDefautAffiche
                        );
                            // Free zones stop after the two default values. Their typing is
                            // written just below instead.
                            if (FEtatType != TReportType.etZoneLibre)
                            {
                                // The same key is also written in the listing case below. A
                                // listing never enters this switch, so the two writes never
                                // overlap.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsAllAAfficher,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAllAAfficher, false)
                            );
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsEmptyAAfficher,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsEmptyAAfficher, false)
                            );
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsModeAvance,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsModeAvance, false)
                            );
                            }

                            // Leaves the switch for all three condition types.
                            break;
                        }
                    }

                    // The typing is stored by enum name, so the reader has to resolve the name
                    // rather than an ordinal.
                    if (FEtatType == TReportType.etZoneLibre)
                    {
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleTypageCondition,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TChampType),
                                       (int)FTypageCondition
                                       )
                    );

                        // The locale-neutral copy of the default value is written only for the
                        // pPage product and for numeric, date, date-time or time conditions.
                        if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage)
                        {
                            // This switch has no default either, so text or other typings never
                            // get a locale-neutral copy, even in pPage.
                            switch (FTypageCondition)
                            {
                                case TChampType.ftmrNumerique:
                                case TChampType.ftmrDate:
                                case TChampType.ftmrDateTime:
                                case TChampType.ftmrTime:
                                {
                                    // Locale 1033 is English (United States). The default value is
                                    // parsed with the user's current settings and rewritten with
                                    // these, giving text that does not depend on the machine that
                                    // saved it: on a French system "1234,5" becomes "1234.5".
                                    Elrevia.Vcl.Units.SysUtils.GetLocaleFormatSettings(1033, ref fs);
                                    // Only the conversion is wrapped, so a parse failure falls
                                    // back to the raw value instead of aborting the serialisation.
                                    try
                                    {
                                        // The parse uses the user's current settings and only the
                                        // output uses fs. On an English system the text comes out
                                        // unchanged, for example "1234.5" stays "1234.5".
                                        if (FTypageCondition == TChampType.ftmrNumerique)
                                        {
                                            l.set_Values(
                                                           mrConstante.Units.mrConstante.cCleValeurDefautConditionInter,
                                                           Elrevia.Vcl.Units.SysUtils.FloatToStr(
                                                           Elrevia.Vcl.Units.SysUtils.StrToFloat(FValeurDefautCondition), fs)
                                        );
                                        }
                                        else if (FTypageCondition == TChampType.ftmrDateTime ||
                                                  FTypageCondition == TChampType.ftmrTime)
                                        {
                                            // Date-time and time conditions share this path and
                                            // are both parsed and written with the date-time
                                            // routines.
                                            l.set_Values(
                                                           mrConstante.Units.mrConstante.cCleValeurDefautConditionInter,
                                                           Elrevia.Vcl.Units.SysUtils.DateTimeToStr(
                                                                     Elrevia.Vcl.Units.SysUtils.StrToDateTime(FValeurDefautCondition), fs)
                                        );
                                        }
                                        else
                                        {
                                            // Only ftmrDate is left in this branch, so only the
                                            // date part is converted.
                                            l.set_Values(
                                                           mrConstante.Units.mrConstante.cCleValeurDefautConditionInter,
                                                           Elrevia.Vcl.Units.SysUtils.DateToStr(
                                                                     Elrevia.Vcl.Units.SysUtils.StrToDate(FValeurDefautCondition), fs)
                                        );
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // A value that does not parse under the current settings,
                                        // such as free text, is stored as typed rather than
                                        // failing the whole save. An empty value leaves the key
                                        // out.
                                        l.set_Values(
                                                       mrConstante.Units.mrConstante.cCleValeurDefautConditionInter,
                                                       FValeurDefautCondition
                        );
                                    }

                                    // Leaves the typing switch after the locale-neutral copy has
                                    // been written.
                                    break;
                                }
                            }

                        }
                    }


                    // Alignment, list width and update button keys are written only for the web
                    // target.
                    if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
                    {
                        // Alignments are stored by enum name, so renaming a TAlignementHorzType or
                        // TAlignementVertType value changes the stored text.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleAlignementHorizontal,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlignementHorzType),
                                       (int)FAlignementHorizontal
                                       )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleAlignementVertical,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlignementVertType),
                                       (int)FAlignementVertical
                                       )
                    );
                        // The list width is written as decimal text of the integer field.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLargeurListe,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FLargeurListe)
                    );
                        // The update button flag is written only for the web target and only
                        // through this block.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherBoutonMAJ,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherBoutonMAJ, false)
                    );

                        // Version 4.0 
                        if (this.EtatType <= TReportType.etZoneLibre)
                        {
                            // The margin applies to every report type ordered up to etZoneLibre in
                            // TReportType, so reordering that enum changes which reports store it.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleReportMargin,
                                           Elrevia.Vcl.Units.SysUtils.IntToStr(FMargin)
                        );
                        }

                        // Version 4.0 
                        if (FEtatType == TReportType.etListe)
                        {
                            // The list height key exists only for etListe reports on the web
                            // target.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleHauteurListe,
                                           Elrevia.Vcl.Units.SysUtils.IntToStr(FHauteurListe)
                        );
                        }
                    }

                    // The zone report key is written only for tables.
                    if (FEtatType == TReportType.etTableau)
                    {
                        // The key is a "has" key but its value is the zone name. With
                        // FHasZoneReport true and an empty name, the key is still omitted.
                        if (FHasZoneReport)
                        {
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleHasZoneReport,
                                           FNomZoneReport
                        );
                        }
                    }


                    // Sub-reports skip the size, title, formatting and language keys. Their parent
                    // calls this with zeros for the sizes.
                    if (!FIsSousReport)
                    {
                        // The sizes come from the arguments, not from fields, so the caller
                        // decides the recorded sheet dimensions.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLargeur,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(aLargeur)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHauteur,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(aHauteur)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLargeurLigne,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(aLargeurLigne)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHauteurColonne,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(aHauteurColonne)
                    );
                        // Version 5.0 
                        if (FmrTitreList.get_ByIdLangue(mrResourceString.Units.mrResourceString.rs_Aucune).Titre != "")
                        {
                            // The title held under rs_Aucune is also written on its own key.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleTitre,
                                           FmrTitreList.get_ByIdLangue(mrResourceString.Units.mrResourceString.rs_Aucune).Titre
                        );
                        }

                        // A blank line separates the title group.
                        l.Add("");
                        // Clears the list before filling it with titles.
                        dataList.Clear();
                        // Each title adds one line from its own Commentaire, the rs_Aucune title
                        // included. Two titles give two lines joined by '\n' into the single value
                        // below.
                        for (i = 0; i <= FmrTitreList.Count - 1; i++)
                        {
                            dataList.Add(FmrTitreList[i].Commentaire());
                        }

                        // With no titles the joined text is empty and the key is left out.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleTitreList,
                                       dataList.DelimitedText
                    );

                        // This is true only when FFormatage is fAffecter.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAFormater,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FFormatage == TFormatageType.fAffecter, false)
                    );
                        // The mask flag is always written for reports that are not sub-reports,
                        // whatever FFormatage holds.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAffecterMasque,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAffecterMasque, false)
                    );

                        // Owner is cast to TmrProjet, so any other owner type raises an
                        // InvalidCastException here.
                        if (((TmrProjet)Owner).IsLangueActif)
                        {
                            // The user-language flag is stored only when the owning project has
                            // languages active.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsLangueUtilisateur,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsLangueUtilisateur, false)
                        );


                            // The language id is written only when a language is set.
                            if (FmrLangue != null)
                            {
                                // Stores the language object's Id as it stands.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleLangueEC,
                                               FmrLangue.Id
                            );

                            }
                        }
                    }


                    // Three keys describe breaks: the old-style count, the count of displayed
                    // break filters, and a plain flag. The per-kind flags follow only when there
                    // is at least one break field.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleNombreRuptureOld,
                                   Elrevia.Vcl.Units.SysUtils.IntToStr(FmrChampRuptureTrieeList.Count)
                );
                    // The value is whatever CountAfficherFiltreRuptureAlerte(true) returns,
                    // written as decimal text.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleCountFiltreRupture,
                                   Elrevia.Vcl.Units.SysUtils.IntToStr(CountAfficherFiltreRuptureAlerte(true))
                );
                    // Derived from the sorted break list, so it is true as soon as one break field
                    // is present.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleHasRupture,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FmrChampRuptureTrieeList.Count > 0, false)
                );
                    // The three HasRupture calls test the sorted break list for row, column and
                    // sheet breaks separately. A report can have any combination of them.
                    if (FmrChampRuptureTrieeList.Count > 0)
                    {
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHasRuptureLigne,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FmrChampRuptureTrieeList.HasRupture(TRuptureType.rLigne), false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHasRuptureColonne,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FmrChampRuptureTrieeList.HasRupture(TRuptureType.rColonne), false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHasRuptureFeuille,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FmrChampRuptureTrieeList.HasRupture(TRuptureType.rFeuille), false)
                    );
                    }

                    // An empty break value, which sub-reports always pass, leaves this key out.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleValeurRupture,
                                   aValeurRupture
                );
                    // The first-report flag matters only when the report has break fields.
                    if (FmrChampRuptureTrieeList.Count > 0)
                    {
                        // Reports with no break fields never write this flag, whatever
                        // aIsPremierReport holds.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsPremierReportRupture,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(aIsPremierReport, false)
                    );
                    }

                    // True when either the where-filter tree or the having-filter tree reports a
                    // combo, with the same HasCombo_ arguments passed to both.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleHasListeDeroulante,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(mrFiltreWhere.HasCombo_(true, false) || mrFiltreHaving.HasCombo_(true, false), false)
                );
                    // The chart name is stored only for reports that are not sub-reports. An empty
                    // name leaves the key out.
                    if (!FIsSousReport)
                    {
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleNomGraphe,
                                       FNomGraphe
                    );
                    }

                    // A blank line closes the general group before the project, folder and model
                    // keys.
                    l.Add("");

                    // A single report with no published folder or no model ends here, with only
                    // the keys written so far. Project, fields, filters and formats are left out.
                    // The return value is taken before the finally block frees the lists, and no
                    // cell formats have been created yet, so nothing else needs releasing.
                    if (!FIsMultiReport)
                    {
                        // Multi-reports skip this test, so they continue even with a null folder
                        // or model. The null checks below cover them.
                        if (FmrDossierDiffuse == null || FmrModele == null)
                        {
                            // The list text is evaluated here, and the finally block then frees
                            // both lists before the method returns.
                            return l.DelimitedText;
                        }
                    }

                    // Web reports do not record the project name.
                    if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb)
                    {
                        // Owner is cast again here, with the same cast failure as in the language
                        // block for any owner that is not a TmrProjet.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleProjet,
                                       ((TmrProjet)Owner).Nom
                    );
                    }

                    // Only a multi-report can reach this point with a null folder, and in that
                    // case the folder key is skipped.
                    if (FmrDossierDiffuse != null)
                    {
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleDossier,
                                       FmrDossierDiffuse.Nom
                    );
                    }

                    if (FmrModele != null)
                    {
                        // NomArbre is called with an empty argument, and its result is stored as
                        // the model's name.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleModele,
                                       FmrModele.NomArbre("")
                    );
                        // The last load date is stored as the raw TDateTime number, formatted with
                        // the current locale.
                        if (FmrModele.IsChargement)
                        {
                            // The date is written only when the model reports IsChargement.
                            // Otherwise the key is absent.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleDateDernierETL,
                                           Elrevia.Vcl.Units.SysUtils.FloatToStr(
                                                     FmrModele.DateDernierETL)
                        );
                        }
                    }

                    // A blank line opens the timestamp and option group.
                    l.Add("");
                    // Both timestamp flags are written for every report that gets this far,
                    // sub-reports included.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsHorodate,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsHorodate, false)
                );
                    // Written immediately after the plain timestamp flag.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsHorodateMax,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsHorodateMax, false)
                );


                    // Version 4.48
                    if (!FIsSousReport)
                    {
                        // Auto-fit is skipped for sub-reports.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAutoFit,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAutoFit, false)
                    );
                    }


                    // This key is written only when it differs from cDefautIsListeAvecMacro. The
                    // same holds for the other flags compared with a cDefaut constant, so a reader
                    // must assume the default when such a key is absent.
                    if (FIsListeAvecMacro != mrConstante.Units.mrConstante.cDefautIsListeAvecMacro)
                    {
                        // This key is absent when the flag equals its default.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsListeAvecMacro,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsListeAvecMacro, false)
                    );
                    }

                    // Sub-reports never write the forced calculation flag, even when it differs
                    // from its default.
                    if (!(FIsSousReport || FIsForcerCalcul == mrConstante.Units.mrConstante.cDefautIsForcerCalcul))
                    {
                        // The test combines the sub-report case and the default case: the key is
                        // written only for a report that is not a sub-report and whose flag
                        // differs from its default.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsForcerCalcul,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsForcerCalcul, false)
                    );
                    }

                    if (!FIsSousReport)
                    {
                        // Version 3.54
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleNombreLignePourCombobox,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FNombreLignePourComboBox)
                    );
                    }


                    // Sub-reports never write the reduced comment flag, and others write it only
                    // when it differs from its default.
                    if (!(FIsSousReport || FIsReduireCommentaire == mrConstante.Units.mrConstante.cDefautIsReduireCommentaire))
                    {
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsReduireCommentaire,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsReduireCommentaire, false)
                    );
                    }

                    // The automatic value update flag is written for every report, sub-reports
                    // included.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsMajValeurAuto,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsMajValeurAuto, false)
                );

                    if (!FIsSousReport)
                    {
                        // These four keys are written only for reports that are not sub-reports,
                        // and they appear in this order.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleNbreLigneMaxFormatZebre,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FNbreLigneMaxFormatZebre)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAjoutSupprLigne, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAjoutSupprColonne, false)
                    );
                        // The break-filter layout is stored by its TDispositionFiltreRupture name.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleDispositionFiltreRupture,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TDispositionFiltreRupture),
                                       (int)FDispositionFiltreRupture
                                       )
                    );
                    }

                    if (!FIsSousReport)
                    {
                        // The master flag is always written for reports that are not sub-reports.
                        // The detail sheet list depends on it.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsMaitre,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsMaitre, false)
                    );
                        if (FIsMaitre)
                        {
                            // The detail sheet names are joined with CommaText, so a reader must
                            // split them the same way. A master with no detail sheets gives an
                            // empty value and no key.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleNomFeuilleDetailList,
                                           FNomFeuilleDetailList.CommaText
                        );
                        }

                        // The detail flag is written whatever the master flag holds, so a report
                        // can record both.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsDetail,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsDetail, false)
                    );
                    }

                    // Written for every report, so a reader can tell single reports from
                    // multi-reports without looking for sub-report keys.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsMultiReport,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsMultiReport, false)
                );
                    if (FIsMultiReport)
                    {
                        // Each sub-report is serialised with zero sizes, no break value and no
                        // size reduction, under keys numbered from 0 (cCleSousReport followed by
                        // "0", "1", ...). A sub-report that was never loaded gives back its stored
                        // text instead. Newlines in that text become the three characters "#10" so
                        // the whole sub-report fits in one value here: "A=1\nB=2" is stored as
                        // "A=1#10B=2". A reader must turn "#10" back into newlines before parsing
                        // it.
                        for (i = 0; i <= FmrSousReportList.Count - 1; i++)
                        {
                            // Each call re-enters this method on one sub-report. The same
                            // aIsPremierReport goes to all of them, so every sub-report with break
                            // fields records the same first-report flag.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleSousReport + Elrevia.Vcl.Units.SysUtils.IntToStr(
                                                     i),
                                           Elrevia.Vcl.Units.SysUtils.StringReplace(
                                                     FmrSousReportList[i].Commentaire(0, 0, 0, 0, "", false, aIsPremierReport),
                                                     "\n", "#10", TReplaceFlags.rfReplaceAll)
                        );

                        }

                        // Virtual links are stored only for multi-reports, as the text their own
                        // list produces.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLienVirtuelList,
                                       FmrLienVirtuelList.Commentaire()
                    );
                        // The new simple link flag is also written only in the multi-report block.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsNouveauLienSimple,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsNouveauLienSimple, false)
                    );
                    }


                    // Always written, so a reader can tell whether it is rebuilding a sub-report.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsSousReport,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsSousReport, false)
                );
                    // Sub-reports carry their own name and visual table so the parent can rebuild
                    // them.
                    if (FIsSousReport)
                    {
                        // Only sub-reports carry their own name here. For other reports the name
                        // is not written by this method.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleNom,
                                       GetNom()
                    );
                        // The visual table text comes from the table's own Commentaire.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleVisuelTable,
                                       FmrVisuelTable.Commentaire()
                    );
                    }

                    // ==================== 4.0
                    l.Add("");
                    // Always written. The seven keys below depend on it.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleIsExecuterAvecGraphe,
                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsExecuterAvecGraphe, false)
                );
                    // These chart keys are written only when the report runs with an attached
                    // chart.
                    if (FIsExecuterAvecGraphe)
                    {
                        // The subtotal flag and the axis type are written only in this block,
                        // never in the chart-type block below.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsGrapheSansSsTotaux,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsGrapheSansSsTotaux, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHauteurGraphe,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FHauteurGraphe)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLargeurGraphe,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FLargeurGraphe)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleTitreGraphe,
                                       FTitreGraphe
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleAbscisseGraphe,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAbscisseGrapheType),
                                       (int)FAbscisseGraphe
                                       )
                    );
                        // The chart type comes from GetTypeGraphique() rather than directly from a
                        // field.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleTypeGraphique,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TGraphiqueType),
                                       (int)GetTypeGraphique()
                                       )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleSousTypeGraphique,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TGraphiqueSousType),
                                       (int)FSousTypeGraphique
                                       )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsGraphique3D,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsGraphique3D, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsLegende,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsLegende, false)
                    );
                    }

                    // === 4.98.12 ===
                    if (FEtatType >= TReportType.etCamembert && FEtatType <= TReportType.etJauge)
                    {
                        // Chart report types, from etCamembert to etJauge in TReportType order,
                        // write the chart keys again. When the chart block above has already run,
                        // set_Values overwrites those keys in place, so each key still appears
                        // once. Reordering TReportType changes which types fall in this range.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleHauteurGraphe,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FHauteurGraphe)
                    );
                        // Width is written again along with height, even when the attached-chart
                        // block has already written it.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLargeurGraphe,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FLargeurGraphe)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleTypeGraphique,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TGraphiqueType),
                                       (int)GetTypeGraphique()
                                       )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleSousTypeGraphique,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TGraphiqueSousType),
                                       (int)FSousTypeGraphique
                                       )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsGraphique3D,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsGraphique3D, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsLegende,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsLegende, false)
                    );

                        // From here on the keys exist only in this block, so a table with an
                        // attached chart never stores animation, border, background colour, value
                        // display or target settings.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAnimerGraphique,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAnimerGraphique, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphique,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherBordureGraphique, false)
                    );
                        // The colour is cast to int and written as decimal text.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleCouleurFondGraphique,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr((int)FCouleurFondGraphique)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherValeurGraphique,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherValeurGraphique, false)
                    );
                        // The legend position is stored by TPositionLegendeType name.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cClePositionLegende,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(
                                       typeof(TPositionLegendeType),
                                       (int)FPositionLegende
                                                 )
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherLibelleLegende,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherLibelleLegende, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherLibelleAbscisse,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherLibelleAbscisse, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsAfficherLibelleOrdonnee,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficherLibelleOrdonnee, false)
                    );
                        // The number of displayed x-axis labels is written as an integer.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleNombreAbscisseAffiche,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr(FNombreAbscisseAffiche)
                    );
                        // Gauge labels are written for every chart type in the range, not only
                        // gauges. Empty labels leave their keys out.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLibelleValeurBasseJauge,
                                       FLibelleValeurBasseJauge
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLibelleValeurHauteJauge,
                                       FLibelleValeurHauteJauge
                    );
                        // The ordinate bounds are stored as the text held in the fields, with no
                        // numeric conversion, so an empty bound is simply absent.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleValeurMinOrdonnee,
                                       FValeurMinOrdonnee
                    );

                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleValeurMaxOrdonnee,
                                       FValeurMaxOrdonnee
                    );
                        // The target flag is written, and the target value, label and colour
                        // follow it whatever that flag holds.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsCourbeCible,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsCourbeCible, false)
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleValeurCible,
                                       FValeurCible
                    );
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleLibelleCible,
                                       FLibelleCible
                    );
                        // The target colour is cast to int and written as decimal text, like the
                        // background colour.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleCouleurCible,
                                       Elrevia.Vcl.Units.SysUtils.IntToStr((int)FCouleurCible)
                    );
                    }

                    // === 4.99.18 ===
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleDistanceHauteurRupture,
                                   Elrevia.Vcl.Units.SysUtils.IntToStr(FDistanceHauteurRupture)
                );
                    // Both break distances are written for every report type that reaches this
                    // point.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleDistanceLargeurRupture,
                                   Elrevia.Vcl.Units.SysUtils.IntToStr(FDistanceLargeurRupture)
                );

                    // This switch has no default case, so types other than tables, listings and
                    // cells write none of these layout keys.
                    switch (FEtatType)
                    {
                        case TReportType.etTableau:
                        {
                            // The three label visibility flags are written for every table.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsAfficheLibelleLigne,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficheLibelleLigne, false)
                        );
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsAfficheLibelleColonne,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficheLibelleColonne, false)
                        );
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsAfficheLibelleIndicateur,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficheLibelleIndicateur, false)
                        );

                            // Version 4.02 
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau,
                                           Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlignementIndicateurType),
                                           (int)FAlignementIndicateurTableau
                                           )
                        );
                            // The indicator position flag is written only when it differs from its
                            // default.
                            if (FIsPositionIndicateurAmont__ != mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont)
                            {
                                // This key is absent when the flag equals
                                // cDefautIsPositionIndicateurAmont.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsPositionIndicateurAmont__, false)
                            );
                            }


                            // Version 4.04 
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsFusion,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsFusion, false)
                        );


                            // The drill-up counts are computed by CountDrillUpLigne and
                            // CountDrillUpColonne at save time rather than read from stored
                            // fields.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleCountDrillUpLigne,
                                           Elrevia.Vcl.Units.SysUtils.IntToStr(CountDrillUpLigne())
                        );
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleCountDrillUpColonne,
                                           Elrevia.Vcl.Units.SysUtils.IntToStr(CountDrillUpColonne())
                        );

                            // Totals are written as a comma list of the selected aggregation
                            // names, for example "aSomme,aDefaut". With no total selected the
                            // key is not written at all.
                            if (GetCountTotalLigne() > 0)
                            {
                                // A fresh list is used to collect the selected aggregation names
                                // for row totals.
                                lCombo = new TStringList();

                                // Choix parmis l'ensemble TAgregationType qui sont sélectionnés
                                for (agregationType = TAgregationType.aSomme; agregationType <= TAgregationType.aDefaut; agregationType++)
                                {
                                    // The slot read is the aggregation's ordinal minus one, so an
                                    // aggregation with ordinal 3 reads slot 2. The loop covers
                                    // aSomme through aDefaut in enum order, so the names come
                                    // out in that order.
                                    if (FTotalLigneArray[(int)agregationType - 1])
                                    {
                                        lCombo.Add(
                                                     Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType),
                                                     (int)agregationType
                                                     )
                                    );
                                    }
                                }

                                // CommaText joins the collected names, so with aSomme and aDefaut
                                // both selected the value is "aSomme,aDefaut".
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleTotalLigne,
                                               lCombo.CommaText
                            );
                                // Freed straight away, because lCombo is created again for the
                                // column totals.
                                lCombo.Free();
                            }

                            // The total position is written for every table, even when no total is
                            // selected.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cClePositionTotalLigne,
                                           Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPositionTotalType),
                                           (int)FPositionTotalLigne
                                           )
                        );

                            // Column totals follow the same steps as row totals, reading
                            // FTotalColonneArray.
                            if (GetCountTotalColonne() > 0)
                            {
                                lCombo = new TStringList();

                                for (agregationType = TAgregationType.aSomme; agregationType <= TAgregationType.aDefaut; agregationType++)
                                {
                                    // Uses the same ordinal-minus-one slot as the row totals.
                                    if (FTotalColonneArray[(int)agregationType - 1])
                                    {
                                        lCombo.Add(
                                                     Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAgregationType),
                                                     (int)agregationType
                                                     )
                                    );
                                    }
                                }

                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleTotalColonne,
                                               lCombo.CommaText
                            );
                                lCombo.Free();
                            }

                            // The column total position is always written for tables.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cClePositionTotalColonne,
                                           Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPositionTotalType),
                                           (int)FPositionTotalColonne
                                           )
                        );

                            // Version 6.53
                            if (mrChampColonneList.CountChecked() > 0 && SparklinePositionLigne != TPositionTotalType.ptAucune)
                            {
                                // The row sparkline position is kept only when at least one column
                                // field is checked and the position is not ptAucune.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleSparklinePositionLigne,
                                               Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPositionTotalType), (int)FSparklinePositionLigne)
                            );
                            }

                            // The same rule is crossed over: the column sparkline position needs
                            // at least one checked row field.
                            if (mrChampLigneList.CountChecked() > 0 && SparklinePositionColonne != TPositionTotalType.ptAucune)
                            {
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleSparklinePositionColonne,
                                               Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TPositionTotalType), (int)FSparklinePositionColonne)
                            );
                            }
                            break;
                        }
                        case TReportType.etListing:
                        {
                            // Version 4.0
                            if (!FIsSousReport)
                            {
                                // The listing label flag is skipped for sub-reports.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsAfficheLibelleListing,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAfficheLibelleListing, false)
                            );
                            }


                            // Version 6.35
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsDistinct,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsDistinct, false)
                        );

                            if (!FIsSousReport)
                            {
                                // Version 4.02 
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsFiltreAuto,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsFiltreAuto, false)
                            );
                                // The zebra format flag is grouped with the other flags that only
                                // reports that are not sub-reports write.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsFormatZebre,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsFormatZebre, false)
                            );
                                // This flag is derived from the listing fields that ask for a
                                // zone, not from a stored flag.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsCreerZoneParChamp,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(mrChampListingList.GetCountChampZoneListing() > 0, false)
                            );

                                // Version 4.04
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsCreerZoneListing,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsCreerZoneListing, false)
                            );
                                // Version 5.13
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleIsLienACreer,
                                               Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsLienACreer, false)
                            );
                            }

                            // Written for every listing, sub-reports included.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleIsAllAAfficher,
                                           Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAllAAfficher, false)
                        );

                            // Version 6.76
                            if (mrChampListingList.GetCountChampZoneListing() > 0)
                            {
                                // Zone names are written only when some listing field asks for a
                                // zone, matching the flag above.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleNomZoneListingList,
                                               FNomZoneListingList.CommaText
                            );
                            }

                            // The listing zone block depends only on FIsCreerZoneListing. The
                            // zone-per-field names above depend on the fields instead.
                            if (FIsCreerZoneListing)
                            {
                                // The listing zone name, the field-name zone flag and the pivot
                                // table settings are written only when a listing zone is created.
                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleNomZoneListing,
                                               FNomZoneListing
                            );

                                // Version 4.04
                                if (FHasZoneNomChamp)
                                {
                                    // The field-name zone flag is written only when it is true, so
                                    // a reader must treat its absence as false.
                                    l.set_Values(
                                                   mrConstante.Units.mrConstante.cCleHasZoneNomChamp,
                                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FHasZoneNomChamp, false)
                                );
                                }

                                // Version 5.13
                                if (FHasTCD)
                                {
                                    // HasTCD is written as a literal true and only inside this
                                    // test, so its absence means there is no pivot table.
                                    l.set_Values(
                                                   mrConstante.Units.mrConstante.cCleHasTCD, Elrevia.Vcl.Units.SysUtils.BoolToStr(true, false));
                                    l.set_Values(
                                                   mrConstante.Units.mrConstante.cCleIsTCDACote,
                                                   Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsTCDACote, false)
                                );
                                    l.set_Values(
                                                   mrConstante.Units.mrConstante.cCleNomTCD,
                                                   FNomTCD
                                );
                                }
                            }


                            break;
                        }
                        case TReportType.etCellule:
                        {
                            // Version 4.48 
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule,
                                           Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TAlignementIndicateurType),
                                           (int)FAlignementIndicateurCellule)
                        );
                            // Leaves the layout switch for cells.
                            break;
                        }
                    }

                    // Cleared before the field-list switch, and each case clears it again before
                    // its own list.
                    dataList.Clear();
                    switch (FEtatType)
                    {
                        // Tables and these three chart types share the indicator, row and column
                        // field lists.
                        case TReportType.etTableau:
                        case TReportType.etCamembert:
                        case TReportType.etGraphique:
                        case TReportType.etJauge:
                        {
                            l.Add("");
                            dataList.Clear();
                            for (i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
                            {
                                // aIsReduireTaille is passed to each field, so reduced text
                                // shrinks the field entries as well as dropping the fixed rows and
                                // columns.
                                dataList.Add(FmrChampIndicateurList[i].Commentaire(aIsReduireTaille));
                            }

                            // With no indicator fields the joined value is empty and the key is
                            // left out.
                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampIndicateurList,
                                           dataList.DelimitedText
                        );

                            l.Add("");
                            dataList.Clear();
                            for (i = 0; i <= FmrChampLigneList.Count - 1; i++)
                            {
                                dataList.Add(FmrChampLigneList[i].Commentaire(aIsReduireTaille));
                            }

                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampLigneList,
                                           dataList.DelimitedText
                        );

                            l.Add("");
                            dataList.Clear();
                            for (i = 0; i <= FmrChampColonneList.Count - 1; i++)
                            {
                                dataList.Add(FmrChampColonneList[i].Commentaire(aIsReduireTaille));
                            }

                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampColonneList,
                                           dataList.DelimitedText
                        );
                            // Gauges also store their colour thresholds.
                            if (FEtatType == TReportType.etJauge)
                            {
                                // A blank line opens the threshold group, which only gauges write.
                                l.Add("");
                                dataList.Clear();
                                for (i = 0; i <= FmrChampSeuilCouleurList.Count - 1; i++)
                                {
                                    dataList.Add(FmrChampSeuilCouleurList[i].Commentaire(aIsReduireTaille));
                                }

                                l.set_Values(
                                               mrConstante.Units.mrConstante.cCleChampCouleurSeuilList,
                                               dataList.DelimitedText
                            );
                            }


                            // Leaves the field-list switch for tables and charts.
                            break;
                        }
                        case TReportType.etListing:
                        {
                            l.Add("");
                            dataList.Clear();
                            for (i = 0; i <= FmrChampListingList.Count - 1; i++)
                            {
                                // Each listing field adds one line from its own Commentaire.
                                dataList.Add(FmrChampListingList[i].Commentaire(aIsReduireTaille));
                            }

                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampListingList,
                                           dataList.DelimitedText
                        );

                            break;
                        }
                        case TReportType.etCellule:
                        {
                            l.Add("");
                            dataList.Clear();
                            for (i = 0; i <= FmrChampCelluleList.Count - 1; i++)
                            {
                                // Each cell field adds one line from its own Commentaire.
                                dataList.Add(FmrChampCelluleList[i].Commentaire(aIsReduireTaille));
                            }

                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampCelluleList,
                                           dataList.DelimitedText
                        );


                            break;
                        }
                        // These types have no field list to store.
                        case TReportType.etZoneLibre:
                        // These cases only exist so that they do not fall into another group.
                        case TReportType.etTableauCroise:
                        case TReportType.etTitre:
                        {
                            break;
                        }
                        // Condition fields are stored for field zones, combo boxes and lists. Free
                        // zones are not in this group.
                        case TReportType.etZoneChamp:
                        case TReportType.etComboBox:
                        case TReportType.etListe:
                        {
                            l.Add("");
                            dataList.Clear();

                            for (i = 0; i <= FmrChampConditionList.Count - 1; i++)
                            {
                                // Each condition field is serialised with the same size flag as
                                // the other fields.
                                dataList.Add(FmrChampConditionList[i].Commentaire(aIsReduireTaille));
                            }

                            l.set_Values(
                                           mrConstante.Units.mrConstante.cCleChampConditionList,
                                           dataList.DelimitedText
                        );
                            break;
                        }
                    }

                    // Break fields are written for every report type. With no break field the
                    // joined value is empty, so the key is omitted.
                    dataList.Clear();
                    // This reads FmrChampRuptureList, while the break counts and flags above read
                    // FmrChampRuptureTrieeList.
                    for (i = 0; i <= FmrChampRuptureList.Count - 1; i++)
                    {
                        dataList.Add(FmrChampRuptureList[i].Commentaire(aIsReduireTaille));
                    }

                    // A blank line opens the break field group.
                    l.Add("");
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleChampRuptureList,
                                   dataList.DelimitedText
                );


                    // Fixed rows and columns are left out of reduced text.
                    if (FIsFixerLigne && !aIsReduireTaille)
                    {
                        // The fixed rows are written with an argument of 0 and stored under their
                        // own key.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleFixerLigne,
                                       FmrFixerLigne.Commentaire(0)
                    );
                    }

                    if (FIsFixerColonne && !aIsReduireTaille)
                    {
                        // The fixed columns use the same rule as the fixed rows.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleFixerColonne,
                                       FmrFixerColonne.Commentaire(0)
                    );
                    }


                    // A blank line opens the filter group.
                    l.Add("");
                    // Both filter trees are always written, each from its root.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleFiltreList,
                                   mrFiltreWhere.RacineCommentaire()
                );
                    // A blank line separates the having filter from the where filter.
                    l.Add("");
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleFiltreHaving,
                                   mrFiltreHaving.RacineCommentaire()
                );

                    if (!FIsSousReport)
                    {
                        // The format type and all format keys below are written only for reports
                        // that are not sub-reports.
                        l.Add("");
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleFormatType,
                                       Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TFormatType),
                                       (int)FFormatType
                                       )
                    );


                        // One default cell format is created for every TDispositionCelluleType
                        // from rnpLigneValeur to rnpSparklineColonne, indexed by ordinal, so that
                        // range must fit in the 25 slots of lFormatCellule. The loop tests for the
                        // last value before incrementing, so the last value is included and j
                        // never steps past the end of the enum.
                        j = TDispositionCelluleType.rnpLigneValeur;
                        while (true)
                        {
                            // Each slot gets a new format, which is released at the end of the
                            // method on the same path.
                            lFormatCellule[(int)j] = new TmrFormatCellule();
                            if (j == TDispositionCelluleType.rnpSparklineColonne)
                            {
                                break;
                            }

                            j++;
                        }

                        // The default formats for FFormatType are built here and passed to each
                        // stored format's Commentaire together with FIsReduireCommentaire.
                        InitialiserFormat(lFormatCellule, FFormatType);
                        // Only tables and listings write a type-specific format range. Other types
                        // skip straight to the shared range below.
                        switch (FEtatType)
                        {
                            case TReportType.etTableau:
                            {
                                // Format ranges are half-open in TDispositionCelluleType order.
                                // Tables write from rnpLigneValeur up to but not including
                                // rnpLibelleListing, and listings write from rnpLibelleListing up
                                // to rnpCellule. Each key is the enum value's name, so renaming a
                                // value renames its key and reordering the enum moves formats
                                // between groups.
                                for (j = TDispositionCelluleType.rnpLigneValeur; j < TDispositionCelluleType.rnpLibelleListing; j++)
                                {
                                    // The key is the value's enum name, so the first entry is
                                    // stored under "rnpLigneValeur". Each stored format gets its
                                    // matching default from lFormatCellule.
                                    l.set_Values(
                                                   Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TDispositionCelluleType),
                                                   (int)j
                                                   ), FmrFormatReportArray[(int)j].Commentaire(
                                                             FIsReduireCommentaire, lFormatCellule[(int)j])
                                );
                                }


                                break;
                            }
                            case TReportType.etListing:
                            {
                                // Listings use the range that starts where the table range stops,
                                // so the two never write the same key.
                                for (j = TDispositionCelluleType.rnpLibelleListing; j < TDispositionCelluleType.rnpCellule; j++)
                                {
                                    l.set_Values(
                                                   Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TDispositionCelluleType),
                                                   (int)j
                                                   ), FmrFormatReportArray[(int)j].Commentaire(
                                                             FIsReduireCommentaire, lFormatCellule[(int)j])
                                );
                                }


                                break;
                            }
                        }

                        // A second switch, so tables and listings write both their own range and
                        // the shared one.
                        switch (FEtatType)
                        {
                            case TReportType.etZoneLibre:
                            case TReportType.etTitre:
                            {
                                break;
                            }
                            default:
                            {
                                // Every type except free zones and titles also writes the formats
                                // from rnpLibelleFiltreRupture up to but not including
                                // rnpSparklineLigne.
                                for (j = TDispositionCelluleType.rnpLibelleFiltreRupture; j < TDispositionCelluleType.rnpSparklineLigne; j++)
                                {
                                    // These keys follow the same naming and default rules as the
                                    // type-specific ranges above.
                                    l.set_Values(
                                                   Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(TDispositionCelluleType),
                                                   (int)j
                                                   ), FmrFormatReportArray[(int)j].Commentaire(
                                                             FIsReduireCommentaire, lFormatCellule[(int)j])
                                );
                                }

                                break;
                            }
                        }
                    }

                    l.Add("");
                    // The zoom configuration is written for every report, sub-reports included. An
                    // empty value omits the key.
                    l.set_Values(
                                   mrConstante.Units.mrConstante.cCleConfigurationZoom,
                                   FConfigurationZoom
                );

                    if (!FIsSousReport)
                    {
                        // This releases, in reverse order, the formats created above. It is
                        // guarded by the same !FIsSousReport test so that only created entries are
                        // released, and the two conditions must stay identical.
                        j = TDispositionCelluleType.rnpSparklineColonne;
                        while (true)
                        {
                            // Each format is released once, from the last slot down to the first.
                            lFormatCellule[(int)j].Liberer();
                            if (j == TDispositionCelluleType.rnpLigneValeur)
                            {
                                break;
                            }

                            j--;
                        }
                    }

                    // The condition visibility flag exists only for field zones.
                    if (FEtatType == TReportType.etZoneChamp)
                    {
                        // This key is written after the formats have been released, so it is the
                        // last key in the text.
                        l.set_Values(
                                       mrConstante.Units.mrConstante.cCleIsConditionZoneChampVisible,
                                       Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsConditionZoneChampVisible, false)
                    );
                    }
                }
                finally
                {
                    // Both lists are freed here on every path, including the early return and any
                    // exception.
                    result = l.DelimitedText;
                    // Freed after result has taken its text.
                    l.Free();
                    // The nested-list helper is freed together with the output list.
                    dataList.Free();
                }
            }

            // Reached only on the full path. The early return inside the try and the never-loaded
            // path return their own text.
            return result;
        }

    }
}
