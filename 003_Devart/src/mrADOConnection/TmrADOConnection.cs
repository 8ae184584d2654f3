/*
 * Implements the connection layer on one ADO connection, FADOConnection, to which every query,
 * table and command here is bound. AffecterConnection turns a parameter list into the connection
 * string, and Open, Close and IsConnected guard the connection state. The other methods do schema
 * work through short-lived query and table components: creating tables, comparing a model's index
 * fields with the table's existing indexes, creating missing indexes and the primary key, dropping
 * indexes, keys and tables, listing tables and reading field definitions. The owner is cast to
 * TmrConnexion to choose SQL syntax by database kind, and the nested factory creates instances for
 * the connection metaclass.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using TSystem = Elrevia.Delphi.Units.System;


using mrChamp;
using mrCommun;
using mrCommun.Units;
using mrConnection;
using mrModele;
using mrChampBI;
using mrResourceString.Units;


namespace mrADOConnection
{
    [TUnitName(@"mrADOConnection")]
    public partial class TmrADOConnection : TmrConnection
    {
		/// <summary>
		/// Created only by the constructor that takes an owner; the parameterless constructor
		/// leaves it unset.
		/// </summary>
		private Elrevia.Vcl.TADOConnection FADOConnection;


        protected internal override void InterneCreerTableBD(string aTexteSQL)
        {
            // The query is owned by this component and freed in finally, whether or not the
            // statement succeeds.
            TADOQuery vQuery = new TADOQuery(this);
            try
            {
                vQuery.Connection = FADOConnection;
                // BCD handling is switched off whenever the provider name contains ACTOLEDB; the
                // same check recurs wherever a query or table is built.
                if (IsOleDBACT()) vQuery.EnableBCD = false;
                vQuery.SQL.Text = aTexteSQL;
                vQuery.Prepared = true;
                vQuery.ExecSQL();
            }
            finally
            {
                vQuery.Free();
            }
        }

        protected internal override void InterneCreerIndexBDClePrimaire(TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
        {
            // Works in three passes. First it sorts the model's fields into primary-key columns
            // and index candidates. Next it drops candidates the table already indexes. Last it
            // creates the remaining indexes and, when flagged, the primary key. aIndexList holds
            // index names already in use and grows with every name generated here.
            int vIndex = 0;
            int vIndex2 = 0;
            TADOTable vQuery = new TADOTable(this);
            TmrADOQuery vQuerySQL;
            TStrings vChampList = new TStringList();
            TmrChampBIList vListeNouveauIndex;

            vQuery.Connection = FADOConnection;
            vQuery.TableName = aModele.NomTableSQL(true);
            if (IsOleDBACT()) vQuery.EnableBCD = false;

            vQuerySQL = (TmrADOQuery)CreerQuery();
            vListeNouveauIndex = new TmrChampBIList();
            try
            {
                #region CLé primaire
                // Group and hidden fields are skipped. A field marked both primary key and index
                // goes only to the key list, so no separate index is created for it.
                for (vIndex = 0; vIndex <= aModele.mrChampBIList.Count - 1; vIndex++)
                {
                    if (!aModele.mrChampBIList[vIndex].IsGroupe && aModele.mrChampBIList[vIndex].IsVisible)
                    {
                        if (aModele.mrChampBIList[vIndex].IsClePrimaire)
                            vChampList.Add(aModele.mrChampBIList[vIndex].NomSQL);
                        else if (aModele.mrChampBIList[vIndex].IsIndex)
                        {
                            vListeNouveauIndex.Add(aModele.mrChampBIList[vIndex]);
                        }
                    }
                }
                #endregion CLé primaire

                #region Nettoyage des index
                try
                {
                    // Loads the table's current index definitions from the database; the
                    // comparison below depends on them.
                    vQuery.IndexDefs.Update();
                    // Only an existing index whose field list equals a pending field's NomSQL,
                    // ignoring case, counts as already present. That field is then not recreated.
                    for (vIndex = 0; vIndex <= vQuery.IndexDefs.Count - 1; vIndex++)
                    {
                        // Walks backwards so that Delete does not shift entries not yet visited.
                        // The break keeps each existing index from matching more than one pending
                        // field. A matched field keeps its own index name if it has one, otherwise
                        // it takes the existing index's name.
                        for (vIndex2 = vListeNouveauIndex.Count - 1; vIndex2 >= 0; vIndex2--)
                        {
                            if (SysUtils.SameText(vListeNouveauIndex[vIndex2].NomSQL, vQuery.IndexDefs[vIndex].Fields))
                            {
                                if (TSystem.UStrCmp(vListeNouveauIndex[vIndex2].NomIndex, "") == 0)
                                    vListeNouveauIndex[vIndex2].NomIndex = vQuery.IndexDefs[vIndex].Name;
                                vListeNouveauIndex.Delete(vIndex2);
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception E)
                {
                    // A failure while reading indexes is only shown, not rethrown; every collected
                    // candidate then goes on to the creation loop.
                    System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                    mrCommun.Units.mrCommun.mrShowMessageTest((("Erreur lors de la récupération des indexes" + "\r\n") + vException.Message));
                }
                #endregion Nettoyage des index

                // Opened here because the index statements run through vQuerySQL on the shared
                // connection.
                if (!IsConnected()) Open();
                for (vIndex = 0; vIndex <= vListeNouveauIndex.Count - 1; vIndex++)
                {
                    //--Création du nom de l'index s'il n'est pas correct
                    if (TSystem.UStrCmp(vListeNouveauIndex[vIndex].NomIndex, "") == 0)
                    {
                        // The generated name is added to aIndexList at once, so later name
                        // generation sees it as taken.
                        vListeNouveauIndex[vIndex].NomIndex = TmrChampBI.ClassNouveauNomIndex(TmrChampBI.ChampBIFactoryBase.champBIFactoryBase, aModele.GetNomTableSQLPourIndex(), aIndexList);
                        aIndexList.Add(vListeNouveauIndex[vIndex].NomIndex);
                    }

                    //--Création de l'index
                    if (aMajLabelIndex != null)
                        aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[] {
                                   vListeNouveauIndex[vIndex].NomSQL}));
                    mrCommun.Units.mrCommun.mrShowMessageTest((((("CREATE INDEX " + vListeNouveauIndex[vIndex].NomIndex) + " ON ") + aModele.NomTableSQL(true)) + " (") + vListeNouveauIndex[vIndex].NomSQL + ")");
                    // Example: table CLIENT and field CODE with index name IDX1 give CREATE INDEX
                    // IDX1 ON CLIENT (CODE). A failure is not caught here; it leaves the method
                    // after the finally frees its objects.
                    vQuerySQL.SetSQL((((("CREATE INDEX " + vListeNouveauIndex[vIndex].NomIndex) + " ON ") + aModele.NomTableSQL(true)) + " (") + vListeNouveauIndex[vIndex].NomSQL + ")");
                    vQuerySQL.ADOQuery.ExecSQL();
                }

                // The key is rebuilt only when the model flags it as modified and at least one
                // visible key field was collected.
                if ((aModele != null) && aModele.IsClePrimaireModified && vChampList.Count > 0)
                {
                    //--Création de la clé primaire
                    string vChampListStr = "";
                    // Names are joined with a comma and a space: ID and SITE give ID, SITE, and
                    // then ALTER TABLE T ADD  PRIMARY KEY(ID, SITE).
                    for (vIndex = 0; vIndex <= vChampList.Count - 1; vIndex++)
                    {
                        if (vIndex != 0)
                            vChampListStr = vChampListStr + ", ";
                        vChampListStr = vChampListStr + vChampList.get_Strings(vIndex);
                    }

                    #region Création de la clé primaire
                    if (TSystem.UStrCmp(vChampListStr, "") != 0)
                    {
                        try
                        {
                            if (aMajLabelIndex != null)
                                aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[] {
                                           vChampListStr}));
                            vQuerySQL.SetSQL(((("ALTER TABLE " + aModele.NomTableSQL(true)) + " ADD  PRIMARY KEY(") + vChampListStr) + ")");
                            vQuerySQL.ADOQuery.ExecSQL();
                        }
                        catch (System.Exception E)
                        {
                            System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                            mrCommun.Units.mrCommun.mrShowMessageTest(("Une clé primaire existe déjà ou a la valeur 'null'" + "\r\n" + vException.Message));
                            // The error is shown and rethrown as ExceptionDetail, so
                            // IsClePrimaireModified stays set.
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, vException.Message);
                        }
                    }
                    #endregion Création de la clé primaire

                    // Cleared only after the key statement succeeds.
                    aModele.IsClePrimaireModified = false;
                }
            }
            finally
            {
                vQuery.Free();
                vQuerySQL.Liberer();
                vChampList.Free();
                vListeNouveauIndex.Free();
            }
        }

        protected internal bool IsOleDBACT()
        {
            bool Result = false;
            // Pos is one-based and returns 0 when the text is absent, so ACTOLEDB anywhere in the
            // provider, even at position 1, counts.
            Result = TSystem.Pos("ACTOLEDB", FADOConnection.get_Provider()) > 0;

            return Result;
        }

        public TmrADOConnection() : base()
        {
        }

        public TmrADOConnection(System.ComponentModel.Component aOwner) : base(aOwner)
        {
            // If creating the ADO connection throws, a message built from rs_InstallerMDAC and the
            // error text is shown instead of the error propagating, and FADOConnection stays
            // unset.
            try
            {
                FADOConnection = new Elrevia.Vcl.TADOConnection(this);
            }
            catch (System.Exception E)
            {
                System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_InstallerMDAC, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0, vException.Message, "");
            }
        }

        public override void Liberer()
        {
            // The wrapped connection is freed before the base class releases its own state.
            FADOConnection.Free();
            base.Liberer();
        }

        /// <summary>
        /// Empty; SupprimerIndexBD and RemplirChampList attach it as the BeforeOpen handler of
        /// their tables when the owner is SQL Server.
        /// </summary>
        public override void SQLTableBeforeOpen(TDataSet aDataSet)
        {
        }

        public override bool IsConnected()
        {
            bool Result = false;
            Result = FADOConnection.Connected;

            return Result;
        }

        public override bool IsRallaNia_SQLServeur()
        {
            bool Result = false;
            TADOQuery vQuery = new TADOQuery(this);
            vQuery.Connection = FADOConnection;
            try
            {
                // Opens the connection if needed. The finally closes it in every case, including
                // when it was already open on entry.
                if (!FADOConnection.Connected) FADOConnection.Open();
                try
                {
                    // Any error in this probe, such as a missing table, is swallowed and leaves
                    // Result false; a positive first field value makes it true.
                    vQuery.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND" + 
                      "  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
                    vQuery.Open();
                    vQuery.First();
                    Result = (vQuery.Fields[0].AsFloat > 0);
                }
                catch (System.Exception)
                {
                }
                // The second probe runs only when the first did not give true; it needs Id_Enum to
                // read back as 101.
                if (!Result)
                {
                    try
                    {
                        vQuery.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
                        vQuery.Open();
                        vQuery.First();
                        Result = (vQuery.Fields[0].AsInteger == 101);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            finally
            {
                vQuery.Close();
                vQuery.Free();
                FADOConnection.Close();
            }

            return Result;
        }

        public override bool IsRallaNia_MySQL()
        {
            bool Result = false;
            TADOQuery vQuery = new TADOQuery(this);
            vQuery.Connection = FADOConnection;
            try
            {
                if (!FADOConnection.Connected) FADOConnection.Open();
                try
                {
                    vQuery.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
                    vQuery.Open();
                    vQuery.First();
                    // True only when the code read for SCM_ID 29 equals SOF_TET exactly; any error
                    // leaves the result false.
                    Result = TSystem.UStrCmp(vQuery.Fields[0].AsString, "SOF_TET") == 0;
                }
                catch (System.Exception)
                {
                }
            }
            finally
            {
                // As in IsRallaNia_SQLServeur, the connection is closed here even if it was open
                // before the call.
                vQuery.Close();
                vQuery.Free();
                FADOConnection.Close();
            }

            return Result;
        }

        public override void RafraichirNomTableListClassique(TStringList aListe)
        {
            TDataSet vQuery = null;
            TmrQuery vQueryMySQL;
            TStringList vList = new TStringList();
            try
            {
                // false leaves system tables out of the names added to aListe.
                FADOConnection.GetTableNames(aListe, false);

                #region Oracle, recherche de toutes les tables du catalogue
                // The catalog query runs only when the owner is Oracle and asks for every table.
                // Each row adds OWNER.TABLE_NAME, so owner HR and table EMP give HR.EMP.
                if ((((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle()) && (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracleToutRecuperer))
                {
                    vQueryMySQL = CreerQuery();
                    vQueryMySQL.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
                    vQuery = vQueryMySQL.DataSet();

                    try
                    {
                        vQuery.Open();
                        vQuery.First();
                        while (!vQuery.Eof)
                        {
                            aListe.Add(vQuery.Fields[0].AsString + "." + vQuery.Fields[1].AsString);
                            vQuery.Next();
                        }
                    }
                    catch (System.Exception)
                    {
                    }

                    // Read errors are ignored, so rows added before a failure stay in aListe.
                    vQuery.Close();
                    //-- Libération de vQuery
                    vQueryMySQL.Free();
                }
                #endregion Oracle, recherche de toutes les tables du catalogue
            }
            finally
            {
                vList.Free();
            }
        }

        public override void Open()
        {
            // Open and Close check the state first, so a repeated call does nothing.
            if (!IsConnected()) FADOConnection.Open();
        }

        public override void Close()
        {
            if (IsConnected()) FADOConnection.Close();
        }

        public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
        {
            TStringList vList = new TStringList();
            vList.Delimiter = ';';
            // The ODBC(ADO) layer forces the MSDASQL.1 provider and ignores any Provider
            // parameter; other layers use the Provider parameter only when it is non-empty.
            if (TSystem.UStrCmp(aCoucheDBExpress, "ODBC(ADO)") == 0)      // ODBC
            {
                vList.Add("Provider=MSDASQL.1");
            }
            else
            {
                if (TSystem.UStrCmp(aParametre.get_Values("Provider"), "") != 0)
                {
                    vList.Add("Provider=" + aParametre.get_Values("Provider"));
                }
            }
            // Server, Database (written as Data Source) and Location are added only when
            // non-empty; User ID and Password are always added, even when empty.
            if (TSystem.UStrCmp(aParametre.get_Values("Server"), "") != 0) vList.Add("Server=" + aParametre.get_Values("Server"));
            if (TSystem.UStrCmp(aParametre.get_Values("Database"), "") != 0) vList.Add("Data Source=" + aParametre.get_Values("Database"));
            if (TSystem.UStrCmp(aParametre.get_Values("Location"), "") != 0) vList.Add("Location=" + aParametre.get_Values("Location"));
            vList.Add("User ID=" + aParametre.get_Values("User_Name"));
            vList.Add("Password=" + aParametre.get_Values("Password"));
            vList.Add("Persist Security Info=True");   //--Donne dans le "ConnectionString" les paramètres du Login
            // The provider is read from the list being built, not from the connection string
            // still in place.
            if (!(TSystem.Pos("ACTOLEDB", vList.get_Values("Provider")) > 0)) vList.Add("Mode=ReadWrite");

            // The connection is closed and the login prompt switched off before the new string is
            // set, so the next Open connects with these parameters and shows no dialog.
            FADOConnection.Close();
            FADOConnection.LoginPrompt = false;
            // DelimitedText wraps items that contain spaces, such as User ID=sa, in double quotes,
            // and every double quote is removed here. Example: provider SQLOLEDB, server srv,
            // database base, user sa and an empty password give Provider=SQLOLEDB;Server=srv;Data
            // Source=base;User ID=sa;Password=;Persist Security Info=True;Mode=ReadWrite.
            FADOConnection.ConnectionString = SysUtils.StringReplace(vList.DelimitedText, "\"", "", TReplaceFlags.rfReplaceAll);

            vList.Free();
        }

        public override bool SupprimerTableBD(string aNomTableBD)
        {
            TADOQuery vQuery = new TADOQuery(this);
            vQuery.Connection = FADOConnection;
            if (IsOleDBACT()) vQuery.EnableBCD = false;

            bool Result;
            try
            {
                Result = true;
                // The owner's ParametreDropTable text is appended after the table name and a
                // space.
                vQuery.SQL.Text = (("DROP TABLE " + aNomTableBD) + " ") + ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;

                vQuery.Prepared = true;
                vQuery.ExecSQL();
            }
            catch (System.Exception E)
            {
                System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                mrCommun.Units.mrCommun.mrShowMessageTest(vException.Message);
                // A failure is shown and reported as false instead of being thrown.
                Result = false;
            }
            return Result;
        }

        public override void SupprimerIndexBD(string aNomTableBD, TmrModele aModele, bool aIsToutSupprimer)
        {
            int vIndex = 0;
            int vIndex2 = 0;
            TADOTable vQuery;
            TStrings vListeIndex = new TStringList();

            vQuery = new TADOTable(this);
            vQuery.Connection = FADOConnection;
            vQuery.TableName = aNomTableBD;
            if (IsOleDBACT()) vQuery.EnableBCD = false;
            if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsSQLServer())
                vQuery.set_BeforeOpen(SQLTableBeforeOpen);

            try
            {
                TADOQuery vQuerySQL = new TADOQuery(this);
                vQuerySQL.Connection = FADOConnection;
                // Starts from every index name on the table; names removed below are kept, and all
                // the others are dropped.
                vQuery.GetIndexNames(vListeIndex);

                #region Supprimer les index non-utilisés
                if (!aIsToutSupprimer)
                {
                    for (vIndex = 0; vIndex <= vQuery.IndexDefs.Count - 1; vIndex++)
                    {
                        for (vIndex2 = 0; vIndex2 <= aModele.mrChampBIList.Count - 1; vIndex2++)
                        {
                            // An index survives only if its field list matches an index field of
                            // the model and its name equals that field's NomIndex, ignoring case.
                            // The break fires on the field match alone, so an index on the right
                            // field under another name stays in the drop list.
                            if ((SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[vIndex2].NomSQL), SysUtils.LowerCase(vQuery.IndexDefs[vIndex].Fields))) &&
                              (aModele.mrChampBIList[vIndex2].IsIndex))
                            {
                                if ((TSystem.UStrCmp(aModele.mrChampBIList[vIndex2].NomIndex, "") != 0) &&
                                  (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[vIndex2].NomIndex), SysUtils.LowerCase(vQuery.IndexDefs[vIndex].Name))))
                                {
                                    vListeIndex.Delete(vListeIndex.IndexOf(vQuery.IndexDefs[vIndex].Name));
                                }
                                break;
                            }
                        }
                    }
                }
                #endregion Supprimer les index non-utilisés

                //--Fermer la transaction pour supprimer les index de clé primaire
                if (vQuery.Connection.InTransaction) vQuery.Connection.RollbackTrans();

                // Each index is dropped in its own try, so a failure is shown and the loop goes
                // on. Syntax by owner: MySQL uses ALTER TABLE T DROP INDEX I, Oracle and AS400 use
                // DROP INDEX I, and the others use DROP INDEX T.I.
                for (vIndex = 0; vIndex <= vListeIndex.Count - 1; vIndex++)
                {
                    try
                    {
                        #region Mise en forme de la requête pour certaines base de données
                        if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsMySQL())
                            vQuerySQL.SQL.Text = (("ALTER TABLE " + aNomTableBD) + " DROP INDEX ") + vListeIndex.get_Strings(vIndex);
                        else if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle() || ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsAS400())
                            vQuerySQL.SQL.Text = "DROP INDEX " + vListeIndex.get_Strings(vIndex);
                        else
                            vQuerySQL.SQL.Text = ((("DROP INDEX " + aNomTableBD) + ".") + vListeIndex.get_Strings(vIndex));
                        #endregion Mise en forme de la requête pour certaines base de données

                        vQuerySQL.Prepared = true;
                        vQuerySQL.ExecSQL();
                    }
                    catch (System.Exception E)
                    {
                        System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                        mrCommun.Units.mrCommun.mrShowMessageTest(("Pb de suppression d'un index" + "\r\n") + vException.Message);
                    }
                }

                // The key is dropped when flagged, but IsClePrimaireModified is not cleared here,
                // so a later InterneCreerIndexBDClePrimaire still sees it and recreates the key.
                if ((aModele != null) && aModele.IsClePrimaireModified)
                {
                    try
                    {
                        vQuerySQL.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT PRIMARY KEY";
                        vQuerySQL.Prepared = true;
                        vQuerySQL.ExecSQL();
                    }
                    catch (System.Exception E)
                    {
                        System.Exception vException = (E is System.Exception) ? E as System.Exception : null;
                        mrCommun.Units.mrCommun.mrShowMessageTest(("Pb de suppression d'une clé primaire" + "\r\n") + vException.Message);
                    }
                }

                vQuerySQL.Free();
            }
            finally
            {
                vQuery.Free();
                vListeIndex.Free();
            }
        }

        public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, TmrChampList aChampList)
        {
            TADOTable vQuery = new TADOTable(this);
            try
            {
                vQuery.Connection = FADOConnection;
                vQuery.TableName = aNomTable;
                if (IsOleDBACT()) vQuery.EnableBCD = false;
                if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsSQLServer())
                    vQuery.set_BeforeOpen(SQLTableBeforeOpen);

                // The connection is opened whether or not it already is, and it stays open; only
                // the table is closed in finally.
                FADOConnection.Open();
                vQuery.Open();
                // Each field definition becomes a TmrChamp with its name, a type mapped by
                // AffecterTypeChamp, and its size.
                for (int vIndex = 0; vIndex <= vQuery.FieldCount - 1; vIndex++)
                {
                    aChampList.Add(new TmrChamp(aOwner, aChampList, vQuery.FieldDefs[vIndex].Name,
                      mrCommun.Units.mrCommun.AffecterTypeChamp(vQuery.FieldDefs[vIndex].DataType), vQuery.FieldDefs[vIndex].Size));
                }
            }
            finally
            {
                if (vQuery.Active) vQuery.Close();
                vQuery.Free();
            }
        }

        /// <summary>
        /// Empty: no auto-commit setting is applied on this connection.
        /// </summary>
        public override void AffecterAutoCommit(bool aIsAutoCommit)
        {
        }

        public override TmrQuery CreerQuery()
        {
            TmrQuery Result = default(TmrQuery);
            // The caller owns the returned query and must release it, as
            // InterneCreerIndexBDClePrimaire does with Liberer and RafraichirNomTableListClassique
            // with Free.
            Result = new TmrADOQuery(this);
            ((TmrADOQuery)Result).ADOQuery.Connection = FADOConnection;

            return Result;
        }

        [System.ComponentModel.Browsable(true)]
        public Elrevia.Vcl.TADOConnection ADOConnection
        {
            get
            {
                Elrevia.Vcl.TADOConnection Result = default(Elrevia.Vcl.TADOConnection);
                Result = FADOConnection;

                return Result;
            }
        }

        static TmrADOConnection()
        {
            // Runs the unit's class constructor before any connection is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrADOConnection.Units.mrADOConnection).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class ADOConnectionFactory : mrConnection.TmrConnection.TmrConnectionMetaclass
        {
            public static ADOConnectionFactory Instance;

            public ADOConnectionFactory() : base()
            {
                FInstanceTypeHandle = typeof(TmrADOConnection).TypeHandle;
                FClassParent = mrConnection.TmrConnection.TmrConnectionMetaclass.connectionMetaclass;
            }
            static ADOConnectionFactory()
            {
                // The shared Instance is built here, and TmrADOConnection's static constructor is
                // forced first.
                Instance = new TmrADOConnection.ADOConnectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrADOConnection).TypeHandle);
            }

            public override object NewInstance(System.ComponentModel.Component aOwner)
            {
                object Result = default(object);
                Result = new TmrADOConnection(aOwner);

                return Result;
            }
            public override object NewInstance()
            {
                object Result = default(object);
                // This form goes through the parameterless constructor, which does not create the
                // ADO connection.
                Result = new TmrADOConnection();

                return Result;
            }
        }
    }
}
