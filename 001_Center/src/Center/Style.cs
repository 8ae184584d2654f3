/*
 * Builds the CSS text used to style a report on the web. StyleCSSReport first emits one block per
 * cell disposition. It then emits blocks for the checked, active fields that the report type
 * selects. Each block comes from StyleCSS, which takes a class name from a NomClasseCSS overload
 * and uses TraductionBordure for border values. The NomClasseCSS overloads are public, so markup
 * built with the same arguments gets matching class names. Tag is a separate holder of an id, a
 * name and two colour strings, and it has no link to the styling code.
 */
using Center.Classes.MyReportDotNet;
using System;
using System.Linq;
using System.Text;

namespace Center
{
    /// <summary>
    /// Stateless static class: every call builds its CSS from scratch out of the report passed in,
    /// so nothing is cached between reports.
    /// </summary>
    public static class Style
    {
        /// <summary>
        /// Construit le fichier CSS d'un report pour le web
        /// </summary>
        public static string StyleCSSReport(MyReport_ report)
        {
            // Blocks are appended in a fixed order: all disposition classes first, then field
            // classes in header, detail and group order (listing) or sort order (table).
            StringBuilder css = new StringBuilder();
            // The report name prefixes every class name, so two reports with different names on
            // one page produce distinct selectors.
            string nomReport = report.Nom;

            // Format des dispositions de cellule
            foreach (mrFormatCellule.TDispositionCelluleType disposition in Enum.GetValues(typeof(mrFormatCellule.TDispositionCelluleType)))
            {
                // One block is written for every value of the enum, whether or not the report uses
                // it. The class name is the report name, an underscore and the enum member name.
                css.Append(StyleCSS(report.GetFormat(disposition), NomClasseCSS(nomReport, disposition), false));
            }

            // Format des champs
            switch (report.Type)
            {
                // Listing reports only style headers, details and groups. A field gets a base
                // class only if it is both checked and cell-active; unchecked fields get nothing,
                // not even alert classes.
                case mrConstante.TReportType.etListing:
                    // En-têtes
                    foreach (ReportField champ in report.GetHeaders().Where(e => e.IsChecked()))
                    {
                        if (champ.IsCellActive())
                            css.Append(StyleCSS(champ.CellFormat(), NomClasseCSS(nomReport, champ.UniqueId()), false));
                    }
                    // Détails
                    foreach (ReportField champ in report.GetDetails().Where(e => e.IsChecked()))
                    {
                        if (champ.IsCellActive())
                            css.Append(StyleCSS(champ.CellFormat(), NomClasseCSS(nomReport, champ.UniqueId()), false));
                    }

                    // Groupes
                    foreach (ReportField champ in report.GetGroups().Where(e => e.IsChecked()))
                    {
                        if (champ.IsCellActive())
                            css.Append(StyleCSS(champ.CellFormat(), NomClasseCSS(nomReport, champ.UniqueId()), false));

                        // Alert classes are written only for alert fields that show no symbol.
                        // Each of the three levels is tested separately, so a field can get zero
                        // to three alert classes, suffixed _1, _2 and _3.
                        if (champ.IsAlert() && !champ.ShowSymbol()) // Alert
                        {
                            if (champ.IsAlert1Active())
                                css.Append(StyleCSS(champ.Alert1Format(), NomClasseCSS(nomReport, champ.UniqueId(), 1), true));
                            if (champ.IsAlert2Active())
                                css.Append(StyleCSS(champ.Alert2Format(), NomClasseCSS(nomReport, champ.UniqueId(), 2), true));
                            if (champ.IsAlert3Active())
                                css.Append(StyleCSS(champ.Alert3Format(), NomClasseCSS(nomReport, champ.UniqueId(), 3), true));
                        }
                    }
                    break;

                // Table reports style only their sort fields, with the same base and alert logic
                // as listing groups. Any other report type gets no field classes at all, only the
                // disposition blocks written above.
                case mrConstante.TReportType.etTableau:
                    // Tris
                    foreach (ReportField champ in report.GetSorts().Where(e => e.IsChecked()))
                    {
                        if (champ.IsCellActive())
                            css.Append(StyleCSS(champ.CellFormat(), NomClasseCSS(nomReport, champ.UniqueId()), false));

                        if (champ.IsAlert() && !champ.ShowSymbol()) // Alert
                        {
                            if (champ.IsAlert1Active())
                                css.Append(StyleCSS(champ.Alert1Format(), NomClasseCSS(nomReport, champ.UniqueId(), 1), true));
                            if (champ.IsAlert2Active())
                                css.Append(StyleCSS(champ.Alert2Format(), NomClasseCSS(nomReport, champ.UniqueId(), 2), true));
                            if (champ.IsAlert3Active())
                                css.Append(StyleCSS(champ.Alert3Format(), NomClasseCSS(nomReport, champ.UniqueId(), 3), true));
                        }
                    }
                    break;
            }
            // An empty string is impossible, since the disposition loop always writes at least one
            // block per enum value.
            return css.ToString();
        }

