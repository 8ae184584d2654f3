/*
 * Applies a green colour theme to the cell formats of a report, one format per cell kind. The
 * kinds are row and column values, sub-totals, totals and labels; indicator cells and their
 * crossed totals; a listing header and two listing line kinds; a generic cell; and two filter
 * cells. A single internal method on the partial TmrReport walks the kinds in enum order and uses
 * each kind as an index into the caller's format array. For each format it sets alignment,
 * orientation, font, background, number mask and borders, with one switch per property. Nothing is
 * returned, because the format objects the caller already holds are changed in place. Masks are
 * looked up by constant in the shared mrMasqueList.
 */
namespace mrReport
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using mrConstante;
    using mrFormatCellule;
    using mrMasque;
    using mrModele;
    using UnitMasque = global::mrMasque.Units.mrMasque;
    using UnitConstante = global::mrConstante.Units.mrConstante;

    [Elrevia.Delphi.TUnitNameAttribute("mrReport")]
    public partial class TmrReport : TmrOwnerFormule
    {
        /// <summary>
        /// Applies the green default style to every cell kind from rnpLigneValeur up to, but not
        /// including, rnpSparklineLigne. Each kind gets alignment, font, background, mask and
        /// borders, and is switched on. aFormatArray must not be null, or Clone throws. It must be
        /// long enough to index each of those kinds, and every slot must already hold a format
        /// object with a Police. A null slot faults on the first property set. Kinds from
        /// rnpSparklineLigne onward are never touched.
        /// </summary>
        internal void InitialiserFormatVert(TmrFormatCellule[] aFormatArray)
        {
            // Three VCL TColor values shared by font, background and border settings below.
            // Changing one constant moves every place that uses it, so the light, mid and dark
            // pairing of the levels stays intact.
            const TColor cVertFonce = (TColor)2646607;
            // The mid shade reaches further than the other two. It is the background of row and
            // column sub-totals, of the crossed indicator sub-total, of the two total-by-sub-total
            // indicator kinds and of the listing header. It is also the font colour of
            // rnpValeurFiltreRupture and the border colour of every kind, so changing it recolours
            // fills and every drawn border line at once.
            const TColor cVert = (TColor)3969910;
            // The light shade is used only as a background: for row and column values, single-axis
            // indicator sub-totals and totals, and rnpLigne2Listing. Every kind placed on it gets
            // black text, so a new value here must keep black text readable.
            const TColor cVertClair = (TColor)10213316;
            // Array.Clone copies the slots, not the format objects they point to. Every change
            // below goes through the object read from a slot, and no slot is ever written back.
            aFormatArray = (TmrFormatCellule[])aFormatArray.Clone();
            // Holds the format object read from the current slot and is reassigned at the start of
            // each pass. No step reads back a property that another step wrote, so the switches
            // below could run in any order. Each one only needs the slot read to come first.
            TmrFormatCellule vFormat;
            // The current cell kind serves as loop cursor, array index and switch key at once.
            // Because all three roles use this one variable, a kind's slot and the styling chosen
            // for it cannot drift apart within a pass.
            TDispositionCelluleType vDispoType;
            // The walk follows the declaration order of TDispositionCelluleType. A new kind
            // declared before rnpSparklineLigne is styled here and needs a case in each switch,
            // while one declared after it is skipped.
            vDispoType = TDispositionCelluleType.rnpLigneValeur;
            // A do-while runs the body once before the stop test, so the first kind is always
            // styled even if it were the stop value.
            do
            {
                // The enum value doubles as the array index. The array layout must follow the enum
                // order, or a kind gets another kind's format.
                vFormat = aFormatArray[(int)vDispoType];
                // Every kind reached by the loop is switched on, with no exception.
                vFormat.IsActif = true;
                // None of the switches has a default branch. A kind inside the loop range with no
                // case keeps whatever value its format already held for that property.
                switch (vDispoType)
                {
                    // Row values, sub-totals, totals and labels all take left alignment, so every
                    // row level keeps one text edge. Level is shown by font, background and bold
                    // instead.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // The row label shares the left edge with the row figures, but its background,
                    // mask and borders further down differ from theirs.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Column values start the column group left-aligned, like the row cells. Of
                    // the four column kinds, only the sub-total and the total depart from this.
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // Column sub-totals and totals are centred, while the matching row cells stay
                    // left-aligned.
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // The column label goes back to left alignment after the centred totals, so
                    // alignment alone does not tell a column label from a column value.
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    // All indicator cells, from plain value to crossed total, are right-aligned to
                    // line up numbers.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // Sub-totals along the row axis, along the column axis and crossed all take
                    // the same right alignment as plain indicator values.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // Single-axis indicator totals are right-aligned too. This property never
                    // separates one indicator kind from another.
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The crossed total is right-aligned like every other indicator kind. Its
                    // standing is marked by size 10, bold, white text and the dark background set
                    // further down.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    // The listing header is centred, while the two listing line kinds use standard
                    // alignment, so header and body are aligned differently.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    // Listing lines, like rnpCellule, leave horizontal alignment to the standard
                    // setting rather than forcing a side.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                    // Both filter cells are left-aligned, so a label and its value read from the
                    // same edge.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                }
                // These settings are the same for every kind: vertical centring, horizontal text
                // at 0 degrees and the Arial face.
                vFormat.AlignementVertical = TAlignementVertType.avCentre;
                vFormat.Orientation = TOrientationType.oHorizontale;
                // The 0 degrees matches oHorizontale. Changing one without the other would leave
                // the two properties disagreeing.
                vFormat.DegreOrientation = 0;
                // Only the name, colour, size and style of Police are set in this method. Any
                // other font property of the format keeps the value it held before the call.
                vFormat.Police.Name = "Arial";
                // Font colour follows the background. White is used only where the background
                // below is cVert or cVertFonce, and black on cVertClair, clWhite or clWindow. Keep
                // this pairing when changing either switch.
                switch (vDispoType)
                {
                    // Traced for rnpLigneValeur: black here and cVertClair as background further
                    // down, one of the black-text backgrounds the pairing above allows.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // The row sub-total and total both switch to white, because their backgrounds
                    // below are cVert and cVertFonce.
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // The row label stays black because its background is clWindow rather than a
                    // green shade.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // The column sub-total and total mirror the row pair: white text on cVert and
                    // on cVertFonce.
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // The column label keeps black text on clWindow, like the row label.
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // Single-axis indicator sub-totals keep black text because their background is
                    // cVertClair. Row and column sub-totals, by contrast, sit on cVert with white
                    // text.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // The crossed indicator sub-total is the first indicator kind with white text,
                    // matching its cVert background.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // Single-axis indicator totals stay black on cVertClair. With size 9 and plain
                    // style further down, every setting made here for rnpIndicTotalLigne equals
                    // the one for rnpIndicSsTotalLigne, and the same holds for the column pair.
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // An indicator that crosses a total with a sub-total turns white, because its
                    // background is cVert.
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // The fully crossed indicator total takes white text on the dark shade, the
                    // same pairing as row and column totals.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // The listing header shows white text on the mid shade, so it follows the same
                    // pairing as the sub-totals.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.Police.Color = TColor.clWhite;
                        break;
                    // Both listing line kinds use black text. Their backgrounds, clWhite for
                    // rnpLigne1Listing and cVertClair for rnpLigne2Listing, are both on the
                    // black-text side of the pairing.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // rnpCellule sits on clWindow, so it takes black text like the labels.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.Police.Color = TColor.clBlack;
                        break;
                    // The two filter cells show green text on the window colour instead of a green
                    // background. The label takes the dark shade and the value the mid shade.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        // The label takes the dark shade, the same constant that serves as
                        // background for every total.
                        vFormat.Police.Color = cVertFonce;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.Police.Color = cVert;
                        break;
                }
                // Font size grows with the level. For rows and columns, a value is 8, a sub-total
                // 9 and a total 10, for example rnpLigneValeur 8, rnpLigneSsTotal 9, rnpLigneTotal
                // 10.
                switch (vDispoType)
                {
                    // Size 8 is the base. Every kind that is not a sub-total or total of some sort
                    // stays at it, including labels, listing kinds, rnpCellule and the filter
                    // cells.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.Police.Size = 10;
                        break;
                    // The row label stays at the base size whatever level of rows it names.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.Police.Size = 8;
                        break;
                    // The column sub-total and total take 9 and 10, the same steps as the row
                    // pair.
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.Police.Size = 10;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.Police.Size = 8;
                        break;
                    // Plain indicator values start at the base size 8, like row and column values.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.Police.Size = 8;
                        break;
                    // Indicators that total or sub-total along a single axis, or cross a total
                    // with a sub-total, all stay at 9.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.Police.Size = 9;
                        break;
                    // A single-axis indicator total is 9, the same as a single-axis indicator
                    // sub-total. On the row and column side, a total is one point above its
                    // sub-total.
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.Police.Size = 9;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.Police.Size = 9;
                        break;
                    // Among indicators only the fully crossed total reaches 10.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.Police.Size = 10;
                        break;
                    // The listing header stays at 8. It is set apart from the listing lines by
                    // bold, colour and centring rather than by size.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.Police.Size = 8;
                        break;
                    // Both filter cells stay at the base size. The label is told from the value by
                    // bold and by a darker shade of text.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.Police.Size = 8;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.Police.Size = 8;
                        break;
                }
                // Bold goes to exactly the white-text cells, plus rnpLibelleFiltreRupture, which
                // is bold on green text. Style 0 is the empty font style set, meaning plain text.
                switch (vDispoType)
                {
                    // Traced for the row side: value plain, sub-total bold, total bold, label
                    // plain. This matches the black, white, white, black run of font colours
                    // above.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.Police.Style = 0;
                        break;
                    // The column sub-total and total are bold, in line with their white text.
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.Police.Style = 0;
                        break;
                    // Single-axis indicator sub-totals stay plain, matching their black text on
                    // cVertClair.
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.Police.Style = 0;
                        break;
                    // The crossed indicator sub-total is the first indicator kind set bold, in
                    // line with its white text.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    // Single-axis indicator totals are plain, which gives them the same weight as
                    // single-axis sub-totals.
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    // The listing header is bold with white text, while both listing line kinds
                    // below stay plain.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.Police.Style = 0;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.Police.Style = 0;
                        break;
                    // rnpCellule is plain, in keeping with its black text on clWindow.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.Police.Style = 0;
                        break;
                    // The filter label is bold while its value stays plain, so the pair reads as
                    // name and value.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.Police.Style = TFontStyles.fsBold;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.Police.Style = 0;
                        break;
                }
                // Backgrounds climb a three-step ladder. Values use cVertClair, sub-totals cVert
                // and totals cVertFonce, so rnpLigneSsTotal sits one step darker than
                // rnpLigneValeur.
                switch (vDispoType)
                {
                    // Only the three row cases and the three matching column cases map value,
                    // sub-total and total straight onto light, mid and dark. The indicator kinds
                    // spread the same shades over more levels.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.CouleurFond = cVert;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.CouleurFond = cVertFonce;
                        break;
                    // Row and column labels, rnpCellule and the filter cells use clWindow. That is
                    // the system window colour, so it follows the desktop scheme instead of
                    // staying fixed white.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.CouleurFond = TColor.clWindow;
                        break;
                    // Column values, sub-totals and totals repeat the row ladder exactly, so a row
                    // cell and a column cell of the same level share a background.
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.CouleurFond = cVert;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.CouleurFond = cVertFonce;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        // The column label uses clWindow like the row label, so both labels sit
                        // outside the green ladder.
                        vFormat.CouleurFond = TColor.clWindow;
                        break;
                    // Plain indicator values use fixed white rather than clWindow. Single-axis
                    // indicator sub-totals and totals use the light shade, and crossed ones move
                    // one or two steps darker.
                    case TDispositionCelluleType.rnpIndicValeur:
                        // clWhite is the fixed white colour, so plain indicator values stay white
                        // even where the system window colour is something else.
                        vFormat.CouleurFond = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    // Crossed sub-totals and the two total-by-sub-total kinds take the mid shade,
                    // one step above the single-axis kinds.
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.CouleurFond = cVert;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        // Single-axis indicator totals share the light shade with single-axis
                        // sub-totals, not the dark shade used by row and column totals.
                        vFormat.CouleurFond = cVertClair;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.CouleurFond = cVert;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.CouleurFond = cVert;
                        break;
                    // The fully crossed total is the only indicator kind on the dark shade.
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.CouleurFond = cVertFonce;
                        break;
                    // The listing header takes the mid shade with bold white text.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.CouleurFond = cVert;
                        break;
                    // The two listing line kinds differ here, clWhite for the first and cVertClair
                    // for the second. Together with the borders-on flag at the end, these are the
                    // only settings in which they differ.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.CouleurFond = TColor.clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.CouleurFond = cVertClair;
                        break;
                    // rnpCellule takes clWindow like the labels, so it also follows the desktop
                    // scheme.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.CouleurFond = TColor.clWindow;
                        break;
                    // Both filter cells sit on clWindow and carry their green in the text instead.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.CouleurFond = TColor.clWindow;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.CouleurFond = TColor.clWindow;
                        break;
                }
                // The border colour is set for every kind, including those whose sides are none or
                // whose borders are switched off below. It therefore only shows where a side is
                // drawn.
                vFormat.CouleurBordure = cVert;
                // Masks follow cell content. Row, column and filter labels take the text mask,
                // every indicator and rnpCellule take the numeric decimal mask, and everything
                // else takes the standard mask.
                switch (vDispoType)
                {
                    // Row values, sub-totals and totals take the standard mask, not the numeric
                    // decimal one used by indicators.
                    case TDispositionCelluleType.rnpLigneValeur:
                        // GetByMasqueNatif must return an entry for each constant used here,
                        // because a null result faults on Clone. Each format gets the result of
                        // Clone rather than the list entry itself.
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    // The row label takes the text mask, as do the column label and the two filter
                    // cells.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueTexte).Clone();
                        break;
                    // Column values mirror row values and take the standard mask.
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueTexte).Clone();
                        break;
                    // Every indicator kind, from plain value to crossed total, takes the numeric
                    // decimal mask. Level changes the style but never the number format.
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    // The listing header and both listing line kinds take the standard mask.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueStandard).Clone();
                        break;
                    // rnpCellule pairs a numeric decimal mask with standard alignment and no
                    // borders, unlike the indicator cells that share its mask.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueTexte).Clone();
                        break;
                    // The filter value takes the text mask like its label, unlike row and column
                    // values, which take the standard mask.
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.mrMasque = UnitMasque.mrMasqueList.GetByMasqueNatif(UnitConstante.cMasqueTexte).Clone();
                        break;
                }
                // The six side switches, top, inner horizontal, bottom, left, inner vertical and
                // right, all follow one rule. Fine sides go to every kind except row and column
                // labels, rnpCellule and the two filter cells, which get none. Keep the six in
                // step when adding or moving a kind.
                switch (vDispoType)
                {
                    // Traced for rnpLigneValeur: fine here and in the five side switches that
                    // follow, then the borders-on flag set true at the end.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    // Row labels get no top side. The same kind gets none in all five other side
                    // switches and has the borders-on flag false.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    // The listing header has fine sides on all six switches, like the indicator
                    // kinds.
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
                        break;
                    // rnpCellule has no sides at all. With clWindow, standard alignment and plain
                    // black text, it carries no green and no lines.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    // Both filter cells get no sides, so the pair shows only as coloured text on
                    // the window colour.
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Inner horizontal sides use the same split as the top side. Every case here
                // matches the BordureHaut value for the same kind.
                switch (vDispoType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureInterneHorizontal = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Bottom sides repeat the same split, so a kind with a fine top also has a fine
                // bottom.
                switch (vDispoType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureBas = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureBas = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Left sides follow the same split again, with none for labels, rnpCellule and the
                // filter cells.
                switch (vDispoType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureGauche = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Inner vertical sides follow the same split as inner horizontal ones.
                switch (vDispoType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureInterneVertical = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // Right sides close the set of six. After this switch, every kind in range has the
                // same thickness on all six sides.
                switch (vDispoType)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.BordureDroite = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The borders-on flag is set apart from the side thicknesses. It is false for
                // every kind whose sides are none, and also for rnpLigne2Listing, which keeps fine
                // sides here.
                switch (vDispoType)
                {
                    // Traced for rnpLigneValeur: fine sides, and the flag is true.
                    case TDispositionCelluleType.rnpLigneValeur:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                        vFormat.IsBordureActive = true;
                        break;
                    // Row label: no sides and the flag false, so both settings agree.
                    case TDispositionCelluleType.rnpLigneLibelle:
                        vFormat.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpColonneValeur:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneTotal:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpColonneLibelle:
                        vFormat.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        vFormat.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        vFormat.IsBordureActive = true;
                        break;
                    // The first listing line kind has fine sides and the flag true.
                    case TDispositionCelluleType.rnpLigne1Listing:
                        vFormat.IsBordureActive = true;
                        break;
                    // Its sides match rnpLigne1Listing side for side. This flag and the background
                    // are therefore the only settings here that differ between the two listing
                    // line kinds.
                    case TDispositionCelluleType.rnpLigne2Listing:
                        vFormat.IsBordureActive = false;
                        break;
                    // rnpCellule has no sides and the flag false.
                    case TDispositionCelluleType.rnpCellule:
                        vFormat.IsBordureActive = false;
                        break;
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        vFormat.IsBordureActive = false;
                        break;
                    // The filter value is the last case in the loop range. It ends the pass with
                    // no sides and the flag false, and then the cursor moves on to the next kind.
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        vFormat.IsBordureActive = false;
                        break;
                }
                // The step goes through byte, the storage the enum value is cast from here. The
                // stop value must lie after the start in declaration order and below 256, or the
                // walk would wrap and never reach it.
                vDispoType = (TDispositionCelluleType)((byte)((byte)vDispoType + 1));
            }
            while (vDispoType != TDispositionCelluleType.rnpSparklineLigne);
        }
    }
}
