using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrChampReport;
using mrConstante;
using mrMoteurDimension;

namespace mrReport
{
	/// <summary>
	/// The run of a report: the records read from the database (GenererEnregistrementList), the
	/// cross table built from them by the two dimension engines (CreerTableauCroise), and the
	/// preparations CreerReport and the loading make before that.
	/// </summary>
	[TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Reads the report's records. Each record holds one value per field of
		/// RemplirChampSelectList (row, column and indicator fields, or listing, cell or condition
		/// fields, then the sorted break fields), in that order. The query aggregates the
		/// indicators of table, chart, gauge and cell reports by their other fields; listings read
		/// the rows as they are. aIsTrier adds the ORDER BY of the listing's sort fields, of the
		/// breaks and of the condition lists. aChpFixeSansAjoutListFinal is the fixed-value field
		/// list of the final report a sub-report reads for; its values restrict the records too.
		/// A report to be shown empty (IsVider) reads nothing. A failed or cancelled open sets
		/// IsAnnuled and returns what was read.
		/// </summary>
		public TmrEnregistrementList GenererEnregistrementList(bool aIsTrier, TmrChampReportList aChpFixeSansAjoutListFinal)
		{
			RuptureFieldState state = default(RuptureFieldState);
			TmrEnregistrementList result;
			int i;

			ClassSetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReportFactory, false);
			state.aChpFixeSansAjoutListFinal = aChpFixeSansAjoutListFinal;
			state.ChpSelectList = new TmrChampReportList();
			state.ChpFixeSansAjoutList = new TmrChampReportList();
			try
			{
				RemplirChampSelectList(state.ChpSelectList);
				SynchronizeSymbolFields(state.ChpSelectList);
				state.NbreChpRupture = FmrChampRuptureTrieeList.Count;
				state.NbreChpHorsRupture = state.ChpSelectList.Count - state.NbreChpRupture;
				state.NbreChpLigne = FmrChampLigneList.CountChecked();
				state.NbreChpDimension = state.NbreChpLigne + FmrChampColonneList.CountChecked();
				state.IsMultiRequetage = false;
				// Fixed-value fields that take no other value: a record whose value is not among
				// the fixed ones is left out.
				for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
				{
					if (state.ChpSelectList[i].IsChecked && state.ChpSelectList[i].Tri == TTriType.tFixeSansAjout)
					{
						state.ChpFixeSansAjoutList.Add(state.ChpSelectList[i]);
					}
				}
				if (FIsVider)
				{
					result = new TmrEnregistrementList(state.ChpSelectList);
				}
				else if (FIsMultiReport)
				{
					result = GenererEnregistrementListMultiReport(ref state, aIsTrier);
				}
				else if (FmrModele.IsMultiRequete)
				{
					result = GenererEnregistrementListMultiRequete(ref state, aIsTrier);
				}
				else
				{
					result = LoadRecordsFromQuery(ref state, this, state.ChpSelectList, GenererTexteSQLReport(ref state, FmrModele.mrTableList, aIsTrier));
				}
			}
			finally
			{
				state.ChpFixeSansAjoutList.Free();
				state.ChpSelectList.Free();
			}
			return result;
		}

