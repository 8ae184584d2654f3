/*
 * Implements formula functions that take exactly three argument formulas (Copy, Delete,
 * EncodeDate, Extract, If, Insert, PosEx, RepeatLeft, RepeatRight and StringReplace, the cases
 * switched on FType) and evaluates them for a row. ClassConstruireFormule splits the text between
 * the outer parentheses into three semicolon-separated pieces and builds each piece through the
 * base TmrFormule factory. After building each child, it checks the child's return type against
 * the type FType expects (GetElementNType through BonTypeN, plus BonTypeIf for If). The evaluation
 * methods dispatch on FType and combine the children's values, either for the current row or, in
 * the Precedent variants, from the children's previous values. Release, deletion and
 * field-collection calls are forwarded to all three children.
 */
using System;
using System.Linq;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrFormule
{
    [TUnitNameAttribute("mrFormule")]
    public partial class TmrFormule3Elem : TmrFormule
    {
		/// <summary>
		/// First argument formula, built by ClassConstruireFormule and released by Liberer together
		/// with its siblings.
		/// </summary>
		protected internal TmrFormule FElement1;
		/// <summary>
		/// Second argument formula. For If, its return type also drives Element2Type and
		/// GetTypeRetour.
		/// </summary>
		protected internal TmrFormule FElement2;
		/// <summary>
		/// Third argument formula. For If, it is the branch evaluated when the condition is false.
		/// </summary>
		protected internal TmrFormule FElement3;
        /// <summary>
        /// Expected type of the first argument, which depends only on FType. If needs a Booleen
        /// condition, EncodeDate needs a Numerique value, and every other handled function needs
        /// Texte. Any other FType raises rs_CasNonPrevu. Because it never reads a child, BonType1
        /// can call it before FElement2 and FElement3 exist.
        /// </summary>
        internal global::mrConstante.TChampType GetElement1Type()
        {
            global::mrConstante.TChampType Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf: Result = global::mrConstante.TChampType.ftmrBooleen;
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Expected type of the second argument. Copy, Delete and EncodeDate want Numerique, and
        /// the other non-If functions want Texte. For If it returns FElement2's own return type, so
        /// this getter must not be read before FElement2 is assigned.
        /// </summary>
        internal global::mrConstante.TChampType GetElement2Type()
        {
            global::mrConstante.TChampType Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                // With If, BonType2 compares FElement2's type with itself, so any type BonType2
                // lists passes. The real compatibility check between the two branches is left to
                // BonTypeIf.
                case global::mrFormule.TmrTypeFormule.mrIf: Result = FElement2.TypeRetour;
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Expected type of the third argument. It is Numerique for the counts and positions of
        /// Copy, Delete, Extract, Insert, PosEx and the Repeat functions, Texte for StringReplace's
        /// replacement, and FElement3's own type for If.
        /// </summary>
        internal global::mrConstante.TChampType GetElement3Type()
        {
            global::mrConstante.TChampType Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf: Result = FElement3.TypeRetour;
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Return type of the whole function, derived from FType. For If, it is derived from the
        /// branch types, which is why both children must already exist when this is read.
        /// </summary>
        internal override global::mrConstante.TChampType GetTypeRetour()
        {
            global::mrConstante.TChampType Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::mrConstante.TChampType.ftmrDate;
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf:
                {
                    // When Element2 returns DateTime, the type of Element3 is used instead. For
                    // example, Element2 = DateTime and Element3 = Date gives Date. Element2 = Date
                    // and Element3 = DateTime also gives Date, taken from Element2. Any other type
                    // for Element2 raises rs_CasNonPrevu.
                    var _temp1 = Element2.TypeRetour;
                    if ((_temp1 == global::mrConstante.TChampType.ftmrTexte) || (_temp1 == global::mrConstante.TChampType.ftmrNumerique) || (_temp1 == global::mrConstante.TChampType.ftmrBooleen)
                            || (_temp1 == global::mrConstante.TChampType.ftmrDate) || (_temp1 == global::mrConstante.TChampType.ftmrTime))
                        Result = Element2.TypeRetour;
                    else
                        if (_temp1 == global::mrConstante.TChampType.ftmrDateTime)
                        Result = Element3.TypeRetour;
                    else
                        throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::mrConstante.TChampType.ftmrNumerique;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::mrConstante.TChampType.ftmrTexte;
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Builds and validates a three-argument function from its text, such as "Copy(abc;2;3)".
        /// The steps run in a fixed order: parse the bounds, then build and type-check the first,
        /// second and third elements, then check If branch compatibility. On any failure, the
        /// children already built are released with Liberer before the exception leaves.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TmrFormule3Elem ClassConstruireFormule(TmrFormule3ElemFactory Self, System.ComponentModel.Component aOwner, global::mrFormule.TmrTypeFormule TypeFormule,
            string aTexte, bool aIsAutoriserPreviousRecord)
        {
            // FType is set before any check because Element1Type, Element2Type, Element3Type and
            // GetTypeRetour all switch on it.
            TmrFormule3Elem Result = Self.CreateInstance(aOwner) as TmrFormule3Elem;
            Result.FType = TypeFormule;
            // Redundant parentheses are stripped first, so every position below refers to the
            // stripped text, and the trailing-text check compares against its length.
            aTexte = global::mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            // Position of the opening parenthesis. -1 means not found and raises an error naming
            // the function.
            int PosDebut = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
            if (PosDebut == -1)
                throw new Exception(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new object[] { Result.Nom }));
            // Position of the closing parenthesis, searched with different options from the
            // opening one. -1 means not found.
            int PosFin = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
            if (PosFin == -1)
                throw new Exception(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new object[] { Result.Nom }));
            // Dummy is the inner argument text. For "Copy(abc;2;3)" (length 13, '(' at 5, ')' at
            // 13), it is Copy(text, 6, 7) = "abc;2;3". CountCaractere finds 2 semicolons there, so
            // the check passes. One or three separators would raise rs_PtVirgule2Necessaire.
            string Dummy = Elrevia.Delphi.Units.System.Copy(aTexte, PosDebut + 1, PosFin - PosDebut - 1);
            if (global::mrFormule.Units.mrFormule.CountCaractere(Dummy, new char[] { ';' }) != 2)
                throw new Exception(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_PtVirgule2Necessaire, new object[] { Result.Nom }));
            // The closing parenthesis must be the last character, so positions are 1-based here.
            // In "Copy(abc;2;3)x", PosFin is 13 against a length of 14, and the error reports the
            // extra text "x".
            if (PosFin != (aTexte != null ? aTexte.Length : 0))
                throw new Exception(global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_TexteInutileFonction,
                    new object[] { Elrevia.Delphi.Units.System.Copy(aTexte, PosFin + 1, (aTexte != null ? aTexte.Length : 0) - PosFin), Result.Nom }));
            // PosPtVirg2 is used as the first separator and PosPtVirg1 as the second, in text
            // order. In the example, they are 9 and 11.
            int PosPtVirg2 = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 1, 1, 1);
            int PosPtVirg1 = global::mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 2, 1, 1);
            // The first piece runs from after '(' up to the first separator: Copy(text, 6,
            // 9-5-1=3) = "abc". It is parsed recursively with the same owner and previous-record
            // permission.
            Result.FElement1 = global::mrFormule.TmrFormule.ClassConstruireFormule(global::mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, aOwner,
                Elrevia.Delphi.Units.System.Copy(aTexte, PosDebut + 1, PosPtVirg2 - PosDebut - 1), aIsAutoriserPreviousRecord);
            // The first element's type is checked before building the others, so a wrong first
            // argument fails without parsing the rest. Only FElement1 exists at this point, so it
            // is the only child released.
            if (!Result.BonType1())
            {
                string texterez = global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisType,
                    new object[] { Elrevia.Delphi.Units.System.Copy(aTexte, PosDebut + 1, PosPtVirg2 - PosDebut - 1),
                Result.Nom, global::mrFormule.Units.mrFormule.NomChampType(Result.FElement1.TypeRetour), global::mrFormule.Units.mrFormule.NomChampType(Result.Element1Type)});
                Result.FElement1.Liberer();
                throw new Exception(texterez);
            }
            // If parsing the second piece throws, the already built first element is released. The
            // bare throw then rethrows the original exception unchanged.
            try
            {
                // The second piece lies between the two separators. In the example, Copy(text, 10,
                // 11-9-1=1) = "2".
                Result.FElement2 = global::mrFormule.TmrFormule.ClassConstruireFormule(global::mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, aOwner,
                    Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg2 + 1, PosPtVirg1 - PosPtVirg2 - 1), aIsAutoriserPreviousRecord);
            }
            catch (Exception)
            {
                Result.FElement1.Liberer();
                throw;
            }
            // This must follow the assignment of FElement2, because for If, Element2Type reads
            // FElement2.TypeRetour.
            if (!Result.BonType2())
            {
                string texterez = global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_Element2FonctionMauvaisType,
                    new object[] { Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg2 + 1, PosPtVirg1 - PosPtVirg2 - 1), Result.Nom,
                global::mrFormule.Units.mrFormule.NomChampType(Result.FElement2.TypeRetour), global::mrFormule.Units.mrFormule.NomChampType(Result.Element2Type) });
                Result.FElement1.Liberer();
                Result.FElement2.Liberer();
                throw new Exception(texterez);
            }
            // Same cleanup pattern as above, now releasing both earlier elements if the third
            // piece fails to parse.
            try
            {
                // The third piece runs from after the second separator to before ')'. In the
                // example, Copy(text, 12, 13-11-1=1) = "3".
                Result.FElement3 = global::mrFormule.TmrFormule.ClassConstruireFormule(global::mrFormule.TmrFormule.FormuleMetaclass.sharedInstance, aOwner,
                    Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg1 + 1, PosFin - PosPtVirg1 - 1), aIsAutoriserPreviousRecord);
            }
            catch (Exception)
            {
                Result.FElement1.Liberer();
                Result.FElement2.Liberer();
                throw;
            }
            // All three children exist now, so all three are released if the third type is wrong.
            if (!Result.BonType3())
            {
                string texterez = global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_Element3FonctionMauvaisType,
                    new object[] { Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg1 + 1, PosFin - PosPtVirg1 - 1), Result.Nom,
                global::mrFormule.Units.mrFormule.NomChampType(Result.FElement3.TypeRetour), global::mrFormule.Units.mrFormule.NomChampType(Result.Element3Type) });
                Result.FElement1.Liberer();
                Result.FElement2.Liberer();
                Result.FElement3.Liberer();
                throw new Exception(texterez);
            }
            // For If, the two branches must also be compatible with each other (see BonTypeIf).
            // The error message quotes both branch texts.
            if ((Result.FType == global::mrFormule.TmrTypeFormule.mrIf) && !Result.BonTypeIf())
            {
                string texterez = global::Elrevia.Vcl.Units.SysUtils.Format(global::mrResourceString.Units.mrResourceString.rs_Element23FonctionMauvaisType,
                    new object[] { Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg2 + 1, PosPtVirg1 - PosPtVirg2 - 1),
                Elrevia.Delphi.Units.System.Copy(aTexte, PosPtVirg1 + 1, PosFin - PosPtVirg1 - 1), Result.Nom });
                Result.FElement1.Liberer();
                Result.FElement2.Liberer();
                Result.FElement3.Liberer();
                throw new Exception(texterez);
            }
            return Result;
        }

        /// <summary>
        /// Releases the three children before the base object, because this object owns them.
        /// </summary>
        public override void Liberer()
        {
            FElement1.Liberer();
            FElement2.Liberer();
            FElement3.Liberer();
            base.Liberer();
        }

        /// <summary>
        /// Forwards deletion to each child first, then performs the base deletion.
        /// </summary>
        public override void Supprimer()
        {
            FElement1.Supprimer();
            FElement2.Supprimer();
            FElement3.Supprimer();
            base.Supprimer();
        }

        /// <summary>
        /// True when any child reads previous-record values. The || stops at the first child that
        /// does.
        /// </summary>
        public override bool IsUtilisePreviousRecord()
        {
            bool Result;
            Result = (FElement1.IsUtilisePreviousRecord() || FElement2.IsUtilisePreviousRecord() || FElement3.IsUtilisePreviousRecord()) != false;
            return Result;
        }

        /// <summary>
        /// Decides nullness per function for row aNoLigne. Because || and &amp;&amp; short-circuit,
        /// ResultatTexte is evaluated only after the children have been found non-null. FType
        /// values without a case raise rs_CasNonPrevu.
        /// </summary>
        public override bool IsNull(global::mrChamp.TmrNoLigne aNoLigne)
        {
            bool Result;
            switch (FType)
            {
                // Copy is null if any argument is null or if the extracted text is empty. For
                // example, copying from a start past the end of the string yields "" and therefore
                // counts as null.
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = (FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne)
                        || string.IsNullOrEmpty(ResultatTexte(aNoLigne))) != false;
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete: Result = (FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne)
                        || string.IsNullOrEmpty(ResultatTexte(aNoLigne))) != false;
                    break;
                // EncodeDate has no text check: it is null exactly when one of year, month or day
                // is null.
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = (FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne)) != false;
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract: Result = (FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne)
                        || string.IsNullOrEmpty(ResultatTexte(aNoLigne))) != false;
                    break;
                // If is null when the condition is null, or when the branch the condition selects
                // is null. A null in the unselected branch does not matter.
                case global::mrFormule.TmrTypeFormule.mrIf:
                    Result = (FElement1.IsNull(aNoLigne) || (FElement1.ResultatBooleen(aNoLigne) && FElement2.IsNull(aNoLigne))
                        || (!FElement1.ResultatBooleen(aNoLigne) && FElement3.IsNull(aNoLigne))) != false;
                    break;
                // Insert is null when the position is null, or when both the inserted text and the
                // target text are null. One null text alone still gives a value.
                case global::mrFormule.TmrTypeFormule.mrInsert: Result = (FElement3.IsNull(aNoLigne) || (FElement1.IsNull(aNoLigne) && FElement2.IsNull(aNoLigne))) != false;
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = (FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne)) != false;
                    break;
                // Padding yields a value whenever the source text is non-null. When the source is
                // null, the result is null if the pad, the count or a zero count prevents any
                // padding.
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft:
                    Result = (FElement1.IsNull(aNoLigne) && (FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne) || (FElement3.ResultatNumerique(aNoLigne) == 0))) != false;
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight:
                    Result = (FElement1.IsNull(aNoLigne) && (FElement2.IsNull(aNoLigne) || FElement3.IsNull(aNoLigne) || (FElement3.ResultatNumerique(aNoLigne) == 0))) != false;
                    break;
                // StringReplace ignores nulls in the search and replacement arguments. Only a null
                // source or an empty result makes it null.
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = (FElement1.IsNull(aNoLigne)
                        || string.IsNullOrEmpty(ResultatTexte(aNoLigne))) != false;
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Only If yields a Booleen, by picking the selected branch's Booleen. Every other FType
        /// raises rs_CasNonPrevu.
        /// </summary>
        public override bool ResultatBooleen(global::mrChamp.TmrNoLigne aNoLigne)
        {
            bool Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatBooleen(aNoLigne) ? FElement2.ResultatBooleen(aNoLigne) : FElement3.ResultatBooleen(aNoLigne);
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Date results come from EncodeDate, or from the selected branch of an If. Other types
        /// raise rs_CasNonPrevu.
        /// </summary>
        public override global::Elrevia.Delphi.TDateTime ResultatDateTime(global::mrChamp.TmrNoLigne aNoLigne)
        {
            global::Elrevia.Delphi.TDateTime Result;
            switch (FType)
            {
                // The three numeric arguments are rounded through MyRoundTo and Math.Round, then
                // cast to UInt16 and passed to EncodeDate as year, month and day. For example,
                // 2024, 3, 15 encode 15 March of that year.
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::Elrevia.Vcl.Units.SysUtils.EncodeDate((UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)), (UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)), (UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatBooleen(aNoLigne) ? FElement2.ResultatDateTime(aNoLigne) : FElement3.ResultatDateTime(aNoLigne);
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Numbers come from PosEx, or from the selected branch of an If.
        /// </summary>
        public override double ResultatNumerique(global::mrChamp.TmrNoLigne aNoLigne)
        {
            double Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatBooleen(aNoLigne) ? FElement2.ResultatNumerique(aNoLigne) : FElement3.ResultatNumerique(aNoLigne);
                    break;
                // PosEx looks for Element1's text inside Element2's text, starting at the rounded
                // Element3 offset. It returns the 1-based position of the match, or 0 when there
                // is none. For example, searching "b" in "abcb" from offset 3 gives 4.
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::Elrevia.Vcl.Units.StrUtils.PosEx(FElement1.ResultatTexte(aNoLigne),
                    FElement2.ResultatTexte(aNoLigne), (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Builds the text result for row aNoLigne. Functions without a text case, such as
        /// EncodeDate and PosEx, reach the default and return null rather than raising.
        /// </summary>
        public override String ResultatTexte(global::mrChamp.TmrNoLigne aNoLigne)
        {
            String Result = null;
            switch (FType)
            {
                // Takes a substring using a 1-based start (Element2) and a count (Element3), both
                // rounded. For example, "abcdef" with 2 and 3 gives "bcd".
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = Elrevia.Delphi.Units.System.Copy(FElement1.ResultatTexte(aNoLigne),
                    (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), (global::Elrevia.Vcl.TRoundToRange)0)),
                    (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatNumerique(aNoLigne), (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete:
                {
                    // Starts from Element1's text and removes the rounded count (Element3) of
                    // characters from the rounded 1-based position (Element2). For example,
                    // "abcdef" with 2 and 3 becomes "aef".
                    Result = FElement1.ResultatTexte(aNoLigne);
                    Elrevia.Delphi.Units.System.Delete(ref Result, (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne),
                        (global::Elrevia.Vcl.TRoundToRange)0)), (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatNumerique(aNoLigne),
                        (global::Elrevia.Vcl.TRoundToRange)0)));
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract:
                {
                    // Splits Element1's text into words, using the first character of Element2's
                    // text as separator. It then returns the word whose 1-based number is
                    // Element3. For example, "a;b;c" with ";" and 2 reads index 1, giving "b". A
                    // number beyond the word count gives "".
                    global::Elrevia.Vcl.TStringList Liste = new global::Elrevia.Vcl.TStringList();
                    global::mrCommun.Units.mrCommun.DonnerListeMot(FElement2.ResultatTexte(aNoLigne)[0], FElement1.ResultatTexte(aNoLigne), ref Liste);
                    if (Liste.Count > (int)Math.Round(FElement3.ResultatNumerique(aNoLigne) - 1))
                        Result = Liste.get_Strings((int)Math.Round(FElement3.ResultatNumerique(aNoLigne) - 1));
                    else
                        Result = "";
                    Liste.Free();
                }
                    break;
                // The condition is evaluated once, and only the selected branch's text is
                // computed.
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatBooleen(aNoLigne) ? FElement2.ResultatTexte(aNoLigne) : FElement3.ResultatTexte(aNoLigne);
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert:
                {
                    // Inserts Element1's text into Element2's text at the rounded 1-based position
                    // Element3. For example, "XY" into "abcd" at 3 gives "abXYcd".
                    Result = FElement2.ResultatTexte(aNoLigne);
                    Elrevia.Delphi.Units.System.Insert(FElement1.ResultatTexte(aNoLigne), ref Result, (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatNumerique(aNoLigne),
                        (global::Elrevia.Vcl.TRoundToRange)0)));
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft:
                {
                    // A null source counts as "". The pad text is then prepended until the length
                    // reaches the rounded count. For example, "7" with pad "0" and count 3 becomes
                    // "07", then "007". A pad longer than one character can overshoot: "7" with
                    // "ab" and count 4 becomes "abab7". An empty pad leaves the source untouched.
                    Result = FElement1.IsNull(aNoLigne) ? "" : FElement1.ResultatTexte(aNoLigne);
                    int Cpt = (int)Math.Round(FElement3.ResultatNumerique(aNoLigne));
                    string s = FElement2.ResultatTexte(aNoLigne);
                    while (!string.IsNullOrEmpty(s) && (Result != null ? Result.Length : 0) < Cpt)
                        Result = string.Concat(s, Result);
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight:
                {
                    // Same as RepeatLeft, but the pad is appended on the right. For example, "7"
                    // with "0" and count 3 gives "700".
                    Result = FElement1.IsNull(aNoLigne) ? "" : FElement1.ResultatTexte(aNoLigne);
                    int Cpt = (int)Math.Round(FElement3.ResultatNumerique(aNoLigne));
                    string s = FElement2.ResultatTexte(aNoLigne);
                    while (!string.IsNullOrEmpty(s) && (Result != null ? Result.Length : 0) < Cpt)
                        Result = Result + s;
                }
                    break;
                // Replaces occurrences of Element2's text with Element3's text inside Element1's
                // text, passing the replace flags value shown.
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::Elrevia.Vcl.Units.SysUtils.StringReplace(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne),
                    FElement3.ResultatTexte(aNoLigne), (global::Elrevia.Vcl.TReplaceFlags)1);
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Previous-value counterpart of ResultatBooleen: the condition and the selected branch are
        /// both read through their Precedent results.
        /// </summary>
        public override bool ResultatPrecedentBooleen(global::mrChamp.TmrNoLigne aNoLigne)
        {
            bool Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatPrecedentBooleen(aNoLigne) ? FElement2.ResultatPrecedentBooleen(aNoLigne) :
                            FElement3.ResultatPrecedentBooleen(aNoLigne);
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Previous-value version of ResultatDateTime. EncodeDate takes the children's previous
        /// numbers, and If tests the previous value of the condition.
        /// </summary>
        public override global::Elrevia.Delphi.TDateTime ResultatPrecedentDateTime(global::mrChamp.TmrNoLigne aNoLigne)
        {
            global::Elrevia.Delphi.TDateTime Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrEncodeDate: Result = global::Elrevia.Vcl.Units.SysUtils.EncodeDate((UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatPrecedentNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)), (UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)), (UInt16)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatPrecedentNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatPrecedentBooleen(aNoLigne) ? FElement2.ResultatPrecedentDateTime(aNoLigne) :
                            FElement3.ResultatPrecedentDateTime(aNoLigne);
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Previous-value version of ResultatNumerique. It uses the same PosEx argument roles, with
        /// every child read through its Precedent method.
        /// </summary>
        public override double ResultatPrecedentNumerique(global::mrChamp.TmrNoLigne aNoLigne)
        {
            double Result;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatPrecedentBooleen(aNoLigne) ? FElement2.ResultatPrecedentNumerique(aNoLigne) :
                            FElement3.ResultatPrecedentNumerique(aNoLigne);
                    break;
                case global::mrFormule.TmrTypeFormule.mrPosEx: Result = global::Elrevia.Vcl.Units.StrUtils.PosEx(FElement1.ResultatPrecedentTexte(aNoLigne),
                    FElement2.ResultatPrecedentTexte(aNoLigne), (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatPrecedentNumerique(aNoLigne),
                    (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                default: throw new Exception(global::mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }
            return Result;
        }

        /// <summary>
        /// Previous-value version of ResultatTexte, with each case mirroring the current-row
        /// computation. Types without a case still return null.
        /// </summary>
        public override String ResultatPrecedentTexte(global::mrChamp.TmrNoLigne aNoLigne)
        {
            String Result = null;
            switch (FType)
            {
                case global::mrFormule.TmrTypeFormule.mrCopy: Result = Elrevia.Delphi.Units.System.Copy(FElement1.ResultatPrecedentTexte(aNoLigne),
                    (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), (global::Elrevia.Vcl.TRoundToRange)0)),
                    (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatPrecedentNumerique(aNoLigne), (global::Elrevia.Vcl.TRoundToRange)0)));
                    break;
                case global::mrFormule.TmrTypeFormule.mrDelete:
                {
                    Result = FElement1.ResultatPrecedentTexte(aNoLigne);
                    Elrevia.Delphi.Units.System.Delete(ref Result, (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne),
                        (global::Elrevia.Vcl.TRoundToRange)0)), (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatPrecedentNumerique(aNoLigne),
                        (global::Elrevia.Vcl.TRoundToRange)0)));
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrExtract:
                {
                    global::Elrevia.Vcl.TStringList Liste = new global::Elrevia.Vcl.TStringList();
                    // Same word extraction as the current-row case: the separator is the first
                    // character of Element2's previous text, and the word number comes from
                    // Element3.
                    global::mrCommun.Units.mrCommun.DonnerListeMot(FElement2.ResultatPrecedentTexte(aNoLigne)[0], FElement1.ResultatPrecedentTexte(aNoLigne), ref Liste);
                    if (Liste.Count > (int)Math.Round(FElement3.ResultatPrecedentNumerique(aNoLigne) - 1))
                        Result = Liste.get_Strings((int)Math.Round(FElement3.ResultatPrecedentNumerique(aNoLigne) - 1));
                    else
                        Result = "";
                    Liste.Free();
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrIf: Result = Element1.ResultatPrecedentBooleen(aNoLigne) ? FElement2.ResultatPrecedentTexte(aNoLigne) :
                            FElement3.ResultatPrecedentTexte(aNoLigne);
                    break;
                case global::mrFormule.TmrTypeFormule.mrInsert:
                {
                    Result = FElement2.ResultatPrecedentTexte(aNoLigne);
                    Elrevia.Delphi.Units.System.Insert(FElement1.ResultatPrecedentTexte(aNoLigne), ref Result,
                        (int)Math.Round(global::mrFormule.Units.mrFormule.MyRoundTo(FElement3.ResultatPrecedentNumerique(aNoLigne), (global::Elrevia.Vcl.TRoundToRange)0)));
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatLeft:
                {
                    // Unlike the current-row variant, the source is taken from Element1's previous
                    // text directly, without an IsNull check that substitutes "".
                    Result = FElement1.ResultatPrecedentTexte(aNoLigne);
                    int Cpt = (int)Math.Round(FElement3.ResultatPrecedentNumerique(aNoLigne));
                    string s = FElement2.ResultatPrecedentTexte(aNoLigne);
                    while (!string.IsNullOrEmpty(s) && (Result != null ? Result.Length : 0) < Cpt)
                        Result = string.Concat(s, Result);
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrRepeatRight:
                {
                    // Also uses Element1's previous text directly. The pad is then appended until
                    // the length reaches the previous count.
                    Result = FElement1.ResultatPrecedentTexte(aNoLigne);
                    int Cpt = (int)Math.Round(FElement3.ResultatPrecedentNumerique(aNoLigne));
                    string s = FElement2.ResultatPrecedentTexte(aNoLigne);
                    while (!string.IsNullOrEmpty(s) && (Result != null ? Result.Length : 0) < Cpt)
                        Result = Result + s;
                }
                    break;
                case global::mrFormule.TmrTypeFormule.mrStringReplace: Result = global::Elrevia.Vcl.Units.SysUtils.StringReplace(FElement1.ResultatPrecedentTexte(aNoLigne),
                    FElement2.ResultatPrecedentTexte(aNoLigne), FElement3.ResultatPrecedentTexte(aNoLigne), (global::Elrevia.Vcl.TReplaceFlags)1);
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// True when the first child's return type is acceptable for Element1Type. Called by
        /// ClassConstruireFormule right after FElement1 is built.
        /// </summary>
        public bool BonType1()
        {
            bool Result;
            switch (Element1Type)
            {
                case global::mrConstante.TChampType.ftmrTexte:
                case global::mrConstante.TChampType.ftmrNumerique:
                case global::mrConstante.TChampType.ftmrBooleen:
                // These four types need an exact match. For example, Texte accepts only Texte.
                case global::mrConstante.TChampType.ftmrDateTime: Result = FElement1.TypeRetour == Element1Type;
                    break;
                case global::mrConstante.TChampType.ftmrDate:
                // A Date or Time parameter also accepts a DateTime child. For example, expected
                // Date with a DateTime child is true, while expected Date with a Time child is
                // false. Any other expected type falls to the default and is rejected.
                case global::mrConstante.TChampType.ftmrTime: Result = (FElement1.TypeRetour == Element1Type) || (FElement1.TypeRetour == global::mrConstante.TChampType.ftmrDateTime);
                    break;
                default: Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Same rules as BonType1, applied to FElement2 and Element2Type. For If, this compares the
        /// child's type with itself.
        /// </summary>
        public bool BonType2()
        {
            bool Result;
            switch (Element2Type)
            {
                case global::mrConstante.TChampType.ftmrTexte:
                case global::mrConstante.TChampType.ftmrNumerique:
                case global::mrConstante.TChampType.ftmrBooleen:
                case global::mrConstante.TChampType.ftmrDateTime: Result = FElement2.TypeRetour == Element2Type;
                    break;
                case global::mrConstante.TChampType.ftmrDate:
                case global::mrConstante.TChampType.ftmrTime: Result = (FElement2.TypeRetour == Element2Type) || (FElement2.TypeRetour == global::mrConstante.TChampType.ftmrDateTime);
                    break;
                default: Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Same rules applied to FElement3 and Element3Type. Called only after all three children
        /// exist.
        /// </summary>
        public bool BonType3()
        {
            bool Result;
            switch (Element3Type)
            {
                case global::mrConstante.TChampType.ftmrTexte:
                case global::mrConstante.TChampType.ftmrNumerique:
                case global::mrConstante.TChampType.ftmrBooleen:
                case global::mrConstante.TChampType.ftmrDateTime: Result = FElement3.TypeRetour == Element3Type;
                    break;
                case global::mrConstante.TChampType.ftmrDate:
                case global::mrConstante.TChampType.ftmrTime: Result = (FElement3.TypeRetour == Element3Type) || (FElement3.TypeRetour == global::mrConstante.TChampType.ftmrDateTime);
                    break;
                default: Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// For If, checks that the two branch types can share one result type. Texte, Numerique and
        /// Booleen need identical branch types. For example, Texte with Numerique is false.
        /// </summary>
        public bool BonTypeIf()
        {
            bool Result;
            switch (Element2Type)
            {
                case global::mrConstante.TChampType.ftmrTexte:
                case global::mrConstante.TChampType.ftmrNumerique:
                case global::mrConstante.TChampType.ftmrBooleen: Result = Element2Type == Element3Type;
                    break;
                // A DateTime first branch pairs with a DateTime, Date or Time second branch.
                // GetTypeRetour then reports the second branch's type.
                case global::mrConstante.TChampType.ftmrDateTime:
                {
                    var _temp1 = Element3Type;
                    Result = ((_temp1 == global::mrConstante.TChampType.ftmrDateTime) || (_temp1 == global::mrConstante.TChampType.ftmrDate) || (_temp1 == global::mrConstante.TChampType.ftmrTime)) != false;
                }
                    break;
                case global::mrConstante.TChampType.ftmrDate:
                // A Date or Time first branch accepts the same type or DateTime in the other
                // branch. So Date with Time is rejected, but Date with DateTime is accepted.
                case global::mrConstante.TChampType.ftmrTime: Result = (Element2Type == Element3Type) || (Element3Type == global::mrConstante.TChampType.ftmrDateTime);
                    break;
                default: Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Collects source fields from the three children in order, all into the same list.
        /// </summary>
        public override void RemplirChampSourceUtilise(global::mrChamp.TmrChampList aChampList, bool aIsPourTable)
        {
            FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
            FElement2.RemplirChampSourceUtilise(aChampList, aIsPourTable);
            FElement3.RemplirChampSourceUtilise(aChampList, aIsPourTable);
        }

        /// <summary>
        /// Collects every used field from the three children into aChampList, passing the descend
        /// flag down unchanged.
        /// </summary>
        public override void RemplirToutChampUtilise(global::mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
            FElement2.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
            FElement3.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
        }

        /// <summary>
        /// Direct access to the first child. The setter only replaces the reference.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrFormule.TmrFormule Element1
        {
            get
            {
                global::mrFormule.TmrFormule Result = FElement1;
                return Result;
            }
            set
            {
                FElement1 = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrFormule.TmrFormule Element2
        {
            get
            {
                global::mrFormule.TmrFormule Result = FElement2;
                return Result;
            }
            set
            {
                FElement2 = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrFormule.TmrFormule Element3
        {
            get
            {
                global::mrFormule.TmrFormule Result = FElement3;
                return Result;
            }
            set
            {
                FElement3 = value;
            }
        }

        /// <summary>
        /// Recomputed on every read from FType through GetElement1Type, so it raises rs_CasNonPrevu
        /// for unhandled types.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrConstante.TChampType Element1Type
        {
            get
            {
                global::mrConstante.TChampType Result = GetElement1Type();
                return Result;
            }
        }

        /// <summary>
        /// Recomputed on every read. For If, it dereferences FElement2, so it needs that child to
        /// be set.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrConstante.TChampType Element2Type
        {
            get
            {
                global::mrConstante.TChampType Result = GetElement2Type();
                return Result;
            }
        }

        /// <summary>
        /// Recomputed on every read. For If, it dereferences FElement3.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public global::mrConstante.TChampType Element3Type
        {
            get
            {
                global::mrConstante.TChampType Result = GetElement3Type();
                return Result;
            }
        }

        /// <summary>
        /// Forces the static initializer of the mrFormule unit type to run before this class is
        /// first used.
        /// </summary>
        static TmrFormule3Elem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrFormule.Units.mrFormule).TypeHandle);
        }

        /// <summary>
        /// Owned construction, used by the factory's CreateInstance(aOwner) and therefore by
        /// ClassConstruireFormule.
        /// </summary>
        public TmrFormule3Elem(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Parameterless construction, used by the factory's CreateInstance(). The elements stay
        /// null until assigned.
        /// </summary>
        public TmrFormule3Elem()
        {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TmrFormule3ElemFactory : global::mrFormule.TmrFormule.FormuleMetaclass
        {
            /// <summary>
            /// Single factory instance, created in the static constructor and exposed again through
            /// prototype.
            /// </summary>
            public static new TmrFormule3ElemFactory sharedInstance;
            public static TmrFormule3ElemFactory prototype => sharedInstance;
            /// <summary>
            /// The shared factory is created first, then TmrFormule3Elem's own static initializer
            /// is forced to run.
            /// </summary>
            static TmrFormule3ElemFactory()
            {
                sharedInstance = new TmrFormule3Elem.TmrFormule3ElemFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormule3Elem).TypeHandle);
            }

            /// <summary>
            /// Records the produced type's handle and links to the base formula factory as the
            /// parent class.
            /// </summary>
            public TmrFormule3ElemFactory()
            {
                FInstanceTypeHandle = typeof(TmrFormule3Elem).TypeHandle;
                FClassParent = global::mrFormule.TmrFormule.FormuleMetaclass.sharedInstance;
            }

            /// <summary>
            /// Produces a new TmrFormule3Elem with the given owner. ClassConstruireFormule casts
            /// this result back to TmrFormule3Elem.
            /// </summary>
            public override Object CreateInstance(System.ComponentModel.Component aOwner)
            {
                Object Result = new TmrFormule3Elem(aOwner);
                return Result;
            }

            /// <summary>
            /// Produces a new TmrFormule3Elem with no owner.
            /// </summary>
            public override Object CreateInstance()
            {
                Object Result = new TmrFormule3Elem();
                return Result;
            }
        }
    }
}
