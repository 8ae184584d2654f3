/*
 * Helpers for the report class that write "0" into empty indicator cells of the result grid, copy
 * settings from symbol fields to their targets, build ORDER BY fragments, load report fields from
 * stored strings, resolve which field a symbol points to, and fill a record's dimension and break
 * slots. Most take a struct by ref that holds state across calls: OrderByState and OrderByStateAlt
 * remember which sort keys were already emitted, and DrillFlagsState carries loading options and
 * collects web-incompatibility messages. FillIndicatorZeros chooses the cells, and FillEmptyCell
 * writes each one.
 */
namespace mrReport
{
	using System;

	[Elrevia.Delphi.TUnitNameAttribute("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Writes the indicator value "0" into one cell only when the cell is missing or its Valeur
		/// is null or empty, so cells that already hold values are left as they are. The aggregated
		/// field at aIndexChamp and the table alignment go to Alimenter along with the value.
		/// </summary>
		private static void FillEmptyCell([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref AggregatedFieldHolder a, mrMoteurDimension.TmrTableauSimple aTableauSimple, int aLigne, int aColonne, int aIndexChamp)
		{
			try
			{
				if ((aTableauSimple[aLigne, aColonne] == null) || string.IsNullOrEmpty(aTableauSimple[aLigne, aColonne].Valeur))
				{
					mrMoteurDimension.TmrEnregistrement lenregistrement = null;
					// An existing empty cell still carries the record it belongs to. That record
					// is kept and passed to Alimenter before the old cell object is freed and its
					// slot cleared, so the new zero cell stays tied to the same record.
					if (aTableauSimple[aLigne, aColonne] != null)
					{
						lenregistrement = aTableauSimple[aLigne, aColonne].mrEnregistrement;
						aTableauSimple[aLigne, aColonne].Free();
						aTableauSimple[aLigne, aColonne] = null;
					}
					aTableauSimple.Alimenter(aLigne, aColonne, "0", mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, lenregistrement, a.ChpAgregedList[aIndexChamp], Self.FAlignementIndicateurTableau, true);
				}
			}
			catch (Exception e)
			{
				// Any failure while writing the cell is only shown as a message. The caller's loop
				// goes on with the next cell.
				System.Exception Ex = e;
				mrCommun.Units.mrCommun.mrShowMessageTest(Ex.Message);
			}
		}

		/// <summary>
		/// Walks the grid and calls FillEmptyCell for each data cell whose aggregated field has
		/// IsAfficherZero set. The loop runs across columns when indicators are laid out by column,
		/// or the report is a listing, and across rows otherwise. Inside that, one of three layouts
		/// is used: indicators grouped upstream in equal runs, interleaved indicators with hidden
		/// rows or columns, or plain interleaved blocks.
		/// </summary>
		private static void FillIndicatorZeros([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref AggregatedFieldHolder a, mrMoteurDimension.TmrTableauSimple aTableauSimple)
		{
			int lintPasIndicateur;
			// lintWk counts only the checked aggregated fields and is the repeat period for
			// interleaved indicators. Any branch that divides by it or takes a remainder by it
			// needs at least one checked field.
			int lintWk = a.ChpAgregedList.CountChecked();
			// With upstream indicators, each field owns a run of lintPasIndicateur consecutive
			// data columns or rows. The span is counted with the hidden ones included, then split
			// evenly over all fields, checked or not. Example: width 10, row-header width 2 and 2
			// hidden columns give 10 entries; with 5 fields, each run is 2.
			if (Self.GetIsPositionIndicateurAmontActif())
			{
				switch (Self.FAlignementIndicateurTableau)
				{
				case mrConstante.TAlignementIndicateurType.alColonne :
					{
						lintPasIndicateur = (aTableauSimple.GetLargeur(false) - aTableauSimple.GetLargeurLigne(true) + aTableauSimple.IndexCacherColonneList.Count) / a.ChpAgregedList.Count;
					}
					break;
				case mrConstante.TAlignementIndicateurType.alLigne :
					{
						lintPasIndicateur = (aTableauSimple.GetHauteur(false) - aTableauSimple.GetHauteurColonne(true) + aTableauSimple.IndexCacherLigneList.Count) / a.ChpAgregedList.Count;
					}
					break;
				default :
					{
						lintPasIndicateur = 1;
					}
					break;
				}
			}
			else
			{
				lintPasIndicateur = 1;
			}
			// Column-wise cases: tables or charts aligned by column, every listing, and cell
			// reports whose cell alignment is by column. Every other case falls through to the
			// row-wise loops.
			if ((((Self.FEtatType == mrConstante.TReportType.etTableau) || (Self.FEtatType == mrConstante.TReportType.etGraphique)) && (Self.FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne)) || ((Self.FEtatType == mrConstante.TReportType.etListing) || ((Self.FEtatType == mrConstante.TReportType.etCellule) && (Self.FAlignementIndicateurCellule == mrConstante.TAlignementIndicateurType.alColonne))))
			{
				if (Self.GetIsPositionIndicateurAmontActif())
				{
					int lintCacher = 0;
					// The loop bound adds the hidden-column count because this loop runs over
					// logical columns, hidden ones included. lintCacher then maps each visible
					// logical column back to its physical grid column.
					int lintDerniereColonne = aTableauSimple.GetLargeur(false) + aTableauSimple.IndexCacherColonneList.Count - 1;
					for (int lintColonne = aTableauSimple.GetLargeurLigne(true); lintColonne <= lintDerniereColonne; lintColonne++)
					{
						// Example: with data starting at column 2 and a run of 3, logical columns
						// 2–4 belong to indicator 0 and columns 5–7 to indicator 1.
						int lintIndicateur = (lintColonne - aTableauSimple.GetLargeurLigne(true)) / lintPasIndicateur;
						if (aTableauSimple.IndexCacherColonneList.Has(lintColonne))
						{
							// A hidden column takes no cells of its own, but every later column
							// shifts one place to the left. If column 3 is hidden, logical column
							// 4 is written to grid column 3.
							lintCacher++;
						}
						else
						{
							int lintDernierChamp = a.ChpAgregedList.Count - 1;
							for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
							{
								// Fields are matched by Object.Equals against the run's indicator,
								// and the matching index lintChamp is what FillEmptyCell uses to
								// pick the field for the cell.
								if (Object.Equals(a.ChpAgregedList[lintChamp], a.ChpAgregedList[lintIndicateur]) && a.ChpAgregedList[lintIndicateur].IsAfficherZero)
								{
									int lintColonneCible = lintColonne - lintCacher;
									int lintDerniereLigne = aTableauSimple.GetHauteur(false) - 1;
									for (int lintLigne = aTableauSimple.GetHauteurColonne(true); lintLigne <= lintDerniereLigne; lintLigne++)
									{
										FillEmptyCell(Self, ref a, aTableauSimple, lintLigne, lintColonneCible, lintChamp);
									}
								}
							}
						}
					}
				}
				else if (((Self.FEtatType == mrConstante.TReportType.etTableau) || (Self.FEtatType == mrConstante.TReportType.etGraphique)) && (Self.HasCacherElement1() || Self.HasSymboleSansSousTotal()))
				{
					// Indicators repeat every lintWk logical columns here. A column belongs to
					// field lintChamp when (column − first data column − lintChamp) is a multiple
					// of lintWk. Example: lintWk 2 and first data column 1 give column 1 to field
					// 0, column 2 to field 1 and column 3 to field 0.
					int lintCacher = 0;
					int lintDerniereColonne = aTableauSimple.GetLargeur(false) + aTableauSimple.IndexCacherColonneList.Count - 1;
					for (int lintColonne = aTableauSimple.GetLargeurLigne(true); lintColonne <= lintDerniereColonne; lintColonne++)
					{
						if (aTableauSimple.IndexCacherColonneList.Has(lintColonne))
						{
							lintCacher++;
						}
						else
						{
							int lintDernierChamp = a.ChpAgregedList.Count - 1;
							for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
							{
								if (a.ChpAgregedList[lintChamp].IsAfficherZero && ((lintColonne - aTableauSimple.GetLargeurLigne(true) - lintChamp) % lintWk) == 0)
								{
									int lintColonneCible = lintColonne - lintCacher;
									int lintDerniereLigne = aTableauSimple.GetHauteur(false) - 1;
									for (int lintLigne = aTableauSimple.GetHauteurColonne(true); lintLigne <= lintDerniereLigne; lintLigne++)
									{
										FillEmptyCell(Self, ref a, aTableauSimple, lintLigne, lintColonneCible, lintChamp);
									}
								}
							}
						}
					}
				}
				else
				{
					int lintDernierChamp = a.ChpAgregedList.Count - 1;
					for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
					{
						if (a.ChpAgregedList[lintChamp].IsAfficherZero)
						{
							// With no hidden columns to skip, the physical columns are walked
							// block by block. Example: width 8, first data column 2 and lintWk 3
							// give 6/3 = 2 blocks, so field 1 fills columns 3 and 6. Integer
							// division drops any trailing partial block.
							int lintDernierBloc = (aTableauSimple.GetLargeur(false) - aTableauSimple.GetLargeurLigne(true)) / lintWk - 1;
							for (int lintBloc = 0; lintBloc <= lintDernierBloc; lintBloc++)
							{
								int lintColonne = aTableauSimple.GetLargeurLigne(true) + lintBloc * lintWk + lintChamp;
								int lintDerniereLigne = aTableauSimple.GetHauteur(false) - 1;
								for (int lintLigne = aTableauSimple.GetHauteurColonne(true); lintLigne <= lintDerniereLigne; lintLigne++)
								{
									FillEmptyCell(Self, ref a, aTableauSimple, lintLigne, lintColonne, lintChamp);
								}
							}
						}
					}
				}
			}
			else
			{
				// Row-wise mirror of the column branch: logical rows are counted with the hidden
				// ones included, lintCacher shifts each visible row to its grid row, and every
				// data column of that row is filled.
				if (Self.GetIsPositionIndicateurAmontActif())
				{
					int lintCacher = 0;
					int lintDerniereLigne = aTableauSimple.GetHauteur(false) + aTableauSimple.IndexCacherLigneList.Count - 1;
					for (int lintLigne = aTableauSimple.GetHauteurColonne(true); lintLigne <= lintDerniereLigne; lintLigne++)
					{
						int lintIndicateur = (lintLigne - aTableauSimple.GetHauteurColonne(true)) / lintPasIndicateur;
						if (aTableauSimple.IndexCacherLigneList.Has(lintLigne))
						{
							lintCacher++;
						}
						else
						{
							int lintDernierChamp = a.ChpAgregedList.Count - 1;
							for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
							{
								if (Object.Equals(a.ChpAgregedList[lintChamp], a.ChpAgregedList[lintIndicateur]) && a.ChpAgregedList[lintIndicateur].IsAfficherZero)
								{
									int lintLigneCible = lintLigne - lintCacher;
									int lintDerniereColonne = aTableauSimple.GetLargeur(false) - 1;
									for (int lintColonne = aTableauSimple.GetLargeurLigne(true); lintColonne <= lintDerniereColonne; lintColonne++)
									{
										FillEmptyCell(Self, ref a, aTableauSimple, lintLigneCible, lintColonne, lintChamp);
									}
								}
							}
						}
					}
				}
				else if (((Self.FEtatType == mrConstante.TReportType.etTableau) || (Self.FEtatType == mrConstante.TReportType.etGraphique)) && (Self.HasCacherElement1() || Self.HasSymboleSansSousTotal()))
				{
					int lintCacher = 0;
					int lintDerniereLigne = aTableauSimple.GetHauteur(false) + aTableauSimple.IndexCacherLigneList.Count - 1;
					for (int lintLigne = aTableauSimple.GetHauteurColonne(true); lintLigne <= lintDerniereLigne; lintLigne++)
					{
						if (aTableauSimple.IndexCacherLigneList.Has(lintLigne))
						{
							lintCacher++;
						}
						else
						{
							int lintDernierChamp = a.ChpAgregedList.Count - 1;
							for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
							{
								// Same interleaving rule as the column case, with row offsets
								// measured from the first data row (GetHauteurColonne).
								if (a.ChpAgregedList[lintChamp].IsAfficherZero && ((lintLigne - aTableauSimple.GetHauteurColonne(true) - lintChamp) % lintWk) == 0)
								{
									int lintLigneCible = lintLigne - lintCacher;
									int lintDerniereColonne = aTableauSimple.GetLargeur(false) - 1;
									for (int lintColonne = aTableauSimple.GetLargeurLigne(true); lintColonne <= lintDerniereColonne; lintColonne++)
									{
										FillEmptyCell(Self, ref a, aTableauSimple, lintLigneCible, lintColonne, lintChamp);
									}
								}
							}
						}
					}
				}
				else
				{
					int lintDernierChamp = a.ChpAgregedList.Count - 1;
					for (int lintChamp = 0; lintChamp <= lintDernierChamp; lintChamp++)
					{
						if (a.ChpAgregedList[lintChamp].IsAfficherZero)
						{
							// Blocks of lintWk rows; field lintChamp is the lintChamp-th row in
							// each block. A trailing partial block is not visited.
							int lintDernierBloc = (aTableauSimple.GetHauteur(false) - aTableauSimple.GetHauteurColonne(true)) / lintWk - 1;
							for (int lintBloc = 0; lintBloc <= lintDernierBloc; lintBloc++)
							{
								int lintLigne = aTableauSimple.GetHauteurColonne(true) + lintBloc * lintWk + lintChamp;
								int lintDerniereColonne = aTableauSimple.GetLargeur(false) - 1;
								for (int lintColonne = aTableauSimple.GetLargeurLigne(true); lintColonne <= lintDerniereColonne; lintColonne++)
								{
									FillEmptyCell(Self, ref a, aTableauSimple, lintLigne, lintColonne, lintChamp);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For each checked symbol field, copies Cumul, DifferenceVariation and IsCacherElement1
		/// from the field it points to. It then makes the calculation type agree with the target
		/// and rebuilds the symbol's formula text. Unchecked fields and fields that are not symbols
		/// are skipped.
		/// </summary>
		private static void SynchronizeSymbolFields(mrChampReport.TmrChampReportList aListe)
		{
			int lintDernier = aListe.Count - 1;
			for (int lintIndex = 0; lintIndex <= lintDernier; lintIndex++)
			{
				if (aListe[lintIndex].IsChecked && aListe[lintIndex].IsSymbole)
				{
					// A checked symbol whose target was never resolved stops processing with an
					// exception naming the missing field. Entries after it in the list are not
					// processed.
					if (aListe[lintIndex].mrChampSymbole == null)
					{
						throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport, new object[] {aListe[lintIndex].NomChampSymbole}));
					}
					if (aListe[lintIndex].mrChampSymbole is mrChampReport.TmrChampReport)
					{
						aListe[lintIndex].Cumul = ((mrChampReport.TmrChampReport)aListe[lintIndex].mrChampSymbole).Cumul;
						aListe[lintIndex].DifferenceVariation = ((mrChampReport.TmrChampReport)aListe[lintIndex].mrChampSymbole).DifferenceVariation;
						aListe[lintIndex].IsCacherElement1 = ((mrChampReport.TmrChampReport)aListe[lintIndex].mrChampSymbole).IsCacherElement1;
						// An internal target lets the symbol keep internal or spreadsheet
						// calculation and forces any other type to internal. A spreadsheet target
						// forces spreadsheet. Any other target type leaves the symbol's CalculType
						// unchanged.
						switch (((mrChampReport.TmrChampReport)aListe[lintIndex].mrChampSymbole).CalculType)
						{
						case mrConstante.TCalculType.cInterne :
							{
								switch (aListe[lintIndex].CalculType)
								{
								case mrConstante.TCalculType.cInterne :
								case mrConstante.TCalculType.cTableur :
									{
										break;
									}
								default :
									{
										aListe[lintIndex].CalculType = mrConstante.TCalculType.cInterne;
									}
									break;
								}
							}
							break;
						case mrConstante.TCalculType.cTableur :
							{
								aListe[lintIndex].CalculType = mrConstante.TCalculType.cTableur;
							}
							break;
						}
						aListe[lintIndex].GenererTexteFormuleSymbole();
					}
				}
			}
		}

		/// <summary>
		/// Returns the next ORDER BY fragment for one field, or "" when its sort key was already
		/// emitted. The first fragment in a sequence starts with "ORDER BY " and later ones with ",
		/// ", both tracked through the shared state. Example with positional sorting: fields at
		/// query places 0 and 2 (the second descending) give "ORDER BY  1" and then ",  3 DESC".
		/// </summary>
		private static string AppendOrderByField([System.Runtime.InteropServices.In] ref OrderByState a, [System.Runtime.InteropServices.In] TmrReport Self, mrChampReport.TmrChampReport aChp)
		{
			string result = "";
			string ls;
			// The sort key is either the field's 1-based column position in the query or its SQL
			// expression, depending on the connection. The same key string is what detects
			// duplicates.
			if (Self.GetConnexion().IsOrderByUtiliseIndex())
			{
				ls = Elrevia.Vcl.Units.SysUtils.IntToStr(aChp.PlaceDansRequete + 1);
			}
			else
			{
				ls = aChp.FormuleSQL(true, false, 1, null, 0);
			}
			if (a.slChpOrderBy.IndexOf(ls) == -1)
			{
				if (!a.IsOrderBy)
				{
					a.IsOrderBy = true;
					result = "ORDER BY ";
				}
				else
				{
					result = ", ";
				}
				a.slChpOrderBy.Add(ls);
				// Positional keys stay on the same line, while expressions start on a new
				// tab-indented line.
				if (Self.GetConnexion().IsOrderByUtiliseIndex())
				{
					result = result + " " + ls;
				}
				else
				{
					result = result + "\r" + "\n" + "\t" + ls;
				}
				if (aChp.Tri == mrConstante.TTriType.tDecroissant)
				{
					result += " DESC";
				}
			}
			return result;
		}

		/// <summary>
		/// Same as AppendOrderByField, except the caller supplies the sort direction instead of the
		/// field's Tri setting, and its own state type keeps the duplicate list.
		/// </summary>
		private static string AppendOrderByFieldWithDirection([System.Runtime.InteropServices.In] ref OrderByStateAlt a, [System.Runtime.InteropServices.In] TmrReport Self, mrChampReport.TmrChampReport aChpReport, bool aIsDesc)
		{
			string result = "";
			string ls;
			if (Self.GetConnexion().IsOrderByUtiliseIndex())
			{
				ls = Elrevia.Vcl.Units.SysUtils.IntToStr(aChpReport.PlaceDansRequete + 1);
			}
			else
			{
				ls = aChpReport.FormuleSQL(true, false, 1, null, 0);
			}
			if (a.slChpOrderBy.IndexOf(ls) == -1)
			{
				if (!a.IsOrderBy)
				{
					a.IsOrderBy = true;
					result = "ORDER BY ";
				}
				else
				{
					result = ", ";
				}
				a.slChpOrderBy.Add(ls);
				if (Self.GetConnexion().IsOrderByUtiliseIndex())
				{
					result = result + " " + ls;
				}
				else
				{
					result = result + "\r" + "\n" + "\t" + ls;
				}
				if (aIsDesc)
				{
					result += " DESC";
				}
			}
			return result;
		}

		/// <summary>
		/// Builds one report field per string in SL, loading each through ChargerViaCommentaire
		/// with the drill and zone options carried in the state. a.ChampReport holds the field
		/// currently being loaded. A failure on one string is reported and loading goes on with the
		/// next string.
		/// </summary>
		private static void LoadReportFields([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref DrillFlagsState a, Elrevia.Vcl.TStringList SL)
		{
			int lintC = 0;
			int lintDernier = SL.Count - 1;
			for (int lintIndex = 0; lintIndex <= lintDernier; lintIndex++)
			{
				a.ChampReport = new mrChampReport.TmrChampReport(Self);
				try
				{
					a.ChampReport.ChargerViaCommentaire(a.aTableur, SL.get_Strings(lintIndex), a.HasDrillLigne, a.HasDrillColonne, a.IsCreerZoneParChamp);
					// The web spreadsheet target cannot use sheet breaks, fixed zones, advanced
					// alerts or spreadsheet calculation. Each such field is switched to a
					// supported setting and unchecked, and one line per problem is added to
					// a.incompatibiliteWeb.
					if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
					{
						if (a.ChampReport.TypeRupture == mrConstante.TRuptureType.rFeuille)
						{
							a.incompatibiliteWeb += "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteRuptureFeuille + "\r" + "\n";
							a.ChampReport.TypeRupture = mrConstante.TRuptureType.rColonne;
							a.ChampReport.IsChecked = false;
						}
						if (a.ChampReport.IsFixerSurZone)
						{
							a.incompatibiliteWeb += "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteFixerZone + "\r" + "\n";
							a.ChampReport.IsFixerSurZone = false;
							a.ChampReport.IsChecked = false;
						}
						if (a.ChampReport.IsAlerte2007)
						{
							a.incompatibiliteWeb += "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteAlerteAvancee + "\r" + "\n";
							a.ChampReport.IsAlerte2007 = false;
							a.ChampReport.IsChecked = false;
						}
						if (a.ChampReport.CalculType == mrConstante.TCalculType.cTableur)
						{
							if (a.ChampReport.IsSymbole)
							{
								a.incompatibiliteWeb += "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteSymboleTableur + "\r" + "\n";
							}
							else
							{
								a.incompatibiliteWeb += "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteChampTableur + "\r" + "\n";
							}
							a.ChampReport.CalculType = mrConstante.TCalculType.cInterne;
							a.ChampReport.IsChecked = false;
						}
					}
					// Sub-reports never keep a listing zone, so the zone naming below is skipped
					// for them.
					if (Self.FIsSousReport)
					{
						a.ChampReport.HasZoneListing = false;
					}
					if (a.ChampReport.HasZoneListing)
					{
						// Checked fields take names from FNomZoneListingList in order, and lintC
						// advances only for them. The list needs at least as many entries as there
						// are checked fields with a listing zone. An unchecked field with no name
						// gets one derived from its label in the report language, capped at
						// cTailleNomZoneMax.
						if (a.ChampReport.IsChecked)
						{
							a.ChampReport.NomZoneListing = Self.FNomZoneListingList.get_Strings(lintC);
							lintC++;
						}
						else if (string.IsNullOrEmpty(a.ChampReport.NomZoneListing))
						{
							a.ChampReport.NomZoneListing = mrCommun.Units.mrCommun.Syntaxer(a.ChampReport.GetLibelle(Self.mrLangue), mrConstante.Units.mrConstante.cTailleNomZoneMax);
						}
					}
				}
				catch (Exception e)
				{
					// The failed field is released, and the error text, prefixed with the cell
					// reference when one is set, is stored in FErreurChargement. It is passed to
					// the caller's handler if one is assigned, or shown through ClassMessageErreur
					// otherwise.
					System.Exception Ex = e;
					a.ChampReport.Liberer();
					Self.FErreurChargement = (!string.IsNullOrEmpty(mrFiltre.Units.mrFiltre.CelluleErreur) ? mrResourceString.Units.mrResourceString.rs_Cellule + " : " + mrFiltre.Units.mrFiltre.CelluleErreur + "\r" + "\n" : "") + Ex.Message;
					if (a.aGererErreurChargement != null)
					{
						a.aGererErreurChargement(Self, (!string.IsNullOrEmpty(mrFiltre.Units.mrFiltre.CelluleErreur) ? mrResourceString.Units.mrResourceString.rs_Cellule + " : " + mrFiltre.Units.mrFiltre.CelluleErreur + "\r" + "\n" : "") + Ex.Message);
					}
					else
					{
						ClassMessageErreur(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as TmrReportFactory, (!string.IsNullOrEmpty(mrFiltre.Units.mrFiltre.CelluleErreur) ? mrResourceString.Units.mrResourceString.rs_Cellule + " : " + mrFiltre.Units.mrFiltre.CelluleErreur + "\r" + "\n" : "") + Ex.Message, "", true);
					}
				}
			}
		}

		/// <summary>
		/// Finds the field a symbol refers to by trying three sources in order: another entry in
		/// the list whose Nom equals NomChampSymbole, then one whose NomSQL matches, then the BI
		/// field list by SQL name. In multi-reports it finally tries each sub-report's listing
		/// fields, stopping at the first hit. The formula text is rebuilt whether or not a target
		/// was found.
		/// </summary>
		private static void ResolveSymbolField([System.Runtime.InteropServices.In] TmrReport Self, [System.Runtime.InteropServices.In] ref DrillFlagsState a, mrChampReport.TmrChampReport amrChampSymbole, mrChampReport.TmrChampReportList amrChampReportList)
		{
			if (amrChampSymbole.IsSymbole)
			{
				int lintDernier = amrChampReportList.Count - 1;
				for (int lintIndex = 0; lintIndex <= lintDernier; lintIndex++)
				{
					// The symbol itself is excluded from the search, and null names compare as
					// empty strings. List matches are written to the entry at index a.i, and the
					// label is copied too only when the project language is active.
					if (!Object.Equals(amrChampReportList[lintIndex], amrChampSymbole) && ((amrChampReportList[lintIndex].Nom ?? "") == (amrChampSymbole.NomChampSymbole ?? "")))
					{
						amrChampReportList[a.i].mrChampSymbole = amrChampReportList[lintIndex];
						amrChampReportList[a.i].Nom = amrChampSymbole.Nom;
						if (((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(Self)).IsLangueActif)
						{
							amrChampReportList[a.i].Libelle = amrChampSymbole.Libelle;
						}
						break;
					}
				}
				// Matching by SQL name is tried only if matching by Nom left the symbol's own
				// mrChampSymbole null.
				if (amrChampSymbole.mrChampSymbole == null)
				{
					for (int lintIndex = 0; lintIndex <= lintDernier; lintIndex++)
					{
						if (!Object.Equals(amrChampReportList[lintIndex], amrChampSymbole) && ((amrChampReportList[lintIndex].NomSQL ?? "") == (amrChampSymbole.NomChampSymbole ?? "")))
						{
							amrChampReportList[a.i].mrChampSymbole = amrChampReportList[lintIndex];
							amrChampReportList[a.i].Nom = amrChampSymbole.Nom;
							if (((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(Self)).IsLangueActif)
							{
								amrChampReportList[a.i].Libelle = amrChampSymbole.Libelle;
							}
							break;
						}
					}
				}
				if (amrChampSymbole.mrChampSymbole == null)
				{
					amrChampSymbole.mrChampSymbole = Self.FmrChampBIList.GetByNomSQL(amrChampSymbole.NomChampSymbole, true, false);
					if ((amrChampSymbole.mrChampSymbole == null) && Self.FIsMultiReport)
					{
						int lintDernierSousReport = Self.FmrSousReportList.Count - 1;
						for (int lintIndex = 0; lintIndex <= lintDernierSousReport; lintIndex++)
						{
							// Each sub-report lookup overwrites mrChampSymbole, so after the loop
							// it holds the first hit, or null if no sub-report has the name.
							amrChampSymbole.mrChampSymbole = Self.FmrSousReportList[lintIndex].mrChampListingList.GetByNom(amrChampSymbole.NomChampSymbole);
							if (amrChampSymbole.mrChampSymbole != null)
							{
								break;
							}
						}
					}
					if (amrChampSymbole.mrChampSymbole != null)
					{
						amrChampSymbole.Nom = amrChampSymbole.Nom;
						if (((mrProjet.TmrProjet)Elrevia.Vcl.TComponentHelper.get_Owner(Self)).IsLangueActif)
						{
							amrChampSymbole.Libelle = amrChampSymbole.Libelle;
						}
					}
				}
				amrChampSymbole.GenererTexteFormuleSymbole();
			}
		}

		/// <summary>
		/// Fills a record's slots in a fixed layout: row dimension values first, column dimension
		/// values from offset CountChpLigne, and break fields in the last CountChpRupture slots.
		/// Example: with CountChpTotal 5 and CountChpRupture 2, the break values go into slots 3
		/// and 4.
		/// </summary>
		private static void FillRecordValues([System.Runtime.InteropServices.In] ref FieldCountState a, [System.Runtime.InteropServices.In] TmrReport Self, mrMoteurDimension.TmrEnregistrement aEnregistrement)
		{
			int lintDerniereLigne = Self.FmrMoteurLigne.CountDimensionLigne - 1;
			for (int lintIndex = 0; lintIndex <= lintDerniereLigne; lintIndex++)
			{
				// Each dimension engine is given the record being filled along with the dimension
				// index.
				aEnregistrement[lintIndex] = Self.FmrMoteurLigne.DonnerOccurence(lintIndex, aEnregistrement);
			}
			int lintDerniereColonne = Self.FmrMoteurColonne.CountDimensionColonne - 1;
			for (int lintIndex = 0; lintIndex <= lintDerniereColonne; lintIndex++)
			{
				aEnregistrement[lintIndex + a.CountChpLigne] = Self.FmrMoteurColonne.DonnerOccurence(lintIndex, aEnregistrement);
			}
			int lintDerniereRupture = a.CountChpRupture - 1;
			// With no records yet, every break slot gets the "_Empty_" marker. Otherwise the break
			// values are copied from the first record in the list, so all filled records share
			// those break values.
			if (a.EnregistrementList.Count == 0)
			{
				for (int lintIndex = 0; lintIndex <= lintDerniereRupture; lintIndex++)
				{
					aEnregistrement[(a.CountChpTotal - a.CountChpRupture) + lintIndex] = "_Empty_";
				}
			}
			else
			{
				for (int lintIndex = 0; lintIndex <= lintDerniereRupture; lintIndex++)
				{
					aEnregistrement[(a.CountChpTotal - a.CountChpRupture) + lintIndex] = a.EnregistrementList[0][(a.CountChpTotal - a.CountChpRupture) + lintIndex];
				}
			}
		}
	}
}