		/// <summary>
		/// Whether the query aggregates: tables, charts, gauges and cells aggregate their
		/// indicators; listings and condition lists read rows, unless one of their fields has an
		/// aggregation (the other fields then make the groups).
		/// </summary>
		private bool IsRequeteAgregee()
		{
			int i;
			TmrChampReportList liste;
			switch (FEtatType)
			{
				case TReportType.etTableau:
				case TReportType.etCamembert:
				case TReportType.etGraphique:
				case TReportType.etJauge:
				case TReportType.etCellule:
					return true;
				case TReportType.etListing:
					liste = FmrChampListingList;
					break;
				default:
					liste = FmrChampConditionList;
					break;
			}
			for (i = 0; i <= liste.Count - 1; i++)
			{
				if (liste[i].IsChecked && IsChampAgrege(liste[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether the field is aggregated in an aggregated query (indicators always; other fields
		/// when they have an aggregation of their own), rather than one of the GROUP BY fields.
		/// </summary>
		private static bool IsChampAgrege(TmrChampReport aChamp)
		{
			switch (aChamp.Fonction)
			{
				case TFonctionType.fIndicateur:
				case TFonctionType.fSeuilCouleur:
					return true;
				case TFonctionType.fLigne:
				case TFonctionType.fColonne:
				case TFonctionType.fRupture:
					return false;
				default:
					return aChamp.Agregation >= TAgregationType.aSomme && aChamp.Agregation <= TAgregationType.aMinimum;
			}
		}

		/// <summary>
		/// The SQL of the records: SELECT of the selected fields (their place in the query is
		/// their position; in multi-query mode only the fields of aTableDisponibleList's query are
		/// selected, the others get place -1), FROM the model's table (loaded model) or the joined
		/// tables, WHERE the model, report and user filters, GROUP BY the fields that are not
		/// aggregated, HAVING, then the ORDER BY of AppendOrderByField.
		/// </summary>
		private string GenererTexteSQLReport(ref RuptureFieldState state, mrTable.TmrTableList aTableDisponibleList, bool aIsTrier)
		{
			string result;
			string groupBy = "";
			string orderBy = "";
			int i;
			int place;
			bool isAgregee = IsRequeteAgregee();
			bool isPremierGroupBy = true;
			mrConnexion.TmrConnexion connexion = GetConnexion();
			mrProjet.TmrProjet projet = (mrProjet.TmrProjet)TComponentHelper.get_Owner(this);
			mrChamp.TmrChampList chpListSource;
			mrChamp.TmrChampList chpList;
			mrJointure.TmrJointureList jointureList;
			mrTable.TmrTableList tableListUsed;
			OrderByState orderByState = default(OrderByState);
			OrderByStateAlt orderByStateAlt = default(OrderByStateAlt);
			TmrChampReportList champTriList;
			TmrChampReport champCondition;
			TmrChampReport champConditionTri;

			projet.mrUtilisateur.mrModeleEC = FmrModele;
			try
			{
				// SELECT
				result = "SELECT " + ((FIsDistinct && !isAgregee) ? "DISTINCT " : "") + "\r\n";
				place = 0;
				for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
				{
					if (state.IsMultiRequetage && !state.ChpSelectList[i].IsDansRequete(aTableDisponibleList))
					{
						state.ChpSelectList[i].PlaceDansRequete = -1;
						continue;
					}
					if (place > 0)
					{
						result += ", \r\n";
					}
					state.ChpSelectList[i].PlaceDansRequete = place;
					result += "\t" + state.ChpSelectList[i].FormuleSQL(isAgregee, false, 1, null, 0);
					if (FmrModele.IsChargement ? projet.mrConnDW.IsAliasChamp : connexion.IsAliasChamp)
					{
						result += " AS " + state.ChpSelectList[i].AliasSQL;
					}
					// Aggregated fields are summed up; the other fields make the groups. A field
					// the report computes itself is only a constant in the query.
					if (isAgregee && !IsChampAgrege(state.ChpSelectList[i]) && state.ChpSelectList[i].CalculType != TCalculType.cInterne)
					{
						groupBy += (isPremierGroupBy ? "GROUP BY " : ", ") + "\r\n\t";
						isPremierGroupBy = false;
						if (connexion.IsGroupByUtiliseIndex())
						{
							groupBy += Elrevia.Vcl.Units.SysUtils.IntToStr(place + 1);
						}
						else
						{
							groupBy += state.ChpSelectList[i].FormuleSQL(false, false, 1, null, 0);
						}
					}
					place++;
				}
				result += "\r\n\r\n";

				// FROM and WHERE
				if (FmrModele.IsChargement)
				{
					result += "FROM " + "\r\n" + "\t" + FmrModele.NomTableSQLAvecDelim;
					if (connexion.IsAS400())
					{
						result += " " + FmrModele.GetAliasSQL();
					}
					result += "\r\n\r\n";
					result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, null, FmrFiltreWhere, projet.mrUtilisateur.mrFiltreWhere, null);
					result += groupBy + (groupBy != "" ? "\r\n\r\n" : "");
					result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererHAVING(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, FmrFiltreHaving, projet.mrUtilisateur.mrFiltreHaving, null);
				}
				else
				{
					// The tables are those of the selected fields and of the fields the filters
					// use; the joins link them.
					chpListSource = new mrChamp.TmrChampList();
					jointureList = new mrJointure.TmrJointureList();
					tableListUsed = new mrTable.TmrTableList();
					try
					{
						for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
						{
							if (state.ChpSelectList[i].PlaceDansRequete != -1)
							{
								state.ChpSelectList[i].RemplirChampSourceUtilise(chpListSource, true, true);
							}
						}
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, FmrFiltreWhere);
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, FmrFiltreHaving);
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, FmrModele.mrFiltreWhere);
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, FmrModele.mrFiltreHaving);
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, projet.mrUtilisateur.mrFiltreWhere);
						AjouterChampFiltreSource(chpListSource, aTableDisponibleList, projet.mrUtilisateur.mrFiltreHaving);
						mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReportFactory, FmrModele, aTableDisponibleList, chpListSource, jointureList, tableListUsed);
						result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, true, connexion, chpListSource, jointureList) + "\r\n";
						result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, tableListUsed, true, jointureList, FmrModele.mrFiltreWhere, FmrFiltreWhere, projet.mrUtilisateur.mrFiltreWhere, null);
						result += groupBy + (groupBy != "" ? "\r\n\r\n" : "");
						result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererHAVING(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, tableListUsed, true, FmrModele.mrFiltreHaving, FmrFiltreHaving, projet.mrUtilisateur.mrFiltreHaving, null);
					}
					finally
					{
						tableListUsed.Free();
						jointureList.Free();
						chpListSource.Free();
					}
				}

				// ORDER BY: the breaks first, then the listing's sort fields, or the value of a
				// condition list in the direction of its sort condition.
				if (aIsTrier)
				{
					orderByState.slChpOrderBy = new TStringList();
					orderByStateAlt.slChpOrderBy = orderByState.slChpOrderBy;
					champTriList = new TmrChampReportList();
					try
					{
						for (i = 0; i <= FmrChampRuptureTrieeList.Count - 1; i++)
						{
							if (FmrChampRuptureTrieeList[i].PlaceDansRequete != -1 && (FmrChampRuptureTrieeList[i].Tri == TTriType.tCroissant || FmrChampRuptureTrieeList[i].Tri == TTriType.tDecroissant))
							{
								orderBy += AppendOrderByField(ref orderByState, this, FmrChampRuptureTrieeList[i]);
							}
						}
						switch (FEtatType)
						{
							case TReportType.etListing:
								FmrChampListingList.GetChampTriList(champTriList);
								for (i = 0; i <= champTriList.Count - 1; i++)
								{
									if (champTriList[i].PlaceDansRequete != -1 && champTriList[i].CalculType != TCalculType.cInterne)
									{
										orderBy += AppendOrderByField(ref orderByState, this, champTriList[i]);
									}
								}
								break;
							case TReportType.etZoneChamp:
							case TReportType.etComboBox:
							case TReportType.etListe:
								champCondition = FmrChampConditionList.GetConditionByFonction(TFonctionType.fCondition);
								champConditionTri = FmrChampConditionList.GetConditionByFonction(TFonctionType.fConditionTri);
								if (champCondition != null && champCondition.PlaceDansRequete != -1)
								{
									orderByStateAlt.IsOrderBy = orderByState.IsOrderBy;
									orderBy += AppendOrderByFieldWithDirection(ref orderByStateAlt, this, champCondition, champConditionTri != null && champConditionTri.Tri == TTriType.tDecroissant);
								}
								break;
						}
					}
					finally
					{
						champTriList.Free();
						orderByState.slChpOrderBy.Free();
					}
					if (orderBy != "")
					{
						result += "\r\n" + orderBy + "\r\n";
					}
				}
			}
			finally
			{
				projet.mrUtilisateur.mrModeleEC = null;
			}
			return result;
		}

		/// <summary>
		/// Adds to aChpListSource the source fields aFiltre uses that belong to the tables of the
		/// query, each once.
		/// </summary>
		private static void AjouterChampFiltreSource(mrChamp.TmrChampList aChpListSource, mrTable.TmrTableList aTableList, mrFiltre.TmrFiltreGroupe aFiltre)
		{
			int i;
			mrChamp.TmrChampList chpList;
			if (aFiltre == null)
			{
				return;
			}
			chpList = new mrChamp.TmrChampList();
			try
			{
				aFiltre.GetChampSourceUtiliseList(null, chpList);
				for (i = 0; i <= chpList.Count - 1; i++)
				{
					if (aTableList.IndexOf(TComponentHelper.get_Owner(chpList[i])) != -1 && aChpListSource.IndexOf(chpList[i]) == -1)
					{
						aChpListSource.Add(chpList[i]);
					}
				}
			}
			finally
			{
				chpList.Free();
			}
		}

		/// <summary>
		/// A model of several queries: each useful query reads the fields it holds (the others
		/// stay empty in its records), and the records of the queries are merged on the fields
		/// they share.
		/// </summary>
		private TmrEnregistrementList GenererEnregistrementListMultiRequete(ref RuptureFieldState state, bool aIsTrier)
		{
			TmrEnregistrementList result;
			TmrEnregistrementList requeteList;
			int i;
			state.IsMultiRequetage = true;
			result = new TmrEnregistrementList(state.ChpSelectList);
			try
			{
				for (i = 0; i <= FmrModele.mrRequeteList.Count - 1; i++)
				{
					if (FmrModele.mrRequeteList[i].IsUtile)
					{
						FmrModele.ReaffecterChampDansLienVirtuel(FmrModele.mrRequeteList[i].mrTableList, FmrChampBIList);
						requeteList = LoadRecordsFromQuery(ref state, this, state.ChpSelectList, GenererTexteSQLReport(ref state, FmrModele.mrRequeteList[i].mrTableList, aIsTrier));
						if (ClassGetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReportFactory))
						{
							requeteList.Liberer();
							break;
						}
						result.Fusionner_MultiRequete(requeteList, state.ChpSelectList);
						requeteList.Liberer();
					}
				}
			}
			finally
			{
				FmrModele.ReaffecterChampSourceInitial(FmrChampBIList);
				// The fields get back their place in the records, their position in the select
				// list.
				for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
				{
					state.ChpSelectList[i].PlaceDansRequete = i;
				}
			}
			return result;
		}

		/// <summary>
		/// A report over several reports: each sub-report reads its records (restricted by this
		/// report's fixed-value fields), the lists are merged two by two through the model's
		/// virtual links, each record is reduced to this report's fields (each taken from the
		/// place of its source field in the merged record) and the records that are then equal are
		/// aggregated again.
		/// </summary>
		private TmrEnregistrementList GenererEnregistrementListMultiReport(ref RuptureFieldState state, bool aIsTrier)
		{
			TmrEnregistrementList result = null;
			TmrEnregistrementList sousList;
			TmrEnregistrementList fusion;
			TmrChampReportList chpList = null;
			TmrChampReportList sousChpList;
			int i;
			int place;
			for (i = 0; i <= FmrSousReportList.Count - 1; i++)
			{
				sousList = FmrSousReportList[i].GenererEnregistrementList(aIsTrier, state.ChpFixeSansAjoutList);
				if (ClassGetIsAnnuled(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReportFactory))
				{
					sousList.Liberer();
					if (result == null)
					{
						result = new TmrEnregistrementList(state.ChpSelectList);
					}
					return result;
				}
				sousChpList = new TmrChampReportList();
				FmrSousReportList[i].RemplirChampSelectList(sousChpList);
				if (result == null)
				{
					result = sousList;
					chpList = sousChpList;
				}
				else
				{
					fusion = TmrEnregistrementList.ClassFusionner_MultiReport(TmrEnregistrementList.EnregistrementListFactory.Instance, result, sousList, FmrModele.mrLienVirtuelList, chpList, sousChpList, this);
					result.Liberer();
					sousList.Liberer();
					chpList.Free();
					sousChpList.Free();
					chpList = new TmrChampReportList();
					for (place = 0; place <= fusion.mrChampSelectList.Count - 1; place++)
					{
						chpList.Add(fusion.mrChampSelectList[place]);
					}
					result = fusion;
				}
			}
			if (result == null)
			{
				return new TmrEnregistrementList(state.ChpSelectList);
			}
			// Each field of this report is read at the place of its source in the merged records.
			for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
			{
				place = chpList.IndexOf(state.ChpSelectList[i].mrChampSource);
				state.ChpSelectList[i].PlaceDansRequete = place;
			}
			chpList.Free();
			result = ReduceRecordList(result, state.ChpSelectList);
			for (i = 0; i <= state.ChpSelectList.Count - 1; i++)
			{
				state.ChpSelectList[i].PlaceDansRequete = i;
			}
			return ReaggregateRecords(this, result, state.ChpSelectList);
		}

		/// <summary>
		/// Whether the axis of the engine type aType is in fixed mode, its groups given by the
		/// fixed tree (mrFixerLigne or mrFixerColonne) rather than by the records.
		/// </summary>
		public bool IsFixer(TMoteurType aType)
		{
			if (aType == TMoteurType.mLigne)
			{
				return FIsFixerLigne;
			}
			return FIsFixerColonne;
		}

		/// <summary>
		/// The number of rows of the table of the shown filters, breaks and alerts
		/// (CreerVariantFiltreRuptureAlerte): one per shown filter of the report (and of its
		/// sub-reports), one more for a filter with two bounds, one per shown break field, and,
		/// with aIsAvecAlerte, one per active shown alert of the report's fields.
		/// </summary>
		public int CountAfficherFiltreRuptureAlerte(bool aIsAvecAlerte)
		{
			int result = 0;
			int i;
			mrFiltreReport.TmrFiltreReportList filtreList = new mrFiltreReport.TmrFiltreReportList();
			TmrChampReportList champList;
			try
			{
				mrFiltreWhere.GetmrFiltreRecursifList(filtreList, true, false);
				if (FIsMultiReport)
				{
					for (i = 0; i <= FmrSousReportList.Count - 1; i++)
					{
						FmrSousReportList[i].mrFiltreWhere.GetmrFiltreRecursifList(filtreList, true, false);
					}
				}
				mrFiltreHaving.GetmrFiltreRecursifList(filtreList, true, false);
				if (FIsMultiReport)
				{
					for (i = 0; i <= FmrSousReportList.Count - 1; i++)
					{
						FmrSousReportList[i].mrFiltreHaving.GetmrFiltreRecursifList(filtreList, true, false);
					}
				}
				for (i = 0; i <= filtreList.Count - 1; i++)
				{
					if (filtreList[i].IsAfficher)
					{
						result++;
						if (filtreList[i].Operateur == TFiltreOperateurType.opComprisEntre || filtreList[i].Operateur == TFiltreOperateurType.opNonComprisEntre)
						{
							result++;
						}
					}
				}
			}
			finally
			{
				filtreList.Free();
			}
			for (i = 0; i <= FmrChampRuptureList.Count - 1; i++)
			{
				if (FmrChampRuptureList[i].IsChecked && FmrChampRuptureList[i].IsAfficherRupture)
				{
					result++;
				}
			}
			if (aIsAvecAlerte)
			{
				switch (FEtatType)
				{
					case TReportType.etTableau:
						champList = FmrChampIndicateurList;
						break;
					case TReportType.etListing:
						champList = FmrChampListingList;
						break;
					case TReportType.etCellule:
						champList = FmrChampCelluleList;
						break;
					default:
						champList = null;
						break;
				}
				if (champList != null)
				{
					for (i = 0; i <= champList.Count - 1; i++)
					{
						if (champList[i].IsChecked)
						{
							if (champList[i].Alerte1.IsActif && champList[i].Alerte1.IsAfficher)
							{
								result++;
							}
							if (champList[i].Alerte2.IsActif && champList[i].Alerte2.IsAfficher)
							{
								result++;
							}
							if (champList[i].Alerte3.IsActif && champList[i].Alerte3.IsAfficher)
							{
								result++;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fills in the symbol fields of the report before a run: each checked symbol field takes
		/// the settings of the field it shows and gets its formula text again.
		/// </summary>
		public void MajOperateurSymbole()
		{
			SynchronizeSymbolFields(FmrChampIndicateurList);
			SynchronizeSymbolFields(FmrChampListingList);
			SynchronizeSymbolFields(FmrChampCelluleList);
		}

		/// <summary>
		/// The checked break fields, sheet breaks first, then row breaks, then column breaks, each
		/// kind in its order in the break list. Records are grouped and the result tables named
		/// in that order.
		/// </summary>
		public void RemplirChampRuptureTrieeList()
		{
			int i;
			FmrChampRuptureTrieeList.Clear();
			foreach (TRuptureType rupture in new TRuptureType[] { TRuptureType.rFeuille, TRuptureType.rLigne, TRuptureType.rColonne })
			{
				for (i = 0; i <= FmrChampRuptureList.Count - 1; i++)
				{
					if (FmrChampRuptureList[i].IsChecked && FmrChampRuptureList[i].TypeRupture == rupture)
					{
						FmrChampRuptureTrieeList.Add(FmrChampRuptureList[i]);
					}
				}
			}
		}

		/// <summary>
		/// Sets the formats of aFormatArray (one per cell disposition) to the colour theme
		/// aFormatType.
		/// </summary>
		public void InitialiserFormat(mrFormatCellule.TmrFormatCellule[] aFormatArray, TFormatType aFormatType)
		{
			switch (aFormatType)
			{
				case TFormatType.fBleu:
					InitialiserFormatBleu(aFormatArray);
					break;
				case TFormatType.fBleuCiel:
					InitialiserFormatBleuCiel(aFormatArray);
					break;
				case TFormatType.fBleuTurquoise:
					InitialiserFormatBleuTurquoise(aFormatArray);
					break;
				case TFormatType.fGris:
					InitialiserFormatGris(aFormatArray);
					break;
				case TFormatType.fMarron:
					InitialiserFormatMarron(aFormatArray);
					break;
				case TFormatType.fNoir:
					InitialiserFormatNoir(aFormatArray);
					break;
				case TFormatType.fOrange:
					InitialiserFormatOrange(aFormatArray);
					break;
				case TFormatType.fRouge:
					InitialiserFormatRouge(aFormatArray);
					break;
				case TFormatType.fVert:
					InitialiserFormatVert(aFormatArray);
					break;
				case TFormatType.fViolet:
					InitialiserFormatViolet(aFormatArray);
					break;
				default:
					InitialiserFormatMyReport(aFormatArray);
					break;
			}
		}

		/// <summary>
		/// Builds the cross table of aEnregistrementList with the two engines CreerMoteurDimension
		/// made: the row engine groups the records by the row fields, the column engine by the
		/// column fields; each computes its totals and subtotals and gives every record, total and
		/// subtotal its row or column place. The table then holds, from the top left: the header
		/// rows (the column-field labels when shifted, the column values, the indicator labels when
		/// indicators run in columns), the header columns (the row values, the indicator labels
		/// when indicators run in rows), and one cell per record and indicator at its places.
		/// Hidden row or column fields are removed at the end.
		/// </summary>
		public TmrTableauSimple CreerTableauCroise(TmrEnregistrementList aEnregistrementList)
		{
			TmrTableauSimple result;
			TmrIndexList indexTotalLigneList = new TmrIndexList();
			TmrIndexList indexTotalColonneList = new TmrIndexList();
			TmrIndexList indexCacherSousTotalLigneList = new TmrIndexList();
			TmrIndexList indexCacherSousTotalColonneList = new TmrIndexList();
			TmrMoteurDimension moteurOperation;
			TmrChampReportList indicateurList = FmrMoteurLigne.mrChampIndicateurList;
			bool isAlColonne = FAlignementIndicateurTableau != TAlignementIndicateurType.alLigne;
			bool isLibelleIndicateur = FIsAfficheLibelleIndicateur && indicateurList.Count >= 1;
			bool isAmont = GetIsPositionIndicateurAmontActif();
			bool isAvecPodium = false;
			int nbreIndicateur = Math.Max(indicateurList.Count, 1);
			int countDimensionLigne = FmrMoteurLigne.CountDimensionLigne;
			int countDimensionColonne = FmrMoteurColonne.CountDimensionColonne;
			int decalageIndicateurAmontLigne = GetIsDecalageIndicateurAmontLigne() ? 1 : 0;
			int decalageIndicateurAmontColonne = GetIsDecalageIndicateurAmontColonne() ? 1 : 0;
			int decalageLibelleColonne = GetIsDecalageLibelleColonne() ? 1 : 0;
			int indicateurEnLigne = isAlColonne ? 1 : nbreIndicateur;
			int indicateurEnColonne = isAlColonne ? nbreIndicateur : 1;
			int hauteurColonne;
			int largeurLigne;
			int ligne;
			int colonne;
			int i;
			int x;
			int y;
			int k;
			int place;
			int largeurBloc;
			int hauteurBloc;

			try
			{
				// The engines are reused for each break group: their groups are rebuilt on this
				// group's records.
				FmrMoteurLigne.ViderGroupe();
				FmrMoteurColonne.ViderGroupe();
				FmrMoteurLigne.mrEnregistrementList = aEnregistrementList;
				FmrMoteurColonne.mrEnregistrementList = aEnregistrementList;
				for (i = 0; i <= FmrMoteurLigne.mrChampDimensionList.Count - 1; i++)
				{
					if (FmrMoteurLigne.mrChampDimensionList[i].IsPodium)
					{
						isAvecPodium = true;
					}
				}

				// Groups, totals and subtotals of both axes.
				FmrMoteurLigne.Demarrer(isAvecPodium, indexCacherSousTotalLigneList, indexCacherSousTotalColonneList);
				FmrMoteurColonne.Demarrer(isAvecPodium, indexCacherSousTotalLigneList, indexCacherSousTotalColonneList);
				moteurOperation = FmrMoteurLigne.IsVide ? FmrMoteurColonne : FmrMoteurLigne;
				for (i = 0; i <= indicateurList.Count - 1; i++)
				{
					if (indicateurList[i].Pourcentage.Mode == TOperationIndicateurType.aPourcentage)
					{
						moteurOperation.ConvertirPourcent(indexCacherSousTotalLigneList, indexCacherSousTotalColonneList);
						break;
					}
				}
				FmrMoteurLigne.CalculerSousTotauxCroises(false, null, null);

				// Places of the records, totals and subtotals; a record is made for every empty
				// cell when a running operation needs the whole sequence.
				FmrMoteurLigne.DonnerPlaceEnregistrement(indexTotalLigneList, indexTotalColonneList);
				FmrMoteurColonne.DonnerPlaceEnregistrement(indexTotalLigneList, indexTotalColonneList);
				if ((HasCumul() || HasDifferenceVariation()) && CreerEnregistrementVide(aEnregistrementList, indexTotalLigneList, indexTotalColonneList))
				{
					indexTotalLigneList.Vider();
					indexTotalColonneList.Vider();
					FmrMoteurLigne.DonnerPlaceEnregistrement(indexTotalLigneList, indexTotalColonneList);
					FmrMoteurColonne.DonnerPlaceEnregistrement(indexTotalLigneList, indexTotalColonneList);
				}
				for (i = 0; i <= indicateurList.Count - 1; i++)
				{
					if (indicateurList[i].Cumul.Mode != 0)
					{
						moteurOperation.Operer(indicateurList[i], indicateurList[i].Cumul);
					}
					if (indicateurList[i].DifferenceVariation.Mode != 0)
					{
						moteurOperation.Operer(indicateurList[i], indicateurList[i].DifferenceVariation);
					}
				}

				// The size: header rows and columns, then the places of each axis, each place as
				// many rows or columns as indicators run that way.
				hauteurColonne = decalageLibelleColonne + decalageIndicateurAmontColonne + countDimensionColonne + ((isAlColonne && isLibelleIndicateur && !isAmont) ? 1 : 0);
				largeurLigne = decalageIndicateurAmontLigne + countDimensionLigne + ((!isAlColonne && isLibelleIndicateur && !isAmont) ? 1 : 0);
				hauteurBloc = FmrMoteurLigne.CountValeur(isAmont ? 1 : indicateurEnLigne);
				largeurBloc = FmrMoteurColonne.CountValeur(isAmont ? 1 : indicateurEnColonne);
				result = new TmrTableauSimple(this, hauteurColonne + hauteurBloc * (isAmont ? indicateurEnLigne : 1), largeurLigne + largeurBloc * (isAmont ? indicateurEnColonne : 1), FmrChampRuptureTrieeList.Count, TPositionTotalType.ptAucune, TPositionTotalType.ptAucune, largeurLigne, hauteurColonne);
				result.CountIndicateurEnLigne = indicateurEnLigne;
				result.CountIndicateurEnColonne = indicateurEnColonne;

				if (!isAmont)
				{
					FmrMoteurLigne.PlacerValeurDimension(result, indicateurEnLigne, hauteurColonne, decalageLibelleColonne, decalageIndicateurAmontLigne, false, false);
					FmrMoteurColonne.PlacerValeurDimension(result, indicateurEnColonne, largeurLigne, decalageLibelleColonne, decalageIndicateurAmontColonne, false, false);
					// One cell per record and indicator.
					for (i = 0; i <= aEnregistrementList.Count - 1; i++)
					{
						for (x = 0; x <= indicateurEnLigne - 1; x++)
						{
							for (y = 0; y <= indicateurEnColonne - 1; y++)
							{
								k = x + y;
								if (k <= indicateurList.Count - 1)
								{
									result.Alimenter(hauteurColonne + aEnregistrementList[i].PlaceLigne * indicateurEnLigne + x, largeurLigne + aEnregistrementList[i].PlaceColonne * indicateurEnColonne + y, aEnregistrementList[i][indicateurList[k].PlaceDansRequete], mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, aEnregistrementList[i], indicateurList[k], FAlignementIndicateurTableau, true);
								}
							}
						}
					}
					FmrMoteurLigne.PlacerValeurSousTotaux(result, null, 0, 0, 0);
					FmrMoteurColonne.PlacerValeurSousTotaux(result, null, 0, 0, 0);
					// The indicator labels, once per place of the other axis.
					if (isLibelleIndicateur)
					{
						if (isAlColonne)
						{
							ligne = hauteurColonne - 1;
							for (place = 0; place <= largeurBloc / indicateurEnColonne - 1; place++)
							{
								for (k = 0; k <= indicateurList.Count - 1; k++)
								{
									result.Alimenter(ligne, largeurLigne + place * indicateurEnColonne + k, indicateurList[k].Libelle, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, null, FAlignementIndicateurTableau, false);
								}
							}
						}
						else
						{
							colonne = largeurLigne - 1;
							for (place = 0; place <= hauteurBloc / indicateurEnLigne - 1; place++)
							{
								for (k = 0; k <= indicateurList.Count - 1; k++)
								{
									result.Alimenter(hauteurColonne + place * indicateurEnLigne + k, colonne, indicateurList[k].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, null, FAlignementIndicateurTableau, false);
								}
							}
						}
					}
				}
				else
				{
					// Indicators upstream: one block of places per indicator, the indicator label
					// before the dimension values of its block.
					for (k = 0; k <= indicateurList.Count - 1; k++)
					{
						if (isAlColonne)
						{
							FmrMoteurLigne.PlacerValeurDimension(result, 1, hauteurColonne, decalageLibelleColonne, decalageIndicateurAmontLigne, false, false);
							FmrMoteurColonne.PlacerValeurDimension(result, 1, largeurLigne + k * largeurBloc, decalageLibelleColonne, decalageIndicateurAmontColonne, false, false);
							if (isLibelleIndicateur)
							{
								for (place = 0; place <= largeurBloc - 1; place++)
								{
									result.Alimenter(decalageLibelleColonne, largeurLigne + k * largeurBloc + place, indicateurList[k].Libelle, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, null, FAlignementIndicateurTableau, false);
								}
							}
							FmrMoteurLigne.PlacerValeurSousTotaux(result, indicateurList[k], k, 0, k * largeurBloc);
							FmrMoteurColonne.PlacerValeurSousTotaux(result, indicateurList[k], k, 0, k * largeurBloc);
						}
						else
						{
							FmrMoteurLigne.PlacerValeurDimension(result, 1, hauteurColonne + k * hauteurBloc, decalageLibelleColonne, decalageIndicateurAmontLigne, false, false);
							FmrMoteurColonne.PlacerValeurDimension(result, 1, largeurLigne, decalageLibelleColonne, decalageIndicateurAmontColonne, false, false);
							if (isLibelleIndicateur)
							{
								for (place = 0; place <= hauteurBloc - 1; place++)
								{
									result.Alimenter(hauteurColonne + k * hauteurBloc + place, 0, indicateurList[k].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, null, FAlignementIndicateurTableau, false);
								}
							}
							FmrMoteurLigne.PlacerValeurSousTotaux(result, indicateurList[k], k, k * hauteurBloc, 0);
							FmrMoteurColonne.PlacerValeurSousTotaux(result, indicateurList[k], k, k * hauteurBloc, 0);
						}
						for (i = 0; i <= aEnregistrementList.Count - 1; i++)
						{
							result.Alimenter(hauteurColonne + aEnregistrementList[i].PlaceLigne + (isAlColonne ? 0 : k * hauteurBloc), largeurLigne + aEnregistrementList[i].PlaceColonne + (isAlColonne ? k * largeurBloc : 0), aEnregistrementList[i][indicateurList[k].PlaceDansRequete], mrFormatCellule.TDispositionCelluleType.rnpIndicValeur, aEnregistrementList[i], indicateurList[k], FAlignementIndicateurTableau, true);
						}
					}
				}

				// The labels of the row fields, on the last header row, and of the column fields,
				// on the top row when it is kept for them.
				if (FIsAfficheLibelleLigne && hauteurColonne > 0)
				{
					for (i = 0; i <= countDimensionLigne - 1; i++)
					{
						result.Alimenter(hauteurColonne - 1, decalageIndicateurAmontLigne + i, FmrMoteurLigne.mrChampDimensionList[i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle, null, null, FAlignementIndicateurTableau, false);
					}
				}
				if (FIsAfficheLibelleColonne && decalageLibelleColonne == 1)
				{
					for (i = 0; i <= countDimensionColonne - 1; i++)
					{
						if (largeurLigne + i <= result.GetLargeur(true) - 1)
						{
							result.Alimenter(0, largeurLigne + i, FmrMoteurColonne.mrChampDimensionList[countDimensionLigne + i].Libelle, mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle, null, null, FAlignementIndicateurTableau, false);
						}
					}
				}

				// Hidden fields: their header column or row is removed.
				for (i = 0; i <= countDimensionLigne - 1; i++)
				{
					if (!FmrMoteurLigne.mrChampDimensionList[i].IsVisible)
					{
						result.IndexCacherColonneList.Add(new TmrIndex(decalageIndicateurAmontLigne + i));
						result.DecrementerLargeurLigne();
					}
				}
				for (i = 0; i <= countDimensionColonne - 1; i++)
				{
					if (!FmrMoteurColonne.mrChampDimensionList[countDimensionLigne + i].IsVisible)
					{
						result.IndexCacherLigneList.Add(new TmrIndex(decalageLibelleColonne + decalageIndicateurAmontColonne + i));
						result.DecrementerHauteurColonne();
					}
				}
				result.CacherElement(result.IndexCacherLigneList, result.IndexCacherColonneList);
			}
			finally
			{
				indexTotalLigneList.Liberer();
				indexTotalColonneList.Liberer();
				indexCacherSousTotalLigneList.Liberer();
				indexCacherSousTotalColonneList.Liberer();
			}
			return result;
		}
	}
}
