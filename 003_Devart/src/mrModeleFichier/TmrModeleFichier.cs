/*
 * Abstract base for models whose data comes from a file. It holds the file path, the first import
 * row, the label row, an auto-update flag and a regional-options object. Each setter marks the
 * model modified only when its value changes. GetChampList checks that the resolved file exists,
 * splits the comma-separated names from the subclass's DonnerChampList, makes duplicate names
 * unique and turns every name into a text field. Loading and saving call the base first, then
 * handle this class's four values, then delegate to the regional options. The constructor creates
 * those options and Liberer releases them.
 */
using System.ComponentModel ;
using System.Runtime.InteropServices ;
using Elrevia.Delphi ;
using Elrevia.Delphi.Units ;
using Elrevia.Vcl ;
using Elrevia.Vcl.Units ;
using mrCommun ;

namespace mrModeleFichier {

	[TUnitName("mrModeleFichier")]
	public abstract partial class TmrModeleFichier : mrModele.TmrModele {
		/// <summary>
		/// A value with no backslash is treated as relative to the model's folder by
		/// GetCheminCompletFichier.
		/// </summary>
		protected internal string FCheminFichier;
		protected internal int FPremLigneImport;
		protected internal int FLigneLibelle;
		protected internal bool FIsMajAuto;
		/// <summary>
		/// Owned by this model: created in the constructor, released in Liberer, and loaded or
		/// saved after this class's own XML nodes.
		/// </summary>
		protected internal global::mrOptionRegionale.TmrOptionRegionale FmrOptionRegionale;


		[Browsable(true )]
		public string CheminFichier {
			get {
				return FCheminFichier;
			}
			[param: In]
			set {
				SetCheminFichier( value ) ;
			}
		}

		internal void SetCheminFichier( [In] string Value )  {
			if( FCheminFichier != Value ) {
				FCheminFichier = Value;
				SetIsModified( true ) ;
			}
		}

		[Browsable(true )]
		public string CheminCompletFichier {
			get {
				return GetCheminCompletFichier();
			}
		}

		[Browsable(true )]
		public int PremLigneImport {
			get {
				return FPremLigneImport;
			}
			[param: In]
			set {
				SetPremLigneImport( value ) ;
			}
		}

		[Browsable(true )]
		public int LigneLibelle {
			get {
				return FLigneLibelle;
			}
			[param: In]
			set {
				SetLigneLibelle( value ) ;
			}
		}

		[Browsable(true )]
		public bool IsMajAuto {
			get {
				return FIsMajAuto;
			}
			[param: In]
			set {
				SetIsMajAuto( value ) ;
			}
		}

		internal void SetIsMajAuto( [In] bool Value )  {
			if( FIsMajAuto != Value ) {
				FIsMajAuto = Value;
				SetIsModified( true ) ;
			}
		}

		internal void SetLigneLibelle( [In] int Value )  {
			if( FLigneLibelle != Value ) {
				FLigneLibelle = Value;
				SetIsModified( true ) ;
			}
		}

		internal void SetPremLigneImport( [In] int Value )  {
			if( FPremLigneImport != Value ) {
				FPremLigneImport = Value;
				SetIsModified( true ) ;
			}
		}

		[Browsable(true )]
		public global::mrOptionRegionale.TmrOptionRegionale mrOptionRegionale {
			get {
				return FmrOptionRegionale;
			}
		}

		/// <summary>
		/// Example: ["Nom","Code","nom"]. At i=2 the inner loop finds "Nom" at j=0 because SameText
		/// ignores case. The suffix search then tries "nom2", which is absent, so the entry becomes
		/// "nom2". Earlier occurrences always keep their names; only later repeats are renamed.
		/// </summary>
		protected internal static void ClassRenommerChampSourceModeleFichier( TmrModeleFichier.FichierModeleFactory Self , TStringList aslNomChamp ) {
			int i;
			int j;
			int jValMax_1;
			bool BoolTrouve;
			int _stop = aslNomChamp.Count - 1;
			for( i = 0 ; i <= _stop ; i ++ ) {
				BoolTrouve = false;
				// Only earlier entries are compared, so the first occurrence of a name is never
				// the one renamed.
				jValMax_1 = i - 1;
				for( j = 0 ; j <= jValMax_1 ; j ++ ) {
					if( SysUtils.SameText( aslNomChamp[j] , aslNomChamp[i] ) ) {
						BoolTrouve = true;
						break;
					}
				}
				if( BoolTrouve ) {
					j = 1;
					// The do-while raises j to 2 before the first check, so 2 is the smallest
					// suffix tried. j keeps growing while the suffixed name already appears
					// anywhere in the list.
					do {
						j ++ ;
					} while( aslNomChamp.IndexOf( aslNomChamp[i] + SysUtils.IntToStr( j ) ) != -1 );
					aslNomChamp[i] = aslNomChamp[i] + SysUtils.IntToStr( j ) ;
				}
			}
		}

