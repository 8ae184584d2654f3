/*
 * Builds the FROM, WHERE and HAVING parts of a SELECT statement from a join list, a connection
 * that chooses the SQL dialect, source fields and filter groups. The static Class* entry points
 * each create a short-lived generator, call the matching instance method and free the generator.
 * GenererFROM picks one of three forms: an Informix comma list with OUTER markers, a plain comma
 * list, or JOIN chains in which the starting table with the fewest right joins wins. In each form
 * the table lists are gathered in a SqlSourceHolder that the recursive field helpers extend. WHERE
 * and HAVING join the usable parts with AND in a fixed order. The rest of the class forwards
 * component and persistence plumbing to helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrGenerateurSQL
{
    /// <summary>
    /// Carries the caller's source fields together with the two table lists that GenererFROM fills
    /// from the joins and that the field helpers extend. It is passed by ref, so the recursive
    /// helpers share one holder without copying the struct.
    /// </summary>
    internal struct SqlSourceHolder
    {
        /// <summary>
        /// Fields whose tables must appear in FROM. When this list is empty, GenererFROM appends
        /// the connection's first table name instead.
        /// </summary>
        public mrChamp.TmrChampList aChpSourceList;
        /// <summary>
        /// Tables on the optional side. For Informix they are written with an OUTER prefix; in the
        /// JOIN form they come first among the candidate starting tables. The helpers never add a
        /// table already in this list to TableSimpleList.
        /// </summary>
        public mrTable.TmrTableList TableExtList;
        /// <summary>
        /// Tables listed plainly and separated by commas. GenererFROM frees both lists in its
        /// finally block.
        /// </summary>
        public mrTable.TmrTableList TableSimpleList;
    }

    [TUnitNameAttribute("mrGenerateurSQL")]
    public class TmrGenerateurSQL : System.ComponentModel.Component, Elrevia.Vcl.IComponentHost, Elrevia.Vcl.IPersistentObject
    {
        /// <summary>
        /// Connection that decides which FROM form runs and how table names are delimited.
        /// GenererFROM dereferences it, while WHERE and HAVING never read it.
        /// </summary>
        private mrConnexion.TmrConnexion FmrConnexion;
        /// <summary>
        /// Join list read by FROM and WHERE. The JOIN-form pass of GenererFROM rewrites the mrTag
        /// value of each join in it.
        /// </summary>
        private mrJointure.TmrJointureList FmrJointureList;

        internal String GenererFROM(bool aIsAvecIndentation, mrChamp.TmrChampList aChpSourceList)
        {
            SqlSourceHolder Sources;
            Sources.aChpSourceList = aChpSourceList;
            Sources.TableExtList = new mrTable.TmrTableList();
            Sources.TableSimpleList = new mrTable.TmrTableList();
            int i;
            int j;
            int idx;
            int last;
            String Result;
            int x;
            int debutChaine = 0;
            mrTable.TmrTableList TableSimpleListIn = new mrTable.TmrTableList();
            int nbreJointureSimple;
            int nbreJointureDroite;
            bool FindComplet;
            bool PremierPassage;
            String chToutesJointures;
            String chMemo;
            mrTable.TmrTableList JointureList = new mrTable.TmrTableList();
            String ResString;

            // The keyword is always written, even if no table follows. With an empty join list, no
            // source fields and no NomTableList entry, the result is only the keyword and
            // separators.
            Result = "FROM " + (aIsAvecIndentation ? "\r\n" : " ");
            try
            {
                // In the Informix form, every table is listed once and separated by commas. Tables
                // on the optional side of a join get an OUTER prefix instead of JOIN keywords.
                if (FmrConnexion.IsJointureUtiliseInformixOuter())
                {
                    last = FmrJointureList.Count - 1;
                    for (idx = 0; idx <= last; idx++)
                    {
                        // The join type decides which list each side goes to. Simple puts both
                        // sides in TableSimpleList; right puts Table1 in TableExtList and Table2
                        // in the simple list; left does the reverse; full puts both sides in
                        // TableExtList. A single left join from A to B therefore yields A, OUTER
                        // B.
                        switch (FmrJointureList[idx].TypeJointure)
                        {
                            case mrConstante.TJointureType.tjSimple:
                                if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                                    Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable1());
                                if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                                    Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable2());
                                break;
                            case mrConstante.TJointureType.tjDroite:
                                if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                                    Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable1());
                                if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                                    Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable2());
                                break;
                            case mrConstante.TJointureType.tjGauche:
                                if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                                    Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable1());
                                if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                                    Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable2());
                                break;
                            case mrConstante.TJointureType.tjTotale:
                                if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                                    Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable1());
                                if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                                    Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable2());
                                break;
                        }
                    }
                    // Runs after the joins are sorted, so a field's table is added only when no
                    // join has already placed it in either list.
                    AjouterTablesDesChampsSource(ref Sources);
                    if (FmrJointureList.Count > 0)
                        JointureList.Add(mrModele.TmrModele.ClassChoixTablePrincipale(TObjectHelper.ClassType(TComponentHelper.get_Owner(FmrJointureList[0])) as mrModele.TmrModele.ModeleClassInfo, FmrJointureList, Sources.TableExtList, Sources.TableSimpleList));
                    // Simple tables are written first. The comma is dropped only after the last
                    // simple table, and only when no OUTER table follows, so the separators stay
                    // correct across both loops.
                    for (idx = 0; idx <= (Sources.TableSimpleList.Count - 1); idx++)
                    {
                        Result += (aIsAvecIndentation ? "\t" : " ") + FmrConnexion.AjouterDelimTable(Sources.TableSimpleList[idx].NomSQL);
                        // The alias is written only when it differs from the SQL name, after a tab
                        // or a space.
                        if (Sources.TableSimpleList[idx].AliasSQL != Sources.TableSimpleList[idx].NomSQL)
                            Result += (aIsAvecIndentation ? "\t" : " ") + Sources.TableSimpleList[idx].AliasSQL;
                        if ((idx != Sources.TableSimpleList.Count - 1) || (Sources.TableExtList.Count != 0))
                            Result += ", ";
                        Result += (aIsAvecIndentation ? "\r\n" : " ");
                    }
                    last = Sources.TableExtList.Count - 1;
                    for (idx = 0; idx <= last; idx++)
                    {
                        // A table in both lists would be required and optional at once, so
                        // generation stops with the formatted resource message naming that table's
                        // Alias. The exception leaves GenererFROM after the finally block has
                        // freed the lists.
                        if (Sources.TableSimpleList.IndexOf(Sources.TableExtList[idx]) != -1)
                        {
                            ResString = mrResourceString.Units.mrResourceString.rs_InformixJointureMixteSurMmTableInterdit;
                            throw new Exception(SysUtils.Format(ResString, new object[] { Sources.TableExtList[idx].Alias }));
                        }
                        // Each optional table gets the OUTER prefix before its delimited name.
                        // Only the last one drops the trailing comma.
                        Result += (aIsAvecIndentation ? "\t" : " ") + "OUTER " + FmrConnexion.AjouterDelimTable(Sources.TableExtList[idx].NomSQL);
                        if (Sources.TableExtList[idx].AliasSQL != Sources.TableExtList[idx].NomSQL)
                            Result += (aIsAvecIndentation ? "\t" : " ") + Sources.TableExtList[idx].AliasSQL;
                        if (idx != Sources.TableExtList.Count - 1)
                            Result += ", ";
                        Result += (aIsAvecIndentation ? "\r\n" : " ");
                    }
                }
                else if (FmrConnexion.IsJointureUtilisePlus())
                {
                    last = FmrJointureList.Count - 1;
                    for (idx = 0; idx <= last; idx++)
                    {
                        if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                            Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable1());
                        if (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                            Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable2());
                    }
                    // Source-field tables are appended after the join tables, and only if they are
                    // not already listed.
                    AjouterTablesDesChampsSource(ref Sources);
                    if (FmrJointureList.Count > 0)
                        JointureList.Add(mrModele.TmrModele.ClassChoixTablePrincipale(TObjectHelper.ClassType(TComponentHelper.get_Owner(FmrJointureList[0])) as mrModele.TmrModele.ModeleClassInfo, FmrJointureList, Sources.TableExtList, Sources.TableSimpleList));
                    for (idx = 0; idx <= (Sources.TableSimpleList.Count - 1); idx++)
                    {
                        Result += (aIsAvecIndentation ? "\t" : " ") + FmrConnexion.AjouterDelimTable(Sources.TableSimpleList[idx].NomSQL);
                        if (Sources.TableSimpleList[idx].AliasSQL != Sources.TableSimpleList[idx].NomSQL)
                            Result += (aIsAvecIndentation ? "\t" : " ") + Sources.TableSimpleList[idx].AliasSQL;
                        // No OUTER list follows here, so only the last table drops the comma.
                        if (idx != Sources.TableSimpleList.Count - 1)
                            Result += ", ";
                        Result += (aIsAvecIndentation ? "\r\n" : " ");
                    }
                }
                else
                {
                    // In the JOIN form, tables of non-simple joins go to TableExtList first, then
                    // source-field tables, then simple-join tables not already present. A table
                    // touched by a non-simple join therefore stays out of the plain comma list
                    // written at the end.
                    last = FmrJointureList.Count - 1;
                    for (idx = 0; idx <= last; idx++)
                    {
                        if (FmrJointureList[idx].TypeJointure != mrConstante.TJointureType.tjSimple)
                        {
                            if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1)
                                Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable1());
                            if (Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1)
                                Sources.TableExtList.Add(FmrJointureList[idx].RetrouverTable2());
                        }
                    }
                    AjouterTablesDesChampsSource(ref Sources);
                    last = FmrJointureList.Count - 1;
                    for (idx = 0; idx <= last; idx++)
                    {
                        if (FmrJointureList[idx].TypeJointure == mrConstante.TJointureType.tjSimple)
                        {
                            if ((Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1) && (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable1()) == -1))
                                Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable1());
                            if ((Sources.TableExtList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1) && (Sources.TableSimpleList.IndexOf(FmrJointureList[idx].RetrouverTable2()) == -1))
                                Sources.TableSimpleList.Add(FmrJointureList[idx].RetrouverTable2());
                        }
                    }
                    // The candidate starting tables are every TableExtList entry followed by the
                    // simple tables not already present. Each candidate is tried in turn as the
                    // head of the first chain.
                    for (idx = 0; idx <= (Sources.TableExtList.Count - 1); idx++)
                        TableSimpleListIn.Add(Sources.TableExtList[idx]);
                    for (idx = 0; idx <= (Sources.TableSimpleList.Count - 1); idx++)
                    {
                        if (TableSimpleListIn.IndexOf(Sources.TableSimpleList[idx]) == -1)
                            TableSimpleListIn.Add(Sources.TableSimpleList[idx]);
                    }
                    // x holds the fewest right joins seen so far, with -1 meaning no candidate has
                    // been tried yet. ResString keeps the chain text of that best candidate.
                    x = -1;
                    ResString = "";
                    last = TableSimpleListIn.Count - 1;
                    for (i = 0; i <= last; i++)
                    {
                        // Tags are reset for each candidate: -1 marks a non-simple join not yet
                        // written, and 0 marks one this candidate's chains have already consumed.
                        for (idx = 0; idx <= (FmrJointureList.Count - 1); idx++)
                            FmrJointureList[idx].mrTag = -1;
                        JointureList.Clear();
                        JointureList.Add(TableSimpleListIn[i]);
                        // When NbreJointureExterne() returns 0, the while loop never runs and the
                        // chain text stays empty, so only the plain table list below is written.
                        FindComplet = FmrJointureList.NbreJointureExterne() == 0;
                        PremierPassage = true;
                        nbreJointureDroite = 0;
                        nbreJointureSimple = 0;
                        chToutesJointures = "";
                        // Each pass scans the joins once. PremierPassage is set to true whenever a
                        // join is written, so a pass that adds nothing leaves it false and the
                        // next pass opens a new chain after a comma.
                        while (!FindComplet)
                        {
                            if (!PremierPassage)
                            {
                                // A new chain restarts JointureList with only Table1 of the first
                                // non-simple join that is still untagged.
                                JointureList.Clear();
                                for (idx = 0; idx <= (FmrJointureList.Count - 1); idx++)
                                    if ((FmrJointureList[idx].TypeJointure != mrConstante.TJointureType.tjSimple) && (FmrJointureList[idx].mrTag == -1) && (JointureList.Count == 0))
                                        JointureList.Add(FmrJointureList[idx].RetrouverTable1());
                                if (chToutesJointures != "")
                                    chToutesJointures += (FmrConnexion.IsUniverse ? " } " : "") + ", " + (aIsAvecIndentation ? "\r\n" : " ");
                            }
                            PremierPassage = false;
                            // A join is written when it is non-simple, still untagged and IsInclue
                            // accepts the tables already in the current chain.
                            for (idx = 0; idx <= (FmrJointureList.Count - 1); idx++)
                                if ((FmrJointureList[idx].TypeJointure != mrConstante.TJointureType.tjSimple) && (FmrJointureList[idx].mrTag == -1) && FmrJointureList[idx].IsInclue(JointureList))
                                {
                                    // If the join's Table2 is already in the chain, Retourner() is
                                    // called on the join before its tables are read again for the
                                    // text below.
                                    if (JointureList.IndexOf(FmrJointureList[idx].RetrouverTable2()) != -1)
                                        FmrJointureList[idx].Retourner();
                                    // A chain holding one table has not been written yet, so its
                                    // first table and alias are emitted before the join keyword.
                                    // Later joins in the same chain attach after the previous ON
                                    // clause, so two accepted left joins A to B and B to C give A
                                    // LEFT OUTER JOIN B ON ( … ) LEFT OUTER JOIN C ON ( … ).
                                    if (JointureList.Count == 1)
                                    {
                                        chToutesJointures += (aIsAvecIndentation ? "\t" : " ");
                                        // For Universe, each chain is wrapped in its own {oj ...
                                        // }. The brace of the last chain is added after the chosen
                                        // text.
                                        if (FmrConnexion.IsUniverse)
                                            chToutesJointures += "{oj ";
                                        // For Access, the start of the chain is recorded here; one
                                        // "(" is inserted there and one " ) " follows every ON clause. With
                                        // two outer joins: "( ( A LEFT OUTER JOIN B ON ( ... ) )
                                        // LEFT OUTER JOIN C ON ( ... ) )".
                                        if (FmrConnexion.IsAccess())
                                        {
                                            debutChaine = chToutesJointures.Length;
                                        }
                                        chToutesJointures += FmrConnexion.AjouterDelimTable(FmrJointureList[idx].RetrouverTable1().NomSQL);
                                        if (FmrJointureList[idx].RetrouverTable1().AliasSQL != FmrJointureList[idx].RetrouverTable1().NomSQL)
                                            chToutesJointures += " " + FmrJointureList[idx].RetrouverTable1().AliasSQL;
                                    }
                                    // Right outer joins are counted for each candidate, and this
                                    // count decides whose text is kept.
                                    switch (FmrJointureList[idx].TypeJointure)
                                    {
                                        case mrConstante.TJointureType.tjSimple:
                                            chToutesJointures += " JOIN ";
                                            break;
                                        case mrConstante.TJointureType.tjGauche:
                                            chToutesJointures += " LEFT OUTER JOIN ";
                                            break;
                                        case mrConstante.TJointureType.tjDroite:
                                            chToutesJointures += " RIGHT OUTER JOIN ";
                                            nbreJointureDroite++;
                                            break;
                                        case mrConstante.TJointureType.tjTotale:
                                            chToutesJointures += " FULL OUTER JOIN ";
                                            break;
                                    }
                                    chToutesJointures += FmrConnexion.AjouterDelimTable(FmrJointureList[idx].RetrouverTable2().NomSQL) + " ";
                                    if (FmrJointureList[idx].RetrouverTable2().AliasSQL != FmrJointureList[idx].RetrouverTable2().NomSQL)
                                        chToutesJointures += FmrJointureList[idx].RetrouverTable2().AliasSQL + " ";
                                    // Every later untagged non-simple join between the same two
                                    // tables, in either direction, is folded into this ON clause
                                    // with AND and then tagged. Two conditions c1 and c2 between A
                                    // and B thus give ON ( c1 AND c2 ) and count as two consumed
                                    // joins.
                                    chMemo = FmrJointureList[idx].Texte;
                                    for (j = idx + 1; j <= (FmrJointureList.Count - 1); j++)
                                        if ((FmrJointureList[j].TypeJointure != mrConstante.TJointureType.tjSimple) && (FmrJointureList[j].mrTag == -1) && (((object.Equals(FmrJointureList[j].RetrouverTable1(), FmrJointureList[idx].RetrouverTable1())) && (object.Equals(FmrJointureList[j].RetrouverTable2(), FmrJointureList[idx].RetrouverTable2()))) || ((object.Equals(FmrJointureList[j].RetrouverTable1(), FmrJointureList[idx].RetrouverTable2())) && (object.Equals(FmrJointureList[j].RetrouverTable2(), FmrJointureList[idx].RetrouverTable1())))))
                                        {
                                            chMemo += " AND " + FmrJointureList[j].Texte;
                                            FmrJointureList[j].mrTag = 0;
                                            nbreJointureSimple++;
                                        }
                                    chToutesJointures += "ON ( " + chMemo + " ) ";
                                    if (FmrConnexion.IsAccess())
                                    {
                                        chToutesJointures = chToutesJointures.Insert(debutChaine, " ( ");
                                        chToutesJointures += " ) ";
                                    }
                                    // The new table extends the chain so later joins can attach to
                                    // it. Completion is reached when the count of consumed joins
                                    // equals NbreJointureExterne().
                                    JointureList.Add(FmrJointureList[idx].RetrouverTable2());
                                    FmrJointureList[idx].mrTag = 0;
                                    nbreJointureSimple++;
                                    FindComplet = FmrJointureList.NbreJointureExterne() == nbreJointureSimple;
                                    PremierPassage = true;
                                }
                        }
                        // The strict less-than keeps the earliest candidate on a tie. If the first
                        // candidate yields one right join and the second yields none, the second
                        // candidate's text replaces ResString.
                        if ((x == -1) || (nbreJointureDroite < x))
                        {
                            x = nbreJointureDroite;
                            ResString = chToutesJointures;
                        }
                    }
                    Result += ResString;
                    // Closes the {oj opened before the last chain; it is written only when outer
                    // joins exist.
                    if (FmrConnexion.IsUniverse && (FmrJointureList.NbreJointureExterne() != 0))
                        Result += " } ";
                    // A comma separates the join chains from the plain tables only when both are
                    // present.
                    if ((FmrJointureList.NbreJointureExterne() != 0) && (Sources.TableSimpleList.Count != 0))
                        Result += ", " + (aIsAvecIndentation ? "\r\n" : " ");
                    // The simple tables listed here are those that no non-simple join touched.
                    for (idx = 0; idx <= (Sources.TableSimpleList.Count - 1); idx++)
                    {
                        Result += (aIsAvecIndentation ? "\t" : " ") + FmrConnexion.AjouterDelimTable(Sources.TableSimpleList[idx].NomSQL);
                        if (Sources.TableSimpleList[idx].AliasSQL != Sources.TableSimpleList[idx].NomSQL)
                            Result += (aIsAvecIndentation ? "\t" : " ") + Sources.TableSimpleList[idx].AliasSQL;
                        if (idx != Sources.TableSimpleList.Count - 1)
                            Result += ", ";
                        Result += (aIsAvecIndentation ? "\r\n" : " ");
                    }
                }
                // When there are no source fields, the connection's first table name is appended,
                // whichever form ran and even if join tables were already listed.
                if ((Sources.aChpSourceList.Count == 0) && (FmrConnexion.NomTableList.Count != 0))
                    Result += (aIsAvecIndentation ? "\t" : " ") + FmrConnexion.NomTableList.get_Strings(0);
                Result += (aIsAvecIndentation ? "\r\n" : " ");
            }
            finally
            {
                // Frees the four working lists. This runs even when the Informix mixed-table check
                // throws.
                Sources.TableExtList.Free();
                Sources.TableSimpleList.Free();
                JointureList.Free();
                TableSimpleListIn.Free();
            }
            return Result;
        }

        /// <summary>
        /// Builds WHERE from the join conditions flagged by IsJointureDansWhere, then the model,
        /// report, user and subsidiary filter groups in that order, joined with AND. It returns an
        /// empty string when none of them applies. FmrJointureList may be null here, as the static
        /// caller passes whatever list it received.
        /// </summary>
        internal String GenererWHERE(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, mrFiltre.TmrFiltreGroupe aModeleFiltreWhere, mrFiltre.TmrFiltreGroupe aReportFiltreWhere, mrFiltre.TmrFiltreGroupe aUtilisateurFiltreWhere, mrFiltre.TmrFiltreGroupe aSubsidiaireFiltreWhere = null)
        {
            int i;
            int last;
            String Result;
            bool HasClauseWhere;
            bool HasJointureDansWhere;

            Result = "";
            HasClauseWhere = false;
            // HasJointureDansWhere stays true until the first flagged join is written, so that
            // first join gets no leading AND.
            HasJointureDansWhere = true;
            // Each part below is guarded by the same test used in this condition, so the keyword
            // is written only when at least one part follows.
            if (((FmrJointureList != null) && FmrJointureList.HasJointureDansWhere()) || ((aModeleFiltreWhere != null) && aModeleFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aReportFiltreWhere != null) && aReportFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aUtilisateurFiltreWhere != null) && aUtilisateurFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aSubsidiaireFiltreWhere != null) && aSubsidiaireFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList)))
            {
                Result = "WHERE " + (aIsAvecIndentation ? "\r\n" : " ");
                if ((FmrJointureList != null) && FmrJointureList.HasJointureDansWhere())
                {
                    last = FmrJointureList.Count - 1;
                    for (i = 0; i <= last; i++)
                        if (FmrJointureList[i].IsJointureDansWhere())
                        {
                            if (HasJointureDansWhere)
                                HasJointureDansWhere = false;
                            else
                                Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                            Result += (aIsAvecIndentation ? "\t\t" : " ") + FmrJointureList[i].Texte;
                        }
                    // Set after the loop, so any filter group that follows is preceded by AND.
                    HasClauseWhere = true;
                }
                if ((aModeleFiltreWhere != null) && aModeleFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseWhere)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    // Every group is rendered the same way, at level 1 and with the same fixed
                    // remaining arguments.
                    Result += aModeleFiltreWhere.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseWhere = true;
                }
                if ((aReportFiltreWhere != null) && aReportFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseWhere)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aReportFiltreWhere.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseWhere = true;
                }
                if ((aUtilisateurFiltreWhere != null) && aUtilisateurFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseWhere)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aUtilisateurFiltreWhere.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseWhere = true;
                }
                // The subsidiary group is the last part, so HasClauseWhere is not updated after
                // it.
                if ((aSubsidiaireFiltreWhere != null) && aSubsidiaireFiltreWhere.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseWhere)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aSubsidiaireFiltreWhere.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                }
                // The clause ends with a line break or a space, so the next clause can be appended
                // directly.
                Result += (aIsAvecIndentation ? "\r\n" : " ");
            }
            return Result;
        }

        /// <summary>
        /// Builds HAVING the same AND-joined way as GenererWHERE, but from filter groups only, with
        /// no join conditions and no trailing separator. It returns an empty string when no group
        /// passes IsBonPourSQL.
        /// </summary>
        internal String GenererHAVING(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, mrFiltre.TmrFiltreGroupe aModeleFiltreHaving, mrFiltre.TmrFiltreGroupe aReportFiltreHaving, mrFiltre.TmrFiltreGroupe aUtilisateurFiltreHaving, mrFiltre.TmrFiltreGroupe aSubsidiaireFiltreHaving = null)
        {
            bool HasClauseHaving;
            String Result;

            Result = "";
            HasClauseHaving = false;
            if (((aModeleFiltreHaving != null) && aModeleFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aReportFiltreHaving != null) && aReportFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aUtilisateurFiltreHaving != null) && aUtilisateurFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList)) || ((aSubsidiaireFiltreHaving != null) && aSubsidiaireFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList)))
            {
                Result = "HAVING " + (aIsAvecIndentation ? "\r\n" : " ");
                if ((aModeleFiltreHaving != null) && aModeleFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    // The model group, when present, always comes first, so it needs no AND.
                    Result += aModeleFiltreHaving.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseHaving = true;
                }
                if ((aReportFiltreHaving != null) && aReportFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseHaving)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aReportFiltreHaving.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseHaving = true;
                }
                if ((aUtilisateurFiltreHaving != null) && aUtilisateurFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseHaving)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aUtilisateurFiltreHaving.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                    HasClauseHaving = true;
                }
                if ((aSubsidiaireFiltreHaving != null) && aSubsidiaireFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList))
                {
                    if (HasClauseHaving)
                        Result += (aIsAvecIndentation ? "\r\n\t" : " ") + "AND" + (aIsAvecIndentation ? "\r\n" : " ");
                    Result += aSubsidiaireFiltreHaving.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, 1, false, null, false);
                }
            }
            return Result;
        }

        /// <summary>
        /// Hands component creation for the given owner to TComponentHelper.Create. The static
        /// Class* methods pass a null owner.
        /// </summary>
        public TmrGenerateurSQL(System.ComponentModel.Component aOwner) : base()
        {
            TComponentHelper.Create(this, aOwner);
        }

        /// <summary>
        /// Stores references to the connection and join list rather than copies, so later changes
        /// to those objects show up in the generated SQL.
        /// </summary>
        public TmrGenerateurSQL(System.ComponentModel.Component aOwner, mrConnexion.TmrConnexion aConn, mrJointure.TmrJointureList aJointureList)
            : this(aOwner)
        {
            FmrConnexion = aConn;
            FmrJointureList = aJointureList;
        }

        /// <summary>
        /// Releases the generator through Free. Each static Class* method calls it right after
        /// generating its text.
        /// </summary>
        public void Liberer()
        {
            Free();
        }

        /// <summary>
        /// Same effect as Liberer.
        /// </summary>
        public void Supprimer()
        {
            Liberer();
        }

        public String SQL()
        {
            String Result = "";
            return Result;
        }

        /// <summary>Generates SQL FROM part based on the defined Joins.</summary>
        /// <param name="aIsAvecIndentation">True if Indentation and Carriage-Return should be added.
        ///    <br></br>False if no indentation should be used.</param>
        /// <param name="aConnexion">Connection that defines the join syntax to use.</param>
        /// <param name="aChpSourceList">Collection of Table Fields whose tables must appear in the FROM part.</param>
        /// <param name="aJointureList">Collection of Joins.</param>
        /// <returns>Generated SQL FROM Part.</returns>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String ClassGenererFROM(TmrGenerateurSQL.GeneratorMetaclass Self, bool aIsAvecIndentation, mrConnexion.TmrConnexion aConnexion, mrChamp.TmrChampList aChpSourceList, mrJointure.TmrJointureList aJointureList)
        {
            TmrGenerateurSQL Gene;
            String Result;

            // A generator with no owner carries the connection and joins into GenererFROM and is
            // freed once the text has been produced.
            Gene = new TmrGenerateurSQL(null, aConnexion, aJointureList);
            Result = Gene.GenererFROM(aIsAvecIndentation, aChpSourceList);
            Gene.Liberer();
            return Result;

        }

        /// <summary>Generates SQL WHERE part based on the defined Joins and Filters.</summary>
        /// <param name="aTableUtiliseModeleSansChargementList">Collection of Tables included in the model.</param>
        /// <param name="aIsAvecIndentation">True if Indentation and Carriage-Return should be added.
        ///    <br></br>False if no indentation should be used.</param>
        /// <param name="aJointureList">Collection of Joins.</param>
        /// <param name="aModeleFiltreWhere">Filters defined in the Model.</param>
        /// <param name="aReportFiltreWhere">Filters defined in the Report.</param>
        /// <param name="aUtilisateurFiltreWhere">Filters defined by the user.</param>
        /// <param name="aSubsidiaireFiltreWhere">Additional filters.
        ///    <br></br>Set to null to have no impact.</param>
        /// <returns>Generated SQL WHERE Part.</returns>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String ClassGenererWHERE(TmrGenerateurSQL.GeneratorMetaclass Self, mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, mrJointure.TmrJointureList aJointureList, mrFiltre.TmrFiltreGroupe aModeleFiltreWhere, mrFiltre.TmrFiltreGroupe aReportFiltreWhere, mrFiltre.TmrFiltreGroupe aUtilisateurFiltreWhere, mrFiltre.TmrFiltreGroupe aSubsidiaireFiltreWhere = null)
        {
            TmrGenerateurSQL Gene;
            String Result;

            // No connection is needed here, because GenererWHERE reads only the join list and the
            // filters.
            Gene = new TmrGenerateurSQL(null, null, aJointureList);
            Result = Gene.GenererWHERE(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aModeleFiltreWhere, aReportFiltreWhere, aUtilisateurFiltreWhere, aSubsidiaireFiltreWhere);
            Gene.Liberer();
            return Result;

        }

        /// <summary>Generates SQL HAVING part based on the defined Filters.</summary>
        /// <param name="aTableUtiliseModeleSansChargementList">Collection of Tables included in the model.</param>
        /// <param name="aIsAvecIndentation">True if Indentation and Carriage-Return should be added.
        ///    <br></br>False if no indentation should be used.</param>
        /// <param name="aModeleFiltreHaving">Filters defined in the Model.</param>
        /// <param name="aReportFiltreHaving">Filters defined in the Report.</param>
        /// <param name="aUtilisateurFiltreHaving">Filters defined by the user.</param>
        /// <param name="aSubsidiaireFiltreHaving">Additional filters.
        ///    <br></br>Set to null to have no impact.</param>
        /// <returns>Generated SQL HAVING Part.</returns>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String ClassGenererHAVING(TmrGenerateurSQL.GeneratorMetaclass Self, mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, mrFiltre.TmrFiltreGroupe aModeleFiltreHaving, mrFiltre.TmrFiltreGroupe aReportFiltreHaving, mrFiltre.TmrFiltreGroupe aUtilisateurFiltreHaving, mrFiltre.TmrFiltreGroupe aSubsidiaireFiltreHaving = null)
        {
            TmrGenerateurSQL Gene;
            String Result;

            // HAVING reads neither the connection nor the joins, so both are passed as null.
            Gene = new TmrGenerateurSQL(null, null, null);
            Result = Gene.GenererHAVING(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aModeleFiltreHaving, aReportFiltreHaving, aUtilisateurFiltreHaving, aSubsidiaireFiltreHaving);
            Gene.Liberer();
            return Result;
        }

        /// <summary>Determines whether a HAVING clause is generated for the given Filters.</summary>
        /// <param name="aTableUtiliseModeleSansChargementList">Collection of Tables included in the model.</param>
        /// <param name="aModeleFiltreHaving">Filters defined in the Model.</param>
        /// <param name="aReportFiltreHaving">Filters defined in the Report.</param>
        /// <param name="aUtilisateurFiltreHaving">Filters defined by the user.</param>
        /// <param name="aSubsidiaireFiltreHaving">Additional filters.
        ///    <br></br>Set to null to have no impact.</param>
        /// <returns>True if at least one of the filters is usable in SQL.</returns>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool ClassHasClauseHAVING(TmrGenerateurSQL.GeneratorMetaclass Self, mrTable.TmrTableList aTableUtiliseModeleSansChargementList, mrFiltre.TmrFiltreGroupe aModeleFiltreHaving, mrFiltre.TmrFiltreGroupe aReportFiltreHaving, mrFiltre.TmrFiltreGroupe aUtilisateurFiltreHaving, mrFiltre.TmrFiltreGroupe aSubsidiaireFiltreHaving = null)
        {
            // Uses the same condition as the guard in GenererHAVING, so it tells whether that
            // method writes a clause for the same arguments.
            return (aModeleFiltreHaving != null) && aModeleFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList) || ((aReportFiltreHaving != null) && aReportFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList) || ((aUtilisateurFiltreHaving != null) && aUtilisateurFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList) || ((aSubsidiaireFiltreHaving != null) && aSubsidiaireFiltreHaving.IsBonPourSQL(aTableUtiliseModeleSansChargementList))));
        }

        /// <summary>
        /// Shown in property grids. Assigning it changes the dialect and the delimiting used by the
        /// next GenererFROM call.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrConnexion.TmrConnexion mrConnexion
        {
            get
            {
                mrConnexion.TmrConnexion Result;

                Result = FmrConnexion;
                return Result;
            }
            set
            {
                FmrConnexion = value;
            }
        }

        /// <summary>
        /// Assigning it changes which joins the next FROM and WHERE generation read.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrJointure.TmrJointureList mrJointureList
        {
            get
            {
                mrJointure.TmrJointureList Result;

                Result = FmrJointureList;
                return Result;
            }
            set
            {
                FmrJointureList = value;
            }
        }

        [return: TComponentName]
        protected internal String GetName()
        {
            return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// Reads and writes of Name go through GetName and the virtual SetName, so a subclass
        /// override of SetName also applies to property assignments.
        /// </summary>
        public String Name
        {
            [return: TComponentName]
            get
            {
                return GetName();
            }
            [param: TComponentName]
            set
            {
                SetName(value);
            }
        }

        protected internal virtual void SetName([In][TComponentName] String NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members forward to the virtual methods, so overrides are also reached
        /// through IComponentHost.
        /// </summary>
        void Elrevia.Vcl.IComponentHost.SetName(String NewName)
        {
            SetName(NewName);
        }

        /// <summary>
        /// Reports whether Name must be streamed, as decided by TComponentHelper.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Elrevia.Vcl.Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Holds an arbitrary caller value. It is kept by TComponentHelper, not in a field of this
        /// class.
        /// </summary>
        [Elrevia.Vcl.Variant]
        [BrowsableAttribute(true)]
        public object Tag
        {
            [return: Elrevia.Vcl.Variant]
            get
            {
                return GetTag();
            }
            [param: Elrevia.Vcl.Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In][TComponentName] String NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        /// <summary>
        /// Calls through IPersistentObject land on the overridable DefineProperties.
        /// </summary>
        void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Elrevia.Vcl.IComponentHost.GetChildren(Elrevia.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            GetChildren(Proc, Root);
        }

        protected internal virtual System.ComponentModel.Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildOwner()
        {
            return GetChildOwner();
        }

        protected internal virtual System.ComponentModel.Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        System.ComponentModel.Component Elrevia.Vcl.IComponentHost.GetChildParent()
        {
            return GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner()
        {
            return GetOwner();
        }

        protected internal Elrevia.Vcl.TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Loaded, Notification, PaletteCreated, ReadState and the methods that follow share one
        /// pattern: a protected virtual method delegates to TComponentHelper, and an explicit
        /// interface member forwards to that method.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void Elrevia.Vcl.IComponentHost.Loaded()
        {
            Loaded();
        }

        protected internal virtual void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Elrevia.Vcl.IComponentHost.Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.TOperation Operation)
        {
            Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void Elrevia.Vcl.IComponentHost.PaletteCreated()
        {
            PaletteCreated();
        }

        protected internal virtual void ReadState(Elrevia.Vcl.TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void Elrevia.Vcl.IComponentHost.ReadState(Elrevia.Vcl.TReader Reader)
        {
            ReadState(Reader);
        }

        /// <summary>
        /// The design-state setters are non-virtual and have no interface counterpart; each one
        /// only forwards to TComponentHelper.
        /// </summary>
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        /// <summary>
        /// SetChildren is true when omitted.
        /// </summary>
        protected internal void SetDesigning(bool Value, bool SetChildren = true)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void Elrevia.Vcl.IComponentHost.SetChildOrder(System.ComponentModel.Component Child, int Order)
        {
            SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void Elrevia.Vcl.IComponentHost.Updating()
        {
            Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void Elrevia.Vcl.IComponentHost.Updated()
        {
            Updated();
        }

        /// <summary>
        /// ValidateRename, ValidateContainer and ValidateInsert leave the checking to
        /// TComponentHelper. Any exception it raises passes straight through to the caller.
        /// </summary>
        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] String CurName, [In] String NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Elrevia.Vcl.IComponentHost.ValidateRename(System.ComponentModel.Component AComponent, String CurName, String NewName)
        {
            ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateContainer(System.ComponentModel.Component AComponent)
        {
            ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Elrevia.Vcl.IComponentHost.ValidateInsert(System.ComponentModel.Component AComponent)
        {
            ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(Elrevia.Vcl.TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void Elrevia.Vcl.IComponentHost.WriteState(Elrevia.Vcl.TWriter Writer)
        {
            WriteState(Writer);
        }

        /// <summary>
        /// The public runtime operations from here on delegate one-to-one to TComponentHelper,
        /// passing this instance.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public System.ComponentModel.Component FindComponent([In] String AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public Elrevia.Vcl.TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual System.ComponentModel.Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual String GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(System.ComponentModel.Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(System.ComponentModel.Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(Elrevia.Vcl.TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In][Elrevia.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In][Elrevia.Delphi.IInterface] object I, Elrevia.Vcl.TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo delegate to TPersistentHelper rather than TComponentHelper.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        public virtual void Assign(System.MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free is the single release path that Liberer and Supprimer reach.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members take the metaclass object as Self and delegate to TObjectHelper.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String ClassName(TmrGenerateurSQL.GeneratorMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(TmrGenerateurSQL.GeneratorMetaclass Self, [In] String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TmrGenerateurSQL.GeneratorMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(TmrGenerateurSQL.GeneratorMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(TmrGenerateurSQL.GeneratorMetaclass Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(TmrGenerateurSQL.GeneratorMetaclass Self, [In] String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static String MethodName(TmrGenerateurSQL.GeneratorMetaclass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Unlike the owner constructor, this one skips TComponentHelper.Create and leaves the
        /// connection and joins null. GeneratorMetaclass.CreateInstance() uses it.
        /// </summary>
        public TmrGenerateurSQL()
        {
        }

        /// <summary>
        /// Adds the table or tables behind one field to the holder, following calculated fields
        /// down to the source fields they use.
        /// </summary>
        private static void AjouterTableDuChamp(ref SqlSourceHolder Sources, mrChamp.TmrChamp aChamp)
        {
            System.ComponentModel.Component Table;
            mrChamp.TmrChampList ChampSourceUtiliseList;
            int i;
            int last;

            if (aChamp.IsChampSource())
            {
                // The owner component of a source field is what gets added as its table.
                Table = TComponentHelper.get_Owner(aChamp);
                // A table already in either list is skipped, so a table on an outer join never
                // reappears in the plain list, and repeated fields add their table only once.
                if ((Sources.TableExtList.IndexOf(Table) == -1) && (Sources.TableSimpleList.IndexOf(Table) == -1))
                    Sources.TableSimpleList.Add(Table);
            }
            else if ((((mrChampBI.TmrChampBI)aChamp).CalculType != mrConstante.TCalculType.cBDD) && (((mrChampBI.TmrChampBI)aChamp).mrChampSource != null))
            {
                // Any other field is cast to TmrChampBI, and the cast throws if the field is not
                // one. A calculation other than cBDD that has a source field contributes the owner
                // of that source field.
                Table = TComponentHelper.get_Owner(((mrChampBI.TmrChampBI)aChamp).mrChampSource);
                if ((Sources.TableExtList.IndexOf(Table) == -1) && (Sources.TableSimpleList.IndexOf(Table) == -1))
                    Sources.TableSimpleList.Add(Table);
            }
            else
            {
                // In every other case (a cBDD calculation, or no source field), the source fields
                // the field uses are collected and each is handled recursively, so nested
                // calculations resolve to their tables. The temporary list is freed afterwards.
                ChampSourceUtiliseList = new mrChamp.TmrChampList();
                ((mrChampBI.TmrChampBI)aChamp).RemplirChampSourceUtilise(ChampSourceUtiliseList, true, true);
                last = ChampSourceUtiliseList.Count - 1;
                for (i = 0; i <= last; i++)
                {
                    AjouterTableDuChamp(ref Sources, ChampSourceUtiliseList[i]);
                }
                ChampSourceUtiliseList.Free();
            }
        }

        /// <summary>
        /// Calls AjouterTableDuChamp for each field of the holder's source list, in order. An empty
        /// list adds nothing.
        /// </summary>
        private static void AjouterTablesDesChampsSource(ref SqlSourceHolder Sources)
        {
            int i;
            int last;

            last = Sources.aChpSourceList.Count - 1;
            for (i = 0; i <= last; i++)
            {
                AjouterTableDuChamp(ref Sources, Sources.aChpSourceList[i]);
            }
        }

        /// <summary>
        /// Class-reference object for TmrGenerateurSQL. The static Class* methods take it as Self,
        /// and its CreateInstance overloads mirror the three constructors.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisibleAttribute(false)]
        public class GeneratorMetaclass : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Both names return the single Instance created by the static constructor.
            /// </summary>
            public static GeneratorMetaclass sharedInstance => Instance;
            public static GeneratorMetaclass Instance;

            public GeneratorMetaclass()
                : base()
            {
                // Ties this class reference to the TmrGenerateurSQL type.
                FInstanceTypeHandle = typeof(TmrGenerateurSQL).TypeHandle;
            }

            static GeneratorMetaclass()
            {
                Instance = new TmrGenerateurSQL.GeneratorMetaclass();
                // Also forces the static initialization of TmrGenerateurSQL as soon as the
                // metaclass is first used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrGenerateurSQL).TypeHandle);
            }

            public virtual object CreateInstance(System.ComponentModel.Component aOwner)
            {
                object Result;

                Result = new TmrGenerateurSQL(aOwner);
                return Result;
            }

            public virtual object CreateInstance(System.ComponentModel.Component aOwner, mrConnexion.TmrConnexion aConn, mrJointure.TmrJointureList aJointureList)
            {
                object Result;

                Result = new TmrGenerateurSQL(aOwner, aConn, aJointureList);
                return Result;
            }

            /// <summary>
            /// Forwards registration changes for this class to TComponentHelper.UpdateRegistry.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In]String ClassID, [In]String ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }

            public virtual object CreateInstance()
            {
                object Result;

                Result = new TmrGenerateurSQL();
                return Result;
            }
        }
    }
}
