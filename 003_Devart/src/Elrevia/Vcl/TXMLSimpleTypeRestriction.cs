/*
 * Models a simple-type restriction element of a schema on top of the simple-content node. Its own
 * logic is the base-name accessor pair, which reads and writes the "base" attribute, and
 * AfterConstruction, which registers a factory for "enumeration" children. Because the class lists
 * IXMLNode and IXMLSchemaNode again, C# re-implements those interfaces here. Each explicit member
 * calls a method that hides its counterpart with new; that method calls TXMLSimpleTypeContent's
 * version, which calls TXMLSchemaNode. A nested factory records this class's type handle and links
 * to the generic node factory as its parent.
 */
#pragma warning disable 1573
namespace Elrevia.Vcl
{
    
    
    /// <summary>
    /// Adds IXMLSimpleTypeRestriction. Its BaseName property, declared near the end, is backed by
    /// GetBaseName and SetBaseName.
    /// </summary>
    [global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
    public class TXMLSimpleTypeRestriction : global::Elrevia.Vcl.TXMLSimpleTypeContent, global::Elrevia.Vcl.IXMLSimpleTypeRestriction, global::Elrevia.Vcl.IXMLSchemaNode, global::Elrevia.Vcl.IXMLNode, global::Elrevia.Vcl.IXMLSimpleContent
    {
        
        /// <summary>
        /// Reads the "base" attribute through this class's GetAttribute. The result passes through
        /// OleVariantHelper's implicit conversion and then VarToWideStr to become a string. The
        /// method is virtual, so the interface member below follows any override.
        /// </summary>
        protected internal virtual string GetBaseName()
        {
            // The GetAttribute call binds at compile time to the hiding method in this class,
            // which then calls down the chain to TXMLSchemaNode.
            var R = global::Elrevia.Vcl.Units.Variants.VarToWideStr((object)OleVariantHelper.op_Implicit(this.GetAttribute("base")));
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLSimpleTypeRestriction.GetBaseName()
        {
            return this.GetBaseName();
        }
        
        /// <summary>
        /// Value is first passed through SchemaDef.PrefixedTypeName, and only that result is stored
        /// as "base". GetBaseName therefore returns the stored text, which need not equal the raw
        /// Value that was passed in.
        /// </summary>
        protected internal virtual void SetBaseName([global::System.Runtime.InteropServices.In()] string Value)
        {
            // Writes through this class's SetAttribute, so the value follows the same forwarding
            // chain as any other attribute write.
            this.SetAttribute("base", OleVariantHelper.op_Implicit(SchemaDef.PrefixedTypeName(Value)));
        }
        
        void global::Elrevia.Vcl.IXMLSimpleTypeRestriction.SetBaseName(string Value)
        {
            this.SetBaseName(Value);
        }
        
        /// <summary>
        /// Hidden again here so that child-list requests through IXMLNode on this class pass
        /// through this method and then TXMLSimpleTypeContent's.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IXMLNodeList GetChildNodes()
        {
            var R = base.GetChildNodes();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNodeList global::Elrevia.Vcl.IXMLNode.GetChildNodes()
        {
            return this.GetChildNodes();
        }
        
        /// <summary>
        /// IndexOrName stays an untyped variant, and the choice between position and name is left
        /// to base.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetChildValue([global::System.Runtime.InteropServices.In()] [OleVariant] object IndexOrName)
        {
            var R = base.GetChildValue(IndexOrName);
            return R;
        }
        
        object global::Elrevia.Vcl.IXMLNode.GetChildValue(object IndexOrName)
        {
            return this.GetChildValue(IndexOrName);
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNodeCollection GetCollection()
        {
            var R = base.GetCollection();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNodeCollection global::Elrevia.Vcl.IXMLNode.GetCollection()
        {
            return this.GetCollection();
        }
        
        /// <summary>
        /// Maps the child tag "enumeration" to the enumeration factory's shared instance. The
        /// registration runs before base.AfterConstruction, so any base step already sees the
        /// mapping. Without this call, this class registers no factory for that tag.
        /// </summary>
        public override void AfterConstruction()
        {
            this.RegisterChildNode("enumeration", global::Elrevia.Vcl.TXMLEnumeration.EnumerationFactory.Instance, "");
            base.AfterConstruction();
        }
        
        /// <summary>
        /// Forces the XmlSchema unit's class constructor. The nested factory's static constructor
        /// triggers this one, so using the factory also sets up that unit.
        /// </summary>
        static TXMLSimpleTypeRestriction()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }
        
        /// <summary>
        /// Wraps an existing DOM node. All three arguments pass through TXMLSimpleTypeContent to
        /// TXMLSchemaNode.
        /// </summary>
        public TXMLSimpleTypeRestriction([global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.IDOMNode ADOMNode, [global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.TXMLNode AParentNode, [global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.TXMLDocument OwnerDoc) : 
                base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
        
        /// <summary>
        /// CreateHosted form. HostNode and Kind (default-value metadata default(SearchKind)) are
        /// handed up unchanged.
        /// </summary>
        [global::Elrevia.Delphi.TIdentifierAttribute("CreateHosted")]
        public TXMLSimpleTypeRestriction(global::Elrevia.Vcl.TXMLNode HostNode, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Elrevia.Vcl.SearchKind))] global::Elrevia.Vcl.SearchKind Kind) : 
                base(HostNode, Kind)
        {
        }
        
        /// <summary>
        /// Attribute reads from GetBaseName resolve to this method, which then calls
        /// TXMLSimpleTypeContent's hiding version.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttribute([global::System.Runtime.InteropServices.In()] string AttrName)
        {
            var R = base.GetAttribute(AttrName);
            return R;
        }
        
        object global::Elrevia.Vcl.IXMLNode.GetAttribute(string AttrName)
        {
            return this.GetAttribute(AttrName);
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNodeList GetAttributeNodes()
        {
            var R = base.GetAttributeNodes();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNodeList global::Elrevia.Vcl.IXMLNode.GetAttributeNodes()
        {
            return this.GetAttributeNodes();
        }
        
        /// <summary>
        /// The DOM node, flags, names and node type below are all pure pass-throughs with no added
        /// checks.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IDOMNode GetDOMNode()
        {
            var R = base.GetDOMNode();
            return R;
        }
        
        global::Elrevia.Vcl.IDOMNode global::Elrevia.Vcl.IXMLNode.GetDOMNode()
        {
            return this.GetDOMNode();
        }
        
        protected internal new bool GetHasChildNodes()
        {
            var R = base.GetHasChildNodes();
            return R;
        }
        
        bool global::Elrevia.Vcl.IXMLNode.GetHasChildNodes()
        {
            return this.GetHasChildNodes();
        }
        
        protected internal new bool GetIsTextElement()
        {
            var R = base.GetIsTextElement();
            return R;
        }
        
        bool global::Elrevia.Vcl.IXMLNode.GetIsTextElement()
        {
            return this.GetIsTextElement();
        }
        
        protected internal new string GetLocalName()
        {
            var R = base.GetLocalName();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetLocalName()
        {
            return this.GetLocalName();
        }
        
        protected internal new string GetNamespaceURI()
        {
            var R = base.GetNamespaceURI();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetNamespaceURI()
        {
            return this.GetNamespaceURI();
        }
        
        protected internal new string GetNodeName()
        {
            var R = base.GetNodeName();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetNodeName()
        {
            return this.GetNodeName();
        }
        
        protected internal new global::Elrevia.Vcl.TNodeType GetNodeType()
        {
            var R = base.GetNodeType();
            return R;
        }
        
        global::Elrevia.Vcl.TNodeType global::Elrevia.Vcl.IXMLNode.GetNodeType()
        {
            return this.GetNodeType();
        }
        
        /// <summary>
        /// The node value is a variant object, returned without conversion.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetNodeValue()
        {
            var R = base.GetNodeValue();
            return R;
        }
        
        object global::Elrevia.Vcl.IXMLNode.GetNodeValue()
        {
            return this.GetNodeValue();
        }
        
        protected internal new global::Elrevia.Vcl.IXMLDocument GetOwnerDocument()
        {
            var R = base.GetOwnerDocument();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLDocument global::Elrevia.Vcl.IXMLNode.GetOwnerDocument()
        {
            return this.GetOwnerDocument();
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNode GetParentNode()
        {
            var R = base.GetParentNode();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.GetParentNode()
        {
            return this.GetParentNode();
        }
        
        protected internal new string GetPrefix()
        {
            var R = base.GetPrefix();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetPrefix()
        {
            return this.GetPrefix();
        }
        
        protected internal new bool GetReadOnly()
        {
            var R = base.GetReadOnly();
            return R;
        }
        
        bool global::Elrevia.Vcl.IXMLNode.GetReadOnly()
        {
            return this.GetReadOnly();
        }
        
        protected internal new string GetText()
        {
            var R = base.GetText();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetText()
        {
            return this.GetText();
        }
        
        protected internal new string GetXML()
        {
            var R = base.GetXML();
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.GetXML()
        {
            return this.GetXML();
        }
        
        /// <summary>
        /// SetBaseName's stored value arrives here already prefixed and is forwarded unchanged.
        /// </summary>
        protected internal new void SetAttribute([global::System.Runtime.InteropServices.In()] string AttrName, [global::System.Runtime.InteropServices.In()] [OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
        {
            this.SetAttribute(AttrName, Value);
        }
        
        protected internal new void SetChildValue([global::System.Runtime.InteropServices.In()] [OleVariant] object IndexOrName, [global::System.Runtime.InteropServices.In()] [OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            this.SetChildValue(IndexOrName, Value);
        }
        
        protected internal new void SetNodeValue([global::System.Runtime.InteropServices.In()] [OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetNodeValue(object Value)
        {
            this.SetNodeValue(Value);
        }
        
        protected internal new void SetReadOnly([global::System.Runtime.InteropServices.In()] bool Value)
        {
            base.SetReadOnly(Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetReadOnly(bool Value)
        {
            this.SetReadOnly(Value);
        }
        
        protected internal new void SetText([global::System.Runtime.InteropServices.In()] string Value)
        {
            base.SetText(Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetText(string Value)
        {
            this.SetText(Value);
        }
        
        /// <summary>
        /// Adding a child forwards TagName and Index (default metadata -1). Which node class the
        /// new child becomes is decided in base.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IXMLNode AddChild([global::System.Runtime.InteropServices.In()] string TagName, [global::System.Runtime.InteropServices.DefaultParameterValue(((int)(-1)))] int Index)
        {
            var R = base.AddChild(TagName, Index);
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.AddChild(string TagName, int Index)
        {
            return this.AddChild(TagName, Index);
        }
        
        /// <summary>
        /// The namespace-aware add forwards NamespaceURI, GenPrefix and Index untouched.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IXMLNode AddChild([global::System.Runtime.InteropServices.In()] string TagName, [global::System.Runtime.InteropServices.In()] string NamespaceURI, [global::System.Runtime.InteropServices.DefaultParameterValue(false)] bool GenPrefix, [global::System.Runtime.InteropServices.DefaultParameterValue(((int)(-1)))] int Index)
        {
            var R = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }
        
        /// <summary>
        /// The copy is produced by base; Deep selects a shallow or a deep copy.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IXMLNode CloneNode(bool Deep)
        {
            var R = base.CloneNode(Deep);
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.CloneNode(bool Deep)
        {
            return this.CloneNode(Deep);
        }
        
        protected internal new void DeclareNamespace([global::System.Runtime.InteropServices.In()] string Prefix, [global::System.Runtime.InteropServices.In()] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }
        
        void global::Elrevia.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            this.DeclareNamespace(Prefix, URI);
        }
        
        /// <summary>
        /// Namespace lookups accept a tag or a prefix and are resolved by base.
        /// </summary>
        protected internal new string FindNamespaceURI([global::System.Runtime.InteropServices.In()] string TagOrPrefix)
        {
            var R = base.FindNamespaceURI(TagOrPrefix);
            return R;
        }
        
        string global::Elrevia.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return this.FindNamespaceURI(TagOrPrefix);
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNode FindNamespaceDecl([global::System.Runtime.InteropServices.In()] string NamespaceURI)
        {
            var R = base.FindNamespaceDecl(NamespaceURI);
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return this.FindNamespaceDecl(NamespaceURI);
        }
        
        [return: OleVariant]
        protected internal new object GetAttributeNS([global::System.Runtime.InteropServices.In()] string AttrName, [global::System.Runtime.InteropServices.In()] string NamespaceURI)
        {
            var R = base.GetAttributeNS(AttrName, NamespaceURI);
            return R;
        }
        
        object global::Elrevia.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }
        
        /// <summary>
        /// Both HasAttribute overloads keep separate explicit mappings so that the
        /// namespace-qualified form is not routed to the plain one.
        /// </summary>
        protected internal new bool HasAttribute([global::System.Runtime.InteropServices.In()] string Name)
        {
            var R = base.HasAttribute(Name);
            return R;
        }
        
        bool global::Elrevia.Vcl.IXMLNode.HasAttribute(string Name)
        {
            return this.HasAttribute(Name);
        }
        
        protected internal new bool HasAttribute([global::System.Runtime.InteropServices.In()] string Name, [global::System.Runtime.InteropServices.In()] string NamespaceURI)
        {
            var R = base.HasAttribute(Name, NamespaceURI);
            return R;
        }
        
        bool global::Elrevia.Vcl.IXMLNode.HasAttribute(string Name, string NamespaceURI)
        {
            return this.HasAttribute(Name, NamespaceURI);
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNode NextSibling()
        {
            var R = base.NextSibling();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.NextSibling()
        {
            return this.NextSibling();
        }
        
        protected internal new void Normalize()
        {
            base.Normalize();
        }
        
        void global::Elrevia.Vcl.IXMLNode.Normalize()
        {
            this.Normalize();
        }
        
        protected internal new global::Elrevia.Vcl.IXMLNode PreviousSibling()
        {
            var R = base.PreviousSibling();
            return R;
        }
        
        global::Elrevia.Vcl.IXMLNode global::Elrevia.Vcl.IXMLNode.PreviousSibling()
        {
            return this.PreviousSibling();
        }
        
        /// <summary>
        /// Resync takes no input and forwards straight to base.
        /// </summary>
        protected internal new void Resync()
        {
            base.Resync();
        }
        
        void global::Elrevia.Vcl.IXMLNode.Resync()
        {
            this.Resync();
        }
        
        protected internal new void SetAttributeNS([global::System.Runtime.InteropServices.In()] string AttrName, [global::System.Runtime.InteropServices.In()] string NamespaceURI, [global::System.Runtime.InteropServices.In()] [OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        void global::Elrevia.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }
        
        /// <summary>
        /// As in the parent class, this ref-string TransformNode overload has no IXMLNode mapping
        /// here; interface callers use the IXMLDocument overload.
        /// </summary>
        protected internal new void TransformNode([global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }
        
        protected internal new void TransformNode([global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.IXMLNode stylesheet, [global::System.Runtime.InteropServices.In()] global::Elrevia.Vcl.IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }
        
        void global::Elrevia.Vcl.IXMLNode.TransformNode(global::Elrevia.Vcl.IXMLNode stylesheet, global::Elrevia.Vcl.IXMLDocument output)
        {
            this.TransformNode(stylesheet, output);
        }
        
        /// <summary>
        /// GetSchemaDef is hidden and re-mapped like the other members. It appears after the rest
        /// of the class but behaves the same way.
        /// </summary>
        protected internal new global::Elrevia.Vcl.IXMLSchemaDef GetSchemaDef()
        {
            var R = base.GetSchemaDef();
            return R;
        }
        
        /// <summary>
        /// Re-implements IXMLSchemaNode.GetSchemaDef so that interface callers on this class pass
        /// through the hiding method above.
        /// </summary>
        global::Elrevia.Vcl.IXMLSchemaDef global::Elrevia.Vcl.IXMLSchemaNode.GetSchemaDef()
        {
            return this.GetSchemaDef();
        }
        // // Interface properties over the accessor methods above.
        string global::Elrevia.Vcl.IXMLSimpleTypeRestriction.BaseName { get => GetBaseName(); set => SetBaseName(value); }
        // // Metaclass of this class under the name its callers use.
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class SimpleTypeRestrictionFactory : TXMLNode.XmlNodeFactory
        {
            /// <summary>
            /// Hides the parent factory's Instance with new. It is assigned once, by the static
            /// constructor below, and is not readonly.
            /// </summary>
            public static new SimpleTypeRestrictionFactory Instance;

            /// <summary>
            /// Reading Instance triggers this static constructor, because an explicit static
            /// constructor defers type initialization to first use.
            /// </summary>
            static SimpleTypeRestrictionFactory()
            {
                // The instance is created before the node class's constructor is forced. That step
                // in turn forces the XmlSchema unit, so Instance is set even while those
                // initializers run.
                Instance = new SimpleTypeRestrictionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLSimpleTypeRestriction).TypeHandle);
            }

            /// <summary>
            /// Each factory instance describes the node class it builds and the factory it derives
            /// from.
            /// </summary>
            public SimpleTypeRestrictionFactory()
            {
                // The type handle of TXMLSimpleTypeRestriction identifies the node class this
                // factory stands for.
                FInstanceTypeHandle = typeof(TXMLSimpleTypeRestriction).TypeHandle;
                // Links to the generic node factory's Instance as read at construction time; if
                // that field is still null at that moment, FClassParent stays null.
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }
}
#pragma warning restore 1573
