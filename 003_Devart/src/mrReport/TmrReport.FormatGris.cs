/*
 * Fills a table of per-kind cell formats with one fixed set of values, all in one TmrReport
 * method. The method walks each TDispositionCelluleType from rnpLigneValeur up to, but not
 * including, rnpSparklineLigne and takes that kind's entry from a clone of the passed array. It
 * marks the entry active, applies a few settings shared by every kind, then runs one switch per
 * property: horizontal alignment, font color, size and style, background, display mask, six border
 * thicknesses and a border flag. The kinds form groups that share values: row and column kinds,
 * Indic kinds, listing kinds, rnpCellule and the two FiltreRupture kinds.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrReport
{
	[Elrevia.Delphi.TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Expects an array indexed by the integer value of TDispositionCelluleType and returns
		/// nothing. Each property has its own switch over the same 23 kinds in the same order.
		/// Changing how one kind looks means editing its case in every switch that touches that
		/// property. Adding a kind to the loop range means adding a case to each switch; otherwise
		/// that kind keeps whatever those fields held before and only gets the unconditional
		/// settings. Clone is called on the array first, so a null array throws before anything is
		/// set.
		/// </summary>
		internal void InitialiserFormatGris(mrFormatCellule.TmrFormatCellule[] aFormatArray)
		{
			// Array.Clone returns a new array of the same length holding the same element values,
			// and the parameter is rebound to it. Every read in the loop goes to that copy, while
			// the caller's variable still refers to its own array.
			aFormatArray = (mrFormatCellule.TmrFormatCellule[])aFormatArray.Clone();
			// Declared once outside the loop and reassigned at the top of every pass, so this
			// default value is never read.
			mrFormatCellule.TmrFormatCellule aFormat = default(mrFormatCellule.TmrFormatCellule);
			// ++ on the enum steps through its underlying values, starting at rnpLigneValeur, and
			// the != test stops before rnpSparklineLigne. That kind, and any kind whose value
			// comes after it, is never visited. As an example, if rnpLigneValeur were 0 and
			// rnpSparklineLigne 23, indexes 0 through 22 would each be processed once.
			for (var aDispositionCelluleType = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur; aDispositionCelluleType != mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne; ++aDispositionCelluleType)
			{
				// The index is the kind's integer value, so the array must be longer than the
				// largest visited value, or this line throws IndexOutOfRangeException. The array
				// must also be ordered by enum value, so that each kind reads its own entry.
				aFormat = aFormatArray[(int)aDispositionCelluleType];
				// Set without a condition, so every visited kind ends up active whatever its
				// earlier state, including kinds no switch below names.
				aFormat.IsActif = true;
				// Horizontal alignment has four outcomes. ahGauche goes to the four row kinds,
				// ColonneValeur, ColonneLibelle and both FiltreRupture kinds. ahCentre goes to
				// ColonneSsTotal, ColonneTotal and rnpLibelleListing. ahDroite goes to all nine
				// Indic kinds. ahStandard goes to the two listing line kinds and rnpCellule.
				switch (aDispositionCelluleType)
				{
					// All four row kinds are left-aligned, subtotal and total rows included. Their
					// column counterparts further down split between left and centre.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// Row subtotal stays left-aligned even though it later gets the bold,
					// white-on-10921638 look that the centered column subtotal also gets.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// Column subtotal and column total are centered, while ColonneValeur and
					// ColonneLibelle stay left. Unlike the row kinds, the column kinds do not
					// share one alignment.
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// Every Indic kind, from IndicValeur through IndicTotalCroise, is
					// right-aligned. These same kinds take cMasqueNumeriqueDecimal in the mask
					// switch below.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					// rnpLibelleListing is centered. It is also bold with white text on 10921638
					// further down, which sets it apart from the two listing line kinds that
					// follow.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					// ahStandard is used here instead of an explicit side, for rnpLigne1Listing,
					// rnpLigne2Listing and rnpCellule. How it is turned into a side is up to
					// whatever reads AlignementHorizontal later.
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					// Both FiltreRupture kinds are left-aligned. In the switches below they differ
					// only in font color and style and in background.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
				}
				// These assignments do not depend on the kind, so they sit between the switches
				// and apply the same way to every visited kind. They overwrite any earlier
				// vertical alignment, orientation, angle and font name on the entry.
				aFormat.AlignementVertical = mrConstante.TAlignementVertType.avCentre;
				aFormat.Orientation = mrConstante.TOrientationType.oHorizontale;
				// Reset to 0 on every pass, so an angle the entry held before is cleared together
				// with the orientation.
				aFormat.DegreOrientation = 0;
				// Only the font name is fixed for all kinds. Color, size and style come from the
				// next three switches, all written through the same aFormat.Police.
				aFormat.Police.Name = "Arial";
				// Font color follows the background chosen further down. It is clWhite exactly
				// where the background is 10921638 or 8421504 and clBlack for every other kind,
				// except the two FiltreRupture kinds, which take numeric values. Changing a
				// background in the later switch without this one breaks that pairing.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.Police.Color = TColor.clBlack;
						break;
					// Row subtotal and row total both get white text; their backgrounds below are
					// 10921638 and 8421504.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.Police.Color = TColor.clWhite;
						break;
					// Label kinds are black; their background below is clWindow rather than one of
					// the numeric values.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.Police.Color = TColor.clBlack;
						break;
					// IndicSsTotalLigne and IndicSsTotalColonne stay black because their
					// background below is 12566463, the value also used for row and column values.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.Police.Color = TColor.clBlack;
						break;
					// IndicSsTotalCroise is the only Indic subtotal kind with white text, in line
					// with its 10921638 background and its bold style.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.Police.Color = TColor.clWhite;
						break;
					// Indic totals per row and per column are black on 12566463, like the Indic
					// subtotals. Only IndicTotalSsTotalLigne, IndicTotalSsTotalColonne and
					// IndicTotalCroise turn white among the Indic totals.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.Police.Color = TColor.clWhite;
						break;
					// rnpLibelleListing has white text on a 10921638 background. The two listing
					// line kinds after it are black.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.Police.Color = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.Police.Color = TColor.clBlack;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.Police.Color = TColor.clBlack;
						break;
					// The FiltreRupture kinds reuse, as font colors, two numeric values that serve
					// as backgrounds elsewhere: 8421504 for the label and 10921638 for the value.
					// They are drawn on clWindow and clWhite respectively, not on those values.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.Police.Color = (TColor)(8421504);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.Police.Color = (TColor)(10921638);
						break;
				}
				// Font size comes in three steps: 8, 9 and 10. Row and column kinds use 8 for
				// value and label, 9 for subtotal and 10 for total, so rnpLigneValeur gets 8,
				// rnpLigneSsTotal 9 and rnpLigneTotal 10. Indic kinds are 9, except IndicValeur at
				// 8 and IndicTotalCroise at 10. Every listing kind, rnpCellule and both
				// FiltreRupture kinds are 8.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.Police.Size = 10;
						break;
					// Label kinds match the value kinds at 8, so within a row or column only
					// subtotal and total change size.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.Police.Size = 10;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.Police.Size = 8;
						break;
					// Every Indic subtotal and total kind other than IndicTotalCroise is 9. That
					// includes IndicTotalLigne and IndicTotalColonne, which, unlike row and column
					// totals, do not reach 10.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.Police.Size = 9;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.Police.Size = 9;
						break;
					// IndicTotalCroise is the only Indic kind at 10. It shares that size and its
					// 8421504 background with the row and column totals.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.Police.Size = 10;
						break;
					// The listing header stays at 8 despite being bold, the same size as the
					// listing lines.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.Police.Size = 8;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.Police.Size = 8;
						break;
				}
				// Bold goes to exactly the kinds given white text above, plus
				// rnpLibelleFiltreRupture. Every other kind gets TFontStyles cast from 0 instead
				// of fsBold.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// The cast from 0 gives the enum's zero value, used throughout this switch
						// for the non-bold kinds.
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						// Row subtotal and row total are bold, like their column counterparts;
						// value and label kinds are not.
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					// IndicSsTotalLigne and IndicSsTotalColonne are not bold, in line with their
					// black text on 12566463.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					// Among the Indic kinds, bold goes to IndicSsTotalCroise and to the three
					// kinds from IndicTotalSsTotalLigne through IndicTotalCroise, the same four
					// that get white text.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					// rnpLibelleListing is the only listing kind in bold.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
					// Of the two FiltreRupture kinds only the label is bold; the value kind uses
					// the zero style.
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.Police.Style = TFontStyles.fsBold;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.Police.Style = (TFontStyles)(0);
						break;
				}
				// Background color uses three numeric TColor values as tiers. 12566463 covers row
				// and column values, the Indic per-row and per-column subtotals and totals, and
				// rnpLigne2Listing. 10921638 covers subtotals, IndicSsTotalCroise, the two Indic
				// total-of-subtotal kinds and rnpLibelleListing. 8421504 covers row and column
				// totals and IndicTotalCroise. Label kinds, rnpCellule and rnpLibelleFiltreRupture
				// use clWindow. IndicValeur, rnpLigne1Listing and rnpValeurFiltreRupture use
				// clWhite.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// Row values start at the 12566463 tier; subtotal moves to 10921638 and
						// total to 8421504, in step with font size going from 8 to 9 to 10.
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.CouleurFond = (TColor)(8421504);
						break;
					// clWindow is the VCL system window color, resolved when drawn. Label kinds
					// therefore follow the system setting, while clWhite and the numeric values
					// stay fixed.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.CouleurFond = TColor.clWindow;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.CouleurFond = (TColor)(8421504);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.CouleurFond = TColor.clWindow;
						break;
					// IndicValeur has a plain clWhite background, unlike row and column values,
					// which sit on 12566463.
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.CouleurFond = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						// IndicSsTotalCroise steps up to 10921638, one tier above the per-row and
						// per-column Indic subtotals.
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						// IndicTotalCroise reaches 8421504, the top tier shared with row and
						// column totals.
						aFormat.CouleurFond = (TColor)(8421504);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.CouleurFond = (TColor)(10921638);
						break;
					// rnpLigne1Listing and rnpLigne2Listing differ only in background, clWhite
					// against 12566463, and in IsBordureActive further down. Alignment, font, mask
					// and border thicknesses are the same for both.
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.CouleurFond = TColor.clWhite;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.CouleurFond = (TColor)(12566463);
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.CouleurFond = TColor.clWindow;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.CouleurFond = TColor.clWindow;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.CouleurFond = TColor.clWhite;
						break;
				}
				// Border color is one numeric value, 10921638, for every visited kind, including
				// those whose border thicknesses are set to epbAucune below.
				aFormat.CouleurBordure = (TColor)(10921638);
				// The display mask is looked up by a constant and cloned. cMasqueStandard goes to
				// the row and column value, subtotal and total kinds and the three listing kinds.
				// cMasqueTexte goes to both label kinds and both FiltreRupture kinds.
				// cMasqueNumeriqueDecimal goes to every Indic kind and rnpCellule. The lookup runs
				// again on every pass, and the format stores what Clone returns, not the list
				// entry.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// Value, subtotal and total kinds on rows and columns use the standard
						// mask rather than the decimal one, so only the Indic kinds get decimal
						// formatting here.
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// Label kinds use cMasqueTexte, matching their clWindow background and
						// missing borders below.
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						// From here through IndicTotalCroise, every Indic kind uses the same
						// decimal mask, whatever its subtotal or total level.
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						// The listing header uses cMasqueStandard, like the listing lines, even
						// though it is styled differently.
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					// rnpCellule takes the decimal mask like the Indic kinds, while the listing
					// kinds just before it use cMasqueStandard.
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						// Both FiltreRupture kinds, label and value alike, use cMasqueTexte.
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
				}
				// Border thickness is set in this switch and the five after it: internal
				// horizontal, bottom, left, internal vertical and right. All six follow one split:
				// epbAucune for rnpLigneLibelle, rnpColonneLibelle, rnpCellule and both
				// FiltreRupture kinds, and epbFine for the other eighteen. Each side lives in its
				// own switch, so moving a kind between the two groups means editing all six.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					// rnpLigneLibelle is the first of the five kinds with no top border.
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						// rnpCellule and both FiltreRupture kinds that follow close the list of
						// kinds with no border, next to the bordered listing kinds.
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// Internal horizontal lines use the same fine/none split as the top border.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// The row label has no internal horizontal line, consistent with its other
						// sides.
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// Bottom border, same split again: fine for eighteen kinds, none for the five
				// label, cell and FiltreRupture kinds.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// Left border, same fine/none split as the other sides.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// The row label has no left border either, like its other sides.
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// Internal vertical lines follow the same split as every other side.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// Right border, the last thickness switch; it uses the same split, so every kind
				// ends with all six sides either fine or none.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
				}
				// The border flag is true for the eighteen fine-border kinds except one. It is
				// false for the five epbAucune kinds and also for rnpLigne2Listing.
				switch (aDispositionCelluleType)
				{
					case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// Row label: no border thickness on any side and the flag off.
						aFormat.IsBordureActive = false;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						aFormat.IsBordureActive = false;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						aFormat.IsBordureActive = true;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						aFormat.IsBordureActive = true;
						break;
					// rnpLigne2Listing is the one kind with epbFine on all six sides above and the
					// flag false. rnpLigne1Listing, which differs otherwise only in background,
					// keeps the flag true.
					case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						aFormat.IsBordureActive = false;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpCellule:
						// rnpCellule and the two FiltreRupture kinds below end with the flag off,
						// matching their epbAucune sides.
						aFormat.IsBordureActive = false;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						aFormat.IsBordureActive = false;
						break;
					case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						aFormat.IsBordureActive = false;
						break;
				}
			}
		}
	}
}
