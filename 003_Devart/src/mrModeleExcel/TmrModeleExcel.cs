/*
 * Models an Excel-file source whose sheet is picked either by number or by name, with
 * IsChoixFeuilleNumero deciding which one applies. Each setter changes its field and marks the
 * model modified only when the value really changes. InterneCharger and InterneSauver call the
 * base first, then handle the flag, then only the number or only the name that the flag selects.
 * ExcelModeleFactory links itself to the file factory and builds TmrModeleExcel instances.
 */
using System.ComponentModel ;
using System.Runtime.InteropServices ;
using Elrevia.Delphi ;
using Elrevia.Delphi.Units ;
using Elrevia.Vcl ;
using Elrevia.Vcl.Units ;
using mrCommun ;

namespace mrModeleExcel {

	[TUnitName("mrModeleExcel")]
	public partial class TmrModeleExcel : mrModeleFichier.TmrModeleFichier {
		/// <summary>
		/// When true the sheet is identified by FNumFeuille, otherwise by FNomFeuille; only the
		/// selected one of the two is written to or read from XML.
		/// </summary>
		protected internal bool FIsChoixFeuilleNumero;
		protected internal int FNumFeuille;
		protected internal string FNomFeuille;


		[Browsable(true )]
		public bool IsChoixFeuilleNumero {
			get {
				return FIsChoixFeuilleNumero;
			}
			[param: In]
			set {
				SetIsChoixFeuilleNumero( value ) ;
			}
		}

		/// <summary>
		/// Comparing first means assigning the current value leaves the modified flag untouched.
		/// </summary>
		internal void SetNumFeuille( [In] int Value )  {
			if( FNumFeuille != Value ) {
				FNumFeuille = Value;
				SetIsModified( true ) ;
			}
		}

		[Browsable(true )]
		public int NumFeuille {
			get {
				return FNumFeuille;
			}
			[param: In]
			set {
				SetNumFeuille( value ) ;
			}
		}

		internal void SetIsChoixFeuilleNumero( [In] bool Value )  {
			if( FIsChoixFeuilleNumero != Value ) {
				FIsChoixFeuilleNumero = Value;
				SetIsModified( true ) ;
			}
		}

		internal void SetNomFeuille( [In] string Value )  {
			if( FNomFeuille != Value ) {
				FNomFeuille = Value;
				SetIsModified( true ) ;
			}
		}

		[Browsable(true )]
		public string NomFeuille {
			get {
				return FNomFeuille;
			}
			[param: In]
			set {
				SetNomFeuille( value ) ;
			}
		}

		protected internal override mrConstante.TModeleNature GetNature() {
			mrConstante.TModeleNature result;
			result = mrConstante.TModeleNature.mnFichier ;
			return result;
		}

