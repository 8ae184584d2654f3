/*
 * Implements formula nodes that take exactly two operand sub-formulas: date increments, date and
 * time spans, modulo, power, rounding, truncation, substring position and left/right text
 * extraction. ClassConstruireFormule parses text of the form Name(a;b) and builds each operand
 * with the base TmrFormule parser. It then rejects any operand whose return type does not fit the
 * tables in GetElement1Type and GetElement2Type, using BonType1 and BonType2. FType is set once at
 * construction and selects the branch in every type table and evaluation method, so a new function
 * kind must be added to each switch that should handle it. The Resultat methods evaluate both
 * operands for a row and combine them, and the ResultatPrecedent methods do the same with the
 * operands' previous-record values. Release, deletion, previous-record detection and field
 * collection all recurse into both operands.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Math = System.Math;

namespace mrFormule
{
    /// <summary>
    /// Formula node whose function kind, held in the inherited FType, takes two operands; the node
    /// owns both operand sub-formulas and frees or deletes them with itself.
    /// </summary>
    [TUnitNameAttribute("mrFormule")]
    public class TmrFormule2Elem : mrFormule.TmrFormule
    {
		/// <summary>
		/// First operand, built from the text between the opening parenthesis and the semicolon;
		/// its TypeRetour must satisfy BonType1.
		/// </summary>
		protected internal TmrFormule FElement1;
		/// <summary>
		/// Second operand, built from the text between the semicolon and the closing parenthesis;
		/// its TypeRetour must satisfy BonType2.
		/// </summary>
		protected internal TmrFormule FElement2;
        /// <summary>
        /// Gives the type the first operand must return for the current FType: a date for the date
        /// increment and span functions, a time for the hour/minute/second ones, text for LeftStr,
        /// RightStr and Pos, and a number otherwise.
        /// </summary>
        internal mrConstante.TChampType GetElement1Type()
        {
            mrConstante.TChampType __Result;
            switch (FType)
            {
                case mrFormule.TmrTypeFormule.mrDaysInAMonth: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrDaySpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrHourSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrIncDay: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrIncHour: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMinute: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMonth: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrIncSecond: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrIncWeek: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrIncYear: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrLeftStr: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrMinuteSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrMod: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrMonthSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrPos: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrPower: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrRightStr: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrRoundTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrSecondSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrTruncTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrWeekSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrYearSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                // Any function kind not listed here has no two-operand meaning, so an unexpected
                // FType fails loudly instead of returning a default type.
                default:
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }

            return __Result;
        }

        /// <summary>
        /// Gives the type the second operand must return. For the Inc functions and
        /// LeftStr/RightStr this is the numeric count. For the span functions it matches the first
        /// operand's type, and for Pos it is the text searched in.
        /// </summary>
        internal mrConstante.TChampType GetElement2Type()
        {
            mrConstante.TChampType __Result;
            switch (FType)
            {
                case mrFormule.TmrTypeFormule.mrDaysInAMonth: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrDaySpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrHourSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                // The increment amount is numeric even though the first operand is a date;
                // ResultatDateTime rounds it to a whole number before use.
                case mrFormule.TmrTypeFormule.mrIncDay: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncHour: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMinute: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMonth: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncSecond: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncWeek: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrIncYear: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrLeftStr: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrMinuteSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrMod: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrMonthSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrPos: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrPower: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrRightStr: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrRoundTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrSecondSpan: 
                    __Result = mrConstante.TChampType.ftmrTime;
                    break;

                case mrFormule.TmrTypeFormule.mrTruncTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrWeekSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                case mrFormule.TmrTypeFormule.mrYearSpan: 
                    __Result = mrConstante.TChampType.ftmrDate;
                    break;

                default:
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }

            return __Result;
        }

        /// <summary>
        /// Gives the type this node itself returns, which callers use when checking it as an
        /// operand of an enclosing formula.
        /// </summary>
        internal override mrConstante.TChampType GetTypeRetour()
        {
            mrConstante.TChampType __Result;
            switch (FType)
            {
                case mrFormule.TmrTypeFormule.mrDaysInAMonth: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrDaySpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrHourSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                // The Inc functions return whatever their first operand returns, so IncDay on a
                // date-time operand yields a date-time rather than a plain date.
                case mrFormule.TmrTypeFormule.mrIncDay: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncHour: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMinute: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncMonth: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncSecond: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncWeek: 
                    __Result = FElement1.TypeRetour;
                    break;

                case mrFormule.TmrTypeFormule.mrIncYear: 
                    __Result = FElement1.TypeRetour;
                    break;

                // LeftStr and RightStr are the only kinds returning text; every span, Mod, Power,
                // RoundTo, TruncTo and Pos result is numeric.
                case mrFormule.TmrTypeFormule.mrLeftStr: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrMinuteSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrMod: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrMonthSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrPos: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrPower: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrRightStr: 
                    __Result = mrConstante.TChampType.ftmrTexte;
                    break;

                case mrFormule.TmrTypeFormule.mrRoundTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrSecondSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrTruncTo: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrWeekSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                case mrFormule.TmrTypeFormule.mrYearSpan: 
                    __Result = mrConstante.TChampType.ftmrNumerique;
                    break;

                default:
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
            }

            return __Result;
        }

        /// <summary>
        /// Builds a node from formula text such as IncDay(Date;3). Self is the factory that creates
        /// the instance, aOwner is passed to every sub-formula, and aIsAutoriserPreviousRecord is
        /// forwarded to the operand parser. Any failure raises an Exception carrying a formatted
        /// message naming the function.
        /// </summary>
        public static TmrFormule2Elem ClassConstruireFormule(TmrFormule2Elem.Formule2ElemFactory Self, System.ComponentModel.Component aOwner, mrFormule.TmrTypeFormule TypeFormule, string aTexte, bool aIsAutoriserPreviousRecord)
        {
            TmrFormule2Elem Result;
            int p1;
            int p2;
            int p3;
            string lMess;

            // The factory creates the instance before any validation, so Nom is already available
            // for the error messages below.
            Result = Self.CreateInstance(aOwner) as TmrFormule2Elem;
            Result.FType = TypeFormule;
            // Outer redundant parentheses are removed first, so the end-of-text check against the
            // closing parenthesis is not thrown off by a wrapping pair.
            aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
            // Positions are 1-based, as the Copy calls and the p2 == Length check imply; -1 means
            // the character was not found. For IncDay(Date;3), p1 is 7.
            p1 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, '(', 1, 0, 1);
            if (p1 == -1)
            {
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseOuvIntrouvableFonction, new Object[] { Result.Nom }));
            }
            // For IncDay(Date;3) the closing parenthesis is found at 14, the last character.
            p2 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ')', 1, 1, 1);
            if (p2 == -1)
            {
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvableFonction, new Object[] { Result.Nom }));
            }
            // The text strictly between the parentheses must contain exactly one semicolon: zero
            // means one operand is missing, two or more means too many.
            if (mrFormule.Units.mrFormule.CountCaractere(Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, p2 - p1 - 1), new char[] { ';' }) != 1)
            {
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_PtVirgule1Necessaire, new Object[] { Result.Nom }));
            }
            // Anything after the closing parenthesis is an error, and the message quotes the extra
            // text. With IncDay(Date;3)x, p2 is 14 while the length is 15, so "x" is reported.
            if (p2 != aTexte.Length)
            {
                throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_TexteInutileFonction, new Object[] { Elrevia.Delphi.Units.System.Copy(aTexte, p2 + 1, aTexte.Length - p2), Result.Nom }));
            }
            // For IncDay(Date;3) the semicolon is at 12, so the first operand text is Copy from 8
            // for 4 characters ("Date") and the second is Copy from 13 for 1 character ("3").
            p3 = mrCommun.Units.mrCommun.PositionCaractere(aTexte, ';', 1, 1, 1);
            // The first operand is parsed through the base parser's shared metaclass, so it may be
            // any formula kind, including another two-operand function.
            Result.FElement1 = mrFormule.TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, p3 - p1 - 1), aIsAutoriserPreviousRecord);
            // The type check needs FType and FElement1 both set, which is why it follows the
            // assignments above.
            if (!(Result.BonType1()))
            {
                lMess = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element1FonctionMauvaisType, new Object[] { Elrevia.Delphi.Units.System.Copy(aTexte, p1 + 1, p3 - p1 - 1), Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElement1.TypeRetour), mrFormule.Units.mrFormule.NomChampType(Result.Element1Type) });
                // The rejected operand is freed before throwing; the message is formatted first
                // because it reads FElement1.TypeRetour.
                Result.FElement1.Liberer();
                throw new Exception(lMess);
            }
            // If building the second operand throws, the already built first operand is freed
            // before the exception is rethrown unchanged.
            try
            {
                Result.FElement2 = mrFormule.TmrFormule.ClassConstruireFormule(TmrFormule.FormuleMetaclass.sharedInstance, aOwner, Elrevia.Delphi.Units.System.Copy(aTexte, p3 + 1, p2 - p3 - 1), aIsAutoriserPreviousRecord);
            }
            catch (Exception)
            {
                Result.FElement1.Liberer();
                throw;
            }
            // Checked only after both operands exist; on failure both are freed after the message
            // has read FElement2.TypeRetour.
            if (!(Result.BonType2()))
            {
                lMess = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_Element2FonctionMauvaisType, new Object[] { Elrevia.Delphi.Units.System.Copy(aTexte, p3 + 1, p2 - p3 - 1), Result.Nom, mrFormule.Units.mrFormule.NomChampType(Result.FElement2.TypeRetour), mrFormule.Units.mrFormule.NomChampType(Result.Element2Type) });
                Result.FElement1.Liberer();
                Result.FElement2.Liberer();
                throw new Exception(lMess);
            }
            return Result;
        }

        /// <summary>
        /// Frees both operands before the node's own release in the base class.
        /// </summary>
        public override void Liberer()
        {
            FElement1.Liberer();
            FElement2.Liberer();
            base.Liberer();
        }

        /// <summary>
        /// Deletes both operands first, then the node itself through the base class.
        /// </summary>
        public override void Supprimer()
        {
            FElement1.Supprimer();
            FElement2.Supprimer();
            base.Supprimer();
        }

        /// <summary>
        /// True when either operand reads previous-record values; the second operand is not asked
        /// when the first already answers true.
        /// </summary>
        public override bool IsUtilisePreviousRecord()
        {
            bool __Result;
            __Result = FElement1.IsUtilisePreviousRecord() || FElement2.IsUtilisePreviousRecord();
            return __Result;
        }

        /// <summary>
        /// The result is null for a row when either operand is null for that row.
        /// </summary>
        public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
        {
            bool __Result;
            mrFormule.TmrTypeFormule mrFormuleTmrTypeFormule;
            mrFormuleTmrTypeFormule = FType;
            if ((mrFormuleTmrTypeFormule == mrFormule.TmrTypeFormule.mrLeftStr) || (mrFormuleTmrTypeFormule == mrFormule.TmrTypeFormule.mrRightStr))
            {
                // LeftStr and RightStr are also null when the extracted text is empty. For
                // example, LeftStr with a count of 0 yields "" and so counts as null. This
                // evaluates ResultatTexte for the current row even when both operands are
                // non-null.
                __Result = !((!(FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne))) && !string.IsNullOrEmpty(ResultatTexte(aNoLigne)));
                return __Result;
            }
            __Result = !((!(FElement1.IsNull(aNoLigne) || FElement2.IsNull(aNoLigne))));
            return __Result;
        }

        /// <summary>
        /// Evaluates the Inc functions for the row: the first operand gives the date, and the
        /// second operand is rounded to a whole number by MyRoundTo with 0 digits and then cast.
        /// </summary>
        public override TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
        {
            TDateTime __Result;
            // In a checked block, a rounded amount outside the target integer range throws
            // OverflowException during the cast rather than wrapping.
            checked
            {
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrIncDay: 
                        __Result = DateUtils.IncDay(FElement1.ResultatDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncHour: 
                        __Result = DateUtils.IncHour(FElement1.ResultatDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncMinute: 
                        __Result = DateUtils.IncMinute(FElement1.ResultatDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncMonth: 
                        // IncMonth comes from SysUtils, while the other increments come from
                        // DateUtils.
                        __Result = SysUtils.IncMonth(FElement1.ResultatDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncSecond: 
                        __Result = DateUtils.IncSecond(FElement1.ResultatDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncWeek: 
                        __Result = DateUtils.IncWeek(FElement1.ResultatDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncYear: 
                        __Result = DateUtils.IncYear(FElement1.ResultatDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    // The span and numeric kinds return a number, so asking this node for a
                    // date-time with those kinds throws.
                    default:
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
                }

                return __Result;
            }
        }

        /// <summary>
        /// Evaluates the numeric kinds for the row by dispatching on FType; each case reads both
        /// operands with the accessor matching the type table above.
        /// </summary>
        public override double ResultatNumerique(mrChamp.TmrNoLigne aNoLigne)
        {
            double __Result = default(double);
            checked
            {
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrDaysInAMonth: 
                        // Delphi's DaysInAMonth takes the year and then the month, so the first
                        // operand is the year. Both are rounded and cast to ushort, and in a
                        // checked context a negative value throws OverflowException.
                        __Result = DateUtils.DaysInAMonth((ushort)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatNumerique(aNoLigne), 0)), (ushort)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrDaySpan: 
                        // Each span function receives the first operand's date-time and then the
                        // second's; date, time and date-time operands all pass through
                        // ResultatDateTime.
                        __Result = DateUtils.DaySpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrHourSpan: 
                        __Result = DateUtils.HourSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrMinuteSpan: 
                        __Result = DateUtils.MinuteSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrMod: 
                        // Both values are rounded with Math.Round, whose default midpoint rule
                        // goes to even, so 6.5 becomes 6 and 7.5 becomes 8. The long remainder
                        // takes the sign of the dividend (-7 mod 3 is -1), and a divisor that
                        // rounds to 0 throws DivideByZeroException.
                        __Result = (((long)Math.Round(FElement1.ResultatNumerique(aNoLigne)) % (long)Math.Round(FElement2.ResultatNumerique(aNoLigne))));
                        break;

                    case mrFormule.TmrTypeFormule.mrMonthSpan: 
                        __Result = DateUtils.MonthSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrPos: 
                        // Following Delphi's Pos(SubStr, S), the first operand is searched for
                        // inside the second; the result is a 1-based index or 0 when absent.
                        __Result = Elrevia.Delphi.Units.System.Pos(FElement1.ResultatTexte(aNoLigne), FElement2.ResultatTexte(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrPower: 
                        // Raises the first operand to the power of the second, with both kept as
                        // doubles.
                        __Result = Elrevia.Vcl.Units.Math.Power(FElement1.ResultatNumerique(aNoLigne), FElement2.ResultatNumerique(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrRoundTo: 
                        // The digit count is rounded and negated before being passed, so
                        // RoundTo(x;2) calls MyRoundTo(x, -2), which in the TRoundToRange
                        // convention denotes two decimal places. The checked cast to sbyte throws
                        // OverflowException outside -128..127.
                        __Result = mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatNumerique(aNoLigne), (TRoundToRange)(sbyte)((-(long)Math.Round(FElement2.ResultatNumerique(aNoLigne)))));
                        break;

                    case mrFormule.TmrTypeFormule.mrSecondSpan: 
                        __Result = DateUtils.SecondSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrTruncTo: 
                        // Keeps the integer part and truncates the fraction to n decimals. For
                        // 2.567 with n = 2, 0.567 * 1.0001 * 100 = 56.71 and the long cast gives
                        // 56, so the result is 2.56. The 1.0001 factor lifts values such as 0.29 *
                        // 100 = 28.999999999999996 to 29.0029, so they truncate to 29 and not 28.
                        __Result = Elrevia.Delphi.Units.System.Int(FElement1.ResultatNumerique(aNoLigne)) + ((long)(Elrevia.Delphi.Units.System.Frac(FElement1.ResultatNumerique(aNoLigne)) * 1.0001 * Elrevia.Vcl.Units.Math.Power(10, FElement2.ResultatNumerique(aNoLigne)))) / Elrevia.Vcl.Units.Math.Power(10, FElement2.ResultatNumerique(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrWeekSpan: 
                        __Result = DateUtils.WeekSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrYearSpan: 
                        __Result = DateUtils.YearSpan(FElement1.ResultatDateTime(aNoLigne), FElement2.ResultatDateTime(aNoLigne));
                        break;

                    default:
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
                }

                return __Result;
            }
        }

        /// <summary>
        /// Evaluates LeftStr and RightStr for the row. The count comes from the second operand,
        /// rounded by MyRoundTo with 0 digits and cast to int under checked arithmetic.
        /// </summary>
        public override string ResultatTexte(mrChamp.TmrNoLigne aNoLigne)
        {
            string __Result = default(string);
            checked
            {
                // Unlike the other evaluation methods, this switch has no default branch, so any
                // other FType returns null instead of throwing.
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrLeftStr: 
                        __Result = StrUtils.LeftStr(FElement1.ResultatTexte(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrRightStr: 
                        __Result = StrUtils.RightStr(FElement1.ResultatTexte(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatNumerique(aNoLigne), 0)));
                        break;
                }

                return __Result;
            }
        }

        /// <summary>
        /// Same as ResultatDateTime, but both operands are read through their ResultatPrecedent
        /// accessors, so the increment applies to previous-record values.
        /// </summary>
        public override TDateTime ResultatPrecedentDateTime(mrChamp.TmrNoLigne aNoLigne)
        {
            TDateTime __Result;
            checked
            {
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrIncDay: 
                        __Result = DateUtils.IncDay(FElement1.ResultatPrecedentDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncHour: 
                        __Result = DateUtils.IncHour(FElement1.ResultatPrecedentDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncMinute: 
                        __Result = DateUtils.IncMinute(FElement1.ResultatPrecedentDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncMonth: 
                        __Result = SysUtils.IncMonth(FElement1.ResultatPrecedentDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncSecond: 
                        __Result = DateUtils.IncSecond(FElement1.ResultatPrecedentDateTime(aNoLigne), (long)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncWeek: 
                        __Result = DateUtils.IncWeek(FElement1.ResultatPrecedentDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrIncYear: 
                        __Result = DateUtils.IncYear(FElement1.ResultatPrecedentDateTime(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    default:
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
                }

                return __Result;
            }
        }

        /// <summary>
        /// Mirror of ResultatNumerique that feeds every case from the operands' previous-record
        /// values; the rounding, overflow and division rules are the same.
        /// </summary>
        public override double ResultatPrecedentNumerique(mrChamp.TmrNoLigne aNoLigne)
        {
            double __Result = default(double);
            checked
            {
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrDaysInAMonth: 
                        __Result = DateUtils.DaysInAMonth((ushort)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatPrecedentNumerique(aNoLigne), 0)), (ushort)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrDaySpan: 
                        __Result = DateUtils.DaySpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrHourSpan: 
                        __Result = DateUtils.HourSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrMinuteSpan: 
                        __Result = DateUtils.MinuteSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrMod: 
                        // As in the current-row case, a divisor that rounds to 0 throws
                        // DivideByZeroException.
                        __Result = (((long)Math.Round(FElement1.ResultatPrecedentNumerique(aNoLigne)) % (long)Math.Round(FElement2.ResultatPrecedentNumerique(aNoLigne))));
                        break;

                    case mrFormule.TmrTypeFormule.mrMonthSpan: 
                        __Result = DateUtils.MonthSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrPos: 
                        __Result = Elrevia.Delphi.Units.System.Pos(FElement1.ResultatPrecedentTexte(aNoLigne), FElement2.ResultatPrecedentTexte(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrPower: 
                        __Result = Elrevia.Vcl.Units.Math.Power(FElement1.ResultatPrecedentNumerique(aNoLigne), FElement2.ResultatPrecedentNumerique(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrRoundTo: 
                        __Result = mrFormule.Units.mrFormule.MyRoundTo(FElement1.ResultatPrecedentNumerique(aNoLigne), (TRoundToRange)(sbyte)((-(long)Math.Round(FElement2.ResultatPrecedentNumerique(aNoLigne)))));
                        break;

                    case mrFormule.TmrTypeFormule.mrSecondSpan: 
                        __Result = DateUtils.SecondSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrTruncTo: 
                        // Same truncation as the current-row version, applied to previous-record
                        // values; the first operand's previous value is read once for Int and
                        // again for Frac.
                        __Result = Elrevia.Delphi.Units.System.Int(FElement1.ResultatPrecedentNumerique(aNoLigne)) + ((long)(Elrevia.Delphi.Units.System.Frac(FElement1.ResultatPrecedentNumerique(aNoLigne)) * 1.0001 * Elrevia.Vcl.Units.Math.Power(10, FElement2.ResultatPrecedentNumerique(aNoLigne)))) / Elrevia.Vcl.Units.Math.Power(10, FElement2.ResultatPrecedentNumerique(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrWeekSpan: 
                        __Result = DateUtils.WeekSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    case mrFormule.TmrTypeFormule.mrYearSpan: 
                        __Result = DateUtils.YearSpan(FElement1.ResultatPrecedentDateTime(aNoLigne), FElement2.ResultatPrecedentDateTime(aNoLigne));
                        break;

                    default:
                        throw new Exception(mrResourceString.Units.mrResourceString.rs_CasNonPrevu);
                }

                return __Result;
            }
        }

        /// <summary>
        /// Mirror of ResultatTexte on previous-record values; it likewise returns null for any
        /// FType other than LeftStr and RightStr.
        /// </summary>
        public override string ResultatPrecedentTexte(mrChamp.TmrNoLigne aNoLigne)
        {
            string __Result = default(string);
            checked
            {
                switch (FType)
                {
                    case mrFormule.TmrTypeFormule.mrLeftStr: 
                        __Result = StrUtils.LeftStr(FElement1.ResultatPrecedentTexte(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;

                    case mrFormule.TmrTypeFormule.mrRightStr: 
                        __Result = StrUtils.RightStr(FElement1.ResultatPrecedentTexte(aNoLigne), (int)Math.Round(mrFormule.Units.mrFormule.MyRoundTo(FElement2.ResultatPrecedentNumerique(aNoLigne), 0)));
                        break;
                }

                return __Result;
            }
        }

        /// <summary>
        /// Checks the first operand's return type against Element1Type.
        /// </summary>
        public bool BonType1()
        {
            bool __Result;
            mrConstante.TChampType mrConstanteTChampType;
            mrConstanteTChampType = Element1Type;
            // For types lying between ftmrNumerique and ftmrBooleen in the enum declaration order,
            // an exact match is required; reordering that enum changes this test.
            if (mrConstante.TChampType.ftmrNumerique <= mrConstanteTChampType && mrConstanteTChampType <= mrConstante.TChampType.ftmrBooleen)
            {
                __Result = FElement1.TypeRetour == Element1Type;
                return __Result;
            }
            // A date or time slot also accepts a date-time operand, so IncDay and the span
            // functions work on full date-time values.
            if (mrConstanteTChampType == mrConstante.TChampType.ftmrDate || mrConstanteTChampType == mrConstante.TChampType.ftmrTime)
            {
                __Result = FElement1.TypeRetour == Element1Type || FElement1.TypeRetour == mrConstante.TChampType.ftmrDateTime;
                return __Result;
            }
            // Any expected type outside the two groups above makes the operand invalid.
            __Result = false;
            return __Result;
        }

        /// <summary>
        /// Same rules as BonType1, applied to the second operand against Element2Type.
        /// </summary>
        public bool BonType2()
        {
            bool __Result;
            mrConstante.TChampType mrConstanteTChampType;
            mrConstanteTChampType = Element2Type;
            if (mrConstante.TChampType.ftmrNumerique <= mrConstanteTChampType && mrConstanteTChampType <= mrConstante.TChampType.ftmrBooleen)
            {
                __Result = FElement2.TypeRetour == Element2Type;
                return __Result;
            }
            if (mrConstanteTChampType == mrConstante.TChampType.ftmrDate || mrConstanteTChampType == mrConstante.TChampType.ftmrTime)
            {
                __Result = FElement2.TypeRetour == Element2Type || FElement2.TypeRetour == mrConstante.TChampType.ftmrDateTime;
                return __Result;
            }
            __Result = false;
            return __Result;
        }

        /// <summary>
        /// Collects the source fields used by both operands into aChampList, first operand first.
        /// </summary>
        public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
        {
            FElement1.RemplirChampSourceUtilise(aChampList, aIsPourTable);
            FElement2.RemplirChampSourceUtilise(aChampList, aIsPourTable);
        }

        /// <summary>
        /// Collects every field used by both operands; IsDescendDansChampBDD is passed unchanged to
        /// each operand.
        /// </summary>
        public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
        {
            FElement1.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
            FElement2.RemplirToutChampUtilise(aChampList, IsDescendDansChampBDD);
        }

        /// <summary>
        /// Exposes the first operand. Assigning it replaces the reference only: no type check is
        /// repeated and the previous operand is not freed.
        /// </summary>
        [Browsable(true)]
        public TmrFormule Element1
        {
            get
            {
                TmrFormule __Result;
                __Result = FElement1;
                return __Result;
            }
            // Unlike ClassConstruireFormule, this setter does not check the new operand with
            // BonType1.
            set
            {
                FElement1 = value;
            }
        }

        [Browsable(true)]
        public TmrFormule Element2
        {
            get
            {
                TmrFormule __Result;
                __Result = FElement2;
                return __Result;
            }
            set
            {
                FElement2 = value;
            }
        }

        /// <summary>
        /// Read-only view of the expected first-operand type; it throws for an FType outside the
        /// table in GetElement1Type.
        /// </summary>
        [Browsable(true)]
        public mrConstante.TChampType Element1Type
        {
            get
            {
                mrConstante.TChampType __Result;
                __Result = GetElement1Type();
                return __Result;
            }
        }

        [Browsable(true)]
        public mrConstante.TChampType Element2Type
        {
            get
            {
                mrConstante.TChampType __Result;
                __Result = GetElement2Type();
                return __Result;
            }
        }

        /// <summary>
        /// Forces the class constructor of mrFormule.Units.mrFormule to run before this type is
        /// used.
        /// </summary>
        static TmrFormule2Elem() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormule.Units.mrFormule).TypeHandle); }

        /// <summary>
        /// Instance constructor used by the factory when an owner component is given.
        /// </summary>
        public TmrFormule2Elem(System.ComponentModel.Component AOwner) : base(AOwner)
        {}

        /// <summary>
        /// Parameterless constructor used by the factory's owner-less CreateInstance.
        /// </summary>
        public TmrFormule2Elem() { }
        /// <summary>
        /// Metaclass that lets generic code create TmrFormule2Elem instances through virtual
        /// CreateInstance calls; ClassConstruireFormule receives it as Self.
        /// </summary>
        public class Formule2ElemFactory : TmrFormule.FormuleMetaclass
        {
            /// <summary>
            /// Same object as sharedInstance, reached under a second name.
            /// </summary>
            public static Formule2ElemFactory prototype => sharedInstance;
            public static new Formule2ElemFactory sharedInstance;
            /// <summary>
            /// Records the concrete type handle and links to the base formula metaclass as this
            /// metaclass's parent.
            /// </summary>
            public Formule2ElemFactory() { FInstanceTypeHandle = typeof(TmrFormule2Elem).TypeHandle; FClassParent = TmrFormule.FormuleMetaclass.sharedInstance; }
            /// <summary>
            /// Creates the single shared factory and then runs the node class's static constructor,
            /// so the node's dependencies are initialized before the first CreateInstance.
            /// </summary>
            static Formule2ElemFactory() { sharedInstance = new TmrFormule2Elem.Formule2ElemFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFormule2Elem).TypeHandle); }
            /// <summary>
            /// Returns a new TmrFormule2Elem owned by AOwner; callers cast the result, as
            /// ClassConstruireFormule does with as.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner) { object result = new TmrFormule2Elem(AOwner); return result; }
            public override object CreateInstance() { object result = new TmrFormule2Elem(); return result; }
        }

    }
}
