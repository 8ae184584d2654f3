using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Class TXMLBaseTypeIndicator
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLBaseTypeIndicator : TXMLSchemaNode, IXMLBaseTypeIndicator, IXMLNode, IXMLSchemaNode
    {
        /// <summary>
        /// Method GetMixed
        /// </summary>
        [return: Variant]
        protected internal virtual object /* Variant */ GetMixed()
        {
            object /* Variant */ result;
            // The "mixed" flag is read only when the local name is exactly "complexContent". The
            // test is an ordinal, case-sensitive string comparison on the local part of the name,
            // so any namespace prefix is ignored: "xs:complexContent" qualifies, but
            // "ComplexContent" does not.
            if (GetLocalName() == "complexContent")
            {
                // The value comes back as the base returns it, with no conversion here. Callers
                // must handle whatever variant the attribute read produces.
                result = GetAttribute("mixed");
            }
            else
            {
                // Any other local name yields a Null variant and the attributes are never read.
                // Callers should test for Null before converting the result to a boolean or
                // string.
                result = Elrevia.Vcl.Units.Variants.Null();
            }
            return result;
        }

        /// <summary>
        /// Method GetMixed
        /// </summary>
        object /* Variant */ IXMLBaseTypeIndicator.GetMixed()
        {
            // The explicit interface member calls the virtual method. A subclass override of
            // GetMixed therefore also applies to callers that hold only an IXMLBaseTypeIndicator.
            return this.GetMixed();
        }

        /// <summary>
        /// Method SetMixed
        /// </summary>
        protected internal virtual void SetMixed([In] [Variant] object /* Variant */ Value)
        {
            // This uses the same gate as GetMixed. On a node whose local name is not
            // "complexContent" the call silently does nothing: nothing is written and nothing is
            // thrown, so a later GetMixed on that node still returns Null.
            if (GetLocalName() == "complexContent")
            {
                // Value is passed to SetAttribute exactly as received; this class neither
                // validates nor converts it.
                SetAttribute("mixed", Value);
            }
        }

        void IXMLBaseTypeIndicator.SetMixed(object /* Variant */ Value)
        {
            // This uses the same routing as GetMixed: interface callers reach the virtual
            // SetMixed, so overrides apply to them too.
            this.SetMixed(Value);
        }

        /// <summary>
        /// Method AfterConstruction
        /// </summary>
        public override void AfterConstruction()
        {
            // tagNames and nodeClasses are parallel arrays, so entry i of one pairs with entry i
            // of the other. When a tag is added or removed, both arrays must keep the same length
            // and order.
            string [] tagNames = new string [2];
            tagNames[0] = "restriction";
            tagNames[1] = "extension";
            string [] childnodes = tagNames;
            TXMLNode.XmlNodeFactory [] nodeClasses = new TXMLNode.XmlNodeFactory [2];
            // Both tags share the same factory instance, so a "restriction" child and an
            // "extension" child are wrapped by the same node class.
            nodeClasses[0] = TXMLComplexContent.ComplexContentFactory.Instance;
            nodeClasses[1] = TXMLComplexContent.ComplexContentFactory.Instance;
            TXMLNode.XmlNodeFactory [] nodetypes = nodeClasses;
            // Registration runs before base.AfterConstruction, so the child mappings are already
            // in place while the base step runs. Keep this order.
            RegisterChildNodes(childnodes, nodetypes);
            base.AfterConstruction();
        }
        static TXMLBaseTypeIndicator()
        {
            // This forces the type initializer of the unit class Elrevia.Vcl.Units.XmlSchema to
            // run before this type is used, so unit-level setup is complete first. The runtime
            // runs a type initializer at most once, so calling this from several classes adds no
            // repeated work.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        /// <summary>
        /// Constructor Create
        /// </summary>
        public TXMLBaseTypeIndicator([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Constructor CreateHosted
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLBaseTypeIndicator(TXMLNode HostNode, [In] [DefaultParameterValue(default(SearchKind))] SearchKind Dummy) : base(HostNode, Dummy)
        {
        }

        /// <summary>
        /// Method GetSchemaDef
        /// </summary>
        protected internal IXMLSchemaDef GetSchemaDef()
        {
            IXMLSchemaDef result;
            // This member and the other members of this class that only call base are declared
            // without override, so they hide the base members. A call made through a
            // TXMLSchemaNode reference never lands here; only calls through this class's own type
            // or through the interfaces do.
            result = base.GetSchemaDef();
            return result;
        }

        /// <summary>
        /// Method GetSchemaDef
        /// </summary>
        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
        {
            // Each explicit interface member forwards to the same-named class member, which calls
            // base. Interface callers therefore get the base behaviour unchanged.
            return this.GetSchemaDef();
        }

        /// <summary>
        /// Method GetAttribute
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetAttribute([In] string /* WideString */ AttrName)
        {
            object /* Variant */ result;
            // GetMixed reaches the base attribute read through this member; it adds nothing of its
            // own.
            result = base.GetAttribute(AttrName);
            return result;
        }

        /// <summary>
        /// Method GetAttribute
        /// </summary>
        object /* Variant */ IXMLNode.GetAttribute(string /* WideString */ AttrName)
        {
            return this.GetAttribute(AttrName);
        }

        /// <summary>
        /// Method GetAttributeNodes
        /// </summary>
        protected internal IXMLNodeList GetAttributeNodes()
        {
            IXMLNodeList result;
            result = base.GetAttributeNodes();
            return result;
        }

        /// <summary>
        /// Method GetAttributeNodes
        /// </summary>
        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return this.GetAttributeNodes();
        }

        /// <summary>
        /// Method GetChildNodes
        /// </summary>
        protected internal IXMLNodeList GetChildNodes()
        {
            IXMLNodeList result;
            result = base.GetChildNodes();
            return result;
        }

        /// <summary>
        /// Method GetChildNodes
        /// </summary>
        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return this.GetChildNodes();
        }

        /// <summary>
        /// Method GetChildValue
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetChildValue([In] [OleVariant] object /* Variant */ IndexOrName)
        {
            object /* Variant */ result;
            result = base.GetChildValue(IndexOrName);
            return result;
        }

        /// <summary>
        /// Method GetChildValue
        /// </summary>
        object /* Variant */ IXMLNode.GetChildValue(object /* Variant */ IndexOrName)
        {
            return this.GetChildValue(IndexOrName);
        }

        /// <summary>
        /// Method GetCollection
        /// </summary>
        protected internal IXMLNodeCollection GetCollection()
        {
            IXMLNodeCollection result;
            result = base.GetCollection();
            return result;
        }

        /// <summary>
        /// Method GetCollection
        /// </summary>
        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return this.GetCollection();
        }

        /// <summary>
        /// Method GetDOMNode
        /// </summary>
        protected internal IDOMNode GetDOMNode()
        {
            IDOMNode result;
            result = base.GetDOMNode();
            return result;
        }

        /// <summary>
        /// Method GetDOMNode
        /// </summary>
        IDOMNode IXMLNode.GetDOMNode()
        {
            return this.GetDOMNode();
        }

        /// <summary>
        /// Method GetHasChildNodes
        /// </summary>
        protected internal bool GetHasChildNodes()
        {
            bool result;
            result = base.GetHasChildNodes();
            return result;
        }

        /// <summary>
        /// Method GetHasChildNodes
        /// </summary>
        bool IXMLNode.GetHasChildNodes()
        {
            return this.GetHasChildNodes();
        }

        /// <summary>
        /// Method GetIsTextElement
        /// </summary>
        protected internal bool GetIsTextElement()
        {
            bool result;
            result = base.GetIsTextElement();
            return result;
        }

        /// <summary>
        /// Method GetIsTextElement
        /// </summary>
        bool IXMLNode.GetIsTextElement()
        {
            return this.GetIsTextElement();
        }

        /// <summary>
        /// Method GetLocalName
        /// </summary>
        protected internal string GetLocalName()
        {
            string result;
            // GetMixed and SetMixed compare this local name, without prefix, against
            // "complexContent". Changing what it returns changes when the "mixed" flag is
            // reachable.
            result = base.GetLocalName();
            return result;
        }

        /// <summary>
        /// Method GetLocalName
        /// </summary>
        string IXMLNode.GetLocalName()
        {
            return this.GetLocalName();
        }

        /// <summary>
        /// Method GetNamespaceURI
        /// </summary>
        protected internal string GetNamespaceURI()
        {
            string result;
            result = base.GetNamespaceURI();
            return result;
        }

        /// <summary>
        /// Method GetNamespaceURI
        /// </summary>
        string IXMLNode.GetNamespaceURI()
        {
            return this.GetNamespaceURI();
        }

        /// <summary>
        /// Method GetNodeName
        /// </summary>
        protected internal string GetNodeName()
        {
            string result;
            result = base.GetNodeName();
            return result;
        }

        /// <summary>
        /// Method GetNodeName
        /// </summary>
        string IXMLNode.GetNodeName()
        {
            return this.GetNodeName();
        }

        /// <summary>
        /// Method GetNodeType
        /// </summary>
        protected internal TNodeType GetNodeType()
        {
            TNodeType result;
            result = base.GetNodeType();
            return result;
        }

        /// <summary>
        /// Method GetNodeType
        /// </summary>
        TNodeType IXMLNode.GetNodeType()
        {
            return this.GetNodeType();
        }

        /// <summary>
        /// Method GetNodeValue
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetNodeValue()
        {
            object /* Variant */ result;
            result = base.GetNodeValue();
            return result;
        }

        /// <summary>
        /// Method GetNodeValue
        /// </summary>
        object /* Variant */ IXMLNode.GetNodeValue()
        {
            return this.GetNodeValue();
        }

        /// <summary>
        /// Method GetOwnerDocument
        /// </summary>
        protected internal IXMLDocument GetOwnerDocument()
        {
            IXMLDocument result;
            result = base.GetOwnerDocument();
            return result;
        }

        /// <summary>
        /// Method GetOwnerDocument
        /// </summary>
        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return this.GetOwnerDocument();
        }

        /// <summary>
        /// Method GetParentNode
        /// </summary>
        protected internal IXMLNode GetParentNode()
        {
            IXMLNode result;
            result = base.GetParentNode();
            return result;
        }

        /// <summary>
        /// Method GetParentNode
        /// </summary>
        IXMLNode IXMLNode.GetParentNode()
        {
            return this.GetParentNode();
        }

        /// <summary>
        /// Method GetPrefix
        /// </summary>
        protected internal string GetPrefix()
        {
            string result;
            result = base.GetPrefix();
            return result;
        }

        /// <summary>
        /// Method GetPrefix
        /// </summary>
        string IXMLNode.GetPrefix()
        {
            return this.GetPrefix();
        }

        /// <summary>
        /// Method GetReadOnly
        /// </summary>
        protected internal bool GetReadOnly()
        {
            bool result;
            result = base.GetReadOnly();
            return result;
        }

        /// <summary>
        /// Method GetReadOnly
        /// </summary>
        bool IXMLNode.GetReadOnly()
        {
            return this.GetReadOnly();
        }

        /// <summary>
        /// Method GetText
        /// </summary>
        protected internal string GetText()
        {
            string result;
            result = base.GetText();
            return result;
        }

        /// <summary>
        /// Method GetText
        /// </summary>
        string IXMLNode.GetText()
        {
            return this.GetText();
        }

        /// <summary>
        /// Method GetXML
        /// </summary>
        protected internal string GetXML()
        {
            string result;
            result = base.GetXML();
            return result;
        }

        /// <summary>
        /// Method GetXML
        /// </summary>
        string IXMLNode.GetXML()
        {
            return this.GetXML();
        }

        /// <summary>
        /// Method SetAttribute
        /// </summary>
        protected internal void SetAttribute([In] string /* WideString */ AttrName, [In] [OleVariant] object /* Variant */ Value)
        {
            // SetMixed writes through this member, which goes straight to base, so any rules on
            // attribute writes are the base's.
            base.SetAttribute(AttrName, Value);
        }

        /// <summary>
        /// Method SetAttribute
        /// </summary>
        void IXMLNode.SetAttribute(string /* WideString */ AttrName, object /* Variant */ Value)
        {
            this.SetAttribute(AttrName, Value);
        }

        /// <summary>
        /// Method SetChildValue
        /// </summary>
        protected internal void SetChildValue([In] [OleVariant] object /* Variant */ IndexOrName, [In] [OleVariant] object /* Variant */ Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        /// <summary>
        /// Method SetChildValue
        /// </summary>
        void IXMLNode.SetChildValue(object /* Variant */ IndexOrName, object /* Variant */ Value)
        {
            this.SetChildValue(IndexOrName, Value);
        }

        /// <summary>
        /// Method SetNodeValue
        /// </summary>
        protected internal void SetNodeValue([In] [OleVariant] object /* Variant */ Value)
        {
            base.SetNodeValue(Value);
        }

        /// <summary>
        /// Method SetNodeValue
        /// </summary>
        void IXMLNode.SetNodeValue(object /* Variant */ Value)
        {
            this.SetNodeValue(Value);
        }

        /// <summary>
        /// Method SetReadOnly
        /// </summary>
        protected internal void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        /// <summary>
        /// Method SetReadOnly
        /// </summary>
        void IXMLNode.SetReadOnly(bool Value)
        {
            this.SetReadOnly(Value);
        }

        /// <summary>
        /// Method SetText
        /// </summary>
        protected internal void SetText([In] string /* WideString */ Value)
        {
            base.SetText(Value);
        }

        /// <summary>
        /// Method SetText
        /// </summary>
        void IXMLNode.SetText(string /* WideString */ Value)
        {
            this.SetText(Value);
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        protected internal IXMLNode AddChild([In] string /* WideString */ TagName, [In] [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode result;
            // Index is passed through unchanged; -1 is the declared default, and any other value
            // is interpreted only by the base.
            result = base.AddChild(TagName, Index);
            return result;
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        IXMLNode IXMLNode.AddChild(string /* WideString */ TagName, int Index)
        {
            return this.AddChild(TagName, Index);
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        protected internal IXMLNode AddChild([In] string /* WideString */ TagName, [In] string /* WideString */ NamespaceURI, [In] [DefaultParameterValue(false)] bool GenPrefix, [In] [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode result;
            // GenPrefix and Index keep their declared defaults of false and -1. Both are handed to
            // base untouched.
            result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return result;
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        IXMLNode IXMLNode.AddChild(string /* WideString */ TagName, string /* WideString */ NamespaceURI, bool GenPrefix, int Index)
        {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        /// <summary>
        /// Method CloneNode
        /// </summary>
        protected internal IXMLNode CloneNode([In] bool Deep)
        {
            IXMLNode result;
            // Whether Deep copies descendants is decided by the base; this member only returns the
            // base result.
            result = base.CloneNode(Deep);
            return result;
        }

        /// <summary>
        /// Method CloneNode
        /// </summary>
        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return this.CloneNode(Deep);
        }

        /// <summary>
        /// Method DeclareNamespace
        /// </summary>
        protected internal void DeclareNamespace([In] string /* WideString */ Prefix, [In] string /* WideString */ URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Method DeclareNamespace
        /// </summary>
        void IXMLNode.DeclareNamespace(string /* WideString */ Prefix, string /* WideString */ URI)
        {
            this.DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Method FindNamespaceURI
        /// </summary>
        protected internal string FindNamespaceURI([In] string /* WideString */ TagOrPrefix)
        {
            string result;
            result = base.FindNamespaceURI(TagOrPrefix);
            return result;
        }

        /// <summary>
        /// Method FindNamespaceURI
        /// </summary>
        string IXMLNode.FindNamespaceURI(string /* WideString */ TagOrPrefix)
        {
            return this.FindNamespaceURI(TagOrPrefix);
        }

        /// <summary>
        /// Method FindNamespaceDecl
        /// </summary>
        protected internal IXMLNode FindNamespaceDecl([In] string /* WideString */ NamespaceURI)
        {
            IXMLNode result;
            result = base.FindNamespaceDecl(NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method FindNamespaceDecl
        /// </summary>
        IXMLNode IXMLNode.FindNamespaceDecl(string /* WideString */ NamespaceURI)
        {
            return this.FindNamespaceDecl(NamespaceURI);
        }

        /// <summary>
        /// Method GetAttributeNS
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetAttributeNS([In] string /* WideString */ AttrName, [In] string /* WideString */ NamespaceURI)
        {
            object /* Variant */ result;
            result = base.GetAttributeNS(AttrName, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method GetAttributeNS
        /// </summary>
        object /* Variant */ IXMLNode.GetAttributeNS(string /* WideString */ AttrName, string /* WideString */ NamespaceURI)
        {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        protected internal bool HasAttribute([In] string /* WideString */ Name)
        {
            bool result;
            result = base.HasAttribute(Name);
            return result;
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        bool IXMLNode.HasAttribute(string /* WideString */ Name)
        {
            return this.HasAttribute(Name);
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        protected internal bool HasAttribute([In] string /* WideString */ Name, [In] string /* WideString */ NamespaceURI)
        {
            bool result;
            result = base.HasAttribute(Name, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        bool IXMLNode.HasAttribute(string /* WideString */ Name, string /* WideString */ NamespaceURI)
        {
            return this.HasAttribute(Name, NamespaceURI);
        }

        /// <summary>
        /// Method NextSibling
        /// </summary>
        protected internal IXMLNode NextSibling()
        {
            IXMLNode result;
            result = base.NextSibling();
            return result;
        }

        /// <summary>
        /// Method NextSibling
        /// </summary>
        IXMLNode IXMLNode.NextSibling()
        {
            return this.NextSibling();
        }

        /// <summary>
        /// Method Normalize
        /// </summary>
        protected internal void Normalize()
        {
            base.Normalize();
        }

        /// <summary>
        /// Method Normalize
        /// </summary>
        void IXMLNode.Normalize()
        {
            this.Normalize();
        }

        /// <summary>
        /// Method PreviousSibling
        /// </summary>
        protected internal IXMLNode PreviousSibling()
        {
            IXMLNode result;
            result = base.PreviousSibling();
            return result;
        }

        /// <summary>
        /// Method PreviousSibling
        /// </summary>
        IXMLNode IXMLNode.PreviousSibling()
        {
            return this.PreviousSibling();
        }

        /// <summary>
        /// Method Resync
        /// </summary>
        protected internal void Resync()
        {
            base.Resync();
        }

        /// <summary>
        /// Method Resync
        /// </summary>
        void IXMLNode.Resync()
        {
            this.Resync();
        }

        /// <summary>
        /// Method SetAttributeNS
        /// </summary>
        protected internal void SetAttributeNS([In] string /* WideString */ AttrName, [In] string /* WideString */ NamespaceURI, [In] [OleVariant] object /* Variant */ Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// Method SetAttributeNS
        /// </summary>
        void IXMLNode.SetAttributeNS(string /* WideString */ AttrName, string /* WideString */ NamespaceURI, object /* Variant */ Value)
        {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, ref string /* WideString */ output)
        {
            // This overload, which takes a ref string output, has no explicit interface
            // counterpart in this class. Only the overload with an IXMLDocument output is
            // forwarded from IXMLNode.
            base.TransformNode(stylesheet, ref output);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            // Interface callers always reach the IXMLDocument overload; the ref string overload is
            // reachable only through this class's type.
            this.TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        object IXMLBaseTypeIndicator.Mixed { get => GetMixed(); set => SetMixed(value); }
    }

    /// <summary>
    /// Class TXMLEnumerationCollection
    /// </summary>
    [TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLEnumerationCollection : TXMLNodeCollection, IXMLEnumerationCollection, IXMLNode, IXMLNodeCollection
    {
        /// <summary>
        /// Method Add
        /// </summary>
        protected internal virtual IXMLEnumeration Add([In] string /* WideString */ Value)
        {
            IXMLEnumeration result;
            // -1 is the same value the AddChild overloads take as their default index. The cast
            // throws InvalidCastException if the new item does not implement IXMLEnumeration, so
            // the item this collection creates must be an enumeration node.
            result = (IXMLEnumeration)AddItem(-1);
            // Value is assigned only after the item has been added. If the assignment fails, the
            // new item stays in the collection without a value.
            result.Value = Value;
            return result;
        }

        /// <summary>
        /// Method Add
        /// </summary>
        IXMLEnumeration IXMLEnumerationCollection.Add(string /* WideString */ Value)
        {
            return this.Add(Value);
        }

        /// <summary>
        /// Method GetItem
        /// </summary>
        protected internal virtual IXMLEnumeration GetItem([In] int Index)
        {
            IXMLEnumeration result;
            // The int is boxed to object because List is indexed by a Variant. The cast throws
            // InvalidCastException for any item that is not an IXMLEnumeration, and range checking
            // is left entirely to List.
            result = (IXMLEnumeration)List[(object /* Variant */)Index];
            return result;
        }

        /// <summary>
        /// Method GetItem
        /// </summary>
        IXMLEnumeration IXMLEnumerationCollection.GetItem(int Index)
        {
            return this.GetItem(Index);
        }

        /// <summary>
        /// Method Insert
        /// </summary>
        protected internal IXMLEnumeration Insert([In] int Index)
        {
            IXMLEnumeration result;
            // Unlike Add, this sets no Value on the new item, so the caller must assign one. The
            // index goes to AddItem as given, with no range check here.
            result = (IXMLEnumeration)AddItem(Index);
            return result;
        }

        /// <summary>
        /// Method Insert
        /// </summary>
        IXMLEnumeration IXMLEnumerationCollection.Insert(int Index)
        {
            return this.Insert(Index);
        }
        static TXMLEnumerationCollection()
        {
            // This forces the unit's type initializer in the same way as TXMLBaseTypeIndicator, so
            // either class can be the first one touched.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }

        /// <summary>
        /// Constructor Create
        /// </summary>
        public TXMLEnumerationCollection([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Constructor CreateHosted
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLEnumerationCollection(TXMLNode HostNode, [In] [DefaultParameterValue(default(SearchKind))] SearchKind Dummy) : base(HostNode, Dummy)
        {
        }

        /// <summary>
        /// Method GetCount
        /// </summary>
        protected internal int GetCount()
        {
            int result;
            // As in TXMLBaseTypeIndicator, these pass-through members hide the base ones. A call
            // through a TXMLNodeCollection reference skips them and goes straight to the base.
            result = base.GetCount();
            return result;
        }

        /// <summary>
        /// Method GetCount
        /// </summary>
        int IXMLNodeCollection.GetCount()
        {
            // Callers that hold only an IXMLNodeCollection reach the base count through this
            // member.
            return this.GetCount();
        }

        /// <summary>
        /// Method GetNode
        /// </summary>
        protected internal IXMLNode GetNode([In] int Index)
        {
            IXMLNode result;
            result = base.GetNode(Index);
            return result;
        }

        /// <summary>
        /// Method GetNode
        /// </summary>
        IXMLNode IXMLNodeCollection.GetNode(int Index)
        {
            return this.GetNode(Index);
        }

        /// <summary>
        /// Method Clear
        /// </summary>
        protected internal void Clear()
        {
            // The collection is emptied entirely by the base. This class keeps no separate state
            // that would need resetting.
            base.Clear();
        }

        /// <summary>
        /// Method Clear
        /// </summary>
        void IXMLNodeCollection.Clear()
        {
            this.Clear();
        }

        /// <summary>
        /// Method Delete
        /// </summary>
        protected internal void Delete([In] int Index)
        {
            // Delete adds nothing to the base call. Handling of an index outside the collection is
            // entirely the base's.
            base.Delete(Index);
        }

        /// <summary>
        /// Method Delete
        /// </summary>
        void IXMLNodeCollection.Delete(int Index)
        {
            this.Delete(Index);
        }

        /// <summary>
        /// Method Remove
        /// </summary>
        protected internal int Remove([In] IXMLNode AItem)
        {
            int result;
            // Remove returns the base's int result exactly as received. What that number means for
            // an item not in the collection is decided by the base.
            result = base.Remove(AItem);
            return result;
        }

        /// <summary>
        /// Method Remove
        /// </summary>
        int IXMLNodeCollection.Remove(IXMLNode AItem)
        {
            return this.Remove(AItem);
        }

        /// <summary>
        /// Method GetAttribute
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetAttribute([In] string /* WideString */ AttrName)
        {
            object /* Variant */ result;
            result = base.GetAttribute(AttrName);
            return result;
        }

        /// <summary>
        /// Method GetAttribute
        /// </summary>
        object /* Variant */ IXMLNode.GetAttribute(string /* WideString */ AttrName)
        {
            return this.GetAttribute(AttrName);
        }

        /// <summary>
        /// Method GetAttributeNodes
        /// </summary>
        protected internal IXMLNodeList GetAttributeNodes()
        {
            IXMLNodeList result;
            result = base.GetAttributeNodes();
            return result;
        }

        /// <summary>
        /// Method GetAttributeNodes
        /// </summary>
        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return this.GetAttributeNodes();
        }

        /// <summary>
        /// Method GetChildNodes
        /// </summary>
        protected internal IXMLNodeList GetChildNodes()
        {
            IXMLNodeList result;
            result = base.GetChildNodes();
            return result;
        }

        /// <summary>
        /// Method GetChildNodes
        /// </summary>
        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return this.GetChildNodes();
        }

        /// <summary>
        /// Method GetChildValue
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetChildValue([In] [OleVariant] object /* Variant */ IndexOrName)
        {
            object /* Variant */ result;
            result = base.GetChildValue(IndexOrName);
            return result;
        }

        /// <summary>
        /// Method GetChildValue
        /// </summary>
        object /* Variant */ IXMLNode.GetChildValue(object /* Variant */ IndexOrName)
        {
            return this.GetChildValue(IndexOrName);
        }

        /// <summary>
        /// Method GetCollection
        /// </summary>
        protected internal IXMLNodeCollection GetCollection()
        {
            IXMLNodeCollection result;
            result = base.GetCollection();
            return result;
        }

        /// <summary>
        /// Method GetCollection
        /// </summary>
        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return this.GetCollection();
        }

        /// <summary>
        /// Method GetDOMNode
        /// </summary>
        protected internal IDOMNode GetDOMNode()
        {
            IDOMNode result;
            result = base.GetDOMNode();
            return result;
        }

        /// <summary>
        /// Method GetDOMNode
        /// </summary>
        IDOMNode IXMLNode.GetDOMNode()
        {
            return this.GetDOMNode();
        }

        /// <summary>
        /// Method GetHasChildNodes
        /// </summary>
        protected internal bool GetHasChildNodes()
        {
            bool result;
            result = base.GetHasChildNodes();
            return result;
        }

        /// <summary>
        /// Method GetHasChildNodes
        /// </summary>
        bool IXMLNode.GetHasChildNodes()
        {
            return this.GetHasChildNodes();
        }

        /// <summary>
        /// Method GetIsTextElement
        /// </summary>
        protected internal bool GetIsTextElement()
        {
            bool result;
            result = base.GetIsTextElement();
            return result;
        }

        /// <summary>
        /// Method GetIsTextElement
        /// </summary>
        bool IXMLNode.GetIsTextElement()
        {
            return this.GetIsTextElement();
        }

        /// <summary>
        /// Method GetLocalName
        /// </summary>
        protected internal string GetLocalName()
        {
            string result;
            result = base.GetLocalName();
            return result;
        }

        /// <summary>
        /// Method GetLocalName
        /// </summary>
        string IXMLNode.GetLocalName()
        {
            return this.GetLocalName();
        }

        /// <summary>
        /// Method GetNamespaceURI
        /// </summary>
        protected internal string GetNamespaceURI()
        {
            string result;
            result = base.GetNamespaceURI();
            return result;
        }

        /// <summary>
        /// Method GetNamespaceURI
        /// </summary>
        string IXMLNode.GetNamespaceURI()
        {
            return this.GetNamespaceURI();
        }

        /// <summary>
        /// Method GetNodeName
        /// </summary>
        protected internal string GetNodeName()
        {
            string result;
            result = base.GetNodeName();
            return result;
        }

        /// <summary>
        /// Method GetNodeName
        /// </summary>
        string IXMLNode.GetNodeName()
        {
            return this.GetNodeName();
        }

        /// <summary>
        /// Method GetNodeType
        /// </summary>
        protected internal TNodeType GetNodeType()
        {
            TNodeType result;
            result = base.GetNodeType();
            return result;
        }

        /// <summary>
        /// Method GetNodeType
        /// </summary>
        TNodeType IXMLNode.GetNodeType()
        {
            return this.GetNodeType();
        }

        /// <summary>
        /// Method GetNodeValue
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetNodeValue()
        {
            object /* Variant */ result;
            result = base.GetNodeValue();
            return result;
        }

        /// <summary>
        /// Method GetNodeValue
        /// </summary>
        object /* Variant */ IXMLNode.GetNodeValue()
        {
            return this.GetNodeValue();
        }

        /// <summary>
        /// Method GetOwnerDocument
        /// </summary>
        protected internal IXMLDocument GetOwnerDocument()
        {
            IXMLDocument result;
            result = base.GetOwnerDocument();
            return result;
        }

        /// <summary>
        /// Method GetOwnerDocument
        /// </summary>
        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return this.GetOwnerDocument();
        }

        /// <summary>
        /// Method GetParentNode
        /// </summary>
        protected internal IXMLNode GetParentNode()
        {
            IXMLNode result;
            result = base.GetParentNode();
            return result;
        }

        /// <summary>
        /// Method GetParentNode
        /// </summary>
        IXMLNode IXMLNode.GetParentNode()
        {
            return this.GetParentNode();
        }

        /// <summary>
        /// Method GetPrefix
        /// </summary>
        protected internal string GetPrefix()
        {
            string result;
            result = base.GetPrefix();
            return result;
        }

        /// <summary>
        /// Method GetPrefix
        /// </summary>
        string IXMLNode.GetPrefix()
        {
            return this.GetPrefix();
        }

        /// <summary>
        /// Method GetReadOnly
        /// </summary>
        protected internal bool GetReadOnly()
        {
            bool result;
            result = base.GetReadOnly();
            return result;
        }

        /// <summary>
        /// Method GetReadOnly
        /// </summary>
        bool IXMLNode.GetReadOnly()
        {
            return this.GetReadOnly();
        }

        /// <summary>
        /// Method GetText
        /// </summary>
        protected internal string GetText()
        {
            string result;
            result = base.GetText();
            return result;
        }

        /// <summary>
        /// Method GetText
        /// </summary>
        string IXMLNode.GetText()
        {
            return this.GetText();
        }

        /// <summary>
        /// Method GetXML
        /// </summary>
        protected internal string GetXML()
        {
            string result;
            result = base.GetXML();
            return result;
        }

        /// <summary>
        /// Method GetXML
        /// </summary>
        string IXMLNode.GetXML()
        {
            return this.GetXML();
        }

        /// <summary>
        /// Method SetAttribute
        /// </summary>
        protected internal void SetAttribute([In] string /* WideString */ AttrName, [In] [OleVariant] object /* Variant */ Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        /// <summary>
        /// Method SetAttribute
        /// </summary>
        void IXMLNode.SetAttribute(string /* WideString */ AttrName, object /* Variant */ Value)
        {
            this.SetAttribute(AttrName, Value);
        }

        /// <summary>
        /// Method SetChildValue
        /// </summary>
        protected internal void SetChildValue([In] [OleVariant] object /* Variant */ IndexOrName, [In] [OleVariant] object /* Variant */ Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        /// <summary>
        /// Method SetChildValue
        /// </summary>
        void IXMLNode.SetChildValue(object /* Variant */ IndexOrName, object /* Variant */ Value)
        {
            this.SetChildValue(IndexOrName, Value);
        }

        /// <summary>
        /// Method SetNodeValue
        /// </summary>
        protected internal void SetNodeValue([In] [OleVariant] object /* Variant */ Value)
        {
            base.SetNodeValue(Value);
        }

        /// <summary>
        /// Method SetNodeValue
        /// </summary>
        void IXMLNode.SetNodeValue(object /* Variant */ Value)
        {
            this.SetNodeValue(Value);
        }

        /// <summary>
        /// Method SetReadOnly
        /// </summary>
        protected internal void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        /// <summary>
        /// Method SetReadOnly
        /// </summary>
        void IXMLNode.SetReadOnly(bool Value)
        {
            this.SetReadOnly(Value);
        }

        /// <summary>
        /// Method SetText
        /// </summary>
        protected internal void SetText([In] string /* WideString */ Value)
        {
            base.SetText(Value);
        }

        /// <summary>
        /// Method SetText
        /// </summary>
        void IXMLNode.SetText(string /* WideString */ Value)
        {
            this.SetText(Value);
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        protected internal IXMLNode AddChild([In] string /* WideString */ TagName, [In] [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode result;
            result = base.AddChild(TagName, Index);
            return result;
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        IXMLNode IXMLNode.AddChild(string /* WideString */ TagName, int Index)
        {
            return this.AddChild(TagName, Index);
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        protected internal IXMLNode AddChild([In] string /* WideString */ TagName, [In] string /* WideString */ NamespaceURI, [In] [DefaultParameterValue(false)] bool GenPrefix, [In] [DefaultParameterValue(-1)] int Index)
        {
            IXMLNode result;
            result = base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
            return result;
        }

        /// <summary>
        /// Method AddChild
        /// </summary>
        IXMLNode IXMLNode.AddChild(string /* WideString */ TagName, string /* WideString */ NamespaceURI, bool GenPrefix, int Index)
        {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        /// <summary>
        /// Method CloneNode
        /// </summary>
        protected internal IXMLNode CloneNode([In] bool Deep)
        {
            IXMLNode result;
            result = base.CloneNode(Deep);
            return result;
        }

        /// <summary>
        /// Method CloneNode
        /// </summary>
        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return this.CloneNode(Deep);
        }

        /// <summary>
        /// Method DeclareNamespace
        /// </summary>
        protected internal void DeclareNamespace([In] string /* WideString */ Prefix, [In] string /* WideString */ URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Method DeclareNamespace
        /// </summary>
        void IXMLNode.DeclareNamespace(string /* WideString */ Prefix, string /* WideString */ URI)
        {
            this.DeclareNamespace(Prefix, URI);
        }

        /// <summary>
        /// Method FindNamespaceURI
        /// </summary>
        protected internal string FindNamespaceURI([In] string /* WideString */ TagOrPrefix)
        {
            string result;
            result = base.FindNamespaceURI(TagOrPrefix);
            return result;
        }

        /// <summary>
        /// Method FindNamespaceURI
        /// </summary>
        string IXMLNode.FindNamespaceURI(string /* WideString */ TagOrPrefix)
        {
            return this.FindNamespaceURI(TagOrPrefix);
        }

        /// <summary>
        /// Method FindNamespaceDecl
        /// </summary>
        protected internal IXMLNode FindNamespaceDecl([In] string /* WideString */ NamespaceURI)
        {
            IXMLNode result;
            result = base.FindNamespaceDecl(NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method FindNamespaceDecl
        /// </summary>
        IXMLNode IXMLNode.FindNamespaceDecl(string /* WideString */ NamespaceURI)
        {
            return this.FindNamespaceDecl(NamespaceURI);
        }

        /// <summary>
        /// Method GetAttributeNS
        /// </summary>
        [return: OleVariant]
        protected internal object /* Variant */ GetAttributeNS([In] string /* WideString */ AttrName, [In] string /* WideString */ NamespaceURI)
        {
            object /* Variant */ result;
            result = base.GetAttributeNS(AttrName, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method GetAttributeNS
        /// </summary>
        object /* Variant */ IXMLNode.GetAttributeNS(string /* WideString */ AttrName, string /* WideString */ NamespaceURI)
        {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        protected internal bool HasAttribute([In] string /* WideString */ Name)
        {
            bool result;
            result = base.HasAttribute(Name);
            return result;
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        bool IXMLNode.HasAttribute(string /* WideString */ Name)
        {
            return this.HasAttribute(Name);
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        protected internal bool HasAttribute([In] string /* WideString */ Name, [In] string /* WideString */ NamespaceURI)
        {
            bool result;
            result = base.HasAttribute(Name, NamespaceURI);
            return result;
        }

        /// <summary>
        /// Method HasAttribute
        /// </summary>
        bool IXMLNode.HasAttribute(string /* WideString */ Name, string /* WideString */ NamespaceURI)
        {
            return this.HasAttribute(Name, NamespaceURI);
        }

        /// <summary>
        /// Method NextSibling
        /// </summary>
        protected internal IXMLNode NextSibling()
        {
            IXMLNode result;
            result = base.NextSibling();
            return result;
        }

        /// <summary>
        /// Method NextSibling
        /// </summary>
        IXMLNode IXMLNode.NextSibling()
        {
            return this.NextSibling();
        }

        /// <summary>
        /// Method Normalize
        /// </summary>
        protected internal void Normalize()
        {
            base.Normalize();
        }

        /// <summary>
        /// Method Normalize
        /// </summary>
        void IXMLNode.Normalize()
        {
            this.Normalize();
        }

        /// <summary>
        /// Method PreviousSibling
        /// </summary>
        protected internal IXMLNode PreviousSibling()
        {
            IXMLNode result;
            result = base.PreviousSibling();
            return result;
        }

        /// <summary>
        /// Method PreviousSibling
        /// </summary>
        IXMLNode IXMLNode.PreviousSibling()
        {
            return this.PreviousSibling();
        }

        /// <summary>
        /// Method Resync
        /// </summary>
        protected internal void Resync()
        {
            base.Resync();
        }

        /// <summary>
        /// Method Resync
        /// </summary>
        void IXMLNode.Resync()
        {
            this.Resync();
        }

        /// <summary>
        /// Method SetAttributeNS
        /// </summary>
        protected internal void SetAttributeNS([In] string /* WideString */ AttrName, [In] string /* WideString */ NamespaceURI, [In] [OleVariant] object /* Variant */ Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// Method SetAttributeNS
        /// </summary>
        void IXMLNode.SetAttributeNS(string /* WideString */ AttrName, string /* WideString */ NamespaceURI, object /* Variant */ Value)
        {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, ref string /* WideString */ output)
        {
            // This overload, which takes a ref string output, has no explicit interface
            // counterpart in this class. Only the overload with an IXMLDocument output is
            // forwarded from IXMLNode.
            base.TransformNode(stylesheet, ref output);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

        /// <summary>
        /// Method TransformNode
        /// </summary>
        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            this.TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        IXMLEnumeration IXMLEnumerationCollection.this[int Index] => GetItem(Index);
    }
}
