/*
 * Implements the Oracle version of the TmrConnection abstraction on top of one Devart ODAC
 * TOraSession, which the owner constructor creates and Liberer frees. Every other member works
 * through that session: short-lived TOraQuery, TOraTable or TDAMetaData objects are created owned
 * by this component, bound to the session, used once and freed. AffecterConnection must supply the
 * parameters before Open, and every time the session connects the AfterConnect handler turns BCD
 * off. Schema work covers reading a table's columns, dropping tables, indexes and the primary key,
 * and creating indexes and the primary key from a model's field list. The two IsRallaNia probes
 * open the session, run fixed lookups and close it again.
 */
namespace mrORAConnection
{
	using System;

	using Elrevia.Delphi;
	using System.ComponentModel;
	using Elrevia.Vcl;
	using mrConnection;
	using mrTable;
	using mrChampBI;
	using mrChamp;
	using mrModele;
	using mrConnexion;
	using Elrevia.Vcl.Units;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;


	[Elrevia.Delphi.TUnitNameAttribute("mrORAConnection")]
	public partial class TmrOraConnection : TmrConnection
	{
		/// <summary>
		/// The only session; every query, table and metadata object created below is bound to it,
		/// so it must exist before any other member is called.
		/// </summary>
		private Devart.Odac.TOraSession FOraConnection;

		#region Acces Fields
		public static TmrOraConnection.ConnectionFactory FactoryInstance;
		/// <summary>
		/// Factory object standing in for a class reference: it records TmrOraConnection's type
		/// handle, takes the base connection metaclass as its parent, and builds instances on
		/// request.
		/// </summary>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ConnectionFactory : TmrConnection.TmrConnectionMetaclass 
		{
			public static ConnectionFactory FactoryInstance;
			public ConnectionFactory()
			{
				FInstanceTypeHandle = typeof(TmrOraConnection).TypeHandle;
				FClassParent	= TmrConnection.TmrConnectionMetaclass.connectionMetaclass;
			}

			/// <summary>
			/// Creating the singleton here and forcing TmrOraConnection's static constructor means
			/// the static constructors of that class and, through it, of the unit class have run
			/// before the factory is used.
			/// </summary>
			static ConnectionFactory()
			{
				FactoryInstance = new ConnectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrOraConnection).TypeHandle);
			}

			public override System.Object NewInstance(System.ComponentModel.Component aOwner)
			{
				object Result;
				Result = new global::mrORAConnection.TmrOraConnection(aOwner);
				return Result;
			}

