/*
 * Normalises decimal separators in numeric text and checks zone and condition names for the report
 * factory. ClassChangerSeparateurDecimal first scans the text for characters other than digits,
 * spaces, percent signs, commas, periods and the two configured separators. If it finds one, it
 * returns the text untouched. Otherwise it rewrites the separators toward the target chosen by the
 * TCalculType. ClassRecupererNomZone takes the name out of a "{Name:...}" marker, and
 * ClassIsNomConditionValide tests a name against the allowed SQL character set. The three methods
 * share no state.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrChampBI;
using mrConstante;
using mrDossierDiffuse;
using mrFiltreReport;
using mrFormatCellule;
using mrFormule;
using mrJointure;
using mrModele;
using mrMoteurDimension;
using mrReport;
using mrTable;
using mrTitre;
using mrVisuelTable;

namespace mrReport
{
	public partial class TmrReport : TmrOwnerFormule
	{
		///---ClassMethod/public
		[TMethod(4)]
		public static string ClassChangerSeparateurDecimal(TmrReportFactory Self, string aTexte, TCalculType aCalculType, bool aIsFormule)
		{
			string Result = aTexte;
			int i, iDebut, iTo;
			// A null or empty text skips both the scan and the replacement and comes back exactly
			// as given.
			if (!string.IsNullOrEmpty(Result)) {
				iDebut = 1;
				iTo = Result.Length;
				i = iDebut;
				if (i <= iTo) {
					// iTo is raised by one because the do-while tests i == iTo after incrementing,
					// so the loop visits each position from 1 to Length once; i - 1 converts that
					// to C#'s zero-based index.
					iTo++;
					do {
						if (Result[i - 1] == ' ' || Result[i - 1] == '%' || Result[i - 1] == ',' || Result[i - 1] == '.') {
							/* empty case */
						} else if (('0' <= Result[i - 1] && Result[i - 1] <= '9') || (Result[i - 1].ToString() == SysUtils.DecimalSeparator || Result[i - 1] == mrMasque.Units.mrMasque.mrMasque_DecimalSeparator[0])) {
							/* empty case */
						} else {
							// Any other character means the text is not a plain number, and it is
							// returned without any separator change. For example, the 'a' in "1a5"
							// stops the scan here.
							return Result;
						}
						i++;
					} while (!(i == iTo));
				}
				// cBDD and formulas under cTableur target ".", cTableur values target
				// SysUtils.DecimalSeparator, and cInterne targets mrMasque_DecimalSeparator.
				// Unlike ClassRecupererNomZone, these calls pass no rfReplaceAll flag. Any other
				// calc type leaves the text unchanged. Example: "1,5" under cBDD becomes "1.5".
				switch (aCalculType) {
					case mrConstante.TCalculType.cBDD:
						Result = SysUtils.StringReplace(Result, ",", ".", default(TReplaceFlags));
						Result = SysUtils.StringReplace(Result, SysUtils.DecimalSeparator, ".", default(TReplaceFlags));
						Result = SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(TReplaceFlags));
						break;
					case mrConstante.TCalculType.cTableur:
						if (aIsFormule) {
							Result = SysUtils.StringReplace(Result, ",", ".", default(TReplaceFlags));
							Result = SysUtils.StringReplace(Result, SysUtils.DecimalSeparator, ".", default(TReplaceFlags));
							Result = SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(TReplaceFlags));
						}
						else {
							Result = SysUtils.StringReplace(Result, ",", SysUtils.DecimalSeparator, default(TReplaceFlags));
							Result = SysUtils.StringReplace(Result, ".", SysUtils.DecimalSeparator, default(TReplaceFlags));
							Result = SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, SysUtils.DecimalSeparator, default(TReplaceFlags));
						}
						break;
					case mrConstante.TCalculType.cInterne:
						Result = SysUtils.StringReplace(Result, ",", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(TReplaceFlags));
						Result = SysUtils.StringReplace(Result, ".", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(TReplaceFlags));
						Result = SysUtils.StringReplace(Result, SysUtils.DecimalSeparator, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(TReplaceFlags));
						break;
				}
			}
			return Result;
		}

		///---ClassMethod/public
		[TMethod(4)]
		public static string ClassRecupererNomZone(TmrReportFactory Self, string aZone)
		{
			string Result;
			int iDeb, iFin;
			// Pos is one-based and returns 0 when the substring is absent; iFin is the position of
			// the first "}" anywhere in aZone.
			iDeb = Elrevia.Delphi.Units.System.Pos("{Name:", aZone);
			iFin = Elrevia.Delphi.Units.System.Pos("}", aZone);
			// "{Name: Total}" gives iDeb 1 and iFin 13, so MidStr yields "Name: Total". Trim runs
			// after "name:" is removed, so the result is "Total".
			if (iDeb != 0 && iFin != 0)
				Result = SysUtils.Trim(SysUtils.StringReplace(StrUtils.MidStr(aZone, iDeb + 1, iFin - iDeb - 1), "name:", "", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase));
			else
				Result = "";
			return Result;
		}

		///---ClassMethod/public
		[TMethod(4)]
		public static bool ClassIsNomConditionValide(TmrReportFactory Self, string aNom)
		{
			bool Result = false;
			string aNomUpper;
			int i, iDebut, iTo;
			// An empty or null name is invalid, and so is one with a leading underscore.
			if (!string.IsNullOrEmpty(aNom) && Elrevia.Delphi.Units.System.Pos(aNom[0].ToString(), "_") == 0)
			{
				aNomUpper = SysUtils.UpperCase(aNom);
				iDebut = 1;
				iTo = aNomUpper == null ? 0 : aNomUpper.Length;
				i = iDebut;
				if (i <= iTo)
				{
					iTo++;
					do
					{
						// Pos returns 0 when the character is not in cNomSQLCharAutorise, so one
						// disallowed character makes the whole name invalid. The upper-cased copy
						// is what gets tested, so letters are matched in upper case.
						if (Elrevia.Delphi.Units.System.Pos(aNomUpper[i - 1].ToString(), mrConstante.Units.mrConstante.cNomSQLCharAutorise) == 0)
							return Result;
						i++;
					} while (!(i == iTo));
				}
				// This line is reached only when every character passed the allowed-set test.
				Result = true;
			}
			return Result;
		}

	}
}
