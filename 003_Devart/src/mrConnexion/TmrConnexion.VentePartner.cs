/*
 * Reads field and table descriptions from a descriptionvp.xml file next to the executable, and
 * manages models, tables, indexes and rows on the source and destination connections.
 * MAJDescriptionVentePartner can regenerate the XML by running the MyVP_Exe program first. It then
 * copies each XML label into DescriptionBDD on the matching fields, and optionally renames entries
 * in FNomTableList. The two Retrouver methods use the same XML to map a table's fichier attribute
 * to its nom attribute and back. The deletion methods open a connection only if it is closed, and
 * close it again only in that case.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChamp;
using mrCommun;
using mrCommun.Units;
using mrComponent;
using mrConnexion.Units;
using mrConstante.Units;
using mrModele;
using mrModele.Units;
using mrProjet;
using mrProjetData;
using mrResourceString.Units;
using mrTable;
using System;

namespace mrConnexion
{
    [Elrevia.Delphi.TUnitName("mrConnexion")]
    public partial class TmrConnexion : TmrComponent
    {

        /// <summary>
        /// Collects fields in one of three ways: from aTableEC alone if given, otherwise from every
        /// table of aModeleEC, otherwise from every table of every model in FmrModeleList. Errors
        /// while refreshing or reading the XML are shown to the user in a dialog and not rethrown.
        /// </summary>
        public void MAJDescriptionVentePartner(TmrModele aModeleEC, TmrTable aTableEC, bool aIsRafraichirFichier, bool aIsRafraichirListeTable)
        {
            // Flat working list that lets the XML matching loop scan one collection; it is freed
            // in the finally block.
            TmrChampList ListeChamp = new TmrChampList();
            if (aTableEC != null)
            {
                for (int iChamp = 0; iChamp < aTableEC.mrChampList.Count; iChamp++)
                {
                    ListeChamp.Add(aTableEC.mrChampList[iChamp]);
                }
            }
            else
            {
                if (aModeleEC != null)
                {
                    for (int iTable = 0; iTable < aModeleEC.mrTableList.Count; iTable++)
                    {
                        for (int iChamp = 0; iChamp < aModeleEC.mrTableList[iTable].mrChampList.Count; iChamp++)
                        {
                            ListeChamp.Add(aModeleEC.mrTableList[iTable].mrChampList[iChamp]);
                        }
                    }
                }
                else
                {
                    for (int iModele = 0; iModele < FmrModeleList.Count; iModele++)
                    {
                        for (int iTable = 0; iTable < FmrModeleList[iModele].mrTableList.Count; iTable++)
                        {
                            for (int iChamp = 0; iChamp < FmrModeleList[iModele].mrTableList[iTable].mrChampList.Count; iChamp++)
                            {
                                ListeChamp.Add(FmrModeleList[iModele].mrTableList[iTable].mrChampList[iChamp]);
                            }
                        }
                    }
                }
            }
            // Sorting stays off while names are overwritten in place by set_Strings below; the
            // finally block turns it back on, which re-sorts the list by the new names.
            if (aIsRafraichirListeTable)
            {
                FNomTableList.Sorted = false;
            }
            string sFichier = mrCommun.Units.mrCommun.mrExtractFilePath(Forms.Application.ExeName) + "descriptionvp.xml";
            try
            {
                try
                {
                    // Regeneration deletes the old file, launches MyVP_Exe from the executable's
                    // folder, then polls once a second until that process is gone. ProcessMessages
                    // keeps the UI responsive while it waits. The extra second after exit gives
                    // the file time to appear.
                    if (aIsRafraichirFichier)
                    {
                        SysUtils.DeleteFile(sFichier);
                        ShellAPI.ShellExecute(Forms.Application.Handle, "Open", mrCommun.Units.mrCommun.mrExtractFilePath(Forms.Application.ExeName) + mrConnexion.Units.mrConnexion.MyVP_Exe, "", "", 1);
                        while (mrCommun.Units.mrCommun.IsProcessusActif(mrConnexion.Units.mrConnexion.MyVP_Exe, false))
                        {
                            Forms.Application.ProcessMessages();
                            Windows.Sleep(1000);
                        }
                        Windows.Sleep(1000);
                    }
                    // Waits at most 10 one-second rounds for the file; after the tenth it stops
                    // waiting, and a still-missing file then fails in LoadFromFile.
                    int NbAttentes = 0;
                    while (!SysUtils.FileExists(sFichier))
                    {
                        Windows.Sleep(1000);
                        NbAttentes = NbAttentes + 1;
                        if (NbAttentes == 10)
                        {
                            break;
                        }
                    }
                    TXMLDocument xmlDocument = new TXMLDocument(this);
                    xmlDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                    xmlDocument.Active = true;
                    // A load failure is logged when GLOBAL_JOURNAL is set and rethrown as
                    // ExceptionDetail naming the file; the outer catch turns it into a dialog.
                    try
                    {
                        xmlDocument.LoadFromFile(sFichier);
                    }
                    catch (Exception e)
                    {
                        if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
                        {
                            mrCommun.Units.mrCommun.Journal(e.Message, "");
                        }
                        throw new ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { sFichier }), e.Message);
                    }
                    // Each child of the root element describes one table, with a fichier attribute
                    // matched against table names and a nom attribute used as the display name.
                    for (int iNoeud = 0; iNoeud < xmlDocument.DocumentElement.ChildNodes.Count; iNoeud++)
                    {
                        IXMLNode XMLDomTable = xmlDocument.DocumentElement.ChildNodes[OleVariantHelper.op_Implicit(iNoeud)];
                        string Fichier = OleVariantHelper.op_Implicit(XMLDomTable["fichier"]);
                        string Nom = OleVariantHelper.op_Implicit(XMLDomTable["nom"]);
                        // Any FNomTableList entry whose name, with quotes stripped, equals fichier
                        // (case-sensitive) is replaced by nom; several entries can match.
                        if (aIsRafraichirListeTable)
                        {
                            for (int iNomTable = 0; iNomTable < FNomTableList.Count; iNomTable++)
                            {
                                if (Elrevia.Delphi.Units.System.CompareStr(StripTableQuotes(FNomTableList.get_Strings(iNomTable)), Fichier) == 0)
                                {
                                    FNomTableList.set_Strings(iNomTable, Nom);
                                }
                            }
                        }
                        // The fields are the children of the table element's first child node;
                        // each has "Nom" and "Libellé" sub-elements holding the field name and its
                        // label.
                        for (int iChampXml = 0; iChampXml < XMLDomTable.ChildNodes[OleVariantHelper.op_Implicit(0)].ChildNodes.Count; iChampXml++)
                        {
                            string NomChamp = XMLDomTable.ChildNodes[OleVariantHelper.op_Implicit(0)].ChildNodes[OleVariantHelper.op_Implicit(iChampXml)].ChildNodes[OleVariantHelper.op_Implicit("Nom")].Text;
                            string DescriptionChamp = XMLDomTable.ChildNodes[OleVariantHelper.op_Implicit(0)].ChildNodes[OleVariantHelper.op_Implicit(iChampXml)].ChildNodes[OleVariantHelper.op_Implicit("Libellé")].Text;
                            for (int iChamp = 0; iChamp < ListeChamp.Count; iChamp++)
                            {
                                // A field matches when its owning table's name, quotes stripped,
                                // equals fichier and its name equals NomChamp either as is or
                                // trimmed. For example, a field named "CODE " matches XML "CODE".
                                // Each field's owner must be a TmrTable for the cast to hold.
                                if (Elrevia.Delphi.Units.System.CompareStr(StripTableQuotes(((TmrTable)TComponentHelper.get_Owner(ListeChamp[iChamp])).Nom), Fichier) == 0 && (Elrevia.Delphi.Units.System.CompareStr(ListeChamp[iChamp].Nom, NomChamp) == 0 || Elrevia.Delphi.Units.System.CompareStr(SysUtils.Trim(ListeChamp[iChamp].Nom), NomChamp) == 0))
                                {
                                    ListeChamp[iChamp].DescriptionBDD = DescriptionChamp;
                                }
                            }
                        }
                    }
                    // Only the tables of aModeleEC have their visuals rebuilt; with a single table
                    // or no model given, nothing is rebuilt here.
                    if (aModeleEC != null)
                    {
                        for (int iTable = 0; iTable < aModeleEC.mrTableList.Count; iTable++)
                        {
                            aModeleEC.mrTableList[iTable].InitialiserVisuel();
                        }
                    }
                    // The "description updated" notice appears only for a file refresh without a
                    // table-list refresh.
                    if (aIsRafraichirFichier && !aIsRafraichirListeTable)
                    {
                        mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DescriptionMiseAJour, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                    }
                }
                catch (Exception e)
                {
                    mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ImpRecupDescriptionChamps + "\r" + "\n" + e.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                }
            }
            finally
            {
                ListeChamp.Free();
                // Runs on every path, so sorting is restored even if the XML step failed.
                FNomTableList.Sorted = true;
            }
        }

        /// <summary>
        /// Maps an alias to its table file name by finding the first XML table whose nom equals
        /// aAlias (case-sensitive) and returning its fichier. If there is no match or the file
        /// cannot be read, aAlias comes back unchanged, and a read error is also shown in a dialog.
        /// </summary>
        public string RetrouverNomTableVentePartner(string aAlias)
        {
            TXMLDocument XMLDocument = null;
            string _result = aAlias;
            try
            {
                try
                {
                    string sFichier = mrCommun.Units.mrCommun.mrExtractFilePath(Forms.Application.ExeName) + "descriptionvp.xml";
                    XMLDocument = new TXMLDocument(this);
                    XMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                    XMLDocument.Active = true;
                    try
                    {
                        XMLDocument.LoadFromFile(sFichier);
                    }
                    catch (Exception e)
                    {
                        if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
                        {
                            mrCommun.Units.mrCommun.Journal(e.Message, "");
                        }
                        throw new ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { sFichier }), e.Message);
                    }
                    for (int iNoeud = 0; iNoeud < XMLDocument.DocumentElement.ChildNodes.Count; iNoeud++)
                    {
                        IXMLNode XMLDomTable = XMLDocument.DocumentElement.ChildNodes[OleVariantHelper.op_Implicit(iNoeud)];
                        string Fichier = OleVariantHelper.op_Implicit(XMLDomTable["fichier"]);
                        string Nom = OleVariantHelper.op_Implicit(XMLDomTable["nom"]);
                        if (Elrevia.Delphi.Units.System.CompareStr(Nom, aAlias) == 0)
                        {
                            _result = Fichier;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    mrCommun.Units.mrCommun.mrMessageDlg(e.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                }
            }
            finally
            {
                XMLDocument.Free();
            }
            return _result;
        }

        /// <summary>
        /// Reverse of RetrouverNomTableVentePartner: returns the nom of the first XML table whose
        /// fichier equals aNom, or aNom itself when nothing matches or reading fails.
        /// </summary>
        public string RetrouverNomAliasVentePartner(string aNom)
        {
            TXMLDocument XMLDocument;
            string _result = aNom;
            try
            {
                string sFichier = mrCommun.Units.mrCommun.mrExtractFilePath(Forms.Application.ExeName) + "descriptionvp.xml";
                XMLDocument = new TXMLDocument(this);
                XMLDocument.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                XMLDocument.Active = true;
                try
                {
                    XMLDocument.LoadFromFile(sFichier);
                }
                catch (Exception e)
                {
                    if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
                    {
                        mrCommun.Units.mrCommun.Journal(e.Message, "");
                    }
                    throw new ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { sFichier }), e.Message);
                }
                for (int iNoeud = 0; iNoeud < XMLDocument.DocumentElement.ChildNodes.Count; iNoeud++)
                {
                    IXMLNode XMLDomTable = XMLDocument.DocumentElement.ChildNodes[OleVariantHelper.op_Implicit(iNoeud)];
                    string Fichier = OleVariantHelper.op_Implicit(XMLDomTable["fichier"]);
                    string Nom = OleVariantHelper.op_Implicit(XMLDomTable["nom"]);
                    if (Elrevia.Delphi.Units.System.CompareStr(Fichier, aNom) == 0)
                    {
                        _result = Nom;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                mrCommun.Units.mrCommun.mrMessageDlg(e.Message, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
            }
            return _result;
        }

        /// <summary>
        /// True as soon as any model in mrModeleList reports IsModified; false for an empty list.
        /// </summary>
        public bool IsExisteModified()
        {
            bool _result = false;
            for (int iModele = 0; iModele < mrModeleList.Count; iModele++)
            {
                if (mrModeleList[iModele].IsModified)
                {
                    _result = true;
                    break;
                }
            }
            return _result;
        }

        /// <summary>
        /// Same scan as IsExisteModified but on IsProprietaireModified, stopping at the first hit.
        /// </summary>
        public bool HasModeleProprietaireModified()
        {
            bool _result = false;
            for (int iModele = 0; iModele < mrModeleList.Count; iModele++)
            {
                if (mrModeleList[iModele].IsProprietaireModified)
                {
                    _result = true;
                    break;
                }
            }
            return _result;
        }

        /// <summary>
        /// Saves each modified model, but only when the owning project's user is an admin or has
        /// exactly the model's Proprietaire name (case-sensitive). Other modified models are left
        /// unsaved and keep their modified state. The owner of this component must be a TmrProjet.
        /// </summary>
        public void SauverModeleList()
        {
            for (int iModele = 0; iModele < mrModeleList.Count; iModele++)
            {
                if (mrModeleList[iModele].IsModified)
                {
                    if (((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.IsAdmin || (Elrevia.Delphi.Units.System.CompareStr(((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.Nom, mrModeleList[iModele].Proprietaire) == 0))
                    {
                        mrModeleList[iModele].Sauver();
                    }
                }
            }
        }

        /// <summary>
        /// Closes whichever of the two connections exists; a null connection is skipped.
        /// </summary>
        public void FermerConnexion()
        {
            if (FmrConnectionSource != null)
            {
                FmrConnectionSource.Close();
            }
            if (FmrConnectionDestination != null)
            {
                FmrConnectionDestination.Close();
            }
        }

        /// <summary>
        /// Drops a table on the destination connection, or on the source when aIsUtiliserSource is
        /// true. When confirmation is requested, the SupprimerTableModele preference decides: ask,
        /// always drop, or always keep. Returns false when the drop is declined, otherwise the
        /// connection's own result.
        /// </summary>
        public bool SupprimerTableBD(string aNomTableBD, TmrModele aModele, bool aIsDemanderConfirmation, bool aIsUtiliserSource = false)
        {
            bool IsConfirme = false;
            if (aIsDemanderConfirmation)
            {
                switch (((TmrProjetData)TComponentHelper.get_Owner(this)).mrPreferenceData.SupprimerTableModele)
                {
                    case mrConstante.TSupprimerTableModele.stmDemander:
                        bool NePlusDemander = false;
                        // 6 is the VCL Yes result, so IsConfirme is true only when the user clicks
                        // Yes.
                        IsConfirme = mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VVSupprTableAssocieeAuModele, new object[] { aModele.NomArbre("") }), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0, mrResourceString.Units.mrResourceString.rs_NePlusDemander, ref NePlusDemander) == 6;
                        // With "don't ask again" ticked, the answer becomes the stored preference:
                        // Yes maps to stmSupprimer, No to stmGarder. The preference is saved at
                        // once, so later calls skip the dialog.
                        if (NePlusDemander)
                        {
                            if (IsConfirme)
                            {
                                ((TmrProjetData)TComponentHelper.get_Owner(this)).mrPreferenceData.SupprimerTableModele = mrConstante.TSupprimerTableModele.stmSupprimer;
                            }
                            else
                            {
                                ((TmrProjetData)TComponentHelper.get_Owner(this)).mrPreferenceData.SupprimerTableModele = mrConstante.TSupprimerTableModele.stmGarder;
                            }
                            ((TmrProjetData)TComponentHelper.get_Owner(this)).mrPreferenceData.Sauver();
                        }
                        break;
                    case mrConstante.TSupprimerTableModele.stmSupprimer:
                        IsConfirme = true;
                        break;
                    case mrConstante.TSupprimerTableModele.stmGarder:
                        IsConfirme = false;
                        break;
                }
            }
            bool _result;
            // When no confirmation is requested, the drop goes ahead unconditionally.
            if ((!aIsDemanderConfirmation || IsConfirme))
            {
                if (aIsUtiliserSource)
                {
                    if (aModele != null)
                    {
                        // The model is flagged as having a modified primary key before the table
                        // is dropped.
                        aModele.IsClePrimaireModified = true;
                    }
                    // The connection's prior state is remembered so that a connection opened here
                    // is closed afterwards, and one already open stays open.
                    bool IsConnectedSource = FmrConnectionSource.IsConnected();
                    if (!IsConnectedSource)
                    {
                        FmrConnectionSource.Open();
                    }
                    // Indexes are dropped before the table only when IsSupprimerIndexAvantTable
                    // says so, always with the drop-all flag set.
                    if (IsSupprimerIndexAvantTable())
                    {
                        FmrConnectionSource.SupprimerIndexBD(aNomTableBD, aModele, true);
                    }
                    _result = FmrConnectionSource.SupprimerTableBD(aNomTableBD);
                    if (!IsConnectedSource)
                    {
                        FmrConnectionSource.Close();
                    }
                }
                else
                {
                    if (aModele != null)
                    {
                        aModele.IsClePrimaireModified = true;
                    }
                    bool IsConnectedDest = FmrConnectionDestination.IsConnected();
                    if (!IsConnectedDest)
                    {
                        FmrConnectionDestination.Open();
                    }
                    if (IsSupprimerIndexAvantTable())
                    {
                        FmrConnectionDestination.SupprimerIndexBD(aNomTableBD, aModele, true);
                    }
                    _result = FmrConnectionDestination.SupprimerTableBD(aNomTableBD);
                    if (!IsConnectedDest)
                    {
                        FmrConnectionDestination.Close();
                    }
                }
            }
            else
            {
                _result = false;
            }
            return _result;
        }

        /// <summary>
        /// Drops indexes on the destination connection, opening it if needed. The finally block
        /// closes it again only if this method opened it, even when the drop throws.
        /// </summary>
        public void SupprimerIndexBD(string aNomTableBD, TmrModele aModele, bool aIsToutSupprimer)
        {
            bool IsConnected = FmrConnectionDestination.IsConnected();
            if (!IsConnected)
            {
                FmrConnectionDestination.Open();
            }
            try
            {
                FmrConnectionDestination.SupprimerIndexBD(aNomTableBD, aModele, aIsToutSupprimer);
            }
            finally
            {
                if (!IsConnected)
                {
                    FmrConnectionDestination.Close();
                }
            }
        }

        /// <summary>
        /// Deletes the model's rows on the destination, using the model's mrFiltreDeleteInsert
        /// filter as the WHERE clause. Returns false when building or running the statement throws;
        /// the exception is swallowed.
        /// </summary>
        public bool SupprimerEnregistrementBD(TmrModele aModele)
        {
            var qSuppr = FmrConnectionDestination.CreerQuery();
            bool _result = true;
            try
            {
                try
                {
                    string sRequete = "DELETE FROM " + aModele.NomTableSQLAvecDelim;
                    // On AS400 the table gets an alias from GetAliasSQL, giving "DELETE FROM
                    // <table> AS <alias> WHERE <filter>".
                    if (IsAS400())
                    {
                        sRequete += " AS " + aModele.GetAliasSQL();
                    }
                    sRequete += " WHERE " + aModele.mrFiltreDeleteInsert.SQL(null, false, 0, true, this, false);
                    qSuppr.SetSQL(sRequete);
                    qSuppr.Executer();
                }
                catch (Exception)
                {
                    _result = false;
                }
            }
            finally
            {
                // The query is released on both success and failure.
                qSuppr.Liberer();
            }
            return _result;
        }

        /// <summary>
        /// Wraps a table name in the SQL syntax's left and right delimiters, adding only the ones
        /// missing, so an already delimited name is returned as is. The comparisons take one
        /// character, so each delimiter is expected to be a single character.
        /// </summary>
        public string AjouterDelimTable(string aNomTable)
        {
            int PosSeparateur;
            string _result = aNomTable;
            if (Elrevia.Delphi.Units.System.CompareStr(StrUtils.LeftStr(_result, 1), FSyntaxeSQL.DelimTableG) != 0)
            {
                _result = FSyntaxeSQL.DelimTableG + _result;
            }
            if (Elrevia.Delphi.Units.System.CompareStr(StrUtils.RightStr(_result, 1), FSyntaxeSQL.DelimTableD) != 0)
            {
                _result += FSyntaxeSQL.DelimTableD;
            }
            // On AS400 the name part before the first "/" and the part after it are delimited
            // separately. For example, with " as both delimiters, LIB/TABLE becomes "LIB/TABLE"
            // and then "LIB"/"TABLE".
            if (IsAS400())
            {
                PosSeparateur = Elrevia.Delphi.Units.System.Pos("/", _result);
                if (PosSeparateur != 0)
                {
                    // Pos is 1-based, so index (Pos-1)-1 is the character just before "/". In
                    // "LIB/TABLE" wrapped in quotes, Pos is 5 and that character is B, so a
                    // closing delimiter is inserted after it.
                    if (Elrevia.Delphi.Units.System.CompareStr(_result[(PosSeparateur - 1) - 1].ToString(), FSyntaxeSQL.DelimTableD) != 0)
                    {
                        _result = StrUtils.LeftStr(_result, PosSeparateur - 1) + FSyntaxeSQL.DelimTableD + StrUtils.RightStr(_result, _result.Length - PosSeparateur + 1);
                    }
                    // The position is searched again because the insertion above can shift "/" one
                    // place right; (Pos+1)-1 is then the character just after "/".
                    PosSeparateur = Elrevia.Delphi.Units.System.Pos("/", _result);
                    if (Elrevia.Delphi.Units.System.CompareStr(_result[(PosSeparateur + 1) - 1].ToString(), FSyntaxeSQL.DelimTableG) != 0)
                    {
                        _result = StrUtils.LeftStr(_result, PosSeparateur) + FSyntaxeSQL.DelimTableG + StrUtils.RightStr(_result, _result.Length - PosSeparateur);
                    }
                }
            }
            return _result;
        }
    }
}
