/*
 * Answers questions about a report for its callers and keeps the spreadsheet-side flags shared by
 * all reports. Most filter queries first ask the WHERE or HAVING filter and then, for a
 * multi-report, repeat the same call on each sub-report, which can descend further through their
 * own sub-reports. Layout getters derive flags and counts from the checked and visible fields of
 * the indicator, row, column and cell lists. File methods write the report description as text and
 * read it back. Model cleanup marks models from the report comments found in the spreadsheet, then
 * deletes the unmarked ones. The static Class* members read and write fields of
 * mrReport.Units.mrReport, and ClassMessageErreur can set the shared cancel flag.
 */
using System;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChampReport;
using mrCommun;
using mrCommun.Units;
using mrConstante;
using mrConstante.Units;
using mrFiltreReport;
using mrFormatCellule;
using mrFormatCellule.Units;
using mrModele;
using mrProjet;
using mrProjet.Units;
using mrReport.Units;
using mrResourceString.Units;
using mrUtilisateur;
using UAccueil.Units;

namespace mrReport
{
	[TUnitNameAttribute("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		/// <summary>
		/// Builds the "last load" text for the report, or for all its sub-reports in a
		/// multi-report. The same aTempsReel is passed by reference to every GetLastEtlDate call,
		/// so the final flag reflects all of the calls together.
		/// </summary>
		public string Horodater()
		{
			string result = default(string);
			RealTimeFlagHolder aTempsReel = default(RealTimeFlagHolder);
			TDateTime d = default(TDateTime);
			
			// Starts true so that it stays true only if no GetLastEtlDate call clears it.
			aTempsReel.HasQueTempsReel = true;
			if (! IsMultiReport)
			{
				d = GetLastEtlDate(ref aTempsReel, FmrModele, FIsHorodateMax);
			}
			else
			{
				int i = default(int);
				
				// A multi-report needs at least one sub-report here, because index 0 is read
				// before the loop starts.
				d = GetLastEtlDate(ref aTempsReel, FmrSousReportList[0].mrModele, FIsHorodateMax);
				for (i = 1; i <= FmrSousReportList.Count - 1; i++)
				{
					if (FIsHorodateMax)
					{
						// Example: sub-report dates 45000 and 45010 give 45010 when FIsHorodateMax
						// is set and 45000 when it is not.
						d = (TDateTime)System.Math.Max((double)d, (double)GetLastEtlDate(ref aTempsReel, FmrSousReportList[i].mrModele, FIsHorodateMax));
					}
					else
					{
						d = (TDateTime)System.Math.Min((double)d, (double)GetLastEtlDate(ref aTempsReel, FmrSousReportList[i].mrModele, FIsHorodateMax));
					}
				}
			}
			// The real-time check comes first, so a real-time result shows the current time even
			// when d is zero.
			if (aTempsReel.HasQueTempsReel)
			{
				result = Elrevia.Vcl.Units.SysUtils.DateTimeToStr(Elrevia.Vcl.Units.SysUtils.Now());
			}
			else if ((double)d == 0)
			{
				result = mrConstante.Units.mrConstante.cDernierChargementNonDefini;
			}
			else
			{
				result = Elrevia.Vcl.Units.SysUtils.DateTimeToStr(d);
			}
			return result;
		}
		
		/// <summary>
		/// True as soon as one indicator field has IsCacherElement1 set, whether or not that field
		/// is checked. An empty list gives false.
		/// </summary>
		public bool HasCacherElement1()
		{
			bool result = default(bool);
			int iChampReport = default(int);
			
			result = false;
			for (iChampReport = 0; iChampReport <= FmrChampIndicateurList.Count - 1; iChampReport++)
			{
				if (FmrChampIndicateurList[iChampReport].IsCacherElement1)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Looks for a checked symbol indicator whose alert is not included in totals. The loop
		/// stops at the first match.
		/// </summary>
		public bool HasSymboleSansSousTotal()
		{
			bool result = default(bool);
			int iChampReport = default(int);
			
			result = false;
			for (iChampReport = 0; iChampReport <= FmrChampIndicateurList.Count - 1; iChampReport++)
			{
				if (FmrChampIndicateurList[iChampReport].IsChecked && FmrChampIndicateurList[iChampReport].IsSymbole && ! FmrChampIndicateurList[iChampReport].IsAlerteInclureTotal)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Holds only for table reports. Either visible checked column fields are shown with their
		/// labels, or row labels are shown with visible checked row fields and no visible checked
		/// column field, provided indicators are aligned in rows or their labels are hidden. The
		/// &amp;&amp; operators bind tighter than ||.
		/// </summary>
		public bool GetIsDecalageLibelleColonne()
		{
			bool result = default(bool);
			
			result = FEtatType == TReportType.etTableau && (FmrChampColonneList.HasCheckedVisible() && FIsAfficheLibelleColonne || FIsAfficheLibelleLigne && FmrChampLigneList.CountCheckedVisible() > 0 && ! FmrChampColonneList.HasCheckedVisible() && (FAlignementIndicateurTableau == TAlignementIndicateurType.alLigne || ! FIsAfficheLibelleIndicateur));
			return result;
		}
		
		/// <summary>
		/// True for a listing whose sorted break fields are all leaf breaks (the two counts are
		/// equal) and whose automatic filter is switched on.
		/// </summary>
		public bool GetIsFiltreAutomatique()
		{
			bool result = default(bool);
			
			result = EtatType == TReportType.etListing && FmrChampRuptureTrieeList.Count == FmrChampRuptureTrieeList.CountRuptureFeuille && FIsFiltreAuto;
			return result;
		}
		
		/// <summary>
		/// Counts visible drill-up/down fields among the checked column fields, leaving out the
		/// last checked one. If any are found, one is added, and the total is capped at 8. Example:
		/// with 3 checked fields, where the first two qualify, the result is 2 + 1 = 3. With fewer
		/// than two checked fields the loop does not run and the result is 0.
		/// </summary>
		public int CountDrillUpColonne()
		{
			int result = default(int);
			int iChampReport = default(int);
			
			result = 0;
			for (iChampReport = 0; iChampReport <= FmrChampColonneList.CountChecked() - 2; iChampReport++)
			{
				// get_Checked indexes among the checked fields only, not the whole list.
				if (FmrChampColonneList.get_Checked(iChampReport).IsVisible && FmrChampColonneList.get_Checked(iChampReport).IsDrillUpDown)
				{
					result++;
				}
			}
			if (result > 0)
			{
				result++;
			}
			result = Elrevia.Vcl.Units.Math.Min(result, 8);
			return result;
		}
		
		/// <summary>
		/// Same counting rule as CountDrillUpColonne, applied to the checked row fields.
		/// </summary>
		public int CountDrillUpLigne()
		{
			int result = default(int);
			int iChampReport = default(int);
			
			result = 0;
			for (iChampReport = 0; iChampReport <= FmrChampLigneList.CountChecked() - 2; iChampReport++)
			{
				if (FmrChampLigneList.get_Checked(iChampReport).IsVisible && FmrChampLigneList.get_Checked(iChampReport).IsDrillUpDown)
				{
					result++;
				}
			}
			if (result > 0)
			{
				result++;
			}
			result = Elrevia.Vcl.Units.Math.Min(result, 8);
			return result;
		}
		
		/// <summary>
		/// Multiplies the number of row totals by the cells each total takes. Example: 2 totals and
		/// 3 counted indicators give 6. When indicators are not aligned in rows, each total takes
		/// one cell.
		/// </summary>
		public int GetTailleTotalLigne()
		{
			int result = default(int);
			int Taille = default(int);
			int i = default(int);
			
			if (FAlignementIndicateurTableau == TAlignementIndicateurType.alLigne)
			{
				Taille = 0;
				for (i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
				{
					// An indicator counts when it is checked, does not use the column variant of
					// the hide test, and is either not a symbol or a symbol included in totals.
					if (FmrChampIndicateurList[i].IsChecked && ! FmrChampIndicateurList[i].IsUtiliseCacherElement1Colonne() && (! FmrChampIndicateurList[i].IsSymbole || FmrChampIndicateurList[i].IsAlerteInclureTotal))
					{
						Taille++;
					}
				}
			}
			else
			{
				Taille = 1;
			}
			result = GetCountTotalLigne() * Taille;
			return result;
		}
		
		/// <summary>
		/// Mirror of GetTailleTotalLigne for column totals. Here the indicator test uses the row
		/// variant of the hide test.
		/// </summary>
		public int GetTailleTotalColonne()
		{
			int result = default(int);
			int Taille = default(int);
			int i = default(int);
			
			if (FAlignementIndicateurTableau == TAlignementIndicateurType.alLigne)
			{
				Taille = 0;
				for (i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
				{
					if (FmrChampIndicateurList[i].IsChecked && ! FmrChampIndicateurList[i].IsUtiliseCacherElement1Ligne() && (! FmrChampIndicateurList[i].IsSymbole || FmrChampIndicateurList[i].IsAlerteInclureTotal))
					{
						Taille++;
					}
				}
			}
			else
			{
				Taille = 1;
			}
			result = GetCountTotalColonne() * Taille;
			return result;
		}
		
		/// <summary>
		/// Allowed only for cell reports with indicators aligned in rows or exactly one checked
		/// cell field.
		/// </summary>
		public bool GetIsAlignedHorizontalPossible()
		{
			bool result = default(bool);
			
			result = FEtatType == TReportType.etCellule && (FAlignementIndicateurCellule == TAlignementIndicateurType.alLigne || FmrChampCelluleList.CountChecked() == 1);
			return result;
		}
		
		/// <summary>
		/// Uses the same test as GetIsAlignedHorizontalPossible.
		/// </summary>
		public bool GetIsAlignedVerticalPossible()
		{
			bool result = default(bool);
			
			result = FEtatType == TReportType.etCellule && (FAlignementIndicateurCellule == TAlignementIndicateurType.alLigne || FmrChampCelluleList.CountChecked() == 1);
			return result;
		}
		
		/// <summary>
		/// Asks the chosen filter (WHERE or HAVING) first. Sub-reports are consulted only when that
		/// gives false and this is a multi-report, and the search stops at the first sub-report
		/// that answers true.
		/// </summary>
		public bool HasCombo(bool aIsFiltreWhere, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			bool result = default(bool);
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				result = mrFiltreWhere.HasCombo_(aIsJusteNouvelle, aIsJusteExistante);
			}
			else
			{
				result = mrFiltreHaving.HasCombo_(aIsJusteNouvelle, aIsJusteExistante);
			}
			if (! result && FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					result = FmrSousReportList[iSR].HasCombo(aIsFiltreWhere, aIsJusteNouvelle, aIsJusteExistante);
					if (result)
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same search pattern as HasCombo, for invite filters.
		/// </summary>
		public bool HasInvite(bool aIsFiltreWhere, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			bool result = default(bool);
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				result = mrFiltreWhere.HasInvite_(aIsJusteNouvelle, aIsJusteExistante);
			}
			else
			{
				result = mrFiltreHaving.HasInvite_(aIsJusteNouvelle, aIsJusteExistante);
			}
			if (! result && FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					result = FmrSousReportList[iSR].HasInvite(aIsFiltreWhere, aIsJusteNouvelle, aIsJusteExistante);
					if (result)
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same search pattern as HasCombo, for zone filters.
		/// </summary>
		public bool HasZone(bool aIsFiltreWhere)
		{
			bool result = default(bool);
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				result = mrFiltreWhere.HasZone_();
			}
			else
			{
				result = mrFiltreHaving.HasZone_();
			}
			if (! result && FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					result = FmrSousReportList[iSR].HasZone(aIsFiltreWhere);
					if (result)
					{
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Unlike the Has* methods, always adds every sub-report's count without stopping. Example:
		/// 2 here plus sub-reports giving 1 and 0 returns 3.
		/// </summary>
		public int CountComboNouvelle(bool aIsFiltreWhere)
		{
			int result = default(int);
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				result = mrFiltreWhere.CountComboNouvelle_();
			}
			else
			{
				result = mrFiltreHaving.CountComboNouvelle_();
			}
			if (FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					result += FmrSousReportList[iSR].CountComboNouvelle(aIsFiltreWhere);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Appends to the caller's list and clears nothing, so the caller creates and owns aListe.
		/// This report's entries come before those of its sub-reports.
		/// </summary>
		public void RemplirFiltreComboList(bool aIsFiltreWhere, TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				mrFiltreWhere.GetmrFiltreComboList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
			}
			else
			{
				mrFiltreHaving.GetmrFiltreComboList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
			}
			if (FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					FmrSousReportList[iSR].RemplirFiltreComboList(aIsFiltreWhere, aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
				}
			}
		}
		
		/// <summary>
		/// Same appending pattern as RemplirFiltreComboList, for invite filters.
		/// </summary>
		public void RemplirFiltreInviteList(bool aIsFiltreWhere, TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
		{
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				mrFiltreWhere.GetmrFiltreInviteList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
			}
			else
			{
				mrFiltreHaving.GetmrFiltreInviteList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
			}
			if (FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					FmrSousReportList[iSR].RemplirFiltreInviteList(aIsFiltreWhere, aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
				}
			}
		}
		
		/// <summary>
		/// Same appending pattern, for zone filters, with only the active flag passed down.
		/// </summary>
		public void RemplirFiltreZoneList(bool aIsFiltreWhere, TmrFiltreReportList aListe, bool aIsJusteActif)
		{
			int iSR = default(int);
			
			if (aIsFiltreWhere)
			{
				mrFiltreWhere.GetmrFiltreZoneList_(aListe, aIsJusteActif);
			}
			else
			{
				mrFiltreHaving.GetmrFiltreZoneList_(aListe, aIsJusteActif);
			}
			if (FIsMultiReport)
			{
				for (iSR = 0; iSR <= FmrSousReportList.Count - 1; iSR++)
				{
					FmrSousReportList[iSR].RemplirFiltreZoneList(aIsFiltreWhere, aListe, aIsJusteActif);
				}
			}
		}
		
		/// <summary>
		/// Treats null as the empty string and compares ordinally, so case matters. Example: null
		/// equals "", but "A" does not equal "a".
		/// </summary>
		private static bool EgalTexte(string aTexte1, string aTexte2)
		{
			return string.Equals(aTexte1 ?? "", aTexte2 ?? "", StringComparison.Ordinal);
		}
		
		/// <summary>
		/// Reports whether aNom is used as an operand of any active zone, combo or invite filter,
		/// in both WHERE and HAVING, sub-reports included. If not, it also checks the zone names
		/// inside the formulas of condition fields calculated with zones. It returns on the first
		/// match.
		/// </summary>
		public bool IsUtiliseCondition(string aNom)
		{
			bool result = default(bool);
			TmrFiltreReportList LSaisie = default(TmrFiltreReportList);
			int i = default(int);
			int j = default(int);
			
			result = false;
			LSaisie = new TmrFiltreReportList();
			// All six calls fill the same list, so the loop below sees every active filter in one
			// pass.
			RemplirFiltreZoneList(true, LSaisie, true);
			RemplirFiltreZoneList(false, LSaisie, true);
			RemplirFiltreComboList(true, LSaisie, true, false, false);
			RemplirFiltreComboList(false, LSaisie, true, false, false);
			RemplirFiltreInviteList(true, LSaisie, true, false, false);
			RemplirFiltreInviteList(false, LSaisie, true, false, false);
			for (i = 0; i <= LSaisie.Count - 1; i++)
			{
				// Each choice type compares its own first operand. Choice types other than zone,
				// list and invite are skipped.
				switch (LSaisie[i].Choix)
				{
					case TChoixType.cZone:
					{
						if (EgalTexte(LSaisie[i].Zone1, aNom))
						{
							result = true;
							return result;
						}
						// The second operand is tested only for the two-value operators
						// opComprisEntre and opNonComprisEntre, which relies on the enum's
						// declared order. A list filter compares its second operand through Zone2.
						if (LSaisie[i].Operateur >= TFiltreOperateurType.opComprisEntre && LSaisie[i].Operateur <= TFiltreOperateurType.opNonComprisEntre && EgalTexte(LSaisie[i].Zone2, aNom))
						{
							result = true;
							return result;
						}
						break;
					}
					case TChoixType.cListe:
					{
						if (EgalTexte(LSaisie[i].Liste1, aNom))
						{
							result = true;
							return result;
						}
						if (LSaisie[i].Operateur >= TFiltreOperateurType.opComprisEntre && LSaisie[i].Operateur <= TFiltreOperateurType.opNonComprisEntre && EgalTexte(LSaisie[i].Zone2, aNom))
						{
							result = true;
							return result;
						}
						break;
					}
					default:
					{
						// Only invite filters are examined in this branch, through Invite1 and
						// Invite2.
						if (LSaisie[i].Choix == TChoixType.cInvite)
						{
							if (EgalTexte(LSaisie[i].Invite1, aNom))
							{
								result = true;
								return result;
							}
							if (LSaisie[i].Operateur >= TFiltreOperateurType.opComprisEntre && LSaisie[i].Operateur <= TFiltreOperateurType.opNonComprisEntre && EgalTexte(LSaisie[i].Invite2, aNom))
							{
								result = true;
								return result;
							}
						}
						break;
					}
				}
			}
			// Second pass: condition fields whose formula refers to zones, checking each zone name
			// in turn.
			for (i = 0; i <= FmrChampConditionList.Count - 1; i++)
			{
				if (FmrChampConditionList[i].IsCalculeAvecZone())
				{
					for (j = 0; j <= FmrChampConditionList[i].CountZoneDansFormule() - 1; j++)
					{
						if (EgalTexte(FmrChampConditionList[i].get_ZoneDsFormule(j), aNom))
						{
							result = true;
							return result;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Reads the whole file with the system default encoding, joins the lines with "\n", splits
		/// them into SL and loads the report from SL through Charger.
		/// </summary>
		public void LoadFromFile(string aFile)
		{
			System.IO.StreamReader F = default(System.IO.StreamReader);
			string s = default(string);
			string res = default(string);
			TStringList SL = default(TStringList);
			
			F = new System.IO.StreamReader(aFile, Encoding.Default);
			SL = new TStringList();
			try
			{
				// SL is prepared before its text is assigned, so the split below uses that setup.
				mrReport.Units.mrReport.InitialiserSLCommentaire(SL);
				while (!F.EndOfStream)
				{
					s = F.ReadLine();
					// res starts as null, which C# concatenation treats as empty. Every line, the
					// last one included, gets a trailing "\n".
					res = res + s + "\n";
				}
				// DelimitedText splits res according to SL's current Delimiter and QuoteChar
				// settings.
				SL.DelimitedText = res;
				Charger(null, SL, true, false, FmrReportFinal, null, null);
			}
			finally
			{
				SL.Free();
				F.Close();
			}
			
		}
		
		/// <summary>
		/// Overwrites the file with the report description from Commentaire, using the system
		/// default encoding.
		/// </summary>
		public void SaveToFile(string aFile)
		{
			System.IO.StreamWriter F = default(System.IO.StreamWriter);
			
			F = new System.IO.StreamWriter(aFile, false, Encoding.Default);
			try
			{
				// "\n" becomes "\r\n" here, and LoadFromFile rejoins the lines with "\n". Example:
				// "a\nb" is written as "a\r\nb\r\n" and read back as "a\nb\n".
				F.WriteLine(Elrevia.Vcl.Units.SysUtils.StringReplace(Commentaire(1, 1, 1, 1, "", false, false), "\n", "\r\n", TReplaceFlags.rfReplaceAll));
			}
			finally
			{
				F.Close();
			}
		}
		
		/// <summary>
		/// Marks the models that are used by report comments found in the spreadsheet, then deletes
		/// the unmarked ones. The first command-line argument decides the scope: the selected
		/// report, the current sheet or the whole workbook.
		/// </summary>
		public void SupprimerModeleInutile(TmrTableur aTableur, TmrUtilisateur aUtilisateur)
		{
			int i = default(int);
			ReportUserState Etat = default(ReportUserState);
			TmrRangeList LRange = default(TmrRangeList);
			string Quoi = Elrevia.Delphi.Units.System.ParamStr(1);
			
			Etat.aUtilisateur = aUtilisateur;
			if (UAccueil.Units.UAccueil.fAccueil != null)
			{
				UAccueil.Units.UAccueil.fAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_MarquerModeleUtile);
			}
			// Without an active cell nothing is deleted. An error is shown for Excel or
			// OpenOffice, and other spreadsheet types get no message.
			if (! aTableur.HasCelluleActive())
			{
				switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
				{
					case TTableurType.tExcel:
					{
						ClassMessageErreur(TmrReport.TmrReportFactory.reportFactoryInstance, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL);
						break;
					}
					case TTableurType.tOpenOffice:
					{
						ClassMessageErreur(TmrReport.TmrReportFactory.reportFactoryInstance, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo);
						break;
					}
				}
			}
			else
			{
				bool IsReportSelected = default(bool);
				
				// Zoom and Graphe always work on the selected report.
				if (Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Zoom") || Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Graphe"))
				{
					IsReportSelected = true;
				}
				else
				{
					// Maj works on the selected report only when there is no second argument and a
					// report is selected in the spreadsheet.
					IsReportSelected = Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Maj") && Elrevia.Delphi.Units.System.ParamCount() < 2 && aTableur.IsReportSelected();
				}
				bool IsZoneAValider = default(bool);
				
				IsZoneAValider = Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Zoom") || Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Graphe");
				bool IsForceWorksheet = default(bool);
				
				// Worksheet scope needs Maj, no automatic update, and "Worksheet" as the second
				// argument.
				IsForceWorksheet = Elrevia.Vcl.Units.SysUtils.SameText(Quoi, "Maj") && ! mrCommun.Units.mrCommun.mrIsMajAuto && ClassGetIsMajWorksheet(TmrReport.TmrReportFactory.reportFactoryInstance);
				LRange = new TmrRangeList();
				try
				{
					if (IsReportSelected)
					{
						aTableur.GetRangeCommentaireReportSelected(LRange);
						for (i = 0; i <= LRange.Count - 1; i++)
						{
							LoadCommentMetadata(ref Etat, LRange[i].GetCommentaire());
							if (IsZoneAValider)
							{
								// For Zoom and Graphe only the first selected range is read.
								break;
							}
						}
					}
					else
					{
						if (IsForceWorksheet)
						{
							aTableur.GetRangeCommentaireReportFeuilleEC(LRange);
						}
						else
						{
							aTableur.GetRangeCommentaireReportClasseur(LRange);
						}
						for (i = 0; i <= LRange.Count - 1; i++)
						{
							LoadCommentMetadata(ref Etat, LRange[i].GetCommentaire());
						}
					}
					// Runs after all ranges are read, even when LRange is empty, so it acts on
					// whatever Etat has collected.
					DeleteUnmarkedModels(ref Etat);
				}
				finally
				{
					LRange.Liberer();
				}
			}
		}
		
		/// <summary>
		/// The Class* getters ignore Self and return static fields that every report shares.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool ClassGetIsAfficherTableur(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsAfficherTableur;
			return result;
		}
		
		[TMethodAttribute(4)]
		public static bool ClassGetIsConnecterTableur(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsConnecterTableur;
			return result;
		}
		
		[TMethodAttribute(4)]
		public static bool ClassGetIsSauvegarde(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsSauvegarde;
			return result;
		}
		
		[TMethodAttribute(4)]
		public static bool ClassGetIsMajEnCours(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsMajEnCours;
			return result;
		}
		
		[TMethodAttribute(4)]
		public static bool ClassGetIsAnnuled(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsAnnuled;
			return result;
		}
		
		/// <summary>
		/// Compares the first two command-line arguments without regard to case, expecting "Maj"
		/// followed by "Workbook".
		/// </summary>
		[TMethodAttribute(4)]
		public static bool ClassGetIsMajWorkbook(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Delphi.Units.System.ParamStr(1), "Maj") && Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Delphi.Units.System.ParamStr(2), "Workbook");
			return result;
		}
		
		/// <summary>
		/// Same test as ClassGetIsMajWorkbook, with "Worksheet" as the second argument.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool ClassGetIsMajWorksheet(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Delphi.Units.System.ParamStr(1), "Maj") && Elrevia.Vcl.Units.SysUtils.SameText(Elrevia.Delphi.Units.System.ParamStr(2), "Worksheet");
			return result;
		}
		
		[TMethodAttribute(4)]
		public static bool ClassGetIsTableurTachePlanified(TmrReport.TmrReportFactory Self)
		{
			bool result = default(bool);
			
			result = mrReport.Units.mrReport.mrReport_IsTableurTachePlanified;
			return result;
		}
		
		/// <summary>
		/// Collects the style names of the active alerts of the checked fields into one comma text.
		/// The field list depends on the report type, and other report types give an empty string.
		/// </summary>
		public string OOoStyleNameList()
		{
			string result = default(string);
			TmrChampReportList LChampReport = default(TmrChampReportList);
			int i = default(int);
			TStringList SL = new TStringList();
			
			try
			{
				if (FEtatType == TReportType.etTableau)
				{
					LChampReport = FmrChampIndicateurList;
				}
				else if (FEtatType == TReportType.etListing)
				{
					LChampReport = FmrChampListingList;
				}
				else if (FEtatType == TReportType.etCellule)
				{
					LChampReport = FmrChampCelluleList;
				}
				else
				{
					LChampReport = null;
				}
				if (LChampReport != null)
				for (i = 0; i <= LChampReport.Count - 1; i++)
				{
					if (LChampReport[i].IsChecked)
					{
						if (LChampReport[i].Alerte1.IsActif)
						{
							// Each of the three alerts is tested on its own, so one field can add
							// up to three names. Repeated names are all kept.
							SL.Add(LChampReport[i].Alerte1.OOoStyleName);
						}
						if (LChampReport[i].Alerte2.IsActif)
						{
							SL.Add(LChampReport[i].Alerte2.OOoStyleName);
						}
						if (LChampReport[i].Alerte3.IsActif)
						{
							SL.Add(LChampReport[i].Alerte3.OOoStyleName);
						}
					}
				}
			}
			finally
			{
				// CommaText quotes names that contain spaces or commas. Example: "A" and "B C"
				// give A,"B C".
				result = SL.CommaText;
				SL.Free();
			}
			return result;
		}
		
		/// <summary>
		/// The Class* setters write shared static fields, so a change is seen by every report.
		/// </summary>
		[TMethodAttribute(4)]
		public static void ClassSetIsAfficherTableur(TmrReport.TmrReportFactory Self, bool aIsAfficher)
		{
			mrReport.Units.mrReport.mrReport_IsAfficherTableur = aIsAfficher;
		}
		
		[TMethodAttribute(4)]
		public static void ClassSetIsConnecterTableur(TmrReport.TmrReportFactory Self, bool aIsConnecter)
		{
			mrReport.Units.mrReport.mrReport_IsConnecterTableur = aIsConnecter;
		}
		
		[TMethodAttribute(4)]
		public static void ClassSetIsSauvegarde(TmrReport.TmrReportFactory Self, bool aIsSauvegarde)
		{
			mrReport.Units.mrReport.mrReport_IsSauvegarde = aIsSauvegarde;
		}
		
		[TMethodAttribute(4)]
		public static void ClassSetIsMajEnCours(TmrReport.TmrReportFactory Self, bool aIsMajEnCours)
		{
			mrReport.Units.mrReport.mrReport_IsMajEnCours = aIsMajEnCours;
		}
		
		[TMethodAttribute(4)]
		public static void ClassSetIsAnnuled(TmrReport.TmrReportFactory Self, bool aIsAnnuled)
		{
			mrReport.Units.mrReport.mrReport_IsAnnuled = aIsAnnuled;
		}
		
		/// <summary>
		/// Reads the scheduled-task flag from the parameters registry key. When the value is
		/// absent, the constant default is used instead.
		/// </summary>
		[TMethodAttribute(4)]
		public static void ClassDefinirIsTableurTachePlanified(TmrReport.TmrReportFactory Self)
		{
			// HKEY_LOCAL_MACHINE
			TRegistry reg = TmrProjet.ClassOuvrirRegistreParametre(TmrProjet.ProjetFactoryBase.SharedPrototype, false, 0x80000002u);
			
			try
			{
				if (reg.ValueExists(mrConstante.Units.mrConstante.cCleIsTableurTachePlanifiee))
				{
					mrReport.Units.mrReport.mrReport_IsTableurTachePlanified = reg.ReadBool(mrConstante.Units.mrConstante.cCleIsTableurTachePlanifiee);
				}
				else
				{
					mrReport.Units.mrReport.mrReport_IsTableurTachePlanified = mrConstante.Units.mrConstante.cDefautIsTableurTachePlanifiee;
				}
			}
			finally
			{
				// The key is closed and freed in finally, so this happens even when reading fails.
				reg.CloseKey();
				reg.Free();
			}
			
		}
		
		/// <summary>
		/// Reports an error in the way that suits the current product and spreadsheet type. During
		/// an update, the user can answer No or Cancel, which sets the shared cancel flag.
		/// </summary>
		[TMethodAttribute(4)]
		public static void ClassMessageErreur(TmrReport.TmrReportFactory Self, string Msg, string aTexteDetail = "", bool aIsBug = true)
		{
			TMsgDlgButtons Btn = default(TMsgDlgButtons);
			int l = default(int);
			
			if (ClassGetIsMajEnCours(Self))
			{
				Btn = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
				// Pos returns 0 when the text is not found. The continue prompt is therefore added
				// only once, case-insensitively. Example: "Erreur" becomes "Erreur" + "\r\n" +
				// rs_VVContinuer.
				if (Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_VVContinuer), Elrevia.Vcl.Units.SysUtils.LowerCase(Msg)) == 0)
				{
					Msg = Msg + "\r\n" + mrResourceString.Units.mrResourceString.rs_VVContinuer;
				}
			}
			else
			{
				Btn = TMsgDlgButtons.mbOK;
			}
			// Relies on the declared order of TProduitType, so every value from PowerPoint to Word
			// raises an exception instead of showing a dialog.
			if (mrProjet.Units.mrProjet.QuelProduit >= TProduitType.tpPowerPoint && mrProjet.Units.mrProjet.QuelProduit <= TProduitType.tpWord)
			{
				if (string.IsNullOrEmpty(aTexteDetail))
				{
					throw new System.Exception(Msg);
				}
				else
				{
					throw new mrCommun.ExceptionDetail(Msg, aTexteDetail);
				}
			}
			else
			{
				// With the SDK on the web spreadsheet, the message and any detail are only written
				// to the journal.
				if (mrCommun.Units.mrCommun.mrCommun_IsSDK && mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
				{
					mrCommun.Units.mrCommun.Journal(Msg, "");
					if (! string.IsNullOrEmpty(aTexteDetail))
					{
						mrCommun.Units.mrCommun.Journal(aTexteDetail, "");
					}
				}
				else
				{
					if (string.IsNullOrEmpty(aTexteDetail))
					{
						l = mrCommun.Units.mrCommun.mrMessageDlg(Msg, TMsgDlgType.mtInformation, Btn, 0);
					}
					else
					{
						l = mrCommun.Units.mrCommun.mrMessageDlg(Msg, TMsgDlgType.mtInformation, Btn, 0, aTexteDetail, "");
					}
					// Only the No and Cancel answers set the cancel flag.
					if (l == Elrevia.Vcl.Units.Controls.mrCancel || l == Elrevia.Vcl.Units.Controls.mrNo)
					{
						ClassSetIsAnnuled(Self, true);
					}
				}
			}
		}
	}
}
