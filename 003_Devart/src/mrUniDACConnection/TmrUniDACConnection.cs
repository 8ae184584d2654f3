/*
 * Adapts the generic connection layer to a Devart UniDAC connection: every operation goes through
 * one private TUniConnection, created by the owner-taking constructor and freed in Liberer.
 * AffecterConnection must run before the connection is opened, because it sets the provider,
 * server, database and credentials from a parameter list. Schema operations create short-lived
 * UniDAC queries or metadata readers on that connection, send dialect-specific DDL and free them
 * afterwards. Behaviour that differs by database is chosen by asking the owning TmrConnexion
 * (IsOracle, IsMySQL, IsSQLServer and so on). A nested factory lets the framework create instances
 * from the type.
 */
using System;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Delphi;
using mrConnection;
using mrTable;
using mrChamp;
using mrCommun.Units;
using mrModele;
using mrChampBI;
using Elrevia.Vcl.Units;
using mrCommun;
using mrResourceString.Units;

namespace mrUniDACConnection
{
  [TUnitName("mrUniDACConnection")]
  public partial class TmrUniDACConnection : TmrConnection
  {
    /// <summary>
    /// The single UniDAC connection that every query, table and metadata reader in this class
    /// attaches to; this component owns it and Liberer frees it.
    /// </summary>
    private Devart.UniDac.TUniConnection FUniDACConnection;

    /// <summary>
    /// Empty hook. RemplirChampList attaches it as the table's BeforeOpen handler only for SQL
    /// Server owners, so an override can adjust the table before it opens.
    /// </summary>
    public override void SQLTableBeforeOpen(TDataSet aDataSet)
    {
    }
    //---------------------------------------------------
    public override bool IsConnected()
    {
      return FUniDACConnection.Connected;
    }
    //---------------------------------------------------
    public override bool IsRallaNia_SQLServeur()
    {
      // Probes the database by its content. The result is true if the LISTEINFO row for this class
      // and column has a positive LIFID; otherwise IM_Enums is checked for id 101. Any failure of
      // either query, such as a missing table or no row, is swallowed and counts as false.
      bool Result = false;
      Devart.UniDac.TUniQuery vUniDACQuery = new Devart.UniDac.TUniQuery(this);
      vUniDACQuery.Connection = FUniDACConnection;
      try
      {
          // If opening fails the method returns false, and the finally block still runs, freeing
          // the query and closing the connection.
          if (!FUniDACConnection.Connected)
          {
              try
              {
                  FUniDACConnection.Open();
              }
              catch (System.Exception)
              {
                  return Result;
              }

          }

          try
          {
              vUniDACQuery.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
              vUniDACQuery.Open();
              vUniDACQuery.First();
              Result = vUniDACQuery.Fields[0].AsFloat > 0;
          }
          catch (System.Exception)
          {
          }

          // The fallback probe runs only when the first one did not confirm.
          if (!Result)
          {
              try
              {
                  vUniDACQuery.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
                  vUniDACQuery.Open();
                  vUniDACQuery.First();
                  Result = vUniDACQuery.Fields[0].AsInteger == 101;
              }
              catch (System.Exception)
              {
              }

          }

      }
      finally
      {
          vUniDACQuery.Close();
          vUniDACQuery.Free();
          // Closes the shared connection on every exit, even if it was already open on entry, so
          // later work must open it again (for example through Open).
          FUniDACConnection.Close();
      }
      return Result;
    }

    //---------------------------------------------------
    public override bool IsRallaNia_MySQL()
    {
      // Same pattern as IsRallaNia_SQLServeur with a single probe: the result is true only when
      // the TBLsyscodmov row with SCM_ID 29 has SCM_CODE "SOF_TET". Errors leave it false, and the
      // finally block closes the connection.
      bool Result = false;
      Devart.UniDac.TUniQuery vUniDACQuery = new Devart.UniDac.TUniQuery(this);
      vUniDACQuery.Connection = FUniDACConnection;
      try
      {
          if (!FUniDACConnection.Connected)
          {
              try
              {
                  FUniDACConnection.Open();
              }
              catch (System.Exception)
              {
                  return Result;
              }

          }

          try
          {
              vUniDACQuery.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
              vUniDACQuery.Open();
              vUniDACQuery.First();
              Result = vUniDACQuery.Fields[0].AsString == "SOF_TET";
          }
          catch (System.Exception)
          {
          }

      }
      finally
      {
          vUniDACQuery.Close();
          vUniDACQuery.Free();
          FUniDACConnection.Close();
      }
      return Result;
    }

