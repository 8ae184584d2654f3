/*
 * Holds a model's persisted settings and turns them into two outputs: an XML file written by
 * Sauver and an SQL SELECT built by GenererTexteSQL. Sauver builds a document rooted at the
 * runtime class name and lets subclasses add keys through InterneSauver. It then writes the scalar
 * settings, the table, join, virtual-link, field, filter and query lists, the delete-insert
 * settings and the translations. It clears FIsModified only when the file was written.
 * GenererTexteSQL takes its columns from RemplirChampBesoinSQLList, builds each clause from them
 * and frees its work lists in every case. ClassChoixTablePrincipale picks the table a comma-list
 * FROM starts with.
 */
namespace mrModele {
    public partial class TmrModele {
        /// <summary>
        /// When true, Sauver writes the field list but skips the tables, joins, virtual links,
        /// filters and queries.
        /// </summary>
        protected internal bool FIsLight;
        protected internal mrChampBI.TmrChampBIList FmrChampBIList;
        protected internal mrTable.TmrTableList FmrTableList;
        protected internal mrJointure.TmrJointureList FmrJointureList;
        protected internal mrJointure.TmrLienVirtuelList FmrLienVirtuelList;
        protected internal mrRequete.TmrRequeteList FmrRequeteList;
        protected internal string FDescription;
        protected internal string FCheminDestination;
        protected internal string FNomTableSQL;
        protected internal string FTexteSQL;
        protected internal bool FIsTexteSQLAuto;
        protected internal bool FIsDistinct;
        protected internal bool FIsChargement;
        protected internal bool FIsNommageAuto;
        protected internal bool FIsGererTimeOut;
        protected internal bool FIsInclureSourceETL;
        protected internal bool FIsCompterLigne;
        protected internal bool FIsCSVAvecLibelle;
        protected internal bool FIsFermerConnexion;
        /// <summary>
        /// Sauver sets this back to false only after the file was written successfully.
        /// </summary>
        protected internal bool FIsClePrimaireModified;
        protected internal bool FIsConserverIndex;
        protected internal bool FIsModified;
        protected internal bool FIsDisponible;
        protected internal bool FIsCharged;
        protected internal bool FIsOverrideCharger;
        protected internal bool FIsUtiliseAutreProprietaire;
        protected internal int FZoom;
        protected internal int FPositionScrollHorizontal;
        protected internal int FPositionScrollVertical;
        /// <summary>
        /// Like the other TDateTime fields, saved as its floating-point day serial.
        /// </summary>
        protected internal Elrevia.Delphi.TDateTime FTimeOut;
        protected internal Elrevia.Delphi.TDateTime FDateMAJ;
        protected internal Elrevia.Delphi.TDateTime FDateDernierETL;
        protected internal Elrevia.Delphi.TDateTime FDateDernierETLOK;
        protected internal mrConstante.TFrequenceMAJType FFrequenceMAJ;
        protected internal mrConstante.TModeInsertionType FModeInsertion;
        protected internal mrConstante.TModeleDestinationType FDestinationType;
        protected internal mrFiltre.TmrFiltre FmrFiltreDeleteInsert;
        protected internal mrFiltre.TmrFiltreGroupe FmrAncienRacine;
        protected internal mrChampBI.TmrChampBI FmrChampDeleteInsert;
        protected internal mrConstante.TFiltreOperateurType FOperateurDeleteInsert;
        /// <summary>
        /// Saved as its CommaText, so the values become one comma-separated string.
        /// </summary>
        protected internal Elrevia.Vcl.TStringList FValeurDeleteInsert;
        protected internal string FValeurDeleteInsert2;
        protected internal bool FIsTexteAutomatiqueDeleteInsert;
        protected internal string FTexteDeleteInsert;
        /// <summary>
        /// FProprietaire follows the owner on disk; Sauver writes FProprietaireModifie and copies
        /// it here only once the file is saved.
        /// </summary>
        protected internal string FProprietaire;
        protected internal string FProprietaireModifie;
        protected internal mrConstante.TChargementInfo FPourChargementSecondaireChargementInfo;
        protected internal mrConstante.TBeforeSupprimer FOnBeforeSupprimer;

        /// <summary>
        /// Writes the keys a model kind adds to the common ones; the root node is passed.
        /// </summary>
        protected internal virtual void InterneSauver(Elrevia.Vcl.IXMLNode aXMLNode) {
        }

        /// <summary>
        /// Each call adds a new child element, so writing the same key twice yields two elements
        /// rather than replacing the first.
        /// </summary>
        private static void EcrireNoeud(Elrevia.Vcl.IXMLNode aRacine, string aCle, string aTexte) {
            aRacine.AddChild(aCle, -1).Text = aTexte;
        }