		protected internal override mrConstante.TModeleNature GetNature() {
			mrConstante.TModeleNature result;
			result = mrConstante.TModeleNature.mnFichier ;
			return result;
		}

		protected internal override int GetIsChampInexistantASuppr( bool aIsETL , string aNomTable , string aNomChamp ) {
			int result;
			// With auto-update on, the result is 10 without consulting the base rule; otherwise
			// the base decides.
			if( IsMajAuto ) {
				result = 10;
			}
			else {
				result = base.GetIsChampInexistantASuppr( aIsETL , aNomTable , aNomChamp );
			}
			return result;
		}

		protected internal override mrChamp.TmrChampList GetChampList( mrTable.TmrTable aTable ) {
			mrChamp.TmrChampList result;
			int i;
			TStringList slNomChamp;
			int _stop;
			// Raises the formatted rs_FichierIntrouvable message before any column names are
			// requested.
			if( ! SysUtils.FileExists( CheminCompletFichier ) ) {
				throw new System.Exception( SysUtils.Format( mrResourceString.Units.mrResourceString.rs_FichierIntrouvable , new object[] { CheminCompletFichier } ) ) ;
			}
			slNomChamp = new TStringList() ;
			slNomChamp.CommaText = DonnerChampList() ;
			// Here duplicates are renamed unconditionally, unlike the Excel RemplirChampList,
			// which renames only when a label row is set.
			ClassRenommerChampSourceModeleFichier( Elrevia.Delphi.Units.System.ClassOf( this ) as TmrModeleFichier.FichierModeleFactory , slNomChamp ) ;
			result = new mrChamp.TmrChampList() ;
			_stop = slNomChamp.Count - 1;
			for( i = 0 ; i <= _stop ; i ++ ) {
				// Each field points at aTable and its field list but is collected in the new list
				// returned to the caller.
				result.Add( new mrChamp.TmrChamp( aTable , aTable.mrChampList , slNomChamp[i] , mrConstante.TChampType.ftmrTexte , 50 ));
			}
			slNomChamp.Free() ;
			return result;
		}

		protected internal string GetCheminCompletFichier() {
			string result;
			// Example: "data.xls" contains no backslash, so it is appended to the folder that
			// mrExtractFilePath extracts from CheminModele(). A value containing any backslash is
			// returned unchanged.
			if( Elrevia.Delphi.Units.System.Pos( @"\" , FCheminFichier ) == 0 ) {
				result = mrCommun.Units.mrCommun.mrExtractFilePath( CheminModele() ) + CheminFichier;
			}
			else {
				result = CheminFichier;
			}
			return result;
		}

		protected internal override void SetNom( [In] string Value ) {
			base.SetNom( Value );
			// Keeps the first table's name and alias equal to the model's name; nothing is renamed
			// while the model has no table yet.
			if( mrTableList.Count > 0 ) {
				mrTableList[0] .Nom = Value;
				mrTableList[0] .Alias = Value;
			}
		}

		protected internal override void InterneCharger( [In] IXMLNode aXMLNode , mrComponent.TGererErreurChargement aGererErreurChargement ) {
			base.InterneCharger( aXMLNode , aGererErreurChargement );
			FCheminFichier = aXMLNode.ChildNodes["CheminFichier"] .Text;
			// StrToInt raises on non-integer text for both row numbers, which stops loading.
			FPremLigneImport = SysUtils.StrToInt( aXMLNode.ChildNodes["PremLigneImport"] .Text );
			FLigneLibelle = SysUtils.StrToInt( aXMLNode.ChildNodes["LigneLibelle"] .Text );
			// Only IsMajAuto is tolerated when unreadable: a message shows the model name, false
			// is used, and loading continues.
			try {
				FIsMajAuto = SysUtils.StrToBool( aXMLNode.ChildNodes["IsMajAuto"] .Text , false );
			}
			catch( System.Exception ) {
				mrCommun.Units.mrCommun.mrMessageDlg( SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ImpLireIsMajAuto , new object[] { Nom } ) , Elrevia.Vcl.TMsgDlgType.mtInformation , (Elrevia.Vcl.TMsgDlgButtons) ( 1 << (int) Elrevia.Vcl.TMsgDlgBtn.mbOK ) , 0 ) ;
				FIsMajAuto = false;
			}
			FmrOptionRegionale.Charger( aXMLNode ) ;
		}

