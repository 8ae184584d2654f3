/*
 * Holds the public property surface of TmrChampReport, a TmrChampBI subclass, plus static helpers
 * that turn a field reference into formula text. Most properties read and write a backing field
 * directly; some read through a Get* method, and some expose an object with no setter. Every
 * constructor forwards to the matching base constructor and then allocates FSousTotalArray.
 * BuildChampFormule resolves a field name, rejects forbidden mixes of calculation types, and
 * returns SQL text or a relative spreadsheet reference. The Symbole* helpers emit the pieces of a
 * SQL CASE or a nested If( expression, and FormaterValeurFormule delimits literal values for the
 * same target.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using mrChamp;
using mrChampBI;
using mrConstante;
using mrFormatCellule;
using mrReport;
using mrComponent;

namespace mrChampReport
{
	[TUnitName("mrChampReport")]
	public partial class TmrChampReport : TmrChampBI
	{
		/// <summary>
		/// The compiled indexer is named SousTotalArray instead of the default Item, so other
		/// languages see it under that name. Browsable(false) keeps it out of the designer's
		/// property grid. Reads and writes are keyed by an aggregation kind and go through
		/// GetSousTotal and SetSousTotal.
		/// </summary>
		[IndexerName("SousTotalArray")]
		[Browsable(false)]
		public bool this[TAgregationType aAgregation]
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = GetSousTotal(aAgregation);
				return RESULT;
			}
			[param: In]
			set
			{
				SetSousTotal(aAgregation, value);
			}
		}

		/// <summary>
		/// C# has no named indexed properties, so this get/set method pair marked SpecialName
		/// stands in as the accessors of an indexed ZoneDsFormule property. Both accessors delegate
		/// with the same index.
		/// </summary>
		[SpecialName]
		public string get_ZoneDsFormule(int aIndex)
		{
			string RESULT = default(string);
			RESULT = GetZoneDsFormule(aIndex);
			return RESULT;
		}
		
		[SpecialName]
		public void set_ZoneDsFormule(int aIndex, [In]string Value)
		{
			SetZoneDsFormule(aIndex, Value);
		}

		[Browsable(true)]
		public string Libelle
		{
			get
			{
				string RESULT = default(string);
				RESULT = GetLibelle();
				return RESULT;
			}
			[param: In]
			set
			{
				SetLibelle(value);
			}
		}

		/// <summary>
		/// Reads go through GetIsChecked, while writes store FIsChecked directly.
		/// </summary>
		[Browsable(true)]
		public bool IsChecked
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = GetIsChecked();
				return RESULT;
			}
			set
			{
				FIsChecked = value;
			}
		}

		[Browsable(true)]
		public bool IsInsererLigne
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsInsererLigne;
				return RESULT;
			}
			set
			{
				FIsInsererLigne = value;
			}
		}

		[Browsable(true)]
		public bool IsInsererSautPage
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsInsererSautPage;
				return RESULT;
			}
			set
			{
				FIsInsererSautPage = value;
			}
		}

		/// <summary>
		/// Read-only. The value comes from GetIsAlerteActive rather than from a stored flag, so
		/// nothing here can set it.
		/// </summary>
		[Browsable(true)]
		public bool IsAlerteActive
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = GetIsAlerteActive();
				return RESULT;
			}
		}

		[Browsable(true)]
		public bool IsAfficherCoeff
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = GetIsAfficherCoeff();
				return RESULT;
			}
		}

		[Browsable(true)]
		public bool IsSymbole
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsSymbole;
				return RESULT;
			}
			set
			{
				FIsSymbole = value;
			}
		}

		[Browsable(true)]
		public bool IsAfficherRupture
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAfficherRupture;
				return RESULT;
			}
			set
			{
				FIsAfficherRupture = value;
			}
		}

		[Browsable(true)]
		public bool IsLibelleDynamique
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsLibelleDynamique;
				return RESULT;
			}
			set
			{
				FIsLibelleDynamique = value;
			}
		}

		[Browsable(true)]
		public bool IsAfficherZero
		{
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAfficherZero;
				return RESULT;
			}
			set
			{
				FIsAfficherZero = value;
			}
		}

		/// <summary>
		/// The symbol field object and its name are stored separately. Neither setter touches the
		/// other, so nothing here keeps them consistent.
		/// </summary>
		[Browsable(true)]
		public TmrChampBI mrChampSymbole
		{
			get
			{
				TmrChampBI RESULT = default(TmrChampBI);
				RESULT = FmrChampSymbole;
				return RESULT;
			}
			set
			{
				FmrChampSymbole = value;
			}
		}

		[Browsable(true)]
		public string NomChampSymbole
		{
			get
			{
				string RESULT = default(string);
				RESULT = FNomChampSymbole;
				return RESULT;
			}
			set
			{
				FNomChampSymbole = value;
			}
		}

		[Browsable(true)]
		public TSymbole Symbole
		{
			get
			{
				TSymbole RESULT = default(TSymbole);
				RESULT = FSymbole;
				return RESULT;
			}
			set
			{
				FSymbole = value;
			}
		}

		/// <summary>
		/// RunClassConstructor forces the static constructor of the mrChampReport unit type to run
		/// before any TmrChampReport member is first used, so unit-level initialisation is in
		/// place.
		/// </summary>
		static TmrChampReport()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::mrChampReport.Units.mrChampReport).TypeHandle);
		}

		/// <summary>
		/// The base constructor runs first, then FSousTotalArray gets seven slots. Every
		/// constructor below repeats this allocation, so the array exists whichever overload builds
		/// the object.
		/// </summary>
		public TmrChampReport(Component aOwner, TmrChampList aList)
			: base(aOwner, aList)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrChampList aList, TmrChamp aChampSource, TmrChampBI aGroupeParent = null)
			: base(aOwner, aList, aChampSource, aGroupeParent)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, string aTexteFormule, byte aTaille, TCalculType aCalculType)
			: base(aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrChampList aList, string aNom, TmrChampBI aGroupeParent = null)
			: base(aOwner, aList, aNom, aGroupeParent)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrChampList aList, string aNom, TChampType aTypeChamp, int aTaille)
			: base(aOwner, aList, aNom, aTypeChamp, aTaille)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrList aList)
			: base(aOwner, aList)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrList aList, string aNom)
			: base(aOwner, aList, aNom)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			: base(aOwner, aList, aNom, aTraductionListCommaText)
		{
			FSousTotalArray = new bool[7];
		}

		public TmrChampReport()
			: base()
		{
			FSousTotalArray = new bool[7];
		}

		/// <summary>
		/// Read-only count computed by GetCountSousTotal each time it is read.
		/// </summary>
		[Browsable(true)]
		public int CountSousTotal
		{
			
			get
			{
				int RESULT = default(int);
				RESULT = GetCountSousTotal();
				return RESULT;
			}
		}

		[Browsable(true)]
		public bool IsFixerSurZone
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsFixerSurZone;
				return RESULT;
			}
			set
			{
				FIsFixerSurZone = value;
			}
		}

		[Browsable(true)]
		public string FixerSurZoneNom
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = FFixerSurZoneNom;
				return RESULT;
			}
			set
			{
				FFixerSurZoneNom = value;
			}
		}

		/// <summary>
		/// Alerte1 to Alerte3 have getters only: callers cannot replace the alert objects but
		/// receive the stored references themselves.
		/// </summary>
		[Browsable(true)]
		public TmrAlerte Alerte1
		{
			
			get
			{
				TmrAlerte RESULT = default(TmrAlerte);
				RESULT = FAlerte1;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TmrAlerte Alerte2
		{
			
			get
			{
				TmrAlerte RESULT = default(TmrAlerte);
				RESULT = FAlerte2;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TmrAlerte Alerte3
		{
			
			get
			{
				TmrAlerte RESULT = default(TmrAlerte);
				RESULT = FAlerte3;
				return RESULT;
			}
		}

		[Browsable(true)]
		public bool IsAlerteInclureTotal
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAlerteInclureTotal;
				return RESULT;
			}
			set
			{
				FIsAlerteInclureTotal = value;
			}
		}

		[Browsable(true)]
		public bool IsAlerte2007
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAlerte2007;
				return RESULT;
			}
			set
			{
				FIsAlerte2007 = value;
			}
		}

		[Browsable(true)]
		public TAlerte2007Type Alerte2007
		{
			
			get
			{
				TAlerte2007Type RESULT = default(TAlerte2007Type);
				RESULT = FAlerte2007;
				return RESULT;
			}
			set
			{
				FAlerte2007 = value;
			}
		}

		[Browsable(true)]
		public string Alerte2007_Detail1
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = FAlerte2007_Detail1;
				return RESULT;
			}
			set
			{
				FAlerte2007_Detail1 = value;
			}
		}

		[Browsable(true)]
		public string Alerte2007_Detail2
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = FAlerte2007_Detail2;
				return RESULT;
			}
			set
			{
				FAlerte2007_Detail2 = value;
			}
		}

		[Browsable(true)]
		public int Alerte2007_Format
		{
			
			get
			{
				int RESULT = default(int);
				RESULT = FAlerte2007_Format;
				return RESULT;
			}
			set
			{
				FAlerte2007_Format = value;
			}
		}

		[Browsable(true)]
		public bool IsAlerte2007InclureTotal
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAlerte2007InclureTotal;
				return RESULT;
			}
			set
			{
				FIsAlerte2007InclureTotal = value;
			}
		}

		[Browsable(true)]
		public TmrAlerte Symbole1
		{
			
			get
			{
				TmrAlerte RESULT = default(TmrAlerte);
				RESULT = FSymbole1;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TmrAlerte Symbole2
		{
			
			get
			{
				TmrAlerte RESULT = default(TmrAlerte);
				RESULT = FSymbole2;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TFonctionType Fonction
		{
			
			get
			{
				TFonctionType RESULT = default(TFonctionType);
				RESULT = FFonction;
				return RESULT;
			}
			set
			{
				FFonction = value;
			}
		}

		[Browsable(true)]
		public TRuptureType TypeRupture
		{
			
			get
			{
				TRuptureType RESULT = default(TRuptureType);
				RESULT = FTypeRupture;
				return RESULT;
			}
			set
			{
				FTypeRupture = value;
			}
		}

		/// <summary>
		/// Only the getter exists, so the list reference cannot be swapped. Callers still get the
		/// TStringList instance itself and can change its contents.
		/// </summary>
		[Browsable(true)]
		public TStringList ValeurFixerTriee
		{
			
			get
			{
				TStringList RESULT = default(TStringList);
				RESULT = FValeurFixerTriee;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TStringList ValeurFixerIndex
		{
			
			get
			{
				TStringList RESULT = default(TStringList);
				RESULT = FValeurFixerIndex;
				return RESULT;
			}
		}

		[Browsable(true)]
		public TPositionTotalType PositionSousTotal
		{
			
			get
			{
				TPositionTotalType RESULT = default(TPositionTotalType);
				RESULT = FPositionSousTotal;
				return RESULT;
			}
			set
			{
				FPositionSousTotal = value;
			}
		}

		[Browsable(true)]
		public bool IsPodium
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsPodium;
				return RESULT;
			}
			set
			{
				FIsPodium = value;
			}
		}

		[Browsable(true)]
		public TPodium Podium
		{
			
			get
			{
				TPodium RESULT = default(TPodium);
				RESULT = FPodium;
				return RESULT;
			}
			set
			{
				FPodium = value;
			}
		}

		[Browsable(true)]
		public bool IsDrillUpDown
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsDrillUpDown;
				return RESULT;
			}
			set
			{
				FIsDrillUpDown = value;
			}
		}

		[Browsable(true)]
		public bool HasZoneListing
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FHasZoneListing;
				return RESULT;
			}
			set
			{
				FHasZoneListing = value;
			}
		}

		[Browsable(true)]
		public string NomZoneListing
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = FNomZoneListing;
				return RESULT;
			}
			set
			{
				FNomZoneListing = value;
			}
		}

		[Browsable(true)]
		public bool IsAjouterSlicer
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsAjouterSlicer;
				return RESULT;
			}
			set
			{
				FIsAjouterSlicer = value;
			}
		}

		[Browsable(true)]
		public string NomSlicer
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = FNomSlicer;
				return RESULT;
			}
			set
			{
				FNomSlicer = value;
			}
		}

		[Browsable(true)]
		public TmrChampReport IndicateurTri
		{
			
			get
			{
				TmrChampReport RESULT = default(TmrChampReport);
				RESULT = FIndicateurTri;
				return RESULT;
			}
			set
			{
				FIndicateurTri = value;
			}
		}

		[Browsable(true)]
		public TOperationIndicateur Pourcentage
		{
			
			get
			{
				TOperationIndicateur RESULT = default(TOperationIndicateur);
				RESULT = FPourcentage;
				return RESULT;
			}
			set
			{
				FPourcentage = value;
			}
		}

		[Browsable(true)]
		public TOperationIndicateur Cumul
		{
			
			get
			{
				TOperationIndicateur RESULT = default(TOperationIndicateur);
				RESULT = FCumul;
				return RESULT;
			}
			set
			{
				FCumul = value;
			}
		}

		[Browsable(true)]
		public TOperationIndicateur DifferenceVariation
		{
			
			get
			{
				TOperationIndicateur RESULT = default(TOperationIndicateur);
				RESULT = FDifferenceVariation;
				return RESULT;
			}
			set
			{
				FDifferenceVariation = value;
			}
		}

		/// <summary>
		/// Reads go through GetIsCacherElement1, while writes store FIsCacherElement1 directly.
		/// </summary>
		[Browsable(true)]
		public bool IsCacherElement1
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = GetIsCacherElement1();
				return RESULT;
			}
			set
			{
				FIsCacherElement1 = value;
			}
		}

		/// <summary>
		/// Reads go through GetCoefficient, while the setter stores the raw string in FCoefficient.
		/// </summary>
		[Browsable(true)]
		public string Coefficient
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = GetCoefficient();
				return RESULT;
			}
			set
			{
				FCoefficient = value;
			}
		}

		/// <summary>
		/// Unlike ValeurFixerTriee, this list has a setter, which replaces the stored reference
		/// instead of copying items into it.
		/// </summary>
		[Browsable(true)]
		public TStringList ValeurZoneList
		{
			
			get
			{
				TStringList RESULT = default(TStringList);
				RESULT = FValeurZoneList;
				return RESULT;
			}
			set
			{
				FValeurZoneList = value;
			}
		}

		[Browsable(true)]
		public bool IsDansLeGraphe
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsDansLeGraphe;
				return RESULT;
			}
			set
			{
				FIsDansLeGraphe = value;
			}
		}

		[Browsable(true)]
		public TmrFormatCellule mrFormatCellule
		{
			
			get
			{
				TmrFormatCellule RESULT = default(TmrFormatCellule);
				RESULT = FmrFormatCellule;
				return RESULT;
			}
			set
			{
				FmrFormatCellule = value;
			}
		}

		[Browsable(true)]
		public bool IsFormatInclureTotal
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsFormatInclureTotal;
				return RESULT;
			}
			set
			{
				FIsFormatInclureTotal = value;
			}
		}

		[Browsable(true)]
		public mrAssistantTransfo.TmrAssistantTransfo mrAssistantTransfo
		{
			
			get
			{
				mrAssistantTransfo.TmrAssistantTransfo RESULT = default(mrAssistantTransfo.TmrAssistantTransfo);
				RESULT = FmrAssistantTransfo;
				return RESULT;
			}
			set
			{
				FmrAssistantTransfo = value;
			}
		}

		[Browsable(true)]
		public bool IsMasqued
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FIsMasqued;
				return RESULT;
			}
			set
			{
				FIsMasqued = value;
			}
		}

		[Browsable(true)]
		public bool HasDuplicata
		{
			
			get
			{
				bool RESULT = default(bool);
				RESULT = FHasDuplicata;
				return RESULT;
			}
			set
			{
				FHasDuplicata = value;
			}
		}

		[Browsable(true)]
		public TmrChampReportList mrDimensionDuplicanteList
		{
			
			get
			{
				TmrChampReportList RESULT = default(TmrChampReportList);
				RESULT = FmrDimensionDuplicanteList;
				return RESULT;
			}
			set
			{
				FmrDimensionDuplicanteList = value;
			}
		}

		[Browsable(true)]
		public TColor CouleurSeuil
		{
			
			get
			{
				TColor RESULT = default(TColor);
				RESULT = FCouleurSeuil;
				return RESULT;
			}
			set
			{
				FCouleurSeuil = value;
			}
		}

		/// <summary>
		/// Read-only text form of the colour, produced by GetCouleurSeuilHTML. It has no field of
		/// its own, so set CouleurSeuil to change it.
		/// </summary>
		[Browsable(true)]
		public string CouleurSeuilHTML
		{
			
			get
			{
				string RESULT = default(string);
				RESULT = GetCouleurSeuilHTML();
				return RESULT;
			}
		}

		[Browsable(true)]
		public int Largeur
		{
			
			get
			{
				int RESULT = default(int);
				RESULT = FLargeur;
				return RESULT;
			}
			set
			{
				FLargeur = value;
			}
		}

		[Browsable(true)]
		public int Hauteur
		{
			
			get
			{
				int RESULT = default(int);
				RESULT = FHauteur;
				return RESULT;
			}
			set
			{
				FHauteur = value;
			}
		}

		/// <summary>
		/// Turns the field named aNomChamp into formula text for Self. The field is looked up first
		/// in the model, then in the report's BI list, then in Self's own list. A missing field or
		/// a forbidden source throws. The result is an aggregated SQL expression, a relative
		/// spreadsheet reference (cTableur), or the field's own FormuleSQL text.
		/// </summary>
		private static string BuildChampFormule([In]ref FormulaContext aIn, [In]TmrChampReport Self, string aNomChamp, bool aInterneAvecAgregation)
		{
			string RESULT = default(string);
			TmrChamp lChampCourant = default(TmrChamp);
			FormulaContext lIn = aIn;
			int lPos = default(int);
			int i = default(int);
			int lCount = default(int);
			lChampCourant = null;
			// Internal and spreadsheet fields skip the model and BI-list lookup and are resolved
			// only through Self.FList below.
			switch (Self.FCalculType)
			{
			case TCalculType.cInterne:
			case TCalculType.cTableur:
				break;
			default:
				// A name containing ").(" is table-qualified and resolved directly against the
				// model.
				if (Elrevia.Delphi.Units.System.Pos(").(", aNomChamp) != 0)
				{
					lChampCourant = lIn.Report.mrModele.GetChampByNomTableNomChamp(aNomChamp);
				}
				else
				{
					lCount = lIn.Report.mrChampBIList.Count;
					// Only the first non-group entry whose Nom matches exactly is used. Each
					// branch below ends the loop with break.
					for (i = 0; i < lCount; i++)
					{
						if (lIn.Report.mrChampBIList[i].IsGroupe == false && lIn.Report.mrChampBIList[i].Nom == aNomChamp)
						{
							// While the model is loading, the BI entry itself is used. Otherwise a
							// source field takes precedence over the BI entry.
							if (lIn.Report.mrModele.IsChargement)
							{
								lChampCourant = lIn.Report.mrChampBIList[i];
								break;
							}
							else if (lIn.Report.mrChampBIList[i].mrChampSource != null)
							{
								lChampCourant = lIn.Report.mrChampBIList[i].mrChampSource;
								break;
							}
							else
							{
								// Outside loading, a BI entry with no source whose calculation
								// type is internal or spreadsheet is refused with
								// rs_ChampTransformeInterditModSsChargement.
								switch (lIn.Report.mrChampBIList[i].CalculType)
								{
								case TCalculType.cInterne:
								case TCalculType.cTableur:
									string lFormatTransforme = mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement;
									object[] lArgsTransforme = new object[1];
									lArgsTransforme[0] = lIn.Report.mrChampBIList[i].Nom;
									throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatTransforme, lArgsTransforme));
								}
								lChampCourant = lIn.Report.mrChampBIList[i];
								break;
							}
						}
					}
				}
				break;
			}
			if (lChampCourant == null)
			{
				// Fallback lookup in Self's own list. The cast expects any match found there to be
				// a TmrChampReport.
				lChampCourant = (TmrChampReport)Self.FList.GetByNom(aNomChamp, null, true);
			}
			if (lChampCourant == null)
			{
				// The error names where the lookup happened. Internal and spreadsheet fields
				// report the report; other types report the model and its name.
				switch (Self.FCalculType)
				{
				case TCalculType.cInterne:
				case TCalculType.cTableur:
					string lFormatReport = mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport;
					object[] lArgsReport = new object[1];
					lArgsReport[0] = aNomChamp;
					throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatReport, lArgsReport));
				}
				string lFormatModele = mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele;
				object[] lArgsModele = new object[2];
				lArgsModele[0] = aNomChamp;
				lArgsModele[1] = lIn.Report.mrModele.Nom;
				throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatModele, lArgsModele));
			}
			{
				TmrChampReport lChampReport = lChampCourant as TmrChampReport;
				if (lChampReport != null)
				{
					// Checks which calculation types may reference which. An internal field may
					// not use a spreadsheet field. A cBDD field may use neither an internal nor a
					// spreadsheet field. The two errors built around GetNomMyReport take their
					// arguments in different orders.
					switch (Self.FCalculType)
					{
					case TCalculType.cInterne:
						if (lChampReport.CalculType == TCalculType.cTableur)
						{
							string lFormatInterne = mrResourceString.Units.mrResourceString.rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur;
							object[] lArgsInterne = new object[3];
							lArgsInterne[0] = Self.GetNom();
							lArgsInterne[1] = mrEditeur.Units.mrEditeur.GetNomMyReport();
							lArgsInterne[2] = lChampCourant.Nom;
							throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatInterne, lArgsInterne));
						}
						break;
					case TCalculType.cBDD:
						switch (lChampReport.CalculType)
						{
						case TCalculType.cInterne:
							string lFormatBDInterne = mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport;
							object[] lArgsBDInterne = new object[3];
							lArgsBDInterne[0] = Self.GetNom();
							lArgsBDInterne[1] = lChampCourant.Nom;
							lArgsBDInterne[2] = mrEditeur.Units.mrEditeur.GetNomMyReport();
							throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatBDInterne, lArgsBDInterne));
						case TCalculType.cTableur:
							string lFormatBDTableur = mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeTableur;
							object[] lArgsBDTableur = new object[2];
							lArgsBDTableur[0] = Self.GetNom();
							lArgsBDTableur[1] = lChampCourant.Nom;
							throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(lFormatBDTableur, lArgsBDTableur));
						}
						break;
					}
				}
			}
			// A plain field that is not a report field gets Self's aggregation wrapped around its
			// expression. That inner expression is built with aggregation off, so the aggregate is
			// applied once.
			if ((lChampCourant is TmrChampReport) == false && aInterneAvecAgregation)
			{
				RESULT = TmrChamp.ClassAjouterAgregation(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as ChampReportClass, lChampCourant.FormuleSQL(false, lIn.aIsFiltreDeleteInsertSuppression, lIn.aFormuleRC_DecalageIndicEnAmont, lIn.aCompterCachedEntre, lIn.aIndex), Self.FAgregation, false);
			}
			else
			{
				if (Self.FCalculType == TCalculType.cTableur)
				{
					// The gap Ecart returns between Self and the target is scaled by
					// aFormuleRC_DecalageIndicEnAmont before it is used as a relative offset.
					lPos = ((TmrChampReportList)Self.FList).Ecart(Self, (TmrChampReport)lChampCourant);
					lPos *= lIn.aFormuleRC_DecalageIndicEnAmont;
					// When the upstream-position option is on and a counter is given, hidden
					// entries in the span are removed from the offset. Example: lPos 3 with 1
					// hidden gives 2, and lPos -3 with 1 hidden gives -2.
					if (((TmrReport)TComponentHelper.get_Owner(Self)).GetIsPositionIndicateurAmontActif() && lIn.aCompterCachedEntre != null)
					{
						if (lPos > 0)
						{
							lPos -= lIn.aCompterCachedEntre(lIn.aIndex, lIn.aIndex + lPos);
						}
						else
						{
							lPos += lIn.aCompterCachedEntre(lIn.aIndex, lIn.aIndex + lPos);
						}
					}
					// Tableau and cellule reports place indicators by their row or column
					// alignment setting, while listing always offsets along columns. Any other
					// report type leaves RESULT at its default null.
					switch (lIn.Report.EtatType)
					{
					case TReportType.etTableau:
						if (((TmrReport)TComponentHelper.get_Owner(Self)).AlignementIndicateurTableau == TAlignementIndicateurType.alLigne)
						{
							if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
							{
								// Row-relative reference for tExcel: "R", the opening constant,
								// the offset, the closing constant, then "C", so the column stays
								// the same.
								RESULT = "R" + BracketConstants2.cCrochetOuvrant + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + BracketConstants2.cCrochetFermant + "C";
							}
							else
							{
								// For other spreadsheets the same cell is built with OFFSET from
								// the current cell's relative ADDRESS. With lPos 2 it moves two
								// rows: OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));2;0).
								RESULT = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));" + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + ";0)";
							}
						}
						else if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
						{
							// Column alignment: the row stays fixed and the offset moves along
							// columns.
							RESULT = "RC" + BracketConstants2.cCrochetOuvrant + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + BracketConstants2.cCrochetFermant;
						}
						else
						{
							// The column variant passes 0 rows and lPos columns to OFFSET.
							RESULT = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));0;" + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + ")";
						}
						break;
					case TReportType.etListing:
						if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
						{
							// Listing reports always use the column form, whatever the alignment
							// settings.
							RESULT = "RC" + BracketConstants2.cCrochetOuvrant + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + BracketConstants2.cCrochetFermant;
						}
						else
						{
							RESULT = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));0;" + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + ")";
						}
						break;
					case TReportType.etCellule:
						// Cellule reports repeat the tableau logic but read
						// AlignementIndicateurCellule instead of AlignementIndicateurTableau.
						if (((TmrReport)TComponentHelper.get_Owner(Self)).AlignementIndicateurCellule == TAlignementIndicateurType.alLigne)
						{
							if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
							{
								RESULT = "R" + BracketConstants2.cCrochetOuvrant + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + BracketConstants2.cCrochetFermant + "C";
							}
							else
							{
								RESULT = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));" + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + ";0)";
							}
						}
						else if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
						{
							RESULT = "RC" + BracketConstants2.cCrochetOuvrant + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + BracketConstants2.cCrochetFermant;
						}
						else
						{
							RESULT = "OFFSET(INDIRECT(ADDRESS(ROW();COLUMN();4));0;" + Elrevia.Vcl.Units.SysUtils.IntToStr(lPos) + ")";
						}
						break;
					}
				}
				else if (lChampCourant is TmrChampReport && ((TmrChampReport)lChampCourant).IsCalcule(false))
				{
					// A calculated report field's expression is wrapped in parentheses, so its
					// operators stay grouped inside Self's formula.
					RESULT = "(" + lChampCourant.FormuleSQL(aInterneAvecAgregation, lIn.aIsFiltreDeleteInsertSuppression, lIn.aFormuleRC_DecalageIndicEnAmont, lIn.aCompterCachedEntre, lIn.aIndex) + ")";
				}
				else
				{
					RESULT = lChampCourant.FormuleSQL(aInterneAvecAgregation, lIn.aIsFiltreDeleteInsertSuppression, lIn.aFormuleRC_DecalageIndicEnAmont, lIn.aCompterCachedEntre, lIn.aIndex);
				}
			}
			return RESULT;
		}

		/// <summary>
		/// The five Symbole* helpers produce the pieces of a conditional. For cBDD the result reads
		/// CASE WHEN c THEN v WHEN c2 THEN v2 ELSE e END. Otherwise it reads If(c,v,If(c2,v2,e)),
		/// using semicolons unless QuelTableur reports tExcel.
		/// </summary>
		private static string SymboleDebutCondition([In]TmrChampReport Self)
		{
			string RESULT = default(string);
			if (Self.CalculSymboleType() == TCalculType.cBDD)
			{
				RESULT = "CASE WHEN ";
			}
			else
			{
				// The opening If( is the same for every spreadsheet type; only the separators
				// vary.
				RESULT = "If(";
			}
			return RESULT;
		}

		private static string SymboleSeparateurThen([In]TmrChampReport Self)
		{
			string RESULT = default(string);
			if (Self.CalculSymboleType() == TCalculType.cBDD)
			{
				RESULT = " THEN ";
			}
			else if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
			{
				RESULT = ",";
			}
			else
			{
				RESULT = ";";
			}
			return RESULT;
		}

		private static string SymboleDebutWhen([In]TmrChampReport Self)
		{
			string RESULT = default(string);
			if (Self.CalculSymboleType() == TCalculType.cBDD)
			{
				RESULT = " WHEN ";
			}
			else if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
			{
				// Each extra branch opens a nested If( call instead of adding a WHEN clause.
				RESULT = ",If(";
			}
			else
			{
				RESULT = ";If(";
			}
			return RESULT;
		}

		private static string SymboleSeparateurElse([In]TmrChampReport Self)
		{
			string RESULT = default(string);
			if (Self.CalculSymboleType() == TCalculType.cBDD)
			{
				RESULT = " ELSE ";
			}
			else if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() == global::mrConstante.TTableurType.tExcel)
			{
				RESULT = ",";
			}
			else
			{
				RESULT = ";";
			}
			return RESULT;
		}

		private static string SymboleFinCondition([In]TmrChampReport Self)
		{
			string RESULT = default(string);
			if (Self.CalculSymboleType() == TCalculType.cBDD)
			{
				RESULT = "END";
			}
			else
			{
				// The closer is a fixed "))", so in the spreadsheet form it balances the opening
				// If( plus exactly one nested If( from SymboleDebutWhen.
				RESULT = "))";
			}
			return RESULT;
		}

		/// <summary>
		/// Formats aTexte as a literal for Self's formula. A cBDD field with a live connection lets
		/// the connection format the value as an equality operand using the field's type and
		/// aggregation. Text that ClassIsFormulePossedeName accepts passes through unchanged.
		/// Anything else gets the aOut delimiter pair that matches the return type.
		/// </summary>
		private static string FormaterValeurFormule([In]ref DelimiterSet aOut, [In]TmrChampReport Self, string aTexte)
		{
			string RESULT = default(string);
			TChampType lTypeRetour = default(TChampType);
			// The connection path is taken only when the text is not a named formula. Otherwise
			// control falls through to the next test, which returns the text as is.
			if (Self.CalculSymboleType() == TCalculType.cBDD && ((TmrReport)TComponentHelper.get_Owner(Self)).GetConnexion() != null && !ClassIsFormulePossedeName(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as ChampReportClass, aTexte))
			{
				RESULT = ((TmrReport)TComponentHelper.get_Owner(Self)).GetConnexion().FormaterValeur(aTexte, Self.TypeChamp, TFiltreOperateurType.opEgal, Self.Agregation, false);
			}
			else if (ClassIsFormulePossedeName(Elrevia.Delphi.Units.System.GetMetaFromObject(Self) as ChampReportClass, aTexte))
			{
				RESULT = aTexte;
			}
			else
			{
				lTypeRetour = Self.GetTypeChampRetour();
				// A return type not listed here leaves RESULT at its default null.
				switch (lTypeRetour)
				{
				case TChampType.ftmrTexte:
					RESULT = aOut.DelimTexteG + aTexte + aOut.DelimTexteD;
					break;
				case TChampType.ftmrBooleen:
					RESULT = aOut.DelimBoolG + aTexte + aOut.DelimBoolD;
					break;
				case TChampType.ftmrNumerique:
					RESULT = aOut.DelimNumG + aTexte + aOut.DelimNumD;
					break;
				case TChampType.ftmrDateTime:
				case TChampType.ftmrDate:
				case TChampType.ftmrTime:
					RESULT = aOut.DelimDateG + aTexte + aOut.DelimDateD;
					break;
				}
			}
			return RESULT;
		}

		/// <summary>
		/// Resolves a field for formula use. A table-qualified name goes to the owner report's
		/// model. Any other name goes to the owner's BI list, then falls back to Self's own list
		/// with Self passed as the second argument.
		/// </summary>
		private static TmrChamp GetChampPourFormule([In]TmrChampReport Self, string aNomChamp)
		{
			TmrChamp RESULT = default(TmrChamp);
			if (Elrevia.Delphi.Units.System.Pos(").(", aNomChamp) != 0)
			{
				RESULT = ((TmrReport)TComponentHelper.get_Owner(Self)).mrModele.GetChampByNomTableNomChamp(aNomChamp);
			}
			else
			{
				RESULT = ((TmrReport)TComponentHelper.get_Owner(Self)).mrChampBIList.GetByNom(aNomChamp, true, true);
				if (RESULT == null)
				{
					RESULT = (TmrChampReport)Self.FList.GetByNom(aNomChamp, Self, true);
				}
			}
			return RESULT;
		}

		/// <summary>
		/// Adds aChamp only when IndexOf does not find it, so the holder's list stays free of
		/// duplicates. Each call scans the list linearly.
		/// </summary>
		private static void AjouterChampListe([In]ref ChampListHolder Self, TmrChamp aChamp)
		{
			if (Self.aChampList.IndexOf(aChamp) == -1)
			{
				Self.aChampList.Add(aChamp);
			}
		}
	}
}
