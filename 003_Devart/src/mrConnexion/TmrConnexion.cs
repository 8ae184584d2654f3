/*
 * Models one named database connection in a project, including its connection parameters, driver
 * flags, model list, and the on-disk folder that holds its files. The parameter list (FParametre)
 * is the single store for the database, user and password values. The comma-text getter and setter
 * translate between a separate HostName entry and a combined "host:database" value. Renaming moves
 * the connection's folder and its .inf and .dic files under the project's Modele directory,
 * through SVN when the project uses it, and then renames the tables of auto-named models. Liberer
 * and Supprimer tear the object down; Supprimer nulls the lists it deletes so that Liberer's null
 * checks skip them.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using mrChampDico;
using mrCommun;
using mrComponent;
using mrConnexion;
using mrConstante;
using mrDossierDW;
using mrModele;
using mrProjet;
using mrProjetData;
using mrResourceString;

namespace mrConnexion
{
	[TUnitName("mrConnexion")]
	public partial class TmrConnexion : TmrComponent
	{
		protected internal System.String FDescription;
		protected internal System.String FCoucheDBExpress;
		protected internal System.String FPilote;
		/// <summary>
		/// Name=value pairs; the code reads the Database, User_name, HostName and password keys
		/// from it.
		/// </summary>
		protected internal TStringList FParametre;
		/// <summary>
		/// Encrypted copy of the password entry in FParametre; it is recomputed only when a setter
		/// sees that password value change.
		/// </summary>
		protected internal System.String FMotDePasseCrypte;
		protected internal TSyntaxeSQL FSyntaxeSQL;
		protected internal mrConnection.TmrConnection FmrConnectionSource;
		protected internal mrConnection.TmrConnection FmrConnectionDestination;
		protected internal TmrModeleList FmrModeleList;
		/// <summary>
		/// Created with Sorted set to true in both constructors.
		/// </summary>
		protected internal TStringList FNomTableList;
		protected internal TStringList FVariableList;
		protected internal TmrChampDicoList FChampDicoList;
		protected internal TmrDossierDWList FmrDossierDWList;
		protected internal System.String FProprietaire;
		protected internal System.String FProprietaireModifie;
		protected internal bool FIsVisible;
		protected internal bool FIsGererErreurSource;
		protected internal bool FIsOpenDansThread;
		protected internal bool FIsAliasChamp;
		protected internal bool FIsOracleToutRecuperer;
		protected internal bool FIsOracleGererTailleDW;
		protected internal bool FIsIB;
		protected internal bool FIsAutoCommit;
		protected internal bool FIsVentePartner;
		protected internal bool FIsUniverse;
		protected internal bool FIsListeTableRefreshAuto;
		protected internal bool FIsUniDAC;

		private System.ComponentModel.Component Owner
		{
			get { return TComponentHelper.get_Owner(this); }
		}
		/// <summary>
		/// Ordinal comparison with null treated as "", so a null field equals an empty string and
		/// neither side throws.
		/// </summary>
		private static System.Int32 ComparerChaine(System.String Gauche, System.String Droite)
		{
			return System.String.CompareOrdinal(Gauche ?? "", Droite ?? "");
		}
		internal System.String GetNomSQL()
		{
			System.String Result;
			Result = mrCommun.Units.mrCommun.Syntaxer(Nom, 10);
			return Result;
		}
		/// <summary>
		/// False for native Firebird, Firebird over ODBC and MySQL, and true for every other
		/// connection kind.
		/// </summary>
		internal System.Boolean GetIsBooleenBooleen()
		{
			System.Boolean Result;
			{
				int IsBooleen;
				if (IsFirebirdNatif() || IsFirebirdODBC() || IsMySQL())
				{
					IsBooleen = 0;
				}
				else
				{
					IsBooleen = 1;
				}
				Result = IsBooleen != 0;
			}
			return Result;
		}
		internal System.Boolean GetIsConnexionFichier()
		{
			System.Boolean Result;
			Result = ComparerChaine(FCoucheDBExpress, "Fichier") == 0;
			return Result;
		}
		/// <summary>
		/// Returns 2 for a file connection, 1 when this object is the project's mrConnDW
		/// connection, and 0 otherwise; the file test wins even for the DW connection.
		/// </summary>
		internal System.Int32 GetImageIndex()
		{
			System.Int32 Result;
			if (GetIsConnexionFichier())
			{
				Result = 2;
			}
			else
			{
				if (object.Equals(this, ((TmrProjet) Owner).mrConnDW))
				{
					Result = 1;
				}
				else
				{
					Result = 0;
				}
			}
			return Result;
		}
		internal System.String GetCheminRepertoire()
		{
			System.String Result;
			// The result ends with a separator, so callers such as GetCheminDictionnaire append a
			// file name directly.
			Result = ((TmrProjet) Owner).CheminMySystem + "Modele" + System.IO.Path.DirectorySeparatorChar + FNom + System.IO.Path.DirectorySeparatorChar;
			return Result;
		}
		internal System.String GetCheminDictionnaire()
		{
			System.String Result;
			Result = GetCheminRepertoire() + FNom + ".dic";
			return Result;
		}
		/// <summary>
		/// For native Firebird, this reverses what SetParametreCommaText stores: a "host:path"
		/// Database is split back into a HostName entry placed first plus the bare path. FParametre
		/// itself is never changed; the work happens on a temporary copy.
		/// </summary>
		internal System.String GetParametreCommaText()
		{
			System.String Result;
			TStringList StringList;
			Result = FParametre.CommaText;
			if (IsFirebirdNatif())
			{
				int i;
				// Pos is 1-based, so i is the position of the first colon, and 0 means there is
				// none.
				i = Elrevia.Delphi.Units.System.Pos(":", FParametre.get_Values("Database"));
				if (i != 0)
				{
					if ((FParametre.get_Values("Database")?.Length ?? 0) > i)
					{
						// Index i (0-based) is the character just after the colon. For
						// "srv:/db/x.fdb", i = 4, the character is '/', so HostName=srv and
						// Database=/db/x.fdb. For "C:\x.fdb", the character is '\', so the value
						// is returned unchanged.
						if (FParametre.get_Values("Database")[i + 1 - 1] != '\\')
						{
							StringList = new TStringList();
							StringList.CommaText = Result;
							StringList.Insert(0, "HostName=" + StrUtils.LeftStr(FParametre.get_Values("Database"), i - 1));
							StringList.set_Values("Database", StrUtils.RightStr(FParametre.get_Values("Database"), (FParametre.get_Values("Database")?.Length ?? 0) - i));
							Result = StringList.CommaText;
							StringList.Free();
						}
					}
				}
			}
			return Result;
		}
		internal System.String GetDatabase()
		{
			System.String Result;
			Result = FParametre.get_Values("Database");
			return Result;
		}
		internal System.String GetUser_name()
		{
			System.String Result;
			Result = FParametre.get_Values("User_name");
			return Result;
		}
		internal System.String GetPassword()
		{
			System.String Result;
			Result = FParametre.get_Values("Password");
			return Result;
		}
		/// <summary>
		/// The checks run in priority order: UniDAC first, then Oracle ODAC, then Interbase (only
		/// when FIsIB is also set), then ADO, and finally the cSQL default.
		/// </summary>
		internal mrConstante.TConnectionType GetConnectionTypeSource()
		{
			mrConstante.TConnectionType Result;
			if (FIsUniDAC)
			{
				Result = mrConstante.TConnectionType.cUniDAC;
			}
			else
			{
				if (IsOracleODAC())
				{
					Result = mrConstante.TConnectionType.cODAC;
				}
				else
				{
					if (FIsIB && IsFirebirdNatif())
					{
						Result = mrConstante.TConnectionType.cInterbase;
					}
					else
					{
						if (IsADO())
						{
							Result = mrConstante.TConnectionType.cADO;
						}
						else
						{
							Result = mrConstante.TConnectionType.cSQL;
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Differs from the source variant in two ways: ODAC is never chosen, and native Firebird
		/// gives cInterbase whatever FIsIB says.
		/// </summary>
		internal mrConstante.TConnectionType GetConnectionTypeDestination()
		{
			mrConstante.TConnectionType Result;
			if (FIsUniDAC)
			{
				Result = mrConstante.TConnectionType.cUniDAC;
			}
			else
			{
				if (IsFirebirdNatif())
				{
					Result = mrConstante.TConnectionType.cInterbase;
				}
				else
				{
					if (IsADO())
					{
						Result = mrConstante.TConnectionType.cADO;
					}
					else
					{
						Result = mrConstante.TConnectionType.cSQL;
					}
				}
			}
			return Result;
		}
		internal void SetCoucheDBExpress([System.Runtime.InteropServices.In] System.String Value)
		{
			if (ComparerChaine(FCoucheDBExpress, Value) != 0)
			{
				FCoucheDBExpress = Value;
			}
		}
		internal void SetPilote([System.Runtime.InteropServices.In] System.String Value)
		{
			if (ComparerChaine(FPilote, Value) != 0)
			{
				FPilote = Value;
			}
		}
		/// <summary>
		/// Nothing happens when the text is unchanged, so the connection is not reinitialised
		/// needlessly.
		/// </summary>
		internal void SetParametreCommaText([System.Runtime.InteropServices.In] System.String Value)
		{
			if (ComparerChaine(FParametre.CommaText, Value) != 0)
			{
				System.String PasswordBeforeChange;
				// The old password is captured before the list is replaced, so the encrypted copy
				// is regenerated only on a real change.
				PasswordBeforeChange = FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword);
				FParametre.CommaText = Value;
				// Stores a native Firebird host inside Database as "host:database" and clears
				// HostName. GetParametreCommaText splits them again.
				if (IsFirebirdNatif() && ComparerChaine(FParametre.get_Values("HostName"), "") != 0)
				{
					FParametre.set_Values("Database", FParametre.get_Values("HostName") + ":" + FParametre.get_Values("Database"));
					FParametre.set_Values("HostName", "");
				}
				if (ComparerChaine(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), PasswordBeforeChange) != 0)
				{
					FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
				}
				// Runs after every real parameter change, once the host folding and password
				// encryption are done.
				ReInitialiserConnection(false);
			}
		}
		/// <summary>
		/// Unlike the other setters, there is no change check and no connection reinitialisation.
		/// </summary>
		internal void SetUser_name([System.Runtime.InteropServices.In] System.String Value)
		{
			FParametre.set_Values("User_name", Value);
		}
		internal void SetPassword([System.Runtime.InteropServices.In] System.String Value)
		{
			if (ComparerChaine(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword), Value) != 0)
			{
				FParametre.set_Values(mrConstante.Units.mrConstante.cClePassword, Value);
				FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
			}
		}
		/// <summary>
		/// An unchanged name, or one that IsNomFichierAutorise rejects, leaves everything as it
		/// was. A name already used by another connection in FList only shows a message.
		/// </summary>
		protected internal override void SetNom([System.Runtime.InteropServices.In] System.String Value)
		{
			if (ComparerChaine(FNom, Value) != 0)
			{
				System.Int32 Index;
				TmrProjet OldmrProjet;
				OldmrProjet = ((TmrProjet) Owner);
				if (mrCommun.Units.mrCommun.IsNomFichierAutorise(Value))
				{
					if (FList.GetByNom(Value, this, true) != null)
					{
						mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_ConnexionExisteChanger, TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
					}
					else
					{
						System.Int32 EndLoop;
						System.Int32 EndLoop_0;
						System.String OldNomComptage;
						System.String OldNom;
						System.Boolean LaTableExisteDeja;
						// Checks, before anything is renamed, whether any model's current SQL
						// table name already exists in the DW. If refreshing or reading the DW
						// table list throws, the answer is taken as false. File connections skip
						// the check.
						if (!IsConnexionFichier)
						{
							try
							{
								OldmrProjet.mrConnDW.RafraichirNomTableList();
								LaTableExisteDeja = false;
								EndLoop = FmrModeleList.Count - 1;
								for (Index = 0; Index <= EndLoop; Index++)
								{
									if (OldmrProjet.mrConnDW.NomTableList.IndexOf(FmrModeleList[Index].NomTableSQL(true)) != -1)
									{
										LaTableExisteDeja = true;
										break;
									}
								}
							}
							catch (System.Exception)
							{
								LaTableExisteDeja = false;
							}
						}
						else
						{
							LaTableExisteDeja = false;
						}
						// On a failed copy or rename, a message is shown and the method returns.
						// This happens before FNom changes, so the object keeps its old name.
						if (OldmrProjet is TmrProjetData && ((TmrProjetData) OldmrProjet).IsSVN)
						{
							// Under SVN, the folder is copied instead of moved, and the copied
							// .svn folder is deleted. The copy can then be SVN-added while the old
							// folder is SVN-deleted.
							if (!mrCommun.Units.mrCommun.CopierRepertoire(CheminRepertoire, OldmrProjet.CheminMySystem + "Modele" + "\\" + Value))
							{
								mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[]{FNom}), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
								return;
							}
							mrCommun.Units.mrCommun.SupprimerRepertoire(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + ".svn" + "\\", false, true);
							// The files are still named after the old name (FNom has not been
							// updated yet) but now sit in the new folder.
							if (!SysUtils.RenameFile(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".inf", OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + Value + ".inf"))
							{
								mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[]{FNom}), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
								return;
							}
							// The .dic file is optional; it is renamed only when it exists.
							if (SysUtils.FileExists(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".dic"))
							{
								if (!SysUtils.RenameFile(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".dic", OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + Value + ".dic"))
								{
									mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[]{FNom}), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
									return;
								}
							}
							((TmrProjetData) OldmrProjet).SVNDelete(CheminRepertoire);
							((TmrProjetData) OldmrProjet).SVNAdd(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value);
						}
						else
						{
							// Without SVN, the folder itself is renamed, and then the .inf and
							// .dic files inside it.
							if (!SysUtils.RenameFile(CheminRepertoire, OldmrProjet.CheminMySystem + "Modele" + "\\" + Value))
							{
								mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeRenommageConnexion, new object[]{FNom}), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
								return;
							}
							SysUtils.RenameFile(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".inf", OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + Value + ".inf");
							if (SysUtils.FileExists(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".dic"))
							{
								SysUtils.RenameFile(OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + FNom + ".dic", OldmrProjet.CheminMySystem + "Modele" + "\\" + Value + "\\" + Value + ".dic");
							}
						}
						// FNom changes only after the files have moved, so CheminRepertoire
						// pointed at the old folder for every step above.
						OldNom = FNom;
						FNom = Value;
						if (OldmrProjet.mrConnDW != null && OldmrProjet.mrConnDW.IsConnexionUtilisee(this))
						{
							// Gives the DW connection the old and new names when it uses this
							// connection.
							OldmrProjet.mrConnDW.RenommerVisuelTableConn(OldNom, FNom, null);
						}
						EndLoop_0 = FmrModeleList.Count - 1;
						for (Index = 0; Index <= EndLoop_0; Index++)
						{
							// Only models that are both loaded and auto-named have their SQL table
							// names regenerated from the new connection name.
							if (FmrModeleList[Index].IsChargement && FmrModeleList[Index].IsNommageAuto)
							{
								// When the DW held one of this connection's table names before the
								// rename, the old name is saved before regeneration. The DW table
								// under that old name is then deleted.
								if (LaTableExisteDeja && OldmrProjet.mrConnDW.NomTableList.IndexOf(FmrModeleList[Index].NomTableSQL(true)) != -1)
								{
									OldNomComptage = FmrModeleList[Index].NomTableSQL(true);
									FmrModeleList[Index].RegenererNomTableSQL(true);
									OldmrProjet.mrConnDW.SupprimerTableBD(OldNomComptage, FmrModeleList[Index], true, false);
								}
								else
								{
									FmrModeleList[Index].RegenererNomTableSQL(true);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Sets up empty lists, an empty encrypted password and flag defaults from mrConstante. The
		/// name, description, layer and driver are left to other code.
		/// </summary>
		public TmrConnexion(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FParametre = new TStringList();
			FMotDePasseCrypte = "";
			FmrModeleList = new TmrModeleList();
			FNomTableList = new TStringList();
			FNomTableList.Sorted = true;
			FmrDossierDWList = new TmrDossierDWList();
			FChampDicoList = new TmrChampDicoList();
			FVariableList = new TStringList();
			FIsGererErreurSource = mrConstante.Units.mrConstante.cDefautIsGererErreurSource;
			FIsOpenDansThread = mrConstante.Units.mrConstante.cDefautIsOpenDansThread;
			FIsAliasChamp = mrConstante.Units.mrConstante.cDefautIsAliasChamp;
			FIsOracleToutRecuperer = mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer;
			FIsOracleGererTailleDW = mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW;
			FIsIB = mrConstante.Units.mrConstante.cDefautIsComposantIB;
			FIsAutoCommit = mrConstante.Units.mrConstante.cDefautIsAutoCommit;
			FIsVentePartner = mrConstante.Units.mrConstante.cDefautIsVentePartner;
			FIsListeTableRefreshAuto = mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto;
			FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
			FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
		}
		/// <summary>
		/// Chains to the (owner, list) constructor, then creates the lists and flag defaults. It
		/// also sets the name, an empty description, the layer and the driver.
		/// </summary>
		public TmrConnexion(System.ComponentModel.Component aOwner, TmrConnexionList aList, System.String aNom, System.String aCoucheDBExpress, System.String aPilote) : this(aOwner, aList)
		{
			FParametre = new TStringList();
			FMotDePasseCrypte = "";
			FmrModeleList = new TmrModeleList();
			FNomTableList = new TStringList();
			FNomTableList.Sorted = true;
			FmrDossierDWList = new TmrDossierDWList();
			FChampDicoList = new TmrChampDicoList();
			FVariableList = new TStringList();
			FIsGererErreurSource = mrConstante.Units.mrConstante.cDefautIsGererErreurSource;
			FIsOpenDansThread = mrConstante.Units.mrConstante.cDefautIsOpenDansThread;
			FIsAliasChamp = mrConstante.Units.mrConstante.cDefautIsAliasChamp;
			FIsOracleToutRecuperer = mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer;
			FIsOracleGererTailleDW = mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW;
			FIsIB = mrConstante.Units.mrConstante.cDefautIsComposantIB;
			FIsAutoCommit = mrConstante.Units.mrConstante.cDefautIsAutoCommit;
			FIsVentePartner = mrConstante.Units.mrConstante.cDefautIsVentePartner;
			FIsListeTableRefreshAuto = mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto;
			FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
			FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
			FNom = aNom;
			FDescription = "";
			FCoucheDBExpress = aCoucheDBExpress;
			FPilote = aPilote;
		}
		/// <summary>
		/// Both connections are closed before they are released. Base Liberer runs last, after all
		/// owned lists are freed.
		/// </summary>
		public override void Liberer()
		{
			FParametre.Free();
			if (FmrConnectionSource != null)
			{
				FmrConnectionSource.Close();
				FmrConnectionSource.Liberer();
			}
			if (FmrConnectionDestination != null)
			{
				FmrConnectionDestination.Close();
				FmrConnectionDestination.Liberer();
			}
			if (FmrModeleList != null)
			{
				FmrModeleList.Liberer();
			}
			FNomTableList.Free();
			if (FmrDossierDWList != null)
			{
				FmrDossierDWList.Liberer();
			}
			if (FChampDicoList != null)
			{
				FChampDicoList.Liberer();
			}
			FVariableList.Free();
			base.Liberer();
		}
		public override void Supprimer()
		{
			// The object is removed from its list first. The folder is deleted only when the name
			// is not empty, so an empty name never targets the Modele directory itself.
			FList.Remove(this);
			if (ComparerChaine(GetNom(), "") != 0)
			{
				if (Owner is TmrProjetData && ((TmrProjetData) Owner).IsSVN)
				{
					((TmrProjetData) Owner).SVNDelete(((TmrProjet) Owner).CheminMySystem + "Modele" + "\\" + GetNom() + "\\");
				}
				// Whether the folder goes to the recycle bin follows the project's
				// IsSupprimerDansCorbeille setting.
				mrCommun.Units.mrCommun.SupprimerRepertoire(((TmrProjet) Owner).CheminMySystem + "Modele" + "\\" + GetNom() + "\\", ((TmrProjet) Owner).IsSupprimerDansCorbeille(), true);
			}
			FmrModeleList.Supprimer();
			// Setting these to null makes a later Liberer skip them through its null checks.
			FmrModeleList = null;
			FChampDicoList.Supprimer();
			FChampDicoList = null;
			base.Supprimer();
		}
	}
}
