/*
 * Enumerates every formula kind as a byte, from value kinds through built-in functions, each
 * trailing comment giving the call syntax with French parameter names and semicolon separators.
 * Values are explicit and run 0 to 113 without gaps, so a new kind added as 114 leaves every
 * existing number unchanged; the byte base type caps the set at 256 members.
 */
using System;
using Elrevia.Delphi.System;

namespace mrFormule
{
    // Formula types
    public enum TmrTypeFormule : byte
    {
        /// <summary>
        /// The first three kinds carry no argument list in their comments, like mrNumerique,
        /// mrTexte and mrTime further down; they name value types rather than calls.
        /// </summary>
        mrBooleen = 0,             // Booléen
        mrDate = 1,                // Date
        mrDateTime = 2,            // DateTime
        /// <summary>
        /// Function kinds start here and mostly follow the alphabetical order of their call names,
        /// though not strictly: CurrToDateTime comes before CurrToDate.
        /// </summary>
        mrAbs = 3,                 // Abs(Nbr)
        mrAddition = 4,            // Add(Nbr1;Nbr2)
        mrAnd = 5,                 // And(Bool1;Bool2)
        mrBoolToStr = 6,           // BoolToStr(Booleen)
        mrCapitalize = 7,          // Capitalize(Texte)
        /// <summary>
        /// Takes a tested number followed by any count of case-value and result pairs; unlike
        /// Corres, its syntax has no closing default argument.
        /// </summary>
        mrCaseWhen = 8,            // CaseWhen(Nbr;CasVal1;SiVal1 (...) CasValN;SiValN)
        mrCeil = 9,                // Ceil(Nbr)
        mrChar = 10,               // Char(Num)
        /// <summary>
        /// Accepts any number of texts, not just two as Add and Mult do.
        /// </summary>
        mrConcat = 11,             // Concat(Texte1;Texte2 (...) TexteN)
        mrCopy = 12,               // Copy(Texte;PosDebut;Longueur)
        /// <summary>
        /// Each compared value is paired with a caption and the list ends with Defaut, so the
        /// argument count after Valeur is odd: Corres(x;1;A;2;B;Z) has five after x.
        /// </summary>
        mrCorres = 13,             // Corres(Valeur;VF1;Libelle1 (...) VFN;LibelleN;Defaut)
        mrCurrToDateTime = 14,     // CurrToDateTime(Monetaire)
        mrCurrToDate = 15,         // CurrToDate(Monetaire)
        mrCurrToTime = 16,         // CurrToTime(Monetaire)
        mrCurrToStr = 17,          // CurrToStr(Monetaire)
        mrDateOf = 18,             // DateOf(Date/DateTime)
        /// <summary>
        /// DateSAPToDate and DateToDateSAP, value 23, convert in opposite directions between the
        /// two date forms.
        /// </summary>
        mrDateSAPToDate = 19,      // DateSAPToDate(DateSAP)
        mrDateTimeToCurr = 20,     // DateTimeToCurr(DateTime)
        mrDateTimeToFloat = 21,    // DateTimeToFloat(DateTime)
        mrDateTimeToStr = 22,      // DateTimeToStr(DateTime)
        mrDateToDateSAP = 23,      // DateToDateSAP(Date)
        mrDateToStr = 24,          // DateToStr(Date)
        mrDayOf = 25,              // DayOf(Date/DateTime)
        mrDayOfTheWeek = 26,       // DayOfTheWeek(Date/DateTime)
        mrDayOfTheYear = 27,       // DayOfTheYear(Date/DateTime)
        mrDaysInAMonth = 28,       // DaysInAMonth(Annee;Mois)
        mrDaysInAYear = 29,        // DaysInAYear(Annee)
        mrDaysInMonth = 30,        // DaysInMonth(Date/DateTime)
        mrDaysInYear = 31,         // DaysInYear(Date/DateTime)
        mrDaySpan = 32,            // DaySpan(Date1/DateTime1;Date2/DateTime2)
        mrDelete = 33,             // Delete(Texte;PosDebut;Longueur)
        mrETL_TAG = 34,            // mrETL_TAG(Nom varchar(50))
        mrEncodeDate = 35,         // EncodeDate(Annee;Mois;Jour)
        mrExp = 36,                // Exp(Nbr)
        /// <summary>
        /// Extract takes the text first and the character second, the reverse of Pos and PosEx.
        /// </summary>
        mrExtract = 37,            // Extract(Texte;Caractere)
        mrFloatToDateTime = 38,    // FloatToDateTime(Réel)
        mrFloatToDate = 39,        // FloatToDate(Réel)
        mrFloatToTime = 40,        // FloatToTime(Réel)
        mrFloatToStr = 41,         // FloatToStr(Réel)
        mrFloor = 42,              // Floor(Nbr)
        /// <summary>
        /// The field name may be written bare or in double quotes; both forms give this same kind.
        /// </summary>
        mrFormuleChamp = 43,       // mrFormuleChamp(Nom du champ) ou mrFormuleChamp("Nom du champ")
        mrHourOf = 44,             // HourOf(Heure/DateTime)
        mrHourSpan = 45,           // HourSpan(Date1/DateTime1;Date2/DateTime2)
        /// <summary>
        /// If and mrTest, value 98, share the same three-argument syntax: a boolean, then two
        /// values.
        /// </summary>
        mrIf = 46,                 // Si(Bool;Val1;Val2)
        mrIfNullZero = 47,         // IfNullZero(Nbr)
        /// <summary>
        /// Inc accepts only a Date with a day count, while IncDay also accepts a DateTime.
        /// </summary>
        mrInc = 48,                // Inc(Date;Jour)
        mrIncDay = 49,             // IncDay(Date/DateTime;Jours)
        mrIncHour = 50,            // IncHour(DateTime;Heures)
        mrIncMinute = 51,          // IncMinute(DateTime;Minutes)
        mrIncMonth = 52,           // IncMonth(Date/DateTime;Mois)
        mrIncSecond = 53,          // IncSecond(DateTime;Secondes)
        mrIncWeek = 54,            // IncWeek(Date/DateTime;Semaines)
        mrIncYear = 55,            // IncYear(Date/DateTime;Annees)
        mrInsert = 56,             // Insert(Texte1;Texte2;Position)
        mrIsNull = 57,             // IsNull(Valeur)
        mrLeftStr = 58,            // LeftStr(Texte;PosDebut)
        mrLength = 59,             // Length(Texte)
        mrLowerCase = 60,          // LowerCase(Texte)
        mrMax = 61,                // Max(Nbr1;Nbr2)
        mrMin = 62,                // Min(Nbr1;Nbr2)
        mrMinuteOf = 63,           // MinuteOf(Heure/DateTime)
        mrMinuteOfTheDay = 64,     // MinuteOfTheDay(Date/DateTime)
        mrMinuteSpan = 65,         // MinuteSpan(DateTime1;DateTime2)
        mrMod = 66,                // Mod(N1;N2)
        mrMonthOf = 67,            // MonthOf(Date/DateTime)
        mrMonthSpan = 68,          // MonthSpan(Date1/DateTime1;Date2/DateTime2)
        mrMultiplication = 69,     // Mult(Nbr1;Nbr2)
        mrNot = 70,                // Non(Booleen)
        mrNumerique = 71,          // Numérique
        mrOr = 72,                 // Ou(Bool1;Bool2)
        mrPos = 73,                // Pos(Caractere;Texte)
        mrPosEx = 74,              // PosEx(Caractere;Texte;PosDebut)
        mrPower = 75,              // Power(Nbr1;Nbr2)
        mrPreviousRecord = 76,     // PreviousRecord(Champ)
        mrQuote = 77,              // Quote(Texte)
        mrRandom = 78,             // Random(Nbr)
        /// <summary>
        /// Its arguments come as month, day, then year, unlike EncodeDate, value 35, which takes
        /// year, month and day.
        /// </summary>
        mrReEncodeDate = 79,       // ReEncodeDate(Date;ReplaceMonth;ReplaceDay;ReplaceYear)
        mrRepeatLeft = 80,         // RepeatLeft(Texte;Longueur)
        mrRepeatRight = 81,        // RepeatRight(Texte;Longueur)
        mrRightStr = 82,           // RightStr(Texte;Longueur)
        mrRound = 83,              // Round(Nbr)
        mrRoundTo = 84,            // RoundTo(Nbr;PlacesDecimales)
        mrSecondOf = 85,           // SecondOf(Heure/DateTime)
        mrSecondOfTheHour = 86,    // SecondOfTheHour(DateTime)
        mrSecondSpan = 87,         // SecondSpan(DateTime1;DateTime2)
        mrSign = 88,               // Sign(Nbr)
        mrSqr = 89,                // Sqr(Nbr)
        mrSqrt = 90,               // Sqrt(Nbr)
        mrStringReplace = 91,      // StringReplace(Chaine;CdRecherche;CdRemplace)
        /// <summary>
        /// The StrTo kinds at 92 to 97 parse text into each value type, the reverse of the ToStr
        /// kinds such as DateToStr and FloatToStr.
        /// </summary>
        mrStrToBool = 92,          // StrToBool(Texte)
        mrStrToCurr = 93,          // StrToCurr(Texte)
        mrStrToDate = 94,          // StrToDate(Texte)
        mrStrToDateTime = 95,      // StrToDateTime(Texte)
        mrStrToFloat = 96,         // StrToFloat(Texte)
        mrStrToTime = 97,          // StrToTime(Texte)
        mrTest = 98,               // mrTest(Bool;Val1;Val2)
        mrTexte = 99,              // Texte
        /// <summary>
        /// Time is the last of the value kinds placed among the functions: Numerique is at 71,
        /// Texte at 99 and Time at 100.
        /// </summary>
        mrTime = 100,              // Time
        mrTimeOf = 101,            // TimeOf(Heure/DateTime)
        mrTimeToStr = 102,         // TimeToStr(Time)
        mrTrim = 103,              // Trim(Texte)
        mrTrimLeft = 104,          // TrimLeft(Texte)
        mrTrimRight = 105,         // TrimRight(Texte)
        mrTrunc = 106,             // Trunc(Nbr)
        mrTruncTo = 107,           // TruncTo(Nbr;Decimales)
        mrUpperCase = 108,         // UpperCase(Texte)
        mrWeekOf = 109,            // WeekOfTheYear(Date/DateTime)
        mrWeekOfTheMonth = 110,    // WeekOfTheMonth(Date/DateTime)
        mrWeekSpan = 111,          // WeekSpan(Date1/DateTime1;Date2/DateTime2)
        mrYearOf = 112,            // YearOf(Date/DateTime)
        mrYearSpan = 113,          // YearSpan(Date1/DateTime1;Date2/DateTime2)
    }
}
