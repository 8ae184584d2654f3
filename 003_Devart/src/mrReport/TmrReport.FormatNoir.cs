/*
 * Applies the dark preset to a table of cell formats, one slot per cell kind, by walking the
 * cell-kind enumeration from its first styled kind up to the sparkline kinds. Each pass takes the
 * format whose slot matches the kind's integer value and writes its properties one switch per
 * property. A few settings are the same for all kinds and are written outside the switches. The
 * format objects are changed in place, so the caller sees the result through its own array even
 * though the method works on a cloned array. Masks are taken from the shared mask list by native
 * mask constant.
 */
using Elrevia.Delphi;
using mrConstante;
using Elrevia.Vcl;
using mrModele;
using mrMasque;
using mrFormatCellule;
using UniteMasque = mrMasque.Units.mrMasque;
using UniteConstante = mrConstante.Units.mrConstante;

namespace mrReport
{
	/// <summary>
	/// Report engine class. This file holds only the routine that fills in the dark built-in cell
	/// style.
	/// </summary>
	[TUnitName("mrReport")]
	public partial class TmrReport: TmrOwnerFormule
	{
        /// <summary>
        /// Fills every cell format in the array, from rnpLigneValeur up to but not including
        /// rnpSparklineLigne, with the dark preset. It covers alignment, font, fill, border colour,
        /// number mask, border widths and the border switch. The array must be indexable by the
        /// integer value of every kind in that range, so it needs at least (int)rnpSparklineLigne
        /// slots. Formats from rnpSparklineLigne onward are left untouched.
        /// </summary>
        internal void InitialiserFormatNoir(TmrFormatCellule[] aFormatArray)
        {
            // Array.Clone is shallow, so this local array holds the same element references as the
            // caller's array but not the same slots. Storing a new object into a slot here would
            // not be seen by the caller. Only changes made through the elements reach it.
            aFormatArray = (TmrFormatCellule[])aFormatArray.Clone();
            // Reassigned on every pass to the element for the current kind. Property writes made
            // through it reach the object the caller's array also points to. A null slot inside
            // the visited range makes the first property write throw NullReferenceException, so
            // the array must be filled with format objects before the call.
            TmrFormatCellule aFormat;

            // The walk relies on the enum order. Every member declared after rnpLigneValeur and
            // before rnpSparklineLigne is visited, including any added there later.
            TDispositionCelluleType vDispTemp = TDispositionCelluleType.rnpLigneValeur;
            // A do-while runs the body before the first test, so rnpLigneValeur is always styled.
            // The loop ends when the incremented kind equals rnpSparklineLigne, so that kind
            // itself is never styled.
            do {
                // The kind's integer value is used directly as the array index. Kind and slot must
                // stay in the same order, or one kind's style lands on another.
                aFormat = aFormatArray[(int) vDispTemp];
                // Every visited format is switched on, whatever its kind.
                aFormat.IsActif = true;
                // Each property has its own switch over the same kinds. A new kind inside the loop
                // range needs a case in every switch below. A switch without its case leaves that
                // property as it was before the call, while the shared settings outside the
                // switches still apply.
                switch ( vDispTemp)
                {
                    // Row and column headers align left.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // Line subtotals stay left-aligned like plain line values. Column subtotals,
                    // further down this switch, are centred instead, so rows and columns split on
                    // alignment at the subtotal level.
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // Line totals also stay left. Against line subtotals they differ only in the
                    // larger size (10 against 9) and the darker fill (0x0D0D0D against 0x262626)
                    // set in the later switches. Both are bold.
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // Line labels align left like line values. Their black text, clWindow fill,
                    // text mask and absent borders, all set in later switches, are what set them
                    // apart from the grey value cells.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // Plain column values are left-aligned too. Centring starts only at the column
                    // subtotal level.
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // Only column subtotals and totals are centred.
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.AlignementHorizontal =TAlignementHorzType.ahCentre                             ; break ; 
                    // The column total is centred like the column subtotal. The two differ only in
                    // size (10 against 9) and fill (0x0D0D0D against 0x262626).
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.AlignementHorizontal =TAlignementHorzType.ahCentre                             ; break ; 
                    // Column labels match line labels in every switch of this routine: left,
                    // black, size 8, regular, clWindow fill, text mask, no borders and the border
                    // switch off. A change to one label kind usually needs the same change to the
                    // other.
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    // All indicator cells, including every subtotal and total variant, align
                    // right.
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    // Right alignment applies to all nine indicator kinds without exception. Their
                    // mask is the decimal numeric one in the mask switch, so numbers line up on
                    // the right edge at every summary level.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    // Indicator totals keep the same right alignment as indicator values, unlike
                    // row and column totals, which keep their own left or centred alignment.
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                          ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.AlignementHorizontal =TAlignementHorzType.ahDroite                             ; break ; 
                    // The listing label is centred, like column subtotals and totals. It is the
                    // only listing kind not on the standard alignment.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.AlignementHorizontal =TAlignementHorzType.ahCentre                             ; break ; 
                    // Both listing line kinds and the plain cell keep the standard alignment
                    // instead of a forced side.
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.AlignementHorizontal =TAlignementHorzType.ahStandard                           ; break ; 
                    // The second listing line stays on the standard alignment like the first, even
                    // though its text and fill colours are the inverse of the first line's.
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.AlignementHorizontal =TAlignementHorzType.ahStandard                           ; break ; 
                    // Apart from the two listing lines, the plain cell is the only kind on the
                    // standard alignment. Every other visited kind is forced left, centre or
                    // right.
                    case TDispositionCelluleType.rnpCellule:             aFormat.AlignementHorizontal =TAlignementHorzType.ahStandard                           ; break ; 
                    // Filter label and filter value both align left. Across all the switches they
                    // differ only in text colour and bold style. Fill, size, mask and borders are
                    // the same for both.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.AlignementHorizontal =TAlignementHorzType.ahGauche                             ; break ; 
                }
                // These settings are the same for every kind in the range and sit outside any
                // switch. A kind with no case still gets them.
                aFormat.AlignementVertical = TAlignementVertType.avCentre;
                // Horizontal orientation and a zero angle are written for every visited kind, so
                // any rotation stored in these formats before the call is reset by this preset.
                aFormat.Orientation = TOrientationType.oHorizontale;
                // Zero degrees matches the horizontal orientation set just above. If the
                // orientation is changed here, the angle should be changed with it.
                aFormat.DegreOrientation = 0;

                // Every kind uses the same typeface. Only colour, size and style differ by kind.
                aFormat.Police.Name = "Arial";
                // Text colour is paired with the fill chosen further down. White goes on the dark
                // grey fills and black on white or system-colour fills. If a fill is changed from
                // dark to light or back, the matching font colour has to change too, or the text
                // becomes hard to read.
                switch ( vDispTemp)
                {
                    // Plain line values carry white text because the fill switch gives them the
                    // 0x404040 grey.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // White text here pairs with the 0x262626 fill of line subtotals.
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // White text here pairs with the darkest fill, 0x0D0D0D, given to line totals.
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // Line labels get black text because the fill switch gives them clWindow, a
                    // system colour, rather than one of the dark greys.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.Police.Color = TColor.clBlack             ; break ; 
                    // Column values, subtotals and totals match their line counterparts in colour,
                    // size, style, fill, mask and borders. Only the centring of column subtotals
                    // and totals tells rows and columns apart.
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.Police.Color = TColor.clBlack             ; break ; 
                    // Black here pairs with the white fill given to plain indicator values. It is
                    // the only indicator kind with black text.
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.Police.Color = TColor.clBlack             ; break ; 
                    // From this kind on, indicator text is white, because every other indicator
                    // kind sits on one of the three dark greys in the fill switch.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.Police.Color = TColor.clWhite             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // The listing label sits on the 0x262626 fill, so its text is white.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // The first listing line is black on white while the second is white on
                    // 0x404040. These two text colours must flip together with the two fills or
                    // one band becomes unreadable.
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.Police.Color = TColor.clBlack             ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.Police.Color = TColor.clWhite             ; break ; 
                    // The plain cell sits on clWindow, so its text is black like the line and
                    // column labels.
                    case TDispositionCelluleType.rnpCellule:             aFormat.Police.Color = TColor.clBlack             ; break ; 
                    // Filter labels use dark grey text on a system-colour fill. The label is the
                    // darker of the two (0x0D, which is 13 per channel), and the value is lighter
                    // (0x26, which is 38 per channel).
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.Police.Color = (TColor)0x0D0D0D            ; break ; 
                    // The filter value text is lighter than the filter label but still one of the
                    // dark greys, and both sit on clWindow rather than a dark fill.
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.Police.Color = (TColor)0x262626            ; break ; 
                }
                // Size grows with the summary level. Plain values and headers are 8, subtotals are
                // 9 and totals are 10. For indicators, line and column totals stay at 9, and only
                // the crossed total reaches 10.
                switch ( vDispTemp)
                {
                    // Size 8 is the base for every plain value, label, listing and filter kind.
                    // Only summary kinds go above it.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.Police.Size = 9                           ; break ; 
                    // The line total reaches 10, two points above the plain line value at 8 and
                    // one above the line subtotal at 9.
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.Police.Size = 10                          ; break ; 
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.Police.Size = 8                           ; break ; 
                    // Column sizes mirror line sizes step for step: 8 for values, 9 for subtotals,
                    // 10 for totals.
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.Police.Size = 10                          ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.Police.Size = 8                           ; break ; 
                    // Every indicator subtotal is 9, the crossed one included. Size does not
                    // separate the crossed subtotal from the line and column subtotals, only style
                    // and fill do.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.Police.Size = 9                           ; break ; 
                    // The indicator line and column subtotals and the indicator line and column
                    // totals end up with the same value in every switch here. A change meant for
                    // one of these four kinds does not reach the others.
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.Police.Size = 9                           ; break ; 
                    // The crossed subtotal and the two totals of subtotals likewise come out
                    // identical across all switches: right, white, 9, bold, 0x262626, decimal
                    // mask, fine borders, switch on.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.Police.Size = 9                           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.Police.Size = 10                           ; break ; 
                    // The listing label stays at 8 even though it is bold. Its emphasis comes from
                    // the bold style and the 0x262626 fill, not from size.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpCellule:             aFormat.Police.Size = 8                           ; break ; 
                    // Both filter kinds stay at the base size of 8. The label is set apart from
                    // the value only by its darker colour and bold style.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.Police.Size = 8                           ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.Police.Size = 8                           ; break ; 
                }
                // Zero is the empty style set, meaning plain text.
                switch ( vDispTemp)
                {
                    // Plain line values are regular weight. For rows and columns, bold starts at
                    // the subtotal level and carries on to totals.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.Police.Style = 0                          ; break ; 
                    // TFontStyles is a bit set with one bit per TFontStyle ordinal. fsBold is the
                    // first member, so this shift gives 1 and sets bold alone. Adding another
                    // style means OR-ing in its own shifted bit.
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    // Line totals use the same bold-only set, value 1, as line subtotals. The
                    // extra emphasis of a total comes from size and fill, not from a second style
                    // bit.
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.Police.Style = 0                          ; break ; 
                    // Column subtotals and totals are bold exactly like their line counterparts.
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.Police.Style = 0                          ; break ; 
                    // Indicator line subtotals stay regular, unlike row and column subtotals,
                    // which are bold.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.Police.Style = 0                          ; break ; 
                    // For indicators, only the crossed subtotal and the totals of subtotals and
                    // crossed total are bold. Plain line and column subtotals and totals stay
                    // regular.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    // The listing label is bold while both listing lines stay regular, so the
                    // label row stands out from the banded data rows.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.Police.Style = 0                          ; break ; 
                    case TDispositionCelluleType.rnpCellule:             aFormat.Police.Style = 0                          ; break ; 
                    // The filter label is bold and the filter value regular. Together with the
                    // darker label colour, this is the whole visual difference between the two
                    // kinds.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.Police.Style = (TFontStyles)(1 << (int)TFontStyle.fsBold) ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.Police.Style = 0                          ; break ; 
                }
                // The grey fills have equal bytes in every channel, so they read the same whether
                // TColor is taken as blue-green-red or red-green-blue. The fill darkens as the
                // summary level rises. Values use 0x40 (64 of 255 per channel), subtotals use 0x26
                // (38) and totals use 0x0D (13).
                switch ( vDispTemp)
                {
                    // Line and column kinds share the same three-step grey ladder, so a row value
                    // and a column value at the same summary level render on the same fill.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    // The darkest grey here is also the text colour of the filter label, so that
                    // label shows in the same shade used to fill totals.
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.CouleurFond = (TColor)0x0D0D0D           ; break ; 
                    // In TColor a high byte of 0xFF marks a system colour index, which is looked
                    // up when painting, not a fixed RGB value. The constant does not fit the
                    // signed range behind TColor, so unchecked is needed for the cast to compile.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.CouleurFond = TColor.clWindow ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.CouleurFond = (TColor)0x0D0D0D           ; break ; 
                    // Column labels, like line labels, take clWindow instead of a fixed grey,
                    // which is why their text is black rather than white.
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.CouleurFond = TColor.clWindow ; break ; 
                    // A plain indicator value is the only indicator kind with a white fill. That
                    // is why its font colour above is black while the other indicator kinds use
                    // white.
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.CouleurFond = TColor.clWhite             ; break ; 
                    // Indicator line and column subtotals stay on the lightest grey, one step
                    // lighter than row and column subtotals, which use 0x262626.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    // Indicator fills follow the same darkening as rows and columns. Line and
                    // column subtotals and totals use 0x404040, crossed subtotals and totals of
                    // subtotals use 0x262626, and the crossed total uses 0x0D0D0D.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    // The crossed total is the only indicator kind on the darkest grey, matching
                    // its place as the only indicator kind at size 10.
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.CouleurFond = (TColor)0x0D0D0D           ; break ; 
                    // The listing label takes 0x262626, the same value written to the border
                    // colour right after this switch, so its fine borders are drawn in the same
                    // grey as its fill.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.CouleurFond = (TColor)0x262626           ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.CouleurFond = TColor.clWhite             ; break ; 
                    // The second listing line is dark (0x404040) while the first is white, giving
                    // alternating bands. The font colours above are swapped to match.
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.CouleurFond = (TColor)0x404040           ; break ; 
                    // The plain cell and both filter kinds keep the clWindow system colour,
                    // resolved at paint time like the label fills, so their dark text sits on a
                    // light system background.
                    case TDispositionCelluleType.rnpCellule:             aFormat.CouleurFond = TColor.clWindow ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.CouleurFond = TColor.clWindow ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.CouleurFond = TColor.clWindow ; break ; 
                }
                // Every kind shares one border colour, the same grey as the subtotal fill. Only
                // the widths and the border switch vary by kind.
                aFormat.CouleurBordure = (TColor)0x262626;
                // The mask is chosen by cell kind. Row and column values, subtotals and totals use
                // the standard mask. Every indicator kind and the plain cell use the decimal
                // numeric mask. Headers and filter labels use the text mask. The listing kinds use
                // the standard mask. Each format gets the result of its own Clone call, not the
                // list entry itself.
                switch ( vDispTemp)
                {
                    // Row values use the standard mask, not the text mask used by the label kinds,
                    // even though both belong to the row side of the table.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    // Line labels take the text mask. Only four kinds use it: both label kinds and
                    // both filter kinds.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueTexte).Clone() ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    // Column subtotals and totals share the standard mask with plain column
                    // values, so summary levels on the row and column side format alike.
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueTexte).Clone() ; break ; 
                    // Every indicator kind, from plain value through crossed total, uses the
                    // decimal numeric mask, so indicator totals share the mask of the values they
                    // sum.
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    // The listing label is on the standard mask, unlike the line and column
                    // labels, which use text.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueStandard).Clone() ; break ; 
                    // The plain cell uses the decimal numeric mask even though its fill, font and
                    // borders match the line and column labels, which use the text mask.
                    case TDispositionCelluleType.rnpCellule:             aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueNumeriqueDecimal).Clone() ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueTexte).Clone() ; break ; 
                    // The filter value shares the text mask with the filter label, so both filter
                    // kinds keep text formatting whatever they hold.
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.mrMasque = UniteMasque.mrMasqueList.GetByMasqueNatif(UniteConstante.cMasqueTexte).Clone() ; break ; 
                }
                // The six border switches that follow share one rule. Headers, the plain cell and
                // filter labels get no border on any side, and every other kind gets a fine line
                // on all six. When a kind moves between those groups, all six switches need the
                // same change.
                switch ( vDispTemp)
                {
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    // Line labels draw no top edge. The same kind is epbAucune in each of the five
                    // width switches that follow, and its border switch is off.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureHaut  = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureHaut  = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    // The listing label gets a fine top edge like the data kinds, even though its
                    // alignment, mask and colours differ from them.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureHaut  = TEpaisseurBordureType.epbFine        ; break ; 
                    // The plain cell draws no top edge, in line with its clWindow fill and the
                    // label kinds.
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureHaut  = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureHaut  = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureHaut  = TEpaisseurBordureType.epbAucune      ; break ; 
                }
                // Each of the six width switches lists the same kinds in the same order, so
                // reading them side by side shows at once whether a kind's sides disagree.
                switch ( vDispTemp)
                {
                    // Inner horizontal and vertical borders are set along with the outer sides. A
                    // kind that draws outer edges here also draws the lines between its cells.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    // Line labels draw no inner horizontal line either, so a block of label cells
                    // shows no rules between its rows.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    // Listing kinds draw inner horizontal lines like the data kinds, so each
                    // listing row is separated from the next by a fine line.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine ; break ; 
                    // The plain cell draws no inner horizontal line, consistent with its other
                    // five sides.
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune ; break ; 
                }
                // Bottom edges repeat the grouping used for the top edges: fine for value,
                // subtotal, total, indicator and listing kinds; none for labels, the plain cell
                // and the filter kinds.
                switch ( vDispTemp)
                {
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureBas   = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureBas   = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureBas   = TEpaisseurBordureType.epbFine        ; break ; 
                    // No bottom edge for the plain cell, so it stays borderless on every side.
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureBas   = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureBas   = TEpaisseurBordureType.epbAucune      ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureBas   = TEpaisseurBordureType.epbAucune      ; break ; 
                }
                // Left edges follow the same split again. A kind that is fine here is also fine on
                // the right, so bordered cells are closed on both sides.
                switch ( vDispTemp)
                {
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureGauche = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    // Column labels draw no left edge, matching line labels.
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureGauche = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureGauche = TEpaisseurBordureType.epbFine       ; break ; 
                    // The plain cell and both filter kinds draw no left edge.
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureGauche = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureGauche = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureGauche = TEpaisseurBordureType.epbAucune     ; break ; 
                }
                // Inner vertical lines are fine for exactly the kinds whose inner horizontal lines
                // are fine, so bordered kinds get a full grid inside their area.
                switch ( vDispTemp)
                {
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    // Line labels draw no inner vertical line, matching their inner horizontal
                    // setting.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine ; break ; 
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune ; break ; 
                }
                // Right edges close the set of six. After this switch every visited kind with a
                // case has all six widths written.
                switch ( vDispTemp)
                {
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.BordureDroite = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.BordureDroite = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.BordureDroite = TEpaisseurBordureType.epbFine       ; break ; 
                    case TDispositionCelluleType.rnpCellule:             aFormat.BordureDroite = TEpaisseurBordureType.epbAucune     ; break ; 
                    // Both filter kinds finish with no border on any of the six sides.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.BordureDroite = TEpaisseurBordureType.epbAucune     ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.BordureDroite = TEpaisseurBordureType.epbAucune     ; break ; 
                }
                // The border switch is set separately from the widths above. It is not derived
                // from them here, so a kind's widths and its switch have to be checked together
                // when either one changes.
                switch ( vDispTemp)
                {
                    // Row values keep their border switch on, matching the fine widths given to
                    // them in the six width switches.
                    case TDispositionCelluleType.rnpLigneValeur:         aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpLigneSsTotal:        aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpLigneTotal:          aFormat.IsBordureActive = true                             ; break ; 
                    // Line labels have the switch off, which agrees with the epbAucune widths set
                    // for them.
                    case TDispositionCelluleType.rnpLigneLibelle:        aFormat.IsBordureActive = false                            ; break ; 
                    case TDispositionCelluleType.rnpColonneValeur:       aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpColonneSsTotal:      aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpColonneTotal:        aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpColonneLibelle:      aFormat.IsBordureActive = false                            ; break ; 
                    // Every indicator kind has the switch on, matching the fine widths all nine
                    // indicator kinds get on every side.
                    case TDispositionCelluleType.rnpIndicValeur:         aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:   aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalColonne: aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicSsTotalCroise : aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalLigne:     aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalColonne:   aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne: aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne: aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpIndicTotalCroise :   aFormat.IsBordureActive = true                             ; break ; 
                    // The listing label has the switch on, matching its six fine widths.
                    case TDispositionCelluleType.rnpLibelleListing:      aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpLigne1Listing :      aFormat.IsBordureActive = true                             ; break ; 
                    case TDispositionCelluleType.rnpLigne2Listing :      aFormat.IsBordureActive = false                            ; break ; 
                    // The plain cell and both filter kinds are off, matching their zero-width
                    // sides in all six width switches.
                    case TDispositionCelluleType.rnpCellule:             aFormat.IsBordureActive = false                            ; break ; 
                    case TDispositionCelluleType.rnpLibelleFiltreRupture: aFormat.IsBordureActive = false                            ; break ; 
                    case TDispositionCelluleType.rnpValeurFiltreRupture: aFormat.IsBordureActive = false                            ; break ; 
                }
            }
            while ( ++vDispTemp != TDispositionCelluleType.rnpSparklineLigne);
        }
    }
}
