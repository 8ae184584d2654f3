/*
 * Fills an array of cell formats, indexed by cell-kind ordinal, with one fixed look. It walks
 * every ordinal from rnpLigneValeur up to rnpSparklineLigne and writes each slot's properties in a
 * fixed order: active flag, alignment and orientation, font name, colour, size and style,
 * background, border colour, a cloned display mask, six border widths and the border flag. Most
 * properties are chosen by a separate switch on the kind, and a few are written the same way for
 * every kind. The method returns nothing. Its effect is the writes made to the format objects
 * reached through the array, plus one lookup in the list at mrMasque.Units.mrMasque.mrMasqueList
 * for each kind that has a mask case.
 */
using Elrevia.Vcl;
using mrConstante;
using mrConstante.Units;
using mrFormatCellule;
using mrMasque.Units;
using mrModele;
namespace mrReport
{
    /// <summary>
    /// Report class of the mrReport unit. The attribute records the Delphi unit name for the class.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("mrReport")]
    public partial class TmrReport : TmrOwnerFormule
    {
        /// <summary>
        /// Writes the orange default look into every format slot from rnpLigneValeur up to
        /// rnpSparklineLigne. Each property is chosen by its own switch on the cell kind, so one
        /// property can be changed for all kinds in a single place.
        /// </summary>
        internal void InitialiserFormatOrange(mrFormatCellule.TmrFormatCellule[] aFormatArray)
        {
            // Array.Clone makes a shallow copy, and assigning it back only replaces the local
            // parameter, so the caller's variable still points at its own array. When
            // TmrFormatCellule is a reference type, the copy holds the same format objects as the
            // caller's array, and every property written below lands on those shared objects.
            aFormatArray = (mrFormatCellule.TmrFormatCellule[])aFormatArray.Clone();
            // Holds the format for the kind being visited and is reloaded from the array at the
            // top of each pass. Every property write in the loop goes through this variable, so
            // the writes reach the array element only when TmrFormatCellule is a class. If it were
            // a struct, this assignment would copy the element, and all writes made in that pass
            // would be lost when the next pass reloads the variable.
            TmrFormatCellule vFormatCellule;
            // rnpLigneValeur is the first kind visited. Slots with a lower ordinal are never read
            // or written.
            TDispositionCelluleType vDispositionCelluleType = TDispositionCelluleType.rnpLigneValeur;
            // Visits every kind from rnpLigneValeur up to, but not including, rnpSparklineLigne,
            // in ordinal order. rnpSparklineLigne and any kind after it are never touched here.
            // Because this is a do-while, the body runs for rnpLigneValeur before the end test is
            // first checked.
            do
            {
                // The kind's ordinal is the array index. aFormatArray must have an entry at every
                // ordinal in the visited range, or the first missing slot throws
                // IndexOutOfRangeException. When the element type is a reference type, a null slot
                // throws NullReferenceException at the first property write.
                vFormatCellule = aFormatArray[(byte)vDispositionCelluleType];
                // Every visited kind is switched on, including a kind that has no case in the
                // switches below.
                vFormatCellule.IsActif = true;
                // Every switch below lists the same 23 kinds and has no default. A kind in the
                // visited range without a case still gets the unconditional settings: IsActif,
                // vertical alignment, orientation, font name and border colour. All its other
                // properties keep whatever values they already had. Horizontal alignment works
                // like this: row and column values and labels go left, column subtotals and totals
                // are centred while row subtotals and totals stay left, and every indicator kind
                // goes right. The listing caption is centred, the two listing lines and rnpCellule
                // use ahStandard, and both filter captions go left.
                switch (vDispositionCelluleType)
                {
                    // The 23 case labels appear in the same order in every switch of the loop, so
                    // one kind can be lined up across all of them. C# matches a case by value, and
                    // every case ends in break, so this order never decides which branch runs.
                    // Worked trace: on the first pass the kind is rnpLigneValeur, its ordinal
                    // indexes the array, and this branch makes that slot left-aligned before the
                    // shared vertical and orientation settings below are written.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Row subtotals stay left-aligned like the row values above them, so a row
                    // value and its subtotal share the same edge. Only the column subtotal and
                    // column total are centred. Making the row tiers match the column tiers would
                    // mean editing this case and the row total case.
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // The row total keeps the left edge too. All three row tiers (value, subtotal,
                    // total) share ahGauche, while their font size rises 8, 9, 10 and their
                    // background moves through the three palette tiers 9420794, 682978 and 411543.
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Row labels are left-aligned like row values, but the other switches give
                    // them a quite different look: system-colour background, black regular size 8
                    // text, the text mask, epbAucune on all six border settings and
                    // IsBordureActive false.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Column values start left-aligned even though their subtotal and total
                    // neighbours are centred. Apart from that, the column value, subtotal and
                    // total tiers take the same colours, sizes, styles, masks and borders as the
                    // matching row tiers.
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Column subtotals are centred, which is the first place where the row and
                    // column groups differ. The rest of their look matches rnpLigneSsTotal: white
                    // bold size 9 text over 682978, the standard mask and fine borders.
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // Column totals are centred like column subtotals. Their other settings (white
                    // bold size 10 text over 411543, standard mask, fine borders, flag true) match
                    // rnpLigneTotal exactly.
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // Column labels mirror row labels in every switch: left edge, black regular
                    // size 8 text on the system-colour background, the text mask, no border width
                    // on any side and the border flag off.
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // All nine indicator kinds are right-aligned, and all of them also receive the
                    // decimal numeric mask further down.
                    case TDispositionCelluleType.rnpIndicValeur:
                        // rnpIndicValeur is the plain indicator value. Besides the right edge, it
                        // is the only indicator kind with a 16777215 background. It keeps black
                        // regular size 8 text, the decimal numeric mask and fine borders on every
                        // side.
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        // Single-axis indicator subtotals, row here and column in the next case,
                        // share right alignment, black regular size 9 text, the 9420794
                        // background, the decimal mask and fine borders.
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The crossed indicator subtotal is right-aligned like the other indicators,
                    // but it steps up to the 682978 tier with white bold text. This sets it apart
                    // from the single-axis subtotals, even though all of them are size 9.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // rnpIndicTotalLigne ends up with the same settings as rnpIndicSsTotalLigne in
                    // every switch, and rnpIndicTotalColonne likewise matches
                    // rnpIndicSsTotalColonne. A change meant to set a single-axis total apart from
                    // its subtotal has to be made in the total's own cases.
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The two nested total-of-subtotal kinds, row and column, get the same look as
                    // the crossed subtotal: right edge, white bold size 9 text over 682978, the
                    // decimal mask and fine borders with the flag on.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The crossed indicator total is the last indicator kind and the most
                    // prominent one. It is right-aligned with white bold size 10 text over 411543,
                    // the same colours, size and style as the row and column totals.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // Apart from the column subtotal and total, the listing caption is the only
                    // centred kind. It shares the 682978 background, white bold text and fine
                    // borders with the subtotal tier, but it keeps size 8 and the standard mask.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // Only the two listing lines and rnpCellule use ahStandard instead of a named
                    // side. The two listing lines differ from each other only in background and in
                    // IsBordureActive; every other switch treats them the same.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    // rnpCellule takes ahStandard like the listing lines. Unlike them, it gets the
                    // decimal numeric mask, the system-colour background, no border width on any
                    // side and the border flag off.
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    // Both filter captions are left-aligned. They are the only kinds whose text
                    // colour is a palette integer rather than clBlack or clWhite, and they share
                    // the label kinds' background, mask and border settings.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                }
                // These settings apply to every visited kind, whether or not it has cases in the
                // switches. DegreOrientation 0 matches the horizontal orientation set just above.
                vFormatCellule.AlignementVertical = TAlignementVertType.avCentre;
                // Each pass overwrites orientation and angle, so any rotation left on a slot in
                // the visited range by an earlier setting is reset to horizontal. Slots outside
                // the visited range keep whatever orientation they had.
                vFormatCellule.Orientation = TOrientationType.oHorizontale;
                vFormatCellule.DegreOrientation = 0;
                // Every visited kind uses the same font family; only colour, size and style differ
                // between kinds.
                vFormatCellule.Police.Name = "Arial";
                // Text colour is paired with the background set further down. Text is 16777215
                // (clWhite in VCL) exactly where the background is 682978 or 411543. It is 0
                // (clBlack) where the background is 9420794, 16777215 or the system colour. The
                // two filter captions are the exception: they take palette values as text colour
                // over the system-colour background. Changing a palette value therefore means
                // changing it here, in the background switch and in CouleurBordure.
                switch (vDispositionCelluleType)
                {
                    // Worked example for one kind across the remaining switches: rnpLigneValeur
                    // gets black text here, then size 8, regular style, a 9420794 background, the
                    // standard mask, epbFine on all six border settings and IsBordureActive true.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // rnpLigneSsTotal traced through the same switches: white text, size 9, bold,
                    // background 682978, the standard mask, fine borders and the border flag on.
                    // Its text colour and background are set in separate switches, so moving it to
                    // another tier means editing both.
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // Every single-axis indicator kind keeps black text, whether it is the value,
                    // a subtotal or a total. Only the crossed and nested indicator kinds switch to
                    // white, together with their 682978 or 411543 backgrounds.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // rnpIndicSsTotalCroise is the first indicator kind, in case order, with white
                    // text, matching its 682978 background and bold style.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    // The listing caption is the one white-text kind whose font size stays at 8;
                    // every other white-text kind is 9 or 10.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    // rnpCellule gets black text on TColor.clWindow, the same text and background
                    // pairing as the label kinds and the listing lines' black text.
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        // The filter label takes 411543 as its text colour and the filter value
                        // takes 682978. These are the same values used as backgrounds for totals
                        // and subtotals, so changing either tier also changes the filter captions.
                        vFormatCellule.Police.Color = (TColor)411543;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // The integer is converted to TColor by a cast. 682978 is also the
                        // subtotal background and the border colour, so the filter value's text is
                        // written in the border colour, while the filter label uses the total
                        // colour.
                        vFormatCellule.Police.Color = (TColor)682978;
                        break;
                }
                // Size steps up with the level: 8 for values, labels, listings, rnpCellule and the
                // filter captions; 9 for row and column subtotals; 10 for row and column totals.
                // Indicator kinds step differently. Every indicator subtotal and total is 9,
                // including the plain row and column totals, and only rnpIndicTotalCroise reaches
                // 10.
                switch (vDispositionCelluleType)
                {
                    // Worked sizes for the row group: a value cell is 8, its subtotal 9 and its
                    // total 10, so each level of aggregation adds one point. The column group
                    // repeats the same 8, 9, 10 steps in its own cases.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.Police.Size = 10;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.Police.Size = 10;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.Police.Size = 8;
                        break;
                    // For indicators the size steps from 8 to 9 at the first subtotal and stays at
                    // 9 through every further level, single-axis or nested, until
                    // rnpIndicTotalCroise.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.Police.Size = 9;
                        break;
                    // rnpIndicTotalCroise is the only indicator kind at size 10, matching the row
                    // and column totals.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.Police.Size = 10;
                        break;
                    // The listing caption, both listing lines, rnpCellule and both filter captions
                    // all use size 8, the same as the row and column values.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.Police.Size = 8;
                        break;
                }
                // TFontStyles is a VCL set over TFontStyle: 0 is the empty set (regular text), and
                // 1 is the set holding only the first member, fsBold. The bold kinds are exactly
                // the white-text kinds plus rnpLibelleFiltreRupture. Keep the two lists in step
                // when moving a kind between the value, subtotal and total looks.
                switch (vDispositionCelluleType)
                {
                    // Style is assigned as a whole set on every pass rather than combined with its
                    // old value. A slot that was bold before the call therefore becomes regular
                    // here when its case writes 0, and an italic or underline style it had is
                    // cleared either way.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.Police.Style = 0;
                        break;
                    // On rows, fsBold marks the subtotal and total tiers. Together with size and
                    // text colour, it gives three separate cues for the same tier, each set in its
                    // own switch.
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.Police.Style = 0;
                        break;
                    // The single-axis indicator subtotals and totals stay regular even at size 9.
                    // Only the crossed and nested indicator kinds become bold, and those are
                    // exactly the indicator kinds with white text.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.Police.Style = 0;
                        break;
                    // The filter label is bold and the filter value regular, so a filter caption
                    // shows a bold label next to a plain value, both at size 8 on the
                    // system-colour background.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.Police.Style = Elrevia.Vcl.TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.Police.Style = 0;
                        break;
                }
                // Backgrounds fall into three palette tiers. 9420794 is used for row and column
                // values and for indicator subtotals and totals along a single axis. 682978 is
                // used for subtotals, for the crossed and nested indicator subtotals, and for the
                // listing caption. 411543 is used for row and column totals and for
                // rnpIndicTotalCroise. Indicator values and the first listing line use 16777215,
                // while the second listing line uses 9420794, so the two listing line kinds are
                // told apart by background.
                switch (vDispositionCelluleType)
                {
                    // Background trace for the row group: rnpLigneValeur 9420794, rnpLigneSsTotal
                    // 682978, rnpLigneTotal 411543. The column group repeats the same three values
                    // in the same order, and each integer is cast to TColor as written.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)411543;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        // The value is negative, so its high byte is set. VCL reads such a TColor
                        // as a system colour that is looked up when painting, not as an RGB value.
                        // unchecked lets the negative constant convert without a compile-time
                        // overflow check. Row and column labels, rnpCellule and both filter
                        // captions use this same background.
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)411543;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    // rnpIndicValeur and rnpLigne1Listing are the only kinds whose background is
                    // set to TColor.clWhite by name rather than by an integer literal. Both carry
                    // black text.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWhite;
                        break;
                    // The single-axis indicator subtotals share the 9420794 background with row
                    // and column values, not with the 682978 subtotal tier used by rnpLigneSsTotal
                    // and rnpColonneSsTotal.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    // The nested total-of-subtotal kinds join the crossed subtotal on 682978, so
                    // every indicator kind with white text sits on either 682978 or 411543.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)411543;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)682978;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWhite;
                        break;
                    // rnpLigne2Listing differs from rnpLigne1Listing only here and in
                    // IsBordureActive. Alignment, text colour, size, style, mask and all six
                    // border widths are identical for the two listing lines.
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.CouleurFond = (Elrevia.Vcl.TColor)9420794;
                        break;
                    // rnpCellule and both filter captions join the row and column labels on
                    // TColor.clWindow. These five kinds are also exactly the ones given epbAucune
                    // in every border switch below.
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.CouleurFond = Elrevia.Vcl.TColor.clWindow;
                        break;
                }
                // The border colour is set for every visited kind, including those drawn without
                // borders. It equals the subtotal background, 682978.
                vFormatCellule.CouleurBordure = (Elrevia.Vcl.TColor)682978;
                // Masks by kind: row and column labels and both filter captions use cMasqueTexte.
                // Every indicator kind and rnpCellule use cMasqueNumeriqueDecimal. Row and column
                // values, subtotals and totals, and the three listing kinds use cMasqueStandard.
                // Every case stores what Clone returns rather than the entry GetByMasqueNatif
                // finds; a new case should do the same to match the others. The lookup runs once
                // per visited kind on each call.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        // Each case performs its own lookup through the static path
                        // mrMasque.Units.mrMasque.mrMasqueList, and each case stores the result of
                        // Clone. On the left, mrMasque is the format's property; the right side
                        // spells out the full type path, so it does not depend on what the short
                        // name mrMasque resolves to inside this class.
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // Row labels take cMasqueTexte, which they share only with column labels and
                    // the two filter captions.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    // From here through rnpIndicTotalCroise, all nine indicator kinds look up
                    // cMasqueNumeriqueDecimal. Each pass still calls GetByMasqueNatif and Clone
                    // again, so one call to this method makes one lookup and one Clone for every
                    // visited kind that has a case.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // All three listing kinds use cMasqueStandard, including the listing caption,
                    // which otherwise shares the subtotal tier's background and white bold text.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    // rnpCellule is the only non-indicator kind given cMasqueNumeriqueDecimal.
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // The filter captions use the text mask like the labels, in keeping with their
                    // system-colour background and lack of border widths.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                }
                // The five border switches that start here all follow one split. The two label
                // kinds, rnpCellule and both filter captions get epbAucune on every outer side and
                // on both inner lines. Every other kind gets epbFine everywhere. Each side is set
                // in its own switch, so a change to one kind's borders has to be repeated in all
                // five.
                switch (vDispositionCelluleType)
                {
                    // Top border. Worked check across the border switches: rnpLigneTotal gets
                    // epbFine for top, inner horizontal, bottom, left, inner vertical and right,
                    // while rnpLigneLibelle gets epbAucune for all six. No kind mixes the two
                    // widths in this look.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        // The first epbAucune case. The same five kinds (both labels, rnpCellule
                        // and both filter captions) take epbAucune in every border switch, so a
                        // new borderless kind must be added to all six.
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Inner horizontal width. Its epbAucune kinds are the same five as in the
                // top-border switch, and every other kind is epbFine.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Bottom border. The switches run top, inner horizontal, bottom, then left, inner
                // vertical, right, so all horizontal widths are written before the vertical ones
                // on each pass.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Left border, the first of the three vertical widths written on each pass, with
                // the same fine-or-none split as the horizontal ones.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Inner vertical width. In this look every kind has a single width across all six
                // border settings, so copying a neighbouring case keeps a kind consistent.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Right border, the last width written on each pass. After it, only
                // IsBordureActive and the step to the next ordinal remain in the loop body.
                switch (vDispositionCelluleType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormatCellule.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // This flag is false for the two label kinds, rnpCellule and both filter captions,
                // which all have epbAucune on every side. It is also false for rnpLigne2Listing,
                // whose sides are all epbFine. Every other kind gets true. The flag and the side
                // widths are set independently, so changing one does not change the other.
                switch (vDispositionCelluleType)
                {
                    // Worked cases for the flag against the widths: rnpLigneValeur ends with fine
                    // sides and true, rnpLigneLibelle ends with no sides and false, and
                    // rnpLigne2Listing ends with fine sides and false.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    // The listing caption and rnpLigne1Listing keep the flag on with fine sides,
                    // so of the three listing kinds only the second line turns the flag off.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormatCellule.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormatCellule.IsBordureActive = false;
                        break;
                    // rnpCellule ends the pass with epbAucune everywhere and the flag false, the
                    // same border result as the two label kinds.
                    case TDispositionCelluleType.rnpCellule:
                        vFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormatCellule.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // Last case of the last switch. After this break the ordinal is raised by
                        // one and compared with rnpSparklineLigne. The pass for
                        // rnpValeurFiltreRupture is the final one only if rnpSparklineLigne
                        // follows it directly; otherwise any ordinals between them are visited
                        // with only the unconditional settings.
                        vFormatCellule.IsBordureActive = false;
                        break;
                }
                // Steps to the next ordinal through a byte cast. Every ordinal between
                // rnpLigneValeur and rnpSparklineLigne is visited, named or not, so the array
                // needs a slot for each one. rnpSparklineLigne must have a higher ordinal than
                // rnpLigneValeur; otherwise the end test is not met before the index runs past the
                // array.
                vDispositionCelluleType = (TDispositionCelluleType)((byte)vDispositionCelluleType + 1);
            }
            while (vDispositionCelluleType != TDispositionCelluleType.rnpSparklineLigne);
        }
    }
}
