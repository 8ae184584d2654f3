/*
 * Turns a report field's formula into executable text and answers questions about its formula and
 * dependencies. A field that wraps a source passes formula generation, calculation checks and
 * dependency collection to that source or to the source's own source. A calculated field has its
 * FTexteFormule scanned for bracketed field names, which are resolved, replaced or collected one
 * at a time. GenererTexteFormuleSymbole writes a two-condition symbol rule into FTexteFormule,
 * which FormuleSQL later consumes. The zone helpers count, extract and detect {name…}
 * placeholders, which are replaced with FValeurZoneList values before output. IsCalcule is the
 * switch that the formula and dependency methods branch on.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrConnexion;
using mrConstante;
using mrFormatCellule.Units;
using mrReport;
using System;
using System.Runtime.InteropServices;
using System.Resources;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using mrResourceString.Units;

namespace mrChampReport
{
    [TUnitName("mrChampReport")]
    public partial class TmrChampReport : mrChampBI.TmrChampBI
    {
        /// <summary>
        /// Builds a three-branch conditional in FTexteFormule for the field FmrChampSymbole. When
        /// FSymbole1's test holds, the result is the first glyph of the chosen symbol set; when
        /// FSymbole2's test holds, the second; otherwise the third. The keyword pieces come from
        /// SymboleDebutCondition, SymboleDebutWhen, SymboleSeparateurThen, SymboleSeparateurElse
        /// and SymboleFinCondition, so the same structure is emitted in the syntax of the symbol's
        /// calculation type. When FmrChampSymbole is null nothing happens and FTexteFormule keeps
        /// its previous value.
        /// </summary>
        public void GenererTexteFormuleSymbole()
        {
            // Holds the delimiters used to quote thresholds and glyphs. If the type is not
            // spreadsheet and there is no connection, none of the branches below run and the
            // fields keep their default values.
            DelimiterSet vDocumentation = default(DelimiterSet);

            if (FmrChampSymbole != null)
            {
                if(CalculSymboleType() == mrConstante.TCalculType.cTableur)
                {
                    // Spreadsheet formulas quote text, dates and booleans with double quotes and
                    // leave numbers bare, so a numeric threshold stays unquoted while a text value
                    // is wrapped in double quotes.
                    vDocumentation.DelimTexteG = "\"";
                    vDocumentation.DelimTexteD = "\"";
                    vDocumentation.DelimDateG = "\"";
                    vDocumentation.DelimDateD = "\"";
                    vDocumentation.DelimNumG = "";
                    vDocumentation.DelimNumD = "";
                    vDocumentation.DelimBoolG = "\"";
                    vDocumentation.DelimBoolD = "\"";
                }
                else if (((this.Owner) as mrReport.TmrReport).GetConnexion() != null)
                {
                    // Symbol builder nchap-1654
                    vDocumentation.DelimTexteG = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimTexteG;
                    vDocumentation.DelimTexteD = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimTexteD;
                    vDocumentation.DelimDateG = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimDateG;
                    vDocumentation.DelimDateD = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimDateD;
                    vDocumentation.DelimNumG = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimNumG;
                    vDocumentation.DelimNumD = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimNumD;
                    vDocumentation.DelimBoolG = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimBoolG;
                    vDocumentation.DelimBoolD = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimBoolD;
                }
                // An internal symbol produces no conditional at all: the formula is only an
                // underscore wrapped in the text delimiters. That is why CalculSymboleType is
                // checked again after the delimiters have been set.
                if (CalculSymboleType() == mrConstante.TCalculType.cInterne)
                {
                    FTexteFormule = (vDocumentation.DelimTexteG + "_" + vDocumentation.DelimTexteD);
                }
                else
                {
                    // The not-between operator is emitted as NOT( field BETWEEN a AND b ). The
                    // field reference therefore opens a parenthesis, which the step after the
                    // second bound closes.
                    if (FSymbole1.Operateur != mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule = SymboleDebutCondition(this) + "[" + FmrChampSymbole.Nom + "] ";
                    }
                    else
                    {
                        // The NOT( opened here is closed at 109.
                        FTexteFormule = SymboleDebutCondition(this) + "NOT([" + FmrChampSymbole.Nom + "] ";
                    }

                    // Maps the operator to its comparison token. Both between operators emit the
                    // same BETWEEN and differ only by the NOT( wrapper. An operator with no case
                    // appends nothing.
                    switch (FSymbole1.Operateur)
                    {
                        case mrConstante.TOperateurAlerte.opaEgalA:
                            FTexteFormule += "=";
                            break;
                        case mrConstante.TOperateurAlerte.opaDifferentDe:
                            FTexteFormule += "<>";
                            break;
                        case mrConstante.TOperateurAlerte.opaSuperieurA:
                            FTexteFormule += ">";
                            break;
                        case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                            FTexteFormule += ">=";
                            break;
                        case mrConstante.TOperateurAlerte.opaInferieurA:
                            FTexteFormule += "<";
                            break;
                        case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                            FTexteFormule += "<=";
                            break;
                        case mrConstante.TOperateurAlerte.opaComprisEntre:
                            FTexteFormule += " BETWEEN ";
                            break;
                        case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                            FTexteFormule += " BETWEEN ";
                            break;
                        default:
                            break;
                    }

                    // Formats the first threshold with the delimiters chosen above.
                    FTexteFormule += FormaterValeurFormule(ref vDocumentation, this, FSymbole1.Valeur1);

                    // This range test relies on the two between operators being adjacent in
                    // TOperateurAlerte, with opaComprisEntre first. Example: between with bounds
                    // formatted as 10 and 20 on field CA appends [CA], BETWEEN, 10, AND, 20 after
                    // the condition prefix.
                    if (FSymbole1.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FSymbole1.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule += " AND " + FormaterValeurFormule(ref vDocumentation, this, FSymbole1.Valeur2);

                    }

                    // Closes the NOT( that was opened with the field reference, after the second
                    // bound.
                    if (FSymbole1.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule += ")";
                    }
                    FTexteFormule += SymboleSeparateurThen(this);

                    // Appends the first result, a single glyph per symbol kind wrapped in text
                    // delimiters. The glyph characters must be kept exactly as written. An
                    // unlisted FSymbole appends no result.
                    switch (FSymbole)
                    {
                        case mrConstante.TSymbole.sSmiley:
                            FTexteFormule += vDocumentation.DelimTexteG + "J" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFleche:
                            FTexteFormule += vDocumentation.DelimTexteG + "æ" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFeu:
                            FTexteFormule += vDocumentation.DelimTexteG + "Å" + vDocumentation.DelimTexteD;
                            break;
                        default:
                            break;
                    }

                    // Builds the second condition the same way from FSymbole2. It starts with
                    // SymboleDebutWhen rather than with the opening of the condition.
                    if (FSymbole2.Operateur != mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule += SymboleDebutWhen(this) + "[" + FmrChampSymbole.Nom + "] ";
                    }
                    else
                    {
                        FTexteFormule += SymboleDebutWhen(this) + "NOT([" + FmrChampSymbole.Nom + "] ";
                    }

                    switch (FSymbole2.Operateur)
                    {
                        case mrConstante.TOperateurAlerte.opaEgalA:
                            FTexteFormule += "=";
                            break;
                        case mrConstante.TOperateurAlerte.opaDifferentDe:
                            FTexteFormule += "<>";
                            break;
                        case mrConstante.TOperateurAlerte.opaSuperieurA:
                            FTexteFormule += ">";
                            break;
                        case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA:
                            FTexteFormule += ">=";
                            break;
                        case mrConstante.TOperateurAlerte.opaInferieurA:
                            FTexteFormule += "<";
                            break;
                        case mrConstante.TOperateurAlerte.opaInferieurOuEgalA:
                            FTexteFormule += "<=";
                            break;
                        case mrConstante.TOperateurAlerte.opaComprisEntre:
                            FTexteFormule += " BETWEEN ";
                            break;
                        case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                            FTexteFormule += " BETWEEN ";
                            break;
                        default:
                            break;
                    }

                    FTexteFormule += FormaterValeurFormule(ref vDocumentation, this, FSymbole2.Valeur1);

                    if (FSymbole2.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FSymbole2.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule += " AND " + FormaterValeurFormule(ref vDocumentation, this, FSymbole2.Valeur2);
                    }

                    if (FSymbole2.Operateur == mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        FTexteFormule += ")";
                    }
                    FTexteFormule += SymboleSeparateurThen(this);

                    switch (FSymbole)
                    {
                        case mrConstante.TSymbole.sSmiley:
                            FTexteFormule += vDocumentation.DelimTexteG + "L" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFleche:
                            FTexteFormule += vDocumentation.DelimTexteG + "è" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFeu:
                            // For the fire symbol, the second result's glyph depends on whether
                            // QuelTableur reports Excel.
                            FTexteFormule += vDocumentation.DelimTexteG + (StrUtils.IfThen(global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tExcel, "˜", "Â")) + vDocumentation.DelimTexteD;
                            break;
                        default:
                            break;
                    }
                    // Appends the final result, used when neither condition holds, followed by the
                    // closing token.
                    FTexteFormule += SymboleSeparateurElse(this);
                    switch (FSymbole)
                    {
                        case mrConstante.TSymbole.sSmiley:
                            FTexteFormule += vDocumentation.DelimTexteG + "K" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFleche:
                            FTexteFormule += vDocumentation.DelimTexteG + "â" + vDocumentation.DelimTexteD;
                            break;
                        case mrConstante.TSymbole.sFeu:
                            FTexteFormule += vDocumentation.DelimTexteG + "Ã" + vDocumentation.DelimTexteD;
                            break;
                        default:
                            break;
                    }
                    FTexteFormule += SymboleFinCondition(this);
                }
            }

        }

        /// <summary>
        /// Returns the expression that represents this field in a generated query. A wrapped field
        /// delegates to its source or to the source's source, always passing false for aggregation.
        /// A calculated field expands its own formula text and replaces each [Name] with the
        /// expression from BuildChampFormule. The coefficient and aggregation are applied last, so
        /// they wrap whichever text the earlier steps produced.
        /// </summary>
        public override string FormuleSQL(bool aIsAvecAgregation = false, bool aIsFiltreDeleteInsertSuppression = false, int aFormuleRC_DecalageIndicEnAmont = 1, mrChamp.TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0)
        {
            // Packs the parameters that BuildChampFormule reads while it resolves each bracketed
            // name. aIsAvecAgregation is not part of this context; it is used only at the end.
            FormulaContext vDocumentation = default(FormulaContext);
            vDocumentation.aIndex = aIndex;
            vDocumentation.aCompterCachedEntre = aCompterCachedEntre;
            vDocumentation.aFormuleRC_DecalageIndicEnAmont = aFormuleRC_DecalageIndicEnAmont;
            vDocumentation.aIsFiltreDeleteInsertSuppression = aIsFiltreDeleteInsertSuppression;

            int vPos = 0;
            int vLastCroch;
            string vEnteteCode = "";
            vDocumentation.Report = ((this.Owner) as mrReport.TmrReport);

            // Not calculated means the field has a source. During model loading the source's
            // formula is used directly. Otherwise the source's own source wins, then a
            // database-backed source. Any other source type raises
            // rs_ChampTransformeInterditModSsChargement with this field's name.
            if (IsCalcule(false) == false)
            {
                if (vDocumentation.Report.mrModele.IsChargement)
                {
                    vEnteteCode = mrChampSource.FormuleSQL(false, vDocumentation.aIsFiltreDeleteInsertSuppression, vDocumentation.aFormuleRC_DecalageIndicEnAmont, vDocumentation.aCompterCachedEntre, vDocumentation.aIndex);
                }
                else if (((mrChampBI.TmrChampBI)((mrChampSource))).mrChampSource != null)
                    vEnteteCode = ((mrChampBI.TmrChampBI)((mrChampSource))).mrChampSource.FormuleSQL(false, vDocumentation.aIsFiltreDeleteInsertSuppression, vDocumentation.aFormuleRC_DecalageIndicEnAmont, vDocumentation.aCompterCachedEntre, vDocumentation.aIndex);
                else if (((mrChampBI.TmrChampBI)((mrChampSource))).CalculType == mrConstante.TCalculType.cBDD)
                {
                    vEnteteCode = mrChampSource.FormuleSQL(false, vDocumentation.aIsFiltreDeleteInsertSuppression, vDocumentation.aFormuleRC_DecalageIndicEnAmont, vDocumentation.aCompterCachedEntre, vDocumentation.aIndex);
                }
                else
                {
                    throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { FNom }));
                }
            }
            else
            {
                // An internal calculation yields the literal INTERNAL, wrapped in the connection's
                // text delimiters, instead of an expression.
                if (FCalculType == mrConstante.TCalculType.cInterne)
                {
                    vEnteteCode = vDocumentation.Report.GetConnexion().SyntaxeSQL.DelimTexteG + "INTERNAL" + vDocumentation.Report.GetConnexion().SyntaxeSQL.DelimTexteD;
                }
                else
                {
                    // In a multi-request model, a field that has a source but still counts as
                    // calculated takes the source's formula text instead of its own FTexteFormule.
                    // Counting as calculated here means the source is not database-backed and its
                    // model is not loading.
                    if (vDocumentation.Report.mrModele != null && vDocumentation.Report.mrModele.IsMultiRequete && IsCalcule(true) == false && this.IsCalcule(false))
                        vEnteteCode = ((mrChampBI.TmrChampBI)((this.mrChampSource))).TexteFormule;
                    else
                        vEnteteCode = FTexteFormule;

                    // Replaces zone placeholders with FValeurZoneList values before any bracket is
                    // resolved. Symbol fields pass the symbol's calculation type and their return
                    // type; other fields pass FCalculType and the text type.
                    if (IsCalculeAvecZone() == true)
                    {
                        if (FIsSymbole == true)
                            vEnteteCode = ClassRemplacerZoneParValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, vDocumentation.Report.GetConnexion(), vEnteteCode, FValeurZoneList, CalculSymboleType(), false, true, GetTypeChampRetour());
                        else
                            vEnteteCode = ClassRemplacerZoneParValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, vDocumentation.Report.GetConnexion(), vEnteteCode, FValeurZoneList, FCalculType, false, false, mrConstante.TChampType.ftmrTexte);
                    }

                    // Pos is one-based and returns 0 when nothing is found, so 0 ends the scan.
                    vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);
                    if (vPos != 0)
                    {
                        do {
                            // vEnteteCode[vPos - 1 - 1] is the character just before the '['. A
                            // preceding C, R, c or r marks a spreadsheet cell reference such as
                            // R[-1]C, not a field name. In that case every bracket in the text is
                            // swapped for the BracketConstants2 values and Pos is taken again.
                            // continue then jumps to the loop test with that new position.
                            if (FCalculType == mrConstante.TCalculType.cTableur && vPos > 1)
                            {
                                switch (vEnteteCode[vPos - 1 - 1])
                                {
                                    case 'C':
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "[", BracketConstants2.cCrochetOuvrant, new TReplaceFlags());
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "]", BracketConstants2.cCrochetFermant, new TReplaceFlags());
                                        vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);
                                        continue;
                                    case 'R':
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "[", BracketConstants2.cCrochetOuvrant, new TReplaceFlags());
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "]", BracketConstants2.cCrochetFermant, new TReplaceFlags());
                                        vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);
                                        continue;
                                    case 'c':
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "[", BracketConstants2.cCrochetOuvrant, new TReplaceFlags());
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "]", BracketConstants2.cCrochetFermant, new TReplaceFlags());
                                        vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);
                                        continue;
                                    case 'r':
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "[", BracketConstants2.cCrochetOuvrant, new TReplaceFlags());
                                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, "]", BracketConstants2.cCrochetFermant, new TReplaceFlags());
                                        vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);
                                        continue;
                                    default:
                                        break;
                                }
                            }
                            // vLastCroch is the length of the name between the first '[' and the
                            // first ']'. Example: for [Qty]*2, vPos is 1 and ']' is at 5, so
                            // vLastCroch is 3. MidStr(…, 2, 3) then gives Qty and MidStr(…, 1, 5)
                            // gives the whole [Qty] token.
                            vLastCroch = Elrevia.Delphi.Units.System.Pos("]", vEnteteCode) - vPos - 1;
                            string vNomBaseDeDonnees = BuildChampFormule(ref vDocumentation, this, StrUtils.MidStr(vEnteteCode, vPos + 1, vLastCroch), FAgregationFormule == mrConstante.TAgregationFormuleType.afChamp);
                            // Without rfReplaceAll, only the first case-insensitive match of the
                            // token is replaced. A repeated [Qty] is therefore handled again on a
                            // later pass of the loop.
                            vEnteteCode = SysUtils.StringReplace(vEnteteCode, StrUtils.MidStr(vEnteteCode, vPos, vLastCroch + 2), vNomBaseDeDonnees, TReplaceFlags.rfIgnoreCase);
                            vPos = Elrevia.Delphi.Units.System.Pos("[", vEnteteCode);

                        } while (vPos != 0);
                    }

                    // For spreadsheet formulas, the protected cell-reference brackets are restored
                    // and the plain formula is stored with a leading = through SetValeurTexte. The
                    // returned text then becomes a quoted literal.
                    if (FCalculType == mrConstante.TCalculType.cTableur)
                    {
                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, BracketConstants2.cCrochetOuvrant, "[", TReplaceFlags.rfReplaceAll);
                        vEnteteCode = SysUtils.StringReplace(vEnteteCode, BracketConstants2.cCrochetFermant, "]", TReplaceFlags.rfReplaceAll);
                        SetValeurTexte("=" + vEnteteCode);
                        if(((this.Owner) as mrReport.TmrReport).GetConnexion() != null)
                        {
                            // When the connection quotes text with a double quote, embedded double
                            // quotes are doubled first. Example: IF(A="x",1,0) becomes
                            // "=IF(A=""x"",1,0)" once wrapped.
                            if( ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimTexteG == "\"")
                            {
                                vEnteteCode = SysUtils.StringReplace(vEnteteCode, "\"", "\"\"", TReplaceFlags.rfReplaceAll);
                            }
                            vEnteteCode = ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimTexteG + "=" + vEnteteCode + ((this.Owner) as mrReport.TmrReport).GetConnexion().SyntaxeSQL.DelimTexteD;
                        }
                        else
                        {
                            // Without a connection, the formula is returned unquoted, with only
                            // the leading =.
                            vEnteteCode = "=" + vEnteteCode;
                        }
                    }
                }
            }

            // A displayed coefficient multiplies the whole expression: coefficient 100 and
            // expression a/b give 100*(a/b).
            if (GetIsAfficherCoeff())
            {
                vEnteteCode = Coefficient + "*(" + vEnteteCode + ")";
            }

            // Aggregation applies only when it is requested and the field is not internal. Even
            // then it applies only to source-based fields, or when FAgregationFormule is
            // afFormule. With afChamp, the flag passed to BuildChampFormule is set instead.
            if (aIsAvecAgregation && (CalculType != mrConstante.TCalculType.cInterne))
            {
                if ((IsCalcule(false) == false) || (FAgregationFormule == mrConstante.TAgregationFormuleType.afFormule))
                    vEnteteCode = ClassAjouterAgregation(TObjectHelper.ClassType(this) as mrChamp.TmrChamp.QueryFieldFactory, vEnteteCode, FAgregation, false);
            }
            return vEnteteCode;
        }

        /// <summary>
        /// Follows FormuleSQL's delegation. A calculated field answers true. A wrapped field asks
        /// its source during loading and otherwise its source's source. It throws when that source
        /// is internal or spreadsheet and has no source of its own.
        /// </summary>
        public override bool IsFormuleSQLCalculed()
        {
            if (IsCalcule(false) == false)
            {
                if (((this.Owner) as mrReport.TmrReport).mrModele.IsChargement)
                {
                    return mrChampSource.IsFormuleSQLCalculed();
                }
                else
                {
                    if (((mrChampBI.TmrChampBI)(mrChampSource)).mrChampSource != null)
                        return ((mrChampBI.TmrChampBI)(mrChampSource)).mrChampSource.IsFormuleSQLCalculed();
                    else if (((mrChampBI.TmrChampBI)(mrChampSource)).CalculType == mrConstante.TCalculType.cInterne || ((mrChampBI.TmrChampBI)(mrChampSource)).CalculType == mrConstante.TCalculType.cTableur)
                    {
                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { FNom }));
                    }
                    else
                        return mrChampSource.IsFormuleSQLCalculed();
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Collects into aChampList the fields this one ultimately reads. A wrapped field
        /// contributes its source's source, or recurses into its source. A calculated field walks
        /// every [Name] in FTexteFormule and rejects recursion, self-reference and unknown names.
        /// It recurses into report fields and adds other fields, or their sources. The exclusion
        /// and table flags are only passed on to recursive calls.
        /// </summary>
        public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsExclureAgreged, bool aIsPourTable)
        {
            // Holder through which AjouterChampListe reaches aChampList.
            ChampListHolder vDocumentation = default(ChampListHolder);
            vDocumentation.aChampList = aChampList;
            int vPosCrochet;
            int vTaille;

            string vFormule;

            mrChamp.TmrChamp vChamp;
            string vNom;
            // IsCalcule(true) is false exactly when mrChampSource is set.
            if (IsCalcule(true) == false)
            {
                if (((mrChampBI.TmrChampBI)(mrChampSource)).mrChampSource != null)
                    AjouterChampListe(ref vDocumentation, ((mrChampBI.TmrChampBI)(mrChampSource)).mrChampSource);
                else
                {
                    // An internal or spreadsheet source that has no source of its own cannot be
                    // collected; the error is reported with the source's name.
                    if (((mrChampBI.TmrChampBI)(mrChampSource)).CalculType == mrConstante.TCalculType.cInterne || ((mrChampBI.TmrChampBI)(mrChampSource)).CalculType == mrConstante.TCalculType.cTableur)
                    {
                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { mrChampSource.Nom }));
                    }
                    else
                        ((mrChampBI.TmrChampBI)(mrChampSource)).RemplirChampSourceUtilise(vDocumentation.aChampList, aIsExclureAgreged, aIsPourTable);
                }
            }
            else
            {
                // Works on a copy: each examined token is deleted from it so that the next Pos
                // finds the following bracket. FTexteFormule is left untouched.
                vFormule = FTexteFormule;

                vPosCrochet = Elrevia.Delphi.Units.System.Pos("[", vFormule);
                if (vPosCrochet != 0)
                {
                    do {
                        vTaille = Elrevia.Delphi.Units.System.Pos("]", vFormule) - vPosCrochet - 1;

                        // Skips spreadsheet cell references, marked by a C, R, c or r just before
                        // the '['. Their token is still deleted below.
                        if ((FCalculType == mrConstante.TCalculType.cTableur) && (vPosCrochet > 1) && ("CRcr".IndexOf(vFormule[vPosCrochet - 1 - 1]) >= 0))
                        {
                            // Rien le champ ne concerne pas le texte de la formule; il concerne les cellules du tableur
                        }
                        else
                        {
                            vNom = StrUtils.MidStr(vFormule, vPosCrochet + 1, vTaille);
                            vChamp = GetChampPourFormule(this, vNom);

                            // The checks run in this order: first, a report field that already
                            // uses this one raises rs_ChpRecursif; then self-reference; then an
                            // unresolved name, reported with the raw text between the brackets.
                            if (vChamp != null && (vChamp is TmrChampReport) && ((TmrChampReport)(vChamp)).IsUtilise(this))
                            {
                                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpRecursif, new object[] { this.GetNom(), vChamp.Nom}));
                            }
                            if (vChamp == this)
                            {
                                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampUtiliseLuiMeme, new object[] { FNom }));
                            }
                            if (vChamp == null)
                            {
                                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrChampIntrouvableDansChampCalcule, new object[] { FNom, StrUtils.MidStr(vFormule, vPosCrochet + 1, vTaille) }));
                            }


                            // Report fields recurse, so their own formula dependencies are
                            // collected transitively.
                            if (vChamp is TmrChampReport)
                            {
                                ((TmrChampReport)(vChamp)).RemplirChampSourceUtilise(vDocumentation.aChampList, aIsExclureAgreged, aIsPourTable);
                            }
                            else
                            {
                                // Plain fields are added as they are. BI fields are replaced by
                                // their source when they have one, rejected when internal or
                                // spreadsheet, and otherwise added themselves.
                                if (!(vChamp is TmrChampBI))
                                {
                                    AjouterChampListe(ref vDocumentation, vChamp);
                                }
                                else
                                {
                                    if (((mrChampBI.TmrChampBI)(vChamp)).mrChampSource != null)
                                        AjouterChampListe(ref vDocumentation, ((mrChampBI.TmrChampBI)(vChamp)).mrChampSource);
                                    else if (((mrChampBI.TmrChampBI)(vChamp)).CalculType == mrConstante.TCalculType.cInterne || ((mrChampBI.TmrChampBI)(vChamp)).CalculType == mrConstante.TCalculType.cTableur)
                                    {
                                        throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { vChamp.Nom }));
                                    }
                                    else
                                        AjouterChampListe(ref vDocumentation, vChamp);
                                }
                            }
                        }
                        // Deletes the first case-insensitive occurrence of the [Name] token. Since
                        // no '[' precedes vPosCrochet, that occurrence is the token just examined.
                        // Example: [A]+[B] becomes +[B], so the next Pos returns the '[' of [B].
                        vFormule = SysUtils.StringReplace(vFormule, StrUtils.MidStr(vFormule, vPosCrochet, vTaille + 2), "", TReplaceFlags.rfIgnoreCase);
                        vPosCrochet = Elrevia.Delphi.Units.System.Pos("[", vFormule);
                    } while (vPosCrochet != 0);
                }
            }
        }

        /// <summary>
        /// Counts {name placeholders. While ClassIsFormulePossedeName still reports one in the
        /// lower-cased copy, the counter rises and the first {name is stripped. Example:
        /// {Name:A}+{name:B} gives 2. Lower-casing lets the strip match any capitalisation.
        /// </summary>
        public int CountZoneDansFormule()
        {
            int i;
            i = 0;
            string vTexteFormuleInter = SysUtils.LowerCase(FTexteFormule);
            while (ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, vTexteFormuleInter) == true)
            {
                i = i + 1;
                vTexteFormuleInter = SysUtils.StringReplace(vTexteFormuleInter, "{name", "", new TReplaceFlags());
            }
            return i;
        }

        /// <summary>
        /// Returns the trimmed text between the colon and the closing brace of the zero-based
        /// aIndex-th {name…} placeholder in FTexteFormule. The bounds check runs only when
        /// GLOBAL_TEST is set.
        /// </summary>
        public string GetZoneDsFormule(int aIndex)
        {
            int vpDebutMot;
            int vpFinMot;
            int vPosEnd;
            int vPosAccolade;

            if (mrConstante.Units.mrConstante.GLOBAL_TEST && (aIndex > CountZoneDansFormule() - 1))
            {
                throw new Exception("ZoneDsFormule[" + SysUtils.IntToStr(aIndex) + "] : Index Hors Limite");
            }

            // vpFinMot is the one-based search start. Each pass finds the next {name (ignoring
            // case), the first colon after it and the next closing brace, then moves just past
            // that brace. The loop runs aIndex + 1 times.
            vpFinMot = 1;

            do {
                vpDebutMot = StrUtils.PosEx("{name", SysUtils.LowerCase(FTexteFormule), vpFinMot);
                vPosEnd = StrUtils.PosEx(":", FTexteFormule, vpDebutMot);
                vPosAccolade = StrUtils.PosEx("}", SysUtils.LowerCase(FTexteFormule), vpFinMot);
                vpFinMot = vPosAccolade + 1;
                aIndex = aIndex - 1;
            } while (aIndex != -1);

            // Example: in {name:A}+{name: B }, index 0 finds the colon at 6 and the brace at 8, so
            // MidStr(…, 7, 1) is A. Index 1 finds the colon at 15 and the brace at 19, so
            // MidStr(…, 16, 3) is ' B ' and the result is B.
            string vNomChampSource = SysUtils.Trim(StrUtils.MidStr(FTexteFormule, vPosEnd + 1, vPosAccolade - vPosEnd - 1));
            return vNomChampSource;
        }

        /// <summary>
        /// Unchecked fields and symbol fields never offer a formula; all other cases defer to the
        /// base class.
        /// </summary>
        public override bool IsFormulePossible()
        {
            if (IsChecked == false)
            {
                return false;
            }

            if (FIsSymbole == true)
                return false;
            return base.IsFormulePossible();
        }

        /// <summary>
        /// Returns the formula text as shown to users. Zone placeholders are replaced by
        /// FValeurZoneList values when the field is calculated and its formula holds a zone. Unlike
        /// FormuleSQL, both branches pass FCalculType; the symbol branch also passes the return
        /// type.
        /// </summary>
        public override string GetTexteFormuleInterprete()
        {
            string vFormuleInfo;

            if (IsCalculeAvecZone() == true)
            {
                if (FIsSymbole == true)
                    vFormuleInfo = ClassRemplacerZoneParValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, ((this.Owner) as mrReport.TmrReport).GetConnexion(), GetTexteFormule(), FValeurZoneList, FCalculType, false, true, GetTypeChampRetour());
                else
                    vFormuleInfo = ClassRemplacerZoneParValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, ((this.Owner) as mrReport.TmrReport).GetConnexion(), GetTexteFormule(), FValeurZoneList, FCalculType, false, false, mrConstante.TChampType.ftmrTexte);
            }
            else
            {
                vFormuleInfo = GetTexteFormule();
            }

            return vFormuleInfo;
        }

        /// <summary>
        /// Builds an identifier once, from AliasSQL, a two-letter suffix for the field's function
        /// and the field's index in List. Example: alias CA used as a column at index 3 gives
        /// CA_CO3. All three condition kinds share _CD, and unlisted functions get no suffix. The
        /// value is cached in FUniqueID and rebuilt only while it is empty.
        /// </summary>
        public string UniqueID()
        {
            if (FUniqueID == "")
            {
                FUniqueID = AliasSQL;
                switch (FFonction)
                {
                    case mrConstante.TFonctionType.fLigne:
                        FUniqueID += "_LI";
                        break;
                    case mrConstante.TFonctionType.fColonne:
                        FUniqueID += "_CO";
                        break;
                    case mrConstante.TFonctionType.fIndicateur:
                        FUniqueID += "_IN";
                        break;
                    case mrConstante.TFonctionType.fListing:
                        FUniqueID += "_LG";
                        break;
                    case mrConstante.TFonctionType.fRupture:
                        FUniqueID += "_RU";
                        break;
                    case mrConstante.TFonctionType.fCondition:
                    case mrConstante.TFonctionType.fConditionMemorise:
                    case mrConstante.TFonctionType.fConditionTri:
                        FUniqueID += "_CD";
                        break;
                    case mrConstante.TFonctionType.fSeuilCouleur:
                        FUniqueID += "_SC";
                        break;
                    default:
                        break;
                }
                // Without a List, no index is appended.
                if (List != null)
                    FUniqueID += SysUtils.IntToStr(List.IndexOf(this));
            }

            return FUniqueID;
        }

        /// <summary>
        /// Decides whether the field computes its own value. No source means calculated. With a
        /// source, the unique-calculation check answers false outright. Otherwise the field counts
        /// as calculated only when its source is not database-backed and belongs to a TmrModele
        /// that is not loading.
        /// </summary>
        public bool IsCalcule(bool aIsUniqueCalculDansReport)
        {
            if (mrChampSource == null)
                return true;
            else
            {
                if (aIsUniqueCalculDansReport == true)
                    return false;
                else
                {
                    return ((((mrChampBI.TmrChampBI)mrChampSource).CalculType != mrConstante.TCalculType.cBDD) && (mrChampSource.Owner is global::mrModele.TmrModele) && (!((global::mrModele.TmrModele)mrChampSource.Owner).IsChargement));
                }
            }
        }

        /// <summary>
        /// True when any of percentage, cumulative or variation is in a mode other than plain
        /// value, or when the field is calculated.
        /// </summary>
        public bool IsBasedSurOperationCenter()
        {
            return (Pourcentage.Mode != mrConstante.TOperationIndicateurType.aValeur || Cumul.Mode != mrConstante.TOperationIndicateurType.aValeur || DifferenceVariation.Mode != mrConstante.TOperationIndicateurType.aValeur || IsCalcule(false) == true);
        }

        /// <summary>
        /// True for a calculated field whose FTexteFormule holds a zone placeholder.
        /// </summary>
        public bool IsCalculeAvecZone()
        {
            return (IsCalcule(false) == true) && (ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FTexteFormule) == true);
        }

        /// <summary>
        /// Podium zones count only for a checked field with the podium enabled and a placeholder in
        /// its podium value.
        /// </summary>
        public bool IsPodiumAvecZone()
        {
            return (FIsChecked == true) && (FIsPodium == true) && (ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FPodium.Valeur) == true);
        }

        /// <summary>
        /// Only internal symbol rules are scanned. Valeur2 is checked only for between operators.
        /// The scan stops at the first value holding a placeholder: FSymbole1's bounds first, then
        /// FSymbole2's.
        /// </summary>
        public bool IsSymboleBuilderAvecZone()
        {
            if (FIsSymbole == false)
            {
                return false;
            }

            if (CalculSymboleType() != mrConstante.TCalculType.cInterne)
            {
                return false;
            }

            bool vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FSymbole1.Valeur1);
            if (vIsUtilise == false)
            {
                if (FSymbole1.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FSymbole1.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                {
                    vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FSymbole1.Valeur2);
                }
            }
            if (vIsUtilise == false)
            {
                vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FSymbole2.Valeur1);
            }
            if (vIsUtilise == false)
            {
                if (FSymbole2.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FSymbole2.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                {
                    vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FSymbole2.Valeur2);
                }
            }

            return vIsUtilise;
        }

        /// <summary>
        /// Alerts are chained: the second is examined only if the first is active, and the third
        /// only if the second is too. Within each alert, Valeur1 is checked first, then Valeur2 for
        /// between operators; the first placeholder found ends the search. When the first alert is
        /// inactive the result is false.
        /// </summary>
        public bool IsAlerteWebAvecZone()
        {
            bool vIsUtilise = false;

            if (FAlerte1.IsActif == true)
            {
                vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte1.Valeur1);
                if (vIsUtilise == false)
                {
                    if (FAlerte1.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FAlerte1.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                    {
                        vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte1.Valeur2);
                    }
                }

                if (FAlerte2.IsActif == true)
                {
                    if (vIsUtilise == false)
                    {
                        vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte2.Valeur1);
                    }
                    if (vIsUtilise == false)
                    {
                        if (FAlerte2.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FAlerte2.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                        {
                            vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte2.Valeur2);
                        }
                    }
                    if (FAlerte3.IsActif == true)
                    {
                        if (vIsUtilise == false)
                        {
                            vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte3.Valeur1);
                        }
                        if (vIsUtilise == false)
                        {
                            if (FAlerte3.Operateur >= mrConstante.TOperateurAlerte.opaComprisEntre && FAlerte3.Operateur <= mrConstante.TOperateurAlerte.opaNonComprisEntre)
                            {
                                vIsUtilise = ClassIsFormulePossedeName(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, FAlerte3.Valeur2);
                            }
                        }
                    }

                }
            }

            return vIsUtilise;
        }


    }
}
