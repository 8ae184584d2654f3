/*
 * Models a simple-type union node. Its member type names live in the memberTypes attribute, and
 * its inline simpleType children are gathered into a typed collection. AfterConstruction builds
 * that collection once and stores it in FSimpleTypes, which GetSimpleTypes and the SimpleTypes
 * property then return. Member type names are read back from the attribute as a string and are
 * passed through SchemaDef.PrefixedTypeName before being written. The other node members forward
 * to the TXMLSimpleTypeContent base, and the nested factory exposes a shared instance tied to this
 * class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
// TXMLSimpleTypeUnion
[TUnitName("Elrevia.Vcl.XmlSchema")]
public class TXMLSimpleTypeUnion : TXMLSimpleTypeContent, IXMLSimpleTypeUnion, IXMLSchemaNode, IXMLNode, IXMLSimpleContent
{
  /// <summary>
  /// Collection of inline simpleType children. It stays null until AfterConstruction assigns it and
  /// is not reassigned anywhere else in this class.
  /// </summary>
  internal IXMLSimpleTypeDefs FSimpleTypes;

  /// <summary>
  /// Reads the memberTypes attribute as a variant and converts it to a string with VarToWideStr.
  /// Because the method is virtual and the explicit interface member dispatches through it, a
  /// subclass override also serves interface callers.
  /// </summary>
  protected internal virtual string GetMemberTypes()
  {
    string Result = Elrevia.Vcl.Units.Variants.VarToWideStr(OleVariantHelper.op_Implicit(GetAttribute("memberTypes")));

    return Result;
  }

  string IXMLSimpleTypeUnion.GetMemberTypes()
  {
    return this.GetMemberTypes();
  }

  /// <summary>
  /// Returns the stored field rather than building a collection, so repeated calls give the same
  /// reference. If called before AfterConstruction, it returns null.
  /// </summary>
  protected internal IXMLSimpleTypeDefs GetSimpleTypes()
  {
    IXMLSimpleTypeDefs Result = FSimpleTypes;

    return Result;
  }

  IXMLSimpleTypeDefs IXMLSimpleTypeUnion.GetSimpleTypes()
  {
    return this.GetSimpleTypes();
  }

  /// <summary>
  /// Runs the value through SchemaDef.PrefixedTypeName before storing it. Reading MemberTypes back
  /// returns the stored form, which can differ from the string that was set.
  /// </summary>
  protected internal virtual void SetMemberTypes([In] string Value)
  {
    SetAttribute("memberTypes", OleVariantHelper.op_Implicit(SchemaDef.PrefixedTypeName(Value)));
  }

  void IXMLSimpleTypeUnion.SetMemberTypes(string Value)
  {
    this.SetMemberTypes(Value);
  }

  /// <summary>
  /// The collection is created before base.AfterConstruction runs, so it is already assigned during
  /// that step. CreateCollection receives the collection factory, the item interface
  /// IXMLSimpleTypeDef and the simpleType tag name. The cast throws InvalidCastException if the
  /// returned object does not implement IXMLSimpleTypeDefs.
  /// </summary>
  public override void AfterConstruction()
  {
    FSimpleTypes = (IXMLSimpleTypeDefs)CreateCollection(TXMLSimpleTypeDefs.SimpleTypeDefsFactory.Instance, typeof(IXMLSimpleTypeDef), "simpleType", "");
    base.AfterConstruction();
  }

  /// <summary>
  /// Forces the XmlSchema unit's static setup before this type is used. The nested factory's static
  /// constructor triggers this one in turn.
  /// </summary>
  static TXMLSimpleTypeUnion()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Units.XmlSchema).TypeHandle);
  }
  
  /// <summary>
  /// Wraps an existing DOM node with its parent and owner document. FSimpleTypes is not set here
  /// but in AfterConstruction.
  /// </summary>
  public TXMLSimpleTypeUnion([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) :  base(ADOMNode, AParentNode, OwnerDoc)
  {
  }

  /// <summary>
  /// Hosted form, exposed as CreateHosted. When nd is omitted, the default SearchKind value is
  /// passed to the base.
  /// </summary>
  [TIdentifier("CreateHosted")]
  public TXMLSimpleTypeUnion(TXMLNode HostNode, [In] SearchKind nd = default(SearchKind)) :  base(HostNode, nd)
  {
  }

  /// <summary>
  /// From here on, node members forward to the base with the same arguments and return its result
  /// unchanged. GetMemberTypes and SetMemberTypes resolve to this class's GetAttribute and
  /// SetAttribute, so they reach the base through these forwards.
  /// </summary>
  [return: OleVariant]
  protected internal object GetAttribute([In] string AttrName)
  {
    object Result = base.GetAttribute(AttrName);

    return Result;
  }

  object IXMLNode.GetAttribute(string AttrName)
  {
    return this.GetAttribute(AttrName);
  }

  protected internal IXMLNodeList GetAttributeNodes()
  {
    IXMLNodeList Result = base.GetAttributeNodes();

    return Result;
  }

  IXMLNodeList IXMLNode.GetAttributeNodes()
  {
    return this.GetAttributeNodes();
  }

  protected internal IXMLNodeList GetChildNodes()
  {
    IXMLNodeList Result = base.GetChildNodes();

    return Result;
  }

  IXMLNodeList IXMLNode.GetChildNodes()
  {
    return this.GetChildNodes();
  }

  [return: OleVariant]
  protected internal object GetChildValue([In, OleVariant] object IndexOrName)
  {
    object Result = base.GetChildValue(IndexOrName);

    return Result;
  }

  object IXMLNode.GetChildValue(object IndexOrName)
  {
    return this.GetChildValue(IndexOrName);
  }

  protected internal IXMLNodeCollection GetCollection()
  {
    IXMLNodeCollection Result = base.GetCollection();

    return Result;
  }

  IXMLNodeCollection IXMLNode.GetCollection()
  {
    return this.GetCollection();
  }

  protected internal IDOMNode GetDOMNode()
  {
    IDOMNode Result = base.GetDOMNode();

    return Result;
  }

  IDOMNode IXMLNode.GetDOMNode()
  {
    return this.GetDOMNode();
  }

  protected internal bool GetHasChildNodes()
  {
    bool Result = base.GetHasChildNodes();

    return Result;
  }

  bool IXMLNode.GetHasChildNodes()
  {
    return this.GetHasChildNodes();
  }

  protected internal bool GetIsTextElement()
  {
    bool Result = base.GetIsTextElement();

    return Result;
  }

  bool IXMLNode.GetIsTextElement()
  {
    return this.GetIsTextElement();
  }

  protected internal string GetLocalName()
  {
    string Result = base.GetLocalName();

    return Result;
  }

  string IXMLNode.GetLocalName()
  {
    return this.GetLocalName();
  }

  protected internal string GetNamespaceURI()
  {
    string Result = base.GetNamespaceURI();

    return Result;
  }

  string IXMLNode.GetNamespaceURI()
  {
    return this.GetNamespaceURI();
  }

  protected internal string GetNodeName()
  {
    string Result = base.GetNodeName();

    return Result;
  }

  string IXMLNode.GetNodeName()
  {
    return this.GetNodeName();
  }

  protected internal TNodeType GetNodeType()
  {
    TNodeType Result = base.GetNodeType();

    return Result;
  }

  TNodeType IXMLNode.GetNodeType()
  {
    return this.GetNodeType();
  }

  [return: OleVariant]
  protected internal object GetNodeValue()
  {
    object Result = base.GetNodeValue();

    return Result;
  }

  object IXMLNode.GetNodeValue()
  {
    return this.GetNodeValue();
  }

  protected internal IXMLDocument GetOwnerDocument()
  {
    IXMLDocument Result = base.GetOwnerDocument();

    return Result;
  }

  IXMLDocument IXMLNode.GetOwnerDocument()
  {
    return this.GetOwnerDocument();
  }

  protected internal IXMLNode GetParentNode()
  {
    IXMLNode Result = base.GetParentNode();

    return Result;
  }

  IXMLNode IXMLNode.GetParentNode()
  {
    return this.GetParentNode();
  }

  protected internal string GetPrefix()
  {
    string Result = base.GetPrefix();

    return Result;
  }

  string IXMLNode.GetPrefix()
  {
    return this.GetPrefix();
  }

  protected internal bool GetReadOnly()
  {
    bool Result = base.GetReadOnly();

    return Result;
  }

  bool IXMLNode.GetReadOnly()
  {
    return this.GetReadOnly();
  }

  protected internal string GetText()
  {
    string Result = base.GetText();

    return Result;
  }

  string IXMLNode.GetText()
  {
    return this.GetText();
  }

  protected internal string GetXML()
  {
    string Result = base.GetXML();

    return Result;
  }

  string IXMLNode.GetXML()
  {
    return this.GetXML();
  }

  /// <summary>
  /// SetMemberTypes writes through this method, so the prefixed member-type string reaches the base
  /// here.
  /// </summary>
  protected internal void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
  {
    base.SetAttribute(AttrName, Value);
  }

  void IXMLNode.SetAttribute(string AttrName, object Value)
  {
    this.SetAttribute(AttrName, Value);
  }

  protected internal void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
  {
    base.SetChildValue(IndexOrName, Value);
  }

  void IXMLNode.SetChildValue(object IndexOrName, object Value)
  {
    this.SetChildValue(IndexOrName, Value);
  }

  protected internal void SetNodeValue([In, OleVariant] object Value)
  {
    base.SetNodeValue(Value);
  }

  void IXMLNode.SetNodeValue(object Value)
  {
    this.SetNodeValue(Value);
  }

  protected internal void SetReadOnly([In] bool Value)
  {
    base.SetReadOnly(Value);
  }

  void IXMLNode.SetReadOnly(bool Value)
  {
    this.SetReadOnly(Value);
  }

  protected internal void SetText([In] string Value)
  {
    base.SetText(Value);
  }

  void IXMLNode.SetText(string Value)
  {
    this.SetText(Value);
  }

  /// <summary>
  /// Index, including its declared default of -1, is forwarded as given.
  /// </summary>
  protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
  {
    IXMLNode Result = base.AddChild(TagName, Index);

    return Result;
  }

  IXMLNode IXMLNode.AddChild(string TagName, int Index)
  {
    return this.AddChild(TagName, Index);
  }

  protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
  {
    IXMLNode Result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);

    return Result;
  }

  IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
  {
    return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
  }

  protected internal IXMLNode CloneNode(bool Deep)
  {
    IXMLNode Result = base.CloneNode(Deep);

    return Result;
  }

  IXMLNode IXMLNode.CloneNode(bool Deep)
  {
    return this.CloneNode(Deep);
  }

  protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
  {
    base.DeclareNamespace(Prefix, URI);
  }

  void IXMLNode.DeclareNamespace(string Prefix, string URI)
  {
    this.DeclareNamespace(Prefix, URI);
  }

  protected internal string FindNamespaceURI([In] string TagOrPrefix)
  {
    string Result = base.FindNamespaceURI(TagOrPrefix);

    return Result;
  }

  string IXMLNode.FindNamespaceURI(string TagOrPrefix)
  {
    return this.FindNamespaceURI(TagOrPrefix);
  }

  protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
  {
    IXMLNode Result = base.FindNamespaceDecl(NamespaceURI);

    return Result;
  }

  IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
  {
    return this.FindNamespaceDecl(NamespaceURI);
  }

  [return: OleVariant]
  protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
  {
    object Result = base.GetAttributeNS(AttrName, NamespaceURI);

    return Result;
  }

  object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
  {
    return this.GetAttributeNS(AttrName, NamespaceURI);
  }

  protected internal bool HasAttribute([In] string Name)
  {
    bool Result = base.HasAttribute(Name);

    return Result;
  }

  bool IXMLNode.HasAttribute(string Name)
  {
    return this.HasAttribute(Name);
  }

  protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
  {
    bool Result = base.HasAttribute(Name, NamespaceURI);

    return Result;
  }

  bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
  {
    return this.HasAttribute(Name, NamespaceURI);
  }

  protected internal IXMLNode NextSibling()
  {
    IXMLNode Result = base.NextSibling();

    return Result;
  }

  IXMLNode IXMLNode.NextSibling()
  {
    return this.NextSibling();
  }

  protected internal void Normalize()
  {
    base.Normalize();
  }

  void IXMLNode.Normalize()
  {
    this.Normalize();
  }

  protected internal IXMLNode PreviousSibling()
  {
    IXMLNode Result = base.PreviousSibling();

    return Result;
  }

  IXMLNode IXMLNode.PreviousSibling()
  {
    return this.PreviousSibling();
  }

  protected internal void Resync()
  {
    base.Resync();
  }

  void IXMLNode.Resync()
  {
    this.Resync();
  }

  protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
  {
    base.SetAttributeNS(AttrName, NamespaceURI, Value);
  }

  void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
  {
    this.SetAttributeNS(AttrName, NamespaceURI, Value);
  }

  /// <summary>
  /// This string-output overload is not mapped to any interface member here and is reachable only
  /// through a TXMLSimpleTypeUnion reference.
  /// </summary>
  protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
  {
    base.TransformNode(stylesheet, ref output);
  }

  protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
  {
    base.TransformNode(stylesheet, output);
  }

  void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
  {
    this.TransformNode(stylesheet, output);
  }

  /// <summary>
  /// IXMLSchemaNode access to the schema definition goes through this forward to the base.
  /// </summary>
  protected internal IXMLSchemaDef GetSchemaDef()
  {
    IXMLSchemaDef Result = base.GetSchemaDef();

    return Result;
  }

  IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
  {
    return this.GetSchemaDef();
  }
    // // Interface properties over the accessor methods above.
    string IXMLSimpleTypeUnion.MemberTypes { get => GetMemberTypes(); set => SetMemberTypes(value); }
    /// <summary>
    /// SimpleTypes has no setter, so the collection reference cannot be replaced through the
    /// interface. MemberTypes, by contrast, reads and writes through the accessor pair.
    /// </summary>
    IXMLSimpleTypeDefs IXMLSimpleTypeUnion.SimpleTypes => GetSimpleTypes();
    // // Metaclass of this class under the name its callers use.
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class SimpleTypeUnionFactory : TXMLNode.XmlNodeFactory
    {
        /// <summary>
        /// The new modifier hides the inherited Instance. SimpleTypeUnionFactory.Instance therefore
        /// names this object, while TXMLNode.XmlNodeFactory.Instance names the base one.
        /// </summary>
        public static new SimpleTypeUnionFactory Instance;

        static SimpleTypeUnionFactory()
        {
            // Instance is assigned first. Running TXMLSimpleTypeUnion's class constructor
            // afterwards also runs the XmlSchema unit's, so touching the factory initializes the
            // node class.
            Instance = new SimpleTypeUnionFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeUnion).TypeHandle);
        }

        public SimpleTypeUnionFactory()
        {
            // The type handle records which node class this factory stands for.
            FInstanceTypeHandle = typeof(TXMLSimpleTypeUnion).TypeHandle;
            // The parent link points at the TXMLNode factory instance.
            FClassParent = TXMLNode.XmlNodeFactory.Instance;
        }
    }
}
}
