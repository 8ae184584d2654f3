/*
 * Holds one licence profile: an id, a floating flag, a token count, an editor, a product and a
 * range. It is built either from explicit values or by parsing a comma-separated list of
 * Name=Value pairs read from text. Texte turns the token count, product and range into a display
 * string. The nested factory is a class-reference object whose CreateInstance overloads each call
 * the constructor with the same parameters.
 */
using System;
using Elrevia.Delphi;
using mrComponent;
using mrConstante;
using mrEditeur;
using mrCommun;
using Elrevia.Vcl;
using mrResourceString;

namespace mrProfil {
	[Elrevia.Delphi.TUnitNameAttribute("mrProfil")]
	public partial class TmrProfil : mrComponent.TmrComponent {
		/// <summary>
		/// Every field below is set only by the constructors, except FGamme, which can also be set
		/// through the Gamme property.
		/// </summary>
		protected internal int FId;
		protected internal bool FIsFlottant;
		protected internal int FNombreJeton;
		protected internal TEditeurType FEditeur;
		protected internal TProduitType FProduit;
		/// <summary>
		/// The main constructor never assigns FGamme, so it keeps the enum's default value until
		/// the profile text or the Gamme setter gives it one.
		/// </summary>
		protected internal TGamme FGamme;

		/// <summary>
		/// Key names of the pairs in a profile text, each the name its constant is called by.
		/// </summary>
		private static class ProfilKeys {
			internal const string _Id = "Id";
			internal const string _Produit = "Produit";
			internal const string _Gamme = "Gamme";
			internal const string _Editeur = "Editeur";
			internal const string _Nb = "Nb";
		}

