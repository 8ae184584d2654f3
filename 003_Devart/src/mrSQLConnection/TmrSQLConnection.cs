/*
 * Wraps one TSQLConnection as a TmrConnection, so the rest of the program can open, close, query
 * and change a database through a single type. The Component constructor creates the inner
 * connection. AffecterConnection fills in its driver and parameters. Open, Close and IsConnected
 * all test its Connected flag. Schema work runs through short-lived TSQLQuery, TSQLTable or
 * TmrSQLQuery objects bound to that same connection and released in finally blocks: creating
 * tables, indexes and primary keys, dropping tables and indexes, listing tables and reading field
 * definitions. The nested ConnectionFactory builds instances for code that creates connections
 * through the metaclass.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChamp;
using mrChampBI;
using mrCommun;
using mrCommun.Units;
using mrConnection;
using mrConnexion;
using mrModele;
using mrResourceString.Units;
using mrSQLConnection.Units;
using mrTable;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrSQLConnection
{
    [TUnitName("mrSQLConnection")]
    public partial class TmrSQLConnection : TmrConnection
    {
        /// <summary>
        /// The one connection that every query and table made by this class is bound to. The
        /// Component constructor creates it, and Liberer frees it. The parameterless constructor
        /// leaves it null, so every member that touches it expects an instance built through the
        /// Component overload.
        /// </summary>
        private TSQLConnection FSQLConnection;

        // Methods
        protected internal override void InterneCreerTableBD(string aTexteSQL)
        {
            // Runs the caller's DDL text unchanged through a throwaway query on the shared
            // connection. Any database error propagates to the caller once the finally block has
            // freed the query.
            TSQLQuery query = new TSQLQuery(this);
            query.SQLConnection = this.FSQLConnection;
            try
            {
                query.SQL.Text = aTexteSQL;
                query.Prepared = true;
                query.ExecSQL(false);
            }
            finally
            {
                query.Free();
            }
        }

        /// <summary>
        /// Creates the missing secondary indexes and, when the model says so, the primary key.
        /// Fields are first split into a list of key column names and a work list of index fields.
        /// Indexes already in the database are then removed from the work list, and each one lends
        /// its name to a field that has none. CREATE INDEX runs only for the fields still left in
        /// the work list.
        /// </summary>
        protected internal override void InterneCreerIndexBDClePrimaire(TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
        {
            string str;
            // The table component is only read in the non-SQL Server branch, where it supplies
            // IndexDefs, but it is created and freed on every path.
            TSQLTable table = new TSQLTable(this);
            table.SQLConnection = this.FSQLConnection;
            table.TableName = aModele.NomTableSQL(true);
            // strings collects the primary key column names in model order. strings2 only receives
            // the output of GetFieldNames.
            TStrings strings = new TStringList();
            TStrings strings2 = new TStringList();
            TmrSQLQuery query = (TmrSQLQuery) this.CreerQuery();
            // The work list of index fields that still need a CREATE INDEX; entries are deleted as
            // matching database indexes are found.
            TmrChampBIList list = new TmrChampBIList();
            try
            {
                string str2;
                int num3;
                int index = 0;
                int num2 = aModele.mrChampBIList.Count - 1;
                for (index = index; index <= num2; index++)
                {
                    // Group fields and hidden fields are ignored. Because of the else-if, a field
                    // flagged both as primary key and as index only joins the key list.
                    if (!aModele.mrChampBIList[index].IsGroupe && aModele.mrChampBIList[index].IsVisible)
                    {
                        if (aModele.mrChampBIList[index].IsClePrimaire)
                        {
                            strings.Add(aModele.mrChampBIList[index].NomSQL);
                        }
                        else if (aModele.mrChampBIList[index].IsIndex)
                        {
                            list.Add(aModele.mrChampBIList[index]);
                        }
                    }
                }
                // The owner must be a TmrConnexion, or this cast throws; the server type decides
                // where existing index metadata is read from.
                if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsSQLServer())
                {
                    // Catalog query that returns one row per indexed column of the table or view:
                    // index name, column name and primary key flag. Single quotes in the table
                    // name are doubled so the string literal stays closed.
                    str2 = "SELECT IDX.name, COL.name, IDX.is_primary_key FROM sys.index_columns IDXC INNER JOIN sys.objects OBJ ON IDXC.object_id = OBJ.object_id INNER JOIN sys.schemas SCH ON SCH.schema_id = OBJ.schema_id";
                    str2 += " INNER JOIN sys.indexes IDX ON (IDXC.object_id = IDX.object_id AND IDXC.index_id = IDX.index_id) INNER JOIN sys.columns COL";
                    str2 = str2 + " ON (IDXC.column_id = COL.column_id AND OBJ.object_id = COL.object_id) WHERE (OBJ.name = '" + aModele.NomTableSQL(true).Replace("'", "''") + "') AND (OBJ.type = 'U' OR OBJ.type = 'V')";
                    query.SetSQL(str2);
                    try
                    {
                        query.DataSet().Open();
                        query.DataSet().First();
                        while (!query.DataSet().Eof)
                        {
                            // Primary key rows are skipped, so only secondary index columns are
                            // matched against the work list.
                            if (!query.DataSet().Fields[2].AsBoolean)
                            {
                                // The scan runs from the end of the work list, and it breaks right
                                // after Delete, so each database row removes at most one entry.
                                // Example: list [A, B, C] and a row whose column is "b" matches B
                                // at index 1 through the case-insensitive SameText. B is removed
                                // and [A, C] remain.
                                num3 = list.Count - 1;
                                if (num3 >= 0)
                                {
                                    do
                                    {
                                        if (SysUtils.SameText(list[num3].NomSQL, query.DataSet().Fields[1].AsString))
                                        {
                                            // A name already set in the model wins. The database
                                            // index name only fills an empty NomIndex, before the
                                            // field leaves the work list.
                                            if (string.IsNullOrEmpty(list[num3].NomIndex))
                                            {
                                                list[num3].NomIndex = query.DataSet().Fields[0].AsString;
                                            }
                                            list.Delete(num3);
                                            break;
                                        }
                                        num3--;
                                    }
                                    while (num3 != -1);
                                }
                            }
                            query.DataSet().Next();
                        }
                    }
                    finally
                    {
                        // The dataset is closed in finally, so a failure while reading still
                        // leaves the query reusable for the CREATE INDEX statements below.
                        query.DataSet().Close();
                    }
                }
                else
                {
                    try
                    {
                        // On other servers the index metadata comes from the table's IndexDefs,
                        // which Update reloads from the connection.
                        table.GetFieldNames(strings2);
                        table.IndexDefs.Update();
                        int num = 0;
                        int num4 = table.IndexDefs.Count - 1;
                        for (num3 = num; num3 <= num4; num3++)
                        {
                            int newValue = list.Count - 1;
                            if (newValue >= 0)
                            {
                                do
                                {
                                    // Fields is compared whole with one column name, so only an
                                    // index whose field string is exactly that column, ignoring
                                    // case, matches.
                                    if (SysUtils.SameText(list[newValue].NomSQL, table.IndexDefs[num3].Fields))
                                    {
                                        if (string.IsNullOrEmpty(list[newValue].NomIndex))
                                        {
                                            list[newValue].NomIndex = table.IndexDefs[num3].Name;
                                        }
                                        list.Delete(newValue);
                                        break;
                                    }
                                    newValue--;
                                }
                                while (newValue != -1);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure here is only shown. The work list keeps every entry, so an
                        // index is then attempted for every index field.
                        mrCommun.Units.mrCommun.mrShowMessageTest("Création des indexes : Erreur lors de la récupération des indexes\r\n" + exception.Message);
                    }
                }
                // CREATE INDEX needs an open connection; Open itself does nothing if one is
                // already open.
                if (!this.IsConnected())
                {
                    this.Open();
                }
                for (index = 0; index <= list.Count - 1; index++)
                {
                    // Only fields with no index name get a new one from ClassNouveauNomIndex,
                    // built from the table name and aIndexList. The new name is then appended to
                    // aIndexList, so the next name is generated with it in the list.
                    if (string.IsNullOrEmpty(list[index].NomIndex))
                    {
                        list[index].NomIndex = TmrChampBI.ClassNouveauNomIndex(TmrChampBI.ChampBIFactoryBase.SharedInstance, aModele.GetNomTableSQLPourIndex(), aIndexList);
                        aIndexList.Add(list[index].NomIndex);
                    }
                    if (aMajLabelIndex != null)
                    {
                        // Optional progress callback with the formatted column name; it is skipped
                        // when null.
                        aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[] { list[index].NomSQL }));
                    }
                    // Each CREATE INDEX has its own try block, so one failure is shown and the
                    // loop goes on with the next field.
                    try
                    {
                        query.SetSQL("CREATE INDEX " + list[index].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + list[index].NomSQL + ")");
                        query.SQLQuery.ExecSQL(false);
                    }
                    catch (Exception exception3)
                    {
                        mrCommun.Units.mrCommun.mrShowMessageTest("Erreur à la création de l'index\r\n" + exception3.Message);
                    }
                }
                str = "";
                // The primary key is only built when the model flags it as modified and at least
                // one key column was found; a null model fails the ?. test.
                if (aModele?.IsClePrimaireModified == true && strings.Count > 0)
                {
                    // Joins the key columns with ", ". Example: strings ["ID", "CODE"] gives num5
                    // = 1, raised to 2. Pass 0 appends "ID" and pass 1 appends ", CODE", giving
                    // "ID, CODE", and the loop stops when num6 reaches 2.
                    index = 0;
                    int num5 = strings.Count - 1;
                    int num6 = index;
                    if (num5 >= num6)
                    {
                        num5++;
                        do
                        {
                            if (num6 != 0)
                            {
                                str = str + ", ";
                            }
                            str = str + strings.get_Strings(num6);
                            num6++;
                        }
                        while (num6 != num5);
                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (aMajLabelIndex != null)
                        {
                            aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[] { str }));
                        }
                        query.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY(" + str + ")");
                        // On failure the message is shown and then rethrown as ExceptionDetail.
                        // Text containing "Multiple primary key" maps to rs_ValeurNonUnique, and
                        // anything else maps to rs_ProblemeCreationClePrimaire.
                        try
                        {
                            query.SQLQuery.ExecSQL(false);
                        }
                        catch (Exception exception5)
                        {
                            mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + exception5.Message);
                            if (Elrevia.Delphi.Units.System.Pos("Multiple primary key", exception5.Message) != 0)
                            {
                                throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ValeurNonUnique, exception5.Message);
                            }
                            throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, exception5.Message);
                        }
                    }
                    // Reached only when no exception was thrown, so a failed ALTER leaves the flag
                    // set. SupprimerIndexBD does not clear it, so this method is where it gets
                    // reset.
                    aModele.IsClePrimaireModified = false;
                }
            }
            finally
            {
                // The cleanup runs whether or not an exception escaped; the query wrapper goes
                // through Liberer, not Free.
                table.Close();
                table.Free();
                query.Liberer();
                strings2.Free();
                list.Free();
            }
        }

        /// <summary>
        /// The inner connection is owned by this component. TableScope covers synonyms, tables and
        /// views, so a plain GetTableNames call returns all three. AfterConnect is wired to
        /// AfterConnection, which does nothing.
        /// </summary>
        public TmrSQLConnection(Component aOwner) : base(aOwner)
        {
            this.FSQLConnection = new TSQLConnection(this);
            this.FSQLConnection.TableScope = TTableScopes.tsSynonym | TTableScopes.tsTable | TTableScopes.tsView;
            this.FSQLConnection.set_AfterConnect(new TNotifyEvent(this.AfterConnection));
        }

        /// <summary>
        /// Leaves FSQLConnection null; the factory's parameterless NewInstance goes through this
        /// path.
        /// </summary>
        public TmrSQLConnection()
        {
        }

        static TmrSQLConnection()
        {
            // Forces the unit class mrSQLConnection.Units.mrSQLConnection to run its static
            // constructor before this class is first used.
            RuntimeHelpers.RunClassConstructor(typeof(mrSQLConnection.Units.mrSQLConnection).TypeHandle);
        }

        public override void Liberer()
        {
            // The inner connection is freed before the base class releases the rest of the
            // component.
            this.FSQLConnection.Free();
            base.Liberer();
        }

        /// <summary>
        /// Empty hook. RemplirChampList attaches it as the BeforeOpen handler of its table on SQL
        /// Server only.
        /// </summary>
        public override void SQLTableBeforeOpen(TDataSet aDataSet)
        {
        }

        // Properties
        [Browsable(true)]
        public TSQLConnection SQLConnection
        {
            get
            {
                // Gives callers direct access to the shared connection, for example to read its
                // settings.
                TSQLConnection result = this.FSQLConnection;
                return result;
            }
        }

        // Methods
        public override bool IsConnected()
        {
            // Connection state is read from the inner component on every call, never cached.
            bool result = this.FSQLConnection.Connected;
            return result;
        }

        /// <summary>
        /// Probes the database for known rows and returns true when either probe query matches. If
        /// the connection cannot be opened, false is returned, and the finally block still runs.
        /// Errors from the queries are swallowed, so a missing table just counts as no match. The
        /// finally block always closes the connection, even if it was open before the call.
        /// </summary>
        public override bool IsRallaNia_SQLServeur()
        {
            TSQLQuery query;
            bool flag = false;
            query = new TSQLQuery(this);
            query.SQLConnection = this.FSQLConnection;
            try
            {
                if (!this.FSQLConnection.Connected)
                {
                    try
                    {
                        this.FSQLConnection.Open();
                    }
                    catch (Exception)
                    {
                        return flag;
                    }
                }
                try
                {
                    query.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
                    query.Open();
                    query.First();
                    // The first probe counts as a match when the first column of the first row is
                    // greater than zero.
                    flag = query.Fields[0].AsFloat > 0f;
                }
                catch (Exception)
                {
                }
                // The second probe runs only when the first one did not match or failed.
                if (!flag)
                {
                    try
                    {
                        query.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
                        query.Open();
                        query.First();
                        flag = query.Fields[0].AsInteger == 0x65;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                query.Close();
                query.Free();
                this.FSQLConnection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Same pattern as IsRallaNia_SQLServeur, with a single probe. The result is true only when
        /// the code read back equals "SOF_TET" exactly, case included, and the connection is always
        /// closed afterwards.
        /// </summary>
        public override bool IsRallaNia_MySQL()
        {
            TSQLQuery query;
            bool flag = false;
            query = new TSQLQuery(this);
            query.SQLConnection = this.FSQLConnection;
            try
            {
                if (!this.FSQLConnection.Connected)
                {
                    try
                    {
                        this.FSQLConnection.Open();
                    }
                    catch (Exception)
                    {
                        return flag;
                    }
                }
                try
                {
                    query.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
                    query.Open();
                    query.First();
                    flag = query.Fields[0].AsString == "SOF_TET";
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                query.Close();
                query.Free();
                this.FSQLConnection.Close();
            }
            return flag;
        }

        /// <summary>
        /// Fills aListe with plain tables first, then appends synonyms and views, read separately
        /// by switching TableScope. The scope is left as synonyms plus views afterwards, so later
        /// GetTableNames calls on this connection see that scope.
        /// </summary>
        public override void RafraichirNomTableListClassique(TStringList aListe)
        {
            TDataSet set;
            TStringList list = new TStringList();
            try
            {
                this.FSQLConnection.TableScope = TTableScopes.tsTable;
                this.FSQLConnection.GetTableNames(aListe, false);
                this.FSQLConnection.TableScope = TTableScopes.tsSynonym | TTableScopes.tsView;
                this.FSQLConnection.GetTableNames(list, false);
                int newValue = 0;
                int index = list.Count - 1;
                for (newValue = newValue; newValue <= index; newValue++)
                {
                    aListe.Add(list.get_Strings(newValue));
                }
                // Only for Oracle with IsOracleToutRecuperer set: every row of ALL_TABLES is added
                // as OWNER.TABLE_NAME. A read error is swallowed, keeping the names gathered so
                // far.
                if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsOracle() && ((TmrConnexion) TComponentHelper.get_Owner(this)).IsOracleToutRecuperer)
                {
                    TmrQuery query = this.CreerQuery();
                    query.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
                    set = query.DataSet();
                    try
                    {
                        set.Open();
                        set.First();
                        while (!set.Eof)
                        {
                            aListe.Add(set.Fields[0].AsString + "." + set.Fields[1].AsString);
                            set.Next();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Runs after the try because the catch swallows every exception, so the
                    // dataset is always closed and the query freed.
                    set.Close();
                    query.Free();
                }
            }
            finally
            {
                list.Free();
            }
        }

        public override void Open()
        {
            // Opening only when disconnected makes repeated calls harmless.
            if (!this.IsConnected())
            {
                this.FSQLConnection.Open();
            }
        }

        public override void Close()
        {
            // Closing only when connected mirrors Open.
            if (this.IsConnected())
            {
                this.FSQLConnection.Close();
            }
        }

        public void AfterConnection(object Sender)
        {
        }

        /// <summary>
        /// Configures the inner connection from a parameter list. The connection is closed first
        /// because the driver and parameters are about to change, and the login prompt is turned
        /// off. All parameters are copied through CommaText, then FetchAll and EnableBCD are forced
        /// to False. On MySQL a Connection Timeout of 2400 is added. The driver files come straight
        /// from aParametre's LibraryName, VendorLib and GetDriverFunc values.
        /// </summary>
        public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
        {
            TStringList list;
            this.FSQLConnection.Close();
            this.FSQLConnection.LoginPrompt = false;
            list = new TStringList();
            list.CommaText = aParametre.CommaText;
            // The "Oracle (ODAC)" choice is passed to the connection as driver name "Oracle"; any
            // other value is used as given.
            if (aCoucheDBExpress == "Oracle (ODAC)")
            {
                this.FSQLConnection.DriverName = "Oracle";
            }
            else
            {
                this.FSQLConnection.DriverName = aCoucheDBExpress;
            }
            this.FSQLConnection.LibraryName = aParametre.get_Values("LibraryName");
            this.FSQLConnection.VendorLib = aParametre.get_Values("VendorLib");
            this.FSQLConnection.GetDriverFunc = aParametre.get_Values("GetDriverFunc");
            list.set_Values("FetchAll", "False");
            list.set_Values("EnableBCD", "False");
            if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsMySQL())
            {
                list.set_Values("Connection Timeout", "2400");
            }
            // Params is replaced as a whole, so parameters set by an earlier call are dropped.
            this.FSQLConnection.Params.CommaText = list.CommaText;
            // For "Oracle (ODAC)", Database is copied again from aParametre and the HostName entry
            // is removed from the final parameters.
            if (aCoucheDBExpress == "Oracle (ODAC)")
            {
                this.FSQLConnection.Params.set_Values("Database", aParametre.get_Values("Database"));
                this.FSQLConnection.Params.Delete(this.FSQLConnection.Params.IndexOfName("HostName"));
            }
            list.Free();
        }

        /// <summary>
        /// Drops a table, adding the dialect suffix given by the owner's
        /// SyntaxeSQL.ParametreDropTable. Returns true on success; on error it shows the message
        /// and returns false instead of throwing.
        /// </summary>
        public override bool SupprimerTableBD(string aNomTableBD)
        {
            TSQLQuery query;

            bool flag;
            query = new TSQLQuery(this);
            query.SQLConnection = this.FSQLConnection;
            try
            {
                flag = true;
                query.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((TmrConnexion) TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
                query.Prepared = true;
                query.ExecSQL(false);
            }
            catch (Exception exception)
            {
                mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message);
                flag = false;
            }
            // Freed after the try because every exception is caught, so this line is always
            // reached.
            query.Free();
            return flag;
        }

        /// <summary>
        /// Starts from every index name the connection reports for the table. Unless
        /// aIsToutSupprimer is true, it removes from that list the indexes to keep: the primary
        /// key, and any index whose name matches the model's NomIndex for an indexed field on the
        /// same column. Every remaining name is then dropped with syntax that depends on the
        /// server. Finally the primary key constraint is dropped when the model flags it as
        /// modified.
        /// </summary>
        public override void SupprimerIndexBD(string aNomTableBD, TmrModele aModele, bool aIsToutSupprimer)
        {
            // flag is never reassigned, so it works as the constant true in the comparisons and
            // Prepared assignments below.
            bool flag = true;
            TSQLQuery query;
            TmrQuery query2;
            int index;
            TStrings strings = new TStringList();
            TStrings strings2 = new TStringList();
            query = new TSQLQuery(this);
            TSQLTable table = null;
            try
            {
                query.SQLConnection = this.FSQLConnection;
                this.FSQLConnection.GetIndexNames(aNomTableBD, strings);
                if (!aIsToutSupprimer)
                {
                    if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsMySQL())
                    {
                        query2 = this.CreerQuery();
                        // In MySQL's SHOW INDEXES output, column 2 is Key_name and column 4 is
                        // Column_name; the table name is passed through the owner's delimiting
                        // helpers.
                        query2.SetSQL("SHOW INDEXES FROM " + ((TmrConnexion) TComponentHelper.get_Owner(this)).AjouterDelimTable(((TmrConnexion) TComponentHelper.get_Owner(this)).PasserDansVariableList(aNomTableBD)));
                        try
                        {
                            query2.DataSet().Open();
                            query2.DataSet().First();
                            while (!query2.DataSet().Eof)
                            {
                                // The index named PRIMARY is taken out of the drop list and kept.
                                if (query2.DataSet().Fields[2].AsString == "PRIMARY")
                                {
                                    if (strings.IndexOf(query2.DataSet().Fields[2].AsString) != -1)
                                    {
                                        strings.Delete(strings.IndexOf(query2.DataSet().Fields[2].AsString));
                                    }
                                }
                                else
                                {
                                    int num3 = 0;
                                    int num4 = aModele.mrChampBIList.Count - 1;
                                    for (num3 = num3; num3 <= num4; num3++)
                                    {
                                        // The first indexed field on the same column decides. The
                                        // index is kept only when that field's NomIndex equals the
                                        // database name, ignoring case; otherwise the break leaves
                                        // it to be dropped. Example: a field with NomSQL "client"
                                        // and NomIndex "IX1", and a row with Key_name "ix1" and
                                        // Column_name "CLIENT", keeps ix1.
                                        if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num3].NomSQL), SysUtils.LowerCase(query2.DataSet().Fields[4].AsString)) && aModele.mrChampBIList[num3].IsIndex)
                                        {
                                            if (string.IsNullOrEmpty(aModele.mrChampBIList[num3].NomIndex) || !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num3].NomIndex), SysUtils.LowerCase(query2.DataSet().Fields[2].AsString)))
                                            {
                                                break;
                                            }
                                            strings.Delete(strings.IndexOf(query2.DataSet().Fields[2].AsString));
                                            break;
                                        }
                                    }
                                }
                                query2.DataSet().Next();
                            }
                        }
                        finally
                        {
                            query2.DataSet().Close();
                            query2.Liberer();
                        }
                    }
                    else if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsSQLServer())
                    {
                        // Same catalog query as in InterneCreerIndexBDClePrimaire: index name,
                        // column name and primary key flag for each indexed column.
                        string str = "SELECT IDX.name, COL.name, IDX.is_primary_key FROM sys.index_columns IDXC INNER JOIN sys.objects OBJ ON IDXC.object_id = OBJ.object_id";
                        str = str + " INNER JOIN sys.schemas SCH ON SCH.schema_id = OBJ.schema_id";
                        str = str + " INNER JOIN sys.indexes IDX ON (IDXC.object_id = IDX.object_id AND IDXC.index_id = IDX.index_id) INNER JOIN sys.columns COL";
                        str = str + " ON (IDXC.column_id = COL.column_id AND OBJ.object_id = COL.object_id) WHERE (OBJ.name = '";
                        str = str + ((TmrConnexion) TComponentHelper.get_Owner(this)).PasserDansVariableList(aNomTableBD).Replace("'", "''") + "') AND (OBJ.type = 'U' OR OBJ.type = 'V')";
                        query2 = this.CreerQuery();
                        query2.SetSQL(str);
                        try
                        {
                            query2.DataSet().Open();
                            query2.DataSet().First();
                            while (!query2.DataSet().Eof)
                            {
                                int num5;
                                // Rows of the primary key index take its name out of the drop
                                // list.
                                if (query2.DataSet().Fields[2].AsBoolean == flag)
                                {
                                    if (strings.IndexOf(query2.DataSet().Fields[0].AsString) != -1)
                                    {
                                        strings.Delete(strings.IndexOf(query2.DataSet().Fields[0].AsString));
                                    }
                                }
                                else
                                {
                                    num5 = 0;
                                    int num6 = aModele.mrChampBIList.Count - 1;
                                    for (num5 = num5; num5 <= num6; num5++)
                                    {
                                        if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num5].NomSQL), SysUtils.LowerCase(query2.DataSet().Fields[1].AsString)) && aModele.mrChampBIList[num5].IsIndex)
                                        {
                                            if (string.IsNullOrEmpty(aModele.mrChampBIList[num5].NomIndex) || !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num5].NomIndex), SysUtils.LowerCase(query2.DataSet().Fields[0].AsString)))
                                            {
                                                break;
                                            }
                                            strings.Delete(strings.IndexOf(query2.DataSet().Fields[0].AsString));
                                            break;
                                        }
                                    }
                                }
                                query2.DataSet().Next();
                            }
                        }
                        finally
                        {
                            query2.DataSet().Close();
                            query2.Liberer();
                        }
                    }
                    else
                    {
                        // Other servers use the table's IndexDefs with the same keep rule. Here
                        // primary key indexes are not singled out, and read errors are only shown.
                        try
                        {
                            table = new TSQLTable(this);
                            table.SQLConnection = this.FSQLConnection;
                            table.TableName = aNomTableBD;
                            table.GetFieldNames(strings2);
                            table.IndexDefs.Update();
                            int index4 = 0;
                            int index7 = table.IndexDefs.Count - 1;
                            for (index4 = index4; index4 <= index7; index4++)
                            {
                                int num10;
                                int index8 = 0;
                                index = aModele.mrChampBIList.Count - 1;
                                for (num10 = index8; num10 <= index; num10++)
                                {
                                    if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num10].NomSQL), SysUtils.LowerCase(table.IndexDefs[index4].Fields)) && aModele.mrChampBIList[num10].IsIndex)
                                    {
                                        if (string.IsNullOrEmpty(aModele.mrChampBIList[num10].NomIndex) || !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num10].NomIndex), SysUtils.LowerCase(table.IndexDefs[index4].Name)))
                                        {
                                            break;
                                        }
                                        strings.Delete(strings.IndexOf(table.IndexDefs[index4].Name));
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            mrCommun.Units.mrCommun.mrShowMessageTest("Suppression des indexes : Erreur lors de la récupération des indexes\r\n" + exception.Message);
                        }
                    }
                }
                // Each remaining name is dropped in its own try block. On failure the error and
                // the SQL text are shown, and the loop moves on to the next name.
                index = 0;
                int num = strings.Count - 1;
                int num7 = index;
                if (num >= num7)
                {
                    num = num + 1;
                    do
                    {
                        try
                        {
                            if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsMySQL())
                            {
                                // MySQL uses ALTER TABLE ... DROP INDEX, Oracle and AS400 use a
                                // bare index name, and every other server uses table.index.
                                query.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP INDEX " + strings.get_Strings(num7);
                            }
                            else if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsOracle() || ((TmrConnexion) TComponentHelper.get_Owner(this)).IsAS400())
                            {
                                query.SQL.Text = "DROP INDEX " + strings.get_Strings(num7);
                            }
                            else
                            {
                                query.SQL.Text = "DROP INDEX " + aNomTableBD + "." + strings.get_Strings(num7);
                            }
                            query.Prepared = flag;
                            query.ExecSQL(false);
                        }
                        catch (Exception exception3)
                        {
                            mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + exception3.Message);
                            mrCommun.Units.mrCommun.mrShowMessageTest(query.SQL.Text);
                        }
                        num7++;
                    }
                    while (num7 != num);
                }
                // Runs only when the model exists and flags the primary key as modified. The flag
                // is not cleared here, so the later key creation still sees it set.
                if (aModele?.IsClePrimaireModified == flag)
                {
                    try
                    {
                        query.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT PRIMARY KEY";
                        query.Prepared = flag;
                        query.ExecSQL(false);
                    }
                    catch (Exception exception5)
                    {
                        mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire\r\n" + exception5.Message);
                        mrCommun.Units.mrCommun.mrShowMessageTest(query.SQL.Text);
                    }
                }
            }
            finally
            {
                query.Free();
                // The table exists only if the generic branch ran, hence the null check.
                table?.Free();
                strings.Free();
                strings2.Free();
            }
        }

        /// <summary>
        /// Adds one TmrChamp to aChampList for each field of the table, with its name, its type
        /// mapped by AffecterTypeChamp and its size. The connection is opened first. The table is
        /// closed only if it actually opened, and it is freed in every case.
        /// </summary>
        public override void RemplirChampList(TmrTable aOwner, string aNomTable, TmrChampList aChampList)
        {
            TSQLTable table = new TSQLTable(this);
            table.SQLConnection = this.FSQLConnection;
            table.TableName = aNomTable;
            if (((TmrConnexion) TComponentHelper.get_Owner(this)).IsSQLServer())
            {
                // On SQL Server the table gets the SQLTableBeforeOpen hook, which does nothing
                // here.
                table.set_BeforeOpen(new TDataSetNotifyEvent(this.SQLTableBeforeOpen));
            }
            try
            {
                this.FSQLConnection.Open();
                table.Open();
                int newValue = 0;
                int num2 = table.FieldCount - 1;
                for (newValue = newValue; newValue <= num2; newValue++)
                {
                    aChampList.Add(new TmrChamp(aOwner, aChampList, table.FieldDefs[newValue].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(table.FieldDefs[newValue].DataType), table.FieldDefs[newValue].Size));
                }
            }
            finally
            {
                if (table.Active)
                {
                    table.Close();
                }
                table.Free();
            }
        }

        /// <summary>
        /// Auto-commit is not set through this connection class; the call has no effect.
        /// </summary>
        public override void AffecterAutoCommit(bool aIsAutoCommit)
        {
        }

        public override TmrQuery CreerQuery()
        {
            // The returned query is already bound to the shared connection. Callers in this class
            // rely on it being a TmrSQLQuery when they cast it, and they release it after use.
            TmrQuery query = new TmrSQLQuery(this);
            ((TmrSQLQuery) query).SQLQuery.SQLConnection = this.FSQLConnection;
            return query;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectionFactory : TmrConnection.TmrConnectionMetaclass
        {
            /// <summary>
            /// Assigned once, by the static constructor below.
            /// </summary>
            public static new ConnectionFactory SharedInstance;
            public ConnectionFactory()
            {
                // Records the concrete type this factory builds and links it to the base
                // connection metaclass as its parent.
                this.FInstanceTypeHandle = typeof(TmrSQLConnection).TypeHandle;
                this.FClassParent = TmrConnection.TmrConnectionMetaclass.SharedInstance;
            }

            static ConnectionFactory()
            {
                // Creates the shared factory, then makes sure TmrSQLConnection's own static
                // constructor has run.
                SharedInstance = new TmrSQLConnection.ConnectionFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TmrSQLConnection).TypeHandle);
            }

            public override object NewInstance(Component aOwner)
            {
                // Goes through the Component constructor, so the instance has its inner
                // connection.
                object result = new TmrSQLConnection(aOwner);
                return result;
            }

            public override object NewInstance()
            {
                // Goes through the parameterless constructor, so FSQLConnection stays null.
                object result = new TmrSQLConnection();
                return result;
            }
        }
    }
}