		protected internal override void InterneCharger( [In] IXMLNode aXMLNode , mrComponent.TGererErreurChargement aGererErreurChargement ) {
			base.InterneCharger( aXMLNode , aGererErreurChargement );
			// Text that does not parse as a boolean yields cDefautIsChoixFeuilleNumero instead of
			// raising.
			FIsChoixFeuilleNumero = SysUtils.StrToBoolDef( aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleIsChoixFeuilleNumero] .Text , mrConstante.Units.mrConstante.cDefautIsChoixFeuilleNumero , false );
			if( FIsChoixFeuilleNumero ) {
				// StrToInt has no fallback, so non-integer text in the number node raises here,
				// unlike the flag above.
				FNumFeuille = SysUtils.StrToInt( aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNumFeuille] .Text );
			}
			else {
				// Whichever of number or name is not selected keeps the value it had before
				// loading.
				FNomFeuille = aXMLNode.ChildNodes[mrConstante.Units.mrConstante.cCleNomFeuille] .Text;
			}
		}

		protected internal override void InterneSauver( [In] IXMLNode aXMLNode ) {
			IXMLNode XMLNode;
			base.InterneSauver( aXMLNode );
			// The flag is written before the number or name, matching the order InterneCharger
			// reads them back.
			XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleIsChoixFeuilleNumero , -1 );
			XMLNode.Text = SysUtils.BoolToStr( FIsChoixFeuilleNumero , true );
			if( FIsChoixFeuilleNumero ) {
				XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleNumFeuille , -1 );
				XMLNode.Text = SysUtils.IntToStr( FNumFeuille );
			}
			else {
				XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleNomFeuille , -1 );
				XMLNode.Text = FNomFeuille;
			}
		}

		/// <summary>
		/// Example: "tvSource" gives 53, any of the six names listed below gives 9, and any other
		/// name gives 53 after a message naming it.
		/// </summary>
		public override int ImageIndex( string aNomTV ) {
			int result;
			if( aNomTV == "tvSource" ) {
				result = 53;
			}
			else {
				if( aNomTV == "tvDossier" || aNomTV == "tvModele" || aNomTV == "lvResultat" || aNomTV == "tvModeleUtilisateur" || aNomTV == "tvConn" || aNomTV == "tvTable" ) {
					result = 9;
				}
				else {
					result = 53;
					Dialogs.ShowMessage( "TmrModeleExcel.ImageIndex, composant non reconnu : " + aNomTV ) ;
				}
			}
			return result;
		}

		/// <summary>
		/// Same scheme as ImageIndex with different values: 83 for "tvSource", 10 for the listed
		/// names, and 53 plus a message for any other name.
		/// </summary>
		public override int SelectedIndex( string aNomTV ) {
			int result;
			if( aNomTV == "tvSource" ) {
				result = 83;
			}
			else {
				if( aNomTV == "tvDossier" || aNomTV == "tvModele" || aNomTV == "tvModele" || aNomTV == "tvModeleUtilisateur" || aNomTV == "tvConn" || aNomTV == "tvTable" ) {
					result = 10;
				}
				else {
					result = 53;
					Dialogs.ShowMessage( "TmrModeleExcel.SelectedIndex, composant non reconnu : " + aNomTV ) ;
				}
			}
			return result;
		}

		public override void RemplirChampList( mrTable.TmrTable aOwner , mrChamp.TmrChampList aChampList ) {
			int i;
			TStringList slNomChamp;
			slNomChamp = new TStringList() ;
			slNomChamp.CommaText = DonnerChampList() ;
			// Duplicate names are made unique only when a label row is set (LigneLibelle > -1);
			// otherwise the names are added as they come.
			if( LigneLibelle > -1 ) {
				mrModeleFichier.TmrModeleFichier.ClassRenommerChampSourceModeleFichier( Elrevia.Delphi.Units.System.ClassOf( this ) as TmrModeleExcel.ExcelModeleFactory , slNomChamp ) ;
			}
			int _stop = slNomChamp.Count - 1;
			for( i = 0 ; i <= _stop ; i ++ ) {
				// Each column becomes a text field of length 50 owned by aOwner and placed in
				// aChampList.
				aChampList.Add( new mrChamp.TmrChamp( aOwner , aChampList , slNomChamp[i] , mrConstante.TChampType.ftmrTexte , 50 ));
			}
			slNomChamp.Free() ;
		}

		public override string DonnerChampList() {
			string result;
			result = default( string ) ;
			return result;
		}

		public override void RafraichirValeurList( mrChamp.TmrChamp aChamp ) {
		}

		public string VersionXLSRW() {
			string result;
			result = default( string ) ;
			return result;
		}


		static TmrModeleExcel() {
			// Running the unit type's class constructor first ensures unit-level initialisation
			// happens before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(global::mrModeleExcel.Units.mrModeleExcel).TypeHandle ) ;
		}

		public TmrModeleExcel( Component aOwner , mrModele.TmrModeleList aList , string aNom , bool aIsLight ) : 
				base( aOwner , aList , aNom , aIsLight ) {
		}

		[System.CLSCompliant(false )]
		[ComVisible(false )]
		public partial class ExcelModeleFactory : mrModeleFichier.TmrModeleFichier.FichierModeleFactory {
			/// <summary>
			/// Single shared instance, created in the static constructor, whose parent link points
			/// to the file factory's prototype.
			/// </summary>
			public static new ExcelModeleFactory Prototype;
			public ExcelModeleFactory() : base()
				{FInstanceTypeHandle = typeof(TmrModeleExcel).TypeHandle; FClassParent = mrModeleFichier.TmrModeleFichier.FichierModeleFactory.Prototype;}
			static ExcelModeleFactory() {
				Prototype = new ExcelModeleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(TmrModeleExcel).TypeHandle ) ;
			}
			/// <summary>
			/// Builds the concrete Excel model from the same four arguments the model constructor
			/// takes.
			/// </summary>
			public override object CreateInstance( Component aOwner , mrModele.TmrModeleList aList , string aNom , bool aIsLight ) {
				object result;
				result = new TmrModeleExcel( aOwner , aList , aNom , aIsLight ) ;
				return result;
			}
		}

	}
}
