namespace mrMoteurDimension
{
	using mrChampReport;
	using mrConstante;

	/// <summary>
	/// The computing of a group's totals (Calculer) and of the podiums (CalculerPodium).
	/// </summary>
	public partial class TmrGroupe
	{
		/// <summary>
		/// Computes into aEnregistrement, for the aggregation aAgreg, the value of every indicator
		/// of aChpIndicList at its place in the record. aAgreg aDefaut gives each indicator's own
		/// aggregation: sums, counts, maxima and minima are taken over the records (the records
		/// hold the values the query aggregated at the finest level, so these add up); any other
		/// aggregation is asked of the database for the record's dimension values, unless a single
		/// record holds the value. Another aAgreg is that aggregation of the records' values.
		/// The records are those of aEnregistrementList, or for a crossed subtotal
		/// (aIsSousTotalCroise) those of the groups of aGroupeList. A value that is not shown
		/// (aIsAAfficher false) is left empty unless aIsForcerCalcul, aChpIndic names the
		/// indicator, the indicator sorts its dimension or is a percentage. The remaining flags
		/// and the index lists carry the callers' forced recomputations; the values are computed
		/// again at every call whatever they say.
		/// </summary>
		protected internal void Calculer(TmrEnregistrement aEnregistrement, TmrChampReportList aChpIndicList, TmrGroupeList aGroupeList, TmrEnregistrementList aEnregistrementList, bool aIsSousTotalCroise, TmrChampReport aChpIndic, TAgregationType aAgreg, bool aIsAAfficher, bool aIsTotal, bool aIsForcerCalcul, bool aIsForcerSousTotal, bool aIsForcerTotal, bool aIsCroise, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			DisplayRecordHolder holder = default(DisplayRecordHolder);
			TmrEnregistrementList enregistrementList;
			TmrChampReport indicateur;
			TAgregationType agregation;
			bool isFiltrerDupliqued;
			int place;
			int index;

			holder.aEnregistrement = aEnregistrement;
			holder.aChpIndic = aChpIndic;
			holder.aIsAAfficher = aIsAAfficher || aIsForcerCalcul;
			if (aIsSousTotalCroise)
			{
				enregistrementList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				CollectEnregistrements(enregistrementList, aGroupeList);
			}
			else
			{
				enregistrementList = aEnregistrementList;
			}
			try
			{
				for (index = 0; index <= aChpIndicList.Count - 1; index++)
				{
					indicateur = aChpIndicList[index];
					place = indicateur.PlaceDansRequete;
					if (FMoteur.FIsVider || !object.Equals(indicateur, holder.aChpIndic) && !indicateur.IsUsedTriSurIndicateur() && (indicateur.Pourcentage.Mode != TOperationIndicateurType.aPourcentage && !holder.aIsAAfficher))
					{
						aEnregistrement[place] = "";
						aEnregistrement.set_ValeurBis(place, "");
						continue;
					}
					isFiltrerDupliqued = IsFiltrerDupliqued(indicateur);
					if (aAgreg == TAgregationType.aDefaut)
					{
						agregation = indicateur.Agregation;
						// A formula that aggregates each of its fields is no sum of its values.
						if (indicateur.IsCalcule(false) && indicateur.AgregationFormule == TAgregationFormuleType.afChamp)
						{
							agregation = TAgregationType.aAucune;
						}
						switch (agregation)
						{
							case TAgregationType.aSomme:
							case TAgregationType.aNombreDe:
								ClassCalculerSomme(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour, isFiltrerDupliqued);
								break;
							case TAgregationType.aMaximum:
								ClassCalculerMaximum(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour);
								break;
							case TAgregationType.aMinimum:
								ClassCalculerMinimum(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour);
								break;
							default:
								if (indicateur.CalculType == TCalculType.cInterne)
								{
									aEnregistrement[place] = "";
								}
								else if (enregistrementList.Count == 1)
								{
									aEnregistrement[place] = enregistrementList[0][place];
								}
								else if (enregistrementList.Count == 0)
								{
									aEnregistrement[place] = "";
								}
								else
								{
									aEnregistrement[place] = ComputeIndicateurValue(ref holder, this, indicateur);
								}
								aEnregistrement.set_ValeurBis(place, aEnregistrement[place]);
								break;
						}
					}
					else
					{
						switch (aAgreg)
						{
							case TAgregationType.aSomme:
								ClassCalculerSomme(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour, isFiltrerDupliqued);
								break;
							case TAgregationType.aMoyenne:
								ClassCalculerMoyenne(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour, isFiltrerDupliqued);
								break;
							case TAgregationType.aNombreDe:
							case TAgregationType.aNombreDeSansDoublon:
								ClassCalculerNombreDe(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour, isFiltrerDupliqued);
								break;
							case TAgregationType.aMaximum:
								ClassCalculerMaximum(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour);
								break;
							case TAgregationType.aMinimum:
								ClassCalculerMinimum(GroupeClassRef.groupeFactory, aEnregistrement, enregistrementList, place, indicateur.TypeChampRetour);
								break;
						}
					}
				}
			}
			finally
			{
				if (aIsSousTotalCroise)
				{
					enregistrementList.Free();
				}
			}
			// A field the report computes itself is computed on the total's values (a ratio of
			// sums, not a sum of ratios).
			if (aAgreg == TAgregationType.aDefaut && !FMoteur.FIsVider)
			{
				aEnregistrement.CalculerChampInterne(aChpIndicList);
			}
		}