        /// <summary>
        /// Renvoi un style CSS
        /// </summary>
        private static string StyleCSS(MyFormat format, string nomClasse, bool isAlerte)
        {
            // Output layout: the parent rule, then the optional edge-border rules, then two child
            // rules for nested td and td div.
            string style = string.Empty;
            //CSS parent
            style = style + "." + nomClasse + "{" + Environment.NewLine;
            // Colour, font name and size are inserted unchecked; the size gets a pt suffix, for
            // example a size of 10 gives "font-size:10pt;".
            style = style + "background-color:" + format.CouleurFondHTML + ";" + Environment.NewLine;
            style = style + "font-family:" + format.NomPolice + ";" + Environment.NewLine;
            style = style + "font-size:" + format.TaillePolice + "pt;" + Environment.NewLine;
            style = style + "color:" + format.CouleurTexteHTML + ";" + Environment.NewLine;
            if (format.IsItalique)
                style = style + "font-style: italic;" + Environment.NewLine;
            if (format.IsGras)
                style = style + "font-weight: bold;" + Environment.NewLine;
            // When both flags are set this yields one declaration spanning lines,
            // "text-decoration: underline line-through;", which CSS accepts because newlines count
            // as whitespace.
            if (format.IsSouligne || format.IsBarre)
            {
                style += "text-decoration:";
                if (format.IsSouligne)
                    style = style + " underline" + Environment.NewLine;
                if (format.IsBarre)
                    style = style + " line-through" + Environment.NewLine;
                style = style + ";" + Environment.NewLine;
            }
            // Keeps spaces and line breaks of the cell text as written.
            style = style + "white-space: pre;" + Environment.NewLine;
            // Alert classes carry only colours, font, decoration and white-space. Rotation,
            // alignment and borders come solely from non-alert classes.
            if (!isAlerte)
            {
                // Rotation applies only when Orientation is oHorizontale and Degrees is non-zero.
                // With Degrees 45, every prefixed transform and the final unprefixed one get
                // rotate(-45deg). The second -webkit-transform overrides the fixed -90deg line
                // because a later declaration wins.
                if (format.Orientation == mrConstante.TOrientationType.oHorizontale && format.Degrees != 0)
                {
                    style = style + "filter: progid:DXImageTransform.Microsoft.BasicImage(rotation=4);" + Environment.NewLine;
                    style = style + "-webkit-transform: rotate(-90deg);" + Environment.NewLine;
                    style = style + "-webkit-transform:rotate(-" + format.Degrees + "deg);" + Environment.NewLine;
                    style = style + "-moz-transform:rotate(-" + format.Degrees + "deg);" + Environment.NewLine;
                    style = style + "-ms-transform:rotate(-" + format.Degrees + "deg);" + Environment.NewLine;
                    style = style + "-o-transform:rotate(-" + format.Degrees + "deg);" + Environment.NewLine;
                    style = style + "transform:rotate(-" + format.Degrees + "deg);" + Environment.NewLine;
                }
                // Alignment values not matched here write no text-align, leaving the browser
                // default.
                switch (format.AlignementHorizontal)
                {
                    case mrConstante.TAlignementHorzType.ahDroite:
                        style = style + "text-align:right;" + Environment.NewLine;
                        break;
                    case mrConstante.TAlignementHorzType.ahGauche:
                        style = style + "text-align:left;" + Environment.NewLine;
                        break;
                    case mrConstante.TAlignementHorzType.ahCentre:
                        style = style + "text-align:center;" + Environment.NewLine;
                        break;
                }
                switch (format.AlignementVertical)
                {
                    case mrConstante.TAlignementVertType.avBas:
                        style = style + "vertical-align:bottom;" + Environment.NewLine;
                        break;
                    case mrConstante.TAlignementVertType.avCentre:
                        style = style + "vertical-align:middle;" + Environment.NewLine;
                        break;
                    case mrConstante.TAlignementVertType.avHaut:
                        style = style + "vertical-align:top;" + Environment.NewLine;
                        break;
                }
                //Bordure
                if (format.IsBordureActive)
                {
                    // When borders are on, the parent rule receives the inner borders, is closed
                    // early, and four sibling classes named after it with BordDroit, BordGauche,
                    // BordHaut and BordBas are opened for the outer edges.
                    string couleurBordureHTML = format.CouleurBordureHTML;

                    //Bordure INTERNE (Attention, Firefox et chrome peuvent rendre la cellule plus large avec une bordure interne double et + => OVERFLOW);
                    style += "border-top: " + TraductionBordure(format.BordureInterneHorizontale, couleurBordureHTML) + Environment.NewLine;
                    style += "border-bottom: " + TraductionBordure(format.BordureInterneHorizontale, couleurBordureHTML) + Environment.NewLine;
                    style += "border-left: " + TraductionBordure(format.BordureInterneVerticale, couleurBordureHTML) + Environment.NewLine;
                    style += "border-right: " + TraductionBordure(format.BordureInterneVerticale, couleurBordureHTML) + Environment.NewLine;

                    // Closes the parent rule here rather than at the shared closing brace further
                    // down, so the edge classes can follow as separate rules.
                    style += "}" + Environment.NewLine;

                    //Bordure Droite
                    style += "." + nomClasse + "BordDroit { " + Environment.NewLine;
                    style += "border-right: " + TraductionBordure(format.BordureDroite, couleurBordureHTML) + Environment.NewLine;
                    style += "}" + Environment.NewLine;

                    //Bordure Gauche
                    style += "." + nomClasse + "BordGauche { " + Environment.NewLine;
                    style += "border-left: " + TraductionBordure(format.BordureGauche, couleurBordureHTML) + Environment.NewLine;
                    style += "}" + Environment.NewLine;

                    //Bordure Haute
                    style += "." + nomClasse + "BordHaut { " + Environment.NewLine;
                    style += "border-top: " + TraductionBordure(format.BordureHaute, couleurBordureHTML) + Environment.NewLine;
                    style += "}" + Environment.NewLine;

                    //Bordure Basse
                    style += "." + nomClasse + "BordBas { " + Environment.NewLine;
                    // The BordBas rule is deliberately left open. The shared closing brace below
                    // ends it, which keeps the braces balanced in both the bordered and the
                    // unbordered path.
                    style += "border-bottom: " + TraductionBordure(format.BordureBasse, couleurBordureHTML) + Environment.NewLine;
                }
            }
            // Closes the parent rule when borders are off or for alerts, and closes BordBas when
            // borders are on.
            style = style + "}" + Environment.NewLine;//Fermeture CSS Parent

            //CSS Enfant pour FireFox
            style = style + "." + nomClasse + " td{" + Environment.NewLine;
            style = style + "font-size:inherit;" + Environment.NewLine;
            style = style + "color:" + format.CouleurTexteHTML + ";" + Environment.NewLine;
            style = style + "}" + Environment.NewLine;//Fermeture CSS Enfant

            //CSS Enfant pour FireFox
            style = style + "." + nomClasse + " td div{" + Environment.NewLine;
            style = style + "font-size:inherit;" + Environment.NewLine;
            style = style + "}" + Environment.NewLine;//Fermeture CSS Enfant
            return style;
        }

