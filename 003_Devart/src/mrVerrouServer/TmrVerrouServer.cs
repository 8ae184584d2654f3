/*
 * Acts as one product lock that owns five per-product locks: Data, Builder, Viewer, Messenger and
 * Page. Each is created floating, with this server as owner. Every lifecycle call fans out to the
 * five children. Initialiser reads each child's registry state, and Liberer releases the children
 * before the base. Activer routes each activation key received to the child whose product it
 * names. IsRegistered requires all five children, while Desactiver and ReactiverEvaluation report
 * success if any child succeeds. Only the owner-taking constructor creates the children, and every
 * override uses them.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrComponent;
using mrVerrouProduit;
using mrVerrou;
using mrConstante;
using mrResourceString;
using mrVerrouLicence;

namespace mrVerrouServer {
	[TUnitName("mrVerrouServer")]
	public partial class TmrVerrouServer : mrVerrouProduit.TmrVerrouProduit {
		/// <summary>
		/// The five children are null unless the owner-taking constructor ran. The parameterless
		/// constructor leaves them null.
		/// </summary>
		protected internal TmrVerrouProduit FmrVerrouData;
		protected internal TmrVerrouProduit FmrVerrouBuilder;
		protected internal TmrVerrouProduit FmrVerrouViewer;
		protected internal TmrVerrouProduit FmrVerrouMessenger;
		protected internal TmrVerrouProduit FmrVerrouPage;

		/// <summary>
		/// Forces the class constructor of the unit type mrVerrouServer.Units.mrVerrouServer to run
		/// before TmrVerrouServer is first used.
		/// </summary>
		static TmrVerrouServer () {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouServer.Units.mrVerrouServer).TypeHandle);
		}

		public TmrVerrouServer() {
		}

		public TmrVerrouServer(System.ComponentModel.Component aOwner) : base((System.ComponentModel.Component)aOwner) {
			// Each child gets this server as owner and is set to one product with IsFlottante
			// true. GetVerrouProduit and the mrVerrou* properties return these same objects.
			FmrVerrouData = new TmrVerrouProduit((System.ComponentModel.Component)this);
			FmrVerrouData.Produit = TProduitType.pData;
			FmrVerrouData.IsFlottante = true;
			FmrVerrouBuilder = new TmrVerrouProduit((System.ComponentModel.Component)this);
			FmrVerrouBuilder.Produit = TProduitType.pBuilder;
			FmrVerrouBuilder.IsFlottante = true;
			FmrVerrouViewer = new TmrVerrouProduit((System.ComponentModel.Component)this);
			FmrVerrouViewer.Produit = TProduitType.pViewer;
			FmrVerrouViewer.IsFlottante = true;
			FmrVerrouMessenger = new TmrVerrouProduit((System.ComponentModel.Component)this);
			FmrVerrouMessenger.Produit = TProduitType.pMessenger;
			FmrVerrouMessenger.IsFlottante = true;
			FmrVerrouPage = new TmrVerrouProduit((System.ComponentModel.Component)this);
			FmrVerrouPage.Produit = TProduitType.pPage;
			FmrVerrouPage.IsFlottante = true;
		}

		/// <summary>
		/// The children are released first and base.Liberer last, so the server is still whole
		/// while each child is torn down.
		/// </summary>
		public override void Liberer() {
			FmrVerrouData.Liberer();
			FmrVerrouBuilder.Liberer();
			FmrVerrouViewer.Liberer();
			FmrVerrouMessenger.Liberer();
			FmrVerrouPage.Liberer();
			base.Liberer();
		}

		/// <summary>
		/// Ignores both parameters and does not call the base Initialiser. It only loads each
		/// child's stored state from the registry.
		/// </summary>
		public override void Initialiser(TProduitType aProduit, mrLogin.TmrLogin aLogin) {
			FmrVerrouData.LireRegistre();
			FmrVerrouBuilder.LireRegistre();
			FmrVerrouViewer.LireRegistre();
			FmrVerrouMessenger.LireRegistre();
			FmrVerrouPage.LireRegistre();
		}

		/// <summary>
		/// Result starts true and turns false only when a product's key is present but fails
		/// validation. Products with no key leave it unchanged, so a reception list with no
		/// activation keys returns true.
		/// </summary>
		public override bool Activer(bool aIsTCPIP, TStringList aslReception) {
			bool Result = false;

			Result = true;
			// The server itself also takes the received licence value.
			this.SetLicence(aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence));
			// A generic activation key is decrypted, and the character at index 12 (the 13th) is
			// compared with each product letter. On a match, the key is copied under
			// cCleActivation plus that product's letter. For example, a Builder letter stores it
			// under the Builder-specific name, so the Builder block below picks it up. No match
			// copies nothing. A decrypted value shorter than 13 characters makes the index throw.
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation))) {
				string LLettre = mrVerrou.TmrVerrou.ClassDecrypterVerrou(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation))[12].ToString();

				if (LLettre == mrConstante.Units.mrConstante.cLettreData) {
					aslReception.set_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pData), aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
				} else if (LLettre == mrConstante.Units.mrConstante.cLettreBuilder) {
					aslReception.set_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pBuilder), aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
				} else if (LLettre == mrConstante.Units.mrConstante.cLettreViewer) {
					aslReception.set_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pViewer), aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
				} else if (LLettre == mrConstante.Units.mrConstante.cLettreMessenger) {
					aslReception.set_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pMessenger), aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
				} else if (LLettre == mrConstante.Units.mrConstante.cLettrePage) {
					aslReception.set_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pPage), aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation));
				}
			}
			// Runs only when the Data-specific key exists. It gives the child the licence and key,
			// then validates. On success it activates the range before writing to the registry. On
			// failure it only clears Result, and the products that follow are still processed.
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pData)))) {
				FmrVerrouData.Licence = aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence);
				FmrVerrouData.CleActivation = aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pData));
				if (FmrVerrouData.IsCleActivationValide_New(aIsTCPIP)) {
					FmrVerrouData.ActiverGamme();
					FmrVerrouData.ValiderRegistre();
				} else {
					Result = false;
				}
			}
			// This block is independent of the Data block. A failed Data key does not stop Builder
			// from being activated.
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pBuilder)))) {
				FmrVerrouBuilder.Licence = aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence);
				FmrVerrouBuilder.CleActivation = aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pBuilder));
				if (FmrVerrouBuilder.IsCleActivationValide_New(aIsTCPIP)) {
					FmrVerrouBuilder.ActiverGamme();
					FmrVerrouBuilder.ValiderRegistre();
				} else {
					Result = false;
				}
			}
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pViewer)))) {
				FmrVerrouViewer.Licence = aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence);
				FmrVerrouViewer.CleActivation = aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pViewer));
				if (FmrVerrouViewer.IsCleActivationValide_New(aIsTCPIP)) {
					FmrVerrouViewer.ActiverGamme();
					FmrVerrouViewer.ValiderRegistre();
				} else {
					Result = false;
				}
			}
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pMessenger)))) {
				FmrVerrouMessenger.Licence = aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence);
				FmrVerrouMessenger.CleActivation = aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pMessenger));
				if (FmrVerrouMessenger.IsCleActivationValide_New(aIsTCPIP)) {
					FmrVerrouMessenger.ActiverGamme();
					FmrVerrouMessenger.ValiderRegistre();
				} else {
					Result = false;
				}
			}
			if (!string.IsNullOrEmpty(aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pPage)))) {
				FmrVerrouPage.Licence = aslReception.get_Values(mrConstante.Units.mrConstante.cCleLicence);
				FmrVerrouPage.CleActivation = aslReception.get_Values(mrConstante.Units.mrConstante.cCleActivation + mrVerrouLicence.TmrVerrouLicence.ClassGetLettreProduit(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, mrConstante.TProduitType.pPage));
				if (FmrVerrouPage.IsCleActivationValide_New(aIsTCPIP)) {
					FmrVerrouPage.ActiverGamme();
					FmrVerrouPage.ValiderRegistre();
				} else {
					Result = false;
				}
			}

			return Result;
		}

		/// <summary>
		/// The server counts as registered only if all five children are. Because &amp;&amp;
		/// short-circuits, children after the first unregistered one are not queried.
		/// </summary>
		public override bool IsRegistered_Old(bool aIsTCPIP) {
			bool Result = false;

			Result = (FmrVerrouData.IsRegistered_Old(aIsTCPIP) && FmrVerrouBuilder.IsRegistered_Old(aIsTCPIP) && FmrVerrouViewer.IsRegistered_Old(aIsTCPIP) && FmrVerrouMessenger.IsRegistered_Old(aIsTCPIP) && FmrVerrouPage.IsRegistered_Old(aIsTCPIP));

			return Result;
		}

		/// <summary>
		/// Uses the same all-five rule as IsRegistered_Old, but with each child's _New check.
		/// </summary>
		public override bool IsRegistered_New(bool aIsTCPIP) {
			bool Result = false;

			Result = (FmrVerrouData.IsRegistered_New(aIsTCPIP) && FmrVerrouBuilder.IsRegistered_New(aIsTCPIP) && FmrVerrouViewer.IsRegistered_New(aIsTCPIP) && FmrVerrouMessenger.IsRegistered_New(aIsTCPIP) && FmrVerrouPage.IsRegistered_New(aIsTCPIP));

			return Result;
		}

		/// <summary>
		/// Every child is deactivated, because each call is a separate statement. Result is true if
		/// at least one child reports success.
		/// </summary>
		public override bool Desactiver() {
			bool Result = false;

			Result = FmrVerrouData.Desactiver();
			if (FmrVerrouBuilder.Desactiver()) {
				Result = true;
			}
			if (FmrVerrouViewer.Desactiver()) {
				Result = true;
			}
			if (FmrVerrouMessenger.Desactiver()) {
				Result = true;
			}
			if (FmrVerrouPage.Desactiver()) {
				Result = true;
			}

			return Result;
		}
		
		/// <summary>
		/// Shows a dialog with the temporary code until the user cancels or enters a valid code.
		/// The input is lowercased and decrypted, and its first cTailleCodeTemporaire characters
		/// must equal GetCodeTemporaire(). A mismatch shows the dialog again. A match passes the
		/// code as typed, not lowercased, to every child and then leaves the loop. Cancelling
		/// returns false.
		/// </summary>
		public override bool ReactiverEvaluation ([System.Runtime.InteropServices.DefaultParameterValue("")] string aCodeReactivation) {
			bool Result = false;
			string LCodeReactivation = null;

			Result = false;
			while (mrCommun.Units.mrCommun.mrInputQueryCopier(mrResourceString.Units.mrResourceString.rs_ProlongerEvaluation, mrResourceString.Units.mrResourceString.rs_CodeTemporaire + " :", GetCodeTemporaire(), ref LCodeReactivation)) {
				if (Elrevia.Vcl.Units.StrUtils.LeftStr(mrVerrou.TmrVerrou.ClassDecrypterVerrou(TObjectHelper.ClassType(this) as TmrVerrouServer.TmrVerrouServerFactory, Elrevia.Vcl.Units.SysUtils.LowerCase(LCodeReactivation)), mrConstante.Units.mrConstante.cTailleCodeTemporaire) != GetCodeTemporaire()) {
					continue;
				}
				// All five children get the code, even after one accepts it. Result is true if any
				// child accepts.
				if (FmrVerrouData.ReactiverEvaluation(LCodeReactivation)) {
					Result = true;
				}
				if (FmrVerrouBuilder.ReactiverEvaluation(LCodeReactivation)) {
					Result = true;
				}
				if (FmrVerrouViewer.ReactiverEvaluation(LCodeReactivation)) {
					Result = true;
				}
				if (FmrVerrouMessenger.ReactiverEvaluation(LCodeReactivation)) {
					Result = true;
				}
				if (FmrVerrouPage.ReactiverEvaluation(LCodeReactivation)) {
					Result = true;
				}
				break;
			}

			return Result;
		}

		/// <summary>
		/// Maps a product to its child lock. pAucun or any other value gives null.
		/// </summary>
		public TmrVerrouProduit GetVerrouProduit (TProduitType aProduit) {
			TmrVerrouProduit Result = default(TmrVerrouProduit);

			switch (aProduit) {
				case mrConstante.TProduitType.pData:
					Result = this.FmrVerrouData;
					break;
				case mrConstante.TProduitType.pBuilder:
					Result = this.FmrVerrouBuilder;
					break;
				case mrConstante.TProduitType.pViewer:
					Result = this.FmrVerrouViewer;
					break;
				case mrConstante.TProduitType.pMessenger:
					Result = this.FmrVerrouMessenger;
					break;
				case mrConstante.TProduitType.pPage:
					Result = this.FmrVerrouPage;
					break;
				default:
					Result = null;
					break;
			}

			return Result;
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TmrVerrouProduit mrVerrouData {
			get {
				TmrVerrouProduit Result = default(TmrVerrouProduit);

				Result = this.FmrVerrouData;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TmrVerrouProduit mrVerrouBuilder {
			get {
				TmrVerrouProduit Result = default(TmrVerrouProduit);

				Result = this.FmrVerrouBuilder;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TmrVerrouProduit mrVerrouViewer {
			get {
				TmrVerrouProduit Result = default(TmrVerrouProduit);

				Result = this.FmrVerrouViewer;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TmrVerrouProduit mrVerrouMessenger {
			get {
				TmrVerrouProduit Result = default(TmrVerrouProduit);

				Result = this.FmrVerrouMessenger;

				return Result;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TmrVerrouProduit mrVerrouPage {
			get {
				TmrVerrouProduit Result = default(TmrVerrouProduit);

				Result = this.FmrVerrouPage;

				return Result;
			}
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class TmrVerrouServerFactory : TmrVerrouProduit.ClassRef {
			public static new TmrVerrouServerFactory SharedInstance;
			public TmrVerrouServerFactory() {
				 this.FInstanceTypeHandle = typeof(TmrVerrouServer).TypeHandle;
				 this.FClassParent = TmrVerrouProduit.ClassRef.SharedInstance;
			}

			public override object CreateInstance(System.ComponentModel.Component aOwner) {
				object Result = new TmrVerrouServer(aOwner);

				return Result;
			}
			/// <summary>
			/// Creates the single SharedInstance, which hides the inherited one, and forces
			/// TmrVerrouServer's class constructor to run.
			/// </summary>
			static TmrVerrouServerFactory() {
				 SharedInstance = new TmrVerrouServer.TmrVerrouServerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVerrouServer).TypeHandle);
			}
			public override object CreateInstance() {
				object Result = new TmrVerrouServer();

				return Result;
			}
		}
	}
}
