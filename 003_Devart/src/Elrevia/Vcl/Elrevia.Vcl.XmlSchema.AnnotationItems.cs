/*
 * Wraps XML schema annotation content in two node classes: a collection whose items are read and
 * created as IXMLDocumentation, and a single annotation item that serves both IXMLDocumentation
 * and IXMLAppInfo through one shared "source" attribute. Nearly every member is a protected
 * internal method that forwards to the base class, paired with an explicit interface
 * implementation that calls it, so class callers and interface callers take the same path. Each
 * class's static constructor first runs the class constructor of the schema unit type. Each nested
 * factory holds a singleton that records the outer class's type handle and links to its base
 * class's factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
  /// <summary>
  /// Node collection whose items are documentation nodes. Items are created through the base
  /// collection's AddItem and read from its List, and each result is cast to IXMLDocumentation
  /// before it is returned.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLDocumentationCollection : Elrevia.Vcl.TXMLNodeCollection, Elrevia.Vcl.IXMLDocumentationCollection, Elrevia.Vcl.IXMLNode, Elrevia.Vcl.IXMLNodeCollection
  {
    /// <summary>
    /// Creates an item through AddItem with -1 as the index, where Insert passes the caller's
    /// index. The cast goes through object, so it compiles whatever AddItem's declared return type
    /// is, and at run time it throws InvalidCastException if the new item does not implement
    /// IXMLDocumentation.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLDocumentation Add()
    {
      Elrevia.Vcl.IXMLDocumentation RESULT;
      RESULT = (Elrevia.Vcl.IXMLDocumentation)(object)base.AddItem(-1);
      return RESULT;
    }
    
    /// <summary>
    /// Callers holding an IXMLDocumentationCollection reach the protected internal Add through
    /// this, so both routes create the item the same way.
    /// </summary>
    Elrevia.Vcl.IXMLDocumentation Elrevia.Vcl.IXMLDocumentationCollection.Add()
    {
      return Add();
    }
    
    /// <summary>
    /// The only virtual item accessor in this class. The explicit interface method and the
    /// interface indexer both call it, so an override in a derived class also changes what
    /// interface callers receive.
    /// </summary>
    protected internal virtual Elrevia.Vcl.IXMLDocumentation GetItem(int Index)
    {
      Elrevia.Vcl.IXMLDocumentation RESULT;
      // Index is converted through OleVariantHelper.op_Implicit before List is indexed, and the
      // element is then cast to IXMLDocumentation, which throws InvalidCastException if the stored
      // node is of another kind. No bounds check is made here.
      RESULT = ((Elrevia.Vcl.IXMLDocumentation)(base.List)[OleVariantHelper.op_Implicit(Index)]);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLDocumentation Elrevia.Vcl.IXMLDocumentationCollection.GetItem(int Index)
    {
      return GetItem(Index);
    }
    
    /// <summary>
    /// Uses the same AddItem call as Add, but with the caller's Index, so Add behaves exactly like
    /// Insert(-1). For example, Insert(0) and Add() differ only in the index handed to AddItem;
    /// both results go through the same cast.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLDocumentation Insert(int Index)
    {
      Elrevia.Vcl.IXMLDocumentation RESULT;
      RESULT = (Elrevia.Vcl.IXMLDocumentation)(object)base.AddItem(Index);
      return RESULT;
    }
    
    /// <summary>
    /// Interface route to Insert, so class and interface callers get the same result.
    /// </summary>
    Elrevia.Vcl.IXMLDocumentation Elrevia.Vcl.IXMLDocumentationCollection.Insert(int Index)
    {
      return Insert(Index);
    }
    
    /// <summary>
    /// Forces the class constructor of Elrevia.Vcl.Units.XmlSchema to run before this type is first
    /// used, so whatever that type sets up statically is already in place. RunClassConstructor does
    /// nothing if that constructor has already run.
    /// </summary>
    static TXMLDocumentationCollection()
    {
      RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.Units.XmlSchema)).TypeHandle);
    }
    
    /// <summary>
    /// Wraps an existing DOM node. The DOM node, parent and owning document are passed to the base
    /// unchanged, and none of them is checked for null here.
    /// </summary>
    public TXMLDocumentationCollection([System.Runtime.InteropServices.InAttribute()] IDOMNode ADOMNode, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TXMLDocument OwnerDoc) : 
            base(ADOMNode, AParentNode, OwnerDoc)
    {
    }
    
    /// <summary>
    /// The attribute gives this constructor the name CreateHosted for callers that go by that name.
    /// The collection is built on an existing host node, and searchKind tells the base how to
    /// locate the items. When it is omitted, searchKind defaults to SearchKind.Default.
    /// </summary>
    [TIdentifierAttribute("CreateHosted")]
    public TXMLDocumentationCollection(Elrevia.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.InAttribute()] [DefaultParameterValue(SearchKind.Default)] SearchKind searchKind) : 
            base(HostNode, searchKind)
    {
    }
    
    /// <summary>
    /// The count comes straight from the base collection. This class stores no items or count of
    /// its own; every item operation in it goes to the base.
    /// </summary>
    protected internal int GetCount()
    {
      int RESULT;
      RESULT = base.GetCount();
      return RESULT;
    }
    
    int Elrevia.Vcl.IXMLNodeCollection.GetCount()
    {
      return GetCount();
    }
    
    /// <summary>
    /// Returns the item as a plain IXMLNode. Unlike GetItem, no cast to IXMLDocumentation is
    /// applied, so this call cannot fail on a node of another kind because of a cast.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode GetNode(int Index)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.GetNode(Index);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNodeCollection.GetNode(int Index)
    {
      return GetNode(Index);
    }
    
    /// <summary>
    /// Clear, Delete and Remove change the item set only through the base collection. This class
    /// keeps no item state that they would also need to update.
    /// </summary>
    protected internal void Clear()
    {
      base.Clear();
    }
    
    void Elrevia.Vcl.IXMLNodeCollection.Clear()
    {
      Clear();
    }
    
    /// <summary>
    /// Deletes by position. Checking the index is left to the base.
    /// </summary>
    protected internal void Delete(int Index)
    {
      base.Delete(Index);
    }
    
    void Elrevia.Vcl.IXMLNodeCollection.Delete(int Index)
    {
      Delete(Index);
    }
    
    /// <summary>
    /// Returns the base's int result unchanged, and this class gives it no meaning of its own.
    /// </summary>
    protected internal int Remove([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLNode AItem)
    {
      int RESULT;
      RESULT = base.Remove(AItem);
      return RESULT;
    }
    
    int Elrevia.Vcl.IXMLNodeCollection.Remove(Elrevia.Vcl.IXMLNode AItem)
    {
      return Remove(AItem);
    }
    
    /// <summary>
    /// The collection is itself an IXMLNode, so this and the node members that follow act on the
    /// collection node as the base defines them. The attribute value comes back as an OLE variant
    /// object.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetAttribute([System.Runtime.InteropServices.InAttribute()] string AttrName)
    {
      object RESULT;
      RESULT = base.GetAttribute(AttrName);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetAttribute(string AttrName)
    {
      return GetAttribute(AttrName);
    }
    
    protected internal Elrevia.Vcl.IXMLNodeList GetAttributeNodes()
    {
      Elrevia.Vcl.IXMLNodeList RESULT;
      RESULT = base.GetAttributeNodes();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeList Elrevia.Vcl.IXMLNode.GetAttributeNodes()
    {
      return GetAttributeNodes();
    }
    
    /// <summary>
    /// Returns the child list as the base exposes it; nothing here filters it down to documentation
    /// items.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNodeList GetChildNodes()
    {
      Elrevia.Vcl.IXMLNodeList RESULT;
      RESULT = base.GetChildNodes();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeList Elrevia.Vcl.IXMLNode.GetChildNodes()
    {
      return GetChildNodes();
    }
    
    /// <summary>
    /// IndexOrName is an OLE variant, so this one method accepts either a position or a child name;
    /// the base decides which it is.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetChildValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object IndexOrName)
    {
      object RESULT;
      RESULT = base.GetChildValue(IndexOrName);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetChildValue(object IndexOrName)
    {
      return GetChildValue(IndexOrName);
    }
    
    protected internal Elrevia.Vcl.IXMLNodeCollection GetCollection()
    {
      Elrevia.Vcl.IXMLNodeCollection RESULT;
      RESULT = base.GetCollection();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeCollection Elrevia.Vcl.IXMLNode.GetCollection()
    {
      return GetCollection();
    }
    
    /// <summary>
    /// Exposes the DOM node behind this wrapper as the base holds it.
    /// </summary>
    protected internal IDOMNode GetDOMNode()
    {
      IDOMNode RESULT;
      RESULT = base.GetDOMNode();
      return RESULT;
    }
    
    IDOMNode Elrevia.Vcl.IXMLNode.GetDOMNode()
    {
      return GetDOMNode();
    }
    
    protected internal bool GetHasChildNodes()
    {
      bool RESULT;
      RESULT = base.GetHasChildNodes();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetHasChildNodes()
    {
      return GetHasChildNodes();
    }
    
    protected internal bool GetIsTextElement()
    {
      bool RESULT;
      RESULT = base.GetIsTextElement();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetIsTextElement()
    {
      return GetIsTextElement();
    }
    
    protected internal string GetLocalName()
    {
      string RESULT;
      RESULT = base.GetLocalName();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetLocalName()
    {
      return GetLocalName();
    }
    
    protected internal string GetNamespaceURI()
    {
      string RESULT;
      RESULT = base.GetNamespaceURI();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetNamespaceURI()
    {
      return GetNamespaceURI();
    }
    
    protected internal string GetNodeName()
    {
      string RESULT;
      RESULT = base.GetNodeName();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetNodeName()
    {
      return GetNodeName();
    }
    
    protected internal TNodeType GetNodeType()
    {
      TNodeType RESULT;
      RESULT = base.GetNodeType();
      return RESULT;
    }
    
    TNodeType Elrevia.Vcl.IXMLNode.GetNodeType()
    {
      return GetNodeType();
    }
    
    /// <summary>
    /// The node value is returned as an OLE variant object with no conversion here.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetNodeValue()
    {
      object RESULT;
      RESULT = base.GetNodeValue();
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetNodeValue()
    {
      return GetNodeValue();
    }
    
    protected internal Elrevia.Vcl.IXMLDocument GetOwnerDocument()
    {
      Elrevia.Vcl.IXMLDocument RESULT;
      RESULT = base.GetOwnerDocument();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLDocument Elrevia.Vcl.IXMLNode.GetOwnerDocument()
    {
      return GetOwnerDocument();
    }
    
    protected internal Elrevia.Vcl.IXMLNode GetParentNode()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.GetParentNode();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.GetParentNode()
    {
      return GetParentNode();
    }
    
    protected internal string GetPrefix()
    {
      string RESULT;
      RESULT = base.GetPrefix();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetPrefix()
    {
      return GetPrefix();
    }
    
    /// <summary>
    /// GetReadOnly and SetReadOnly both act on the flag the base holds; this class adds no checks
    /// of its own before any write.
    /// </summary>
    protected internal bool GetReadOnly()
    {
      bool RESULT;
      RESULT = base.GetReadOnly();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetReadOnly()
    {
      return GetReadOnly();
    }
    
    protected internal string GetText()
    {
      string RESULT;
      RESULT = base.GetText();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetText()
    {
      return GetText();
    }
    
    protected internal string GetXML()
    {
      string RESULT;
      RESULT = base.GetXML();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetXML()
    {
      return GetXML();
    }
    
    /// <summary>
    /// This and the setters down to SetText pass their values through unchanged; any conversion of
    /// the variant Value happens in the base.
    /// </summary>
    protected internal void SetAttribute([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetAttribute(AttrName, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
    {
      SetAttribute(AttrName, Value);
    }
    
    protected internal void SetChildValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object IndexOrName, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetChildValue(IndexOrName, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
    {
      SetChildValue(IndexOrName, Value);
    }
    
    protected internal void SetNodeValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetNodeValue(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetNodeValue(object Value)
    {
      SetNodeValue(Value);
    }
    
    protected internal void SetReadOnly([System.Runtime.InteropServices.InAttribute()] bool Value)
    {
      base.SetReadOnly(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetReadOnly(bool Value)
    {
      SetReadOnly(Value);
    }
    
    protected internal void SetText([System.Runtime.InteropServices.InAttribute()] string Value)
    {
      base.SetText(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetText(string Value)
    {
      SetText(Value);
    }
    
    /// <summary>
    /// Index defaults to -1 through DefaultParameterValue, the same value Add passes to AddItem.
    /// TagName and Index go to the base exactly as given.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode AddChild([System.Runtime.InteropServices.InAttribute()] string TagName, [DefaultParameterValue(-1)] int Index)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.AddChild(TagName, Index);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, int Index)
    {
      return AddChild(TagName, Index);
    }
    
    /// <summary>
    /// Namespace overload. GenPrefix defaults to false and Index to -1, and all four values are
    /// passed to the base as given.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode AddChild([System.Runtime.InteropServices.InAttribute()] string TagName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
    {
      return AddChild(TagName, NamespaceURI, GenPrefix, Index);
    }
    
    /// <summary>
    /// Deep is passed to the base unchanged, and the clone is returned as IXMLNode with no cast
    /// back to this class.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode CloneNode(bool Deep)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.CloneNode(Deep);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.CloneNode(bool Deep)
    {
      return CloneNode(Deep);
    }
    
    /// <summary>
    /// Prefix and URI are passed to the base in that order; nothing is validated here.
    /// </summary>
    protected internal void DeclareNamespace([System.Runtime.InteropServices.InAttribute()] string Prefix, [System.Runtime.InteropServices.InAttribute()] string URI)
    {
      base.DeclareNamespace(Prefix, URI);
    }
    
    void Elrevia.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
    {
      DeclareNamespace(Prefix, URI);
    }
    
    /// <summary>
    /// TagOrPrefix is passed to the base unchanged, so the lookup rules are entirely the base's.
    /// </summary>
    protected internal string FindNamespaceURI([System.Runtime.InteropServices.InAttribute()] string TagOrPrefix)
    {
      string RESULT;
      RESULT = base.FindNamespaceURI(TagOrPrefix);
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
    {
      return FindNamespaceURI(TagOrPrefix);
    }
    
    protected internal Elrevia.Vcl.IXMLNode FindNamespaceDecl([System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.FindNamespaceDecl(NamespaceURI);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
    {
      return FindNamespaceDecl(NamespaceURI);
    }
    
    [return: OleVariant()]
    protected internal object GetAttributeNS([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      object RESULT;
      RESULT = base.GetAttributeNS(AttrName, NamespaceURI);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
    {
      return GetAttributeNS(AttrName, NamespaceURI);
    }
    
    /// <summary>
    /// The two HasAttribute overloads differ only in NamespaceURI, and each forwards to the
    /// matching base overload.
    /// </summary>
    protected internal bool HasAttribute([System.Runtime.InteropServices.InAttribute()] string Name)
    {
      bool RESULT;
      RESULT = base.HasAttribute(Name);
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name)
    {
      return HasAttribute(Name);
    }
    
    protected internal bool HasAttribute([System.Runtime.InteropServices.InAttribute()] string Name, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      bool RESULT;
      RESULT = base.HasAttribute(Name, NamespaceURI);
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name, string NamespaceURI)
    {
      return HasAttribute(Name, NamespaceURI);
    }
    
    /// <summary>
    /// NextSibling and PreviousSibling return whatever the base finds, typed as IXMLNode.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode NextSibling()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.NextSibling();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.NextSibling()
    {
      return NextSibling();
    }
    
    protected internal void Normalize()
    {
      base.Normalize();
    }
    
    void Elrevia.Vcl.IXMLNode.Normalize()
    {
      Normalize();
    }
    
    protected internal Elrevia.Vcl.IXMLNode PreviousSibling()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.PreviousSibling();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.PreviousSibling()
    {
      return PreviousSibling();
    }
    
    /// <summary>
    /// Resync does no work of its own; every effect is the base's.
    /// </summary>
    protected internal void Resync()
    {
      base.Resync();
    }
    
    void Elrevia.Vcl.IXMLNode.Resync()
    {
      Resync();
    }
    
    protected internal void SetAttributeNS([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
    {
      SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    /// <summary>
    /// This overload has no explicit interface counterpart in this class, so it is reached only
    /// through the class type; output is passed by ref so the base can assign it.
    /// </summary>
    protected internal void TransformNode([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLNode stylesheet, ref string output)
    {
      base.TransformNode(stylesheet, ref output);
    }
    
    /// <summary>
    /// This is the overload that IXMLNode.TransformNode routes to; stylesheet and output are passed
    /// to the base as given.
    /// </summary>
    protected internal void TransformNode([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLNode stylesheet, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLDocument output)
    {
      base.TransformNode(stylesheet, output);
    }
    
    void Elrevia.Vcl.IXMLNode.TransformNode(Elrevia.Vcl.IXMLNode stylesheet, Elrevia.Vcl.IXMLDocument output)
    {
      TransformNode(stylesheet, output);
    }
      // // Interface properties over the accessor methods above.
      Elrevia.Vcl.IXMLDocumentation Elrevia.Vcl.IXMLDocumentationCollection.this[int Index] => GetItem(Index);
      // // Metaclass of this class under the name its callers use.
      [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
      public class DocumentationCollectionFactory : TXMLNodeCollection.XmlNodeCollectionFactory
      {
          /// <summary>
          /// The new modifier hides the base factory's Instance, so
          /// DocumentationCollectionFactory.Instance names this factory while the base name still
          /// refers to the base one. The field is public and not read-only.
          /// </summary>
          public static new DocumentationCollectionFactory Instance;

          /// <summary>
          /// Order matters: Instance is assigned first, so it is already set while the outer
          /// class's constructor, and the schema unit constructor that it triggers, run.
          /// </summary>
          static DocumentationCollectionFactory()
          {
              Instance = new DocumentationCollectionFactory();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLDocumentationCollection).TypeHandle);
          }

          /// <summary>
          /// Records the type this factory produces and links it to the base collection factory as
          /// its parent, so factories form a chain that mirrors the class hierarchy.
          /// </summary>
          public DocumentationCollectionFactory()
          {
              FInstanceTypeHandle = typeof(TXMLDocumentationCollection).TypeHandle;
              FClassParent = TXMLNodeCollection.XmlNodeCollectionFactory.Instance;
          }
      }
  }
  
  /// <summary>
  /// Node for one annotation entry. It implements both IXMLAppInfo and IXMLDocumentation, so either
  /// kind of element is served by this one class and both share the same source accessors.
  /// </summary>
  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLAnnotationItem : Elrevia.Vcl.TXMLSchemaNode, Elrevia.Vcl.IXMLAppInfo, Elrevia.Vcl.IXMLDocumentation, Elrevia.Vcl.IXMLNode, Elrevia.Vcl.IXMLSchemaNode
  {
    /// <summary>
    /// Reads the "source" attribute through the base and passes it through
    /// OleVariantHelper.op_Implicit, converting from the OLE variant form that GetAttribute returns
    /// to the Variant form this method declares. It is virtual, so one override changes the result
    /// for both interfaces.
    /// </summary>
    [return: Variant()]
    protected internal virtual object GetSource()
    {
      object RESULT;
      RESULT = OleVariantHelper.op_Implicit(base.GetAttribute("source"));
      return RESULT;
    }
    
    /// <summary>
    /// IXMLDocumentation.GetSource and IXMLAppInfo.GetSource both route to the one virtual
    /// GetSource.
    /// </summary>
    object Elrevia.Vcl.IXMLDocumentation.GetSource()
    {
      return GetSource();
    }
    
    object Elrevia.Vcl.IXMLAppInfo.GetSource()
    {
      return GetSource();
    }
    
    /// <summary>
    /// Writes the "source" attribute after converting Value with OleVariantHelper.op_Implicit, the
    /// reverse of the conversion in GetSource. A value set here therefore reads back through
    /// GetSource from the same attribute.
    /// </summary>
    protected internal virtual void SetSource([System.Runtime.InteropServices.InAttribute()] [Variant()] object Value)
    {
      base.SetAttribute("source", (object)OleVariantHelper.op_Implicit(Value));
    }
    
    /// <summary>
    /// Both interface setters, this one and the IXMLAppInfo one below, go to the one virtual
    /// SetSource.
    /// </summary>
    void Elrevia.Vcl.IXMLDocumentation.SetSource(object Value)
    {
      SetSource(Value);
    }
    
    void Elrevia.Vcl.IXMLAppInfo.SetSource(object Value)
    {
      SetSource(Value);
    }
    
    /// <summary>
    /// Class-level property over GetSource and SetSource. It calls the virtual methods, so derived
    /// overrides apply here too.
    /// </summary>
    protected internal object Source
    {
      [return: Variant()]
      get
      {
        object RESULT;
        RESULT = GetSource();
        return RESULT;
      }
      
      [param: System.Runtime.InteropServices.InAttribute()]
      [param: Variant()]
      set
      {
        SetSource(value);
      }
    }
    
    /// <summary>
    /// The same static setup as the collection class: the schema unit type's class constructor is
    /// run before this type is used.
    /// </summary>
    static TXMLAnnotationItem()
    {
      RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.Units.XmlSchema)).TypeHandle);
    }
    
    /// <summary>
    /// Wraps an existing DOM node; all three arguments go to the schema node base unchanged.
    /// </summary>
    public TXMLAnnotationItem([System.Runtime.InteropServices.InAttribute()] IDOMNode ADOMNode, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.TXMLDocument OwnerDoc) : 
            base(ADOMNode, AParentNode, OwnerDoc)
    {
    }
    
    /// <summary>
    /// This works like the CreateHosted constructor of TXMLDocumentationCollection: it is built on
    /// an existing host node, and searchKind defaults to SearchKind.Default.
    /// </summary>
    [TIdentifierAttribute("CreateHosted")]
    public TXMLAnnotationItem(Elrevia.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.InAttribute()] [DefaultParameterValue(SearchKind.Default)] SearchKind searchKind) : 
            base(HostNode, searchKind)
    {
    }
    
    /// <summary>
    /// Returns the schema definition as TXMLSchemaNode provides it. This is the only IXMLSchemaNode
    /// member implemented in this class.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLSchemaDef GetSchemaDef()
    {
      Elrevia.Vcl.IXMLSchemaDef RESULT;
      RESULT = base.GetSchemaDef();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLSchemaDef Elrevia.Vcl.IXMLSchemaNode.GetSchemaDef()
    {
      return GetSchemaDef();
    }
    
    /// <summary>
    /// The node members from here on forward to the base just as they do in the collection class.
    /// GetSource and SetSource are the only members in this class that use a fixed attribute name.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetAttribute([System.Runtime.InteropServices.InAttribute()] string AttrName)
    {
      object RESULT;
      RESULT = base.GetAttribute(AttrName);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetAttribute(string AttrName)
    {
      return GetAttribute(AttrName);
    }
    
    protected internal Elrevia.Vcl.IXMLNodeList GetAttributeNodes()
    {
      Elrevia.Vcl.IXMLNodeList RESULT;
      RESULT = base.GetAttributeNodes();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeList Elrevia.Vcl.IXMLNode.GetAttributeNodes()
    {
      return GetAttributeNodes();
    }
    
    protected internal Elrevia.Vcl.IXMLNodeList GetChildNodes()
    {
      Elrevia.Vcl.IXMLNodeList RESULT;
      RESULT = base.GetChildNodes();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeList Elrevia.Vcl.IXMLNode.GetChildNodes()
    {
      return GetChildNodes();
    }
    
    /// <summary>
    /// IndexOrName may be a position or a name; the base resolves which one it is.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetChildValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object IndexOrName)
    {
      object RESULT;
      RESULT = base.GetChildValue(IndexOrName);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetChildValue(object IndexOrName)
    {
      return GetChildValue(IndexOrName);
    }
    
    protected internal Elrevia.Vcl.IXMLNodeCollection GetCollection()
    {
      Elrevia.Vcl.IXMLNodeCollection RESULT;
      RESULT = base.GetCollection();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNodeCollection Elrevia.Vcl.IXMLNode.GetCollection()
    {
      return GetCollection();
    }
    
    /// <summary>
    /// Exposes the DOM node behind this annotation item as the base holds it.
    /// </summary>
    protected internal IDOMNode GetDOMNode()
    {
      IDOMNode RESULT;
      RESULT = base.GetDOMNode();
      return RESULT;
    }
    
    IDOMNode Elrevia.Vcl.IXMLNode.GetDOMNode()
    {
      return GetDOMNode();
    }
    
    protected internal bool GetHasChildNodes()
    {
      bool RESULT;
      RESULT = base.GetHasChildNodes();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetHasChildNodes()
    {
      return GetHasChildNodes();
    }
    
    protected internal bool GetIsTextElement()
    {
      bool RESULT;
      RESULT = base.GetIsTextElement();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetIsTextElement()
    {
      return GetIsTextElement();
    }
    
    protected internal string GetLocalName()
    {
      string RESULT;
      RESULT = base.GetLocalName();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetLocalName()
    {
      return GetLocalName();
    }
    
    protected internal string GetNamespaceURI()
    {
      string RESULT;
      RESULT = base.GetNamespaceURI();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetNamespaceURI()
    {
      return GetNamespaceURI();
    }
    
    protected internal string GetNodeName()
    {
      string RESULT;
      RESULT = base.GetNodeName();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetNodeName()
    {
      return GetNodeName();
    }
    
    protected internal TNodeType GetNodeType()
    {
      TNodeType RESULT;
      RESULT = base.GetNodeType();
      return RESULT;
    }
    
    TNodeType Elrevia.Vcl.IXMLNode.GetNodeType()
    {
      return GetNodeType();
    }
    
    /// <summary>
    /// The node value is returned as an OLE variant object with no conversion here.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetNodeValue()
    {
      object RESULT;
      RESULT = base.GetNodeValue();
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetNodeValue()
    {
      return GetNodeValue();
    }
    
    protected internal Elrevia.Vcl.IXMLDocument GetOwnerDocument()
    {
      Elrevia.Vcl.IXMLDocument RESULT;
      RESULT = base.GetOwnerDocument();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLDocument Elrevia.Vcl.IXMLNode.GetOwnerDocument()
    {
      return GetOwnerDocument();
    }
    
    protected internal Elrevia.Vcl.IXMLNode GetParentNode()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.GetParentNode();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.GetParentNode()
    {
      return GetParentNode();
    }
    
    protected internal string GetPrefix()
    {
      string RESULT;
      RESULT = base.GetPrefix();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetPrefix()
    {
      return GetPrefix();
    }
    
    protected internal bool GetReadOnly()
    {
      bool RESULT;
      RESULT = base.GetReadOnly();
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.GetReadOnly()
    {
      return GetReadOnly();
    }
    
    protected internal string GetText()
    {
      string RESULT;
      RESULT = base.GetText();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetText()
    {
      return GetText();
    }
    
    protected internal string GetXML()
    {
      string RESULT;
      RESULT = base.GetXML();
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.GetXML()
    {
      return GetXML();
    }
    
    /// <summary>
    /// Setting "source" through this method writes the same attribute that SetSource writes, but
    /// without the OleVariantHelper conversion that SetSource applies.
    /// </summary>
    protected internal void SetAttribute([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetAttribute(AttrName, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
    {
      SetAttribute(AttrName, Value);
    }
    
    protected internal void SetChildValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object IndexOrName, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetChildValue(IndexOrName, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
    {
      SetChildValue(IndexOrName, Value);
    }
    
    protected internal void SetNodeValue([System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetNodeValue(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetNodeValue(object Value)
    {
      SetNodeValue(Value);
    }
    
    protected internal void SetReadOnly([System.Runtime.InteropServices.InAttribute()] bool Value)
    {
      base.SetReadOnly(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetReadOnly(bool Value)
    {
      SetReadOnly(Value);
    }
    
    protected internal void SetText([System.Runtime.InteropServices.InAttribute()] string Value)
    {
      base.SetText(Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetText(string Value)
    {
      SetText(Value);
    }
    
    /// <summary>
    /// Index defaults to -1, as in the collection class; TagName and Index reach the base
    /// unchanged.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode AddChild([System.Runtime.InteropServices.InAttribute()] string TagName, [DefaultParameterValue(-1)] int Index)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.AddChild(TagName, Index);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, int Index)
    {
      return AddChild(TagName, Index);
    }
    
    /// <summary>
    /// GenPrefix defaults to false and Index to -1; the namespace is passed through for the base to
    /// apply.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode AddChild([System.Runtime.InteropServices.InAttribute()] string TagName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
    {
      return AddChild(TagName, NamespaceURI, GenPrefix, Index);
    }
    
    /// <summary>
    /// The clone is typed as IXMLNode; callers that need the annotation interfaces must cast it
    /// themselves.
    /// </summary>
    protected internal Elrevia.Vcl.IXMLNode CloneNode(bool Deep)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.CloneNode(Deep);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.CloneNode(bool Deep)
    {
      return CloneNode(Deep);
    }
    
    protected internal void DeclareNamespace([System.Runtime.InteropServices.InAttribute()] string Prefix, [System.Runtime.InteropServices.InAttribute()] string URI)
    {
      base.DeclareNamespace(Prefix, URI);
    }
    
    void Elrevia.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
    {
      DeclareNamespace(Prefix, URI);
    }
    
    protected internal string FindNamespaceURI([System.Runtime.InteropServices.InAttribute()] string TagOrPrefix)
    {
      string RESULT;
      RESULT = base.FindNamespaceURI(TagOrPrefix);
      return RESULT;
    }
    
    string Elrevia.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
    {
      return FindNamespaceURI(TagOrPrefix);
    }
    
    protected internal Elrevia.Vcl.IXMLNode FindNamespaceDecl([System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.FindNamespaceDecl(NamespaceURI);
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
    {
      return FindNamespaceDecl(NamespaceURI);
    }
    
    /// <summary>
    /// Namespace-qualified read. Unlike GetSource, it applies no variant conversion to the result.
    /// </summary>
    [return: OleVariant()]
    protected internal object GetAttributeNS([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      object RESULT;
      RESULT = base.GetAttributeNS(AttrName, NamespaceURI);
      return RESULT;
    }
    
    object Elrevia.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
    {
      return GetAttributeNS(AttrName, NamespaceURI);
    }
    
    /// <summary>
    /// Checks an attribute by name alone; the base decides how a name that carries a prefix is
    /// matched.
    /// </summary>
    protected internal bool HasAttribute([System.Runtime.InteropServices.InAttribute()] string Name)
    {
      bool RESULT;
      RESULT = base.HasAttribute(Name);
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name)
    {
      return HasAttribute(Name);
    }
    
    /// <summary>
    /// Namespace-aware form of HasAttribute; it forwards both values to the base overload that
    /// takes two.
    /// </summary>
    protected internal bool HasAttribute([System.Runtime.InteropServices.InAttribute()] string Name, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI)
    {
      bool RESULT;
      RESULT = base.HasAttribute(Name, NamespaceURI);
      return RESULT;
    }
    
    bool Elrevia.Vcl.IXMLNode.HasAttribute(string Name, string NamespaceURI)
    {
      return HasAttribute(Name, NamespaceURI);
    }
    
    protected internal Elrevia.Vcl.IXMLNode NextSibling()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.NextSibling();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.NextSibling()
    {
      return NextSibling();
    }
    
    protected internal void Normalize()
    {
      base.Normalize();
    }
    
    void Elrevia.Vcl.IXMLNode.Normalize()
    {
      Normalize();
    }
    
    protected internal Elrevia.Vcl.IXMLNode PreviousSibling()
    {
      Elrevia.Vcl.IXMLNode RESULT;
      RESULT = base.PreviousSibling();
      return RESULT;
    }
    
    Elrevia.Vcl.IXMLNode Elrevia.Vcl.IXMLNode.PreviousSibling()
    {
      return PreviousSibling();
    }
    
    protected internal void Resync()
    {
      base.Resync();
    }
    
    void Elrevia.Vcl.IXMLNode.Resync()
    {
      Resync();
    }
    
    protected internal void SetAttributeNS([System.Runtime.InteropServices.InAttribute()] string AttrName, [System.Runtime.InteropServices.InAttribute()] string NamespaceURI, [System.Runtime.InteropServices.InAttribute()] [OleVariant()] object Value)
    {
      base.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    void Elrevia.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
    {
      SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    /// <summary>
    /// Not bound to IXMLNode in this class; output is assigned by the base through ref.
    /// </summary>
    protected internal void TransformNode([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLNode stylesheet, ref string output)
    {
      base.TransformNode(stylesheet, ref output);
    }
    
    /// <summary>
    /// The overload that IXMLNode.TransformNode routes to; both arguments are passed to the base
    /// unchanged.
    /// </summary>
    protected internal void TransformNode([System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLNode stylesheet, [System.Runtime.InteropServices.InAttribute()] Elrevia.Vcl.IXMLDocument output)
    {
      base.TransformNode(stylesheet, output);
    }
    
    void Elrevia.Vcl.IXMLNode.TransformNode(Elrevia.Vcl.IXMLNode stylesheet, Elrevia.Vcl.IXMLDocument output)
    {
      TransformNode(stylesheet, output);
    }
      // // Interface properties over the accessor methods above.
      object Elrevia.Vcl.IXMLAppInfo.Source { get => GetSource(); set => SetSource(value); }
      /// <summary>
      /// Both interfaces' Source properties map to the same pair of methods and therefore the same
      /// attribute, so a value written through IXMLAppInfo reads back through IXMLDocumentation and
      /// the other way round.
      /// </summary>
      object Elrevia.Vcl.IXMLDocumentation.Source { get => GetSource(); set => SetSource(value); }
      // // Metaclass of this class under the name its callers use.
      [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
      public class AnnotationItemFactory : TXMLNode.XmlNodeFactory
      {
          /// <summary>
          /// The new modifier hides the base node factory's Instance; this public field holds the
          /// singleton for TXMLAnnotationItem.
          /// </summary>
          public static new AnnotationItemFactory Instance;

          /// <summary>
          /// Instance is assigned before TXMLAnnotationItem's class constructor runs, so it is
          /// already set during that constructor and the schema unit constructor that it triggers.
          /// </summary>
          static AnnotationItemFactory()
          {
              Instance = new AnnotationItemFactory();
              System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLAnnotationItem).TypeHandle);
          }

          /// <summary>
          /// Records TXMLAnnotationItem as the produced type. Its parent is the plain node factory
          /// rather than the collection factory, matching that this item derives from a node type,
          /// not a collection.
          /// </summary>
          public AnnotationItemFactory()
          {
              FInstanceTypeHandle = typeof(TXMLAnnotationItem).TypeHandle;
              FClassParent = TXMLNode.XmlNodeFactory.Instance;
          }
      }
  }
}
