/*
 * Models schema elements that point at another schema document through a schemaLocation attribute.
 * TXMLSchemaInclude derives from TXMLSchemaDocRef and adds no logic of its own. TXMLSchemaDocRef
 * reads and writes that attribute on its underlying node. On the first request for the referenced
 * schema, it asks the owning schema object to load the document and keeps the result in FSchemaRef
 * for later calls. Most other members come in pairs: an explicit interface member calls a
 * protected internal method of the same name, and that method calls the base class.
 * TXMLSchemaInclude repeats the whole set, so calls through the interfaces it lists again reach
 * its own methods before falling through to TXMLSchemaDocRef.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    /// <summary>
    /// Node type for elements that name an external schema. The only state it adds over
    /// TXMLSchemaItem is the cached FSchemaRef. Its interface list lets one instance serve as a
    /// document reference, a schema node, a plain XML node and an annotated item.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaDocRef : Elrevia.Vcl.TXMLSchemaItem, IXMLSchemaDocRef, IXMLSchemaNode, IXMLNode, IXMLAnnotatedItem
    {
        /// <summary>
        /// Cache of the schema loaded from schemaLocation, null until GetSchemaRef obtains a
        /// non-null result. It is internal, so other code in the assembly can read or assign it
        /// directly without going through the lazy load.
        /// </summary>
        internal IXMLSchemaDef FSchemaRef;
        /// <summary>
        /// Virtual, so the call from GetSchemaRef goes through the virtual slot. A derived class
        /// changes the location used for loading only by overriding this method. Hiding it with
        /// new, as TXMLSchemaInclude does, does not change it.
        /// </summary>
        protected internal virtual string GetSchemaLocation() {
            // The attribute value arrives as a variant, and VarToWideStr turns it into the string
            // that callers and LoadSchemaRef receive. The read goes through this class's own
            // GetAttribute below.
            string RESULT = Elrevia.Vcl.Units.Variants.VarToWideStr(this.GetAttribute("schemaLocation"));
            return RESULT;
        }
        
        /// <summary>
        /// Explicit interface member that reaches the virtual method and therefore any override of
        /// it.
        /// </summary>
        string IXMLSchemaDocRef.GetSchemaLocation() {
            return this.GetSchemaLocation();
        }
        
        /// <summary>
        /// Lazy load. The first call resolves schemaLocation through the owning schema object and
        /// stores the result. Each later call returns the stored reference without reading the
        /// attribute again. This method is not virtual, so TXMLSchemaInclude's GetSchemaRef can
        /// only wrap it.
        /// </summary>
        protected internal IXMLSchemaDef GetSchemaRef() {
            // If LoadSchemaRef returns null, the field stays null and the next call tries the load
            // again with the attribute's value at that time. Once the field is non-null, later
            // calls return that stored value.
            if (FSchemaRef == null)
                FSchemaRef = this.SchemaObject().LoadSchemaRef(this.GetSchemaLocation());
            IXMLSchemaDef RESULT = FSchemaRef;
            return RESULT;
        }
        
        /// <summary>
        /// Interface entry point for the lazy load above; the SchemaRef property at the end of the
        /// class uses the same path.
        /// </summary>
        IXMLSchemaDef IXMLSchemaDocRef.GetSchemaRef() {
            return this.GetSchemaRef();
        }
        
        /// <summary>
        /// Only the attribute is written here; the cached FSchemaRef is not touched by this method.
        /// </summary>
        protected internal virtual void SetSchemaLocation(string Value) {
            this.SetAttribute("schemaLocation", Value);
        }
        
        /// <summary>
        /// Both this member and the SchemaLocation property below end in the virtual setter.
        /// </summary>
        void IXMLSchemaDocRef.SetSchemaLocation(string Value) {
            this.SetSchemaLocation(Value);
        }
        
        /// <summary>
        /// Forces the type initializer of Elrevia.Vcl.Units.XmlSchema to run before this class is
        /// first used. Without it, a node could be built before that initializer had run.
        /// </summary>
        static TXMLSchemaDocRef() {
            RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        /// <summary>
        /// Wraps an existing DOM node; the parent node and owner document are passed unchanged to
        /// TXMLSchemaItem.
        /// </summary>
        public TXMLSchemaDocRef(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) {
        }
        
        /// <summary>
        /// Second construction path, tagged with the identifier CreateHosted. It takes a host node
        /// instead of a DOM node, and both arguments go to the base constructor. When Kind is
        /// omitted, it falls back to default(SearchKind).
        /// </summary>
        [TIdentifierAttribute("CreateHosted")]
        public TXMLSchemaDocRef(TXMLNode HostNode, SearchKind Kind = default(SearchKind)) : base(HostNode, Kind) {
        }
        
        /// <summary>
        /// Annotation members start here. Each protected internal method calls the base
        /// implementation, and each explicit IXMLAnnotatedItem member calls the method just above
        /// it. An interface call therefore runs interface member, then class method, then base.
        /// </summary>
        protected internal IXMLAppInfoCollection GetAppInfoCollection() {
            IXMLAppInfoCollection RESULT = base.GetAppInfoCollection();
            return RESULT;
        }
        
        IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection() {
            return this.GetAppInfoCollection();
        }
        
        /// <summary>
        /// Same shape as GetAppInfoCollection: the base collection is returned unchanged.
        /// </summary>
        protected internal IXMLDocumentationCollection GetDocumentationCollection() {
            IXMLDocumentationCollection RESULT = base.GetDocumentationCollection();
            return RESULT;
        }
        
        IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection() {
            return this.GetDocumentationCollection();
        }
        
        /// <summary>
        /// Declared new, so it hides the base HasAnnotation for callers holding a TXMLSchemaDocRef
        /// reference. The answer is the base result unchanged.
        /// </summary>
        protected internal new bool HasAnnotation() {
            bool RESULT = base.HasAnnotation();
            return RESULT;
        }
        
        bool IXMLAnnotatedItem.HasAnnotation() {
            return this.HasAnnotation();
        }
        
        /// <summary>
        /// OnlyIfEmpty carries a declared default of true and is passed straight to the base, which
        /// decides what is removed.
        /// </summary>
        protected internal new void RemoveAnnotation([DefaultParameterValue(true)] bool OnlyIfEmpty) {
            base.RemoveAnnotation(OnlyIfEmpty);
        }
        
        void IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty) {
            this.RemoveAnnotation(OnlyIfEmpty);
        }
        
        /// <summary>
        /// IXMLNode members follow the same pairing as the annotation ones. OleVariant on the
        /// return marks the value as a variant, and the object is returned exactly as the base
        /// produced it. GetSchemaLocation reads schemaLocation through this method, because inside
        /// this class the call binds to this non-virtual method.
        /// </summary>
        [return: OleVariant]
        protected internal object GetAttribute(string AttrName) {
            object RESULT = base.GetAttribute(AttrName);
            return RESULT;
        }
        
        object IXMLNode.GetAttribute(string AttrName) {
            return this.GetAttribute(AttrName);
        }
        
        /// <summary>
        /// Attribute list as the base builds it; nothing schema-specific is added or filtered here.
        /// </summary>
        protected internal IXMLNodeList GetAttributeNodes() {
            IXMLNodeList RESULT = base.GetAttributeNodes();
            return RESULT;
        }
        
        IXMLNodeList IXMLNode.GetAttributeNodes() {
            return this.GetAttributeNodes();
        }
        
        /// <summary>
        /// Returns the base child list; children of a schema reference are not narrowed to schema
        /// types here.
        /// </summary>
        protected internal IXMLNodeList GetChildNodes() {
            IXMLNodeList RESULT = base.GetChildNodes();
            return RESULT;
        }
        
        IXMLNodeList IXMLNode.GetChildNodes() {
            return this.GetChildNodes();
        }
        
        /// <summary>
        /// IndexOrName is typed object, so one parameter can carry different kinds of key. It is
        /// passed on without inspection.
        /// </summary>
        [return: OleVariant]
        protected internal object GetChildValue([OleVariant] object IndexOrName) {
            object RESULT = base.GetChildValue(IndexOrName);
            return RESULT;
        }
        
        object IXMLNode.GetChildValue([OleVariant] object IndexOrName) {
            return this.GetChildValue(IndexOrName);
        }
        
        /// <summary>
        /// The collection view comes from the base unchanged.
        /// </summary>
        protected internal IXMLNodeCollection GetCollection() {
            IXMLNodeCollection RESULT = base.GetCollection();
            return RESULT;
        }
        
        IXMLNodeCollection IXMLNode.GetCollection() {
            return this.GetCollection();
        }
        
        /// <summary>
        /// Access to the underlying DOM node held by the base class; this class keeps no separate
        /// copy.
        /// </summary>
        protected internal IDOMNode GetDOMNode() {
            IDOMNode RESULT = base.GetDOMNode();
            return RESULT;
        }
        
        IDOMNode IXMLNode.GetDOMNode() {
            return this.GetDOMNode();
        }
        
        /// <summary>
        /// Child and text checks below are answered entirely by the base node.
        /// </summary>
        protected internal bool GetHasChildNodes() {
            bool RESULT = base.GetHasChildNodes();
            return RESULT;
        }
        
        bool IXMLNode.GetHasChildNodes() {
            return this.GetHasChildNodes();
        }
        
        protected internal bool GetIsTextElement() {
            bool RESULT = base.GetIsTextElement();
            return RESULT;
        }
        
        bool IXMLNode.GetIsTextElement() {
            return this.GetIsTextElement();
        }
        
        /// <summary>
        /// The name-related getters (local name, namespace URI, node name, prefix) all return base
        /// values. A schema reference therefore reports whatever name its DOM node holds.
        /// </summary>
        protected internal string GetLocalName() {
            string RESULT = base.GetLocalName();
            return RESULT;
        }
        
        string IXMLNode.GetLocalName() {
            return this.GetLocalName();
        }
        
        protected internal string GetNamespaceURI() {
            string RESULT = base.GetNamespaceURI();
            return RESULT;
        }
        
        string IXMLNode.GetNamespaceURI() {
            return this.GetNamespaceURI();
        }
        
        protected internal string GetNodeName() {
            string RESULT = base.GetNodeName();
            return RESULT;
        }
        
        string IXMLNode.GetNodeName() {
            return this.GetNodeName();
        }
        
        protected internal TNodeType GetNodeType() {
            TNodeType RESULT = base.GetNodeType();
            return RESULT;
        }
        
        TNodeType IXMLNode.GetNodeType() {
            return this.GetNodeType();
        }
        
        /// <summary>
        /// The node value is returned as a variant, just as the base produced it.
        /// </summary>
        [return: OleVariant]
        protected internal object GetNodeValue() {
            object RESULT = base.GetNodeValue();
            return RESULT;
        }
        
        object IXMLNode.GetNodeValue() {
            return this.GetNodeValue();
        }
        
        /// <summary>
        /// Owner document and parent come from the base; neither is stored in this class.
        /// </summary>
        protected internal IXMLDocument GetOwnerDocument() {
            IXMLDocument RESULT = base.GetOwnerDocument();
            return RESULT;
        }
        
        IXMLDocument IXMLNode.GetOwnerDocument() {
            return this.GetOwnerDocument();
        }
        
        protected internal IXMLNode GetParentNode() {
            IXMLNode RESULT = base.GetParentNode();
            return RESULT;
        }
        
        IXMLNode IXMLNode.GetParentNode() {
            return this.GetParentNode();
        }
        
        protected internal string GetPrefix() {
            string RESULT = base.GetPrefix();
            return RESULT;
        }
        
        string IXMLNode.GetPrefix() {
            return this.GetPrefix();
        }
        
        /// <summary>
        /// Read-only state is kept by the base class. SetReadOnly below only forwards to it, and
        /// nothing in this class consults it before writing.
        /// </summary>
        protected internal bool GetReadOnly() {
            bool RESULT = base.GetReadOnly();
            return RESULT;
        }
        
        bool IXMLNode.GetReadOnly() {
            return this.GetReadOnly();
        }
        
        /// <summary>
        /// Text and XML serialization come from the base without change.
        /// </summary>
        protected internal string GetText() {
            string RESULT = base.GetText();
            return RESULT;
        }
        
        string IXMLNode.GetText() {
            return this.GetText();
        }
        
        protected internal string GetXML() {
            string RESULT = base.GetXML();
            return RESULT;
        }
        
        string IXMLNode.GetXML() {
            return this.GetXML();
        }
        
        /// <summary>
        /// SetSchemaLocation writes through this method. The value travels as a variant and is
        /// stored by the base class.
        /// </summary>
        protected internal void SetAttribute(string AttrName, [OleVariant] object Value) {
            base.SetAttribute(AttrName, Value);
        }
        
        void IXMLNode.SetAttribute(string AttrName, [OleVariant] object Value) {
            this.SetAttribute(AttrName, Value);
        }
        
        /// <summary>
        /// Child values are written by the base using the same IndexOrName key as GetChildValue.
        /// </summary>
        protected internal void SetChildValue([OleVariant] object IndexOrName, [OleVariant] object Value) {
            base.SetChildValue(IndexOrName, Value);
        }
        
        void IXMLNode.SetChildValue([OleVariant] object IndexOrName, [OleVariant] object Value) {
            this.SetChildValue(IndexOrName, Value);
        }
        
        /// <summary>
        /// Node value, read-only flag and text setters below each make one base call with no checks
        /// added.
        /// </summary>
        protected internal void SetNodeValue([OleVariant] object Value) {
            base.SetNodeValue(Value);
        }
        
        void IXMLNode.SetNodeValue([OleVariant] object Value) {
            this.SetNodeValue(Value);
        }
        
        protected internal void SetReadOnly(bool Value) {
            base.SetReadOnly(Value);
        }
        
        void IXMLNode.SetReadOnly(bool Value) {
            this.SetReadOnly(Value);
        }
        
        protected internal void SetText(string Value) {
            base.SetText(Value);
        }
        
        void IXMLNode.SetText(string Value) {
            this.SetText(Value);
        }
        
        /// <summary>
        /// Two AddChild overloads, each with its own explicit IXMLNode mapping. Both return the new
        /// child exactly as the base creates it, and the Index argument is passed on unchanged.
        /// </summary>
        protected internal IXMLNode AddChild(string TagName, [DefaultParameterValue(-1)] int Index) {
            IXMLNode RESULT = base.AddChild(TagName, Index);
            return RESULT;
        }
        
        IXMLNode IXMLNode.AddChild(string TagName, int Index) {
            return this.AddChild(TagName, Index);
        }
        
        /// <summary>
        /// Namespace-aware overload; NamespaceURI and GenPrefix go straight to the base, which
        /// decides how the prefix is produced.
        /// </summary>
        protected internal IXMLNode AddChild(string TagName, string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, 
                                             [DefaultParameterValue(-1)] int Index) {
            IXMLNode RESULT = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return RESULT;
        }
        
        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index) {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }
        
        /// <summary>
        /// Deep goes straight to the base, so the clone's type and whether children are copied are
        /// decided there, not here.
        /// </summary>
        protected internal new IXMLNode CloneNode(bool Deep) {
            IXMLNode RESULT = base.CloneNode(Deep);
            return RESULT;
        }
        
        IXMLNode IXMLNode.CloneNode(bool Deep) {
            return this.CloneNode(Deep);
        }
        
        /// <summary>
        /// Namespace declaration and lookup below are done entirely by the base node.
        /// </summary>
        protected internal void DeclareNamespace(string Prefix, string URI) {
            base.DeclareNamespace(Prefix, URI);
        }
        
        void IXMLNode.DeclareNamespace(string Prefix, string URI) {
            this.DeclareNamespace(Prefix, URI);
        }
        
        protected internal string FindNamespaceURI(string TagOrPrefix) {
            string RESULT = base.FindNamespaceURI(TagOrPrefix);
            return RESULT;
        }
        
        string IXMLNode.FindNamespaceURI(string TagOrPrefix) {
            return this.FindNamespaceURI(TagOrPrefix);
        }
        
        protected internal IXMLNode FindNamespaceDecl(string NamespaceURI) {
            IXMLNode RESULT = base.FindNamespaceDecl(NamespaceURI);
            return RESULT;
        }
        
        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI) {
            return this.FindNamespaceDecl(NamespaceURI);
        }
        
        /// <summary>
        /// Namespace-qualified counterpart of GetAttribute. Nothing in this class reads attributes
        /// through it.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttributeNS(string AttrName, string NamespaceURI) {
            object RESULT = base.GetAttributeNS(AttrName, NamespaceURI);
            return RESULT;
        }
        
        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI) {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }
        
        /// <summary>
        /// Two HasAttribute overloads. Only this single-argument one is declared new, and each maps
        /// to its own IXMLNode member.
        /// </summary>
        protected internal new bool HasAttribute(string Name) {
            bool RESULT = base.HasAttribute(Name);
            return RESULT;
        }
        
        bool IXMLNode.HasAttribute(string Name) {
            return this.HasAttribute(Name);
        }
        
        protected internal bool HasAttribute(string Name, string NamespaceURI) {
            bool RESULT = base.HasAttribute(Name, NamespaceURI);
            return RESULT;
        }
        
        bool IXMLNode.HasAttribute(string Name, string NamespaceURI) {
            return this.HasAttribute(Name, NamespaceURI);
        }
        
        /// <summary>
        /// Sibling navigation returns the base result as IXMLNode; it is not cast to a schema type
        /// here.
        /// </summary>
        protected internal new IXMLNode NextSibling() {
            IXMLNode RESULT = base.NextSibling();
            return RESULT;
        }
        
        IXMLNode IXMLNode.NextSibling() {
            return this.NextSibling();
        }
        
        /// <summary>
        /// Normalize and Resync each make a single base call; no cached state of this class,
        /// including FSchemaRef, is reset by them.
        /// </summary>
        protected internal new void Normalize() {
            base.Normalize();
        }
        
        void IXMLNode.Normalize() {
            this.Normalize();
        }
        
        protected internal new IXMLNode PreviousSibling() {
            IXMLNode RESULT = base.PreviousSibling();
            return RESULT;
        }
        
        IXMLNode IXMLNode.PreviousSibling() {
            return this.PreviousSibling();
        }
        
        protected internal new void Resync() {
            base.Resync();
        }
        
        void IXMLNode.Resync() {
            this.Resync();
        }
        
        /// <summary>
        /// Namespace-qualified write; unlike SetSchemaLocation, it is not used by any member of
        /// this class.
        /// </summary>
        protected internal new void SetAttributeNS(string AttrName, string NamespaceURI, [OleVariant] object Value) {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, [OleVariant] object Value) {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        /// <summary>
        /// Output comes back through the ref string. No explicit interface mapping is declared for
        /// this overload here; only the IXMLDocument overload below has one.
        /// </summary>
        protected internal void TransformNode(IXMLNode stylesheet, ref string output) {
            base.TransformNode(stylesheet, ref output);
        }
        
        protected internal new void TransformNode(IXMLNode stylesheet, IXMLDocument output) {
            base.TransformNode(stylesheet, output);
        }
        
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output) {
            this.TransformNode(stylesheet, output);
        }
        
        /// <summary>
        /// Distinct from GetSchemaRef: this value comes from the base class, while GetSchemaRef
        /// loads the document named by schemaLocation.
        /// </summary>
        protected internal new IXMLSchemaDef GetSchemaDef() {
            IXMLSchemaDef RESULT = base.GetSchemaDef();
            return RESULT;
        }
        
        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef() {
            return this.GetSchemaDef();
        }

        // // Interface properties over the accessor methods above.
        string IXMLSchemaDocRef.SchemaLocation { get => GetSchemaLocation(); set => SetSchemaLocation(value); }
        /// <summary>
        /// Read-only property that goes through GetSchemaRef, so reading it triggers the lazy load
        /// and caching. TXMLSchemaInclude does not declare these properties again, so through its
        /// interface they still resolve to these implementations.
        /// </summary>
        IXMLSchemaDef IXMLSchemaDocRef.SchemaRef => GetSchemaRef();
    }
    
    /// <summary>
    /// Subclass that adds no fields and no logic to TXMLSchemaDocRef. It lists the interfaces again
    /// so that interface reimplementation applies, and every member it declares passes through to
    /// TXMLSchemaDocRef.
    /// </summary>
    [TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
    public class TXMLSchemaInclude : Elrevia.Vcl.TXMLSchemaDocRef, IXMLSchemaInclude, IXMLAnnotatedItem, IXMLNode, IXMLSchemaNode, IXMLSchemaDocRef
    {
        /// <summary>
        /// Repeats the unit initialization of the base class. When a TXMLSchemaInclude is created
        /// first, this static constructor runs before the base class's static constructor, so the
        /// unit is initialized at the earliest point.
        /// </summary>
        static TXMLSchemaInclude() {
            RuntimeHelpers.RunClassConstructor(typeof (Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        /// <summary>
        /// Same DOM-node construction as the base; the arguments are forwarded unchanged.
        /// </summary>
        public TXMLSchemaInclude(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) {
        }
        
        /// <summary>
        /// Hosted construction, forwarded to the base with the same default for Kind.
        /// </summary>
        [TIdentifierAttribute("CreateHosted")]
        public TXMLSchemaInclude(TXMLNode HostNode, SearchKind Kind = default(SearchKind)) : base(HostNode, Kind) {
        }
        
        /// <summary>
        /// Hides rather than overrides the virtual base GetSchemaLocation. The base GetSchemaRef
        /// therefore still calls TXMLSchemaDocRef's version through the virtual slot, and both
        /// yield the same string because this one only calls base.
        /// </summary>
        protected internal new string GetSchemaLocation() {
            string RESULT = base.GetSchemaLocation();
            return RESULT;
        }
        
        /// <summary>
        /// Because IXMLSchemaDocRef is listed again on this class, interface calls on an include
        /// land here instead of in TXMLSchemaDocRef's explicit implementation.
        /// </summary>
        string IXMLSchemaDocRef.GetSchemaLocation() {
            return this.GetSchemaLocation();
        }
        
        /// <summary>
        /// Loading and caching happen in the base GetSchemaRef, so an include uses the same
        /// FSchemaRef field and the same lazy-load rules.
        /// </summary>
        protected internal new IXMLSchemaDef GetSchemaRef() {
            IXMLSchemaDef RESULT = base.GetSchemaRef();
            return RESULT;
        }
        
        IXMLSchemaDef IXMLSchemaDocRef.GetSchemaRef() {
            return this.GetSchemaRef();
        }
        
        /// <summary>
        /// Reaches the virtual base setter through base, which calls TXMLSchemaDocRef's
        /// implementation directly.
        /// </summary>
        protected internal new void SetSchemaLocation(string Value) {
            base.SetSchemaLocation(Value);
        }
        
        void IXMLSchemaDocRef.SetSchemaLocation(string Value) {
            this.SetSchemaLocation(Value);
        }
        
        /// <summary>
        /// Hides the base GetSchemaDef and returns its result unchanged.
        /// </summary>
        protected internal new IXMLSchemaDef GetSchemaDef() {
            IXMLSchemaDef RESULT = base.GetSchemaDef();
            return RESULT;
        }
        
        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef() {
            return this.GetSchemaDef();
        }
        
        /// <summary>
        /// Hides the base GetAttribute. The base GetSchemaLocation still reads through
        /// TXMLSchemaDocRef's own GetAttribute, not this one.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttribute(string AttrName) {
            object RESULT = base.GetAttribute(AttrName);
            return RESULT;
        }
        
        object IXMLNode.GetAttribute(string AttrName) {
            return this.GetAttribute(AttrName);
        }
        
        protected internal new IXMLNodeList GetAttributeNodes() {
            IXMLNodeList RESULT = base.GetAttributeNodes();
            return RESULT;
        }
        
        IXMLNodeList IXMLNode.GetAttributeNodes() {
            return this.GetAttributeNodes();
        }
        
        /// <summary>
        /// From here on, each IXMLNode member runs include method, then TXMLSchemaDocRef method,
        /// then TXMLSchemaItem, with no value changed on the way.
        /// </summary>
        protected internal new IXMLNodeList GetChildNodes() {
            IXMLNodeList RESULT = base.GetChildNodes();
            return RESULT;
        }
        
        IXMLNodeList IXMLNode.GetChildNodes() {
            return this.GetChildNodes();
        }
        
        [return: OleVariant]
        protected internal new object GetChildValue([OleVariant] object IndexOrName) {
            object RESULT = base.GetChildValue(IndexOrName);
            return RESULT;
        }
        
        object IXMLNode.GetChildValue([OleVariant] object IndexOrName) {
            return this.GetChildValue(IndexOrName);
        }
        
        protected internal new IXMLNodeCollection GetCollection() {
            IXMLNodeCollection RESULT = base.GetCollection();
            return RESULT;
        }
        
        IXMLNodeCollection IXMLNode.GetCollection() {
            return this.GetCollection();
        }
        
        /// <summary>
        /// The DOM node is still the one held by the base class.
        /// </summary>
        protected internal new IDOMNode GetDOMNode() {
            IDOMNode RESULT = base.GetDOMNode();
            return RESULT;
        }
        
        IDOMNode IXMLNode.GetDOMNode() {
            return this.GetDOMNode();
        }
        
        protected internal new bool GetHasChildNodes() {
            bool RESULT = base.GetHasChildNodes();
            return RESULT;
        }
        
        bool IXMLNode.GetHasChildNodes() {
            return this.GetHasChildNodes();
        }
        
        protected internal new bool GetIsTextElement() {
            bool RESULT = base.GetIsTextElement();
            return RESULT;
        }
        
        bool IXMLNode.GetIsTextElement() {
            return this.GetIsTextElement();
        }
        
        protected internal new string GetLocalName() {
            string RESULT = base.GetLocalName();
            return RESULT;
        }
        
        string IXMLNode.GetLocalName() {
            return this.GetLocalName();
        }
        
        protected internal new string GetNamespaceURI() {
            string RESULT = base.GetNamespaceURI();
            return RESULT;
        }
        
        string IXMLNode.GetNamespaceURI() {
            return this.GetNamespaceURI();
        }
        
        /// <summary>
        /// Name getters again return what the DOM node reports, through two forwarding layers.
        /// </summary>
        protected internal new string GetNodeName() {
            string RESULT = base.GetNodeName();
            return RESULT;
        }
        
        string IXMLNode.GetNodeName() {
            return this.GetNodeName();
        }
        
        protected internal new TNodeType GetNodeType() {
            TNodeType RESULT = base.GetNodeType();
            return RESULT;
        }
        
        TNodeType IXMLNode.GetNodeType() {
            return this.GetNodeType();
        }
        
        [return: OleVariant]
        protected internal new object GetNodeValue() {
            object RESULT = base.GetNodeValue();
            return RESULT;
        }
        
        object IXMLNode.GetNodeValue() {
            return this.GetNodeValue();
        }
        
        protected internal new IXMLDocument GetOwnerDocument() {
            IXMLDocument RESULT = base.GetOwnerDocument();
            return RESULT;
        }
        
        IXMLDocument IXMLNode.GetOwnerDocument() {
            return this.GetOwnerDocument();
        }
        
        protected internal new IXMLNode GetParentNode() {
            IXMLNode RESULT = base.GetParentNode();
            return RESULT;
        }
        
        IXMLNode IXMLNode.GetParentNode() {
            return this.GetParentNode();
        }
        
        protected internal new string GetPrefix() {
            string RESULT = base.GetPrefix();
            return RESULT;
        }
        
        string IXMLNode.GetPrefix() {
            return this.GetPrefix();
        }
        
        /// <summary>
        /// Read-only state remains in the base class; this pair adds no check.
        /// </summary>
        protected internal new bool GetReadOnly() {
            bool RESULT = base.GetReadOnly();
            return RESULT;
        }
        
        bool IXMLNode.GetReadOnly() {
            return this.GetReadOnly();
        }
        
        protected internal new string GetText() {
            string RESULT = base.GetText();
            return RESULT;
        }
        
        string IXMLNode.GetText() {
            return this.GetText();
        }
        
        protected internal new string GetXML() {
            string RESULT = base.GetXML();
            return RESULT;
        }
        
        string IXMLNode.GetXML() {
            return this.GetXML();
        }
        
        /// <summary>
        /// Attribute writes pass through TXMLSchemaDocRef.SetAttribute, the same path
        /// SetSchemaLocation uses.
        /// </summary>
        protected internal new void SetAttribute(string AttrName, [OleVariant] object Value) {
            base.SetAttribute(AttrName, Value);
        }
        
        void IXMLNode.SetAttribute(string AttrName, [OleVariant] object Value) {
            this.SetAttribute(AttrName, Value);
        }
        
        protected internal new void SetChildValue([OleVariant] object IndexOrName, [OleVariant] object Value) {
            base.SetChildValue(IndexOrName, Value);
        }
        
        void IXMLNode.SetChildValue([OleVariant] object IndexOrName, [OleVariant] object Value) {
            this.SetChildValue(IndexOrName, Value);
        }
        
        protected internal new void SetNodeValue([OleVariant] object Value) {
            base.SetNodeValue(Value);
        }
        
        void IXMLNode.SetNodeValue([OleVariant] object Value) {
            this.SetNodeValue(Value);
        }
        
        protected internal new void SetReadOnly(bool Value) {
            base.SetReadOnly(Value);
        }
        
        void IXMLNode.SetReadOnly(bool Value) {
            this.SetReadOnly(Value);
        }
        
        protected internal new void SetText(string Value) {
            base.SetText(Value);
        }
        
        void IXMLNode.SetText(string Value) {
            this.SetText(Value);
        }
        
        /// <summary>
        /// Both AddChild overloads hide the TXMLSchemaDocRef ones and return the child the base
        /// creates.
        /// </summary>
        protected internal new IXMLNode AddChild(string TagName, [DefaultParameterValue(-1)] int Index) {
            IXMLNode RESULT = base.AddChild(TagName, Index);
            return RESULT;
        }
        
        IXMLNode IXMLNode.AddChild(string TagName, int Index) {
            return this.AddChild(TagName, Index);
        }
        
        protected internal new IXMLNode AddChild(string TagName, string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, 
                                                 [DefaultParameterValue(-1)] int Index) {
            IXMLNode RESULT = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return RESULT;
        }
        
        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index) {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }
        
        /// <summary>
        /// Cloning is left to the base, so the clone's type is whatever the base produces.
        /// </summary>
        protected internal new IXMLNode CloneNode(bool Deep) {
            IXMLNode RESULT = base.CloneNode(Deep);
            return RESULT;
        }
        
        IXMLNode IXMLNode.CloneNode(bool Deep) {
            return this.CloneNode(Deep);
        }
        
        protected internal new void DeclareNamespace(string Prefix, string URI) {
            base.DeclareNamespace(Prefix, URI);
        }
        
        void IXMLNode.DeclareNamespace(string Prefix, string URI) {
            this.DeclareNamespace(Prefix, URI);
        }
        
        protected internal new string FindNamespaceURI(string TagOrPrefix) {
            string RESULT = base.FindNamespaceURI(TagOrPrefix);
            return RESULT;
        }
        
        string IXMLNode.FindNamespaceURI(string TagOrPrefix) {
            return this.FindNamespaceURI(TagOrPrefix);
        }
        
        protected internal new IXMLNode FindNamespaceDecl(string NamespaceURI) {
            IXMLNode RESULT = base.FindNamespaceDecl(NamespaceURI);
            return RESULT;
        }
        
        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI) {
            return this.FindNamespaceDecl(NamespaceURI);
        }
        
        [return: OleVariant]
        protected internal new object GetAttributeNS(string AttrName, string NamespaceURI) {
            object RESULT = base.GetAttributeNS(AttrName, NamespaceURI);
            return RESULT;
        }
        
        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI) {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }
        
        /// <summary>
        /// Hides the single-argument HasAttribute of TXMLSchemaDocRef, which is itself declared
        /// new.
        /// </summary>
        protected internal new bool HasAttribute(string Name) {
            bool RESULT = base.HasAttribute(Name);
            return RESULT;
        }
        
        bool IXMLNode.HasAttribute(string Name) {
            return this.HasAttribute(Name);
        }
        
        /// <summary>
        /// Declared new here, though the matching overload in TXMLSchemaDocRef is not, because it
        /// now hides that class's method.
        /// </summary>
        protected internal new bool HasAttribute(string Name, string NamespaceURI) {
            bool RESULT = base.HasAttribute(Name, NamespaceURI);
            return RESULT;
        }
        
        bool IXMLNode.HasAttribute(string Name, string NamespaceURI) {
            return this.HasAttribute(Name, NamespaceURI);
        }
        
        protected internal new IXMLNode NextSibling() {
            IXMLNode RESULT = base.NextSibling();
            return RESULT;
        }
        
        IXMLNode IXMLNode.NextSibling() {
            return this.NextSibling();
        }
        
        protected internal new void Normalize() {
            base.Normalize();
        }
        
        void IXMLNode.Normalize() {
            this.Normalize();
        }
        
        protected internal new IXMLNode PreviousSibling() {
            IXMLNode RESULT = base.PreviousSibling();
            return RESULT;
        }
        
        IXMLNode IXMLNode.PreviousSibling() {
            return this.PreviousSibling();
        }
        
        protected internal new void Resync() {
            base.Resync();
        }
        
        void IXMLNode.Resync() {
            this.Resync();
        }
        
        protected internal new void SetAttributeNS(string AttrName, string NamespaceURI, [OleVariant] object Value) {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, [OleVariant] object Value) {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        /// <summary>
        /// As in the base, this ref-string overload has no explicit IXMLNode mapping; only the
        /// IXMLDocument overload below has one.
        /// </summary>
        protected internal new void TransformNode(IXMLNode stylesheet, ref string output) {
            base.TransformNode(stylesheet, ref output);
        }
        
        protected internal new void TransformNode(IXMLNode stylesheet, IXMLDocument output) {
            base.TransformNode(stylesheet, output);
        }
        
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output) {
            this.TransformNode(stylesheet, output);
        }
        
        /// <summary>
        /// Annotation members come last in this class. Each hides the TXMLSchemaDocRef method and
        /// forwards to it, and that method forwards once more to its own base.
        /// </summary>
        protected internal new IXMLAppInfoCollection GetAppInfoCollection() {
            IXMLAppInfoCollection RESULT = base.GetAppInfoCollection();
            return RESULT;
        }
        
        IXMLAppInfoCollection IXMLAnnotatedItem.GetAppInfoCollection() {
            return this.GetAppInfoCollection();
        }
        
        protected internal new IXMLDocumentationCollection GetDocumentationCollection() {
            IXMLDocumentationCollection RESULT = base.GetDocumentationCollection();
            return RESULT;
        }
        
        IXMLDocumentationCollection IXMLAnnotatedItem.GetDocumentationCollection() {
            return this.GetDocumentationCollection();
        }
        
        /// <summary>
        /// The answer comes from the base class; this class keeps no annotation state.
        /// </summary>
        protected internal new bool HasAnnotation() {
            bool RESULT = base.HasAnnotation();
            return RESULT;
        }
        
        bool IXMLAnnotatedItem.HasAnnotation() {
            return this.HasAnnotation();
        }
        
        /// <summary>
        /// Same declared default of true for OnlyIfEmpty as in TXMLSchemaDocRef. The flag passes
        /// through both classes to the base of TXMLSchemaDocRef unchanged.
        /// </summary>
        protected internal new void RemoveAnnotation([DefaultParameterValue(true)] bool OnlyIfEmpty) {
            base.RemoveAnnotation(OnlyIfEmpty);
        }
        
        void IXMLAnnotatedItem.RemoveAnnotation(bool OnlyIfEmpty) {
            this.RemoveAnnotation(OnlyIfEmpty);
        }

    }
    
}
