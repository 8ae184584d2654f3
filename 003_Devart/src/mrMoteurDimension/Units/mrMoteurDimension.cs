/*
 * Orders report records (TmrEnregistrement), groups (TmrGroupe) and index entries with static
 * comparers, and computes one indicator value for a record by running a fresh SQL query. The
 * record comparers walk a field list held by the report that Item1.FReport points to, such as the
 * engine's dimension list, the sorted rupture list, the sorted listing list or the virtual links.
 * Each level compares one column, and the next level is tried only on a tie. A result below zero
 * puts Item1 first. CalculatriceAvanceeBD fills a SelectFieldRecordHolder and adds filters taken
 * from the record's values. It then builds the SQL through BuildLoadingSql or BuildJoinedSql,
 * reads the first field of the first row, and frees everything in a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrMoteurDimension.Units
{
	
	/// <summary>
	/// Holds only static members. The Compare* methods return a negative number to place Item1
	/// first, zero for a tie and a positive number to place Item2 first.
	/// </summary>
	public sealed class mrMoteurDimension
	{
		
		/// <summary>
		/// Runs the static constructors of the units this class depends on, in the listed order,
		/// before InitializeModule. RunClassConstructor does nothing for a type whose static
		/// constructor has already run.
		/// </summary>
		static mrMoteurDimension()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.Units.mrChampReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFormatCellule.Units.mrFormatCellule).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFusion.Units.mrFusion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrProjetWeb.Units.mrProjetWeb).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltre.Units.mrFiltre).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltreReport.Units.mrFiltreReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrFiltreUtilisateur.Units.mrFiltreUtilisateur).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrGenerateurSQL.Units.mrGenerateurSQL).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrReport.Units.mrReport).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
			InitializeModule();
		}
		
		/// <summary>
		/// Starts the grouping comparison at level 0. The last argument is true when the report's
		/// current engine mrMoteurEC is not empty, and that flag picks the first-pass mapping of
		/// levels to dimensions in the recursive method.
		/// </summary>
		public static int CompareEnregistrementRegroupement(object Item1, object Item2)
		{
			int result =  CompareEnregistrementRegroupementRecursif((TmrEnregistrement) Item1, (TmrEnregistrement) Item2, 0, !((mrReport.TmrReport) ((TmrEnregistrement) Item1).FReport).mrMoteurEC.GetIsVide());
			return result;
		}
		
		/// <summary>
		/// Maps aNiveau to a dimension index that depends on the engine type and the pass. In the
		/// first pass a line engine uses the line dimensions, and a column engine uses the column
		/// dimensions, which sit after CountDimensionLigne entries; the second pass swaps the two.
		/// Example: CountDimensionLigne=2, CountDimensionColonne=3, mColonne, first pass, aNiveau=1
		/// gives nIndice=3 and nFin=2.
		/// </summary>
		public static int CompareEnregistrementRegroupementRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aNiveau, bool aIsPremiereRecursion)
		{
			int result = 0;
			TmrMoteurDimension moteur = ((mrReport.TmrReport) Item1.FReport).mrMoteurEC;
			int nIndice;
			int nFin;
			mrChampReport.TmrChampReport chpDimension;
			if (aIsPremiereRecursion)
			{
				// First pass: the engine's own axis. nFin is the last level of that axis, counted
				// from 0 within the axis and not as a list index.
				switch (moteur.FType)
				{
					case TMoteurType.mLigne:
						nIndice = aNiveau;
						nFin = moteur.FCountDimensionLigne - 1;
						chpDimension = moteur.FmrChampDimensionList[nIndice];
						break;
					case TMoteurType.mColonne:
						nIndice = aNiveau + moteur.FCountDimensionLigne;
						nFin = moteur.FCountDimensionColonne - 1;
						chpDimension = moteur.FmrChampDimensionList[nIndice];
						break;
					default:
						nIndice = 0;
						nFin = 0;
						chpDimension = null;
						break;
				}
			}
			else
			{
				// Second pass: the other axis. It is reached only after every level of the first
				// pass ties.
				switch (moteur.FType)
				{
					case TMoteurType.mLigne:
						nIndice = aNiveau + moteur.FCountDimensionLigne;
						nFin = moteur.FCountDimensionColonne - 1;
						chpDimension = moteur.FmrChampDimensionList[nIndice];
						break;
					case TMoteurType.mColonne:
						nIndice = aNiveau;
						nFin = moteur.FCountDimensionLigne - 1;
						chpDimension = moteur.FmrChampDimensionList[nIndice];
						break;
					default:
						nIndice = 0;
						nFin = 0;
						chpDimension = null;
						break;
				}
			}
			// The record's column for a dimension has the same index as the dimension in
			// FmrChampDimensionList. An unsorted dimension keeps the query's order of its values
			// (CompareValeur would find all of them equal and break up the groups).
			if (chpDimension.Tri == mrConstante.TTriType.tAucun)
				result = moteur.CompareRangApparition(nIndice, Item1[nIndice], Item2[nIndice]);
			else
				result = chpDimension.CompareValeur(Item1[nIndice], Item2[nIndice]);
			// On a tie, try the next level of the same axis. Once the axis is used up, the first
			// pass restarts at level 0 on the other axis if mrSecondMoteur has content. The second
			// pass never recurses into a third.
			if (result == 0) {
				if (aNiveau < nFin) {
					result = CompareEnregistrementRegroupementRecursif(Item1, Item2, aNiveau + 1, aIsPremiereRecursion);
				} else {
					if (aIsPremiereRecursion && !((mrReport.TmrReport) Item1.FReport).mrSecondMoteur.GetIsVide())
						result = CompareEnregistrementRegroupementRecursif(Item1, Item2, 0, false);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Sorts records by the indicator of the last field in the current engine's dimension list.
		/// That field's IndicateurTri.PlaceDansRequete gives the record column to read.
		/// </summary>
		public static int CompareEnregistrementTriIndicateur(TmrEnregistrement Item1, TmrEnregistrement Item2)
		{
			mrChampReport.TmrChampReport chpIndicateur = ((mrReport.TmrReport) Item1.FReport).mrMoteurEC.FmrChampDimensionList[
				((mrReport.TmrReport) Item1.FReport).mrMoteurEC.FmrChampDimensionList.Count - 1];
			int nIndicateur = chpIndicateur.IndicateurTri.PlaceDansRequete;
			int result;
			// When the podium has an "other" bucket, a record whose indicator column equals
			// LibelleAutre goes after one that does not, whatever the sort direction. Two records
			// that both hold the label fall through to the numeric comparison.
			if (chpIndicateur.IsPodium && chpIndicateur.Podium.IsAutre) {
				if (CompareChaine(Item1[nIndicateur], chpIndicateur.Podium.LibelleAutre) == 0) {
					if (CompareChaine(Item2[nIndicateur], chpIndicateur.Podium.LibelleAutre) != 0) {
						result = 1;
						return result;
					}
				}
				if (CompareChaine(Item2[nIndicateur], chpIndicateur.Podium.LibelleAutre) == 0) {
					if (CompareChaine(Item1[nIndicateur], chpIndicateur.Podium.LibelleAutre) != 0) {
						result = -1;
						return result;
					}
				}
			}
			// Values are always compared as numbers (ftmrNumerique). Descending order swaps the
			// arguments instead of negating the result. Any other Tri gives 0.
			switch (chpIndicateur.Tri)
			{
				case mrConstante.TTriType.tCroissant:
					result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Item1[nIndicateur], Item2[nIndicateur], mrConstante.TChampType.ftmrNumerique);
					break;
				case mrConstante.TTriType.tDecroissant:
					result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Item2[nIndicateur], Item1[nIndicateur], mrConstante.TChampType.ftmrNumerique);
					break;
				default:
					result = 0;
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Group version of the indicator sort, using the dimension field at the group's own level.
		/// The podium "other" test reads the group's occurrence value. The sort itself reads row 6
		/// of FmrSousTotalArray at the indicator's column and uses the indicator's return type.
		/// </summary>
		public static int CompareGroupeTriIndicateur(object Item1, object Item2)
		{
			mrChampReport.TmrChampReport chpIndicateur;
			TmrGroupe grpItem1 = (TmrGroupe) Item1;
			int nIndicateur;
			TmrGroupe grpItem2 = (TmrGroupe) Item2;
			int result;
			chpIndicateur = grpItem1.GetChampDimension(grpItem1.FNiveau);
			nIndicateur = chpIndicateur.IndicateurTri.PlaceDansRequete;
			if (chpIndicateur.IsPodium && chpIndicateur.Podium.IsAutre) {
				if (CompareChaine(grpItem1.FOccurence, chpIndicateur.Podium.LibelleAutre) == 0) {
					if (CompareChaine(grpItem2.FOccurence, chpIndicateur.Podium.LibelleAutre) != 0) {
						result = 1;
						return result;
					}
				}
				if (CompareChaine(grpItem2.FOccurence, chpIndicateur.Podium.LibelleAutre) == 0) {
					if (CompareChaine(grpItem1.FOccurence, chpIndicateur.Podium.LibelleAutre) != 0) {
						result = -1;
						return result;
					}
				}
			}
			// Ascending compares group 1 to group 2. Descending swaps them. Any other Tri leaves
			// the groups tied.
			if (chpIndicateur.Tri == mrConstante.TTriType.tCroissant) {
				result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, grpItem1.FmrSousTotalArray[6][nIndicateur], grpItem2.FmrSousTotalArray[6][nIndicateur], chpIndicateur.IndicateurTri.TypeChampRetour);
			} else {
				if (chpIndicateur.Tri == mrConstante.TTriType.tDecroissant) {
					result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, grpItem2.FmrSousTotalArray[6][nIndicateur], grpItem1.FmrSousTotalArray[6][nIndicateur], chpIndicateur.IndicateurTri.TypeChampRetour);
				} else {
					result = 0;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Compares groups by occurrence text and walks up through the parents until the level
		/// equals FCountDimensionLigne. The parents' occurrences are compared first, so at level
		/// CountDimensionLigne+1 the parent decides and the group's own occurrence only breaks a
		/// tie. Both groups are assumed to sit at the same level.
		/// </summary>
		public static int CompareGroupeTriSimpleCroissant(object Item1, object Item2)
		{
			TmrGroupe grpItem1 = (TmrGroupe) Item1;
			TmrGroupe grpItem2 = (TmrGroupe) Item2;
			int result;
			if (grpItem1.FMoteur.FCountDimensionLigne == grpItem1.FNiveau) {
				result = Elrevia.Vcl.Units.SysUtils.CompareText(grpItem1.FOccurence, grpItem2.FOccurence);
			} else {
				result = CompareGroupeTriSimpleCroissant(grpItem1.FmrGroupeParent, grpItem2.FmrGroupeParent);
				if (result == 0) {
					result = Elrevia.Vcl.Units.SysUtils.CompareText(grpItem1.FOccurence, grpItem2.FOccurence);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Starts the rupture comparison at the first field of the sorted rupture list.
		/// </summary>
		public static int CompareEnregistrementRupture(object Item1, object Item2)
		{
			int result =  CompareEnregistrementRuptureRecursif((TmrEnregistrement) Item1, (TmrEnregistrement) Item2, 0);
			return result;
		}
		
		/// <summary>
		/// Rupture fields take the record columns that follow the CountChampHorsRupture other
		/// fields. Example: 4 such fields and aIndex=1 read column 5. A field with Tri tAucun is
		/// not compared and the next field is tried. Reaching the last field without a difference
		/// gives 0.
		/// </summary>
		public static int CompareEnregistrementRuptureRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex)
		{
			mrReport.TmrReport report =  (mrReport.TmrReport) Item1.FReport;
			mrChampReport.TmrChampReport chpRupture;
			int nIndexChampHorsRupture =  report.CountChampHorsRupture;
			chpRupture = report.mrChampRuptureTrieeList[aIndex];
			int nChampRuptureCount =  report.mrChampRuptureTrieeList.Count;
			int result;
			if (chpRupture.Tri == mrConstante.TTriType.tAucun) {
				if (aIndex < nChampRuptureCount - 1) {
					result = CompareEnregistrementRuptureRecursif(Item1, Item2, aIndex + 1);
				} else {
					result = 0;
				}
			} else {
				// CompareValeur handles the field's own type and direction. Its result is returned
				// as is unless it is 0 and more rupture fields remain.
				result = chpRupture.CompareValeur(Item1[nIndexChampHorsRupture + aIndex], Item2[nIndexChampHorsRupture + aIndex]);
				if (result == 0 && aIndex < nChampRuptureCount - 1) {
					result = CompareEnregistrementRuptureRecursif(Item1, Item2, aIndex + 1);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Starts at select position 0 with the select list of the record's own list.
		/// </summary>
		public static int CompareEnregistrementFusionMultiRequete(object Item1, object Item2)
		{
			int result =  CompareEnregistrementFusionMultiRequeteRecursif((TmrEnregistrement) Item1, (TmrEnregistrement) Item2, 0, ((TmrEnregistrement) Item1).mrEnregistrementList.mrChampSelectList);
			return result;
		}
		
		/// <summary>
		/// Rotates the select positions by the rupture count. Example: 5 selected fields and 2
		/// rupture fields map aIndex 0,1,2,3,4 to columns 3,4,0,1,2, so the last two columns are
		/// compared first.
		/// </summary>
		public static int CompareEnregistrementFusionMultiRequeteRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex, mrChampReport.TmrChampReportList aChpSelectList)
		{
			int i =  aIndex - ((mrReport.TmrReport) Item1.FReport).mrChampRuptureTrieeList.Count;
			if (i<0) i += aChpSelectList.Count;
			double dblRes;
			int result;
			// A field whose IsNeededMR() is false is skipped. The recursion ends with 0 after
			// select position Count-1.
			if (!aChpSelectList[i].IsNeededMR()) {
				if (aIndex == aChpSelectList.Count - 1) {
					result = 0;
				} else {
					result = CompareEnregistrementFusionMultiRequeteRecursif(Item1, Item2, aIndex + 1, aChpSelectList);
				}
			} else {
				// The values are compared as Item2 against Item1, so a positive dblRes means
				// Item2's value is greater. The type comes from the record list's select list at
				// the same column.
				dblRes = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Item2[i], Item1[i], Item1.mrEnregistrementList.mrChampSelectList[i].TypeChampRetour);
				if (dblRes > 0) {
					// IfThen picks -1 unless the field sorts descending: with ascending order the
					// smaller value, here Item1, goes first.
					result = Elrevia.Vcl.Units.Math.IfThen(!(aChpSelectList[i].Tri == mrConstante.TTriType.tDecroissant), -1, 1);
				} else {
					if (dblRes < 0) {
						result = Elrevia.Vcl.Units.Math.IfThen(!(aChpSelectList[i].Tri == mrConstante.TTriType.tDecroissant), 1, -1);
					} else {
						if (aIndex == aChpSelectList.Count - 1) {
							result = 0;
						} else {
							result = CompareEnregistrementFusionMultiRequeteRecursif(Item1, Item2, aIndex + 1, aChpSelectList);
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Merges records of homogeneous reports along the report's virtual links, one link at a
		/// time. The first link whose values differ decides the order, and no difference on any
		/// link, including an empty link list, gives 0.
		/// </summary>
		public static int CompareEnregistrementFusionMultiReportHomogene(object Item1, object Item2)
		{
			int i, j;
			mrJointure.TmrLienVirtuelList mrLienVirtuelList;
			mrReport.TmrReport report;
			int result;
			int k;
			double dblRes;
			string aValAvantJointure, aValApresJointure;
			TmrEnregistrement enregistrement1 = (TmrEnregistrement) Item1;
			TmrEnregistrement enregistrement2 = (TmrEnregistrement) Item2;
			result = 0;
			report = (mrReport.TmrReport) enregistrement1.FReport;
			mrLienVirtuelList = report.mrLienVirtuelList;
			{
				// Loops j from 0 to Count-1. y is raised by one so the do-while stops after the
				// last link, and a negative y skips the loop entirely.
				int v = 0;
				int y = mrLienVirtuelList.Count - 1;
				j = v;
				if (y >= j)
				{
					y += 1;
					do
					{
						// Looks for either end of the link among the columns of each report. If
						// either lookup fails the link counts as a tie. Both records are then read
						// at column i only, since the layouts are the same.
						i = report.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[j].mrChamp1);
						if (i == - 1) {
							i = report.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[j].mrChamp2);
						}
						k = report.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[j].mrChamp1);
						if (k == - 1) {
							k = report.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[j].mrChamp2);
						}
						if (i == - 1 || k == - 1) {
							dblRes = 0;
						} else {
							// When both values are "" or cEmpty the raw values are compared.
							// Otherwise cEmpty is replaced by "" on each side, so a marked empty
							// value sorts like an empty string.
							if ((CompareChaine(enregistrement1[i], "") == 0 || CompareChaine(enregistrement1[i], mrConstante.Units.mrConstante.cEmpty) == 0) && (CompareChaine(enregistrement2[i], "") == 0 || CompareChaine(enregistrement2[i], mrConstante.Units.mrConstante.cEmpty) == 0)) {
								dblRes = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, enregistrement2[i], enregistrement1[i], ((mrChampReport.TmrChampReport) mrLienVirtuelList[j].mrChamp1).TypeChampRetour);
							} else {
								aValAvantJointure = enregistrement1[i];
								if (CompareChaine(aValAvantJointure, mrConstante.Units.mrConstante.cEmpty) == 0) {
									aValAvantJointure = "";
								}
								aValApresJointure = enregistrement2[i];
								if (CompareChaine(aValApresJointure, mrConstante.Units.mrConstante.cEmpty) == 0) {
									aValApresJointure = "";
								}
								dblRes = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, aValApresJointure, aValAvantJointure, ((mrChampReport.TmrChampReport) mrLienVirtuelList[j].mrChamp1).TypeChampRetour);
							}
						}
						// The first non-zero link sets the result, with a direction taken from
						// mrChamp1.Tri using the same rule as the listing sort, and ends the loop.
						if (dblRes != 0) {
							if (dblRes > 0) {
								result = Elrevia.Vcl.Units.Math.IfThen(!(((mrChampReport.TmrChampReport) mrLienVirtuelList[j].mrChamp1).Tri == mrConstante.TTriType.tDecroissant), -1, 1);
								break;
							} else {
								if (dblRes < 0) {
									result = Elrevia.Vcl.Units.Math.IfThen(!(((mrChampReport.TmrChampReport) mrLienVirtuelList[j].mrChamp1).Tri == mrConstante.TTriType.tDecroissant), 1, -1);
								}
								break;
							}
						}
						++j;
					}
					while(j != y);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Same link walk as the homogeneous merge, but each record is read in its own layout:
		/// Item1 at column i of mrMultiReport_ChpList1 and Item2 at column j of
		/// mrMultiReport_ChpList2.
		/// </summary>
		public static int CompareEnregistrementFusionMultiReportHeterogene(TmrEnregistrement Item1, TmrEnregistrement Item2)
		{
			int i, j, k;
			mrJointure.TmrLienVirtuelList mrLienVirtuelList;
			int result = 0;
			double fPositionRecherchee;
			string aValAvantJointure, aValApresJointure;
			mrReport.TmrReport report =  (mrReport.TmrReport) Item1.FReport;
			mrLienVirtuelList = report.mrLienVirtuelList;
			{
				int v = 0;
				int y = mrLienVirtuelList.Count - 1;
				k = v;
				if (y >= k)
				{
					y += 1;
					do
					{
						i = report.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[k].mrChamp1);
						if (i == - 1) {
							i = report.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[k].mrChamp2);
						}
						j = report.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[k].mrChamp1);
						if (j == - 1) {
							j = report.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[k].mrChamp2);
						}
						if (i == - 1 || j == - 1) {
							fPositionRecherchee = 0;
						} else {
							// Both sides empty or cEmpty: raw values are compared. Otherwise
							// cEmpty becomes "" before the comparison.
							if ((CompareChaine(Item1[i], "") == 0 || CompareChaine(Item1[i], mrConstante.Units.mrConstante.cEmpty) == 0) && (CompareChaine(Item2[j], "") == 0 || CompareChaine(Item2[j], mrConstante.Units.mrConstante.cEmpty) == 0)) {
								fPositionRecherchee = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Item2[j], Item1[i], ((mrChampReport.TmrChampReport) mrLienVirtuelList[k].mrChamp1).TypeChampRetour);
							} else {
								aValAvantJointure = Item1[i];
								if (CompareChaine(aValAvantJointure, mrConstante.Units.mrConstante.cEmpty) == 0) {
									aValAvantJointure = "";
								}
								aValApresJointure = Item2[j];
								if (CompareChaine(aValApresJointure, mrConstante.Units.mrConstante.cEmpty) == 0) {
									aValApresJointure = "";
								}
								fPositionRecherchee = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, aValApresJointure, aValAvantJointure, ((mrChampReport.TmrChampReport) mrLienVirtuelList[k].mrChamp1).TypeChampRetour);
							}
						}
						if (fPositionRecherchee != 0) {
							if (fPositionRecherchee > 0) {
								result = Elrevia.Vcl.Units.Math.IfThen(!(((mrChampReport.TmrChampReport) mrLienVirtuelList[k].mrChamp1).Tri == mrConstante.TTriType.tDecroissant), -1, 1);
								break;
							} else {
								if (fPositionRecherchee < 0) {
									result = Elrevia.Vcl.Units.Math.IfThen(!(((mrChampReport.TmrChampReport) mrLienVirtuelList[k].mrChamp1).Tri == mrConstante.TTriType.tDecroissant), 1, -1);
								}
								break;
							}
						}
						++k;
					}
					while(k != y);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Orders groups by their first records with the heterogeneous merge. If either group has
		/// no record, a test message is shown and Item1 goes first when it is the empty one
		/// (including when both are empty), otherwise second.
		/// </summary>
		public static int CompareGroupeFusionMultiReport(TmrGroupe Item1, TmrGroupe Item2)
		{
			int result;
			if (Item1.mrEnregistrementList.Count > 0 && Item2.mrEnregistrementList.Count > 0) {
				result = CompareEnregistrementFusionMultiReportHeterogene(Item1.mrEnregistrementList[0], Item2.mrEnregistrementList[0]);
			} else {
				mrCommun.Units.mrCommun.mrShowMessageTest("J'ai un groupe vide !");
				if (Item1.mrEnregistrementList.Count == 0) {
					result = -1;
				} else {
					result = 1;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Compares records column by column in select-list order, looking only at fields whose
		/// Agregation is aAucune and using each field's TypeChamp. Aggregated columns are ignored,
		/// so records equal on every non-aggregated column return 0.
		/// </summary>
		public static int CompareEnregistrementReagregation(object Item1, object Item2)
		{
			int i;
			mrChampReport.TmrChampReportList chpList;
			int result;
			TmrEnregistrement enregistrement1 = (TmrEnregistrement) Item1;
			TmrEnregistrement enregistrement2 = (TmrEnregistrement) Item2;
			chpList = enregistrement1.mrEnregistrementList.mrChampSelectList;
			result = 0;
			{
				int v = 0;
				int y = chpList.Count - 1;
				i = v;
				if (y >= i)
				{
					y += 1;
					// Stops at the first non-aggregated column that differs. An empty select list
					// leaves result at 0.
					do
					{
						if (chpList[i].Agregation == mrConstante.TAgregationType.aAucune)
						{
							result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, enregistrement1[i], enregistrement2[i], chpList[i].TypeChamp);
							if (result != 0) {
								break;
							}
						}
						++i;
					}
					while(i != y);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Starts the listing comparison at the first field of the report's sorted listing list.
		/// </summary>
		public static int CompareEnregistrementListing(object Item1, object Item2)
		{
			int result = CompareEnregistrementListingRecursif((TmrEnregistrement) Item1, (TmrEnregistrement) Item2, 0);
			return result;
		}
		
		/// <summary>
		/// Walks mrChampTrieeListingList and reads each field's column at PlaceDansRequete. Fields
		/// with Tri tAucun are skipped. The direction rule matches the multi-query merge: a
		/// positive reversed comparison gives -1 when ascending and 1 when descending.
		/// </summary>
		public static int CompareEnregistrementListingRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex)
		{
			mrChampReport.TmrChampReport chpTrie = ((mrReport.TmrReport) Item1.FReport).mrChampTrieeListingList[aIndex];
			int nChampTrieListingListCount = ((mrReport.TmrReport) Item1.FReport).mrChampTrieeListingList.Count;
			double dblRes;
			int result;
			if (chpTrie.Tri == mrConstante.TTriType.tAucun) {
				if (aIndex == nChampTrieListingListCount - 1) {
					result = 0;
				} else {
					result = CompareEnregistrementListingRecursif(Item1, Item2, aIndex + 1);
				}
			} else {
				dblRes = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Item2[chpTrie.PlaceDansRequete], Item1[chpTrie.PlaceDansRequete], chpTrie.TypeChampRetour);
				if (dblRes > 0) {
					result = Elrevia.Vcl.Units.Math.IfThen(!(chpTrie.Tri == mrConstante.TTriType.tDecroissant), -1, 1);
				} else {
					if (dblRes < 0) {
						result = Elrevia.Vcl.Units.Math.IfThen(!(chpTrie.Tri == mrConstante.TTriType.tDecroissant), 1, -1);
					} else {
						// A tie on the last listed field is a full tie; otherwise the next field
						// decides.
						if (aIndex == nChampTrieListingListCount - 1) {
							result = 0;
						} else {
							result = CompareEnregistrementListingRecursif(Item1, Item2, aIndex + 1);
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Orders records by their FPlaceLigne position. Example: 7 and 3 give 4, so the second
		/// record goes first.
		/// </summary>
		public static int CompareEnregistrementPlaceLigne(object Item1, object Item2)
		{
			int result =  ((TmrEnregistrement) Item1).FPlaceLigne - ((TmrEnregistrement) Item2).FPlaceLigne;
			return result;
		}
		
		/// <summary>
		/// Same as CompareEnregistrementPlaceLigne, but on the FPlaceColonne position.
		/// </summary>
		public static int CompareEnregistrementPlaceColonne(object Item1, object Item2)
		{
			int result =  ((TmrEnregistrement) Item1).FPlaceColonne - ((TmrEnregistrement) Item2).FPlaceColonne;
			return result;
		}
		
		/// <summary>
		/// Orders groups by the FPlaceLigne of their first record. The same instance gives 0. A
		/// group with no records goes after one that has records, and two different empty groups
		/// give 1.
		/// </summary>
		public static int CompareGroupePlaceLigneMin(TmrGroupe Item1, TmrGroupe Item2)
		{
			int result;
			if (object.ReferenceEquals(Item1, Item2)) {
				result = 0;
			} else {
				if (Item1.FmrEnregistrementList.Count == 0) {
					result = 1;
				} else {
					if (Item2.FmrEnregistrementList.Count == 0) {
						result = -1;
					} else {
						result = Item1.FmrEnregistrementList[0].FPlaceLigne - Item2.FmrEnregistrementList[0].FPlaceLigne;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Column counterpart of CompareGroupePlaceLigneMin, with the same rules for the same
		/// instance and for empty groups.
		/// </summary>
		public static int CompareGroupePlaceColonneMin(TmrGroupe Item1, TmrGroupe Item2)
		{
			int result;
			if (object.ReferenceEquals(Item1, Item2)) {
				result = 0;
			} else {
				if (Item1.FmrEnregistrementList.Count == 0) {
					result = 1;
				} else {
					if (Item2.FmrEnregistrementList.Count == 0) {
						result = -1;
					} else {
						result = Item1.FmrEnregistrementList[0].FPlaceColonne - Item2.FmrEnregistrementList[0].FPlaceColonne;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Line position first. Column position breaks a tie.
		/// </summary>
		public static int CompareGroupePlaceLigneColonneMin(object Item1, object Item2)
		{
			int result =  CompareGroupePlaceLigneMin((TmrGroupe) Item1, (TmrGroupe) Item2);
			if (result == 0) {
				result = CompareGroupePlaceColonneMin((TmrGroupe) Item1, (TmrGroupe) Item2);
			}
			return result;
		}
		
		/// <summary>
		/// Orders index entries by Index. On a tie between different indicators, an entry with no
		/// indicator goes last and the rest are ordered by PlaceDansRequete. Two entries with the
		/// same indicator, or both null, give 0.
		/// </summary>
		public static int CompareIndex(object Item1, object Item2)
		{
			int result =  ((TmrIndex) Item1).Index - ((TmrIndex) Item2).Index;
			if (result == 0 && !object.ReferenceEquals(((TmrIndex) Item1).mrIndicateur, ((TmrIndex) Item2).mrIndicateur)) {
				if (((TmrIndex) Item1).mrIndicateur == null) {
					result = 1;
				} else {
					if (((TmrIndex) Item2).mrIndicateur == null) {
						result = -1;
					} else {
						result = ((TmrIndex) Item1).mrIndicateur.PlaceDansRequete - ((TmrIndex) Item2).mrIndicateur.PlaceDansRequete;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Orders groups by the difference of their Tag values.
		/// </summary>
		public static int CompareGroupeTag(object Item1, object Item2)
		{
			int result =  ((TmrGroupe) Item1).Tag - ((TmrGroupe) Item2).Tag;
			return result;
		}
		
		/// <summary>
		/// Orders groups by the podium indicator's value in row 6 of FmrSousTotalArray, at that
		/// indicator's column. For sBas the sign is flipped, which turns the order around.
		/// </summary>
		public static int CompareGroupeTriPodium(object Item1, object Item2)
		{
			TmrGroupe Groupe_1 = (TmrGroupe) Item1;
			int dblResultat;
			TmrGroupe Groupe_2 = (TmrGroupe) Item2;
			mrChampReport.TPodium podiumTri = ((mrReport.TmrReport) Groupe_1.FmrReport).PodiumTri;
			dblResultat = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.ChampReportClass.Instance, Groupe_1.FmrSousTotalArray[6][podiumTri.Indicateur.PlaceDansRequete], Groupe_2.FmrSousTotalArray[6][podiumTri.Indicateur.PlaceDansRequete], podiumTri.Indicateur.TypeChampRetour);
			if (podiumTri.Sens == mrConstante.TSensType.sBas) {
				dblResultat = -dblResultat;
			}
			return dblResultat;
		}
		
		/// <summary>
		/// Compares the occurrence values with the dimension field at group 1's level, so that
		/// field's type and sort rule apply.
		/// </summary>
		public static int CompareGroupeOccurence(object Item1, object Item2)
		{
			TmrGroupe grpItem1 = (TmrGroupe) Item1;
			TmrGroupe grpItem2 = (TmrGroupe) Item2;
			int result =  grpItem1.GetChampDimension(grpItem1.FNiveau).CompareValeur(grpItem1.FOccurence, grpItem2.FOccurence);
			return result;
		}

		/// <summary>
		/// Adds one filter to ReportFiltre's WHERE group for each selected field of the record that
		/// is not an indicator and not aChampIndic, and whose value in the record is not cAll. The
		/// indicator is then queried only for the record's own coordinates.
		/// </summary>
		internal static void AddReportFilters([In] ref SelectFieldRecordHolder aContexte)
		{
			int i;
			int nCount = aContexte.ChpSelectList.Count;
			for (i = 0; i < nCount; i++)
			{
				if (aContexte.ChpSelectList[i].Fonction != mrConstante.TFonctionType.fIndicateur && !object.ReferenceEquals(aContexte.ChpSelectList[i], aContexte.aChampIndic)
					&& CompareChaine(aContexte.aEnregistrement[aContexte.ChpSelectList[i].PlaceDansRequete], mrConstante.Units.mrConstante.cAll) != 0)
				{
					// The filter is created with ReportFiltre as its argument, added to the WHERE
					// list and given that group as its parent. Valeur1 is cleared so it holds
					// exactly the single value added below.
					mrFiltre.TmrFiltre filtre = new mrFiltreReport.TmrFiltreReport(aContexte.ReportFiltre);
					aContexte.ReportFiltre.mrFiltreWhere.mrFiltreList.Add(filtre);
					filtre.mrGroupeParent = aContexte.ReportFiltre.mrFiltreWhere;
					filtre.mrChamp = aContexte.ChpSelectList[i];
					filtre.Valeur1.Clear();
					// An empty record value is stored as cEmpty rather than "".
					if (CompareChaine(aContexte.aEnregistrement[aContexte.ChpSelectList[i].PlaceDansRequete], "") != 0)
					{
						filtre.Valeur1.Add(aContexte.aEnregistrement[aContexte.ChpSelectList[i].PlaceDansRequete]);
					}
					else
					{
						filtre.Valeur1.Add(mrConstante.Units.mrConstante.cEmpty);
					}
				}
			}
		}

		/// <summary>
		/// Builds "SELECT &lt;indicator formula&gt; [AS alias] FROM &lt;model table&gt;" followed
		/// by a WHERE clause. That clause joins the report's filters, the project user's filters
		/// and the temporary filters added by AddReportFilters. The alias follows the project's
		/// mrConnDW setting.
		/// </summary>
		internal static string BuildLoadingSql([In] ref SelectFieldRecordHolder aContexte)
		{
			string result;
			result = "SELECT " + aContexte.aChampIndic.FormuleSQL(true, false, 1, null, 0);
			if (aContexte.aProjet.mrConnDW.IsAliasChamp)
				result = result + " AS " + aContexte.aChampIndic.AliasSQL;
			result = result + " " + "\r" + "\n" + "FROM " + aContexte.Report.mrModele.NomTableSQL(true);
			result = result + " " + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, null, aContexte.Report.mrFiltreWhere, aContexte.aProjet.mrUtilisateur.mrFiltreWhere, aContexte.ReportFiltre.mrFiltreWhere);
			return result;
		}

		/// <summary>
		/// Builds the indicator query through the model's tables and joins. It gathers every source
		/// field the query needs, has the joins worked out, then generates the FROM and WHERE
		/// parts. All lists it creates are freed before it returns.
		/// </summary>
		internal static string BuildJoinedSql([In] ref SelectFieldRecordHolder aContexte)
		{
			int i;
			mrChamp.TmrChampList chpList;
			mrChamp.TmrChampList chpListSource = new mrChamp.TmrChampList();
			mrTable.TmrTableList tableList;
			// A multi-query model uses only the query found for the indicator; otherwise every
			// table of the model is eligible.
			if (!aContexte.Report.mrModele.IsMultiRequete)
			{
				tableList = aContexte.Report.mrModele.mrTableList;
			}
			else
			{
				tableList = aContexte.Report.RetrouverRequete(aContexte.aChampIndic);
			}
			
			// Source fields of the selected fields, which are also the fields AddReportFilters put
			// filters on.
			for (i = 0; i < aContexte.ChpSelectList.Count; i ++)
			{
				aContexte.ChpSelectList[i].RemplirChampSourceUtilise(chpListSource, true, true);
			}
			
			chpList = new mrChamp.TmrChampList();
			aContexte.Report.mrFiltreWhere.GetChampSourceUtiliseList(null, chpList);
			
			// Adds fields from the report's filters, but only those whose owning table is in
			// tableList, and only once each. The model filters and the user filters below follow
			// the same rule.
			for (i = 0; i < chpList.Count; i++)
			{
				if (tableList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(chpList[i])) != - 1)
				{
					if (chpListSource.IndexOf(chpList[i]) == - 1)
					{
						chpListSource.Add(chpList[i]);
					}
				}
			}
			
			// A fresh list is created for each filter source, since each GetChampSourceUtiliseList
			// call fills the list passed to it.
			chpList.Free();
			chpList = new mrChamp.TmrChampList();
			aContexte.Report.mrModele.mrFiltreWhere.GetChampSourceUtiliseList(null, chpList);
			
			for (i = 0; i < chpList.Count; i++)
			{
				if (tableList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(chpList[i])) != - 1)
				{
					if (chpListSource.IndexOf(chpList[i]) == - 1)
					{
						chpListSource.Add(chpList[i]);
					}
				}
			}
			
			chpList.Free();
			chpList = new mrChamp.TmrChampList();
			((mrProjet.TmrProjet) Elrevia.Vcl.TComponentHelper.get_Owner(aContexte.Report)).mrUtilisateur.mrFiltreWhere.GetChampSourceUtiliseList(null, chpList);
			
			for (i = 0; i < chpList.Count; i++)
			{
				if (tableList.IndexOf(Elrevia.Vcl.TComponentHelper.get_Owner(chpList[i])) != - 1)
				{
					if (chpListSource.IndexOf(chpList[i]) == - 1)
					{
						chpListSource.Add(chpList[i]);
					}
				}
			}
			
			chpList.Free();
			mrJointure.TmrJointureList jointureList = new mrJointure.TmrJointureList();
			mrTable.TmrTableList tableListUsed = new mrTable.TmrTableList();
			// Works out the joins needed to reach chpListSource from tableList. It fills
			// jointureList and tableListUsed, which the FROM and WHERE generators then use.
			mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Elrevia.Delphi.Units.System.GetMetaFromObject(aContexte.Report) as mrReport.TmrReport.TmrReportFactory, aContexte.Report.mrModele, tableList, chpListSource, jointureList, tableListUsed);
			
			mrConnexion.TmrConnexion connexionModele = (mrConnexion.TmrConnexion) Elrevia.Vcl.TComponentHelper.get_Owner(aContexte.Report.mrModele);
			string result = "SELECT " + aContexte.aChampIndic.FormuleSQL(true, false, 1, null, 0);
			// Unlike the loading path, the alias setting here comes from the connection that owns
			// the model.
			if (connexionModele.IsAliasChamp)
			{
				result = result + " AS " + aContexte.aChampIndic.AliasSQL;
			}
			result = result + " " + "\r" + "\n";
			result = result + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, true, connexionModele, chpListSource, jointureList) + " " + "\r" + "\n";
			// The WHERE clause combines the join conditions with the model, report, user and
			// temporary record filters.
			result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, tableListUsed, true, jointureList, aContexte.Report.mrModele.mrFiltreWhere, aContexte.Report.mrFiltreWhere, aContexte.aProjet.mrUtilisateur.mrFiltreWhere, aContexte.ReportFiltre.mrFiltreWhere);
			
			tableListUsed.Free();
			chpListSource.Free();
			jointureList.Free();
			return result;
		}

		/// <summary>
		/// Returns the indicator's value for the record's coordinates as text, or "" when the query
		/// fails. Errors raised before the query runs, such as while opening the connection, still
		/// propagate once the finally block has run.
		/// </summary>
		public static string CalculatriceAvanceeBD(mrProjet.TmrProjet aProjet, TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReport aChampIndic)
		{
			SelectFieldRecordHolder contexte = default(SelectFieldRecordHolder);
			contexte.aChampIndic = aChampIndic;
			contexte.aEnregistrement = aEnregistrement;
			contexte.aProjet = aProjet;
			contexte.Report = (mrReport.TmrReport) Elrevia.Vcl.TComponentHelper.get_Owner(contexte.aChampIndic);
			contexte.ChpSelectList = new mrChampReport.TmrChampReportList();
			contexte.Report.RemplirChampSelectList(contexte.ChpSelectList);
			// The user's current model points to the report's model for the whole call and is set
			// back to null in the finally block.
			contexte.aProjet.mrUtilisateur.mrModeleEC = contexte.Report.mrModele;
			int i;
			// Removes every other indicator from the select list. The loop runs backward so each
			// Delete leaves the positions not yet visited unchanged.
			for (i = contexte.ChpSelectList.Count - 1; i >= 0; -- i)
			{
				if (contexte.ChpSelectList[i].Fonction == mrConstante.TFonctionType.fIndicateur && !object.ReferenceEquals(contexte.ChpSelectList[i], contexte.aChampIndic))
				{
					contexte.ChpSelectList.Delete(i);
				}
			}
			
			// A temporary report with the same diffusion folder and model, used only to hold the
			// filters from AddReportFilters. It is released in the finally block.
			contexte.ReportFiltre = new mrReport.TmrReport(contexte.aProjet);
			contexte.ReportFiltre.mrDossierDiffuse = contexte.Report.mrDossierDiffuse;
			contexte.ReportFiltre.mrModele = contexte.Report.mrModele;
			
			AddReportFilters(ref contexte);
			Elrevia.Vcl.TDataSet DataSet = null;
			mrConnexion.TmrConnexion Connexion = null;
			mrConnection.TmrQuery Query = null;
			string Result;
			bool IsConnected = false;
			try
			{
				Connexion = contexte.Report.GetConnexion();
				Query = Connexion.mrConnectionSource.CreerQuery();
				IsConnected = Connexion.mrConnectionSource.IsConnected();
				// Opens the connection only if it was closed. IsConnected remembers this so the
				// finally block closes only a connection opened here.
				if (!IsConnected)
				{
					Connexion.mrConnectionSource.Open();
				}
				string SQLStr;
				int LastPlaceDansRequete =  contexte.aChampIndic.PlaceDansRequete;
				// The indicator's PlaceDansRequete is 0 while the SQL text is built and is
				// restored right after.
				contexte.aChampIndic.PlaceDansRequete = 0;
				if (contexte.Report.mrModele.IsChargement)
				{
					SQLStr =  BuildLoadingSql(ref contexte);
				}
				else
				{
					SQLStr =  BuildJoinedSql(ref contexte);
				}
				contexte.aChampIndic.PlaceDansRequete = LastPlaceDansRequete;
				try
				{
					// Only the first field of the first row is read. Any error in running the
					// query is shown as a test message and gives "".
					Query.SetSQL(SQLStr);
					DataSet = Query.DataSet();
					DataSet.Open();
					DataSet.First();
					Result = DataSet.Fields[0].AsString;
				}
				catch (Exception e)
				{
					mrCommun.Units.mrCommun.mrShowMessageTest(e.Message);
					Result = "";
				}
			}
			finally
			{
				// Cleanup runs in the finally block whether the query succeeded or not. The
				// dataset, query and connection are checked for null because an earlier step may
				// have failed before creating them.
				contexte.aProjet.mrUtilisateur.mrModeleEC = null;
				contexte.ReportFiltre.Liberer();
				contexte.ChpSelectList.Free();
				if (DataSet != null)
				{
					DataSet.Close();
				}
				if (Query != null)
				{
					Query.Free();
				}
				if (Connexion != null)
				{
					if (!IsConnected)
					{
						// A connection this method opened is closed only when
						// IsDoitFermerConnexion agrees.
						if (Connexion.IsDoitFermerConnexion())
						{
							Connexion.FermerConnexion();
						}
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Called last by the static constructor, after all dependent units are initialized. Its
		/// body is empty.
		/// </summary>
		public static void InitializeModule()
		{
		}

		/// <summary>
		/// Ordinal comparison in which null counts as an empty string. Example: CompareChaine(null,
		/// "") returns 0.
		/// </summary>
		private static int CompareChaine(string aChaine1, string aChaine2)
		{
			return string.CompareOrdinal(aChaine1 ?? string.Empty, aChaine2 ?? string.Empty);
		}
		
	}
	
}
