/*
 * Takes a snapshot of a cell format. The constructor reads each property of the given format
 * object once and stores it in its own private field, grouped as cell style, alignment, mask,
 * inner borders and outer borders, and each field is then exposed through a getter. The setters
 * are private and only the constructor calls them, so values stay fixed after construction and do
 * not follow later changes to the source object. A missing mask on the source is stored as an
 * empty string.
 */
using mrConstante;
using System;
using System.Web;

namespace Center.Classes.MyReportDotNet
{
    public class MyFormat
    {
        /// <summary>
        /// Reference to the format object the constructor copied from.
        /// </summary>
        private mrFormatCellule.TmrFormatCellule _Format;

        // Format cellule
        private String _CouleurFond;
        /// <summary>
        /// Font name and point size as given by the source NomPolice and TaillePolice, stored
        /// unchanged.
        /// </summary>
        private String _NomPolice;
        private Int32 _TaillePolice;
        /// <summary>
        /// Text colour as read from the source CouleurPoliceHTML, exposed as CouleurTexteHTML.
        /// </summary>
        private string _CouleurTexte;
        private Boolean _IsItalique;
        private Boolean _IsGras;
        private Boolean _IsBarre;
        private Boolean _IsSouligne;
        /// <summary>
        /// Rotation angle from the source DegreOrientation, kept apart from the enumerated
        /// orientation stored in _Orientation.
        /// </summary>
        private Int32 _Degrees;
        /// <summary>
        /// Whether the source reports its border as active; exposed as IsBordureActive.
        /// </summary>
        private Boolean _IsBordure;
        private string _CouleurBordure;

        // Alignement
        private TAlignementHorzType _AlignementHorz;
        private TAlignementVertType _AlignementVert;
        private TOrientationType _Orientation;

        // Masque
        private String _Masque;

        // Bordures Internes
        private TEpaisseurBordureType _BordureInterneHorizontale;
        /// <summary>
        /// Inner border thicknesses, read from the source BordureInterneHorizontal and
        /// BordureInterneVertical.
        /// </summary>
        private TEpaisseurBordureType _BordureInterneVerticale;

        // Bordures Externes
        private TEpaisseurBordureType _BordureDroite;
        /// <summary>
        /// Outer border thicknesses for each side; the top and bottom ones come from the source
        /// BordureHaut and BordureBas.
        /// </summary>
        private TEpaisseurBordureType _BordureGauche;
        private TEpaisseurBordureType _BordureHaute;
        private TEpaisseurBordureType _BordureBasse;

        /// <summary>
        /// The source format must not be null, because its properties are read right away. Each
        /// setter writes a distinct field, so the order of the calls below does not change the
        /// result.
        /// </summary>
        public MyFormat(mrFormatCellule.TmrFormatCellule format)
        {
            _Format = format;

            // Format cellule
            SetCouleurFondHTML(format.CouleurFondHTML);
            SetNomPolice(format.NomPolice);
            SetTaillePolice(format.TaillePolice);
            SetCouleurTexteHTML(format.CouleurPoliceHTML);
            SetIsItalique(format.IsItalique);
            SetIsGras(format.IsGras);
            SetIsBarre(format.IsBarre);
            SetIsSouligne(format.IsSouligne);
            SetDegrees(format.DegreOrientation);
            SetIsBordureActive(format.IsBordureActive);
            SetCouleurBordureHTML(format.CouleurBordureHTML);

            // Alignement
            SetAlignementHorizontal(format.AlignementHorizontal);
            SetAlignementVertical(format.AlignementVertical);
            SetOrientation(format.Orientation);

            // Masque
            if (format.mrMasque == null)
            {
                // A source without a mask object gives an empty string rather than null, so
                // callers of Masque can test its length without a null check.
                SetMasque(String.Empty);
            }
            else
            {
                // Only the MasqueNatif text of the mask object is kept, not the mask object
                // itself.
                SetMasque(format.mrMasque.MasqueNatif);
            }

            // Bordures internes
            SetBordureInterneHorizontale(format.BordureInterneHorizontal);
            SetBordureInterneVerticale(format.BordureInterneVertical);

            // Bordures Externes
            SetBordureDroite(format.BordureDroite);
            SetBordureGauche(format.BordureGauche);
            // The source names BordureHaut and BordureBas map to BordureHaute and BordureBasse
            // here.
            SetBordureHaute(format.BordureHaut);
            SetBordureBasse(format.BordureBas);
        }

        // Format cellule
        public String CouleurFondHTML
        {
            get
            {
                return _CouleurFond;
            }
        }

        /// <summary>
        /// Private setter, called only by the constructor; the same holds for every Set method
        /// below.
        /// </summary>
        private void SetCouleurFondHTML(String value)
        {
            _CouleurFond = value;
        }


        public String NomPolice
        {
            get
            {
                return _NomPolice;
            }
        }

        private void SetNomPolice(String value)
        {
            _NomPolice = value;
        }

