/*
 * Resets a caller's array of cell formats, indexed by disposition ordinal, to one fixed blue
 * scheme for cross-tab, listing and filter-break cells. A do-while walks the dispositions one
 * ordinal at a time, and for each slot a chain of independent switches keyed on that ordinal sets
 * alignment, font colour, size and style, background, display mask, six border thicknesses and a
 * border flag. A few properties are set outside the switches for every slot. Writes go into the
 * caller's own element objects, so the caller sees the result without any return value. Each mask
 * is taken from the shared mrMasqueList and cloned.
 */
using Elrevia.Vcl;
using mrFormatCellule;
using mrModele;
using mrMasque.Units;
using mrConstante.Units;
using Elrevia.Delphi;

namespace mrReport
{
	/// <summary>
	/// Report class built on TmrOwnerFormule. InitialiserFormatBleu gives every cell disposition of
	/// a cross-tab or listing its default blue format.
	/// </summary>
	[Elrevia.Delphi.TUnitNameAttribute("mrReport")]
	public  partial class TmrReport : global::mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Fills each format from rnpLigneValeur up to, but not including, rnpSparklineLigne with
		/// fixed values. The array is indexed by the ordinal of TDispositionCelluleType, so it
		/// needs an element at each of those ordinals, and each element needs a Police. A null
		/// array throws at the Clone call. Elements at rnpSparklineLigne and beyond are not
		/// touched. Only constants are assigned, so a second call leaves the same values, with new
		/// mask clones.
		/// </summary>
		internal void InitialiserFormatBleu(global::mrFormatCellule.TmrFormatCellule[] aFormatArray)
		{
			// Clone gives this method a new array. Array.Clone is shallow, so each slot still
			// holds the same element as the caller's array. Reassigning the parameter is not seen
			// by the caller.
			aFormatArray = aFormatArray.Clone() as mrFormatCellule.TmrFormatCellule[];
			// afc only ever refers to the element in the slot being filled, so every assignment in
			// the body changes that caller-owned object and not a copy. Each slot in the walked
			// range must hold an element: a null slot throws NullReferenceException at the first
			// property write, afc.IsActif, before any switch runs.
			global::mrFormatCellule.TmrFormatCellule afc;
			// The walk starts here. Because the loop is a do-while, this first disposition is
			// always formatted. rnpSparklineLigne must have a higher ordinal than rnpLigneValeur,
			// or the stop test is never met and the index runs past the array.
			global::mrFormatCellule.TDispositionCelluleType i = global::mrFormatCellule.TDispositionCelluleType.rnpLigneValeur;
			// Each pass formats exactly one disposition. Every switch reads only i and none reads
			// a value written by an earlier one, so the switches could be reordered without
			// changing the values stored. For example, if rnpLigneValeur had ordinal 0 and
			// rnpSparklineLigne ordinal 22, the body would run 22 times, for slots 0 to 21.
			do
			{
				// The byte cast turns the disposition into its ordinal, which is the array index.
				// afc then names that slot's element for all the assignments below. The cast
				// truncates, so an ordinal above 255 would wrap to a low index.
				afc = aFormatArray[(byte)i];
				// IsActif, vertical alignment, orientation, font name and border colour are set
				// for every disposition walked, including any that none of the switches list.
				afc.IsActif = true;
				// Horizontal alignment by disposition. Row values, subtotals, totals and the row
				// and column labels go left. Column subtotals and totals are centred. Every
				// indicator cell goes right. The listing title is centred. Filter-break label and
				// value go left.
				switch ((int)i)
				{
					// Each case label is an enum member cast to int, so the switch keys on
					// ordinals fixed at compile time. Two members with the same ordinal would make
					// a duplicate case label and stop the build. A disposition added to the enum
					// inside the walked range needs a case in every switch below, or it gets only
					// the unconditional properties.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// Row values are flush left even though the indicator values further down
						// are right-aligned. This matches the standard mask row values receive
						// below, not the decimal mask the indicators get.
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// Row totals stay left like row values, while the column total further down is
					// centred. A row total and a column total therefore differ only in alignment:
					// both get bold white size-10 text on 4072463 with full fine borders.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// Column subtotals and totals are the only cross-tab header cells that are
					// centred. Row subtotals and totals keep the left alignment of row values, so
					// the row and column sides are not symmetric here.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// All nine indicator dispositions are right-aligned. The mask switch below
					// gives all of them the decimal numeric mask.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						// Right alignment here goes with the decimal mask set further down for the
						// same disposition. rnpCellule gets that same mask but stays at
						// ahStandard, so sharing a mask does not mean sharing an alignment.
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					// The crossed grand total is right-aligned like every other indicator,
					// although in size and background it matches rnpLigneTotal and rnpColonneTotal
					// rather than the other indicators.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
						break;
					// Apart from the two column aggregates, the listing title is the only centred
					// disposition. It is set apart from the listing rows by alignment, bold, white
					// text and its 6043158 background, not by font size.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
						break;
					// The two listing rows and rnpCellule are the only dispositions left at
					// ahStandard.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						// ahStandard is written explicitly instead of being skipped, so any
						// alignment a caller set earlier on these listing rows is reset on each
						// call, the same as for every disposition with a case.
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
						break;
					// The two filter-break dispositions get identical alignment, background, size,
					// mask and borders. Further down they differ only in text colour and in the
					// label being bold while the value stays regular.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
						break;
					// A disposition outside these cases keeps the value already in its slot. The
					// same holds for every switch below.
					default:
						break;
				}
				// Vertical centring, horizontal orientation with DegreOrientation 0, and the font
				// family are the same for all dispositions. Size, colour and style vary below.
				afc.AlignementVertical = mrConstante.TAlignementVertType.avCentre;
				// Orientation and DegreOrientation are written as a pair on every pass. Any
				// rotation a caller gave an element earlier is cleared, so after the call no
				// walked slot keeps a non-zero angle.
				afc.Orientation = mrConstante.TOrientationType.oHorizontale;
				afc.DegreOrientation = 0;
				// Only the family name is written here. Police itself is never replaced by this
				// method: its Name, Color, Size and Style are edited in place on the font object
				// the element already holds.
				afc.Police.Name = "Arial";
				// Font colour goes with the background set further down. Every disposition whose
				// background is 6043158 or 4072463 gets clWhite text, and the others get clBlack.
				// The exceptions are the two filter-break dispositions, which use those two
				// numbers as text colour on a clWindow background. When a background changes,
				// check the matching font colour here.
				switch ((int)i)
				{
					// rnpLigneValeur pairs clBlack with the 13995347 background. The same pairing
					// recurs for rnpColonneValeur, the indicator row and column subtotals and
					// totals, and rnpLigne2Listing.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						// The row subtotal is white on 6043158, bold, size 9. The row total in the
						// next case is also white, but on 4072463 at size 10, so the two share
						// text colour and weight and differ by background and size.
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					// Plain indicator values are black on clWhite, regular, size 8.
					// rnpLigne1Listing ends up with the same colours and size but keeps ahStandard
					// alignment and the standard mask.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					// The indicator row and column subtotals stay black because their background
					// is 13995347, the value-cell colour, not the 6043158 that row and column
					// subtotals use.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						// The crossed subtotal has a 6043158 background, hence white text, unlike
						// the row and column indicator subtotals.
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						// The indicator row and column totals keep black text on 13995347. Only
						// the crossed totals and total-of-subtotal indicators switch to white.
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						// Both total-of-subtotal indicators are white, bold and size 9 on 6043158.
						// In text and background they look like subtotals, not like the indicator
						// row and column totals, which are black and regular on 13995347.
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					// The listing title has white text, matching its 6043158 background. The
					// listing rows below have black text, so title and rows differ in text colour
					// as well as weight.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clWhite;
						break;
					// The two listing rows both keep black text while their backgrounds alternate:
					// clWhite for rnpLigne1Listing and 13995347 for rnpLigne2Listing.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					// rnpCellule is black on clWindow, size 8, regular, with no borders. It is the
					// only non-indicator disposition given the decimal mask.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.Police.Color = global::Elrevia.Vcl.TColor.clBlack;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						// Same number as the background of rnpLigneTotal, rnpColonneTotal and
						// rnpIndicTotalCroise, used here as a text colour.
						afc.Police.Color = (global::Elrevia.Vcl.TColor)4072463;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						// Same number as the subtotal backgrounds and the border colour, used here
						// as a text colour.
						afc.Police.Color = (global::Elrevia.Vcl.TColor)6043158;
						break;
					// A disposition with no case keeps its previous Police.Color. Because
					// Police.Name was already set unconditionally above, such a slot can end up
					// with Arial in an older colour.
					default:
						break;
				}
				// Size steps with the level. Values, labels, listing and filter-break cells are 8.
				// Subtotals and the indicator row and column totals are 9. rnpLigneTotal,
				// rnpColonneTotal and rnpIndicTotalCroise are 10.
				switch ((int)i)
				{
					// Values, labels, the listing cells and rnpCellule all share size 8, so a size
					// change for body text has to be repeated across all of those cases.
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						// Row totals are the largest size for rows. Traced for a row:
						// rnpLigneValeur 8, rnpLigneSsTotal 9, rnpLigneTotal 10, and the column
						// cases repeat the same 8, 9, 10 steps.
						afc.Police.Size = 10;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.Police.Size = 10;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						// Indicator row and column totals use 9 like the subtotals, not 10 like
						// the row and column totals. This matches their regular style and 13995347
						// background.
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.Police.Size = 9;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						// rnpIndicTotalCroise is the only indicator at size 10.
						afc.Police.Size = 10;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						// The listing title is size 8, the same as the listing rows. Its emphasis
						// comes from bold and the 6043158 background, not from a larger size.
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						// Both filter-break cells are size 8, the body size, even though the label
						// is bold.
						afc.Police.Size = 8;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.Police.Size = 8;
						break;
					default:
						break;
				}
				// Bold marks row and column subtotals and totals, the crossed and
				// total-of-subtotal indicators, the listing title and the filter-break label.
				// rnpIndicTotalLigne and rnpIndicTotalColonne stay regular even though they are
				// totals. The cast of 0 gives the empty style set.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// Writing (TFontStyles)0 replaces the whole style value, so any style set
						// earlier on the element is cleared, not only bold. The same holds for
						// every regular case in this switch.
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						// Assigning fsBold sets the style to that single value, so a bold cell
						// also loses any other style a caller had added before the call.
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						// The indicator row and column subtotals are regular, while row and column
						// subtotals are bold. Among the indicator subtotals only
						// rnpIndicSsTotalCroise is bold.
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						// The label is bold and the filter-break value below is regular. This is
						// the one visible difference between them other than text colour.
						afc.Police.Style = global::Elrevia.Vcl.TFontStyles.fsBold;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.Police.Style = (global::Elrevia.Vcl.TFontStyles)0;
						break;
					default:
						break;
				}
				// Three numeric colours are shared across dispositions. 13995347 is used for row
				// and column values, indicator row and column subtotals and totals, and
				// rnpLigne2Listing. 6043158 is used for every subtotal, the total-of-subtotal
				// indicators and the listing title. 4072463 is used for the three grand totals.
				// Labels, rnpCellule and filter-break cells use clWindow, while rnpIndicValeur and
				// rnpLigne1Listing use clWhite. A colour change has to be made at each place its
				// number appears.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// Row values, column values and the indicator row and column subtotals and
						// totals share this one background number. A change to the body colour has
						// to touch all of those cases, and rnpLigne2Listing as well.
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)4072463;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// Labels get the named clWindow member, while most data cells get numeric
						// literals. The named members and the numeric casts are both plain TColor
						// values.
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWindow;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)4072463;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWindow;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						// Indicator values use clWhite, not the clWindow that rnpCellule gets,
						// even though both carry the decimal mask. The two are never given the
						// same background by this method.
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						// The crossed subtotal is the only indicator subtotal on 6043158. That
						// background is the reason for its white text and bold style in the
						// earlier switches.
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						// 4072463 appears as a background only for the three grand totals. Each of
						// them also gets white bold size-10 text, so these four properties move
						// together.
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)4072463;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)6043158;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						// rnpLigne1Listing is on clWhite, the same as rnpIndicValeur, while
						// rnpLigne2Listing below is on 13995347. Listing rows therefore alternate
						// between two backgrounds.
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWhite;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.CouleurFond = (global::Elrevia.Vcl.TColor)13995347;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWindow;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWindow;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.CouleurFond = global::Elrevia.Vcl.TColor.clWindow;
						break;
					default:
						break;
				}
				// The border colour is the same 6043158 as the subtotal backgrounds. It is set for
				// every disposition, including those whose sides are all epbAucune.
				afc.CouleurBordure = (global::Elrevia.Vcl.TColor)6043158;
				// Each mask is looked up in mrMasqueList by its native code. The cell gets the
				// result of Clone, not the list entry itself. Row and column values, subtotals and
				// totals and all listing dispositions use cMasqueStandard. Row and column labels
				// and filter-break cells use cMasqueTexte. Every indicator and rnpCellule use
				// cMasqueNumeriqueDecimal.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// The lookup and the Clone run inside each case, so every slot gets its
						// own Clone result even when many dispositions use the same native code.
						// The element's earlier mrMasque reference is overwritten.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// Row and column labels take the text mask, while the values they head
						// take the standard mask. Labels and values are formatted under different
						// masks even where their text colour matches.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						// Every indicator disposition, whatever its level, gets
						// cMasqueNumeriqueDecimal. The indicator cases differ from one another
						// only in colour, size, style and background, never in mask or borders.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						// The listing title uses cMasqueStandard, not the text mask given to the
						// other label dispositions.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueStandard).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						// rnpCellule shares the decimal mask with the indicators, but it is
						// left-unbordered and has a clWindow background.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						// Both filter-break cells, label and value, use cMasqueTexte. The value is
						// therefore formatted as text and not under the numeric or standard mask.
						afc.mrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(global::mrConstante.Units.mrConstante.cMasqueTexte).Clone();
						break;
					// A disposition with no case keeps its existing mask reference. No lookup or
					// Clone happens for it on this pass.
					default:
						break;
				}
				// Border thickness is set in six switches, one per side or inner line.
				// BordureHaut, BordureGauche, BordureInterneVertical and BordureDroite carry the
				// same value for every disposition. BordureInterneHorizontal and BordureBas match
				// them too, except for rnpLigne2Listing. Edit the six together to keep that
				// pattern.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// epbFine and epbAucune are the only thicknesses used in the six border
						// switches, so no disposition gets a heavier line from this method.
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						// Row and column labels, rnpCellule and the filter-break dispositions have
						// no line on any side.
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						// Column labels are unbordered on every side, exactly like row labels.
						// Their IsBordureActive is false further down, so flag and sides agree for
						// both label kinds.
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						// rnpLigne1Listing is framed on all sides, while rnpLigne2Listing keeps
						// only horizontal lines. The two listing rows differ in borders as well as
						// background.
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// rnpLigne2Listing has no top, side or inner vertical line. Its inner
						// horizontal and bottom lines stay epbFine.
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// Inner horizontal lines go to every disposition with a fine top, plus
				// rnpLigne2Listing. Only labels, rnpCellule and the filter-break cells get
				// epbAucune here.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// This case and the matching one in the BordureBas switch are what let
						// rnpLigne2Listing keep horizontal lines while its other four border
						// properties are epbAucune.
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// The bottom border is epbFine for the same set of dispositions as the inner
				// horizontal line. The two switches are identical case by case.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// Fine bottom, with no top, on rnpLigne2Listing is the one case where the
						// top and bottom of a disposition differ.
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// The left border is epbFine for exactly the dispositions that have a fine top, so
				// this switch repeats the BordureHaut switch value for value.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// rnpLigne2Listing gets no left line, which breaks the otherwise even
						// pattern where left and bottom match.
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// The inner vertical line follows the same fine/none split as the top and left.
				// rnpLigne2Listing is again among the epbAucune cases.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// Without inner vertical lines, rnpLigne2Listing has no vertical
						// separators at all: left, inner vertical and right are all epbAucune.
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// The right border closes the set of six. Its values match BordureGauche in every
				// case, so left and right are always equal after this method.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// With this case, rnpLigne2Listing ends the pass with top, left, inner
						// vertical and right at epbAucune, and inner horizontal and bottom at
						// epbFine.
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
						break;
					default:
						break;
				}
				// IsBordureActive is true exactly for the dispositions whose BordureHaut is
				// epbFine. rnpLigne2Listing, with only bottom and inner horizontal lines, gets
				// false.
				switch ((int)i)
				{
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
						// This flag is set last in each pass. It does not read the six border
						// values written just above: each case states its value again on its own.
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
						afc.IsBordureActive = false;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
						afc.IsBordureActive = false;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
						afc.IsBordureActive = true;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
						// rnpLigne2Listing is the only disposition whose IsBordureActive is false
						// while some of its sides, the bottom and the inner horizontal line, are
						// epbFine. For it alone the flag and the side values disagree.
						afc.IsBordureActive = false;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpCellule:
						afc.IsBordureActive = false;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
						afc.IsBordureActive = false;
						break;
					case (int)mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
						afc.IsBordureActive = false;
						break;
					// As in every switch, default leaves IsBordureActive untouched. A disposition
					// without a case finishes the pass with only the unconditionally set
					// properties changed.
					default:
						break;
				}
				// Moves to the next ordinal, for example from 5 to 6. The sum is computed as int
				// and cast back to the enum. The loop ends as soon as the next value is
				// rnpSparklineLigne, so that disposition is never formatted.
				i = (global::mrFormatCellule.TDispositionCelluleType)(((byte)(i))+((byte)(1)));
			}
			while(!(i == mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne));
		}
	}
}
