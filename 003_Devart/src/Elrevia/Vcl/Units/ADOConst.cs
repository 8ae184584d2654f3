/*
 * Supplies resource keys for the ADO layer's messages. Each public constant carries
 * TResourceKeyStringAttribute, and its value is a namespaced key, not the message text. Const
 * values are copied into the code that reads them, so reading a key does not run the static
 * constructor. A call to InitializeStatics does run it, and that constructor forces the System
 * unit's initialization first.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Every value is "Elrevia.Vcl.ADOConst:" followed by the member's own name, spelled exactly as
    /// the member is.
    /// </summary>
    public sealed class ADOConst
    {
        /// <summary>
        /// Runs at most once for the type. It forces the System unit's class constructor before
        /// InitializeStatics, so anything there is set up first; the runtime skips that step if
        /// System has already been initialized.
        /// </summary>
        static ADOConst()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            // InitializeStatics has an empty body, so the forced System initialization above is
            // this constructor's only effect.
            InitializeStatics();
        }

        [TResourceKeyStringAttribute]
        public const string SInvalidEnumValue =
                "Elrevia.Vcl.ADOConst:SInvalidEnumValue";

        [TResourceKeyStringAttribute]
        public const string SMissingConnection =
                "Elrevia.Vcl.ADOConst:SMissingConnection";

        [TResourceKeyStringAttribute]
        public const string SNoDetailFilter =
                "Elrevia.Vcl.ADOConst:SNoDetailFilter";

        [TResourceKeyStringAttribute]
        public const string SBookmarksRequired =
                "Elrevia.Vcl.ADOConst:SBookmarksRequired";

        [TResourceKeyStringAttribute]
        public const string SMissingCommandText =
                "Elrevia.Vcl.ADOConst:SMissingCommandText";

        [TResourceKeyStringAttribute]
        public const string SNoResultSet =
                "Elrevia.Vcl.ADOConst:SNoResultSet";

        [TResourceKeyStringAttribute]
        public const string SADOCreateError =
                "Elrevia.Vcl.ADOConst:SADOCreateError";

        [TResourceKeyStringAttribute]
        public const string SEventsNotSupported =
                "Elrevia.Vcl.ADOConst:SEventsNotSupported";

        /// <summary>
        /// The key repeats the member name letter for letter, as every key here does. Renaming this
        /// constant, or sNameAttr and sValueAttr below, means changing its string to match.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string SUsupportedFieldType =
                "Elrevia.Vcl.ADOConst:SUsupportedFieldType";

        [TResourceKeyStringAttribute]
        public const string SNoMatchingADOType =
                "Elrevia.Vcl.ADOConst:SNoMatchingADOType";

        [TResourceKeyStringAttribute]
        public const string SConnectionRequired =
                "Elrevia.Vcl.ADOConst:SConnectionRequired";

        [TResourceKeyStringAttribute]
        public const string SCantRequery =
                "Elrevia.Vcl.ADOConst:SCantRequery";

        [TResourceKeyStringAttribute]
        public const string SNoFilterOptions =
                "Elrevia.Vcl.ADOConst:SNoFilterOptions";

        [TResourceKeyStringAttribute]
        public const string SRecordsetNotOpen =
                "Elrevia.Vcl.ADOConst:SRecordsetNotOpen";

        [TResourceKeyStringAttribute]
        public const string sNameAttr =
                "Elrevia.Vcl.ADOConst:sNameAttr";

        [TResourceKeyStringAttribute]
        public const string sValueAttr =
                "Elrevia.Vcl.ADOConst:sValueAttr";

        /// <summary>
        /// The body is empty, but an outside call still does something. The first call on the type
        /// runs the static constructor, which forces System and runs this body once. Only then does
        /// the caller's own call run.
        /// </summary>
        public static void InitializeStatics()
        {
        }
    }
}
