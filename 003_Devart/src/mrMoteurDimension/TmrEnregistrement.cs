/*
 * Holds one report record as an array of TmrValeur cells, each with a displayed text (Valeur, read
 * and written through the indexer), a second text ValeurBis, a duplicate flag and a link to
 * another record. A record is built with a size, from comma text, or by Clone, and keeps its list
 * and its report, which is the report's mrReportFinal when one is set. Cells are rewritten in
 * place: CalculerChampInterne stores formula results, and CalculerSymbole replaces a symbol
 * field's cell with a glyph chosen by two alert thresholds. GetIsReference compares dimension
 * values against cAll, and Liberer frees every cell before freeing the record.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrConstante;
using mrConstante.Units;
using mrFormatCellule.Units;
using mrMoteurDimension.Units;
using mrOwnerFiltre;
using mrReport;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrMoteurDimension
{
    [TUnitName("mrMoteurDimension")]
    public partial class TmrEnregistrement
    {
		/// <summary>
		/// The report whose dimension list and symbol fields this record is read against; the
		/// constructor stores the report's mrReportFinal here instead of the given report when
		/// mrReportFinal is set, and Clone passes it on unchanged.
		/// </summary>
		protected internal TmrOwnerFiltre FReport;
        internal int FPlaceLigne;
        internal int FPlaceColonne;
        /// <summary>
        /// Reset to 0 by the sized constructor and not carried over by Clone, so a clone starts
        /// with IndexCacher 0.
        /// </summary>
        internal int FIndexCacher;
        internal TmrEnregistrementList FmrEnregistrementList;
        /// <summary>
        /// One TmrValeur per column; Taille reports its length and every indexed accessor below
        /// reads or writes FTableau[Index] directly, so an Index outside 0..Taille()-1 raises an
        /// index exception.
        /// </summary>
        internal TmrValeur[] FTableau;
        /// <summary>
        /// Set by Clone to the most recent copy made from this record; only the read-only
        /// mrEnregistrementClone property exposes it.
        /// </summary>
        internal TmrEnregistrement FmrEnregistrementClone;
        internal bool FIsSousTotalCroiseAfficher;

        internal bool GetIsDupliqued(int Index)
        {
            bool Result = FTableau[Index].IsDupliqued;
            return Result;
        }

        internal string GetValeur(int Index)
        {
            string Result = FTableau[Index].Valeur;
            return Result;
        }

        internal string GetValeurBis(int Index)
        {
            string Result = FTableau[Index].ValeurBis;
            return Result;
        }

        internal TmrEnregistrement GetmrEnregistrementOriginal(int Index)
        {
            TmrEnregistrement Result = FTableau[Index].mrEnregistrementOriginal;
            return Result;
        }

        internal void SetIsDupliqued(int Index, [In] bool Value)
        {
            FTableau[Index].IsDupliqued = Value;
        }

        internal void SetValeur(int Index, [In] string Value)
        {
            FTableau[Index].Valeur = Value;
        }

        internal void SetValeurBis(int Index, [In] string Value)
        {
            FTableau[Index].ValeurBis = Value;
        }

        internal void SetmrEnregistrementOriginal(int Index, [In] TmrEnregistrement Value)
        {
            FTableau[Index].mrEnregistrementOriginal = Value;
        }

        /// <summary>
        /// Ordinal comparison with null treated as the empty string, so null and "" compare equal,
        /// and "a" sorts after "B" because 'a' (97) is above 'B' (66); every text test in this
        /// class goes through it.
        /// </summary>
        static int ComparerChaines(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }

        /// <summary>
        /// Returns false when some dimension column holds cAll in aEnregistrementRef but not in
        /// this record, and true otherwise. For example, ref [cAll, "B"] against this ["A", "B"]
        /// gives false, while this [cAll, "X"] gives true because only the ref's cAll columns are
        /// checked.
        /// </summary>
        internal bool GetIsReference(TmrEnregistrement aEnregistrementRef)
        {
            int i;
            bool Result = true;
            // The column count comes from the row engine's dimension list, not from Taille, so
            // both records need at least that many cells; FReport must be a TmrReport for the cast
            // to yield a usable object.
            int Stop_ = (FReport as TmrReport).mrMoteurLigne.mrChampDimensionList.Count;
            int Start_ = 0;
            for (i = Start_; i < Stop_; i++)
            {
                // One column where the ref is cAll and this record is not settles the answer, so
                // the loop stops at the first one.
                if ((ComparerChaines(aEnregistrementRef[i], mrConstante.Units.mrConstante.cAll) == 0) && (ComparerChaines(this[i], mrConstante.Units.mrConstante.cAll) != 0))
                {
                    Result = false;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// NbreArray cells are created, each a fresh TmrValeur; zero or a negative NbreArray gives
        /// an empty array and the filling loop does not run. aReport must be a TmrReport, since its
        /// mrReportFinal is read through that cast.
        /// </summary>
        public TmrEnregistrement([In] int NbreArray, TmrEnregistrementList aListe, TmrOwnerFiltre aReport)
        {
            if ((aReport as TmrReport).mrReportFinal != null)
            {
                FReport = (aReport as TmrReport).mrReportFinal;
            }
            else
            {
                FReport = aReport;
            }
            FmrEnregistrementList = aListe;
            {
                // Resizes FTableau to NbreArray, keeping the first min(old length, NbreArray)
                // entries if an array is already there; every kept or new slot is then overwritten
                // by the loop below.
                TmrEnregistrement _with1 = this;
                int i;
                TmrValeur[] TempTMrValeurArray;
                TempTMrValeurArray = _with1.FTableau;
                {
                    int _NewLength;
                    _NewLength = 0;
                    // A non-positive size becomes an empty array rather than a negative length.
                    if (NbreArray > 0)
                    {
                        _NewLength = NbreArray;
                    }
                    TmrValeur[] _OldValue;
                    _OldValue = TempTMrValeurArray;
                    TempTMrValeurArray = new TmrValeur[_NewLength];
                    int _CopyLength;
                    // Nothing is copied unless FTableau already holds an array and the new size is
                    // positive.
                    if (NbreArray > 0 && _OldValue != null)
                    {
                        _CopyLength = _OldValue.Length;
                        if (_CopyLength > NbreArray)
                        {
                            _CopyLength = NbreArray;
                        }
                        if (_CopyLength > 0)
                        {
                            Array.Copy(_OldValue, TempTMrValeurArray, _CopyLength);
                        }
                    }
                }
                _with1.FTableau = TempTMrValeurArray;
                int Stop_ = NbreArray - 1;
                int Start_ = 0;
                // Fills every slot with its own TmrValeur so the accessors never meet an empty
                // slot in a newly built record.
                for (i = Start_; i <= Stop_; i++)
                {
                    FTableau[i] = new TmrValeur();
                }
            }
            // Position and hidden index start at zero and no clone exists yet; Clone sets the
            // positions afterwards for its copies.
            FPlaceLigne = 0;
            FPlaceColonne = 0;
            FIndexCacher = 0;
            FmrEnregistrementClone = null;
        }

        /// <summary>
        /// Builds a record with no cells and no report; Taille returns 0 until FTableau is set.
        /// </summary>
        public TmrEnregistrement()
        {
        }

        /// <summary>
        /// A record holding the values of aCommaText, one per item in order, each also as its
        /// ValeurBis; the counterpart of reading a record's values one by one.
        /// </summary>
        public TmrEnregistrement(string aCommaText, TmrEnregistrementList aListe, TmrOwnerFiltre aReport)
            : this(ValeurListFromCommaText(aCommaText).Length, aListe, aReport)
        {
            // The text is split a second time here because the chained constructor only received
            // the count; both splits give the same items, so index i stays inside the array.
            string[] valeurs = ValeurListFromCommaText(aCommaText);
            for (int i = 0; i <= valeurs.Length - 1; i++)
            {
                FTableau[i].Valeur = valeurs[i];
                FTableau[i].ValeurBis = valeurs[i];
            }
        }

        /// <summary>
        /// Splits aCommaText with TStringList.CommaText and returns the items in order, the same
        /// form Debug and DebugBis produce; an empty text gives an empty array.
        /// </summary>
        private static string[] ValeurListFromCommaText(string aCommaText)
        {
            TStringList liste = new TStringList();
            try
            {
                // The string list is freed in the finally block whether the split succeeds or
                // throws.
                liste.CommaText = aCommaText;
                string[] result = new string[liste.Count];
                for (int i = 0; i <= liste.Count - 1; i++)
                {
                    result[i] = liste.get_Strings(i);
                }
                return result;
            }
            finally
            {
                liste.Free();
            }
        }

        /// <summary>
        /// Copies the record into aNouvelleListe: same size, same report, same positions, and a
        /// Clone of each cell, while IndexCacher stays at the constructor's 0. The source remembers
        /// the copy in FmrEnregistrementClone, replacing any earlier clone.
        /// </summary>
        public TmrEnregistrement Clone(TmrEnregistrementList aNouvelleListe)
        {
            int i;
            // The constructor runs on FReport again, so if that report has its own mrReportFinal
            // set, the copy ends up with that one.
            TmrEnregistrement Result = new TmrEnregistrement(Taille(), aNouvelleListe, FReport);
            Result.PlaceLigne = FPlaceLigne;
            Result.PlaceColonne = FPlaceColonne;
            FmrEnregistrementClone = Result;
            int Stop_ = Taille() - 1;
            int Start_ = 0;
            for (i = Start_; i <= Stop_; i++)
            {
                // The fresh cells made by the constructor are replaced by copies of the source
                // cells, so editing the copy's values does not touch the source's TmrValeur
                // objects.
                Result.FTableau[i] = FTableau[i].Clone();
            }
            return Result;
        }

        /// <summary>
        /// Frees each cell with its own Liberer, then the record itself; with no array Taille-style
        /// length is 0 and only Free runs.
        /// </summary>
        public void Liberer()
        {
            int i;
            int Stop_;
            TmrValeur[] TempTMrValeurArray;
            TempTMrValeurArray = FTableau;
            Stop_ = (TempTMrValeurArray != null ? TempTMrValeurArray.Length : 0) - 1;
            int Start_ = 0;
            for (i = Start_; i <= Stop_; i++)
            {
                FTableau[i].Liberer();
            }
            Free();
        }

        /// <summary>
        /// Replaces the cell at aChpSymbole.PlaceDansRequete with a glyph, reading the value to
        /// test from the cell at aChpSymbole.mrChampSymbole.PlaceDansRequete. Symbole1 is tested
        /// first with its glyph set; only if it does not match is Symbole2 tested with a second
        /// set; if neither matches, a default glyph for the symbol kind is written. For example,
        /// value "12" with Symbole1 opaSuperieurA and ValeurNum1 "10" matches numerically and
        /// Symbole2 is never checked.
        /// </summary>
        public void CalculerSymbole(mrChampReport.TmrChampReport aChpSymbole)
        {
            StringOrDoubleValue aValeur = new StringOrDoubleValue();
            aValeur.aChpSymbole = aChpSymbole;
            // ValeurString keeps the raw text for the text comparisons; IsValeurString starts
            // false and turns true when the text cannot be used as a number.
            aValeur.ValeurString = this[aValeur.aChpSymbole.mrChampSymbole.PlaceDansRequete];
            aValeur.IsValeurString = false;
            try
            {
                // An empty cell is treated as text with ValeurDouble 0, so it takes the ordinal
                // comparisons instead of counting as the number zero.
                if (ComparerChaines(this[aValeur.aChpSymbole.mrChampSymbole.PlaceDansRequete], "") == 0)
                {
                    aValeur.ValeurDouble = 0;
                    aValeur.IsValeurString = true;
                }
                else
                {
                    // The cell text goes to StrToFloat as it stands, without the '.' and ','
                    // replacement ParseNumeric applies to thresholds; any parse failure drops to
                    // the catch below and switches to text comparison.
                    aValeur.ValeurDouble = SysUtils.StrToFloat(this[aValeur.aChpSymbole.mrChampSymbole.PlaceDansRequete]);
                }
            }
            catch (Exception)
            {
                aValeur.ValeurDouble = 0;
                aValeur.IsValeurString = true;
            }
            double vsymb1_1 = 0;
            double vsymb1_2 = 0;
            string vsymbstring1 = null;
            string vsymbstring2 = null;
            // Each threshold is parsed into a number and keeps its raw text; the returned flag is
            // true when the threshold is text, which forces text comparison for the operator that
            // uses it.
            bool ViewValeurString_1 = ParseNumeric(aValeur.aChpSymbole.Symbole1.ValeurNum1, ref vsymb1_1, ref vsymbstring1);
            bool ViewValeurString_2 = ParseNumeric(aValeur.aChpSymbole.Symbole1.ValeurNum2, ref vsymb1_2, ref vsymbstring2);
            double vsymb2_1 = 0;
            double vsymb2_2 = 0;
            string vsymbstring3 = null;
            string vsymbstring4 = null;
            bool aViewValeurString_1 = ParseNumeric(aValeur.aChpSymbole.Symbole2.ValeurNum1, ref vsymb2_1, ref vsymbstring3);
            bool aViewValeurString_2 = ParseNumeric(aValeur.aChpSymbole.Symbole2.ValeurNum2, ref vsymb2_2, ref vsymbstring4);
            // ApplyAlertOperator returns true once its operator matches, which skips the second
            // threshold and the default glyph.
            if (!ApplyAlertOperator(this, ref aValeur, aValeur.aChpSymbole.Symbole1.Operateur, vsymb1_1, vsymb1_2, vsymbstring1, vsymbstring2, ViewValeurString_1, ViewValeurString_2, "J", "æ", "Å"))
            {
                // The third glyph of the second set depends on QuelTableur: one string when it
                // reports tExcel, another otherwise.
                if (!ApplyAlertOperator(this, ref aValeur, aValeur.aChpSymbole.Symbole2.Operateur, vsymb2_1, vsymb2_2, vsymbstring3, vsymbstring4, aViewValeurString_1, aViewValeurString_2, "L", "è", StrUtils.IfThen(mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tExcel, "˜", "Â")))
                {
                    // Reached only when neither threshold matched; a symbol kind outside these
                    // three leaves the cell as it was.
                    switch (aValeur.aChpSymbole.Symbole)
                    {
                        case TSymbole.sSmiley:
                            this[aValeur.aChpSymbole.PlaceDansRequete] = "K";
                            break;
                        case TSymbole.sFleche:
                            this[aValeur.aChpSymbole.PlaceDansRequete] = "â";
                            break;
                        case TSymbole.sFeu:
                            this[aValeur.aChpSymbole.PlaceDansRequete] = "Ã";
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when aValeur cannot be read as a number, with ResultatDouble set to 0;
        /// ResultatString receives the raw input in every case. Both '.' and ',' are turned into
        /// DecimalSeparator first, so "1,5" and "1.5" both give 1.5, while "1,234.5" ends with two
        /// separators, fails, and is reported as text.
        /// </summary>
        static bool ParseNumeric(string aValeur, ref double ResultatDouble, ref string ResultatString)
        {
            bool Result;
            string aValeurInternational = SysUtils.StringReplace(aValeur, ".", SysUtils.DecimalSeparator, default(TReplaceFlags));
            aValeurInternational = SysUtils.StringReplace(aValeurInternational, ",", SysUtils.DecimalSeparator, default(TReplaceFlags));
            ResultatString = aValeur;
            Result = false;
            double TempFloat;
            try
            {
                // A '%' marks a percentage: "15%" is read as 15 and divided by 100, giving 0.15.
                if (Elrevia.Delphi.Units.System.Pos("%", aValeurInternational) > 0)
                {
                    try
                    {
                        TempFloat = SysUtils.StrToFloat(SysUtils.StringReplace(aValeurInternational, "%", "", default(TReplaceFlags))) / 100;
                        // An infinite or NaN quotient is turned into an exception so the inner
                        // catch handles it like a failed parse.
                        if (!double.IsInfinity(TempFloat) && !double.IsNaN(TempFloat))
                            ResultatDouble = TempFloat;
                        else
                            throw new OverflowException();
                    }
                    catch (Exception)
                    {
                        // The fallback parses the text with the '%' still in it; if that throws
                        // too, the outer catch sets 0 and returns true.
                        ResultatDouble = SysUtils.StrToFloat(aValeurInternational);
                    }
                }
                else
                {
                    ResultatDouble = SysUtils.StrToFloat(aValeurInternational);
                }
            }
            catch (Exception)
            {
                ResultatDouble = 0;
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Tests one alert operator and, on a match, writes aSmiley, aFleche or aFeu to the
        /// symbol's cell according to the symbol kind, returning true; no match or an operator
        /// outside the listed cases returns false. aValeur is passed by reference but only read
        /// here. Text comparison is used whenever the value or a threshold it needs is text,
        /// otherwise the doubles are compared.
        /// </summary>
        static bool ApplyAlertOperator([In] TmrEnregistrement Self, [In] ref StringOrDoubleValue aValeur, TOperateurAlerte aOperateur, double ValeurNum1, double ValeurNum2, string ValeurString1, string ValeurString2, bool IsValeurString1, bool IsValeurString2, string aSmiley, string aFleche, string aFeu)
        {
            bool Result = false;
            switch (aOperateur)
            {
                case TOperateurAlerte.opaEgalA:
                    // With either side as text the comparison is ordinal on the raw strings, so
                    // "9" counts as greater than "10" because '9' sorts after '1'.
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) == 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        // Exact double equality: 0.1 from "10%" equals a cell holding 0.1 only if
                        // StrToFloat produced the identical double.
                        if (aValeur.ValeurDouble == ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaDifferentDe:
                    // Every operator below repeats the same shape: pick text or numeric
                    // comparison, test, write the glyph for the symbol kind, set Result.
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) != 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        if (aValeur.ValeurDouble != ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaSuperieurA:
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) > 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        if (aValeur.ValeurDouble > ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaSuperieurOuEgalA:
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) >= 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        if (aValeur.ValeurDouble >= ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaInferieurA:
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) < 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        if (aValeur.ValeurDouble < ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaInferieurOuEgalA:
                    if (aValeur.IsValeurString || IsValeurString1)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) <= 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        if (aValeur.ValeurDouble <= ValeurNum1)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaComprisEntre:
                    // The range operators also take text mode when the second threshold is text,
                    // since both bounds are compared.
                    if (aValeur.IsValeurString || IsValeurString1 || IsValeurString2)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) >= 0 && ComparerChaines(aValeur.ValeurString, ValeurString2) <= 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        // Both bounds are inclusive: with ValeurNum1 5 and ValeurNum2 10, the
                        // values 5 and 10 both match; nothing checks that ValeurNum1 is not above
                        // ValeurNum2, and if it is, no value matches.
                        if (aValeur.ValeurDouble >= ValeurNum1 && aValeur.ValeurDouble <= ValeurNum2)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
                case TOperateurAlerte.opaNonComprisEntre:
                    if (aValeur.IsValeurString || IsValeurString1 || IsValeurString2)
                    {
                        if (ComparerChaines(aValeur.ValeurString, ValeurString1) < 0 || ComparerChaines(aValeur.ValeurString, ValeurString2) > 0)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    else
                    {
                        // The complement of the inclusive range: with bounds 5 and 10, 4 and 11
                        // match while 5 and 10 do not.
                        if (aValeur.ValeurDouble < ValeurNum1 || aValeur.ValeurDouble > ValeurNum2)
                        {
                            switch (aValeur.aChpSymbole.Symbole)
                            {
                                case TSymbole.sSmiley:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aSmiley;
                                    break;
                                case TSymbole.sFleche:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFleche;
                                    break;
                                case TSymbole.sFeu:
                                    Self[aValeur.aChpSymbole.PlaceDansRequete] = aFeu;
                                    break;
                            }
                            Result = true;
                        }
                    }
                    break;
            }
            // True means a glyph decision was made, even for a symbol kind the inner switches do
            // not list, in which case the cell is left unchanged.
            return Result;
        }

        /// <summary>
        /// The indexer reads and writes TmrValeur.Valeur, the field that alert glyphs overwrite.
        /// The property Valeur of the original is this indexer, with get_Valeur/set_Valeur for
        /// the callers that name its accessors (Center).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string this[int Index]
        {
            get
            {
                string Result = GetValeur(Index);
                return Result;
            }
            [param: In] set
            {
                SetValeur(Index, value);
            }
        }

        /// <summary>
        /// Named accessors forwarding to the same Valeur storage as the indexer.
        /// </summary>
        public string get_Valeur(int Index)
        {
            return GetValeur(Index);
        }

        public void set_Valeur(int Index, [In] string Value)
        {
            SetValeur(Index, Value);
        }

        [SpecialName]
        public string get_ValeurBis(int Index)
        {
            string Result = GetValeurBis(Index);
            return Result;
        }

        [SpecialName]
        public void set_ValeurBis(int Index, [In] string Value)
        {
            SetValeurBis(Index, Value);
        }

        [SpecialName]
        public bool get_IsDupliqued(int Index)
        {
            bool Result = GetIsDupliqued(Index);
            return Result;
        }

        [SpecialName]
        public void set_IsDupliqued(int Index, [In] bool Value)
        {
            SetIsDupliqued(Index, Value);
        }

        [SpecialName]
        public TmrEnregistrement get_mrEnregistrementOriginal(int Index)
        {
            TmrEnregistrement Result = GetmrEnregistrementOriginal(Index);
            return Result;
        }

        [SpecialName]
        public void set_mrEnregistrementOriginal(int Index, [In] TmrEnregistrement Value)
        {
            SetmrEnregistrementOriginal(Index, Value);
        }

        [System.ComponentModel.Browsable(true)]
        public int PlaceLigne
        {
            get
            {
                int Result = FPlaceLigne;
                return Result;
            }
            set
            {
                FPlaceLigne = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int PlaceColonne
        {
            get
            {
                int Result = FPlaceColonne;
                return Result;
            }
            set
            {
                FPlaceColonne = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int IndexCacher
        {
            get
            {
                int Result = FIndexCacher;
                return Result;
            }
            set
            {
                FIndexCacher = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TmrEnregistrement mrEnregistrementClone
        {
            get
            {
                TmrEnregistrement Result = FmrEnregistrementClone;
                return Result;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TmrEnregistrementList mrEnregistrementList
        {
            get
            {
                TmrEnregistrementList Result = FmrEnregistrementList;
                return Result;
            }
            set
            {
                FmrEnregistrementList = value;
            }
        }

        /// <summary>
        /// Number of cells, 0 when FTableau is unset.
        /// </summary>
        public int Taille()
        {
            int Result;
            TmrValeur[] TempTMrValeurArray;
            TempTMrValeurArray = FTableau;
            Result = TempTMrValeurArray != null ? TempTMrValeurArray.Length : 0;
            return Result;
        }

        /// <summary>
        /// Keeps the first min(old size, aNouvelleTaille) cells: going from 5 to 3 keeps cells
        /// 0..2, going from 3 to 5 keeps cells 0..2 and leaves slots 3 and 4 at the array default,
        /// unlike the sized constructor which creates a TmrValeur in each slot. Zero or a negative
        /// size gives an empty array.
        /// </summary>
        public void ChangerTaille(int aNouvelleTaille)
        {
            {
                TmrEnregistrement _with2 = this;
                TmrValeur[] TempTMrValeurArray;
                TempTMrValeurArray = _with2.FTableau;
                {
                    int _NewLength;
                    _NewLength = 0;
                    if (aNouvelleTaille > 0)
                    {
                        _NewLength = aNouvelleTaille;
                    }
                    TmrValeur[] _OldValue;
                    _OldValue = TempTMrValeurArray;
                    TempTMrValeurArray = new TmrValeur[_NewLength];
                    int _CopyLength;
                    // With no existing array or a non-positive size nothing is copied.
                    if (aNouvelleTaille > 0 && _OldValue != null)
                    {
                        _CopyLength = _OldValue.Length;
                        if (_CopyLength > aNouvelleTaille)
                        {
                            _CopyLength = aNouvelleTaille;
                        }
                        if (_CopyLength > 0)
                        {
                            Array.Copy(_OldValue, TempTMrValeurArray, _CopyLength);
                        }
                    }
                }
                _with2.FTableau = TempTMrValeurArray;
            }
        }

        /// <summary>
        /// Computes the fields the report calculates itself (cInterne) into this record. The
        /// formula of such a field reads the other fields of aChpList through their current text
        /// value, so each field first receives its value in this record; a computed field then
        /// gives its result to the fields after it. A value the formula cannot compute (an empty
        /// operand, a division by zero) is left empty. Does nothing when no field has a formula.
        /// </summary>
        public void CalculerChampInterne(mrChampReport.TmrChampReportList aChpList)
        {
            int i;
            int place;
            string valeur;
            double nombre;
            mrChampReport.TmrChampReport champ;
            bool isAvecChampInterne = false;

            // The scan ends at the first computed field; when there is none the method returns
            // before touching the fields' text values.
            for (i = 0; i <= aChpList.Count - 1; i++)
            {
                if (IsChampInterne(aChpList[i]))
                {
                    isAvecChampInterne = true;
                    break;
                }
            }
            if (!isAvecChampInterne)
            {
                return;
            }
            // Pushes each plain field's cell text into the field so formulas can read it; computed
            // fields are skipped here and keep whatever text they held before, and places outside
            // the record are ignored.
            for (i = 0; i <= aChpList.Count - 1; i++)
            {
                place = aChpList[i].PlaceDansRequete;
                if (place >= 0 && place < Taille() && !IsChampInterne(aChpList[i]))
                {
                    aChpList[i].SetValeurTexte(this[place]);
                }
            }
            // Computed fields run in list order and each passes its result on at once, so a
            // formula can read the result of a computed field earlier in the list but not of one
            // later in it. For example, if the formula of the field at place 1 yields 8, "8" (as
            // FloatToStr gives it) is written to Valeur and ValeurBis of cell 1 and to the field's
            // text.
            for (i = 0; i <= aChpList.Count - 1; i++)
            {
                champ = aChpList[i];
                if (!IsChampInterne(champ))
                {
                    continue;
                }
                try
                {
                    // The field's return type selects how the result becomes text; any type not
                    // listed is taken as text through ResultatTexte.
                    switch (champ.TypeChampRetour)
                    {
                        case TChampType.ftmrNumerique:
                            nombre = champ.Formule.ResultatNumerique(null);
                            // NaN or infinity, as a division by zero can give, is stored as the
                            // empty string instead of a number.
                            valeur = double.IsNaN(nombre) || double.IsInfinity(nombre) ? "" : SysUtils.FloatToStr(nombre);
                            break;
                        case TChampType.ftmrDateTime:
                            valeur = SysUtils.DateTimeToStr(champ.Formule.ResultatDateTime(null));
                            break;
                        case TChampType.ftmrDate:
                            valeur = SysUtils.DateToStr(champ.Formule.ResultatDateTime(null));
                            break;
                        default:
                            valeur = champ.Formule.ResultatTexte(null);
                            break;
                    }
                }
                catch (Exception)
                {
                    // A formula that throws leaves an empty value rather than stopping the
                    // remaining fields.
                    valeur = "";
                }
                // PlaceDansRequete is within 0..Taille()-1 here because IsChampInterne checked it.
                this[champ.PlaceDansRequete] = valeur;
                set_ValeurBis(champ.PlaceDansRequete, valeur);
                champ.SetValeurTexte(valeur);
            }
        }

        /// <summary>
        /// A field of this record the report computes with its formula.
        /// </summary>
        private bool IsChampInterne(mrChampReport.TmrChampReport aChamp)
        {
            // Requires the cInterne calculation type, no symbol, a formula, and a place inside the
            // record; the last condition keeps the writes in CalculerChampInterne inside FTableau.
            return aChamp.CalculType == TCalculType.cInterne && !aChamp.IsSymbole && aChamp.Formule != null && aChamp.PlaceDansRequete >= 0 && aChamp.PlaceDansRequete < Taille();
        }

        /// <summary>
        /// Joins every Valeur with TStringList.CommaText, the same form the comma-text constructor
        /// splits.
        /// </summary>
        public string Debug()
        {
            int i;
            string Result;
            TStringList S = new TStringList();
            int Stop_ = Taille() - 1;
            int Start_ = 0;
            for (i = Start_; i <= Stop_; i++)
            {
                S.Add(this[i]);
            }
            Result = S.CommaText;
            S.Free();
            return Result;
        }

        /// <summary>
        /// Same as Debug but over ValeurBis, so comparing both outputs shows which cells were
        /// rewritten without updating ValeurBis, such as glyph cells.
        /// </summary>
        public string DebugBis()
        {
            int i;
            string Result;
            TStringList S = new TStringList();
            int Stop_ = Taille() - 1;
            int Start_ = 0;
            for (i = Start_; i <= Stop_; i++)
            {
                S.Add(get_ValeurBis(i));
            }
            Result = S.CommaText;
            S.Free();
            return Result;
        }

        /// <summary>
        /// Delegates to TObjectHelper.Free for this instance; Liberer calls it after freeing the
        /// cells.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(EnregistrementFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(EnregistrementFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(EnregistrementFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(EnregistrementFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(EnregistrementFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(EnregistrementFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(EnregistrementFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class EnregistrementFactory : ClassReference
        {
            public static EnregistrementFactory Instance;

            static EnregistrementFactory()
            {
                Instance = new EnregistrementFactory();
            }

            public EnregistrementFactory()
            {
                // FInstanceTypeHandle is what ties this class reference to TmrEnregistrement
                // rather than to another type.
                FInstanceTypeHandle = typeof(TmrEnregistrement).TypeHandle;
            }
        }

        /// <summary>
        /// Forces the static constructor of mrMoteurDimension.Units.mrMoteurDimension to run before
        /// this type is first used, so that unit's static state is set up first.
        /// </summary>
        static TmrEnregistrement()
        {
            RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }
    }
}
