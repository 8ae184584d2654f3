/*
 * Static helpers on TmrChampReport rewrite formula text and answer usage questions about report
 * fields. They substitute values for zone placeholders, rename zones and field brackets, and
 * resolve a field name into a bracketed reference. The resolver enforces which calculation types
 * may refer to which. The nested ChampReportClass is a factory whose Create overloads each forward
 * to the matching TmrChampReport constructor, with a singleton Instance built in its static
 * constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;

using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

using mrConstante;
using mrModele;
using mrComponent;
using mrReport;
using mrChamp;
using mrChampBI;
using mrTable;
using mrProjet;

namespace mrChampReport
{


	[TUnitName("mrChampReport")]
	public partial class
		TmrChampReport : TmrChampBI
	{

		/// <summary>
		/// Rewrites the five placeholder forms for zone a.aOldZone: untyped, Text, Date, DateTime
		/// and Time. Each form becomes a.aNewValeur wrapped in delimiters from a.syntaxeSQL, and
		/// matching ignores case. For example, with zone Pays and value FR, "{name(text):PAYS}"
		/// becomes DelimTexteG + "FR" + DelimTexteD.
		/// </summary>
		static string ApplyValueToFormula( [In]  ref ValueChange a,  string Texte
		)
		{
			string Result = default;
			
			Result = SysUtils.StringReplace(Texte, "{Name:" + a.aOldZone + "}", a.syntaxeSQL.DelimNumG + a.aNewValeur + a.syntaxeSQL.DelimNumG , TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Text):" + a.aOldZone + "}", a.syntaxeSQL.DelimTexteG + a.aNewValeur + a.syntaxeSQL.DelimTexteD, TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Date):" + a.aOldZone + "}", a.syntaxeSQL.DelimDateG + a.aNewValeur + a.syntaxeSQL.DelimDateD, TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			// DateTime and Time placeholders reuse the date delimiters, so all three temporal
			// forms come out the same.
			Result = SysUtils.StringReplace(Result, "{Name(DateTime):" + a.aOldZone + "}", a.syntaxeSQL.DelimDateG + a.aNewValeur + a.syntaxeSQL.DelimDateD, TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Time):" + a.aOldZone + "}", a.syntaxeSQL.DelimDateG + a.aNewValeur + a.syntaxeSQL.DelimDateD, TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			return Result;
		}

		/// <summary>
		/// Changes only the zone name inside each of the five placeholder forms and keeps the type
		/// tag. Because matching ignores case, a hit on "{name(date):old}" is written back as
		/// "{Name(Date):" + aNewZone + "}".
		/// </summary>
		static string RenameZoneInFormula( [In]  ref ZoneRename a,  string Texte
		)
		{
			string Result = default;
			
			Result = SysUtils.StringReplace(Texte, "{Name:" + a.aOldZone + "}", "{Name:" + a.aNewZone + "}", TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Text):" + a.aOldZone + "}", "{Name(Text):" + a.aNewZone + "}", TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Date):" + a.aOldZone + "}", "{Name(Date):" + a.aNewZone + "}", TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(DateTime):" + a.aOldZone + "}", "{Name(DateTime):" + a.aNewZone + "}", TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			Result = SysUtils.StringReplace(Result, "{Name(Time):" + a.aOldZone + "}", "{Name(Time):" + a.aNewZone + "}", TReplaceFlags._rfReplaceAll | TReplaceFlags._rfIgnoreCase);
			
			return Result;
		}

		/// <summary>
		/// Replaces "[" + FNom + "]" with "[" + a.Value + "]" only when the owning report has a
		/// model and that model's BI field list holds no field named FNom. Unlike the formula
		/// helpers, this replacement is case-sensitive. Owner must be a TmrReport, or the cast
		/// throws.
		/// </summary>
		static string ReplaceUnknownChampName( [In]  ref ValueHolder a,  
		[In] TmrChampReport Self,  string aTexte
		)
		{
			// Any other case gives the text back unchanged.
			string Result = aTexte;
			
			if ( ( (TmrReport)( ( Self.Owner ) ) ).mrModele != null ) {
				if ( ( ( (TmrReport)( ( Self.Owner ) ) ).mrModele.mrChampBIList.GetByNom(Self.FNom, true, true) ) == null ) {
					Result = SysUtils.StringReplace(aTexte, "[" + Self.FNom + "]", "[" + a.Value + "]", TReplaceFlags._rfReplaceAll);
				}
				
			}
			
			return Result;
		}

		/// <summary>
		/// Column-side test. For Self, it is true only when IsCacherElement1 is set and
		/// DifferenceVariation references a column. For any other field, it defers to that field's
		/// own IsUtiliseCacherElement1Colonne.
		/// </summary>
		static bool IsUsedInColumnCache(
		[In] TmrChampReport Self, TmrChampReport aChamp
		)
		{
			bool Result = default;
			
			if ( object.Equals( aChamp, Self ) ) {
				if ( ! aChamp.IsCacherElement1 || ! aChamp.DifferenceVariation .IsReferenceColonne ) {
					Result = false;
				}
				else {
					Result = true;
				}
				
			}
			else {
				Result = aChamp.IsUtiliseCacherElement1Colonne() ;
			}
			
			return Result;
		}

		/// <summary>
		/// True when aChamp is a.aChampReport itself or when aChamp reports through IsUtilise that
		/// it uses it.
		/// </summary>
		static bool IsUsedByChamp(
		[In] ref ChampUsageArgs a, TmrChampReport aChamp
		)
		{
			bool Result = default;
			
			if ( object.Equals( aChamp , a.aChampReport ) ) {
				Result = true;
			}
			else {
				Result = aChamp.IsUtilise(a.aChampReport) ;
			}
			
			return Result;
		}

		/// <summary>
		/// Row-side counterpart of IsUsedInColumnCache, checking IsReferenceLigne and
		/// IsUtiliseCacherElement1Ligne instead.
		/// </summary>
		static bool IsUsedInRowCache(
		[In] TmrChampReport Self, TmrChampReport aChamp
		)
		{
			bool Result = default;
			
			if ( object.Equals( aChamp, Self ) ) {
				if ( ! aChamp.IsCacherElement1 || ! aChamp.DifferenceVariation .IsReferenceLigne ) {
					Result = false;
				}
				else {
					Result = true;
				}
				
			}
			else {
				Result = aChamp.IsUtiliseCacherElement1Ligne() ;
			}
			
			return Result;
		}

		/// <summary>
		/// When a.aIsDestLibelle is true, aNomChamp is taken as a name and the output carries the
		/// label; when false, the roles are reversed. Lookup order is: the model (skipped for
		/// cInterne and cTableur fields), then sibling report fields, then, for fSeuilCouleur only,
		/// indicators and sub-report listing fields. A missing field logs an error and returns the
		/// input rebracketed. A found field passes calculation-type checks before the result is
		/// built.
		/// </summary>
		static string ResolveChampReference(
		[In] ref BracketSettings a,  string aNomChamp
		)
		{
			string Result = default;
			TmrChamp ChampBuf = null;
			
			mrConstante.TCalculType CalculType = a.aChamp.CalculType;
			if ( CalculType != TCalculType.cInterne && CalculType != TCalculType.cTableur ) {
				// Pos returns 0 when ").(" is absent. A name containing it is in the
				// table-qualified form "(table).(field)" and is resolved through the model's table
				// lookups.
				if ( Elrevia.Delphi.Units.System.Pos(").(" , aNomChamp ) != 0 ) {
					if ( a.aIsDestLibelle ) {
						ChampBuf = a.Report.mrModele.GetChampByNomTableNomChamp(aNomChamp);
					}
					else {
						ChampBuf = a.Report.mrModele.GetChampByNomTableLibelleChamp(aNomChamp, ((TmrProjet)( ( a.Report.Owner ) ) ).IsLangueActif, a.Report.mrLangue);
					}
					
				}
				else {
					if ( a.aIsDestLibelle ) {
						ChampBuf = a.Report.mrChampBIList.GetByNom(aNomChamp, true, true);
					}
					else {
						ChampBuf = a.Report.mrChampBIList.GetByLibelle(aNomChamp, ((TmrProjet)( ( a.Report.Owner ) ) ).IsLangueActif, a.Report.mrLangue);
					}
					
				}
				
			}
			
			// Sibling fields live in the same TmrChampReportList as a.aChamp, so its List must be
			// that type.
			if ( ChampBuf == null ) {
				if ( a.aIsDestLibelle ) {
					ChampBuf = ( (TmrChampReportList)( a.aChamp.List ) ).GetByNom(aNomChamp);
				}
				else {
					ChampBuf = ( (TmrChampReportList)( a.aChamp.List ) ).GetByLibelle(aNomChamp);
				}
				
				if ( ChampBuf == null && a.aChamp.Fonction == TFonctionType.fSeuilCouleur ) {
					ChampBuf = a.Report.mrChampIndicateurList.GetByLibelle(aNomChamp);
					
					if ( ChampBuf == null && a.Report.IsMultiReport ) {
						// The first sub-report whose listing fields match wins, and the loop stops
						// there.
						for ( int i = 0; i <= a.Report.mrSousReportList.Count - 1; i ++ ) {
							ChampBuf = a.Report.mrSousReportList[i].mrChampListingList.GetByLibelle(aNomChamp);
							if ( ChampBuf != null ) {
								break ;
							}
						}
						
					}
					
				}
				
				// Internal and spreadsheet fields only search the report, so their error says "not
				// in report"; other fields get the model variant, which names the model. The early
				// return also keeps the later ChampBuf dereferences from running on null.
				if ( ChampBuf == null ) {
					if ( a.aChamp.CalculType == TCalculType.cInterne || a.aChamp.CalculType == TCalculType.cTableur ) {
						TmrReport.ClassMessageErreur(TmrReport.TmrReportFactory.reportFactoryInstance, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansReport, new object[] {aNomChamp}), "", true);
					}
					else {
						TmrReport.ClassMessageErreur(TmrReport.TmrReportFactory.reportFactoryInstance, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpIntrouvableDansModele, new object[] {aNomChamp, a.Report.mrModele.Nom}), "", true);
					}
					// The unresolved name is kept in brackets so the formula text survives
					// unchanged.
					Result = BracketConstants.cCrochetOuvrant + aNomChamp + BracketConstants.cCrochetFermant;
					return Result;
				}
				
			}
			
			// Rules apply only when the found field is a report field. A cBDD field may not use a
			// cInterne or cTableur field, and a cInterne field may not use a cTableur one. Each
			// violation throws rather than returning text.
			if ( ChampBuf is TmrChampReport ) {
				mrConstante.TCalculType CalculTypeDest = a.aChamp.CalculType;
				if ( CalculTypeDest == TCalculType.cBDD ) {
					mrConstante.TCalculType CalculTypeBuf = ( (TmrChampReport)( ( ChampBuf ) ) ) .CalculType;
					if ( CalculTypeBuf == TCalculType.cInterne ) {
						throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport, new object[] {a.aChamp.Nom, ChampBuf.Nom, mrEditeur.Units.mrEditeur.GetNomMyReport()}));
					}
					else if ( CalculTypeBuf == TCalculType.cTableur ) {
						throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeBDInterditUtiliseChampCalculeTableur, new object[] {a.aChamp.Nom, ChampBuf.Nom}));
					}
				}
				else if ( CalculTypeDest == TCalculType.cInterne ) {
					if ( ( (TmrChampReport)( ( ChampBuf ) ) ) .CalculType == TCalculType.cTableur ) {
						throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur, new object[] {a.aChamp.Nom, mrEditeur.Units.mrEditeur.GetNomMyReport(), ChampBuf.Nom}));
					}
				}
				
			}
			
			// Source fields are qualified by their owning TmrTable's alias. For example, with
			// alias T1 and label "Code client", and aIsDestLibelle true, the result is
			// cCrochetOuvrant + "(T1).(Code client)" + cCrochetFermant.
			if ( ChampBuf.IsChampSource() ) {
				if ( a.aIsDestLibelle ) {
					Result = BracketConstants.cCrochetOuvrant + "(" + ( (TmrTable)( ( ChampBuf.Owner ) ) ) .Alias + ")." + "(" + ChampBuf.GetLibelle(a.Report.mrLangue) + ")" + BracketConstants.cCrochetFermant;
				}
				else {
					Result = BracketConstants.cCrochetOuvrant + "(" + ( (TmrTable)( ( ChampBuf.Owner ) ) ) .Alias + ")." + "(" + ChampBuf.Nom + ")" + BracketConstants.cCrochetFermant;
				}
				
			}
			else {
				if ( a.aIsDestLibelle ) {
					Result = BracketConstants.cCrochetOuvrant + ChampBuf.GetLibelle(a.Report.mrLangue) + BracketConstants.cCrochetFermant;
				}
				else {
					Result = BracketConstants.cCrochetOuvrant + ChampBuf.Nom + BracketConstants.cCrochetFermant;
				}
				
			}
			
			return Result;
		}

	}

	public partial class TmrChampReport
	{

		/// <summary>
		/// Factory registered under the BI field factory, so code working through the base factory
		/// can build TmrChampReport instances.
		/// </summary>
		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class
			ChampReportClass : mrChampBI.TmrChampBI.ChampBIFactoryBase
		{
			public static ChampReportClass Instance;
			public ChampReportClass() {
				FInstanceTypeHandle = typeof(mrChampReport.TmrChampReport).TypeHandle;
				// Links to the parent factory instance, chaining this factory under
				// ChampBIFactoryBase.
				FClassParent = mrChampBI.TmrChampBI.ChampBIFactoryBase.champBIFactoryBase;
			}
			/// <summary>
			/// Builds the singleton once and forces TmrChampReport's static constructor to run, so
			/// the field class is initialised before the factory hands out instances.
			/// </summary>
			static ChampReportClass() {
				Instance = new mrChampReport.TmrChampReport.ChampReportClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.TmrChampReport).TypeHandle);
			}
			/// <summary>
			/// Each Create overload returns a new TmrChampReport from the constructor with the same
			/// parameters and adds no logic of its own.
			/// </summary>
			public override object Create(
			Component aOwner)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList, [In] mrChampBI.TmrChampBI aChampBI)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aChampBI) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList, mrChamp.TmrChamp aChampSource, [DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aChampSource, aGroupeParent) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, string aTexteFormule, byte aTaille, mrConstante.TCalculType aCalculType)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aNom, aTypeChamp, aTexteFormule, aTaille, aCalculType) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList, string aNom, [DefaultParameterValue(null)] mrChampBI.TmrChampBI aGroupeParent)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aNom, aGroupeParent) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrChamp.TmrChampList aList, string aNom, mrConstante.TChampType aTypeChamp, int aTaille)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aNom, aTypeChamp, aTaille) ;
				return Result;
			}

			/// <summary>
			/// These overloads take the general TmrList rather than TmrChampList, matching the base
			/// component constructors.
			/// </summary>
			public override object Create(
			Component aOwner, mrComponent.TmrList aList)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aNom) ;
				return Result;
			}

			public override object Create(
			Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object Result = default;
				
				Result = new TmrChampReport( aOwner, aList, aNom, aTraductionListCommaText) ;
				return Result;
			}

			public override object Create()
			{
				object Result = default;
				
				Result = new TmrChampReport() ;
				return Result;
			}

		}

	}

}
