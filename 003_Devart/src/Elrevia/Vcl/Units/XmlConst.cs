/*
 * Holds resource keys, not display text: a caller passes one to LoadResource with typeof(XmlConst)
 * and gets the message text back, as ClrXmlDom does with SNodeExpected when GetCLRNode receives
 * null. The values are constants, so reading one never runs the static constructor. That
 * constructor runs only when a static method such as EnsureInitialized is called or when
 * RunClassConstructor forces it, as ClrXmlDom's static constructor does.
 */
using System;

namespace Elrevia.Vcl.Units
{
  using Elrevia.Delphi;
  using Elrevia.Delphi.Units;
  using System.Runtime.CompilerServices;

  // Type Declarations
  public sealed class XmlConst
  {
    /// <summary>
    /// Each key is "Elrevia.Vcl.XmlConst:" followed by the constant's own name. Lookups such as
    /// LoadResource(typeof(XmlConst), key) depend on that exact text, so changing a value without
    /// changing its resource entry breaks the message lookup. Because these are const, callers
    /// compile the literal in and must be rebuilt if a value changes. The attribute marks each
    /// string as a resource key, not as display text.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SDuplicateRegistration = "Elrevia.Vcl.XmlConst:SDuplicateRegistration";
    /// <summary>
    /// Declaration order has no effect in code, because each constant is read by name and its value
    /// is compiled into the caller.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SNoMatchingDOMVendor = "Elrevia.Vcl.XmlConst:SNoMatchingDOMVendor";
    [TResourceKeyStringAttribute]
    public const string SNoDOMNodeEx = "Elrevia.Vcl.XmlConst:SNoDOMNodeEx";
    [TResourceKeyStringAttribute]
    public const string SDOMNotSupported = "Elrevia.Vcl.XmlConst:SDOMNotSupported";
    /// <summary>
    /// The only key in this document that is looked up directly: GetCLRNode in ClrXmlDom loads it
    /// as the message of the DOMException thrown for a null node.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SNodeExpected = "Elrevia.Vcl.XmlConst:SNodeExpected";
    [TResourceKeyStringAttribute]
    public const string SMSDOMNotInstalled = "Elrevia.Vcl.XmlConst:SMSDOMNotInstalled";
    [TResourceKeyStringAttribute]
    public const string SNotImplemented = "Elrevia.Vcl.XmlConst:SNotImplemented";
    /// <summary>
    /// From here to SINVALID_ACCESS_ERR the names are upper case with underscores, unlike the rest.
    /// Any such key must still keep the class prefix followed by exactly this spelling, including
    /// case, or its lookup text no longer matches.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SINDEX_SIZE_ERR = "Elrevia.Vcl.XmlConst:SINDEX_SIZE_ERR";
    [TResourceKeyStringAttribute]
    public const string SDOMSTRING_SIZE_ERR = "Elrevia.Vcl.XmlConst:SDOMSTRING_SIZE_ERR";
    [TResourceKeyStringAttribute]
    public const string SHIERARCHY_REQUEST_ERR = "Elrevia.Vcl.XmlConst:SHIERARCHY_REQUEST_ERR";
    [TResourceKeyStringAttribute]
    public const string SWRONG_DOCUMENT_ERR = "Elrevia.Vcl.XmlConst:SWRONG_DOCUMENT_ERR";
    [TResourceKeyStringAttribute]
    public const string SINVALID_CHARACTER_ERR = "Elrevia.Vcl.XmlConst:SINVALID_CHARACTER_ERR";
    [TResourceKeyStringAttribute]
    public const string SNO_DATA_ALLOWED_ERR = "Elrevia.Vcl.XmlConst:SNO_DATA_ALLOWED_ERR";
    [TResourceKeyStringAttribute]
    public const string SNO_MODIFICATION_ALLOWED_ERR = "Elrevia.Vcl.XmlConst:SNO_MODIFICATION_ALLOWED_ERR";
    [TResourceKeyStringAttribute]
    public const string SNOT_FOUND_ERR = "Elrevia.Vcl.XmlConst:SNOT_FOUND_ERR";
    [TResourceKeyStringAttribute]
    public const string SNOT_SUPPORTED_ERR = "Elrevia.Vcl.XmlConst:SNOT_SUPPORTED_ERR";
    [TResourceKeyStringAttribute]
    public const string SINUSE_ATTRIBUTE_ERR = "Elrevia.Vcl.XmlConst:SINUSE_ATTRIBUTE_ERR";
    [TResourceKeyStringAttribute]
    public const string SINVALID_STATE_ERR = "Elrevia.Vcl.XmlConst:SINVALID_STATE_ERR";
    [TResourceKeyStringAttribute]
    public const string SSYNTAX_ERR = "Elrevia.Vcl.XmlConst:SSYNTAX_ERR";
    [TResourceKeyStringAttribute]
    public const string SINVALID_MODIFICATION_ERR = "Elrevia.Vcl.XmlConst:SINVALID_MODIFICATION_ERR";
    [TResourceKeyStringAttribute]
    public const string SNAMESPACE_ERR = "Elrevia.Vcl.XmlConst:SNAMESPACE_ERR";
    [TResourceKeyStringAttribute]
    public const string SINVALID_ACCESS_ERR = "Elrevia.Vcl.XmlConst:SINVALID_ACCESS_ERR";
    /// <summary>
    /// Like every other key, this one is a plain string with no format arguments of its own; any
    /// placeholders belong to the resource text it resolves to.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SBadTransformArgs = "Elrevia.Vcl.XmlConst:SBadTransformArgs";
    [TResourceKeyStringAttribute]
    public const string SErrorWritingFile = "Elrevia.Vcl.XmlConst:SErrorWritingFile";
    [TResourceKeyStringAttribute]
    public const string SUnhandledXercesErr = "Elrevia.Vcl.XmlConst:SUnhandledXercesErr";
    [TResourceKeyStringAttribute]
    public const string SDOMError = "Elrevia.Vcl.XmlConst:SDOMError";
    /// <summary>
    /// Each key is unique because it repeats its own member name, so two constants can never
    /// resolve to the same message unless their names are made equal.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SNotActive = "Elrevia.Vcl.XmlConst:SNotActive";
    [TResourceKeyStringAttribute]
    public const string SNodeNotFound = "Elrevia.Vcl.XmlConst:SNodeNotFound";
    [TResourceKeyStringAttribute]
    public const string SMissingNode = "Elrevia.Vcl.XmlConst:SMissingNode";
    [TResourceKeyStringAttribute]
    public const string SNoAttributes = "Elrevia.Vcl.XmlConst:SNoAttributes";
    [TResourceKeyStringAttribute]
    public const string SInvalidNodeType = "Elrevia.Vcl.XmlConst:SInvalidNodeType";
    [TResourceKeyStringAttribute]
    public const string SMismatchedRegItems = "Elrevia.Vcl.XmlConst:SMismatchedRegItems";
    [TResourceKeyStringAttribute]
    public const string SNotSingleTextNode = "Elrevia.Vcl.XmlConst:SNotSingleTextNode";
    [TResourceKeyStringAttribute]
    public const string SNoDOMParseOptions = "Elrevia.Vcl.XmlConst:SNoDOMParseOptions";
    [TResourceKeyStringAttribute]
    public const string SNotOnHostedNode = "Elrevia.Vcl.XmlConst:SNotOnHostedNode";
    [TResourceKeyStringAttribute]
    public const string SMissingItemTag = "Elrevia.Vcl.XmlConst:SMissingItemTag";
    [TResourceKeyStringAttribute]
    public const string SNodeReadOnly = "Elrevia.Vcl.XmlConst:SNodeReadOnly";
    [TResourceKeyStringAttribute]
    public const string SUnsupportedEncoding = "Elrevia.Vcl.XmlConst:SUnsupportedEncoding";
    [TResourceKeyStringAttribute]
    public const string SNoRefresh = "Elrevia.Vcl.XmlConst:SNoRefresh";
    [TResourceKeyStringAttribute]
    public const string SMissingFileName = "Elrevia.Vcl.XmlConst:SMissingFileName";
    /// <summary>
    /// Short names like SLine still get the full prefixed key, so the key text stays distinct from
    /// any same-named key carrying another class's prefix.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SLine = "Elrevia.Vcl.XmlConst:SLine";
    [TResourceKeyStringAttribute]
    public const string SUnknown = "Elrevia.Vcl.XmlConst:SUnknown";
    [TResourceKeyStringAttribute]
    public const string SInvalidSchema = "Elrevia.Vcl.XmlConst:SInvalidSchema";
    [TResourceKeyStringAttribute]
    public const string SNoLocalTypeName = "Elrevia.Vcl.XmlConst:SNoLocalTypeName";
    [TResourceKeyStringAttribute]
    public const string SUnknownDataType = "Elrevia.Vcl.XmlConst:SUnknownDataType";
    [TResourceKeyStringAttribute]
    public const string SInvalidValue = "Elrevia.Vcl.XmlConst:SInvalidValue";
    [TResourceKeyStringAttribute]
    public const string SInvalidGroupDecl = "Elrevia.Vcl.XmlConst:SInvalidGroupDecl";
    [TResourceKeyStringAttribute]
    public const string SMissingName = "Elrevia.Vcl.XmlConst:SMissingName";
    [TResourceKeyStringAttribute]
    public const string SInvalidDerivation = "Elrevia.Vcl.XmlConst:SInvalidDerivation";
    [TResourceKeyStringAttribute]
    public const string SNoNameOnRef = "Elrevia.Vcl.XmlConst:SNoNameOnRef";
    [TResourceKeyStringAttribute]
    public const string SNoGlobalRef = "Elrevia.Vcl.XmlConst:SNoGlobalRef";
    [TResourceKeyStringAttribute]
    public const string SNoRefPropSet = "Elrevia.Vcl.XmlConst:SNoRefPropSet";
    [TResourceKeyStringAttribute]
    public const string SSetGroupRefProp = "Elrevia.Vcl.XmlConst:SSetGroupRefProp";
    [TResourceKeyStringAttribute]
    public const string SNoContentModel = "Elrevia.Vcl.XmlConst:SNoContentModel";
    [TResourceKeyStringAttribute]
    public const string SNoFacetsAllowed = "Elrevia.Vcl.XmlConst:SNoFacetsAllowed";
    [TResourceKeyStringAttribute]
    public const string SNotBuiltInType = "Elrevia.Vcl.XmlConst:SNotBuiltInType";
    [TResourceKeyStringAttribute]
    public const string SBuiltInType = "Elrevia.Vcl.XmlConst:SBuiltInType";
    /// <summary>
    /// S99TransDesc begins with a digit after the S, which is a valid identifier, and its key keeps
    /// that spelling unchanged.
    /// </summary>
    [TResourceKeyStringAttribute]
    public const string SXMLDataTransDesc = "Elrevia.Vcl.XmlConst:SXMLDataTransDesc";
    [TResourceKeyStringAttribute]
    public const string S99TransDesc = "Elrevia.Vcl.XmlConst:S99TransDesc";
    [TResourceKeyStringAttribute]
    public const string SDTDTransDesc = "Elrevia.Vcl.XmlConst:SDTDTransDesc";
    [TResourceKeyStringAttribute]
    public const string SXDRTransDesc = "Elrevia.Vcl.XmlConst:SXDRTransDesc";

    /// <summary>
    /// A static constructor also means the type is initialized just before its first static method
    /// call, rather than at some earlier point the runtime picks.
    /// </summary>
    static XmlConst()
    {
      // Makes sure Elrevia.Delphi.Units.System's static state exists before this class counts as
      // initialized.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      XmlConst.EnsureInitialized();
    }

    /// <summary>
    /// The empty body is enough, because C# runs the static constructor before any static method of
    /// the class executes. Calling this method therefore triggers the setup above exactly once, and
    /// later calls do nothing.
    /// </summary>
    public static void EnsureInitialized()
    {
    }
  }
}
