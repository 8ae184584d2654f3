/*
 * Turns formula zones into concrete values and answers questions about a report field. It
 * substitutes typed "{name...}" zones with formatted values, renames or replaces zones across the
 * If/Then/Else assistant and the formula text, and scans "[Name]" references to find cache or
 * usage dependencies. It also decides how a symbol field is calculated and orders values for
 * sorting. ClassCompareValeur gives a typed three-way comparison that CompareValeur uses for
 * ascending and descending sorts, while fixed sorts rely on the lookup lists PreparerFixer builds
 * from FValeurFixer, so PreparerFixer must run before such sorts. IsUsedTriSurIndicateur returns
 * the flag computed by InitialiserIsUsedTriSurIndicateur.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChampReport;
using static Elrevia.Delphi.Units.System;
using static Elrevia.Vcl.Units.SysUtils;
using static Elrevia.Vcl.Units.StrUtils;
using Exception = System.Exception;
using TList = Elrevia.Vcl.TList;

namespace mrChampReport
{
	[TUnitName("mrChampReport")]
	public partial class TmrChampReport : mrChampBI.TmrChampBI
	{
		///<summary>Remplacer toutes les zones de la formule avec des valeurs.</summary>
		///<param name = "aConnexion">Connexion pour le syntaxeSQL(passer une connexion quelconque).</param>
		///<param name = "aFormule">Formule d'assistant (SI...Alors...Sinon) √† modifier.</param>
		///<param name = "aValeurZoneList">Liste de valeurs correspondant aux zones.</param>
		///<param name = "aCalcul">Genere une requete BDD(syntaxeSQL) ou autre.</param>
		///<param name = "aIsPourTest">pour tester la validit√© formelle.</param>
		///<param name = "aIsUtiliserTypeEnParametre">Pour quitter les zones dont ils faut indiquer le type en parametre pour le test.
		///</param>
		///<param name = "aType">type de la zone en parametre.</param>
		///<returns>
		/// formule correcte pour Calcul.
		///</returns>
		public static string ClassRemplacerZoneParValeur(
			TmrChampReport.ChampReportClass Self
			, mrConnexion.TmrConnexion aConnexion
			, string aFormule
			, TStringList aValeurZoneList
			, mrConstante.TCalculType aCalcul
			, bool aIsPourTest
			, bool aIsUtiliserTypeEnParametre
			, mrConstante.TChampType aType)
		{
			// Works on a copy: the loop repeatedly takes the first remaining "{name" zone,
			// replaces it and counts it in vCompteX, so the k-th entry of aValeurZoneList feeds
			// the k-th zone still present at that point.
			string vFormule = aFormule;
			string vValeurZone = string.Empty;
			int vCompteX = 0;
			// Outside test mode, a null value list means nothing is replaced and the formula is
			// returned unchanged.
			if ((aValeurZoneList != null) | aIsPourTest)
			{
				while (ClassIsFormulePossedeName(Self, vFormule))
				{
					// Positions are 1-based; "{name" is found case-insensitively, then ':' and '}'
					// are searched from that position. Example: "a{name(Date):D}" gives start 2,
					// colon 13 and closing brace 15.
					int vDebPosName = Pos("{name", LowerCase(vFormule));
					int vPosDeuxP = PosEx(":", vFormule, vDebPosName);
					int vFinPosName = PosEx("}", vFormule, vDebPosName);
					// Extracts the type tag between the five characters of "{name" and the colon;
					// with the example above the length is 13-2-5=6, giving "(Date)". An untyped
					// zone "{name:X}" yields an empty tag.
					string vValeurCompare = MidStr(vFormule, vDebPosName + 5, vPosDeuxP - vDebPosName - 5);
					if (!aIsPourTest)
					{
						// In test mode the list is not read, so vValeurZone takes the placeholder
						// set by the type branch below.
						vValeurZone = aValeurZoneList[vCompteX];
					}
					//traiter le parametre de (Texte) et (Date)...
					if (SameText(vValeurCompare, "(Text)") || SameText(vValeurCompare, "(Texte)") || aIsUtiliserTypeEnParametre && SysUtils.CompareStr(vValeurCompare, "") == 0 && aType == mrConstante.TChampType.ftmrTexte)
					{
						// Reached for a (Text) or (Texte) tag, or, because && binds tighter than
						// ||, for an untyped zone when aIsUtiliserTypeEnParametre is set and aType
						// is text; test mode substitutes the literal Test.
						if (aIsPourTest)
						{
							vValeurZone = "Test";
						}
						else
						{
							// Outside the pPage product the cEmpty marker becomes an empty string
							// before quoting; in pPage it is passed on to the cAll test instead.
							if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cEmpty) == 0 && mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pPage)
							{
								vValeurZone = "";
							}
							else
							{
								// cAll under internal calculation becomes a pair of double quotes,
								// which the cInterne case below then wraps in another pair.
								if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == mrConstante.TCalculType.cInterne)
								{
									vValeurZone = "\"\"";
								}
							}
						}
						// cBDD hands quoting to the connection formatter with an equality operator
						// and no aggregation; cInterne and cTableur wrap in double quotes; any
						// other calculation type leaves the value unquoted.
						switch(aCalcul)
						{
							case mrConstante.TCalculType.cBDD:
								vValeurZone = aConnexion.FormaterValeur(vValeurZone, mrConstante.TChampType.ftmrTexte, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, true);
								break;
							case mrConstante.TCalculType.cInterne:
							case mrConstante.TCalculType.cTableur:
								vValeurZone = "\"" + vValeurZone + "\"";
								break;
							default:
								break;
						}
					}
					else if (SameText(vValeurCompare, "(Date)") || aIsUtiliserTypeEnParametre && SysUtils.CompareStr(vValeurCompare, "") == 0 && aType == mrConstante.TChampType.ftmrDate)
					{
						// Date zones: a (Date) tag, or an untyped zone with
						// aIsUtiliserTypeEnParametre and a date aType. Test mode uses today's date
						// as text, and a cEmpty value becomes "0".
						if (aIsPourTest)
						{
							vValeurZone = DateToStr(global::Elrevia.Vcl.Units.SysUtils.Date());
						}
						else
						{
							if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cEmpty) == 0)
							{
								vValeurZone = "0";
							}
						}
						switch(aCalcul)
						{
							case mrConstante.TCalculType.cBDD:
								vValeurZone = aConnexion.FormaterValeur(vValeurZone, mrConstante.TChampType.ftmrDate, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, true);
								break;
							case mrConstante.TCalculType.cInterne:
								// Under internal calculation cAll maps to the expression
								// CurrToDate(null); any other value, including "0" from cEmpty, is
								// wrapped as StrToDate("...").
								if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cAll) == 0)
								{
									vValeurZone = "CurrToDate(null)";
								}
								else
								{
									vValeurZone = "StrToDate(\"" + vValeurZone + "\")";
								}
								break;
							case mrConstante.TCalculType.cTableur:
								vValeurZone = "\"" + vValeurZone + "\"";
								break;
							default:
								break;
						}
					}
					else if (SameText(vValeurCompare, "(DateTime)") || aIsUtiliserTypeEnParametre && SysUtils.CompareStr(vValeurCompare, "") == 0 && aType == mrConstante.TChampType.ftmrDateTime)
					{
						// Same pattern as the date branch, with the current date and time in test
						// mode and the DateTime conversion and formatter type.
						if (aIsPourTest)
						{
							vValeurZone = DateTimeToStr(Now());
						}
						else
						{
							if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cEmpty) == 0)
							{
								vValeurZone = "0";
							}
						}
						switch(aCalcul)
						{
							case mrConstante.TCalculType.cBDD:
								vValeurZone = aConnexion.FormaterValeur(vValeurZone, mrConstante.TChampType.ftmrDateTime, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, true);
								break;
							case mrConstante.TCalculType.cInterne:
								if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cAll) == 0)
								{
									vValeurZone = "CurrToDateTime(null)";
								}
								else
								{
									vValeurZone = "StrToDateTime(\"" + vValeurZone + "\")";
								}
								break;
							case mrConstante.TCalculType.cTableur:
								vValeurZone = "\"" + vValeurZone + "\"";
								break;
							default:
								break;
						}
					}
					else if (SameText(vValeurCompare, "(Time)") || aIsUtiliserTypeEnParametre && SysUtils.CompareStr(vValeurCompare, "") == 0 && aType == mrConstante.TChampType.ftmrTime)
					{
						// Time variant of the same pattern; test mode uses the current time.
						if (aIsPourTest)
						{
							vValeurZone = TimeToStr(Now());
						}
						else
						{
							if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cEmpty) == 0)
							{
								vValeurZone = "0";
							}
						}
						switch(aCalcul)
						{
							case mrConstante.TCalculType.cBDD:
								vValeurZone = aConnexion.FormaterValeur(vValeurZone, mrConstante.TChampType.ftmrTime, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, true);
								break;
							case mrConstante.TCalculType.cInterne:
								if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cAll) == 0)
								{
									vValeurZone = "CurrToTime(null)";
								}
								else
								{
									vValeurZone = "StrToTime(\"" + vValeurZone + "\")";
								}
								break;
							case mrConstante.TCalculType.cTableur:
								vValeurZone = "\"" + vValeurZone + "\"";
								break;
							default:
								break;
						}
					}
					else
					{
						// Numeric zones take "1" in test mode, "0" for cEmpty and "null" for cAll
						// under internal calculation; they are never wrapped in quotes.
						if (SameText(vValeurCompare, "(Num)") || SameText(vValeurCompare, "(Numerique)") || aIsUtiliserTypeEnParametre && SysUtils.CompareStr(vValeurCompare, "") == 0 && aType == mrConstante.TChampType.ftmrNumerique)
						{
							if (aIsPourTest)
							{
								vValeurZone = "1";
							}
							else
							{
								if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cEmpty) == 0)
								{
									vValeurZone = "0";
								}
								else
								{
									if (SysUtils.CompareStr(vValeurZone, mrConstante.Units.mrConstante.cAll) == 0 && aCalcul == mrConstante.TCalculType.cInterne)
									{
										vValeurZone = "null";
									}
								}
							}
							// Every numeric value, the test placeholder included, goes through
							// ClassChangerSeparateurDecimal for aCalcul before the cBDD
							// formatting.
							vValeurZone = mrReport.TmrReport.ClassChangerSeparateurDecimal(
								mrReport.TmrReport.TmrReportFactory.reportFactoryInstance, vValeurZone, aCalcul, true);
							if (aCalcul == mrConstante.TCalculType.cBDD)
							{
								vValeurZone = aConnexion.FormaterValeur(vValeurZone, mrConstante.TChampType.ftmrNumerique, mrConstante.TFiltreOperateurType.opEgal, mrConstante.TAgregationType.aAucune, true);
							}
						}
						else
						{
							// Zones matching no typed branch: outside test mode the raw list value
							// is inserted after the same separator conversion; in test mode a
							// typed zone is required and rs_DevezUtiliserZoneTypee is raised.
							if (!aIsPourTest)
							{
								//Et la on remplace le separateur avec le bon
								vValeurZone = mrReport.TmrReport.ClassChangerSeparateurDecimal(
									mrReport.TmrReport.TmrReportFactory.reportFactoryInstance, vValeurZone, aCalcul, true);
							}
							else
							{
								throw new Exception(mrResourceString.Units.mrResourceString.rs_DevezUtiliserZoneTypee);
							}
						}
					}
					// Replaces every occurrence of the full zone text, so identical zones later in
					// the formula take this same value while consuming only one list entry.
					vFormule = StringReplace(vFormule, MidStr(vFormule, vDebPosName, vFinPosName - vDebPosName + 1), vValeurZone, TReplaceFlags.rfReplaceAll);
					vCompteX++;
				}
			}
			return vFormule;
		}

		public void Dupliquer_RemplacerZoneParZone(string aOldZone, string aNewZone)
		{
			// One ZoneRename is passed by reference to every RenameZoneInFormula call, covering
			// each Si and Alors condition, the Sinon branch and the plain formula text. The
			// assistant parts are skipped when FmrAssistantTransfo is null, but FTexteFormule is
			// processed in every case.
			ZoneRename vZoneRename = default(ZoneRename);
			vZoneRename.aNewZone = aNewZone;
			vZoneRename.aOldZone = aOldZone;
			if (FmrAssistantTransfo != null)
			{
				for (int I = 0; I <= FmrAssistantTransfo.mrSiAlorsList.Count - 1; I++)
				{
					FmrAssistantTransfo.mrSiAlorsList[I].Si = RenameZoneInFormula(ref vZoneRename, FmrAssistantTransfo.mrSiAlorsList[I].Si);
					FmrAssistantTransfo.mrSiAlorsList[I].Alors = RenameZoneInFormula(ref vZoneRename, FmrAssistantTransfo.mrSiAlorsList[I].Alors);
				}
				FmrAssistantTransfo.Sinon = RenameZoneInFormula(ref vZoneRename, FmrAssistantTransfo.Sinon);
			}
			FTexteFormule = RenameZoneInFormula(ref vZoneRename, FTexteFormule);
		}

		public void Dupliquer_RemplacerZoneParValeur(string aOldZone, string aNewValeur)
		{
			// Builds a ValueChange with the delimiters ApplyValueToFormula will use, then walks
			// the same formula parts as Dupliquer_RemplacerZoneParZone.
			ValueChange vValueChange = default(ValueChange);
			vValueChange.aNewValeur = aNewValeur;
			vValueChange.aOldZone = aOldZone;
			// Spreadsheet calculation puts double quotes around text and dates and no delimiter
			// around numbers.
			if (FCalculType == mrConstante.TCalculType.cTableur)
			{
				vValueChange.syntaxeSQL.DelimTexteG = "\"";
				vValueChange.syntaxeSQL.DelimTexteD = "\"";
				vValueChange.syntaxeSQL.DelimDateG = "\"";
				vValueChange.syntaxeSQL.DelimDateD = "\"";
				vValueChange.syntaxeSQL.DelimNumG = "";
				vValueChange.syntaxeSQL.DelimNumD = "";
			}
			else
			{
				// Otherwise the syntax comes from the owning report's connection, or in a
				// multi-report from the report owning mrChampSource; with no mrChampSource it
				// keeps its default value.
				if (!((mrReport.TmrReport)Owner).IsMultiReport)
				{
					vValueChange.syntaxeSQL = ((mrReport.TmrReport)Owner).GetConnexion().SyntaxeSQL;
				}
				else
				{
					if (mrChampSource != null)
					{
						vValueChange.syntaxeSQL = ((mrReport.TmrReport)mrChampSource.Owner).GetConnexion().SyntaxeSQL;
					}
				}
			}
			if (FmrAssistantTransfo != null)
			{
				for (int I = 0; I <= FmrAssistantTransfo.mrSiAlorsList.Count - 1; I++)
				{
					FmrAssistantTransfo.mrSiAlorsList[I].Si = ApplyValueToFormula(ref vValueChange, FmrAssistantTransfo.mrSiAlorsList[I].Si);
					FmrAssistantTransfo.mrSiAlorsList[I].Alors = ApplyValueToFormula(ref vValueChange, FmrAssistantTransfo.mrSiAlorsList[I].Alors);
				}
				FmrAssistantTransfo.Sinon = ApplyValueToFormula(ref vValueChange, FmrAssistantTransfo.Sinon);
			}
			FTexteFormule = ApplyValueToFormula(ref vValueChange, FTexteFormule);
		}

		/// <summary>
		/// PreparerFixer();
		/// </summary>
		public void PreparerFixer()
		{
			// Rebuilds both lookup lists on each call, reusing existing instances. The sorted copy
			// is case-sensitive and accepts duplicates, so every value of FValeurFixer is kept and
			// Find can binary-search it.
			if (FValeurFixerTriee != default(TStringList))
			{
				FValeurFixerTriee.Clear();
			}
			else
			{
				FValeurFixerTriee = new TStringList();
				FValeurFixerTriee.CaseSensitive = true;
				FValeurFixerTriee.Sorted = true;
				FValeurFixerTriee.Duplicates = TDuplicates.dupAccept;
			}
			if (FValeurFixerIndex != default(TStringList))
			{
				FValeurFixerIndex.Clear();
			}
			else
			{
				FValeurFixerIndex = new TStringList();
			}
			for (int I = 0; I <= FValeurFixer.Count - 1; I++)
			{
				FValeurFixerTriee.Add(FValeurFixer[I]);
			}
			// Entry i of FValeurFixerIndex holds, as text, the position in FValeurFixer of the
			// i-th sorted value. Example: FValeurFixer b,a,c gives sorted a,b,c and index 1,0,2.
			// IndexOf returns the first match, so duplicate values share one position.
			for (int I = 0; I <= FValeurFixer.Count - 1; I++)
			{
				FValeurFixerIndex.Add(IntToStr(FValeurFixer.IndexOf(FValeurFixerTriee[I])));
			}
		}

		/// <summary>Savoir si le champ est utilisŽ dans une cacche ‡ cocher utilisant elle mˆme
		/// le champ en cours </summary>
		public bool IsUtiliseCacherElement1Ligne()
		{
			int vPos = default;
			TmrChampReport vChampReport = default;
			int vLenNom = default;
			string vFormule = string.Empty;
			// A field used by its own row cache settles the question; otherwise, for a calculated
			// field, each field referenced as [Name] in the formula is checked in turn.
			bool Result = IsUsedInRowCache(this, this);
			if (!Result)
			{
				if (IsCalcule(true))
				{
					vFormule = FTexteFormule;
					vPos = Pos("[", vFormule);
					while (vPos != 0 && !Result)
					{
						// The name spans from the first '[' to the first ']' of the remaining
						// text, so the scan relies on brackets appearing as [Name] pairs. Example:
						// "[A]+[B]*[A]" gives vPos 1 and vLenNom 1, name A.
						vLenNom = Pos("]", vFormule) - vPos - 1;
						string vNom = MidStr(vFormule, vPos + 1, vLenNom);
						// Names not found in FList come back null and are skipped.
						vChampReport = (TmrChampReport)FList.GetByNom(vNom, null, true);
						if (vChampReport != null && IsUsedInRowCache(this, vChampReport))
						{
							Result = true;
							break;
						}
						else
						{
							// All copies of the handled reference are removed, so "[A]+[B]*[A]"
							// becomes "+[B]*" and each distinct name is looked up once; the loop
							// ends when no '[' remains.
							vFormule = StringReplace(vFormule, MidStr(vFormule, vPos, vLenNom + 2), "", TReplaceFlags.rfReplaceAll);
							vPos = Pos("[", vFormule);
						}
					}
				}
			}
			return Result;
		}

		/// <summary>Savoir si le champ est utilisŽ dans une cacche ‡ cocher utilisant elle mˆme 
		/// le champ en cours</summary>
		public bool IsUtiliseCacherElement1Colonne()
		{
			int vPos = default;
			TmrChampReport vChampReport = default;
			int vLenNom = default;
			string vFormule = string.Empty;
			// Column counterpart of the row check above: the same [Name] scan, with
			// IsUsedInColumnCache as the test.
			bool Result = IsUsedInColumnCache(this, this);
			if (!Result)
			{
				if (IsCalcule(true))
				{
					vFormule = FTexteFormule;
					vPos = Pos("[", vFormule);
					while (vPos != 0 && !Result)
					{
						vLenNom = Pos("]", vFormule) - vPos - 1;
						string vNom = MidStr(vFormule, vPos + 1, vLenNom);
						vChampReport = (TmrChampReport)FList.GetByNom(vNom, null, true);
						if (vChampReport != null && IsUsedInColumnCache(this, vChampReport))
						{
							Result = true;
							break;
						}
						else
						{
							vFormule = StringReplace(vFormule, MidStr(vFormule, vPos, vLenNom + 2), "", TReplaceFlags.rfReplaceAll);
							vPos = Pos("[", vFormule);
						}
					}
				}
			}
			return Result;
		}

		/// <summary>Savoir si on utilise le champ aChampReport en param√®tre dans ce champ.
		/// Essaye ‡ l'envers pour pouvoir mettre a jour les [].
		/// </summary>
		public bool IsUtilise(TmrChampReport aChampReport)
		{
			// ChampUsageArgs carries aChampReport into IsUsedByChamp, which is tried on each field
			// referenced in the formula. Unlike the cache checks, the field itself is not tested
			// first, and a non-calculated field returns false.
			ChampUsageArgs vUsageArgs = default(ChampUsageArgs);
			vUsageArgs.aChampReport = aChampReport;
			int vPos = default;
			TmrChampReport vChampReport = default;
			int vLenNom = default;
			string vFormule = string.Empty;
			bool Result = false;
			if (IsCalcule(true))
			{
				vFormule = FTexteFormule;
				vPos = Pos("[", vFormule);
				while (vPos != 0 && ! Result)
				{
					vLenNom = Pos("]", vFormule) - vPos - 1;
					string vNom = MidStr(vFormule, vPos + 1, vLenNom);
					vChampReport = (TmrChampReport)FList.GetByNom(vNom, null, true);
					if (vChampReport != null && IsUsedByChamp(ref vUsageArgs, vChampReport))
					{
						Result = true;
						break;
					}
					else
					{
						vFormule = StringReplace(vFormule, MidStr(vFormule, vPos, vLenNom + 2), "", TReplaceFlags.rfReplaceAll);
						vPos = Pos("[", vFormule);
					}
				}
			}
			return Result;
		}

		///<summary>IsDansRequete.
		/// Savoir si l'ensemble des champs sources ne comprends qu'un ensemble de table disponible
		/// passé en paramètre.
		///</summary>
		///<param name = "aTableDisponibleList">Liste de table disponible.</param>
		///<returns>true si les tables utilisée dans ce champ contenu dans la liste des tables disponibles.</returns>
		///<remarks>
		///Valide si tous les champs utilisés par les éléments non cachés sont encore dans la requete.
		/// </remarks>
		public bool IsDansRequete(mrTable.TmrTableList aTableDisponibleList)
		{
			int vCompteX = default;
			// The temporary list receives the source fields from RemplirChampSourceUtilise and is
			// freed in the finally block even if filling throws.
			mrChamp.TmrChampList vChampSourceUtilise = new mrChamp.TmrChampList();
			bool Result = default;
			try
			{
				RemplirChampSourceUtilise(vChampSourceUtilise, false, true);
				// Starts true, so a field with no source fields counts as inside the query; the
				// first source whose owning table is absent from aTableDisponibleList makes it
				// false.
				Result = true;
				for (vCompteX = 0; vCompteX <= vChampSourceUtilise.Count - 1; vCompteX++)
				{
					if (aTableDisponibleList.IndexOf(vChampSourceUtilise[vCompteX].Owner) == -1)
					{
						Result = false;
						break;
					}
				}
			}
			finally
			{
				vChampSourceUtilise.Free();
			}
			return Result;
		}

		///<summary>IsNeededMR.
		/// Sert pour optimiser les λchanges avec le serveur MR dans le cas ou 
		/// il y a un symbole avec pas d'agregation.(sur le serveur il n'y a pas
		/// de raison de selectioner le champs dans la requete puisqu'il sera recalculer
		/// avec les valeurs des champ utilisés).
		///</summary>
		///<returns>true si le literal a besoin de la valeur de MR pour s'exécuter.</returns>
		public bool IsNeededMR()
		{
			// True only when the field has no aggregation.
			bool Result = FAgregation == mrConstante.TAgregationType.aAucune;
			return Result;
		}

		///<summary>CalculSymboleType.
		/// <p> Renvois le mode de calcul d'un champ symbole SANS agrégation
		/// en indépendent si on est forcé en calcul interne.</p>
		///</summary>
		///<returns>cInterne/cBDD/cTableur.</returns>
		public mrConstante.TCalculType CalculSymboleType()
		{
			mrConstante.TCalculType result = default;
			// Calling this on a non-symbol field raises an ExceptionDetail.
			if (!FIsSymbole)
			{
				throw new mrCommun.ExceptionDetail("Interne : il ne faut pas appeler cette méthode sur un champ non symbole", "");
			}
			// Spreadsheet and internal modes are kept as set; any other mode becomes internal in a
			// multi-report.
			if (FCalculType == mrConstante.TCalculType.cTableur)
			{
				result = mrConstante.TCalculType.cTableur;
			}
			else
			{
				if (FCalculType == mrConstante.TCalculType.cInterne)
				{
					result = mrConstante.TCalculType.cInterne;
				}
				else
				{
					if (((mrReport.TmrReport)Owner).IsMultiReport)
					{
						result = mrConstante.TCalculType.cInterne;
					}
					else
					{
						// A symbol backed by a TmrChampReport stays in the database only when its
						// percentage, cumulative and difference/variation modes are all aValeur;
						// any other mode needs internal calculation. A symbol of another class
						// uses the database.
						if (FmrChampSymbole is TmrChampReport)
						{
							if (((TmrChampReport)FmrChampSymbole).Pourcentage.Mode == mrConstante.TOperationIndicateurType.aValeur && ((TmrChampReport)FmrChampSymbole).Cumul.Mode == mrConstante.TOperationIndicateurType.aValeur && ((TmrChampReport)FmrChampSymbole).DifferenceVariation.Mode == mrConstante.TOperationIndicateurType.aValeur)
							{
								result = mrConstante.TCalculType.cBDD;
							}
							else
							{
								result = mrConstante.TCalculType.cInterne;
							}
						}
						else
						{
							result = mrConstante.TCalculType.cBDD;
						}
					}
				}
			}
			return result;
		}

		///<summary>IsAfficherZeroParDefaut.
		///</summary>
		public bool IsAfficherZeroParDefaut()
		{
			bool result = default;
			mrConstante.TAgregationType vAgregationTypeAffiche = FAgregation;
			// Only sum and count aggregations return true.
			switch (vAgregationTypeAffiche)
			{
				case mrConstante.TAgregationType.aSomme:
				case mrConstante.TAgregationType.aNombreDe:
					result = true;
					break;
				default:
					result = false;
					break;
			}
			return result;
		}

		public static int ClassCompareValeur(TmrChampReport.ChampReportClass Self, string aValeur1, string aValeur2, mrConstante.TChampType aChampType)
		{
			int Result = default;
			// Returns -1, 0 or 1 as aValeur1 compares with aValeur2; types not listed return 0.
			switch (aChampType)
			{
				case mrConstante.TChampType.ftmrTexte:
				case mrConstante.TChampType.ftmrBooleen:
					// Text and boolean use CompareStr, reduced to its sign.
					if (SysUtils.CompareStr(aValeur1, aValeur2) > 0)
					{
						Result = 1;
					}
					else if (SysUtils.CompareStr(aValeur1, aValeur2) < 0)
					{
						Result = -1;
					}
					else
					{
						Result = 0;
					}
					break;
				case mrConstante.TChampType.ftmrNumerique:
					try
					{
						// Empty strings sort before any number: two empties give 0, and a value
						// against an empty gives 1 once it parses.
						if (SysUtils.CompareStr(aValeur2, "") == 0)
						{
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = 0;
							}
							else
							{
								// The parse result is discarded; the call only validates, so a bad
								// value jumps to the text fallback.
								StrToFloat(aValeur1);
								Result = 1;
							}
						}
						else
						{
							//vérifie la conversion de nbre existante sinon exception.
							StrToFloat(aValeur2);
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = -1;
							}
							else
							{
								// Subtracting in reverse order flips the sign back: "10" against
								// "9" yields 9-10 = -1, so Result is 1, whereas the text fallback
								// would give -1.
								double vDiff = StrToFloat(aValeur2) - StrToFloat(aValeur1);
								if (vDiff > 0)
								{
									Result = -1;
								}
								else if (vDiff < 0)
								{
									Result = 1;
								}
								else
								{
									Result = 0;
								} //diff
							}
						}
					}
					catch (Exception)
					{
						// Any conversion failure falls back to a plain text comparison of the two
						// strings.
						Result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte);
					}
					break;
				case mrConstante.TChampType.ftmrDateTime:
					// Date-time, date and time follow the numeric pattern with the matching
					// conversion: empty values first, and text fallback on failure.
					try
					{
						if (SysUtils.CompareStr(aValeur2, "") == 0)
						{
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = 0;
							}
							else
							{
								StrToDateTime(aValeur1);
								Result = 1;
							}
						}
						else
						{
							//vérifie la conversion de nbre existante sinon exception.
							StrToDateTime(aValeur2);
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = -1;
							}
							else
							{
								double vDiff = StrToDateTime(aValeur2) - StrToDateTime(aValeur1);
								if (vDiff > 0)
								{
									Result = -1;
								}
								else if (vDiff < 0)
								{
									Result = 1;
								}
								else
								{
									Result = 0;
								} //vDiff
							}
						}
					}
					catch (Exception)
					{
						Result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte);
					}
					break;
				case mrConstante.TChampType.ftmrDate:
					try
					{
						//vérifie la conversion de nbre existante sinon exception.
						if (SysUtils.CompareStr(aValeur2, "") == 0)
						{
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = 0;
							}
							else
							{
								StrToDate(aValeur1);
								Result = 1;
							}
						}
						else
						{
							StrToDate(aValeur2);
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = -1;
							}
							else
							{
								double vDiff = StrToDate(aValeur2) - StrToDate(aValeur1);
								if (vDiff > 0)
								{
									Result = -1;
								}
								else if (vDiff < 0)
								{
									Result = 1;
								}
								else
								{
									Result = 0;
								} //vDiff
							}
						}
					}
					catch (Exception)
					{
						Result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte);
					}
					break;
				case mrConstante.TChampType.ftmrTime:
					try
					{
						if (SysUtils.CompareStr(aValeur2, "") == 0)
						{
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = 0;
							}
							else
							{
								StrToTime(aValeur1);
								Result = 1;
							}
						}
						else
						{
							//vérifie la conversion de nbre existante sinon exception.
							StrToTime(aValeur2);
							if (SysUtils.CompareStr(aValeur1, "") == 0)
							{
								Result = -1;
							}
							else
							{
								double vDiff = StrToTime(aValeur2) - StrToTime(aValeur1);
								if (vDiff > 0)
								{
									Result = -1;
								}
								else if (vDiff < 0)
								{
									Result = 1;
								}
								else
								{
									Result = 0;
								} //vDiff
							}
						}
					}
					catch (Exception)
					{
						Result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte);
					}
					break;
				default:
					Result = 0;
					break;
			}
			return Result;
		}

		/// <summary>
		///   CompareValeur
		///   Sorter des ch’nes de caractŠres de la mˆme maniŠre que le tri des champs.
		/// </summary>
		public int CompareValeur(string Item1, string Item2)
		{
			int Result = default;
			int vPosI1 = default;
			int vPosI2 = default;
			// When the podium has an "other" entry, its label sorts after any different value,
			// whatever the sort mode.
			if (FIsPodium && FPodium.IsAutre)
			{
				if (SysUtils.CompareStr(Item1, FPodium.LibelleAutre) == 0 && SysUtils.CompareStr(Item2, FPodium.LibelleAutre) != 0)
				{
					return 1;
				}
				else if (SysUtils.CompareStr(Item2, FPodium.LibelleAutre) == 0 && SysUtils.CompareStr(Item1, FPodium.LibelleAutre) != 0)
				{
					return -1;
				}
			}
			switch (FTri)
			{
				case mrConstante.TTriType.tCroissant:
					// Ascending and descending share ClassCompareValeur on FTypeChamp; descending
					// only swaps the arguments.
					Result = ClassCompareValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, Item1, Item2, FTypeChamp);
					break;
				case mrConstante.TTriType.tDecroissant:
					Result = ClassCompareValeur(TObjectHelper.ClassType(this) as TmrChampReport.ChampReportClass, Item2, Item1, FTypeChamp);
					break;
				case mrConstante.TTriType.tFixeSansAjout:
				case mrConstante.TTriType.tFixeAjoutDebut:
					// Fixed sorts need PreparerFixer to have built both lookup lists from the
					// current FValeurFixer. Find binary-searches the sorted copy, and the index
					// maps a hit back to its position in FValeurFixer, or -1 when the value is not
					// fixed.
					if (!FValeurFixerTriee.Find(Item1, ref vPosI1))
					{
						vPosI1 = -1;
					}
					else
					{
						vPosI1 = StrToInt(FValeurFixerIndex[vPosI1]);
					}
					if (!FValeurFixerTriee.Find(Item2, ref vPosI2))
					{
						vPosI2 = -1;
					}
					else
					{
						vPosI2 = StrToInt(FValeurFixerIndex[vPosI2]);
					}
					//Peermettre de faire ajout debut avec tous les elements non fixes, pas d'index unique dans FValeurFixer
					if (vPosI1 < vPosI2)
					{
						Result = -1;
					}
					else if (vPosI1 > vPosI2)
					{
						Result = 1;
					}
					else
					{
						// Non-fixed values carry -1, so here they sort before every fixed value;
						// two non-fixed values fall back to CompareStr, and equal fixed positions
						// compare as 0. Example with FValeurFixer b,a: "z" (-1) against "a" (1)
						// gives -1.
						if (vPosI1 == -1 && SysUtils.CompareStr(Item1, Item2) < 0)
						{
							Result = -1;
						}
						else if (vPosI1 == -1 && SysUtils.CompareStr(Item1, Item2) > 0)
						{
							Result = 1;
						}
						else
						{
							Result = 0;
						}
					}
					break;
				case mrConstante.TTriType.tFixeAjoutFin:
					if (!FValeurFixerTriee.Find(Item1, ref vPosI1))
					{
						vPosI1 = -1;
					}
					else
					{
						vPosI1 = StrToInt(FValeurFixerIndex[vPosI1]);
					}
					if (!FValeurFixerTriee.Find(Item2, ref vPosI2))
					{
						vPosI2 = -1;
					}
					else
					{
						vPosI2 = StrToInt(FValeurFixerIndex[vPosI2]);
					}
					//Peermettre de faire ajout fin avec tous les elements non fixes, pas d'index unique dans FValeurFixer
					if (vPosI1 == -1 && vPosI2 != -1)
					{
						// For tFixeAjoutFin, non-fixed values move after the fixed ones: "z" (-1)
						// against "a" (1) gives 1 here. The fixed positions and the CompareStr
						// tie-break then work as above.
						Result = 1;
					}
					else if (vPosI1 != -1 && vPosI2 == -1)
					{
						Result = -1;
					}
					else if (vPosI1 < vPosI2)
					{
						Result = -1;
					}
					else if (vPosI1 > vPosI2)
					{
						Result = 1;
					}
					else
					{
						if (vPosI1 == -1 && SysUtils.CompareStr(Item1, Item2) < 0)
						{
							Result = -1;
						}
						else if (vPosI1 == -1 && SysUtils.CompareStr(Item1, Item2) > 0)
						{
							Result = 1;
						}
						else
						{
							Result = 0;
						}
					}
					break;
				default:
					// Other sort types leave items compared as equal.
					Result = 0;
					break;
			}
			return Result;
		}

		///<summary>IsUsedTriSurIndicateur.
		///</summary>
		public bool IsUsedTriSurIndicateur()
		{
			// Reflects the report's sort settings as of the last call to
			// InitialiserIsUsedTriSurIndicateur.
			bool Result = FIsUsedTriSurIndicateur;
			return Result;
		}

		public void InitialiserIsUsedTriSurIndicateur()
		{
			int vCompteX = default;
			// Sets the flag when any checked line field, or failing that any checked column field,
			// sorts ascending or descending with this field as its indicator; fixed sort modes on
			// such fields leave it false.
			FIsUsedTriSurIndicateur = false;
			mrReport.TmrReport vReport = (mrReport.TmrReport)Owner;
			for (vCompteX = 0; vCompteX <= vReport.mrChampLigneList.Count - 1; vCompteX++)
			{
				if (object.Equals(vReport.mrChampLigneList[vCompteX].IndicateurTri, this) && vReport.mrChampLigneList[vCompteX].IsChecked)
				{
					switch (vReport.mrChampLigneList[vCompteX].Tri)
					{
						case mrConstante.TTriType.tCroissant:
						case mrConstante.TTriType.tDecroissant:
							FIsUsedTriSurIndicateur = true;
							break;
							//ignore le tFixe, tFixeAjoutDebut, tFixeAjoutFin bien plus fort
					}
					if (FIsUsedTriSurIndicateur)
					{
						break;
					}
				}
			}
			if (!FIsUsedTriSurIndicateur)
			{
				for (vCompteX = 0; vCompteX <= vReport.mrChampColonneList.Count - 1; vCompteX++)
				{
					if (object.Equals(vReport.mrChampColonneList[vCompteX].IndicateurTri, this) && vReport.mrChampColonneList[vCompteX].IsChecked)
					{
						switch (vReport.mrChampColonneList[vCompteX].Tri)
						{
							case mrConstante.TTriType.tCroissant:
							case mrConstante.TTriType.tDecroissant:
								FIsUsedTriSurIndicateur = true;
								break;
								//ignore le tFixe, tFixeAjoutDebut, tFixeAjoutFin bien plus fort
						}
						if (FIsUsedTriSurIndicateur)
						{
							break;
						}
					}
				}
			}
		}

		//***Pourcentage
		public void SetAffichageReferenceLigne(TmrChampReport aChpLigne)
		{
			// Sets the line field used as percentage reference; the column and indicator
			// references are set separately by the two setters below.
			FPourcentage.ReferenceLigne = aChpLigne;
		}

		public void SetAffichageReferenceColonne(TmrChampReport aChpColonne)
		{
			FPourcentage.ReferenceColonne = aChpColonne;
		}

		public void SetAffichageReferenceIndicateur(TmrChampReport aChpIndicateur)
		{
			FPourcentage.ReferenceIndicateur = aChpIndicateur;
		}

		//***Cumul
		public void SetCumulReferenceLigne(TmrChampReport aChpLigne)
		{
			// FCumul's line and column references are set independently, as for the percentage.
			FCumul.ReferenceLigne = aChpLigne;
		}

		public void SetCumulReferenceColonne(TmrChampReport aChpColonne)
		{
			FCumul.ReferenceColonne = aChpColonne;
		}

		//***Difference/Variation
		public void SetDifferenceVariationReferenceLigne(TmrChampReport aChpLigne)
		{
			// Stores the line field used as reference for the difference/variation display.
			FDifferenceVariation.ReferenceLigne = aChpLigne;
		}
	} //{class}
} //{unit}
