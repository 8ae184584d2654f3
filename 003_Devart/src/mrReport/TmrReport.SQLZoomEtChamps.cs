/*
 * Builds the SQL text for a report's zoom and gathers the report's fields into caller-supplied
 * lists according to the report type. One SQL builder reads the model's own table. The other works
 * from a set of available tables, adds link fields and lets the join and FROM/WHERE generators
 * assemble the query. While SQL or source fields are being built, the owning project's
 * mrUtilisateur.mrModeleEC points at the report's model and is set back to null afterwards. Each
 * field written into a SELECT gets PlaceDansRequete set to its zero-based column index. The
 * filling methods only append, except the ones that call Clear on the list first.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;	

using Elrevia.Delphi.Units;


namespace mrReport
{
	[TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		
		// FORMULES POUR SQL
	
		public String SQLZoomAvecChargement()
		{
			int i;
	
			// Local list of the report's non-group BI fields; it is filled just below and freed
			// before returning.
			mrChampBI.TmrChampBIList ChampBISansGroupeList = new mrChampBI.TmrChampBIList();
			RemplirChampBISansGroupeList(ChampBISansGroupeList);
	
			((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;
	
			// SELECT
			
			string Result = "SELECT " + "\r" + "\n";
			// Emits one SELECT line per field. A zero-field list yields only the SELECT keyword
			// and blank lines.
			for (i = 0;i <= ChampBISansGroupeList.Count - 1;i ++)
			{
				// Records the field's zero-based column position in the generated SELECT: the
				// first field gets 0, the second 1, and so on.
				ChampBISansGroupeList[i].PlaceDansRequete = i;
				Result += "\t" + ChampBISansGroupeList[i].FormuleSQL(false, false, 1, null, 0);
	
				// The alias clause depends on the project's DW connection setting, not on the
				// model's own connection.
				if (((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrConnDW.IsAliasChamp)
				{
					Result += " AS " + ChampBISansGroupeList[i].AliasSQL;
				}
				
				// Puts a comma after every item except the last. With three fields, commas follow
				// items 0 and 1 only.
				if (i != ChampBISansGroupeList.Count - 1)
				{
					Result += ", ";
				}
				
				Result += "\r" + "\n";
			}
			
			// A blank line separates the SELECT clause from FROM.
			Result += "\r" + "\n";
			
			// FROM
			
			Result += "FROM " + "\r" + "\n" + "\t" + this.FmrModele.NomTableSQLAvecDelim;
			// On AS400 connections the table name is followed by the model's SQL alias.
			if (this.GetConnexion().IsAS400())
			{
				Result += " " + this.FmrModele.GetAliasSQL();
			}
			
			// Two line breaks end the FROM clause before the WHERE text is appended.
			Result += "\r" + "\n" + "\r" + "\n";
			
			// WHERE
			
			Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, null, true, null, null, this.mrFiltreWhere, ((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
					
			((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;

			// The list only references the report's fields, and it is freed once the SQL string is
			// complete.
			ChampBISansGroupeList.Free();
			return Result;
		}
		
		/// <summary>
		/// Builds zoom SQL over the tables in aTableDisponibleList. It gathers selectable source
		/// fields, adds link fields of their tables, lets the join helper choose joins, then
		/// generates SELECT, FROM and WHERE from that field and join set.
		/// </summary>
		public String SQLZoomSansChargement(mrTable.TmrTableList aTableDisponibleList)
		{
			int a;
			int b;
			
			mrChamp.TmrChampList tempChampList;
			mrChamp.TmrChampList SelectChampList;
	
			mrJointure.TmrJointureList tempJointureList = new mrJointure.TmrJointureList();
	
			// Virtual-link fields are reassigned against the available tables before any source
			// fields are gathered.
			this.FmrModele.ReaffecterChampDansLienVirtuel(aTableDisponibleList, this.FmrChampBIList);
			SelectChampList = new mrChamp.TmrChampList();
			// This call sets mrModeleEC and resets it to null in its finally block, so the owner's
			// mrModeleEC has to be set again after it returns, as the next statement does.
			this.RemplirChampSourceSsChargementZoomList(SelectChampList, aTableDisponibleList);
	
			((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;
	
			//tempTableList
			mrTable.TmrTableList tempTableList = new mrTable.TmrTableList();
			// Distinct tables that own the selected fields, used only to find link fields and
			// freed after that.
			mrTable.TmrTableList tableList;
			tableList = new mrTable.TmrTableList();
	
			// Le remplir avec les champs de la selectFiltreList
			for (a = 0;a <= SelectChampList.Count - 1;a ++)
			{
				// A field owned by a table adds its table once. Any other entry is cast to a BI
				// field, and the tables owning its used source fields are added instead.
				if (TComponentHelper.get_Owner(SelectChampList[a]) is mrTable.TmrTable)
				{
					if (tableList.IndexOf(TComponentHelper.get_Owner(SelectChampList[a])) == -1)
					{
						tableList.Add(TComponentHelper.get_Owner(SelectChampList[a]));
					}
				}
				else
				{
					// The source-field list is rebuilt and freed for each BI field.
					tempChampList = new mrChamp.TmrChampList();
					((mrChampBI.TmrChampBI) SelectChampList[a]).RemplirChampSourceUtilise(tempChampList, false, true);
	
					for (b = 0;b <= tempChampList.Count - 1;b ++)
					{
						if (TComponentHelper.get_Owner(tempChampList[b]) is mrTable.TmrTable)
						{
							if (tableList.IndexOf(TComponentHelper.get_Owner(tempChampList[b])) == -1)
							{
								tableList.Add(TComponentHelper.get_Owner(tempChampList[b]));
							}
						}
					}
					tempChampList.Free();
				}
			}
			
			// charger les Joins dans Select
			for (a = 0;a <= tableList.Count - 1;a ++)
			{
				// Adds every field of those tables that has at least one destination field,
				// skipping duplicates. These fields then take part in the join step and also
				// appear as columns in the SELECT below.
				for (b = 0;b <= tableList[a].mrChampList.Count - 1;b ++)
				{
					if (tableList[a].mrChampList[b].mrChampDestList.Count > 0)
					{
						if (SelectChampList.IndexOf(tableList[a].mrChampList[b]) == -1)
						{
							SelectChampList.Add(tableList[a].mrChampList[b]);
						}
					}
				}
			} 
			// The table list is no longer needed once the extra fields are in SelectChampList.
			tableList.Free();
			
			// Fills tempJointureList and tempTableList from the model, the available tables and
			// the final field list. Both lists are passed to the FROM and WHERE generators below.
			mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TmrReportFactory, this.FmrModele, aTableDisponibleList, SelectChampList, tempJointureList, tempTableList);
			
			// SELECT
			string Result = "SELECT " + "\r" + "\n";
			// Same SELECT layout as the loaded-model variant, but over the source fields plus the
			// added link fields.
			for (a = 0;a <= SelectChampList.Count - 1;a ++)
			{
				SelectChampList[a].PlaceDansRequete = a;
				Result += "\t" + SelectChampList[a].FormuleSQL(false, false, 1, null, 0);
				
				// Here the alias decision comes from the connection that owns the model.
				if (((mrConnexion.TmrConnexion) TComponentHelper.get_Owner(this.FmrModele)).IsAliasChamp)
				{
					Result += " AS " + SelectChampList[a].AliasSQL;
				}
				
				if (a != SelectChampList.Count - 1)
				{
					Result += ", ";
				}
				
				Result += "\r" + "\n";
			}
			
			Result += "\r" + "\n";
			
			// FROM
			Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, true, (mrConnexion.TmrConnexion) TComponentHelper.get_Owner(this.FmrModele), SelectChampList, tempJointureList);
			
			// WHERE
			Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.GeneratorMetaclass.Instance, tempTableList, true, tempJointureList, this.FmrModele.mrFiltreWhere, this.mrFiltreWhere, ((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
					
			// The join list is freed only after both FROM and WHERE have used it.
			tempJointureList.Free();
			
			((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
	
			tempTableList.Free();
			SelectChampList.Free();
	
			return Result;
		}
		
		
		// MODELE / REQUETE
		public mrTable.TmrTableList RetrouverRequete(mrChampReport.TmrChampReport aChampIndicateur)
		{
			int i;
			// Falls back to the model's full table list when no useful query contains the
			// indicator.
			mrTable.TmrTableList tempTableList = this.FmrModele.mrTableList;
			for (i = 0;i <= this.FmrModele.mrRequeteList.Count - 1;i ++)
			{
				// Queries not marked IsUtile are skipped entirely.
				if (this.FmrModele.mrRequeteList[i].IsUtile)
				{
					// Fields are reassigned against this query's tables before the containment
					// test.
					this.FmrModele.ReaffecterChampDansLienVirtuel(this.FmrModele.mrRequeteList[i].mrTableList, this.FmrChampBIList);
					if (aChampIndicateur.IsDansRequete(this.FmrModele.mrRequeteList[i].mrTableList))
					{
						// The first matching query wins; later queries are not examined.
						tempTableList = this.FmrModele.mrRequeteList[i].mrTableList;
						break;
					}
				}
			}
			// The returned list belongs to the model or query and must not be freed by the caller.
			return tempTableList;
		}

		public override mrModele.TmrModele GetModele()
		{
			mrModele.TmrModele Result = this.FmrModele;
			return Result;
		}

		// CHAMPS
		public override void GetChampBIList(mrChampBI.TmrChampBIList aListe)
		{

			int i;
			mrChampBI.TmrChampBIList ChampBIList;
			// Picks the field list that matches the report type. For any type not listed, nothing
			// is added.
			switch (this.FEtatType)
			{
				case mrConstante.TReportType.etTableau:
				case mrConstante.TReportType.etCamembert:
				case mrConstante.TReportType.etGraphique:
				case mrConstante.TReportType.etJauge:
					ChampBIList = this.FmrChampIndicateurList;
					break;
				case mrConstante.TReportType.etListing:
					ChampBIList = this.FmrChampListingList;
					break;
				case mrConstante.TReportType.etCellule:
					ChampBIList = this.FmrChampCelluleList;
					break;
				case mrConstante.TReportType.etZoneChamp:
				case mrConstante.TReportType.etComboBox:
				case mrConstante.TReportType.etListe:
					ChampBIList = this.FmrChampConditionList;
					break;
				default:
					return;
			}
			// Adds every field of the chosen list, checked or not, with no duplicate check.
			for (i = 0;i <= ChampBIList.Count - 1;i ++)
			{
				aListe.Add(ChampBIList[i]);
			}
			
			// Gauges also append their color-threshold fields after the indicators.
			if (this.FEtatType == mrConstante.TReportType.etJauge)
			{
				for (i = 0;i <= this.FmrChampSeuilCouleurList.Count - 1;i ++)
				{
					aListe.Add(this.FmrChampSeuilCouleurList[i]);
				}
			}

		}

		public void ChampReportAyantIndicateurDansClassementList(mrChampReport.TmrChampReportList aChampReportList, mrChampReport.TmrChampReport aChampIndicateur)
		{
			int i;
			// Line fields whose sort indicator is aChampIndicateur are added, then column fields.
			// Because object.Equals is used, a null indicator matches fields whose IndicateurTri
			// is null.
			for (i = 0; i <= this.FmrChampLigneList.Count - 1; i ++)
			{
				if (object.Equals(this.FmrChampLigneList[i].IndicateurTri, aChampIndicateur))
				{
					aChampReportList.Add(this.FmrChampLigneList[i]);
				}
			}

			for (i = 0; i <= this.FmrChampColonneList.Count - 1; i ++)
			{
				if (object.Equals(this.FmrChampColonneList[i].IndicateurTri, aChampIndicateur))
				{
					aChampReportList.Add(this.FmrChampColonneList[i]);
				}
			}
		}

		public void ChampReportAyantIndicateurDansPodiumList(mrChampReport.TmrChampReportList aChampReportList, mrChampReport.TmrChampReport aChampIndicateur)
		{
			int i;
			mrChampReport.TPodium tempPodium;
			
			// Podium is read only for fields flagged IsPodium. Matching lines are added first,
			// then matching columns.
			for (i = 0; i <= this.FmrChampLigneList.Count - 1; i ++)
			{
				if (this.FmrChampLigneList[i].IsPodium)
				{
					tempPodium = this.FmrChampLigneList[i].Podium;
					if (object.Equals(tempPodium.Indicateur, aChampIndicateur))
					{
						aChampReportList.Add(this.FmrChampLigneList[i]);
					}
				}
			}

			for (i = 0; i <= this.FmrChampColonneList.Count - 1; i ++)
			{
				if (this.FmrChampColonneList[i].IsPodium)
				{
					if (object.Equals(this.FmrChampColonneList[i].Podium.Indicateur, aChampIndicateur))
					{
						aChampReportList.Add(this.FmrChampColonneList[i]);
					}
				}
			}
		}
		
		// ZOOM

		public void RemplirtvChampSource(Elrevia.Vcl.TTreeView atv)
		{
			int i;
			int j;
			
			TTreeNode tempNoeud;
			TTreeNode tempNoeudParent;
			
			// A single report fills the tree from its BI fields. A multi-report builds one root
			// node per sub-report, with its checked, non-symbol listing fields as children.
			if (!(this.FIsMultiReport))
			{
				this.FmrChampBIList.RemplirTreeView(atv, false, this.GetmrLangue());
			}
			else
			{
				try 
				{
					// The updates are batched, and EndUpdate runs in the finally block even if
					// adding a node throws.
					atv.Items.BeginUpdate();
					atv.Items.Clear();
					for (i = 0;i <= this.FmrSousReportList.Count - 1;i ++)
					{
						// Each node carries its sub-report or field as the data object.
						tempNoeudParent = atv.Items.AddChildObject(null, this.FmrSousReportList[i].Nom, this.FmrSousReportList[i]);
						for (j = 0;j <= this.FmrSousReportList[i].mrChampListingList.Count - 1;j ++)
						{
							if (this.FmrSousReportList[i].mrChampListingList[j].IsChecked)
							{
								if (!(this.FmrSousReportList[i].mrChampListingList[j].IsSymbole))
								{
									tempNoeud = atv.Items.AddChildObject(tempNoeudParent, this.FmrSousReportList[i].mrChampListingList[j].Libelle, this.FmrSousReportList[i].mrChampListingList[j]);
									// Met l'icone
									tempNoeud.ImageIndex = this.FmrSousReportList[i].mrChampListingList[j].ImageIndex();
									tempNoeud.SelectedIndex = this.FmrSousReportList[i].mrChampListingList[j].ImageIndex();
								}
							}
						}
					}
				}
				finally
				{
					atv.Items.EndUpdate();
				}
			}
		}
		
		public void RemplirChampSelectList(mrChampReport.TmrChampReportList aListe)
		{
			int i;
			// Appends the checked fields for the report type, without clearing aListe. Pie charts
			// skip column fields; tables and charts add lines, then columns, then indicators.
			switch (this.FEtatType)
			{
				case mrConstante.TReportType.etTableau:
				case mrConstante.TReportType.etCamembert:
				case mrConstante.TReportType.etGraphique:
					for (i = 0;i <= this.FmrChampLigneList.Count - 1;i ++)
					{
						if (this.FmrChampLigneList[i].IsChecked)
						{
							aListe.Add(this.FmrChampLigneList[i]);
						}
					}
					
					if (this.FEtatType != mrConstante.TReportType.etCamembert)
					{
						for (i = 0;i <= this.FmrChampColonneList.Count - 1;i ++)
						{
							if (this.FmrChampColonneList[i].IsChecked)
							{
								aListe.Add(this.FmrChampColonneList[i]);
							}
						}
					}
					
					for (i = 0;i <= this.FmrChampIndicateurList.Count - 1;i ++)
					{
						if (this.FmrChampIndicateurList[i].IsChecked)
						{
							aListe.Add(this.FmrChampIndicateurList[i]);
						}
					}
					break;
				case mrConstante.TReportType.etListing:
					for (i = 0;i <= this.FmrChampListingList.Count - 1;i ++)
					{
						if (this.FmrChampListingList[i].IsChecked)
						{
							aListe.Add(this.FmrChampListingList[i]);
						}
					}
					break;
				case mrConstante.TReportType.etCellule:
					for (i = 0;i <= this.FmrChampCelluleList.Count - 1;i ++)
					{
						if (this.FmrChampCelluleList[i].IsChecked)
						{
							aListe.Add(this.FmrChampCelluleList[i]);
						}
					}
					break;
				case mrConstante.TReportType.etZoneChamp:
				case mrConstante.TReportType.etComboBox:
				case mrConstante.TReportType.etListe:
					
					// Condition reports add up to three condition fields, in this order:
					// remembered condition, condition, then sort condition. Each one is added only
					// if present.
					if (this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fConditionMemorise) != null)
					{
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fConditionMemorise));
					}
					
					if (this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fCondition) != null)
					{
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fCondition));
					}
					
					if (this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fConditionTri) != null)
					{
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(mrConstante.TFonctionType.fConditionTri));
					}
					
					break;
				case mrConstante.TReportType.etJauge:
					for (i = 0;i <= this.FmrChampIndicateurList.Count - 1;i ++)
					{
						if (this.FmrChampIndicateurList[i].IsChecked)
						{
							aListe.Add(this.FmrChampIndicateurList[i]);
						}
					}
					
					for (i = 0;i <= this.FmrChampSeuilCouleurList.Count - 1;i ++)
					{
						if (this.FmrChampSeuilCouleurList[i].IsChecked)
						{
							aListe.Add(this.FmrChampSeuilCouleurList[i]);
						}
					}
					break;
			}
			
			// Sorted break fields are appended for every report type, with no IsChecked test and
			// no duplicate check.
			for (i = 0;i <= this.FmrChampRuptureTrieeList.Count - 1;i ++)
			{
				aListe.Add(this.FmrChampRuptureTrieeList[i]);
			}
		}

		public void RemplirChampSousReportList(mrChampReport.TmrChampReportList aListe)
		{
			int i;
			// Each sub-report appends its own selection to the same list, in sub-report order.
			for (i = 0;i <= this.FmrSousReportList.Count - 1;i ++)
			{
				this.FmrSousReportList[i].RemplirChampSelectList(aListe);
			}
		}

		// RemplirValeur

		public void RecupererValeur(mrFormatCellule.TmrTableur aTableur)
		{
			// The active cell is fetched only when at least one zone, combo, prompt, fixed-field,
			// symbol, web-alert or podium feature applies.
			if (this.HasChampCalculeAvecZone() || this.HasCombo(true, false, true) || this.HasCombo(false, false, true) || this.HasInvite(true, false, true) || this.HasInvite(false, false, true) || this.HasZone(true) || this.HasZone(false) || this.HasChampFixerSurZone() || this.HasSymboleBuilderAvecZone() || this.HasAlerteWebAvecZone() || this.HasPodiumAvecZone())
			{
				// The range is released in the finally block, whichever retrieval step fails.
				mrFormatCellule.TmrRange tempRange = aTableur.GetCelluleActive();
				try 
				{
					// Each retrieval runs only if its own test holds, always in this order. For
					// example, calculated fields are read before drop-downs and prompts.
					if (this.HasChampCalculeAvecZone())
					{
						this.RecupererValeurZoneChampCalcule(aTableur, tempRange);
					}

					if (this.HasSymboleBuilderAvecZone())
					{
						this.RecupererValeurZoneSymbole(aTableur, tempRange);
					}
					if (this.HasAlerteWebAvecZone())
					{
						this.RecupererValeurZoneAlerteWeb(aTableur, tempRange);
					}

					if (this.HasCombo(true, false, true))
					{
						aTableur.RecupererValeurDropDown(this, true);
					}
					
					if (this.HasCombo(false, false, true))
					{
						aTableur.RecupererValeurDropDown(this, false);
					}
					
					if (this.HasInvite(true, false, true))
					{
						aTableur.RecupererValeurInvite(this, true);
					}
					
					if (this.HasInvite(false, false, true))
					{
						aTableur.RecupererValeurInvite(this, false);
					}
					
					if (this.HasZone(true))
					{
						this.RecupererValeurZoneFiltreZone(aTableur, true, tempRange);
					}
					
					if (this.HasZone(false))
					{
						this.RecupererValeurZoneFiltreZone(aTableur, false, tempRange);
					}
					
					if (this.HasChampFixerSurZone())
					{
						aTableur.RecupererValeurZoneChampFixerSurZone(this);
					}

					if (this.HasPodiumAvecZone())
					{
						this.RecupererValeurZonePodium(aTableur, tempRange);
					}

				}
				finally
				{
					tempRange.Liberer();
				}
			}
		}
		
		public void RemplirChampBISansGroupeList(mrChampBI.TmrChampBIList aListe)
		{
			int i;
	
			// Clears aListe, then keeps only the fields not flagged IsGroupe, in report order.
			aListe.Clear();
			for (i = 0;i <= this.FmrChampBIList.Count - 1;i ++)
			{
				if (!(this.FmrChampBIList[i].IsGroupe))
				{
					aListe.Add(this.FmrChampBIList[i]);
				}
			}
		}

		/// <summary>
		/// The report's BI fields that a zoom on a model read without loading can select: those
		/// whose table fields all belong to the available tables; groups only with aIsAvecGroupe.
		/// aListe is cleared first.
		/// </summary>
		public void RemplirChampBISsChargementZoomList(mrChampBI.TmrChampBIList aListe, mrTable.TmrTableList aTableDisponibleList, bool aIsAvecGroupe)
		{
			int i;
			int j;
			bool lIsDisponible;
			mrChamp.TmrChampList lChampSourceList;
			aListe.Clear();
			for (i = 0;i <= this.FmrChampBIList.Count - 1;i ++)
			{
				if (this.FmrChampBIList[i].IsGroupe && !aIsAvecGroupe)
				{
					continue;
				}
				lIsDisponible = true;
				lChampSourceList = new mrChamp.TmrChampList();
				this.FmrChampBIList[i].RemplirChampSourceUtilise(lChampSourceList, false, true);
				for (j = 0;j <= lChampSourceList.Count - 1;j ++)
				{
					// Only source fields owned by a table can make a BI field unavailable. A BI
					// field with no source fields stays available.
					if (TComponentHelper.get_Owner(lChampSourceList[j]) is mrTable.TmrTable && aTableDisponibleList.IndexOf(TComponentHelper.get_Owner(lChampSourceList[j])) == -1)
					{
						lIsDisponible = false;
					}
				}
				lChampSourceList.Free();
				if (lIsDisponible)
				{
					aListe.Add(this.FmrChampBIList[i]);
				}
			}
		}

		public void RemplirChampSourceSsChargementZoomList(mrChamp.TmrChampList aListe, mrTable.TmrTableList aTableDisponibleList)
		{
			mrChamp.TmrChampList SsChargementFiltreZoomList;
			int i;
			int j;
	
			mrChampBI.TmrChampBIList tempChampBIList = new mrChampBI.TmrChampBIList();
			// Group fields are excluded here because aIsAvecGroupe is false.
			this.RemplirChampBISsChargementZoomList(tempChampBIList, aTableDisponibleList, false);
	
			aListe.Clear();
	
			((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;
	
			try 
			{
				for (i = 0;i <= tempChampBIList.Count - 1;i ++)
				{
					// Database-computed fields are added themselves. For any other calculation
					// type, its used source fields are added instead, skipping ones already
					// present.
					if (tempChampBIList[i].CalculType == mrConstante.TCalculType.cBDD)
					{
						aListe.Add(tempChampBIList[i]);
					}
					else
					{
						SsChargementFiltreZoomList = new mrChamp.TmrChampList();
						tempChampBIList[i].RemplirChampSourceUtilise(SsChargementFiltreZoomList, false, false);
						for (j = 0;j <= SsChargementFiltreZoomList.Count - 1;j ++)
						{
							if (aListe.IndexOf(SsChargementFiltreZoomList[j]) == -1)
							{
								aListe.Add(SsChargementFiltreZoomList[j]);
							}
						}
						SsChargementFiltreZoomList.Free();
					}
				}
			}
			finally
			{
				// The temporary BI list is freed and mrModeleEC is reset even if gathering throws.
				tempChampBIList.Free();
				((mrProjet.TmrProjet) TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
			}
		}

		public mrChampBI.TmrChampBIList ChampUtilisePourZoomList()
		{
			ChampBIHolder holder = new ChampBIHolder();
			int i;
			mrFiltre.TmrFiltreList tempFiltreList;
			
			// The returned list is new and owned by the caller, though its items are the report's
			// own fields.
			holder.Result = new mrChampBI.TmrChampBIList();
			
				// Only table, listing and cell reports contribute layout fields. Every type then
				// adds break fields and filter fields.
				switch (this.FEtatType)
					{
						case mrConstante.TReportType.etTableau:
							for (i = 0;i <= this.FmrChampLigneList.Count - 1;i ++)
							{
								// Each field is handed with the holder by reference to
								// CollectCheckedField.
								CollectCheckedField(ref holder, this.FmrChampLigneList[i]);
							}
							for (i = 0;i <= this.FmrChampColonneList.Count - 1;i ++)
							{
								CollectCheckedField(ref holder, this.FmrChampColonneList[i]);
							}
							for (i = 0;i <= this.FmrChampIndicateurList.Count - 1;i ++)
							{
								CollectCheckedField(ref holder, this.FmrChampIndicateurList[i]);
							}
							break;
						case mrConstante.TReportType.etListing:
							for (i = 0;i <= this.FmrChampListingList.Count - 1;i ++)
							{
								CollectCheckedField(ref holder, this.FmrChampListingList[i]);
							}
							break;
						case mrConstante.TReportType.etCellule:
							for (i = 0;i <= this.FmrChampCelluleList.Count - 1;i ++)
							{
								CollectCheckedField(ref holder, this.FmrChampCelluleList[i]);
							}
							break;
					}
				
				for (i = 0;i <= this.FmrChampRuptureList.Count - 1;i ++)
				{
					CollectCheckedField(ref holder, this.FmrChampRuptureList[i]);
				}
				
				tempFiltreList = new mrFiltre.TmrFiltreList();
				// Filters are gathered recursively. Only report filters contribute, and each adds
				// its field only if it is not already in the result.
				this.mrFiltreWhere.GetmrFiltreRecursifList(tempFiltreList, true, false);
				for (i = 0;i <= tempFiltreList.Count - 1;i ++)
				{
					if (tempFiltreList[i] is mrFiltreReport.TmrFiltreReport)
					{
						if (holder.Result.IndexOf(((mrFiltreReport.TmrFiltreReport) tempFiltreList[i]).mrChamp) == -1)
						{
							holder.Result.Add(((mrFiltreReport.TmrFiltreReport) tempFiltreList[i]).mrChamp);
						}
					}
				}
				tempFiltreList.Free();
				return holder.Result;

			
		}
	}
}
