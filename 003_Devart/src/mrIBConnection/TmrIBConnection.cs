/*
 * Adapts the generic connection base to InterBase-style components. A single TIBDatabase owned by
 * the connection is the database for every command, table and query these methods build. Schema
 * methods each create a short-lived TIBSQL or TIBTable with its own TIBTransaction pointed at that
 * database, run DDL between explicit start and commit calls, and free the objects afterwards.
 * AffecterConnection closes the database before changing its name, credentials and dialect, so
 * Open has to be called again after it. CreerQuery hands out TmrIBQuery objects wired to the same
 * database, and the index-creation path uses them for its CREATE INDEX and ALTER TABLE statements.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrIBConnection
{
  [TUnitName("mrIBConnection")]
  public partial class TmrIBConnection : mrConnection.TmrConnection
  {
    /// <summary>
    /// Created in the constructor and freed in Liberer; every command, table and query built by
    /// this class points at it.
    /// </summary>
    private TIBDatabase FIBDatabase;

    /// <summary>
    /// Runs the given DDL in its own transaction. On failure it shows the message, rolls back and
    /// rethrows the same exception, so the caller sees the original error; both components are
    /// freed in either case.
    /// </summary>
    protected internal override void InterneCreerTableBD(string aTexteSQL)
    {
      TIBTransaction iButransaction;
      TIBSQL iBsql = new TIBSQL(this);
      iBsql.Database = this.FIBDatabase;
      iButransaction = new TIBTransaction(this);
      iButransaction.DefaultDatabase = this.FIBDatabase;
      iBsql.Transaction = iButransaction;
      try
      {
        iBsql.SQL.Text = aTexteSQL;
        iButransaction.StartTransaction();
        iBsql.ExecQuery();
        iButransaction.Commit();
      }
      catch (Exception ex)
      {
        Exception exception = ex;
        mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message);
        iButransaction.Rollback();
        throw;
      }
      finally
      {
        iButransaction.Free();
        iBsql.Free();
      }
    }

    /// <summary>
    /// Sorts the model's visible, non-group fields into primary key columns and indexed fields,
    /// then removes each indexed field that already has a matching database index. It creates the
    /// remaining indexes and adds the primary key when the model flags it as modified. Example: A
    /// is the key, B and C are indexed, and IDX_B exists on B. B is removed from the list and takes
    /// the name IDX_B if its own is empty, C gets a generated name, and "CREATE INDEX &lt;name&gt;
    /// ON &lt;table&gt; (C)" runs.
    /// </summary>
    protected internal override void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, TStringList aIndexList, mrConnection.TMajLabelIndex aMajLabelIndex)
    {
      int num;
      mrChampBI.TmrChampBIList tmrChampBIList;
      TIBTable tIBTable = new TIBTable(this);
      tIBTable.Database = this.FIBDatabase;
      tIBTable.TableName = aModele.NomTableSQL(true);
      TmrIBQuery tmrIBQuery;
      TStrings tStrings;
      TIBTransaction iButransaction = new TIBTransaction(this);
      tmrIBQuery = (TmrIBQuery)this.CreerQuery();
      tStrings = new TStringList();
      tmrChampBIList = new mrChampBI.TmrChampBIList();
      try
      {
        iButransaction.DefaultDatabase = this.FIBDatabase;
        tIBTable.Transaction = iButransaction;
        for (num = 0; num < aModele.mrChampBIList.Count; num++)
        {
          // Because of the else-if, a field flagged as both key and index is treated only as a key
          // column.
          if (aModele.mrChampBIList[num].IsGroupe || !aModele.mrChampBIList[num].IsVisible)
          {
            continue;
          }
          if (aModele.mrChampBIList[num].IsClePrimaire)
          {
            tStrings.Add(aModele.mrChampBIList[num].NomSQL);
          }
          else if (aModele.mrChampBIList[num].IsIndex)
          {
            tmrChampBIList.Add(aModele.mrChampBIList[num]);
          }
        }
        // A failure while reading index definitions is only shown. Processing continues with the
        // full list, so CREATE INDEX may then be issued for indexes that already exist.
        try
        {
          tIBTable.IndexDefs.Update();
          for (num = 0; num < tIBTable.IndexDefs.Count; num++)
          {
            // Walks backwards so that Delete(num2) does not shift entries not yet visited; the
            // break lets one database index remove at most one field.
            for (int num2 = tmrChampBIList.Count - 1; num2 >= 0; num2--)
            {
              // Case-insensitive match against the whole index field list; a multi-column index
              // never matches a single name.
              if (!SysUtils.SameText(tmrChampBIList[num2].NomSQL, tIBTable.IndexDefs[num].Fields))
              {
                continue;
              }
              // A name already set in the model is kept; only an empty name takes the database's
              // index name.
              if (string.IsNullOrEmpty(tmrChampBIList[num2].NomIndex))
              {
                tmrChampBIList[num2].NomIndex = tIBTable.IndexDefs[num].Name;
              }
              tmrChampBIList.Delete(num2);
              break;
            }
          }
        }
        catch (Exception ex1)
        {
          Exception exception1 = ex1;
          mrCommun.Units.mrCommun.mrShowMessageTest(string.Concat("Erreur lors de la récupération des indexes\r\n", exception1.Message));
        }
        for (num = 0; num < tmrChampBIList.Count; num++)
        {
          // A generated name is appended to aIndexList, so the list gathers every name produced
          // here and is handed to the generator on the next pass.
          if (string.IsNullOrEmpty(tmrChampBIList[num].NomIndex))
          {
            tmrChampBIList[num].NomIndex = mrChampBI.TmrChampBI.ClassNouveauNomIndex(mrChampBI.TmrChampBI.ChampBIFactoryBase.champBIFactoryBase, aModele.GetNomTableSQLPourIndex(), aIndexList);
            aIndexList.Add(tmrChampBIList[num].NomIndex);
          }
          // Optional progress callback; it receives rs_Indexation formatted with the field's SQL
          // name.
          if (aMajLabelIndex != null)
          {
            mrConnection.TMajLabelIndex tMajLabelIndex = aMajLabelIndex;
            string str = mrResourceString.Units.mrResourceString.rs_Indexation;
            object[] nomSQL = new object[] { tmrChampBIList[num].NomSQL };
            tMajLabelIndex(SysUtils.Format(str, nomSQL));
          }
          mrCommun.Units.mrCommun.mrShowMessageTest(string.Concat(new string[] { "CREATE INDEX ", tmrChampBIList[num].NomIndex, " ON ", aModele.NomTableSQL(true), " (", tmrChampBIList[num].NomSQL, ")" }));
          // Each CREATE INDEX commits in its own transaction on the query's transaction. A failure
          // propagates after the finally block runs, and indexes created earlier stay committed.
          tmrIBQuery.SetSQL(string.Concat(new string[] { "CREATE INDEX ", tmrChampBIList[num].NomIndex, " ON ", aModele.NomTableSQL(true), " (", tmrChampBIList[num].NomSQL, ")" }));
          tmrIBQuery.IBTransaction.StartTransaction();
          tmrIBQuery.IBQuery.ExecSQL();
          tmrIBQuery.IBTransaction.Commit();
        }
        // Joins the key columns with ", ". For example, ID and CODE give "ALTER TABLE <table> ADD
        // PRIMARY KEY (ID, CODE)".
        string str1 = "";
        if (aModele?.IsClePrimaireModified == true && tStrings.Count > 0)
        {
          for (num = 0; num < tStrings.Count; num++)
          {
            if (num != 0)
            {
              str1 = string.Concat(str1, ", ");
            }
            str1 = string.Concat(str1, tStrings.get_Strings(num));
          }
          if (!string.IsNullOrEmpty(str1))
          {
            if (aMajLabelIndex != null)
            {
              mrConnection.TMajLabelIndex tMajLabelIndex1 = aMajLabelIndex;
              string str2 = mrResourceString.Units.mrResourceString.rs_CreationClePrimaire;
              object[] objArray = new object[] { str1 };
              tMajLabelIndex1(SysUtils.Format(str2, objArray));
            }
            string texte = string.Concat(new string[] { "ALTER TABLE ", aModele.NomTableSQL(true), " ADD PRIMARY KEY (", str1, ")" });
            tmrIBQuery.SetSQL(texte);
            tmrIBQuery.IBTransaction.StartTransaction();
            try
            {
              tmrIBQuery.IBQuery.ExecSQL();
              tmrIBQuery.IBTransaction.Commit();
            }
            catch (Exception ex)
            {
              Exception exception = ex;
              mrCommun.Units.mrCommun.mrShowMessageTest(string.Concat("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n", exception.Message));
              // Pos returns 0 when "duplicate" is absent. A message containing it maps to
              // rs_ValeurNonUnique and any other message to rs_ProblemeCreationClePrimaire; both
              // keep the original text as detail.
              if (Elrevia.Delphi.Units.System.Pos("duplicate", exception.Message) != 0)
              {
                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ValeurNonUnique, exception.Message);
              }
              throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, exception.Message);
            }
          }
          // Not reached when adding the key throws, so the flag stays set and a later call tries
          // again.
          aModele.IsClePrimaireModified = false;
        }
      }
      finally
      {
        // Frees the table and releases the query through its own Liberer so that its inner
        // components are freed too.
        tIBTable.Close();
        tIBTable.Free();
        tmrIBQuery.Liberer();
      }
    }

    /// <summary>
    /// The database component is owned by this connection.
    /// </summary>
    public TmrIBConnection(Component aOwner) : base(aOwner)
    {
      this.FIBDatabase = new TIBDatabase(this);
    }

    /// <summary>
    /// Frees the database before the base class releases the rest.
    /// </summary>
    public override void Liberer()
    {
      this.FIBDatabase.Free();
      base.Liberer();
    }

    /// <summary>
    /// Empty hook; RemplirChampList attaches it as BeforeOpen when the owning connection reports
    /// SQL Server.
    /// </summary>
    public override void SQLTableBeforeOpen(TDataSet aDataSet)
    {
    }

    public override bool IsConnected()
    {
      bool connected = this.FIBDatabase.Connected;
      return connected;
    }

    /// <summary>
    /// Reports false for this connection type.
    /// </summary>
    public override bool IsRallaNia_SQLServeur()
    {
      bool flag = false;
      return flag;
    }

    /// <summary>
    /// Reports false for this connection type.
    /// </summary>
    public override bool IsRallaNia_MySQL()
    {
      bool flag = false;
      return flag;
    }

    public override void RafraichirNomTableListClassique(TStringList aListe)
    {
      this.FIBDatabase.GetTableNames(aListe, false);
    }

    /// <summary>
    /// Opens only when not already connected, so repeated calls do nothing.
    /// </summary>
    public override void Open()
    {
      if (!this.IsConnected())
      {
        this.FIBDatabase.Open();
      }
    }

    /// <summary>
    /// Closes only when connected, so repeated calls do nothing.
    /// </summary>
    public override void Close()
    {
      if (this.IsConnected())
      {
        this.FIBDatabase.Close();
      }
    }

    /// <summary>
    /// Reads the keys Database, User_name, Password and SQLDialect from aParametre, mapping the
    /// credentials onto the database params user_name and password. LoginPrompt is off, so no
    /// dialog appears on Open.
    /// </summary>
    public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
    {
      this.FIBDatabase.Close();
      this.FIBDatabase.LoginPrompt = false;
      this.FIBDatabase.DatabaseName = aParametre.get_Values("Database");
      this.FIBDatabase.Params.set_Values("user_name", aParametre.get_Values("User_name"));
      this.FIBDatabase.Params.set_Values("password", aParametre.get_Values("Password"));
      // The dialect is changed only when a value is given; StrToInt raises on non-numeric text.
      if (!string.IsNullOrEmpty(aParametre.get_Values("SQLDialect")))
      {
        this.FIBDatabase.SQLDialect = SysUtils.StrToInt(aParametre.get_Values("SQLDialect"));
      }
    }

    /// <summary>
    /// Returns true after a committed DROP TABLE. On failure it shows the error, rolls back and
    /// returns false instead of throwing.
    /// </summary>
    public override bool SupprimerTableBD(string aNomTableBD)
    {
      TIBTransaction iButransaction;
      TIBSQL iBsql = new TIBSQL(this);
      iBsql.Database = this.FIBDatabase;
      iButransaction = new TIBTransaction(this);
      iButransaction.DefaultDatabase = this.FIBDatabase;
      // Appends the owner's ParametreDropTable syntax. The direct cast throws if the owner is not
      // a TmrConnexion.
      iBsql.SQL.Text = string.Concat("DROP TABLE ", aNomTableBD, " ", ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable);
      iBsql.Transaction = iButransaction;
      // The transaction starts here, before the try block.
      iButransaction.Active = true;
      bool flag;
      try
      {
        flag = true;
        iBsql.ExecQuery();
        iButransaction.Commit();
      }
      catch (Exception ex)
      {
        Exception exception = ex;
        mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message);
        flag = false;
        iButransaction.Rollback();
      }
      iButransaction.Free();
      iBsql.Free();
      return flag;
    }

    /// <summary>
    /// Lists every index on the table. Unless aIsToutSupprimer is set, it keeps each index whose
    /// column matches a model field marked as index or key and whose name matches that field's
    /// NomIndex, or whose field has no name; every other index is dropped. Example: IDX_A on A and
    /// IDX_B on B, where B is indexed with NomIndex IDX_B and A is not indexed, keeps IDX_B and
    /// drops IDX_A.
    /// </summary>
    public override void SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, bool aIsToutSupprimer)
    {
      int num;
      TIBTable tIBTable;
      TStrings tStrings = new TStringList();
      tIBTable = new TIBTable(this);
      tIBTable.Database = this.FIBDatabase;
      tIBTable.TableName = aNomTableBD;
      TIBSQL tIBSQL;
      TIBTransaction iButransaction = new TIBTransaction(this);
      try
      {
        iButransaction.DefaultDatabase = this.FIBDatabase;
        tIBTable.Transaction = iButransaction;
        tIBTable.GetIndexNames(tStrings);
        if (!aIsToutSupprimer)
        {
          for (num = 0; num < tIBTable.IndexDefs.Count; num++)
          {
            for (int num2 = 0; num2 < aModele.mrChampBIList.Count; num2++)
            {
              if (!SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num2].NomSQL), SysUtils.LowerCase(tIBTable.IndexDefs[num].Fields)))
              {
                continue;
              }
              if (!aModele.mrChampBIList[num2].IsIndex && !aModele.mrChampBIList[num2].IsClePrimaire)
              {
                continue;
              }
              // A field whose stored name differs from the database index leaves that index in the
              // drop list.
              if (!string.IsNullOrEmpty(aModele.mrChampBIList[num2].NomIndex) && !SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[num2].NomIndex), SysUtils.LowerCase(tIBTable.IndexDefs[num].Name)))
              {
                break;
              }
              tStrings.Delete(tStrings.IndexOf(tIBTable.IndexDefs[num].Name));
              break;
            }
          }
        }
        // Ends any transaction left open by reading metadata, because the same transaction is
        // reused for the drops.
        if (tIBTable.Transaction.InTransaction)
        {
          tIBTable.Transaction.Rollback();
        }
        if (tStrings.Count > 0)
        {
          tIBSQL = new TIBSQL(this);
          tIBSQL.Transaction = iButransaction;
          // Each DROP INDEX runs in its own transaction; a failure is shown and rolled back, and
          // the loop goes on.
          for (num = 0; num < tStrings.Count; num++)
          {
            try
            {
              tIBSQL.Database = this.FIBDatabase;
              tIBSQL.SQL.Text = string.Concat("DROP INDEX ", tStrings.get_Strings(num));
              tIBSQL.Transaction.StartTransaction();
              tIBSQL.ExecQuery();
              tIBSQL.Transaction.Commit();
            }
            catch (Exception ex)
            {
              Exception exception = ex;
              mrCommun.Units.mrCommun.mrShowMessageTest(string.Concat("Pb de suppression d'un index\r\n", exception.Message));
              tIBSQL.Transaction.Rollback();
            }
          }
          tIBSQL.Free();
        }
        // Drops the primary key but leaves IsClePrimaireModified set, so
        // InterneCreerIndexBDClePrimaire will add the key again.
        if (aModele?.IsClePrimaireModified == true)
        {
          tIBSQL = new TIBSQL(this);
          tIBSQL.Database = this.FIBDatabase;
          tIBSQL.Transaction = iButransaction;
          string texte = string.Concat("ALTER TABLE ", aModele.NomTableSQL(true), " DROP CONSTRAINT PRIMARY KEY");
          try
          {
            tIBSQL.SQL.Text = texte;
            tIBSQL.Transaction.StartTransaction();
            tIBSQL.ExecQuery();
            tIBSQL.Transaction.Commit();
            tIBSQL.Free();
          }
          catch (Exception)
          {
            if (tIBSQL.Transaction != null)
            {
              tIBSQL.Transaction.Rollback();
            }
            tIBSQL?.Free();
          }
        }
      }
      finally
      {
        iButransaction.Free();
        tIBTable.Free();
        tStrings.Free();
      }
    }

    /// <summary>
    /// Appends one TmrChamp per field definition, with its name, its type mapped by
    /// AffecterTypeChamp and its size. The database is opened and left connected; only the table is
    /// closed afterwards.
    /// </summary>
    public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, mrChamp.TmrChampList aChampList)
    {
      TIBTable tIBTable = new TIBTable(this);
      tIBTable.Database = this.FIBDatabase;
      tIBTable.TableName = aNomTable;
      TIBTransaction iButransaction = new TIBTransaction(this);
      tIBTable.Transaction = iButransaction;
      iButransaction.DefaultDatabase = this.FIBDatabase;
      try
      {
        if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsSQLServer())
        {
          tIBTable.set_BeforeOpen(new TDataSetNotifyEvent(this.SQLTableBeforeOpen));
        }
        this.FIBDatabase.Open();
        tIBTable.Open();
        int fieldCount = tIBTable.FieldCount;
        for (int num1 = 0; num1 < fieldCount; num1++)
        {
          aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, tIBTable.FieldDefs[num1].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(tIBTable.FieldDefs[num1].DataType), tIBTable.FieldDefs[num1].Size));
        }
      }
      finally
      {
        if (tIBTable.Active)
        {
          tIBTable.Close();
        }
        tIBTable.Free();
        iButransaction.Free();
      }
    }

    /// <summary>
    /// Empty; every statement in this class commits through explicit transactions.
    /// </summary>
    public override void AffecterAutoCommit(bool aIsAutoCommit)
    {
    }

    /// <summary>
    /// Binds both the query's dataset and its transaction to this connection's database. Callers
    /// release the result with Liberer.
    /// </summary>
    public override mrConnection.TmrQuery CreerQuery()
    {
      mrConnection.TmrQuery tmrQuery = new TmrIBQuery(this);
      ((object)tmrQuery as TmrIBQuery).IBQuery.Database = this.FIBDatabase;
      ((object)tmrQuery as TmrIBQuery).IBTransaction.DefaultDatabase = this.FIBDatabase;
      return tmrQuery;
    }

    [Browsable(true)]
    public TIBDatabase IBDatabase
    {
      get
      {
        TIBDatabase fIBDatabase = this.FIBDatabase;
        return fIBDatabase;
      }
    }

    /// <summary>
    /// Runs the unit class's static constructor before this type is used.
    /// </summary>
    static TmrIBConnection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.Units.mrIBConnection).TypeHandle);
    }

    public TmrIBConnection()
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ConnectionFactory : mrConnection.TmrConnection.TmrConnectionMetaclass
    {
      /// <summary>
      /// Singleton set by the static constructor; FClassParent links it to the base metaclass.
      /// </summary>
      public static ConnectionFactory Instance;
      public ConnectionFactory()
      {
        this.FInstanceTypeHandle = typeof(mrIBConnection.TmrIBConnection).TypeHandle;
        this.FClassParent = mrConnection.TmrConnection.TmrConnectionMetaclass.connectionMetaclass;
      }

      static ConnectionFactory()
      {
        // Creates the singleton first, then makes sure the outer class's static constructor has
        // run.
        mrIBConnection.TmrIBConnection.ConnectionFactory.Instance = new mrIBConnection.TmrIBConnection.ConnectionFactory();
        RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.TmrIBConnection).TypeHandle);
      }

      public override object NewInstance(Component aOwner)
      {
        mrIBConnection.TmrIBConnection tmrIBConnection = new mrIBConnection.TmrIBConnection(aOwner);
        return tmrIBConnection;
      }

      public override object NewInstance()
      {
        mrIBConnection.TmrIBConnection tmrIBConnection = new mrIBConnection.TmrIBConnection();
        return tmrIBConnection;
      }
    }
  }
}
