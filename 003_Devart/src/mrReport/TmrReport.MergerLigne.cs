/*
 * Fills the gaps in a report's line-by-column grid with empty records, prepares fixed sort orders
 * on checked fields, computes a report's dependency rank from the reports its filters and formulas
 * name, and supplies default chart sizes. It also finds the first break field whose value changes
 * between two rows, and merges row-header cells on a spreadsheet while collecting the rows that
 * belong to totals and subtotals. These methods share the report's field lists (line, column,
 * break, indicator, condition), its line and column dimension engines, its report type and the
 * per-placement format array. MergerLigne calls itself to move from one header column to the next.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConstante.Units;
using mrFormatCellule.Units;
using mrMoteurDimension.Units;
using mrMoteurDimension.Units;
using mrFiltreReport.Units;
using mrChampReport.Units;
using mrChampReport;
using mrConstante;
using mrFiltreReport;
using mrFormatCellule;
using mrMoteurDimension;
using System;

namespace mrReport
{
	[Elrevia.Delphi.TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		
		/// <summary>
		/// Returns true when at least one empty record was created. Every row or column index in
		/// the two total lists must lie inside the grid, or an exception is raised. Each existing
		/// record's PlaceLigne and PlaceColonne must also fall inside the grid. Example: a 3×2 grid
		/// with row 2 marked as a total and records at (0,0) and (1,1) gets new records at (0,1)
		/// and (1,0), and the method returns true.
		/// </summary>
		public bool CreerEnregistrementVide(TmrEnregistrementList EnregistrementList, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
		{
			FieldCountState xEtat;
			TmrEnregistrement[][] xEnregistrementArray;
			bool[] xIndexTotalLigneListArray;
			bool[] xIndexTotalColonneListArray;
			TmrEnregistrement xEnregistrement;
			int xCountLigne;
			int xCountColonne;
			int xCountChpColonne;
			int i;
			int j;
			bool Result;

			xEtat = default(FieldCountState);
			xEtat.EnregistrementList = EnregistrementList;
			Result = false;
			// Each record is sized for every checked field across the line, column, break and
			// indicator lists.
			xEtat.CountChpLigne = FmrChampLigneList.CountChecked();
			xCountChpColonne = FmrChampColonneList.CountChecked();
			xEtat.CountChpRupture = FmrChampRuptureList.CountChecked();
			xEtat.CountChpTotal = xEtat.CountChpLigne + xCountChpColonne + xEtat.CountChpRupture + FmrChampIndicateurList.CountChecked();
			// The grid dimensions come from the engines' value counts at level 1. A count of zero
			// or less gives an empty array, so any total index passed in then raises the
			// exception.
			xCountLigne = FmrMoteurLigne.CountValeur(1);
			xCountColonne = FmrMoteurColonne.CountValeur(1);

			// Tableau ligne x colonne des enregistrements existants
			xEnregistrementArray = new TmrEnregistrement[xCountLigne > 0 ? xCountLigne : 0][];
			for (i = 0; i < xCountLigne; i++)
			{
				xEnregistrementArray[i] = new TmrEnregistrement[xCountColonne > 0 ? xCountColonne : 0];
			}
			xIndexTotalLigneListArray = new bool[xCountLigne > 0 ? xCountLigne : 0];
			xIndexTotalColonneListArray = new bool[xCountColonne > 0 ? xCountColonne : 0];

			// These flags mark whole rows and columns that hold totals. Cells in those rows or
			// columns are never filled with empty records.
			for (i = 0; i < aIndexTotalLigneList.Count; i++)
			{
				if (aIndexTotalLigneList[i].Index < 0 || aIndexTotalLigneList[i].Index > xIndexTotalLigneListArray.Length - 1)
				{
					throw new System.Exception("Erreur : l'index est en dehors du tableau");
				}
				xIndexTotalLigneListArray[aIndexTotalLigneList[i].Index] = true;
			}
			for (i = 0; i < aIndexTotalColonneList.Count; i++)
			{
				if (aIndexTotalColonneList[i].Index < 0 || aIndexTotalColonneList[i].Index > xIndexTotalColonneListArray.Length - 1)
				{
					throw new System.Exception("Erreur : l'index est en dehors du tableau");
				}
				xIndexTotalColonneListArray[aIndexTotalColonneList[i].Index] = true;
			}
			// Existing records are placed in the grid so that only the cells that are still null
			// get a new record.
			for (i = 0; i < EnregistrementList.Count; i++)
			{
				xEnregistrementArray[EnregistrementList[i].PlaceLigne][EnregistrementList[i].PlaceColonne] = EnregistrementList[i];
			}

			// Ajout des enregistrements vides hors totaux
			for (i = 0; i < xCountLigne; i++)
			{
				if (!xIndexTotalLigneListArray[i])
				{
					for (j = 0; j < xCountColonne; j++)
					{
						// A new record is built with the shared field count, given its grid
						// position, filled by FillRecordValues, and then added to the list passed
						// in.
						if (!xIndexTotalColonneListArray[j] && xEnregistrementArray[i][j] == null)
						{
							Result = true;
							xEnregistrement = new TmrEnregistrement(xEtat.CountChpTotal, xEtat.EnregistrementList, this);
							xEnregistrement.PlaceLigne = i;
							xEnregistrement.PlaceColonne = j;
							FillRecordValues(ref xEtat, this, xEnregistrement);
							xEtat.EnregistrementList.Add(xEnregistrement);
							// The record is also added to the global list unless the list passed
							// in is that same list. This keeps the record from being added twice
							// to one list.
							if (!object.Equals(xEtat.EnregistrementList, FmrGlobaleEnregistrementList))
							{
								FmrGlobaleEnregistrementList.Add(xEnregistrement);
							}
							// Both dimension engines register the new record, so they know about
							// it alongside the existing ones.
							FmrMoteurLigne.AjouterEnregistrement(xEnregistrement);
							FmrMoteurColonne.AjouterEnregistrement(xEnregistrement);
						}
					}
				}
			}
			// The result is still false when the grid had no gap outside the total rows and
			// columns.
			return Result;
		}
		
		/// <summary>
		/// Which field lists are visited depends on the report type. Table and chart types use line
		/// and column fields, and field, combo and list types use condition fields. Break fields
		/// are visited for every type, and sub-reports are visited when this is a multi-report.
		/// </summary>
		public void PreparerFixer()
		{
			int o;
			int p;
			int q;
			int r;
			int c;
			int g;
			int h;
			int j;
			switch (FEtatType)
			{
				case TReportType.etTableau:
				case TReportType.etGraphique:
				case TReportType.etCamembert:
					int a = 0;
					int b = FmrChampLigneList.Count - 1;
					c = a;
					// Pushing the upper bound up by one and looping until the counter reaches it
					// covers indices 0 to Count-1. When the list is empty, the body is skipped.
					if (b >= c)
					{
						b++;
						do
						{
							if (FmrChampLigneList[c].IsChecked)
							{
								// Only checked fields with a sort between tFixeSansAjout and
								// tFixeAjoutFin, compared on the enum's byte value, get a
								// fixed order prepared.
								if ((byte)FmrChampLigneList[c].Tri >= (byte)TTriType.tFixeSansAjout && (byte)FmrChampLigneList[c].Tri <= (byte)TTriType.tFixeAjoutFin)
								{
									FmrChampLigneList[c].PreparerFixer();
								}
							}
							c++;
						}
						while (!(c == b));
					}
					int d = 0;
					int e = FmrChampColonneList.Count - 1;
					g = d;
					while (g <= e)
					{
						if (FmrChampColonneList[g].IsChecked)
						{
							if ((byte)FmrChampColonneList[g].Tri >= (byte)TTriType.tFixeSansAjout && (byte)FmrChampColonneList[g].Tri <= (byte)TTriType.tFixeAjoutFin)
							{
								FmrChampColonneList[g].PreparerFixer();
							}
						}
						g++;
					}
					break;
				case TReportType.etZoneChamp:
				case TReportType.etComboBox:
				case TReportType.etListe:
					int f = 0;
					int i = FmrChampConditionList.Count - 1;
					h = f;
					if (i >= h)
					{
						i++;
						do
						{
							if (FmrChampConditionList[h].IsChecked)
							{
								if ((byte)FmrChampConditionList[h].Tri >= (byte)TTriType.tFixeSansAjout && (byte)FmrChampConditionList[h].Tri <= (byte)TTriType.tFixeAjoutFin)
								{
									FmrChampConditionList[h].PreparerFixer();
								}
							}
							h++;
						}
						while (!(h == i));
					}
					break;
			}
			// Break fields get the same fixed-order preparation whatever the report type.
			int k = 0;
			int l = FmrChampRuptureList.Count - 1;
			j = k;
			if (l >= j)
			{
				l++;
				do
				{
					if (FmrChampRuptureList[j].IsChecked)
					{
						if ((byte)FmrChampRuptureList[j].Tri >= (byte)TTriType.tFixeSansAjout && (byte)FmrChampRuptureList[j].Tri <= (byte)TTriType.tFixeAjoutFin)
						{
							FmrChampRuptureList[j].PreparerFixer();
						}
					}
					j++;
				}
				while (!(j == l));
			}
			// Each sub-report then prepares its own fields the same way.
			if (FIsMultiReport)
			{
				int m = 0;
				int n = FmrSousReportList.Count - 1;
				o = m;
				if (n >= o)
				{
					n++;
					do
					{
						FmrSousReportList[o].PreparerFixer();
						o++;
					}
					while (!(o == n));
				}
			}
		}
		
		/// <summary>
		/// Computes the rank only while FRang is -1. A report's rank is one more than the highest
		/// rank among the reports it depends on, and 0 when it depends on none. Example: if the
		/// filters name one report of rank 0 and another of rank 2, the rank becomes 3.
		/// </summary>
		public void CalculerRang(TmrReportList aListe)
		{
			TmrFiltreReportList xFiltreReportList;
			TmrReport xReport;
			int a;
			int b;
			int n;
			TmrChampReportList xCptRptList;
			int d;
			int f;
			
			if (FRang == -1)
			{
				Rang = 0;
				xFiltreReportList = new TmrFiltreReportList();
				// Combo, invite and zone filters are gathered into one list, each called with both
				// true and false as its first argument.
				RemplirFiltreComboList(true, xFiltreReportList, true, false, false);
				RemplirFiltreComboList(false, xFiltreReportList, true, false, false);
				RemplirFiltreInviteList(true, xFiltreReportList, true, false, false);
				RemplirFiltreInviteList(false, xFiltreReportList, true, false, false);
				RemplirFiltreZoneList(true, xFiltreReportList, true);
				RemplirFiltreZoneList(false, xFiltreReportList, true);
				b = 0;
				n = xFiltreReportList.Count - 1;
				a = b;
				if (n >= a)
				{
					n++;
					do
					{
						// The filter's choice type decides which name, list, zone or invite, is
						// looked up in aListe. Any other choice gives no dependency.
						switch (xFiltreReportList[a].Choix)
						{
							case TChoixType.cListe:
								xReport = aListe.GetByNom(xFiltreReportList[a].Liste1, null);
								break;
							case TChoixType.cZone:
								xReport = aListe.GetByNom(xFiltreReportList[a].Zone1, null);
								break;
							case TChoixType.cInvite:
								xReport = aListe.GetByNom(xFiltreReportList[a].Invite1, null);
								break;
							default:
								xReport = null;
								break;
						}
						if (xReport != null)
						{
							// A dependency that has no rank yet is ranked first, so its Rang is
							// final before it is used in Max.
							if (xReport.Rang == -1)
							{
								xReport.CalculerRang(aListe);
							}
							Rang = Elrevia.Vcl.Units.Math.Max(Rang, xReport.Rang + 1);
						}
						switch (xFiltreReportList[a].Operateur)
						{
							// Only range comparisons name a second report, so only they
							// contribute a second dependency.
							case TFiltreOperateurType.opComprisEntre:
							case TFiltreOperateurType.opNonComprisEntre:
								switch (xFiltreReportList[a].Choix)
								{
									case TChoixType.cListe:
										xReport = aListe.GetByNom(xFiltreReportList[a].Liste2, null);
										break;
									case TChoixType.cZone:
										xReport = aListe.GetByNom(xFiltreReportList[a].Zone2, null);
										break;
									case TChoixType.cInvite:
										xReport = aListe.GetByNom(xFiltreReportList[a].Invite2, null);
										break;
								}
								if (xReport != null)
								{
									if (xReport.Rang == -1)
									{
										xReport.CalculerRang(aListe);
									}
									Rang = Elrevia.Vcl.Units.Math.Max(Rang, xReport.Rang + 1);
								}
								break;
						}
						a++;
					}
					while (!(a == n));
				}
				// Formula fields are taken from the indicator, listing or condition list according
				// to the report type. Other types add no formula dependencies.
				switch (FEtatType)
				{
					case TReportType.etTableau:
					case TReportType.etGraphique:
					case TReportType.etCamembert:
					case TReportType.etJauge:
						xCptRptList = FmrChampIndicateurList;
						break;
					case TReportType.etListing:
						xCptRptList = FmrChampListingList;
						break;
					case TReportType.etZoneChamp:
					case TReportType.etComboBox:
					case TReportType.etListe:
						xCptRptList = FmrChampConditionList;
						break;
					default:
						xCptRptList = null;
						break;
				}
				if (xCptRptList != null)
				{
					b = 0;
					n = xCptRptList.Count - 1;
					a = b;
					if (n >= a)
					{
						n++;
						do
						{
							// Each zone named inside a field's formula is a report this report
							// depends on, and it raises the rank the same way filters do.
							if (xCptRptList[a].IsCalculeAvecZone())
							{
								int c = 0;
								int e = xCptRptList[a].CountZoneDansFormule() - 1;
								d = c;
								if (e >= d)
								{
									e++;
									do
									{
										xReport = aListe.GetByNom(xCptRptList[a].get_ZoneDsFormule(d), null);
										if (xReport != null)
										{
											if (xReport.Rang == -1)
											{
												xReport.CalculerRang(aListe);
											}
											Rang = Elrevia.Vcl.Units.Math.Max(Rang, xReport.Rang + 1);
										}
										d++;
									}
									while (!(d == e));
								}
							}
							a++;
						}
						while (!(a == n));
					}
				}
			}
		}
		
		/// <summary>
		/// Pie and gauge charts get their own default height, and every other type gets the common
		/// chart height.
		/// </summary>
		public int GetDefautHauteurGraphique()
		{
			int Result;
			switch (FEtatType)
			{
				case TReportType.etCamembert:
				case TReportType.etJauge:
					Result = mrConstante.Units.mrConstante.cDefautHauteurCamembertJauge;
					break;
				default:
					Result = mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun;
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Same rule as the height: pie and gauge charts have their own default width.
		/// </summary>
		public int GetDefautLargeurGraphique()
		{
			int Result;
			switch (FEtatType)
			{
				case TReportType.etCamembert:
				case TReportType.etJauge:
					Result = mrConstante.Units.mrConstante.cDefautLargeurCamembertJauge;
					break;
				default:
					Result = mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun;
					break;
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the sorted break field at the first position where the two tables' break values
		/// differ. Example: values X,Y,Z against X,W,Z differ at position 1, so the second sorted
		/// break field is returned. When nothing differs, position 0 is used. The result is null
		/// only if the sorted list has no entry at that position.
		/// </summary>
		public TmrChampReport DonnerPremierChampRuptureChangeOccurence(TmrTableauSimple aTabSimple, TmrTableauSimple bTabSimple)
		{
			TmrChampReport Result;
			int a, b;
			int d, f;
			int g = 0;
			int c = 0;
			b = aTabSimple.CountRupture - 1;
			a = c;
			while (a <= b)
			{
				// bTabSimple must hold at least as many break values as aTabSimple, since the loop
				// reads positions up to aTabSimple's count.
				if (Elrevia.Delphi.Units.System.CompareStr(aTabSimple.get_ValeurRupture(a), bTabSimple.get_ValeurRupture(a)) != 0)
				{
					g = a;
					break;
				}
				a++;
			}
			Result = null;
			d = 0;
			f = FmrChampRuptureTrieeList.Count - 1;
			c = d;
			if (f >= c)
			{
				f++;
				do
				{
					// g counts down one step per list entry, so the loop stops on the entry at
					// position g.
					if (g == 0)
					{
						Result = FmrChampRuptureTrieeList[c];
						break;
					}
					g--;
					c++;
				}
				while (!(c == f));
			}
			return Result;
		}
		
		public bool GetHasRupture()
		{
			bool Result;
			Result = (FmrChampRuptureList.HasChecked);
			return Result;
		}
		
		/// <summary>
		/// Walks rows aLigneDebut to aLigneFin-1 of header column aIndexChamp and groups
		/// consecutive rows that share the same placement and value. Each group is merged, drilled
		/// or recorded as total rows, and the method then recurses into the next column within the
		/// group. Row and column indices are relative to the table and are offset by aLigne0 and
		/// aColonne0 on the sheet.
		/// </summary>
		public void MergerLigne(TmrTableur aTableur, TmrIndexList aIndexTotalLigne, TmrIndexList aIndexSsTotalLigne, TmrTableauSimple aTableauSimple, int aIndexChamp, int aLigneDebut, int aLigneFin, int aLigne0, int aColonne0, bool aIsMergerPourDeVrai, bool aIsAppliquerDrillLigne)
		{
			int a;
			int b;
			int c;
			int d;
			// e holds the first row of the group being scanned.
			int e = aLigneDebut;
			bool f;
			bool g = false;
			bool h = GetIsDecalageIndicateurAmontLigne();
			int i = aLigneDebut;
			b = aLigneFin - 1;
			a = i;
			if (b >= a)
			{
				b++;
				do
				{
					// A group ends at the last row, at a null cell, or where the next row's
					// placement or value differs. The short-circuit means row a+1 is read only
					// when a is not the last row.
					if ((a == aLigneFin - 1 || aTableauSimple[a, aIndexChamp] == null) || aTableauSimple[a + 1, aIndexChamp] == null
					                      || !aTableauSimple[a, aIndexChamp].Emplacement.Equals(aTableauSimple[a + 1, aIndexChamp].Emplacement)
					                      || Elrevia.Delphi.Units.System.CompareStr(aTableauSimple[a, aIndexChamp].Valeur, aTableauSimple[a + 1, aIndexChamp].Valeur) != 0)
					{
						if (aTableauSimple[a, aIndexChamp] != null)
						{
							g = true;
							switch (aTableauSimple[a, aIndexChamp].Emplacement)
							{
								case TDispositionCelluleType.rnpLigneValeur:
									// Value groups are processed only on a real merge pass, and
									// only when the upstream indicator position is active or the
									// column is one of the visible checked line fields.
									if (!(aIsMergerPourDeVrai && (GetIsPositionIndicateurAmontActif() || aIndexChamp < FmrChampLigneList.CountCheckedVisible())))
									{
										break;
									}
									f = false;
									// Merging needs fusion to be on and the group to span more
									// than one row. f records that the range is already selected,
									// so the drill step can reuse it.
									if (Convert.ToBoolean(FIsFusion && e < a))
									{
										FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + e, aColonne0 + aIndexChamp, a - e + 1, 1, true);
										f = true;
										FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.Merger();
									}
									if (aIndexChamp > FmrChampLigneList.CountCheckedVisible() - 1)
									{
										break;
									}
									// Without the upstream shift, the current field controls
									// drilling, and only if it is not the last checked field. With
									// the shift, the previous field controls drilling.
									if (!h && FmrChampLigneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown && aIndexChamp < FmrChampLigneList.CountChecked() - 1 || h &&
									    aIndexChamp > 0 && FmrChampLigneList.get_CheckedVisible(aIndexChamp - 1).IsDrillUpDown && aIndexChamp - 1 < FmrChampLigneList.CountChecked() - 1)
									{
										if (!f)
										{
											FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.SelectionnerRange(
												aTableur, aLigne0 + e, aColonne0 + aIndexChamp, a - e + 1, 1, true);
										}
										if (aIsAppliquerDrillLigne)
										{
											FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.DrillUp(true);
										}
									}
									// Recursion stops at the last visible column when there is no
									// shift, or on a one-row group whose field has no drill.
									if (!h && aIndexChamp >= FmrChampLigneList.CountCheckedVisible() - 1 || e >= a && !FmrChampLigneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown)
									{
										break;
									}
									// Recursing over rows e to a (a+1 is exclusive) makes the next
									// column group only inside this value's rows. Example: values
									// A,A,B,B give two recursive calls, one on rows 0-1 and one on
									// rows 2-3.
									this.MergerLigne(aTableur, aIndexTotalLigne, aIndexSsTotalLigne, aTableauSimple, aIndexChamp + 1, e, a + 1, aLigne0, aColonne0, aIsMergerPourDeVrai, aIsAppliquerDrillLigne);
									break;
								case TDispositionCelluleType.rnpLigneSsTotal:
								case TDispositionCelluleType.rnpLigneTotal:
									if (aIsMergerPourDeVrai)
									{
										// A total row spans the remaining visible line-field
										// columns. It gets one extra column when indicator labels
										// are shown in line alignment and either the upstream
										// position is active or no line field is visible. Example:
										// 3 visible fields at column 1 give a width of 2, or 3
										// with the label.
										if (this.FIsAfficheLibelleIndicateur && this.FAlignementIndicateurTableau == TAlignementIndicateurType.alLigne
										    && (this.GetIsPositionIndicateurAmontActif() || this.FmrChampLigneList.CountCheckedVisible() == 0))
										{
											this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + e, aColonne0 + aIndexChamp, a - e + 1, this.FmrChampLigneList.CountCheckedVisible() - aIndexChamp + 1, true);
										}
										else
										{
											this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + e, aColonne0 + aIndexChamp, a - e + 1, this.FmrChampLigneList.CountCheckedVisible() - aIndexChamp, true);
										}
										if (this.FIsFusion)
										{
											this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.Merger();
										}
										// After a merge, the wider range that includes the label
										// column is selected again, so the formatting below covers
										// it.
										if (this.FIsAfficheLibelleIndicateur && this.FAlignementIndicateurTableau == TAlignementIndicateurType.alLigne)
										{
											this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + e, aColonne0 + aIndexChamp, a - e + 1, this.FmrChampLigneList.CountCheckedVisible() - aIndexChamp + 1, true);
										}
										// Formatting is applied only for the two assigning modes,
										// and never when the spreadsheet type is web.
										switch (this.FFormatage)
										{
											case TFormatageType.fAffecter:
											case TFormatageType.fAffecterUneFois:
												if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)
												{
													this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement].mrRange.
													AffecterFormatALaRange(aTableur, this.FmrFormatReportArray[(byte)aTableauSimple[a, aIndexChamp].Emplacement],
													                       this.FIsAffecterMasque, false, true);
												}
												break;
										}
									}
									// Rows e to a are recorded even on a pass that does no real
									// merge, so the index lists fill in either case.
									if (aTableauSimple[a, aIndexChamp].Emplacement == TDispositionCelluleType.rnpLigneSsTotal)
									{
										int i0 = e;
										c = a;
										for (d = i0; d <= c; d++)
										{
											aIndexSsTotalLigne.Add(new TmrIndex(d));
										}
									}
									else
									{
										if (aTableauSimple[a, aIndexChamp].Emplacement == TDispositionCelluleType.rnpLigneTotal)
										{
											int i11 = e;
											c = a;
											for (d = i11; d <= c; d++)
											{
												aIndexTotalLigne.Add(new TmrIndex(d));
											}
										}
									}
									break;
								// Indicator subtotal placements mark their rows as subtotal rows
								// without any merging.
								case TDispositionCelluleType.rnpIndicSsTotalColonne:
								case TDispositionCelluleType.rnpIndicSsTotalCroise:
								case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
									int i2 = e;
									c = a;
									for (d = i2; d <= c; d++)
									{
										aIndexSsTotalLigne.Add(new TmrIndex(d));
									}
									break;
								case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
								case TDispositionCelluleType.rnpIndicTotalCroise:
								case TDispositionCelluleType.rnpIndicTotalColonne:
									int i8 = e;
									c = a;
									for (d = i8; d <= c; d++)
									{
										aIndexTotalLigne.Add(new TmrIndex(d));
									}
									break;
							}
						}
						// The next group starts after the row that closed this one, including when
						// that row's cell was null.
						e = a + 1;
					}
					a++;
				}
				while (!(a == b));
			}
			// When no group with a cell was found in this column, the same row range is passed on
			// to the next column. This happens only with the sparkline at the head and while that
			// column is still among the visible line fields.
			if (!g && this.FSparklinePositionLigne == TPositionTotalType.ptTete && (h || aIndexChamp < this.FmrChampLigneList.CountCheckedVisible() - 1) && aIndexChamp < this.FmrChampLigneList.CountCheckedVisible())
			{
				this.MergerLigne(aTableur, aIndexTotalLigne, aIndexSsTotalLigne, aTableauSimple, aIndexChamp + 1, aLigneDebut, aLigneFin, aLigne0, aColonne0, aIsMergerPourDeVrai, aIsAppliquerDrillLigne);
			}
		}
	}
}
