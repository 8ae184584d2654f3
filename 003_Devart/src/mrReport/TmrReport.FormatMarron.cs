/*
 * Applies one fixed theme to an array of cell formats indexed by cell kind. A single method walks
 * the kinds in enum order and, for each kind, writes every format property through the object held
 * in that array slot. The per-kind values come from a chain of independent switch statements, one
 * per property, and each switch lists the same 23 kinds in the same order. Between the switches
 * sit the assignments that every visited kind shares. Nothing is returned, so the effect is
 * visible only through the formats that were modified. Masks are looked up in the shared mask list
 * by native mask constant and cloned before being stored.
 */
namespace mrReport {
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrConstante;
using mrFormatCellule;
using mrMasque;
using mrModele;

/// <summary>
/// Report class deriving from TmrOwnerFormule. The part shown builds the default brown cell
/// formats.
/// </summary>
[TUnitNameAttribute("mrReport")]
public partial class TmrReport : TmrOwnerFormule {
	/// <summary>
	/// Overwrites every format property of each cell kind with the brown theme. This covers
	/// alignment, orientation, Arial font colour, size and style, background and border colours,
	/// mask, the six border thicknesses and IsBordureActive. Values are chosen per kind through
	/// parallel switches with no default branch, so a new kind must get a case in each switch or it
	/// keeps its previous values there.
	/// </summary>
	internal void InitialiserFormatMarron(TmrFormatCellule[] aFormatArray) {
		// Holds the element read from the current slot. Every assignment in the iteration goes
		// through this variable, which is reassigned at the top of each pass.
		TmrFormatCellule vFormat;
		// Serves as both the loop counter and the selector of every switch. Each iteration's
		// settings therefore depend only on this value and never on the values written for earlier
		// kinds.
		TDispositionCelluleType vDisposition;

		// Array.Clone is a shallow copy: it makes a new array but does not clone the formats in
		// it. The loop never writes a slot back, so every setting goes through the element read at
		// each index. A null aFormatArray throws here, before any format is touched.
		aFormatArray = (TmrFormatCellule[]) aFormatArray.Clone();
		// The loop walks the enum by ordinal from rnpLigneValeur up to, but not including,
		// rnpSparklineLigne, so rnpSparklineLigne and any kind declared after it are left
		// untouched. Every kind declared between the two bounds is visited. A kind with no case in
		// the switches below gets only the unconditional settings: IsActif, vertical alignment,
		// orientation, font name and border colour. It keeps its old values for everything else.
		for (vDisposition = TDispositionCelluleType.rnpLigneValeur; vDisposition < TDispositionCelluleType.rnpSparklineLigne; ++vDisposition) {
			// The array is indexed by the enum's integer value. It must therefore hold at least
			// (int)rnpSparklineLigne entries, and each slot must sit at its kind's ordinal. A
			// shorter array throws IndexOutOfRangeException part way through, after the earlier
			// formats have already been changed. A null slot fails on the first assignment below.
			vFormat = aFormatArray[(int) vDisposition];
			{
			
			// Format de la cellule
			vFormat.IsActif = true;
			
			// Alignement
			switch (vDisposition) {
				// Row values end up left aligned, in black regular 8-point Arial on background
				// 5540500. They take the standard mask and have all six borders epbFine and
				// active. rnpColonneValeur receives exactly the same settings in every switch, so
				// the two kinds stay identical only if both are edited.
				case TDispositionCelluleType.rnpLigneValeur: {
					// The alignment rule: row kinds, label kinds and filter/break kinds are left
					// aligned, and every indicator kind is right aligned. Column subtotal and
					// total are centred, as is the listing header. Listing lines and rnpCellule
					// keep ahStandard.
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Row subtotals become left aligned, white bold 9-point text on background
				// 2704713, with the standard mask and fine active borders. rnpColonneSsTotal
				// matches this in every switch except alignment, where it is centred.
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Row totals become left aligned, white bold 10-point text on background 1055517,
				// with the standard mask and fine active borders. Only the alignment separates
				// this kind from rnpColonneTotal.
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Row labels become left aligned, black regular 8-point text on clWindow, with the
				// text mask and no borders, and IsBordureActive is false. rnpColonneLibelle gets
				// the same values in every switch.
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Every setting here is the same as for rnpLigneValeur: left aligned, black, 8
				// point, regular, background 5540500, standard mask, fine active borders.
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Column subtotals are white bold 9-point text on 2704713, with the standard mask
				// and fine active borders.
				case TDispositionCelluleType.rnpColonneSsTotal: {
					// Column subtotals and totals are centred, while the row subtotal and total
					// above stay left aligned.
					vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
					break;}
				// Column totals are centred, white bold 10-point text on 1055517, with the
				// standard mask and fine active borders. This is one of the three 10-point kinds.
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
					break;}
				// Column labels copy rnpLigneLibelle in every switch: left aligned, black regular
				// 8 point on clWindow, text mask, all borders epbAucune and inactive.
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// Indicator values form the only right-aligned kind on a white background and the
				// only indicator kind at 8 points. They get black regular text, the decimal mask
				// and fine active borders.
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// Row subtotal indicators are right aligned, black regular 9 point on 5540500,
				// with the decimal mask and fine active borders. rnpIndicSsTotalColonne,
				// rnpIndicTotalLigne and rnpIndicTotalColonne get the same values in all switches.
				// A change meant for all four must therefore be made in four cases of each switch.
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// Identical in every switch to rnpIndicSsTotalLigne above.
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// The crossed subtotal indicator is right aligned, white bold 9 point on 2704713,
				// with the decimal mask and fine active borders. It has the same profile as the
				// two total-of-subtotal indicators below.
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// The row total indicator is right aligned, black regular 9 point on 5540500.
				// Unlike rnpLigneTotal it is not white, not bold and not 10 point, and its whole
				// profile matches the subtotal indicators.
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// Same values as rnpIndicTotalLigne in every switch.
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// This and the next case cover the total-of-subtotal indicators for rows and
				// columns. Both are right aligned, white bold 9 point on 2704713, with the decimal
				// mask and fine active borders.
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// Identical to rnpIndicTotalSsTotalLigne in all switches.
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// The crossed total indicator is right aligned, white bold 10 point on 1055517,
				// with the decimal mask and fine active borders. It is the only indicator kind at
				// 10 points.
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
					break;}
				// The listing header is centred, white bold text at 8 points on 2704713, with the
				// standard mask and fine active borders. It is the only white-text kind that is
				// not at 9 or 10 points.
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
					break;}
				// The first listing line uses ahStandard, black regular 8 point on clWhite, with
				// the standard mask and fine active borders.
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
					break;}
				// The second listing line has the same alignment, font and mask as the first. It
				// sits on 5540500 instead, and its IsBordureActive is false.
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
					break;}
				// The generic cell uses ahStandard, black regular 8 point on clWindow, with the
				// decimal mask and no borders. It is the only ahStandard kind without borders.
				case TDispositionCelluleType.rnpCellule: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
					break;}
				// The filter/break label is left aligned, bold 8-point text coloured 1055517 on
				// clWindow, with the text mask and no borders. It is the only bold kind whose text
				// is not white.
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
				// The filter/break value is left aligned, regular 8-point text coloured 2704713 on
				// clWindow, with the text mask and no borders. It differs from the label only in
				// font colour and boldness.
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
					break;}
			}
			// Vertical centring, horizontal orientation and the Arial font are applied to every
			// visited kind, including one that the switches do not list.
			vFormat.AlignementVertical = TAlignementVertType.avCentre;
			
			// Orientation
			vFormat.Orientation = TOrientationType.oHorizontale;
			// Writing 0 here overwrites any angle the format held before, so the horizontal
			// orientation is not paired with a leftover angle.
			vFormat.DegreOrientation = 0;
			
			// Police
			vFormat.Police.Name = "Arial";
			// Rule kept between the font and background switches: white text appears only on
			// backgrounds 2704713 or 1055517, and every kind on those two backgrounds has white
			// text. Black text sits on 5540500, white or the negative value. If a background moves
			// between these groups, its font colour must change with it.
			switch (vDisposition) {
				// Font colours split into 12 black, 9 white and 2 numeric. The black ones are both
				// value kinds, both label kinds, rnpIndicValeur, the four indicator subtotal and
				// total kinds on 5540500, both listing lines and rnpCellule.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				// White text here, in the next case and for the two column subtotal and total
				// kinds matches the 2704713 and 1055517 backgrounds these kinds receive further
				// down.
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				// Among the indicators, only this kind, the two total-of-subtotal kinds and
				// rnpIndicTotalCroise are white. The row and column subtotal and total indicators
				// stay black and sit on 5540500.
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				// The listing header is white and sits on 2704713, while the two listing lines
				// below are black.
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.Police.Color = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.Police.Color = TColor.clBlack;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					// The filter/break label text reuses 1055517, the grand-total background. The
					// value text in the next case reuses 2704713, the subtotal background and
					// border colour. Both are drawn on the same background as rnpCellule.
					vFormat.Police.Color = (TColor) (1055517);
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.Police.Color = (TColor) (2704713);
					break;}
			}
			switch (vDisposition) {
				// Sizes are set independently of colour and style, so moving a kind to 10 points
				// does not make it bold or white. Those switches must change too if the pattern is
				// to hold.
				case TDispositionCelluleType.rnpLigneValeur: {
					// A size of 10 goes only to rnpLigneTotal, rnpColonneTotal and
					// rnpIndicTotalCroise, the three kinds on background 1055517. Size 9 goes to
					// the row/column subtotals and to every indicator kind except rnpIndicValeur
					// and rnpIndicTotalCroise. All remaining kinds use 8.
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.Police.Size = 10;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.Police.Size = 10;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					// Row and column total indicators stay at 9 points, one below rnpLigneTotal
					// and rnpColonneTotal.
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.Police.Size = 9;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.Police.Size = 10;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					// The listing header keeps 8 points although it is white and bold like the
					// 9-point subtotal kinds.
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.Police.Size = 8;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.Police.Size = 8;
					break;}
			}
			switch (vDisposition) {
				// Only two values are ever assigned in this switch: the empty style for 13 kinds
				// and fsBold for 10.
				case TDispositionCelluleType.rnpLigneValeur: {
					// Assigning new TFontStyles() stores the type's default value and replaces the
					// whole style. Assigning fsBold also replaces the style rather than adding a
					// flag, so any other flag set earlier is dropped. Bold goes to exactly the
					// white-text kinds plus rnpLibelleFiltreRupture.
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					// This bold row subtotal goes with the white 9-point text set above.
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					// Indicator values stay regular, as does every indicator kind on a white or
					// 5540500 background.
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.Police.Style = new TFontStyles();
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					// fsBold here makes this the only bold kind whose background is clWindow.
					vFormat.Police.Style = TFontStyles.fsBold;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.Police.Style = new TFontStyles();
					break;}
			}
			
			// Couleur de fond
			switch (vDisposition) {
				// The backgrounds split as follows. 5540500 goes to row/column values, indicator
				// subtotals and line/column totals, and rnpLigne2Listing. 2704713 goes to
				// subtotals, the crossed subtotal, the total-of-subtotal indicators and the
				// listing header. 1055517 goes to the three 10-point kinds. White goes to
				// indicator values and rnpLigne1Listing.
				case TDispositionCelluleType.rnpLigneValeur: {
					// Every case casts its literal to TColor on its own, so one shade appears as a
					// separate literal in each case that uses it. In this switch 5540500 occurs
					// seven times.
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					// 2704713 appears six times in this switch. It is used once more for the
					// border colour and once more as a font colour.
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					// 1055517 is used in three cases here and once more as the font colour of the
					// filter/break label.
					vFormat.CouleurFond = (TColor) (1055517);
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					// This negative value is the background of exactly the five kinds that get no
					// borders below: rnpLigneLibelle, rnpColonneLibelle, rnpCellule and both
					// filter/break kinds.
					vFormat.CouleurFond = TColor.clWindow;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.CouleurFond = (TColor) (1055517);
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.CouleurFond = TColor.clWindow;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					// A clWhite background occurs twice, here and at rnpLigne1Listing. Both carry
					// black regular 8-point text and fine active borders.
					vFormat.CouleurFond = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.CouleurFond = (TColor) (1055517);
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.CouleurFond = (TColor) (2704713);
					break;}
				// rnpLigne1Listing and rnpLigne2Listing differ only in this background and in
				// IsBordureActive. Alignment, font, mask and thicknesses are identical.
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.CouleurFond = TColor.clWhite;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.CouleurFond = (TColor) (5540500);
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.CouleurFond = TColor.clWindow;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.CouleurFond = TColor.clWindow;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.CouleurFond = TColor.clWindow;
					break;}
			}
			// The border colour is the same for every kind and reuses 2704713, the subtotal
			// background. The theme's numeric colours 5540500, 2704713 and 1055517 recur across
			// the font, background and border settings, so changing one shade means editing each
			// occurrence.
			vFormat.CouleurBordure = (TColor) (2704713);
			
			// Masque
			switch (vDisposition) {
				// The mask lookup runs afresh for each visited kind, so a pass over all 23 kinds
				// performs 23 lookups and 23 Clone calls. Per constant, 9 kinds take
				// cMasqueStandard, 10 take cMasqueNumeriqueDecimal and 4 take cMasqueTexte.
				case TDispositionCelluleType.rnpLigneValeur: {
					// Three masks are used. cMasqueTexte goes to the row/column labels and both
					// filter/break kinds. cMasqueNumeriqueDecimal goes to every indicator kind and
					// rnpCellule. cMasqueStandard goes to the rest. Each format receives the
					// result of Clone on the list entry, not the entry itself.
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					// The row label takes the text mask, as do the column label and both
					// filter/break kinds. These four are exactly the kinds on clWindow other than
					// rnpCellule.
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					// Every indicator kind from here to rnpIndicTotalCroise uses the decimal mask,
					// whatever its background or font.
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					// The listing header uses the standard mask like both listing lines, so the
					// whole listing group shares one mask constant.
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
					break;}
				case TDispositionCelluleType.rnpCellule: {
					// rnpCellule takes the indicators' decimal mask, although it shares the
					// borderless background and plain 8-point black font of the label kinds.
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
					break;}
			}
			
			// Bordure du haut
			switch (vDisposition) {
				// All six border switches (top, inner horizontal, bottom, left, inner vertical,
				// right) follow one rule. rnpLigneLibelle, rnpColonneLibelle, rnpCellule,
				// rnpLibelleFiltreRupture and rnpValeurFiltreRupture get epbAucune, and every
				// other kind gets epbFine. Change them together to keep a kind's borders
				// consistent.
				case TDispositionCelluleType.rnpLigneValeur: {
					// For the top edge, 18 kinds get epbFine and 5 get epbAucune.
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordures internes horizontales
			switch (vDisposition) {
				// The inner horizontal thickness follows the same per-kind split as the top edge,
				// so a kind whose outer edges are epbAucune has no inner lines either.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordure du bas
			switch (vDisposition) {
				// The bottom edge uses the same split again. With the top edge set the same way, a
				// fine-bordered kind is framed above and below in the border colour 2704713 set
				// earlier.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureBas = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordure de gauche
			switch (vDisposition) {
				// The 18 fine-bordered kinds on the left edge include rnpLigne2Listing, whose
				// thickness is set here even though its IsBordureActive ends up false.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordures internes verticales
			switch (vDisposition) {
				// The inner vertical thickness uses the same split as the inner horizontal one, so
				// a bordered kind gets fine lines in both inner directions.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordure de droite
			switch (vDisposition) {
				// The right edge completes the six. Each kind receives the same value in all six
				// border switches, so epbFine and epbAucune are never mixed within one format.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
					break;}
			}
			
			// Bordures actives
			switch (vDisposition) {
				// IsBordureActive is true for 17 kinds and false for 6, namely the five borderless
				// kinds plus rnpLigne2Listing.
				case TDispositionCelluleType.rnpLigneValeur: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLigneSsTotal: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLigneTotal: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLigneLibelle: {
					// False here agrees with the six epbAucune thicknesses set above for this
					// kind.
					vFormat.IsBordureActive = false;
					break;}
				case TDispositionCelluleType.rnpColonneValeur: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpColonneSsTotal: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpColonneTotal: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpColonneLibelle: {
					vFormat.IsBordureActive = false;
					break;}
				case TDispositionCelluleType.rnpIndicValeur: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalLigne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalColonne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicSsTotalCroise: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicTotalLigne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicTotalColonne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpIndicTotalCroise: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLibelleListing: {
					// The listing header keeps its borders active, unlike the second listing line
					// below.
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLigne1Listing: {
					vFormat.IsBordureActive = true;
					break;}
				case TDispositionCelluleType.rnpLigne2Listing: {
					// IsBordureActive is assigned apart from the thicknesses above.
					// rnpLigne2Listing is the one kind whose thicknesses are all epbFine but whose
					// IsBordureActive is false. Every other kind set to false here also has all
					// six thicknesses at epbAucune.
					vFormat.IsBordureActive = false;
					break;}
				case TDispositionCelluleType.rnpCellule: {
					vFormat.IsBordureActive = false;
					break;}
				case TDispositionCelluleType.rnpLibelleFiltreRupture: {
					vFormat.IsBordureActive = false;
					break;}
				case TDispositionCelluleType.rnpValeurFiltreRupture: {
					vFormat.IsBordureActive = false;
					break;}
			}
			}
		}
	}
}
}