		/// <summary>
		/// Zeroes the id and token count and keeps the given editor and product. FGamme is left at
		/// its default.
		/// </summary>
		public TmrProfil(System.ComponentModel.Component aOwner, bool aIsFlottant, TEditeurType aEditeur, TProduitType aProduit) : base((System.ComponentModel.Component)aOwner) {
			this.FIsFlottant = aIsFlottant;
			this.FId = 0;
			this.FNombreJeton = 0;
			this.FEditeur = aEditeur;
			this.FProduit = aProduit;
		}
		/// <summary>
		/// Chains to the main constructor for defaults (Id 0, no tokens, eMyReport, pData). All of
		/// these except the floating flag are then replaced from the text.
		/// </summary>
		public TmrProfil(System.ComponentModel.Component aOwner, bool aIsFlottant, string aProfilLu) : this((System.ComponentModel.Component)aOwner, aIsFlottant, TEditeurType.eMyReport, TProduitType.pData) {
			TStringList LProfil = new TStringList();

			// Splits the text on ',' into LProfil, then reads each entry as a Name=Value pair by
			// key. For example, "Id=7,...,Nb=2" gives FId 7 and FNombreJeton 2.
			mrCommun.Units.mrCommun.DonnerListeMot(',', aProfilLu, ref LProfil);
			// The Id value goes straight to StrToInt with no fallback. A missing key gives it an
			// empty string.
			this.FId = Elrevia.Vcl.Units.SysUtils.StrToInt(LProfil.get_Values(ProfilKeys._Id));
			// The product letter is matched case-insensitively. An unknown or missing letter gives
			// pAucun, which replaces the pData default from the chained constructor.
			if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Produit), mrConstante.Units.mrConstante.cLettreData)) {
				this.FProduit = mrConstante.TProduitType.pData;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Produit), mrConstante.Units.mrConstante.cLettreBuilder)) {
				this.FProduit = mrConstante.TProduitType.pBuilder;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Produit), mrConstante.Units.mrConstante.cLettreMessenger)) {
				this.FProduit = mrConstante.TProduitType.pMessenger;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Produit), mrConstante.Units.mrConstante.cLettreViewer)) {
				this.FProduit = mrConstante.TProduitType.pViewer;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Produit), mrConstante.Units.mrConstante.cLettrePage)) {
				this.FProduit = mrConstante.TProduitType.pPage;
			} else {
				this.FProduit = mrConstante.TProduitType.pAucun;
			}
			// There is no else branch here. An unmatched range leaves FGamme as it was, which is
			// the field's default value.
			if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Gamme), mrConstante.Units.mrConstante.cOccurenceLight)) {
				this.FGamme = mrConstante.TGamme.gLight;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Gamme), mrConstante.Units.mrConstante.cOccurenceStandard)) {
				this.FGamme = mrConstante.TGamme.gStandard;
			} else if (Elrevia.Vcl.Units.SysUtils.SameText(LProfil.get_Values(ProfilKeys._Gamme), mrConstante.Units.mrConstante.cOccurenceAdvanced)) {
				this.FGamme = mrConstante.TGamme.gAdvanced;
			}
			// This must come after the product and range are parsed, because both are passed to
			// GetEditeurDepuisCode. Moving it earlier would resolve the editor from default
			// values.
			this.FEditeur = mrEditeur.Units.mrEditeur.GetEditeurDepuisCode(LProfil.get_Values(ProfilKeys._Editeur), this.FGamme, this.FProduit);
			this.FNombreJeton = Elrevia.Vcl.Units.SysUtils.StrToInt(LProfil.get_Values(ProfilKeys._Nb));
			// The string list is local to this constructor and is released once every value has
			// been read.
			LProfil.Free();
		}

		/// <summary>
		/// Builds "&lt;tokens&gt; &lt;product name&gt; &lt;range name&gt;". For example, 3 tokens
		/// give "3 " followed by the two names. The product name is always requested for the tExcel
		/// spreadsheet type.
		/// </summary>
		public string Texte () {
			string Result = "";

			Result = Elrevia.Vcl.Units.SysUtils.IntToStr(this.FNombreJeton) + " " + mrEditeur.Units.mrEditeur.GetNomProduit(this.FProduit, TTableurType.tExcel) + " " + mrEditeur.Units.mrEditeur.GetNomGamme(this.FGamme);

			return Result;
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public int Id {
			get {
				int Result = 0;

				Result = this.FId;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool IsFlottant {
			get {
				bool Result = false;

				Result = this.FIsFlottant;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TEditeurType Editeur {
			get {
				TEditeurType Result = default(TEditeurType);

				Result = this.FEditeur;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TProduitType Produit {
			get {
				TProduitType Result = default(TProduitType);

				Result = this.FProduit;

				return Result;
			}
		}

		/// <summary>
		/// This is the only writable property, and the only way to change the range after
		/// construction.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TGamme Gamme {
			get {
				TGamme Result = default(TGamme);

				Result = this.FGamme;

				return Result;
			}
			set {
				this.FGamme = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public int NombreJeton {
			get {
				int Result = 0;

				Result = this.FNombreJeton;

				return Result;
			}
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class TmrProfilFactory : TmrComponent.ComponentClass {
			public static TmrProfilFactory SharedInstance;
			public TmrProfilFactory() {
				 this.FInstanceTypeHandle = typeof(TmrProfil).TypeHandle;
				 this.FClassParent = TmrComponent.ComponentClass.componentClass;
			}

			public virtual object CreateInstance(System.ComponentModel.Component aOwner, bool aIsFlottant, TEditeurType aEditeur, TProduitType aProduit) {
				object Result = new TmrProfil(aOwner, aIsFlottant, aEditeur, aProduit);

				return Result;
			}
			public virtual object CreateInstance(System.ComponentModel.Component aOwner, bool aIsFlottant, string aProfilLu) {
				object Result = new TmrProfil(aOwner, aIsFlottant, aProfilLu);

				return Result;
			}
			public override object CreateInstance(System.ComponentModel.Component aOwner) {
				object Result = new TmrProfil(aOwner);

				return Result;
			}
			public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList) {
				object Result = new TmrProfil(aOwner, aList);

				return Result;
			}
			public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom) {
				object Result = new TmrProfil(aOwner, aList, aNom);

				return Result;
			}
			public override object CreateInstance(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) {
				object Result = new TmrProfil(aOwner, aList, aNom, aTraductionListCommaText);

				return Result;
			}
			/// <summary>
			/// Creates the single SharedInstance and forces TmrProfil's own class constructor to
			/// run.
			/// </summary>
			static TmrProfilFactory() {
				 SharedInstance = new TmrProfil.TmrProfilFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProfil).TypeHandle);
			}
			public override object CreateInstance() {
				object Result = new TmrProfil();

				return Result;
			}
		}

		/// <summary>
		/// Forces the class constructor of the unit type mrProfil.Units.mrProfil to run before
		/// TmrProfil is first used.
		/// </summary>
		static TmrProfil () {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProfil.Units.mrProfil).TypeHandle);
		}

		/// <summary>
		/// Calls no owner-taking base constructor and leaves every field at its default.
		/// </summary>
		public TmrProfil() {
		}

		public TmrProfil(System.ComponentModel.Component aOwner) : base((System.ComponentModel.Component)aOwner) {
		}

		public TmrProfil(System.ComponentModel.Component aOwner, TmrList aList) : base((System.ComponentModel.Component)aOwner, (mrComponent.TmrList)aList) {
		}

		public TmrProfil(System.ComponentModel.Component aOwner, TmrList aList, string aNom) : base((System.ComponentModel.Component)aOwner, (mrComponent.TmrList)aList, aNom) {
		}

		public TmrProfil(System.ComponentModel.Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText) : base((System.ComponentModel.Component)aOwner, (mrComponent.TmrList)aList, aNom, aTraductionListCommaText) {
		}
	}
}
