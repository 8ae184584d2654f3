/*
 * Rebuilds a TmrReport from a list of name=value pairs (aslCommentaire) in one long pass, and
 * returns true only when every stage down to the cell formats and the sorted break list has run.
 * The pass first runs optional project and version prompts, then rejects lists that
 * IsCommentaireMyReport does not accept. It then reads the report type, titles, folder and model,
 * followed by general, chart and type-specific settings. Field lists are filled by
 * LoadReportFields and ResolveSymbolField, which share a DrillFlagsState passed by ref, so the
 * flags they need are read first. Sub-reports, the where and having filters, formats and web
 * incompatibilities follow, and the shared splitter vsl is freed on every exit.
 */
using System;
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace mrReport
{
    [TUnitName("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Returns false on each early exit: a declined project prompt, a list not recognised as a
        /// report, a missing folder or model handed to aGererErreurChargement or met in SDK mode on
        /// the web spreadsheet, and, outside the web spreadsheet, any type from etZoneLibre to
        /// etTitre. aIsZapperModele lets a missing folder or model pass silently. aRemplacerModele
        /// is called instead of throwing when neither the callback nor the SDK web case applies.
        /// aReportFinal is the parent report when a sub-report is loaded.
        /// </summary>
        public virtual bool Charger(mrFormatCellule.TmrTableur aTableur, TStringList aslCommentaire, bool aIsAvecAvertissement, bool aIsZapperModele, TmrReport aReportFinal, mrComponent.TGererErreurChargement aGererErreurChargement, TRemplacerModele aRemplacerModele)
        {
            bool Result;
            TStringList vsl;
            // vEtat carries the error callback, the spreadsheet, the shared loop index and the
            // drill and zone flags. It is passed by ref to LoadReportFields and
            // ResolveSymbolField, so whatever is stored in it before those calls is what they
            // receive.
            DrillFlagsState vEtat = new DrillFlagsState();
            vEtat.aGererErreurChargement = aGererErreurChargement;
            vEtat.aTableur = aTableur;
            Result = false;
            vsl = new TStringList();
            // The error and incompatibility state is reset before any check, so an earlier failed
            // load leaves no message behind even when this call returns early.
            FErreurChargement = "";
            vEtat.incompatibiliteWeb = "";
            FIncompatibiliteWebPermanente = "";
            FIsIncompatibiliteDetectee = false;
            // The project and version prompts are skipped entirely in SDK mode. Both also need
            // aIsAvecAvertissement, which sub-reports are loaded without.
            if (!mrCommun.Units.mrCommun.mrCommun_IsSDK)
            {
                // Only a non-empty stored project name that differs from the owner project's Nom
                // triggers the prompt; an absent project key is accepted as is. The owner is cast
                // to TmrProjet here, so the report must be owned by one.
                if ((aIsAvecAvertissement) && (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleProjet).CompareTo("") != 0) && (((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).Nom.CompareTo(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleProjet)) != 0))
                {
                    if (mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChargementMauvaisProjet, new Object[] {
                        ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).Nom
                    }), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Elrevia.Vcl.Units.Controls.mrNo)
                    {
                        // Answering No abandons the load with false before any report setting has
                        // been read.
                        return Result;
                    };
                };
            };
            if (!mrCommun.Units.mrCommun.mrCommun_IsSDK)
            {
                // Compares the first five characters of the running version with those of the
                // stored one, as text. Example: stored "2.1.0" against running "2.0.9" differs at
                // the third character, where '0' comes before '1', so the comparison is below zero
                // and the notice shows. The owner's flag is set first, so later loads through the
                // same owner skip the notice.
                if ((aIsAvecAvertissement) && (!((mrProjetBuilder.TmrProjetBuilder)TComponentHelper.get_Owner(this)).IsAvertissementVersionReportDejaFait) && (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion).CompareTo("") != 0) && (StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5).CompareTo(StrUtils.LeftStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion), 5)) < 0))
                {
                    ((mrProjetBuilder.TmrProjetBuilder)TComponentHelper.get_Owner(this)).IsAvertissementVersionReportDejaFait = true;
                    // Purely informational: the load goes on whatever the user does with the
                    // message.
                    mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportCreeVersionSuperieure, new Object[] {
                        StrUtils.LeftStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion), 5),
                        StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)
                    }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                };
            };
            try
            {
                // vsl splits multi-valued entries on line feeds, with '*' as the quote character.
                // It is reused below for titles, field lists, breaks and both filter lists, and
                // each reuse overwrites its DelimitedText.
                vsl.Delimiter = '\n';
                vsl.QuoteChar = '*';
                // Stops with false when the list is not recognised as a report description; the
                // finally block still frees vsl.
                if (!mrReport.Units.mrReport.IsCommentaireMyReport(aslCommentaire))
                {
                    return Result;
                };
                // The report type comes from the member name stored in the list. It drives almost
                // every later branch, including which field lists load and whether the method
                // stops before breaks and filters.
                FEtatType = (mrConstante.TReportType)TypInfo.GetEnumValue(typeof(mrConstante.TReportType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleEtatType));

               #region "TmrTitreList"

                // Titles are emptied first so reloading the same report does not stack duplicates.
                // Each line of the title entry then yields one TmrTitre, which is parsed by its
                // own ChargerViaCommentaire and added in order, so three lines give three titles.
                FmrTitreList.Vider(false);
                vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitreList);
                int vNbTitre = vsl.Count;
                for (vEtat.i = 0; vEtat.i < vNbTitre; vEtat.i++)
                {
                    mrTitre.TmrTitre vmrTitre = new mrTitre.TmrTitre(this, FmrTitreList);
                    vmrTitre.ChargerViaCommentaire(vsl.get_Strings(vEtat.i));
                    FmrTitreList.Add(vmrTitre);
                };
                // A title for the rs_Aucune entry always exists after loading. When none was
                // stored, it takes the single-title value under cCleTitre, or an empty text when
                // that key is blank or absent.
                if (FmrTitreList.get_ByIdLangue(mrResourceString.Units.mrResourceString.rs_Aucune) == null)
                {
                    if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitre).CompareTo("") != 0)
                    {
                        FmrTitreList.AddTitre(this, mrResourceString.Units.mrResourceString.rs_Aucune, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitre));
                    }
                    else
                    {
                        FmrTitreList.AddTitre(this, mrResourceString.Units.mrResourceString.rs_Aucune, "");
                    };
                };
                #endregion
                // Every field list and the sub-report list is emptied before reloading, so fields
                // from a previous load never mix with the new ones. These lists are refilled only
                // by the type-specific loading further down.
                FmrChampLigneList.Vider(false);
                FmrChampColonneList.Vider(false);
                FmrChampIndicateurList.Vider(false);
                FmrChampListingList.Vider(false);
                FmrChampCelluleList.Vider(false);
                FmrChampConditionList.Vider(false);
                FmrChampSeuilCouleurList.Vider(false);
                FmrChampRuptureList.Vider(false);
                FmrSousReportList.Vider(false);
                // A project with no diffusable folder at all is treated as a rights problem and
                // aborts by exception, even when the stored report names no folder. The message
                // cites the stored model and folder.
                if (((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrDossierDiffuseList.Count == 0)
                {
                    throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DroitUtilisateurInsuffisantPourDossierEtModele, new Object[] {
                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                    }));
                };
                // A blank folder key means no folder; otherwise the folder is looked up by name
                // among those the project diffuses.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier).CompareTo("") != 0)
                {
                    FmrDossierDiffuse = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrDossierDiffuseList.GetByNom(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier), null);
                    // A folder that cannot be found is an error unless aIsZapperModele is set. In
                    // that case loading continues with no folder, and therefore no model, since
                    // both model branches below give null without a folder.
                    if ((FmrDossierDiffuse == null) && (!aIsZapperModele))
                    {
                        // The two-part message is kept in FErreurChargement whichever of the
                        // following paths is taken, including the one that throws.
                        FErreurChargement = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        });
                        // Error handling runs in this order. A supplied callback receives the
                        // message and the load stops with false. Otherwise SDK mode on the web
                        // spreadsheet stops with false. Otherwise aRemplacerModele is given the
                        // stored model and folder names and loading continues. With none of these,
                        // an ExceptionDetail is thrown.
                        if (vEtat.aGererErreurChargement != null)
                        {
                            vEtat.aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }));
                            return Result;
                        }
                        else
                        {
                            // In SDK mode on the web spreadsheet the problem ends the load without
                            // a message, leaving only FErreurChargement to show for it.
                            if ((mrCommun.Units.mrCommun.mrCommun_IsSDK) && (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb))
                            {
                                return Result;
                            }
                            else
                            {
                                if (aRemplacerModele != null)
                                {
                                    // Loading carries on after this call with FmrDossierDiffuse
                                    // still null; nothing from this call is used here.
                                    aRemplacerModele(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier));
                                }
                                else
                                {
                                    // Carries the same two messages as FErreurChargement, split
                                    // into a main text and a detail.
                                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                                    }), SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                                    }));
                                };
                            };
                        };
                    };
                }
                else
                {
                    // With no folder named, the folder is cleared and the model step below
                    // resolves to null.
                    FmrDossierDiffuse = null;
                };
                // Read as (no folder and multi-report) or a title report or a free zone with a
                // blank model key. Example: an etZoneLibre report with no stored model gets no
                // model and skips the error path, while the same type with a model name goes
                // through the lookup below.
                if ((FmrDossierDiffuse == null) && (SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReport), mrConstante.Units.mrConstante.cDefautIsMultiReport, false)) || ((FEtatType == mrConstante.TReportType.etTitre) || ((FEtatType == mrConstante.TReportType.etZoneLibre) && (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele).CompareTo("") == 0))))
                {
                    SetmrModele(null);
                }
                else
                {
                    if (FmrDossierDiffuse != null)
                    {
                        // Models are found inside the folder by their tree name; without a folder
                        // there is nothing to search and the model becomes null.
                        SetmrModele(FmrDossierDiffuse.GetModeleByNomArbre(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)));
                    }
                    else
                    {
                        SetmrModele(null);
                    };
                    // A missing model is handled like a missing folder: the message is kept, then
                    // the callback, the SDK web case, aRemplacerModele or an exception applies in
                    // that order, and aIsZapperModele bypasses all of it.
                    if ((FmrModele == null) && (!aIsZapperModele))
                    {
                        FErreurChargement = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)
                        }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        });
                        if (vEtat.aGererErreurChargement != null)
                        {
                            vEtat.aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)
                            }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }));
                            return Result;
                        }
                        else
                        {
                            if ((mrCommun.Units.mrCommun.mrCommun_IsSDK) && (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb))
                            {
                                return Result;
                            }
                            else
                            {
                                if (aRemplacerModele != null)
                                {
                                    aRemplacerModele(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier));
                                }
                                else
                                {
                                    throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new Object[] {
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)
                                    }), SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                        aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                                    }));
                                };
                            };
                        };
                    };
                };
                // From here on most settings fall back to their cDefaut constant when the key is
                // absent or its text does not parse, so a list lacking a key still loads.
                FIsHorodate = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsHorodate), mrConstante.Units.mrConstante.cDefautIsHorodate, false);
                FIsHorodateMax = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsHorodateMax), mrConstante.Units.mrConstante.cDefautIsHorodateMax, false);
                FIsAutoFit = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAutoFit), mrConstante.Units.mrConstante.cDefautIsAutoFit, false);
                FIsListeAvecMacro = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsListeAvecMacro), mrConstante.Units.mrConstante.cDefautIsListeAvecMacro, false);
                FIsForcerCalcul = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsForcerCalcul), mrConstante.Units.mrConstante.cDefautIsForcerCalcul, false);
                // Numeric settings use StrToIntDef, so "abc" or an empty value yields the default
                // instead of failing.
                FNombreLignePourComboBox = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNombreLignePourCombobox), mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox);
                // The stored boolean is mapped onto the two-valued TFormatageType rather than kept
                // as a flag.
                if (SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAFormater), mrConstante.Units.mrConstante.cDefautIsAFormater, false))
                {
                    FFormatage = mrConstante.TFormatageType.fAffecter;
                }
                else
                {
                    FFormatage = mrConstante.TFormatageType.fNePasAffecter;
                };
                FIsAffecterMasque = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAffecterMasque), mrConstante.Units.mrConstante.cDefautIsAffecterMasque, false);
                FIsMajValeurAuto = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMajValeurAuto), mrConstante.Units.mrConstante.cDefautIsMajValeurAuto, false);
                FNbreLigneMaxFormatZebre = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNbreLigneMaxFormatZebre), mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre);
                FIsAjoutSupprLigne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne), mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne, false);
                FIsAjoutSupprColonne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne), mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne, false);
                // An absent disposition key selects the default; a present one must be a
                // TDispositionFiltreRupture member name.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDispositionFiltreRupture).CompareTo("") != 0)
                {
                    FDispositionFiltreRupture = (mrConstante.TDispositionFiltreRupture)TypInfo.GetEnumValue(typeof(mrConstante.TDispositionFiltreRupture), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDispositionFiltreRupture));
                }
                else
                {
                    FDispositionFiltreRupture = mrConstante.Units.mrConstante.cDefautDispositionFiltreRupture;
                };
                // Language settings apply only when the project has languages active. Otherwise
                // both the user-language flag and any fixed language are cleared, whatever the
                // list says.
                if (!((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).IsLangueActif)
                {
                    FIsLangueUtilisateur = false;
                    FmrLangue = null;
                }
                else
                {
                    // A blank key takes the default directly. In either branch, the result decides
                    // whether a fixed language is looked up.
                    if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur).CompareTo("") == 0)
                    {
                        FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
                    }
                    else
                    {
                        FIsLangueUtilisateur = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur), mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur, false);
                    };
                    // Following the user's language means no fixed language; otherwise the
                    // language is found by the id stored under cCleLangueEC.
                    if (FIsLangueUtilisateur)
                    {
                        FmrLangue = null;
                    }
                    else
                    {
                        FmrLangue = ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrLangueList.GetById(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLangueEC), null);
                    };
                };
                FIsReduireCommentaire = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsReduireCommentaire), mrConstante.Units.mrConstante.cDefautIsReduireCommentaire, false);
                FIsMaitre = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMaitre), mrConstante.Units.mrConstante.cDefautIsMaitre, false);
                // Only a master report keeps detail sheet names. A non-master clears the list, so
                // names from an earlier load do not survive.
                if (FIsMaitre)
                {
                    FNomFeuilleDetailList.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomFeuilleDetailList);
                }
                else
                {
                    FNomFeuilleDetailList.Clear();
                };
                FIsDetail = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDetail), mrConstante.Units.mrConstante.cDefautIsDetail, false);
                // A non-empty zone name both turns the zone on and names it. With the key blank,
                // the flag takes its default and FNomZoneReport keeps whatever it held before.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneReport).CompareTo("") != 0)
                {
                    FHasZoneReport = true;
                    FNomZoneReport = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneReport);
                }
                else
                {
                    FHasZoneReport = mrConstante.Units.mrConstante.cDefautHasZoneReport;
                };
                // The multi-report flag goes through SetIsMultiReport, and the branch below reads
                // FIsMultiReport as that setter leaves it.
                SetIsMultiReport(SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReport), mrConstante.Units.mrConstante.cDefautIsMultiReport, false));
                if (FIsMultiReport)
                {
                    vEtat.i = 0;
                    // Sub-reports are stored under numbered keys starting at 0 and read until the
                    // first blank one, so a gap ends the scan. Example: keys for 0, 1 and 3 load
                    // two sub-reports, and 3 is never reached.
                    while (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport + SysUtils.IntToStr(vEtat.i)).CompareTo("") != 0)
                    {
                        // Each sub-report shares this report's owner and joins FmrSousReportList
                        // before loading. Its stored "#10" markers are turned back into line
                        // feeds, and it is loaded without warnings, with this report as its final
                        // report and the same callbacks. InitialiserFormatParDefaut is then run on
                        // it.
                        TmrReport vmrSousReport = new TmrReport(TComponentHelper.get_Owner(this), FmrSousReportList, "");
                        FmrSousReportList.Add(vmrSousReport);
                        vmrSousReport.ChargerViaCommentaire(vEtat.aTableur, SysUtils.StringReplace(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport + SysUtils.IntToStr(vEtat.i)), "#10", "\n", TReplaceFlags.rfReplaceAll), false, aIsZapperModele, this, vEtat.aGererErreurChargement, aRemplacerModele);
                        vmrSousReport.InitialiserFormatParDefaut();
                        vEtat.i = vEtat.i + 1;
                    };
                    try
                    {
                        // Virtual links are loaded only after every sub-report is in the list,
                        // with RetrouverChamp passed as the lookup delegate. On the web
                        // spreadsheet a failure is recorded in FErreurChargement and loading goes
                        // on; elsewhere it propagates.
                        FmrLienVirtuelList.ChargerViaCommentaire(this, new mrJointure.TRetrouverChamp(RetrouverChamp), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLienVirtuelList));
                    }
                    catch (Exception vException)
                    {
                        if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
                        {
                            // This message can later be replaced when web incompatibilities are
                            // found at the end of the load.
                            FErreurChargement = vException.Message;
                        }
                        else
                        {
                            throw;
                        };
                    };
                    FIsNouveauLienSimple = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsNouveauLienSimple), mrConstante.Units.mrConstante.cDefautIsNouveauLienSimple, false);
                };
                // The sub-report flag holds only when a parent report was passed in. Loaded alone,
                // a report marked as a sub-report becomes an ordinary one but keeps the name read
                // from cCleNom.
                FIsSousReport = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsSousReport), mrConstante.Units.mrConstante.cDefautIsSousReport, false);
                if (FIsSousReport)
                {
                    SetNom(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNom));
                    if (aReportFinal != null)
                    {
                        // Links this report to aReportFinal before its visual table is parsed.
                        DefinirSousReport(FIsSousReport, false, aReportFinal);
                        FmrVisuelTable.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVisuelTable));
                    }
                    else
                    {
                        FIsSousReport = false;
                    };
                };
                FNomGraphe = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomGraphe);
                FIsExecuterAvecGraphe = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsExecuterAvecGraphe), mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe, false);
                FIsGrapheSansSsTotaux = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGrapheSansSsTotaux), mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux, false);
                // Chart size falls back to the values from GetDefautHauteurGraphique and
                // GetDefautLargeurGraphique rather than to constants. The chart report types read
                // these keys again below.
                FHauteurGraphe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe), GetDefautHauteurGraphique());
                FLargeurGraphe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe), GetDefautLargeurGraphique());
                FTitreGraphe = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitreGraphe);
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAbscisseGraphe).CompareTo("") == 0)
                {
                    FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
                }
                else
                {
                    FAbscisseGraphe = (mrConstante.TAbscisseGrapheType)TypInfo.GetEnumValue(typeof(mrConstante.TAbscisseGrapheType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAbscisseGraphe));
                };
                // Unlike the neighbouring enums, the chart type has no default here: an absent key
                // leaves FTypeGraphique as it was. Chart report types read it again below with no
                // blank test.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique).CompareTo("") != 0)
                {
                    FTypeGraphique = (mrConstante.TGraphiqueType)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique));
                };
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique).CompareTo("") == 0)
                {
                    FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
                }
                else
                {
                    FSousTypeGraphique = (mrConstante.TGraphiqueSousType)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueSousType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique));
                };
                FIsGraphique3D = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGraphique3D), mrConstante.Units.mrConstante.cDefautIsGraphique3D, false);
                FIsLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLegende), mrConstante.Units.mrConstante.cDefautIsLegende, false);
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementHorizontal).CompareTo("") == 0)
                {
                    FAlignementHorizontal = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
                }
                else
                {
                    FAlignementHorizontal = (mrConstante.TAlignementHorzType)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementHorzType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementHorizontal));
                };
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementVertical).CompareTo("") == 0)
                {
                    FAlignementVertical = mrConstante.Units.mrConstante.cDefautAlignementVertical;
                }
                else
                {
                    FAlignementVertical = (mrConstante.TAlignementVertType)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementVertType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementVertical));
                };
                // A blank key and an unparsable one both end at cDefautHauteurListe; the explicit
                // blank test only avoids the parse. Width follows the same pattern.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurListe).CompareTo("") == 0)
                {
                    FHauteurListe = mrConstante.Units.mrConstante.cDefautHauteurListe;
                }
                else
                {
                    FHauteurListe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurListe), mrConstante.Units.mrConstante.cDefautHauteurListe);
                };
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurListe).CompareTo("") == 0)
                {
                    FLargeurListe = mrConstante.Units.mrConstante.cDefautLargeurListe;
                }
                else
                {
                    FLargeurListe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurListe), mrConstante.Units.mrConstante.cDefautLargeurListe);
                };
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypageCondition).CompareTo("") == 0)
                {
                    FTypageCondition = mrConstante.Units.mrConstante.cDefautTypageCondition;
                }
                else
                {
                    FTypageCondition = (mrConstante.TChampType)TypInfo.GetEnumValue(typeof(mrConstante.TChampType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypageCondition));
                };
                FIsModeAvance = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsModeAvance), mrConstante.Units.mrConstante.cDefautIsModeAvance, false);
                FIsAfficherBoutonMAJ = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBoutonMAJ), mrConstante.Units.mrConstante.cDefautIsAfficherBoutonMAJ, false);
                // Only tables and listings read a margin; other types keep their current FMargin.
                switch (FEtatType)
                {
                    case mrConstante.TReportType.etTableau:
                    case mrConstante.TReportType.etListing:
                        FMargin = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleReportMargin), mrConstante.Units.mrConstante.cDefautReportMargin);
                        break;
                };
                // Reads the settings specific to the report type. A type with no case here, such
                // as etZoneLibre or etTitre, reads nothing more in this step.
                switch (FEtatType)
                {
                    case mrConstante.TReportType.etTableau:
                        FIsAfficheLibelleLigne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleLigne), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne, false);
                        FIsAfficheLibelleColonne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleColonne), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne, false);
                        FIsAfficheLibelleIndicateur = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleIndicateur), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur, false);
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau).CompareTo("") == 0)
                        {
                            FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
                        }
                        else
                        {
                            FAlignementIndicateurTableau = (mrConstante.TAlignementIndicateurType)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau));
                        };
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont).CompareTo("") == 0)
                        {
                            FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
                        }
                        else
                        {
                            FIsPositionIndicateurAmont__ = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont), mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont, false);
                        };
                        FIsFusion = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFusion), mrConstante.Units.mrConstante.cDefautIsFusion, false);
                        // Drill flags are true when the count key holds anything other than blank
                        // or "0". Example: "2" gives true, while "" and "0" give false. They live
                        // in vEtat, so LoadReportFields receives them when the fields are loaded
                        // further down.
                        vEtat.HasDrillLigne = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpLigne).CompareTo("") != 0 && aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpLigne).CompareTo("0") != 0;
                        vEtat.HasDrillColonne = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpColonne).CompareTo("") != 0 && aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpColonne).CompareTo("0") != 0;
                        {
                            TStringList vslTotalLigne;
                            int i;
                            int vNbTotal;
                            vslTotalLigne = new TStringList();
                            // Totals are stored as a comma list of TAgregationType member names.
                            // After every slot has been reset, each name switches on one slot of
                            // FTotalLigneArray, so a list naming two members leaves exactly two
                            // slots true.
                            vslTotalLigne.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTotalLigne);
                            mrConstante.TAgregationType vAgregation;
                            // Every slot from aSomme up to the one before aFin is
                            // cleared before the stored names are set. A slot's index is the
                            // member's ordinal minus one, so a member with ordinal 1 uses slot 0.
                            for (vAgregation = mrConstante.TAgregationType.aSomme; vAgregation != mrConstante.TAgregationType.aFin; vAgregation++)
                            {
                                FTotalLigneArray[((int)vAgregation) - 1] = false;
                            };
                            vNbTotal = vslTotalLigne.Count;
                            for (i = 0; i < vNbTotal; i++)
                            {
                                FTotalLigneArray[TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), vslTotalLigne.get_Strings(i)) - 1] = true;
                            };
                            // The position of row totals is read without a blank test, unlike the
                            // sparkline positions below.
                            FPositionTotalLigne = (mrConstante.TPositionTotalType)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionTotalLigne));
                            // The same helper list is cleared and reused for column totals, which
                            // follow the same reset-then-set pattern on FTotalColonneArray. It is
                            // freed before the column position is read, which does not use it.
                            vslTotalLigne.Clear();
                            vslTotalLigne.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTotalColonne);
                            for (vAgregation = mrConstante.TAgregationType.aSomme; vAgregation != mrConstante.TAgregationType.aFin; vAgregation++)
                            {
                                FTotalColonneArray[((int)vAgregation) - 1] = false;
                            };
                            vNbTotal = vslTotalLigne.Count;
                            for (i = 0; i < vNbTotal; i++)
                            {
                                FTotalColonneArray[TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), vslTotalLigne.get_Strings(i)) - 1] = true;
                            };
                            vslTotalLigne.Free();
                            FPositionTotalColonne = (mrConstante.TPositionTotalType)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionTotalColonne));
                        };
                        // Both sparkline positions start at the default and are overridden only by
                        // a non-empty key.
                        FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
                        FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionLigne).CompareTo("") != 0)
                        {
                            FSparklinePositionLigne = (mrConstante.TPositionTotalType)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionLigne));
                        };
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionColonne).CompareTo("") != 0)
                        {
                            FSparklinePositionColonne = (mrConstante.TPositionTotalType)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionColonne));
                        };
                        break;
                    case mrConstante.TReportType.etListing:
                        FIsAfficheLibelleListing = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleListing), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing, false);
                        FIsFiltreAuto = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFiltreAuto), mrConstante.Units.mrConstante.cDefautIsFiltreAuto, false);
                        FIsDistinct = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDistinct), mrConstante.Units.mrConstante.cDefautListingIsDistinct, false);
                        FIsFormatZebre = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFormatZebre), mrConstante.Units.mrConstante.cDefautIsFormatZebre, false);
                        // IsCreerZoneParChamp is kept only in vEtat, not in a field, so it reaches
                        // LoadReportFields through the shared state.
                        vEtat.IsCreerZoneParChamp = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneParChamp), mrConstante.Units.mrConstante.cDefautIsCreerZoneParChamp, false);
                        FIsCreerZoneListing = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneListing), mrConstante.Units.mrConstante.cDefautIsCreerZoneListing, false);
                        FIsLienACreer = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLienACreer), mrConstante.Units.mrConstante.cDefautIsLienACreer, false);
                        FIsAllAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAllAAfficher), mrConstante.Units.mrConstante.cDefautIsAllAAfficher, false);
                        // Assigning CommaText replaces the zone name list. When the flag is off
                        // the list is left as it was, and the listing field loop below appends
                        // each field's zone name in either case.
                        if (vEtat.IsCreerZoneParChamp)
                        {
                            FNomZoneListingList.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomZoneListingList);
                        };
                        // Without a listing zone the zone name is cleared, so a name from an
                        // earlier load does not linger.
                        if (FIsCreerZoneListing)
                        {
                            FNomZoneListing = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomZoneListing);
                        }
                        else
                        {
                            FNomZoneListing = "";
                        };
                        // Zone-name and TCD settings change only when their key is present;
                        // otherwise the fields keep their previous values. The TCD side and name
                        // are read only together with its presence key.
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneNomChamp).CompareTo("") != 0)
                        {
                            FHasZoneNomChamp = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneNomChamp), mrConstante.Units.mrConstante.cDefautHasZoneNomChamp, false);
                        };
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasTCD).CompareTo("") != 0)
                        {
                            FHasTCD = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasTCD), mrConstante.Units.mrConstante.cDefautHasTCD, false);
                            FIsTCDACote = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsTCDACote), mrConstante.Units.mrConstante.cDefautIsTCDAcote, false);
                            FNomTCD = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomTCD);
                        };
                        break;
                    case mrConstante.TReportType.etCellule:
                        // Cell reports read only the indicator alignment, which takes its default
                        // when blank.
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule).CompareTo("") == 0)
                        {
                            FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
                        }
                        else
                        {
                            FAlignementIndicateurCellule = (mrConstante.TAlignementIndicateurType)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule));
                        };
                        break;
                    // Chart types read size, type, subtype, 3D and legend again, this time taking
                    // the chart type with no blank test, and then the chart-only settings.
                    case mrConstante.TReportType.etCamembert:
                    case mrConstante.TReportType.etGraphique:
                    case mrConstante.TReportType.etJauge:
                        FHauteurGraphe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe), GetDefautHauteurGraphique());
                        FLargeurGraphe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe), GetDefautLargeurGraphique());
                        FTypeGraphique = (mrConstante.TGraphiqueType)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique));
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique).CompareTo("") == 0)
                        {
                            FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
                        }
                        else
                        {
                            FSousTypeGraphique = (mrConstante.TGraphiqueSousType)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueSousType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique));
                        };
                        FIsGraphique3D = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGraphique3D), mrConstante.Units.mrConstante.cDefautIsGraphique3D, false);
                        FIsLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLegende), mrConstante.Units.mrConstante.cDefautIsLegende, false);
                        FIsAnimerGraphique = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAnimerGraphique), mrConstante.Units.mrConstante.cDefautIsAnimerGraphique, false);
                        FIsAfficherBordureGraphique = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphique), mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphique, false);
                        // Colours are stored as integers and cast to TColor; an absent or
                        // unparsable value gives the default colour.
                        FCouleurFondGraphique = (TColor)SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurFondGraphique), (int)mrConstante.Units.mrConstante.cDefautCouleurFondGraphique);
                        FIsAfficherValeurGraphique = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeurGraphique), mrConstante.Units.mrConstante.cDefautIsAfficherValeurGraphique, false);
                        if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionLegende).CompareTo("") == 0)
                        {
                            FPositionLegende = mrConstante.Units.mrConstante.cDefautPositionLegende;
                        }
                        else
                        {
                            FPositionLegende = (mrConstante.TPositionLegendeType)TypInfo.GetEnumValue(typeof(mrConstante.TPositionLegendeType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionLegende));
                        };
                        FIsAfficherLibelleLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleLegende), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleLegende, false);
                        FIsAfficherLibelleAbscisse = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleAbscisse), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleAbscisse, false);
                        FIsAfficherLibelleOrdonnee = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleOrdonnee), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleOrdonnee, false);
                        FNombreAbscisseAffiche = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNombreAbscisseAffiche), mrConstante.Units.mrConstante.cDefautNombreAbscisseAffiche);
                        // Gauge labels, axis bounds and target values are kept as raw text; an
                        // absent key gives an empty string.
                        FLibelleValeurBasseJauge = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleValeurBasseJauge);
                        FLibelleValeurHauteJauge = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleValeurHauteJauge);
                        FValeurMinOrdonnee = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurMinOrdonnee);
                        FValeurMaxOrdonnee = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurMaxOrdonnee);
                        FIsCourbeCible = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCourbeCible), mrConstante.Units.mrConstante.cDefautIsCourbeCible, false);
                        FValeurCible = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurCible);
                        FLibelleCible = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleCible);
                        FCouleurCible = (TColor)SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurCible), (int)mrConstante.Units.mrConstante.cDefautCouleurCible);
                        break;
                    case mrConstante.TReportType.etZoneChamp:
                        // Field zones read only their condition visibility flag.
                        FIsConditionZoneChampVisible = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsConditionZoneChampVisible), mrConstante.Units.mrConstante.cDefautIsConditionZoneChampVisible, false);
                        break;
                };
                // Break distances use StrToInt once the key is non-blank, so unlike the settings
                // above a non-numeric value has no default to fall back on.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture).CompareTo("") != 0)
                {
                    FDistanceLargeurRupture = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture));
                }
                else
                {
                    FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
                };
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture).CompareTo("") != 0)
                {
                    FDistanceHauteurRupture = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture));
                }
                else
                {
                    FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
                };
                // Loads the field lists for the type, each through vsl and LoadReportFields. For
                // tables and charts, indicators, rows and columns, plus thresholds for gauges, are
                // all loaded before any cross-reference is resolved, since the lookups below
                // search these lists by name.
                switch (EtatType)
                {
                    case mrConstante.TReportType.etTableau:
                    case mrConstante.TReportType.etCamembert:
                    case mrConstante.TReportType.etGraphique:
                    case mrConstante.TReportType.etJauge:
                        vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampIndicateurList);
                        LoadReportFields(this, ref vEtat, vsl);
                        vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampLigneList);
                        LoadReportFields(this, ref vEtat, vsl);
                        vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampColonneList);
                        LoadReportFields(this, ref vEtat, vsl);
                        if (EtatType == mrConstante.TReportType.etJauge)
                        {
                            // Only gauges have threshold colour fields; they load after columns
                            // and before references are resolved.
                            vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampCouleurSeuilList);
                            LoadReportFields(this, ref vEtat, vsl);
                        };
                        // Each indicator stores the names of the row, column or indicator that its
                        // percentage, cumulative and difference settings refer to. A non-blank
                        // name is replaced by the matching field from FmrChampLigneList,
                        // FmrChampColonneList or FmrChampIndicateurList; blank names are not
                        // passed on.
                        int vNbIndicateur = FmrChampIndicateurList.Count;
                        for (vEtat.i = 0; vEtat.i < vNbIndicateur; vEtat.i++)
                        {
                            if (FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampLigne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetAffichageReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampLigne));
                            };
                            if (FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampColonne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetAffichageReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampColonne));
                            };
                            if (FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampIndicateur.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetAffichageReferenceIndicateur(FmrChampIndicateurList.GetByNom(FmrChampIndicateurList[vEtat.i].Pourcentage.NomChampIndicateur));
                            };
                            if (FmrChampIndicateurList[vEtat.i].Cumul.NomChampLigne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetCumulReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[vEtat.i].Cumul.NomChampLigne));
                            };
                            if (FmrChampIndicateurList[vEtat.i].Cumul.NomChampColonne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetCumulReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[vEtat.i].Cumul.NomChampColonne));
                            };
                            if (FmrChampIndicateurList[vEtat.i].DifferenceVariation.NomChampLigne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetDifferenceVariationReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[vEtat.i].DifferenceVariation.NomChampLigne));
                            };
                            if (FmrChampIndicateurList[vEtat.i].DifferenceVariation.NomChampColonne.CompareTo("") != 0)
                            {
                                FmrChampIndicateurList[vEtat.i].SetDifferenceVariationReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[vEtat.i].DifferenceVariation.NomChampColonne));
                            };
                        };
                        // ResolveSymbolField runs for each indicator after all references are set.
                        // The index lives in vEtat.i, which is passed by ref, so the callee
                        // receives the current position in the shared state.
                        int vintTo = mrChampIndicateurList.Count;
                        for (vEtat.i = 0; vEtat.i < vintTo; vEtat.i++)
                        {
                            ResolveSymbolField(this, ref vEtat, mrChampIndicateurList[vEtat.i], mrChampIndicateurList);
                        };
                        break;
                    case mrConstante.TReportType.etListing:
                        // Listing fields are resolved one by one, and each field's NomZoneListing
                        // is appended to FNomZoneListingList in field order.
                        vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampListingList);
                        LoadReportFields(this, ref vEtat, vsl);
                        int vNbListing = mrChampListingList.Count;
                        for (vEtat.i = 0; vEtat.i < vNbListing; vEtat.i++)
                        {
                            ResolveSymbolField(this, ref vEtat, mrChampListingList[vEtat.i], mrChampListingList);
                            FNomZoneListingList.Add(mrChampListingList[vEtat.i].NomZoneListing);
                        };
                        break;
                    case mrConstante.TReportType.etCellule:
                        // Cell fields are loaded and then resolved the same way as listing fields,
                        // with no zone names.
                        vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampCelluleList);
                        LoadReportFields(this, ref vEtat, vsl);
                        int vNbCellule = mrChampCelluleList.Count;
                        for (vEtat.i = 0; vEtat.i < vNbCellule; vEtat.i++)
                        {
                            ResolveSymbolField(this, ref vEtat, mrChampCelluleList[vEtat.i], mrChampCelluleList);
                        };
                        break;
                    case mrConstante.TReportType.etZoneLibre:
                    case mrConstante.TReportType.etZoneChamp:
                    case mrConstante.TReportType.etComboBox:
                    case mrConstante.TReportType.etListe:
                        // Condition fields are loaded for every condition type except etZoneLibre,
                        // and default values are read for every one except etZoneChamp.
                        if (EtatType != mrConstante.TReportType.etZoneLibre)
                        {
                            vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampConditionList);
                            LoadReportFields(this, ref vEtat, vsl);
                        };
                        if (EtatType != mrConstante.TReportType.etZoneChamp)
                        {
                            // Default condition values are kept as raw text; etZoneChamp keeps its
                            // previous values.
                            FValeurDefautConditionInter = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautConditionInter);
                            FValeurDefautCondition = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautCondition);
                            FValeurDefautAffiche = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautAffiche);
                        };
                        switch (EtatType)
                        {
                            case mrConstante.TReportType.etListe:
                            case mrConstante.TReportType.etComboBox:
                                // Lists and combo boxes read the show-all flag with
                                // cDefautCondIsAllAAfficher, a different default from the one
                                // listings use.
                                FIsAllAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAllAAfficher), mrConstante.Units.mrConstante.cDefautCondIsAllAAfficher, false);
                                FIsEmptyAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsEmptyAAfficher), mrConstante.Units.mrConstante.cDefautIsEmptyAAfficher, false);
                                break;
                        };
                        break;
                };
                // Outside the web spreadsheet, every type ordered from etZoneLibre up to etTitre
                // (conditions, charts and titles) in TReportType stops here and returns false. Breaks,
                // frozen rows, filters, cell formats, the sorted break list and the
                // incompatibility report are never loaded for them. Reordering the enum changes
                // which types stop here.
                if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb) && ((FEtatType >= mrConstante.TReportType.etZoneLibre) && (FEtatType <= mrConstante.TReportType.etTitre)))
                {
                    return Result;
                };
                #region "TmrChampRuptureList"
                // Break fields load for every type that reaches this point. The sorted break list
                // is built from them near the end.
                vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampRuptureList);
                LoadReportFields(this, ref vEtat, vsl);
                // Frozen rows and columns are on when the key is present at all, even with an
                // empty value, because the test uses IndexOfName rather than the value.
                FIsFixerLigne = aslCommentaire.IndexOfName(mrConstante.Units.mrConstante.cCleFixerLigne) != -1;
                if (FIsFixerLigne)
                {
                    // The frozen-row and frozen-column objects each parse their own stored value.
                    FmrFixerLigne.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFixerLigne));
                };
                FIsFixerColonne = aslCommentaire.IndexOfName(mrConstante.Units.mrConstante.cCleFixerColonne) != -1;
                if (FIsFixerColonne)
                {
                    FmrFixerColonne.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFixerColonne));
                };
                #endregion
                #region "TmrFiltreList"

                vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFiltreList);
                // The previous where tree is released and cleared before rebuilding; the first
                // stored entry becomes the new root.
                mrFiltreWhere.Liberer();
                mrFiltreWhere = null;

                mrFiltre.TmrFiltreList vmrFiltreList;
                // vmrFiltreList is a scratch list, used only to find parent groups by name while
                // the tree is rebuilt.
                vmrFiltreList = new mrFiltre.TmrFiltreList();

                mrFiltre.TmrFiltreGeneral vmrFiltreGeneral;

                TStringList vslType;
                vslType = new TStringList();
                int vNbFiltre = vsl.Count;
                for (vEtat.i = 0; vEtat.i < vNbFiltre; vEtat.i++)
                {
                    // Each entry is itself a comma list: its first item names the filter class and
                    // its cCleGroupeParent pair names the parent group. "TmrFiltreGroupe" and
                    // "TmrFiltreReportGroupe" both create a report group, and any unknown name
                    // aborts the load with an exception.
                    vslType.CommaText = vsl.get_Strings(vEtat.i);
                    if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltre"))
                    {
                        vmrFiltreGeneral = new mrFiltre.TmrFiltre(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreGroupe"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreReportGroupe"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreReport"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReport(this);
                    }
                    else
                    {
                        throw new Exception("Type de filtre non reconnu : " + vslType.get_Strings(0));
                    };
                    // The filter joins the scratch list before its parent is searched, so a parent
                    // group stored after its child cannot be found, and the child then gets no
                    // parent.
                    vmrFiltreList.Add(vmrFiltreGeneral);
                    vmrFiltreGeneral.ChargerViaCommentaire(FmrModele, vsl.get_Strings(vEtat.i));
                    vmrFiltreGeneral.mrGroupeParent = vmrFiltreList.GetGroupeByNom(vslType.get_Values(mrConstante.Units.mrConstante.cCleGroupeParent));
                    if (vmrFiltreGeneral.mrGroupeParent != null)
                    {
                        vmrFiltreGeneral.mrGroupeParent.mrFiltreList.Add(vmrFiltreGeneral);
                    };
                    // With a model present, a plain filter whose field could not be resolved is
                    // detached from its parent and from the scratch list, then deleted. Without a
                    // model, such filters are kept.
                    if ((vmrFiltreGeneral is mrFiltre.TmrFiltre) && (((mrFiltre.TmrFiltre)vmrFiltreGeneral).mrChamp == null) && (FmrModele != null))
                    {
                        if (vmrFiltreGeneral.mrGroupeParent != null)
                        {
                            vmrFiltreGeneral.mrGroupeParent.mrFiltreList.Remove(vmrFiltreGeneral);
                        };
                        vmrFiltreList.Remove(vmrFiltreGeneral);
                        vmrFiltreGeneral.Supprimer();
                    };
                    // On the web spreadsheet, a report filter marked IsNouvelle adds a line to the
                    // permanent incompatibility text, chosen by its list or invite choice, and
                    // sets the detection flag. Unless IsImportClasseur is set, the filter is also
                    // made inactive.
                    if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb) && ((vmrFiltreGeneral is mrFiltreReport.TmrFiltreReport) && (((mrFiltreReport.TmrFiltreReport)vmrFiltreGeneral).IsNouvelle)))
                    {
                        if (((mrFiltreReport.TmrFiltreReport)vmrFiltreGeneral).Choix == mrConstante.TChoixType.cListe)
                        {
                            IncompatibiliteWebPermanente = IncompatibiliteWebPermanente + "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteFiltreNouvelleListe + "\r" + "\n";
                        }
                        else
                        {
                            IncompatibiliteWebPermanente = IncompatibiliteWebPermanente + "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteFiltreNouvelleInvite + "\r" + "\n";
                        };
                        IsIncompatibiliteDetectee = true;
                        if (!IsImportClasseur)
                        {
                            ((mrFiltreReport.TmrFiltreReport)(vmrFiltreGeneral)).IsActif = false;
                        };
                    };
                    // The first entry becomes the where root and is cast to TmrFiltreReportGroupe,
                    // so the stored list must start with a group; any other class there fails the
                    // cast.
                    if (vEtat.i == 0)
                    {
                        mrFiltreWhere = (mrFiltreReport.TmrFiltreReportGroupe)(vmrFiltreGeneral);
                    };
                };
                // With no stored entries, an empty root group named "Racine" with no parent is
                // created, so mrFiltreWhere is never null when MAJ(true) runs.
                if (mrFiltreWhere == null)
                {
                    mrFiltre.TmrFiltreGroupe vmrFiltre = null;
                    mrFiltreWhere = new mrFiltreReport.TmrFiltreReportGroupe(this, vmrFiltre, "Racine");
                };
                mrFiltreWhere.MAJ(true);

                vsl.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFiltreHaving);
                // The having tree is rebuilt the same way, reusing the scratch list and the type
                // splitter after clearing them.
                mrFiltreHaving.Liberer();
                mrFiltreHaving = null;

                vmrFiltreList.Clear();

                vslType.Clear();
                vNbFiltre = vsl.Count;
                for (vEtat.i = 0; vEtat.i < vNbFiltre; vEtat.i++)
                {
                    vslType.CommaText = vsl.get_Strings(vEtat.i);
                    if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltre"))
                    {
                        vmrFiltreGeneral = new mrFiltre.TmrFiltre(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreGroupe"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreReportGroupe"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(vslType.get_Strings(0), "TmrFiltreReport"))
                    {
                        vmrFiltreGeneral = new mrFiltreReport.TmrFiltreReport(this);
                    }
                    else
                    {
                        throw new Exception("Type de filtre non reconnu : " + vslType.get_Strings(0));
                    };
                    vmrFiltreList.Add(vmrFiltreGeneral);
                    vmrFiltreGeneral.ChargerViaCommentaire(FmrModele, vsl.get_Strings(vEtat.i));
                    vmrFiltreGeneral.mrGroupeParent = vmrFiltreList.GetGroupeByNom(vslType.get_Values(mrConstante.Units.mrConstante.cCleGroupeParent));
                    if (vmrFiltreGeneral.mrGroupeParent != null)
                    {
                        vmrFiltreGeneral.mrGroupeParent.mrFiltreList.Add(vmrFiltreGeneral);
                    };
                    // Here an unresolved plain filter is passed to Supprimer whatever the model,
                    // without being taken out of its parent or the scratch list. No web
                    // incompatibility check is made for having filters.
                    if ((vmrFiltreGeneral is mrFiltre.TmrFiltre) && (((mrFiltre.TmrFiltre)vmrFiltreGeneral).mrChamp == null))
                    {
                        vmrFiltreGeneral.Supprimer();
                    };
                    // As for where, the first entry must be a group and becomes the having root;
                    // an empty list gets a fresh "Racine" group below.
                    if (vEtat.i == 0)
                    {
                        mrFiltreHaving = (mrFiltreReport.TmrFiltreReportGroupe)(vmrFiltreGeneral);
                    };
                };
                // The scratch list and the type splitter are freed once both filter trees are
                // built.
                vslType.Free();
                vmrFiltreList.Free();
                if (mrFiltreHaving == null)
                {
                    mrFiltre.TmrFiltreGroupe vmrFiltre = null;
                    mrFiltreHaving = new mrFiltreReport.TmrFiltreReportGroupe(this, vmrFiltre, "Racine");
                };
                mrFiltreHaving.MAJ(true);
                #endregion
                // The format type, or its default, first sets every entry of FmrFormatReportArray
                // through InitialiserFormat; the stored per-area values then override it.
                if (aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFormatType).CompareTo("") != 0)
                {
                    FFormatType = (mrConstante.TFormatType)TypInfo.GetEnumValue(typeof(mrConstante.TFormatType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFormatType));
                }
                else
                {
                    FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
                };
                InitialiserFormat(FmrFormatReportArray, FFormatType);
                mrFormatCellule.TDispositionCelluleType vDisposition;
                // Loops over the dispositions from rnpLigneValeur up to, but not including,
                // rnpSparklineLigne. Each key is the member's own name, and its slot is its
                // ordinal with no offset, unlike the total arrays.
                for (vDisposition = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur; vDisposition != mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne; vDisposition++)
                {
                    if ((!mrReport.Units.mrReport.IsCommentaireMyReport(aslCommentaire)) && ((vDisposition == mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle) || (vDisposition == mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle)))
                    {
                        continue;
                    };
                    // Each area's stored value is parsed together with the spreadsheet held in
                    // vEtat.
                    FmrFormatReportArray[((int)vDisposition)].ChargerViaCommentaire(vEtat.aTableur, aslCommentaire.get_Values(TypInfo.GetEnumName(typeof(mrFormatCellule.TDispositionCelluleType), (int)vDisposition)));
                };
                FConfigurationZoom = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleConfigurationZoom);
                // The sorted break list is built only after the break fields were loaded above.
                RemplirChampRuptureTrieeList();
                // Success is fixed before the incompatibility check, so incompatibilities found
                // next are reported but do not turn the result to false.
                Result = true;

                // The text returned by GererIncompatibilite is appended to
                // vEtat.incompatibiliteWeb, which starts empty. Outside SDK mode, any non-empty
                // result overwrites FErreurChargement and is reported through the callback, or
                // else through ClassMessageErreur.
                vEtat.incompatibiliteWeb += GererIncompatibilite(aslCommentaire, vEtat.aGererErreurChargement);
                if ((!mrCommun.Units.mrCommun.mrCommun_IsSDK) && (vEtat.incompatibiliteWeb.CompareTo("") != 0))
                {
                    FErreurChargement = vEtat.incompatibiliteWeb;
                    if (vEtat.aGererErreurChargement != null)
                    {
                        // The resource text and the incompatibility lines together form the format
                        // string, and the page name from GetNomPage is its argument.
                        vEtat.aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionnaliteIncompatible + "\r" + "\n" + "\r" + "\n" + vEtat.incompatibiliteWeb, new Object[] {
                            mrEditeur.Units.mrEditeur.GetNomPage()
                        }));
                    }
                    else
                    {
                        ClassMessageErreur(TObjectHelper.ClassType(this) as TmrReport.TmrReportFactory, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionnaliteIncompatible + "\r" + "\n" + "\r" + "\n" + vEtat.incompatibiliteWeb, new Object[] {
                            mrEditeur.Units.mrEditeur.GetNomPage()
                        }), Nom, false);
                    };
                };
            }
            finally
            {
                // Runs on every exit, including the early returns and the exceptions above, so vsl
                // is always released.
                vsl.Free();
            };
            // True only if the method got past the format and break-list stage.
            return Result;
        }
    }
}