        public Int32 TaillePolice
        {
            get
            {
                return _TaillePolice;
            }
        }

        private void SetTaillePolice(Int32 value)
        {
            _TaillePolice = value;
        }

        public string CouleurTexteHTML
        {
            get
            {
                return _CouleurTexte;
            }
        }

        private void SetCouleurTexteHTML(string value)
        {
            _CouleurTexte = value;
        }

        public Boolean IsItalique
        {
            get
            {
                return _IsItalique;
            }
        }

        private void SetIsItalique(Boolean value)
        {
            _IsItalique = value;
        }

        public Boolean IsGras
        {
            get
            {
                return _IsGras;
            }
        }

        private void SetIsGras(Boolean value)
        {
            _IsGras = value;
        }

        public Boolean IsBarre
        {
            get
            {
                return _IsBarre;
            }
        }

        private void SetIsBarre(Boolean value)
        {
            _IsBarre = value;
        }

        public Boolean IsSouligne
        {
            get
            {
                return _IsSouligne;
            }
        }

        private void SetIsSouligne(Boolean value)
        {
            _IsSouligne = value;
        }

        public Int32 Degrees
        {
            get
            {
                return _Degrees;
            }
        }

        /// <summary>
        /// Stores the raw angle with no range check, so any Int32 the source gives, negative ones
        /// included, is kept as is.
        /// </summary>
        private void SetDegrees(Int32 value)
        {
            _Degrees = value;
        }

        /// <summary>
        /// Reports the flag stored from the source IsBordureActive; the colour in
        /// CouleurBordureHTML is kept whether or not this flag is set.
        /// </summary>
        public Boolean IsBordureActive
        {
            get
            {
                return _IsBordure;
            }
        }

        private void SetIsBordureActive(Boolean value)
        {
            _IsBordure = value;
        }

        public string CouleurBordureHTML
        {
            get
            {
                return _CouleurBordure;
            }
        }

        private void SetCouleurBordureHTML(string value)
        {
            _CouleurBordure = value;
        }

        // Alignement
        public TAlignementHorzType AlignementHorizontal
        {
            get
            {
                return _AlignementHorz;
            }
        }

        private void SetAlignementHorizontal(TAlignementHorzType value)
        {
            _AlignementHorz = value;
        }

        public TAlignementVertType AlignementVertical
        {
            get
            {
                return _AlignementVert;
            }
        }

        private void SetAlignementVertical(TAlignementVertType value)
        {
            _AlignementVert = value;
        }

        /// <summary>
        /// Enumerated orientation; it is stored independently of Degrees, and nothing here keeps
        /// the two consistent.
        /// </summary>
        public TOrientationType Orientation
        {
            get
            {
                return _Orientation;
            }
        }

        private void SetOrientation(TOrientationType value)
        {
            _Orientation = value;
        }


        // Masque
        public String Masque
        {
            // Empty when the source had no mask object, otherwise its MasqueNatif value.
            get
            {
                return _Masque;
            }
        }

        private void SetMasque(String value)
        {
            _Masque = value;
        }

        // Bordures internes
        public TEpaisseurBordureType BordureInterneHorizontale
        {
            get
            {
                return _BordureInterneHorizontale;
            }
        }

        private void SetBordureInterneHorizontale(TEpaisseurBordureType value)
        {
            _BordureInterneHorizontale = value;
        }

        public TEpaisseurBordureType BordureInterneVerticale
        {
            get
            {
                return _BordureInterneVerticale;
            }
        }

        private void SetBordureInterneVerticale(TEpaisseurBordureType value)
        {
            _BordureInterneVerticale = value;
        }

        // Bordures externes
        public TEpaisseurBordureType BordureDroite
        {
            // Right outer border thickness, from the source BordureDroite.
            get
            {
                return _BordureDroite;
            }
        }

        private void SetBordureDroite(TEpaisseurBordureType value)
        {
            _BordureDroite = value;
        }

        /// <summary>
        /// Left outer border thickness, from the source BordureGauche.
        /// </summary>
        public TEpaisseurBordureType BordureGauche
        {
            get
            {
                return _BordureGauche;
            }
        }

        private void SetBordureGauche(TEpaisseurBordureType value)
        {
            _BordureGauche = value;
        }

        /// <summary>
        /// Top outer border thickness, read from the source BordureHaut.
        /// </summary>
        public TEpaisseurBordureType BordureHaute
        {
            get
            {
                return _BordureHaute;
            }
        }

        private void SetBordureHaute(TEpaisseurBordureType value)
        {
            _BordureHaute = value;
        }

        /// <summary>
        /// Bottom outer border thickness, read from the source BordureBas.
        /// </summary>
        public TEpaisseurBordureType BordureBasse
        {
            get
            {
                return _BordureBasse;
            }
        }

        /// <summary>
        /// Assigns the value as given, with no check against the other borders.
        /// </summary>
        private void SetBordureBasse(TEpaisseurBordureType value)
        {
            _BordureBasse = value;
        }
    }
}
