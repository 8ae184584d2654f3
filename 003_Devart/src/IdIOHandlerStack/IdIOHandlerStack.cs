/*
 * Declares nested factories for several classes: a connect thread, more exception types, a
 * thread-safe integer and its base, a mask list, and a display-mask class with its web subclass.
 * Each follows the same pattern of a static Instance, a type handle and, except at a root, a
 * parent-factory link. TmrMasqueFactory adds virtual class-level methods that convert number and
 * date masks between a native form (',' for thousands, '.' for decimals, '$' for currency, plus
 * named mask constants) and the form given by the current locale settings. Its loading method
 * fills the shared mask list from the registry, pairing each native mask with its local
 * translation. The local-to-native translation calls the native-to-local one to recognise date and
 * time masks, and both read the global SysUtils separators and formats at call time.
 */
#pragma warning disable 1574, 1723, 0109
namespace IdIOHandlerStack {
internal partial class TIdConnectThread : Elrevia.Vcl.TThread
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    protected internal new partial class TIdConnectThreadFactory : Elrevia.Vcl.TThread.ThreadFactory
    {
        /// <summary>
        /// Typed Instance for the connect-thread factory; it hides ThreadFactory.Instance.
        /// </summary>
        public static new TIdConnectThreadFactory Instance;
        static TIdConnectThreadFactory()
        {
            Instance = new TIdConnectThread.TIdConnectThreadFactory();
            // Initializes TIdConnectThread's static state after Instance is assigned.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdConnectThread).TypeHandle);
        }
        
        public TIdConnectThreadFactory()
        {
            FInstanceTypeHandle = typeof(TIdConnectThread).TypeHandle;
            // The parent is the TThread ThreadFactory, so walking up the chain reaches the generic
            // thread factory.
            FClassParent = Elrevia.Vcl.TThread.ThreadFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for TIdConnectThread
        /// </summary>
        public override object CreateInstance(bool CreateSuspended)
        {
            // CreateSuspended is passed unchanged to the TIdConnectThread constructor. This is the
            // only CreateInstance overload this factory overrides.
            object result = new IdIOHandlerStack.TIdConnectThread(CreateSuspended);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdConnectException : IdException.EIdException
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdConnectExceptionFactory : IdException.EIdException.EIdExceptionFactory
    {
        /// <summary>
        /// Typed Instance for the connect-exception factory.
        /// </summary>
        public static new EIdConnectExceptionFactory Instance;
        static EIdConnectExceptionFactory()
        {
            Instance = new EIdConnectException.EIdConnectExceptionFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdConnectException).TypeHandle);
        }
        
        public EIdConnectExceptionFactory()
        {
            FInstanceTypeHandle = typeof(EIdConnectException).TypeHandle;
            // EIdConnectException derives directly from EIdException, so its parent is the base
            // exception factory.
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdConnectException
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdConnectException(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdConnectException
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdConnectException();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdConnectException
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdConnectException(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdConnectTimeout : IdException.EIdException
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class EIdConnectTimeoutFactory : IdException.EIdException.EIdExceptionFactory
    {
        /// <summary>
        /// Typed Instance for the connect-timeout factory.
        /// </summary>
        public static new EIdConnectTimeoutFactory Instance;
        static EIdConnectTimeoutFactory()
        {
            Instance = new EIdConnectTimeout.EIdConnectTimeoutFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdConnectTimeout).TypeHandle);
        }
        
        public EIdConnectTimeoutFactory()
        {
            FInstanceTypeHandle = typeof(EIdConnectTimeout).TypeHandle;
            // Parent is EIdExceptionFactory, because EIdConnectTimeout derives straight from
            // EIdException.
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdConnectTimeout
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdConnectTimeout(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdConnectTimeout
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdConnectTimeout();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdConnectTimeout
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdConnectTimeout(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdClosedSocket : IdException.EIdException
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdClosedSocketFactory : IdException.EIdException.EIdExceptionFactory
    {
        /// <summary>
        /// Typed Instance for the closed-socket factory.
        /// </summary>
        public static new EIdClosedSocketFactory Instance;
        static EIdClosedSocketFactory()
        {
            Instance = new EIdClosedSocket.EIdClosedSocketFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdClosedSocket).TypeHandle);
        }
        
        public EIdClosedSocketFactory()
        {
            FInstanceTypeHandle = typeof(EIdClosedSocket).TypeHandle;
            // Chains directly to the base exception factory.
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdClosedSocket
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdClosedSocket(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdClosedSocket
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdClosedSocket();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdClosedSocket
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdClosedSocket(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdExceptionCore {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdExceptionCore")]
public partial class EIdReadTimeout : IdException.EIdException
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class EIdReadTimeoutFactory : IdException.EIdException.EIdExceptionFactory
    {
        /// <summary>
        /// Typed Instance for the read-timeout factory.
        /// </summary>
        public static new EIdReadTimeoutFactory Instance;
        static EIdReadTimeoutFactory()
        {
            Instance = new EIdReadTimeout.EIdReadTimeoutFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EIdReadTimeout).TypeHandle);
        }
        
        public EIdReadTimeoutFactory()
        {
            FInstanceTypeHandle = typeof(EIdReadTimeout).TypeHandle;
            // Parent is EIdExceptionFactory.Instance, matching EIdReadTimeout's direct base.
            FClassParent = IdException.EIdException.EIdExceptionFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for EIdReadTimeout
        /// </summary>
        public override object CreateInstance(string AMsg)
        {
            object result = new IdExceptionCore.EIdReadTimeout(AMsg);
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdReadTimeout
        /// </summary>
        public override object CreateInstance()
        {
            object result = new IdExceptionCore.EIdReadTimeout();
            return result;
        }
        
        /// <summary>
        /// Constructor for EIdReadTimeout
        /// </summary>
        public override object CreateInstance(string message, System.Exception innerException)
        {
            object result = new IdExceptionCore.EIdReadTimeout(message, innerException);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace IdThreadSafe {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("IdThreadSafe")]
public partial class TIdThreadSafeInteger : TIdThreadSafe
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class TIdThreadSafeIntegerFactory : TIdThreadSafe.TIdThreadSafeFactory
    {
        /// <summary>
        /// Typed Instance for the thread-safe integer factory; it hides
        /// TIdThreadSafeFactory.Instance.
        /// </summary>
        public static new TIdThreadSafeIntegerFactory Instance;
        static TIdThreadSafeIntegerFactory()
        {
            Instance = new TIdThreadSafeInteger.TIdThreadSafeIntegerFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdThreadSafeInteger).TypeHandle);
        }
        
        public TIdThreadSafeIntegerFactory()
        {
            FInstanceTypeHandle = typeof(TIdThreadSafeInteger).TypeHandle;
            // TIdThreadSafeFactory is the parent, mirroring TIdThreadSafeInteger deriving from
            // TIdThreadSafe.
            FClassParent = TIdThreadSafe.TIdThreadSafeFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for TIdThreadSafeInteger
        /// </summary>
        public override object CreateInstance()
        {
            // This chain has only a parameterless CreateInstance, unlike the three overloads of
            // the exception factories.
            object result = new IdThreadSafe.TIdThreadSafeInteger();
            return result;
        }
    }
    #pragma warning disable 1591
}
[Elrevia.Delphi.TUnitNameAttribute("IdThreadSafe")]
public partial class TIdThreadSafe : System.IDisposable
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class TIdThreadSafeFactory : Elrevia.Delphi.ClassReference
    {
        /// <summary>
        /// Declared without new because TIdThreadSafeFactory derives directly from ClassReference
        /// and is the root of its chain.
        /// </summary>
        public static TIdThreadSafeFactory Instance;
        static TIdThreadSafeFactory()
        {
            Instance = new TIdThreadSafe.TIdThreadSafeFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIdThreadSafe).TypeHandle);
        }
        
        public TIdThreadSafeFactory()
        {
            // No FClassParent is assigned, so this root factory keeps whatever value the
            // ClassReference base leaves in that field.
            FInstanceTypeHandle = typeof(TIdThreadSafe).TypeHandle;
        }
        
        /// <summary>
        /// Constructor for TIdThreadSafe
        /// </summary>
        public virtual object CreateInstance()
        {
            // Virtual, so TIdThreadSafeIntegerFactory's override builds the derived class when
            // called through this type.
            object result = new IdThreadSafe.TIdThreadSafe();
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace mrMasque {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("mrMasque")]
public partial class TmrMasqueList : Elrevia.Vcl.TList
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public new partial class TmrMasqueListFactory : Elrevia.Vcl.TList.ListFactory
    {
        /// <summary>
        /// Typed Instance for the mask-list factory; it hides TList.ListFactory.Instance.
        /// </summary>
        public static new TmrMasqueListFactory Instance;
        static TmrMasqueListFactory()
        {
            Instance = new TmrMasqueList.TmrMasqueListFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMasqueList).TypeHandle);
        }
        
        public TmrMasqueListFactory()
        {
            FInstanceTypeHandle = typeof(TmrMasqueList).TypeHandle;
            // Parent is the generic list factory, mirroring TmrMasqueList deriving from TList.
            FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for TmrMasqueList
        /// </summary>
        public override object CreateInstance()
        {
            object result = new mrMasque.TmrMasqueList();
            return result;
        }
    }
    #pragma warning disable 1591
}
[Elrevia.Delphi.TUnitNameAttribute("mrMasque")]
public partial class TmrMasque
{
    #pragma warning restore 1591
    [System.CLSCompliantAttribute(false)]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public partial class TmrMasqueFactory : Elrevia.Delphi.ClassReference
    {
        /// <summary>
        /// Root factory of the mask chain; like TIdThreadSafeFactory, it sets no parent.
        /// </summary>
        public static TmrMasqueFactory Instance;
        static TmrMasqueFactory()
        {
            Instance = new TmrMasque.TmrMasqueFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMasque).TypeHandle);
        }
        
        public TmrMasqueFactory()
        {
            FInstanceTypeHandle = typeof(TmrMasque).TypeHandle;
        }
        
        /// <summary>
        /// Returns false in this base factory. Because it is virtual, a subclass factory can return
        /// a different answer.
        /// </summary>
        protected internal virtual bool InterneClassIsTraductionUtiliseTableur()
        {
            bool result = false;
            return result;
        }
        
        /// <summary>
        /// Converts a mask in local form into native form. Named standard and text masks map to
        /// themselves. A numeric mask has its locale characters swapped for native ones through
        /// intermediate markers. A date or time mask is recognised by comparing it with the local
        /// form of each native date/time constant. Anything else is returned unchanged.
        /// </summary>
        protected internal virtual string InterneClassTraduireLocalNatif(object aTableur, string aMasqueLocal)
        {
            string result;
            // CompareStr is an exact, case-sensitive comparison. A match on the standard mask
            // returns the constant before any numeric processing.
            if (Elrevia.Delphi.Units.System.CompareStr(aMasqueLocal, mrConstante.Units.mrConstante.cMasqueStandard) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueStandard;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueLocal, mrConstante.Units.mrConstante.cMasqueTexte) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueTexte;
            }
            else if ((Elrevia.Delphi.Units.System.Pos("0", aMasqueLocal) != 0) || (Elrevia.Delphi.Units.System.Pos("#", aMasqueLocal) != 0))
            {
                // A mask containing a '0' or '#' anywhere is treated as numeric. This test comes
                // before the date checks, so a date or time mask containing either character also
                // takes this path.
                result = aMasqueLocal;
                // The local decimal separator is moved to the cSepDecimale marker before the
                // thousands separator is touched, so one separator is never mistaken for the
                // other.
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, Elrevia.Vcl.Units.SysUtils.DecimalSeparator, TraduireLocalNatifConstantes.cSepDecimale, (Elrevia.Vcl.TReplaceFlags)1);
                // When the locale groups digits with a non-breaking space (U+00A0), a mask typed
                // with an ordinary space is accepted too, because that space is mapped to the
                // thousands marker.
                if (Elrevia.Delphi.Units.System.CompareStr(Elrevia.Vcl.Units.SysUtils.ThousandSeparator, "\u00A0") == 0)
                {
                    result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, " ", TraduireLocalNatifConstantes.cSepMillier, (Elrevia.Vcl.TReplaceFlags)1);
                }
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cSepMillier, TraduireLocalNatifConstantes.cSepMillier, (Elrevia.Vcl.TReplaceFlags)1);
                // Any remaining local thousands separator becomes the cSepMillier marker.
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, Elrevia.Vcl.Units.SysUtils.ThousandSeparator, TraduireLocalNatifConstantes.cSepMillier, (Elrevia.Vcl.TReplaceFlags)1);
                // Pos is 1-based and returns 0 when the text is absent, so this block runs only if
                // the locale currency string occurs in the mask.
                if (Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.Units.SysUtils.CurrencyString, result) != 0)
                {
                    result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, Elrevia.Vcl.Units.SysUtils.CurrencyString, TraduireLocalNatifConstantes.cCharCurrency, (Elrevia.Vcl.TReplaceFlags)1);
                    // When the currency does not open the mask, a thousands marker next to it was
                    // really the gap between amount and currency, so it goes back to a plain
                    // space. Example with decimal ',', thousands U+00A0 and currency '€': the mask
                    // '0,00 €' has become 0 cSepDecimale 00 cSepMillier cCharCurrency, and this
                    // step gives 0 cSepDecimale 00 space cCharCurrency.
                    if (Elrevia.Delphi.Units.System.Pos(TraduireLocalNatifConstantes.cCharCurrency, result) != 1)
                    {
                        result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cSepMillier + TraduireLocalNatifConstantes.cCharCurrency, " " + TraduireLocalNatifConstantes.cCharCurrency, (Elrevia.Vcl.TReplaceFlags)1);
                        result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cCharCurrency + TraduireLocalNatifConstantes.cSepMillier, TraduireLocalNatifConstantes.cCharCurrency + " ", (Elrevia.Vcl.TReplaceFlags)1);
                    }
                }
                // Markers turn into native characters only at the end. Continuing the example,
                // '0,00 €' ends as '0.00 $'.
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cSepMillier, ",", (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cSepDecimale, ".", (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireLocalNatifConstantes.cCharCurrency, "$", (Elrevia.Vcl.TReplaceFlags)1);
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateHeure), aMasqueLocal) == 0)
            {
                // Each date/time constant is first translated to local form, using the current
                // ShortDateFormat and related settings, then compared with aMasqueLocal. If two
                // local forms are identical, the first in this order wins: date-time, short date,
                // long date, short time, long time.
                result = mrConstante.Units.mrConstante.cMasqueDateHeure;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateCourte), aMasqueLocal) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueDateCourte;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueDateLongue), aMasqueLocal) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueDateLongue;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueHeureCourte), aMasqueLocal) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueHeureCourte;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(InterneClassTraduireNatifLocal(aTableur, mrConstante.Units.mrConstante.cMasqueHeureLongue), aMasqueLocal) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueHeureLongue;
            }
            else
            {
                // Any mask not recognised above is returned unchanged.
                result = aMasqueLocal;
            }
            return result;
        }
        
        /// <summary>
        /// Converts a native mask into the current locale's form. This is the inverse of
        /// InterneClassTraduireLocalNatif, which also calls this method to build the local date and
        /// time strings it compares against.
        /// </summary>
        protected internal virtual string InterneClassTraduireNatifLocal(object aTableur, string aMasqueNatif)
        {
            string result;
            // Standard and text masks are the same in both forms.
            if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueStandard) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueStandard;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueTexte) == 0)
            {
                result = mrConstante.Units.mrConstante.cMasqueTexte;
            }
            else if ((Elrevia.Delphi.Units.System.Pos("0", aMasqueNatif) != 0) || (Elrevia.Delphi.Units.System.Pos("#", aMasqueNatif) != 0))
            {
                result = aMasqueNatif;
                // The native ',', '.' and '$' are moved to markers first. If '.' were replaced
                // straight by a ',' decimal separator, the later ',' step would rewrite it again.
                // Example with decimal ',', thousands U+00A0 and currency '€': '0.00 $' becomes
                // '0,00 €'.
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, ",", TraduireNatifLocalConstantes.cSepMillier, (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, ".", TraduireNatifLocalConstantes.cSepDecimale, (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, "$", TraduireNatifLocalConstantes.cCharCurrency, (Elrevia.Vcl.TReplaceFlags)1);
                // Markers are replaced by the locale settings in effect at this call, so the same
                // native mask can translate differently after those settings change.
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireNatifLocalConstantes.cSepMillier, Elrevia.Vcl.Units.SysUtils.ThousandSeparator, (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireNatifLocalConstantes.cSepDecimale, Elrevia.Vcl.Units.SysUtils.DecimalSeparator, (Elrevia.Vcl.TReplaceFlags)1);
                result = Elrevia.Vcl.Units.SysUtils.StringReplace(result, TraduireNatifLocalConstantes.cCharCurrency, Elrevia.Vcl.Units.SysUtils.CurrencyString, (Elrevia.Vcl.TReplaceFlags)1);
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateCourte) == 0)
            {
                // Date and time constants map to the current global SysUtils formats, not to fixed
                // strings.
                result = Elrevia.Vcl.Units.SysUtils.ShortDateFormat;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateLongue) == 0)
            {
                result = Elrevia.Vcl.Units.SysUtils.LongDateFormat;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueHeureCourte) == 0)
            {
                result = Elrevia.Vcl.Units.SysUtils.ShortTimeFormat;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueHeureLongue) == 0)
            {
                result = Elrevia.Vcl.Units.SysUtils.LongTimeFormat;
            }
            else if (Elrevia.Delphi.Units.System.CompareStr(aMasqueNatif, mrConstante.Units.mrConstante.cMasqueDateHeure) == 0)
            {
                // The combined mask is the short date and short time formats joined by one space.
                // The local-to-native check for cMasqueDateHeure compares against exactly this
                // string.
                result = Elrevia.Vcl.Units.SysUtils.ShortDateFormat + " " + Elrevia.Vcl.Units.SysUtils.ShortTimeFormat;
            }
            else
            {
                // An unrecognised native mask is returned as it is.
                result = aMasqueNatif;
            }
            return result;
        }
        
        /// <summary>
        /// Rebuilds the shared mask list. Under the product condition below, each value under the
        /// display-mask registry key is read as a native mask and stored with its local
        /// translation. The loaded flag is then set and the standard masks are created. aTableur is
        /// used only as the argument passed on to the translation method.
        /// </summary>
        protected internal virtual void InterneClassChargerMasqueAffichage(object aTableur)
        {
            // Saves the decimal separator in effect at load time in a global next to the list.
            mrMasque.Units.mrMasque.mrMasque_DecimalSeparator = Elrevia.Vcl.Units.SysUtils.DecimalSeparator;
            // The shared list is emptied even when the registry is not read. In that case the list
            // holds only what CreerMasqueStandard adds.
            mrMasque.Units.mrMasque.mrMasqueList.Clear();
            // Registry masks are read only when GetIsBuilderAndCo() is true and the product is not
            // pPage.
            if (mrCommun.Units.mrCommun.GetIsBuilderAndCo() && (mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pPage))
            {
                Elrevia.Vcl.TRegistry lRegistry = new Elrevia.Vcl.TRegistry();
                // The root key is set to this fixed value before any key is tested.
                lRegistry.RootKey = 2147483649u;
                Elrevia.Vcl.TStringList lListeValeurs = new Elrevia.Vcl.TStringList();
                try
                {
                    // If the key is absent, nothing is added, and the finally block still releases
                    // the list and the registry object.
                    if (lRegistry.KeyExists(mrCommun.Units.mrCommun.GetKeyMasqueAffichage()))
                    {
                        mrMasque.Units.mrMasque.mrMasqueList.Clear();
                        // Passing true lets OpenKey create the key; here the key has already been
                        // found to exist.
                        lRegistry.OpenKey(mrCommun.Units.mrCommun.GetKeyMasqueAffichage(), true);
                        // Every value name under the key stands for one stored mask. The loop
                        // below reads each value as a string by its name.
                        lRegistry.GetValueNames(lListeValeurs);
                        {
                            // Count - 1 is an inclusive bound, so with no values the loop body
                            // does not run.
                            System.Int32 stop3 = lListeValeurs.Count - 1;
                            for (System.Int32 i = 0; i <= stop3; i += 1)
                            {
                                System.String lMasqueNatif = lRegistry.ReadString(((Elrevia.Vcl.TStrings)lListeValeurs)[i]);
                                // The local form is computed now, with the current locale. Both
                                // strings and this factory go to ClassCreerMasque, so a subclass
                                // factory's override of the translation applies.
                                mrMasque.Units.mrMasque.mrMasqueList.Add(mrMasque.TmrMasque.ClassCreerMasque(this, lMasqueNatif, InterneClassTraduireNatifLocal(aTableur, lMasqueNatif)));
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even if reading a value throws: the list is freed, the key is closed,
                    // then the registry object is freed.
                    lListeValeurs.Free();
                    lRegistry.CloseKey();
                    lRegistry.Free();
                }
            }
            // The loaded flag is set whether or not the registry branch ran.
            mrMasque.Units.mrMasque.mrMasque_IsMasqueAffichageCharged = true;
            // Called last, so the standard masks are added after any masks read from the registry.
            mrMasque.TmrMasque.CreerMasqueStandard(this);
        }
        
        /// <summary>
        /// Constructor for TmrMasque
        /// </summary>
        public virtual object CreateInstance(string aMasqueNatif, string aMasqueLocal)
        {
            // Base version of the two-string constructor call; TmrMasqueWebFactory overrides it.
            object result = new mrMasque.TmrMasque(aMasqueNatif, aMasqueLocal);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
namespace mrRangeWeb {
#pragma warning restore 1591
[Elrevia.Delphi.TUnitNameAttribute("mrRangeWeb")]
public partial class TmrMasqueWeb : mrMasque.TmrMasque
{
    #pragma warning restore 1591
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new partial class TmrMasqueWebFactory : mrMasque.TmrMasque.TmrMasqueFactory
    {
        /// <summary>
        /// Typed Instance for the web mask factory; it hides TmrMasqueFactory.Instance.
        /// </summary>
        public static new TmrMasqueWebFactory Instance;
        static TmrMasqueWebFactory()
        {
            Instance = new TmrMasqueWeb.TmrMasqueWebFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMasqueWeb).TypeHandle);
        }
        
        public TmrMasqueWebFactory()
        {
            FInstanceTypeHandle = typeof(TmrMasqueWeb).TypeHandle;
            // The parent link mirrors TmrMasqueWeb deriving from TmrMasque. The virtual
            // translation and loading methods reach this factory through TmrMasqueFactory.
            FClassParent = mrMasque.TmrMasque.TmrMasqueFactory.Instance;
        }
        
        /// <summary>
        /// Constructor for TmrMasqueWeb
        /// </summary>
        public override object CreateInstance(string aMasqueNatif, string aMasqueLocal)
        {
            // Code that holds this Instance through a TmrMasqueFactory reference builds
            // TmrMasqueWeb objects from the same two mask strings.
            object result = new mrRangeWeb.TmrMasqueWeb(aMasqueNatif, aMasqueLocal);
            return result;
        }
    }
    #pragma warning disable 1591
}
}
#pragma warning restore 1591
