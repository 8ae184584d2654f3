/*
 * Applies one fixed colour theme to an array of cell formats, one format per cell kind, within the
 * report class. The single method walks the cell-kind enum from rnpLigneValeur up to
 * rnpSparklineLigne. For each kind it reads the format in the slot whose index is the kind's
 * integer value, and writes alignment, orientation, font, background, border colour, number mask,
 * six border thicknesses and a border flag to it. Most properties have their own switch on the
 * kind, thirteen in all, so one kind's look is spread across every switch. The caller passes an
 * array already filled in enum order; nothing is returned.
 */
namespace mrReport {
    
    
    /// <summary>
    /// Report class. The method shown here fills one cell format per cell kind with a fixed
    /// turquoise colour theme.
    /// </summary>
    [Elrevia.Delphi.TUnitName("mrReport")]
    public partial class TmrReport : mrModele.TmrOwnerFormule {
        
        /// <summary>
        /// Sets every format from rnpLigneValeur up to, but not including, rnpSparklineLigne:
        /// alignment, font, background, border colour, number mask, the six border sides and the
        /// border flag. Preconditions: aFormatArray is not null, since Clone on null throws
        /// NullReferenceException. Its length must exceed the integer value of the last kind before
        /// rnpSparklineLigne, or the indexing throws IndexOutOfRangeException. Every slot visited
        /// must hold a format whose Police is set.
        /// </summary>
        internal void InitialiserFormatBleuTurquoise(mrFormatCellule.TmrFormatCellule[] aFormatArray) {
            // Array.Clone copies only the array, not the elements. The method never stores into a
            // slot; every write goes through the element read into LFormat, so slot replacement
            // here could never reach the caller's array.
            aFormatArray = ((mrFormatCellule.TmrFormatCellule[])(aFormatArray.Clone()));
            // Holds the format read for the current kind. It is reassigned at the top of every
            // pass, so all thirteen switches and the shared assignments in one pass write to the
            // same format. No format from an earlier kind is written to once the loop has moved
            // on.
            mrFormatCellule.TmrFormatCellule LFormat;
            // The walk is by enum value, so the array must be laid out in the same order as
            // TDispositionCelluleType, with slot i holding the format for the kind whose integer
            // value is i.
            mrFormatCellule.TDispositionCelluleType LDispo = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur;
            // This is a do-while, so the first kind is always processed even if it were equal to
            // rnpSparklineLigne. The loop only ends on an exact match with rnpSparklineLigne. That
            // value must therefore lie after rnpLigneValeur in the enum, or the index runs past
            // the array. rnpSparklineLigne and any kinds after it keep whatever they already held.
            do {
                // The cast uses the enum's underlying integer, not a position in the case lists
                // below. Reordering or renumbering the enum changes which slot each kind writes
                // to.
                LFormat = aFormatArray[((int)(LDispo))];
                // Every visited kind is switched on. This includes any enum value the switches
                // below do not name, which then gets only the settings made outside the switches.
                LFormat.IsActif = true;
                // None of the switches in this loop has a default branch. A kind not listed in a
                // switch keeps its previous value for that property; it is not reset. Alignment
                // rule: row kinds and both label kinds are left-aligned. Column sub-total and
                // total are centred, and so is the listing header. All eleven measure (Indic)
                // kinds are right-aligned. The two listing lines and rnpCellule use the standard
                // alignment.
                switch (LDispo) {
                    // First case of the first switch, and the kind the loop starts on. As a worked
                    // example with assumed values, if rnpLigneValeur were 0 and rnpSparklineLigne
                    // were 22, the passes would read slots 0 to 21 and the array would need at
                    // least 22 elements. Row values are left-aligned, while the measure values
                    // further down are right-aligned.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Row sub-totals stay left-aligned like row values and row totals. On the row
                    // axis, value, sub-total and total are therefore told apart only by font
                    // colour, size, weight and background, never by alignment.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Trace for rnpLigneTotal through one pass: ahGauche here, then avCentre,
                    // horizontal at angle 0, Arial, white, size 10, bold, background 6773025,
                    // border colour 10192433, a clone of the cMasqueStandard mask, epbFine on all
                    // six sides and IsBordureActive true.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // rnpLigneLibelle and rnpColonneLibelle get the same value in every switch:
                    // left alignment, black 8-point regular text, clWindow background,
                    // cMasqueTexte, epbAucune on all six sides and a false border flag. A change
                    // to one label kind leaves the other as it was unless its own cases are edited
                    // too.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Row and column kinds get identical values in every switch except this one.
                    // rnpColonneValeur is left-aligned like rnpLigneValeur, but the next two cases
                    // centre the column sub-total and total, where the matching row cases stay
                    // left.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Centring the column sub-total means the same white bold 9-point text on
                    // 10192433 is left-aligned for rows and centred for columns. Nothing else in
                    // the pass tells rnpColonneSsTotal and rnpLigneSsTotal apart.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
                        break;
                    // rnpColonneTotal is centred like the column sub-total above. Apart from this
                    // value it matches rnpLigneTotal in every switch, so the total on either axis
                    // carries the same font, fill, mask and sides.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
                        break;
                    // The column label returns to left alignment, so among the four column kinds
                    // only the sub-total and total are centred.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Right alignment goes to every Indic kind, and each of them also receives
                    // cMasqueNumeriqueDecimal further down. Trace for rnpIndicValeur: ahDroite,
                    // avCentre, horizontal at 0, Arial, black, size 8, regular, plain white fill,
                    // border colour 10192433, a decimal mask clone, epbFine on all sides, flag
                    // true. rnpCellule gets the same mask but stays at ahStandard, so a kind's
                    // mask does not decide its alignment here.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // rnpIndicSsTotalLigne and rnpIndicSsTotalColonne keep black regular 9-point
                    // text on 14470546. That sets them apart from rnpLigneSsTotal, which has white
                    // bold text on 10192433 at the same size.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // Trace for rnpIndicSsTotalCroise through one pass: ahDroite here, then
                    // avCentre, horizontal at angle 0, Arial, white, size 9, bold, background
                    // 10192433, border colour 10192433, a clone of the cMasqueNumeriqueDecimal
                    // mask, epbFine on all six sides and IsBordureActive true. It is the only
                    // measure sub-total with white bold text.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // rnpIndicTotalLigne and rnpIndicTotalColonne share every value set in this
                    // method with the two measure sub-totals above: right alignment, black 9-point
                    // regular text, background 14470546, the decimal mask, fine sides and a true
                    // flag. Nothing in the pass tells a measure total on one axis apart from its
                    // sub-total.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // The two total-of-sub-total kinds match each other and rnpIndicSsTotalCroise
                    // in every switch: right-aligned white bold 9-point text on 10192433, with the
                    // decimal mask and fine sides.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // The crossed total is right-aligned like every measure. It is the only Indic
                    // kind on 6773025, which puts it in the same fill, size and weight group as
                    // rnpLigneTotal and rnpColonneTotal.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahDroite;
                        break;
                    // The listing header is centred, like the column sub-total and total, while
                    // both listing lines below use ahStandard. It has white bold text on 10192433
                    // and cMasqueStandard. It therefore differs from rnpLigneSsTotal only in
                    // alignment and in its size, 8 instead of 9.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahCentre;
                        break;
                    // ahStandard is a value distinct from ahGauche, ahCentre and ahDroite. This
                    // method never decides where such text lands; that is left to whatever reads
                    // AlignementHorizontal.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
                        break;
                    // The two listing lines differ in only two switches: the background and the
                    // border flag. Trace for rnpLigne2Listing: ahStandard, avCentre, horizontal at
                    // 0, Arial, black, size 8, regular, background 14470546, border colour
                    // 10192433, a cMasqueStandard clone, epbFine on all six sides and
                    // IsBordureActive false. rnpLigne1Listing gets white fill and a true flag
                    // instead.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
                        break;
                    // Trace for rnpCellule: ahStandard like the listing lines, then avCentre,
                    // horizontal at 0, Arial, black, size 8, regular, clWindow fill, border colour
                    // 10192433, a cMasqueNumeriqueDecimal clone like the measure kinds, and
                    // epbAucune on all sides with a false flag like the label kinds. So it mixes
                    // values from three groups.
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahStandard;
                        break;
                    // Trace for rnpLibelleFiltreRupture: ahGauche, avCentre, horizontal at 0,
                    // Arial, text 6773025, size 8, bold, clWindow, border colour 10192433, a
                    // cMasqueTexte clone, epbAucune on all six sides and IsBordureActive false.
                    // The filter value kind gets the same values except text 10192433 and regular
                    // weight.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                    // Last case of the alignment switch. A kind added to the enum before
                    // rnpSparklineLigne needs a case here and in every later switch. Without those
                    // cases it keeps the prior value of each property that has no case for it.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.AlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
                        break;
                }
                // These four settings apply to every visited kind, named in the switches or not. A
                // horizontal orientation is paired with a zero angle.
                LFormat.AlignementVertical = mrConstante.TAlignementVertType.avCentre;
                // Orientation and DegreOrientation are written for every visited kind without a
                // switch. Any rotation a slot held before the call is replaced by horizontal text
                // at angle 0, and no kind in this theme keeps its own orientation.
                LFormat.Orientation = mrConstante.TOrientationType.oHorizontale;
                LFormat.DegreOrientation = 0;
                // Only the font name is shared. Colour, size and style are chosen per kind in the
                // next three switches.
                LFormat.Police.Name = "Arial";
                // In the VCL, TColor 0 is clBlack and 16777215 ($FFFFFF) is clWhite. White text is
                // used exactly where the background below is set to 10192433 or 6773025. Black
                // text goes with 14470546, white ($FFFFFF) and the system colour. If a background
                // is moved between those groups, change the font colour here too.
                switch (LDispo) {
                    // Black text for row values pairs with their 14470546 background. The same
                    // pairing goes to column values, rnpIndicSsTotalLigne, rnpIndicSsTotalColonne,
                    // rnpIndicTotalLigne, rnpIndicTotalColonne and rnpLigne2Listing.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // rnpLigneSsTotal and rnpLigneTotal both get white text and bold weight. What
                    // separates them is size, 9 against 10, and background, 10192433 against
                    // 6773025.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    // Row and column labels keep black regular text like the plain value kinds,
                    // even though their background is clWindow rather than a theme value.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // Column values are black like row values. As in every switch except
                    // alignment, the column case repeats the value of the matching row case.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // Measure values keep black text on the plain white background set further
                    // down, the same pair given to rnpLigne1Listing.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // Of the three measure sub-totals, only rnpIndicSsTotalCroise turns white. The
                    // row and column ones keep black, in line with their 14470546 background.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    // These two measure totals keep black text because their background is
                    // 14470546. Within the Indic kinds, text colour follows the background value,
                    // not whether a kind is named as a total or a sub-total.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // Both total-of-sub-total kinds turn white along with rnpIndicTotalCroise,
                    // since all three receive a background of 10192433 or 6773025 further down.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    // The listing header is the only listing kind with white text. Both listing
                    // lines below keep black on their white and 14470546 backgrounds.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    // rnpLigne1Listing and rnpLigne2Listing get the same black here, so their text
                    // colour does not follow the change of background between them.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    // rnpCellule keeps black text, like the label kinds whose clWindow background
                    // it shares.
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.Police.Color = (Elrevia.Vcl.TColor.clBlack);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        // The label of a filter caption takes 6773025 as its text colour. That is
                        // the same value used as the background of row, column and crossed totals.
                        // A palette change has to edit both places.
                        LFormat.Police.Color = ((Elrevia.Vcl.TColor)(6773025));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        // The value of a filter caption takes 10192433 as its text colour. That
                        // same value is the sub-total background and the border colour at
                        // CouleurBordure, so all of them move together.
                        LFormat.Police.Color = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                }
                // Size rule: 8 points for values, labels, listing lines, rnpCellule and filter
                // captions. 9 points for row and column sub-totals and for every measure sub-total
                // or total except the crossed total. 10 points for the row total, the column total
                // and rnpIndicTotalCroise. So for a row, the sizes read 8 for a value, 9 for its
                // sub-total and 10 for its total.
                switch (LDispo) {
                    // Police.Size takes whole points here. No kind in this theme gets a size other
                    // than 8, 9 or 10, so the largest text is only two points above the smallest.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.Police.Size = 8;
                        break;
                    // Every kind with SsTotal in its name, on the row and column axes and among
                    // the Indic kinds, gets 9; no sub-total is at 8 or 10.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.Police.Size = 10;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.Police.Size = 8;
                        break;
                    // Column kinds repeat the row kinds' steps of 8, 9 and 10 in separate cases.
                    // The two axes stay alike only while both sets of cases are edited together.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.Police.Size = 8;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.Police.Size = 10;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.Police.Size = 8;
                        break;
                    // The measure value starts at 8 like row and column values. Among the Indic
                    // kinds, only this one is at 8.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.Police.Size = 8;
                        break;
                    // The Indic kinds do not step from 9 to 10 between sub-total and total on one
                    // axis. rnpIndicTotalLigne and rnpIndicTotalColonne stay at 9, so a measure
                    // total prints one point smaller than the row total at 10.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.Police.Size = 9;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.Police.Size = 10;
                        break;
                    // The listing header stays at 8 like the listing lines. Within a listing, the
                    // header differs by weight, text colour, background and alignment, but not by
                    // size.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.Police.Size = 8;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.Police.Size = 8;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.Police.Size = 8;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.Police.Size = 8;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.Police.Size = 8;
                        break;
                    // Last case of the size switch. After it the font name, colour and size for
                    // the kind are final, and only Style is left to write on Police.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.Police.Size = 8;
                        break;
                }
                // TFontStyles is a set stored as bit flags. 0 is the empty set, which gives
                // regular weight. 1 sets only the first TFontStyle member, fsBold. Bold goes to
                // the row and column sub-totals and totals, the crossed and total-of-sub-total
                // measure kinds, the listing header and the filter caption label. For most kinds
                // it matches the switch to white text above; rnpIndicTotalLigne and
                // rnpIndicTotalColonne keep black, regular text on 14470546.
                switch (LDispo) {
                    // The cast from 0 yields the empty set, and the assignment replaces the whole
                    // set. Any bold, italic or other style flag the slot held before the call is
                    // cleared for this kind.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    // Assigning fsBold gives a set that holds bold alone. Because the whole set is
                    // replaced, an italic or underline flag held earlier does not survive beside
                    // the bold.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    // Labels are regular on both axes. The filter label is the only kind with
                    // Libelle in its name that is bold.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    // The row and column measure sub-totals stay regular, although the row and
                    // column sub-totals above are bold. For them, only size 9 marks the sub-total
                    // rank.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    // rnpIndicTotalLigne and rnpIndicTotalColonne are regular too. Among the Indic
                    // kinds, bold goes to exactly those whose background is 10192433 or 6773025,
                    // which are also exactly those with white text.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    // The listing header is the only bold listing kind, matching its white text;
                    // both listing lines stay regular.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                    // The filter label is bold while the filter value two cases below is regular.
                    // The label stands apart by weight as well as by text colour, 6773025 against
                    // 10192433.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.Police.Style = (Elrevia.Vcl.TFontStyles.fsBold);
                        break;
                    // Last style case. rnpLibelleFiltreRupture is the one bold kind without white
                    // text; every other bold kind has white text on 10192433 or 6773025.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.Police.Style = ((Elrevia.Vcl.TFontStyles)(0));
                        break;
                }
                // Only three fixed theme colours are used, plus white and one system colour. Each
                // is repeated literally across cases: 14470546 for plain values, measure
                // sub-totals, single-axis totals and the second listing line; 10192433 for
                // sub-totals and the listing header; 6773025 for totals. There is no shared
                // constant, so changing a shade means editing every occurrence, including the font
                // and border colours that reuse them.
                switch (LDispo) {
                    // Every kind given 14470546 in this switch also has black regular text and
                    // epbFine on all sides. That background never appears with white, bold or
                    // borderless formats.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    // Every 10192433 background here comes with white bold text and epbFine sides.
                    // The border colour set after this switch is the same value, so on these kinds
                    // the sides and the fill share one colour.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    // 6773025 goes to rnpLigneTotal, rnpColonneTotal and rnpIndicTotalCroise only.
                    // Each of the three also has white bold 10-point text, so fill, text colour,
                    // weight and size together mark a total.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(6773025));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        // The literal is negative, so unchecked lets it convert without a
                        // compile-time overflow error. The resulting bit pattern is $FF000005. In
                        // the VCL, a TColor with high byte $FF names a system colour (index 5
                        // here) that is looked up when drawing, not a fixed RGB value. All label
                        // kinds, rnpCellule and both filter kinds use it.
                        LFormat.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    // Column sub-total and total repeat the row values, 10192433 and 6773025, so
                    // both axes share one pair of fills for their sub-totals and totals.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(6773025));
                        break;
                    // Column labels take clWindow like row labels. No theme value reaches the fill
                    // or font of either label kind. Editing the three theme integers leaves labels
                    // unchanged except for their border colour.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        // Measure values take a plain white background ($FFFFFF). The first
                        // listing line uses the same white, while the second listing line uses
                        // 14470546.
                        LFormat.CouleurFond = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    // The crossed sub-total uses 10192433 like the row and column sub-totals. The
                    // row and column measure sub-totals just above use 14470546.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    // Both total-of-sub-total kinds use 10192433, the sub-total value, rather than
                    // the 6773025 of the totals. rnpIndicTotalCroise is the only Indic kind that
                    // takes 6773025.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(6773025));
                        break;
                    // The listing header shares 10192433 with the sub-totals and, like them, has
                    // white bold text and fine sides.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(10192433));
                        break;
                    // rnpLigne1Listing and rnpIndicValeur are the only kinds given plain white;
                    // both keep black regular text and fine sides.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.CouleurFond = (Elrevia.Vcl.TColor.clWhite);
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.CouleurFond = ((Elrevia.Vcl.TColor)(14470546));
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    // Last background case. The five clWindow kinds are both labels, rnpCellule
                    // and both filter kinds. They are exactly the five that get epbAucune on every
                    // side, and all five get a false border flag.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                }
                // One border colour is set for every visited kind. It applies even to kinds whose
                // six sides are set to epbAucune and whose IsBordureActive is false below.
                LFormat.CouleurBordure = ((Elrevia.Vcl.TColor)(10192433));
                // Mask rule: the row and column kinds, apart from their labels, use
                // cMasqueStandard, and so do the three listing kinds. The two label kinds and both
                // filter kinds use cMasqueTexte. All measure kinds and rnpCellule use
                // cMasqueNumeriqueDecimal. Each of the three constants must be registered in
                // mrMasqueList. If the lookup returns null, the Clone call throws
                // NullReferenceException.
                switch (LDispo) {
                    // Each case repeats the full lookup, so GetByMasqueNatif runs once for each
                    // visited kind that has a case. Only three constants are used. Every named
                    // kind ends up with a clone of the entry for cMasqueStandard, cMasqueTexte or
                    // cMasqueNumeriqueDecimal.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        // Clone gives each format its own mask object. Editing one kind's mask
                        // later then cannot change the entry held in mrMasqueList, or the mask of
                        // any other kind that was looked up with the same constant.
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // Row sub-totals keep cMasqueStandard, the same mask as the row values; only
                    // their font and fill change.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // Totals take cMasqueStandard like the row values, so on the row and column
                    // axes the mask never changes with rank. Only the Indic kinds and rnpCellule
                    // get the decimal mask.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // Labels take cMasqueTexte, which only the two filter kinds share. Each of the
                    // four gets its own clone, so the four text masks are separate objects drawn
                    // from one list entry.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    // Each Indic case and rnpCellule repeat this same cMasqueNumeriqueDecimal
                    // lookup. The constant is not held in a variable, so moving the measure kinds
                    // to another mask means editing each of those cases.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // The listing header keeps cMasqueStandard even though its font and fill match
                    // a sub-total; all three listing kinds share that mask.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    // Last mask case. A visited kind with no case keeps whatever mask object its
                    // slot already held, and no clone is made for it.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                }
                // The six border switches that follow use one grouping. The two label kinds,
                // rnpCellule, rnpLibelleFiltreRupture and rnpValeurFiltreRupture get epbAucune on
                // every side. Every other kind gets epbFine on every side. When a kind moves
                // between the two groups, all six switches have to change together, or the kind
                // ends up with partial edges.
                switch (LDispo) {
                    // Only epbFine and epbAucune appear in these six switches; no kind in this
                    // theme gets any other thickness.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    // Totals get the same epbFine top as values and sub-totals, so border
                    // thickness never marks a total in this theme; size, weight and fill do.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    // Column values get epbFine like row values; the axis never changes a side
                    // thickness in this theme.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    // The listing header and both listing lines get epbFine on top, as on every
                    // other side. Listing kinds carry the same thin sides as the grid's value and
                    // total kinds.
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    // rnpCellule has no top side. It is the only borderless kind whose mask is
                    // cMasqueNumeriqueDecimal; the other four use cMasqueTexte.
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureHaut = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The horizontal inner border follows the same grouping as BordureHaut.
                switch (LDispo) {
                    // For every kind, the value written here equals the one written to
                    // BordureHaut. No kind has an inner horizontal thickness that differs from its
                    // top.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    // No Indic kind is borderless on any of the six sides; every Indic case in
                    // these switches gives epbFine.
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureInterneHorizontal = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The bottom border follows the same grouping as BordureHaut.
                switch (LDispo) {
                    // BordureBas equals BordureHaut for every kind, so each kind's top and bottom
                    // sides always have the same thickness.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureBas = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The left border follows the same grouping as BordureHaut.
                switch (LDispo) {
                    // BordureGauche, like BordureDroite further down, takes the same value as
                    // BordureHaut. For every kind, the left and right sides match the top and
                    // bottom.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureGauche = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The vertical inner border follows the same grouping as BordureHaut.
                switch (LDispo) {
                    // BordureInterneVertical also equals BordureHaut for every kind. Together with
                    // the inner horizontal value, this keeps a kind's inner and outer thickness
                    // values equal.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureInterneVertical = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The right border follows the same grouping as BordureHaut. This switch closes
                // the set of six that must stay in step.
                switch (LDispo) {
                    // Last of the six side switches. After it, every named kind holds one
                    // thickness on all six sides, either epbFine or epbAucune, never a mix.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbFine;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.BordureDroite = mrConstante.TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This flag is set in its own switch, apart from the side thicknesses above. It is
                // false for both label kinds, rnpLigne2Listing, rnpCellule and both filter kinds,
                // and true for the rest.
                switch (LDispo) {
                    // IsBordureActive is set apart from the six thicknesses. For every named kind
                    // except rnpLigne2Listing, it is true exactly when the sides above were set to
                    // epbFine.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneValeur:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneTotal:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle:
                        LFormat.IsBordureActive = false;
                        break;
                    // Column kinds mirror the row kinds here, as in every switch except alignment:
                    // value, sub-total and total are true, the label is false.
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneValeur:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneTotal:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle:
                        LFormat.IsBordureActive = false;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicValeur:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpIndicTotalCroise:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleListing:
                        LFormat.IsBordureActive = true;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing:
                        LFormat.IsBordureActive = true;
                        break;
                    // rnpLigne2Listing is the one kind whose flag is false while all six sides are
                    // epbFine. rnpLigne1Listing, with the same sides, gets true. Changing either
                    // listing line's flag means changing only its own case.
                    case mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing:
                        LFormat.IsBordureActive = false;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpCellule:
                        LFormat.IsBordureActive = false;
                        break;
                    case mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture:
                        LFormat.IsBordureActive = false;
                        break;
                    // Last case of the last switch; the filter value ends its pass with the flag
                    // false, like the filter label. A visited kind with no case here keeps the
                    // flag it had before the call.
                    case mrFormatCellule.TDispositionCelluleType.rnpValeurFiltreRupture:
                        LFormat.IsBordureActive = false;
                        break;
                }
                // Adding 1 to an enum adds 1 to its underlying integer. If the enum had gaps, the
                // loop would also visit the missing integers; those values match no case and get
                // only the shared settings. They would also use a slot of the array.
                LDispo = LDispo + 1;
            }
            while ((LDispo != mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne));
        }
    }
}
