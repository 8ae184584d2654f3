/*
 * Fills in a default look for every kind of report cell in an array of cell formats indexed by
 * kind. InitialiserFormatMyReport walks the kinds in declared order and takes the format object at
 * each kind's index. It marks that format active, then runs a fixed sequence of steps on the kind:
 * horizontal alignment, the shared vertical alignment and orientation, font colour, size and
 * style, background, the shared border colour, display mask, six border thicknesses and finally
 * whether borders show. Each step writes one property, so a kind's full style is its one case read
 * across all the switches. The only outside state it reads is the mask list, which it looks up by
 * constant on every pass.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;


namespace mrReport
{
	using mrConstante;
	using mrConstante.Units;
	using mrMasque.Units;
	using mrFormatCellule;

	/// <summary>
	/// Composant uperformules d'un paysage.
	/// </summary>
	[TUnitName("mrReport")]
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		#region InitialiserFormatMyReport
		/// <summary>
		/// Initialiser les formats de Base.
		/// </summary>
		/// <param name="aFormatArray">Tableau de formes.</param>
		internal void InitialiserFormatMyReport(TmrFormatCellule[]/*[TDispositionCelluleType]*/  aFormatArray)
		{
			// Clone makes a new array of the same length holding the same element values, and the
			// parameter is then pointed at that copy. The loop only reads slots from the copy and
			// never stores a slot back, so the caller's array keeps its own entries in their
			// places. A null argument throws NullReferenceException here, before any format is
			// touched. For example, if rnpLigneValeur had value 0 and rnpSparklineLigne had value
			// 23, the passes would read indices 0 to 22, so the array would need at least 23
			// entries.
			aFormatArray = (TmrFormatCellule[])aFormatArray.Clone();
			// Declared once outside the loop and overwritten with the current kind's entry at the
			// top of each pass. Every write in the switches below goes through this one variable,
			// so all of a pass's writes land on the same format, and the variable carries nothing
			// from one pass into the next.
			TmrFormatCellule mrFormatCellule;

			// The loop depends on the enum's declared order: it visits every kind from
			// rnpLigneValeur up to, but not including, rnpSparklineLigne, so kinds declared from
			// rnpSparklineLigne onward are not touched here. None of the switches below has a
			// default branch. A kind inside that range with no case keeps its earlier value for
			// that property, so a kind added before rnpSparklineLigne needs a case in every
			// switch.
			for (TDispositionCelluleType mrDispositionCelluleType = TDispositionCelluleType.rnpLigneValeur; mrDispositionCelluleType != TDispositionCelluleType.rnpSparklineLigne; mrDispositionCelluleType++)
			{

				// The kind's numeric value is the array index. The array therefore needs an entry
				// for every kind below rnpSparklineLigne, or the indexing throws
				// IndexOutOfRangeException. A null entry throws NullReferenceException on the next
				// line.
				mrFormatCellule = aFormatArray[(byte)mrDispositionCelluleType];
				// Every kind the loop visits is marked active, including the ones given no borders
				// further down.
				mrFormatCellule.IsActif = true;
				// Every switch from here on is keyed on the same loop variable and lists one case
				// for each of the same 23 kinds. Each case writes one property of the format or of
				// its Police. A kind's complete look is therefore spread over thirteen switches
				// and six shared assignments, so changing one kind means finding its case in each
				// switch.
				switch (mrDispositionCelluleType)
				{
					// Horizontal alignment by kind. Row and column headers are left aligned, and
					// column subtotals and totals are centred. Every measure cell is right
					// aligned, the listing header is centred, and listing rows and rnpCellule use
					// ahStandard. Both filter kinds are left aligned.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					// rnpLigneSsTotal and rnpLigneTotal stay left aligned like rnpLigneValeur. On
					// the row side, only font, background and the top border change from one level
					// to the next.
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					// rnpColonneValeur receives exactly the same value as rnpLigneValeur in every
					// switch, from this alignment through to IsBordureActive, so the two kinds
					// render alike. A change meant for both has to be made in both cases of each
					// switch.
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						// rnpColonneSsTotal shares font colour, size, style, background and mask
						// with rnpLigneSsTotal. Apart from this centred alignment, the two differ
						// only in which outer edge is fine, as the top and left border switches
						// show.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						// rnpColonneTotal and rnpLigneTotal differ only in this alignment. Both
						// get white bold size 10 text, background 0x993333 and cMasqueStandard.
						// Both also get medium edges on all four outer sides, fine inner lines and
						// borders shown.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						// rnpIndicValeur is the plain measure cell: right aligned, black regular
						// size 8 on clWhite, with cMasqueNumeriqueDecimal. It has medium edges on
						// all four outer sides, fine inner lines and borders shown. The eight
						// measure kinds that follow keep its alignment and mask and change only
						// font colour, size, style, background and at most two outer edges.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						// Traced through every switch, rnpIndicTotalCroise ends up right aligned,
						// white, size 10 and bold on 0x993333, with cMasqueNumeriqueDecimal. Its
						// top, bottom, left and right edges are medium, its inner lines fine, and
						// borders are shown. It is the only measure kind with white text, and
						// apart from alignment and mask its look matches rnpLigneTotal and
						// rnpColonneTotal.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						// rnpLibelleListing is the only white-text kind at size 8, because the
						// other three white kinds use size 10. It keeps medium edges on all four
						// outer sides and uses cMasqueStandard, the same mask as the two listing
						// row kinds.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
						break;
					// rnpLigne1Listing and rnpLigne2Listing share alignment, font and mask. They
					// differ only in background, top and bottom border thickness, and
					// IsBordureActive.
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						// Traced through every switch, rnpLigne2Listing ends up ahStandard, black
						// regular size 8 on 0xCCFFFF, with cMasqueStandard. Its top, bottom and
						// inner lines are fine, its left and right edges medium, and
						// IsBordureActive is false.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
						break;
					case TDispositionCelluleType.rnpCellule:
						// rnpCellule is the only borderless kind aligned ahStandard and the only
						// borderless kind with a numeric mask. Otherwise it matches the label
						// kinds: black regular size 8 on the 0xFF000005 background, epbAucune on
						// all six sides and borders off.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						// The two filter kinds receive the same value in every switch except font
						// style, where rnpLibelleFiltreRupture is bold and rnpValeurFiltreRupture
						// is not.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						// rnpValeurFiltreRupture ends up with exactly the values given to
						// rnpLigneLibelle and rnpColonneLibelle. All three are left aligned, black
						// regular size 8 on background 0xFF000005, use cMasqueTexte, have
						// epbAucune on all six sides and have borders off.
						mrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
						break;
                }
				// These four settings are the same for every kind. Orientation stays horizontal
				// with a 0 degree angle so that the two settings agree.
				mrFormatCellule.AlignementVertical = TAlignementVertType.avCentre;
				mrFormatCellule.Orientation = TOrientationType.oHorizontale;
				mrFormatCellule.DegreOrientation = 0;
				// Only the font name is shared. Colour, size and style come from the three
				// switches that follow.
				mrFormatCellule.Police.Name = "Arial";
				// Text colour only ever comes from the named colours clBlack and clWhite, never
				// from a literal as backgrounds do. All four clWhite kinds also get bold in the
				// style switch, so this method never leaves a white-text kind in regular weight.
				switch (mrDispositionCelluleType)
				{
					// Font colour is white only for rnpLigneTotal, rnpColonneTotal,
					// rnpIndicTotalCroise and rnpLibelleListing. These are exactly the kinds given
					// background 0x993333 or 0x800000 further down, so change font and background
					// colours together.
					case TDispositionCelluleType.rnpLigneValeur:
						// rnpLigneValeur, the first kind the loop visits, ends up black regular
						// size 8 on 0xFFCCCC once the font and background switches have run.
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.Police.Color =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.Police.Color =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.Police.Color =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						// rnpLibelleListing pairs white text with background 0x800000, which reads
						// as blue 0x80, green 0x00 and red 0x00. It is the only kind given that
						// literal.
						mrFormatCellule.Police.Color =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.Police.Color =TColor.clBlack;
						break;
                }
				// Of the 23 cases, 11 get size 8, 9 get size 9 and 3 get size 10. No kind gets a
				// size outside those three values.
				switch (mrDispositionCelluleType)
				{
					// Size follows the level of the cell. Plain values, headers, listing and
					// filter cells use 8. Subtotals and per-row or per-column measure totals use
					// 9. Only rnpLigneTotal, rnpColonneTotal and rnpIndicTotalCroise use 10.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						// Traced through every switch, rnpLigneSsTotal ends up left aligned,
						// black, size 9 and bold on 0xFF9999, with cMasqueStandard. It has a fine
						// top edge, fine inner lines, medium bottom, left and right edges, and
						// borders shown.
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.Police.Size = 10;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.Police.Size = 10;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.Police.Size = 9;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.Police.Size = 10;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.Police.Size = 8;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.Police.Size = 8;
						break;
                }
				// Each case assigns a whole style set rather than adding one bit to the existing
				// set. The value written is therefore either the empty set or bold alone, and no
				// other style member appears in this method. Ten cases write bold and thirteen
				// write the empty set.
				switch (mrDispositionCelluleType)
				{
					// The cast builds the style set from a bit mask with one bit per member at its
					// ordinal. 0 is the empty set, meaning no style. 1 << (int)fsBold sets only
					// the bold bit, so if fsBold's ordinal were 0 the mask would be 1. Bold goes
					// to the row and column subtotals and totals, rnpIndicSsTotalCroise, the three
					// rnpIndicTotal kinds that end in SsTotalLigne, SsTotalColonne or Croise, the
					// listing header and the filter label.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					// rnpIndicSsTotalLigne and rnpIndicSsTotalColonne are size 9 but not bold.
					// rnpIndicTotalLigne and rnpIndicTotalColonne below are the same.
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						// rnpIndicSsTotalCroise is the only bold measure subtotal, since the line
						// and column subtotals above stay regular. It is also the only kind on
						// 0x99FFFF and the only kind with fine edges on both top and left.
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						// rnpIndicTotalSsTotalLigne and rnpIndicTotalSsTotalColonne share right
						// alignment, black bold size 9, background 0xFF9999 and the numeric mask.
						// They differ only in which outer edge is fine: the Ligne kind has a fine
						// top edge and the Colonne kind a fine left edge.
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold);
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.Police.Style = (TFontStyles)0;
						break;
                }
				// Only two backgrounds come from a named constant, both clWhite, for
				// rnpIndicValeur and rnpLigne1Listing. Every other case casts a literal to TColor.
				switch (mrDispositionCelluleType)
				{
					// Background colours are VCL TColor values, which store red in the low byte
					// and blue in the third byte, so a literal reads as 0xBBGGRR. For example,
					// 0xFFCCCC has blue 0xFF, green 0xCC and red 0xCC. Row, column and
					// measure-total kinds share three steps: 0xFFCCCC for values, 0xFF9999 for
					// subtotals and 0x993333 for totals.
					case TDispositionCelluleType.rnpLigneValeur:
						// 0xFFCCCC goes to four kinds: rnpLigneValeur, rnpColonneValeur,
						// rnpIndicTotalLigne and rnpIndicTotalColonne. All four have black regular
						// text, at size 8 for the first two and size 9 for the two measure totals.
						mrFormatCellule.CouleurFond =(TColor) 0xFFCCCC;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						// 0xFF9999 reads as blue 0xFF with green and red at 0x99 each, so the step
						// from 0xFFCCCC lowers green and red by 0x33 and keeps blue. It goes to
						// four kinds, the row and column subtotals and the two
						// rnpIndicTotalSsTotal kinds, and all four are black bold size 9.
						mrFormatCellule.CouleurFond =(TColor) 0xFF9999;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						// 0x993333 reads as blue 0x99 with green and red at 0x33 each, the lowest
						// bytes of the three row steps. Its three kinds, rnpLigneTotal,
						// rnpColonneTotal and rnpIndicTotalCroise, are exactly the white bold size
						// 10 kinds.
						mrFormatCellule.CouleurFond =(TColor) 0x993333;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						// The unchecked cast is required because 0xFF000005 is a uint constant
						// above int.MaxValue. A checked constant conversion to int would not
						// compile, whereas unchecked keeps the same 32 bits as a negative int. In
						// VCL a 0xFF high byte marks a system colour index rather than an RGB
						// value.
						mrFormatCellule.CouleurFond =(TColor) unchecked((int)0xFF000005);
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.CouleurFond =(TColor) 0xFFCCCC;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.CouleurFond =(TColor) 0xFF9999;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.CouleurFond =(TColor) 0x993333;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						// rnpColonneLibelle gets the same 0xFF000005 value as rnpLigneLibelle
						// here, and the two label kinds receive identical values in every other
						// switch as well.
						mrFormatCellule.CouleurFond =(TColor) unchecked((int)0xFF000005);
						break;
					// The measure cells use a second set of backgrounds. Values get 0xFFFFFF, line
					// and column subtotals 0xCCFFFF and the crossed subtotal 0x99FFFF. Measure
					// totals reuse the row and column steps: 0xFFCCCC, then 0xFF9999 for totals of
					// subtotals, then 0x993333 for the crossed total.
					case TDispositionCelluleType.rnpIndicValeur:
						// rnpIndicValeur is the only measure kind with a named background. The
						// other eight measure kinds take literals from either the measure steps or
						// the row steps.
						mrFormatCellule.CouleurFond =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						// 0xCCFFFF reads as blue 0xCC with green and red at 0xFF each.
						// rnpLigne2Listing writes the same literal in its own case, so changing
						// this value leaves that listing background as it is.
						mrFormatCellule.CouleurFond =(TColor) 0xCCFFFF;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						// rnpIndicSsTotalColonne shares everything with rnpIndicSsTotalLigne
						// except one edge. Both are right aligned, black regular size 9 on
						// 0xCCFFFF, with the numeric mask. The Colonne kind has a fine top edge
						// and the Ligne kind a fine left edge.
						mrFormatCellule.CouleurFond =(TColor) 0xCCFFFF;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						// 0x99FFFF sits one 0x33 step below 0xCCFFFF in the blue byte only, and
						// keeps green and red at 0xFF.
						mrFormatCellule.CouleurFond =(TColor) 0x99FFFF;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						// rnpIndicTotalLigne and rnpIndicTotalColonne receive identical values in
						// every switch. Both are right aligned, black regular size 9 on 0xFFCCCC,
						// with cMasqueNumeriqueDecimal, medium outer edges, fine inner lines and
						// borders shown.
						mrFormatCellule.CouleurFond =(TColor) 0xFFCCCC;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.CouleurFond =(TColor) 0xFFCCCC;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.CouleurFond =(TColor) 0xFF9999;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.CouleurFond =(TColor) 0xFF9999;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.CouleurFond =(TColor) 0x993333;
						break;
					// 0x800000 goes with the white bold font set above for the listing header.
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.CouleurFond =(TColor) 0x800000;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.CouleurFond =TColor.clWhite;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.CouleurFond =(TColor) 0xCCFFFF;
						break;
					// rnpCellule and both filter kinds share the system-colour background used by
					// the row and column labels.
					case TDispositionCelluleType.rnpCellule:
						// rnpCellule's background carries the same 0xFF high byte as the
						// 0xFF000008 border colour written for every kind right after this switch.
						// The two values differ only in the low byte.
						mrFormatCellule.CouleurFond =(TColor) unchecked((int)0xFF000005);
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.CouleurFond =(TColor) unchecked((int)0xFF000005);
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.CouleurFond =(TColor) unchecked((int)0xFF000005);
						break;
                }
				// One border colour is shared by every kind. It is built with the same unchecked
				// cast and 0xFF system-colour high byte as the label backgrounds.
				mrFormatCellule.CouleurBordure =(TColor) unchecked((int)0xFF000008);
				// GetByMasqueNatif runs once per pass of the loop, always with one of the same
				// three constants. No result is kept between kinds, so each kind triggers its own
				// lookup and its own Clone call.
				switch (mrDispositionCelluleType)
				{
					// Each kind gets the result of Clone rather than the list's own entry. The
					// lookup must find a mask for the constant, or calling Clone on a null result
					// throws NullReferenceException. Headers and listing cells use
					// cMasqueStandard, labels and filter cells use cMasqueTexte, and every measure
					// kind plus rnpCellule uses cMasqueNumeriqueDecimal.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						// cMasqueTexte goes only to kinds that also have no borders: the two label
						// kinds and the two filter kinds. rnpCellule is the one borderless kind
						// that does not use it.
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						// From rnpIndicValeur through rnpIndicTotalCroise, all nine consecutive
						// cases use cMasqueNumeriqueDecimal. The measure kinds therefore never
						// differ in how their values are masked, only in how they look.
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						// rnpLibelleListing takes cMasqueStandard, unlike the row, column and
						// filter label kinds, which all use cMasqueTexte.
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.mrMasque = mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
						break;
                }
				// Border thickness is set per side by the next six switches: top, inner
				// horizontal, bottom, left, inner vertical and right. rnpLigneLibelle,
				// rnpColonneLibelle, rnpCellule and both filter kinds get epbAucune on all six and
				// IsBordureActive false at the end. Keep those kinds consistent across all seven
				// switches.
				switch (mrDispositionCelluleType)
				{
					// Of the 18 kinds with borders, 5 get a fine top edge and 13 get epbMoyenne.
					// The 5 borderless kinds get epbAucune, which makes 23 cases in all.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					// rnpLigneSsTotal is the only row kind with a fine top edge; its bottom stays
					// medium.
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					// Among the measure kinds, a fine top edge goes to the column subtotal, the
					// crossed subtotal and rnpIndicTotalSsTotalLigne. The others keep medium.
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
						break;
                }
				// Every kind that has borders gets a fine inner horizontal line. Only the five
				// borderless kinds get none.
				switch (mrDispositionCelluleType)
				{
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
						break;
                }
				// Of the 18 kinds with borders, 17 get a medium bottom edge and rnpLigne2Listing
				// alone gets epbFine. The borderless kinds get epbAucune.
				switch (mrDispositionCelluleType)
				{
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbMoyenne;
						break;
					// rnpLigne2Listing is the only kind with a fine bottom edge. Together with its
					// fine top edge, this sets it apart from rnpLigne1Listing.
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
						break;
                }
				// A fine left edge goes only to rnpColonneSsTotal, rnpIndicSsTotalLigne,
				// rnpIndicSsTotalCroise and rnpIndicTotalSsTotalColonne. Every other kind with
				// borders has a medium left edge.
				switch (mrDispositionCelluleType)
				{
					// Read together, the top and left switches give rnpIndicSsTotalLigne,
					// rnpIndicSsTotalColonne, rnpIndicTotalSsTotalLigne and
					// rnpIndicTotalSsTotalColonne exactly one fine outer edge each.
					// rnpIndicSsTotalCroise has two, and rnpIndicTotalLigne, rnpIndicTotalColonne
					// and rnpIndicTotalCroise have none.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						// The fine left edge here mirrors the fine top edge of rnpLigneSsTotal,
						// while rnpColonneSsTotal keeps a medium top edge.
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
						break;
                }
				// As with the inner horizontal line, every kind that has borders gets a fine inner
				// vertical line and the five borderless kinds get none.
				switch (mrDispositionCelluleType)
				{
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
						break;
                }
				// The right edge is medium for every kind with borders, with no fine exception.
				// The five borderless kinds stay epbAucune.
				switch (mrDispositionCelluleType)
				{
					// Right and bottom edges never get epbFine for any measure kind, so only the
					// top and left switches mark measure subtotals with a fine outer edge.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbMoyenne;
						break;
					case TDispositionCelluleType.rnpCellule:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
						break;
                }
				// Borders show for every kind except the five borderless ones and
				// rnpLigne2Listing. rnpLigne2Listing still has thicknesses set above: fine top and
				// bottom, medium left and right.
				switch (mrDispositionCelluleType)
				{
					// Of the 23 cases, 17 set true and 6 set false, namely the five borderless
					// kinds and rnpLigne2Listing.
					case TDispositionCelluleType.rnpLigneValeur:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLigneSsTotal:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLigneTotal:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLigneLibelle:
						// rnpLigneLibelle ends the pass with borders off, which matches the
						// epbAucune it was given on all six sides. Its background and mask are
						// also ones that no kind with borders uses.
						mrFormatCellule.IsBordureActive = false;
						break;
					case TDispositionCelluleType.rnpColonneValeur:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpColonneSsTotal:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpColonneTotal:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpColonneLibelle:
						mrFormatCellule.IsBordureActive = false;
						break;
					case TDispositionCelluleType.rnpIndicValeur:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalLigne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalColonne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicSsTotalCroise:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicTotalLigne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicTotalColonne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpIndicTotalCroise:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLibelleListing:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLigne1Listing:
						mrFormatCellule.IsBordureActive = true;
						break;
					case TDispositionCelluleType.rnpLigne2Listing:
						mrFormatCellule.IsBordureActive = false;
						break;
					case TDispositionCelluleType.rnpCellule:
						// rnpCellule ends the pass the same way, with borders off and epbAucune on
						// every side, even though its mask is the numeric one used by the measure
						// kinds with borders.
						mrFormatCellule.IsBordureActive = false;
						break;
					case TDispositionCelluleType.rnpLibelleFiltreRupture:
						mrFormatCellule.IsBordureActive = false;
						break;
					case TDispositionCelluleType.rnpValeurFiltreRupture:
						mrFormatCellule.IsBordureActive = false;
						break;
                }
			}
		}
		#endregion
	}
}
