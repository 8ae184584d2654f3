/*
 * Loads and saves a connection's settings as an XML document, and can fill them with fixed
 * built-in defaults instead. Charger reads the XML from a decrypted stream or from a file into the
 * F* fields, the parameter list and the SQL syntax record. It then rebuilds the connection and
 * loads the field dictionary. Sauver writes the same fields back to a .inf file under the owner
 * project's folder. Passwords are kept in two forms: FParametre holds the decrypted value in
 * memory, and FMotDePasseCrypte holds the encrypted one that goes to disk. InitialiserDW and
 * InitialiserDemonstration fill the same fields with hard-coded values, rebuild the connection and
 * call Sauver only when GetIsDataAndCo returns true.
 */
using System;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace mrConnexion
{
	[Elrevia.Delphi.TUnitNameAttribute(@"mrConnexion")]
	public partial class TmrConnexion: mrComponent.TmrComponent
	{
		/// <summary>
		/// Returns true once the XML has been loaded and applied, and false when the input is not a
		/// stream and the file does not exist; in that false case no field except FNom is touched.
		/// A file that exists but cannot be read raises an ExceptionDetail instead of returning
		/// false.
		/// </summary>
		public System.Boolean Charger(mrConstante.TChargementInfo aChargementInfo, System.Boolean aIsServeurCrypte)
		{
			System.Boolean result = false;Elrevia.Vcl.TXMLDocument vXml = default(Elrevia.Vcl.TXMLDocument);
			int vListeNodeIndex = 0, vListeNodeHigh = 0;
			Elrevia.Vcl.IXMLNode vSyntaxeSQLNode = default(Elrevia.Vcl.IXMLNode);
			Elrevia.Vcl.IXMLNode vListeTableNode = default(Elrevia.Vcl.IXMLNode);
			
			// The name is assigned before the existence check, so it changes even when the method
			// returns false, and it is used later for the Datawarehouse test and the .dic path.
			FNom = aChargementInfo.Nom;
			if ( aChargementInfo.IsStream || Elrevia.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier) )
			{
				vXml = new Elrevia.Vcl.TXMLDocument(this);
				// The DOM vendor is set before Active so the document is created with the vendor
				// named by cNomDOMVendor.
				vXml.DOMVendor = Elrevia.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
				vXml.Active = true;
				if ( aChargementInfo.IsStream )
				{
					Elrevia.Vcl.TStream vTmp = default(Elrevia.Vcl.TStream);
					// Stream input is decrypted into a temporary stream that is parsed and then
					// freed here; the caller's stream is passed only to DecrypterStream.
					vTmp = mrCommun.Units.mrCommun.DecrypterStream(aChargementInfo.Stream);
					vXml.LoadFromStream(vTmp, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
					vTmp.Free();
				}
				else
				{
					try
					{
						vXml.LoadFromFile(aChargementInfo.Fichier);
					}
					catch (System.Exception excpt)
					{
						// The read error is logged only when global journaling is on, then always
						// rethrown with the file name in the message and the original text as
						// detail.
						if ( mrConstante.Units.mrConstante.GLOBAL_JOURNAL )
						{
							mrCommun.Units.mrCommun.Journal(excpt.Message, @"");
						}
						throw new mrCommun.ExceptionDetail(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new System.Object[]{aChargementInfo.Fichier}), excpt.Message);
					}
				}
				// From here on each value is read by element name under the root, so the order of
				// elements in the file does not matter.
				result = true;
				FDescription = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescription)].Text;
				FCoucheDBExpress = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleCoucheDBExpress)].Text;
				// Only that one literal layer name is rewritten; every other value is kept exactly
				// as read.
				if ( FCoucheDBExpress == @"SQL Server" )
				{
					FCoucheDBExpress = @"MSSQL";
				}
				FPilote = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePilote)].Text;
				// The parameter text goes through InterpreterPourcent before being split as comma
				// text into name=value lines.
				FParametre.CommaText = mrCommun.Units.mrCommun.InterpreterPourcent(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleParametre)].Text);
				// The stored value is the encrypted password; it is kept apart so Sauver can write
				// it back without encrypting again.
				FMotDePasseCrypte = FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword);
				// When decryption yields an empty string, the list is given an explicit empty
				// password line instead of the encrypted text.
				if ( mrCommun.Units.mrCommun.DecrypterMotDePasse(FMotDePasseCrypte) == @"" )
				{
					if ( FParametre.IndexOfName(mrConstante.Units.mrConstante.cClePassword) == -1 )
					{
						// Insert and Strings are used with a "key=" line because assigning an
						// empty value through Values removes the entry under VCL TStrings rules.
						// Example: with User_Name at index 2 the line goes to index 3; with no
						// User_Name, IndexOfName gives -1 and the line goes to index 0.
						FParametre.Insert(FParametre.IndexOfName(@"User_Name") + 1, mrConstante.Units.mrConstante.cClePassword + @"=");
					}
					else
					{
						FParametre.set_Strings(FParametre.IndexOfName(mrConstante.Units.mrConstante.cClePassword), mrConstante.Units.mrConstante.cClePassword + @"=");
					}
				}
				else
				{
					// The in-memory list now holds the clear password, while FMotDePasseCrypte
					// keeps the encrypted one.
					FParametre.set_Values(mrConstante.Units.mrConstante.cClePassword, mrCommun.Units.mrCommun.DecrypterMotDePasse(FMotDePasseCrypte));
				}
				// Each flag falls back to its cDefaut constant when the element text is not a
				// recognised boolean, including when it is empty.
				FIsGererErreurSource = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsGererErreurSource)].Text, mrConstante.Units.mrConstante.cDefautIsGererErreurSource, false);
				FIsOpenDansThread = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsOpenDansThread)].Text, mrConstante.Units.mrConstante.cDefautIsOpenDansThread, false);
				FIsAliasChamp = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsAliasChamp)].Text, mrConstante.Units.mrConstante.cDefautIsAliasChamp, false);
				FIsOracleToutRecuperer = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsOracleToutRecuperer)].Text, mrConstante.Units.mrConstante.cDefautIsOracleToutRecuperer, false);
				FIsOracleGererTailleDW = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsOracleGererTailleDW)].Text, mrConstante.Units.mrConstante.cDefautIsOracleGererTailleDW, false);
				FIsIB = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsIB)].Text, mrConstante.Units.mrConstante.cDefautIsComposantIB, false);
				FIsAutoCommit = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsAutoCommit)].Text, mrConstante.Units.mrConstante.cDefautIsAutoCommit, false);
				// Empty text is handled apart from unparsable text: empty uses the computed
				// IsVentePartnerParDefaut, while non-boolean text falls back to the constant
				// cDefautIsVentePartner.
				if ( vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVentePartner)].Text == @"" )
				{
					FIsVentePartner = IsVentePartnerParDefaut();
				}
				else
				{
					FIsVentePartner = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVentePartner)].Text, mrConstante.Units.mrConstante.cDefautIsVentePartner, false);
				}
				// Same split as above: empty text asks IsODBCUniverse, and bad text uses
				// cDefautIsUniverse.
				if ( vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsUniverse)].Text == @"" )
				{
					FIsUniverse = IsODBCUniverse();
				}
				else
				{
					FIsUniverse = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsUniverse)].Text, mrConstante.Units.mrConstante.cDefautIsUniverse, false);
				}
				FIsListeTableRefreshAuto = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsListeTableRefreshAuto)].Text, mrConstante.Units.mrConstante.cDefautIsListeTableRefreshAuto, false);
				// Here both the empty case and bad text end at the same constant cDefautIsUniDAC.
				if ( vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsUniDAC)].Text == @"" )
				{
					FIsUniDAC = mrConstante.Units.mrConstante.cDefautIsUniDAC;
				}
				else
				{
					FIsUniDAC = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsUniDAC)].Text, mrConstante.Units.mrConstante.cDefautIsUniDAC, false);
				}
				// The SQL syntax values are read from children of one nested element rather than
				// from the root.
				vSyntaxeSQLNode = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleSyntaxeSQL)];
				FSyntaxeSQL.DelimTexteG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimTexteG)].Text;
				FSyntaxeSQL.DelimTexteD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimTexteD)].Text;
				FSyntaxeSQL.DelimDateG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimDateG)].Text;
				FSyntaxeSQL.DelimDateD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimDateD)].Text;
				FSyntaxeSQL.SeparateurDate = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleSeparateurDate)].Text;
				FSyntaxeSQL.FormatDate = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleFormatDate)].Text;
				FSyntaxeSQL.DelimNumG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimNumG)].Text;
				FSyntaxeSQL.DelimNumD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimNumD)].Text;
				FSyntaxeSQL.DelimBoolG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimBoolG)].Text;
				FSyntaxeSQL.DelimBoolD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimBoolD)].Text;
				FSyntaxeSQL.DelimTableG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimTableG)].Text;
				FSyntaxeSQL.DelimTableD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimTableD)].Text;
				FSyntaxeSQL.DelimChampG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimChampG)].Text;
				FSyntaxeSQL.DelimChampD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDelimChampD)].Text;
				FSyntaxeSQL.JointureG = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleJointureG)].Text;
				FSyntaxeSQL.JointureD = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleJointureD)].Text;
				FSyntaxeSQL.JointureTotale = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleJointureTotale)].Text;
				FSyntaxeSQL.ParametreDropTable = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleParametreDropTable)].Text;
				FSyntaxeSQL.ParametreCreateTable = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleParametreCreateTable)].Text;
				// An empty separator falls back to "/", the same value the Initialiser methods
				// set.
				if ( vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleParametreBiblioAS400)].Text == @"" )
				{
					FSyntaxeSQL.SeparateurBiblioAS400 = @"/";
				}
				else
				{
					FSyntaxeSQL.SeparateurBiblioAS400 = vSyntaxeSQLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleParametreBiblioAS400)].Text;
				}
				// The variable list is replaced as a whole from comma text.
				FVariableList.CommaText = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleVariableList)].Text;
				vListeTableNode = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleNomTableList)];
				if ( vListeTableNode != null )
				{
					// Every child of the table list element is taken by position, whatever its tag
					// name; Add appends to what FNomTableList already holds, and nothing here
					// clears it first.
					for (vListeNodeIndex = 0, vListeNodeHigh = vListeTableNode.ChildNodes.Count - 1; vListeNodeIndex <= vListeNodeHigh; vListeNodeIndex++)
					{
						FNomTableList.Add(vListeTableNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(vListeNodeIndex)].Text);
					}
				}
				// The connection with this exact name is always visible, whatever the file says;
				// for the others, empty text or bad text gives cDefautConnexionIsVisible.
				if ( FNom == @"Datawarehouse" )
				{
					FIsVisible = true;
				}
				else
				{
					if ( vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVisible)].Text == @"" )
					{
						FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
					}
					else
					{
						FIsVisible = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVisible)].Text, mrConstante.Units.mrConstante.cDefautConnexionIsVisible, false);
					}
				}
				// Empty owner text gives cDefautConnexionProprietaire.
				if ( vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire)].Text == @"" )
				{
					FProprietaire = mrConstante.Units.mrConstante.cDefautConnexionProprietaire;
				}
				else
				{
					FProprietaire = vXml.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire)].Text;
				}
				// The editable copy starts equal to the loaded owner; Sauver writes the copy and
				// then commits it to FProprietaire.
				FProprietaireModifie = FProprietaire;
				vXml.Free();
				// The connection is rebuilt only after every field and the parameter list are set,
				// so it sees the decrypted password.
				ReInitialiserConnection(false);
				// The dictionary file sits next to the connection and is named after it, for
				// example "Ventes" gives CheminRepertoire + "Ventes.dic".
				FChampDicoList.Charger(this, CheminRepertoire + FNom + @".dic");
			}
			return result;
		}
		
		/// <summary>
		/// Writes every field that Charger reads to &lt;owner
		/// CheminMySystem&gt;Modele/&lt;Nom&gt;/&lt;Nom&gt;.inf and creates the folder if needed.
		/// The owner must be a TmrProjet, or the cast throws before anything is written.
		/// </summary>
		public void Sauver()
		{
			string vCheminConnexion = string.Concat(((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(this)).CheminMySystem, "Modele" + System.IO.Path.DirectorySeparatorChar);
			if ( !mrCommun.Units.mrCommun.mrDirectoryExists(vCheminConnexion + Nom) )
			{
				Elrevia.Vcl.Units.SysUtils.ForceDirectories(vCheminConnexion + Nom);
			}
			// Example: Nom "Ventes" gives CheminMySystem + "Modele" + sep + "Ventes" + sep +
			// "Ventes.inf".
			string vNomFichier = string.Concat(new string[]{vCheminConnexion, Nom, System.IO.Path.DirectorySeparatorChar.ToString(), Nom, @".inf"});
			Elrevia.Vcl.TXMLDocument vXml = new Elrevia.Vcl.TXMLDocument(this);
			vXml.DOMVendor = Elrevia.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
			vXml.Active = true;
			vXml.Options = vXml.Options | Elrevia.Vcl.TXMLDocOptions.doNodeAutoIndent;
			// The root element is named after the runtime class of this object.
			vXml.DocumentElement = vXml.CreateElement(mrComponent.TmrComponent.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrConnexion.ConnexionClass), @"");
			Elrevia.Vcl.IXMLNode vNodeC, vNodeSyntaxeSQL;
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleDescription, -1);vNodeC.Text = FDescription;
			// Booleans are written with BoolToStr in text form so StrToBoolDef in Charger can read
			// them back; the element order differs from Charger's, which reads by name.
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsVisible, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsVisible, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleProprietaire, -1);vNodeC.Text = FProprietaireModifie;
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleCoucheDBExpress, -1);vNodeC.Text = FCoucheDBExpress;
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cClePilote, -1);vNodeC.Text = FPilote;
			// The clear password is swapped for the encrypted one only while the node text is
			// built, then the original comma text is restored so FParametre keeps the decrypted
			// password in memory.
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleParametre, -1);string vCommaTextSauve = FParametre.CommaText;FParametre.set_Values(mrConstante.Units.mrConstante.cClePassword, FMotDePasseCrypte);vNodeC.Text = FParametre.CommaText;FParametre.CommaText = vCommaTextSauve;
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsGererErreurSource, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsGererErreurSource, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsOpenDansThread, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsOpenDansThread, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsAliasChamp, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAliasChamp, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsOracleToutRecuperer, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsOracleToutRecuperer, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsOracleGererTailleDW, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsOracleGererTailleDW, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsIB, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsIB, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsAutoCommit, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsAutoCommit, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsVentePartner, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsVentePartner, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsUniverse, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsUniverse, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsListeTableRefreshAuto, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsListeTableRefreshAuto, true);
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsUniDAC, -1);vNodeC.Text = Elrevia.Vcl.Units.SysUtils.BoolToStr(FIsUniDAC, true);
			// The syntax values go under one nested element, matching the node Charger reads them
			// from.
			vNodeSyntaxeSQL = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleSyntaxeSQL, -1);
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimTexteG, -1);vNodeC.Text = FSyntaxeSQL.DelimTexteG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimTexteD, -1);vNodeC.Text = FSyntaxeSQL.DelimTexteD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimDateG, -1);vNodeC.Text = FSyntaxeSQL.DelimDateG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimDateD, -1);vNodeC.Text = FSyntaxeSQL.DelimDateD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleSeparateurDate, -1);vNodeC.Text = FSyntaxeSQL.SeparateurDate;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleFormatDate, -1);vNodeC.Text = FSyntaxeSQL.FormatDate;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimNumG, -1);vNodeC.Text = FSyntaxeSQL.DelimNumG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimNumD, -1);vNodeC.Text = FSyntaxeSQL.DelimNumD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimBoolG, -1);vNodeC.Text = FSyntaxeSQL.DelimBoolG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimBoolD, -1);vNodeC.Text = FSyntaxeSQL.DelimBoolD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimTableG, -1);vNodeC.Text = FSyntaxeSQL.DelimTableG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimTableD, -1);vNodeC.Text = FSyntaxeSQL.DelimTableD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimChampG, -1);vNodeC.Text = FSyntaxeSQL.DelimChampG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleDelimChampD, -1);vNodeC.Text = FSyntaxeSQL.DelimChampD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleJointureG, -1);vNodeC.Text = FSyntaxeSQL.JointureG;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleJointureD, -1);vNodeC.Text = FSyntaxeSQL.JointureD;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleJointureTotale, -1);vNodeC.Text = FSyntaxeSQL.JointureTotale;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleParametreDropTable, -1);vNodeC.Text = FSyntaxeSQL.ParametreDropTable;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleParametreCreateTable, -1);vNodeC.Text = FSyntaxeSQL.ParametreCreateTable;
			vNodeC = vNodeSyntaxeSQL.AddChild(mrConstante.Units.mrConstante.cCleParametreBiblioAS400, -1);vNodeC.Text = FSyntaxeSQL.SeparateurBiblioAS400;
			vNodeC = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleVariableList, -1);vNodeC.Text = FVariableList.CommaText;
			Elrevia.Vcl.IXMLNode vListeNode;
			// Each table name becomes its own child element; Charger reads these back by position
			// without checking the tag.
			vListeNode = vXml.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleNomTableList, -1);
			int vListeNodeIndex = 0, vListeNodeHigh = 0;
			vListeNodeHigh = FNomTableList.Count - 1;
			for (vListeNodeIndex = 0; vListeNodeIndex <= vListeNodeHigh; vListeNodeIndex++)
			{
				Elrevia.Vcl.IXMLNode vTableNode = default(Elrevia.Vcl.IXMLNode);
				vTableNode = vListeNode.AddChild(mrConstante.Units.mrConstante.cCleNomTable, -1);
				vTableNode.Text = FNomTableList.get_Strings(vListeNodeIndex);
			}
			// The pending owner becomes current only after the file has been written; an exception
			// during the save leaves FProprietaire unchanged.
			mrCommun.Units.mrCommun.SauverXMLDocument(vXml, vNomFichier);
			FProprietaire = FProprietaireModifie;
			vXml.Free();
		}
		
		/// <summary>
		/// Fills the fixed Datawarehouse connection with built-in parameters and syntax, rebuilds
		/// it, and saves it only when GetIsDataAndCo is true. FIsVisible and the other flags are
		/// not set here.
		/// </summary>
		public void InitialiserDW()
		{
			FNom = @"Datawarehouse";
			FCoucheDBExpress = @"Interbase";
			FPilote = @"";
			// The database string is machine name, a colon, the executable folder and
			// "Datawarehouse.mrd".
			FParametre.set_Values(@"Database", mrCommun.Units.mrCommun.GetNomMachine() + @":" + mrCommun.Units.mrCommun.GetCheminExe() + @"Datawarehouse.mrd");
			FParametre.set_Values(@"User_Name", @"sysdba");
			FParametre.set_Values(@"Password", @"masterkey");
			// The encrypted form is derived from the clear value just stored, so FParametre and
			// FMotDePasseCrypte match the state Charger leaves.
			FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
			FParametre.set_Values(@"GetDriverFunc", @"getSQLDriverINTERBASE");
			FParametre.set_Values(@"LibraryName", @"dbexpint.dll");
			FParametre.set_Values(@"VendorLib", @"GDS32.DLL");
			FParametre.set_Values(@"BlobSize", @"-1");
			FParametre.set_Values(@"CommitRetain", @"False");
			// Add is used for entries whose value is empty, because setting an empty value through
			// Values would remove them; calling this method again appends a second copy of these
			// lines.
			FParametre.Add(@"ErrorResourceFile=");
			FParametre.set_Values(@"LocaleCode", @"0000");
			FParametre.set_Values(@"RoleName", @"RoleName");
			FParametre.Add(@"ServerCharSet=");
			FParametre.set_Values(@"SQLDialect", @"1");
			FParametre.set_Values(@"Interbase TransIsolation", @"ReadCommited");
			FParametre.set_Values(@"WaitOnLocks", @"True");
			// Text and date literals are both set off by double quotes, with dates in MDY order
			// and "/" separators.
			FSyntaxeSQL.DelimTexteG = @"""";
			FSyntaxeSQL.DelimTexteD = @"""";
			FSyntaxeSQL.DelimDateG = @"""";
			FSyntaxeSQL.DelimDateD = @"""";
			FSyntaxeSQL.SeparateurDate = @"/";
			FSyntaxeSQL.FormatDate = @"MDY";
			FSyntaxeSQL.DelimNumG = @"";
			FSyntaxeSQL.DelimNumD = @"";
			FSyntaxeSQL.DelimBoolG = @"";
			FSyntaxeSQL.DelimBoolD = @"";
			FSyntaxeSQL.DelimTableG = @"";
			FSyntaxeSQL.DelimTableD = @"";
			FSyntaxeSQL.DelimChampG = @"";
			FSyntaxeSQL.DelimChampD = @"";
			FSyntaxeSQL.JointureG = @"LEFT OUTER JOIN";
			FSyntaxeSQL.JointureD = @"RIGHT OUTER JOIN";
			FSyntaxeSQL.JointureTotale = @"FULL OUTER JOIN";
			FSyntaxeSQL.ParametreDropTable = @"";
			FSyntaxeSQL.ParametreCreateTable = @"";
			FSyntaxeSQL.SeparateurBiblioAS400 = @"/";
			// The connection is rebuilt from the new values before the optional save.
			ReInitialiserConnection(false);
			if ( mrCommun.Units.mrCommun.GetIsDataAndCo() )
			{
				Sauver();
			}
		}
		
		/// <summary>
		/// Same defaults as InitialiserDW, except that the connection name and the database file
		/// both come from aNomDemonstration.
		/// </summary>
		public void InitialiserDemonstration(string aNomDemonstration)
		{
			FNom = aNomDemonstration;
			FCoucheDBExpress = @"Interbase";
			FPilote = @"";
			// Example: "Demo" gives machine name + ":" + executable folder + "Demo.mrd".
			FParametre.set_Values(@"Database", string.Concat(new string[]{mrCommun.Units.mrCommun.GetNomMachine(), @":", mrCommun.Units.mrCommun.GetCheminExe(), aNomDemonstration, @".mrd"}));
			FParametre.set_Values(@"User_Name", @"sysdba");
			FParametre.set_Values(@"Password", @"masterkey");
			// As in InitialiserDW, the encrypted copy is derived here so Sauver writes the
			// encrypted password.
			FMotDePasseCrypte = mrCommun.Units.mrCommun.CrypterMotDePasse(FParametre.get_Values(mrConstante.Units.mrConstante.cClePassword));
			FParametre.set_Values(@"GetDriverFunc", @"getSQLDriverINTERBASE");
			FParametre.set_Values(@"LibraryName", @"dbexpint.dll");
			FParametre.set_Values(@"VendorLib", @"GDS32.DLL");
			FParametre.set_Values(@"BlobSize", @"-1");
			FParametre.set_Values(@"CommitRetain", @"False");
			FParametre.Add(@"ErrorResourceFile=");
			FParametre.set_Values(@"LocaleCode", @"0000");
			FParametre.set_Values(@"RoleName", @"RoleName");
			FParametre.Add(@"ServerCharSet=");
			FParametre.set_Values(@"SQLDialect", @"1");
			FParametre.set_Values(@"Interbase TransIsolation", @"ReadCommited");
			FParametre.set_Values(@"WaitOnLocks", @"True");
			FSyntaxeSQL.DelimTexteG = @"""";
			FSyntaxeSQL.DelimTexteD = @"""";
			FSyntaxeSQL.DelimDateG = @"""";
			FSyntaxeSQL.DelimDateD = @"""";
			FSyntaxeSQL.SeparateurDate = @"/";
			FSyntaxeSQL.FormatDate = @"MDY";
			FSyntaxeSQL.DelimNumG = @"";
			FSyntaxeSQL.DelimNumD = @"";
			FSyntaxeSQL.DelimBoolG = @"";
			FSyntaxeSQL.DelimBoolD = @"";
			FSyntaxeSQL.DelimTableG = @"";
			FSyntaxeSQL.DelimTableD = @"";
			FSyntaxeSQL.DelimChampG = @"";
			FSyntaxeSQL.DelimChampD = @"";
			FSyntaxeSQL.JointureG = @"LEFT OUTER JOIN";
			FSyntaxeSQL.JointureD = @"RIGHT OUTER JOIN";
			FSyntaxeSQL.JointureTotale = @"FULL OUTER JOIN";
			FSyntaxeSQL.ParametreDropTable = @"";
			FSyntaxeSQL.ParametreCreateTable = @"";
			FSyntaxeSQL.SeparateurBiblioAS400 = @"/";
			ReInitialiserConnection(false);
			// The save happens only when GetIsDataAndCo is true; otherwise the values stay in
			// memory only.
			if ( mrCommun.Units.mrCommun.GetIsDataAndCo() )
			{
				Sauver();
			}
		}
	}
}