		/// <summary>
		/// Applies the podiums of the dimensions of this engine's axis: the child groups of a
		/// podium dimension are ranked on the podium indicator (their default subtotal), the first
		/// ones are kept (a number of groups, or those up to a value, or those making up a share
		/// of the total) and the records of the others go to the "other" group, under its label,
		/// or are dropped. Records that then hold the same dimension values are merged into one.
		/// Returns whether anything changed; the engine then builds its groups again.
		/// </summary>
		public bool CalculerPodium()
		{
			bool result = false;
			int index;
			int nombre;
			double total = 0;
			double cumul;
			double valeur;
			double limite;
			TmrChampReport champ;
			TPodium podium;
			GroupOtherHolder holder = default(GroupOtherHolder);
			TmrEnregistrementList liste;
			TmrEnregistrementList egaux;

			if (FmrGroupeList.Count == 0 || !(IsMemeNatureQueMoteur() || this is TmrMoteurDimension) || (FNiveau >= 0 && IsDernierMemeNatureMoteur()))
			{
				return false;
			}
			champ = GetChampDimension(FNiveau + 1);
			if (champ.IsPodium && !champ.Podium.IsAllValues)
			{
				podium = champ.Podium;
				((mrReport.TmrReport)(object)FmrReport).PodiumTri = podium;
				for (index = 0; index <= FmrGroupeList.Count - 1; index++)
				{
					FmrGroupeList[index].CalculerSousTotal(TAgregationType.aDefaut, podium.Indicateur, true, false, null, null);
				}
				FmrGroupeList.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareGroupeTriPodium));
				limite = 0;
				ClassTryConvertir(GroupeClassRef.groupeFactory, string.IsNullOrEmpty(podium.ValeurNum) ? podium.Valeur : podium.ValeurNum, ref limite, TChampType.ftmrNumerique);
				nombre = FmrGroupeList.Count;
				switch (podium.PodiumType)
				{
					case TPodiumType.sCount:
						nombre = (int)limite;
						break;
					case TPodiumType.sValue:
						for (index = 0; index <= FmrGroupeList.Count - 1; index++)
						{
							valeur = 0;
							ClassTryConvertir(GroupeClassRef.groupeFactory, FmrGroupeList[index].FmrSousTotalArray[(byte)TAgregationType.aDefaut - 1][podium.Indicateur.PlaceDansRequete], ref valeur, TChampType.ftmrNumerique);
							if (podium.Sens == TSensType.sBas ? valeur > limite : valeur < limite)
							{
								nombre = index;
								break;
							}
						}
						break;
					case TPodiumType.sPourcentage:
						for (index = 0; index <= FmrGroupeList.Count - 1; index++)
						{
							valeur = 0;
							ClassTryConvertir(GroupeClassRef.groupeFactory, FmrGroupeList[index].FmrSousTotalArray[(byte)TAgregationType.aDefaut - 1][podium.Indicateur.PlaceDansRequete], ref valeur, TChampType.ftmrNumerique);
							total = total + valeur;
						}
						cumul = 0;
						for (index = 0; index <= FmrGroupeList.Count - 1; index++)
						{
							valeur = 0;
							ClassTryConvertir(GroupeClassRef.groupeFactory, FmrGroupeList[index].FmrSousTotalArray[(byte)TAgregationType.aDefaut - 1][podium.Indicateur.PlaceDansRequete], ref valeur, TChampType.ftmrNumerique);
							if (total != 0 && (cumul / total) * 100 >= limite)
							{
								nombre = index;
								break;
							}
							cumul = cumul + valeur;
						}
						break;
				}
				if (nombre < 0)
				{
					nombre = 0;
				}
				if (nombre < FmrGroupeList.Count)
				{
					result = true;
					holder.PodiumTri = podium;
					holder.ChpDimSuivant = champ;
					holder.GroupeAutre = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, podium.LibelleAutre, this, FmrChampSelectList);
					for (index = FmrGroupeList.Count - 1; index >= nombre; index--)
					{
						DispatchGroupeToPodiumAutre(this, ref holder, FmrGroupeList[index]);
					}
					// The records now under the "other" label that hold the same values are
					// merged into one.
					liste = holder.GroupeAutre.FmrEnregistrementList;
					liste.Sort(new Elrevia.Vcl.TListSortCompare(Units.mrMoteurDimension.CompareEnregistrementRegroupement));
					index = 0;
					while (index <= liste.Count - 1)
					{
						egaux = new TmrEnregistrementList(liste.mrChampSelectList);
						egaux.Add(liste[index]);
						while (index + egaux.Count <= liste.Count - 1 && Units.mrMoteurDimension.CompareEnregistrementRegroupement(liste[index], liste[index + egaux.Count]) == 0)
						{
							egaux.Add(liste[index + egaux.Count]);
						}
						index = index + egaux.Count;
						if (egaux.Count > 1)
						{
							CollapseEnregistrements(this, egaux);
						}
						egaux.Free();
					}
					holder.GroupeAutre.Liberer();
				}
			}
			for (index = 0; index <= FmrGroupeList.Count - 1; index++)
			{
				if (FmrGroupeList[index].CalculerPodium())
				{
					result = true;
				}
			}
			return result;
		}
	}
}
