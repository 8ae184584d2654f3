/*
 * Writes one fixed set of display settings into a caller-supplied array of cell formats, one entry
 * per cell kind. It walks the cell-kind enum from rnpLigneValeur up to rnpSparklineLigne and uses
 * each kind's integer value as the index of its entry. For each entry it sets alignment,
 * orientation, font, background, border colour, display mask, six border widths and the border
 * flag. Each property has its own switch, and the values in different switches are matched by
 * hand: text colour follows background, size follows background, and the border flag follows the
 * widths. The method changes the format objects themselves, not the array, so the caller sees the
 * result through its own references to those objects.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using mrConstante;
using mrFormatCellule;
using mrModele;

namespace mrReport
{
    [TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
	    /// <summary>
	    /// Applies the preset sky-blue style to one format per cell kind, from rnpLigneValeur up to
	    /// but not including rnpSparklineLigne. Each step below is one switch over the same kind,
	    /// so a property can be changed for one kind without touching the others. Every case in a
	    /// switch is a separate assignment. When you edit a value, check the matching cases in the
	    /// other switches, because several rules below tie the switches together.
	    /// </summary>
	    internal void InitialiserFormatBleuCiel(TmrFormatCellule[] aFormatArray)
	    {
	        // Array.Clone is a shallow copy: the new array holds the same element references as
	        // the caller's array. Rebinding the parameter changes only the local variable, never
	        // the caller's array variable. A null argument throws here, before any format is
	        // touched.
	        aFormatArray = (TmrFormatCellule[]) aFormatArray.Clone();
	        // Holds the entry for the current kind during one pass. It is reassigned from the
	        // array at the top of each pass, and every switch below writes through this one
	        // reference. A switch therefore never needs to index the array again, and all writes
	        // in a pass land on the same format object.
	        TmrFormatCellule vmrFormatCellule;

	        // The walk starts at rnpLigneValeur. The do-while runs the body once before the end
	        // test, so this first kind is always styled.
	        TDispositionCelluleType vDispositionCellule = TDispositionCelluleType.rnpLigneValeur;
	        // The loop makes one pass for each integer between rnpLigneValeur and
	        // rnpSparklineLigne, counting rnpLigneValeur and leaving out rnpSparklineLigne. For
	        // example, if rnpLigneValeur were 0 and rnpSparklineLigne were 23, the passes would
	        // read indices 0 to 22, and the array would need at least 23 entries. The switches
	        // name 23 kinds, and every one of them is written in every switch.
	        do
	        {
	            // The array is indexed by the kind's integer value. It must therefore hold an
	            // entry at every integer from rnpLigneValeur's value up to the one just below
	            // rnpSparklineLigne, or an IndexOutOfRangeException is thrown partway through. A
	            // null entry fails on the next line, so any kinds before it have already been
	            // changed.
	            vmrFormatCellule = aFormatArray[(int) (vDispositionCellule)];
	            // Every kind in the range is switched on, including any kind that has no case in
	            // the switches below.
	            vmrFormatCellule.IsActif = true;
	            // Horizontal alignment. Labels and break-filter cells are left-aligned. Indicator
	            // cells are right-aligned. Column subtotal, column total and the listing title are
	            // centred. Listing lines and rnpCellule keep ahStandard.
	            switch(vDispositionCellule)
	            {
	                // After all switches, rnpLigneValeur has left alignment, text colour 0 at size
	                // 8 with style 0, background 14136213, the standard mask, epbFine borders on
	                // every side and IsBordureActive true. rnpColonneValeur gets the same value in
	                // every switch, so the two value kinds look alike.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // After all switches, rnpLigneSsTotal has left alignment, clWhite text, size
	                // 9, fsBold, background 9592886, the standard mask, epbFine borders and
	                // IsBordureActive true. It differs from rnpLigneTotal only in size and
	                // background.
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // After all switches, rnpLigneTotal has left alignment, clWhite text, size 10,
	                // fsBold, background 6438948, the standard mask, epbFine borders and
	                // IsBordureActive true. rnpColonneTotal gets the same values everywhere except
	                // this switch, where it is centred.
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // rnpLigneLibelle and rnpColonneLibelle get the same value in every switch:
	                // left alignment, text 0, size 8, style 0, background clWindow, cMasqueTexte,
	                // epbAucune on all six borders and IsBordureActive false. If you restyle one
	                // label kind, edit the other in the same switches to keep them alike.
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // rnpColonneValeur is left-aligned like the row kinds, but the column subtotal
	                // and total that follow are centred. On the column axis, only the value and
	                // label kinds are left-aligned.
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // After all switches, rnpColonneSsTotal has centred alignment, clWhite text,
	                // size 9, fsBold, background 9592886, the standard mask, epbFine borders and
	                // IsBordureActive true. It differs from rnpLigneSsTotal only in this
	                // alignment.
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
	                    break;
	                // rnpColonneTotal gets the same font, background, mask, borders and flag as
	                // rnpLigneTotal. To keep the row and column totals matching in those
	                // properties, change both cases in each of those switches.
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
	                    break;
	                // The two label kinds are the only kinds that combine a clWindow background,
	                // text colour 0 and cMasqueTexte. rnpCellule shares the background and text
	                // colour but takes the decimal mask, and the break-filter kinds share the
	                // background and mask but use tinted text.
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // After all switches, rnpIndicValeur has right alignment, text 0, size 8,
	                // style 0, background clWhite, cMasqueNumeriqueDecimal, epbFine borders and
	                // IsBordureActive true. It is the only indicator kind at size 8.
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // rnpIndicSsTotalLigne and rnpIndicTotalLigne get the same value in every
	                // switch: right alignment, text 0, size 9, style 0, background 14136213, the
	                // decimal mask, epbFine borders and IsBordureActive true. Nothing in this
	                // method tells them apart.
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // rnpIndicSsTotalColonne also gets the same value as rnpIndicTotalColonne in
	                // every switch. It matches the two line kinds above as well, so these four
	                // indicator kinds all look the same.
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // After all switches, rnpIndicSsTotalCroise has right alignment, clWhite text,
	                // size 9, fsBold, background 9592886, the decimal mask, epbFine borders and
	                // IsBordureActive true. rnpIndicTotalSsTotalLigne and
	                // rnpIndicTotalSsTotalColonne get exactly the same values.
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // rnpIndicTotalLigne is a total kind, yet it stays at size 9 with style 0 on
	                // background 14136213. The row and column totals use size 10, fsBold and
	                // background 6438948 instead.
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // The two rnpIndicTotalSsTotal kinds match rnpIndicSsTotalCroise in every
	                // switch. Changing any one of these three in a single switch makes it differ
	                // from the other two.
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // After all switches, rnpIndicTotalCroise has right alignment, clWhite text,
	                // size 10, fsBold, background 6438948, the decimal mask, epbFine borders and
	                // IsBordureActive true. It is the only indicator kind at size 10 and the only
	                // one on background 6438948.
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
	                    break;
	                // After all switches, rnpLibelleListing has centred alignment, clWhite text,
	                // size 8, fsBold, background 9592886, the standard mask, epbFine borders and
	                // IsBordureActive true. It shares the subtotal background and the white bold
	                // text but keeps size 8.
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
	                    break;
	                // After all switches, rnpLigne1Listing has ahStandard alignment, text 0, size
	                // 8, style 0, background clWhite, the standard mask, epbFine borders and
	                // IsBordureActive true.
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
	                    break;
	                // After all switches, rnpCellule has ahStandard alignment, text 0, size 8,
	                // style 0, background clWindow, cMasqueNumeriqueDecimal, epbAucune on every
	                // side and IsBordureActive false. It is the only ahStandard kind with no
	                // borders.
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
	                    break;
	                // After all switches, rnpLibelleFiltreRupture has left alignment, text colour
	                // 6438948, size 8, fsBold, background clWindow, cMasqueTexte, epbAucune
	                // borders and IsBordureActive false.
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	                // rnpValeurFiltreRupture gets the same values as rnpLibelleFiltreRupture
	                // except for text colour, which is 9592886 instead of 6438948, and style,
	                // which is 0 instead of fsBold. The two break-filter kinds differ in nothing
	                // else.
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
	                    break;
	            }
	
	            // These four settings are the same for every kind. A kind added inside the range
	            // gets them even before it has its own cases.
	            vmrFormatCellule.AlignementVertical = TAlignementVertType.avCentre;
	            // Orientation and DegreOrientation are both fixed for every kind. No kind in this
	            // method can be given a rotated layout without first moving these writes into
	            // per-kind switches.
	            vmrFormatCellule.Orientation = TOrientationType.oHorizontale;
	            // A zero angle goes with the horizontal orientation set just above.
	            vmrFormatCellule.DegreOrientation = 0;
	            // The font name is shared by all kinds. Only colour, size and style vary below.
	            vmrFormatCellule.Police.Name = "Arial";
	            // Font colour. The rule is that 16777215 is used exactly where the background
	            // switch sets 9592886 or 6438948. The kinds are the row and column subtotals and
	            // totals, IndicSsTotalCroise, both IndicTotalSsTotal kinds, IndicTotalCroise and
	            // the listing title. All other kinds use 0, apart from the two break-filter kinds.
	            // If you change one of those backgrounds, revisit the text colour here as well.
	            switch(vDispositionCellule)
	            {
	                // Worked case: rnpLigneValeur gets background 14136213 in the background
	                // switch. That is neither 9592886 nor 6438948, so its text colour is 0. Apply
	                // the same check to any kind you add.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                // Worked case: rnpLigneSsTotal gets background 9592886, which is one of the
	                // two tinted values, so its text here is clWhite.
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                // Of the indicator subtotals, only the crossed kind gets white text, to match
	                // its 9592886 background. The line and column kinds sit on 14136213 and keep
	                // text colour 0.
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                // rnpLibelleListing is the only listing kind with text colour other than 0. It
	                // is also the only listing kind on background 9592886.
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.Police.Color = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.Police.Color = 0;
	                    break;
	                // The two break-filter kinds take their text colours from the tinted
	                // background values, while their own background is clWindow. After this
	                // switch, they are the only kinds whose text colour is neither 0 nor clWhite.
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    // The break-filter label text reuses 6438948, the value used as the total
	                    // background.
	                    vmrFormatCellule.Police.Color = (TColor)6438948;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    // The break-filter value text reuses 9592886, the value used as the
	                    // subtotal background and the border colour.
	                    vmrFormatCellule.Police.Color = (TColor)9592886;
	                    break;
	            }
	            // Font size. Row and column axes step up as value 8, subtotal 9, total 10; for
	            // example, rnpLigneSsTotal is 9 and rnpLigneTotal is 10. Indicator subtotals and
	            // totals all stay at 9, except the crossed total IndicTotalCroise, which is 10.
	            // Listing, rnpCellule and break-filter cells stay at 8.
	            switch(vDispositionCellule)
	            {
	                // Worked case: rnpLigneValeur is a value kind, so it gets size 8.
	                // rnpLigneSsTotal gets 9 and rnpLigneTotal gets 10, matching the steps by axis
	                // level.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    // Size 10 goes to exactly three kinds: rnpLigneTotal, rnpColonneTotal and
	                    // rnpIndicTotalCroise. These are the same three kinds that get background
	                    // 6438948. If you change the size of one of these kinds, check its
	                    // background too.
	                    vmrFormatCellule.Police.Size = 10;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.Police.Size = 10;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    // Size 9 goes to every kind on background 9592886 except
	                    // rnpLibelleListing. It also goes to the four indicator line and column
	                    // subtotal and total kinds on 14136213.
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.Police.Size = 9;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.Police.Size = 10;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    // The listing title stays at size 8, even though it shares background,
	                    // text colour and weight with the size-9 subtotal kinds.
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.Police.Size = 8;
	                    break;
	            }
	            // Font style takes only the values 0 and 1. Style 1 is used for the row and column
	            // subtotals and totals, for the indicator kinds with the white text above
	            // (IndicSsTotalCroise, the IndicTotalSsTotal pair and IndicTotalCroise), for the
	            // listing title, and for the break-filter label. IndicSsTotalLigne/Colonne and
	            // IndicTotalLigne/Colonne keep 0.
	            switch(vDispositionCellule)
	            {
	                // Style 0 goes to exactly the kinds whose text colour is 0 or 9592886. Every
	                // kind with clWhite text, plus rnpLibelleFiltreRupture, gets fsBold.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    // The cast is needed because the style is a set type, not an integer.
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	                // Apart from their text colours, this weight is the only difference between
	                // the two break-filter kinds.
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.Police.Style = TFontStyles.fsBold;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.Police.Style = 0;
	                    break;
	            }
	            // Background. Four values recur. 14136213 is used for row and column values, the
	            // indicator line and column subtotals and totals, and the second listing line.
	            // 9592886 is used for subtotals, the crossed indicator subtotal, the
	            // IndicTotalSsTotal pair and the listing title. 6438948 is used for totals and the
	            // crossed indicator total. 16777215 is used for indicator values and the first
	            // listing line. The labels, rnpCellule and the break-filter kinds use the negative
	            // constant.
	            switch(vDispositionCellule)
	            {
	                // rnpLigneValeur and rnpColonneValeur share background 14136213 with the four
	                // indicator line and column kinds and with rnpLigne2Listing. Each is a
	                // separate literal, so you can change the value cells without touching the
	                // other kinds.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                // The literal 6438948 here is written separately from the break-filter label's
	                // text colour. Changing the total background does not move that text colour.
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.CouleurFond = (TColor)6438948;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    // This is the only negative colour in the preset. It is written under
	                    // unchecked, and the same constant is used for every kind without a tinted
	                    // background.
	                    vmrFormatCellule.CouleurFond = TColor.clWindow;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                // The literal 9592886 is written separately in this switch, in the border
	                // colour and in the break-filter value's text colour. Changing the subtotal
	                // background here leaves the borders and that text as they were.
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.CouleurFond = (TColor)6438948;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.CouleurFond = TColor.clWindow;
	                    break;
	                // rnpIndicValeur is the only indicator kind on clWhite. Its text stays 0, so
	                // the white-text rule for tinted backgrounds does not apply to it.
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.CouleurFond = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.CouleurFond = (TColor)6438948;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.CouleurFond = (TColor)9592886;
	                    break;
	                // The two listing line kinds differ only in this background and in
	                // IsBordureActive. Every other property set here is the same for both.
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    // rnpLigne1Listing and rnpIndicValeur are the only kinds with a clWhite
	                    // background. Both keep text colour 0.
	                    vmrFormatCellule.CouleurFond = TColor.clWhite;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.CouleurFond = (TColor)14136213;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    // rnpCellule shares the clWindow background with the label and
	                    // break-filter kinds. Its decimal mask and ahStandard alignment set it
	                    // apart from them.
	                    vmrFormatCellule.CouleurFond = TColor.clWindow;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.CouleurFond = TColor.clWindow;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.CouleurFond = TColor.clWindow;
	                    break;
	            }
	            // One border colour is used for every kind. It is the same value as the subtotal
	            // background, so the borders blend into subtotal cells.
	            vmrFormatCellule.CouleurBordure = (TColor)9592886;
	            // Display mask. Labels and both break-filter kinds get cMasqueTexte. Every
	            // indicator kind and rnpCellule get cMasqueNumeriqueDecimal. The remaining row,
	            // column and listing kinds get cMasqueStandard. Each case takes its own Clone() of
	            // the list entry instead of storing the list entry itself. A null result from
	            // GetByMasqueNatif throws at the Clone() call, so every constant used here must be
	            // present in mrMasqueList.
	            switch(vDispositionCellule)
	            {
	                // Each pass runs one case, so GetByMasqueNatif is called once per pass, for
	                // the current kind only. Worked case: for rnpLigneValeur the lookup uses
	                // cMasqueStandard, and the result of Clone() is stored in the format.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    // Both label kinds look up cMasqueTexte. This is the same constant the
	                    // break-filter kinds use at the end of this switch.
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    // All nine indicator kinds, from rnpIndicValeur to rnpIndicTotalCroise,
	                    // get cMasqueNumeriqueDecimal here, and all nine are right-aligned above.
	                    // rnpCellule also gets this mask but keeps ahStandard alignment.
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    // The listing title uses cMasqueStandard, not the cMasqueTexte that the
	                    // row and column labels use.
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    // rnpCellule is the only kind outside the indicator group that gets the
	                    // decimal mask.
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    // If cMasqueTexte were missing from mrMasqueList, this case would throw
	                    // during the rnpLibelleFiltreRupture pass. By then, every kind before it
	                    // in the range would already be fully styled.
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
	                    break;
	            }
	            // Border widths. All six border switches below follow one pattern. Row label,
	            // column label, rnpCellule and both break-filter kinds get epbAucune on every
	            // side, inner ones included. Every other kind gets epbFine everywhere. If you
	            // change one side for a kind, the same kind must be changed in the other five
	            // switches, or its border becomes partial.
	            switch(vDispositionCellule)
	            {
	                // Worked case: rnpLigneValeur gets epbFine here and in each of the five border
	                // switches that follow, and its flag is true. For rnpLigneLibelle, all six
	                // writes are epbAucune and its flag is false.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The inner horizontal border follows the same Fine/Aucune split as the outer top
	            // border.
	            switch(vDispositionCellule)
	            {
	                // Each border switch writes a different property and reads only the current
	                // kind, so the six border switches can run in any order without changing the
	                // result.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The bottom border follows the same split as the top border.
	            switch(vDispositionCellule)
	            {
	                // For every named kind, the top, inner horizontal and bottom widths are either
	                // all epbFine or all epbAucune. A kind never gets only some of its horizontal
	                // lines.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The left border follows the same split as the top border.
	            switch(vDispositionCellule)
	            {
	                // The left, inner vertical and right widths follow the same all-or-none
	                // pattern as the horizontal lines.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The inner vertical border follows the same split as the top border.
	            switch(vDispositionCellule)
	            {
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The right border follows the same split as the top border.
	            switch(vDispositionCellule)
	            {
	                // After this switch, all six widths of every named kind hold one and the same
	                // value. The flag switch that follows is the only place where kinds with equal
	                // widths are treated differently.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
	                    break;
	            }
	            // The border switch is false for every kind whose widths are all epbAucune. It is
	            // also false for rnpLigne2Listing, the one kind whose widths are all epbFine while
	            // this flag is false.
	            switch(vDispositionCellule)
	            {
	                // For every named kind, IsBordureActive is true exactly where the widths are
	                // epbFine, except for rnpLigne2Listing.
	                case TDispositionCelluleType.rnpLigneValeur:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLigneSsTotal:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLigneTotal:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLigneLibelle:
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	                case TDispositionCelluleType.rnpColonneValeur:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpColonneSsTotal:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpColonneTotal:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpColonneLibelle:
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	                case TDispositionCelluleType.rnpIndicValeur:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalLigne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalColonne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicSsTotalCroise:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalLigne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalColonne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpIndicTotalCroise:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLibelleListing:
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLigne1Listing:
	                    // rnpLigne1Listing is true while rnpLigne2Listing below is false, though
	                    // both have epbFine on every side. This flag and the background are the
	                    // only differences between the two listing line kinds.
	                    vmrFormatCellule.IsBordureActive = true;
	                    break;
	                case TDispositionCelluleType.rnpLigne2Listing:
	                    // rnpLigne2Listing keeps epbFine widths on every side above, even though
	                    // its flag is false here.
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	                case TDispositionCelluleType.rnpCellule:
	                    // rnpCellule gets false here, consistent with the epbAucune widths it gets
	                    // in all six border switches.
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	                case TDispositionCelluleType.rnpLibelleFiltreRupture:
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	                case TDispositionCelluleType.rnpValeurFiltreRupture:
	                    vmrFormatCellule.IsBordureActive = false;
	                    break;
	            }
	        // The increment steps through every integer value between the two kinds, not just the
	        // named ones. rnpSparklineLigne and every kind after it are left exactly as the caller
	        // passed them. A kind added to the enum before rnpSparklineLigne is picked up by this
	        // loop, but it keeps its previous value for every property that is set through a
	        // switch until it has its own cases.
	        vDispositionCellule++;} while(vDispositionCellule != TDispositionCelluleType.rnpSparklineLigne);
	    }
	}
}
