/*
 * Marks the spreadsheet cells that an indicator's cell format applies to, and gathers fields,
 * dates and names used when the report is produced. ApplyIndicatorRange works out which rows or
 * columns belong to one indicator among the checked ones. It hands each piece to
 * SelectCellRangeRecursive, which can leave out total and subtotal lines by using the
 * block-boundary lists that BuildBoundaryIndexes stores in the shared ReportRangeIndexes passed by
 * ref. The other helpers are independent. They collect checked or used source fields without
 * duplicates, flag or switch off active formats, tag BI groups, record duplicating dimensions,
 * pick an ETL date, build a sheet name from break values and make prompt labels unique.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrConstante;
using mrFiltre;
using mrFiltreReport;
using mrFormatCellule;
using mrModele;
using mrMoteurDimension;
using mrProjet;
using mrRangeWeb;
using System;

namespace mrReport
{
	[TUnitNameAttribute("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		#region Methods (12) 

		// Private Methods (12) 

		private static void BuildBoundaryIndexes(ref ReportRangeIndexes indexes)
		{
			// Runs only while indexPremierLigneList is null, so the four boundary lists are built
			// once per ReportRangeIndexes. Each list holds the first or last row or column of a
			// data block between total and subtotal lines, in table coordinates. Data starts after
			// the column-header height and ends at GetHauteur(false) - 1 or GetLargeur(false) - 1.
			if (System.Object.ReferenceEquals(indexes.indexPremierLigneList, null))
			{
				indexes.indexPremierLigneList = new TmrIndexList();
				indexes.indexDernierLigneList = new TmrIndexList();
				indexes.indexPremierColonneList = new TmrIndexList();
				indexes.indexDernierColonneList = new TmrIndexList();
				int premiereLigne = indexes.aTableau.GetHauteurColonne(true);
				int derniereLigne = indexes.aTableau.GetHauteur(false) - 1;
				int premiereColonne = indexes.aTableau.GetLargeurLigne(true);
				int derniereColonne = indexes.aTableau.GetLargeur(false) - 1;
				// A data edge counts as a block bound only when it is not itself a total or
				// subtotal line; the Has checks on the target list keep it free of duplicates.
				if (!indexes.IndexTotalLigneList.Has(premiereLigne) && !indexes.IndexSsTotalLigneList.Has(premiereLigne) && !indexes.indexPremierLigneList.Has(premiereLigne))
				{
					indexes.indexPremierLigneList.Add(new TmrIndex(premiereLigne));
				}
				if (!indexes.IndexTotalLigneList.Has(derniereLigne) && !indexes.IndexSsTotalLigneList.Has(derniereLigne) && !indexes.indexDernierLigneList.Has(derniereLigne))
				{
					indexes.indexDernierLigneList.Add(new TmrIndex(derniereLigne));
				}
				// The line above each subtotal ends a block and the line below starts one, unless
				// it is another total or lies outside the data. Example: data rows 2..9, subtotal
				// at 5 and total at 9 give starts 2 and 6 and ends 4 and 8, so rows 5 and 9 fall
				// between blocks.
				for (int index = 0; index <= indexes.IndexSsTotalLigneList.Count - 1; index++)
				{
					if (indexes.IndexSsTotalLigneList[index].Index - 1 >= premiereLigne && !indexes.IndexTotalLigneList.Has(indexes.IndexSsTotalLigneList[index].Index - 1) && !indexes.IndexSsTotalLigneList.Has(indexes.IndexSsTotalLigneList[index].Index - 1) && !indexes.indexDernierLigneList.Has(indexes.IndexSsTotalLigneList[index].Index - 1))
					{
						indexes.indexDernierLigneList.Add(new TmrIndex(indexes.IndexSsTotalLigneList[index].Index - 1));
					}
					if (indexes.IndexSsTotalLigneList[index].Index + 1 <= derniereLigne && !indexes.IndexTotalLigneList.Has(indexes.IndexSsTotalLigneList[index].Index + 1) && !indexes.IndexSsTotalLigneList.Has(indexes.IndexSsTotalLigneList[index].Index + 1) && !indexes.indexPremierLigneList.Has(indexes.IndexSsTotalLigneList[index].Index + 1))
					{
						indexes.indexPremierLigneList.Add(new TmrIndex(indexes.IndexSsTotalLigneList[index].Index + 1));
					}
				}
				// Totals are treated exactly like subtotals; row 8 in the example above comes from
				// the total at 9, while row 10 is beyond derniereLigne and is skipped.
				for (int index = 0; index <= indexes.IndexTotalLigneList.Count - 1; index++)
				{
					if (indexes.IndexTotalLigneList[index].Index - 1 >= premiereLigne && !indexes.IndexTotalLigneList.Has(indexes.IndexTotalLigneList[index].Index - 1) && !indexes.IndexSsTotalLigneList.Has(indexes.IndexTotalLigneList[index].Index - 1) && !indexes.indexDernierLigneList.Has(indexes.IndexTotalLigneList[index].Index - 1))
					{
						indexes.indexDernierLigneList.Add(new TmrIndex(indexes.IndexTotalLigneList[index].Index - 1));
					}
					if (indexes.IndexTotalLigneList[index].Index + 1 <= derniereLigne && !indexes.IndexTotalLigneList.Has(indexes.IndexTotalLigneList[index].Index + 1) && !indexes.IndexSsTotalLigneList.Has(indexes.IndexTotalLigneList[index].Index + 1) && !indexes.indexPremierLigneList.Has(indexes.IndexTotalLigneList[index].Index + 1))
					{
						indexes.indexPremierLigneList.Add(new TmrIndex(indexes.IndexTotalLigneList[index].Index + 1));
					}
				}
				// The same edge and neighbour rules are repeated for columns, using the column
				// total and subtotal lists and the row-header width as the first data column.
				if (!indexes.IndexTotalColonneList.Has(premiereColonne) && !indexes.IndexSsTotalColonneList.Has(premiereColonne) && !indexes.indexPremierColonneList.Has(premiereColonne))
				{
					indexes.indexPremierColonneList.Add(new TmrIndex(premiereColonne));
				}
				if (!indexes.IndexTotalColonneList.Has(derniereColonne) && !indexes.IndexSsTotalColonneList.Has(derniereColonne) && !indexes.indexDernierColonneList.Has(derniereColonne))
				{
					indexes.indexDernierColonneList.Add(new TmrIndex(derniereColonne));
				}
				for (int index = 0; index <= indexes.IndexSsTotalColonneList.Count - 1; index++)
				{
					if (indexes.IndexSsTotalColonneList[index].Index - 1 >= premiereColonne && !indexes.IndexTotalColonneList.Has(indexes.IndexSsTotalColonneList[index].Index - 1) && !indexes.IndexSsTotalColonneList.Has(indexes.IndexSsTotalColonneList[index].Index - 1) && !indexes.indexDernierColonneList.Has(indexes.IndexSsTotalColonneList[index].Index - 1))
					{
						indexes.indexDernierColonneList.Add(new TmrIndex(indexes.IndexSsTotalColonneList[index].Index - 1));
					}
					if (indexes.IndexSsTotalColonneList[index].Index + 1 <= derniereColonne && !indexes.IndexTotalColonneList.Has(indexes.IndexSsTotalColonneList[index].Index + 1) && !indexes.IndexSsTotalColonneList.Has(indexes.IndexSsTotalColonneList[index].Index + 1) && !indexes.indexPremierColonneList.Has(indexes.IndexSsTotalColonneList[index].Index + 1))
					{
						indexes.indexPremierColonneList.Add(new TmrIndex(indexes.IndexSsTotalColonneList[index].Index + 1));
					}
				}
				for (int index = 0; index <= indexes.IndexTotalColonneList.Count - 1; index++)
				{
					if (indexes.IndexTotalColonneList[index].Index - 1 >= premiereColonne && !indexes.IndexTotalColonneList.Has(indexes.IndexTotalColonneList[index].Index - 1) && !indexes.IndexSsTotalColonneList.Has(indexes.IndexTotalColonneList[index].Index - 1) && !indexes.indexDernierColonneList.Has(indexes.IndexTotalColonneList[index].Index - 1))
					{
						indexes.indexDernierColonneList.Add(new TmrIndex(indexes.IndexTotalColonneList[index].Index - 1));
					}
					if (indexes.IndexTotalColonneList[index].Index + 1 <= derniereColonne && !indexes.IndexTotalColonneList.Has(indexes.IndexTotalColonneList[index].Index + 1) && !indexes.IndexSsTotalColonneList.Has(indexes.IndexTotalColonneList[index].Index + 1) && !indexes.indexPremierColonneList.Has(indexes.IndexTotalColonneList[index].Index + 1))
					{
						indexes.indexPremierColonneList.Add(new TmrIndex(indexes.IndexTotalColonneList[index].Index + 1));
					}
				}
				// After sorting, the nth start and the nth end of a list describe the same block,
				// which is how SelectCellRangeRecursive reads them.
				indexes.indexPremierLigneList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex);
				indexes.indexDernierLigneList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex);
				indexes.indexPremierColonneList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex);
				indexes.indexDernierColonneList.Sort(mrMoteurDimension.Units.mrMoteurDimension.CompareIndex);
			}
		}

		/// <summary>
		/// Offsets are relative to aLigneHaut and aColonneGauche and match the total index lists.
		/// When a removal flag is set, the range is cut into the blocks from BuildBoundaryIndexes
		/// that it fully contains, and each piece recurses with that flag cleared until a plain
		/// selection is made.
		/// </summary>
		private static void SelectCellRangeRecursive(ref ReportRangeIndexes indexes, TmrRange aRange, int aDecalageLigneHaut, int aDecalageColonneGauche, int aHauteur, int aLargeur, bool aIsPremierAjout, bool aIsRetirerTotalLigne, bool aIsRetirerTotalColonne)
		{
			// Stays false when no whole block fits inside the range, which sends it to the unsplit
			// fallback at the end.
			bool isDecoupe = false;
			if (!aIsRetirerTotalLigne && !aIsRetirerTotalColonne)
			{
				// Base case: no total line has to be left out, so the spreadsheet selection is
				// made directly and aIsPremierAjout is passed on unchanged.
				aRange.SelectionnerRange(indexes.aTableur, indexes.aLigneHaut + aDecalageLigneHaut, indexes.aColonneGauche + aDecalageColonneGauche, aHauteur, aLargeur, aIsPremierAjout);
			}
			else if (aHauteur == 1 & aIsRetirerTotalLigne)
			{
				// A one-row range is either selected whole or dropped when that row is a total or
				// subtotal; a dropped row selects nothing.
				if (!indexes.IndexTotalLigneList.Has(aDecalageLigneHaut) && !indexes.IndexSsTotalLigneList.Has(aDecalageLigneHaut))
				{
					SelectCellRangeRecursive(ref indexes, aRange, aDecalageLigneHaut, aDecalageColonneGauche, aHauteur, aLargeur, aIsPremierAjout, false, aIsRetirerTotalColonne);
				}
			}
			else if (aLargeur == 1 & aIsRetirerTotalColonne)
			{
				// Same rule for a one-column range and the column total lists.
				if (!indexes.IndexTotalColonneList.Has(aDecalageColonneGauche) && !indexes.IndexSsTotalColonneList.Has(aDecalageColonneGauche))
				{
					SelectCellRangeRecursive(ref indexes, aRange, aDecalageLigneHaut, aDecalageColonneGauche, aHauteur, aLargeur, aIsPremierAjout, aIsRetirerTotalLigne, false);
				}
			}
			else
			{
				if (aIsRetirerTotalLigne)
				{
					// Example: blocks [2,4] and [6,8] with offset 2 and height 8 give two calls,
					// rows 2-4 and rows 6-8, so rows 5 and 9 are not selected.
					for (int index = 0; index <= indexes.indexPremierLigneList.Count - 1; index++)
					{
						if (indexes.indexPremierLigneList[index].Index >= aDecalageLigneHaut && indexes.indexDernierLigneList[index].Index <= aDecalageLigneHaut + aHauteur - 1)
						{
							isDecoupe = true;
							SelectCellRangeRecursive(ref indexes, aRange, indexes.indexPremierLigneList[index].Index, aDecalageColonneGauche, indexes.indexDernierLigneList[index].Index - indexes.indexPremierLigneList[index].Index + 1, aLargeur, aIsPremierAjout, false, aIsRetirerTotalColonne);
							// Only the first piece receives the caller's aIsPremierAjout; later
							// pieces pass false.
							aIsPremierAjout = false;
						}
					}
				}
				if (aIsRetirerTotalColonne)
				{
					for (int index = 0; index <= indexes.indexPremierColonneList.Count - 1; index++)
					{
						// The column pass uses the original row offset and height and keeps
						// aIsRetirerTotalLigne. Each column block is therefore split by rows again
						// in its own call.
						if (indexes.indexPremierColonneList[index].Index >= aDecalageColonneGauche && indexes.indexDernierColonneList[index].Index <= aDecalageColonneGauche + aLargeur - 1)
						{
							isDecoupe = true;
							SelectCellRangeRecursive(ref indexes, aRange, aDecalageLigneHaut, indexes.indexPremierColonneList[index].Index, aHauteur, indexes.indexDernierColonneList[index].Index - indexes.indexPremierColonneList[index].Index + 1, aIsPremierAjout, aIsRetirerTotalLigne, false);
							aIsPremierAjout = false;
						}
					}
				}
				// When no block fits whole, the range is selected as given, with both flags
				// cleared, total lines included.
				if (!isDecoupe)
				{
					SelectCellRangeRecursive(ref indexes, aRange, aDecalageLigneHaut, aDecalageColonneGauche, aHauteur, aLargeur, aIsPremierAjout, false, false);
				}
			}
		}

		/// <summary>
		/// Marks in aIndicateur's format range the cells belonging to indicator number indexes.i
		/// among ChpCheckedList. It sets IsRangeExiste to tell the caller whether anything was
		/// placed. Row and column counts come from aTableau, with data after
		/// GetHauteurColonne(true) rows and GetLargeurLigne(true) columns.
		/// </summary>
		private static void ApplyIndicatorRange(TmrReport Self, ref ReportRangeIndexes indexes, TmrChampReport aIndicateur, bool aIsRetirerTotalLigne, bool aIsRetirerTotalColonne)
		{
			indexes.IsRangeExiste = true;
			// A single indicator owns the whole data area below the column headers and right of
			// the row headers.
			if (indexes.ChpCheckedList.Count == 1)
			{
				SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, indexes.aTableau.GetHauteurColonne(true), indexes.aTableau.GetLargeurLigne(true), indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true), indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true), true, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
			}
			else
			{
				int index;
				int debut;
				int fin;
				int taille;
				int nbCaches;
				bool isPremier;
				int dernier;
				// Only alLigne and alColonne are handled; any other alignment selects nothing
				// while IsRangeExiste stays true.
				TAlignementIndicateurType alignement = Self.FAlignementIndicateurTableau;
				switch (alignement)
				{
					case TAlignementIndicateurType.alLigne:
						if (Self.GetIsPositionIndicateurAmontActif())
						{
							// Indicators occupy consecutive bands of equal size. The size is
							// computed with hidden rows counted, and integer division leaves any
							// remainder rows outside every band.
							taille = indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true) + indexes.aTableau.IndexCacherLigneList.Count;
							taille = taille / indexes.ChpCheckedList.Count;
							debut = indexes.aTableau.GetHauteurColonne(true) + indexes.i * taille;
							fin = debut + taille - 1;
							// Shifts the band to visible rows. Every hidden row at or before fin
							// shrinks fin, and every hidden row before debut moves debut up.
							// Example: 6 visible data rows, header 1, 2 indicators and hidden rows
							// 2 and 6 give taille 4; for i = 1 debut 5 and fin 8 become 4 and 6.
							for (index = indexes.aTableau.IndexCacherLigneList.Count - 1; index >= 0; index--)
							{
								if (indexes.aTableau.IndexCacherLigneList[index].Index <= fin)
								{
									fin--;
								}
								if (indexes.aTableau.IndexCacherLigneList[index].Index < debut)
								{
									debut--;
								}
							}
							SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, debut, indexes.aTableau.GetLargeurLigne(true), fin - debut + 1, indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true), true, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
						}
						else if (Self.HasCacherElement1() || Self.HasSymboleSansSousTotal())
						{
							// Rows are interleaved, one per indicator in turn, counted over the
							// full grid including hidden rows. IsRangeExiste starts false and
							// becomes true only once a row is selected.
							nbCaches = 0;
							isPremier = true;
							indexes.IsRangeExiste = false;
							dernier = indexes.aTableau.GetHauteur(false) + indexes.aTableau.IndexCacherLigneList.Count - 1;
							// nbCaches counts hidden rows passed so far, so index - nbCaches is
							// the visible row. Example: header 1, 2 indicators, i = 0, row 3
							// hidden selects full rows 1 and 5, which are visible rows 1 and 4.
							for (index = indexes.aTableau.GetHauteurColonne(true); index <= dernier; index++)
							{
								if (indexes.aTableau.IndexCacherLigneList.Has(index))
								{
									nbCaches++;
								}
								else if ((index - indexes.aTableau.GetHauteurColonne(true) - indexes.i) % indexes.ChpCheckedList.Count == 0)
								{
									SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, index - nbCaches, indexes.aTableau.GetLargeurLigne(true), 1, indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true), isPremier, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
									isPremier = false;
									indexes.IsRangeExiste = true;
								}
							}
						}
						else
						{
							// Without hidden rows the interleaving is direct. Example: 6 data
							// rows, 3 indicators and i = 1 give dernier 1, so rows header+1 and
							// header+4 are selected.
							dernier = (indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true)) / indexes.ChpCheckedList.Count - 1;
							for (index = 0; index <= dernier; index++)
							{
								SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, indexes.aTableau.GetHauteurColonne(true) + indexes.i + index * indexes.ChpCheckedList.Count, indexes.aTableau.GetLargeurLigne(true), 1, indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true), index == 0, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
							}
						}
						break;
					case TAlignementIndicateurType.alColonne:
						// Column alignment mirrors the row case: a band of columns, spanning every
						// data row, per indicator.
						if (Self.GetIsPositionIndicateurAmontActif())
						{
							taille = indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true) + indexes.aTableau.IndexCacherColonneList.Count;
							taille = taille / indexes.ChpCheckedList.Count;
							debut = indexes.aTableau.GetLargeurLigne(true) + indexes.i * taille;
							fin = debut + taille - 1;
							for (index = indexes.aTableau.IndexCacherColonneList.Count - 1; index >= 0; index--)
							{
								if (indexes.aTableau.IndexCacherColonneList[index].Index <= fin)
								{
									fin--;
								}
								if (indexes.aTableau.IndexCacherColonneList[index].Index < debut)
								{
									debut--;
								}
							}
							SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, indexes.aTableau.GetHauteurColonne(true), debut, indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true), fin - debut + 1, true, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
						}
						else if (Self.HasCacherElement1() || Self.HasSymboleSansSousTotal())
						{
							// Column interleaving over the full grid, skipping hidden columns and
							// mapping back through nbCaches, as in the row case.
							nbCaches = 0;
							isPremier = true;
							indexes.IsRangeExiste = false;
							dernier = indexes.aTableau.GetLargeur(false) + indexes.aTableau.IndexCacherColonneList.Count - 1;
							for (index = indexes.aTableau.GetLargeurLigne(true); index <= dernier; index++)
							{
								if (indexes.aTableau.IndexCacherColonneList.Has(index))
								{
									nbCaches++;
								}
								else if ((index - indexes.aTableau.GetLargeurLigne(true) - indexes.i) % indexes.ChpCheckedList.Count == 0)
								{
									SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, indexes.aTableau.GetHauteurColonne(true), index - nbCaches, indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true), 1, isPremier, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
									isPremier = false;
									indexes.IsRangeExiste = true;
								}
							}
						}
						else
						{
							// Direct column interleaving, one data column every
							// ChpCheckedList.Count columns starting at offset i.
							dernier = (indexes.aTableau.GetLargeur(false) - indexes.aTableau.GetLargeurLigne(true)) / indexes.ChpCheckedList.Count - 1;
							for (index = 0; index <= dernier; index++)
							{
								SelectCellRangeRecursive(ref indexes, aIndicateur.mrFormatCellule.mrRange, indexes.aTableau.GetHauteurColonne(true), indexes.aTableau.GetLargeurLigne(true) + indexes.i + index * indexes.ChpCheckedList.Count, indexes.aTableau.GetHauteur(false) - indexes.aTableau.GetHauteurColonne(true), 1, index == 0, aIsRetirerTotalLigne, aIsRetirerTotalColonne);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// A checked field adds its mrChampSource when it has one, otherwise itself; IndexOf keeps
		/// holder.Result free of duplicates, and unchecked fields are ignored.
		/// </summary>
		private static void CollectCheckedField(ref ChampBIHolder holder, TmrChampReport aChpReport)
		{
			if (aChpReport.IsChecked)
			{
				if (System.Object.ReferenceEquals(aChpReport.mrChampSource, null))
				{
					if (holder.Result.IndexOf(aChpReport) == -1)
					{
						holder.Result.Add(aChpReport);
					}
				}
				else if (holder.Result.IndexOf(aChpReport.mrChampSource) == -1)
				{
					holder.Result.Add(aChpReport.mrChampSource);
				}
			}
		}

		/// <summary>
		/// Sets flag.Result to true when some field is checked, visible and has an active format.
		/// It never sets it to false, so the caller must initialise it.
		/// </summary>
		private static void AnyActiveCheckedVisibleField(ref ResultFlagHolder flag, TmrChampReportList aListe)
		{
			for (int index = 0; index <= aListe.Count - 1; index++)
			{
				if (aListe[index].IsChecked && aListe[index].IsVisible && aListe[index].mrFormatCellule.IsActif)
				{
					flag.Result = true;
					break;
				}
			}
		}

		/// <summary>
		/// Switches off the format of exactly those fields that AnyActiveCheckedVisibleField would
		/// report.
		/// </summary>
		private static void DeactivateCheckedFields(TmrChampReportList aListe)
		{
			for (int index = 0; index <= aListe.Count - 1; index++)
			{
				if (aListe[index].IsChecked && aListe[index].IsVisible && aListe[index].mrFormatCellule.IsActif)
				{
					aListe[index].mrFormatCellule.IsActif = false;
				}
			}
		}

		/// <summary>
		/// Returns a new list the caller must free. It holds, in order, the source fields used by
		/// the selected fields, then those used by the model filter, the report filter and the
		/// owning project's user filter, each added once.
		/// </summary>
		private static TmrChampList GetUsedSourceFields(ref TableListGroupState state, TmrReport Self)
		{
			TmrChampList champsFiltre;
			TmrChampList result;
			TmrChampReportList champsSelect = new TmrChampReportList();
			Self.RemplirChampSelectList(champsSelect);
			result = new TmrChampList();
			for (int index = 0; index <= champsSelect.Count - 1; index++)
			{
				champsSelect[index].RemplirChampSourceUtilise(result, false, false);
			}
			champsFiltre = new TmrChampList();
			Self.FmrModele.mrFiltreWhere.GetChampSourceUtiliseList(state.TableList, champsFiltre);
			for (int index = 0; index <= champsFiltre.Count - 1; index++)
			{
				if (result.IndexOf(champsFiltre[index]) == -1)
				{
					result.Add(champsFiltre[index]);
				}
			}
			// Each filter reuses a fresh temporary list, freed here after merging; only result
			// outlives the method.
			champsFiltre.Free();
			champsFiltre = new TmrChampList();
			Self.mrFiltreWhere.GetChampSourceUtiliseList(state.TableList, champsFiltre);
			for (int index = 0; index <= champsFiltre.Count - 1; index++)
			{
				if (result.IndexOf(champsFiltre[index]) == -1)
				{
					result.Add(champsFiltre[index]);
				}
			}
			champsFiltre.Free();
			champsFiltre = new TmrChampList();
			((TmrProjet)TComponentHelper.get_Owner(Self)).mrUtilisateur.mrFiltreWhere.GetChampSourceUtiliseList(state.TableList, champsFiltre);
			for (int index = 0; index <= champsFiltre.Count - 1; index++)
			{
				if (result.IndexOf(champsFiltre[index]) == -1)
				{
					result.Add(champsFiltre[index]);
				}
			}
			champsFiltre.Free();
			champsSelect.Free();
			return result;
		}

		/// <summary>
		/// Tags the BI field with 1 and, when aIsAvecGroupe is set, every group up its GroupeParent
		/// chain until a null parent.
		/// </summary>
		private static void TagBiFieldWithGroups(ref TableListGroupState state, TmrChampBI aChpBI)
		{
			aChpBI.Tag = (sbyte)1;
			if (state.aIsAvecGroupe && !System.Object.ReferenceEquals(aChpBI.GroupeParent, null))
			{
				TagBiFieldWithGroups(ref state, aChpBI.GroupeParent);
			}
		}

		/// <summary>
		/// Adds aDimension to the indicator's duplicating dimensions unless a field virtually
		/// linked to the dimension's source has the same owner as the indicator's source field.
		/// </summary>
		private static void AddDuplicateDimension(TmrReport Self, TmrChampReport aIndicateur, TmrChampReport aDimension)
		{
			TmrChampList champsLies = new TmrChampList();
			Self.FmrLienVirtuelList.GetChampLiedList(champsLies, aDimension.mrChampSource);
			bool isMemeTable = false;
			for (int index = 0; index <= champsLies.Count - 1; index++)
			{
				if (object.Equals(TComponentHelper.get_Owner(aIndicateur.mrChampSource), TComponentHelper.get_Owner(champsLies[index])))
				{
					isMemeTable = true;
					break;
				}
			}
			if (!isMemeTable)
			{
				aIndicateur.mrDimensionDuplicanteList.Add(aDimension);
			}
			champsLies.Free();
		}

		/// <summary>
		/// Outside a loading model or a TmrModeleDW it returns 0 for the minimum and Now for the
		/// maximum and leaves holder untouched. Otherwise it clears HasQueTempsReel and reads ETL
		/// dates.
		/// </summary>
		private static TDateTime GetLastEtlDate(ref RealTimeFlagHolder holder, TmrModele aModele, bool aIsMax)
		{
			TDateTime dateEtl = default(TDateTime);
			if (!aModele.IsChargement && !(aModele is mrModeleDW.TmrModeleDW))
			{
				if (!aIsMax)
				{
					dateEtl = (TDateTime)0;
				}
				else
				{
					dateEtl = Elrevia.Vcl.Units.SysUtils.Now();
				}
			}
			else
			{
				holder.HasQueTempsReel = false;
				if (aModele.IsChargement)
				{
					dateEtl = aModele.DateDernierETL;
				}
				else if (!aModele.IsChargement && aModele is mrModeleDW.TmrModeleDW)
				{
					// The fold starts from the first table's date, or from 0 with no tables, and
					// then compares every table including the first, keeping the latest when
					// aIsMax is set and the earliest otherwise.
					if (aModele.mrTableList.Count > 0)
					{
						dateEtl = ((mrTableDW.TmrTableDW)aModele.mrTableList[0]).DateDernierETL;
					}
					else
					{
						dateEtl = (TDateTime)0;
					}
					for (int index = 0; index <= aModele.mrTableList.Count - 1; index++)
					{
						if (aIsMax)
						{
							dateEtl = (TDateTime)System.Math.Max((double)dateEtl, (double)((mrTableDW.TmrTableDW)aModele.mrTableList[index]).DateDernierETL);
						}
						else
						{
							dateEtl = (TDateTime)System.Math.Min((double)dateEtl, (double)((mrTableDW.TmrTableDW)aModele.mrTableList[index]).DateDernierETL);
						}
					}
				}
			}
			return dateEtl;
		}

		/// <summary>
		/// Builds a sheet name from the break values. Each value is adjusted by
		/// ClassSyntaxerNomFeuille, cut to an equal share of the length limit and joined with
		/// single spaces.
		/// </summary>
		private static string JoinRuptureSheetNames(TmrReport Self, TmrTableauSimple aTableauSimple)
		{
			int nbRuptures;
			int taillePartie;
			string nomFeuille = "";
			nbRuptures = Self.FmrChampRuptureTrieeList.CountRuptureFeuille;
			// Keeps nbRuptures - 1 characters for the spaces and splits the rest, so nbRuptures
			// must be at least 1. Example: a limit of 30 with 3 breaks gives 9 characters each, at
			// most 29 in all.
			taillePartie = (mrConstante.Units.mrConstante.cTailleNomFeuilleMax - (nbRuptures - 1)) / nbRuptures;
			nomFeuille = Elrevia.Vcl.Units.StrUtils.LeftStr(TmrTableurWeb.TableurWebFactory.tableurWebFactoryInstance.ClassSyntaxerNomFeuille(aTableauSimple.get_ValeurRupture(0)), taillePartie);
			for (int index = 1; index <= nbRuptures - 1; index++)
			{
				nomFeuille = nomFeuille + " " + Elrevia.Vcl.Units.StrUtils.LeftStr(TmrTableurWeb.TableurWebFactory.tableurWebFactoryInstance.ClassSyntaxerNomFeuille(aTableauSimple.get_ValeurRupture(index)), taillePartie);
			}
			return nomFeuille;
		}

		/// <summary>
		/// Gives each prompt filter an Invite1 label that is not among the names the spreadsheet
		/// already has for holder.aCellule.
		/// </summary>
		private static void MakeUniqueInviteLabels(TmrReport Self, ref CellHolder holder)
		{
			TmrFiltreReportList filtres;
			int suffixe;
			TStringList nomsExistants = new TStringList();
			holder.aTableur.GetNomNouvelleInviteList((TmrProjet)TComponentHelper.get_Owner(Self), nomsExistants, holder.aCellule);
			filtres = new TmrFiltreReportList();
			// Both calls fill the same list, so filters from the two passes are handled together.
			Self.RemplirFiltreInviteList(true, filtres, true, true, false);
			Self.RemplirFiltreInviteList(false, filtres, true, true, false);
			for (int index = 0; index <= filtres.Count - 1; index++)
			{
				suffixe = 1;
				// An empty label falls back to the field's label in the report language.
				if (string.IsNullOrEmpty(filtres[index].Invite1))
				{
					filtres[index].Invite1 = filtres[index].mrChamp.GetLibelle(Self.mrLangue);
				}
				// On a clash the label becomes the field label plus _2, _3 and so on, even when a
				// custom label was set. Example: with Region and Region_2 taken, Region_3 is used.
				while (nomsExistants.IndexOf(filtres[index].Invite1) != -1)
				{
					suffixe++;
					filtres[index].Invite1 = filtres[index].mrChamp.GetLibelle(Self.mrLangue) + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(suffixe);
				}
			}
			filtres.Free();
			nomsExistants.Free();
		}
		#endregion Methods 
	}
}
