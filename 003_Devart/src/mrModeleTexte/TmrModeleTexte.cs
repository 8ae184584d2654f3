/*
 * Describes a delimited text file as a model source: it keeps a separator character, saves and
 * loads it in an XML node, and reads the file's header line or first import line to build the list
 * of fields. InterneSauver writes a tab separator as the text #9 and InterneCharger turns #9 back
 * into a tab, so the two must stay in step. RemplirChampList and DonnerChampList run the same file
 * scan and split; the first builds field objects, the second returns the field names as comma
 * text. A nested class info object creates instances through CreateInstance.
 */
namespace mrModeleTexte {
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	
	[Elrevia.Delphi.TUnitNameAttribute("mrModeleTexte")]
	public partial class TmrModeleTexte : mrModeleFichier.TmrModeleFichier {
		protected internal char FSeparateur;

		/// <summary>
		/// Marks the model modified only when the separator actually changes, so assigning the
		/// current value leaves the modified flag alone.
		/// </summary>
		internal void SetSeparateur([System.Runtime.InteropServices.In] char Value) {
			if (FSeparateur != Value) {
				FSeparateur = Value;
				SetIsModified(true);
			}
		}
		
		protected internal override mrConstante.TModeleNature GetNature() {
			mrConstante.TModeleNature Result = mrConstante.TModeleNature.mnFichier;
			return Result;
		}
		
