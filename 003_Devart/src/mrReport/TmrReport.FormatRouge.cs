/*
 * Applies the red theme's default cell formatting to a set of per-kind cell formats. It walks the
 * cell kinds by ordinal from rnpLigneValeur up to rnpSparklineLigne and configures the format
 * stored at each kind's index. Each pass switches the format on and writes the settings common to
 * all kinds. It then runs one switch per property group (horizontal alignment, font colour, font
 * size, font style, fill, number mask, each of the six border thicknesses, and the border flag),
 * and every switch has the same 23 cases. One kind's full look is therefore spread across all the
 * switches, and paired properties such as text colour and fill must be edited together. Number
 * masks are taken from the shared mask list through Clone rather than by reference.
 */
namespace mrReport
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using mrConstante;
  using mrConstante.Units;
  using mrFormatCellule;
  using mrMasque.Units;
  using mrModele;
  using mrModele.Units;
  using static Elrevia.Vcl.Units.Graphics;
  
  /// <summary>
  /// This part of the report class supplies the red theme's defaults for every cell kind. The three
  /// shade constants below are the only theme-specific colours, and they are shared by fills, text
  /// and borders.
  /// </summary>
  [TUnitName("mrReport")]
  public partial class TmrReport : TmrOwnerFormule
  {
    /// <summary>
    /// Light shade. It fills the row and column value cells, the one-axis indicator subtotals and
    /// totals, and the second listing line. Black text is paired with it everywhere, so a darker
    /// value here would also need those text colours changed.
    /// </summary>
    private const TColor cClRougeClair = (TColor) 9737946;
    /// <summary>
    /// Medium shade. It fills subtotals and the listing header, colours the break-filter value
    /// text, and is the border colour of every cell kind. White text is paired with it wherever it
    /// is a fill.
    /// </summary>
    private const TColor cClRougeMoyen = (TColor) 3421846;
    /// <summary>
    /// Dark shade. It fills the row, column and crossed indicator totals and colours the
    /// break-filter label text. White text is always paired with it as a fill.
    /// </summary>
    private const TColor cClRougeFonce = (TColor) 2303331;

    /// <summary>
    /// Initialise les paramètres de mise en forme
    /// </summary>
    /// <param name="aFormatArray" type="array of TmrFormatCellule">
    /// <para>
    /// Array de formats
    /// </para>
    /// </param>
    internal void InitialiserFormatRouge(TmrFormatCellule[] aFormatArray)
    {
      // Preconditions: aFormatArray must be non-null, and every slot from rnpLigneValeur's ordinal
      // up to the one just below rnpSparklineLigne must hold a format; otherwise Clone, the
      // indexing or the property writes throw. Clone copies only the array, so putting a new
      // format into a slot of this copy would not reach the caller's array.
      aFormatArray = (TmrFormatCellule[]) aFormatArray.Clone();
      // Worked trace for vDisposition = rnpIndicTotalCroise: one pass leaves the format active,
      // right-aligned, vertically centred and horizontal at 0 degrees. Its text is white bold
      // Arial at size 10 on the dark shade, with the medium border colour and a clone of the
      // decimal numeric mask. All six border sides are epbFine and IsBordureActive is true.
      // vFormat is reassigned at the start of every pass, so all writes in one pass go to that
      // pass's slot only.
      TmrFormatCellule vFormat;
      // The range depends on the declaration order of TDispositionCelluleType. Every kind from
      // rnpLigneValeur up to, but not including, rnpSparklineLigne is processed, and
      // rnpSparklineLigne and anything declared after it keep their previous settings. No switch
      // below has a default branch. A kind inserted between the bounds without its own cases
      // therefore gets only the unconditional settings and keeps its earlier values for everything
      // else.
      for (TDispositionCelluleType vDisposition =
            TDispositionCelluleType.rnpLigneValeur;
          vDisposition < TDispositionCelluleType.rnpSparklineLigne;
          vDisposition = (TDispositionCelluleType) (((int) vDisposition) + 1))
      {
        // The enum ordinal is used directly as the array index, e.g. a kind with ordinal 5 reads
        // aFormatArray[5]. The array layout must follow the enum order.
        vFormat = aFormatArray[(int) vDisposition];
        // Every processed kind is switched on, including those whose borders are switched off
        // further down.
        vFormat.IsActif = true;
        /* Alignement Horizontal */
        switch (vDisposition)
        {
          // Horizontal alignment groups: row cells, column values, column labels and the
          // break-filter cells are left-aligned. Column subtotals, column totals and the listing
          // header are centred. All indicator kinds are right-aligned. Listing lines and
          // rnpCellule keep the standard alignment.
          case TDispositionCelluleType.rnpLigneValeur:
            // Across all the switches, row value cells end up with left alignment, black regular
            // size-8 text on the light shade, the standard mask and fine active borders.
            // rnpColonneValeur receives exactly the same settings in every switch, so the two
            // value kinds look alike only while both cases are edited together.
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          // Row subtotals and totals are left-aligned, while rnpColonneSsTotal and rnpColonneTotal
          // are centred. Alignment is the only property in which each row aggregate differs from
          // its column counterpart. Colours, sizes, styles, fills, masks and borders match
          // pairwise: for example, both subtotals are white bold size 9 on the medium shade, and
          // both totals are white bold size 10 on the dark shade.
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          // rnpLigneTotal is the heaviest row kind. It takes white bold size 10 on the dark shade,
          // against size 9 on the medium shade for rnpLigneSsTotal and size 8 on the light shade
          // for rnpLigneValeur. Each level of row aggregation therefore raises the font by one
          // size and darkens the fill by one shade.
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          // Row and column labels share one profile in every switch: left-aligned black regular
          // size-8 text on clWindow, the text mask, epbAucune on all six sides and IsBordureActive
          // false. Among the row and column kinds, they are the only ones without borders and
          // without a theme-shade fill.
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          // rnpColonneSsTotal and rnpLibelleListing are set alike in every switch except font
          // size, which is 9 for the subtotal and 8 for the header. Both are centred bold white
          // text on the medium shade, with the standard mask and fine active borders.
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          // Every indicator kind is right-aligned and also gets the decimal numeric mask below.
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          // The nine indicator cases, from rnpIndicValeur through rnpIndicTotalCroise, agree on
          // mask and borders: fine on all six sides, with the flag true. They differ only in font
          // colour, size, style and fill. Four of them are identical in every switch:
          // rnpIndicSsTotalLigne, rnpIndicSsTotalColonne, rnpIndicTotalLigne and
          // rnpIndicTotalColonne, all with black regular size-9 text on the light shade.
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          // rnpIndicSsTotalCroise, rnpIndicTotalSsTotalLigne and rnpIndicTotalSsTotalColonne form
          // a second group that is identical in every switch: white bold size 9 on the medium
          // shade. The crossed subtotal therefore matches those two kinds rather than the one-axis
          // subtotals listed just above it.
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          case TDispositionCelluleType.rnpIndicTotalLigne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          case TDispositionCelluleType.rnpIndicTotalColonne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          // rnpIndicTotalCroise is the only indicator kind at size 10 on the dark shade. It shares
          // white bold size-10 text on the dark fill with rnpLigneTotal and rnpColonneTotal. It
          // differs from them only in its right alignment and its decimal mask.
          case TDispositionCelluleType.rnpIndicTotalCroise:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahDroite;
            break;
          // The listing header is the only centred kind outside the column subtotals and totals.
          // It is also bold white text on the medium fill.
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahCentre;
            break;
          // These three cases are the only ones set to ahStandard; every other kind gets an
          // explicit left, centre or right. Apart from fill and border flag, the two listing lines
          // are otherwise set identically: black regular size-8 text, the standard mask and
          // epbFine on all six sides.
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
            break;
          // Worked trace for rnpLigne2Listing: the pass ends with ahStandard, black regular size-8
          // Arial on the light shade, a clone of the standard mask and the medium border colour.
          // All six sides are epbFine, and the last switch then sets IsBordureActive to false.
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
            break;
          // Besides its decimal mask, rnpCellule differs from the row and column labels in one
          // more switch. It gets ahStandard here where they get ahGauche, and it matches them in
          // font, clWindow fill and the absence of borders.
          case TDispositionCelluleType.rnpCellule:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahStandard;
            break;
          // Both break-filter kinds are left-aligned and differ only in text colour and boldness.
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.AlignementHorizontal = TAlignementHorzType.ahGauche;
            break;
        }
        // Vertical centring, horizontal orientation and a zero angle apply to every processed
        // kind. DegreOrientation is written together with oHorizontale so the two fields agree.
        vFormat.AlignementVertical = TAlignementVertType.avCentre;
        vFormat.Orientation = TOrientationType.oHorizontale;
        vFormat.DegreOrientation = 0;
        /* Police */
        vFormat.Police.Name = "Arial";
        // Of the 23 cases in this switch, 12 set clBlack, 9 set clWhite and 2 set a shade
        // constant.
        switch (vDisposition)
        {
          // Text colour is tied to the fill chosen under Couleurs. White text goes only with the
          // medium or dark fills; black text goes with white, window or light fills. Changing a
          // fill without its text colour here can leave black text on a dark fill or white text on
          // a light one.
          case TDispositionCelluleType.rnpLigneValeur:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            // rnpIndicSsTotalCroise takes white text on the medium fill. The one-axis indicator
            // subtotals keep black text on the light fill.
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpIndicTotalLigne:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpIndicTotalColonne:
            vFormat.Police.Color = clBlack;
            break;
          // The two rnpIndicTotalSsTotal kinds break from rnpIndicTotalLigne and
          // rnpIndicTotalColonne just above. They take white bold text on the medium fill, while
          // those two keep black regular text on the light fill.
          case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpIndicTotalCroise:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.Police.Color = clWhite;
            break;
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.Police.Color = clBlack;
            break;
          case TDispositionCelluleType.rnpCellule:
            vFormat.Police.Color = clBlack;
            break;
          // The break-filter cells are the only kinds with coloured text: dark for the label and
          // medium for the value, both on the window colour.
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            // Both break-filter text colours are paired with the clWindow fill. Their contrast
            // therefore depends on the system window colour rather than on a fixed theme fill.
            vFormat.Police.Color = cClRougeFonce;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.Police.Color = cClRougeMoyen;
            break;
        }
        // Three kinds reach size 10 (rnpLigneTotal, rnpColonneTotal and rnpIndicTotalCroise), nine
        // get size 9 and eleven get size 8. The largest step is two units, from a value cell at 8
        // to its total at 10, as in rnpLigneValeur to rnpLigneTotal or rnpColonneValeur to
        // rnpColonneTotal.
        switch (vDisposition)
        {
          // Sizes rise with aggregation: 8 for values, labels, listings, rnpCellule and break
          // filters; 9 for subtotals; 10 for the row and column totals and the crossed indicator
          // total.
          case TDispositionCelluleType.rnpLigneValeur:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.Police.Size = 9;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.Police.Size = 10;
            break;
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.Police.Size = 9;
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.Police.Size = 10;
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.Police.Size = 9;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.Police.Size = 9;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            vFormat.Police.Size = 9;
            break;
          // rnpIndicTotalLigne and rnpIndicTotalColonne use 9, not 10. They match the one-axis
          // indicator subtotals rather than the row and column totals.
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
          case TDispositionCelluleType.rnpIndicTotalCroise:
            vFormat.Police.Size = 10;
            break;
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
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.Police.Size = 8;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.Police.Size = 8;
            break;
        }
        // Each case assigns a whole style value, so the style a kind held before this call is
        // replaced, not merged. A kind given new TFontStyles() loses any earlier bold, and a kind
        // given fsBold ends with that value alone. Across the 23 cases, 10 are bold and 13 are
        // regular.
        switch (vDisposition)
        {
          // An empty TFontStyles set means regular text. Bold is used exactly where the text is
          // white, plus the break-filter label.
          case TDispositionCelluleType.rnpLigneValeur:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpIndicTotalLigne:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpIndicTotalColonne:
            vFormat.Police.Style = new TFontStyles();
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
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpCellule:
            vFormat.Police.Style = new TFontStyles();
            break;
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.Police.Style = TFontStyles.fsBold;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.Police.Style = new TFontStyles();
            break;
        }
        /* Couleurs */
        switch (vDisposition)
        {
          // Fill hierarchy: light for values, medium for subtotals and the listing header, dark
          // for totals. Labels, rnpCellule and the break-filter cells use clWindow, which follows
          // the system window colour rather than the theme.
          case TDispositionCelluleType.rnpLigneValeur:
            // Across the 23 cases, the fills are 7 light, 6 medium, 3 dark, 5 clWindow and 2
            // clWhite. The 9 medium and dark fills cover exactly the 9 kinds given white text in
            // the colour switch, and every white text colour sits on one of them.
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.CouleurFond = cClRougeFonce;
            break;
          // The five clWindow kinds are exactly the kinds with epbAucune on every side: the row
          // and column labels, rnpCellule and both break-filter cells. Every window-coloured cell
          // is therefore borderless, and every theme-shade or white fill carries epbFine
          // thicknesses.
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.CouleurFond = clWindow;
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.CouleurFond = cClRougeFonce;
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.CouleurFond = clWindow;
            break;
          // The indicator value cell sits on plain white, unlike the row and column value cells,
          // which use the light shade.
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.CouleurFond = clWhite;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          case TDispositionCelluleType.rnpIndicTotalLigne:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpIndicTotalColonne:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          case TDispositionCelluleType.rnpIndicTotalCroise:
            vFormat.CouleurFond = cClRougeFonce;
            break;
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.CouleurFond = cClRougeMoyen;
            break;
          // The two listing lines alternate white and the light shade. They also differ in
          // IsBordureActive further down.
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.CouleurFond = clWhite;
            break;
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.CouleurFond = cClRougeClair;
            break;
          case TDispositionCelluleType.rnpCellule:
            vFormat.CouleurFond = clWindow;
            break;
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.CouleurFond = clWindow;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.CouleurFond = clWindow;
            break;
        }
        // One border colour is set for every kind, including those whose borders are off, so no
        // processed kind keeps a border colour from before this call.
        vFormat.CouleurBordure = cClRougeMoyen;
        /* Masque */
        switch (vDisposition)
        {
          // Mask families: standard for row and column values, subtotals, totals and the listing
          // kinds; text for labels and break-filter cells; decimal numeric for all indicator kinds
          // and rnpCellule. GetByMasqueNatif must return an entry for each constant, because Clone
          // is called on the result directly and a null would throw.
          case TDispositionCelluleType.rnpLigneValeur:
            // Each format receives what Clone returns, not the list entry. Assigning the entry
            // itself would let several formats share one mask object, so a change to one kind's
            // mask could show up in other kinds and in the list.
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          // Across the 23 cases, 9 use cMasqueStandard, 4 use cMasqueTexte and 10 use
          // cMasqueNumeriqueDecimal. Each case does its own lookup and its own Clone, so every
          // processed kind costs one lookup and one clone per call.
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          // The four text-mask kinds are the row and column labels and both break-filter cells,
          // and all four have the clWindow fill and no borders. rnpCellule, the fifth borderless
          // window-filled kind, takes the decimal mask instead.
          case TDispositionCelluleType.rnpLigneLibelle:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
            break;
          case TDispositionCelluleType.rnpColonneValeur:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpColonneSsTotal:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpColonneTotal:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpColonneLibelle:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
            break;
          case TDispositionCelluleType.rnpIndicValeur:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalLigne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalColonne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicSsTotalCroise:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicTotalLigne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicTotalColonne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpIndicTotalCroise:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          // The listing header uses the standard mask, like the listing lines beneath it. It does
          // not use the text mask given to the row and column labels.
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueStandard).Clone();
            break;
          // rnpCellule takes the decimal mask like the indicator kinds, while its fill, font size
          // and borders follow the label kinds.
          case TDispositionCelluleType.rnpCellule:
            vFormat.mrMasque =
              mrMasque.mrMasqueList
              .GetByMasqueNatif(mrConstante.cMasqueNumeriqueDecimal).Clone();
            break;
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.mrMasque =
              mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.cMasqueTexte).Clone();
            break;
        }
        /* Epaisseur */
        switch (vDisposition)
        {
          // The six thickness switches are identical per kind. Fine lines are used on every side
          // for value, subtotal, total, indicator and listing kinds. No lines are used for row and
          // column labels, rnpCellule and the break-filter cells. Editing one side alone makes
          // that kind's sides differ.
          case TDispositionCelluleType.rnpLigneValeur:
            // Only epbFine and epbAucune appear in the six thickness switches, so no kind gets a
            // heavier frame. Totals are set apart by fill, font size and bold, not by border
            // weight.
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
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
          case TDispositionCelluleType.rnpLibelleListing:
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.BordureHaut = TEpaisseurBordureType.epbFine;
            break;
          case TDispositionCelluleType.rnpCellule:
            vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
            break;
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
            break;
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.BordureHaut = TEpaisseurBordureType.epbAucune;
            break;
        }
        // Inner borders use the same thickness as the outer sides for every kind.
        switch (vDisposition)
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
        // As in the top and inner-horizontal switches, exactly five cases here set epbAucune and
        // the other eighteen set epbFine. The same five kinds are borderless in every thickness
        // switch.
        switch (vDisposition)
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
        switch (vDisposition)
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
        // For the row and column labels, rnpCellule and the break-filter cells, the inner vertical
        // thickness is epbAucune like every other side. Those kinds hold no line thickness
        // anywhere, either outer or inner.
        switch (vDisposition)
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
        // Once the right side is written, all six thickness properties have been set for every
        // processed kind. No kind keeps a thickness from before the call, including
        // rnpLigne2Listing, whose flag the next switch turns off.
        switch (vDisposition)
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
        /* Bordure Active */
        switch (vDisposition)
        {
          // IsBordureActive is false for every kind whose thicknesses are epbAucune. It is also
          // false for rnpLigne2Listing, which still carries fine thicknesses and the border
          // colour. rnpLigne1Listing keeps borders on, so the two listing lines differ in borders
          // as well as fill.
          case TDispositionCelluleType.rnpLigneValeur:
            // 17 of the 23 cases set the flag true and 6 set it false. Every kind set true carries
            // epbFine on all six sides, so an active border never has a side at epbAucune.
            vFormat.IsBordureActive = true;
            break;
          case TDispositionCelluleType.rnpLigneSsTotal:
            vFormat.IsBordureActive = true;
            break;
          case TDispositionCelluleType.rnpLigneTotal:
            vFormat.IsBordureActive = true;
            break;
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
          case TDispositionCelluleType.rnpLigne1Listing:
            vFormat.IsBordureActive = true;
            break;
          // rnpLigne2Listing is the only kind where this flag and its thickness settings point
          // different ways.
          case TDispositionCelluleType.rnpLigne2Listing:
            vFormat.IsBordureActive = false;
            break;
          case TDispositionCelluleType.rnpCellule:
            vFormat.IsBordureActive = false;
            break;
          case TDispositionCelluleType.rnpLibelleFiltreRupture:
            vFormat.IsBordureActive = false;
            break;
          // After this last case the loop adds one to the ordinal through an int cast. When the
          // ordinal equals rnpSparklineLigne, the condition fails and the method returns.
          case TDispositionCelluleType.rnpValeurFiltreRupture:
            vFormat.IsBordureActive = false;
            break;
        }
      }
    }
  }
}
