/*
 * Represents an element declaration in an XML schema tree: a typed, annotated, referenceable
 * schema node. Most members are explicit interface implementations that forward to protected
 * internal methods, and most of those just call the base class. The element-specific logic is
 * small. Occurrence bounds are read from the minOccurs and maxOccurs attributes, with a default of
 * "1" when absent. Child elements and attributes come from a complex data type. A repeating check
 * walks up through enclosing compositors. A nested factory class holds a shared singleton that
 * records this type's handle so callers can create instances through it.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 219
#pragma warning disable 169
#pragma warning disable 628
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Windows.Forms;
namespace Elrevia.Vcl
{
using Elrevia.Vcl.Units;
[TUnitName("Elrevia.Vcl.XmlSchema")]
public class TXMLElementDef : Elrevia.Vcl.TXMLTypedSchemaItem, Elrevia.Vcl.IXMLElementDef, Elrevia.Vcl.IXMLSchemaRefItem, Elrevia.Vcl.IXMLAnnotatedItem, Elrevia.Vcl.IXMLNode, Elrevia.Vcl.IXMLSchemaNode, Elrevia.Vcl.IXMLSchemaItem, Elrevia.Vcl.IXMLTypedSchemaItem
{
	/// <summary>
	/// For a non-global element that has a schema object, returns the schema's element definitions.
	/// For a global element, or when SchemaObject() is null, the result stays at
	/// default(IXMLSchemaItems), which is null.
	/// </summary>
	protected internal override IXMLSchemaItems GlobalCollection()
	{
		IXMLSchemaItems RESULT = default(IXMLSchemaItems);
		if (!IsGlobal() && SchemaObject() != null)
		{
			RESULT = SchemaObject().GetElementDefs();
		}
		return RESULT;
	}
	
	/// <summary>
	/// DataType is dereferenced without a null check, so it must be set before calling. Only a
	/// complex type carries attribute declarations. For any other type, each call returns a new,
	/// separate TXMLAttributeDefList rather than a shared one.
	/// </summary>
	protected internal IXMLAttributeDefList GetAttributeDefList()
	{
		IXMLAttributeDefList RESULT;
		if (DataType.IsComplex())
		{
			RESULT = ((IXMLComplexTypeDef)DataType).AttributeDefList;
		}
		else
		{
			RESULT = new TXMLAttributeDefList();
		}
		return RESULT;
	}
	
	/// <summary>
	/// Explicit interface members like this one forward to the protected internal method of the
	/// same name. Because several of those methods are virtual, calls made through the interface
	/// still reach subclass overrides.
	/// </summary>
	IXMLAttributeDefList Elrevia.Vcl.IXMLElementDef.GetAttributeDefList()
	{
		return this.GetAttributeDefList();
	}
	
	/// <summary>
	/// Mirrors GetAttributeDefList: the child element list of a complex DataType, or a new
	/// TXMLElementDefList on each call for any other type.
	/// </summary>
	protected internal IXMLElementDefList GetChildElementList()
	{
		IXMLElementDefList RESULT;
		if (DataType.IsComplex())
		{
			RESULT = ((IXMLComplexTypeDef)DataType).ElementDefList;
		}
		else
		{
			RESULT = new TXMLElementDefList();
		}
		return RESULT;
	}
	
	IXMLElementDefList Elrevia.Vcl.IXMLElementDef.GetChildElementList()
	{
		return this.GetChildElementList();
	}
	
	[return: Variant]
	protected internal virtual object GetMaxOccurs()
	{
		// Reads the attribute through this class's GetAttribute. A null variant means the
		// attribute is absent, and the XML Schema default of 1 is returned as the string "1". For
		// example, no maxOccurs attribute gives "1", while maxOccurs="5" returns the stored value
		// unchanged.
		object RESULT = OleVariantHelper.op_Implicit(GetAttribute("maxOccurs"));
		if (Elrevia.Vcl.Units.Variants.VarIsNull(RESULT))
		{
			RESULT = VariantHelper.op_Implicit("1");
		}
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLElementDef.GetMaxOccurs()
	{
		return this.GetMaxOccurs();
	}
	
	[return: Variant]
	protected internal virtual object GetMinOccurs()
	{
		// Same rule as GetMaxOccurs: a missing minOccurs attribute yields the string "1", and any
		// stored value is returned without conversion or range checks.
		object RESULT = OleVariantHelper.op_Implicit(GetAttribute("minOccurs"));
		if (Elrevia.Vcl.Units.Variants.VarIsNull(RESULT))
		{
			RESULT = VariantHelper.op_Implicit("1");
		}
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLElementDef.GetMinOccurs()
	{
		return this.GetMinOccurs();
	}
	
	protected internal IXMLElementDef GetRef()
	{
		// An explicit cast: a referenced item that does not implement IXMLElementDef throws
		// InvalidCastException, while a null reference item passes through as null.
		IXMLElementDef RESULT = (IXMLElementDef)(GetRefItem());
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLElementDef Elrevia.Vcl.IXMLElementDef.GetRef()
	{
		return this.GetRef();
	}
	
	protected internal bool IsRepeating()
	{
		// The element counts as repeating when IsNillableMaxOccurs rejects its own maxOccurs. Only
		// when it accepts that value does the check move up to the parent node through
		// IsInRepeatingGroup.
		bool RESULT = !IsNillableMaxOccurs(GetMaxOccurs());
		if (!RESULT)
		{
			RESULT = IsInRepeatingGroup(ParentNode);
		}
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLElementDef.IsRepeating()
	{
		return this.IsRepeating();
	}
	
	protected internal virtual void SetMaxOccurs([In][Variant] object Value)
	{
		// Writes the value straight to the maxOccurs attribute with no validation. Whatever is
		// stored here is what GetMaxOccurs later returns, and IsRepeating depends on it.
		SetAttribute("maxOccurs", (object)(OleVariantHelper.op_Implicit(Value)));
	}
	
	void Elrevia.Vcl.IXMLElementDef.SetMaxOccurs(object Value)
	{
		this.SetMaxOccurs(Value);
	}
	
	protected internal virtual void SetMinOccurs([In][Variant] object Value)
	{
		// Writes minOccurs unchecked; GetMinOccurs returns the stored value as is, and a missing
		// attribute reads back as "1".
		SetAttribute("minOccurs", (object)(OleVariantHelper.op_Implicit(Value)));
	}
	
	void Elrevia.Vcl.IXMLElementDef.SetMinOccurs(object Value)
	{
		this.SetMinOccurs(Value);
	}
	
	protected internal void SetRef([In] Elrevia.Vcl.IXMLElementDef Value)
	{
		// Stores the referenced element through the base reference mechanism; GetRef reads it back
		// with a cast to IXMLElementDef.
		SetRefItem(Value);
	}
	
	void Elrevia.Vcl.IXMLElementDef.SetRef(Elrevia.Vcl.IXMLElementDef Value)
	{
		this.SetRef(Value);
	}
	public override void AfterConstruction()
	{
		// The two arrays are paired by index: "simpleType" maps to the simple-type kind and
		// "complexType" to the complex-type factory. They must keep the same length and order.
		string[] E = new string[]{"simpleType", "complexType"};
		TXMLNode.XmlNodeFactory[] B = new TXMLNode.XmlNodeFactory[]{TXMLSimpleTypeDef.NodeKinds.SimpleTypeKind, TXMLComplexTypeDef.ComplexTypeDefFactory.Instance};
		// Registration happens before base.AfterConstruction, so the tag-to-factory mappings are
		// already in place when the base step runs.
		RegisterChildNodes(E, B);
		base.AfterConstruction();
	}
	static TXMLElementDef()
	{
		// Forces the class constructor of the XmlSchema unit to run first, so its static state is
		// initialized before this class is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
	}
	
	/// <summary>
	/// Wraps an existing DOM node and attaches it to the given parent node and owner document.
	/// </summary>
	public TXMLElementDef([In] Elrevia.Vcl.IDOMNode ADOMNode, [In] Elrevia.Vcl.TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
	{
	}
	/// <summary>
	/// The hosted constructor builds the item on a host node. Kind defaults to default(SearchKind)
	/// when it is omitted.
	/// </summary>
	[TIdentifier("CreateHosted")]
	public TXMLElementDef(Elrevia.Vcl.TXMLNode HostNode, [In][DefaultParameterValue(default(SearchKind))] SearchKind Kind) : base(HostNode, Kind)
	{
	}
	
	/// <summary>
	/// From here through SetRefName, each protected internal method only delegates to the base
	/// class. The explicit interface member that follows it re-exposes that method under the
	/// interface.
	/// </summary>
	protected internal Elrevia.Vcl.IXMLTypeDef GetDataType()
	{
		Elrevia.Vcl.IXMLTypeDef RESULT = base.GetDataType();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLTypeDef Elrevia.Vcl.IXMLTypedSchemaItem.GetDataType()
	{
		return this.GetDataType();
	}
	
	protected internal string GetDataTypeName()
	{
		string RESULT = base.GetDataTypeName();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLTypedSchemaItem.GetDataTypeName()
	{
		return this.GetDataTypeName();
	}
	
	protected internal void SetDataType([In] Elrevia.Vcl.IXMLTypeDef Value)
	{
		base.SetDataType(Value);
	}
	
	void Elrevia.Vcl.IXMLTypedSchemaItem.SetDataType(Elrevia.Vcl.IXMLTypeDef Value)
	{
		this.SetDataType(Value);
	}
	
	protected internal void SetDataTypeName([In] string Value)
	{
		base.SetDataTypeName(Value);
	}
	
	void Elrevia.Vcl.IXMLTypedSchemaItem.SetDataTypeName(string Value)
	{
		this.SetDataTypeName(Value);
	}
	
	/// <summary>
	/// Overrides that only call base; they keep name access routed through this class without
	/// changing behaviour.
	/// </summary>
	protected internal override string GetName()
	{
		string RESULT = base.GetName();
		return RESULT;
	}
	
	protected internal override void SetName([In] string Value)
	{
		base.SetName(Value);
	}
	
	protected internal bool IsGlobal()
	{
		bool RESULT = base.IsGlobal();
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLSchemaItem.IsGlobal()
	{
		return this.IsGlobal();
	}
	
	protected internal string ItemLocalName()
	{
		string RESULT = base.ItemLocalName();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLSchemaItem.ItemLocalName()
	{
		return this.ItemLocalName();
	}
	
	protected internal Elrevia.Vcl.IXMLSchemaDef GetSchemaDef()
	{
		Elrevia.Vcl.IXMLSchemaDef RESULT = base.GetSchemaDef();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLSchemaDef Elrevia.Vcl.IXMLSchemaNode.GetSchemaDef()
	{
		return this.GetSchemaDef();
	}
	
	[return: OleVariant]
	protected internal object GetAttribute([In] string AttrName)
	{
		object RESULT = base.GetAttribute(AttrName);
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLNode.GetAttribute(string AttrName)
	{
		return this.GetAttribute(AttrName);
	}
	
	protected internal IXMLNodeList GetAttributeNodes()
	{
		IXMLNodeList RESULT = base.GetAttributeNodes();
		return RESULT;
	}
	
	IXMLNodeList Elrevia.Vcl.IXMLNode.GetAttributeNodes()
	{
		return this.GetAttributeNodes();
	}
	
	protected internal IXMLNodeList GetChildNodes()
	{
		IXMLNodeList RESULT = base.GetChildNodes();
		return RESULT;
	}
	
	IXMLNodeList Elrevia.Vcl.IXMLNode.GetChildNodes()
	{
		return this.GetChildNodes();
	}
	
	[return: OleVariant]
	protected internal object GetChildValue([In][OleVariant] object IndexOrName)
	{
		object RESULT = base.GetChildValue(IndexOrName);
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLNode.GetChildValue(object IndexOrName)
	{
		return this.GetChildValue(IndexOrName);
	}
	
	protected internal Elrevia.Vcl.IXMLNodeCollection GetCollection()
	{
		Elrevia.Vcl.IXMLNodeCollection RESULT = base.GetCollection();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLNodeCollection Elrevia.Vcl.IXMLNode.GetCollection()
	{
		return this.GetCollection();
	}
	
	protected internal Elrevia.Vcl.IDOMNode GetDOMNode()
	{
		Elrevia.Vcl.IDOMNode RESULT = base.GetDOMNode();
		return RESULT;
	}
	
	Elrevia.Vcl.IDOMNode Elrevia.Vcl.IXMLNode.GetDOMNode()
	{
		return this.GetDOMNode();
	}
	
	protected internal bool GetHasChildNodes()
	{
		bool RESULT = base.GetHasChildNodes();
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLNode.GetHasChildNodes()
	{
		return this.GetHasChildNodes();
	}
	
	protected internal bool GetIsTextElement()
	{
		bool RESULT = base.GetIsTextElement();
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLNode.GetIsTextElement()
	{
		return this.GetIsTextElement();
	}
	
	protected internal string GetLocalName()
	{
		string RESULT = base.GetLocalName();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetLocalName()
	{
		return this.GetLocalName();
	}
	
	protected internal string GetNamespaceURI()
	{
		string RESULT = base.GetNamespaceURI();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetNamespaceURI()
	{
		return this.GetNamespaceURI();
	}
	
	protected internal string GetNodeName()
	{
		string RESULT = base.GetNodeName();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetNodeName()
	{
		return this.GetNodeName();
	}
	
	protected internal Elrevia.Vcl.TNodeType GetNodeType()
	{
		Elrevia.Vcl.TNodeType RESULT = base.GetNodeType();
		return RESULT;
	}
	
	Elrevia.Vcl.TNodeType Elrevia.Vcl.IXMLNode.GetNodeType()
	{
		return this.GetNodeType();
	}
	
	[return: OleVariant]
	protected internal object GetNodeValue()
	{
		object RESULT = base.GetNodeValue();
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLNode.GetNodeValue()
	{
		return this.GetNodeValue();
	}
	
	protected internal Elrevia.Vcl.IXMLDocument GetOwnerDocument()
	{
		Elrevia.Vcl.IXMLDocument RESULT = base.GetOwnerDocument();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLDocument Elrevia.Vcl.IXMLNode.GetOwnerDocument()
	{
		return this.GetOwnerDocument();
	}
	
	protected internal Elrevia.Vcl.IXMLNode GetParentNode()
	{
		Elrevia.Vcl.IXMLNode RESULT = base.GetParentNode();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.GetParentNode()
	{
		return this.GetParentNode();
	}
	
	protected internal string GetPrefix()
	{
		string RESULT = base.GetPrefix();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetPrefix()
	{
		return this.GetPrefix();
	}
	
	protected internal bool GetReadOnly()
	{
		bool RESULT = base.GetReadOnly();
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLNode.GetReadOnly()
	{
		return this.GetReadOnly();
	}
	
	protected internal string GetText()
	{
		string RESULT = base.GetText();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetText()
	{
		return this.GetText();
	}
	
	protected internal string GetXML()
	{
		string RESULT = base.GetXML();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.GetXML()
	{
		return this.GetXML();
	}
	
	/// <summary>
	/// SetMaxOccurs and SetMinOccurs write through this method.
	/// </summary>
	protected internal void SetAttribute([In] string AttrName, [In][OleVariant] object Value)
	{
		base.SetAttribute(AttrName, Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
	{
		this.SetAttribute(AttrName, Value);
	}
	
	protected internal void SetChildValue([In][OleVariant] object IndexOrName, [In][OleVariant] object Value)
	{
		base.SetChildValue(IndexOrName, Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
	{
		this.SetChildValue(IndexOrName, Value);
	}
	
	protected internal void SetNodeValue([In][OleVariant] object Value)
	{
		base.SetNodeValue(Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetNodeValue(object Value)
	{
		this.SetNodeValue(Value);
	}
	
	protected internal void SetReadOnly([In] bool Value)
	{
		base.SetReadOnly(Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetReadOnly(bool Value)
	{
		this.SetReadOnly(Value);
	}
	
	protected internal void SetText([In] string Value)
	{
		base.SetText(Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetText(string Value)
	{
		this.SetText(Value);
	}
	
	/// <summary>
	/// An Index of -1 is the default position for the new child.
	/// </summary>
	protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
	{
		IXMLNode RESULT = base.AddChild(TagName, Index);
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, int Index)
	{
		return this.AddChild(TagName, Index);
	}
	
	/// <summary>
	/// GenPrefix defaults to false and Index to -1, matching the shorter overload.
	/// </summary>
	protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
	{
		IXMLNode RESULT = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
	{
		return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
	}
	
	protected internal IXMLNode CloneNode(bool Deep)
	{
		IXMLNode RESULT = base.CloneNode(Deep);
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.CloneNode(bool Deep)
	{
		return this.CloneNode(Deep);
	}
	
	protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
	{
		base.DeclareNamespace(Prefix, URI);
	}
	
	void Elrevia.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
	{
		this.DeclareNamespace(Prefix, URI);
	}
	
	protected internal string FindNamespaceURI([In] string TagOrPrefix)
	{
		string RESULT = base.FindNamespaceURI(TagOrPrefix);
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
	{
		return this.FindNamespaceURI(TagOrPrefix);
	}
	
	protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
	{
		IXMLNode RESULT = base.FindNamespaceDecl(NamespaceURI);
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
	{
		return this.FindNamespaceDecl(NamespaceURI);
	}
	
	[return: OleVariant]
	protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
	{
		object RESULT = base.GetAttributeNS(AttrName, NamespaceURI);
		return RESULT;
	}
	
	object Elrevia.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
	{
		return this.GetAttributeNS(AttrName, NamespaceURI);
	}
	
	protected internal bool HasAttribute([In] string Name)
	{
		bool RESULT = base.HasAttribute(Name);
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name)
	{
		return this.HasAttribute(Name);
	}
	
	protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
	{
		bool RESULT = base.HasAttribute(Name, NamespaceURI);
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name, string NamespaceURI)
	{
		return this.HasAttribute(Name, NamespaceURI);
	}
	
	protected internal IXMLNode NextSibling()
	{
		IXMLNode RESULT = base.NextSibling();
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.NextSibling()
	{
		return this.NextSibling();
	}
	
	protected internal void Normalize()
	{
		base.Normalize();
	}
	
	void Elrevia.Vcl.IXMLNode.Normalize()
	{
		this.Normalize();
	}
	
	protected internal IXMLNode PreviousSibling()
	{
		IXMLNode RESULT = base.PreviousSibling();
		return RESULT;
	}
	
	IXMLNode Elrevia.Vcl.IXMLNode.PreviousSibling()
	{
		return this.PreviousSibling();
	}
	
	protected internal void Resync()
	{
		base.Resync();
	}
	
	void Elrevia.Vcl.IXMLNode.Resync()
	{
		this.Resync();
	}
	
	protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In][OleVariant] object Value)
	{
		base.SetAttributeNS(AttrName, NamespaceURI, Value);
	}
	
	void Elrevia.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
	{
		this.SetAttributeNS(AttrName, NamespaceURI, Value);
	}
	
	/// <summary>
	/// This string-output overload has no explicit interface counterpart in this class. Only the
	/// IXMLDocument-output overload below is mapped to IXMLNode.
	/// </summary>
	protected internal void TransformNode([In] Elrevia.Vcl.IXMLNode stylesheet, ref string output)
	{
		base.TransformNode(stylesheet, ref  output);
	}
	
	protected internal void TransformNode([In] Elrevia.Vcl.IXMLNode stylesheet, [In] Elrevia.Vcl.IXMLDocument output)
	{
		base.TransformNode(stylesheet, output);
	}
	
	void Elrevia.Vcl.IXMLNode.TransformNode(Elrevia.Vcl.IXMLNode stylesheet, Elrevia.Vcl.IXMLDocument output)
	{
		this.TransformNode(stylesheet, output);
	}
	
	protected internal Elrevia.Vcl.IXMLAppInfoCollection GetAppInfoCollection()
	{
		Elrevia.Vcl.IXMLAppInfoCollection RESULT = base.GetAppInfoCollection();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLAppInfoCollection Elrevia.Vcl.IXMLAnnotatedItem.GetAppInfoCollection()
	{
		return this.GetAppInfoCollection();
	}
	
	protected internal Elrevia.Vcl.IXMLDocumentationCollection GetDocumentationCollection()
	{
		Elrevia.Vcl.IXMLDocumentationCollection RESULT = base.GetDocumentationCollection();
		return RESULT;
	}
	
	Elrevia.Vcl.IXMLDocumentationCollection Elrevia.Vcl.IXMLAnnotatedItem.GetDocumentationCollection()
	{
		return this.GetDocumentationCollection();
	}
	
	protected internal bool HasAnnotation()
	{
		bool RESULT = base.HasAnnotation();
		return RESULT;
	}
	
	bool Elrevia.Vcl.IXMLAnnotatedItem.HasAnnotation()
	{
		return this.HasAnnotation();
	}
	
	/// <summary>
	/// OnlyIfEmpty defaults to true.
	/// </summary>
	protected internal void RemoveAnnotation([DefaultParameterValue(true)] bool OnlyIfEmpty)
	{
		base.RemoveAnnotation(OnlyIfEmpty);
	}
	
	void Elrevia.Vcl.IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty)
	{
		this.RemoveAnnotation(OnlyIfEmpty);
	}
	
	/// <summary>
	/// GetRefName and SetRefName work with the reference by name, while GetRef and SetRef work with
	/// the referenced element object.
	/// </summary>
	protected internal string GetRefName()
	{
		string RESULT = base.GetRefName();
		return RESULT;
	}
	
	string Elrevia.Vcl.IXMLSchemaRefItem.GetRefName()
	{
		return this.GetRefName();
	}
	
	protected internal void SetRefName([In] string Value)
	{
		base.SetRefName(Value);
	}
	
	void Elrevia.Vcl.IXMLSchemaRefItem.SetRefName(string Value)
	{
		this.SetRefName(Value);
	}
	
	/// <summary>
	/// Walks up through consecutive compositor ancestors and returns true at the first one whose
	/// MaxOccurs IsNillableMaxOccurs rejects. The walk ends with false at a null node or at any
	/// ancestor that is not a compositor. For example, element → compositor A (accepted) →
	/// compositor B (rejected) gives true. Element → compositor A (accepted) → a non-compositor
	/// parent gives false. Recursion depth equals the number of nested compositors.
	/// </summary>
	private static bool IsInRepeatingGroup([In] IXMLNode Node)
	{
		bool RESULT;
		object TempObject;
		// The null test comes first, so a missing parent ends the walk. Supports both checks that
		// the node implements IXMLElementCompositor and returns it through TempObject.
		if (Node != null && SysUtils.Supports(Node, typeof(global::Elrevia.Vcl.IXMLElementCompositor).TypeHandle, out TempObject))
		{
			Elrevia.Vcl.IXMLElementCompositor Compositor = TempObject as Elrevia.Vcl.IXMLElementCompositor;
			// Applies the same rule as IsRepeating, but to the compositor's own MaxOccurs.
			RESULT = !IsNillableMaxOccurs(Compositor.MaxOccurs);
			if (!RESULT)
			{
				RESULT = IsInRepeatingGroup(Compositor.ParentNode);
			}
		}
		else
		{
			RESULT = false;
		}
		return RESULT;
	}
    // // Interface properties over the accessor methods above.
    Elrevia.Vcl.IXMLAttributeDefList Elrevia.Vcl.IXMLElementDef.AttributeDefs => GetAttributeDefList();
    /// <summary>
    /// Each property read calls GetChildElementList again. For a non-complex type, that means a new
    /// empty list every time.
    /// </summary>
    Elrevia.Vcl.IXMLElementDefList Elrevia.Vcl.IXMLElementDef.ChildElements => GetChildElementList();
    /// <summary>
    /// The occurrence properties route through the virtual getters and setters, so subclass
    /// overrides apply here too, including the "1" default.
    /// </summary>
    object Elrevia.Vcl.IXMLElementDef.MaxOccurs { get => GetMaxOccurs(); set => SetMaxOccurs(value); }
    object Elrevia.Vcl.IXMLElementDef.MinOccurs { get => GetMinOccurs(); set => SetMinOccurs(value); }
    /// <summary>
    /// Ref gets and sets through GetRef and SetRef, so the cast rule in GetRef applies on read.
    /// </summary>
    Elrevia.Vcl.IXMLElementDef Elrevia.Vcl.IXMLElementDef.Ref { get => GetRef(); set => SetRef(value); }
    // // Metaclass of this class under the name its callers use.
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ElementDefFactory : TXMLNode.XmlNodeFactory
    {
        /// <summary>
        /// Shared singleton that hides the base factory's Instance. It is assigned in the static
        /// constructor below.
        /// </summary>
        public static new ElementDefFactory Instance;

        static ElementDefFactory()
        {
            // The singleton is created before TXMLElementDef's class constructor is forced to run.
            // That constructor in turn triggers the XmlSchema unit's initialization.
            Instance = new ElementDefFactory();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLElementDef).TypeHandle);
        }

        public ElementDefFactory()
        {
            // Records TXMLElementDef as the type this factory produces. It then links the factory
            // to the base node factory's singleton as its parent.
            FInstanceTypeHandle = typeof(TXMLElementDef).TypeHandle;
            FClassParent = TXMLNode.XmlNodeFactory.Instance;
        }
    }
}
 // TXMLElementDef
}
#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 219
#pragma warning restore 169
#pragma warning restore 628
