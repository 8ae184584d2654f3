/*
 * Reads and links connection-level metadata for the models of a connection. DW tables are tied to
 * the model they draw from, connection families are compared by layer and driver, and column and
 * table lists are read from the live database with fallbacks to the classic loaders. Table names
 * may hold {var:name} placeholders, which are expanded from FVariableList before they are put into
 * SQL. Most database work goes through FmrConnectionSource, and the table-name list is cached in
 * FNomTableList and refilled on each refresh.
 */
using System;
namespace mrConnexion
	{
	[Elrevia.Delphi.TUnitNameAttribute("mrConnexion")]
	public partial class TmrConnexion : mrComponent.TmrComponent
		{
		/// <summary>
		/// For each non-light model, the first '/'-separated part of each table name picks where
		/// the source model is looked for. If that part is "DW", the search runs over the other
		/// models of this connection. Otherwise it runs over the models of the FList entries whose
		/// Nom equals that part. A match needs NomArbre("") to equal the full table name. The loops
		/// never break, so the last match wins, and each matched table is cast to TmrTableDW.
		/// </summary>
		public  void LinkerTableDWModeleDW()
				{
				int i, j, k;
				mrModele.TmrModele LModele;
				int i1, ii;
				string LNom;
				Elrevia.Vcl.TStringList L_a = new Elrevia.Vcl.TStringList();
				for(i1=0;i1<=mrModeleList.Count-1;i1++)
					{
					LModele = mrModeleList[i1];
					if(!LModele.IsLight)
						{
						for(ii=0;ii<=LModele.mrTableList.Count-1;ii++)
							{
							// L_a is reused for every table, and only its first entry is read.
							mrCommun.Units.mrCommun.DonnerListeMot('/',LModele.mrTableList[ii].Nom,ref L_a);
							LNom=L_a.get_Strings(0);
							if(Elrevia.Delphi.Units.System.CompareStr(LNom,"DW")==0)
								{
								for(i=0;i<=mrModeleList.Count-1;i++)
									{
									// The i!=i1 test stops a DW table from linking to its own
									// model.
									if(i!=i1 && Elrevia.Delphi.Units.System.CompareStr(mrModeleList[i].NomArbre(""),LModele.mrTableList[ii].Nom)==0)
										{
										((mrTableDW.TmrTableDW)(LModele.mrTableList[ii])).mrModeleSource=mrModeleList[i];
										}
									}
								}
							else
								{
								// Example: for a table named "Ventes/Commandes", the FList entry
								// named "Ventes" is searched for a model whose tree name equals
								// "Ventes/Commandes".
								for(j=0;j<=FList.Count-1;j++)
									{
									if(Elrevia.Delphi.Units.System.CompareStr(FList[j].Nom,LNom)==0)
										{
										for(k=0;k<=((mrConnexion.TmrConnexion)(FList[j])).mrModeleList.Count-1;k++)
											{
											if(Elrevia.Delphi.Units.System.CompareStr(((mrConnexion.TmrConnexion)(FList[j])).mrModeleList[k].NomArbre(""),LModele.mrTableList[ii].Nom)==0)
												{
												((mrTableDW.TmrTableDW)(LModele.mrTableList[ii])).mrModeleSource=((mrConnexion.TmrConnexion)(FList[j])).mrModeleList[k];
												}
											}
										}
									}
								}
							}
						}
					}
				L_a.Free();
				}
		public  string GetFichierConnexion()
				{
				string LResult;
				// No separator is inserted, so the directory string is joined straight to FNom
				// before the ".inf" suffix.
				LResult=System.String.Concat(GetCheminRepertoire(),FNom,".inf");
				return LResult;
				}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassIsMemeType(mrConnexion.TmrConnexion.ConnexionClass Self,string aCoucheDBExpress,string aPilote,mrConnexion.TmrConnexion aConn)
				{
				bool LResult;
				if(ClassIsFirebirdNatif(Self,aCoucheDBExpress) || ClassIsFirebirdODBC(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsFirebirdNatif() || aConn.IsFirebirdODBC();
					}
				else if(ClassIsSQLServer(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsSQLServer();
					}
				else if(ClassIsInformix(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsInformix();
					}
				else if(ClassIsLuxena(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsLuxena();
					}
				else if(ClassIsOracle(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsOracle();
					}
				else if(ClassIsOracleODAC(Self,aCoucheDBExpress))
					{
					LResult=aConn.IsOracleODAC();
					}
				else if(ClassIsAS400(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsAS400();
					}
				else if(ClassIsMySQL(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsMySQL();
					}
				else if(ClassIsPostgreSQL(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsPostgreSQL();
					}
				else if(ClassIsSybase(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsSybase();
					}
				else if(ClassIsDBase(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsDBase();
					}
				else if(ClassIsAccess(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsAccess();
					}
				else if(ClassIsSage(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsSage();
					}
				else if(ClassIsSage500Modulaire(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsSage500Modulaire();
					}
				else if(ClassIsProgress(Self,aCoucheDBExpress,aPilote))
					{
					LResult=aConn.IsProgress();
					}
				else if(ClassIsVentePartnerParDefaut(Self,aCoucheDBExpress))
					{
					LResult=aConn.IsVentePartnerParDefaut();
					}
				else
					{
					// When no family matches and both layers start with "ODBC", the drivers must
					// be equal. Otherwise the two layer strings must be equal. CompareStr makes
					// both comparisons case-sensitive.
					if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.StrUtils.LeftStr(aCoucheDBExpress,4),"ODBC")==0 && Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.StrUtils.LeftStr(aConn.CoucheDBExpress,4),"ODBC")==0)
						{
						LResult=Elrevia.Delphi.Units.System.CompareStr(aPilote,aConn.Pilote)==0;
						}
					else
						{
						LResult=Elrevia.Delphi.Units.System.CompareStr(aCoucheDBExpress,aConn.CoucheDBExpress)==0;
						}
					}
				return LResult;
				}
		public  bool IsMemeType(mrConnexion.TmrConnexion aConn)
				{
				bool LResult;
				// Passes the run-time class of this object, so the class predicates that class
				// provides are the ones used, together with this connection's own layer and
				// driver.
				LResult=ClassIsMemeType(((mrConnexion.TmrConnexion.ConnexionClass)(Elrevia.Delphi.Units.System.GetMetaFromObject(this))),FCoucheDBExpress,FPilote,aConn);
				return LResult;
				}
		public  void SQLTableBeforeOpen(Elrevia.Vcl.TDataSet aDataSet)
				{
				// The same dataset is handed to the source connection first and then to the
				// destination connection.
				FmrConnectionSource.SQLTableBeforeOpen(aDataSet);
				FmrConnectionDestination.SQLTableBeforeOpen(aDataSet);
				}
		public  void RemplirChampList(mrTable.TmrTable aOwner,string aNomTable,mrChamp.TmrChampList aChampList)
				{
				// The arguments are packed into Lg so that LoadFieldList can receive them by ref
				// on the fallback paths.
				TableModel Lg = new TableModel();
				Lg.aChampList=aChampList;
				Lg.aNomTable=aNomTable;
				Lg.aOwner=aOwner;
				int i;
				mrConnection.TmrQuery LQuery;
				string LAfterReplace, LChaine;
				// Live metadata is used only when IsUtiliseMetaDataTable allows it. Otherwise the
				// classic field loader fills the list.
				if(IsUtiliseMetaDataTable())
					{
					try {
						LQuery=FmrConnectionSource.CreerQuery();
						try {
							FmrConnectionSource.Open();
							if(IsMySQL())
								{
								// Variables are expanded before the name is delimited. "describe"
								// returns the column name in field 0 and the type text in field 1.
								LQuery.SetSQL(System.String.Concat("describe ",AjouterDelimTable(PasserDansVariableList(Lg.aNomTable))));
								}
							else if(IsPostgreSQL())
								{
								// The regex strips one pair of surrounding double quotes, and
								// single quotes are doubled for the SQL literal. Example: "O'Hara"
								// in double quotes becomes O''Hara.
								LAfterReplace=System.Text.RegularExpressions.Regex.Replace(PasserDansVariableList(Lg.aNomTable),"^(\"{1})(.*)\\1$","$2").Replace("'","''");
								// attnum > 0 drops PostgreSQL system columns, and ORDER BY attnum
								// keeps table column order. As with describe, field 0 is the name
								// and field 1 is the formatted type.
								LQuery.SetSQL(System.String.Concat(System.String.Concat("SELECT a.attname , format_type(a.atttypid, atttypmod) FROM pg_class c, pg_attribute a, pg_type t WHERE c.relname = '",LAfterReplace,"'"),System.String.Concat(" AND a.attnum > 0"," AND a.attrelid = c.oid",System.String.Concat(" AND a.atttypid = t.oid"," ORDER BY a.attnum"))));
								}
							else
								{
								// Any other engine throws here, and the outer catch falls back to
								// LoadFieldList.
								throw new System.Exception(mrResourceString.Units.mrResourceString.rs_RequeteMetaDonneeNonGere);
								}
							LQuery.DataSet().Open();
							LQuery.DataSet().First();
							// The list is emptied only once the query has opened, so an open
							// failure leaves the old contents for the fallback.
							Lg.aChampList.Vider(false);
							while(!LQuery.DataSet().Eof)
								{
								// The type text is lowercased, so the substring tests below ignore
								// case.
								LChaine=Elrevia.Vcl.Units.SysUtils.LowerCase(LQuery.DataSet().Fields[1].AsString);
								mrConstante.TChampType LChampType;
								// 100 is the length for every non-text column, and for text
								// columns whose size can't be parsed.
								int LLongueur=100;
								// The order of these tests decides the type. "char", "text" and
								// "blob" win over everything else. "timestamp" is left to the
								// datetime test, so it is typed datetime.
								// Any name containing "int" (such as "point" or "interval") is
								// numeric too.
								if(Elrevia.Delphi.Units.System.Pos("char",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("text",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("blob",LChaine)>0)
									{
									LChampType=mrConstante.TChampType.ftmrTexte;
									if(Elrevia.Delphi.Units.System.Pos("(",LChaine)>0 && Elrevia.Delphi.Units.System.Pos(")",LChaine)>0)
										{
										try {
											// Takes the text between the first "(" and the first
											// ")". Example: "varchar(50)" has "(" at 8 and ")" at
											// 11, so MidStr(s, 9, 2) gives "50". A non-integer
											// there raises, the exception is swallowed, and 100 is
											// kept.
											LLongueur=Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.StrUtils.MidStr(LChaine,Elrevia.Delphi.Units.System.Pos("(",LChaine) + 1,Elrevia.Delphi.Units.System.Pos(")",LChaine) - Elrevia.Delphi.Units.System.Pos("(",LChaine) - 1));
											}
										catch(System.Exception) {
											}
										}
									}
								else if(Elrevia.Delphi.Units.System.Pos("int",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("decimal",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("float",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("double",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("bit",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("binary",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("year",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("bit",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("boolean",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("money",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("numeric",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("real",LChaine)>0)
									{
									LChampType=mrConstante.TChampType.ftmrNumerique;
									}
								else if(Elrevia.Delphi.Units.System.Pos("datetime",LChaine)>0 || Elrevia.Delphi.Units.System.Pos("timestamp",LChaine)>0)
									{
									LChampType=mrConstante.TChampType.ftmrDateTime;
									}
								else if(Elrevia.Delphi.Units.System.Pos("date",LChaine)>0)
									{
									// Reached only when the type does not contain "datetime" or
									// "timestamp", so it catches plain dates.
									LChampType=mrConstante.TChampType.ftmrDate;
									}
								else if(Elrevia.Delphi.Units.System.Pos("time",LChaine)>0)
									{
									// Tested last, so a type such as "time with time zone" is
									// typed time.
									LChampType=mrConstante.TChampType.ftmrTime;
									}
								else
									{
									// Unrecognised types default to text.
									LChampType=mrConstante.TChampType.ftmrTexte;
									}
								Lg.aChampList.Add(new mrChamp.TmrChamp(Lg.aOwner,Lg.aChampList,LQuery.DataSet().Fields[0].AsString,LChampType,LLongueur));
								LQuery.DataSet().Next();
								}
							}
						finally {
							// The dataset is closed and the query released even when reading
							// throws, before the outer catch runs.
							LQuery.DataSet().Close();
							LQuery.Liberer();
							}
						}
					catch(System.Exception E) {
						// The error is only shown as a message, and then the classic loader fills
						// the list instead.
						mrCommun.Units.mrCommun.mrShowMessageTest(E.Message);
						LoadFieldList(ref Lg,this);
						}
					}
				else
					{
					LoadFieldList(ref Lg,this);
					}
				// Runs after either path. A field whose name contains a control character U+0000
				// to U+001F asks the user for a new name, and cancelling keeps the old name.
				for(i=0;i<=Lg.aChampList.Count-1;i++)
					{
					if(Elrevia.Delphi.Units.System.Pos("\0",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0001",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0002",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0003",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0004",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0005",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0006",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0007",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\b",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\t",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\n",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\v",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\f",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\r",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u000e",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u000f",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0010",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0011",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0012",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0013",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0014",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0015",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0016",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0017",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0018",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u0019",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001a",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001b",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001c",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001d",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001e",Lg.aChampList[i].Nom)!=0 || Elrevia.Delphi.Units.System.Pos("\u001f",Lg.aChampList[i].Nom)!=0)
						{
						LChaine=Lg.aChampList[i].Nom;
						if(mrCommun.Units.mrCommun.mrInputQuery(mrResourceString.Units.mrResourceString.rs_RenommerChamp,mrResourceString.Units.mrResourceString.rs_ChampCaractereInterditRenommer,ref LChaine))
							{
							Lg.aChampList[i].Nom=LChaine;
							}
						}
					}
				}
		/// <summary>
		/// The fields are loaded with no owner table and joined with CommaText, which quotes names
		/// that contain spaces or commas. The rename prompt in RemplirChampList can fire here as
		/// well.
		/// </summary>
		public  string DonnerChampList(string aNomTable)
				{
				string LResult;
				int i;
				mrChamp.TmrChampList LChampList = new mrChamp.TmrChampList();
				RemplirChampList(null,aNomTable,LChampList);
				Elrevia.Vcl.TStringList LResultat = new Elrevia.Vcl.TStringList();
				for(i=0;i<=LChampList.Count-1;i++)
					{
					LResultat.Add(LChampList[i].Nom);
					}
				LResult=LResultat.CommaText;
				LChampList.Liberer();
				LResultat.Free();
				return LResult;
				}
		public  Elrevia.Vcl.TTreeNode CreerNoeud(Elrevia.Vcl.TTreeView atv,bool aVisible)
				{
				Elrevia.Vcl.TTreeNode LResult;
				Elrevia.Vcl.TTreeNode LNode;
				// Adds a root-level node that shows Nom and keeps this connection as its data
				// object.
				LNode=atv.Items.AddObject(null,Nom,this);
				LNode.ImageIndex=GetImageIndex();
				LNode.SelectedIndex=GetImageIndex();
				if(aVisible)
					{
					LNode.MakeVisible();
					LNode.Selected=true;
					}
				LResult=LNode;
				return LResult;
				}
		public  bool IsTableBDExist(string aNomTable)
				{
				bool LResult;
				LResult=false;
				// Only the owning project's DW connection is checked. Any other connection returns
				// false without querying.
				if(System.Object.Equals(this,((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrConnDW))
					{
					// Each call requeries the table list through RafraichirNomTableList and then
					// looks for an exact entry.
					if(RafraichirNomTableList().IndexOf(aNomTable)!=-1)
						{
						LResult=true;
						}
					}
				return LResult;
				}
		/// <summary>
		/// Returns the FNomTableList field itself, not a copy, so callers share it and its contents
		/// change on the next refresh.
		/// </summary>
		public  Elrevia.Vcl.TStringList RafraichirNomTableList()
				{
				Elrevia.Vcl.TStringList LResult;
				mrConnection.TmrQuery LQuery;
				if(IsUtiliseShowTable())
					{
					try {
						LQuery=FmrConnectionSource.CreerQuery();
						try {
							// The cached list is cleared before "show tables" refills it from the
							// first column.
							FNomTableList.Clear();
							LQuery.SetSQL("show tables");
							LQuery.DataSet().Open();
							LQuery.DataSet().First();
							while(!LQuery.DataSet().Eof)
								{
								FNomTableList.Add(LQuery.DataSet().Fields[0].AsString);
								LQuery.DataSet().Next();
								}
							LQuery.DataSet().Close();
							}
						finally {
							LQuery.Liberer();
							}
						}
					catch(System.Exception E) {
						mrCommun.Units.mrCommun.mrShowMessageTest(E.Message);
						// On failure the classic table listing is used, writing into the same
						// shared list.
						FmrConnectionSource.RafraichirNomTableListClassique(FNomTableList);
						}
					}
				else
					{
					FmrConnectionSource.RafraichirNomTableListClassique(FNomTableList);
					}
				LResult=FNomTableList;
				return LResult;
				}
		/// <summary>
		/// Repeatedly takes the name between the first "{var:" and the first "}", then replaces
		/// every occurrence of that placeholder with its value. Example: "{var:pre}_ventes" with
		/// pre=T becomes "T_ventes". The loop stops when no placeholder remains or when the next
		/// name is unknown, and that unknown placeholder and any later ones stay as written.
		/// </summary>
		public  string PasserDansVariableList(string aNomTable)
				{
				string LResult;
				int i;
				string Lt=aNomTable;
				i=Elrevia.Delphi.Units.System.Pos("{var:",Lt);
				if(i!=0)
					{
					string Ls;
					while(true)
						{
						// Copy is 1-based: the name starts 5 characters after "{var:" and ends
						// just before the first "}" in the whole string.
						Ls=Elrevia.Delphi.Units.System.Copy(Lt,i + 5,Elrevia.Delphi.Units.System.Pos("}",Lt) - i - 5);
						if(FVariableList.IndexOfName(Ls)==-1)
							{
							break;
							}
						Lt=Elrevia.Vcl.Units.SysUtils.StringReplace(Lt,System.String.Concat("{var:",Ls,"}"),(FVariableList.get_Values(Ls)),(Elrevia.Vcl.TReplaceFlags)(1 << (int)Elrevia.Vcl.TReplaceFlag.rfReplaceAll));
						i=Elrevia.Delphi.Units.System.Pos("{var:",Lt);
						if(i==0)
							{
							break;
							}
						}
					}
				LResult=Lt;
				return LResult;
				}
		public  bool IsVariableExiste(string aNom)
				{
				bool LResult;
				int i;
				LResult=false;
				// Only the first placeholder in aNom is checked, and the same "}" rule as
				// PasserDansVariableList applies.
				i=Elrevia.Delphi.Units.System.Pos("{var:",aNom);
				if(i!=0 && FVariableList.IndexOfName(Elrevia.Delphi.Units.System.Copy(aNom,i + 5,Elrevia.Delphi.Units.System.Pos("}",aNom) - i - 5))!=-1)
					{
					LResult=true;
					}
				return LResult;
				}
		public  void MAJDescriptionAS400(mrModele.TmrModele aModeleEC)
				{
				int i, j, k;
				mrChamp.TmrChampList LChampList;
				Elrevia.Vcl.TSQLQuery LQuery;
				string LBoolResult="";
				// Asks for an AS400 library name, and cancelling does nothing. The fields come
				// from aModeleEC, or from every model of this connection when it is null.
				if(mrCommun.Units.mrCommun.mrInputQuery(mrResourceString.Units.mrResourceString.rs_Bibliotheque,mrResourceString.Units.mrResourceString.rs_VeuillezSaisirBibliotheque,ref LBoolResult))
					{
					LQuery=new Elrevia.Vcl.TSQLQuery(this);
					LChampList=new mrChamp.TmrChampList();
					if(aModeleEC!=null)
						{
						for(i=0;i<=aModeleEC.mrTableList.Count-1;i++)
							{
							for(j=0;j<=aModeleEC.mrTableList[i].mrChampList.Count-1;j++)
								{
								LChampList.Add((aModeleEC.mrTableList[i].mrChampList[j]));
								}
							}
						}
					else
						{
						for(k=0;k<=FmrModeleList.Count-1;k++)
							{
							for(i=0;i<=FmrModeleList[k].mrTableList.Count-1;i++)
								{
								for(j=0;j<=FmrModeleList[k].mrTableList[i].mrChampList.Count-1;j++)
									{
									LChampList.Add((FmrModeleList[k].mrTableList[i].mrChampList[j]));
									}
								}
							}
						}
					try {
						// The source connection must be a TmrSQLConnection for this cast.
						LQuery.SQLConnection=((mrSQLConnection.TmrSQLConnection)(FmrConnectionSource)).SQLConnection;
						// Lets the interface repaint before the catalog query, which may take some
						// time.
						Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
						// The library name is inserted into the catalog command exactly as typed.
						LQuery.SQL.Text=System.String.Concat("CATALOG Retrieve(Field) Library(",LBoolResult,")");
						try {
							LQuery.Open();
							Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
							LQuery.First();
							while(!LQuery.Eof)
								{
								for(i=0;i<=LChampList.Count-1;i++)
									{
									// A catalog row matches a field when its trimmed column 3
									// equals the trimmed field name and its trimmed column 2
									// occurs inside the owning table's Nom. Column 4 then becomes
									// the field's description. Every row is checked against every
									// collected field.
									if(Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.Trim(LChampList[i].Nom),Elrevia.Vcl.Units.SysUtils.Trim(LQuery.Fields[3].AsString))==0 && Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.Units.SysUtils.Trim(LQuery.Fields[2].AsString),((mrTable.TmrTable)(Elrevia.Vcl.TComponentHelper.get_Owner(LChampList[i]))).Nom)!=0)
										{
										LChampList[i].DescriptionBDD=LQuery.Fields[4].AsString;
										}
									}
								LQuery.Next();
								}
							// Table visuals are refreshed only when a single model was given.
							if(aModeleEC!=null)
								{
								for(i=0;i<=aModeleEC.mrTableList.Count-1;i++)
									{
									aModeleEC.mrTableList[i].InitialiserVisuel();
									}
								}
							}
						catch(System.Exception E) {
							// Query errors are shown as an information dialog rather than raised.
							mrCommun.Units.mrCommun.mrMessageDlg(System.String.Concat(mrResourceString.Units.mrResourceString.rs_ImpRecupDescriptionChamps,"\r","\n",E.Message),Elrevia.Vcl.TMsgDlgType.mtInformation,(Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbOK),0);
							}
						}
					finally {
						// The query is closed and freed, and the temporary field list freed,
						// whether or not reading failed.
						LQuery.Close();
						LQuery.Free();
						LChampList.Free();
						}
					}
				}
		}
	}
