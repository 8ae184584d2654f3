/*
 * Wraps an XML schema enumeration element as a node whose Value is the element's "value"
 * attribute, read and written through the node's own attribute accessors with a variant
 * conversion. Every other member forwards to TXMLSchemaNode. A protected internal member hides the
 * base one with `new`, and an explicit interface implementation routes the IXMLNode,
 * IXMLSchemaNode or IXMLEnumeration call to it, so calls through an interface and calls on this
 * type end in the same base code. The static constructors run the XmlSchema unit type's
 * initialiser before this class is used, and the nested factory carries this class's type handle
 * plus a link to the base node factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.XmlSchema")]
    public class TXMLEnumeration : TXMLSchemaNode, IXMLEnumeration, IXMLNode, IXMLSchemaNode
    {
        /// <summary>
        /// Reads the "value" attribute through this class's GetAttribute and converts the returned
        /// object with OleVariantHelper's implicit conversion. Because this method is virtual and
        /// both IXMLEnumeration.GetValue and the Value property call it, an override here changes
        /// all three.
        /// </summary>
        [return: Variant]
        protected internal virtual object GetValue()
        {
            return OleVariantHelper.op_Implicit(GetAttribute("value"));
        }

        /// <summary>
        /// The interface entry point holds no logic of its own and calls the virtual method, so a
        /// subclass needs to override only GetValue.
        /// </summary>
        object IXMLEnumeration.GetValue()
        {
            return this.GetValue();
        }


        /// <summary>
        /// Mirror of GetValue: converts Value with the same helper and stores it as the "value"
        /// attribute, so a later GetValue reads back whatever SetAttribute stored.
        /// </summary>
        protected internal virtual void SetValue([In, Variant] object Value)
        {
            SetAttribute("value", OleVariantHelper.op_Implicit(Value));
        }

        void IXMLEnumeration.SetValue(object Value)
        {
            this.SetValue(Value);
        }
        /// <summary>
        /// RunClassConstructor runs the XmlSchema unit type's static initialiser if it has not run
        /// yet. Doing it here means that initialisation has happened before any constructor or
        /// static member of this class is first reached.
        /// </summary>
        static TXMLEnumeration()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlSchema).TypeHandle);
        }


        /// <summary>
        /// Wraps an existing DOM node; the parent node and owning document go straight to the base
        /// constructor, which does all the setup.
        /// </summary>
        public TXMLEnumeration([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Second constructor, exposed under the identifier "CreateHosted": builds the node from a
        /// host node and a SearchKind whose declared default is default(SearchKind), the enum's
        /// zero value.
        /// </summary>
        [Elrevia.Delphi.TIdentifier("CreateHosted")]
        public TXMLEnumeration(TXMLNode HostNode, [In, DefaultParameterValue(default(SearchKind))] SearchKind kind) : base(HostNode, kind)
        {
        }


        /// <summary>
        /// From here on, each pair hides a base member with `new` and maps the matching interface
        /// member onto it. Because `new` does not override, a call through a TXMLSchemaNode
        /// reference goes straight to the base member, while calls through this type or its
        /// interfaces pass through these forwarders first.
        /// </summary>
        protected internal new IXMLSchemaDef GetSchemaDef()
        {
            return base.GetSchemaDef();
        }

        IXMLSchemaDef IXMLSchemaNode.GetSchemaDef()
        {
            return this.GetSchemaDef();
        }


        /// <summary>
        /// GetValue reads through this forwarder, so changing it also changes what Value returns.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttribute([In] string AttrName)
        {
            return base.GetAttribute(AttrName);
        }

        object IXMLNode.GetAttribute(string AttrName)
        {
            return this.GetAttribute(AttrName);
        }


        protected internal new IXMLNodeList GetAttributeNodes()
        {
            return base.GetAttributeNodes();
        }

        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return this.GetAttributeNodes();
        }


        protected internal new IXMLNodeList GetChildNodes()
        {
            return base.GetChildNodes();
        }

        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return this.GetChildNodes();
        }


        [return: OleVariant]
        protected internal new object GetChildValue([In, OleVariant] object IndexOrName)
        {
            return base.GetChildValue(IndexOrName);
        }

        object IXMLNode.GetChildValue(object IndexOrName)
        {
            return this.GetChildValue(IndexOrName);
        }


        protected internal new IXMLNodeCollection GetCollection()
        {
            return base.GetCollection();
        }

        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return this.GetCollection();
        }


        protected internal new IDOMNode GetDOMNode()
        {
            return base.GetDOMNode();
        }

        IDOMNode IXMLNode.GetDOMNode()
        {
            return this.GetDOMNode();
        }


        protected internal new bool GetHasChildNodes()
        {
            return base.GetHasChildNodes();
        }

        bool IXMLNode.GetHasChildNodes()
        {
            return this.GetHasChildNodes();
        }


        protected internal new bool GetIsTextElement()
        {
            return base.GetIsTextElement();
        }

        bool IXMLNode.GetIsTextElement()
        {
            return this.GetIsTextElement();
        }


        protected internal new string GetLocalName()
        {
            return base.GetLocalName();
        }

        string IXMLNode.GetLocalName()
        {
            return this.GetLocalName();
        }


        protected internal new string GetNamespaceURI()
        {
            return base.GetNamespaceURI();
        }

        string IXMLNode.GetNamespaceURI()
        {
            return this.GetNamespaceURI();
        }


        protected internal new string GetNodeName()
        {
            return base.GetNodeName();
        }

        string IXMLNode.GetNodeName()
        {
            return this.GetNodeName();
        }


        protected internal new TNodeType GetNodeType()
        {
            return base.GetNodeType();
        }

        TNodeType IXMLNode.GetNodeType()
        {
            return this.GetNodeType();
        }


        [return: OleVariant]
        protected internal new object GetNodeValue()
        {
            return base.GetNodeValue();
        }

        object IXMLNode.GetNodeValue()
        {
            return this.GetNodeValue();
        }


        protected internal new IXMLDocument GetOwnerDocument()
        {
            return base.GetOwnerDocument();
        }

        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return this.GetOwnerDocument();
        }


        protected internal new IXMLNode GetParentNode()
        {
            return base.GetParentNode();
        }

        IXMLNode IXMLNode.GetParentNode()
        {
            return this.GetParentNode();
        }


        protected internal new string GetPrefix()
        {
            return base.GetPrefix();
        }

        string IXMLNode.GetPrefix()
        {
            return this.GetPrefix();
        }


        protected internal new bool GetReadOnly()
        {
            return base.GetReadOnly();
        }

        bool IXMLNode.GetReadOnly()
        {
            return this.GetReadOnly();
        }


        protected internal new string GetText()
        {
            return base.GetText();
        }

        string IXMLNode.GetText()
        {
            return this.GetText();
        }


        protected internal new string GetXML()
        {
            return base.GetXML();
        }

        string IXMLNode.GetXML()
        {
            return this.GetXML();
        }


        protected internal new void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        void IXMLNode.SetAttribute(string AttrName, object Value)
        {
            this.SetAttribute(AttrName, Value);
        }


        protected internal new void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        void IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            this.SetChildValue(IndexOrName, Value);
        }


        protected internal new void SetNodeValue([In, OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }

        void IXMLNode.SetNodeValue(object Value)
        {
            this.SetNodeValue(Value);
        }


        protected internal new void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        void IXMLNode.SetReadOnly(bool Value)
        {
            this.SetReadOnly(Value);
        }


        protected internal new void SetText([In] string Value)
        {
            base.SetText(Value);
        }

        void IXMLNode.SetText(string Value)
        {
            this.SetText(Value);
        }


        /// <summary>
        /// Index is passed unchanged to the base as the insertion position; -1 is its declared
        /// default.
        /// </summary>
        protected internal new IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
        {
            return base.AddChild(TagName, Index);
        }

        IXMLNode IXMLNode.AddChild(string TagName, int Index)
        {
            return this.AddChild(TagName, Index);
        }


        protected internal new IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
        {
            return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }


        protected internal new IXMLNode CloneNode(bool Deep)
        {
            return base.CloneNode(Deep);
        }

        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return this.CloneNode(Deep);
        }


        protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        void IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            this.DeclareNamespace(Prefix, URI);
        }


        protected internal new string FindNamespaceURI([In] string TagOrPrefix)
        {
            return base.FindNamespaceURI(TagOrPrefix);
        }

        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return this.FindNamespaceURI(TagOrPrefix);
        }


        protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            return base.FindNamespaceDecl(NamespaceURI);
        }

        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return this.FindNamespaceDecl(NamespaceURI);
        }


        [return: OleVariant]
        protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            return base.GetAttributeNS(AttrName, NamespaceURI);
        }

        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return this.GetAttributeNS(AttrName, NamespaceURI);
        }


        /// <summary>
        /// The two HasAttribute overloads, by name alone and by name plus namespace URI, each get
        /// their own interface mapping.
        /// </summary>
        protected internal new bool HasAttribute([In] string Name)
        {
            return base.HasAttribute(Name);
        }

        bool IXMLNode.HasAttribute(string Name)
        {
            return this.HasAttribute(Name);
        }


        protected internal new bool HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            return base.HasAttribute(Name, NamespaceURI);
        }

        bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
        {
            return this.HasAttribute(Name, NamespaceURI);
        }


        protected internal new IXMLNode NextSibling()
        {
            return base.NextSibling();
        }

        IXMLNode IXMLNode.NextSibling()
        {
            return this.NextSibling();
        }


        protected internal new void Normalize()
        {
            base.Normalize();
        }

        void IXMLNode.Normalize()
        {
            this.Normalize();
        }


        protected internal new IXMLNode PreviousSibling()
        {
            return base.PreviousSibling();
        }

        IXMLNode IXMLNode.PreviousSibling()
        {
            return this.PreviousSibling();
        }


        protected internal new void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            this.Resync();
        }


        protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            this.SetAttributeNS(AttrName, NamespaceURI, Value);
        }


        /// <summary>
        /// This overload writes the transform result into a string by reference and has no
        /// interface mapping in this class; through IXMLNode.TransformNode, only the IXMLDocument
        /// overload below is reachable.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }

        protected internal new void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

        void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            this.TransformNode(stylesheet, output);
        }
        // // Interface properties over the accessor methods above.
        object IXMLEnumeration.Value { get => GetValue(); set => SetValue(value); }
        // // Metaclass of this class under the name its callers use.
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class EnumerationFactory : TXMLNode.XmlNodeFactory
        {
            /// <summary>
            /// Singleton of this factory. `new` hides the base factory's Instance, so
            /// TXMLNode.XmlNodeFactory.Instance still names the base singleton, which the
            /// constructor below links as the parent.
            /// </summary>
            public static new EnumerationFactory Instance;

            /// <summary>
            /// The order matters here: Instance is assigned first, and then TXMLEnumeration's type
            /// initialiser, and through it the XmlSchema unit's, is run. If anything reached from
            /// there reads EnumerationFactory.Instance during this static constructor, it gets the
            /// new factory rather than null.
            /// </summary>
            static EnumerationFactory()
            {
                Instance = new EnumerationFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLEnumeration).TypeHandle);
            }

            /// <summary>
            /// Records TXMLEnumeration's type handle as the instance type and the base node factory
            /// as the parent, which makes a two-level chain up to TXMLNode.XmlNodeFactory.Instance.
            /// Reading that static field first runs the base factory's static initialisation if it
            /// has not run yet.
            /// </summary>
            public EnumerationFactory()
            {
                FInstanceTypeHandle = typeof(TXMLEnumeration).TypeHandle;
                FClassParent = TXMLNode.XmlNodeFactory.Instance;
            }
        }
    }
}
