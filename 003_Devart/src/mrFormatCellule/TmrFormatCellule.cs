/*
 * Holds a cell's display format and moves it to and from comma-separated key=value text. The
 * format covers alignment, wrapping, orientation, font, fill and border colours, a mask and six
 * border thicknesses. Commentaire writes that text, optionally keeping only the values that differ
 * from a reference format, and ChargerViaCommentaire reads it back over the current state. Because
 * missing keys are left unchanged on load, a reduced text reads back correctly only onto an
 * instance that already holds the reference's values. Clone and RecupererInfo copy formats between
 * instances. Each instance owns its font, range and mask; masks go in through SetmrMasque, which
 * releases the previous one, so masks taken from the shared mask list or from another format are
 * cloned first.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace mrFormatCellule {
    [TUnitNameAttribute("mrFormatCellule")]
    public partial class TmrFormatCellule {
        /// <summary>
        /// Plain flag: the class only stores it, copies it in Clone and RecupererInfo, and exposes
        /// it through IsActif; it is not part of the comment text.
        /// </summary>
        internal bool FIsActif;
        internal mrConstante.TAlignementHorzType FAlignementHorizontal;
        internal mrConstante.TAlignementVertType FAlignementVertical;
        internal bool FIsRenvoiLigneAuto;
        internal mrConstante.TOrientationType FOrientation;
        /// <summary>
        /// Kept separate from FOrientation and written and read as a decimal integer under its own
        /// key; nothing here ties the two together or checks a range.
        /// </summary>
        internal int FDegreOrientation;
        /// <summary>
        /// Font owned by this instance: created in the constructor and freed in Liberer. Clone
        /// copies seven of its properties, while RecupererInfo and the comment text carry only its
        /// name, size, style and colour.
        /// </summary>
        internal Elrevia.Vcl.TFont FPolice;
        internal Elrevia.Vcl.TColor FCouleurFond;
        /// <summary>
        /// Not set by the constructor, so it holds the type's default until a copy or load sets it;
        /// a load whose comment lacks the border colour key sets the fixed value used by
        /// ChargerViaCommentaire.
        /// </summary>
        internal Elrevia.Vcl.TColor FCouleurBordure;
        /// <summary>
        /// Owned mask, null after construction. Assign it only through SetmrMasque or the mrMasque
        /// property, which release the previous mask; a mask still held elsewhere must be cloned
        /// first, since it will be released here.
        /// </summary>
        internal mrMasque.TmrMasque FmrMasque;
        /// <summary>
        /// Gates the six thicknesses in both directions: Commentaire writes them, and
        /// ChargerViaCommentaire reads them, only while this is true.
        /// </summary>
        internal bool FIsBordureActive;
        internal mrConstante.TEpaisseurBordureType FBordureHaut;
        internal mrConstante.TEpaisseurBordureType FBordureBas;
        internal mrConstante.TEpaisseurBordureType FBordureGauche;
        internal mrConstante.TEpaisseurBordureType FBordureDroite;
        internal mrConstante.TEpaisseurBordureType FBordureInterneVertical;
        internal mrConstante.TEpaisseurBordureType FBordureInterneHorizontal;
        /// <summary>
        /// Created as a TmrRangeWeb in the constructor and released in Liberer; Clone and
        /// RecupererInfo leave it alone, so a copy has its own fresh range.
        /// </summary>
        internal TmrRange FmrRange;
        /// <summary>
        /// Releases the current mask before taking the new reference, so the new value becomes
        /// owned here. The object.Equals test makes assigning the same instance a no-op; without it
        /// the mask would be released and then kept. Null over null also does nothing and never
        /// throws; null over a set mask releases it and leaves the field null.
        /// </summary>
        internal void SetmrMasque([In] mrMasque.TmrMasque Value) {
            if (!object.Equals(FmrMasque, Value)) {
                if (FmrMasque != null) {
                    FmrMasque.Liberer();
                }

                FmrMasque = Value;
                // When GLOBAL_TEST is on, a null assignment raises only after the old mask has
                // been released and the field cleared, so the instance is left without a mask.
                if (mrConstante.Units.mrConstante.GLOBAL_TEST && FmrMasque == null) {
                    throw new Exception("On affecte un masque nil");
                }
            }
        }

        /// <summary>
        /// Tests the style bit with value 8, the same bit Commentaire writes under
        /// cClePoliceStrikeOut; IsBarre wraps this.
        /// </summary>
        internal bool GetIsBarre() {
            bool result = ((int)FPolice.Style & 8) != 0;
            return result;
        }

        /// <summary>
        /// Tests the style bit with value 1, the same bit Commentaire writes under cClePoliceBold.
        /// </summary>
        internal bool GetIsGras() {
            bool result = ((int)FPolice.Style & 1) != 0;
            return result;
        }

        /// <summary>
        /// Tests the style bit with value 2, the same bit Commentaire writes under
        /// cClePoliceItalic.
        /// </summary>
        internal bool GetIsItalique() {
            bool result = ((int)FPolice.Style & 2) != 0;
            return result;
        }

        /// <summary>
        /// Tests the style bit with value 4, the same bit Commentaire writes under
        /// cClePoliceUnderline.
        /// </summary>
        internal bool GetIsSouligne() {
            bool result = ((int)FPolice.Style & 4) != 0;
            return result;
        }

        internal string GetNomPolice() {
            string result = FPolice.Name;
            return result;
        }

        internal int GetTaillePolice() {
            int result = FPolice.Size;
            return result;
        }

        /// <summary>
        /// Computed on each read from the font's current colour through mrCommun.CouleurToHTML;
        /// nothing is cached, so a later colour change shows at once.
        /// </summary>
        internal string GetCouleurPoliceHTML() {
            string result = mrCommun.Units.mrCommun.CouleurToHTML(FPolice.Color);
            return result;
        }

        internal string GetCouleurFondHTML() {
            string result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurFond);
            return result;
        }

        internal string GetCouleurBordureHTML() {
            string result = mrCommun.Units.mrCommun.CouleurToHTML(FCouleurBordure);
            return result;
        }

        /// <summary>
        /// Sets the defaults that ChargerViaCommentaire and RecupererInfo then overwrite field by
        /// field; keys missing from a comment keep these values. The mask stays null until one is
        /// loaded or assigned, and the border colour is not set here.
        /// </summary>
        public TmrFormatCellule() {
            FmrRange = new mrRangeWeb.TmrRangeWeb();
            FIsActif = false;
            FmrMasque = null;
            FCouleurFond = Elrevia.Vcl.TColor.clWindow;
            FAlignementHorizontal = mrConstante.TAlignementHorzType.ahGauche;
            FAlignementVertical = mrConstante.TAlignementVertType.avHaut;
            FIsRenvoiLigneAuto = false;
            FOrientation = mrConstante.TOrientationType.oHorizontale;
            FDegreOrientation = 0;
            FPolice = new Elrevia.Vcl.TFont();
            FPolice.Name = "Arial";
            FPolice.Size = 8;
            // The same fixed colour value that ChargerViaCommentaire gives the border colour when
            // its key is missing, and that Commentaire leaves out for the border colour.
            FPolice.Color = unchecked((Elrevia.Vcl.TColor)(int)0xff000008);
            FPolice.Style = 0;
            // All six thicknesses start at cDefautBordure and the active flag at
            // cDefautIsBordureActive, so a comment with no border keys leaves these in place.
            FIsBordureActive = mrConstante.Units.mrConstante.cDefautIsBordureActive;
            FBordureHaut = mrConstante.Units.mrConstante.cDefautBordure;
            FBordureBas = mrConstante.Units.mrConstante.cDefautBordure;
            FBordureGauche = mrConstante.Units.mrConstante.cDefautBordure;
            FBordureDroite = mrConstante.Units.mrConstante.cDefautBordure;
            FBordureInterneVertical = mrConstante.Units.mrConstante.cDefautBordure;
            FBordureInterneHorizontal = mrConstante.Units.mrConstante.cDefautBordure;
        }

        /// <summary>
        /// Builds a fresh instance through the constructor, then sets each format value except the
        /// range through the public properties. The copy owns its own font, range and mask. Font
        /// properties are copied one by one into the new instance's own TFont, not shared. The mask
        /// is copied through its own Clone, which needs FmrMasque to be set.
        /// </summary>
        public TmrFormatCellule Clone() {
            TmrFormatCellule result = new TmrFormatCellule();
            result.IsActif = FIsActif;
            result.AlignementHorizontal = FAlignementHorizontal;
            result.AlignementVertical = FAlignementVertical;
            result.IsRenvoiLigneAuto = FIsRenvoiLigneAuto;
            result.Orientation = FOrientation;
            result.DegreOrientation = FDegreOrientation;
            result.Police.Charset = FPolice.Charset;
            result.Police.Color = FPolice.Color;
            result.Police.Height = FPolice.Height;
            result.Police.Name = FPolice.Name;
            result.Police.Pitch = FPolice.Pitch;
            result.Police.Size = FPolice.Size;
            result.Police.Style = FPolice.Style;
            result.CouleurFond = FCouleurFond;
            result.CouleurBordure = FCouleurBordure;
            // Goes through SetmrMasque; the new instance has no mask yet, so nothing is released.
            result.mrMasque = FmrMasque.Clone();
            result.IsBordureActive = FIsBordureActive;
            result.BordureHaut = FBordureHaut;
            result.BordureBas = FBordureBas;
            result.BordureGauche = FBordureGauche;
            result.BordureDroite = FBordureDroite;
            result.BordureInterneVertical = FBordureInterneVertical;
            result.BordureInterneHorizontal = FBordureInterneHorizontal;
            return result;
        }

        /// <summary>
        /// Releases the range, the mask (when it has one: the sparkline formats get none) and the
        /// font, then this instance, which must not be used afterwards.
        /// </summary>
        public void Liberer() {
            FmrRange.Liberer();
            if (FmrMasque != null)
                FmrMasque.Liberer();
            FPolice.Free();
            // Comes after the owned objects are released, since they are reached through this
            // instance's fields.
            Free();
        }

        /// <summary>
        /// Overwrites this format in place from aFormatCellule, keeping this instance's own font
        /// object and range. Unlike Clone, only the font's name, size, style and colour are copied,
        /// so charset, pitch and height stay as they were. With aIsAvecMasque false the current
        /// mask, null or not, is kept.
        /// </summary>
        public void RecupererInfo(TmrFormatCellule aFormatCellule, [DefaultParameterValueAttribute(true)] bool aIsAvecMasque) {
            FIsActif = aFormatCellule.FIsActif;
            if (aIsAvecMasque) {
                // The source mask is cloned because SetmrMasque hands ownership to this instance,
                // which will release it. With aIsAvecMasque true the source must hold a mask.
                SetmrMasque(aFormatCellule.FmrMasque.Clone());
            }

            FCouleurFond = aFormatCellule.FCouleurFond;
            FCouleurBordure = aFormatCellule.FCouleurBordure;
            FAlignementHorizontal = aFormatCellule.FAlignementHorizontal;
            FAlignementVertical = aFormatCellule.FAlignementVertical;
            FOrientation = aFormatCellule.FOrientation;
            FDegreOrientation = aFormatCellule.FDegreOrientation;
            FIsRenvoiLigneAuto = aFormatCellule.FIsRenvoiLigneAuto;
            FPolice.Name = aFormatCellule.FPolice.Name;
            FPolice.Size = aFormatCellule.FPolice.Size;
            FPolice.Style = aFormatCellule.FPolice.Style;
            FPolice.Color = aFormatCellule.FPolice.Color;
            FIsBordureActive = aFormatCellule.FIsBordureActive;
            FBordureHaut = aFormatCellule.FBordureHaut;
            FBordureBas = aFormatCellule.FBordureBas;
            FBordureGauche = aFormatCellule.FBordureGauche;
            FBordureDroite = aFormatCellule.FBordureDroite;
            FBordureInterneVertical = aFormatCellule.FBordureInterneVertical;
            FBordureInterneHorizontal = aFormatCellule.FBordureInterneHorizontal;
        }

        /// <summary>
        /// Parses aCommentaire as comma text of key=value pairs, the form Commentaire produces, and
        /// applies each non-empty value over the current state. A missing or empty key leaves its
        /// field unchanged, except for the border colour and mask handled below. For example, a
        /// comment holding only the size key changes FPolice.Size and resets the border colour, and
        /// nothing else.
        /// </summary>
        public void ChargerViaCommentaire(TmrTableur aTableur, string aCommentaire) {
            TStringList amStrings;
            amStrings = new TStringList();
            amStrings.CommaText = aCommentaire;
            // An empty comment changes nothing but the mask: a format with no mask gets a clone of
            // the standard mask, and one with a mask keeps it. The non-empty path below has no
            // such fallback, so a mask left null there stays null.
            if (amStrings.Count == 0) {
                amStrings.Free();
                if (FmrMasque == null) {
                    SetmrMasque(global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone());
                }
            } else {
                // Enum fields are stored by name; TypInfo.GetEnumValue turns the name back into
                // its ordinal, which is narrowed to byte for the cast.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleHorz) != "") {
                    FAlignementHorizontal = (mrConstante.TAlignementHorzType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementHorzType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleHorz));
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleVert) != "") {
                    FAlignementVertical = (mrConstante.TAlignementVertType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementVertType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleVert));
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleOrientation) != "") {
                    FOrientation = (mrConstante.TOrientationType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TOrientationType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleOrientation));
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleDegre) != "") {
                    // Text that is not a decimal integer makes StrToInt raise, and the fields
                    // applied before this point stay changed.
                    FDegreOrientation = SysUtils.StrToInt(amStrings.get_Values(mrConstante.Units.mrConstante.cCleDegre));
                }

                // The New key wins, and the Old key is read only when New is missing or empty, so
                // comments with either key load. Commentaire writes only New. StrToBoolDef falls
                // back to false on text it cannot parse.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleRenvoiLigneAutoNew) != "") {
                    FIsRenvoiLigneAuto = SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cCleRenvoiLigneAutoNew), false, false);
                } else {
                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleRenvoiLigneAutoOld) != "") {
                        FIsRenvoiLigneAuto = SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cCleRenvoiLigneAutoOld), false, false);
                    }
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceNom) != "") {
                    FPolice.Name = amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceNom);
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceTaille) != "") {
                    FPolice.Size = SysUtils.StrToInt(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceTaille));
                }

                // Each style key sets or clears only its own flag and keeps the others. A missing
                // key keeps the current flag: Commentaire omits cleared flags when it has no
                // reference, so they read as whatever the instance already holds, such as the
                // constructor's empty style.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceBold) != "") {
                    if (SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceBold), false, false)) {
                        FPolice.Style = FPolice.Style | TFontStyles.fsBold;
                    } else {
                        FPolice.Style = FPolice.Style & ~TFontStyles.fsBold;
                    }
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceItalic) != "") {
                    if (SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceItalic), false, false)) {
                        FPolice.Style = FPolice.Style | TFontStyles.fsItalic;
                    } else {
                        FPolice.Style = FPolice.Style & ~TFontStyles.fsItalic;
                    }
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceUnderline) != "") {
                    if (SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceUnderline), false, false)) {
                        FPolice.Style = FPolice.Style | TFontStyles.fsUnderline;
                    } else {
                        FPolice.Style = FPolice.Style & ~TFontStyles.fsUnderline;
                    }
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceStrikeOut) != "") {
                    if (SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceStrikeOut), false, false)) {
                        FPolice.Style = FPolice.Style | TFontStyles.fsStrikeOut;
                    } else {
                        FPolice.Style = FPolice.Style & ~TFontStyles.fsStrikeOut;
                    }
                }

                // Colours are stored as the signed integer that IntToStr wrote in Commentaire,
                // cast straight back to TColor.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceCouleur) != "") {
                    FPolice.Color = (Elrevia.Vcl.TColor)SysUtils.StrToInt(amStrings.get_Values(mrConstante.Units.mrConstante.cClePoliceCouleur));
                }

                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleFond) != "") {
                    FCouleurFond = (Elrevia.Vcl.TColor)SysUtils.StrToInt(amStrings.get_Values(mrConstante.Units.mrConstante.cCleFond));
                }

                // Unlike the other keys, a missing border colour does not keep the current value;
                // it resets to the fixed default. Commentaire relies on this when it leaves the
                // key out.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleCouleurBordure) != "") {
                    FCouleurBordure = (Elrevia.Vcl.TColor)SysUtils.StrToInt(amStrings.get_Values(mrConstante.Units.mrConstante.cCleCouleurBordure));
                } else {
                    FCouleurBordure = unchecked((Elrevia.Vcl.TColor)(int)0xff000008);
                }

                // Looks up the mask by its native text in the shared mrMasqueList and takes a
                // clone, since this instance will own and later release it. On a miss, ?. passes
                // null to SetmrMasque, which releases the current mask and clears the field,
                // raising when GLOBAL_TEST is on, before the fallback below runs.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleMasque) != "") {
                    SetmrMasque(global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(amStrings.get_Values(mrConstante.Units.mrConstante.cCleMasque))?.Clone());
                    if (FmrMasque == null) {
                        // Without aTableur an unknown mask falls back to the standard one. With
                        // it, a new mask is built from the native text and its local translation
                        // for that tableur, and a clone is added to mrMasqueList so later loads of
                        // the same text find it by lookup. This instance keeps its own copy.
                        if (aTableur == null) {
                            SetmrMasque(global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone());
                        } else {
                            SetmrMasque(global::mrMasque.TmrMasque.ClassCreerMasque(global::mrMasque.TmrMasque.TmrMasqueFactory.Instance, amStrings.get_Values(mrConstante.Units.mrConstante.cCleMasque), global::mrMasque.TmrMasque.ClassTraduireNatifLocal(global::mrMasque.TmrMasque.TmrMasqueFactory.Instance, aTableur, amStrings.get_Values(mrConstante.Units.mrConstante.cCleMasque))));
                            global::mrMasque.Units.mrMasque.mrMasqueList.Add(FmrMasque.Clone());
                        }
                    }
                }

                // The active flag is applied before the thickness block. A comment that turns
                // borders on therefore loads its thicknesses in the same call, and one that turns
                // them off, or leaves them off, skips all six keys and keeps the current
                // thicknesses.
                if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleIsBordureActive) != "") {
                    FIsBordureActive = SysUtils.StrToBoolDef(amStrings.get_Values(mrConstante.Units.mrConstante.cCleIsBordureActive), mrConstante.Units.mrConstante.cDefautIsBordureActive, false);
                }

                if (FIsBordureActive) {
                    // For each side the New key is preferred and the Old key is a fallback, as for
                    // the wrap flag; when both are missing the current thickness is kept.
                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureHautNew) != "") {
                        FBordureHaut = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureHautNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureHautOld) != "") {
                            FBordureHaut = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureHautOld));
                        }
                    }

                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureBasNew) != "") {
                        FBordureBas = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureBasNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureBasOld) != "") {
                            FBordureBas = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureBasOld));
                        }
                    }

                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureGaucheNew) != "") {
                        FBordureGauche = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureGaucheNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureGaucheOld) != "") {
                            FBordureGauche = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureGaucheOld));
                        }
                    }

                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureDroiteNew) != "") {
                        FBordureDroite = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureDroiteNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureDroiteOld) != "") {
                            FBordureDroite = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureDroiteOld));
                        }
                    }

                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneVertNew) != "") {
                        FBordureInterneVertical = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneVertNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneVertOld) != "") {
                            FBordureInterneVertical = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneVertOld));
                        }
                    }

                    if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneHorzNew) != "") {
                        FBordureInterneHorizontal = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneHorzNew));
                    } else {
                        if (amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneHorzOld) != "") {
                            FBordureInterneHorizontal = (mrConstante.TEpaisseurBordureType)(byte)TypInfo.GetEnumValue(typeof(mrConstante.TEpaisseurBordureType), amStrings.get_Values(mrConstante.Units.mrConstante.cCleBordureInterneHorzOld));
                        }
                    }
                }

                amStrings.Free();
            }
        }

        /// <summary>
        /// Serialises the format into comma text read back by ChargerViaCommentaire. With
        /// aIsReduireCommentaire false or no reference, the plain value fields are all written;
        /// with reduction and a reference, only those that differ. Example: reference size 8, this
        /// size 10, all else equal, gives just the size key, plus the border colour when the
        /// reference's is not the fixed default.
        /// </summary>
        public string Commentaire(bool aIsReduireCommentaire, TmrFormatCellule aFormatReference) {
            string result;
            TStringList amStrings;
            amStrings = new TStringList();
            if (!aIsReduireCommentaire || aFormatReference == null || FAlignementHorizontal != aFormatReference.AlignementHorizontal) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleHorz, TypInfo.GetEnumName(typeof(mrConstante.TAlignementHorzType), (int)(sbyte)(byte)FAlignementHorizontal));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FAlignementVertical != aFormatReference.AlignementVertical) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleVert, TypInfo.GetEnumName(typeof(mrConstante.TAlignementVertType), (int)(sbyte)(byte)FAlignementVertical));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FOrientation != aFormatReference.Orientation) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleOrientation, TypInfo.GetEnumName(typeof(mrConstante.TOrientationType), (int)(sbyte)(byte)FOrientation));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FDegreOrientation != aFormatReference.DegreOrientation) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleDegre, SysUtils.IntToStr(FDegreOrientation));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FIsRenvoiLigneAuto != aFormatReference.IsRenvoiLigneAuto) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleRenvoiLigneAutoNew, SysUtils.BoolToStr(FIsRenvoiLigneAuto, false));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FPolice.Name != aFormatReference.Police.Name) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceNom, FPolice.Name);
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FPolice.Size != aFormatReference.Police.Size) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceTaille, SysUtils.IntToStr(FPolice.Size));
            }

            // The four style flags follow their own rule, independent of aIsReduireCommentaire.
            // With no reference only set flags are written, as true. With a reference a flag is
            // written, true or false, only when it differs, even when reduction is off.
            if (aFormatReference == null) {
                if (((int)FPolice.Style & 1) != 0) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceBold, SysUtils.BoolToStr(((int)FPolice.Style & 1) != 0, false));
                }
            } else {
                if (((int)FPolice.Style & 1) != 0 != (((int)aFormatReference.Police.Style & 1) != 0)) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceBold, SysUtils.BoolToStr(((int)FPolice.Style & 1) != 0, false));
                }
            }

            if (aFormatReference == null) {
                if (((int)FPolice.Style & 2) != 0) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceItalic, SysUtils.BoolToStr(((int)FPolice.Style & 2) != 0, false));
                }
            } else {
                if (((int)FPolice.Style & 2) != 0 != (((int)aFormatReference.Police.Style & 2) != 0)) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceItalic, SysUtils.BoolToStr(((int)FPolice.Style & 2) != 0, false));
                }
            }

            if (aFormatReference == null) {
                if (((int)FPolice.Style & 4) != 0) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceUnderline, SysUtils.BoolToStr(((int)FPolice.Style & 4) != 0, false));
                }
            } else {
                if (((int)FPolice.Style & 4) != 0 != (((int)aFormatReference.Police.Style & 4) != 0)) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceUnderline, SysUtils.BoolToStr(((int)FPolice.Style & 4) != 0, false));
                }
            }

            if (aFormatReference == null) {
                if (((int)FPolice.Style & 8) != 0) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceStrikeOut, SysUtils.BoolToStr(((int)FPolice.Style & 8) != 0, false));
                }
            } else {
                if (((int)FPolice.Style & 8) != 0 != (((int)aFormatReference.Police.Style & 8) != 0)) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceStrikeOut, SysUtils.BoolToStr(((int)FPolice.Style & 8) != 0, false));
                }
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FPolice.Color != aFormatReference.Police.Color) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cClePoliceCouleur, SysUtils.IntToStr((int)FPolice.Color));
            }

            if (!aIsReduireCommentaire || aFormatReference == null || FCouleurFond != aFormatReference.CouleurFond) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleFond, SysUtils.IntToStr((int)FCouleurFond));
            }

            // The last clause matches the loader's reset. When the reference's border colour is
            // not the fixed default, a colour equal to the reference's must still be written, or
            // loading would reset it to the default. Example: both colours 255 makes the differ
            // test false but the reference test true, so 255 is written.
            if (!aIsReduireCommentaire || aFormatReference == null || FCouleurBordure != aFormatReference.CouleurBordure || (int)aFormatReference.CouleurBordure != unchecked((int)0xff000008)) {
                // A border colour equal to this value is left out because ChargerViaCommentaire
                // restores this same value, not the reference's, when the key is missing. Keep
                // both sides in step.
                if ((int)FCouleurBordure != unchecked((int)0xff000008)) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleCouleurBordure, SysUtils.IntToStr((int)FCouleurBordure));
                }
            }

            // No mask means no key, and the loader then keeps whatever mask the target already
            // has. With reduction and a reference, the reference must hold a mask too, since its
            // MasqueNatif is read.
            if (FmrMasque != null) {
                if (!aIsReduireCommentaire || aFormatReference == null || FmrMasque.MasqueNatif != aFormatReference.FmrMasque.MasqueNatif) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleMasque, FmrMasque.MasqueNatif);
                }
            }

            // The active flag goes out before the thicknesses. As in the loader, the thicknesses
            // are written only while borders are active, and only under the New keys.
            if (!aIsReduireCommentaire || aFormatReference == null || FIsBordureActive != aFormatReference.IsBordureActive) {
                amStrings.set_Values(mrConstante.Units.mrConstante.cCleIsBordureActive, SysUtils.BoolToStr(FIsBordureActive, false));
            }

            if (FIsBordureActive) {
                if (!aIsReduireCommentaire || aFormatReference == null || FBordureHaut != aFormatReference.FBordureHaut) {
                    // Thicknesses are written by enum name, from the ordinal passed through sbyte,
                    // which the loader turns back with GetEnumValue.
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureHautNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureHaut));
                }

                if (!aIsReduireCommentaire || aFormatReference == null || FBordureBas != aFormatReference.FBordureBas) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureBasNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureBas));
                }

                if (!aIsReduireCommentaire || aFormatReference == null || FBordureGauche != aFormatReference.FBordureGauche) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureGaucheNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureGauche));
                }

                if (!aIsReduireCommentaire || aFormatReference == null || FBordureDroite != aFormatReference.FBordureDroite) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureDroiteNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureDroite));
                }

                if (!aIsReduireCommentaire || aFormatReference == null || FBordureInterneVertical != aFormatReference.FBordureInterneVertical) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureInterneVertNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureInterneVertical));
                }

                if (!aIsReduireCommentaire || aFormatReference == null || FBordureInterneHorizontal != aFormatReference.FBordureInterneHorizontal) {
                    amStrings.set_Values(mrConstante.Units.mrConstante.cCleBordureInterneHorzNew, TypInfo.GetEnumName(typeof(mrConstante.TEpaisseurBordureType), (sbyte)(byte)FBordureInterneHorizontal));
                }
            }

            // CommaText joins the pairs so that assigning the result to a TStringList's CommaText,
            // as ChargerViaCommentaire does, splits them back into the same pairs.
            result = amStrings.CommaText;
            amStrings.Free();
            return result;
        }

        /// <summary>
        /// True only when none of the six thicknesses is epbAucune; a single epbAucune gives false.
        /// FIsBordureActive is not consulted.
        /// </summary>
        public bool IsAucuneBordureAucune() {
            bool result;
            // The chain stops at the first epbAucune it meets; the order of the checks does not
            // change the result.
            if (BordureHaut == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else if (BordureBas == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else if (BordureGauche == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else if (BordureDroite == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else if (BordureInterneVertical == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else if (BordureInterneHorizontal == mrConstante.TEpaisseurBordureType.epbAucune) {
                result = false;
            } else {
                result = true;
            }

            return result;
        }

        [BrowsableAttribute(true)]
        public bool IsActif {
            get {
                bool result = FIsActif;
                return result;
            }
            set {
                FIsActif = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TAlignementHorzType AlignementHorizontal {
            get {
                mrConstante.TAlignementHorzType result = FAlignementHorizontal;
                return result;
            }
            set {
                FAlignementHorizontal = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TAlignementVertType AlignementVertical {
            get {
                mrConstante.TAlignementVertType result = FAlignementVertical;
                return result;
            }
            set {
                FAlignementVertical = value;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsRenvoiLigneAuto {
            get {
                bool result = FIsRenvoiLigneAuto;
                return result;
            }
            set {
                FIsRenvoiLigneAuto = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TOrientationType Orientation {
            get {
                mrConstante.TOrientationType result = FOrientation;
                return result;
            }
            set {
                FOrientation = value;
            }
        }

        [BrowsableAttribute(true)]
        public int DegreOrientation {
            get {
                int result = FDegreOrientation;
                return result;
            }
            set {
                FDegreOrientation = value;
            }
        }

        /// <summary>
        /// Replaces the font reference only; Liberer frees whichever font is held when it runs, and
        /// Clone and RecupererInfo read from that font.
        /// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TFont Police {
            get {
                Elrevia.Vcl.TFont result = FPolice;
                return result;
            }
            set {
                FPolice = value;
            }
        }

        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TColor CouleurFond {
            get {
                Elrevia.Vcl.TColor result = FCouleurFond;
                return result;
            }
            set {
                FCouleurFond = value;
            }
        }

        [BrowsableAttribute(true)]
        public Elrevia.Vcl.TColor CouleurBordure {
            get {
                Elrevia.Vcl.TColor result = FCouleurBordure;
                return result;
            }
            set {
                FCouleurBordure = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrMasque.TmrMasque mrMasque {
            get {
                mrMasque.TmrMasque result = FmrMasque;
                return result;
            }
            [param: In]
            set {
                // Goes through SetmrMasque, so assigning releases the previous mask and makes the
                // assigned object owned by this format.
                SetmrMasque(value);
            }
        }

        [BrowsableAttribute(true)]
        public bool IsBordureActive {
            get {
                bool result = FIsBordureActive;
                return result;
            }
            set {
                FIsBordureActive = value;
            }
        }

        /// <summary>
        /// Read-only views computed from FPolice on each read; they change whenever the font's
        /// style, name or size changes.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool IsItalique {
            get {
                bool result = GetIsItalique();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsGras {
            get {
                bool result = GetIsGras();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsBarre {
            get {
                bool result = GetIsBarre();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public bool IsSouligne {
            get {
                bool result = GetIsSouligne();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public string NomPolice {
            get {
                string result = GetNomPolice();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public int TaillePolice {
            get {
                int result = GetTaillePolice();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public string CouleurPoliceHTML {
            get {
                string result = GetCouleurPoliceHTML();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public string CouleurFondHTML {
            get {
                string result = GetCouleurFondHTML();
                return result;
            }
        }

        [BrowsableAttribute(true)]
        public string CouleurBordureHTML {
            get {
                string result = GetCouleurBordureHTML();
                return result;
            }
        }

        /// <summary>
        /// Plain field access with no validation; IsAucuneBordureAucune reads the six thicknesses
        /// through these getters.
        /// </summary>
        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureHaut {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureHaut;
                return result;
            }
            set {
                FBordureHaut = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureBas {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureBas;
                return result;
            }
            set {
                FBordureBas = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureGauche {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureGauche;
                return result;
            }
            set {
                FBordureGauche = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureDroite {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureDroite;
                return result;
            }
            set {
                FBordureDroite = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureInterneVertical {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureInterneVertical;
                return result;
            }
            set {
                FBordureInterneVertical = value;
            }
        }

        [BrowsableAttribute(true)]
        public mrConstante.TEpaisseurBordureType BordureInterneHorizontal {
            get {
                mrConstante.TEpaisseurBordureType result = FBordureInterneHorizontal;
                return result;
            }
            set {
                FBordureInterneHorizontal = value;
            }
        }

        [BrowsableAttribute(true)]
        public TmrRange mrRange {
            // There is no setter, so the range created in the constructor is the one Liberer
            // releases.
            get {
                TmrRange result = FmrRange;
                return result;
            }
        }

        public void Free() {
            // Delegates to TObjectHelper; Liberer calls it last, after the owned objects have been
            // released.
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType() {
            // This and the static class methods below forward to TObjectHelper; the static ones
            // take a ClassHandle as Self in place of an instance.
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(ClassHandle Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(ClassHandle Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(ClassHandle Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(ClassHandle Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(ClassHandle Self, ClassReference AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(ClassHandle Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(ClassHandle Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ClassHandle : ClassReference {
            public static ClassHandle Instance;

            static ClassHandle() {
                Instance = new ClassHandle();
            }

            public ClassHandle() {
                FInstanceTypeHandle = typeof(TmrFormatCellule).TypeHandle;
            }
        }

        static TmrFormatCellule() {
            // Forces the type initializer of mrFormatCellule.Units.mrFormatCellule to run before
            // this class is first used, so that type's static state is set up first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormatCellule.Units.mrFormatCellule).TypeHandle);
        }
    }
}
