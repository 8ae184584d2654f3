/*
 * Restyles a report's cell formats with one fixed colour preset, writing into format objects the
 * caller already holds. The single method walks the cell-kind enum from rnpLigneValeur up to
 * rnpSparklineLigne. For each kind it takes the format object stored at that kind's integer
 * position in the array. A chain of per-kind switches then sets its activation, alignment, font,
 * fill, border colour, number mask, six border thicknesses and a border flag. Masks are looked up
 * in the shared mask list and cloned on every pass. No return value is produced, so the restyled
 * elements are the only outcome.
 */
using Elrevia.Delphi;
using mrConstante;
using mrConstante.Units;
using mrFormatCellule;
using mrMasque.Units;
using mrModele;
using Elrevia.Vcl;

namespace mrReport
{
	[TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		/// <summary>
		/// Applies the violet preset to every cell kind from rnpLigneValeur up to, but not
		/// including, rnpSparklineLigne. It overwrites whatever those formats held before. Kinds
		/// from rnpSparklineLigne onward are never read or written here. The array must hold at
		/// least (int)rnpSparklineLigne slots. A shorter array throws IndexOutOfRangeException
		/// partway through, after the earlier kinds have already been restyled. A null array throws
		/// at the Clone call before anything is touched, and a null slot throws on the first
		/// property assignment for that kind.
		/// </summary>
		internal void InitialiserFormatViolet(TmrFormatCellule[] aFormatArray)
		{
			// Array.Clone makes a shallow copy. After this line aFormatArray refers to that copy,
			// not to the array reference the caller passed.
			aFormatArray = (TmrFormatCellule[]) aFormatArray.Clone();
			// Every assignment in the loop goes through this reference to the array element
			// itself. Because the earlier Clone copies only the array and not its elements, the
			// objects changed here are the same ones the caller's array points to. That is why the
			// restyling reaches the caller even though the local array is a copy.
			TmrFormatCellule lFormatCellule;
            // jjj is stepped by integer increments, and its integer value is the slot index. Every
            // value between rnpLigneValeur and rnpSparklineLigne is therefore visited. If the enum
            // ever had a gap there, that slot would be indexed too, and it would get only the
            // settings shared by all kinds, since no case matches it.
            TDispositionCelluleType jjj;
            // The first slot read is (int)rnpLigneValeur, which need not be zero. Slots below it
            // are never visited. The number of passes equals (int)rnpSparklineLigne minus
            // (int)rnpLigneValeur. If that range holds exactly the 23 kinds listed in each switch,
            // the body runs 23 times.
            jjj = TDispositionCelluleType.rnpLigneValeur;
            // The body runs once before the first test, so rnpLigneValeur is always styled. The
            // exit test is equality, not less-than. If rnpSparklineLigne ever sat at or before
            // rnpLigneValeur in the enum, the loop would step past it and index beyond the end of
            // the array.
            do
            {
                // The enum value cast to int is used directly as the array position, so the array
                // must be laid out in enum order. Nothing is written back into the array. Each
                // pass only changes properties on the object found in that slot.
                lFormatCellule = aFormatArray[(int)jjj];
                // Every kind in the range is switched on, including the ones whose borders are
                // turned off further down.
                lFormatCellule.IsActif = true;
                // Every switch lists each kind in the range and has no default case. A kind that
                // is missing from one switch keeps its old value for that property while still
                // receiving the shared settings. Alignment by role: row values, subtotals and
                // totals are left, and so are both label kinds and the filter captions. Column
                // subtotals and totals are centred, and so is the listing heading. Every indicator
                // figure is right-aligned. The listing lines and the plain cell are left at
                // ahStandard.
                switch (jjj)
                {
                    // This first switch sets only AlignementHorizontal. Vertical alignment and
                    // orientation are set after it for every kind, so the order of these blocks
                    // does not matter: no two blocks write the same property.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // The row total is left-aligned like the row value and the row subtotal. Among
                    // the row and column kinds, only the column subtotal and the column total
                    // differ from left.
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // The row label is left-aligned, the same as the row values. Its distinct look
                    // comes from the later switches: the system background, no borders and the
                    // text mask.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // The column value cell matches the row value cell here. The column side
                    // departs from the row side only at its subtotal and total, which are centred
                    // below.
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        // Column subtotals and totals are centred, while their row counterparts
                        // stay left-aligned.
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // The column label is left-aligned like the row label. The two label kinds get
                    // identical settings in every switch of this method.
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // All nine indicator cases, from here through rnpIndicTotalCroise, assign
                    // ahDroite. For indicators the differences between values, subtotals and
                    // totals appear only in text colour, size, style and fill.
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The subtotal-of-total indicator kinds are right-aligned like every other
                    // indicator kind. They later receive the 0x7A4960 fill and bold text, which
                    // single-axis totals do not.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The listing heading is centred. The two listing line kinds that follow it
                    // use ahStandard, so the heading and its lines are aligned differently.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        // The listing lines and the plain cell use ahStandard rather than an
                        // explicit side. Their horizontal placement is left to whatever that value
                        // resolves to downstream.
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    // The plain cell takes ahStandard like the listing lines. It is not grouped
                    // with the labels and filter captions here, even though it shares their
                    // background and border settings later.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    // Both filter captions, the label and the value, are left-aligned. They match
                    // each other in every switch except text colour and style.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                }
                // Shared by every kind in the range: centred vertically and no rotation.
                // DegreOrientation stays at 0 so it agrees with oHorizontale.
                lFormatCellule.AlignementVertical = TAlignementVertType.avCentre;
                lFormatCellule.Orientation = TOrientationType.oHorizontale;
                lFormatCellule.DegreOrientation = 0;
                // Only the font name is shared. Colour, size and style vary per kind in the
                // switches that follow.
                lFormatCellule.Police.Name = "Arial";
                // Text colour. TColor literals are laid out as 0x00BBGGRR with red in the low
                // byte, so a hex value copied from an RGB picker comes out with red and blue
                // swapped. White text is always paired with one of the two darkest fills set below
                // (0x7A4960 or 0x513140), and black text with the light fills. Keep that pairing
                // when changing either switch, or the text loses contrast.
                switch (jjj)
                {
                    // The row value cell gets black text and, further down, the 0xC7A0B1 fill. Row
                    // and column value cells are styled identically in every switch.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        // The row subtotal gets white text because its fill below is 0x7A4960. The
                        // row total gets white text on 0x513140.
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    // The row label keeps black text. Its background is clWindow, which follows
                    // the system colour scheme, while this text colour is fixed.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // The plain indicator value uses black text on the fixed clWhite fill set
                    // below.
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // Single-axis indicator subtotals have black text. They sit on the light
                    // 0xC7A0B1 fill and keep the regular style.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // The cross subtotal is the first indicator kind with white text. Its fill
                    // below is 0x7A4960 and its style is bold.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    // The single-axis indicator totals go back to black text. They share the light
                    // fill and regular weight of the single-axis subtotals, and differ from them
                    // in none of the switches of this method.
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // Both subtotal-of-total indicator kinds have white text. Below they get the
                    // 0x7A4960 fill and bold, the same as the cross subtotal.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    // The listing heading is the only listing kind with white text. It is also the
                    // only listing kind with a dark fill (0x7A4960) and bold weight.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    // Both listing line kinds have black text. Line one sits on clWhite and line
                    // two on 0xC7A0B1, so contrast holds for both.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // The plain cell's fixed black text is drawn on the system background
                    // clWindow. Only the background changes with the colour scheme.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        // The filter label's text colour equals the total fill, and the filter
                        // value's text colour equals the subtotal fill. Both are drawn on the
                        // system background set below, so changing those fills without these
                        // colours breaks the match.
                        lFormatCellule.Police.Color = (TColor)0x513140;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.Police.Color = (TColor)0x7A4960;
                        break;
                }
                // Size steps with rank. On the row and column axes it is 8 for values and labels,
                // 9 for subtotals and 10 for totals. Indicators use 8 for plain values, 9 for
                // every subtotal and single-axis total, and 10 only for rnpIndicTotalCroise. All
                // listing kinds, the plain cell and the filter captions stay at 8.
                switch (jjj)
                {
                    // Worked values on the row axis: a value gets 8, a subtotal 9 and a total 10.
                    // The column axis repeats the same three steps, and labels stay at 8.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        // The row total reaches 10, the largest size this method assigns. Only the
                        // column total and the indicator grand cross total share it.
                        lFormatCellule.Police.Size = 10;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.Police.Size = 10;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.Police.Size = 8;
                        break;
                    // Every indicator kind from here through rnpIndicTotalSsTotalColonne gets 9.
                    // Their sizes are therefore the same whether they are regular on a light fill
                    // or bold on a dark fill.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        // The grand cross total is the only indicator kind at size 10, matching
                        // the row and column totals.
                        lFormatCellule.Police.Size = 10;
                        break;
                    // The listing heading stays at 8 although it is bold on a dark fill. The row
                    // and column subtotals, which use the same fill, are at 9.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.Police.Size = 8;
                        break;
                    // Both filter captions are size 8. Their distinction comes only from colour
                    // and from bold on the label.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.Police.Size = 8;
                        break;
                }
                // Style 0 is the empty style set, meaning regular weight. Bold marks row and
                // column subtotals and totals, the listing heading and the filter label. Among
                // indicators, bold goes exactly to the kinds whose fill is one of the two dark
                // shades. Indicator subtotals and totals on a single axis sit on the light fill
                // and stay regular.
                switch (jjj)
                {
                    // For kinds given style 0, the value written is the empty set. Any bold they
                    // previously carried is not kept in the value assigned.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        // The value written is fsBold alone. No italic or underline flag is part
                        // of the assigned set for any kind in this method.
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.Police.Style = 0;
                        break;
                    // The column value is regular weight, matching the row value. Weight on both
                    // axes rises to bold only at subtotal and total.
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.Police.Style = 0;
                        break;
                    // The cross subtotal is the first bold indicator kind. Bold for indicators
                    // tracks the two dark fills set in the next switch.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    // The listing heading is bold, while both listing line kinds below are
                    // regular.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.Police.Style = 0;
                        break;
                    // Of the two filter captions, only the label is bold. The value caption keeps
                    // style 0.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.Police.Style = 0;
                        break;
                }
                // Fill uses three shades by rank. 0xC7A0B1 is for ordinary row, column and
                // indicator subtotal/total cells and the second listing line. 0x7A4960 is for
                // subtotals, the cross subtotals of indicators and the listing heading. 0x513140
                // is for row and column totals and the indicator grand cross total. Indicator
                // values and the first listing line use white fill, so the two listing line kinds
                // get different backgrounds.
                switch (jjj)
                {
                    // The row value fill is 0xC7A0B1, the lightest of the three violet literals
                    // used. Column values, single-axis indicator subtotals and totals, and the
                    // second listing line share it.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        // 0x7A4960 here is also the border colour given to every kind after this
                        // switch. Each change to this literal should be weighed against the border
                        // colour and against the filter value's text colour.
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        // 0x513140 is used for the row total, the column total and the indicator
                        // grand cross total. It is also the filter label's text colour.
                        lFormatCellule.CouleurFond = (TColor)0x513140;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        // A negative TColor has its high byte set, and VCL reads that as a system
                        // colour rather than a fixed RGB value. So row and column labels, the
                        // plain cell and both filter captions take their background from the
                        // Windows colour scheme, not from the violet palette.
                        lFormatCellule.CouleurFond = TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.CouleurFond = (TColor)0x513140;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.CouleurFond = TColor.clWindow;
                        break;
                    // The indicator value uses clWhite, a fixed colour. Unlike clWindow, it does
                    // not follow the system colour scheme.
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.CouleurFond = TColor.clWhite;
                        break;
                    // The single-axis indicator subtotal uses the same light fill as row values.
                    // That pairs with its black text and regular weight.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    // Subtotal-of-total indicators share 0x7A4960 with the cross subtotal. That
                    // gives all three bold white text on the same dark background.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    // The grand cross total is the only indicator kind on 0x513140. It shares that
                    // darkest fill with the row and column totals.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.CouleurFond = (TColor)0x513140;
                        break;
                    // The listing heading takes the subtotal fill 0x7A4960, which explains its
                    // white text.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.CouleurFond = (TColor)0x7A4960;
                        break;
                    // The first listing line is on clWhite and the second on 0xC7A0B1. The two
                    // lines are the only pair of kinds that differ solely in fill and border flag.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.CouleurFond = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.CouleurFond = (TColor)0xC7A0B1;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        // The plain cell shares the system background with the labels and the
                        // filter captions. It is the only cell kind with the decimal mask that has
                        // no fill of its own.
                        lFormatCellule.CouleurFond = TColor.clWindow;
                        break;
                    // Both filter captions use clWindow. Their coloured text, taken from the total
                    // and subtotal fills, is drawn on the system background.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.CouleurFond = TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.CouleurFond = TColor.clWindow;
                        break;
                }
                // One border colour for every kind. It equals the subtotal fill, so borders around
                // subtotal cells are the same colour as their background.
                lFormatCellule.CouleurBordure = (TColor)0x7A4960;
                // Number mask. Row and column value, subtotal and total cells use the standard
                // mask, as do all listing kinds. Row and column labels and both filter captions
                // use the text mask. Every indicator kind, and the plain cell, use the decimal
                // mask. Each lookup result goes through Clone before it is stored. If
                // GetByMasqueNatif returns null for a constant, that Clone call throws, and every
                // later kind in the range keeps its previous format.
                switch (jjj)
                {
                    // GetByMasqueNatif is called again on every pass, with no cached result. Each
                    // format receives the value returned by Clone, not the list entry itself.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // The row label uses the text mask. The column label and both filter captions
                    // use it too, and no other kind in this range does.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    // All nine indicator kinds look up cMasqueNumeriqueDecimal, so their numeric
                    // display is uniform whatever their fill or weight.
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // The listing heading uses the standard mask, like the row and column values
                    // and totals. All three listing kinds share this mask.
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        // rnpCellule is the only kind outside the indicators that gets the decimal
                        // mask. Every other non-indicator kind uses the standard or the text mask.
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // Both filter captions use the text mask, the same as the row and column
                    // labels.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                }
                // All six edge switches (top, internal horizontal, bottom, left, internal
                // vertical, right) follow one rule. Edges are epbFine for every value, subtotal,
                // total and listing kind. They are epbAucune for the row and column labels, the
                // plain cell and both filter captions. Changing one edge for a kind without the
                // other five leaves that cell's frame only partly drawn.
                switch (jjj)
                {
                    // This switch sets the top edge. The five edge switches after it repeat the
                    // same epbFine or epbAucune choice for each kind.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    // The row label has no top edge, consistent with its false border flag later.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell has no top edge. It matches the labels and filter captions in
                    // every edge switch.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This switch sets the internal horizontal edge. Its cases carry the same values
                // as the top-edge switch, case for case.
                switch (jjj)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    // The row label has no internal horizontal edge either. A label therefore
                    // shows no lines inside a multi-cell area.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell has no internal horizontal edge, matching its other five
                    // edges.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This switch sets the bottom edge, again with the same per-kind values as the top
                // edge.
                switch (jjj)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    // The row label bottom edge is epbAucune. The label stays frameless on all six
                    // sides.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell gets no bottom edge, the same as the two filter captions that
                    // follow.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This switch sets the left edge. It keeps the shared rule: fine for values,
                // subtotals, totals and listings, none for labels, the plain cell and filter
                // captions.
                switch (jjj)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    // No left edge for the row label, keeping it consistent with its other edges.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell gets no left edge.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This switch sets the internal vertical edge, with the same per-kind values as
                // the other edge switches.
                switch (jjj)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    // The row label has no internal vertical edge.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell has no internal vertical edge.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This switch sets the right edge, the last of the six. The flag switch that
                // follows is set independently of these thickness values.
                switch (jjj)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    // No right edge for the row label. All six of its edges are now epbAucune.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    // The plain cell right edge is epbAucune. That completes its frameless set,
                    // matching its false flag below.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The flag is false for the row and column labels, the plain cell and both filter
                // captions, whose six edges are all epbAucune above. It is also false for
                // rnpLigne2Listing, whose edges are all epbFine above. It is true for every other
                // kind in the range.
                switch (jjj)
                {
                    // The row value sets the flag to true, in line with its six epbFine edges.
                    case TDispositionCelluleType.rnpLigneValeur:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    // The row label sets the flag to false. Both labels, the plain cell and both
                    // filter captions are false here.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        lFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        lFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    // The first listing line keeps the flag on, like the listing heading. It is
                    // the listing kind on the clWhite fill.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        lFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        // Among the listing kinds, only the second listing line has the flag off.
                        // The heading and the first listing line keep it on.
                        lFormatCellule.IsBordureActive = false;
                        break;
                    // The plain cell sets the flag to false, consistent with its six epbAucune
                    // edges.
                    case TDispositionCelluleType.rnpCellule:
                        lFormatCellule.IsBordureActive = false;
                        break;
                    // Both filter captions end with the flag off. They are the last two kinds the
                    // loop styles before it reaches rnpSparklineLigne.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        lFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        lFormatCellule.IsBordureActive = false;
                        break;
                }
                // Stepping past the last kind before rnpSparklineLigne makes the exit test true,
                // so rnpSparklineLigne itself is never styled. Adding a new kind means placing it
                // before rnpSparklineLigne in the enum and giving it a case in every switch below.
                jjj += 1;
            } while (!(jjj == TDispositionCelluleType.rnpSparklineLigne));
        }
    }
}
