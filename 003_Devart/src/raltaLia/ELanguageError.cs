namespace raltaLia
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    /// <summary>
    /// Raised for a wrong language setting or a missing string identifier.
    /// </summary>
    [TUnitName("raltaLia")]
    public class ELanguageError : Exception
    {
        public ELanguageError(string Msg) : base(Msg)
        {
        }

        public static ELanguageError CreateFmt(LanguageErrorFactory Self, string Msg, object[] Args)
        {
            return new ELanguageError(Elrevia.Vcl.Units.SysUtils.Format(Msg, Args));
        }

        /// <summary>
        /// The class reference of ELanguageError; callers name its singleton StringNotFound.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class LanguageErrorFactory : ClassReference
        {
            public static LanguageErrorFactory StringNotFound;

            public LanguageErrorFactory()
            {
                FInstanceTypeHandle = typeof(ELanguageError).TypeHandle;
            }

            static LanguageErrorFactory()
            {
                StringNotFound = new LanguageErrorFactory();
            }
        }
    }

    /// <summary>
    /// Raised by TsiLangDispatcher when a language component is linked to it at run time.
    /// </summary>
    public delegate void TLinkToDispatcherEvent(object Sender, TsiCustomLang SiComp);
}
