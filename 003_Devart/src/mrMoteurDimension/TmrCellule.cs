/*
 * Holds one cell of a dimensional report: its display text, its position kind, the record and
 * field it comes from, and three flags that say which of the field's alerts applies to it. The
 * constructor converts the raw text into the browser's culture through the web project that owns
 * the field or the record's report, except for caption positions, which keep their text as given.
 * CalculerAlerteEnabled filters by position and field settings, then tries the field's alerts in
 * the order 1, 2, 3 and stops at the first match. Each test goes through EvaluateAlerte, which
 * compares the cell text with the alert thresholds according to the field's return type. The other
 * members wrap TObjectHelper to give the class Delphi-style object and class-reference operations.
 */
namespace mrMoteurDimension
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using mrChampReport;
    using mrConstante;
    using mrFormatCellule;
    using mrMoteurDimension.Units;
    using mrProjetWeb;
    using System.ComponentModel;
    
    [Elrevia.Delphi.TUnitNameAttribute("mrMoteurDimension")]
    public partial class TmrCellule
    {
		/// <summary>
		/// The report field behind the cell, or null. Its owner's owner is cast to TmrProjetWeb for
		/// culture conversion. Its alert settings (IsAlerteActive, IsSymbole, IsAlerteInclureTotal,
		/// Alerte1 to Alerte3 and TypeChampRetour) drive CalculerAlerteEnabled and EvaluateAlerte,
		/// and both read it without a null check.
		/// </summary>
		protected internal TmrChampReport FmrChamp;
        
        /// <summary>
        /// The cell text as displayed. For non-caption positions the constructor stores it after
        /// ConvertirToCultureNavigateur, and EvaluateAlerte works on a copy of it.
        /// </summary>
        internal string FValeur;
        
        /// <summary>
        /// The position kind of the cell. CalculerAlerteEnabled tests it with &lt; and &gt; against
        /// other members, so its meaning there depends on the declaration order of
        /// TDispositionCelluleType.
        /// </summary>
        internal TDispositionCelluleType FEmplacement;
        
        /// <summary>
        /// The record the cell belongs to, or null. When no field is given, the owner of its
        /// FReport supplies the culture conversion in the constructor.
        /// </summary>
        internal TmrEnregistrement FmrEnregistrement;
        
        /// <summary>
        /// The type passed to the culture conversion in the constructor and exposed by ChampType.
        /// Alert evaluation does not read it, because EvaluateAlerte switches on the field's
        /// TypeChampRetour instead.
        /// </summary>
        internal TChampType FChampType;
        
        /// <summary>
        /// Set by CalculerAlerteEnabled when Alerte1 matches. While it is true, Alerte2 and Alerte3
        /// are not evaluated.
        /// </summary>
        internal System.Boolean FmrIsAlerte1Enabled;
        
        /// <summary>
        /// Evaluated only when the first flag is false. After one CalculerAlerteEnabled call on
        /// fresh flags, it is therefore never true together with the first flag.
        /// </summary>
        internal System.Boolean FmrIsAlerte2Enabled;
        
        /// <summary>
        /// The lowest-priority flag, evaluated only when neither of the other two flags is true.
        /// </summary>
        internal System.Boolean FmrIsAlerte3Enabled;
        
        /// <summary>
        /// Builds a cell from raw text. The text is converted with the field's web project when
        /// aChamp is given, otherwise with the web project of the record's report, otherwise kept
        /// as is, so the field wins when both are passed. All three alert flags start false, and
        /// nothing computes them until CalculerAlerteEnabled is called.
        /// </summary>
        public TmrCellule(String aValeur, TDispositionCelluleType aEmplacement, TmrEnregistrement aEnregistrement, TChampType aChampType, TmrChampReport aChamp) : 
                base()
        {
            // The caption positions (row and column captions, the listing caption and the break
            // filter caption) keep the raw text.
            if ((((aEmplacement >= TDispositionCelluleType.rnpLigneLibelle) 
                        && (aEmplacement <= TDispositionCelluleType.rnpLigneLibelle))
                        || ((aEmplacement >= TDispositionCelluleType.rnpColonneLibelle) 
                        && (aEmplacement <= TDispositionCelluleType.rnpColonneLibelle)))
                        || ((aEmplacement == TDispositionCelluleType.rnpLibelleListing) 
                        || (aEmplacement == TDispositionCelluleType.rnpLibelleFiltreRupture)))
            {
                FValeur = aValeur;
            }
            else
            {
                // The field's owner's owner is taken as the web project. The cast throws
                // InvalidCastException if that component is not a TmrProjetWeb, and the call
                // throws NullReferenceException if it is null.
                if (aChamp != null)
                {
                    FValeur = ((TmrProjetWeb)((object)(TComponentHelper.get_Owner(TComponentHelper.get_Owner(aChamp))))).ConvertirToCultureNavigateur(aValeur, aChampType);
                }
                else
                {
                    // With no field, the record's FReport is the starting point instead, and the
                    // web project is one ownership level up rather than two.
                    if (aEnregistrement != null)
                    {
                        // The same conversion as for a field. It fails in the same ways if the
                        // owner of FReport is missing or of another type.
                        FValeur = ((TmrProjetWeb)((object)(TComponentHelper.get_Owner(aEnregistrement.FReport)))).ConvertirToCultureNavigateur(aValeur, aChampType);
                    }
                    else
                    {
                        // With no field and no record there is no web project to convert with, so
                        // the raw text is stored unchanged, as for captions.
                        FValeur = aValeur;
                    }
                }
            }
            // The remaining parameters are stored as given. aChamp may be null here, but
            // CalculerAlerteEnabled and EvaluateAlerte need it.
            FEmplacement = aEmplacement;
            FmrEnregistrement = aEnregistrement;
            FChampType = aChampType;
            FmrChamp = aChamp;
            // The flags must start false. CalculerAlerteEnabled only sets a flag from an
            // evaluation and never clears one it skips, so its first-match rule relies on this
            // starting state.
            FmrIsAlerte1Enabled = false;
            FmrIsAlerte2Enabled = false;
            FmrIsAlerte3Enabled = false;
        }
        
        /// <summary>
        /// Sets at most one alert flag on fresh flags, giving priority to Alerte1, then Alerte2,
        /// then Alerte3. It does nothing when the field's alerts are off, when the field is a
        /// symbol, or when the position is filtered out. Example: Alerte1 inactive, Alerte2 active
        /// and matching, Alerte3 active: the first flag stays false, the second becomes true and
        /// Alerte3 is never evaluated. A second call does not reset the flags, so any flag already
        /// true stays true.
        /// </summary>
        public void CalculerAlerteEnabled()
        {
            // Reading IsAlerteActive needs FmrChamp, so a cell built with a null field throws
            // NullReferenceException here.
            if ((FmrChamp.IsAlerteActive && !(FmrChamp.IsSymbole)))
            {
                {
                    // The position is read once and then passes through up to three range filters
                    // in turn. Only positions that pass all of them reach the alert tests.
                    TDispositionCelluleType _r1 = FEmplacement;
                    // The header positions, up to rnpColonneLibelle, and rnpLibelleListing are
                    // labels and never carry alerts. This comparison also relies on the enum's
                    // declaration order.
                    if (((_r1 > TDispositionCelluleType.rnpColonneLibelle)
                                && (_r1 != TDispositionCelluleType.rnpLibelleListing)))
                    {
                        // The break filter block, from rnpLibelleFiltreRupture to
                        // rnpValeurFiltreRupture, gets no alerts.
                        if (((_r1 < TDispositionCelluleType.rnpLibelleFiltreRupture) 
                                    || (_r1 > TDispositionCelluleType.rnpValeurFiltreRupture)))
                        {
                            // When the field's IsAlerteInclureTotal is off, the total cells,
                            // rnpIndicSsTotalLigne to rnpIndicTotalCroise, get no alerts. The empty branch is the "do nothing"
                            // case.
                            if ((!(FmrChamp.IsAlerteInclureTotal) 
                                        && ((_r1 >= TDispositionCelluleType.rnpIndicSsTotalLigne) 
                                        && (_r1 <= TDispositionCelluleType.rnpIndicTotalCroise))))
                            {
                            }
                            else
                            {
                                // An alert is evaluated only when its IsActif is true. An inactive
                                // alert leaves its flag at whatever value it already had.
                                if (FmrChamp.Alerte1.IsActif)
                                {
                                    // EvaluateAlerte is static and gets this cell as Self. For
                                    // non-text fields it may also write defaults into empty
                                    // thresholds of FmrChamp.Alerte1.
                                    FmrIsAlerte1Enabled = EvaluateAlerte(this, FmrChamp.Alerte1);
                                }
                                // Alerte2 is considered only when Alerte1 did not match, which is
                                // what makes the first matching alert win.
                                if ((!(FmrIsAlerte1Enabled) 
                                            && FmrChamp.Alerte2.IsActif))
                                {
                                    FmrIsAlerte2Enabled = EvaluateAlerte(this, FmrChamp.Alerte2);
                                }
                                // Alerte3 needs both earlier flags false, so a cell that matches
                                // every alert ends with only the first flag true.
                                if (((!(FmrIsAlerte1Enabled) 
                                            && !(FmrIsAlerte2Enabled)) 
                                            && FmrChamp.Alerte3.IsActif))
                                {
                                    // This is the only place in the method that can set the third
                                    // flag.
                                    FmrIsAlerte3Enabled = EvaluateAlerte(this, FmrChamp.Alerte3);
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The setter stores the value as given. It applies no culture conversion and does not
        /// recompute the alert flags, so flags computed from the old text remain.
        /// </summary>
        [BrowsableAttribute(true)]
        public string Valeur
        {
            get
            {
                string Result = FValeur;
                return Result;
            }
            set
            {
                FValeur = value;
            }
        }
        
        /// <summary>
        /// The setter changes the position kind without re-running CalculerAlerteEnabled, so flags
        /// computed for the old position remain.
        /// </summary>
        [BrowsableAttribute(true)]
        public TDispositionCelluleType Emplacement
        {
            get
            {
                TDispositionCelluleType Result = FEmplacement;
                return Result;
            }
            set
            {
                FEmplacement = value;
            }
        }
        
        /// <summary>
        /// Replacing the record does not redo the constructor's conversion, which used the record
        /// only when no field was given.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrEnregistrement mrEnregistrement
        {
            get
            {
                TmrEnregistrement Result = FmrEnregistrement;
                return Result;
            }
            set
            {
                FmrEnregistrement = value;
            }
        }
        
        /// <summary>
        /// Read-only: the type given to the constructor for culture conversion. It cannot change
        /// after construction.
        /// </summary>
        [BrowsableAttribute(true)]
        public TChampType ChampType
        {
            get
            {
                TChampType Result = FChampType;
                return Result;
            }
        }
        
        /// <summary>
        /// Read-only: the field is fixed at construction. CalculerAlerteEnabled and EvaluateAlerte
        /// read its alert settings through FmrChamp.
        /// </summary>
        [BrowsableAttribute(true)]
        public TmrChampReport mrChamp
        {
            get
            {
                TmrChampReport Result = FmrChamp;
                return Result;
            }
        }
        
        /// <summary>
        /// The setters of the three flags accept any value, so callers can make more than one true.
        /// CalculerAlerteEnabled never does that on fresh flags.
        /// </summary>
        [BrowsableAttribute(true)]
        public System.Boolean IsAlerte1Enabled
        {
            get
            {
                System.Boolean Result = FmrIsAlerte1Enabled;
                return Result;
            }
            set
            {
                FmrIsAlerte1Enabled = value;
            }
        }
        
        /// <summary>
        /// Written by CalculerAlerteEnabled only when the first flag is false and Alerte2 is
        /// active.
        /// </summary>
        [BrowsableAttribute(true)]
        public System.Boolean IsAlerte2Enabled
        {
            get
            {
                System.Boolean Result = FmrIsAlerte2Enabled;
                return Result;
            }
            set
            {
                FmrIsAlerte2Enabled = value;
            }
        }
        
        /// <summary>
        /// Written by CalculerAlerteEnabled only when both other flags are false and Alerte3 is
        /// active.
        /// </summary>
        [BrowsableAttribute(true)]
        public System.Boolean IsAlerte3Enabled
        {
            get
            {
                System.Boolean Result = FmrIsAlerte3Enabled;
                return Result;
            }
            set
            {
                FmrIsAlerte3Enabled = value;
            }
        }
        
        /// <summary>
        /// Delegates to TObjectHelper.Free, which gives the class the Delphi-style Free call.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>
        /// Returns the class reference of this instance's runtime class, as computed by
        /// TObjectHelper.
        /// </summary>
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference Result = TObjectHelper.ClassType(this);
            return Result;
        }
        
        /// <summary>
        /// The static class-level methods take a CellClassRef as Self, which represents the class
        /// rather than an instance. Each one forwards to the TObjectHelper method of the same name.
        /// </summary>
        [TMethodAttribute(4)]
        public static string ClassName(CellClassRef Self)
        {
            string Result = TObjectHelper.ClassName(Self);
            return Result;
        }
        
        /// <summary>
        /// Compares Name with the class name through TObjectHelper and reports whether they match.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool ClassNameIs(CellClassRef Self, [In] string Name)
        {
            bool Result = TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        /// <summary>
        /// Returns the parent class reference, as computed by TObjectHelper.
        /// </summary>
        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(CellClassRef Self)
        {
            ClassReference Result = TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        /// <summary>
        /// Returns the System.Type that TObjectHelper associates with the class reference.
        /// </summary>
        [TMethodAttribute(4)]
        public static System.Type ClassInfo(CellClassRef Self)
        {
            System.Type Result = TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        /// <summary>
        /// True when the class descends from AClass, as TObjectHelper decides.
        /// </summary>
        [TMethodAttribute(4)]
        public static bool InheritsFrom(CellClassRef Self, ClassReference AClass)
        {
            bool Result = TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        /// <summary>
        /// Looks up a method by name and returns it as reflection MemberInfo rather than a code
        /// address.
        /// </summary>
        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(CellClassRef Self, [In] string AName)
        {
            MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        /// <summary>
        /// The reverse of MethodAddress: it gives the name of the method described by ACode.
        /// </summary>
        [TMethodAttribute(4)]
        public static string MethodName(CellClassRef Self, MemberInfo ACode)
        {
            string Result = TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        /// <summary>
        /// Looks up a field by name on this instance. The result is typed as object, not a raw
        /// address.
        /// </summary>
        public System.Object FieldAddress([In] string AName)
        {
            System.Object Result = TObjectHelper.FieldAddress(this, AName);
            return Result;
        }
        
        /// <summary>
        /// Message is passed by reference, so TObjectHelper.Dispatch can replace it and the caller
        /// sees the change.
        /// </summary>
        public void Dispatch(ref System.Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// A class-reference type for TmrCellule. A single shared instance is created by its static
        /// constructor, and the static wrappers above take a CellClassRef as Self.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class CellClassRef : ClassReference
        {
            /// <summary>
            /// The shared reference, assigned once by the static constructor before CellClassRef is
            /// first used.
            /// </summary>
            public static CellClassRef Instance;

            static CellClassRef()
            {
                Instance = new CellClassRef();
            }

            public CellClassRef()
            {
                // Records TmrCellule's runtime type handle in the inherited FInstanceTypeHandle,
                // so every CellClassRef, the shared one included, refers to this class.
                FInstanceTypeHandle = typeof(TmrCellule).TypeHandle;
            }
        }
        
        static TmrCellule()
        {
            // Runs the static constructor of the unit type
            // mrMoteurDimension.Units.mrMoteurDimension, if it has not run yet, before the first
            // TmrCellule is created or any static member of this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(global::mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }
        
        /// <summary>
        /// Decides whether one alert matches the cell. The field's TypeChampRetour picks the
        /// comparison: text is compared as strings, while boolean, numeric, date-time, date and
        /// time values are parsed on both sides first. ValeurNum1 is the operand of the
        /// single-value operators and the lower bound of the two range operators; ValeurNum2 is the
        /// upper bound, and opaComprisEntre includes both bounds. Any operator or type not handled
        /// leaves the result false.
        /// </summary>
        private static bool EvaluateAlerte([In] TmrCellule Self, TmrAlerte aAlerte)
        {
            // Starts false, which is the answer for an operator not matched in the text, boolean,
            // numeric, date-time and date branches, since they have no final else.
            bool Result = default(bool);
            string lAlerteDebut = default(string);
            // This is a local copy, so replacing an empty cell value with a default below changes
            // only the copy, never FValeur. Empty thresholds, in contrast, are written back onto
            // the alert object itself.
            lAlerteDebut = Self.FValeur;
            {
                // The field's return type, not the cell's own FChampType, selects the branch.
                TChampType _r2 = Self.FmrChamp.TypeChampRetour;
                if ((_r2 == TChampType.ftmrTexte))
                {
                    {
                        // Text branch: operators are compared one by one and none of the values is
                        // parsed or defaulted.
                        TOperateurAlerte _r3 = aAlerte.Operateur;
                        if ((_r3 == TOperateurAlerte.opaEgalA))
                        {
                            // Text alerts compare strings without parsing, so numbers stored as
                            // text sort character by character: "10" comes before "9" because '1'
                            // comes before '9'. Empty strings are compared as they are in this
                            // branch.
                            Result = (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) == 0);
                        }
                        else
                        {
                            if ((_r3 == TOperateurAlerte.opaDifferentDe))
                            {
                                Result = !((SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) == 0));
                            }
                            else
                            {
                                // Only the sign of CompareStr matters: a positive result means the
                                // cell text sorts after ValeurNum1.
                                if ((_r3 == TOperateurAlerte.opaSuperieurA))
                                {
                                    Result = (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) > 0);
                                }
                                else
                                {
                                    if ((_r3 == TOperateurAlerte.opaSuperieurOuEgalA))
                                    {
                                        Result = (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) >= 0);
                                    }
                                    else
                                    {
                                        if ((_r3 == TOperateurAlerte.opaInferieurA))
                                        {
                                            Result = (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) < 0);
                                        }
                                        else
                                        {
                                            if ((_r3 == TOperateurAlerte.opaInferieurOuEgalA))
                                            {
                                                Result = (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) <= 0);
                                            }
                                            else
                                            {
                                                if ((_r3 == TOperateurAlerte.opaComprisEntre))
                                                {
                                                    // Inclusive range check. With bounds "B" and "D",
                                                    // the cell "C" or "D" matches and "E" does not. If
                                                    // ValeurNum1 sorts after ValeurNum2, no text can
                                                    // match.
                                                    Result = ((SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) >= 0) 
                                                                && (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum2) <= 0));
                                                }
                                                else
                                                {
                                                    if ((_r3 == TOperateurAlerte.opaNonComprisEntre))
                                                    {
                                                        // The complement of the range above: true when the
                                                        // text sorts before ValeurNum1 or after ValeurNum2.
                                                        Result = ((SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum1) < 0) 
                                                                    || (SysUtils.CompareStr(lAlerteDebut, aAlerte.ValeurNum2) > 0));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Boolean fields: an empty text on either side counts as false before parsing.
                    if ((_r2 == TChampType.ftmrBooleen))
                    {
                        if ((SysUtils.CompareStr(lAlerteDebut, "") == 0))
                        {
                            // Empty cell text becomes the text of false, and only the local copy
                            // changes.
                            lAlerteDebut = SysUtils.BoolToStr(false, false);
                        }
                        if ((SysUtils.CompareStr(aAlerte.ValeurNum1, "") == 0))
                        {
                            // Writes the default onto the alert itself, so the change persists on
                            // the field's alert for later cells and later calls.
                            aAlerte.ValeurNum1 = SysUtils.BoolToStr(false, false);
                        }
                        if ((SysUtils.CompareStr(aAlerte.ValeurNum2, "") == 0))
                        {
                            aAlerte.ValeurNum2 = SysUtils.BoolToStr(false, false);
                        }
                        {
                            TOperateurAlerte _r4 = aAlerte.Operateur;
                            // Once parsed, booleans are compared with Boolean.CompareTo, where
                            // false sorts before true.
                            if ((_r4 == TOperateurAlerte.opaEgalA))
                            {
                                Result = (SysUtils.StrToBool(lAlerteDebut, false) 
                                            == SysUtils.StrToBool(aAlerte.ValeurNum1, false));
                            }
                            else
                            {
                                if ((_r4 == TOperateurAlerte.opaDifferentDe))
                                {
                                    Result = !(((SysUtils.StrToBool(lAlerteDebut, false) 
                                                    == SysUtils.StrToBool(aAlerte.ValeurNum1, false))));
                                }
                                else
                                {
                                    if ((_r4 == TOperateurAlerte.opaSuperieurA))
                                    {
                                        // Example: cell true, threshold false:
                                        // true.CompareTo(false) is positive, so opaSuperieurA
                                        // matches. With both values true the result is 0, and only
                                        // the equal and "or equal" operators match.
                                        Result = (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                    SysUtils.StrToBool(aAlerte.ValeurNum1, false)) > 0);
                                    }
                                    else
                                    {
                                        if ((_r4 == TOperateurAlerte.opaSuperieurOuEgalA))
                                        {
                                            Result = (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                        SysUtils.StrToBool(aAlerte.ValeurNum1, false)) >= 0);
                                        }
                                        else
                                        {
                                            if ((_r4 == TOperateurAlerte.opaInferieurA))
                                            {
                                                Result = (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                            SysUtils.StrToBool(aAlerte.ValeurNum1, false)) < 0);
                                            }
                                            else
                                            {
                                                if ((_r4 == TOperateurAlerte.opaInferieurOuEgalA))
                                                {
                                                    Result = (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                                SysUtils.StrToBool(aAlerte.ValeurNum1, false)) <= 0);
                                                }
                                                else
                                                {
                                                    if ((_r4 == TOperateurAlerte.opaComprisEntre))
                                                    {
                                                        // With bounds false and true, every boolean lies
                                                        // inside the range. With both bounds false, only
                                                        // false does.
                                                        Result = ((SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                                    SysUtils.StrToBool(aAlerte.ValeurNum1, false)) >= 0) 
                                                                    && (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                                    SysUtils.StrToBool(aAlerte.ValeurNum2, false)) <= 0));
                                                    }
                                                    else
                                                    {
                                                        if ((_r4 == TOperateurAlerte.opaNonComprisEntre))
                                                        {
                                                            // True only when the cell lies outside the bounds.
                                                            // With bounds false and true this can never happen.
                                                            Result = ((SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                                        SysUtils.StrToBool(aAlerte.ValeurNum1, false)) < 0) 
                                                                        || (SysUtils.StrToBool(lAlerteDebut, false).CompareTo(
                                                                        SysUtils.StrToBool(aAlerte.ValeurNum2, false)) > 0));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Numeric fields: an empty text on either side becomes the text of zero,
                        // and both sides go through StrToFloat.
                        if ((_r2 == TChampType.ftmrNumerique))
                        {
                            if ((SysUtils.CompareStr(lAlerteDebut, "") == 0))
                            {
                                // Example: an empty cell checked against opaInferieurA with
                                // threshold "5" becomes "0", and 0 < 5, so the alert matches.
                                lAlerteDebut = SysUtils.FloatToStr(0);
                            }
                            if ((SysUtils.CompareStr(aAlerte.ValeurNum1, "") == 0))
                            {
                                // As in the boolean branch, the default is stored on the alert
                                // object and persists.
                                aAlerte.ValeurNum1 = SysUtils.FloatToStr(0);
                            }
                            if ((SysUtils.CompareStr(aAlerte.ValeurNum2, "") == 0))
                            {
                                aAlerte.ValeurNum2 = SysUtils.FloatToStr(0);
                            }
                            {
                                TOperateurAlerte _r5 = aAlerte.Operateur;
                                if ((_r5 == TOperateurAlerte.opaEgalA))
                                {
                                    // Equality compares the parsed floats exactly, with no
                                    // tolerance.
                                    Result = (SysUtils.StrToFloat(lAlerteDebut) 
                                                == SysUtils.StrToFloat(aAlerte.ValeurNum1));
                                }
                                else
                                {
                                    if ((_r5 == TOperateurAlerte.opaDifferentDe))
                                    {
                                        Result = !(((SysUtils.StrToFloat(lAlerteDebut) 
                                                        == SysUtils.StrToFloat(aAlerte.ValeurNum1))));
                                    }
                                    else
                                    {
                                        if ((_r5 == TOperateurAlerte.opaSuperieurA))
                                        {
                                            // Example: cell "7.5", threshold "7": 7.5 > 7, so
                                            // opaSuperieurA matches, while opaInferieurOuEgalA
                                            // does not.
                                            Result = (SysUtils.StrToFloat(lAlerteDebut) 
                                                        > SysUtils.StrToFloat(aAlerte.ValeurNum1));
                                        }
                                        else
                                        {
                                            if ((_r5 == TOperateurAlerte.opaSuperieurOuEgalA))
                                            {
                                                Result = (SysUtils.StrToFloat(lAlerteDebut) 
                                                            >= SysUtils.StrToFloat(aAlerte.ValeurNum1));
                                            }
                                            else
                                            {
                                                if ((_r5 == TOperateurAlerte.opaInferieurA))
                                                {
                                                    Result = (SysUtils.StrToFloat(lAlerteDebut) 
                                                                < SysUtils.StrToFloat(aAlerte.ValeurNum1));
                                                }
                                                else
                                                {
                                                    if ((_r5 == TOperateurAlerte.opaInferieurOuEgalA))
                                                    {
                                                        Result = (SysUtils.StrToFloat(lAlerteDebut) 
                                                                    <= SysUtils.StrToFloat(aAlerte.ValeurNum1));
                                                    }
                                                    else
                                                    {
                                                        if ((_r5 == TOperateurAlerte.opaComprisEntre))
                                                        {
                                                            // Both ends are inclusive: bounds 10 and 20 match
                                                            // 10, 15 and 20, but not 21.
                                                            Result = ((SysUtils.StrToFloat(lAlerteDebut) 
                                                                        >= SysUtils.StrToFloat(aAlerte.ValeurNum1)) 
                                                                        && (SysUtils.StrToFloat(lAlerteDebut) 
                                                                        <= SysUtils.StrToFloat(aAlerte.ValeurNum2)));
                                                        }
                                                        else
                                                        {
                                                            if ((_r5 == TOperateurAlerte.opaNonComprisEntre))
                                                            {
                                                                // True outside the inclusive range: with bounds 10
                                                                // and 20, 9.5 and 21 match, but 10 and 20 do not.
                                                                Result = ((SysUtils.StrToFloat(lAlerteDebut) 
                                                                            < SysUtils.StrToFloat(aAlerte.ValeurNum1)) 
                                                                            || (SysUtils.StrToFloat(lAlerteDebut) 
                                                                            > SysUtils.StrToFloat(aAlerte.ValeurNum2)));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Date-time fields take the same path as the numeric branch, with
                            // date-time formatting and parsing.
                            if ((_r2 == TChampType.ftmrDateTime))
                            {
                                // An empty date-time defaults to the text of the zero date-time
                                // before parsing, written in the current date format so that
                                // StrToDateTime reads it back. Other unparsable text raises an
                                // exception that escapes this method.
                                if ((SysUtils.CompareStr(lAlerteDebut, "") == 0))
                                {
                                    lAlerteDebut = SysUtils.DateTimeToStr(0);
                                }
                                if ((SysUtils.CompareStr(aAlerte.ValeurNum1, "") == 0))
                                {
                                    aAlerte.ValeurNum1 = SysUtils.DateTimeToStr(0);
                                }
                                if ((SysUtils.CompareStr(aAlerte.ValeurNum2, "") == 0))
                                {
                                    aAlerte.ValeurNum2 = SysUtils.DateTimeToStr(0);
                                }
                                {
                                    TOperateurAlerte _r6 = aAlerte.Operateur;
                                    if ((_r6 == TOperateurAlerte.opaEgalA))
                                    {
                                        // The parsed date-times must be equal, so a difference in
                                        // the time part alone makes equality false.
                                        Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                    == SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                    }
                                    else
                                    {
                                        if ((_r6 == TOperateurAlerte.opaDifferentDe))
                                        {
                                            Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                        != SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                        }
                                        else
                                        {
                                            if ((_r6 == TOperateurAlerte.opaSuperieurA))
                                            {
                                                // A later moment counts as greater.
                                                Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                            > SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                            }
                                            else
                                            {
                                                if ((_r6 == TOperateurAlerte.opaSuperieurOuEgalA))
                                                {
                                                    Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                                >= SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                                }
                                                else
                                                {
                                                    if ((_r6 == TOperateurAlerte.opaInferieurA))
                                                    {
                                                        Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                                    < SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                                    }
                                                    else
                                                    {
                                                        if ((_r6 == TOperateurAlerte.opaInferieurOuEgalA))
                                                        {
                                                            Result = (SysUtils.StrToDateTime(lAlerteDebut) 
                                                                        <= SysUtils.StrToDateTime(aAlerte.ValeurNum1));
                                                        }
                                                        else
                                                        {
                                                            if ((_r6 == TOperateurAlerte.opaComprisEntre))
                                                            {
                                                                // Inclusive on both bounds. Each bound is parsed
                                                                // anew for every comparison in the expression.
                                                                Result = ((SysUtils.StrToDateTime(lAlerteDebut) 
                                                                            >= SysUtils.StrToDateTime(aAlerte.ValeurNum1)) 
                                                                            && (SysUtils.StrToDateTime(lAlerteDebut) 
                                                                            <= SysUtils.StrToDateTime(aAlerte.ValeurNum2)));
                                                            }
                                                            else
                                                            {
                                                                if ((_r6 == TOperateurAlerte.opaNonComprisEntre))
                                                                {
                                                                    Result = ((SysUtils.StrToDateTime(lAlerteDebut) 
                                                                                < SysUtils.StrToDateTime(aAlerte.ValeurNum1)) 
                                                                                || (SysUtils.StrToDateTime(lAlerteDebut) 
                                                                                > SysUtils.StrToDateTime(aAlerte.ValeurNum2)));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Date fields follow the same pattern as date-times, with
                                // DateToStr(0) as the empty default and StrToDate for parsing.
                                if ((_r2 == TChampType.ftmrDate))
                                {
                                    if ((SysUtils.CompareStr(lAlerteDebut, "") == 0))
                                    {
                                        lAlerteDebut = SysUtils.DateToStr(0);
                                    }
                                    if ((SysUtils.CompareStr(aAlerte.ValeurNum1, "") == 0))
                                    {
                                        aAlerte.ValeurNum1 = SysUtils.DateToStr(0);
                                    }
                                    if ((SysUtils.CompareStr(aAlerte.ValeurNum2, "") == 0))
                                    {
                                        aAlerte.ValeurNum2 = SysUtils.DateToStr(0);
                                    }
                                    {
                                        TOperateurAlerte _r7 = aAlerte.Operateur;
                                        if ((_r7 == TOperateurAlerte.opaEgalA))
                                        {
                                            // Dates equal after parsing match, even if their texts
                                            // differ in form.
                                            Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                        == SysUtils.StrToDate(aAlerte.ValeurNum1));
                                        }
                                        else
                                        {
                                            if ((_r7 == TOperateurAlerte.opaDifferentDe))
                                            {
                                                Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                            != SysUtils.StrToDate(aAlerte.ValeurNum1));
                                            }
                                            else
                                            {
                                                if ((_r7 == TOperateurAlerte.opaSuperieurA))
                                                {
                                                    // A later date counts as greater.
                                                    Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                                > SysUtils.StrToDate(aAlerte.ValeurNum1));
                                                }
                                                else
                                                {
                                                    if ((_r7 == TOperateurAlerte.opaSuperieurOuEgalA))
                                                    {
                                                        Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                                    >= SysUtils.StrToDate(aAlerte.ValeurNum1));
                                                    }
                                                    else
                                                    {
                                                        if ((_r7 == TOperateurAlerte.opaInferieurA))
                                                        {
                                                            Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                                        < SysUtils.StrToDate(aAlerte.ValeurNum1));
                                                        }
                                                        else
                                                        {
                                                            if ((_r7 == TOperateurAlerte.opaInferieurOuEgalA))
                                                            {
                                                                Result = (SysUtils.StrToDate(lAlerteDebut) 
                                                                            <= SysUtils.StrToDate(aAlerte.ValeurNum1));
                                                            }
                                                            else
                                                            {
                                                                if ((_r7 == TOperateurAlerte.opaComprisEntre))
                                                                {
                                                                    // Inclusive date range: the cell date may equal
                                                                    // either bound.
                                                                    Result = ((SysUtils.StrToDate(lAlerteDebut) 
                                                                                >= SysUtils.StrToDate(aAlerte.ValeurNum1)) 
                                                                                && (SysUtils.StrToDate(lAlerteDebut) 
                                                                                <= SysUtils.StrToDate(aAlerte.ValeurNum2)));
                                                                }
                                                                else
                                                                {
                                                                    if ((_r7 == TOperateurAlerte.opaNonComprisEntre))
                                                                    {
                                                                        Result = ((SysUtils.StrToDate(lAlerteDebut) 
                                                                                    < SysUtils.StrToDate(aAlerte.ValeurNum1)) 
                                                                                    || (SysUtils.StrToDate(lAlerteDebut) 
                                                                                    > SysUtils.StrToDate(aAlerte.ValeurNum2)));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Time fields: empty texts are replaced before the StrToTime
                                    // calls.
                                    if ((_r2 == TChampType.ftmrTime))
                                    {
                                        // These are the same empty-value defaults as the numeric
                                        // branch, applied before StrToTime.
                                        if ((SysUtils.CompareStr(lAlerteDebut, "") == 0))
                                        {
                                            lAlerteDebut = SysUtils.FloatToStr(0);
                                        }
                                        if ((SysUtils.CompareStr(aAlerte.ValeurNum1, "") == 0))
                                        {
                                            aAlerte.ValeurNum1 = SysUtils.FloatToStr(0);
                                        }
                                        if ((SysUtils.CompareStr(aAlerte.ValeurNum2, "") == 0))
                                        {
                                            aAlerte.ValeurNum2 = SysUtils.FloatToStr(0);
                                        }
                                        {
                                            TOperateurAlerte _r8 = aAlerte.Operateur;
                                            if ((_r8 == TOperateurAlerte.opaEgalA))
                                            {
                                                // The parsed times must be equal for opaEgalA to
                                                // match.
                                                Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                            == SysUtils.StrToTime(aAlerte.ValeurNum1));
                                            }
                                            else
                                            {
                                                if ((_r8 == TOperateurAlerte.opaDifferentDe))
                                                {
                                                    Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                                != SysUtils.StrToTime(aAlerte.ValeurNum1));
                                                }
                                                else
                                                {
                                                    if ((_r8 == TOperateurAlerte.opaSuperieurA))
                                                    {
                                                        Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                                    > SysUtils.StrToTime(aAlerte.ValeurNum1));
                                                    }
                                                    else
                                                    {
                                                        if ((_r8 == TOperateurAlerte.opaSuperieurOuEgalA))
                                                        {
                                                            Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                                        >= SysUtils.StrToTime(aAlerte.ValeurNum1));
                                                        }
                                                        else
                                                        {
                                                            if ((_r8 == TOperateurAlerte.opaInferieurA))
                                                            {
                                                                Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                                            < SysUtils.StrToTime(aAlerte.ValeurNum1));
                                                            }
                                                            else
                                                            {
                                                                if ((_r8 == TOperateurAlerte.opaInferieurOuEgalA))
                                                                {
                                                                    Result = (SysUtils.StrToTime(lAlerteDebut) 
                                                                                <= SysUtils.StrToTime(aAlerte.ValeurNum1));
                                                                }
                                                                else
                                                                {
                                                                    if ((_r8 == TOperateurAlerte.opaComprisEntre))
                                                                    {
                                                                        // Inclusive time range: the cell time may equal
                                                                        // either bound.
                                                                        Result = ((SysUtils.StrToTime(lAlerteDebut) 
                                                                                    >= SysUtils.StrToTime(aAlerte.ValeurNum1)) 
                                                                                    && (SysUtils.StrToTime(lAlerteDebut) 
                                                                                    <= SysUtils.StrToTime(aAlerte.ValeurNum2)));
                                                                    }
                                                                    else
                                                                    {
                                                                        if ((_r8 == TOperateurAlerte.opaNonComprisEntre))
                                                                        {
                                                                            Result = ((SysUtils.StrToTime(lAlerteDebut) 
                                                                                        < SysUtils.StrToTime(aAlerte.ValeurNum1)) 
                                                                                        || (SysUtils.StrToTime(lAlerteDebut) 
                                                                                        > SysUtils.StrToTime(aAlerte.ValeurNum2)));
                                                                        }
                                                                        else
                                                                        {
                                                                            // Unlike the other branches, the time branch sets
                                                                            // false explicitly for an operator it does not
                                                                            // handle. The result is the same as the default.
                                                                            Result = false;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A return type other than text, boolean, numeric,
                                        // date-time, date or time gives no match.
                                        Result = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // False unless a branch set it true. Parsing failures in the typed branches raise
            // exceptions out of this method, so they never reach this return.
            return Result;
        }
    }
}