			public override System.Object NewInstance()
			{
				object Result;
				Result = new global::mrORAConnection.TmrOraConnection();
				return Result;
			}

		}

		#endregion

		/// <summary>
		/// Forces the unit class's static constructor to run the first time this class is touched.
		/// </summary>
		static TmrOraConnection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrORAConnection.Units.mrORAConnection).TypeHandle);
		}

		public TmrOraConnection()
		{
		}

		/// <summary>
		/// Only this constructor creates the session; the handler attached here runs after every
		/// connect.
		/// </summary>
		public TmrOraConnection(System.ComponentModel.Component aOwner): base(aOwner)
		{
			FOraConnection = new Devart.Odac.TOraSession(this);
			FOraConnection.set_AfterConnect(new Elrevia.Vcl.TNotifyEvent(AfterConnection));
		}

		public override void Liberer()
		{
			FOraConnection.Free();
			base.Liberer();
		}

		public override void SQLTableBeforeOpen(Elrevia.Vcl.TDataSet aDataSet)
		{
		}

		public override bool IsConnected()
		{
			return FOraConnection.Connected;
		}

		/// <summary>
		/// Returns true when either fixed lookup succeeds: first a LISTEINFO row whose LIFID is
		/// above zero, otherwise an IM_Enums row whose Id_Enum is 101. Any query error just leaves
		/// the result false.
		/// </summary>
		public override bool IsRallaNia_SQLServeur()
		{
			Devart.Odac.TOraQuery Query;
			bool Result = false;

			Query = new Devart.Odac.TOraQuery(this);
			Query.Connection = FOraConnection;

			try
			{
				// If the session cannot be opened the method returns false at once; the finally
				// block still frees the query and closes the session.
				if (! FOraConnection.Connected)
				{
					try
					{
						FOraConnection.Open();
					}
					catch
					{
						return Result;
					}
				}

				try
				{
					Query.SQL.Text = "SELECT LISTEINFO.LIFID FROM LISTEINFO WHERE ( LISTEINFO.LIFCLASSLISTE = 'w_listeclients' ) AND  ( LISTEINFO.LIFCOLONNE = 'tirid' )";
					Query.Open();
					Query.First();
					// Only the first column of the first row counts; an empty result raises inside
					// the try and leaves Result false.
					Result = Query.Fields[0].AsFloat > 0;
				}
				catch
				{
				}

				if (! Result)
				{
					try
					{
						Query.SQL.Text = "SELECT Id_Enum FROM IM_Enums WHERE (Id_Enum = '101') AND (Libellé = 'Incorporelle')";
						Query.Open();
						Query.First();
						Result = Query.Fields[0].AsInteger == 101;
					}
					catch
					{
					}
				}
			}
			finally
			{
				Query.Close();
				Query.Free();
				// The session is closed on exit whether or not it was open on entry, so callers
				// find it disconnected afterwards.
				FOraConnection.Close();
			}
			return Result;
		}

		/// <summary>
		/// Same open, probe, close pattern with one lookup: true only when the SCM_CODE of row
		/// SCM_ID 29 equals 'SOF_TET' exactly, because the ordinal comparison is case-sensitive.
		/// </summary>
		public override bool IsRallaNia_MySQL()
		{
			Devart.Odac.TOraQuery Query;
			bool Result = false;

			Query = new Devart.Odac.TOraQuery(this);
			Query.Connection = FOraConnection;

			try
			{
				if (! FOraConnection.Connected)
				{
					try
					{
						FOraConnection.Open();
					}
					catch
					{
						return Result;
					}
				}

				try
				{
					Query.SQL.Text = "SELECT SCM_CODE FROM TBLsyscodmov WHERE SCM_ID=29";
					Query.Open();
					Query.First();
					Result = System.String.CompareOrdinal(Query.Fields[0].AsString, "SOF_TET") == 0;
				}
				catch
				{
				}
			}
			finally
			{
				Query.Close();
				Query.Free();
				FOraConnection.Close();
			}
			return Result;
		}

		public override void RafraichirNomTableListClassique(Elrevia.Vcl.TStringList aListe)
		{
			FOraConnection.GetTableNames(aListe, false);
		}

		/// <summary>
		/// Guarded by IsConnected, so a repeated Open does nothing; Close below works the same way.
		/// </summary>
		public override void Open()
		{
			if (! IsConnected())
				FOraConnection.Open();
		}

		public override void Close()
		{
			if (IsConnected())
				FOraConnection.Close();
		}

		public void AfterConnection(object Sender)
		{
			// Runs after each successful connect, so the BCD option is false on every connection.
			FOraConnection.Options.EnableBCD = false;
		}

		/// <summary>
		/// Only the HostName, Password and User_Name entries of the list are read; direct mode is
		/// switched on and the login prompt is suppressed.
		/// </summary>
		public override void AffecterConnection(Elrevia.Vcl.TStringList aParametre, string aCoucheDBExpress)
		{
			FOraConnection.Options.Direct = true;
			FOraConnection.LoginPrompt = false;
			FOraConnection.Server = aParametre.get_Values("HostName");
			FOraConnection.Password = aParametre.get_Values("Password");
			FOraConnection.Username = aParametre.get_Values("User_Name");
		}

		public override bool SupprimerTableBD(string aNomTableBD)
		{
			Devart.Odac.TOraQuery Query;
			bool Result;

			Query = new Devart.Odac.TOraQuery(this);
			Query.Connection = FOraConnection;

			try
			{
				Result = true;
				// The owner must be a TmrConnexion, whose SQL syntax supplies the text appended
				// after the table name; a failed cast, like a failed DROP, lands in the catch
				// below and yields false.
				Query.SQL.Text = "DROP TABLE " + aNomTableBD + " " + ((TmrConnexion) Elrevia.Vcl.TComponentHelper.get_Owner(this)).SyntaxeSQL.ParametreDropTable;
				Query.Prepared = true;
				Query.ExecSQL();
			}
			catch (System.Exception E)
			{
				mrCommun.Units.mrCommun.mrShowMessageTest(E.Message);
				Result = false;
			}
			// Reached on both paths because the catch swallows every exception.
			Query.Free();
			return Result;
		}

		/// <summary>
		/// Drops the table's indexes that no longer match the model, or all of them when
		/// aIsToutSupprimer is true. It then drops the primary key if the model's
		/// IsClePrimaireModified flag is set.
		/// </summary>
		public override void SupprimerIndexBD(string aNomTableBD, mrModele.TmrModele aModele, bool aIsToutSupprimer)
		{
			int Cpt;
			Devart.Dac.TDAMetaData MetaData;
			Devart.Odac.TOraQuery Query;
			TStrings IndexText;

			IndexText = new TStringList();
			MetaData = new Devart.Dac.TDAMetaData(this);
			MetaData.Connection = FOraConnection;
			// IndexColumns metadata returns one row per indexed column, carrying COLUMN_NAME and
			// INDEX_NAME.
			MetaData.MetaDataKind = "IndexColumns";
			MetaData.Restrictions.set_Values("TABLE_NAME", aNomTableBD);
			MetaData.Open();

			//Liste les index à supprimer.
			while (! MetaData.Eof)
			{
				if (! aIsToutSupprimer)
				{
					for (Cpt=0; Cpt <= aModele.mrChampBIList.Count - 1; Cpt++)
					{
						if (SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[Cpt].NomSQL), SysUtils.LowerCase(MetaData.FieldByName("COLUMN_NAME").AsString)))
						{
							// An index is kept only when the matching model field is flagged as
							// indexed and has that same index name, compared case-insensitively;
							// otherwise its name is queued and the field scan stops. A row whose
							// column matches no model field is left alone.
							if ((! aModele.mrChampBIList[Cpt].IsIndex) ||
								(! SysUtils.SameText(SysUtils.LowerCase(aModele.mrChampBIList[Cpt].NomIndex), SysUtils.LowerCase(MetaData.FieldByName("INDEX_NAME").AsString))))
							{
								IndexText.Add(MetaData.FieldByName("INDEX_NAME").AsString);
								break;
							}
						}
					}
				}
				else
				{
					IndexText.Add(MetaData.FieldByName("INDEX_NAME").AsString);
					// In full-delete mode any index row also marks the primary key for removal; a
					// table with no index rows leaves the flag as it was.
					aModele.IsClePrimaireModified = true;
				}
				MetaData.Next();
			}
			MetaData.Close();
			MetaData.Free();

			Query = new Devart.Odac.TOraQuery(this);
			try
			{
				Query.Connection = FOraConnection;

				// A multi-column index appears once per column, so its name may be queued more
				// than once. Each DROP has its own try, so a failure is shown and the loop goes
				// on.
				for (Cpt=0; Cpt <= IndexText.Count - 1; Cpt++)
				{
					try
					{
						Query.SQL.Text = "DROP INDEX " + IndexText[Cpt];
						Query.Prepared = true;
						Query.ExecSQL();
					}
					catch (System.Exception E)
					{
						mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'un index\r\n" + E.Message);
						mrCommun.Units.mrCommun.mrShowMessageTest(Query.SQL.Text);
					}
				}

				//Suppression de la clé primaire.
				if (aModele?.IsClePrimaireModified == true)
				{
					try
					{
						// Runs after the index drops; an error is shown but not rethrown, and the
						// flag is not reset here.
						Query.SQL.Text = "ALTER TABLE " + aNomTableBD + " DROP CONSTRAINT PRIMARY KEY";
						Query.Prepared = true;
						Query.ExecSQL();
					}
					catch (System.Exception E)
					{
						mrCommun.Units.mrCommun.mrShowMessageTest("Pb de suppression d'une clé primaire\r\n" + E.Message);
						mrCommun.Units.mrCommun.mrShowMessageTest(Query.SQL.Text);
					}
				}
			}
			finally
			{
				Query.Free();
				IndexText.Free();
			}
		}

		public override void RemplirChampList(mrTable.TmrTable aOwner, string aNomTable, mrChamp.TmrChampList aChampList)
		{
			int Cpt;
			Devart.Odac.TOraTable Table;

			Table = new Devart.Odac.TOraTable(this);
			Table.Connection = FOraConnection;
			Table.TableName = aNomTable;

			try
			{
				// The session is opened unconditionally before the table.
				FOraConnection.Open();
				Table.Open();

				for (Cpt=0; Cpt <= Table.FieldCount - 1; Cpt++)
				{
					// Every column except ROWID becomes a TmrChamp with the type mapped by
					// AffecterTypeChamp and the declared size.
					if (System.String.CompareOrdinal(Table.FieldDefs[Cpt].Name, "ROWID") != 0)
					{
						aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, Table.FieldDefs[Cpt].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(Table.FieldDefs[Cpt].DataType), Table.FieldDefs[Cpt].Size));
					}
				}
			}
			finally
			{
				// Table.Open may have failed, so the table is closed only if it became active.
				if (Table.Active)
					Table.Close();
				Table.Free();
			}
		}

		public override void AffecterAutoCommit(bool aIsAutoCommit)
		{
			FOraConnection.AutoCommit = aIsAutoCommit;
		}

		/// <summary>
		/// Returns a wrapper owned by this connection with its inner TOraQuery bound to the
		/// session; InterneCreerIndexBDClePrimaire releases it with Liberer.
		/// </summary>
		public override mrConnection.TmrQuery CreerQuery()
		{
			mrConnection.TmrQuery Result;

			Result = new TmrOraQuery(this);
			(Result as TmrOraQuery).OraQuery.Connection = FOraConnection;
			return Result;
		}

		/// <summary>
		/// Runs the given DDL text unchanged; execution errors reach the caller after the query is
		/// freed.
		/// </summary>
		protected internal override void InterneCreerTableBD(string aTexteSQL)
		{
			Devart.Odac.TOraQuery Query;

			Query = new Devart.Odac.TOraQuery(this);
			Query.Connection = FOraConnection;

			try
			{
				Query.SQL.Text = aTexteSQL;
				Query.Prepare();
				Query.ExecSQL();
			}
			finally
			{
				Query.Free();
			}
		}

		/// <summary>
		/// Creates missing indexes for the model's table and, when flagged, its primary key, and
		/// reports progress through the optional aMajLabelIndex callback. Newly named indexes are
		/// appended to aIndexList so later name generation sees them.
		/// </summary>
		protected internal override void InterneCreerIndexBDClePrimaire(mrModele.TmrModele aModele, Elrevia.Vcl.TStringList aIndexList, mrConnection.TMajLabelIndex aMajLabelIndex)
		{
			int Cpt;
			TmrChampBIList IndexColumns;
			Devart.Dac.TDAMetaData MetaData;
			TmrOraQuery Query;
			TStrings SQLText;
			string ClesText;

			MetaData = new Devart.Dac.TDAMetaData(this);
			MetaData.Connection = FOraConnection;
			MetaData.MetaDataKind = "IndexColumns";
			MetaData.Restrictions.set_Values("TABLE_NAME", aModele.NomTableSQL(true));
			Query = (TmrOraQuery) CreerQuery();
			SQLText	= new TStringList();
			IndexColumns = new TmrChampBIList();

			try
			{
				MetaData.Open();

				//Crée une liste de tous les index non existant et des clés primaires existantes.
				for (Cpt=0; Cpt <= aModele.mrChampBIList.Count - 1; Cpt++)
				{
					// Group and invisible fields are skipped; primary-key fields go to SQLText and
					// are never treated as plain indexes, even if flagged.
					if ((! aModele.mrChampBIList[Cpt].IsGroupe) &&
						(aModele.mrChampBIList[Cpt].IsVisible))
					{
						if (aModele.mrChampBIList[Cpt].IsClePrimaire)
						{
							SQLText.Add(aModele.mrChampBIList[Cpt].NomSQL);
						}
						else if (aModele.mrChampBIList[Cpt].IsIndex)
						{
							IndexColumns.Add(aModele.mrChampBIList[Cpt]);
						}
					}
				}

				//Met à jour la liste des champs pour terminer la création des index et des clés primaires.
				MetaData.First();
				while (! MetaData.Eof)
				{
					// Each metadata row removes at most one matching pending field, searched from
					// the end so the deletion does not shift unvisited entries. A field already
					// indexed in the database takes that index name if it had none and is not
					// recreated.
					for (Cpt=IndexColumns.Count-1; Cpt>= 0; Cpt--)
					{
						if (SysUtils.SameText(IndexColumns[Cpt].NomSQL, MetaData.FieldByName("COLUMN_NAME").AsString))
						{
							if (System.String.CompareOrdinal(IndexColumns[Cpt].NomIndex, "") == 0)
							{
								IndexColumns[Cpt].NomIndex = MetaData.FieldByName("INDEX_NAME").AsString;
							}
							IndexColumns.Delete(Cpt);
							break;
						}
					}
					MetaData.Next();
				}

				//Crée les index qui ne l'étant pas encore.
				if (! IsConnected())
					Open();

				// Whatever remains here has no index in the database yet.
				for (Cpt=0; Cpt <= IndexColumns.Count - 1; Cpt++)
				{
					if (System.String.CompareOrdinal(IndexColumns[Cpt].NomIndex, "") == 0)
					{
                        // A blank name is replaced by one generated from the table's index name
                        // and the names already in aIndexList, and is then recorded there.
                        IndexColumns[Cpt].NomIndex = mrChampBI.TmrChampBI.ClassNouveauNomIndex(mrChampBI.TmrChampBI.ChampBIFactoryBase.champBIFactoryBase, aModele.GetNomTableSQLPourIndex(), aIndexList);
						aIndexList.Add(IndexColumns[Cpt].NomIndex);
					}

					if (aMajLabelIndex != null)
						aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Indexation, new object[] {IndexColumns[Cpt].NomSQL}));
					mrCommun.Units.mrCommun.mrShowMessageTest("CREATE INDEX " + IndexColumns[Cpt].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + IndexColumns[Cpt].NomSQL + ")");
					Query.SetSQL("CREATE INDEX " + IndexColumns[Cpt].NomIndex + " ON " + aModele.NomTableSQL(true) + " (" + IndexColumns[Cpt].NomSQL + ")");
					Query.OraQuery.ExecSQL();
				}
			
				//Mise à jour de la clé primaire.
				if ((aModele?.IsClePrimaireModified == true) && (SQLText.Count > 0))
				{
					ClesText = "";
					// Joins key columns with commas, so ID and CODE give 'ID, CODE'.
					for (Cpt=0; Cpt <= SQLText.Count - 1; Cpt++)
					{
						if (Cpt != 0)
							ClesText = ClesText + ", ";
						ClesText = ClesText + SQLText[Cpt];
					}

					if (System.String.CompareOrdinal(ClesText, "") != 0)
					{
						try
						{
							if (aMajLabelIndex != null)
								aMajLabelIndex(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CreationClePrimaire, new object[] {ClesText}));
							Query.SetSQL("ALTER TABLE " + aModele.NomTableSQL(true) + " ADD PRIMARY KEY(" + ClesText + ")");
							Query.OraQuery.ExecSQL();

							aModele.IsClePrimaireModified = false;
						}
						catch (System.Exception E)
						{
							System.Exception E3 = E;
							mrCommun.Units.mrCommun.mrShowMessageTest("Interne : Une clé primaire existe déjà ou a la valeur 'null'\r\n" + E3.Message);
							// A failed ADD PRIMARY KEY is shown and rethrown as ExceptionDetail;
							// the finally still frees everything, but the flag stays set.
							throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ProblemeCreationClePrimaire, E3.Message);
						}
					}
					// Reached only on success or empty key text; clearing the flag stops the key
					// from being rebuilt next time.
					aModele.IsClePrimaireModified = false;
				}
			}
			finally
			{
				MetaData.Close();
				MetaData.Free();
				Query.Liberer();
				IndexColumns.Free();
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Devart.Odac.TOraSession OraConnection
		{
			get
			{
				return FOraConnection;
			}
		}
	}
}