    //---------------------------------------------------
    public override void RafraichirNomTableListClassique(TStringList aListe)
    {
      FUniDACConnection.GetTableNames(aListe, false);
      for (int i = 0; i <= aListe.Count - 1; i += 1)
      {
        // Strips square brackets from each name, so "[dbo].[Client]" becomes "dbo.Client". Sorting
        // is switched off before the first replacement, because a sorted TStringList does not
        // accept direct assignment to its Strings.
        string vStr = SysUtils.StringReplace(SysUtils.StringReplace(aListe.get_Strings(i), "[", "", TReplaceFlags.rfReplaceAll), "]", "", TReplaceFlags.rfReplaceAll);
        if (vStr != aListe.get_Strings(i))
        {
          if (aListe.Sorted) aListe.Sorted = false;
          aListe.set_Strings(i, vStr);
        }
      }
      // Sorts once at the end, so the list comes back sorted whether or not it arrived that way.
      if (!aListe.Sorted) aListe.Sorted = true;

      // For Oracle with IsOracleToutRecuperer set, adds every table visible in ALL_TABLES as
      // OWNER.TABLE_NAME. Errors while reading are swallowed, which keeps the names added so far.
      if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle() && ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracleToutRecuperer)
      {
        mrConnection.TmrQuery vMyQuery = CreerQuery();
        vMyQuery.SetSQL("SELECT OWNER, TABLE_NAME FROM ALL_TABLES");
        TDataSet vDS = vMyQuery.DataSet();
        try
        {
          vDS.Open();
          vDS.First();
          while (!vDS.Eof)
          {
            aListe.Add(vDS.Fields[0].AsString + "." + vDS.Fields[1].AsString);
            vDS.Next();
          }
        }
        catch (Exception)
        {
        }
        vDS.Close();
        vMyQuery.Free();
      }
    }
    //---------------------------------------------------
    public override void Open()
    {
      // Open and Close check the current state first, so calling either one twice does nothing
      // extra.
      if (!IsConnected()) FUniDACConnection.Open();
    }
    //---------------------------------------------------
    public override void Close()
    {
      if (IsConnected()) FUniDACConnection.Close();
    }
    //------------------------------------------------------------------------
    public void AfterConnection(object Sender)
    {
    }
    //--------------------------------------------------
    public override void AffecterConnection(TStringList aParametre, string aCoucheDBExpress)
    {
      // The login prompt is turned off so connecting never asks the user for input. The layer name
      // is mapped to a provider: "MSSQL" becomes "SQL Server", "AS400" becomes "DB2", and any
      // other name is used unchanged.
      FUniDACConnection.LoginPrompt = false;
      if (aCoucheDBExpress == "MSSQL")
        FUniDACConnection.ProviderName = "SQL Server";
      else if (aCoucheDBExpress == "AS400")
        FUniDACConnection.ProviderName = "DB2";
      else
        FUniDACConnection.ProviderName = aCoucheDBExpress;
      FUniDACConnection.SpecificOptions["UseUnicode"] = "true";

      // For layer names starting with "ODBC" (in any case), the Database parameter goes into
      // Server instead of Database.
      if (SysUtils.SameText(StrUtils.LeftStr(aCoucheDBExpress, 4), "ODBC"))
        FUniDACConnection.Server = aParametre.get_Values("Database");
      else
        FUniDACConnection.Database = aParametre.get_Values("Database");

      // The host name is applied only for these three layers; the others rely on the Database
      // value alone.
      if (aCoucheDBExpress == "MSSQL" || aCoucheDBExpress == "MySQL" || aCoucheDBExpress == "PostgreSQL")
        FUniDACConnection.Server = aParametre.get_Values("HostName");
      // With PostgreSQL and Port=5433, Port becomes 5433. An empty Port leaves the provider
      // default, and a non-numeric value makes StrToInt raise.
      if (aCoucheDBExpress == "PostgreSQL" && aParametre.get_Values("Port") != "")
        FUniDACConnection.Port = SysUtils.StrToInt(aParametre.get_Values("Port"));
      FUniDACConnection.Password = aParametre.get_Values("Password");
      FUniDACConnection.Username = aParametre.get_Values("User_name");
    }
    //-------------------------------------------
    public override bool SupprimerTableBD(string aNomTableBD)
    {
      Devart.UniDac.TUniQuery vUniDACQuery = new Devart.UniDac.TUniQuery(this);
      vUniDACQuery.Connection = FUniDACConnection;
      bool Result;
      try
      {
          Result = true;
          // The statement appends the owner's dialect-specific SyntaxeSQL.ParametreDropTable
          // clause. A failure is shown through mrShowMessageTest and reported as false instead of
          // being thrown.
          vUniDACQuery.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
          vUniDACQuery.Prepared = true;
          vUniDACQuery.ExecSQL();
      }
      catch (System.Exception E)
      {
          mrCommun.Units.mrCommun.mrShowMessageTest(E.Message);
          Result = false;
      }

      vUniDACQuery.Free();
      return Result;
    }
    //-------------------------------------------
    public override void SupprimerIndexBD(string aNomTableBD, TmrModele aModele, bool aIsToutSupprimer)
    {
      // Works in two phases: it first collects index names from the table's IndexColumns metadata,
      // then drops them. With aIsToutSupprimer every index row is collected. Otherwise an index is
      // collected only when its column matches a model field, ignoring case, that is not indexed
      // or is indexed under another name: for example, column "code" in index "IX_OLD" while the
      // field's NomIndex is "IX_CODE".
      TStrings vIndexList = new TStringList();

      Devart.Dac.TDAMetaData vTDAMetaData = new Devart.Dac.TDAMetaData(this);
      vTDAMetaData.Connection = FUniDACConnection;
      vTDAMetaData.MetaDataKind = "IndexColumns";
      vTDAMetaData.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
      vTDAMetaData.Open();
      while (!vTDAMetaData.Eof)
      {
        if (!aIsToutSupprimer)
        {
          for (int i = 0; i <= aModele.mrChampBIList.Count - 1; i += 1)
            if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[i].NomSQL), SysUtils.LowerCase(vTDAMetaData.FieldByName("COLUMN_NAME").AsString)))
              if ((!aModele.mrChampBIList[i].IsIndex) || (!SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[i].NomIndex), SysUtils.LowerCase(vTDAMetaData.FieldByName("INDEX_NAME").AsString))))
              {
                vIndexList.Add(vTDAMetaData.FieldByName("INDEX_NAME").AsString);
                // Stops scanning the model fields once this metadata row has been queued.
                break;
              }
        }
        else
          vIndexList.Add(vTDAMetaData.FieldByName("INDEX_NAME").AsString);

        vTDAMetaData.Next();
      }
      // The metadata reader is closed and freed before any DROP statement runs.
      vTDAMetaData.Close();
      vTDAMetaData.Free();

      Devart.UniDac.TUniQuery vUniDACQuery = new Devart.UniDac.TUniQuery(this);
      try
      {
          vUniDACQuery.Connection = FUniDACConnection;
          for (int i = 0; i <= vIndexList.Count - 1; i += 1)
          {
              // Each drop is attempted on its own; a failure is reported together with its SQL
              // text, and the loop moves on to the next index.
              try
              {
                  // The syntax depends on the dialect: MySQL uses "ALTER TABLE t DROP INDEX i",
                  // Oracle, AS400, Firebird and PostgreSQL use "DROP INDEX i", and all other
                  // databases use "DROP INDEX t.i".
                  if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsMySQL())
                      vUniDACQuery.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP INDEX " + vIndexList.get_Strings(i);
                  else if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsOracle() || ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsAS400() || ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsFirebirdNatif() || ((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsPostgreSQL())
                      vUniDACQuery.SQL.Text = "DROP INDEX " + vIndexList.get_Strings(i);
                  else
                      vUniDACQuery.SQL.Text = "DROP INDEX " + aNomTableBD + "." + vIndexList.get_Strings(i);
                  vUniDACQuery.Prepared = true;
                  vUniDACQuery.ExecSQL();
              }
              catch (System.Exception E)
              {
                  mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + E.Message);
                  mrCommun.Units.mrCommun.mrShowMessageTest(vUniDACQuery.SQL.Text);
              }

          }

          // The primary key is dropped only when the model flags it as modified. The flag is not
          // cleared here; InterneCreerIndexBDClePrimaire clears it after the key has been added
          // again.
          if (aModele?.IsClePrimaireModified == true)
          {
              try
              {
                  vUniDACQuery.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT PRIMARY KEY";
                  vUniDACQuery.Prepared = true;
                  vUniDACQuery.ExecSQL();
              }
              catch (System.Exception E)
              {
                  mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire\r\n" + E.Message);
                  mrCommun.Units.mrCommun.mrShowMessageTest(vUniDACQuery.SQL.Text);
              }

          }

      }
      finally
      {
          vUniDACQuery.Free();
          vIndexList.Free();
      }
    }
    //-------------------------------------------
    protected internal override void InterneCreerTableBD(string aTexteSQL)
    {
      // Runs DDL text built by the caller. Unlike SupprimerTableBD, any exception reaches the
      // caller; the query is freed either way.
      Devart.UniDac.TUniQuery vUniDACQuery = new Devart.UniDac.TUniQuery(this);
      vUniDACQuery.Connection = FUniDACConnection;
      try
      {
        vUniDACQuery.SQL.Text = aTexteSQL;
        vUniDACQuery.Prepare();
        vUniDACQuery.ExecSQL();
      }
      finally
      {
        vUniDACQuery.Free();
      }
    }
    //------------------------------------------
    public override void RemplirChampList(TmrTable aOwner, string aNomTable, TmrChampList aChampList)
    {
      // Reads the column layout by opening the table itself. Each FieldDef becomes a TmrChamp
      // carrying its name, its type mapped through AffecterTypeChamp, and its size. The shared
      // connection is opened first and is left open; only the table is closed.
      Devart.UniDac.TUniTable vUniDACBDTable = new Devart.UniDac.TUniTable(this);
      vUniDACBDTable.Connection = FUniDACConnection;
      vUniDACBDTable.TableName = aNomTable;
      if (((mrConnexion.TmrConnexion)TComponentHelper.get_Owner(this)).IsSQLServer())
        vUniDACBDTable.set_BeforeOpen(this.SQLTableBeforeOpen);
      try
      {
        FUniDACConnection.Open();
        vUniDACBDTable.Open();
        for (int i = 0; i <= vUniDACBDTable.FieldCount - 1; i += 1)
          aChampList.Add(new TmrChamp(aOwner, aChampList, vUniDACBDTable.FieldDefs[i].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(vUniDACBDTable.FieldDefs[i].DataType), vUniDACBDTable.FieldDefs[i].Size));
      }
      finally
      {
        // The Active check is needed because Open may have failed before the table became active.
        if (vUniDACBDTable.Active) vUniDACBDTable.Close();
        vUniDACBDTable.Free();
      }
    }
    //------------------------------------------
    protected internal override void InterneCreerIndexBDClePrimaire(TmrModele aModele, TStringList aIndexList, TMajLabelIndex aMajLabelIndex)
    {
      // Brings the database indexes and primary key into line with the model. Indexed fields that
      // have no index in the database get one, and the primary key is added when the model marks
      // it as modified. aIndexList holds the index names already in use, and this method extends
      // it.
      Devart.Dac.TDAMetaData vTDAMetaData = new Devart.Dac.TDAMetaData(this);
      vTDAMetaData.Connection = FUniDACConnection;
      vTDAMetaData.MetaDataKind = "IndexColumns";
      vTDAMetaData.Restrictions.set_Values("TABLE_NAME", aModele.NomTableSQL(true));
      TmrUniDACQuery vMyQuery = (TmrUniDACQuery)this.CreerQuery();

      TStrings vClePrimaireList = new TStringList();

      TmrChampBIList vChampIndexList = new TmrChampBIList();

      try
      {
          vTDAMetaData.Open();
          // Only visible, non-group fields are considered. Primary-key fields are kept by their
          // SQL name; other indexed fields are kept as objects that may still need an index.
          for (int i = 0; i <= aModele.mrChampBIList.Count - 1; i += 1)
              if (!aModele.mrChampBIList[i].IsGroupe && aModele.mrChampBIList[i].IsVisible)
              {
                  if (aModele.mrChampBIList[i].IsClePrimaire)
                      vClePrimaireList.Add(aModele.mrChampBIList[i].NomSQL);
                  else if (aModele.mrChampBIList[i].IsIndex)
                      vChampIndexList.Add(aModele.mrChampBIList[i]);
              }
          vTDAMetaData.First();
          while (!vTDAMetaData.Eof)
          {
              // A field whose column already appears in an existing index is removed from the
              // pending list, and it takes that index's name if it had none. The loop runs
              // backwards so that Delete does not shift entries not yet visited.
              for (int i = vChampIndexList.Count - 1; i >= 0; --i)
                  if (SysUtils.SameText(vChampIndexList[i].NomSQL, vTDAMetaData.FieldByName("COLUMN_NAME").AsString))
                  {
                      if (vChampIndexList[i].NomIndex == "")
                          vChampIndexList[i].NomIndex = vTDAMetaData.FieldByName("INDEX_NAME").AsString;
                      vChampIndexList.Delete(i);
                      break;
                  }
              vTDAMetaData.Next();
          }
          if (!this.IsConnected())
              this.Open();

          // Every field still pending gets CREATE INDEX. A field without a name receives a new one
          // from ClassNouveauNomIndex, and that name is added to aIndexList so later names in the
          // same pass do not collide with it.
          for (int i = 0; i <= vChampIndexList.Count - 1; i += 1)
          {
              if (vChampIndexList[i].NomIndex == "")
              {
                  vChampIndexList[i].NomIndex = mrChampBI.TmrChampBI.ClassNouveauNomIndex(mrChampBI.TmrChampBI.ChampBIFactoryBase.champBIFactoryBase, aModele.GetNomTableSQLPourIndex(), aIndexList);
                  aIndexList.Add(vChampIndexList[i].NomIndex);
              }
              if (aMajLabelIndex!=null)
                  aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[] { vChampIndexList[i].NomSQL }));
              mrCommun.Units.mrCommun.mrShowMessageTest("CREATE INDEX " + vChampIndexList[i].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + vChampIndexList[i].NomSQL + ")");
              vMyQuery.SetSQL("CREATE INDEX " + vChampIndexList[i].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + vChampIndexList[i].NomSQL + ")");
              // CREATE INDEX failures are not caught here; they propagate after the finally block
              // has cleaned up.
              vMyQuery.UniDACQuery.ExecSQL();
          }

          if (aModele?.IsClePrimaireModified == true)
          {
              // Key fields are joined in model order, so keys A and D give "ALTER TABLE t ADD
              // PRIMARY KEY(A, D)".
              if (vClePrimaireList.Count > 0)
              {
                  string vChaineConcatDesChampsCles = "";
                  for (int i = 0; i <= vClePrimaireList.Count - 1; i += 1)
                  {
                      if (i != 0)
                          vChaineConcatDesChampsCles += ", ";
                      vChaineConcatDesChampsCles += vClePrimaireList.get_Strings(i);
                  }
                  if (vChaineConcatDesChampsCles != "")
                  {
                      try
                      {
                          if (aMajLabelIndex!=null)
                              aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[] { vChaineConcatDesChampsCles }));
                          vMyQuery.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY(" + vChaineConcatDesChampsCles + ")");
                          vMyQuery.UniDACQuery.ExecSQL();
                      }
                      catch (System.Exception E)
                      {
                          mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + E.Message);
                          // A failure is reported and rethrown as ExceptionDetail. The throw skips
                          // the flag reset below, so the key stays marked as modified.
                          throw new ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, E.Message);
                      }
                  }
                  // Clearing the flag only after success stops the next SupprimerIndexBD call from
                  // dropping the new key.
                  aModele.IsClePrimaireModified = false;
              }
          }
      }
      finally
      {
          vTDAMetaData.Close();
          vTDAMetaData.Free();
          // The query wrapper from CreerQuery is released with Liberer, while the UniDAC objects
          // are released with Free.
          vMyQuery.Liberer();
          vChampIndexList.Free();
      }
	}
	//------------------------------------------
    public override void AffecterAutoCommit(bool aIsAutoCommit)
    {
    }
    //------------------------------------------
    public override TmrQuery CreerQuery()
    {
      // Returns a TmrUniDACQuery already attached to the shared connection; the caller owns it and
      // must release it.
      TmrQuery Result = new TmrUniDACQuery(this);
      (Result as TmrUniDACQuery).UniDACQuery.Connection = FUniDACConnection;
      return Result;
    }
    //-----------------------------------------
    public override void Liberer()
    {
      // The connection is freed before the base class release runs.
      FUniDACConnection.Free();
      base.Liberer();
    }
    //------------------------------------------------------------------------
    [Browsable(true)]
    public Devart.UniDac.TUniConnection UniDACConnection
    {
      get
      {
        return FUniDACConnection;
      }
    }


    /// <summary>
    /// Creates the connection owned by this component and wires its AfterConnect event to the empty
    /// AfterConnection handler.
    /// </summary>
    public TmrUniDACConnection(System.ComponentModel.Component aOwner) : base(aOwner)
    {
      FUniDACConnection = new Devart.UniDac.TUniConnection(this);
      FUniDACConnection.set_AfterConnect(this.AfterConnection);
    }

    /// <summary>
    /// Metaclass-style factory that records this type's handle and its parent metaclass, so the
    /// framework can build TmrUniDACConnection instances without naming the type directly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public class ConnectionFactory : TmrConnection.TmrConnectionMetaclass
    {
      public static ConnectionFactory sharedInstance;
      public ConnectionFactory()
      {
        FInstanceTypeHandle = typeof (TmrUniDACConnection).TypeHandle;
        FClassParent = mrConnection.TmrConnection.TmrConnectionMetaclass.connectionMetaclass;
      }

      /// <summary>
      /// Creates the shared factory instance and forces the TmrUniDACConnection static constructor
      /// to run, so the unit's static setup has run by the time the factory is usable.
      /// </summary>
      static ConnectionFactory()
      {
        sharedInstance = new mrUniDACConnection.TmrUniDACConnection.ConnectionFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TmrUniDACConnection).TypeHandle);
      }

      public override object NewInstance(System.ComponentModel.Component aOwner)
      {
        object Result = new mrUniDACConnection.TmrUniDACConnection(aOwner);
        return Result;
      }

      public override object NewInstance()
      {
        // Without an owner, the parameterless constructor is used.
        object Result = new mrUniDACConnection.TmrUniDACConnection();
        return Result;
      }
    }

    public TmrUniDACConnection():base()
    {
    }

    /// <summary>
    /// Runs the static constructor of mrUniDACConnection.Units.mrUniDACConnection before this class
    /// is first used.
    /// </summary>
    static TmrUniDACConnection()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (mrUniDACConnection.Units.mrUniDACConnection).TypeHandle);
    }
  }
}