        /// <summary>
        /// Writes the model to its file (CheminModele), as Charger reads it back: the root is
        /// named after the model's class and carries the software version; dates are written as
        /// day serials, enumerations by name, and the SQL text with its line breaks and tabs as
        /// "#13#10" and "#9". The model is then no longer modified.
        /// </summary>
        public void Sauver() {
            // The model is passed as the document's owner; the document is freed at the end of
            // Sauver.
            Elrevia.Vcl.TXMLDocument document = new Elrevia.Vcl.TXMLDocument(this);
            document.DOMVendor = Elrevia.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            // The document is activated before its options are set and its root is created.
            document.Active = true;
            document.Options = document.Options | Elrevia.Vcl.TXMLDocOptions.doNodeAutoIndent;
            // The root tag is the runtime class name, so each model subclass writes under its own
            // tag.
            document.DocumentElement = document.CreateElement(Elrevia.Delphi.TObjectHelper.ClassName(ClassType()), "");
            Elrevia.Vcl.IXMLNode racine = document.DocumentElement;
            racine[mrConstante.Units.mrConstante.cCleVersion] = mrConstante.Units.mrConstante.GetVersion();
            // Subclass keys are written before the common ones, so they come first under the root.
            InterneSauver(racine);
            // FloatToStr writes the serial with the current decimal separator; a value of 45000.5
            // is half a day past serial 45000.
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleDateDernierETL, Elrevia.Vcl.Units.SysUtils.FloatToStr((double)FDateDernierETL));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleDateDernierETLOK, Elrevia.Vcl.Units.SysUtils.FloatToStr((double)FDateDernierETLOK));
            // With its second argument true, BoolToStr writes the words True or False rather than
            // digits.
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsNommageAuto, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsNommageAuto, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleNomTable, FNomTableSQL);
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleDescription, FDescription);
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleTimeOut, Elrevia.Vcl.Units.SysUtils.FloatToStr((double)FTimeOut));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsGererTimeOut, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsGererTimeOut, true));
            // Enumerations are stored by the name GetEnumName gives, not by their ordinal value.
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleFrequenceMAJ, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TFrequenceMAJType), (int)FFrequenceMAJ));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleDateMAJ, Elrevia.Vcl.Units.SysUtils.FloatToStr((double)FDateMAJ));
            // CRLF pairs are replaced first and tabs second; for example "SELECT\r\n\tA" is stored
            // as "SELECT#13#10#9A".
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleTexteSQL, Elrevia.Vcl.Units.SysUtils.StringReplace(Elrevia.Vcl.Units.SysUtils.StringReplace(FTexteSQL, "\r\n", "#13#10", RemplacerTout), "\t", "#9", RemplacerTout));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsClePrimaireModified, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsClePrimaireModified, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsTexteSQLAuto, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsTexteSQLAuto, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsDistinct, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsDistinct, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsChargement, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsChargement, true));
            // Only TmrModeleDW models write the source-ETL flag.
            if (this is mrModeleDW.TmrModeleDW) {
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsInclureSourceETL, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsInclureSourceETL, true));
            }
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleModeInsertion, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TModeInsertionType), (int)FModeInsertion));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleZoom, Elrevia.Vcl.Units.SysUtils.IntToStr(FZoom));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleDestinationType, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TModeleDestinationType), (int)FDestinationType));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleCheminDestination, FCheminDestination);
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsCSVAvecLibelle, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsCSVAvecLibelle, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cClePositionScrollHorizontal, Elrevia.Vcl.Units.SysUtils.IntToStr(FPositionScrollHorizontal));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cClePositionScrollVertical, Elrevia.Vcl.Units.SysUtils.IntToStr(FPositionScrollVertical));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsCompterLigne, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsCompterLigne, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsFermerConnexion, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsFermerConnexion, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsConserverIndex, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsConserverIndex, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleModeleIsDisponible, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsDisponible, true));
            EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleProprietaire, FProprietaireModifie);
            // The tables come before the joins, fields and filters that name them.
            if (!FIsLight) {
                FmrTableList.Sauver(racine);
                FmrJointureList.Sauver(racine);
                FmrLienVirtuelList.Sauver(racine);
            }
            // The field list is written even for a light model.
            FmrChampBIList.Sauver(racine);
            if (!FIsLight) {
                SauverFiltre(racine);
                FmrRequeteList.Sauver(racine);
            }
            // The delete-insert keys are written only when GetIsDataAndCo returns true.
            if (mrCommun.Units.mrCommun.GetIsDataAndCo()) {
                // A model with no delete-insert field writes an empty string under this key.
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleChampDeleteInsert, (object)FmrChampDeleteInsert != null ? FmrChampDeleteInsert.NomSQL : "");
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleOperateurDeleteInsert, Elrevia.Vcl.Units.TypInfo.GetEnumName(typeof(mrConstante.TFiltreOperateurType), (int)FOperateurDeleteInsert));
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert, FValeurDeleteInsert.CommaText);
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleValeurDeleteInsert2, FValeurDeleteInsert2);
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleIsTexteAutomatiqueDeleteInsert, Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsTexteAutomatiqueDeleteInsert, true));
                EcrireNoeud(racine, mrConstante.Units.mrConstante.cCleTexteDeleteInsert, FTexteDeleteInsert);
            }
            // The container and each entry share the key cCleTraduction; an entry "fr=Texte" in
            // FmrTraductionList becomes one child with Id fr and Valeur Texte.
            Elrevia.Vcl.IXMLNode noeudTraduction = racine.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
            for (int i = 0, n = FmrTraductionList.Count; i < n; i++) {
                Elrevia.Vcl.IXMLNode traduction = noeudTraduction.AddChild(mrConstante.Units.mrConstante.cCleTraduction, -1);
                traduction[mrConstante.Units.mrConstante.cCleId] = FmrTraductionList.get_Names(i);
                traduction[mrConstante.Units.mrConstante.cCleValeur] = FmrTraductionList.get_ValueFromIndex(i);
            }
            // If the save fails, the model stays modified and FProprietaire keeps its previous
            // value.
            if (mrCommun.Units.mrCommun.SauverXMLDocument(document, CheminModele())) {
                FIsModified = false;
                FProprietaire = FProprietaireModifie;
            }
            document.Free();
        }

        /// <summary>
        /// Writes the where-filters and the having-filters each as the flat list
        /// TmrFiltreList.ClassCharger reads back: the root group first, then every filter, each
        /// group before its members; the display markers are left out.
        /// </summary>
        private void SauverFiltre(Elrevia.Vcl.IXMLNode aRacine) {
            // The where-filters, root group first, are handed as one list to TmrFiltreList.Sauver,
            // which writes them under the root.
            mrFiltre.TmrFiltreList liste = new mrFiltre.TmrFiltreList();
            liste.Add(FmrFiltreWhere);
            FmrFiltreWhere.GetmrFiltreRecursifList(liste, false, false);
            liste.Sauver(aRacine);
            liste.Free();
            // The having-filters go inside their own cCleTmrFiltreHaving node, and each filter
            // writes itself there one by one.
            Elrevia.Vcl.IXMLNode noeud = aRacine.AddChild(mrConstante.Units.mrConstante.cCleTmrFiltreHaving, -1);
            liste = new mrFiltre.TmrFiltreList();
            liste.Add(FmrFiltreHaving);
            FmrFiltreHaving.GetmrFiltreRecursifList(liste, false, false);
            for (int i = 0, n = liste.Count; i < n; i++) {
                liste[i].Sauver(noeud);
            }
            liste.Free();
        }

        /// <summary>
        /// The model's query: the columns its visible fields need (RemplirChampBesoinSQLList),
        /// aggregated where asked, from the model's tables joined as designed (only those among
        /// aTableDisponibleList when one is given), with the model's where-filters, a GROUP BY
        /// over the plain columns when one column is aggregated, and the having-filters.
        /// </summary>
        public string GenererTexteSQL(bool aIsAvecIndentation, bool aIsExceptionSiVide, mrTable.TmrTableList aTableDisponibleList) {
            mrConnexion.TmrConnexion connexion = ConnexionProprietaire();
            // Without indentation both separators become a single space, so the query fits on one
            // line.
            string finLigne = Elrevia.Vcl.Units.StrUtils.IfThen(aIsAvecIndentation, "\r\n", " ");
            string tabulation = Elrevia.Vcl.Units.StrUtils.IfThen(aIsAvecIndentation, "\t", " ");
            mrChamp.TmrChampList champs = new mrChamp.TmrChampList();
            mrChamp.TmrChampList champsFrom = new mrChamp.TmrChampList();
            mrJointure.TmrJointureList jointures = new mrJointure.TmrJointureList();
            Elrevia.Vcl.TStringList groupBy = new Elrevia.Vcl.TStringList();
            bool isAgrege = false;
            string resultat;
            try {
                RemplirChampBesoinSQLList(champs);
                // With aIsExceptionSiVide false and no fields, building goes on and produces a
                // SELECT with no column.
                if (champs.Count == 0 && aIsExceptionSiVide) {
                    throw new System.Exception(mrResourceString.Units.mrResourceString.rs_AucunChpSelected);
                }
                resultat = "SELECT " + Elrevia.Vcl.Units.StrUtils.IfThen(FIsDistinct, "DISTINCT ", "") + finLigne;
                for (int i = 0, n = champs.Count; i < n; i++) {
                    mrChamp.TmrChamp champ = champs[i];
                    // Records the column's zero-based position in the select list.
                    champ.PlaceDansRequete = i;
                    string expression;
                    // Only a TmrChampBI with an aggregation counts as aggregated; every other
                    // column, including plain TmrChamp entries, goes into the GROUP BY list.
                    if (champ is mrChampBI.TmrChampBI && ((mrChampBI.TmrChampBI)champ).Agregation != mrConstante.TAgregationType.aAucune) {
                        expression = champ.FormuleSQL(true, false, 1, null, 0);
                        isAgrege = true;
                    } else {
                        expression = champ.FormuleSQL(false, false, 1, null, 0);
                        groupBy.Add(expression);
                    }
                    resultat += tabulation + expression;
                    if (connexion.IsAliasChamp) {
                        resultat += " AS " + champ.AliasSQL;
                    }
                    // Worked example with indentation and columns x and y: the text built so far
                    // becomes "SELECT \r\n\tx, \r\n\ty\r\n", and the blank line after the loop is
                    // added next.
                    if (i != n - 1) {
                        resultat += ", ";
                    }
                    resultat += finLigne;
                    // Every selected column is also passed on to FROM, so FROM covers each
                    // column's table.
                    champsFrom.Add(champ);
                }
                resultat += finLigne;
                // The tables the where-filters read must be in the FROM clause too.
                if (FmrFiltreWhere != null) {
                    // Adds the source fields of the where-filters to champsFrom, limited by
                    // aTableDisponibleList.
                    FmrFiltreWhere.GetChampSourceUtiliseList(aTableDisponibleList, champsFrom);
                }
                for (int i = 0, n = FmrJointureList.Count; i < n; i++) {
                    // && binds tighter than ||, so a null list keeps every join; otherwise both of
                    // a join's tables must be in the list.
                    if (aTableDisponibleList == null || aTableDisponibleList.IndexOf(FmrJointureList[i].RetrouverTable1()) != -1 && aTableDisponibleList.IndexOf(FmrJointureList[i].RetrouverTable2()) != -1) {
                        jointures.Add(FmrJointureList[i]);
                    }
                }
                resultat += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, aIsAvecIndentation, connexion, champsFrom, jointures);
                // WHERE gets the same reduced join list as FROM.
                resultat += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, aTableDisponibleList, aIsAvecIndentation, jointures, FmrFiltreWhere, null, null, null);
                // GROUP BY appears only when the select list mixes aggregated and plain columns;
                // all-aggregated or all-plain lists get none.
                if (isAgrege && groupBy.Count > 0) {
                    resultat += "GROUP BY " + finLigne;
                    for (int i = 0, n = groupBy.Count; i < n; i++) {
                        resultat += tabulation + groupBy.get_Strings(i);
                        if (i != n - 1) {
                            resultat += ", ";
                        }
                        resultat += finLigne;
                    }
                    resultat += finLigne;
                }
                string having = mrGenerateurSQL.TmrGenerateurSQL.ClassGenererHAVING(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, aTableDisponibleList, aIsAvecIndentation, FmrFiltreHaving, null, null, null);
                // An empty HAVING result adds nothing, not even a line break.
                if (!string.IsNullOrEmpty(having)) {
                    resultat += having + finLigne;
                }
            } finally {
                // The four work lists are freed even when the empty-field exception is thrown.
                champs.Free();
                champsFrom.Free();
                jointures.Free();
                groupBy.Free();
            }
            return resultat;
        }

        /// <summary>
        /// The table a comma-list FROM clause starts with: the first plain table that begins a
        /// join, else the first plain table, else the first outer table.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static mrTable.TmrTable ClassChoixTablePrincipale(TmrModele.ModeleClassInfo Self, mrJointure.TmrJointureList aJointureList, mrTable.TmrTableList aTableExtList, mrTable.TmrTableList aTableSimpleList) {
            // Joins are scanned in list order and only their first table is tested. Example: with
            // joins [T3-T1] and plain tables [T1, T3], the result is T3, even though T1 comes
            // first in the plain list.
            for (int i = 0, n = aJointureList.Count; i < n; i++) {
                if (aTableSimpleList.IndexOf(aJointureList[i].RetrouverTable1()) != -1) {
                    return aJointureList[i].RetrouverTable1();
                }
            }
            if (aTableSimpleList.Count > 0) {
                return aTableSimpleList[0];
            }
            if (aTableExtList.Count > 0) {
                return aTableExtList[0];
            }
            // Null when no join starts at a plain table and both table lists are empty.
            return null;
        }
    }
}