        /// <summary>
        /// Traductrice de mrConstante.TEpaisseurBordureType vers un format CSS
        /// </summary>
        private static string TraductionBordure(mrConstante.TEpaisseurBordureType epaisseur, string couleur)
        {
            // Maps thickness to pixel width with the given colour: aucune 0px, fine 1px, moyenne
            // 2px, epaisse 3px. For example, epbFine with "#FF0000" gives "1px solid #FF0000;".
            switch (epaisseur)
            {
                case mrConstante.TEpaisseurBordureType.epbAucune:
                    return "0px none;";
                case mrConstante.TEpaisseurBordureType.epbFine:
                    return "1px solid " + couleur + ";";
                case mrConstante.TEpaisseurBordureType.epbEpaisse:
                    return "3px solid " + couleur + ";";
                case mrConstante.TEpaisseurBordureType.epbMoyenne:
                    return "2px solid " + couleur + ";";
            }
            // Any value not matched above falls back to no border.
            return "0px none;";
        }

        /// <summary>
        /// Renvoi le nom d'une classe CSS pour un report pour un Disposition de cellule
        /// </summary>
        public static string NomClasseCSS(string nomReport, mrFormatCellule.TDispositionCelluleType disposition)
        {
            // Concatenating the enum uses its member name, so the class reads as the report name,
            // an underscore and that name.
            return nomReport + "_" + disposition;
        }

        /// <summary>
        /// Renvoi le nom d'une classe CSS pour un champ
        /// </summary>
        public static string NomClasseCSS(string nomReport, string idChamp, int indexAlerte = 0)
        {
            // For report "R" and field "12", index 0 gives "R_f12" and index 2 gives "R_f12_2".
            // Zero means the base class, so alert indexes must be non-zero to stay distinct from
            // it.
            return nomReport + "_f" + idChamp + (indexAlerte == 0 ? string.Empty : "_" + indexAlerte.ToString());
        }
    }

    /// <summary>
    /// Objet Tag
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// Plain mutable data: the constructor assigns through the public setters, and no value is
        /// checked or normalised, so null strings are kept as given.
        /// </summary>
        private string id;
        private string nom;
        private string couleur;
        private string couleurTexte;

        /// <summary>
        /// Constructor Tag
        /// </summary>
        public Tag(string id, string nom, string couleur, string couleurTexte)
        {
            ID = id;
            Nom = nom;
            Couleur = couleur;
            CouleurTexte = couleurTexte;
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Nom
        /// </summary>
        public string Nom
        {
            get { return nom; }
            set { nom = value; }
        }

        /// <summary>
        /// Couleur
        /// </summary>
        public string Couleur
        {
            get { return couleur; }
            set { couleur = value; }
        }

        /// <summary>
        /// CouleurTexte
        /// </summary>
        public string CouleurTexte
        {
            get { return couleurTexte; }
            set { couleurTexte = value; }
        }
    }
}
