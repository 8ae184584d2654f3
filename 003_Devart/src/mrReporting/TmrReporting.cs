/*
 * Models one reporting: a header page named "Condition" plus an ordered list of pages holding
 * reports, with an owner name, recipient users, per-language descriptions, an optional publication
 * window and a language choice. Charger reads it from a decrypted stream or an XML file and
 * applies access rules. It then either loads the pages at once or keeps the load info so
 * VerifierChargement can finish the load later. Most edits go through setters that raise
 * FIsModified only when a value really changes. Many operations first flatten header and page
 * reports into a temporary list with RemplirReportList, then use it to check formula and filter
 * recursion, rename or retype conditions, and disable filters or fields that point at missing
 * zones.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using mrReport;
using mrConstante;
using mrProjet;
using mrUtilisateur;
using mrCommun;
using mrFiltre;
using mrFiltreReport;
using mrChampReport;
using mrResourceString;
using mrComponent;
using mrPage;
using mrProjetWeb;
using mrModele;
using mrDossierDiffuse;
namespace mrReporting
{
[Elrevia.Delphi.TUnitNameAttribute("mrReporting")]
public partial class TmrReporting : mrComponent.TmrComponent
{
	/// <summary>
	/// Publication bounds, compared against today's date in GetIsPubliable; each one only counts
	/// while its matching flag FIsDebutPublication or FIsFinPublication is set.
	/// </summary>
	protected internal Elrevia.Delphi.TDateTime FDateDebutPublication;
	protected internal Elrevia.Delphi.TDateTime FDateFinPublication;
	/// <summary>
	/// Name=value list keyed by language id; both full constructors seed an entry named rs_Aucune
	/// with an empty value, which is also the key GetIdLangue returns when no language applies.
	/// </summary>
	protected internal Elrevia.Vcl.TStringList FDescriptionList;
	/// <summary>
	/// True once pages and reports have been read; Charger in deferred mode sets it false, and
	/// VerifierChargement checks it to decide whether the load must be finished.
	/// </summary>
	protected internal bool FIsCharged;
	protected internal bool FIsDebutPublication;
	protected internal bool FIsFinPublication;
	protected internal bool FIsLangueUtilisateur;
	/// <summary>
	/// Copied into FIsModified at the end of a full load, after every report has been verified.
	/// </summary>
	protected internal bool FIsModeleSourceModified;
	protected internal bool FIsModified;
	/// <summary>
	/// Chooses a full load (true) or a deferred load (false) in Charger; VerifierChargement forces
	/// it to true before replaying the load.
	/// </summary>
	protected internal bool FIsOverrideCharger;
	protected internal bool FIsSansEntete;
	/// <summary>
	/// Recipient users, filled in Charger from names looked up in the owning project's user list.
	/// </summary>
	protected internal mrUtilisateur.TmrUtilisateurList FmrDestinataireList;
	protected internal mrComponent.TmrLangue FmrLangue;
	protected internal mrPage.TmrPage FmrPageEntete;
	protected internal mrPage.TmrPageList FmrPageList;
	/// <summary>
	/// Load info kept by a deferred Charger call and replayed by VerifierChargement.
	/// </summary>
	protected internal mrConstante.TChargementInfo FPourChargementChargementInfo;
	protected internal string FProprietaire;

	/// <summary>
	/// With the start check on and a start date of tomorrow the result is false. A start date equal
	/// to Date() is not later than it, so it still counts as publishable; the end date works the
	/// same way in mirror. With both flags off the result is always true. Because &amp;&amp; binds
	/// tighter than ||, each flag guards only its own date test.
	/// </summary>
	internal bool GetIsPubliable() 
	{
		bool Result;
		if (FIsDebutPublication && (FDateDebutPublication > Elrevia.Vcl.Units.SysUtils.Date()) || FIsFinPublication && (FDateFinPublication < Elrevia.Vcl.Units.SysUtils.Date()))
		{
			Result = false;
		}
		else
		{
			Result = true;
		}
		return Result;
	}
	/// <summary>
	/// Joins every non-empty ErreurChargement of the header reports, then of each page's reports in
	/// page order, separated by CRLF. The break is added only when Result already holds text, so
	/// errors "A" and "B" give "A\r\nB" with no leading or trailing break, and no errors give an
	/// empty string.
	/// </summary>
	internal string GetErreurChargement() 
	{
		string Result = "";
		
		int a, b, c, e;
		{
			// Loop pattern used throughout: the bound is Count-1, the body is skipped when that is
			// below the start index (an empty list), otherwise the bound is raised by one and the
			// do-while runs until the index reaches it. For Count 3 the index takes 0, 1 and 2.
			e = FmrPageEntete.mrReportList.Count - 1;
			a = (0);
			if (e >= a)
			{
				e++;
				do {
					if (Elrevia.Delphi.Units.System.WStrCmp(FmrPageEntete.mrReportList[a].ErreurChargement, "") != 0)
					{
						if (Elrevia.Delphi.Units.System.WStrCmp(Result, "") != 0)
						{
							Result = Result + '\r' + '\n';
						}
						Result = Result + FmrPageEntete.mrReportList[a].ErreurChargement;
					}
					a++;
				} 
				while (!(a == e));
			}
		}
		{
			c = FmrPageList.Count - 1;
			a = (0);
			if (c >= a)
			{
				c++;
				do {
					// Each page's reports use a plain for loop, which also runs zero times for a
					// page with no reports.
					b = FmrPageList[a].mrReportList.Count - 1;
					for (int m = 0; m <= b; m++)
					{
						if (Elrevia.Delphi.Units.System.WStrCmp(FmrPageList[a].mrReportList[m].ErreurChargement, "") != 0)
						{
							if (Elrevia.Delphi.Units.System.WStrCmp(Result, "") != 0)
							{
								Result = Result + '\r' + '\n';
							}
							Result = Result + FmrPageList[a].mrReportList[m].ErreurChargement;
						}
					}
					a++;
				} 
				while (!(a == c));
			}
		}
		return Result;
	}
	/// <summary>
	/// When the user-language flag is set, the stored FmrLangue is ignored and the owning project's
	/// current user's default language is returned instead, so the mrLangue property can read back
	/// a different value from the one last written. The owner must be a TmrProjet or the cast
	/// fails.
	/// </summary>
	internal mrComponent.TmrLangue GetmrLangue() 
	{
		mrComponent.TmrLangue Result;
		if (FIsLangueUtilisateur)
		{
			Result = ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur.mrLangueParDefaut;
		}
		else
		{
			Result = FmrLangue;
		}
		return Result;
	}
	/// <summary>
	/// Like the other setters below, assigns and marks the reporting modified only when the value
	/// differs, so writing the same value again leaves FIsModified untouched.
	/// </summary>
	internal void SetProprietaire(System.String Value) 
	{
		if (Elrevia.Delphi.Units.System.WStrCmp(FProprietaire, Value) != 0)
		{
			FProprietaire = Value;
			FIsModified = true;
		}
	}
	internal void SetIsSansEntete(bool Value) 
	{
		if (FIsSansEntete != Value)
		{
			FIsSansEntete = Value;
			FIsModified = true;
		}
	}
	internal void SetDateDebutPublication(Elrevia.Delphi.TDateTime Value) 
	{
		if (FDateDebutPublication != Value)
		{
			FDateDebutPublication = Value;
			FIsModified = true;
		}
	}
	internal void SetDateFinPublication(Elrevia.Delphi.TDateTime Value) 
	{
		if (FDateFinPublication != Value)
		{
			FDateFinPublication = Value;
			FIsModified = true;
		}
	}
	internal void SetIsDebutPublication(bool Value) 
	{
		if (FIsDebutPublication != Value)
		{
			FIsDebutPublication = Value;
			FIsModified = true;
		}
	}
	internal void SetIsFinPublication(bool Value) 
	{
		if (FIsFinPublication != Value)
		{
			FIsFinPublication = Value;
			FIsModified = true;
		}
	}
	/// <summary>
	/// Besides storing the flag, pushes it onto every report of the header and of all pages,
	/// gathered into a temporary flat list that is freed afterwards. When the value is unchanged
	/// nothing happens, not even the modified mark.
	/// </summary>
	internal void SetIsLangueUtilisateur(bool Value) 
	{
		if (FIsLangueUtilisateur != Value)
		{
			FIsLangueUtilisateur = Value;
			TmrReportList leReportList = new TmrReportList();
			RemplirReportList(leReportList);
			int a, b;
			{
				a = leReportList.Count - 1;
				b = (0);
				if (a >= b)
				{
					a++;
					do {
						leReportList[b].IsLangueUtilisateur = Value;
						b++;
					} 
					while (!(b == a));
				}
			}
			leReportList.Free();
			FIsModified = true;
		}
	}
	/// <summary>
	/// Same propagation as SetIsLangueUtilisateur, but for the explicit language; the test uses
	/// object.Equals, so two null values count as equal and change nothing.
	/// </summary>
	internal void SetmrLangue(mrComponent.TmrLangue Value) 
	{
		if (!object.Equals(FmrLangue, Value))
		{
			FmrLangue = Value;
			TmrReportList leReportList = new TmrReportList();
			RemplirReportList(leReportList);
			int a, b;
			{
				a = leReportList.Count - 1;
				b = (0);
				if (a >= b)
				{
					a++;
					do {
						leReportList[b].mrLangue = Value;
						b++;
					} 
					while (!(b == a));
				}
			}
			leReportList.Free();
			FIsModified = true;
		}
	}
	/// <summary>
	/// Compares against the current comma text before calling the base setter, so reassigning
	/// identical translations does not mark the reporting modified.
	/// </summary>
	protected internal override void SetmrTraductionListCommaText(System.String Value) 
	{
		if (Elrevia.Delphi.Units.System.WStrCmp(GetmrTraductionListCommaText(), Value) != 0)
		{
			base.SetmrTraductionListCommaText(Value);
			IsModified = true;
		}
	}
	/// <summary>
	/// Builds the header page named "Condition", an empty page list and an empty recipient list,
	/// seeds the description list, sets both publication dates to today and starts unmodified; the
	/// loaded and full-load flags take their default constants.
	/// </summary>
	public TmrReporting(System.ComponentModel.Component aOwner) : base(aOwner)
	{
		FmrPageEntete = new mrPage.TmrPage(this, null, "Condition");
		FmrPageList = new mrPage.TmrPageList();
		FmrDestinataireList = new TmrUtilisateurList();
		FIsModeleSourceModified = false;
		FIsSansEntete = mrConstante.Units.mrConstante.cDefautIsSansEntete;
		FDescriptionList = new Elrevia.Vcl.TStringList();
		// The rs_Aucune key matches what GetIdLangue yields when no language is set, so
		// descriptions written without a language land in this entry.
		FDescriptionList.set_Values(mrResourceString.Units.mrResourceString.rs_Aucune, "");
		FIsDebutPublication = mrConstante.Units.mrConstante.cDefautIsDebutPublication;
		FIsFinPublication = mrConstante.Units.mrConstante.cDefautIsFinPublication;
		FDateDebutPublication = Elrevia.Vcl.Units.SysUtils.Date();
		FDateFinPublication = Elrevia.Vcl.Units.SysUtils.Date();
		FIsModified = false;
		FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
		FIsOverrideCharger = mrConstante.Units.mrConstante.cDefautIsOverrideCharger;
	}
	/// <summary>
	/// Same setup as the single-argument constructor, except that FIsCharged, FIsOverrideCharger
	/// and FIsModeleSourceModified are not assigned here.
	/// </summary>
	public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, System.String aNom) : base(aOwner, aList, aNom)
	{
		FmrPageEntete = new mrPage.TmrPage(this, null, "Condition");
		FmrPageList = new mrPage.TmrPageList();
		FmrDestinataireList = new TmrUtilisateurList();
		FIsSansEntete = mrConstante.Units.mrConstante.cDefautIsSansEntete;
		FDescriptionList = new Elrevia.Vcl.TStringList();
		FDescriptionList.set_Values(mrResourceString.Units.mrResourceString.rs_Aucune, "");
		FIsDebutPublication = mrConstante.Units.mrConstante.cDefautIsDebutPublication;
		FIsFinPublication = mrConstante.Units.mrConstante.cDefautIsFinPublication;
		FDateDebutPublication = Elrevia.Vcl.Units.SysUtils.Date();
		FDateFinPublication = Elrevia.Vcl.Units.SysUtils.Date();
		FIsModified = false;
	}
	/// <summary>
	/// The base Clone builds a new instance under the same owner with the new name; this part
	/// copies the reporting's own fields. Descriptions are copied through their comma text, and
	/// FmrLangue is shared by reference. Header, pages and recipients are replaced by clones of
	/// this reporting's ones. FIsModified and the load flags are not copied here.
	/// </summary>
	public TmrReporting Clone(System.String aNom) 
	{
		TmrReporting Result;
		int a, b;
		{
			Result = (TmrReporting)base.Clone(Elrevia.Vcl.TComponentHelper.get_Owner(this), aNom);
			Result.FProprietaire = FProprietaire;
			Result.FIsSansEntete = FIsSansEntete;
			Result.FDescriptionList.CommaText = FDescriptionList.CommaText;
			Result.FIsDebutPublication = FIsDebutPublication;
			Result.FIsFinPublication = FIsFinPublication;
			Result.FDateDebutPublication = FDateDebutPublication;
			Result.FDateFinPublication = FDateFinPublication;
			Result.FmrLangue = FmrLangue;
			Result.FIsLangueUtilisateur = FIsLangueUtilisateur;
			// The clone already holds its own header page, which is released before a clone of
			// this header replaces it.
			Result.FmrPageEntete.Liberer();
			Result.FmrPageEntete = FmrPageEntete.Clone(Result, FmrPageEntete.Nom);
			a = FmrPageList.Count - 1;
			b = (0);
			if (a >= b)
			{
				a++;
				do {
					Result.mrPageList.Add(FmrPageList[b].Clone(Result, FmrPageList[b].Nom));
					// Each cloned page is created with the new reporting as parent and then
					// pointed at the clone's page list.
					Result.mrPageList[Result.mrPageList.Count - 1].List = Result.mrPageList;
					b++;
				} 
				while (!(b == a));
			}
			// The clone's recipient list is released and replaced by a clone of this one.
			Result.mrDestinataireList.Liberer();
			Result.FmrDestinataireList = FmrDestinataireList.Clone();
		}
		return Result;
	}
	/// <summary>
	/// Releases the header and all pages, clears the recipient list, whose entries come from the
	/// project's user list in Charger, then runs the base release.
	/// </summary>
	public override void  Liberer() 
	{
		FmrPageEntete.Liberer();
		FmrPageList.Liberer();
		FmrDestinataireList.Clear();
		base.Liberer();
	}
	/// <summary>
	/// Deletes the file for the current name before the base deletion; the true argument is passed
	/// through to SupprimerFichier.
	/// </summary>
	public override void  Supprimer() 
	{
		mrCommun.Units.mrCommun.SupprimerFichier(GetFichierReporting(""), true);
		base.Supprimer();
	}
	/// <summary>
	/// Class-level path builder: the project's reporting folder, then aNom, then
	/// cExtensionReporting, joined with no separator inserted between them, so the result depends
	/// only on aProjet and aNom.
	/// </summary>
	[Elrevia.Delphi.TMethodAttribute(4U)]
	public static System.String ClassGetFichierReporting(TmrReporting.ReportingFactory Self, mrProjet.TmrProjet aProjet, System.String aNom) 
	{
		System.String Result = "";
		Result = aProjet.CheminReporting() + aNom + mrConstante.Units.mrConstante.cExtensionReporting;
		return Result;
	}
	/// <summary>
	/// An empty aNouveauNom means the current FNom; any other value gives the path the file would
	/// have under that name, for instance before a rename. The owner must be a TmrProjet.
	/// </summary>
	public System.String GetFichierReporting(System.String aNouveauNom = "") 
	{
		System.String Result;
		if (Elrevia.Delphi.Units.System.WStrCmp(aNouveauNom, "") == 0)
		{
			// The class entry is reached through GetMetaFromObject so the class-level path builder
			// can be called from an instance.
			Result = ClassGetFichierReporting(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReporting.ReportingFactory, (mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this)), FNom);
		}
		else
		{
			Result = ClassGetFichierReporting(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReporting.ReportingFactory, (mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this)), aNouveauNom);
		}
		return Result;
	}
	/// <summary>
	/// Clears aListe, then appends the header reports first and each page's reports in page order.
	/// The list only gathers the reports; callers free the list itself once done.
	/// </summary>
	public void  RemplirReportList(mrReport.TmrReportList aListe) 
	{
		aListe.Clear();
		int a, b, c;
		{
			c = FmrPageEntete.mrReportList.Count - 1;
			b = (0);
			if (c >= b)
			{
				c++;
				do {
					aListe.Add(FmrPageEntete.mrReportList[b]);
					b++;
				} 
				while (!(b == c));
			}
		}
		{
			a = FmrPageList.Count - 1;
			b = (0);
			if (a >= b)
			{
				a++;
				do {
					c = FmrPageList[b].mrReportList.Count - 1;
					for (int k = 0; k <= c; k++)
					{
						aListe.Add(FmrPageList[b].mrReportList[k]);
					}
					b++;
				} 
				while (!(b == a));
			}
		}
	}
	/// <summary>
	/// Uniqueness is checked against the whole reporting, header and every page, because the name
	/// is asked of the flattened list rather than of a single page.
	/// </summary>
	public System.String NouveauNomReport(System.String aNomDefaut, bool aIsForcer1) 
	{
		System.String Result;
		TmrReportList leReportList;
		leReportList = new TmrReportList();
		RemplirReportList(leReportList);
		Result = leReportList.NouveauNom(null, aNomDefaut, aIsForcer1);
		leReportList.Free();
		return Result;
	}
	/// <summary>
	/// The report is created under the reporting's owner, not the reporting itself, in aReportList,
	/// with a name unique across the reporting. It takes the stored FmrLangue, not the user
	/// language that GetmrLangue may return.
	/// </summary>
	public mrReport.TmrReport CreateReport(mrReport.TmrReportList aReportList, System.String aNomDefaut, bool aIsForcer1) 
	{
		mrReport.TmrReport Result;
		Result = new mrReport.TmrReport(Elrevia.Vcl.TComponentHelper.get_Owner(this), aReportList, NouveauNomReport(aNomDefaut, aIsForcer1));
		Result.IsLangueUtilisateur = FIsLangueUtilisateur;
		Result.mrLangue = FmrLangue;
		return Result;
	}
	/// <summary>
	/// Steps run in this order: parse the XML, warn once about a newer version, read the owner,
	/// stop if the user may not see the reporting, and read the recipients. In center mode it stops
	/// again if the user is not one of them. It then reads descriptions, publication, language and
	/// translations. Last, it either loads header and pages and verifies each report (full mode) or
	/// keeps aChargementInfo for VerifierChargement (deferred mode). Early stops leave the later
	/// fields as they were.
	/// </summary>
	public void  Charger(mrConstante.TChargementInfo aChargementInfo, mrComponent.TGererErreurChargement aGererErreurChargement, TmrUtilisateur aUtilisateurLoggued) 
	{
		Elrevia.Vcl.TStream lStream;
		TmrReportList leReportList;
		int a, c, e, m;
		// Cleared first, so a load that stops early reports no pending change.
		FIsModified = false;
		// The body is skipped only for a stream load whose stream is empty; file loads always
		// enter.
		if (!aChargementInfo.IsStream || !aChargementInfo.IsStreamVide)
		{
			Elrevia.Vcl.TXMLDocument lXMLDocument;
			// Owned by this component and freed in the finally block once reading is done.
			lXMLDocument = new Elrevia.Vcl.TXMLDocument(this);
			lXMLDocument.DOMVendor = Elrevia.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
			lXMLDocument.Active = true;
			if (aChargementInfo.IsStream)
			{
				// DecrypterStream returns a separate stream holding the decrypted content, and
				// that stream is what gets parsed.
				lStream = mrCommun.Units.mrCommun.DecrypterStream(aChargementInfo.Stream);
				lXMLDocument.LoadFromStream(lStream, Elrevia.Vcl.TXMLEncodingType.xetUnknown);
				// The decrypted copy is freed here. The caller's stream is freed only on a full
				// load, since a deferred load reads it again from VerifierChargement.
				if (FIsOverrideCharger)
				{
					aChargementInfo.Stream.Free();
				}
				lStream.Free();
			}
			else
			{
				// A missing file is not treated as an error: the method returns with the reporting
				// as it was.
				if (!Elrevia.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier))
				{
					return;
				}
				try
				{
					lXMLDocument.LoadFromFile(aChargementInfo.Fichier);
				}
				catch (System.Exception E)
				{
					// Any read or parse failure is rethrown as ExceptionDetail with a formatted
					// message naming the file, keeping the original message as the detail.
					throw new mrCommun.ExceptionDetail(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new System.Object[]{aChargementInfo.Fichier}), E.Message);
				}
			}
			try
			{
				// The warning shows only outside center mode and only once per owning web project,
				// whose flag is set at once. The document must carry a version attribute, and the
				// first five characters of the running version must compare below those of the
				// file's version, compared as plain strings. The owner is cast to TmrProjetWeb
				// here.
				if (!mrCommun.Units.mrCommun.GetIsCenter() && !((mrProjetWeb.TmrProjetWeb)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).IsAvertissementVersionReportingDejaFait && lXMLDocument.DocumentElement.HasAttribute(mrConstante.Units.mrConstante.cCleVersion) && Elrevia.Delphi.Units.System.WStrCmp(Elrevia.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5), Elrevia.Vcl.Units.StrUtils.LeftStr(Elrevia.Vcl.OleVariantHelper.op_Implicit(lXMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5)) < 0)
				{
					((mrProjetWeb.TmrProjetWeb)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).IsAvertissementVersionReportingDejaFait = true;
					// With a callback the message is handed to it; otherwise an information dialog
					// is shown.
					if (aGererErreurChargement != null)
					{
						aGererErreurChargement.Invoke(this, Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportingCreeVersionSuperieure, new System.Object[]{Elrevia.Vcl.Units.StrUtils.LeftStr(Elrevia.Vcl.OleVariantHelper.op_Implicit(lXMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Elrevia.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)}));
					}
					else
					{
						mrCommun.Units.mrCommun.mrMessageDlg(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportingCreeVersionSuperieure, new System.Object[]{Elrevia.Vcl.Units.StrUtils.LeftStr(Elrevia.Vcl.OleVariantHelper.op_Implicit(lXMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Elrevia.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)}), Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
					}
				}
				// An empty creator node keeps the current owner name.
				if (Elrevia.Delphi.Units.System.WStrCmp(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleCreateurDiffusion)].Text, "") != 0)
				{
					FProprietaire = lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleCreateurDiffusion)].Text;
				}
				// Outside center mode only an admin or the owner may go further. The check runs
				// after the owner name is read, so FProprietaire is updated even when the load
				// stops here; the finally block still frees the document.
				if (!mrCommun.Units.mrCommun.GetIsCenter() && !aUtilisateurLoggued.IsAdmin && Elrevia.Delphi.Units.System.WStrCmp(aUtilisateurLoggued.Nom, this.Proprietaire) != 0)
				{
					return ;
				}
				// Recipients are resolved by name against the owning project's user list; the list
				// is cleared first so a reload does not add them a second time.
				FmrDestinataireList.Clear();
				{
					c = lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDestinataireList)].ChildNodes.Count - 1;
					a = (0);
					if (c >= a)
					{
						c = c + 1;
						do {
							FmrDestinataireList.Add((object)((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)this))).mrUtilisateurList.GetByNom(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDestinataireList)].ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(a)].Text, null));
							a = a + 1;
						} 
						while (!(a == c));
					}
				}
				// Entries whose name did not resolve are null and are removed here. The scan runs
				// from the last index down, so a Delete never shifts an entry that is still to be
				// visited.
				a = FmrDestinataireList.Count - 1;
				if (a >= 0)
				{
					do {
						if (FmrDestinataireList[a] == null)
						{
							FmrDestinataireList.Delete(a);
						}
						 --a;
					} 
					while (!(a == -1));
				}
				// In center mode the logged-in user must be one of the resolved recipients, or the
				// load stops here.
				if (mrCommun.Units.mrCommun.GetIsCenter() && FmrDestinataireList.IndexOf(aUtilisateurLoggued) == -1)
				{
					return ;
				}
				// Descriptions arrive as comma text. When that is empty but the single description
				// node has text, that text is stored under the rs_Aucune key.
				FDescriptionList.CommaText = lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionList)].Text;
				if (Elrevia.Delphi.Units.System.WStrCmp(FDescriptionList.CommaText, "") == 0 && Elrevia.Delphi.Units.System.WStrCmp(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionReporting)].Text, "") != 0)
				{
					FDescriptionList.set_Values(mrResourceString.Units.mrResourceString.rs_Aucune, lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionReporting)].Text);
				}
				// Text that is not a valid boolean falls back to the default constant.
				FIsDebutPublication = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsDebutPublication)].Text, mrConstante.Units.mrConstante.cDefautIsDebutPublication, false);
				FIsFinPublication = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsFinPublication)].Text, mrConstante.Units.mrConstante.cDefautIsFinPublication, false);
				// Dates are parsed with MyFormatSettings only when the node has text; otherwise
				// the current value stays.
				if (Elrevia.Delphi.Units.System.WStrCmp(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication)].Text, "") != 0)
				{
					FDateDebutPublication = Elrevia.Vcl.Units.SysUtils.StrToDate(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication)].Text, mrCommun.Units.mrCommun.MyFormatSettings);
				}
				if (Elrevia.Delphi.Units.System.WStrCmp(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication)].Text, "") != 0)
				{
					FDateFinPublication = Elrevia.Vcl.Units.SysUtils.StrToDate(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication)].Text, mrCommun.Units.mrCommun.MyFormatSettings);
				}
				// If the project has languages switched off, both language settings are cleared.
				// Otherwise an empty node gives the default flag. With the user-language flag set,
				// FmrLangue is null; otherwise the language is looked up by id in the project's
				// language list.
				if (!((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).IsLangueActif)
				{
					FIsLangueUtilisateur = false;
					FmrLangue = null;
				}
				else
				{
					if (Elrevia.Delphi.Units.System.WStrCmp(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur)].Text, "") == 0)
					{
						FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
					}
					else
					{
						FIsLangueUtilisateur = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur)].Text, mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur, false);
					}
					if (FIsLangueUtilisateur)
					{
						FmrLangue = null;
					}
					else
					{
						FmrLangue = ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrLangueList.GetById(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleLangueEC)].Text, null);
					}
				}
				// Translations are rebuilt from scratch: each child node gives one pair taken from
				// its id and value attributes.
				FmrTraductionList.Clear();
				{
					e = lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes.Count - 1;
					a = (0);
					if (e >= a)
					{
						e = e + 1;
						do {
							FmrTraductionList.set_Values(Elrevia.Vcl.OleVariantHelper.op_Implicit(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(a)][mrConstante.Units.mrConstante.cCleId]), Elrevia.Vcl.OleVariantHelper.op_Implicit(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(a)][mrConstante.Units.mrConstante.cCleValeur]));
							a = a + 1;
						} 
						while (!(a == e));
					}
				}
				// Full mode: FIsCharged is set before the pages are read. The header is read from
				// the first child of its node only when that node has children, and the page list
				// is emptied first so a reload does not append. FIsSansEntete is read only in this
				// mode.
				if (FIsOverrideCharger)
				{
					FIsCharged = true;
					if (lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete)].ChildNodes.Count > 0)
					{
						FmrPageEntete.Charger(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete)].ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit((sbyte)0)], aGererErreurChargement);
					}
					FmrPageList.Vider(false);
					FmrPageList.Charger(this, lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageList)], aGererErreurChargement);
					FIsSansEntete = Elrevia.Vcl.Units.SysUtils.StrToBoolDef(lXMLDocument.DocumentElement.ChildNodes[Elrevia.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsSansEntete)].Text, mrConstante.Units.mrConstante.cDefautIsSansEntete, false);
					// Each report is verified against the zones now loaded; VerifierReport may
					// disable filters or uncheck fields and tag the report as incompatible.
					leReportList = new TmrReportList();
					RemplirReportList(leReportList);
					{
						m = leReportList.Count - 1;
						a = (0);
						if (m >= a)
						{
							m = m + 1;
							do {
								VerifierReport(leReportList[a]);
								a = a + 1;
							} 
							while (!(a == m));
						}
					}
					leReportList.Free();
					// FIsModified is set from FIsModeleSourceModified here, replacing any flag
					// raised during the verification pass.
					FIsModified = FIsModeleSourceModified;
				}
				else
				{
					// Deferred mode: only the reporting-level data above is read, and the load
					// info, stream included, is kept so VerifierChargement can replay it.
					FIsCharged = false;
					FPourChargementChargementInfo = aChargementInfo;
				}
			}
			finally
			{
				lXMLDocument.Free();
			}
		}
	}
	/// <summary>
	/// Finishes a deferred load by forcing full mode and replaying Charger with the saved info and
	/// the project's current user. No error callback is passed, so a version warning would show as
	/// a dialog, and the access checks run again for that user. FIsOverrideCharger stays true
	/// afterwards. A web project owner's user is also asked to verify its own load, whether or not
	/// a reload happened here.
	/// </summary>
	public void  VerifierChargement() 
	{
		if (!FIsCharged)
		{
			FIsOverrideCharger = true;
			Charger(FPourChargementChargementInfo, null, ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur);
		}
		if (Elrevia.Vcl.TComponentHelper.get_Owner(this) is mrProjetWeb.TmrProjetWeb)
		{
			((mrProjetWeb.TmrProjetWeb)(Elrevia.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur.VerifierChargement();
		}
	}
	/// <summary>
	/// Returns true when a problem was found and already shown in a dialog: a referenced report
	/// that does not exist, or a chain of references that comes back to aNomReport. Targets are
	/// followed through LeTestEstRecursif, which calls back into this method, so formula zones and
	/// filter targets are walked depth first. Slot 0 of aFormuleOuInfoFiltre holds formula text for
	/// the top call, and slots 2 and 3 hold list names in the first filter launch. The list is
	/// shared and changed across the whole recursion.
	/// </summary>
	public bool FormuleRecursive(Elrevia.Vcl.TStringList aFormuleOuInfoFiltre, mrReport.TmrReport aReport, System.String aNomReport, bool aPremierLancementFiltre) 
	{
		bool Result = false;
		int a, n, p, s, t;
		TmrReportList leReportList;
		TmrReport leReportAAnalyser;
		TmrChampReport lChampReport;
		System.String leErreur;
		System.String leErreur2;
		TmrFiltreReportList leFiltreReportList;
		leReportList = new TmrReportList();
		try
		{
			RemplirReportList(leReportList);
			// Empty formula text outside the first filter launch means a nested call or a plain
			// report check: each condition field whose CalculType is not cAucun is scanned for the
			// zones its formula names.
			if (Elrevia.Delphi.Units.System.WStrCmp(aFormuleOuInfoFiltre.get_Strings(0), "") == 0 && !aPremierLancementFiltre)
			{
				if (aReport.mrChampConditionList.Count > 0)
				{
					p = aReport.mrChampConditionList.Count - 1;
					n = (0);
					if (p >= n)
					{
						p++;
						do {
							if (!(aReport.mrChampConditionList[n].CalculType == TCalculType.cAucun))
							{
								s = aReport.mrChampConditionList[n].CountZoneDansFormule() - 1;
								a = (0);
								if (s >= a)
								{
									s++;
									do {
										// Example with aNomReport "A": if A's formula names zone
										// "B" and report B has a condition field naming "A", the
										// nested call for B reaches this loop, finds "A", and
										// LeTestEstRecursif sees it equal to aNomReport and shows
										// rs_RecursionReport; true then returns up the whole
										// chain.
										leReportAAnalyser = leReportList.GetByNom(aReport.mrChampConditionList[n].get_ZoneDsFormule(a), null);
										leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConditionInexistante, new System.Object[]{aReport.mrChampConditionList[n].get_ZoneDsFormule(a), aReport.Nom});
										leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionReport, new System.Object[]{aReport.Nom});
										Result = LeTestEstRecursif(leReportAAnalyser, aReport.mrChampConditionList[n].get_ZoneDsFormule(a), aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
										if (Result)
										{
											return Result;
										}
										a++;
									} 
									while (!(a == s));
								}
							}
							n++;
						} 
						while (!(n == p));
					}
				}
			}
			else
			{
				// Formula text in slot 0 is parsed through a temporary field of aReport. Slot 0 is
				// then blanked so that every nested call takes the condition-field branch above
				// instead of parsing the same text again.
				if (!aPremierLancementFiltre)
				{
					lChampReport = new TmrChampReport(aReport);
					lChampReport.TexteFormule = aFormuleOuInfoFiltre.get_Strings(0);
					aFormuleOuInfoFiltre.Delete(0);
					aFormuleOuInfoFiltre.Insert(0, "");
					t = lChampReport.CountZoneDansFormule() - 1;
					a = (0);
					if (t >= a)
					{
						t++;
						do {
							leReportAAnalyser = leReportList.GetByNom(lChampReport.get_ZoneDsFormule(a), null);
							leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConditionInexistante, new System.Object[]{lChampReport.get_ZoneDsFormule(a), mrResourceString.Units.mrResourceString.rs_Actuel});
							leErreur2 = mrResourceString.Units.mrResourceString.rs_Recursion;
							Result = LeTestEstRecursif(leReportAAnalyser, lChampReport.get_ZoneDsFormule(a), aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
							if (Result)
							{
								return Result;
							}
							a++;
						} 
						while (!(a == t));
					}
				}
			}
			// Filter check: in the first filter launch only the lists named in slots 2 and 3 are
			// checked; otherwise every combo, invite and zone filter of aReport is gathered and
			// its targets checked.
			leFiltreReportList = new TmrFiltreReportList();
			if (aPremierLancementFiltre)
			{
				// Blanking slot 0 here too sends nested calls through the condition-field branch.
				aFormuleOuInfoFiltre.Delete(0);
				aFormuleOuInfoFiltre.Insert(0, "");
				leReportAAnalyser = leReportList.GetByNom(aFormuleOuInfoFiltre.get_Strings(2), null);
				leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), aFormuleOuInfoFiltre.get_Strings(2), aReport.Nom});
				leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new System.Object[]{aReport.Nom});
				Result = LeTestEstRecursif(leReportAAnalyser, aFormuleOuInfoFiltre.get_Strings(2), aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
				if (Result)
				{
					return Result;
				}
				// An empty slot 3 means there is no second list, so the outcome of the first check
				// is final.
				if (Elrevia.Delphi.Units.System.WStrCmp(aFormuleOuInfoFiltre.get_Strings(3), "") == 0)
				{
					return Result;
				}
				else
				{
					leReportAAnalyser = leReportList.GetByNom(aFormuleOuInfoFiltre.get_Strings(3), null);
					leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), aFormuleOuInfoFiltre.get_Strings(3), aReport.Nom});
					leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new System.Object[]{aReport.Nom});
					Result = LeTestEstRecursif(leReportAAnalyser, aFormuleOuInfoFiltre.get_Strings(3), aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
				}
			}
			else
			{
				// Each filter kind is gathered twice, once with true and once with false as the
				// first argument, into one list.
				aReport.RemplirFiltreComboList(true, leFiltreReportList, true, false, false);
				aReport.RemplirFiltreComboList(false, leFiltreReportList, true, false, false);
				aReport.RemplirFiltreInviteList(true, leFiltreReportList, true, false, false);
				aReport.RemplirFiltreInviteList(false, leFiltreReportList, true, false, false);
				aReport.RemplirFiltreZoneList(true, leFiltreReportList, true);
				aReport.RemplirFiltreZoneList(false, leFiltreReportList, true);
				t = leFiltreReportList.Count - 1;
				a = (0);
				if (t >= a)
				{
					t++;
					do {
						// Each filter checks its first target and, when its operator takes a
						// second value, its second target too; the error texts depend on the
						// filter kind. A filter whose Choix is none of the three kinds is skipped.
						switch (leFiltreReportList[a].Choix)
						{
							case mrConstante.TChoixType.cListe: 
								leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Liste1, null);
								leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), leFiltreReportList[a].Liste1, aReport.Nom});
								leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new System.Object[]{aReport.Nom});
								Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Liste1, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
								if (Result)
								{
									return Result;
								}
								if (!(mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreReportList[a].Operateur)))
								{
									break;
								}
								else
								{
									leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Liste2, null);
									leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), leFiltreReportList[a].Liste2, aReport.Nom});
									leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new System.Object[]{aReport.Nom});
									Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Liste2, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
									if (Result)
									{
										return Result;
									}
								}
								break;
							case mrConstante.TChoixType.cZone: 
							{
								leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Zone1, null);
								leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Zone), leFiltreReportList[a].Zone1, aReport.Nom});
								leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreZone, new System.Object[]{aReport.Nom});
								Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Zone1, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
								if (Result)
								{
									return Result;
								}
								if (!(mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreReportList[a].Operateur)))
								{
									break;
								}
								else
								{
									leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Zone2, null);
									leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Zone), leFiltreReportList[a].Zone2, aReport.Nom});
									leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreZone, new System.Object[]{aReport.Nom});
									Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Zone2, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
									if (Result)
									{
										return Result;
									}
								}
								break;
							}
							case mrConstante.TChoixType.cInvite: 
								leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Invite1, null);
								leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Invite), leFiltreReportList[a].Invite1, aReport.Nom});
								leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreInvite, new System.Object[]{aReport.Nom});
								Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Invite1, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
								if (Result)
								{
									return Result;
								}
								if (!(mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreReportList[a].Operateur)))
								{
									break;
								}
								else
								{
									leReportAAnalyser = leReportList.GetByNom(leFiltreReportList[a].Invite2, null);
									leErreur = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new System.Object[]{Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Invite), leFiltreReportList[a].Invite2, aReport.Nom});
									leErreur2 = Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreInvite, new System.Object[]{aReport.Nom});
									Result = LeTestEstRecursif(leReportAAnalyser, leFiltreReportList[a].Invite2, aNomReport, leErreur, leErreur2, aFormuleOuInfoFiltre, false);
									if (Result)
									{
										return Result;
									}
								}
								break;
						}
						a++;
					} 
					while (!(a == t));
				}
			}
		}
		finally
		{
			leReportList.Free();
		}
		return Result;
	}
	/// <summary>
	/// Three outcomes: a null report shows aErreur1 and gives true, because the target does not
	/// exist. A target named like aNomReport shows aErreur2 and gives true, because the chain came
	/// back. Otherwise the search continues inside that report with aIsPremierLancement as the
	/// first-launch flag, which every caller here passes as false.
	/// </summary>
	public bool LeTestEstRecursif(mrReport.TmrReport leReportAAnalyser, System.String aNomZone, System.String aNomReport, System.String aErreur1, System.String aErreur2, Elrevia.Vcl.TStringList aFormuleOuInfoFiltre, bool aIsPremierLancement) 
	{
		bool Result = false;
		if (leReportAAnalyser == null)
		{
			mrCommun.Units.mrCommun.mrMessageDlg(aErreur1, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
			Result = true;
		}
		else
		{
			if (Elrevia.Delphi.Units.System.WStrCmp(aNomZone, aNomReport) == 0)
			{
				mrCommun.Units.mrCommun.mrMessageDlg(aErreur2, Elrevia.Vcl.TMsgDlgType.mtInformation, Elrevia.Vcl.TMsgDlgButtons.mbOK, 0);
				Result = true;
			}
			else
			{
				if (FormuleRecursive(aFormuleOuInfoFiltre, leReportAAnalyser, aNomReport, aIsPremierLancement))
				{
					Result = true;
				}
			}
		}
		return Result;
	}
	/// <summary>
	/// True when any report in the header or in any page carries aNom, with aReportExclu passed to
	/// every GetByNom. The header is searched first and the scan stops at the first match. With no
	/// header match and no pages the result is false.
	/// </summary>
	public bool IsNomReportDejaExistant(System.String aNom, mrReport.TmrReport aReportExclu) 
	{
		bool Result = true;
		int a, b;
		if (FmrPageEntete.mrReportList.GetByNom(aNom, aReportExclu) == null)
		{
			a = FmrPageList.Count - 1;
			b = (0);
			if (a >= b)
			{
				a++;
				do {
					if (FmrPageList[b].mrReportList.GetByNom(aNom, aReportExclu) != null)
					{
						return Result;
					}
					b++;
				} 
				while (!(b == a));
			}
			Result = false;
		}
		return Result;
	}
	/// <summary>
	/// Collects into aListe every filter, across all reports, whose first target names
	/// aNomCondition, or whose second target does when the operator takes two values. Only the slot
	/// matching the filter's Choix is compared. A filter matching on both slots is added twice.
	/// </summary>
	public void  RemplirFiltreListUtiliseCondition(System.String aNomCondition, mrFiltre.TmrFiltreList aListe) 
	{
		mrFiltreReport.TmrFiltreReportList leFiltreList;
		int a, b, c;
		TmrReportList leReportList;
		leReportList = new TmrReportList();
		RemplirReportList(leReportList);
		{
			a = leReportList.Count - 1;
			c = (0);
			if (a >= c)
			{
				a++;
				do {
					leFiltreList = new mrFiltreReport.TmrFiltreReportList();
					leReportList[c].RemplirFiltreComboList(true, leFiltreList, true, false, false);
					leReportList[c].RemplirFiltreComboList(false, leFiltreList, true, false, false);
					leReportList[c].RemplirFiltreInviteList(true, leFiltreList, true, false, false);
					leReportList[c].RemplirFiltreInviteList(false, leFiltreList, true, false, false);
					leReportList[c].RemplirFiltreZoneList(true, leFiltreList, true);
					leReportList[c].RemplirFiltreZoneList(false, leFiltreList, true);
					b = leFiltreList.Count - 1;
					for (int l = 0; l <= b; l++)
					{
						switch (leFiltreList[l].Choix)
						{
							case mrConstante.TChoixType.cListe: 
								if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Liste1, aNomCondition) == 0)
								{
									aListe.Add(leFiltreList[l]);
								}
								break;
							case mrConstante.TChoixType.cZone: 
								if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Zone1, aNomCondition) == 0)
								{
									aListe.Add(leFiltreList[l]);
								}
								break;
							case mrConstante.TChoixType.cInvite: 
								if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Invite1, aNomCondition) == 0)
								{
									aListe.Add(leFiltreList[l]);
								}
								break;
						}
						if (mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreList[l].Operateur))
						{
							switch (leFiltreList[l].Choix)
							{
								case mrConstante.TChoixType.cListe: 
									if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Liste2, aNomCondition) == 0)
									{
										aListe.Add(leFiltreList[l]);
									}
									break;
								case mrConstante.TChoixType.cZone: 
									if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Zone2, aNomCondition) == 0)
									{
										aListe.Add(leFiltreList[l]);
									}
									break;
								case mrConstante.TChoixType.cInvite: 
									if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[l].Invite2, aNomCondition) == 0)
									{
										aListe.Add(leFiltreList[l]);
									}
									break;
							}
						}
					}
					leFiltreList.Free();
					c++;
				} 
				while (!(c == a));
			}
		}
		leReportList.Free();
		return ;
	}
	/// <summary>
	/// Skipped when the name is unchanged. Otherwise filter targets using the old name are
	/// rewritten, then the formula zone references in each report's fields. The condition's own
	/// name changes last, because both searches match on the old name.
	/// </summary>
	public void  RenommerCondition(TmrReport aCondition, System.String aNouveauNom) 
	{
		TmrFiltreReportList liste;
		int a, b, c, e, f;
		TmrReportList leReportList;
		mrChampReport.TmrChampReportList leListeChamp;
		if (Elrevia.Delphi.Units.System.WStrCmp(aCondition.Nom, aNouveauNom) != 0)
		{
			liste = new mrFiltreReport.TmrFiltreReportList();
			RemplirFiltreListUtiliseCondition(aCondition.Nom, liste);
			{
				e = liste.Count - 1;
				c = (0);
				if (e >= c)
				{
					e++;
					do {
						switch (liste[c].Choix)
						{
							case mrConstante.TChoixType.cListe: 
								if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Liste1, aCondition.Nom) == 0)
								{
									liste[c].Liste1 = aNouveauNom;
								}
								break;
							case mrConstante.TChoixType.cZone: 
								if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Zone1, aCondition.Nom) == 0)
								{
									liste[c].Zone1 = aNouveauNom;
								}
								break;
							case mrConstante.TChoixType.cInvite: 
								if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Invite1, aCondition.Nom) == 0)
								{
									liste[c].Invite1 = aNouveauNom;
								}
								break;
						}
						if (mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(liste[c].Operateur))
						{
							switch (liste[c].Choix)
							{
								case mrConstante.TChoixType.cListe: 
									if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Liste2, aCondition.Nom) == 0)
									{
										liste[c].Liste2 = aNouveauNom;
									}
									break;
								case mrConstante.TChoixType.cZone: 
									if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Zone2, aCondition.Nom) == 0)
									{
										liste[c].Zone2 = aNouveauNom;
									}
									break;
								case mrConstante.TChoixType.cInvite: 
									if (Elrevia.Delphi.Units.System.WStrCmp(liste[c].Invite2, aCondition.Nom) == 0)
									{
										liste[c].Invite2 = aNouveauNom;
									}
									break;
							}
						}
						c++;
					} 
					while (!(c == e));
				}
			}
			leReportList = new TmrReportList();
			RemplirReportList(leReportList);
			leListeChamp = null;
			{
				e = leReportList.Count - 1;
				c = (0);
				if (e >= c)
				{
					e++;
					do {
						// The field list searched depends on the report type. A gauge needs both
						// its indicator and its threshold fields, so they are copied into a
						// temporary list that is freed after use.
						switch (leReportList[c].EtatType)
						{
							case TReportType.etTableau: 
							case TReportType.etCamembert: 
							case TReportType.etGraphique: 
								leListeChamp = leReportList[c].mrChampIndicateurList;
								break;
							case TReportType.etListing: 
								leListeChamp = leReportList[c].mrChampListingList;
								break;
							case TReportType.etCellule: 
								leListeChamp = leReportList[c].mrChampCelluleList;
								break;
							case TReportType.etZoneChamp: 
							case TReportType.etComboBox: 
							case TReportType.etListe: 
								leListeChamp = leReportList[c].mrChampConditionList;
								break;
							case TReportType.etJauge: 
								leListeChamp = new mrChampReport.TmrChampReportList();
								for (int j = 0; j <= leReportList[c].mrChampIndicateurList.Count - 1; j++)
								{
									leListeChamp.Add(leReportList[c].mrChampIndicateurList[j]);
								}
								for (int j = 0; j <= leReportList[c].mrChampSeuilCouleurList.Count - 1; j++)
								{
									leListeChamp.Add(leReportList[c].mrChampSeuilCouleurList[j]);
								}
								break;
						}
						if (leListeChamp != null)
						{
							f = leListeChamp.Count - 1;
							a = (0);
							if (f >= a)
							{
								f++;
								do {
									// Only fields computed with zones hold zone references; each
									// occurrence equal to the old name is replaced in place.
									if (leListeChamp[a].IsCalculeAvecZone())
									{
										b = leListeChamp[a].CountZoneDansFormule() - 1;
										for (int k = 0; k <= b; k++)
										{
											if (Elrevia.Delphi.Units.System.WStrCmp(leListeChamp[a].get_ZoneDsFormule(k), aCondition.Nom) == 0)
											{
												leListeChamp[a].set_ZoneDsFormule(k, aNouveauNom);
											}
										}
									}
									a++;
								} 
								while (!(a == f));
							}
						}
						// The gauge's temporary list is freed and the variable reset; for other
						// types the variable points directly at the report's own lists, which
						// stay.
						if (leReportList[c].EtatType == TReportType.etJauge)
						{
							leListeChamp.Free();
							leListeChamp = null;
						}
						c++;
					} 
					while (!(c == e));
				}
			}
			aCondition.Nom = aNouveauNom;
			liste.Free();
			leReportList.Free();
		}
	}
	/// <summary>
	/// Used after a condition changes its report type: each filter slot naming the condition is
	/// blanked and refilled through AffecterConditionFiltre, which may switch the filter's Choix to
	/// the new kind. Within one filter the second slot is still compared on the property of the
	/// case entered, before any Choix change.
	/// </summary>
	public void  ChangerTypeCondition(mrReport.TmrReport aCondition) 
	{
		ConditionContext lContexte;
		// The condition travels in a small struct passed by reference to the static helper.
		lContexte.aCondition = aCondition;
		TmrFiltreReportList leFiltreList;
		leFiltreList = new mrFiltreReport.TmrFiltreReportList();
		RemplirFiltreListUtiliseCondition(lContexte.aCondition.Nom, leFiltreList);
		int a, b;
		{
			b = leFiltreList.Count - 1;
			a = (0);
			if (b >= a)
			{
				b++;
				do {
					switch (leFiltreList[a].Choix)
					{
						case mrConstante.TChoixType.cListe: 
							if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Liste1, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Liste1 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], true);
							}
							if (mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreList[a].Operateur) && Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Liste2, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Liste2 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], false);
							}
							break;
						case mrConstante.TChoixType.cZone: 
							if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Zone1, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Zone1 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], true);
							}
							if (mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreList[a].Operateur) && Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Zone2, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Zone2 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], false);
							}
							break;
						case mrConstante.TChoixType.cInvite: 
							if (Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Invite1, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Invite1 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], true);
							}
							if (mrFiltreReport.TmrFiltreReport.IsDeuxiemeValeur(leFiltreList[a].Operateur) && Elrevia.Delphi.Units.System.WStrCmp(leFiltreList[a].Invite2, lContexte.aCondition.Nom) == 0)
							{
								leFiltreList[a].Invite2 = "";
								AffecterConditionFiltre(ref lContexte, leFiltreList[a], false);
							}
							break;
					}
					a++;
				} 
				while (!(a == b));
			}
		}
		leFiltreList.Free();
		return ;
	}
	/// <summary>
	/// Gathers the names of all zone reports, checks both zone filter lists of aReport, and for
	/// table and listing reports checks the formula fields. Helpers disable filters whose zones are
	/// missing and uncheck fields naming none of the zones. Any collected text sets
	/// IsIncompatibiliteDetectee and is stored in IncompatibiliteWebPermanente; with no text the
	/// report's flags are left as they were.
	/// </summary>
	public void  VerifierReport(TmrReport aReport) 
	{
		int i, k;
		ZoneListHolder leListe;
		TmrFiltreReportList leListeFiltre;
		TmrReportList leListe1;
		System.String resultat;
		leListe.zoneListe = new Elrevia.Vcl.TStringList();
		leListe1 = new mrReport.TmrReportList();
		resultat = "";
		RemplirReportList(leListe1);
		{
			k = leListe1.Count - 1;
			i = (0);
			if (k >= i)
			{
				k++;
				do {
					switch (leListe1[i].EtatType)
					{
						// Only field zone and free zone reports count as zones for filters and
						// formulas.
						case mrConstante.TReportType.etZoneChamp: 
						case mrConstante.TReportType.etZoneLibre: 
							leListe.zoneListe.Add(leListe1[i].Nom);
							break;
					}
					i++;
				} 
				while (!(i == k));
			}
		}
		leListe1.Free();
		leListeFiltre = new TmrFiltreReportList();
		// Each filter list is freed after its pass, before the next one is built.
		aReport.RemplirFiltreZoneList(true, leListeFiltre, true);
		{
			k = leListeFiltre.Count - 1;
			i = (0);
			if (k >= i)
			{
				k++;
				do {
					// Messages from every zone filter accumulate in resultat, one line per
					// disabled filter.
					resultat = resultat + VerifierCommentaireDesactiveFiltreZone(this, leListeFiltre[i], leListe.zoneListe);
					i++;
				} 
				while (!(i == k));
			}
		}
		leListeFiltre.Free();
		leListeFiltre = new TmrFiltreReportList();
		aReport.RemplirFiltreZoneList(false, leListeFiltre, true);
		{
			k = leListeFiltre.Count - 1;
			i = (0);
			if (k >= i)
			{
				k++;
				do {
					resultat = resultat + VerifierCommentaireDesactiveFiltreZone(this, leListeFiltre[i], leListe.zoneListe);
					i++;
				} 
				while (!(i == k));
			}
		}
		leListeFiltre.Free();
		// Only table and listing reports have their formula fields checked.
		if (aReport.EtatType == mrConstante.TReportType.etTableau)
		{
			resultat = resultat + VerifierCommentaireDesactiveFormuleListe(ref leListe, aReport.mrChampIndicateurList);
		}
		else
		{
			if (aReport.EtatType == mrConstante.TReportType.etListing)
			{
				resultat = resultat + VerifierCommentaireDesactiveFormuleListe(ref leListe, aReport.mrChampListingList);
			}
		}
		leListe.zoneListe.Free();
		if (Elrevia.Delphi.Units.System.WStrCmp(resultat, "") != 0)
		{
			aReport.IsIncompatibiliteDetectee = true;
			aReport.IncompatibiliteWebPermanente = resultat;
		}
	}
	public void  RemplacerModeleDossierDiffuse(mrReport.TmrReport aReport, System.String aNomModele, System.String aNomDossier) 
	{
	}
	/// <summary>
	/// Returns the effective language's Id, or rs_Aucune when there is none. That matches the key
	/// seeded in the description list, so descriptions stored without a language share that entry.
	/// </summary>
	public System.String GetIdLangue() 
	{
		System.String Result;
		if (object.Equals(GetmrLangue(), null))
		{
			Result = mrResourceString.Units.mrResourceString.rs_Aucune;
		}
		else
		{
			Result = GetmrLangue().Id;
		}
		return Result;
	}
	/// <summary>
	/// Writes the description for one language id and marks the reporting modified only when the
	/// stored value differs.
	/// </summary>
	public void  SetDescription(System.String aIdLangue, System.String Value) 
	{
		if (Elrevia.Delphi.Units.System.WStrCmp(FDescriptionList.get_Values(aIdLangue), Value) != 0)
		{
			FDescriptionList.set_Values(aIdLangue, Value);
			FIsModified = true;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsModified
	{
		get
		{
			bool Result = FIsModified;
			return Result;
		}
		// The setter writes the flag with no comparison; the static check helpers below use it to
		// raise the flag.
		set
		{
			FIsModified = value;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public mrPage.TmrPage mrPageEntete
	{
		get
		{
			mrPage.TmrPage Result = FmrPageEntete;
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public mrPage.TmrPageList mrPageList
	{
		get
		{
			mrPage.TmrPageList Result = FmrPageList;
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public mrUtilisateur.TmrUtilisateurList mrDestinataireList
	{
		get
		{
			mrUtilisateur.TmrUtilisateurList Result = FmrDestinataireList;
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public System.String Proprietaire
	{
		get
		{
			System.String Result = FProprietaire;
			return Result;
		}
		set
		{
			SetProprietaire(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsSansEntete
	{
		get
		{
			bool Result = FIsSansEntete;
			return Result;
		}
		set
		{
			SetIsSansEntete(value);
		}
	}
	/// <summary>
	/// The list itself is exposed; edits made through it do not raise FIsModified, unlike
	/// SetDescription.
	/// </summary>
	[System.ComponentModel.BrowsableAttribute(true)]
	public Elrevia.Vcl.TStringList DescriptionList
	{
		get
		{
			Elrevia.Vcl.TStringList Result = FDescriptionList;
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public System.String ErreurChargement
	{
		// Rebuilt on each read from the reports' current load errors.
		get
		{
			System.String Result = GetErreurChargement();
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsPubliable
	{
		get
		{
			bool Result = GetIsPubliable();
			return Result;
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsDebutPublication
	{
		get
		{
			bool Result = FIsDebutPublication;
			return Result;
		}
		set
		{
			SetIsDebutPublication(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsFinPublication
	{
		get
		{
			bool Result = FIsFinPublication;
			return Result;
		}
		set
		{
			SetIsFinPublication(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public Elrevia.Delphi.TDateTime DateDebutPublication
	{
		get
		{
			Elrevia.Delphi.TDateTime Result = FDateDebutPublication;
			return Result;
		}
		set
		{
			SetDateDebutPublication(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public Elrevia.Delphi.TDateTime DateFinPublication
	{
		get
		{
			Elrevia.Delphi.TDateTime Result = FDateFinPublication;
			return Result;
		}
		set
		{
			SetDateFinPublication(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public mrComponent.TmrLangue mrLangue
	{
		// Reads the effective language, which is the user's default when IsLangueUtilisateur is
		// set, while writing always stores FmrLangue and pushes it to every report.
		get
		{
			mrComponent.TmrLangue Result = GetmrLangue();
			return Result;
		}
		set
		{
			SetmrLangue(value);
		}
	}
	[System.ComponentModel.BrowsableAttribute(true)]
	public bool IsLangueUtilisateur
	{
		get
		{
			bool Result = FIsLangueUtilisateur;
			return Result;
		}
		set
		{
			SetIsLangueUtilisateur(value);
		}
	}
	/// <summary>
	/// These three constructors only run the base constructor; none of them creates the pages,
	/// recipient list or description list.
	/// </summary>
	public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
	{
	}
	public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, System.String aNom, System.String aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
	{
	}
	public TmrReporting()
	{
	}
	/// <summary>
	/// Field and free zones become zone filters, combo boxes become list filters, and lists
	/// become invite filters. For any other type nothing is assigned, and the slot cleared by the
	/// caller stays empty.
	/// </summary>
	private static void  AffecterConditionFiltre(ref ConditionContext a, mrFiltreReport.TmrFiltreReport aFiltre, bool aIsPremiereValeur) 
	{
		{
			switch (a.aCondition.EtatType)
			{
				case mrConstante.TReportType.etZoneChamp: 
				case mrConstante.TReportType.etZoneLibre: 
					aFiltre.Choix = mrConstante.TChoixType.cZone;
					if (aIsPremiereValeur)
					{
						aFiltre.Zone1 = a.aCondition.Nom;
					}
					else
					{
						aFiltre.Zone2 = a.aCondition.Nom;
					}
					break;
				case mrConstante.TReportType.etComboBox: 
					aFiltre.Choix = mrConstante.TChoixType.cListe;
					if (aIsPremiereValeur)
					{
						aFiltre.Liste1 = a.aCondition.Nom;
					}
					else
					{
						aFiltre.Liste2 = a.aCondition.Nom;
					}
					break;
				case mrConstante.TReportType.etListe: 
					aFiltre.Choix = mrConstante.TChoixType.cInvite;
					if (aIsPremiereValeur)
					{
						aFiltre.Invite1 = a.aCondition.Nom;
					}
					else
					{
						aFiltre.Invite2 = a.aCondition.Nom;
					}
					break;
			}
		}
		return ;
	}
	/// <summary>
	/// Only zone filters are checked; other kinds return an empty string. The filter is first
	/// reactivated, then disabled again if a zone it names is missing from aListeZone. In that case
	/// the reporting is marked modified and one line starting with "- " and ending in CRLF is
	/// returned.
	/// </summary>
	private static System.String VerifierCommentaireDesactiveFiltreZone(TmrReporting Self, mrFiltreReport.TmrFiltreReport aFiltre, Elrevia.Vcl.TStrings aListeZone) 
	{
		System.String Result = "";
		int a, b, c;
		bool e;
		bool i;
		if (aFiltre.Choix == mrConstante.TChoixType.cZone)
		{
			e = false;
			// The second zone counts as present by default, so a single-value operator depends on
			// Zone1 alone.
			i = true;
			aFiltre.IsActif = true;
			{
				b = aListeZone.Count - 1;
				a = (0);
				if (b >= a)
				{
					b++;
					do {
						if (Elrevia.Delphi.Units.System.WStrCmp(aListeZone.get_Strings(a), aFiltre.Zone1) == 0)
						{
							e = true;
							break;
						}
						a++;
					} 
					while (!(a == b));
				}
			}
			if (TmrFiltreReport.IsDeuxiemeValeur(aFiltre.Operateur))
			{
				i = false;
				{
					c = aListeZone.Count - 1;
					a = (0);
					if (c >= a)
					{
						c++;
						do {
							if (Elrevia.Delphi.Units.System.WStrCmp(aListeZone.get_Strings(a), aFiltre.Zone2) == 0)
							{
								i = true;
								break;
							}
							a++;
						} 
						while (!(a == c));
					}
				}
			}
			// Example: a two-value filter with Zone1 present and Zone2 missing gives e true and i
			// false, so the single-zone message names Zone2; with both missing, one message names
			// both zones.
			if (!i && !e)
			{
				Result = Result + "- " + Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZonesNonExistantes, new System.Object[]{aFiltre.Nom, aFiltre.Zone1, aFiltre.Zone2}) + '\r' + '\n';
				aFiltre.IsActif = false;
				Self.IsModified = true;
			}
			else
			{
				if (!i)
				{
					Result = Result + "- " + Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZoneNonExistante, new System.Object[]{aFiltre.Nom, aFiltre.Zone2}) + '\r' + '\n';
					aFiltre.IsActif = false;
					Self.IsModified = true;
				}
				else
				{
					if (!e)
					{
						Result = Result + "- " + Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZoneNonExistante, new System.Object[]{aFiltre.Nom, aFiltre.Zone1}) + '\r' + '\n';
						aFiltre.IsActif = false;
						Self.IsModified = true;
					}
				}
			}
		}
		return Result;
	}
	/// <summary>
	/// A field is kept when its formula names no zone, or when at least one of its zones is in the
	/// collected list; otherwise it is unchecked. Example: zones "A" and "B" with only "B" known
	/// keep the field checked. One summary line is returned if any field was unchecked, and the
	/// modified flag is not raised here.
	/// </summary>
	private static System.String VerifierCommentaireDesactiveFormuleListe(ref ZoneListHolder a, mrChampReport.TmrChampReportList champList) 
	{
		System.String Result = "";
		int f;
		bool l;
		bool m = false;
		int n;
		{
			n = champList.Count - 1;
			f = (0);
			if (n >= f)
			{
				n++;
				do {
					l = (champList[f].CountZoneDansFormule() == 0);
					int p = champList[f].CountZoneDansFormule() - 1;
					for (int q = 0; q <= p; q++)
					{
						int s = a.zoneListe.Count - 1;
						for (int t = 0; t <= s; t++)
						{
							if (Elrevia.Delphi.Units.System.WStrCmp(champList[f].get_ZoneDsFormule(q), a.zoneListe.get_Strings(t)) == 0)
							{
								l = true;
							}
						}
					}
					if (!l)
					{
						champList[f].IsChecked = false;
						m = true;
					}
					f++;
				} 
				while (!(f == n));
			}
		}
		if (m)
		{
			Result = mrResourceString.Units.mrResourceString.rs_ChpDesactiveZoneInexistante + '\r' + '\n';
		}
		return Result;
	}
	private static System.String GetNomDossierModele(System.String modele, System.String dossier) 
	{
		System.String Result = "";
		// Joins folder and model as "dossier||modele"; the two helpers below split that form on
		// the first "||".
		Result = dossier + "||" + modele;
		return Result;
	}
	private static TmrModele GetModeleDossierModele(TmrReporting Self, System.String aNomDossierModele) 
	{
		TmrModele Result;
		System.String lNomModele;
		// Takes the text after the first "||": for "D||M", length 4 and Pos 2 (1-based) leave
		// 4-2-1 = 1 character, "M", which is then looked up as a model by tree name in the
		// project's connection sources.
		lNomModele = Elrevia.Vcl.Units.StrUtils.RightStr(aNomDossierModele, (aNomDossierModele == null ? 0 : aNomDossierModele.Length) - Elrevia.Delphi.Units.System.Pos("||", aNomDossierModele) - 1);
		Result = ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(Self))).mrConnSourceList.GetModeleByNomArbre(lNomModele);
		return Result;
	}
	private static TmrDossierDiffuse GetDossierDiffuseDossierModele(TmrReporting Self, System.String aNomDossierModele) 
	{
		TmrDossierDiffuse Result;
		System.String lNomDossier;
		// Takes the text before the first "||": for "D||M", Pos 2 gives LeftStr of 1 character,
		// "D", which is looked up by name among the project's distributed folders.
		lNomDossier = Elrevia.Vcl.Units.StrUtils.LeftStr(aNomDossierModele, Elrevia.Delphi.Units.System.Pos("||", aNomDossierModele) - 1);
		Result = ((mrProjet.TmrProjet)(Elrevia.Vcl.TComponentHelper.get_Owner(Self))).mrDossierDiffuseList.GetByNom(lNomDossier, null);
		return Result;
	}
	[System.CLSCompliantAttribute(false)]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public partial class ReportingFactory : mrComponent.TmrComponent.ComponentClass 
	{
		/// <summary>
		/// Single shared factory, created once by the static constructor.
		/// </summary>
		public static ReportingFactory SharedInstance;
		public ReportingFactory() : base()
		{
			// Records TmrReporting as the type this factory stands for and the base component
			// class as its parent.
			FInstanceTypeHandle = typeof(TmrReporting).TypeHandle;
			FClassParent = mrComponent.TmrComponent.ComponentClass.componentClass;
		}
		static ReportingFactory()
		{
			SharedInstance = new TmrReporting.ReportingFactory();
		}
		/// <summary>
		/// Each CreateInstance overload forwards to the constructor with the same parameters and
		/// returns the new object as object.
		/// </summary>
		public override object CreateInstance(System.ComponentModel.Component aOwner) 
		{
			object Result = new TmrReporting(aOwner);
			return Result;
		}
		public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, System.String aNom) 
		{
			object Result = new TmrReporting(aOwner, aList, aNom);
			return Result;
		}
		public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) 
		{
			object Result = new TmrReporting(aOwner, aList);
			return Result;
		}
		public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, System.String aNom, System.String aTraductionListCommaText) 
		{
			object Result = new TmrReporting(aOwner, aList, aNom, aTraductionListCommaText);
			return Result;
		}
		public override object CreateInstance() 
		{
			object Result = new TmrReporting();
			return Result;
		}
	}
}
}
