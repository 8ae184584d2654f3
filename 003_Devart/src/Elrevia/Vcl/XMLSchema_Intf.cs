/*
 * Declares the interface contracts for an XML document and node object model, and for an XML
 * Schema object model built on top of it. IXMLDocument holds a tree of IXMLNode objects, reached
 * through DocumentElement, Node and ChildNodes. Node lists and node collections give access to
 * children by index or by name. Most schema interfaces derive from IXMLNode, so an element,
 * attribute group, compositor or notation definition is also a node and can be walked with the
 * generic node API. The typed schema collections add Add and Insert members, and some add Find,
 * all returning the specific item type; every interface carries a fixed Guid.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Typed collection of attribute groups. Count, Delete and Clear come from IXMLNodeCollection.
    /// The indexer declared here hides the base this[int]: a reference typed as IXMLAttributeGroups
    /// yields IXMLAttributeGroup, while the same object seen as IXMLNodeCollection yields plain
    /// IXMLNode.
    /// </summary>
    [Guid("8E5DB501-63C5-11D4-83DA-00C04F60B2DD")]
    public interface IXMLAttributeGroups : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        IXMLAttributeGroup Add();
        IXMLAttributeGroup Find([In] string Name);
        IXMLAttributeGroup Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLAttributeGroup this[int Index] { get; }
    }

    [Guid("3DD57E4A-43AC-4C12-B878-B10C7BFE19D4")]
    public interface IXMLBaseTypeIndicator : IXMLSchemaNode, IXMLNode
    {
        /// <summary>
        /// Typed object rather than bool, so callers must check the runtime value before converting
        /// it; the same holds for every Variant-marked property in this file.
        /// </summary>
        [Browsable(false)]
        object Mixed { [return: Variant] get; [param: In, Variant] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        object GetMixed();
        void SetMixed(object Value);
    }

    /// <summary>
    /// Declares no properties, only Get methods plus SetContentModel. That makes the content model
    /// the only facet a caller can change through this interface; the attribute, element, group and
    /// compositor children are read-only references.
    /// </summary>
    [Guid("33A54303-05F7-4BF3-B2BB-61F9CD3C1CBB")]
    public interface IXMLComplexContent : IXMLSchemaNode, IXMLNode
    {
        IXMLAttributeDefs GetAttributeDefs();
        IXMLAttributeGroups GetAttributeGroups();
        IXMLElementCompositor GetCompositorNode();
        IXMLElementCompositors GetCompositors();
        TContentModel GetContentModel();
        IXMLElementDefs GetElementDefs();
        IXMLElementGroups GetElementGroups();
        IXMLElementGroup GetGroupRef();
        void SetContentModel([In] TContentModel Value);
    }

    /// <summary>
    /// Exposes each child kind in two shapes. AttributeDefs and ElementDefs are node collections
    /// deriving from IXMLNodeCollection. AttributeDefList and ElementDefList are interface lists;
    /// IXMLElementDefList derives from IInterfaceList rather than IXMLNode. Use the collection
    /// shape when node operations such as Delete are needed.
    /// </summary>
    [Guid("7EDFC123-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLComplexTypeDef : IXMLTypeDef, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        [Browsable(false)]
        bool AbstractType { get; [param: In] set; }
        [Browsable(false)]
        IXMLAttributeDefList AttributeDefList { get; }
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs { get; }
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups { get; }
        [Browsable(false)]
        IXMLBaseTypeIndicator BaseTypeIndicator { get; }
        [Browsable(false)]
        IXMLElementCompositor CompositorNode { get; }
        /// <summary>
        /// ContentModel and DerivationMethod are the writable settings on this interface; every
        /// child container below is get-only.
        /// </summary>
        [Browsable(false)]
        TContentModel ContentModel { get; [param: In] set; }
        [Browsable(false)]
        TDerivationMethod DerivationMethod { get; [param: In] set; }
        [Browsable(false)]
        IXMLElementDefList ElementDefList { get; }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get; }
        [Browsable(false)]
        IXMLElementCompositors ElementCompositors { get; }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get; }
        [Browsable(false)]
        IXMLElementGroup GroupRef { get; }
    }
    
    [Guid("7EDFC128-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLComplexTypeDefs : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// The two Add overloads are told apart by the type of the second argument: a TContentModel
        /// value selects this one, while a string base type name selects the next. The defaults
        /// cmSequence and dmComplexExtension are recorded through DefaultParameterValue.
        /// </summary>
        IXMLComplexTypeDef Add([In] string Name, [DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel);
        IXMLComplexTypeDef Add([In] string Name, [In] string BaseTypeName, [DefaultParameterValue(TDerivationMethod.dmComplexExtension)] TDerivationMethod DerivationMethod, [DefaultParameterValue(TContentModel.cmSequence)] TContentModel ContentModel);
        /// <summary>
        /// Looks up by name and returns the typed definition, unlike the base collection indexer,
        /// which only takes an integer index.
        /// </summary>
        IXMLComplexTypeDef Find([In] string Name);
        IXMLComplexTypeDef Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLComplexTypeDef this[int Index] { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLComplexTypeDef GetItem(int Index);
    }

    /// <summary>
    /// Does not derive from IXMLNode, so the document itself is not a tree node. Its root node is
    /// reached through Node, whose accessor is GetDocumentNode rather than GetNode. The top element
    /// is reached through DocumentElement.
    /// </summary>
    [Guid("395950C3-7E5D-11D4-83DA-00C04F60B2DD")]
    public interface IXMLDocument
    {
        IXMLNode AddChild([In] string TagName);
        IXMLNode AddChild([In] string TagName, [In] string NamespaceURI);
        IXMLNode CreateElement([In] string TagOrData, [In] string NamespaceURI);
        /// <summary>
        /// NodeType selects what kind of node is built from NameOrData, with ntElement recorded as
        /// its default. AddlData carries the extra text some node kinds need.
        /// </summary>
        IXMLNode CreateNode([In] string NameOrData, [DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [In, DefaultParameterValue("")] string AddlData);
        string GeneratePrefix([In] IXMLNode Node);
        bool IsEmptyDoc();
        void LoadFromFile([In] string AFileName);
        /// <summary>
        /// TXMLEncodingType.xetUnknown is recorded as the default, for callers that do not know the
        /// stream's encoding.
        /// </summary>
        void LoadFromStream([In] TStream Stream, [DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType);
        void LoadFromXML([In] string XML);
        /// <summary>
        /// The string and AnsiString overloads of LoadFromXML, and likewise of SaveToXML, let
        /// callers pass either text type.
        /// </summary>
        void LoadFromXML([In] AnsiString XML);
        void Refresh();
        void Resync();
        void SaveToFile([In] string AFileName);
        void SaveToStream([In] TStream Stream);
        /// <summary>
        /// Output is passed through a ref parameter, so the caller must supply an assignable
        /// variable, which the method may replace.
        /// </summary>
        void SaveToXML(ref string XML);
        void SaveToXML(ref AnsiString XML);
        /// <summary>
        /// The async-load handler can only be set: no getter or property is declared for it.
        /// Progress is read through AsyncLoadState.
        /// </summary>
        void SetOnAsyncLoad([In] TAsyncEventHandler Value);
        [Browsable(false)]
        bool Active { get; [param: In] set; }
        [Browsable(false)]
        int AsyncLoadState { get; }
        [Browsable(false)]
        IXMLNodeList ChildNodes { get; }
        [Browsable(false)]
        IXMLNode DocumentElement { get; [param: In] set; }
        [Browsable(false)]
        IXMLNode Node { get; }
        [Browsable(false)]
        IDOMDocument DOMDocument { get; [param: In] set; }
        [Browsable(false)]
        string Encoding { get; [param: In] set; }
        [Browsable(false)]
        string FileName { get; [param: In] set; }
        /// <summary>
        /// Read-only here; no SetModified is declared, so callers cannot clear the flag through
        /// this interface.
        /// </summary>
        [Browsable(false)]
        bool Modified { get; }
        [Browsable(false)]
        string NodeIndentStr { get; [param: In] set; }
        [Browsable(false)]
        TXMLDocOptions Options { get; [param: In] set; }
        [Browsable(false)]
        TParseOptions ParseOptions { get; [param: In] set; }
        [Browsable(false)]
        string StandAlone { get; [param: In] set; }
        [Browsable(false)]
        TStrings XML { get; [param: In] set; }
        /// <summary>
        /// Read-only, and only GetSchemaRef backs it.
        /// </summary>
        [Browsable(false)]
        string SchemaRef { get; }
        [Browsable(false)]
        string Version { get; [param: In] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        int GetAsyncLoadState();
        IXMLNodeList GetChildNodes();
        IDOMDocument GetDOMDocument();
        void SetDOMDocument([In] IDOMDocument Value);
        IXMLNode GetDocumentElement();
        void SetDocumentElement([In] IXMLNode Value);
        IXMLNode GetDocumentNode();
        string GetEncoding();
        void SetEncoding([In] string Value);
        string GetFileName();
        void SetFileName([In] string Value);
        bool GetModified();
        string GetNodeIndentStr();
        void SetNodeIndentStr([In] string Value);
        TXMLDocOptions GetOptions();
        void SetOptions([In] TXMLDocOptions Value);
        TParseOptions GetParseOptions();
        void SetParseOptions([In] TParseOptions Value);
        string GetSchemaRef();
        string GetStandAlone();
        void SetStandAlone([In] string Value);
        string GetVersion();
        void SetVersion([In] string Value);
        TStrings GetXML();
        void SetXML([In] TStrings Value);
    }

    /// <summary>
    /// Kept apart from IXMLDocument, so DOMPersist is only reachable by casting a document to this
    /// interface.
    /// </summary>
    [Guid("933FDA52-B0D0-440C-B3E9-C37FFB4B906B")]
    public interface IXMLDocumentAccess
    {
        [Browsable(false)]
        IDOMPersist DOMPersist { get; }
    }

    [Guid("A1562492-BC31-4727-A690-17631848C2AF")]
    public interface IXMLDocumentation : IXMLSchemaNode, IXMLNode
    {
        [Browsable(false)]
        object Source { [return: Variant] get; [param: In, Variant] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        object GetSource();
        void SetSource(object Value);
    }

    /// <summary>
    /// Derives from IXMLNodeCollection directly rather than from IXMLSchemaItems, and declares no
    /// Find. Items can only be reached by index.
    /// </summary>
    [Guid("F7820DA4-7C00-40D0-9F2C-AF726D8D4353")]
    public interface IXMLDocumentationCollection : IXMLNodeCollection, IXMLNode
    {
        IXMLDocumentation Add();
        IXMLDocumentation Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLDocumentation this[int Index] { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLDocumentation GetItem(int Index);
    }

    /// <summary>
    /// CompositorType is get-only. Within this file the only member that takes a compositor type is
    /// IXMLElementCompositors.Add, so the type is chosen when the compositor is added. Compositors
    /// returns a nested collection of the same kind, which makes compositors recursive.
    /// </summary>
    [Guid("0B007C80-648B-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementCompositor : IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode
    {
        [Browsable(false)]
        TCompositorType CompositorType { get; }
        /// <summary>
        /// MaxOccurs and MinOccurs are typed object rather than int, so a value read back may not
        /// be a number. Check its runtime type before arithmetic.
        /// </summary>
        [Browsable(false)]
        object MaxOccurs { [return: Variant] get; [param: In, Variant] set; }
        [Browsable(false)]
        object MinOccurs { [return: Variant] get; [param: In, Variant] set; }
        [Browsable(false)]
        IXMLElementCompositors Compositors { get; }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get; }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        TCompositorType GetCompositorType();
        IXMLElementCompositors GetCompositors();
        IXMLElementDefs GetElementDefs();
        IXMLElementGroups GetElementGroups();
        object GetMaxOccurs();
        void SetMaxOccurs(object Value);
        object GetMinOccurs();
        void SetMinOccurs(object Value);
    }

    [Guid("0B007C81-648B-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementCompositors : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// The only member here that takes a compositor type; ctSequence is recorded as its
        /// default. Insert takes only a position.
        /// </summary>
        IXMLElementCompositor Add([DefaultParameterValue(TCompositorType.ctSequence)] TCompositorType CompositorType);
        IXMLElementCompositor Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLElementCompositor this[int Index] { get; }
    }

    /// <summary>
    /// Ref is typed as IXMLElementDef itself, so one element definition can point at another. Note
    /// that the accessors behind AttributeDefs and ChildElements are named GetAttributeDefList and
    /// GetChildElementList, not after the properties.
    /// </summary>
    [Guid("7EDFC124-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementDef : IXMLTypedSchemaItem, IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem, IXMLSchemaRefItem
    {
        bool IsRepeating();
        [Browsable(false)]
        object MaxOccurs { [return: Variant] get; [param: In, Variant] set; }
        [Browsable(false)]
        object MinOccurs { [return: Variant] get; [param: In, Variant] set; }
        [Browsable(false)]
        IXMLElementDef Ref { get; [param: In] set; }
        /// <summary>
        /// Returns the interface-list form (IXMLAttributeDefList), unlike
        /// IXMLComplexTypeDef.AttributeDefs, which returns the node collection IXMLAttributeDefs.
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefList AttributeDefs { get; }
        [Browsable(false)]
        IXMLElementDefList ChildElements { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLAttributeDefList GetAttributeDefList();
        IXMLElementDefList GetChildElementList();
        object GetMaxOccurs();
        void SetMaxOccurs(object Value);
        object GetMinOccurs();
        void SetMinOccurs(object Value);
        IXMLElementDef GetRef();
        void SetRef(IXMLElementDef Value);
    }

    /// <summary>
    /// List of element definitions deriving from IInterfaceList, not from the node model. Its typed
    /// indexer is exported under the name ElementDefs.
    /// </summary>
    [Guid("BA009DE0-8372-11D4-8E37-00C0F056BC66")]
    public interface IXMLElementDefList : IInterfaceList
    {
        [Browsable(false), IndexerName("ElementDefs")]
        IXMLElementDef this[[In] int Index] { get; }
    }

    /// <summary>
    /// The three Add overloads are chosen by argument shape. One string names a referenced element.
    /// Two strings give a name and a data type. A string followed by a bool takes the third, so
    /// Add("item", true, "base") selects it.
    /// </summary>
    [Guid("7EDFC130-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementDefs : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        IXMLElementDef Add([In] string RefName);
        IXMLElementDef Add([In] string Name, [In] string DataType);
        IXMLElementDef Add([In] string Name, bool ComplexLocalType, [DefaultParameterValue("")] string BaseTypeName);
        IXMLElementDef Find([In] string Name);
        IXMLElementDef Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLElementDef this[int Index] { get; }
    }

    /// <summary>
    /// Ref points at another IXMLElementGroup, mirroring IXMLElementDef.Ref; CompositorNode,
    /// ElementDefs, ElementGroups and ElementCompositors are get-only children.
    /// </summary>
    [Guid("53F27080-4DAF-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementGroup : IXMLSchemaRefItem, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaItem
    {
        [Browsable(false)]
        IXMLElementGroup Ref { get; [param: In] set; }
        [Browsable(false)]
        IXMLElementCompositor CompositorNode { get; }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get; }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get; }
        [Browsable(false)]
        IXMLElementCompositors ElementCompositors { get; }
    }

    [Guid("7EDFC129-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLElementGroups : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// A single string argument serves both as a new group name and as a reference to an
        /// existing group; the signature alone does not tell the two uses apart.
        /// </summary>
        IXMLElementGroup Add([In] string NameOrRef);
        IXMLElementGroup Find([In] string Name);
        IXMLElementGroup Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLElementGroup this[int Index] { get; }
    }

    [Guid("FBF0F414-AA54-4ADD-BD64-EA15D5AD380E")]
    public interface IXMLEnumeration : IXMLSchemaNode, IXMLNode
    {
        [Browsable(false)]
        object Value { [return: Variant] get; [param: In, Variant] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        object GetValue();
        void SetValue(object Value);
    }

    [Guid("3EB8EB97-1343-40E1-9E85-5E29C4EDD8C4")]
    public interface IXMLEnumerationCollection : IXMLNodeCollection, IXMLNode
    {
        /// <summary>
        /// Add takes the value as a string, while IXMLEnumeration.Value is read and written as
        /// object.
        /// </summary>
        IXMLEnumeration Add([In] string Value);
        IXMLEnumeration Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLEnumeration this[int Index] { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLEnumeration GetItem(int Index);
    }

    /// <summary>
    /// Core node contract that every schema node inherits. Attributes are reached by name through
    /// the indexer exported as Attributes, backed by GetAttribute and SetAttribute. Collection
    /// links a node to the typed collection holding it, and ParentNode links it to its parent.
    /// </summary>
    [Guid("395950C0-7E5D-11D4-83DA-00C04F60B2DD")]
    public interface IXMLNode
    {
        /// <summary>
        /// Index has -1 recorded as its default. The namespace overload also records GenPrefix
        /// false.
        /// </summary>
        IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index);
        IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index);
        IXMLNode CloneNode(bool Deep);
        void DeclareNamespace([In] string Prefix, [In] string URI);
        string FindNamespaceURI([In] string TagOrPrefix);
        IXMLNode FindNamespaceDecl([In] string NamespaceURI);
        [return: OleVariant]
        object GetAttributeNS([In] string AttrName, [In] string NamespaceURI);
        bool HasAttribute([In] string Name);
        bool HasAttribute([In] string Name, [In] string NamespaceURI);
        IXMLNode NextSibling();
        void Normalize();
        [return: OleVariant]
        object GetChildValue([In, OleVariant] object IndexOrName);
        IXMLNode PreviousSibling();
        void Resync();
        void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value);
        void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value);
        void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output);
        [Browsable(false), IndexerName("Attributes")]
        object this[[In] string AttrName] { [return: OleVariant] get; [param: In, OleVariant] set; }
        [Browsable(false)]
        IXMLNodeList AttributeNodes { get; }
        [Browsable(false)]
        IXMLNodeList ChildNodes { get; }
        [Browsable(false)]
        IXMLNodeCollection Collection { get; }
        [Browsable(false)]
        IDOMNode DOMNode { get; }
        [Browsable(false)]
        bool HasChildNodes { get; }
        [Browsable(false)]
        bool IsTextElement { get; }
        [Browsable(false)]
        string LocalName { get; }
        [Browsable(false)]
        string NamespaceURI { get; }
        [Browsable(false)]
        string NodeName { get; }
        [Browsable(false)]
        TNodeType NodeType { get; }
        [Browsable(false)]
        object NodeValue { [return: OleVariant] get; [param: In, OleVariant] set; }
        [Browsable(false)]
        IXMLDocument OwnerDocument { get; }
        [Browsable(false)]
        IXMLNode ParentNode { get; }
        [Browsable(false)]
        string Prefix { get; }
        [Browsable(false)]
        bool ReadOnly { get; [param: In] set; }
        [Browsable(false)]
        string Text { get; [param: In] set; }
        [Browsable(false)]
        string XML { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        [return: OleVariant]
        object GetAttribute([In] string AttrName);
        void SetAttribute([In] string AttrName, [In, OleVariant] object Value);
        IXMLNodeList GetAttributeNodes();
        IXMLNodeList GetChildNodes();
        IXMLNodeCollection GetCollection();
        IDOMNode GetDOMNode();
        bool GetHasChildNodes();
        bool GetIsTextElement();
        string GetLocalName();
        string GetNamespaceURI();
        string GetNodeName();
        TNodeType GetNodeType();
        [return: OleVariant]
        object GetNodeValue();
        void SetNodeValue([In, OleVariant] object Value);
        IXMLDocument GetOwnerDocument();
        IXMLNode GetParentNode();
        string GetPrefix();
        bool GetReadOnly();
        void SetReadOnly([In] bool Value);
        string GetText();
        void SetText([In] string Value);
        string GetXML();
    }

    /// <summary>
    /// Extends IXMLNode with members that reach the implementation objects (TXMLNode via
    /// GetNodeObject and HostNode) and the underlying DOM. SetParentNode and SetCollection rewrite
    /// a node's links, so callers must keep them consistent with where the node actually sits in
    /// the tree.
    /// </summary>
    [Guid("6C819037-AB66-4AA8-B2A5-958EDA8627B7")]
    public interface IXMLNodeAccess : IXMLNode
    {
        void CheckTextNode();
        void ClearDocumentRef();
        IXMLNode CreateAttributeNode([In] IDOMNode ADOMNode);
        IXMLNode CreateChildNode([In] IDOMNode ADOMNode);
        IDOMElement DOMElement();
        TXMLNode GetNodeObject();
        bool HasChildNode([In] string ChildTag);
        bool HasChildNode([In] string ChildTag, [In] string NamespaceURI);
        int NestingLevel();
        void SetCollection([In] TXMLNodeCollection Value);
        void SetParentNode([In] TXMLNode Value);

        [Browsable(false)]
        TXMLNode HostNode { get; }
    }

    /// <summary>
    /// Base for every typed collection in this file. The indexer here is exported as Nodes and
    /// returns IXMLNode; derived interfaces hide it with typed indexers exported as Items.
    /// </summary>
    [Guid("395950C2-7E5D-11D4-83DA-00C04F60B2DD")]
    public interface IXMLNodeCollection : IXMLNode
    {
        void Clear();
        void Delete(int Index);
        /// <summary>
        /// Remove takes the node itself and returns an int, while Delete takes a position and
        /// returns nothing.
        /// </summary>
        int Remove([In] IXMLNode Node);
        [Browsable(false), IndexerName("Nodes")]
        IXMLNode this[int Index] { get; }
        [Browsable(false)]
        int Count { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        int GetCount();
        IXMLNode GetNode(int Index);
    }

    /// <summary>
    /// Plain list of nodes, not itself a node. The indexer takes object, so a position or a name
    /// both work, matching the IndexOf, Delete and FindNode overloads that accept either an index,
    /// a name, or a name plus namespace URI.
    /// </summary>
    [Guid("395950C1-7E5D-11D4-83DA-00C04F60B2DD")]
    public interface IXMLNodeList
    {
        int Add([In] IXMLNode Node);
        /// <summary>
        /// BeginUpdate and EndUpdate are declared as a pair, and UpdateCount is readable so a
        /// caller can check the current count.
        /// </summary>
        void BeginUpdate();
        void Clear();
        int Delete([In] int Index);
        int Delete([In] string Name);
        int Delete([In] string Name, [In] string NamespaceURI);
        void EndUpdate();
        IXMLNode First();
        IXMLNode FindNode(string NodeName);
        IXMLNode FindNode(string NodeName, string NamespaceURI);
        /// <summary>
        /// This overload selects a child by the Type passed in instead of by name.
        /// </summary>
        IXMLNode FindNode(Type ChildNodeType);
        /// <summary>
        /// Delta is an offset from Node within the list, so a negative value looks backward and a
        /// positive value forward.
        /// </summary>
        IXMLNode FindSibling([In] IXMLNode Node, int Delta);
        IXMLNode Get(int Index);
        int IndexOf([In] IXMLNode Node);
        int IndexOf([In] string Name);
        int IndexOf([In] string Name, [In] string NamespaceURI);
        void Insert(int Index, [In] IXMLNode Node);
        IXMLNode Last();
        int Remove([In] IXMLNode Node);
        /// <summary>
        /// Takes both the old and the new node and returns an IXMLNode.
        /// </summary>
        IXMLNode ReplaceNode([In] IXMLNode OldNode, [In] IXMLNode NewNode);
        [Browsable(false), IndexerName("Nodes")]
        IXMLNode this[[In, OleVariant] object IndexOrName] { get; }
        [Browsable(false)]
        int Count { get; }
        [Browsable(false)]
        int UpdateCount { get; }
    }

    /// <summary>
    /// PublicID and SystemID are typed object, though IXMLNotationDefs.Add accepts them as strings.
    /// </summary>
    [Guid("6BC9D168-3AA1-4F00-A025-DAD2CD02E5B3")]
    public interface IXMLNotation : IXMLSchemaItem, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
    {
        [Browsable(false)]
        object PublicID { [return: Variant] get; [param: In, Variant] set; }
        [Browsable(false)]
        object SystemID { [return: Variant] get; [param: In, Variant] set; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        object GetPublicID();
        void SetPublicID(object Value);
        object GetSystemID();
        void SetSystemID(object Value);
    }

    [Guid("6388BD4A-9E83-4249-A7F0-C8438F47D0AD")]
    public interface IXMLNotationDefs : IXMLSchemaItems, IXMLNode, IXMLNodeCollection
    {
        IXMLNotation Add([In] string Name, [In, DefaultParameterValue("")] string APublicID, [In, DefaultParameterValue("")] string ASystemID);
        IXMLNotation Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLNotation this[int Index] { get; }
    }

    /// <summary>
    /// Root of the schema model, holding every top-level definition collection. BuiltInTypes and
    /// SimpleTypes share the type IXMLSimpleTypeDefs but are separate properties. SchemaDoc leads
    /// back to the owning document.
    /// </summary>
    [Guid("7EDFC132-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSchemaDef : IXMLNode
    {
        [Browsable(false)]
        IXMLAnnotationItems Annotations { get; }
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs { get; }
        [Browsable(false)]
        TFormChoice AttributeFormDefault { get; [param: In] set; }
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups { get; }
        [Browsable(false)]
        IXMLSimpleTypeDefs BuiltInTypes { get; }
        [Browsable(false)]
        IXMLComplexTypeDefs ComplexTypes { get; }
        [Browsable(false)]
        IXMLElementDef DocElementDef { get; [param: In] set; }
        [Browsable(false)]
        IXMLElementDefs ElementDefs { get; }
        [Browsable(false)]
        TFormChoice ElementFormDefault { get; [param: In] set; }
        [Browsable(false)]
        IXMLElementGroups ElementGroups { get; }
        [Browsable(false)]
        IXMLNotationDefs NotationDefs { get; }
        [Browsable(false)]
        IXMLSchemaDoc SchemaDoc { get; }
        [Browsable(false)]
        IXMLSchemaImports SchemaImports { get; }
        [Browsable(false)]
        IXMLSchemaIncludes SchemaIncludes { get; }
        [Browsable(false)]
        IXMLSimpleTypeDefs SimpleTypes { get; }
        [Browsable(false)]
        bool StrictFormat { get; [param: In] set; }
        /// <summary>
        /// TargetNamespace and TargetNSPrefix are read-only. The only way to change them here is
        /// SetTargetNamespace, which takes the URI and the prefix together, so the two are always
        /// set in one call.
        /// </summary>
        [Browsable(false)]
        object TargetNamespace { [return: OleVariant] get; }
        [Browsable(false)]
        string TargetNSPrefix { get; }
        [Browsable(false)]
        string Version { get; [param: In] set; }

        string PrefixedTypeName([In] string TypeName);
        void SetTargetNamespace([In] string NamespaceURI, [In] string NSPrefix);
    }

    /// <summary>
    /// Derives from IXMLDocument, so a schema document loads and saves through the same methods as
    /// any document. SchemaDef exposes the parsed schema root.
    /// </summary>
    [Guid("4E6B683C-15F4-4F62-9B4B-DF3130420F62")]
    public interface IXMLSchemaDoc : IXMLDocument
    {
        [Browsable(false)]
        IXMLSchemaDef SchemaDef { get; }
        [Browsable(false)]
        bool WasImported { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaDef GetSchemaDef();
        bool GetWasImported();
    }

    /// <summary>
    /// SchemaLocation is writable, while SchemaRef, the referenced schema definition, is get-only.
    /// </summary>
    [Guid("501411A9-74B8-46AF-A145-12E3A46A7DA4")]
    public interface IXMLSchemaDocRef : IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode
    {
        [Browsable(false)]
        string SchemaLocation { get; [param: In] set; }
        [Browsable(false)]
        IXMLSchemaDef SchemaRef { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        string GetSchemaLocation();
        void SetSchemaLocation(string Value);
        IXMLSchemaDef GetSchemaRef();
    }

    /// <summary>
    /// Exports its typed indexer under the name SchemaDocRef, backed by GetSchemaDocRef.
    /// </summary>
    [Guid("3C32E7BD-5CEE-4757-9C1D-266BB11983FE")]
    public interface IXMLSchemaDocRefs : IXMLNodeCollection, IXMLNode
    {
        [Browsable(false), IndexerName("SchemaDocRef")]
        IXMLSchemaDocRef this[int Index] { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaDocRef GetSchemaDocRef(int Index);
    }

    /// <summary>
    /// Declares a second this[int], exported as Items and returning IXMLSchemaImport, which hides
    /// the IXMLSchemaDocRef indexer of IXMLSchemaDocRefs. Which one a call reaches depends on the
    /// static type of the reference. Add takes only a schema location.
    /// </summary>
    [Guid("7EDFC126-4C43-11D4-83DA-00C04F60B2DD")]
    public interface IXMLSchemaImports : IXMLSchemaDocRefs, IXMLNode, IXMLNodeCollection
    {
        IXMLSchemaImport Add([In] string SchemaLocation);
        IXMLSchemaImport Insert(int Index);
        [Browsable(false), IndexerName("Items")]
        IXMLSchemaImport this[int Index] { get; }
        // Accessor methods behind the properties above; the implementing classes write them explicitly.
        IXMLSchemaImport GetItem(int Index);
    }
}