		protected internal override void InterneCharger([System.Runtime.InteropServices.In] Elrevia.Vcl.IXMLNode aXMLNode, mrComponent.TGererErreurChargement aGererErreurChargement) {
			base.InterneCharger(aXMLNode, aGererErreurChargement);
			// Reads the separator child after the base data is loaded; #9 is decoded to a tab and
			// only the first character of the result is kept.
			FSeparateur = Elrevia.Vcl.Units.SysUtils.StringReplace(aXMLNode.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleSeparateur)].Text, "#9", "\t", Elrevia.Vcl.TReplaceFlags.rfReplaceAll)[0];
		}
		
		protected internal override void InterneSauver(Elrevia.Vcl.IXMLNode aXMLNode) {
			base.InterneSauver(aXMLNode);
			Elrevia.Vcl.IXMLNode lNoeud = aXMLNode.AddChild(mrConstante.Units.mrConstante.cCleSeparateur, -1);
			// A tab is written as the text #9 rather than a raw tab; InterneCharger reverses this
			// when loading.
			lNoeud.Text = Elrevia.Vcl.Units.SysUtils.StringReplace(Elrevia.Delphi.Units.System.CharToWideString(FSeparateur), "\t", "#9", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
		}
		
		public override int ImageIndex(string aNomTV) {
			int Result;
			// tvSource gets image 52, the other views listed below get 11, and any other name gets
			// 60 after a message naming it is shown to the user.
			if (Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvSource") == 0) {
				Result = 52;
			}
			else if (Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvDossier") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvModele") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "lvResultat") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvModeleUtilisateur") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvConn") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvTable") == 0) {
				Result = 11;
			}
			else {
				Result = 60;
				Elrevia.Vcl.Units.Dialogs.ShowMessage(string.Concat("TmrModeleTexte.ImageIndex, composant non reconnu : ", aNomTV));
			}
			return Result;
		}
		
		public override int SelectedIndex(string aNomTV) {
			int Result;
			if (Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvSource") == 0) {
				Result = 52;
			}
			else if (Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvDossier") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvModele") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvModele") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvModeleUtilisateur") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvConn") == 0 || Elrevia.Delphi.Units.System.WStrCmp(aNomTV, "tvTable") == 0) {
				// Same scheme as ImageIndex, except that the views listed here get 12 instead of
				// 11.
				Result = 12;
			}
			else {
				Result = 60;
				Elrevia.Vcl.Units.Dialogs.ShowMessage(string.Concat("TmrModeleTexte.SelectedIndex, composant non reconnu : ", aNomTV));
			}
			return Result;
		}
		
		public override void RemplirChampList(mrTable.TmrTable aOwner, mrChamp.TmrChampList aChampList) {
			int I;
			Elrevia.Vcl.TStringList LDonnees;
			Elrevia.Vcl.TStringList LOrigine = new Elrevia.Vcl.TStringList();
			LDonnees = new Elrevia.Vcl.TStringList();
			Elrevia.Delphi.Text LFichier = default(Elrevia.Delphi.Text);
			Elrevia.Delphi.Units.System.AssignFile(ref LFichier, CheminCompletFichier);
			Elrevia.Delphi.Units.System.Reset(LFichier);
			Elrevia.Delphi.Units.System.IOTest();
			string ls = null;
			// Each line up to the target is read and kept, so ls ends up holding the last one
			// read. With no header (-1) that is line PremLigneImport, so 3 gives the third line;
			// otherwise it is line LigneLibelle, so 2 gives the second line. A count of zero reads
			// nothing and leaves ls null.
			if (LigneLibelle == -1) {
				for (I = 0; I <= PremLigneImport - 1; I++) {
					ls = LFichier.ReadWideString();
					LFichier.ReadLn();
					Elrevia.Delphi.Units.System.IOTest();
				}
			}
			else {
				for (I = 0; I <= LigneLibelle - 1; I++) {
					ls = LFichier.ReadWideString();
					LFichier.ReadLn();
					Elrevia.Delphi.Units.System.IOTest();
				}
			}
			Elrevia.Delphi.Units.System.CloseFile(LFichier);
			Elrevia.Delphi.Units.System.IOTest();
			// Splits the kept line on the separator; the number of words sets the number of
			// fields.
			mrCommun.Units.mrCommun.DonnerListeMot(Separateur, ls, ref LOrigine);
			for (I = 0; I <= LOrigine.Count - 1; I++) {
				if (LigneLibelle == -1) {
					// Without a header line, names are rs_Chp followed by the 1-based position, so
					// three words give rs_Chp1, rs_Chp2 and rs_Chp3.
					LDonnees.Add(string.Concat(mrResourceString.Units.mrResourceString.rs_Chp, Elrevia.Vcl.Units.SysUtils.IntToStr(I + 1)));
				}
				else {
					LDonnees.Add(LOrigine.get_Strings(I));
				}
			}
			if (LigneLibelle > -1) {
				// Called only when header names were read, and before the fields are created from
				// LDonnees.
				ClassRenommerChampSourceModeleFichier(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrModeleTexteClassInfo, LDonnees);
			}
			for (I = 0; I <= LDonnees.Count - 1; I++) {
				// Each field is created with the text type and size 50, in the order the words
				// were split.
				aChampList.Add(new mrChamp.TmrChamp(aOwner, aChampList, LDonnees.get_Strings(I), mrConstante.TChampType.ftmrTexte, 50));
			}
			LOrigine.Free();
			LDonnees.Free();
		}
		
		public override string DonnerChampList() {
			string result;
			int I;
			Elrevia.Vcl.TStringList LOrigine = new Elrevia.Vcl.TStringList();
			Elrevia.Vcl.TStringList LDonnees = new Elrevia.Vcl.TStringList();
			Elrevia.Delphi.Text LFichier = default(Elrevia.Delphi.Text);
			Elrevia.Delphi.Units.System.AssignFile(ref LFichier, CheminCompletFichier);
			Elrevia.Delphi.Units.System.Reset(LFichier);
			Elrevia.Delphi.Units.System.IOTest();
			string ls = null;
			if (LigneLibelle == -1) {
				for (I = 0; I <= PremLigneImport - 1; I++) {
					ls = LFichier.ReadWideString();
					LFichier.ReadLn();
					Elrevia.Delphi.Units.System.IOTest();
				}
			}
			else {
				for (I = 0; I <= LigneLibelle - 1; I++) {
					ls = LFichier.ReadWideString();
					LFichier.ReadLn();
					Elrevia.Delphi.Units.System.IOTest();
				}
			}
			Elrevia.Delphi.Units.System.CloseFile(LFichier);
			Elrevia.Delphi.Units.System.IOTest();
			mrCommun.Units.mrCommun.DonnerListeMot(Separateur, ls, ref LOrigine);
			// Without a header, returns the generated names; otherwise returns the header words as
			// split, both in comma text form.
			if (LigneLibelle == -1) {
				for (I = 0; I <= LOrigine.Count - 1; I++) {
					LDonnees.Add(string.Concat(mrResourceString.Units.mrResourceString.rs_Chp, Elrevia.Vcl.Units.SysUtils.IntToStr(I + 1)));
				}
				result = LDonnees.CommaText;
			}
			else {
				result = LOrigine.CommaText;
			}
			LDonnees.Free();
			LOrigine.Free();
			return result;
		}
		
	/* ***************************** Property ****************************** */
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public char Separateur {
			[param: System.Runtime.InteropServices.In]
			set { SetSeparateur(value); }
			get {
				char Result = FSeparateur;
				return Result;
			}
		}
		
	/* *************************** Constructor ***************************** */
		
		public TmrModeleTexte(System.ComponentModel.Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight) : base(aOwner, aList, aNom, aIsLight) {
		}
		
	/* ****************************** Class ******************************** */
		
		[System.CLSCompliant(false),
		System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TmrModeleTexteClassInfo : mrModeleFichier.TmrModeleFichier.FichierModeleFactory {
			/// <summary>
			/// Shared factory instance, built once by the static constructor.
			/// </summary>
			public static new TmrModeleTexteClassInfo Prototype;
			public TmrModeleTexteClassInfo(  ) {
				FInstanceTypeHandle = typeof(mrModeleTexte.TmrModeleTexte).TypeHandle;
				// Links this factory to the parent factory's prototype.
				FClassParent = mrModeleFichier.TmrModeleFichier.FichierModeleFactory.Prototype;
			}
			static TmrModeleTexteClassInfo() {
				Prototype = new mrModeleTexte.TmrModeleTexte.TmrModeleTexteClassInfo();
				// Runs the type initializer of TmrModeleTexte once the prototype has been
				// assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleTexte.TmrModeleTexte).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner, mrModele.TmrModeleList aList, string aNom, bool aIsLight) {
				object Result;
				// Builds a new model, passing on the same arguments that the public constructor
				// takes.
				Result = new mrModeleTexte.TmrModeleTexte(aOwner, aList, aNom, aIsLight);
				return Result;
			}
		}
	}
}