		protected internal override void InterneSauver( [In] IXMLNode aXMLNode ) {
			IXMLNode XMLNode;
			base.InterneSauver( aXMLNode );
			XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleCheminFichier , -1 );
			XMLNode.Text = FCheminFichier;
			XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cClePremLigneImport , -1 );
			XMLNode.Text = SysUtils.IntToStr( FPremLigneImport );
			XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleLigneLibelle , -1 );
			XMLNode.Text = SysUtils.IntToStr( FLigneLibelle );
			XMLNode = aXMLNode.AddChild( mrConstante.Units.mrConstante.cCleIsMajAuto , -1 );
			XMLNode.Text = SysUtils.BoolToStr( FIsMajAuto , true );
			FmrOptionRegionale.Sauver( aXMLNode ) ;
		}

		public TmrModeleFichier( Component aOwner , mrModele.TmrModeleList aList , string aNom , bool aIsLight ) : 
				base( aOwner , aList , aNom , aIsLight ) {
			// Created in the constructor so that InterneCharger, InterneSauver and Liberer can use
			// it without a null check.
			FmrOptionRegionale = new global::mrOptionRegionale.TmrOptionRegionale( this ) ;
		}

		public override void Liberer() {
			// The owned options are released before the base releases the rest of the model.
			FmrOptionRegionale.Liberer() ;
			base.Liberer();
		}

		// What each file kind (Excel, text) reads from its file: the column names, the columns
		// as fields of aOwner, and the distinct values of one column.
		public abstract void RemplirChampList( mrTable.TmrTable aOwner , mrChamp.TmrChampList aChampList ) ;

		/// <summary>
		/// Returns the column names as one comma-separated string, which GetChampList and the Excel
		/// RemplirChampList split through CommaText.
		/// </summary>
		public abstract string DonnerChampList() ;

		public virtual void RafraichirValeurList( mrChamp.TmrChamp aChamp ) {
		}

		/// <summary>
		/// With no active where filter, every row passes.
		/// </summary>
		public bool ResultatFiltre( mrChamp.TmrNoLigne aNoLigne ) {
			bool result;
			if( mrFiltreWhere.IsActif ) {
				result = mrFiltreWhere.ResultatFiltre( aNoLigne );
			}
			else {
				result = true;
			}
			return result;
		}

		public void AjouterTable( TWinControl aParent ) {
			// Adds a single table named after the model at position 20,20 with the current zoom,
			// but only once the resolved file exists.
			if( ! SysUtils.FileExists( GetCheminCompletFichier() ) ) {
				throw new System.Exception( SysUtils.Format( mrResourceString.Units.mrResourceString.rs_FichierIntrouvable , new object[] { GetCheminCompletFichier() } ) ) ;
			}
			mrTableList.Add( new mrTable.TmrTable( this , mrTableList , aParent , GetNom() , GetNom() , 20 , 20 , Zoom , null ));
		}

		/// <summary>
		/// File models refuse SQL formulas, and refuse aggregation just below.
		/// </summary>
		public override bool IsFormuleSQLAutorised() {
			bool result;
			result = false;
			return result;
		}

		public override bool IsAgregationAutorised() {
			bool result;
			result = false;
			return result;
		}


		static TmrModeleFichier() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(global::mrModeleFichier.Units.mrModeleFichier).TypeHandle ) ;
		}

		[System.CLSCompliant(false )]
		[ComVisible(false )]
		public partial class FichierModeleFactory : mrModele.TmrModele.ModeleClassInfo {
			/// <summary>
			/// Shared instance set in the static constructor; ExcelModeleFactory uses it as its
			/// parent link.
			/// </summary>
			public static new FichierModeleFactory Prototype;
			public FichierModeleFactory() : base()
				{FInstanceTypeHandle = typeof(TmrModeleFichier).TypeHandle; FClassParent = mrModele.TmrModele.ModeleClassInfo.Prototype;}
			static FichierModeleFactory() {
				Prototype = new FichierModeleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof(TmrModeleFichier).TypeHandle ) ;
			}
			public override object CreateInstance( Component aOwner , mrModele.TmrModeleList aList , string aNom , bool aIsLight ) {
				object result;
				// Subclass factories such as ExcelModeleFactory override this to build their own
				// concrete type.
				result = System.Activator.CreateInstance( typeof(TmrModeleFichier) , aOwner , aList , aNom , aIsLight ) ;
				return result;
			}
		}

	}
}
